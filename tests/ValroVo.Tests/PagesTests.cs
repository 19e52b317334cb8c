// The tab pages' jobs against a printer of the spooler stand-in: offsets, sensor and output
// modes, the offsets test print, changing cartridges, and the support dialog's printer report.
using System;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    public class PagesTests
    {
        /// <summary>
        /// ShowSuccessMsg is turned on so each successful set shows a message box whose text
        /// Dialogs records.
        /// </summary>
        public PagesTests() { NewSpooler(); ValroVo.Properties.Settings.Default.ShowSuccessMsg = true; }

        [Fact]
        public void OffsetsAndModesAreSetAndConfirmed()
        {
            string printer = AddPrinter("LabelO");
            // The "offsets" command opens the window on the offsets page.
            Form1 form = StartMonitor(printer, "offsets");
            CtrlOffsets page = Get<CtrlOffsets>(form, "ctrlOffsets");
            try
            {
                using (Dialogs dialogs = new Dialogs(form))
                {
                    Get<IntegerInput>(page, "integerInputTOFOffset").Value = 10;       // tenths of a millimetre
                    Get<IntegerInput>(page, "integerInputLeftMarginOffset").Value = -5;
                    Click(page, "buttonXSetOffsets");
                    Assert.Contains(dialogs.Seen, d => d.Contains("The offsets were set."));
                    // 10 tenths of a millimetre is 1 mm, and 1200 / 25.4 gives 47.24 dots, stored
                    // as 47 at offset 96.
                    Assert.Equal(47, BitConverter.ToInt16(Status(printer), 96));     // 1/1200 inch
                    // -5 tenths is -0.5 mm, or -23.62 dots, stored as -24: the value is rounded to
                    // the nearest dot, not cut toward zero.
                    Assert.Equal(-24, BitConverter.ToInt16(Status(printer), 98));

                    // test.prn ships beside the program, which here is the test host.
                    System.IO.File.Copy("test.prn", System.Windows.Forms.Application.StartupPath + "/test.prn", true);
                    Click(page, "buttonXTestOffsets");
                    // The byte text of test.prn must reach the printer's received log; on failure
                    // the message lists every dialog seen.
                    Assert.True(Received(printer).Contains("4F 46 46 53 45 54 20 54 45 53 54"), string.Join("|", dialogs.Seen));   // test.prn

                    AddJob(printer, 5, "stuck.prn");                                      // a job that never leaves the queue
                    string stuck = System.IO.Path.Combine(Root, printer, "jobs", "5");
                    // The job leaves the queue only after 70 s while the click must return within
                    // 60 s, so the test print has to stop waiting on its own.
                    new System.Threading.Thread(() => { System.Threading.Thread.Sleep(70000); System.IO.File.Delete(stuck); }).Start();
                    System.Diagnostics.Stopwatch waited = System.Diagnostics.Stopwatch.StartNew();
                    Click(page, "buttonXTestOffsets");
                    Assert.True(waited.ElapsedMilliseconds < 60000, "the test print gives up waiting");

                    page.SetMode(CtrlOffsets.OffsetsMode.Sensor);
                    Click(page, "buttonXContinuous");
                    Assert.Contains(dialogs.Seen, d => d.Contains("The sensor mode was set."));
                    // The continuous button in Sensor mode must write 2 at offset 90.
                    Assert.Equal(2, Status(printer)[90]);

                    page.SetMode(CtrlOffsets.OffsetsMode.Rewinder);
                    Click(page, "buttonXPresentYes");
                    Assert.Contains(dialogs.Seen, d => d.Contains("The output mode was set."));
                    // AddPrinter leaves 0 at offset 88, so this value comes from the click.
                    Assert.Equal((byte)PresentMode.PresentNoActivity, Status(printer)[88]);
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ChangingCartridgesReportsWhatIsInstalled()
        {
            string printer = AddPrinter("LabelC");
            SetStatus(printer, 121, 0x02);                                            // magenta missing
            // The "ink" command opens the window on the cartridge page.
            Form1 form = StartMonitor(printer, "ink");
            CtrlInk page = Get<CtrlInk>(form, "ctrlInk");
            try
            {
                using (Dialogs dialogs = new Dialogs(form))
                {
                    Click(page, "buttonXChange");
                    // Change puts 'B' at offset 46; three forward steps bring back 'I'.
                    Assert.Equal((byte)'B', Status(printer)[46]);                     // the printer is changing
                    for (int i = 0; i < 3; i++) Click(page, "buttonXFWD");
                    Assert.Equal((byte)'I', Status(printer)[46]);
                    Click(page, "buttonXChange");                                         // again, while the first change still waits
                    for (int i = 0; i < 3; i++) Click(page, "buttonXFWD");
                    // The description is filled in later, so it is pumped for up to 40 s; it must
                    // name the magenta cartridge marked missing above.
                    Assert.True(Pump(() => Get<LabelX>(page, "labelXDesc").Text.Contains("The magenta cartridge is missing."), 40000));
                    Assert.StartsWith("<b>The cartridges were not installed correctly.</b>", Get<LabelX>(page, "labelXDesc").Text);

                    SetStatus(printer, 64, BitConverter.GetBytes(950000u));                  // cyan past its usable ink
                    // With cyan at 950,000 the test print must be refused with a low-ink message.
                    Click(page, "buttonX1TestPrint");
                    Assert.Contains(dialogs.Seen, d => d.Contains("The ink is too low to clean the print head."));
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ThePrinterReportShowsWhatThePrinterReports()
        {
            string printer = AddPrinter("LabelV");
            Form1 form = StartMonitor(printer);
            FormSupport support = new FormSupport(Trace, form.myStringHandler, form);
            try
            {
                support.Show();
                // Both the main window and the support dialog are kept, so only the report opened
                // by the click is answered.
                using (Dialogs dialogs = new Dialogs(form, support))
                {
                    Click(support, "buttonXViewInfo");
                    // The report must echo the firmware text written at offset 5 and cyan's
                    // 300,000 used of 1,000,000.
                    Assert.True(dialogs.Seen.Exists(d => d.Contains("FW Version: FW 1.00") && d.Contains("Cyan Spits: 300000/1000000")), string.Join("|", dialogs.Seen));
                }
            }
            finally { support.Close(); form.Close(); }
        }
    }
}
