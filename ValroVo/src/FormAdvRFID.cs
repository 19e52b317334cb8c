/*
 * Provides a console-style window for an RFID encoder. Typed commands are echoed in green to the
 * panel and sent through the RFIDReader. A BackgroundWorker started on Load polls the reader every
 * 300 ms and appends each result in blue until FormClosing requests cancellation. A separate
 * button drives the LX900 through a blocking feed sequence on the UI thread, polling its status
 * once a second. Another button shows calibration results read from the application settings.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Diagnostics;

namespace ValroVo
{
    public partial class FormAdvRFID : DevComponents
        .DotNetBar.Office2007Form
    {
        string sPrinter;
        TraceSource trace;
        RFIDReader myReader;
        LX900 myLX;

        public FormAdvRFID(String sName, TraceSource traceIn)
        {
            sPrinter = sName;
            trace = traceIn;
            // Both device objects are created before InitializeComponent, so they exist before
            // Load or any control event can use them.
            myReader = new RFIDReader(sName, trace);
            myLX = new LX900(sPrinter, trace);
            InitializeComponent();
        }
        private void buttonXClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonXSend_Click(object sender, EventArgs e)
        {
            SendMsg(textBoxX1.Text);
        }
        /// <summary>
        /// Every outgoing command, whether typed or sent on Load, passes through here. The panel
        /// text is DotNetBar markup, so the command is appended as a green line before it is
        /// written to the reader.
        /// </summary>
        private void SendMsg(String sMsg)
        {
            panelEx1.Text += "<font color =\"Green\">" + sMsg + "</font><br/>";
            myReader.SendData(sMsg);
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            panelEx1.Text = "";
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread and never touches controls; each result reaches the panel
            // through ReportProgress and ProgressChanged. Cancellation is checked once per pass,
            // so after CancelAsync the loop ends within one read plus the 300 ms pause.
            while (true)
            {
                if (backgroundWorker1.CancellationPending)
                    return;

                String sData = myReader.GetDataRFID(3, 100);

                backgroundWorker1.ReportProgress(3, sData);
               
                System.Threading.Thread.Sleep(300);
            }
        }

        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            String s = (string)e.UserState;
            // A result that is exactly one null character is not shown; any other result is
            // appended as a blue line.
            if (s != "\0")
            {
                this.panelEx1.Text += "<font color =\"Blue\">" + s + "</font><br/>";
            }
        }

        private void FormAdvRFID_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This only requests cancellation; the worker stops at its next CancellationPending
            // check.
            backgroundWorker1.CancelAsync();
        }

        private void FormAdvRFID_Load(object sender, EventArgs e)
        {
            // The poller is started before VERSION is sent, so the polling loop can pick up the
            // reply.
            backgroundWorker1.RunWorkerAsync();
            SendMsg("VERSION");
        }

        private void textBoxX1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void textBoxX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                // Enter sends the text through the Send button's click handler. Text starting with
                // ATTR, such as ATTRIBUTE from the suggestion list, is not sent by Enter.
                if (!textBoxX1.Text.StartsWith("ATTR"))
                {
                    buttonXSend.PerformClick();
                }
            }
        }

        private void buttonX1_Click(object sender, EventArgs e)
        {
            // The whole sequence runs on the UI thread and blocks until the printer reaches a
            // final state. fReady becomes false when an error or a failed read ends the first
            // feed, and that skips the move to the RFID position.
            bool fReady = true;

            myLX.Refresh(1, 10);
            if (myLX.paperFlag != PaperFlag.AtTOF && myLX.paperFlag != PaperFlag.AtPresent)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "Paper is not at TOF or Present Feed to TOF");
                trace.Flush();

                myLX.FeedPaper();

                // Polls once a second. With presentMode 0 the wait ends at AtTOF, and with any
                // other value at AtPresent; both also need systemStatus 'I'. A nonzero systemError
                // or a failed Refresh ends the wait.
                while (true)
                {
                    if (!myLX.Refresh(2, 10))
                    {
                        fReady = false;
                        break;
                    }

                    if (myLX.presentMode == 0)
                    {
                        if (myLX.systemStatus == 'I' && myLX.paperFlag == PaperFlag.AtTOF)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Paper at TOF");
                            trace.Flush();
                            break;
                        }
                        else if (myLX.systemError != 0)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Error moving to TOF " + myLX.systemError);
                            trace.Flush();
                            fReady = false;
                            break;
                        }
                    }
                    else
                    {
                        if (myLX.systemStatus == 'I' && myLX.paperFlag == PaperFlag.AtPresent)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Paper at PRESENT");
                            trace.Flush();
                            break;
                        }
                        else if (myLX.systemError != 0)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Error moving to PRESENT " + myLX.systemError);
                            trace.Flush();
                            fReady = false;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(1000);
                }
                
            }

            // This one-second pause comes before the move to the RFID position and is taken even
            // when no feed was needed.
            System.Threading.Thread.Sleep(1000);


            if (fReady)
            {
                myLX.MoveToRFIDRead();
                // Uses the same polling rule as the feed loop, finishing at AtRFID with status 'I',
                // at a nonzero systemError or at a failed Refresh.
                while (true)
                {
                    if (!myLX.Refresh(2, 10))
                        return;

                    if (myLX.systemStatus == 'I' && myLX.paperFlag == PaperFlag.AtRFID)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "Paper at RFID");
                        trace.Flush();
                        return;
                    }
                    else if (myLX.systemError != 0)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "Error moving to RFID " + myLX.systemError);
                        trace.Flush();
                        fReady = false;
                        return;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Builds the calibration report from stored settings. With fMarkup true, headings are
        /// wrapped in b tags and lines end in br for DotNetBar markup; otherwise lines end in CRLF.
        /// For example, the first line is "&lt;b&gt;Last Calibration&lt;/b&gt;&lt;br/&gt;" or "Last
        /// Calibration\r\n".
        /// </summary>
        private string GetCalResultString(Boolean fMarkup)
        {
            String sOut = "";
            String sBold = "";
            String sBoldEnd = "";
            String sCr = "\r\n";

            if (fMarkup)
            {
                sBold = "<b>"; sBoldEnd = "</b>"; sCr = "<br/>";
            }

            sOut += sBold + "Last Calibration" + sBoldEnd + sCr;
            sOut += sBold + Properties.Settings.Default.RFIDLastCal.ToString() + sBoldEnd + sCr;

            // A boolean setting picks whether the heading says READ or WRITE. The indented lines
            // below show the pass flag, the value, and the two limits.
            if (Properties.Settings.Default.RFIDAntennaCalRead)
                sOut += sBold + "Antenna (Perfomed Using READ)" + sBoldEnd + sCr;
            else
                sOut += sBold + "Antenna (Perfomed Using WRITE)" + sBoldEnd + sCr;

            sOut += "      Passed: " + Properties.Settings.Default.RFIDLastAntCalPassed.ToString() + sCr;
            sOut += "      Value: " + Properties.Settings.Default.RFIDLastAntCalValue.ToString() + sCr;
            sOut += "      Top Limit: " + Properties.Settings.Default.RFIDLastAntCalMax.ToString() + sCr;
            sOut += "      Bottom Limit: " + Properties.Settings.Default.RFIDLastAntCalMin.ToString() + sCr;

            if (Properties.Settings.Default.RFIDPositionCalRead)
                sOut += sBold + "Position (Perfomed Using READ)" + sBoldEnd + sCr;
            else
                sOut += sBold + "Position (Perfomed Using WRITE)" + sBoldEnd + sCr;

            sOut += "      Passed: " + Properties.Settings.Default.RFIDLastPosCalPassed.ToString() + sCr;
            sOut += "      Value: " + Properties.Settings.Default.RFIDLastPosCalValue.ToString() + sCr;
            sOut += "      Top Limit: " + Properties.Settings.Default.RFIDLastPosCalMax.ToString() + sCr;
            sOut += "      Bottom Limit: " + Properties.Settings.Default.RFIDLastPosCalMin.ToString() + sCr;
            sOut += sBold + "Verification" + sBoldEnd + sCr;

            sOut += "      Read Percent: " + Properties.Settings.Default.RFIDReadCalPercent.ToString() + "% (" + Properties.Settings.Default.RFIDReadCalAttempts.ToString() +
                " Attempts, Pass % " + Properties.Settings.Default.RFIDReadPassPercent.ToString() + "%)" + sCr;

            sOut += "      Write Percent: " + Properties.Settings.Default.RFIDWriteCalPercent.ToString() + "% (" + Properties.Settings.Default.RFIDReadCalAttempts.ToString()
                + " Attempts, Pass % " + Properties.Settings.Default.RFIDWritePassPercent.ToString() + ")" + sCr;


            
            return sOut;
        }

        private void buttonXLastCal_Click(object sender, EventArgs e)
        {
            MessageBoxEx.Show(GetCalResultString(true));
        }

        
    }
}
