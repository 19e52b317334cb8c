// Stand-in for the printer driver's side of the monitor's named pipes (the driver is a Windows host
// program that is not here). Usage: mono Driver.exe <printer name> [message ...]
// It connects to \\.\Pipe\<printer>_ToServer and _FromServer, sends each message (from the
// arguments, or one per line of standard input) and prints every command the monitor writes back.
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace DriverStandIn
{
    static class Driver
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: Driver.exe <printer name> [message ...]");
                return 1;
            }
            using (NamedPipeClientStream toServer = new NamedPipeClientStream(".", args[0] + "_ToServer", PipeDirection.Out))
            using (NamedPipeClientStream fromServer = new NamedPipeClientStream(".", args[0] + "_FromServer", PipeDirection.In))
            {
                toServer.Connect(10000);
                fromServer.Connect(10000);
                StreamWriter writer = new StreamWriter(toServer) { AutoFlush = true };
                Thread reader = new Thread(() =>
                {
                    StreamReader commands = new StreamReader(fromServer);
                    string command;
                    while ((command = commands.ReadLine()) != null)
                        Console.WriteLine("monitor: " + command);
                }) { IsBackground = true };
                reader.Start();
                if (args.Length > 1)
                {
                    for (int i = 1; i < args.Length; i++)
                    {
                        writer.WriteLine(args[i]);
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    string line;
                    while ((line = Console.ReadLine()) != null)
                        writer.WriteLine(line);
                }
                Thread.Sleep(2000);
            }
            return 0;
        }
    }
}
