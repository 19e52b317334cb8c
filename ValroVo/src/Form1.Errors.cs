/*
 * Keeps the printer status window in step with the printer and its driver.
 * UpdatePrinterDataFromDevice reads counts, cartridge IDs, system status and print head life from
 * the device into printerData and xmlLabelPrinter. backgroundWorkerWatchPipe_DoWork loops on a
 * worker thread, connecting to the driver's pipe and passing each message to the UI thread through
 * ReportProgress. The Handle methods redraw the status labels, picture and buttons for whatever is
 * in this.error and the per-colour error flags, so those must be set before a Handle method is
 * called. MoveWindowToFront raises the window above other applications.
 */
using DevComponents.DotNetBar;
using System;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace ValroVo
{
    public partial class Form1 : Office2007Form
    {
        /// <summary>
        /// This method contacts the printer to get updated values
        /// of the number of prints made, the number of SpitCounts
        /// performed and the printer's print head life.
        /// </summary>
        /// <returns>
        /// True if sucessful, false if the printer can't
        /// be contacted or an error is returned when housekeeping is called
        /// </returns>
        private bool UpdatePrinterDataFromDevice()
        {
            // returnVal becomes true only if the first refresh succeeds, and a failed print head
            // read later forces it back to false, so true means both reads worked.
            bool returnVal = false;

            // Only the page count is reset here, so after a failed refresh currentPage reads 0
            // while the spit counts and cartridge types keep their earlier values.
            printerData.currentPage = 0;
            trace.TraceEvent(TraceEventType.Information, 1, "UpdatePrinterDataFromDevice called");

            // A new device object is created on every call from the configured printer name and
            // the shared trace source.
            LX900 lx900 = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);

            // Values are copied only when Refresh returns true. The "full" spit counts come from
            // settings rather than the device, and Calculate runs only after both current and full
            // values are in place.
            if (lx900.Refresh(1, 200))
            {
                printerData.currentPage = lx900.numPrints;
                printerData.currentBlackSpits = lx900.blackSpits;
                printerData.currentCyanSpits = lx900.cyanSpits;
                printerData.currentMagentaSpits = lx900.magentaSpits;
                printerData.currentYellowSpits = lx900.yellowSpits;
                printerData.fullBlackSpits = ValroVo.Properties.Settings.Default.maxBlackSpits;
                printerData.fullCyanSpits = ValroVo.Properties.Settings.Default.maxCyanSpits;
                printerData.fullMagentaSpits = ValroVo.Properties.Settings.Default.maxMagentaSpits;
                printerData.fullYellowSpits = ValroVo.Properties.Settings.Default.maxYellowSpits;
                printerData.CyanType = lx900.cyanID;
                printerData.MagentaType = lx900.magentaID;
                printerData.YellowType = lx900.yellowID;
                printerData.BlackType = lx900.blackID;
                // currentRobotState is updated only on a successful refresh, so a failure leaves
                // the previous state in place.
                currentRobotState = lx900.systemStatus;

                // re-calculate the current values of the printer data
                printerData.Calculate();
                returnVal = true;
            }

            // The print head read runs even when the refresh failed, with the retry count taken
            // from the PrintHeadRetries setting; both branches save the XML afterwards.
            if (lx900.GetPrintHeadAccumulatedData(ValroVo.Properties.Settings.Default.PrintHeadRetries))
            {
                trace.TraceEvent(TraceEventType.Information, 1, "Updating PrintHead Data");
                printerData.printHeadLifePercentDisplay = lx900.printHeadLifePercent;
                xmlLabelPrinter.printHeadLifePercent = lx900.printHeadLifePercent;
                xmlLabelPrinter.CreateXMLAndSave();
            }
            else
            {
                // On failure the display drops to 0%, while the XML record still gets whatever
                // print head value the device object holds.
                trace.TraceEvent(TraceEventType.Information, 1, "Failed to get PrintHead Data - set to 0%");
                printerData.printHeadLifePercentDisplay = 0;
                xmlLabelPrinter.printHeadLifePercent = lx900.printHeadLifePercent;
                xmlLabelPrinter.CreateXMLAndSave();
                returnVal = false;
            }

            trace.TraceEvent(TraceEventType.Information, 1, "UpdatePrinterDataFromDevice returning " + returnVal.ToString());

            return returnVal;
        }

        /// <summary>
        /// This method runs in the seperate thread backgroundWorkerWatchPipe.
        /// This thread must be used because reads from the named pipe are blocking.
        /// The form can't be blocked, so another thread handles the communication
        /// from the printer driver.
        /// </summary>
        private void backgroundWorkerWatchPipe_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Holds the most recent message read from the pipe; an empty or null read is ignored.
            string Command;

            // The outer loop only ends through the cancellation returns: each pass connects to the
            // driver, reads until a close message, then reconnects.
            while (true)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "   Waiting for Driver to connect");
                trace.Flush();
                // Try to Open the Named Pipe
                if (myPipes.Connect())
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "   Driver Connected");
                    trace.Flush();
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "   Driver Connection FAILED");
                    trace.Flush();
                    // Cancellation is checked here only after a failed connect, so a cancel
                    // requested while Connect is in progress takes effect only once it returns.
                    if (backgroundWorkerWatchPipe.CancellationPending)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "   backgroundWorkerWatchPipe Cancelled");
                        trace.Flush();
                        // Setting e.Cancel makes the BackgroundWorker report the run as cancelled
                        // to RunWorkerCompleted.
                        e.Cancel = true;
                        return;
                    }
                    Thread.Sleep(3000);
                    continue;
                }

                trace.TraceEvent(TraceEventType.Information, 1, "   Start reading messages from driver");
                trace.Flush();
                // Inner loop for one connected session; it checks for cancellation before every
                // read.
                while (true)
                {
                    if (backgroundWorkerWatchPipe.CancellationPending)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "   backgroundWorkerWatchPipe Cancelled");
                        trace.Flush();
                        e.Cancel = true;
                        return;
                    }
                    // Each pass sleeps 100 ms after the read, so an empty result just loops again
                    // after the pause.
                    Command = myPipes.Read();
                    if (!String.IsNullOrEmpty(Command))
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, ">>>CMD>>> " + Command);
                        trace.Flush();
                        // A message containing "close" ends the session unless it starts with
                        // "status". For example, "close" disconnects and reconnects, while "status
                        // close" is forwarded like any other message.
                        if (Command.Contains("close") && !Command.StartsWith("status"))
                        {
                            // The pipe is disconnected before the close message is reported, and
                            // the message is still passed on so the form can react to it.
                            myPipes.Disconnect();
                            trace.TraceEvent(TraceEventType.Information, 1, "   Received Close Cmd breaking loop");
                            trace.Flush();
                            // ReportProgress runs ProgressChanged on the UI thread, which is the
                            // only way this worker hands data to the form. The percentage is
                            // always 0; the message travels as the user state.
                            backgroundWorkerWatchPipe.ReportProgress(0, Command);
                            break;
                        }
                        else
                        {
                            backgroundWorkerWatchPipe.ReportProgress(0, Command);
                        }
                    }
                    Thread.Sleep(100);
                }
                // A short pause after a session ends before the next connect attempt.
                Thread.Sleep(100);
            }
        }

        #region IconForm function to change the form to the correct error status

        /// <summary>
        /// Updates the Error form to diplay a purge required error
        /// </summary>
        private void HandlePurgeReqError()
        {
            // A purge needs the user to remove stock, so neither retry nor the handle button is
            // offered, and a picture shows what to do.
            buttonXRetry.Visible = false;
            labelXStatus.Text = "<font color=\"Red\">Error.  Purge Required.</font>";
            labelXErrTitle.Text = "";
            labelXErrorMsg.Text = "Please remove the label stock to allow the cartridges to be purged";
            panelExErrorPict.Style.BackgroundImage = PictRemoveStock;
            buttonXHandleError.Visible = false;
        }

        /// <summary>
        /// Updates the Error form to diplay an aligment required status
        /// </summary>
        private void HandleAlignReqError()
        {
            // Alignment is started from the handle button, relabelled here; the picture is cleared
            // because none is used for this state.
            buttonXRetry.Visible = false;
            labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorAlignRequired") + "</font>";
            labelXErrTitle.Text = "";
            labelXErrorMsg.Text = myStringHandler.GetString("ErrorAlignRequiredMsg");
            panelExErrorPict.Style.BackgroundImage = null;
            buttonXHandleError.Visible = true;
            buttonXHandleError.Text = myStringHandler.GetString("AlignCartridges");
        }

        /// <summary>
        /// Updates the error form to display an RFID error.
        /// For the RFIDNoTags, RFIDMultTags and RFIDFailedProgramming errors
        /// a continue without reseting the job is allowed, and an automatic
        /// retry is started while the number of rejects is below the limit.
        /// </summary>
        private void HandleRFIDError()
        {
            // The title is cleared and the progress bar and continue button hidden first, so each
            // branch sets only what differs. An error value matching no branch leaves the status
            // and message text as they were.
            labelXErrTitle.Text = "";
            progressBarXPurgeAlign.Visible = false;
            buttonXContinue.Visible = false;

            // The message depends on the RFIDPrintReject setting: one text when rejected labels
            // are printed, another when they are not.
            if (this.error == Errors.RFIDNoTags)
            {
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDNoTagsFound") + "</font>";
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDNoTagsFound");
                if (ValroVo.Properties.Settings.Default.RFIDPrintReject)
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsgReject");
                }
                else
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsg");
                }
                // The auto-retry timer starts only while this error's counter is below
                // RFIDNumRejects and the timer is not already running, so redrawing the same error
                // does not restart the interval. For example, with RFIDNumRejects 3, counter
                // values 0, 1 and 2 start the timer, and at 3 the user must press a button. The
                // counter is not changed here.
                if ((errorCounterRFIDNoTags < ValroVo.Properties.Settings.Default.RFIDNumRejects) &&
                    (!timerAutoRetry.Enabled))
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "RFIDNoTags Error Start AutoContinue Timer");
                    trace.Flush();
                    // The Windows Forms timer interval is in milliseconds, taken from the
                    // RFIDRetryTimeout setting.
                    timerAutoRetry.Interval = ValroVo.Properties.Settings.Default.RFIDRetryTimeout;
                    timerAutoRetry.Start();
                }
                buttonXContinue.Visible = true;
                buttonXRetry.Visible = true;
            }
            else if (this.error == Errors.RFIDModuleNotConnected)
            {
                // A missing RFID module offers only retry: no continue and no automatic retry.
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDNoModuleFound");
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDNoModuleFound") + "</font>";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDNoModuleFoundMsg");
                buttonXContinue.Visible = false;
                buttonXRetry.Visible = true;
            }
            else if (this.error == Errors.RFIDMultTags)
            {
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDMultipleTagsFound");
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDMultipleTagsFound") + "</font>";
                if (ValroVo.Properties.Settings.Default.RFIDPrintReject)
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsgReject");
                }
                else
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsg");
                }
                // Same gate as for no tags, but using the multiple-tags counter; each RFID error
                // keeps its own count against the shared limit.
                if ((errorCounterMultTags < ValroVo.Properties.Settings.Default.RFIDNumRejects) &&
                    (!timerAutoRetry.Enabled))
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "RFIDMultTags Error Start AutoContinue Timer");
                    trace.Flush();
                    timerAutoRetry.Interval = ValroVo.Properties.Settings.Default.RFIDRetryTimeout;
                    timerAutoRetry.Start();
                }
                buttonXContinue.Visible = true;
                buttonXRetry.Visible = true;
            }
            else if (this.error == Errors.RFIDTagLocked)
            {
                // A locked tag offers retry only, with no automatic retry.
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDTagLocked");
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDTagLocked") + "</font>";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDTagLockedMsg");
                buttonXContinue.Visible = false;
                buttonXRetry.Visible = true;
            }
            else if (this.error == Errors.RFIDWriteAddressError)
            {
                // A write address error offers retry only, like a locked tag.
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDWriteAddressError");
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDWriteAddressError") + "</font>";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDWriteAddressErrorMsg");
                buttonXContinue.Visible = false;
                buttonXRetry.Visible = true;
            }
            else if (this.error == Errors.RFIDFailedProgramming)
            {
                labelXErrTitle.Text += myStringHandler.GetString("ErrorRFIDProgramming");
                labelXStatus.Text = "<font color=\"Red\">" + myStringHandler.GetString("ErrorRFIDProgramming") + "</font>";
                if (ValroVo.Properties.Settings.Default.RFIDPrintReject)
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsgReject");
                }
                else
                {
                    labelXErrorMsg.Text = myStringHandler.GetString("ErrorRFIDStandardMsg");
                }
                // Programming failures are gated by their own counter,
                // errorCounterRFIDFailedProgramming, against the same RFIDNumRejects limit.
                if ((errorCounterRFIDFailedProgramming < ValroVo.Properties.Settings.Default.RFIDNumRejects) &&
                    (!timerAutoRetry.Enabled))
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "RFIDNoTags Error Start AutoContinue Timer");
                    trace.Flush();
                    timerAutoRetry.Interval = ValroVo.Properties.Settings.Default.RFIDRetryTimeout;
                    timerAutoRetry.Start();
                }
                buttonXContinue.Visible = true;
                buttonXRetry.Visible = true;
            }
        }

        /// <summary>
        /// Updates the form to an error or warning dispalaying which
        /// cartridge has the out of ink problem
        /// </summary>
        private void HandleCartridgeError()
        {
            // Counts the flagged colours so the status text can choose between the singular and
            // plural string.
            int errorCount = 0;

            buttonXRetry.Visible = false;
            labelXErrTitle.Text = "";
            // The status opens a red font tag here, and it is closed only at the end after the
            // matching error text has been appended.
            labelXStatus.Text = "<font color=\"Red\">";
            if (this.cyanError == true)
            {
                errorCount++;
                // The first flagged colour uses its Start string and later ones use the Cont
                // string. For example, with magenta and black flagged, the title is
                // MagentaCartStart followed by BlackCartCont, always in cyan, magenta, yellow,
                // black order.
                if (labelXErrTitle.Text.Length > 0)
                {
                    labelXErrTitle.Text += myStringHandler.GetString("CyanCartCont");
                }
                else
                {
                    labelXErrTitle.Text += myStringHandler.GetString("CyanCartStart");
                }
            }
            if (this.magentaError == true)
            {
                errorCount++;
                if (labelXErrTitle.Text.Length > 0)
                {
                    labelXErrTitle.Text += myStringHandler.GetString("MagentaCartCont");
                }
                else
                {
                    labelXErrTitle.Text += myStringHandler.GetString("MagentaCartStart");
                }
            }
            if (this.yellowError == true)
            {
                errorCount++;
                if (labelXErrTitle.Text.Length > 0)
                {
                    labelXErrTitle.Text += myStringHandler.GetString("YellowCartCont");
                }
                else
                {
                    labelXErrTitle.Text += myStringHandler.GetString("YellowCartStart");
                }
            }
            if (this.blackError == true)
            {
                errorCount++;
                if (labelXErrTitle.Text.Length > 0)
                {
                    labelXErrTitle.Text += myStringHandler.GetString("BlackCartCont");
                }
                else
                {
                    labelXErrTitle.Text += myStringHandler.GetString("BlackCartStart");
                }
            }
            // The defaults are ChangeMsg with continue hidden. Only VeryLowInk and LowInk replace
            // them and show continue, so invalid, missing or empty cartridges cannot be passed
            // over from this screen.
            labelXErrorMsg.Text = myStringHandler.GetString("ChangeMsg");
            buttonXContinue.Visible = false;

            if (this.error == Errors.InvalidCartridge)
            {
                // The plural string is used only when more than one colour is flagged; with zero
                // or one flag the singular text is shown.
                if (errorCount > 1)
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorInvalidCartridges");
                }
                else
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorInvalidCartridge");
                }
            }
            else if (this.error == Errors.MissingCartridge)
            {
                if (errorCount > 1)
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorMissingCartridges");
                }
                else
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorMissingCartridge");
                }
            }
            else if (this.error == Errors.OutOfInk)
            {
                if (errorCount > 1)
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorCartsEmpty");
                }
                else
                {
                    labelXStatus.Text += myStringHandler.GetString("ErrorCartEmpty");
                }
            }
            else if (this.error == Errors.VeryLowInk)
            {
                if (errorCount > 1)
                {
                    labelXStatus.Text += myStringHandler.GetString("WarnCartsVeryLow");
                }
                else
                {
                    labelXStatus.Text += myStringHandler.GetString("WarnCartVeryLow");
                }
                buttonXContinue.Visible = true;
                labelXErrorMsg.Text = myStringHandler.GetString("ChangeWithIgnoreMsg");
            }
            else if (this.error == Errors.LowInk)
            {
                if (errorCount > 1)
                {
                    labelXStatus.Text += myStringHandler.GetString("WarnCartsLow");
                }
                else
                {
                    labelXStatus.Text += myStringHandler.GetString("WarnCartLow");
                }
                buttonXContinue.Visible = true;
                labelXErrorMsg.Text = myStringHandler.GetString("ChangeWithIgnoreMsg");
            }
            // For the three ink-level errors, the remaining percentages are appended to the
            // message after Calculate refreshes them.
            if ((this.error == Errors.OutOfInk) || (this.error == Errors.LowInk) || (this.error == Errors.VeryLowInk))
            {
                if (printerData != null)
                {
                    // Any exception in this block is swallowed, so the message keeps whatever had
                    // already been appended when it was thrown.
                    try
                    {
                        printerData.Calculate();
                        double cyanPages = printerData.currentCyanPercent / this.xmlLabelPrinter.lastPrintCyanPercent;
                        double magentaPages = printerData.currentMagentaPercent / this.xmlLabelPrinter.lastPrintMagentaPercent;
                        double yellowPages = printerData.currentYellowPercent / this.xmlLabelPrinter.lastPrintYellowPercent;
                        double blackPages = printerData.currentBlackPercent / this.xmlLabelPrinter.lastPrintBlackPercent;
                        // Each display percentage is truncated by the int cast, so 12.8 shows as
                        // 12. The order is cyan, magenta, yellow (drawn in Gold), then black.
                        labelXErrorMsg.Text += "<br/><br/>" + myStringHandler.GetString("PercentLeft") + "(";
                        labelXErrorMsg.Text += "<font color=\"Cyan\">" + ((int)printerData.currentCyanPercentDisplay).ToString() + ", </font>";
                        labelXErrorMsg.Text += "<font color=\"Magenta\">" + ((int)printerData.currentMagentaPercentDisplay).ToString() + ", </font>";
                        labelXErrorMsg.Text += "<font color=\"Gold\">" + ((int)printerData.currentYellowPercentDisplay).ToString() + ", </font>";
                        labelXErrorMsg.Text += "<font color=\"Black\">" + ((int)printerData.currentBlackPercentDisplay).ToString() + " </font>)";
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Both labels get a closing font tag, whichever branch ran.
            labelXErrTitle.Text += "</font>";
            labelXStatus.Text += "</font>";
            // Every cartridge error clears the picture and shows the handle button.
            panelExErrorPict.Style.BackgroundImage = null;
            buttonXHandleError.Visible = true;
        }

        /// <summary>
        ///  Updates the form to an error or warning about the stock on the printer
        /// </summary>
        private void HandleStockError()
        {
            // Retry is never offered for stock problems; the handle button appears only in the
            // end-of-roll case.
            buttonXRetry.Visible = false;
            if (this.error == Errors.StockNeeded)
            {
                // Missing stock shows the install-roll picture and no button, because loading
                // stock is the only action.
                labelXStatus.Text = myStringHandler.GetString("ErrorStockMissing");
                labelXErrTitle.Text = "";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorStockMissingMsg");
                panelExErrorPict.Style.BackgroundImage = PictInstallRoll;
                buttonXHandleError.Visible = false;                
            }
            else if (this.error == Errors.TOFError)
            {
                // A TOF error shows only its text, with no picture and no button.
                labelXStatus.Text = myStringHandler.GetString("ErrorTOF");
                labelXErrTitle.Text = "";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorTOFMsg");
                panelExErrorPict.Style.BackgroundImage = null;
                buttonXHandleError.Visible = false;
            }
            else
            {
                // Any error that is neither StockNeeded nor TOFError falls here and is shown as
                // end of roll, with a fixed "Continue Anyway" button label that does not come from
                // the string handler.
                labelXStatus.Text = myStringHandler.GetString("ErrorEndOfRoll");
                labelXErrTitle.Text = "";
                labelXErrorMsg.Text = myStringHandler.GetString("ErrorEndOfRollMsg");
                panelExErrorPict.Style.BackgroundImage = PictUnload;
                buttonXHandleError.Text = "Continue Anyway";
                buttonXHandleError.Visible = true;
            }
        }
        #endregion IconForm function to change the form to the correct error status

        #region IconForm private functions
        /// <summary>
        /// Moves the form to the front of everything else on the GLOBAL stack
        /// This is used to determine if the printer driver can communicate to the form
        /// </summary>
        /// <param name="forceIfMinimized">
        /// If the form is iconified and this is true, the form is opened again,
        /// if forceIfMinimizes is false, and the window is ICONified, return without moving the
        /// </param>
        private void MoveWindowToFront(bool forceIfMinimized)
        {
            // When forced, a minimized form is restored first. When not forced, a minimized form
            // is left alone and the method returns before the trace line.
            if (forceIfMinimized == true)
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }
            else
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    return;
                }
            }

            // Setting TopMost true lifts the form above other applications' windows, and resetting
            // it straight away stops the form from staying on top after it has been raised.
            this.TopMost = true;
            Focus();
            BringToFront();
            this.TopMost = false;
            trace.TraceEvent(TraceEventType.Information, 1, "MoveWindowToFront");
        }
        #endregion IconForm private functions
    }
}
