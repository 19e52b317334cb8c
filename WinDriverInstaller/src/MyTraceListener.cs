/*
 * Logs delimited trace output to a single file and caps its size: each WriteLine takes a
 * per-instance lock, truncates the file once it grows past 1024 KB, then writes through the base
 * listener. Any failure while truncating or writing is swallowed, and the message is lost.
 */
using System;
using System.Diagnostics;

namespace WinDriverInstaller
{
    public class MyTraceListener : DelimitedListTraceListener
    {
        private string sLogFile;
        private Object LogLock = new Object();
        public MyTraceListener(string sFile)
            : base(sFile)
        {
            sLogFile = sFile;
        }

        public override void WriteLine(string message)
        {
            lock (LogLock)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(sLogFile);

                // Integer division in KB: a 1,049,599-byte file gives 1024 and is left alone,
                // while 1,049,600 bytes gives 1025 and is truncated.
                if (fi.Exists && (fi.Length / 1024) > 1024)
                {
                    // Closes the listener's own writer before the file is recreated empty.
                    this.Close();
                    try
                    {
                        System.IO.FileStream st = fi.Open(System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.ReadWrite);
                        st.Close();
                    }
                    catch
                    {
                        return;
                    }
                }

                try
                {
                    base.WriteLine(message);
                }
                catch
                {
                    return;
                }
            }
        }
    }
}
