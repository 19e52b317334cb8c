// The RFID jobs: the RFID tab (antenna power, read and write tests, calibration), the advanced
// console and the print-and-encode dialog, against the printer stand-in's encoder.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    /// <summary>
    /// Each test gets a new instance, because xUnit builds one per test method, so the constructor
    /// starts every test on a fresh spooler through NewSpooler.
    /// </summary>
    public class RfidTests
    {
        /// <summary>
        /// Holds the name that AddPrinter returns; the helpers below use it as the folder under
        /// Root that holds that printer's files (rfid_tags, rfid_power, status).
        /// </summary>
        private string printer;

        public RfidTests() { NewSpooler(); }

        /// <summary>
        /// Adds an RFID-model printer, puts one tag line in its rfid_tags file and turns the
        /// RFIDEnabled setting on, so every test starts with the same readable tag.
        /// </summary>
        private void AddRfidPrinter(string name)
        {
            printer = AddPrinter(name, "Color Label 900 RFID");
            File.WriteAllText(Path.Combine(Root, printer, "rfid_tags"), "H41424344\n");
            ValroVo.Properties.Settings.Default.RFIDEnabled = true;
        }

        /// <summary>
        /// Returns the whole tag file; callers look only at its first line or its prefix.
        /// </summary>
        private string Tags() { return File.ReadAllText(Path.Combine(Root, printer, "rfid_tags")); }

        /// <summary>Runs a move to the tag with the printer silent; true when it ends in time.</summary>
        private bool EndsWithoutStatus(Action move)
        {
            // Keeps the status bytes and then deletes the file so the printer gives no status
            // while the move runs; the bytes are written back before returning so later steps see
            // the same status.
            byte[] status = Status(printer);
            File.Delete(Path.Combine(Root, printer, "status"));
            bool ended = System.Threading.Tasks.Task.Run(move).Wait(60000);   // a silent read takes some seconds
            File.WriteAllBytes(Path.Combine(Root, printer, "status"), status);
            return ended;
        }

        [Fact]
        public void TheRfidTabReadsWritesAndCalibrates()
        {
            AddRfidPrinter("LabelRF");
            SetStatus(printer, 88, 0x01);                                               // output mode: present
            Form1 form = StartMonitor(printer);
            CtrlRFID page = Get<CtrlRFID>(form, "ctrlRFID");
            int passPercent = ValroVo.Properties.Settings.Default.RFIDReadPassPercent;
            try
            {
                using (Dialogs dialogs = new Dialogs(form))
                {
                    Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab = Get<TabItem>(form, "tabItemRFID");
                    // The antenna input reads 30 only after the page has loaded its values, so the
                    // test waits for it rather than reading it at once.
                    Assert.True(Pump(() => Get<IntegerInput>(page, "integerInput1").Value == 30), "antenna " + Get<IntegerInput>(page, "integerInput1").Value);

                    Get<IntegerInput>(page, "integerInput1").Value = 22;
                    Click(page, "buttonXSetAntennaStrength");
                    // Setting the strength writes the number as plain text to rfid_power, so the
                    // file reads back as "22".
                    Assert.Equal("22", File.ReadAllText(Path.Combine(Root, printer, "rfid_power")));

                    Click(page, "buttonXBatchReading");                                    // first: a label at a time
                    Assert.True(Pump(() => page.tagsRead.Any(t => t.RFIDData.Trim() == "41424344"), 20000), "batch read");
                    Click(page, "buttonXStopReading");
                    Assert.True(Pump(() => !Get<System.ComponentModel.BackgroundWorker>(page, "backgroundWorkerBatchRun").IsBusy), "stop batch");
                    Assert.Equal(0x01, Status(printer)[88]);                               // present mode is back
                    Click(page, "buttonXClear");

                    Click(page, "buttonXStartReading");
                    Assert.True(Pump(() => page.tagsRead.Any(t => t.RFIDData == "41424344"), 20000), "read test");
                    Click(page, "buttonXStopReading");
                    Assert.True(Pump(() => !Get<System.ComponentModel.BackgroundWorker>(page, "backgroundWorker1").IsBusy), "stop");
                    Click(page, "buttonXClear");
                    Assert.Empty(page.tagsRead);

                    int moves = Received(printer).Split('\n').Count(l => l.EndsWith(" 9F"));
                    Click(page, "buttonXMoveToNextTag");
                    Assert.Equal(moves + 1, Received(printer).Split('\n').Count(l => l.EndsWith(" 9F")));
                    Assert.Equal(3, Status(printer)[48]);                                  // at the RFID position

                    Click(page, "buttonXStartWriteTest");
                    // The write test stores "H" followed by the two-digit hex code of each
                    // character of "1234567890"; for example '1' is 49, which gives "31", so the
                    // prefix is H31323334353637383930.
                    Assert.True(Pump(() => Tags().StartsWith("H" + string.Concat("1234567890".Select(c => ((int)c).ToString("X2")))), 20000));
                    Click(page, "buttonXStopReading");
                    Assert.True(Pump(() => !Get<System.ComponentModel.BackgroundWorker>(page, "backgroundWorkerWriteTest").IsBusy));

                    // MoveToRFID is called with a null argument while the printer gives no status,
                    // and it must still return within 60 s.
                    Assert.True(EndsWithoutStatus(() => Call(page, "MoveToRFID", new object[] { null })), "move without status");

                    string calibrations = Harness.DataDir + "RFIDCalibrations.txt";
                    File.Delete(calibrations);
                    ValroVo.Properties.Settings.Default["RFIDReadPassPercent"] = 100;          // every read must pass: 100% passes
                    Click(page, "buttonXCalibrate");
                    // A calibration can take up to a minute, so the wait is longer than the 20 s
                    // used for the reads.
                    Assert.True(Pump(() => File.Exists(calibrations), 60000));
                    Assert.True(ValroVo.Properties.Settings.Default.RFIDLastAntCalPassed && ValroVo.Properties.Settings.Default.RFIDLastPosCalPassed);
                    Assert.Equal(22, ValroVo.Properties.Settings.Default.RFIDLastAntCalValue);   // the middle of 15..30 dB
                    Assert.True(Pump(() => dialogs.Seen.Any(d => d.Contains("Calibration Passed"))));
                }
            }
            finally
            {
                ValroVo.Properties.Settings.Default["RFIDReadPassPercent"] = passPercent;
                form.Close();
            }
        }

        [Fact]
        public void TheConsoleAndPrintAndEncodeTalkToTheEncoder()
        {
            AddRfidPrinter("Label1");   // the print queue of the README's example has this name
            FormAdvRFID console = new FormAdvRFID(printer, Trace);
            try
            {
                console.Show();
                // The console shows the encoder's version reply in panelEx1 once it has connected.
                Assert.True(Pump(() => Get<PanelEx>(console, "panelEx1").Text.Contains("VERSION 1.0")));
                Get<DevComponents.DotNetBar.Controls.TextBoxX>(console, "textBoxX1").Text = "FLY";
                Click(console, "buttonXSend");
                // An unknown command comes back as an error line in the same panel, which shows
                // the console passes the printer's replies through.
                Assert.True(Pump(() => Get<PanelEx>(console, "panelEx1").Text.Contains("ERROR unknown command FLY")));
                // The value is set before the click so the dialog text can be checked for it.
                ValroVo.Properties.Settings.Default.RFIDLastAntCalValue = 24;
                using (Dialogs dialogs = new Dialogs(console))
                {
                    Click(console, "buttonXLastCal");                                      // the last calibration
                    Assert.Contains(dialogs.Seen, d => d.Contains("24"));
                }
                // The click handler is called directly with a null sender.
                Assert.True(EndsWithoutStatus(() => Call(console, "buttonX1_Click", null, EventArgs.Empty)), "move without status");
            }
            finally { console.Close(); }

            StringHandler strings = new StringHandler(new System.Resources.ResourceManager("ValroVo.ValroVo", typeof(Form1).Assembly));
            FormTestRFIDPrinting print = new FormTestRFIDPrinting(printer, strings, Trace);
            try
            {
                print.Show();
                // Saves a blank 40 by 20 bitmap as the picture that will be dropped onto the form.
                new System.Drawing.Bitmap(40, 20).Save(Path.Combine(Root, "label.png"));
                PanelEx picture = Get<PanelEx>(print, "panelExErrorPict");
                bool painted = false;
                // Waits 300 ms so the form's first painting is done before the Paint hook is
                // added; after that, painted turns true only from the drop.
                Pump(() => false, 300);
                picture.Paint += (s, e) => painted = true;
                DataObject drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(Root, "label.png") });
                // Calls the drop handler directly with a FileDrop data object that names the saved
                // file.
                Call(print, "panelExErrorPict_DragDrop", picture, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Assert.True(Pump(() => painted), "the dropped picture shows at once");
                Get<DevComponents.DotNetBar.Controls.TextBoxX>(print, "textBoxXDataToEncode").Text = "XY";
                Get<IntegerInput>(print, "integerInput1").Value = 2;
                Click(print, "buttonX1");
                Get<IntegerInput>(print, "integerInput1").Value = 4;                   // an edit during the run
                // The button is enabled again when the run has ended.
                Assert.True(Pump(() => Get<ButtonX>(print, "buttonX1").Enabled, 20000));
                // "XY" is stored as H followed by 58 and 59, the hex codes of 'X' and 'Y'.
                Assert.Equal("H5859", Tags().Split('\n')[0]);
                Assert.Equal(2, Received(printer).Split('\n').Count(l => l.Contains("57 52 49 54 45")));   // two WRITE commands

                // With the picture gone, the next run cannot print its label.
                File.Delete(Path.Combine(Root, "label.png"));                          // the picture is gone
                using (Dialogs dialogs = new Dialogs(print))
                {
                    Click(print, "buttonX1");
                    // Any dialog counts as the report of the failed copy; its text is not checked.
                    Assert.True(Pump(() => dialogs.Seen.Count > 0, 20000), "the failed copy is reported");
                }
            }
            finally { print.Close(); }
        }
    }
}
