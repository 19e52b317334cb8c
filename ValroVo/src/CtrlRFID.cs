/*
 * Hosts a Windows Forms panel that drives a printer's tag reader through four long-running jobs,
 * each on its own BackgroundWorker: a continuous read test, a batch test that feeds one label per
 * read, a write/read-back test, and a multi-round calibration. Each DoWork runs off the UI thread
 * and talks to the printer through LX900 and RFIDReader. The matching ProgressChanged and
 * RunWorkerCompleted handlers update the bound grid, the progress bar and the buttons on the UI
 * thread. Paper positioning for every job goes through MoveToRFID, which polls printer status once
 * a second until the label reaches the read position. The Load handler must run before any button
 * works, because it creates both device objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Collections;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace ValroVo
{
    public class CtrlRFID : UserControl
    {
        /// <summary>
        /// Printer link used for paper moves, status polling and offsets. It is created in the Load
        /// handler, so every handler that uses it depends on Load having run first.
        /// </summary>
        private LX900 myLX;
        /// <summary>
        /// Tag reader link for reads, writes, antenna strength and calibration. Like myLX, it is
        /// created in the Load handler.
        /// </summary>
        private RFIDReader myReader;

        private TraceSource trace;

        private StringHandler myStringHandler;
        /// <summary>
        /// Number of continuous-read rounds since the list was last cleared. The read-test
        /// ProgressChanged handler increments it once per report, and ClearList resets it to zero.
        /// </summary>
        private uint nTotalReadAttempts;
        /// <summary>
        /// Moves by 5 per calibration nudge, while the printer feed itself moves by 10 in the same
        /// direction.
        /// </summary>
        short OffsetAdder;

        /// <summary>
        /// Write-test rounds reported so far. The write-test ProgressChanged handler counts every
        /// report, passed or failed, and the start button zeroes it.
        /// </summary>
        private uint WriteTestAttempts;
        /// <summary>
        /// Write-test rounds whose tag read back the written text (progress value 1).
        /// </summary>
        private uint WriteTestSuccess;

        /// <summary>
        /// Rows shown in the grid; Load sets it as the grid's DataSource. The continuous test keeps
        /// one row per distinct tag, while the batch and write tests add one row per round.
        /// </summary>
        public BindingList<RFIDTag> tagsRead = new BindingList<RFIDTag>();

        public CtrlRFID(StringHandler myStringHandlerIn, TraceSource traceIn)
        {
            // Builds the designer controls first, because UpdateStrings and the Load handler touch
            // them later.
            InitializeComponent();
            trace = traceIn;

            myStringHandler = myStringHandlerIn;
            nTotalReadAttempts = 0;
        }

        /// <summary>
        /// Placeholder with no body.
        /// </summary>
        private void UpdateTable()
        {
        }

        /// <summary>
        /// Replaces the designer's default captions with localized text looked up by key. It runs
        /// from Load, so the captions set in InitializeComponent are visible only until the control
        /// loads.
        /// </summary>
        private void UpdateStrings()
        {
            buttonXBatchReading.Text = myStringHandler.GetString("RFIDBatchReadingTest");
            buttonXMoveToNextTag.Text = myStringHandler.GetString("RFIDMoveToNextTag");
            buttonXSetAntennaStrength.Text = myStringHandler.GetString("Set");
            buttonXStartReading.Text = myStringHandler.GetString("RFIDReadingTest");
            buttonXStartWriteTest.Text = myStringHandler.GetString("RFIDWritingTest");
            buttonXStopReading.Text = myStringHandler.GetString("RFIDStopTest");
            buttonXTest.Text = myStringHandler.GetString("RFIDPrintAndEncode");
            labelXAntennaPower.Text = myStringHandler.GetString("RFIDAntennaPower");
            buttonXCalibrate.Text = myStringHandler.GetString("RFIDCalibrate");

            labelXTitle.Text = myStringHandler.GetString("RFIDSettings");
        }

        private void CtrlRFID_Load(object sender, EventArgs e)
        {
            dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewX1.AutoGenerateColumns = true;
            dataGridViewX1.AllowUserToAddRows = true;
            dataGridViewX1.DataBindings.Clear();

            progressBarX1.Visible = false;
            dataGridViewX1.Refresh();

            dataGridViewX1.DataSource = tagsRead;

            dataGridViewX1.Invalidate();
            dataGridViewX1.Update();

            UpdateStrings();

            // Both device objects address the same printer, named by the saved PrinterName
            // setting; any later printer change needs a reload of this control.
            myLX = new LX900(Properties.Settings.Default.PrinterName, trace);
            myReader = new RFIDReader(Properties.Settings.Default.PrinterName, trace);

            // Reads from the reader with the arguments (0, 10) before the strength query; the
            // returned text is not used.
            myReader.GetDataRFID(0, 10);

            // A value in 15..30 matches the integerInput1 limits set in InitializeComponent.
            // Anything else is treated as no contact with the reader: the box falls back to 30 and
            // every action button is disabled until Refresh gets a valid reading.
            int strength = myReader.GetAntennaStrength();
            if ((strength >= 15) && (strength <= 30))
            {
                integerInput1.Value = strength;
                EnableAll(true);
            }
            else
            {
                // Could not communicate with the reader
                MessageBox.Show(myStringHandler.GetString("RFIDErrInvalidAntenna"));
                integerInput1.Value = 30;
                EnableAll(false);
            }
        }

        /// <summary>
        /// Brings the current label to the tag read position in two polled phases and returns true
        /// only if both phases end without error or cancellation. The first phase runs only when
        /// the paper is neither at top of form nor at present. It feeds paper, then waits for idle
        /// status 'I' at the stop that matches presentMode: top of form when presentMode is 0, the
        /// present position otherwise. The second phase issues MoveToRFIDRead and waits for idle at
        /// the RFID position. A null worker means the move can't be cancelled; the button and
        /// calibration callers pass null.
        /// </summary>
        private bool MoveToRFID(BackgroundWorker bkgWkr)
        {
            bool fSuccess = true;

            // Refreshes status with the arguments (1, 10) so paperFlag reflects the printer now,
            // not an older poll.
            myLX.Refresh(1, 10);

            if ((myLX.paperFlag != PaperFlag.AtTOF) && (myLX.paperFlag != PaperFlag.AtPresent))
            {
                trace.TraceEvent(TraceEventType.Information, 1, "Paper is not at TOF or Present Feed to TOF");
                trace.Flush();

                myLX.FeedPaper();

                // Exits on cancellation, a nonzero systemError, idle status at the expected stop,
                // or a Refresh that returns false, which ends the move as failed.
                while (true)
                {
                    if ((bkgWkr != null) && (bkgWkr.CancellationPending == true))
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "User Cancelled during Move to RFID");
                        trace.Flush();
                        fSuccess = false;
                        break;
                    }

                    if (myLX.Refresh(2, 10))
                    {
                        // presentMode chooses where a fed label stops, and with it the flag to
                        // wait for. For example, presentMode 0 waits for AtTOF, while 1 waits for
                        // AtPresent.
                        if (myLX.presentMode == 0)
                        {
                            if ((myLX.systemStatus == 'I') && (myLX.paperFlag == PaperFlag.AtTOF))
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "Paper at TOF");
                                trace.Flush();
                                break;
                            }
                            else if (myLX.systemError != 0)
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "Error moving to TOF " + myLX.systemError.ToString());
                                trace.Flush();
                                fSuccess = false;
                                break;
                            }
                        }

                        else
                        {
                            if ((myLX.systemStatus == 'I') && (myLX.paperFlag == PaperFlag.AtPresent))
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "Paper at PRESENT");
                                trace.Flush();
                                break;
                            }
                            else if (myLX.systemError != 0)
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "Error moving to PRESENT " + myLX.systemError.ToString());
                                trace.Flush();
                                fSuccess = false;
                                break;
                            }
                        }
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "No status moving to TOF or PRESENT");
                        trace.Flush();
                        fSuccess = false;
                        break;
                    }
                }
            }

            // Waits one second between the feed phase and the move command; this sleep runs even
            // when no feed was needed.
            Thread.Sleep(1000);

            // The move to the read position is skipped when the feed phase failed or was
            // cancelled, so the method returns false without moving the paper again.
            if (fSuccess == true)
            {
                myLX.MoveToRFIDRead();

                while (true)
                {
                    if ((bkgWkr != null) && (bkgWkr.CancellationPending == true))
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "User Cancelled during Move to RFID");
                        trace.Flush();
                        fSuccess = false;
                        break;
                    }

                    if (myLX.Refresh(2, 10))
                    {
                        if ((myLX.systemStatus == 'I') && (myLX.paperFlag == PaperFlag.AtRFID))
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Paper at RFID");
                            trace.Flush();
                            break;
                        }
                        else if (myLX.systemError != 0)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "Error moving to RFID " + myLX.systemError.ToString());
                            trace.Flush();
                            fSuccess = false;
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "No status moving to RFID");
                        trace.Flush();
                        fSuccess = false;
                        break;
                    }
                }

            }

            return fSuccess;
        }

        /// <summary>
        /// Continuous read test. It positions the label once, then reads every half second and
        /// reports each round's raw tag list until Stop cancels it. The result of MoveToRFID is not
        /// checked, so reading starts even if the move failed.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ArrayList readTags = new ArrayList();

            trace.TraceEvent(TraceEventType.Information, 1, "Starting read test");
            trace.Flush();

            myLX.Refresh(1, 10);
            
            // Moves the paper only when it is not already at the read position, so a repeated test
            // reads the same label without feeding stock.
            if (myLX.paperFlag != PaperFlag.AtRFID)
            {
                MoveToRFID(backgroundWorker1);
            }

            while (true)
            {
                // Cancellation is checked once per round, so Stop takes effect after at most one
                // read plus the 500 ms pause.
                if (backgroundWorker1.CancellationPending == true)
                {
                    return;
                }

                readTags = myReader.ReadTags();

                trace.TraceEvent(TraceEventType.Information, 1, "Read " + readTags.Count.ToString() + " Tags");
                trace.Flush();

                // Passes the reader's list to the UI thread. The value 1 is only a marker; the
                // handler uses UserState.
                backgroundWorker1.ReportProgress(1, readTags);

                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Linear search of the grid rows by RFIDData. It returns false for an empty list, and the
        /// comparison is exact and case-sensitive.
        /// </summary>
        private bool IsTagOnList(string sTag)
        {
            bool fReturn = false;
            foreach (RFIDTag tag in tagsRead)
            {
                if (tag.RFIDData == sTag)
                {
                    fReturn = true;
                    break;
                }
            }
            return fReturn;
        }

        /// <summary>
        /// Runs on the UI thread for each continuous-read round. Every tag in the round has a
        /// leading "H" removed before matching. A tag already in the list gets its read count
        /// raised, and a new tag gets its own row. Afterwards, tags not read this round are also
        /// given the new round total, so each tag's read percentage is measured against all rounds
        /// since the last clear.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ArrayList readTags = (ArrayList)e.UserState;

            bool fTagFound = false;
            // One round counts as one attempt for every listed tag, however many tags the reader
            // returned in it.
            nTotalReadAttempts++;

            int nNumMultiTagsFound = 0;

            lock (tagsRead)
            {
                if (readTags.Count > 1)
                {
                    nNumMultiTagsFound++;
                }

                foreach (string tag in readTags)
                {
                    string sTag = tag;
                    // The reader marks hex data with a leading "H". Removing it lets the same tag
                    // match across rounds; for example "H3000AB" and a stored "3000AB" count as
                    // the same tag.
                    if (tag.StartsWith("H"))
                    {
                        sTag = tag.Remove(0, 1);
                    }

                    fTagFound = false;

                    foreach (RFIDTag arrayTag in tagsRead)
                    {
                        if (arrayTag.RFIDData == sTag)
                        {
                            arrayTag.AddToReadCount();
                            // Sets the attempt total before the percentage is recalculated, so
                            // CalculateReadPercent uses this round's count.
                            arrayTag.SetAttempts(nTotalReadAttempts);
                            arrayTag.CalculateReadPercent();
                            fTagFound = true;
                            break;
                        }
                    }

                    if (fTagFound == false)
                    {
                        // A first sighting only adds the row; its attempts and percentage are left
                        // as the RFIDTag constructor sets them.
                        tagsRead.Add(new RFIDTag(sTag));
                    }
                }

                // Now go through and update all other tags not read this time
                //  Not efficient, but this should only be for a couple of tags at a time
                fTagFound = false;
                foreach (RFIDTag arrayTag in tagsRead)
                {
                    fTagFound = false;
                    foreach (string tag in readTags)
                    {
                        // Compares each row with the tag text exactly as the reader returned it.
                        if (arrayTag.RFIDData == tag)
                        {
                            fTagFound = true;
                        }
                    }
                    if (fTagFound == false)
                    {
                        // Only update tags that were not read this round
                        arrayTag.SetAttempts(nTotalReadAttempts);
                        arrayTag.CalculateReadPercent();
                    }
                }

                // Redraw data
                dataGridViewX1.Refresh();
                dataGridViewX1.Invalidate();
            }
        }

        /// <summary>
        /// Restores the read-test buttons after the continuous worker ends.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonXStartReading.Enabled = true;
            buttonXStopReading.Enabled = false;
            progressBarX1.Visible = false;
        }

        /// <summary>
        /// ClearList runs before the worker starts, so the counts from the previous test don't
        /// carry over and the first report is round 1.
        /// </summary>
        private void buttonXStartReading_Click(object sender, EventArgs e)
        {
            ClearList();
            progressBarX1.Text = myStringHandler.GetString("RFIDRunningReadTest");
            progressBarX1.Visible = true;

            // Start running continuous read until user hits Stop
            nTotalReadAttempts = 0;
            backgroundWorker1.RunWorkerAsync();

            // Disables the other start buttons so only one test worker runs at a time; Stop is the
            // only way out of the test.
            buttonXStartWriteTest.Enabled = false;
            buttonXStartReading.Enabled = false;
            buttonXBatchReading.Enabled = false;
            buttonXStopReading.Enabled = true;
        }

        /// <summary>
        /// Asks every busy test worker to cancel, then polls each worker's IsBusy, sleeping a
        /// second between checks on the UI thread. Each worker gets up to seven sleeps, about seven
        /// seconds. The buttons are re-enabled afterwards whether or not the worker has finished;
        /// the calibration worker is not cancelled here.
        /// </summary>
        private void buttonXStopReading_Click(object sender, EventArgs e)
        {
            int count;

            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
                // count-- compares first and then decrements. Starting at 7, the loop sleeps while
                // count is 7 down to 1 and breaks when it reaches 0.
                count = 7;
                for (; ; )
                {
                    // The worker's completion, which clears IsBusy, runs on this thread.
                    Application.DoEvents();
                    if (backgroundWorker1.IsBusy == false)
                        break;

                    if (count-- <= 0)
                        break;
                    Thread.Sleep(1000);
                }
            }

            if (backgroundWorkerBatchRun.IsBusy)
            {
                backgroundWorkerBatchRun.CancelAsync();
                count = 7;
                for (; ; )
                {
                    Application.DoEvents();
                    if (backgroundWorkerBatchRun.IsBusy == false)
                        break;

                    if (count-- <= 0)
                        break;
                    Thread.Sleep(1000);
                }
            }

            if (backgroundWorkerWriteTest.IsBusy)
            {
                backgroundWorkerWriteTest.CancelAsync();
                count = 7;
                for (; ; )
                {
                    Application.DoEvents();
                    if (backgroundWorkerWriteTest.IsBusy == false)
                        break;

                    if (count-- <= 0)
                        break;
                    Thread.Sleep(1000);
                }
            }

            buttonXStartWriteTest.Enabled = true;
            buttonXStartReading.Enabled = true;
            buttonXBatchReading.Enabled = true;
            buttonXStopReading.Enabled = false;
        }

        private void buttonXClear_Click(object sender, EventArgs e)
        {
            ClearList();
        }

        /// <summary>
        /// Empties the grid rows and the round counter together inside the same lock as the
        /// read-test handler, so a round total never outlives the rows it was counted for.
        /// </summary>
        private void ClearList()
        {
            lock (tagsRead)
            {
                tagsRead.Clear();
                nTotalReadAttempts = 0;
            }
            dataGridViewX1.Refresh();
            dataGridViewX1.Invalidate();
        }

        private void buttonXUnloadStock_Click(object sender, EventArgs e)
        {

        }

        private void buttonXMoveToNextTag_Click(object sender, EventArgs e)
        {
            // Runs the full feed-and-move sequence on the UI thread with no cancellation; the
            // panel stays unresponsive until the label arrives or the printer reports an error.
            MoveToRFID(null);
        }

        /// <summary>
        /// Nudges the label by -10 in feed units and lowers OffsetAdder by 5. RFIDCalRight does the
        /// opposite, so equal numbers of left and right clicks bring both back to where they
        /// started.
        /// </summary>
        private void buttonXRFIDCalLeft_Click(object sender, EventArgs e)
        {
            myLX.FeedMove(-10);
            OffsetAdder -= 5;
        }

        private void buttonXRFIDCalRight_Click(object sender, EventArgs e)
        {
            myLX.FeedMove(10);
            OffsetAdder += 5;
        }

        private void buttonXTest_Click(object sender, EventArgs e)
        {
            // Opens a modeless print-and-encode test window for the configured printer; several
            // can be open at once.
            FormTestRFIDPrinting testForm = new FormTestRFIDPrinting(Properties.Settings.Default.PrinterName, myStringHandler, trace);
            testForm.Show();
        }

        private void buttonXInfo_Click(object sender, EventArgs e)
        {
            // Opens the advanced reader window modally, so this panel waits until it closes.
            FormAdvRFID tmpForm = new FormAdvRFID(Properties.Settings.Default.PrinterName, trace);
            tmpForm.ShowDialog();
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the chosen strength, then reads it back and shows the reader's value, so the box
        /// shows what the reader holds even when the set call fails.
        /// </summary>
        private void buttonXSetAntennaStrength_Click(object sender, EventArgs e)
        {
            int nStrength = integerInput1.Value;
            if (myReader.SetAntennaStrength(nStrength, true) == false)
            {
                MessageBox.Show(myStringHandler.GetString("RFIDErrInvalidAntenna"));
            }
            int strength = myReader.GetAntennaStrength();
            integerInput1.Value = strength;
        }

        private void labelX1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Batch read test. Present mode is switched off during the run, and each round feeds the
        /// next label to the read position, waits a second, reads once and reports the result. The
        /// saved present mode is restored only when the loop ends through cancellation.
        /// </summary>
        private void backgroundWorkerBatchRun_DoWork(object sender, DoWorkEventArgs e)
        {
            ArrayList readTags = new ArrayList();

            trace.TraceEvent(TraceEventType.Information, 1, "Starting Batch Run Test");
            trace.Flush();

            PresentMode peelPresentMode = PresentMode.NoPresent;
            // Saves the printer's present mode before overriding it, so it can be restored once
            // the loop ends.
            myLX.Refresh(1, 10);
            peelPresentMode = myLX.presentModeEnum;
            myLX.SetPresent(PresentMode.NoPresent);
            
            while (true)
            {
                if (backgroundWorkerBatchRun.CancellationPending == true)
                {
                    break;
                }


                trace.TraceEvent(TraceEventType.Information, 1, "   Feed Paper");
                trace.Flush();

                // The move result is ignored, so a failed or cancelled move still leads to a read
                // and a reported row for that round.
                MoveToRFID(backgroundWorkerBatchRun);
                Thread.Sleep(1000);

                readTags = myReader.ReadTags();
                trace.TraceEvent(TraceEventType.Information, 1, "  Read " + readTags.Count.ToString() + " tags");
                trace.Flush();

                backgroundWorkerBatchRun.ReportProgress(1, readTags);
            }

            myLX.SetPresent(peelPresentMode);
        }

        /// <summary>
        /// Adds one grid row per batch round: "No Data" when the reader returned nothing, otherwise
        /// every tag, with any leading "H" removed, joined by two spaces. For example ["H11",
        /// "H22"] becomes "11  22  ".
        /// </summary>
        private void backgroundWorkerBatchRun_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ArrayList readTags = (ArrayList)e.UserState;

            if (readTags.Count == 0)
            {
                tagsRead.Add(new RFIDTag("No Data"));
            }
            else
            {
                string sTags = "";
                foreach (string tag in readTags)
                {
                    string sTag = tag;
                    if (tag.StartsWith("H"))
                    {
                        sTag = tag.Remove(0, 1);
                    }
                    sTags += sTag + "  ";
                }
                tagsRead.Add(new RFIDTag(sTags));
            }
            
            // Redraw data
            dataGridViewX1.Refresh();
            dataGridViewX1.Invalidate();
            // Scrolls so the newest round's row stays in view as the batch list grows.
            dataGridViewX1.FirstDisplayedScrollingRowIndex = dataGridViewX1.Rows.Count - 1;
        }

        private void backgroundWorkerBatchRun_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarX1.Visible = false;
        }

        /// <summary>
        /// Same button locking as the continuous test; ClearList runs first so the batch rows start
        /// from an empty grid.
        /// </summary>
        private void buttonXBatchReading_Click(object sender, EventArgs e)
        {
            ClearList();
            progressBarX1.Text = myStringHandler.GetString("RFIDRunningBatchReadTest");
            progressBarX1.Visible = true;

            // Start running continuous read until user hits Stop

            buttonXStartReading.Enabled = false;
            buttonXBatchReading.Enabled = false;
            buttonXStartWriteTest.Enabled = false;

            buttonXStopReading.Enabled = true;
            backgroundWorkerBatchRun.RunWorkerAsync();
        }

        /// <summary>
        /// Zeroes the write-test tallies and clears the grid before starting, so the tallies cover
        /// only this run.
        /// </summary>
        private void buttonXStartWriteTest_Click(object sender, EventArgs e)
        {
            progressBarX1.Text = myStringHandler.GetString("RFIDRunningWriteTest");
            progressBarX1.Visible = true;

            WriteTestAttempts = 0;
            WriteTestSuccess = 0;

            ClearList();

            // Start running continuous write until user hits Stop
            buttonXStartReading.Enabled = false;
            buttonXBatchReading.Enabled = false;
            buttonXStartWriteTest.Enabled = false;
            buttonXStopReading.Enabled = true;

            backgroundWorkerWriteTest.RunWorkerAsync();
        }

        /// <summary>
        /// Write/read-back test. The label is positioned once, then the loop repeatedly writes a
        /// numbered test string to the tag, waits 300 ms for the reader's reply and, if the reply
        /// confirms the write, reads the tag back and compares the text. Each round reports 1 with
        /// the written string on success, or 0 with an error message.
        /// </summary>
        private void backgroundWorkerWriteTest_DoWork(object sender, DoWorkEventArgs e)
        {
            ArrayList readTags = new ArrayList();

            // The base text comes from the TestWriteData setting; a two-digit counter is added so
            // each round writes different data and a stale readback can't pass.
            string sTestWriteString = Properties.Settings.Default.TestWriteData;

            int nNum = 0;
            trace.TraceEvent(TraceEventType.Information, 1, "Starting Write Test");
            trace.Flush();

            MoveToRFID(backgroundWorkerWriteTest);

            while (true)
            {
                if (backgroundWorkerWriteTest.CancellationPending == true)
                {
                    return;
                }

                // Generate String to write
                string sWriteString;

                // D2 pads the counter to at least two digits: round 3 gives "03", and round 123
                // gives "123", so the written length grows after round 99.
                sWriteString = sTestWriteString + nNum.ToString("D2");

                // convert to hex value
                string sHexStr = "";
                // Each character becomes its code in uppercase hex with no separator. For example,
                // "AB03" becomes "41423033".
                foreach (char c in sWriteString.ToCharArray())
                {
                    sHexStr += ((byte)c).ToString("X");
                }

                // Write Data to Tag
                string sWrite = "WRITE HEX(1:4," + sWriteString.Length.ToString() + ") = H" + sHexStr;
                trace.TraceEvent(TraceEventType.Information, 1, "   Writing Tag " + sWrite);
                trace.Flush();

                myReader.SendData(sWrite);
                Thread.Sleep(300);

                // Check for response
                string rfidData = myReader.GetDataRFID(20, 100);
                if (rfidData.Contains("WROK") == false)
                {
                    // Some sort of error
                    trace.TraceEvent(TraceEventType.Information, 1, "   Write Failed " + rfidData);
                    trace.Flush();

                    // Failure text is wrapped in <b> tags and lands in the grid as a row.
                    backgroundWorkerWriteTest.ReportProgress(0, "<b>" + myStringHandler.GetString("RFIDErrWriteFailed") + " " + rfidData + "</b>");
                }
                else
                {
                    // See if we can read it back
                    readTags = myReader.ReadTags();

                    // convert to string
                    string sStringBack = "";
                    // Each returned tag has its first character removed, normally the "H" marker,
                    // and every two hex digits become one character; "H41423033" becomes "AB03".
                    // The text from several tags is appended into one string.
                    foreach (string strHex in readTags)
                    {
                        string str;
                        string sConv;
                        int i;

                        str = strHex.Remove(0, 1);

                        for (i = 0; i < str.Length; i += 2)
                        {
                            sConv = str.Substring(i, 2);
                            uint charCode = Convert.ToUInt32(sConv, 16);

                            sStringBack += (char)charCode;
                        }
                    }

                    // Check if the data reads back ok
                    if (sStringBack.StartsWith(sWriteString))
                    {
                        backgroundWorkerWriteTest.ReportProgress(1, sWriteString);
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "   Write Fails " + sWriteString);
                        trace.Flush();
                        backgroundWorkerWriteTest.ReportProgress(0, myStringHandler.GetString("RFIDErrReadBackFailed"));
                    }
                }

                // The counter rises after every round, pass or fail, so each attempt writes new
                // data.
                nNum++;
            }
        }

        /// <summary>
        /// Counts every write-test report as an attempt and those with progress 1 as successes,
        /// then adds one grid row holding either the written string or the error message, scrolled
        /// into view.
        /// </summary>
        private void backgroundWorkerWriteTest_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string sTag = (string)e.UserState;
            WriteTestAttempts++;
            if (e.ProgressPercentage == 1)
            {
                WriteTestSuccess++;
            }

            if (sTag.StartsWith("H"))
            {
                sTag = sTag.Remove(0, 1);
            }

            tagsRead.Add(new RFIDTag(sTag));

            // Redraw data
            dataGridViewX1.Refresh();
            dataGridViewX1.Invalidate();
            dataGridViewX1.FirstDisplayedScrollingRowIndex = dataGridViewX1.Rows.Count - 1;
        }

        private void backgroundWorkerWriteTest_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarX1.Visible = false;
        }

        private void dataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void EnableDisableBtns(bool fEnable)
        {
            Enabled = fEnable;
        }

        /// <summary>
        /// Calibration starts only when a status refresh succeeds and reports paper loaded. The
        /// whole control is disabled while the worker runs, and the completed handler re-enables
        /// it. If the refresh itself fails, the click does nothing.
        /// </summary>
        private void buttonXCalibrate_Click(object sender, EventArgs e)
        {
            if (myLX.Refresh(3, 50))
            {
                if (myLX.paperIn == true)
                {
                    progressBarX1.Text = myStringHandler.GetString("RFIDCalibrating");
                    progressBarX1.Visible = true;
                    EnableDisableBtns(false);
                    backgroundWorkerCalibrate.RunWorkerAsync();
                }
                else
                {
                    FormMessage newMsg = new FormMessage(myStringHandler.GetString("Error"), "You must install RFID label stock to perform a calibration.", false, false, myStringHandler.GetString("Ok"), "");
                    newMsg.ShowDialog();
                    return;
                }
            }
        }

        /// <summary>
        /// Runs RFIDCalRepeats calibration rounds. Each round moves to the tag, calibrates tag
        /// position, calibrates antenna strength, moves to the next label, then runs read and write
        /// verification, with each step skipped once an earlier one has failed. A failed round
        /// restores the offset and strength captured before the first round. error is never
        /// cleared, so after the first failure every later round skips the steps and restores the
        /// originals again.
        /// </summary>
        private void backgroundWorkerCalibrate_DoWork(object sender, DoWorkEventArgs e)
        {
            trace.TraceEvent(TraceEventType.Information, 1, "########################################################");
            trace.Flush();

            bool error = false;

            // Initialize 
            Properties.Settings.Default.RFIDLastCal = DateTime.Now;
            Properties.Settings.Default.RFIDLastAntCalMax = 0;
            Properties.Settings.Default.RFIDLastAntCalMin = 0;
            Properties.Settings.Default.RFIDLastAntCalValue = 0;
            Properties.Settings.Default.RFIDLastAntCalPassed = false;
            Properties.Settings.Default.RFIDLastPosCalMax = 0;
            Properties.Settings.Default.RFIDLastPosCalMin = 0;
            Properties.Settings.Default.RFIDLastPosCalValue = 0;
            Properties.Settings.Default.RFIDLastPosCalPassed = false;
            Properties.Settings.Default.RFIDReadCalPercent = 0.0;
            Properties.Settings.Default.RFIDWriteCalPercent = 0.0;
            Properties.Settings.Default.Save();

            myLX.Refresh(3, 50);

            // Save initial values for if calibration fails.
            short origOffset = myLX.RFIDAntennaOffset;
            int origStrength = myReader.GetAntennaStrength();

            for (int i = 0; i < Properties.Settings.Default.RFIDCalRepeats; i++)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "Round : " + (i + 1).ToString());
                trace.Flush();

                trace.TraceEvent(TraceEventType.Information, 1, "Move to RFID Position");
                MoveToRFID(null);
                myLX.Refresh(2, 100);
                if (myLX.paperFlag != PaperFlag.AtRFID)
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Move to RFID Position");
                    error = true;
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Move to RFID Position");
                }
            
                if (error == false)
                {
                    backgroundWorkerCalibrate.ReportProgress(1, myStringHandler.GetString("RFIDCalibratingRFIDPosition"));
                    trace.TraceEvent(TraceEventType.Information, 1, "Calibrate Tag Position");
                    // The starting position passed is RFIDDistance plus the current
                    // RFIDAntennaOffset, narrowed to short, together with 1800.
                    if (myReader.CalibratePosition((short)(myLX.RFIDDistance + myLX.RFIDAntennaOffset), myLX, 1800) == false)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Calibrate Tag Position");
                        trace.Flush();
                        error = true;
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Calibrate Tag Position");
                        trace.Flush();
                    }
                }

                if (error == false)
                {
                    backgroundWorkerCalibrate.ReportProgress(1, myStringHandler.GetString("RFIDCalibratingAntennaStrength"));
                    trace.TraceEvent(TraceEventType.Information, 1, "Calibrate Antenna Strength");
                    if (!myReader.CalibrateAntennaStrength())
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Calibrating Antenna Strength");
                        trace.Flush();
                        error = true;
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Calibrate Antenna Strength");
                        trace.Flush();
                    }
                }

                // Move to next tag if successful
                if (error == false)
                {
                    trace.Flush();

                    trace.TraceEvent(TraceEventType.Information, 1, "Move to RFID Position of Next Label");
                    MoveToRFID(null);
                    myLX.Refresh(2, 100);
                    if (myLX.paperFlag != PaperFlag.AtRFID)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Move to RFID Position");
                        error = true;
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Move to RFID Position");
                    }
                }

                if (error == false)
                {
                    backgroundWorkerCalibrate.ReportProgress(1, myStringHandler.GetString("RFIDCalibratingVerifyRead"));
                    trace.TraceEvent(TraceEventType.Information, 1, "Read Test");
                    int nSuccess = 0;
                    int nTotalAttempts = 0;
                    
                    // do-while makes at least one attempt even if RFIDReadCalAttempts is 0 or
                    // below, so the division below never divides by zero. For example, 9 reads out
                    // of 10 give 90.0.
                    do
                    {
                        nTotalAttempts++;
                        if (myReader.ReadTagsForCalibration())
                        {
                            nSuccess++;
                        }
                    } while (nTotalAttempts < Properties.Settings.Default.RFIDReadCalAttempts);

                    double readPercent = ((double)nSuccess / (double)nTotalAttempts) * 100;
                    Properties.Settings.Default.RFIDReadCalPercent = readPercent;

                    // Equal to the pass percentage counts as a pass here. The percentage is stored
                    // in Settings but not saved; the completed handler reads it from memory.
                    if (Properties.Settings.Default.RFIDReadCalPercent < Properties.Settings.Default.RFIDReadPassPercent)
                    {
                        error = true;
                        trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Read Test " + Properties.Settings.Default.RFIDReadCalPercent.ToString() + "%");
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Read Test " + Properties.Settings.Default.RFIDReadCalPercent.ToString() + "%");
                    }

                }

                if (error == false)
                {
                    backgroundWorkerCalibrate.ReportProgress(1, myStringHandler.GetString("RFIDCalibratingVerifyWrite"));
                    trace.TraceEvent(TraceEventType.Information, 1, "Write Test");
                    int nSuccess = 0;
                    int nTotalAttempts = 0;

                    do
                    {
                        nTotalAttempts++;
                        // The attempt number is passed to each write, so every attempt has its own
                        // value.
                        if (myReader.WriteTestTag(nTotalAttempts))
                        {
                            nSuccess++;
                        }
                    } while (nTotalAttempts < Properties.Settings.Default.RFIDWriteCalAttempts);

                    // Same arithmetic as the read check; for example, 4 good writes out of 5 give
                    // 80.0.
                    double writePercent = ((double)nSuccess / (double)nTotalAttempts) * 100;
                    Properties.Settings.Default.RFIDWriteCalPercent = writePercent;

                    if (Properties.Settings.Default.RFIDWriteCalPercent < Properties.Settings.Default.RFIDWritePassPercent)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "FAILED: Write Test " + Properties.Settings.Default.RFIDWriteCalPercent.ToString() + "%");
                        error = true;
                    }
                    else
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PASSED: Write Test " + Properties.Settings.Default.RFIDWriteCalPercent.ToString() + "%");
                    }
                }

                // If error is set, calibration failed so set offset and strength back to original values
                if (error == true)
                {
                    myLX.SetOffset(OffsetType.RFID, origOffset);
                    myReader.SetAntennaStrength(origStrength, true);

                    trace.TraceEvent(TraceEventType.Information, 1, "!!! Calibration Failed Set Back to Orig Values");
                    trace.TraceEvent(TraceEventType.Information, 1, "!!! RFID Offest: " + origOffset.ToString());
                    trace.TraceEvent(TraceEventType.Information, 1, "!!! Antenna Strength: " + origStrength.ToString());
                    trace.Flush();
                }
            }

            trace.TraceEvent(TraceEventType.Information, 1, "########################################################");
        }

        /// <summary>
        /// Builds the calibration report from the stored settings. With fMarkup set, headings are
        /// wrapped in &lt;b&gt; tags and lines end with &lt;br/&gt; for MessageBoxEx; otherwise
        /// lines end with CRLF for the log file. The antenna and position headings name READ or
        /// WRITE according to the RFIDAntennaCalRead and RFIDPositionCalRead settings.
        /// </summary>
        private string GetCalResultString(bool fMarkup)
        {
            string sRes = "";

            string st = "";
            string endst = "";
            string theNewLine = "\r\n";
            if (fMarkup == true)
            {
                st = "<b>";
                endst = "</b>";
                theNewLine = "<br/>";
            }

            sRes += st + "Last Calibration" + endst + theNewLine;
            sRes += st + Properties.Settings.Default.RFIDLastCal.ToString() + endst + theNewLine;

            if (Properties.Settings.Default.RFIDAntennaCalRead == true)
            {
                sRes += st + "Antenna (Perfomed Using READ)" + endst + theNewLine;
            }
            else
            {
                sRes += st + "Antenna (Perfomed Using WRITE)" + endst + theNewLine;
            }
            sRes += "      Passed: " + Properties.Settings.Default.RFIDLastAntCalPassed.ToString() + theNewLine;
            sRes += "      Value: " + Properties.Settings.Default.RFIDLastAntCalValue.ToString() + theNewLine;
            sRes += "      Top Limit: " + Properties.Settings.Default.RFIDLastAntCalMax.ToString() + theNewLine;
            sRes += "      Bottom Limit: " + Properties.Settings.Default.RFIDLastAntCalMin.ToString() + theNewLine;
            
            if (Properties.Settings.Default.RFIDPositionCalRead == true)
            {
                sRes += st + "Position (Perfomed Using READ)" + endst + theNewLine;
            }
            else
            {
                sRes += st + "Position (Perfomed Using WRITE)" + endst + theNewLine;
            }
            sRes += "      Passed: " + Properties.Settings.Default.RFIDLastPosCalPassed.ToString() + theNewLine;
            sRes += "      Value: " + Properties.Settings.Default.RFIDLastPosCalValue.ToString() + theNewLine;
            sRes += "      Top Limit: " + Properties.Settings.Default.RFIDLastPosCalMax.ToString() + theNewLine;
            sRes += "      Bottom Limit: " + Properties.Settings.Default.RFIDLastPosCalMin.ToString() + theNewLine;

            sRes += st + "Verification" + endst + theNewLine;
            sRes += "      Read Percent: " + Properties.Settings.Default.RFIDReadCalPercent.ToString() + "%" + theNewLine;
            sRes += "      Write Percent: " + Properties.Settings.Default.RFIDWriteCalPercent.ToString() + "%" + theNewLine;

            return sRes;
        }

        /// <summary>
        /// Appends the plain-text report to the calibration log under the common application data
        /// folder, creating the file on first use. It then re-reads the antenna strength and shows
        /// passed or failed. The pass flags start out false after the reset at the start of the
        /// run, so the failed message appears unless something set them during the run.
        /// </summary>
        private void backgroundWorkerCalibrate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Publish results
            string sCalFile = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\RFIDCalibrations.txt";

            System.IO.StreamWriter sw;
            if (System.IO.File.Exists(sCalFile))
            {
                sw = System.IO.File.AppendText(sCalFile);
            }
            else
            {
                sw = System.IO.File.CreateText(sCalFile);
            }

            if (sw != null)
            {
                sw.Write(GetCalResultString(false));
                sw.Close();
            }

            // Same 15..30 check as Load, but the buttons are not disabled here on an out-of-range
            // value; only the fallback value 30 is shown.
            int strength = myReader.GetAntennaStrength();
            if ((strength >= 15) && (strength <= 30))
            {
                integerInput1.Value = strength;
            }
            else
            {
                // Could not communicate with the reader
                MessageBox.Show(myStringHandler.GetString("RFIDErrInvalidAntenna"));
                integerInput1.Value = 30;
            }

            progressBarX1.Visible = false;
            EnableDisableBtns(true);
            if ((Properties.Settings.Default.RFIDLastAntCalPassed == true) &&
                (Properties.Settings.Default.RFIDLastPosCalPassed == true) &&
                (Properties.Settings.Default.RFIDReadPassPercent <= Properties.Settings.Default.RFIDReadCalPercent) && 
                (Properties.Settings.Default.RFIDWritePassPercent <= Properties.Settings.Default.RFIDWriteCalPercent))
            {
                MessageBoxEx.Show(GetCalResultString(true), myStringHandler.GetString("RFIDCalibrationPassed"));
            }
            else
            {                
                MessageBoxEx.Show(myStringHandler.GetString("RFIDCalibrationFailedMsg"), myStringHandler.GetString("RFIDCalibrationFailed"));
            }
        }

        /// <summary>
        /// Shows the step name the worker passed as UserState on the marquee bar; the progress
        /// number is not used.
        /// </summary>
        private void backgroundWorkerCalibrate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            string state = (string)e.UserState;
            progressBarX1.Text = state;
            progressBarX1.Visible = true;
        }

        /// <summary>
        /// Repeats the Load strength check on demand. A valid reading re-enables every control that
        /// a failed check disabled.
        /// </summary>
        private void buttonXRefresh_Click(object sender, EventArgs e)
        {
            int strength = myReader.GetAntennaStrength();
            if ((strength >= 15) && (strength <= 30))
            {
                integerInput1.Value = strength;
                EnableAll(true);
            }
            else
            {
                // Could not communicate with the reader
                MessageBox.Show(myStringHandler.GetString("RFIDErrInvalidAntenna"));
                integerInput1.Value = 30;
                EnableAll(false);
            }
        }

        /// <summary>
        /// Enables or disables every action button and the strength input together. Enabling also
        /// turns Stop on, even though no test is running.
        /// </summary>
        private void EnableAll(bool fEnable)
        {
            buttonXBatchReading.Enabled = fEnable;
            buttonXStartReading.Enabled = fEnable;
            buttonXStartWriteTest.Enabled = fEnable;

            buttonXStopReading.Enabled = fEnable;
            buttonXClear.Enabled = fEnable;
            buttonXInfo.Enabled = fEnable;
            buttonXMoveToNextTag.Enabled = fEnable;
            buttonXCalibrate.Enabled = fEnable;
            buttonXTest.Enabled = fEnable;
            integerInput1.Enabled = fEnable;
            buttonXSetAntennaStrength.Enabled = fEnable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;
        private BackgroundWorker backgroundWorker1;
        private ButtonX buttonXClear;
        private DataGridViewX dataGridViewX1;
        private ButtonX buttonXMoveToNextTag;
        private ButtonX buttonXStopReading;
        private ButtonX buttonXStartReading;
        private LabelX labelXAntennaPower;
        private IntegerInput integerInput1;
        private LabelX labelX3;
        private ButtonX buttonXTest;
        private ButtonX buttonXInfo;
        private ButtonX buttonXSetAntennaStrength;
        private ButtonX buttonXBatchReading;
        private BackgroundWorker backgroundWorkerBatchRun;
        private LabelX labelXTitle;
        private ButtonX buttonXStartWriteTest;
        private BackgroundWorker backgroundWorkerWriteTest;
        private ButtonX buttonXCalibrate;
        private BackgroundWorker backgroundWorkerCalibrate;
        private ProgressBarX progressBarX1;
        private ButtonX buttonXRefresh;

        /// <summary>
        /// Creates the controls, places them, and wires every BackgroundWorker's DoWork,
        /// ProgressChanged and RunWorkerCompleted handlers, with progress reporting and
        /// cancellation turned on for each. The strength input is limited to 15..30, matching the
        /// range the code checks elsewhere. The Calibrate button is wired to buttonXCalibrate_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CtrlRFID));
            DataGridViewCellStyle gridCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle gridRowsCellStyle = new DataGridViewCellStyle();
            this.backgroundWorker1 = new BackgroundWorker();
            this.backgroundWorkerBatchRun = new BackgroundWorker();
            this.backgroundWorkerWriteTest = new BackgroundWorker();
            this.buttonXStartWriteTest = new ButtonX();
            this.labelXTitle = new LabelX();
            this.buttonXBatchReading = new ButtonX();
            this.buttonXSetAntennaStrength = new ButtonX();
            this.buttonXInfo = new ButtonX();
            this.buttonXTest = new ButtonX();
            this.labelX3 = new LabelX();
            this.integerInput1 = new IntegerInput();
            this.labelXAntennaPower = new LabelX();
            this.buttonXClear = new ButtonX();
            this.dataGridViewX1 = new DataGridViewX();
            this.buttonXMoveToNextTag = new ButtonX();
            this.buttonXStopReading = new ButtonX();
            this.buttonXStartReading = new ButtonX();
            this.buttonXCalibrate = new ButtonX();
            this.backgroundWorkerCalibrate = new BackgroundWorker();
            this.progressBarX1 = new ProgressBarX();
            this.buttonXRefresh = new ButtonX();
            ((ISupportInitialize)(this.integerInput1)).BeginInit();
            ((ISupportInitialize)(this.dataGridViewX1)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorkerBatchRun
            // 
            this.backgroundWorkerBatchRun.WorkerReportsProgress = true;
            this.backgroundWorkerBatchRun.WorkerSupportsCancellation = true;
            this.backgroundWorkerBatchRun.DoWork += new DoWorkEventHandler(this.backgroundWorkerBatchRun_DoWork);
            this.backgroundWorkerBatchRun.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerBatchRun_ProgressChanged);
            this.backgroundWorkerBatchRun.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerBatchRun_RunWorkerCompleted);
            // 
            // backgroundWorkerWriteTest
            // 
            this.backgroundWorkerWriteTest.WorkerReportsProgress = true;
            this.backgroundWorkerWriteTest.WorkerSupportsCancellation = true;
            this.backgroundWorkerWriteTest.DoWork += new DoWorkEventHandler(this.backgroundWorkerWriteTest_DoWork);
            this.backgroundWorkerWriteTest.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerWriteTest_ProgressChanged);
            this.backgroundWorkerWriteTest.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerWriteTest_RunWorkerCompleted);
            // 
            // buttonXStartWriteTest
            // 
            this.buttonXStartWriteTest.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXStartWriteTest.CallBasePaintBackground = true;
            this.buttonXStartWriteTest.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXStartWriteTest.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXStartWriteTest.Location = new Point(264, 252);
            this.buttonXStartWriteTest.Name = "buttonXStartWriteTest";
            this.buttonXStartWriteTest.Size = new Size(95, 31);
            this.buttonXStartWriteTest.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXStartWriteTest.TabIndex = 34;
            this.buttonXStartWriteTest.Text = "Writing Test";
            this.buttonXStartWriteTest.Click += new EventHandler(this.buttonXStartWriteTest_Click);
            // 
            // labelXTitle
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelXTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelXTitle.Location = new Point(10, 3);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new Size(151, 28);
            this.labelXTitle.TabIndex = 33;
            this.labelXTitle.Text = "RFID Settings";
            // 
            // buttonXBatchReading
            // 
            this.buttonXBatchReading.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXBatchReading.CallBasePaintBackground = true;
            this.buttonXBatchReading.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXBatchReading.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXBatchReading.Location = new Point(10, 252);
            this.buttonXBatchReading.Name = "buttonXBatchReading";
            this.buttonXBatchReading.Size = new Size(127, 31);
            this.buttonXBatchReading.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXBatchReading.TabIndex = 32;
            this.buttonXBatchReading.Text = "Batch Reading Test";
            this.buttonXBatchReading.Click += new EventHandler(this.buttonXBatchReading_Click);
            // 
            // buttonXSetAntennaStrength
            // 
            this.buttonXSetAntennaStrength.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXSetAntennaStrength.CallBasePaintBackground = true;
            this.buttonXSetAntennaStrength.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXSetAntennaStrength.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetAntennaStrength.Location = new Point(595, 69);
            this.buttonXSetAntennaStrength.Name = "buttonXSetAntennaStrength";
            this.buttonXSetAntennaStrength.Size = new Size(71, 23);
            this.buttonXSetAntennaStrength.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetAntennaStrength.TabIndex = 31;
            this.buttonXSetAntennaStrength.Text = "Set";
            this.buttonXSetAntennaStrength.Click += new EventHandler(this.buttonXSetAntennaStrength_Click);
            // 
            // buttonXInfo
            // 
            this.buttonXInfo.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXInfo.CallBasePaintBackground = true;
            this.buttonXInfo.ColorTable = eButtonColor.Orange;
            this.buttonXInfo.Image = Properties.Resources.SymbolInformation;
            this.buttonXInfo.Location = new Point(689, 252);
            this.buttonXInfo.Name = "buttonXInfo";
            this.buttonXInfo.Size = new Size(45, 31);
            this.buttonXInfo.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXInfo.TabIndex = 29;
            this.buttonXInfo.Click += new EventHandler(this.buttonXInfo_Click);
            // 
            // buttonXTest
            // 
            this.buttonXTest.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXTest.CallBasePaintBackground = true;
            this.buttonXTest.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXTest.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXTest.Location = new Point(510, 104);
            this.buttonXTest.Name = "buttonXTest";
            this.buttonXTest.Size = new Size(202, 36);
            this.buttonXTest.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXTest.TabIndex = 28;
            this.buttonXTest.Text = "Print and Encode";
            this.buttonXTest.Click += new EventHandler(this.buttonXTest_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.Class = "";
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelX3.Location = new Point(566, 69);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(23, 23);
            this.labelX3.TabIndex = 27;
            this.labelX3.Text = "dB";
            // 
            // integerInput1
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = eShortcut.F2;
            this.integerInput1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.integerInput1.Location = new Point(513, 70);
            this.integerInput1.MaxValue = 30;
            this.integerInput1.MinValue = 15;
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new Size(47, 22);
            this.integerInput1.TabIndex = 26;
            this.integerInput1.Value = 15;
            this.integerInput1.ValueChanged += new EventHandler(this.integerInput1_ValueChanged);
            // 
            // labelXAntennaPower
            // 
            this.labelXAntennaPower.BackgroundStyle.Class = "";
            this.labelXAntennaPower.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelXAntennaPower.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelXAntennaPower.Location = new Point(510, 40);
            this.labelXAntennaPower.Name = "labelXAntennaPower";
            this.labelXAntennaPower.Size = new Size(133, 23);
            this.labelXAntennaPower.TabIndex = 25;
            this.labelXAntennaPower.Text = "Antenna Power";
            // 
            // buttonXClear
            // 
            this.buttonXClear.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXClear.CallBasePaintBackground = true;
            this.buttonXClear.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXClear.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXClear.Image = ((Image)(resources.GetObject("buttonXClear.Image")));
            this.buttonXClear.Location = new Point(455, 252);
            this.buttonXClear.Name = "buttonXClear";
            this.buttonXClear.Size = new Size(49, 31);
            this.buttonXClear.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXClear.TabIndex = 18;
            this.buttonXClear.Click += new EventHandler(this.buttonXClear_Click);
            // 
            // dataGridViewX1
            // 
            this.dataGridViewX1.AllowUserToDeleteRows = false;
            this.dataGridViewX1.AllowUserToResizeRows = false;
            this.dataGridViewX1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewX1.BackgroundColor = Color.White;
            this.dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridCellStyle.BackColor = SystemColors.Window;
            gridCellStyle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            gridCellStyle.ForeColor = SystemColors.ControlText;
            gridCellStyle.SelectionBackColor = SystemColors.Highlight;
            gridCellStyle.SelectionForeColor = SystemColors.ControlText;
            gridCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridViewX1.DefaultCellStyle = gridCellStyle;
            this.dataGridViewX1.GridColor = Color.FromArgb(208, 215, 229);
            this.dataGridViewX1.Location = new Point(10, 40);
            this.dataGridViewX1.Name = "dataGridViewX1";
            this.dataGridViewX1.RowHeadersVisible = false;
            gridRowsCellStyle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewX1.RowsDefaultCellStyle = gridRowsCellStyle;
            this.dataGridViewX1.SelectAllSignVisible = false;
            this.dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewX1.ShowCellErrors = false;
            this.dataGridViewX1.ShowCellToolTips = false;
            this.dataGridViewX1.ShowEditingIcon = false;
            this.dataGridViewX1.ShowRowErrors = false;
            this.dataGridViewX1.Size = new Size(494, 183);
            this.dataGridViewX1.TabIndex = 17;
            this.dataGridViewX1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridViewX1_CellContentClick);
            // 
            // buttonXMoveToNextTag
            // 
            this.buttonXMoveToNextTag.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXMoveToNextTag.CallBasePaintBackground = true;
            this.buttonXMoveToNextTag.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXMoveToNextTag.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXMoveToNextTag.Location = new Point(510, 188);
            this.buttonXMoveToNextTag.Name = "buttonXMoveToNextTag";
            this.buttonXMoveToNextTag.Size = new Size(202, 36);
            this.buttonXMoveToNextTag.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXMoveToNextTag.TabIndex = 15;
            this.buttonXMoveToNextTag.Text = "Move to Next Tag";
            this.buttonXMoveToNextTag.Click += new EventHandler(this.buttonXMoveToNextTag_Click);
            // 
            // buttonXStopReading
            // 
            this.buttonXStopReading.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXStopReading.CallBasePaintBackground = true;
            this.buttonXStopReading.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXStopReading.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXStopReading.Location = new Point(365, 252);
            this.buttonXStopReading.Name = "buttonXStopReading";
            this.buttonXStopReading.Size = new Size(84, 31);
            this.buttonXStopReading.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXStopReading.TabIndex = 14;
            this.buttonXStopReading.Text = "Stop Test";
            this.buttonXStopReading.Click += new EventHandler(this.buttonXStopReading_Click);
            // 
            // buttonXStartReading
            // 
            this.buttonXStartReading.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXStartReading.CallBasePaintBackground = true;
            this.buttonXStartReading.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXStartReading.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXStartReading.Location = new Point(143, 252);
            this.buttonXStartReading.Name = "buttonXStartReading";
            this.buttonXStartReading.Size = new Size(115, 31);
            this.buttonXStartReading.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXStartReading.TabIndex = 13;
            this.buttonXStartReading.Text = "Reading Test";
            this.buttonXStartReading.Click += new EventHandler(this.buttonXStartReading_Click);
            // 
            // buttonXCalibrate
            // 
            this.buttonXCalibrate.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXCalibrate.CallBasePaintBackground = true;
            this.buttonXCalibrate.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonXCalibrate.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonXCalibrate.Location = new Point(510, 146);
            this.buttonXCalibrate.Name = "buttonXCalibrate";
            this.buttonXCalibrate.Size = new Size(202, 36);
            this.buttonXCalibrate.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCalibrate.TabIndex = 35;
            this.buttonXCalibrate.Text = "Calibrate RFID";
            this.buttonXCalibrate.Click += new EventHandler(this.buttonXCalibrate_Click);
            // 
            // backgroundWorkerCalibrate
            // 
            this.backgroundWorkerCalibrate.WorkerReportsProgress = true;
            this.backgroundWorkerCalibrate.WorkerSupportsCancellation = true;
            this.backgroundWorkerCalibrate.DoWork += new DoWorkEventHandler(this.backgroundWorkerCalibrate_DoWork);
            this.backgroundWorkerCalibrate.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorkerCalibrate_ProgressChanged);
            this.backgroundWorkerCalibrate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorkerCalibrate_RunWorkerCompleted);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.Class = "";
            this.progressBarX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.progressBarX1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.progressBarX1.Location = new Point(10, 223);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType = eProgressItemType.Marquee;
            this.progressBarX1.Size = new Size(494, 23);
            this.progressBarX1.TabIndex = 36;
            this.progressBarX1.Text = "Idle...";
            this.progressBarX1.TextVisible = true;
            // 
            // buttonXRefresh
            // 
            this.buttonXRefresh.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXRefresh.CallBasePaintBackground = true;
            this.buttonXRefresh.ColorTable = eButtonColor.Orange;
            this.buttonXRefresh.Image = ((Image)(resources.GetObject("buttonXRefresh.Image")));
            this.buttonXRefresh.Location = new Point(672, 63);
            this.buttonXRefresh.Name = "buttonXRefresh";
            this.buttonXRefresh.Size = new Size(40, 32);
            this.buttonXRefresh.TabIndex = 83;
            this.buttonXRefresh.Click += new EventHandler(this.buttonXRefresh_Click);
            // 
            // CtrlRFID
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.buttonXRefresh);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.buttonXCalibrate);
            this.Controls.Add(this.buttonXStartWriteTest);
            this.Controls.Add(this.labelXTitle);
            this.Controls.Add(this.buttonXBatchReading);
            this.Controls.Add(this.buttonXSetAntennaStrength);
            this.Controls.Add(this.buttonXInfo);
            this.Controls.Add(this.buttonXTest);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.labelXAntennaPower);
            this.Controls.Add(this.buttonXClear);
            this.Controls.Add(this.dataGridViewX1);
            this.Controls.Add(this.buttonXMoveToNextTag);
            this.Controls.Add(this.buttonXStopReading);
            this.Controls.Add(this.buttonXStartReading);
            this.Name = "CtrlRFID";
            this.Size = new Size(737, 286);
            this.Load += new EventHandler(this.CtrlRFID_Load);
            ((ISupportInitialize)(this.integerInput1)).EndInit();
            ((ISupportInitialize)(this.dataGridViewX1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
