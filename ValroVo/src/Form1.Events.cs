/*
 * Drives the main monitor window from two background sources and from the operator's buttons. A
 * pipe watcher delivers comma-separated driver messages, and its ProgressChanged handler parses
 * them into error flags, page and ink-spit counters in printerData and the MainState. A second
 * worker polls the Windows spooler through WMI every two seconds; its handler sets Idle when the
 * queue empties and brings the window forward once the job count stays unchanged. Buttons write
 * short commands over myPipes, delete spooler jobs through Win32_PrintJob, and stop the auto-retry
 * timer so a pending automatic Continue is not sent after the operator acts.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Management;

using System.Diagnostics;
using System.Threading;
using System.Resources;

using DevComponents.DotNetBar;


using DevComponents.DotNetBar.Rendering;



namespace ValroVo
{
    public partial class Form1 : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Dispatches one driver message. The first comma-separated field selects the kind (error,
        /// ink, offsets, close, rewinder, sensor, status) by prefix, and the remaining fields are
        /// positional. The whole dispatch runs inside a lock on backgroundWorkerWatchPipe, so any
        /// other code locking that object waits until a message has been fully applied.
        /// </summary>
        private void backgroundWorkerWatchPipe_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            lock (backgroundWorkerWatchPipe)
            {
                String msg;
                msg = (String)e.UserState;
                String[] splits;
                // Splitting on commas does not trim, so each field keeps any surrounding spaces or
                // trailing characters.
                splits = msg.Split(',');
                if (splits[0].StartsWith("error")) //Msg from driver, is message from driver always in pipe format?
                {                
                    // An error report switches the message mode to the driver, which hides the
                    // offsets and RFID tabs if they were shown.
                    SetMsgMode(MsgMode.ThroughDriver);
                    // Field 2 is the stock-in sensor flag, read only when at least four fields
                    // arrived; "1" means true and any other text means false.
                    if (splits.Length > 3)
                    {
                        if (splits[2] == "1")
                        {
                            stockInSensor = true;
                        }
                        else
                        {
                            stockInSensor = false;
                        }
                    }
                    // Fields 3 to 6 are the cyan, magenta, yellow and black error flags, in that
                    // order, read only when all four arrived. Black is tested with StartsWith
                    // rather than equality, so any last field beginning with "1" counts as set.
                    if (splits.Length > 6)
                    {
                        if (splits[3] == "1")
                        {
                            cyanError = true;
                        }
                        else
                        {
                            cyanError = false;
                        }
                        if (splits[4] == "1")
                        {
                            magentaError = true;
                        }
                        else
                        {
                            magentaError = false;
                        }
                        if (splits[5] == "1")
                        {
                            yellowError = true;
                        }
                        else
                        {
                            yellowError = false;
                        }
                        if (splits[6].StartsWith("1"))
                        {
                            blackError = true;
                        }
                        else
                        {
                            blackError = false;
                        }
                    }

                    // Field 1 is the numeric error code, compared by prefix against each Errors
                    // value's number written as text. The first test in this chain whose digits
                    // begin the field wins, so order matters when reordering: a field "12" would
                    // match a code 1 if 1 were tested before 12. A code matching none leaves
                    // MainState unchanged, although the flags above are already updated.
                    if (splits[1].StartsWith(Convert.ToUInt32(Errors.NoLoop).ToString()))
                        SetMainState(MainState.Error, Errors.NoLoop);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.RFIDFailedProgramming).ToString()))
                        SetMainState(MainState.Error, Errors.RFIDFailedProgramming);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.RFIDMultTags).ToString()))
                        SetMainState(MainState.Error, Errors.RFIDMultTags);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.RFIDTagLocked).ToString()))
                        SetMainState(MainState.Error, Errors.RFIDTagLocked);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.RFIDWriteAddressError).ToString()))
                        SetMainState(MainState.Error, Errors.RFIDWriteAddressError);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.RFIDNoTags).ToString()))
                        SetMainState(MainState.Error, Errors.RFIDNoTags);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.VeryLowInk).ToString()))
                        SetMainState(MainState.Error, Errors.VeryLowInk);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.LowInk).ToString()))
                        SetMainState(MainState.Error, Errors.LowInk);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.InvalidCartridge).ToString()))
                        SetMainState(MainState.Error, Errors.InvalidCartridge);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.MissingCartridge).ToString()))
                        SetMainState(MainState.Error, Errors.MissingCartridge);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.OutOfInk).ToString()))
                        SetMainState(MainState.Error, Errors.OutOfInk);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.StockNeeded).ToString()))
                        SetMainState(MainState.Error, Errors.StockNeeded);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.PurgeRequired).ToString()))
                        SetMainState(MainState.Error, Errors.PurgeRequired);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.AlignRequired).ToString()))
                        SetMainState(MainState.Error, Errors.AlignRequired);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.NoStatus).ToString()))
                        SetMainState(MainState.Error, Errors.NoStatus);
                    else if (splits[1].StartsWith(Convert.ToUInt32(Errors.Fatal).ToString()))
                        SetMainState(MainState.Error, Errors.Fatal);
                }
                else if (splits[0].StartsWith("ink"))
                {
                    // An ink message opens the full-size window with tabs visible and selects the
                    // cartridges tab.
                    MoveWindowToFront(true);
                    GoToSmallMode(false);
                    tabControl1.SelectedTab = tabItemCarts;
                    
                }
                else if (splits[0].StartsWith("offsets"))
                {
                    // Offsets, rewinder and sensor messages all open the full window on the
                    // offsets tab and differ only in the mode given to ctrlOffsets.
                    MoveWindowToFront(true);                
                    GoToSmallMode(false);
                    tabControl1.SelectedTab = tabItemOffsets;

                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Offsets);

                } else if (splits[0].StartsWith("close"))
                {
                    // A close message only restarts the printhead status timer; nothing else in
                    // the window changes.
                    timerGetPrintheadStatus.Start();
                } else if (splits[0].StartsWith("rewinder"))
                {
                    GoToSmallMode(false);
                    MoveWindowToFront(true);
                    tabControl1.SelectedTab = tabItemOffsets;

                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Rewinder);

                }
                else if (splits[0].StartsWith("sensor"))
                {                    
                    MoveWindowToFront(true);                
                    GoToSmallMode(false);
                    tabControl1.SelectedTab = tabItemOffsets;

                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Sensor);
                    
                }
                else if (splits[0].StartsWith("status"))
                {
                    // A status report hides the cost tab, switches the message mode to the driver,
                    // and clears all ink error flags and the current error before the new values
                    // are read.
                    tabItemCost.Visible = false;

                    UInt32 newCurrentPage;
                    UInt32 delta;
                    SetMsgMode(MsgMode.ThroughDriver);
                    blackError = cyanError = magentaError = yellowError = false;
                    error = Errors.NoError;

                    // Field 1 is a one-letter state; "B" and "P" are kept as they are, and
                    // anything else becomes 'I'.
                    if (splits[1] == "B")
                    {
                        currentRobotState = 'B';
                    }
                    else if (splits[1] == "P")
                    {
                        currentRobotState = 'P';
                    }
                    else
                    {
                        currentRobotState = 'I';
                    }

                    // Field 2 is the file being printed, field 3 the current page, fields 4 to 7
                    // the running cyan, magenta, yellow and black spit counts, and fields 8 to 11
                    // the full counts. A field that fails to parse ends this block there. Earlier
                    // assignments stay, later fields keep their old values, and UpdateStatus below
                    // still runs.
                    try
                    {                    
                        newCurrentPage = Convert.ToUInt32(splits[3]);

                        // The page delta is only taken when a page was already recorded, so a
                        // status arriving while currentPage is zero sets the baseline and adds
                        // nothing. Example: stored page 10 and new page 13 give a delta of 3.
                        delta = 0;
                        if (printerData.currentPage != 0)
                        {
                            delta = newCurrentPage - printerData.currentPage;
                        }

                        printerData.lastPrintFile = splits[2];

                        printerData.currentPage = Convert.ToUInt32(splits[3]);                   
                       

                        if (this.state != MainState.Printing) //need to update main state
                        {
                            SetMainState(MainState.Printing, Errors.NoError);    
                        }
                        
                        // Accumulation has to happen here, before the current spit counts are
                        // overwritten below, because each increment is the new count minus the
                        // stored one. With stored cyan 5000 and field 4 at 5200,
                        // lastPrintCyanSpits grows by 200. Any exception in this block is dropped
                        // without a trace entry.
                        try
                        {
                            trace.Flush();

                            if (delta > 0)
                            {
                                printerData.totalPagesInLastJob += delta;
                                xmlLabelPrinter.printCounter += delta;

                                printerData.lastPrintCyanSpits += Convert.ToUInt32(splits[4]) - printerData.currentCyanSpits;                            
                                printerData.lastPrintMagentaSpits += Convert.ToUInt32(splits[5]) - printerData.currentMagentaSpits;                            
                                printerData.lastPrintYellowSpits += Convert.ToUInt32(splits[6]) - printerData.currentYellowSpits;                            
                                printerData.lastPrintBlackSpits += Convert.ToUInt32(splits[7]) - printerData.currentBlackSpits;
                         

                                trace.TraceEvent(TraceEventType.Information, 1, "   Updating last Spit Total for " + delta.ToString() + " pages since last update");
                                trace.TraceEvent(TraceEventType.Information, 1, "      Pages " + printerData.totalPagesInLastJob.ToString());
                                trace.TraceEvent(TraceEventType.Information, 1, "      Cyan Spits " + printerData.lastPrintCyanSpits.ToString() + " by adding " + (Convert.ToUInt32(splits[4]) - printerData.currentCyanSpits).ToString());
                                trace.TraceEvent(TraceEventType.Information, 1, "      Mag Spits " + printerData.lastPrintMagentaSpits.ToString() + " by adding " + (Convert.ToUInt32(splits[5]) - printerData.currentMagentaSpits).ToString());
                                trace.TraceEvent(TraceEventType.Information, 1, "      Yel Spits " + printerData.lastPrintYellowSpits.ToString() + " by adding " + (Convert.ToUInt32(splits[6]) - printerData.currentYellowSpits).ToString());
                                trace.TraceEvent(TraceEventType.Information, 1, "      Blk Spits " + printerData.lastPrintBlackSpits.ToString() + " by adding " + (Convert.ToUInt32(splits[7]) - printerData.currentBlackSpits).ToString());
                          
                            }
                        }
                        catch (Exception)
                        {
                        }
              
                        // A running spit count lower than the stored one is traced as a cartridge
                        // change and sets quoteValid to false. These checks also need the old
                        // stored values, so they must stay ahead of the assignments below.
                        if (printerData.currentCyanSpits > Convert.ToUInt32(splits[4]))
                        {
                            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "@@@ Cyan Cart Changed in job " + printerData.currentCyanSpits.ToString() + " -> " + Convert.ToUInt32(splits[4]).ToString());
                            quoteValid = false;
                        }
                        if (printerData.currentMagentaSpits > Convert.ToUInt32(splits[5]))
                        {
                            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "@@@ Magenta Cart Changed in job " + printerData.currentMagentaSpits.ToString() + " -> " + Convert.ToUInt32(splits[5]).ToString());
                            quoteValid = false;
                        }
                        if (printerData.currentYellowSpits > Convert.ToUInt32(splits[6]))
                        {
                            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "@@@ Yellow Cart Changed in job " + printerData.currentYellowSpits.ToString() + " -> " + Convert.ToUInt32(splits[6]).ToString());
                            quoteValid = false;
                        }
                        if (printerData.currentBlackSpits > Convert.ToUInt32(splits[7]))
                        {
                            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "@@@ Black Cart Changed in job " + printerData.currentBlackSpits.ToString() + " -> " + Convert.ToUInt32(splits[7]).ToString());
                            quoteValid = false;
                        }



                        // The new running and full counts become the baseline the next status
                        // message is compared against.
                        printerData.currentCyanSpits = Convert.ToUInt32(splits[4]);
                        printerData.currentMagentaSpits = Convert.ToUInt32(splits[5]);
                        printerData.currentYellowSpits = Convert.ToUInt32(splits[6]);
                        printerData.currentBlackSpits = Convert.ToUInt32(splits[7]);
                        printerData.fullCyanSpits = Convert.ToUInt32(splits[8]);
                        printerData.fullMagentaSpits = Convert.ToUInt32(splits[9]);
                        printerData.fullYellowSpits = Convert.ToUInt32(splits[10]);
                        printerData.fullBlackSpits = Convert.ToUInt32(splits[11]);
                        printerData.CyanType = 11;
                        printerData.MagentaType = 11;
                        printerData.YellowType = 11;
                        printerData.BlackType = 11;

                        // Calculate works on the freshly stored counts; a failure is traced and
                        // does not prevent UpdateStatus.
                        try
                        {
                            printerData.Calculate();
                        }
                        catch (Exception ex)
                        {
                            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ex.Message);
                            trace.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ex.Message);
                        trace.Flush();
                    }
                    // UpdateStatus runs after every status message, even when parsing above
                    // stopped part way.
                    try
                    {
                        UpdateStatus();
                    }
                    catch (Exception ex)
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ex.Message);
                        trace.Flush();
                    }
                    
                    
                    
                }
                else
                {
                    // Messages of any other kind are only written to the trace with their full
                    // text.
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   >>>MSG>>> Unknown " + msg);
                    trace.Flush();
                }
            }
        }

        /// <summary>
        /// Only traces that the pipe watcher has ended; nothing restarts it here.
        /// </summary>
        private void backgroundWorkerWatchPipe_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "!!!! backgroundWorkerWatchPipe stopped");
            trace.Flush();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Form Closed");
            trace.Flush();
        }

        /// <summary>
        /// Sends the pause command over the pipe without changing any local state.
        /// </summary>
        private void buttonXPause_Click(object sender, EventArgs e)
        {
            myPipes.Write("pause");
        }

        /// <summary>
        /// For the two RFID errors, the RFIDPrintReject setting decides whether the driver is told
        /// to continue with rejection; every other case sends a plain continue.
        /// </summary>
        private void buttonXContinue_Click(object sender, EventArgs e)
        {
            if (error == Errors.RFIDFailedProgramming ||
               error == Errors.RFIDNoTags)
            {
                if (Properties.Settings.Default.RFIDPrintReject)
                {
                    myPipes.Write("continueWithReject");
                }
                else
                {
                    myPipes.Write("continue");
                }
            }
            else
            {
                myPipes.Write("continue");
            }

            // Stopping the auto-retry timer after a manual Continue keeps a pending tick from
            // sending a second continue. timerAutoRetry_Tick also reaches this code through
            // PerformClick, and in that case the timer is still enabled and is stopped here.
            try
            {
                if (timerAutoRetry.Enabled)
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Continue Button Pressed Stopping Auto Timer");
                    trace.Flush();
                    timerAutoRetry.Stop();
                }
                else
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Continue Button Pressed Auto Timer not running");
                    trace.Flush();
                }
            }
            catch (Exception ex)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Continue Button Pressed Exception with autotimer " + ex.Message);
                trace.Flush();
            }

        }

        /// <summary>
        /// Acts only after the operator confirms in a Yes/No dialog; only DialogResult.OK proceeds,
        /// and any other result leaves the jobs and printer untouched.
        /// </summary>
        private void buttonXCancel_Click(object sender, EventArgs e)
        {

            
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Cancel Button Pressed");
            trace.Flush();

            FormMessage formMessage = new FormMessage(myStringHandler.GetString("CancelJob"), myStringHandler.GetString("CancelJobMsg"), false, true, myStringHandler.GetString("Yes"), myStringHandler.GetString("No"));
            formMessage.StartPosition = FormStartPosition.CenterParent;
            formMessage.TopMost = true;
            DialogResult result;
            result = formMessage.ShowDialog();
            formMessage.TopMost = true;


            if (result == DialogResult.OK)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "User Confirmed Cancel");
                trace.Flush();

                this.Cursor = Cursors.WaitCursor;


                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Cancelling all print jobs");
                trace.Flush();
                

                // Spooler jobs for the configured printer are deleted first, then the driver is
                // told to cancel, and fCancelling is set before UpdateStatus runs so the refresh
                // sees it.
                CancelAllPrintJobs(Properties.Settings.Default.PrinterName);
                myPipes.Write("cancel");
                fCancelling = true;
                UpdateStatus();


                // Polls the spooler once a second until the queue is empty. The counter is tested
                // before it is decremented, so the values 30 down to 0 are checked: at most 31
                // polls and 30 one-second sleeps, about 30 seconds, before giving up. The wait
                // runs inside this click handler.
                int timeOutCounter = 30;
                bool fQueueCleared = false;
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Waiting for queue to be empty");
                trace.Flush();

                while (true)
                {
                    StringCollection queue = GetPrintJobsCollection(Properties.Settings.Default.PrinterName);
                    if (queue.Count == 0)
                    {
                        fQueueCleared = true;
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Queue cleared");
                        trace.Flush();
                        break;
                    }
                    if (timeOutCounter-- <= 0)
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Queue failed to clean out for 30s");
                        trace.Flush();
                        break;
                    }
                    Thread.Sleep(1000);
                }

                // The printer is reset only when the queue actually emptied; after a timeout it is
                // left as it is.
                if (fQueueCleared)
                {
                    // A new LX900 is built for the configured printer name and is given the form's
                    // trace.
                    LX900 lx900 = new LX900(Properties.Settings.Default.PrinterName, trace);
                    lx900.ResetPrinter();
                }
                

                // The auto-retry timer is stopped here for the same reason as in Continue, so a
                // pending tick cannot send continue after the cancel.
                try
                {
                    if (timerAutoRetry.Enabled)
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Cancel Button Pressed Stopping Auto Timer");
                        trace.Flush();
                        timerAutoRetry.Stop();
                    }
                    else
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Cancel Button Pressed Auto Timer not running");
                        trace.Flush();
                    }
                }
                catch (Exception ex)
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Cancel Button Pressed Exception with autotimer " + ex.Message);
                    trace.Flush();
                }
                
                // The wait cursor is restored only on this confirmed path, where it was set.
                this.Cursor = Cursors.Default;
            }
  
        }

        /// <summary>
        /// Deletes every Win32_PrintJob entry whose printer name matches. WMI reports each job's
        /// Name as the printer name and the job id separated by a comma, so the part before the
        /// first comma is compared case-insensitively. Returns true whenever it finishes; an
        /// exception from the query or from a Delete propagates to the caller.
        /// </summary>
        public bool CancelAllPrintJobs(string printerName)
        {
            string query = "SELECT * FROM Win32_PrintJob";
            ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);
            ManagementObjectCollection moCollection = moSearch.Get();

            foreach (ManagementObject mo in moCollection)
            {
                string name = mo.Properties["Name"].Value.ToString();
                char[] delims = { Convert.ToChar(",") };
                string[] namePrinterSplit = name.Split(delims);

                int printJobID = Convert.ToInt32(name.Split(delims)[1]);
                string document = mo.Properties["Document"].Value.ToString();

                if (String.Compare(namePrinterSplit[0], printerName, true) == 0)
                {
                    mo.Delete();
                }
            }

            return true;
        }

        /// <summary>
        /// Chooses the action from the current error: AlignRequired opens cartridge alignment,
        /// NoLoop just resumes the driver, and every other error opens cartridge change on the
        /// cartridges tab.
        /// </summary>
        private void buttonXHandleError_Click(object sender, EventArgs e)
        {
            if (error == Errors.AlignRequired)
            {
                tabControl1.SelectedTab = tabItemCarts;
                ctrlInk.SetMode(CtrlInk.InkMode.Align);
            }
            else if (error == Errors.NoLoop)
            {
                myPipes.Write("continue");
            }
            else
            {
                tabControl1.SelectedTab = tabItemCarts;
                ctrlInk.SetMode(CtrlInk.InkMode.Change);
            }
        }

        private void tabItemCost_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The small-mode button is offered only on the status tab, which also refreshes when it is
        /// entered. Entering the cartridges tab resets ctrlInk to no mode, and the cost tab
        /// recalculates its totals when ctrlCost exists.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {         
            if (tabControl1.SelectedTab == this.tabItemStatus)
            {
                buttonXSmallMode.Visible = true;
                this.UpdateStatus();
            }
            else if (tabControl1.SelectedTab == this.tabItemCarts)
            {
                buttonXSmallMode.Visible = false;
                ctrlInk.SetMode(CtrlInk.InkMode.None);
            }
            else
            {
                buttonXSmallMode.Visible = false;
                if (tabControl1.SelectedTab == this.tabItemCost)
                {
                    if (ctrlCost != null)
                    {
                        ctrlCost.UpdateTotalCost();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the first spooler job for this printer whose id matches, using the same split of
        /// Name into printer and id as CancelAllPrintJobs. Returns true after one deletion and
        /// false when no job matched.
        /// </summary>
        public static bool CancelPrintJob(string printerName, int printJobID)
        {
            bool retVal = false;

            string query = "SELECT * FROM Win32_PrintJob";
            ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);
            ManagementObjectCollection moCollection = moSearch.Get();


            foreach (ManagementObject mo in moCollection)
            {
                string name = mo.Properties["Name"].Value.ToString();
                char[] delims = { Convert.ToChar(",") };
                string[] namePrinterSplit = name.Split(delims);

                int queuePrintJobID = Convert.ToInt32(name.Split(delims)[1]);

                string document = mo.Properties["Document"].Value.ToString();

                if (String.Compare(namePrinterSplit[0], printerName, true) == 0 && queuePrintJobID == printJobID)
                {
                    mo.Delete();
                    return true;
                }
            }

            return retVal;

        }

        /// <summary>
        /// Scans this printer's spooler jobs and splits them by spooled size against
        /// MaxRFIDJobSize. Each larger job adds TotalPages plus PagesPrinted to the result, so a
        /// job with 10 total and 4 printed adds 14. The ref TotalPages and PagesPrinted are
        /// overwritten by each larger job, so they hold the last one's values and stay unchanged
        /// when none exists. Each job at or under the limit adds one to otherCopies, keeping the
        /// caller's starting value.
        /// </summary>
        public static UInt32 GetNumberOfCopies(string printerName, ref UInt32 TotalPages, ref UInt32 PagesPrinted, ref int otherCopies)
        {
            UInt32 numberOfCopies = 0;

            string query = "SELECT * FROM Win32_PrintJob";
            ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);
            ManagementObjectCollection moCollection = moSearch.Get();

            foreach (ManagementObject mo in moCollection)
            {
                string name = mo.Properties["Name"].Value.ToString();
                char[] delims = { Convert.ToChar(",") };
                string[] namePrinterSplit = name.Split(delims);

                string document = mo.Properties["Document"].Value.ToString();

                if (String.Compare(namePrinterSplit[0], printerName, true) == 0)
                {   
                    // Size is the spooled byte count WMI reports for the job.
                    UInt32 bytesSpooled = Convert.ToUInt32(mo.Properties["Size"].Value);

                    if (bytesSpooled > Properties.Settings.Default.MaxRFIDJobSize)
                    {
                        UInt32 jobCopies = 0;
                        PagesPrinted = Convert.ToUInt32(mo.Properties["PagesPrinted"].Value);
                        TotalPages = Convert.ToUInt32(mo.Properties["TotalPages"].Value);

                        jobCopies += Convert.ToUInt32(mo.Properties["TotalPages"].Value);
                        jobCopies += Convert.ToUInt32(mo.Properties["PagesPrinted"].Value);


                        numberOfCopies += jobCopies;
                   
                    }
                    else
                    {
                        otherCopies = otherCopies + 1;
                    }

                }
            }

            return numberOfCopies;
        }

        /// <summary>
        /// Returns the spooled Size of a job for this printer whose Document starts with fileName.
        /// When several match, the last in WMI order wins, and 0 means none matched.
        /// </summary>
        public static UInt32 GetSizeOfQueue(string printerName, string fileName)
        {
            UInt32 size = 0;

            string query = "SELECT * FROM Win32_PrintJob";
            ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);
            ManagementObjectCollection moCollection = moSearch.Get();

            foreach (ManagementObject mo in moCollection)
            {
                string name = mo.Properties["Name"].Value.ToString();
                char[] delims = { Convert.ToChar(",") };
                string[] namePrinterSplit = name.Split(delims);

                string document = mo.Properties["Document"].Value.ToString();

                if (String.Compare(namePrinterSplit[0], printerName, true) == 0 && document.StartsWith(fileName))
                {
                    size = Convert.ToUInt32(mo.Properties["Size"].Value);
                }
            }

            return size;
        }


        /// <summary>
        /// Lists the Document names of this printer's spooler jobs. Any exception ends the scan and
        /// returns what was collected so far, possibly nothing, so callers such as the cancel wait
        /// and the queue watcher see a failed query as fewer or no jobs.
        /// </summary>
        public static StringCollection GetPrintJobsCollection(string printerName)
        {
            StringCollection retVal = new StringCollection();
            string query = "SELECT * FROM Win32_PrintJob";
            try
            {                
                ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);
                ManagementObjectCollection moCollection = moSearch.Get();

                foreach (ManagementObject mo in moCollection)
                {
                    string name = mo.Properties["Name"].Value.ToString();
                    char[] delims = { Convert.ToChar(",") };
                    string[] namePrinterSplit = name.Split(delims);

                    string document = mo.Properties["Document"].Value.ToString();

                    if (String.Compare(namePrinterSplit[0], printerName, true) == 0)
                    {
                        retVal.Add(document);
                    }
                }
            } catch(Exception)
            {
            }

            return retVal;
        }

        /// <summary>
        /// Finds the printer by a case-insensitive name match in Win32_Printer and returns its
        /// WorkOffline flag, read through its text form. Returns false when no printer with that
        /// name is found.
        /// </summary>
        public static bool IsPrinterOffline(string printerName)
        {
            string query = "SELECT * FROM Win32_Printer";
            ManagementObjectSearcher moSearch = new ManagementObjectSearcher(query);

            string nameRet = "";
            foreach (ManagementObject MyPrinters in moSearch.Get())
            {
                nameRet = MyPrinters["Name"].ToString().ToLower();

                if (nameRet.ToLower().Equals(printerName.ToLower()))
                {

                    if (MyPrinters["WorkOffline"].ToString().ToLower().Equals("true"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Runs on the worker thread. Every two seconds it counts this printer's spooler jobs and
        /// reports the count through ReportProgress, stopping only when cancellation is requested.
        /// The count goes into totalCopies, so it is the number of jobs in the queue.
        /// </summary>
        private void backgroundWorkerWatchPrintQueue_DoWork(object sender, DoWorkEventArgs e)
        {

            while (true)
            {
                if (backgroundWorkerWatchPrintQueue.CancellationPending)
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Watch Print Queue Cancelled");
                    trace.Flush();
                    return;
                }

                // A fresh QueueInfo is created each poll, so this loop never changes an object
                // already handed to the progress handler.
                QueueInfo newQueueInfo = new QueueInfo(0,0,0);

                StringCollection queue = GetPrintJobsCollection(Properties.Settings.Default.PrinterName);
                newQueueInfo.totalCopies = queue.Count;
               
                backgroundWorkerWatchPrintQueue.ReportProgress(0, newQueueInfo);
                
                Thread.Sleep(2000);
            }
        }


        /// <summary>
        /// Changes the message source and the tabs that depend on it, and does nothing when the
        /// mode is already current, so the repeated calls from every status or error message have
        /// no effect. Direct mode shows the offsets, cost and RFID tabs. Driver mode hides offsets
        /// and RFID but leaves the cost tab as it was.
        /// </summary>
        void SetMsgMode(MsgMode mode)
        {
            if (currentMsgMode != mode)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "MSGMODE CHANGE:   from " + currentMsgMode.ToString() + " to " + mode.ToString());
                currentMsgMode = mode;

                if (currentMsgMode == MsgMode.Direct)
                {
                    if (ctrlInk != null)
                    {
                        ctrlInk.SetMsgMode(true);
                    }

                    tabItemOffsets.Visible = true;
                    tabItemCost.Visible = true;

                    tabItemRFID.Visible = true;
                }
                else
                {
                    if (ctrlInk != null)
                    {
                        ctrlInk.SetMsgMode(false);
                    }

                    tabItemOffsets.Visible = false;

                    tabItemRFID.Visible = false;
                }

            }            
        }

        /// <summary>
        /// Handles each queue poll. An empty queue while the state is not Idle switches to direct
        /// mode, waits two seconds, zeroes the stored count and sets Idle. A count different from
        /// the stored one is stored, the status is refreshed and the stall counter reset. An
        /// unchanged count is a stall poll, and the window moves forward once per stall.
        /// </summary>
        private void backgroundWorkerWatchPrintQueue_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            QueueInfo newQueueInfo = (QueueInfo)e.UserState;

            if (newQueueInfo.totalCopies == 0 && state != MainState.Idle)
            {
                // An emptied queue switches back to direct mode, which shows the offsets, cost and
                // RFID tabs again.
                SetMsgMode(MsgMode.Direct);
                

                Thread.Sleep(2000); //wait for printprocessor to update statuses

                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   QUEUE:  Resetting Cur Q Count: " + currentQueueInfo.totalCopies.ToString() + " -> 0");
                // Because the stored count is zeroed here, the comparison below sees no change,
                // and this poll counts toward the stall counter instead of calling UpdateStatus.
                currentQueueInfo.totalCopies = 0;
                SetMainState(MainState.Idle, Errors.NoError);
            }

            if (newQueueInfo.totalCopies !=  currentQueueInfo.totalCopies)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   QUEUE:  Setting curQ to new Q Count: " + currentQueueInfo.totalCopies.ToString() + " -> " + newQueueInfo.totalCopies.ToString());
                // The reported QueueInfo object itself becomes the stored one.
                currentQueueInfo = newQueueInfo;
                this.UpdateStatus();
                queueStaticBroughtToFront = false;
                queueStaticCounter = 0;
            }
            else
            {
                if (newQueueInfo.totalCopies == currentQueueInfo.totalCopies && !queueStaticBroughtToFront)
                {
                    // The counter is compared before it is incremented. With BringToFrontCounter
                    // at 5, the window moves forward on the seventh unchanged poll after a reset,
                    // roughly 14 seconds at the two-second interval. queueStaticBroughtToFront
                    // then blocks further moves until the count changes.
                    if (queueStaticCounter++ > Properties.Settings.Default.BringToFrontCounter)
                    {
                        trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   QUEUE:   send FOCUS " + queueStaticCounter.ToString());
                        MoveWindowToFront(false);
                        queueStaticBroughtToFront = true;
                    }
                }
            }


            trace.Flush();
        }

        private void backgroundWorkerWatchPrintQueue_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the support dialog modally, then reloads the UI strings and the status line once it
        /// closes, as the language may have changed there.
        /// </summary>
        private void buttonXInfo_Click(object sender, EventArgs e)
        {
            this.BringToFront();
            FormSupport formSupport = new FormSupport(trace, myStringHandler, this);
            formSupport.ShowDialog();
            UpdateStrings();
            UpdateStatus();
        }

        /// <summary>
        /// Switches between the full 800 by 360 window with tabs and a 650 by 185 strip without
        /// tabs, each placed at the bottom-right of the working area. Entering small mode needs a
        /// height of 360 or a width of 800; leaving it happens whenever the size is not exactly 800
        /// by 360. Example: a 1920 by 1040 working area places the small window at (1270, 855) and
        /// the full one at (1120, 680).
        /// </summary>
        public void GoToSmallMode(bool fGo)
        {
            if (fGo)
            {
                if (this.Height == 360 || this.Width == 800)
                {
                    tabControl1.TabsVisible = false;
                    this.Height = 185;
                    this.Width = 650;

                    Rectangle screenWorkingArea = SystemInformation.WorkingArea;
                    Point location = new Point(screenWorkingArea.Width - this.Width, screenWorkingArea.Height - this.Height);
                    this.Location = location;

                    this.Update();
                    // The status label moves to x 10 in small mode and back to 56 in full mode.
                    // The toggle button image is loaded again from an embedded resource on every
                    // switch.
                    labelXStatus.Left = 10;
                    buttonXSmallMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ValroVo.Bitmaps.Collapse Up.png"));


                }
            }
            else
            {
                if (this.Height != 360 || this.Width != 800)
                {
                    tabControl1.TabsVisible = true;
                    this.Height = 360;
                    this.Width = 800;

                    Rectangle screenWorkingArea = SystemInformation.WorkingArea;
                    Point location = new Point(screenWorkingArea.Width - this.Width, screenWorkingArea.Height - this.Height);
                    this.Location = location;


                    buttonXSmallMode.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("ValroVo.Bitmaps.Collapse Down.png"));


                    this.Update();
                    labelXStatus.Left = 56;


                }
            }
        }

        /// <summary>
        /// Toggles the window size: exactly 800 by 360 goes to small mode, and any other size
        /// returns to full size.
        /// </summary>
        private void buttonXSmallMode_Click(object sender, EventArgs e)
        {
            int height;
            if (Properties.Settings.Default.RFIDEnabled)
            {
                height = 360;

            }
            else
            {
                height = 360;
            }

            if (this.Height == height && this.Width == 800)
            {
                GoToSmallMode(true);
            }
            else
            {
                GoToSmallMode(false);
            }

        }

        /// <summary>
        /// A move is recorded in formMoved only after formLoaded is set; moves before load are not
        /// recorded.
        /// </summary>
        private void Form1_Move(object sender, EventArgs e)
        {

            if (formLoaded == true)
            {
                if (this.Height == 360 && this.Width == 800) //if you are in big mode, ignore move commands
                {
                    formMoved = true;
                }
            }
        }

        private void panelExStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Zeroes the print counter and saves it while holding the xmlLabelPrinter lock, so other
        /// code locking that object cannot run between the reset and the save.
        /// </summary>
        private void buttonXResetCount_Click(object sender, EventArgs e)
        {
            lock (xmlLabelPrinter)
            {
                xmlLabelPrinter.printCounter = 0;
                xmlLabelPrinter.CreateXMLAndSave();
                UpdateStatus();
            }
        }

        /// <summary>
        /// Reads fresh data from the device only when the state is Idle and the status tab is
        /// showing; otherwise the click does nothing. The printhead percentage and its panel become
        /// visible once device data has been read.
        /// </summary>
        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
            if (state == MainState.Idle && tabControl1.SelectedTab == tabItemStatus)
            {
                Cursor.Current = Cursors.WaitCursor;
                UpdatePrinterDataFromDevice();

                labelX1PrintHeadPercent.Visible = true;
                panelExPrintHead.Visible = true;

                UpdateStatus();
                Cursor.Current = Cursors.Default;
            }
        }

        private void reflectionImage1_Resize(object sender, EventArgs e)
        {

        }

        private void Form1_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts as a one-shot automatic Continue: it runs the Continue handler as if clicked,
        /// including its RFID reject choice, then stops the timer.
        /// </summary>
        private void timerAutoRetry_Tick(object sender, EventArgs e)
        {
            buttonXContinue.PerformClick();
            timerAutoRetry.Stop();
            
       }

        /// <summary>
        /// Sends retry to the driver and, like Continue and Cancel, stops the auto-retry timer so
        /// it cannot later send continue on its own.
        /// </summary>
        private void buttonXRetry_Click(object sender, EventArgs e)
        {
            myPipes.Write("retry");

            try
            {
                if (timerAutoRetry.Enabled)
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Retry Button Pressed Stopping Auto Timer");
                    trace.Flush();
                    timerAutoRetry.Stop();
                }
                else
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Retry Button Pressed Auto Timer not running");
                    trace.Flush();
                }
            }
            catch (Exception ex)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Retry Button Pressed Exception with autotimer " + ex.Message);
                trace.Flush();
            }
        }
    }
}
