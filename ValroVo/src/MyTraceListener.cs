/*
 * Wraps each trace write in a lock that first empties the log file once it passes 1 MB, then
 * writes the message; a failure in either step silently drops the message.
 */
using System;
using System.Diagnostics;
using System.IO;
 
 
namespace ValroVo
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
                FileInfo finfo = new FileInfo(sLogFile);
                // Integer division means emptying starts at 1,049,600 bytes (1025 KB); exactly
                // 1,048,576 bytes gives 1024 and is kept.
                if (finfo.Exists && finfo.Length / 1024 > 1024) // reset the log when the file exceeds 1MB
                {
                    // Closing releases the listener's own writer so FileMode.Create can reopen and
                    // truncate the file.
                    this.Close();
                    FileStream fs;
                    try
                    {
                        fs = finfo.Open(FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                        fs.Close();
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
                catch (Exception)
                {
                    return;
                }
            }
        }
    }
}
