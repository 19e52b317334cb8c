// The main window's jobs, through Form1 as Program creates it, and the rules they rest on.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    public class MonitorTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own empty printer
        /// folder.
        /// </summary>
        public MonitorTests() { NewSpooler(); }

        private static void Driver(Form1 form, string message)
        {
            // Feeds one driver line straight to the progress handler on the test thread, as if it
            // had come through the pipe; the sender is null and the line is the UserState.
            Call(form, "backgroundWorkerWatchPipe_ProgressChanged", null, new ProgressChangedEventArgs(0, message));
        }

        [Fact]
        public void PrinterDataCalculateUsesTheShippedSettings()
        {
            PrinterData data = new PrinterData
            {
                fullCyanSpits = 1000000, fullMagentaSpits = 1000000, fullYellowSpits = 1000000, fullBlackSpits = 1000000,
                currentCyanSpits = 450000, currentMagentaSpits = 0, currentYellowSpits = 9000, currentBlackSpits = 900000,
                lastPrintCyanSpits = 12000, lastPrintMagentaSpits = 12000, lastPrintYellowSpits = 12000, lastPrintBlackSpits = 12000,
                totalPagesInLastJob = 2
            };
            // The expected values below follow from 900,000 usable spits in a 1,000,000 cartridge.
            data.Calculate();
            Assert.Equal(50, data.currentCyanPercentDisplay, 6);      // InkFactor 0.1: 900,000 usable
            Assert.Equal(100, data.currentMagentaPercentDisplay, 6);  // above Test1 (95) shows 100
            // Yellow: 9,000 used leaves 891,000 of 900,000, which is 99 percent.
            Assert.Equal(99, data.currentYellowPercent, 6);
            // Black: 900,000 used is all of the usable ink, so the display reaches 0.
            Assert.Equal(0, data.currentBlackPercentDisplay, 6);
            // Per job 12,000 less 2,000 is 10,000, 1 percent of 1,000,000, and over 2 pages that
            // gives 0.5.
            Assert.Equal(0.5, data.lastPrintCyanPercent, 6);          // JobMaintenanceCMY 2,000 subtracted
        }

        [Fact]
        public void TheWindowShowsThePrinterAndCountsAJob()
        {
            string printer = AddPrinter("LabelA");
            // Removing the saved XML makes the window start from the status record alone;
            // File.Delete does not throw when the file is missing.
            File.Delete(DataDir + printer + ".xml");
            Form1 form = StartMonitor(printer);
            try
            {
                Assert.Equal("LabelA Status Monitor", form.Text);
                Assert.Equal("67%", Get<LabelX>(form, "labelXCyanLabelsLeft").Text);   // 300,000 of 900,000 used
                // Black: 100,000 used leaves 800,000 of 900,000, 88.9 percent, shown rounded as
                // 89%.
                Assert.Equal("89%", Get<LabelX>(form, "labelXBlkLabelsLeft").Text);
                Assert.Equal("Print Counter: 0", Get<LabelX>(form, "labelXPrintCounter").Text);

                // Two status lines for the same job: the label count goes from 120 to 130 and each
                // ink count rises by 10,000, so the job and the print counter show 10 labels.
                Driver(form, "status,P,job1.prn,120,300000,250000,200000,100000,1000000,1000000,1000000,1000000");
                Driver(form, "status,P,job1.prn,130,310000,260000,210000,110000,1000000,1000000,1000000,1000000");
                Assert.Equal("Printing job1.prn  Labels: 10", Get<LabelX>(form, "labelXStatus").Text);
                Assert.Equal("Print Counter: 10", Get<LabelX>(form, "labelXPrintCounter").Text);

                // Moving to Idle ends the job; only then is the saved XML read, and it must hold
                // the 10 labels and the per-label ink.
                Call(form, "SetMainState", Form1.MainState.Idle, Errors.NoError);
                XMLLabelPrinter xml = new XMLLabelPrinter(DataDir + printer + ".xml", Trace);
                Assert.Equal(10u, xml.lastPrintNumLabels);
                Assert.Equal(0.08, xml.lastPrintCyanPercent, 6);  // (10,000 - 2,000) / 1,000,000 in percent, over 10 labels
                Assert.True(Get<TabItem>(form, "tabItemCost").Visible);

                // The reset must clear both the label and the saved counter, which a new
                // XMLLabelPrinter reads back from disk.
                Click(form, "buttonXResetCount");
                Assert.Equal("Print Counter: 0", Get<LabelX>(form, "labelXPrintCounter").Text);
                Assert.Equal(0u, new XMLLabelPrinter(DataDir + printer + ".xml", Trace).printCounter);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void EachErrorCodeReachesItsError()
        {
            Form1 form = StartMonitor(AddPrinter("LabelB"));
            try
            {
                // Error codes can open message boxes; the timer answers them while the main window
                // itself is kept.
                using (new Dialogs(form))
                    foreach (Errors code in Enum.GetValues(typeof(Errors)).Cast<Errors>().Where(c => c != Errors.NoError && c != Errors.TOFError && c != Errors.RFIDModuleNotConnected))
                    {
                        // Each code goes out as its integer followed by five zero fields; NoError,
                        // TOFError and RFIDModuleNotConnected are left out of the loop.
                        Driver(form, "error," + ((int)code).ToString() + ",0,0,0,0,0");
                        Assert.Equal(code, form.error);
                        // An idle status line follows each error before the next code is sent.
                        Driver(form, "status,I,job.prn,120,0,0,0,0,1000000,1000000,1000000,1000000");
                    }

                using (new Dialogs(form))
                {
                    Driver(form, "error,21,1,1,0");                                      // fewer ink flags than usual
                    Assert.Equal(Errors.StockNeeded, form.error);
                    Call(form, "SetMainState", Form1.MainState.Idle, Errors.NoError);   // the queue emptied
                    DevComponents.DotNetBar.TabControl tabs = Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1");
                    tabs.SelectedTab = Get<TabItem>(form, "tabItemCarts");
                    Call(form, "SetMainState", Form1.MainState.Idle, Errors.NoError);   // the same state again
                    // Going to the same state a second time must leave the tab the user picked.
                    Assert.Equal(Get<TabItem>(form, "tabItemCarts"), tabs.SelectedTab);
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ConcurrentSavesOfThePrinterXmlAllSucceed()
        {
            // LabelX is no printer in the spooler folder; only the save itself is under test.
            XMLLabelPrinter xml = new XMLLabelPrinter(DataDir + "LabelX.xml", Trace) { lastPrintFile = "a.prn" };
            System.Threading.Tasks.Task[] savers = Enumerable.Range(0, 2).Select(n => System.Threading.Tasks.Task.Run(() =>
            {
                // Both tasks save the same object to the same file at once; an assertion failing
                // inside a task surfaces from WaitAll as an AggregateException.
                for (int i = 0; i < 300; i++) Assert.True(xml.CreateXMLAndSave());
            })).ToArray();
            System.Threading.Tasks.Task.WaitAll(savers);
        }
    
        [Fact]
        public void TheWindowKeepsItsPlaceAndSwitchesSize()
        {
            string printer = AddPrinter("LabelM");
            File.Delete(DataDir + printer + ".xml");
            Form1 form = StartMonitor(printer);
            // Set before Close so the closing window saves this place, which a new XMLLabelPrinter
            // then reads back.
            form.Location = new System.Drawing.Point(200, 150);                  // a move right after start
            form.Close();
            Assert.Equal(new System.Drawing.Point(200, 150), new XMLLabelPrinter(DataDir + printer + ".xml", Trace).lastWindowLocation);

            form = StartMonitor(printer);
            // The second start must open at the saved place.
            Assert.Equal(new System.Drawing.Point(200, 150), form.Location);
            Click(form, "buttonXSmallMode");                                     // the first click collapses
            // The button toggles between 650 by 185 and 800 by 360.
            Assert.Equal(new System.Drawing.Size(650, 185), form.Size);
            Click(form, "buttonXSmallMode");
            Assert.Equal(new System.Drawing.Size(800, 360), form.Size);
            form.Close();
        }

        [Fact]
        public void TheOptionsDialogChangesTheLanguage()
        {
            Form1 form = StartMonitor(AddPrinter("LabelL"));
            // Shares the main window's string handler.
            FormOptions options = new FormOptions(form.myStringHandler, Trace);
            try
            {
                options.Show();
                Get<ComboBox>(options, "comboBoxLanguage").SelectedItem = "German";
                Click(options, "buttonXOk");
                // The setting stores the Languages value as an int, and the thread's UI culture
                // changes with it.
                Assert.Equal((int)Languages.German, ValroVo.Properties.Settings.Default.Language);
                Assert.Equal("de-DE", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                form.UpdateStrings();                                              // as after the support dialog
                Assert.Equal("Wiederholen", Get<ButtonX>(form, "buttonXRetry").Text);
            }
            finally
            {
                // Settings.Default and the thread culture outlive this test, so English is
                // restored for the tests that follow.
                form.SetLanguageAtStart(Languages.English);
                form.Close();
            }
        }
}
}
