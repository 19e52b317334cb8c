/*
 * Hosts three switchable panels (print alignment offsets, media sensor type, and output or cut
 * mode) and drives an LX900 printer object to read and write each setting. Every write follows one
 * pattern: send the change, sleep, then re-poll the printer with Refresh until the reported value
 * matches or the retries run out. The result is reported in a FormMessage dialog. Offsets are
 * shown in tenths of a millimetre but held by the printer in 1200-dpi dots, so values are
 * converted both ways. All waits run on the UI thread, and the shared printer object exists only
 * after Load has run.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using System.Management;

namespace ValroVo
{
    public partial class CtrlOffsets : UserControl
    {
        /// <summary>
        /// Looks up localized text by key for labels, tooltips and dialogs; UpdateStrings reapplies
        /// every key used on the controls.
        /// </summary>
        private StringHandler myStringHandler;
        /// <summary>
        /// Receives every event this control logs; most calls are followed by Flush so each step is
        /// written out at once.
        /// </summary>
        private TraceSource trace;
        /// <summary>
        /// Shared printer object used by all settings handlers. It stays null until
        /// CtrlOffsets_Load creates it, which is why UpdateOffsetValues checks for null: the mode
        /// button click performed early in Load runs before the assignment.
        /// </summary>
        private LX900 myPrinter;

        /// <summary>
        /// Selects which of the three panels SetMode shows: alignment offsets, sensor type, or
        /// output mode (the Rewinder panel).
        /// </summary>
        public enum OffsetsMode
        {
            Offsets,
            Sensor,
            Rewinder
        }
        /// <summary>
        /// Builds the designer controls and keeps the string handler and trace source; no printer
        /// is contacted here, since the printer object is only created in Load.
        /// </summary>
        public CtrlOffsets(StringHandler myStringHandlerIn, TraceSource traceIn)
        {
            InitializeComponent();
            this.trace = traceIn;
            this.myStringHandler = myStringHandlerIn;
        }

        /// <summary>
        /// Switches panels for outside callers by performing the matching mode button click, which
        /// runs that button's handler (panel visibility, main caption, any printer reads). It then
        /// forces the Checked state of all three mode buttons, so exactly one shows as selected
        /// whatever the click handler left behind.
        /// </summary>
        public void SetMode(CtrlOffsets.OffsetsMode mode)
        {
            if (mode == OffsetsMode.Offsets)
            {
                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Setting State to Offsets via cmd");
                trace.Flush();
                // Runs the Offsets click handler, which also reloads the three offset fields from
                // the printer before the Checked flags below are set.
                this.buttonXOffsetsMode.PerformClick();
                this.buttonXOffsetsMode.Checked = true;
                this.buttonXRewinderMode.Checked = false;
                this.buttonXSensorMode.Checked = false;
            }
            else if (mode == OffsetsMode.Sensor)
            {
                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "CARTS: Setting State to Sensor via cmd");
                trace.Flush();
                // The sensor click handler only swaps panels and the caption; it does not read the
                // sensor setting, so the sensor buttons keep the state from the last UpdateSensor
                // call.
                this.buttonXSensorMode.PerformClick();
                this.buttonXOffsetsMode.Checked = false;
                this.buttonXRewinderMode.Checked = false;
                this.buttonXSensorMode.Checked = true;
            }
            else if (mode == OffsetsMode.Rewinder)
            {
                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "CARTS: Setting State to Rewinder via cmd");
                trace.Flush();
                // Unlike the other modes, this click queries the printer: it refreshes, chooses
                // the cutter or non-cutter layout, and reads the cut offset, so it takes several
                // printer round trips.
                this.buttonXRewinderMode.PerformClick();
                this.buttonXOffsetsMode.Checked = false;
                this.buttonXRewinderMode.Checked = true;
                this.buttonXSensorMode.Checked = false;
            }
        }
        // C# to query for a list of print jobs from local Windows print queues
        // using WMI in the System.Management namespace
        public static System.Collections.Specialized.StringCollection GetPrintJobsCollection
            (string printerName)
        {
            // Returns the Document property of each WMI print job whose queue name matches
            // printerName, ignoring case; an empty collection means no job is queued for that
            // printer. The test-print handler uses only the count, polling until it reaches zero.
            StringCollection jobsQueue = new StringCollection();

            // Query to get all the print jobs
            string wmiQuery = "SELECT * FROM Win32_PrintJob";

            // Search the print jobs
            ManagementObjectSearcher wmiSearcher =
                           new ManagementObjectSearcher(wmiQuery);

            // Get runs the query across every local print queue; filtering by printer happens
            // below in code rather than in the WQL text.
            ManagementObjectCollection printJobsCollection = wmiSearcher.Get();

            // For each print job, gets its name and the raw data to be 
            // printed, if it matches to the printer we are looking for
            foreach (ManagementObject printJob in printJobsCollection)
            {
                // Win32_PrintJob names have the form "printer name, job id", so splitting on the
                // comma and taking the first part yields the queue name; for example "Front Desk,
                // 12" gives "Front Desk".
                string queue = printJob.Properties["Name"].Value.ToString();
                string[] temp = queue.Split(',');
                string queueName = temp[0];
                string document = printJob.Properties["Document"].Value.ToString();

                // The third argument true makes the comparison case-insensitive, so "front desk"
                // matches a configured "Front Desk".
                if ((string.Compare(queueName, printerName, true) == 0))
                {
                    jobsQueue.Add(document);
                }
            }

            return jobsQueue;
        }

        /// <summary>
        /// Reapplies every user-visible string from the string handler, overwriting the designer
        /// defaults; it must run after InitializeComponent because it writes into the created
        /// controls. Tooltips are replaced with new SuperTooltipInfo objects that keep the
        /// designer's colors and images, so only their text changes.
        /// </summary>
        public void UpdateStrings()
        {
            // The resource manager is needed only to reload the tooltip images of the three mode
            // buttons, because each SuperTooltipInfo is replaced whole rather than edited.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlOffsets));
            this.superTooltip1.SetSuperTooltip(this.buttonXTestOffsets, new DevComponents.DotNetBar.SuperTooltipInfo(this.myStringHandler.GetString("TestOffsetTT"), "", this.myStringHandler.GetString("TestOffsetTTMsg"), null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.superTooltip1.SetSuperTooltip(this.buttonXSetOffsets, new DevComponents.DotNetBar.SuperTooltipInfo(this.myStringHandler.GetString("SetOffsetTT"), "", this.myStringHandler.GetString("SetOffsetTTMsg"), null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            // The offsets mode tooltip keeps the Office2007 color while the other two use Magenta,
            // matching the designer setup.
            this.superTooltip1.SetSuperTooltip(this.buttonXOffsetsMode, new DevComponents.DotNetBar.SuperTooltipInfo(this.myStringHandler.GetString("OffsetsMode"), "", "", ((System.Drawing.Image)(resources.GetObject("buttonXOffsetsMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Office2007));
            this.superTooltip1.SetSuperTooltip(this.buttonXSensorMode, new DevComponents.DotNetBar.SuperTooltipInfo(this.myStringHandler.GetString("SensorMode"), "", "", ((System.Drawing.Image)(resources.GetObject("buttonXSensorMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.superTooltip1.SetSuperTooltip(this.buttonXRewinderMode, new DevComponents.DotNetBar.SuperTooltipInfo(this.myStringHandler.GetString("RewinderMode"), "", "", ((System.Drawing.Image)(resources.GetObject("buttonXRewinderMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Magenta));

            this.buttonXOffsetsMode.Text = this.myStringHandler.GetString("OffsetsMode");
            this.buttonXRewinderMode.Text = this.myStringHandler.GetString("RewinderMode");
            this.buttonXSensorMode.Text = this.myStringHandler.GetString("SensorMode");

            this.labelXSensorModeDesc.Text = this.myStringHandler.GetString("SensorModeDesc");
            this.buttonXContinuous.Text = this.myStringHandler.GetString("SensorModeContinuous");
            this.buttonXDieCut.Text = this.myStringHandler.GetString("SensorModeDieCut");
            this.buttonXReflective.Text = this.myStringHandler.GetString("SensorModeReflective");

            this.labelXOutputModeDesc.Text = this.myStringHandler.GetString("OutputModeDesc");
            this.buttonXPresentNo.Text = this.myStringHandler.GetString("OutputModeDoNotPresent");
            this.buttonXPresentYes.Text = this.myStringHandler.GetString("OutputModePresent");

            this.radioButtonPresent.Text = this.myStringHandler.GetString("OutputModePresent");
            this.radioButtonDoNotPresent.Text = this.myStringHandler.GetString("OutputModeDoNotPresent");
            this.radioButtonCutNoActivity.Text = this.myStringHandler.GetString("OutputModeCutNoActivity");
            this.radioButtonCutEvery.Text = this.myStringHandler.GetString("OutputModeCutEvery");

            this.labelXLeftMargin.Text = this.myStringHandler.GetString("OffsetLeftMargin");
            this.labelXTearPos.Text = this.myStringHandler.GetString("OffsetTear");
            this.labelXCutPosition.Text = this.myStringHandler.GetString("OffsetCut");
            this.labelXTOF.Text = this.myStringHandler.GetString("OffsetTOF");
            // All four unit labels share one key, so the unit text is translated once for the
            // three alignment fields and the cut position field.
            this.labelX5.Text = this.myStringHandler.GetString("OffsetUnits");
            this.labelX6.Text = this.myStringHandler.GetString("OffsetUnits");
            this.labelX7.Text = this.myStringHandler.GetString("OffsetUnits");
            this.labelX1.Text = this.myStringHandler.GetString("OffsetUnits");

            this.buttonXSetOffsets.Text = this.myStringHandler.GetString("Set");
            this.buttonXTestOffsets.Text = this.myStringHandler.GetString("Test");

            // The cut position buttons reuse the Set and Test keys of the alignment buttons.
            this.buttonXSetCutPosition.Text = this.myStringHandler.GetString("Set");
            this.buttonXTestCutPosition.Text = this.myStringHandler.GetString("Test");
        }

        /// <summary>
        /// Saves the alignment fields to the printer, feeds paper, and sends a test label file as
        /// raw data. It then waits until the Windows queue empties and the printer reports status
        /// 'I'. In do-not-present mode it also feeds the label out and waits again before reloading
        /// the fields. Each wait ends when its condition is met or after about 30 seconds, and all
        /// of them block the UI thread meanwhile.
        /// </summary>
        private void buttonXTestOffsets_Click(object sender, EventArgs e)
        {
            // The test file name comes from application settings and is resolved relative to the
            // executable's folder, so a setting of "test.prn" becomes StartupPath followed by
            // \test.prn.
            string filePath = Application.StartupPath + "\\" + Properties.Settings.Default.testOffsetsPrint;

            LX900 printer1;

            // A second printer object, separate from myPrinter, feeds paper and reads present mode
            // here; the offsets themselves are written through myPrinter by SetOffsetBeforeTest.
            printer1 = new LX900(Properties.Settings.Default.PrinterName, trace);

            this.Cursor = Cursors.WaitCursor;
            // Disabling the button keeps a second click from starting another test while this one
            // waits; it is re-enabled at the end on both the file-found and file-missing paths.
            this.buttonXTestOffsets.Enabled = false;

            //Send Offset
            SetOffsetBeforeTest();
            // The offsets are written before the feed so the test label uses the values now in the
            // fields; SetOffsetBeforeTest returns silently whether or not the printer confirmed
            // them.
            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTOFFSETS: Feed Paper");
            trace.Flush();
            printer1.FeedPaper();

            //Send Test Print File
            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTOFFSETS: Sending " + filePath + " to test offsets");
            trace.Flush();


            // The file check comes before any print job is created; a missing file skips all queue
            // and status waiting and shows an error naming the path.
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);
            if (file.Exists)
            {
                PrintLabel p = new PrintLabel();

                p.sPrinter = Properties.Settings.Default.PrinterName;
                p.sFile = filePath;

                // The same configured printer name is used for sending and for the WMI poll below,
                // so the poll watches the queue that received this job.
                p.PrintRawFile();

                // The two-second pause lets the job appear in the queue before the first poll;
                // polling at once could see an empty queue and move on before printing starts.
                Thread.Sleep(2000);
                //wait for print to finish
                int waits = 30;
                while (true)
                {
                    // Each pass runs a new WMI query; the loop leaves when no job for this printer
                    // remains, polling once per second, or after about 30 seconds.
                    StringCollection printJobs = GetPrintJobsCollection(Properties.Settings.Default.PrinterName);

                    if (printJobs.Count == 0 || waits-- <= 0)
                        break;

                    Thread.Sleep(1000);
                }

                // A fresh printer object is used for the status poll. Refresh must succeed and
                // systemStatus must be 'I', which the trace message treats as idle, before
                // SendDonePrinting is sent; a failed Refresh waits a second and tries again, for
                // about 30 seconds.
                LX900 printerChk = new LX900(Properties.Settings.Default.PrinterName, trace);
                waits = 30;
                while (waits-- > 0)
                {
                    if (printerChk.Refresh(2, 10))
                    {
                        if (printerChk.systemStatus == 'I')
                        {
                            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTOFFSETS: System Idle send Done Printing");
                            printerChk.SendDonePrinting();
                            break;
                        }
                    }
                    Thread.Sleep(1000);
                }

            }
            else
            {
                // The $FILE$ placeholder in the localized message is replaced with the full path
                // so the operator sees which file was missing.
                FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                   myStringHandler.GetString("ErrorSendingOffsetPrint")
                                                   .Replace("$FILE$", filePath),
                                                   false, false, myStringHandler.GetString("Ok"),
                                                                 myStringHandler.GetString("Cancel"));
                fmsg.StartPosition = FormStartPosition.CenterParent;
                fmsg.ShowDialog(this);
            }

            //Feed out paper
            printer1.Refresh(2, 50);
            // printer1 is refreshed just above, and presentMode is compared as a short against the
            // cast enum value. Only in do-not-present mode is the label fed out and the idle wait
            // repeated; in every other mode this step is skipped.
            if (printer1.presentMode == (short)PresentMode.NoPresent)
            {
                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTOFFSETS: Feed Paper");
                printer1.FeedPaper();
                // After a one-second pause the loop polls with Refresh(2, 200) until the status is
                // 'I' again, then logs that the feed is back, for about 30 seconds at most.
                Thread.Sleep(1000);
                int feedWaits = 30;
                while (feedWaits-- > 0)
                {
                    if (printer1.Refresh(2, 200))
                    {
                        if (printer1.systemStatus == 'I')
                        {
                            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTOFFSETS: Back from feed");
                            trace.Flush();
                            break;
                        }
                    }
                    Thread.Sleep(1000);
                }
            }

            this.buttonXTestOffsets.Enabled = true;
            this.Cursor = Cursors.Default;

            // Reloads the three fields from myPrinter so they show what the printer actually
            // stored, in tenths of a millimetre.
            UpdateOffsetValues();
        }

        /// <summary>
        /// Writes the cut position field to the printer through SetCutOffsetBeforeTest, then issues
        /// one paper feed. Unlike the offsets test, no file is printed and nothing waits on the
        /// printer, so the button is re-enabled as soon as the feed call returns.
        /// </summary>
        private void buttonXTestCutPosition_Click(object sender, EventArgs e)
        {
            string filePath = Application.StartupPath + "\\" + Properties.Settings.Default.testOffsetsPrint;
            LX900 printer1;

            printer1 = new LX900(Properties.Settings.Default.PrinterName, trace);

            this.Cursor = Cursors.WaitCursor;
            this.buttonXTestCutPosition.Enabled = false;

            //Send Offset
            SetCutOffsetBeforeTest();
            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "TESTCutOFFSETS: Feed Paper");
            trace.Flush();
            printer1.FeedPaper();

            this.buttonXTestCutPosition.Enabled = true;
            this.Cursor = Cursors.Default;

            UpdateOffsetValues();
        }

        /// <summary>
        /// Runs once when the control loads, and the order matters. Panels are hidden, and the
        /// Offsets mode click shows the alignment panel while myPrinter is still null, so its
        /// UpdateOffsetValues does nothing. Only then is the printer created and refreshed, and the
        /// sensor, output-mode and offset controls are filled from it.
        /// </summary>
        private void CtrlOffsets_Load(object sender, EventArgs e)
        {
            this.panelExSensorModes.Visible = false;
            this.panelExSetupOffsets.Visible = false;
            // buttonXOffsetsMode_Click casts Parent.Parent.Parent to Form1, so the control must
            // already sit three levels deep under a Form1 when Load fires, or the cast throws.
            this.buttonXOffsetsMode.PerformClick();

            myPrinter = new LX900(Properties.Settings.Default.PrinterName, trace);
            myPrinter.Refresh(2, 100);

            // Passing unknown makes UpdateSensor accept the first successful refresh whatever the
            // sensor mode, so it only syncs the three sensor buttons and shows no dialog.
            UpdateSensor(SensorMode.unknown);
            // Uses the refresh just done in Load to tick the radio buttons and Present buttons
            // that match the printer's current output mode.
            PresentModeButtonUpdate();
            UpdateOffsetValues();

            // The same three-level Parent cast is used by every mode handler to set the main
            // window caption.
            Form1 f1 = (Form1)this.Parent.Parent.Parent;
            f1.SetMainString(myStringHandler.GetString("OffsetsMainStr"));

            // Strings are applied last, replacing the designer's default texts and tooltips.
            UpdateStrings();
        }


        /// <summary>
        /// Mirrors myPrinter.presentModeEnum onto both sets of output-mode controls, using whatever
        /// the last Refresh read. The four radio buttons are set in every branch. The Present and
        /// Do-not-present buttons are set only for the two present modes; for the cut modes, where
        /// they are hidden, they are left unchanged. Any value other than the first three falls
        /// into the last branch and selects Cut Every. Setting Checked sends nothing to the
        /// printer, because the radio handlers are attached to Click, not CheckedChanged.
        /// </summary>
        private void PresentModeButtonUpdate()
        {

            if (myPrinter.presentModeEnum == PresentMode.NoPresent)
            {
                this.radioButtonDoNotPresent.Checked = true;
                this.radioButtonPresent.Checked = false;
                this.radioButtonCutEvery.Checked = false;
                this.radioButtonCutNoActivity.Checked = false;

                this.buttonXPresentNo.Checked = true;
                this.buttonXPresentYes.Checked = false;
            }
            else if (myPrinter.presentModeEnum == PresentMode.PresentNoActivity)
            {
                this.radioButtonDoNotPresent.Checked = false;
                this.radioButtonPresent.Checked = true;
                this.radioButtonCutEvery.Checked = false;
                this.radioButtonCutNoActivity.Checked = false;

                this.buttonXPresentNo.Checked = false;
                this.buttonXPresentYes.Checked = true;
            }
            else if (myPrinter.presentModeEnum == PresentMode.CutAfterNoActivity)
            {
                this.radioButtonDoNotPresent.Checked = false;
                this.radioButtonPresent.Checked = false;
                this.radioButtonCutEvery.Checked = false;
                this.radioButtonCutNoActivity.Checked = true;

            }
            else
            {
                this.radioButtonDoNotPresent.Checked = false;
                this.radioButtonPresent.Checked = false;
                this.radioButtonCutEvery.Checked = true;
                this.radioButtonCutNoActivity.Checked = false;

            }
        }


        /// <summary>
        /// Reads the tear-off (PresentOffset), left margin (HORZOffset) and TOF offsets, held in
        /// 1200-dpi dots, and shows them in tenths of a millimetre. Since 1200 dots per inch equals
        /// 254 tenths per inch, 600 dots gives 600 / 1200 * 254 = 127, that is 12.7 mm. Results are
        /// rounded to the nearest integer. Refresh's return value is not checked; the fields take
        /// whatever the printer object holds after the call.
        /// </summary>
        private void UpdateOffsetValues()
        {
            // myPrinter is null until Load creates it, and the Offsets mode click performed early
            // in Load relies on this check.
            if (myPrinter != null)
            {
                // A Refresh precedes each read, so each field comes from its own status poll.
                myPrinter.Refresh(2, 100);
                double tear = (double)myPrinter.PresentOffset / 1200.0 * 254.0;
                this.integerInputTearOffset.Value = (int)System.Math.Round(tear);

                myPrinter.Refresh(2, 100);
                double horzMargin = (double)myPrinter.HORZOffset / 1200.0 * 254.0;
                this.integerInputLeftMarginOffset.Value = (int)System.Math.Round(horzMargin);

                myPrinter.Refresh(2, 100);
                double tof = (double)myPrinter.TOFOffset / 1200.0 * 254.0;
                this.integerInputTOFOffset.Value = (int)System.Math.Round(tof);

                myPrinter.Refresh(2, 100);
            }
        }

        /// <summary>
        /// Reads the cutter offset with the same dots-to-tenths conversion; for example 1200 dots,
        /// one inch, shows as 254.
        /// </summary>
        private void UpdateCutOffsetValues()
        {
            if (myPrinter != null)
            {
                myPrinter.Refresh(2, 100);
                double cut = (double)myPrinter.CutterOffset / 1200.0 * 254.0;
                this.integerInputCutPosition.Value = (int)System.Math.Round(cut);
            }

            myPrinter.Refresh(2, 100);
        }

        /// <summary>
        /// When the printer reports a cutter distance of exactly 16824, writes 18500 to it; any
        /// other value is left alone. It runs every time the Output Mode panel opens and uses the
        /// refresh done just before in UpdateCutOffsetValues, with no confirming poll afterwards.
        /// </summary>
        private void UpdateCutDistanceValue()
        {
            if (myPrinter != null)
            {
                if (myPrinter.CutterDistance == 16824)
                {
                    Int16 newValue = 18500;
                    myPrinter.SetCutDistance(newValue);
                }

            }
        }

        /// <summary>
        /// Polls the printer until its sensor mode equals sensorTo, then ticks the matching sensor
        /// button and clears the other two. With sensorTo set to unknown, any successful refresh
        /// ends the wait and no dialog is shown; that is how Load syncs the buttons. A real target
        /// mode gets a success dialog when ShowSuccessMsg is on, or an error dialog once the
        /// retries run out.
        /// </summary>
        private void UpdateSensor(SensorMode sensorTo)
        {
            // tries-- <= 0 tests before decrementing, so starting at 10 the loop makes 11 refresh
            // attempts with 500 ms pauses between them before giving up.
            int tries = 10;

            while (true)
            {
                if (myPrinter.Refresh(2, 200))
                {
                    // The mode check and the unknown shortcut share one branch so the button
                    // update below runs in both cases; the dialog only appears for a real target.
                    if ((myPrinter.TOFSensorMode == sensorTo) || (sensorTo == SensorMode.unknown))
                    {
                        if (sensorTo != SensorMode.unknown)
                        {
                            if (Properties.Settings.Default.ShowSuccessMsg)
                            {
                                FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                                    myStringHandler.GetString("SuccessSettingSensor"),
                                                                    true, false, myStringHandler.GetString("Ok"),
                                                                                 myStringHandler.GetString("Cancel"));
                                fmsg.StartPosition = FormStartPosition.CenterParent;
                                fmsg.ShowDialog(this);

                                // Ticking the dialog's do-not-show-again box turns the setting off
                                // and saves it. That silences success dialogs in every handler of
                                // this control, since they all test the same setting.
                                if (fmsg.doNotShowAgain)
                                {
                                    Properties.Settings.Default.ShowSuccessMsg = false;
                                    Properties.Settings.Default.Save();
                                }
                            }
                        }



                        // The buttons follow the mode the printer reports, not sensorTo; in the
                        // unknown case this is the printer's current mode, and a mode outside the
                        // three clears all buttons.
                        if (myPrinter.TOFSensorMode == SensorMode.continuous)
                        {
                            this.buttonXContinuous.Checked = true;
                            this.buttonXDieCut.Checked = false;
                            this.buttonXReflective.Checked = false;
                        }
                        else if (myPrinter.TOFSensorMode == SensorMode.diecut)
                        {
                            this.buttonXContinuous.Checked = false;
                            this.buttonXDieCut.Checked = true;
                            this.buttonXReflective.Checked = false;
                        }
                        else if (myPrinter.TOFSensorMode == SensorMode.reflective)
                        {
                            this.buttonXContinuous.Checked = false;
                            this.buttonXDieCut.Checked = false;
                            this.buttonXReflective.Checked = true;
                        }
                        else
                        {
                            this.buttonXContinuous.Checked = false;
                            this.buttonXDieCut.Checked = false;
                            this.buttonXReflective.Checked = false;
                        }

                        break;
                    }
                }

                // On failure the error dialog is suppressed for the unknown sync call, and all
                // three sensor buttons are cleared because the printer's mode could not be
                // confirmed.
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    if (sensorTo != SensorMode.unknown)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                                    myStringHandler.GetString("ErrorSettingSensor"),
                                                                    false, false, myStringHandler.GetString("Ok"),
                                                                                   myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);
                    }

                    this.buttonXContinuous.Checked = false;
                    this.buttonXDieCut.Checked = false;
                    this.buttonXReflective.Checked = false;
                    break;


                }
                Thread.Sleep(500);
            }

        }

        /// <summary>
        /// Silent version of the Set Offsets handler, run before a test print. It converts the
        /// three fields from tenths of a millimetre to 1200-dpi dots, writes only the offsets that
        /// differ from what the printer reports, then polls until all three match. It returns after
        /// a match or after the retries run out without telling the caller which, and it does
        /// nothing at all if the first Refresh fails.
        /// </summary>
        private void SetOffsetBeforeTest()
        {
            short TOF = 0;
            short HorzMargin = 0;
            short Tear = 0;

            short TOFSetTo = 0;
            short HorzMarginSetTo = 0;
            short TearSetTo = 0;

            if (myPrinter.Refresh(2, 200))
            {
                TOF = myPrinter.TOFOffset;
                HorzMargin = myPrinter.HORZOffset;
                Tear = myPrinter.PresentOffset;
                double TOFd;
                double HorzMarginD;
                double TearD;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Offsets TOF: " + TOF.ToString() +
                                                                                                      " HORZ: " + HorzMargin.ToString() +
                                                                                                      " Present: " + Tear.ToString());
                trace.Flush();

                // Conversion back to dots: 127 tenths / 254 * 1200 = 600. One tenth of a
                // millimetre is about 4.72 dots, so only values on that grid can be entered; for
                // example 21 tenths gives 99.2, rounded to 99.
                TOFd = (double)this.integerInputTOFOffset.Value / 254.0 * 1200.0;
                HorzMarginD = (double)this.integerInputLeftMarginOffset.Value / 254.0 * 1200.0;
                TearD = (double)this.integerInputTearOffset.Value / 254.0 * 1200.0;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Converte Offsets to 1200dpi" +
                                                                                                    " TOF: " + TOFd.ToString() +
                                                                                                    " HORZ: " + HorzMarginD.ToString() +
                                                                                                    " Present: " + TearD.ToString());
                trace.Flush();

                // The short cast holds up to 32767 dots; a field of 6935 tenths gives 32764 dots
                // and still fits, while 6936 gives 32769.
                TOFSetTo = (short)(System.Math.Round(TOFd));
                HorzMarginSetTo = (short)(System.Math.Round(HorzMarginD));
                TearSetTo = (short)(System.Math.Round(TearD));

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Update Values " +
                                                                                                    " TOF: " + TOFSetTo.ToString() +
                                                                                                    " HORZ: " + HorzMarginSetTo.ToString() +
                                                                                                    " Present: " + TearSetTo.ToString());
                trace.Flush();

                // Each offset is sent only when it differs from the printer's value, so unchanged
                // fields cost no write; writes go out in the order TOF, present (tear-off),
                // horizontal margin.
                if (TOF != TOFSetTo)
                    myPrinter.SetOffset(OffsetType.TOF, TOFSetTo);
                if (Tear != TearSetTo)
                    myPrinter.SetOffset(OffsetType.PRESENT, TearSetTo);
                if (HorzMargin != HorzMarginSetTo)
                    myPrinter.SetOffset(OffsetType.HORZ, HorzMarginSetTo);
                // The two-second pause comes before the first confirming refresh; after it, up to
                // 11 polls follow, 500 ms apart.
                Thread.Sleep(2000);
                int tries = 10;

                while (true)
                {
                    //Wait upto 15 seconds to make sure the offset was set and saved to FLASH
                    if (myPrinter.Refresh(2, 200))
                    {
                        // All three offsets must match in the same refresh; a partial match keeps
                        // polling.
                        if ((TOFSetTo == myPrinter.TOFOffset) &&
                            (HorzMarginSetTo == myPrinter.HORZOffset) &&
                            (TearSetTo == myPrinter.PresentOffset))
                        {
                            return;
                        }
                    }

                    // Giving up returns silently, and the test print then proceeds with whatever
                    // offsets the printer holds.
                    if (tries-- <= 0)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }

        }

        /// <summary>
        /// Cut-position counterpart of SetOffsetBeforeTest: converts the cut field to dots, writes
        /// it only if it differs, then polls up to 11 times for the printer to report it, returning
        /// silently either way.
        /// </summary>
        private void SetCutOffsetBeforeTest()
        {
            short CutOffset = 0;


            short CutOffsetSetTo = 0;



            if (myPrinter.Refresh(2, 200))
            {
                CutOffset = myPrinter.CutterOffset;


                double CutD;


                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Cut Offset" +
                                                                                                      " Cut: " + CutOffset.ToString());
                trace.Flush();

                // Same conversion as the alignment fields; a cut position of 50 tenths becomes 50
                // / 254 * 1200 = 236.2, sent as 236.
                CutD = (double)this.integerInputCutPosition.Value / 254.0 * 1200.0;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Convert Cut Offset to 1200dpi" +
                                                                                                    " Cut: " + CutD.ToString());
                trace.Flush();

                CutOffsetSetTo = (short)(System.Math.Round(CutD));


                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Update Values" +
                                                                                                    " Cut: " + CutOffsetSetTo.ToString());
                trace.Flush();

                if (CutOffset != CutOffsetSetTo)
                    myPrinter.SetOffset(OffsetType.CUT, CutOffsetSetTo);


                Thread.Sleep(2000);
                int tries = 10;

                while (true)
                {
                    //Wait upto 15 seconds to make sure the offset was set and saved to FLASH
                    if (myPrinter.Refresh(2, 200))
                    {
                        if (CutOffsetSetTo == myPrinter.CutterOffset)
                        {
                            return;
                        }
                    }

                    if (tries-- <= 0)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }

        }

        /// <summary>
        /// Applies the three alignment fields to the printer and confirms them, using the same
        /// conversion, write and poll steps as SetOffsetBeforeTest. A match reloads the fields from
        /// the printer and may show a success dialog. Running out of retries shows an error and
        /// reloads the fields with the printer's actual values, replacing the operator's entries.
        /// If the first Refresh fails, nothing is written and no message appears.
        /// </summary>
        private void buttonXSetOffsets_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            short TOF = 0;
            short HorzMargin = 0;
            short Tear = 0;

            short TOFSetTo = 0;
            short HorzMarginSetTo = 0;
            short TearSetTo = 0;

            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Get Offsets");
            trace.Flush();

            // The printer's current offsets are read first, so only changed values are written and
            // both sets can be logged side by side.
            if (myPrinter.Refresh(2, 200))
            {
                TOF = myPrinter.TOFOffset;
                HorzMargin = myPrinter.HORZOffset;
                Tear = myPrinter.PresentOffset;

                double TOFd;
                double HorzMarginD;
                double TearD;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Offsets TOF: " + TOF.ToString() +
                                                                                                      " HORZ: " + HorzMargin.ToString() +
                                                                                                      " Present: " + Tear.ToString());
                trace.Flush();

                // For example a TOF field of 30 gives 30 / 254 * 1200 = 141.7, sent as 142 dots;
                // reloading later shows 142 / 1200 * 254 = 30.06, rounded back to 30.
                TOFd = (double)this.integerInputTOFOffset.Value / 254.0 * 1200.0;
                HorzMarginD = (double)this.integerInputLeftMarginOffset.Value / 254.0 * 1200.0;
                TearD = (double)this.integerInputTearOffset.Value / 254.0 * 1200.0;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Converte Offsets to 1200dpi" +
                                                                                                    " TOF: " + TOFd.ToString() +
                                                                                                    " HORZ: " + HorzMarginD.ToString() +
                                                                                                    " Present: " + TearD.ToString());
                trace.Flush();

                TOFSetTo = (short)(System.Math.Round(TOFd));
                HorzMarginSetTo = (short)(System.Math.Round(HorzMarginD));
                TearSetTo = (short)(System.Math.Round(TearD));

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Update Values " +
                                                                                                    " TOF: " + TOFSetTo.ToString() +
                                                                                                    " HORZ: " + HorzMarginSetTo.ToString() +
                                                                                                    " Present: " + TearSetTo.ToString());
                trace.Flush();

                if (TOF != TOFSetTo)
                    myPrinter.SetOffset(OffsetType.TOF, TOFSetTo);
                if (Tear != TearSetTo)
                    myPrinter.SetOffset(OffsetType.PRESENT, TearSetTo);
                if (HorzMargin != HorzMarginSetTo)
                    myPrinter.SetOffset(OffsetType.HORZ, HorzMarginSetTo);
                Thread.Sleep(2000);
                int tries = 10;

                while (true)
                {
                    //Wait upto 15 seconds to make sure the offset was set and saved to FLASH
                    if (myPrinter.Refresh(2, 200))
                    {
                        if ((TOFSetTo == myPrinter.TOFOffset) &&
                            (HorzMarginSetTo == myPrinter.HORZOffset) &&
                            (TearSetTo == myPrinter.PresentOffset))
                        {
                            // The cursor is reset before the reload and the dialog, so no wait
                            // cursor shows while the success message is up.
                            this.Cursor = Cursors.Default;
                            UpdateOffsetValues();
                            if (Properties.Settings.Default.ShowSuccessMsg)
                            {
                                FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                                   myStringHandler.GetString("SuccessSettingOffset"),
                                                                   true, false, myStringHandler.GetString("Ok"),
                                                                                myStringHandler.GetString("Cancel"));
                                fmsg.StartPosition = FormStartPosition.CenterParent;
                                fmsg.ShowDialog(this);
                                if (fmsg.doNotShowAgain)
                                {
                                    Properties.Settings.Default.ShowSuccessMsg = false;
                                    Properties.Settings.Default.Save();
                                }

                            }
                            break;
                        }
                    }

                    // On the error path the fields are reloaded from the printer so they stop
                    // showing values it did not accept, and the actual offsets are logged.
                    if (tries-- <= 0)
                    {
                        //DISPLAY ERROR
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingOffset"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                                           myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        UpdateOffsetValues();
                        TOF = myPrinter.TOFOffset;
                        HorzMargin = myPrinter.HORZOffset;
                        Tear = myPrinter.PresentOffset;

                        trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Offsets TOF: " + TOF.ToString() +
                                                                                                      " HORZ: " + HorzMargin.ToString() +
                                                                                                      " Present: " + Tear.ToString());
                        trace.Flush();

                        this.Cursor = Cursors.Default;
                        break;
                    }
                    Thread.Sleep(500);
                }
            }

            // Also reached when the first Refresh fails, so the cursor is restored on every path
            // out of the method.
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Shows the alignment panel, hides the other two, sets the main caption and reloads the
        /// three offset fields from the printer; this button's own Checked state is left to
        /// AutoCheckOnClick or to SetMode.
        /// </summary>
        private void buttonXOffsetsMode_Click(object sender, EventArgs e)
        {


            this.buttonXSensorMode.Checked = false;
            Form1 f1 = (Form1)this.Parent.Parent.Parent;
            f1.SetMainString(myStringHandler.GetString("OffsetsMainStr"));

            this.panelExSetupOffsets.Visible = true;
            this.panelExSensorModes.Visible = false;
            this.panelExRewinderModes.Visible = false;

            this.buttonXRewinderMode.Checked = false;

            UpdateOffsetValues();
        }

        /// <summary>
        /// Only swaps panels and the caption; the sensor buttons are not refreshed here and keep
        /// the state from the last UpdateSensor call.
        /// </summary>
        private void buttonXSensorMode_Click(object sender, EventArgs e)
        {


            Form1 f1 = (Form1)this.Parent.Parent.Parent;
            f1.SetMainString(myStringHandler.GetString("SensorModeMainStr"));

            this.panelExSetupOffsets.Visible = false;
            this.panelExSensorModes.Visible = true;
            this.panelExRewinderModes.Visible = false;

            this.buttonXRewinderMode.Checked = false;
            this.buttonXOffsetsMode.Checked = false;
        }

        /// <summary>
        /// Sends the continuous sensor mode, waits two seconds, then lets UpdateSensor confirm it
        /// and tick the matching button; the die-cut and reflective handlers follow the same
        /// sequence with their own mode.
        /// </summary>
        private void buttonXContinuous_Click(object sender, EventArgs e)
        {

            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetSensorMode(SensorMode.continuous);
            System.Threading.Thread.Sleep(2000);
            UpdateSensor(SensorMode.continuous);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same send, wait and confirm sequence as the continuous handler, for die-cut media.
        /// </summary>
        private void buttonXDieCut_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetSensorMode(SensorMode.diecut);
            System.Threading.Thread.Sleep(2000);
            UpdateSensor(SensorMode.diecut);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Same send, wait and confirm sequence as the continuous handler, for reflective media.
        /// </summary>
        private void buttonXReflective_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetSensorMode(SensorMode.reflective);
            System.Threading.Thread.Sleep(2000);
            UpdateSensor(SensorMode.reflective);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the output-mode panel. It refreshes the printer first so the mode controls match
        /// it, then picks the layout. With a cutter installed, or when a cut mode is already
        /// active, the four radio buttons and the cut position controls are shown; otherwise only
        /// the two large Present and Do-not-present buttons. Finally it loads the cut position
        /// field and checks the cutter distance, which takes further printer round trips under a
        /// wait cursor.
        /// </summary>
        private void buttonXRewinderMode_Click(object sender, EventArgs e)
        {
            myPrinter.Refresh(2, 200);
            PresentModeButtonUpdate();

            // An active cut mode brings up the cutter layout even when cutterInstalled is false,
            // so the radio buttons for leaving that mode are visible.
            if ((myPrinter.cutterInstalled) || (myPrinter.presentModeEnum == PresentMode.CutAfterNoActivity) || (myPrinter.presentModeEnum == PresentMode.CutEvery))
            {
                this.radioButtonDoNotPresent.Visible = true;
                this.radioButtonPresent.Visible = true;
                this.radioButtonCutEvery.Visible = true;
                this.radioButtonCutNoActivity.Visible = true;

                this.panelEx2.Visible = true;
                this.labelXCutPosition.Visible = true;
                this.integerInputCutPosition.Visible = true;
                this.labelX1.Visible = true;
                this.buttonXSetCutPosition.Visible = true;
                this.buttonXTestCutPosition.Visible = true;

                this.buttonXPresentYes.Visible = false;
                this.buttonXPresentNo.Visible = false;
            }
            else
            {
                this.radioButtonDoNotPresent.Visible = false;
                this.radioButtonPresent.Visible = false;
                this.radioButtonCutEvery.Visible = false;
                this.radioButtonCutNoActivity.Visible = false;

                this.panelEx2.Visible = false;
                this.labelXCutPosition.Visible = false;
                this.integerInputCutPosition.Visible = false;
                this.labelX1.Visible = false;
                this.buttonXSetCutPosition.Visible = false;
                this.buttonXTestCutPosition.Visible = false;

                this.buttonXPresentYes.Visible = true;
                this.buttonXPresentNo.Visible = true;
            }

            this.buttonXOffsetsMode.Checked = false;
            this.buttonXSensorMode.Checked = false;
            Form1 f1 = (Form1)this.Parent.Parent.Parent;
            f1.SetMainString(myStringHandler.GetString("OutputModeMainStr"));

            this.panelExSetupOffsets.Visible = false;
            this.panelExSensorModes.Visible = false;
            this.panelExRewinderModes.Visible = true;


            this.Cursor = Cursors.WaitCursor;
            // Runs in both layouts, including the non-cutter one where the cut position field is
            // hidden.
            UpdateCutOffsetValues();
            UpdateCutDistanceValue();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Applies the cut position field to the printer: it converts tenths of a millimetre to
        /// dots, writes the value if it differs, waits two seconds, then polls up to 11 times for a
        /// match. A match reloads the cut field and may show a success dialog. Running out of
        /// retries shows an error and logs the printer's actual cutter offset. If the first Refresh
        /// fails, nothing happens beyond resetting the cursor.
        /// </summary>
        private void buttonXSetCutPosition_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            short CutOffset = 0;
            short CutOffsetSetTo = 0;

            trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Get Cut Offset");

            trace.Flush();

            if (myPrinter.Refresh(2, 200))
            {


                CutOffset = myPrinter.CutterOffset;

                double CutD;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Cut Offset" +
                                                                                                      " Cut: " + CutOffset.ToString());
                trace.Flush();


                CutD = (double)this.integerInputCutPosition.Value / 254.0 * 1200.0;

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Convert Cut Offset to 1200dpi" +
                                                                                                    " Cut: " + CutD.ToString());
                trace.Flush();



                CutOffsetSetTo = (short)(System.Math.Round(CutD));

                trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Update Values " +
                                                                                                    " Cut: " + CutOffsetSetTo.ToString());
                trace.Flush();

                if (CutOffset != CutOffsetSetTo)
                    myPrinter.SetOffset(OffsetType.CUT, CutOffsetSetTo);

                Thread.Sleep(2000);
                int tries = 10;

                while (true)
                {
                    //Wait upto 15 seconds to make sure the offset was set and saved to FLASH
                    if (myPrinter.Refresh(2, 200))
                    {
                        // The success path re-reads the cut field from the printer so it shows the
                        // stored value; 236 dots shows as 236 / 1200 * 254 = 49.95, rounded to 50.
                        if (CutOffsetSetTo == myPrinter.CutterOffset)
                        {

                            this.Cursor = Cursors.Default;
                            UpdateCutOffsetValues();
                            if (Properties.Settings.Default.ShowSuccessMsg)
                            {
                                FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                                   myStringHandler.GetString("SuccessSettingOffset"),
                                                                   true, false, myStringHandler.GetString("Ok"),
                                                                                myStringHandler.GetString("Cancel"));
                                fmsg.StartPosition = FormStartPosition.CenterParent;
                                fmsg.ShowDialog(this);

                                if (fmsg.doNotShowAgain)
                                {
                                    Properties.Settings.Default.ShowSuccessMsg = false;
                                    Properties.Settings.Default.Save();
                                }

                            }
                            break;
                        }
                    }

                    if (tries-- <= 0)
                    {
                        //DISPLAY ERROR
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingOffset"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                                           myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        UpdateCutOffsetValues();

                        CutOffset = myPrinter.CutterOffset;

                        trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "OFFSETS: Got Cut Offsets" +
                                                                                                      " Cut: " + CutOffset.ToString());
                        trace.Flush();

                        this.Cursor = Cursors.Default;

                        break;
                    }
                    Thread.Sleep(500);
                }
            }

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Sets present-after-no-activity mode from the large Present button, then polls until the
        /// printer's short presentMode equals that enum value: 11 refresh attempts 500 ms apart
        /// after a two-second wait. On success it ticks this button and clears Do-not-present. On
        /// failure both buttons stay as they were, and the mode the printer still reports is
        /// logged.
        /// </summary>
        private void buttonXPresentYes_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.PresentNoActivity);
            System.Threading.Thread.Sleep(2000);

            int tries = 10;

            while (true)
            {
                // Refresh must succeed and the mode must match in the same pass; &&
                // short-circuits, so presentMode is not read after a failed refresh.
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentMode == (short)PresentMode.PresentNoActivity))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    this.buttonXPresentYes.Checked = true;
                    this.buttonXPresentNo.Checked = false;
                    break;
                }
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Mirror of the Present handler for no-present mode; the retry counter is set before the
        /// two-second wait, which leaves the count of 11 attempts unchanged.
        /// </summary>
        private void buttonXPresentNo_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.NoPresent);
            int tries = 10;
            System.Threading.Thread.Sleep(2000);

            while (true)
            {
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentMode == (short)PresentMode.NoPresent))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    this.buttonXPresentYes.Checked = false;
                    this.buttonXPresentNo.Checked = true;
                    break;
                }
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        private void integerInput1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to the radio button's Click event, not CheckedChanged, so it runs only on an
        /// operator click and not when PresentModeButtonUpdate sets Checked; clicking an already
        /// selected option sends the mode again. It sends no-present mode and confirms it with the
        /// same wait and 11-attempt poll, comparing presentModeEnum rather than the short
        /// presentMode the large buttons use.
        /// </summary>
        private void radioButtonDoNotPresent_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.NoPresent);
            int tries = 10;
            System.Threading.Thread.Sleep(2000);

            while (true)
            {
                // On success nothing else in the UI changes, since the radio button already shows
                // the operator's choice.
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentModeEnum == PresentMode.NoPresent))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();

                    break;
                }
                // The radio selection is not reverted here; the next Output Mode click re-syncs it
                // from the printer through PresentModeButtonUpdate.
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Click handler for the Present radio button: sends present-after-no-activity mode and
        /// confirms it the same way as the Do-not-present radio handler.
        /// </summary>
        private void radioButtonPresent_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.PresentNoActivity);
            System.Threading.Thread.Sleep(2000);

            int tries = 10;

            while (true)
            {
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentModeEnum == PresentMode.PresentNoActivity))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();

                    break;
                }
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Click handler for Cut After No Activity, with the same send, two-second wait and
        /// 11-attempt poll; once this mode is active, reopening the panel keeps the cutter layout,
        /// since the layout test also accepts an active cut mode.
        /// </summary>
        private void radioButtonCutNoActivity_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.CutAfterNoActivity);
            System.Threading.Thread.Sleep(2000);

            int tries = 10;

            while (true)
            {
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentModeEnum == PresentMode.CutAfterNoActivity))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();

                    break;
                }
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Click handler for Cut Every Label, following the same pattern; this is also the mode
        /// PresentModeButtonUpdate selects for any unrecognized value.
        /// </summary>
        private void radioButtonCutEvery_CheckedChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            myPrinter.SetPresent(PresentMode.CutEvery);
            System.Threading.Thread.Sleep(2000);

            int tries = 10;

            while (true)
            {
                if (myPrinter.Refresh(2, 200) && (myPrinter.presentModeEnum == PresentMode.CutEvery))
                {
                    this.Cursor = Cursors.Default;
                    if (Properties.Settings.Default.ShowSuccessMsg)
                    {
                        FormMessage fmsg = new FormMessage(myStringHandler.GetString("Success"),
                                                          myStringHandler.GetString("SuccessSettingPresent"),
                                                                  true, false, myStringHandler.GetString("Ok"),
                                                                               myStringHandler.GetString("Cancel"));
                        fmsg.StartPosition = FormStartPosition.CenterParent;
                        fmsg.ShowDialog(this);

                        if (fmsg.doNotShowAgain)
                        {
                            Properties.Settings.Default.ShowSuccessMsg = false;
                            Properties.Settings.Default.Save();
                        }

                    }
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Present Mode Updated Successfully " + myPrinter.presentMode.ToString());
                    trace.Flush();

                    break;
                }
                if (tries-- <= 0)
                {
                    //DISPLAY ERROR
                    this.Cursor = Cursors.Default;
                    FormMessage fmsg = new FormMessage(myStringHandler.GetString("Error"),
                                                            myStringHandler.GetString("ErrorSettingPresent"),
                                                            false, false, myStringHandler.GetString("Ok"),
                                                           myStringHandler.GetString("Cancel"));
                    fmsg.StartPosition = FormStartPosition.CenterParent;
                    fmsg.ShowDialog(this);
                    trace.TraceEvent(TraceEventType.Information, (int)EventsOut.Events.GENERIC, "Failed to Update Present Mode " + myPrinter.presentMode.ToString());
                    trace.Flush();
                    break;
                }
                System.Threading.Thread.Sleep(500);
            }
        }

    }
}
