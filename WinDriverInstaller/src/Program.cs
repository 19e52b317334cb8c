/*
 * Starts the driver installer: WinDriverInstaller <driver folder> <INF file name> <vendor id>
 * <product id>. It stages the driver package and copies its INF into the driver store, then, when
 * a USB device with those ids is plugged in, updates that device's driver. The log file
 * WinDriverInstaller.log in the temp folder and the exit code (0 on success) tell the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace WinDriverInstaller
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: WinDriverInstaller <driver folder> <INF file name> <vendor id> <product id>");
                return 1;
            }
            TraceSource trace = new TraceSource("WinDriverInstaller", SourceLevels.All);
            trace.Listeners.Add(new MyTraceListener(Path.Combine(Path.GetTempPath(), "WinDriverInstaller.log")));
            try
            {
                trace.TraceEvent(TraceEventType.Information, 1, "Installing " + args[1] + " from " + args[0]);
                int installed = TorlafenPlugin.InstallPrinter(args[0], args[1]);
                if (installed != 1)
                {
                    trace.TraceEvent(TraceEventType.Critical, 1, "Install failed: copying " + args[1] + " to the driver store gave error " + installed);
                    return 1;
                }
                if (TorlafenPlugin.IsDevicePluggedIn(args[2], args[3]) == 0)
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "Device " + args[2] + ":" + args[3] + " not plugged in, driver staged only");
                    return 0;
                }
                int result = TorlafenPlugin.UpdatePrinter(IntPtr.Zero, "USB\\VID_" + args[2] + "&PID_" + args[3], Path.Combine(args[0], args[1]), trace);
                return result == 1 ? 0 : result;
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Critical, 1, "Install failed: " + ex.Message);
                return 1;
            }
            finally
            {
                trace.Close();
            }
        }
    }
}
