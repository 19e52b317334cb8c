/*
 * The monitor's side of the two named pipes the printer driver talks through. The monitor is the
 * server of both: ToServer carries the driver's messages in, FromServer carries the monitor's
 * commands out. Each message is one line of text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;

namespace ValroVo.Classes
{
    public class NamedPipes
    {
        private readonly TraceSource trace;
        private string toServerName;
        private string fromServerName;
        private NamedPipeServerStream toServer;
        private NamedPipeServerStream fromServer;
        private StreamReader reader;
        private StreamWriter writer;

        public NamedPipes(TraceSource traceIn)
        {
            trace = traceIn;
        }

        /// <summary>Creates both pipe servers; false when either cannot be created.</summary>
        public bool SetupPipe(string toServerPipe, string fromServerPipe)
        {
            // The system keeps pipes under their bare names: \\.\Pipe\X is the pipe X.
            toServerName = toServerPipe.Substring(toServerPipe.LastIndexOf('\\') + 1);
            fromServerName = fromServerPipe.Substring(fromServerPipe.LastIndexOf('\\') + 1);
            try
            {
                toServer = new NamedPipeServerStream(toServerName, PipeDirection.In);
                fromServer = new NamedPipeServerStream(fromServerName, PipeDirection.Out);
                return true;
            }
            catch (Exception ex)
            {
                Trace("PIPE: setup failed " + ex.Message);
                Disconnect();
                return false;
            }
        }

        /// <summary>Waits until a driver session has connected to both pipes.</summary>
        public bool Connect()
        {
            try
            {
                if (toServer == null && !SetupPipe(toServerName, fromServerName))
                    return false;
                toServer.WaitForConnection();
                fromServer.WaitForConnection();
                reader = new StreamReader(toServer);
                writer = new StreamWriter(fromServer) { AutoFlush = true };
                return true;
            }
            catch (Exception ex)
            {
                Trace("PIPE: connect failed " + ex.Message);
                Disconnect();
                return false;
            }
        }

        /// <summary>Blocks for the driver's next message; null when the driver has gone.</summary>
        public string Read()
        {
            try
            {
                return reader == null ? null : reader.ReadLine();
            }
            catch (Exception ex)
            {
                Trace("PIPE: read failed " + ex.Message);
                return null;
            }
        }

        public void Write(string sMsg)
        {
            try
            {
                writer.WriteLine(sMsg);
            }
            catch (Exception ex)
            {
                Trace("PIPE: write of " + sMsg + " failed " + ex.Message);
            }
        }

        /// <summary>Ends the session; the next Connect waits for a new one.</summary>
        public void Disconnect()
        {
            foreach (IDisposable pipe in new IDisposable[] { toServer, fromServer })
            {
                try { if (pipe != null) pipe.Dispose(); }
                catch (Exception ex) { Trace("PIPE: close failed " + ex.Message); }
            }
            toServer = fromServer = null;
            reader = null;
            writer = null;
        }

        private void Trace(string sMsg)
        {
            trace.TraceEvent(TraceEventType.Information, 1, sMsg);
            trace.Flush();
        }
    }
}
