/*
 * Handles an unhandled UI-thread exception by building an error text from its message, type and
 * stack trace. It zips that text with the log, settings, debug and driver ini files into an
 * archive named with a timestamp under the settings path. It then shows the text to the user and
 * exits the application. Application_ThreadException starts the flow, ShowThreadExceptionDialog
 * names the archive and CreateReport writes it. The exit comes only after CreateReport's message
 * box and the error dialog are closed.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ValroVo
{
    public class ThreadExceptionHandler
    {
        /// <summary>
        /// Folder that receives the Crash_ zip, set once by the constructor.
        /// </summary>
        public string SettingsPath;
        public ThreadExceptionHandler(string sPath)
        {
            SettingsPath = sPath;
        }
        public void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowThreadExceptionDialog(SettingsPath, e.Exception);
            Application.Exit();
        }

        public void ShowThreadExceptionDialog(string SettingsPath, Exception ex)
        {
            

            string errorMsg = "Unhandled Exception:\r\n\r\n"
                + ex.Message
                + "\r\n\r\n"
                + ex.GetType()
                + "\r\n\r\nStack Trace:\r\n"
                + ex.StackTrace;

            DateTime theDate = DateTime.Now;
            // Month, day, year, then hour, minute and second, each two-digit field zero padded.
            string dt = theDate.Month.ToString("00") + theDate.Day.ToString("00") + theDate.Year.ToString() + "_" +
                theDate.Hour.ToString("00") + theDate.Minute.ToString("00") + theDate.Second.ToString("00");
            string report = SettingsPath + "\\Crash_" + dt;
            CreateReport(report, errorMsg);

            string errorTitle = "Application Error: Report saved to " + report;
            MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        public void CreateReport(string folderName, string errorMessage)
        {
            Chilkat.Zip zip = new Chilkat.Zip();

            // If the unlock fails, the error text is shown and no archive is written, but the
            // caller still shows the error dialog and exits.
            bool success = zip.UnlockComponent("CHILKAT_ZIP_UNLOCK_CODE");
            if (success != true)
            {
                MessageBox.Show(zip.LastErrorText);
                return;
            }

            bool mySuccess = false;

            mySuccess = zip.NewZip(folderName + ".zip");
            zip.OverwriteExisting = false;

            string crashReportPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\CrashReport.txt";
            // Replaces any earlier CrashReport.txt so the archive carries this error's text
            // alongside the other files.
            StreamWriter sr = File.CreateText(crashReportPath);
            if (sr != null)
            {
                sr.Write(errorMessage);
                sr.Close();
            }
            // Add the log and config files
            mySuccess = zip.AppendFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\ValroVo.log", false);
            mySuccess = zip.AppendFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\*.xml", false);
            mySuccess = zip.AppendFiles(crashReportPath, false);

            // Add the debug files.
            string _TempPath = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
            // Debug files are gathered from both the machine TEMP folder and the user TEMP folder.
            mySuccess = zip.AppendFilesEx(_TempPath + "\\Torlafen*.dbg", false, true, false, false, false);
            _TempPath = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User);
            mySuccess = zip.AppendFiles(_TempPath + "\\Torlafen*.dbg", false);

            mySuccess = zip.AppendFiles(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\Color Label 900\\*.ini", false);


            
            // mySuccess is reassigned here, so only this write decides which message box follows,
            // and an earlier AppendFiles call that added nothing does not stop the report.
            mySuccess = zip.WriteZipAndClose();

            // Display the Report Saved Messagebox
            Cursor.Current = Cursors.Default;

            if (!mySuccess)
            {
                MessageBox.Show(zip.LastErrorText);
                return;
            }
            string msg = "Report saved to " + folderName + ".zip";
            MessageBox.Show(msg);
        }
    }
}
