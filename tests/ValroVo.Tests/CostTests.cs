// The ink cost page: its figures from the saved job and the prices, and printing and saving the
// estimate through the system (CUPS and a file).
using System;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    /// <summary>
    /// Checks the ink cost page end to end: a saved last-job record with ink shares and two toner
    /// prices give the per-label figures, a cleared quoteValid replaces them with a warning, and
    /// the print and save buttons must produce a new file in the cups-pdf folder and a saved
    /// picture that is not one flat colour. The record and prices are set before StartMonitor, and
    /// the form is closed in finally even when an assertion fails.
    /// </summary>
    public class CostTests
    {
        [Fact]
        public void TheCostPageShowsPrintsAndSavesTheEstimate()
        {
            NewSpooler();
            string printer = AddPrinter("LabelQ");
            // The file name is stored with quotes, and the last-job line checked below expects it
            // without them.
            XMLLabelPrinter xml = new XMLLabelPrinter(DataDir + printer + ".xml", Trace)
            {
                lastPrintFile = "\"job9.prn\"", lastPrintNumLabels = 40,
                lastPrintCyanPercent = 0.5, lastPrintMagentaPercent = 0.25, lastPrintYellowPercent = 0.25, lastPrintBlackPercent = 1
            };
            xml.CreateXMLAndSave();
            ValroVo.Properties.Settings.Default.ColorTonerCost = 40;
            ValroVo.Properties.Settings.Default.BlackTonerCost = 30;
            Form1 form = StartMonitor(printer);
            CtrlQuoteToolNew page = Get<CtrlQuoteToolNew>(form, "ctrlCost");
            try
            {
                Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab = Get<TabItem>(form, "tabItemCost");
                // Colour toner at 40 gives cyan 40 × 0.5% = 0.2 and magenta and yellow 40 × 0.25%
                // = 0.1 each; black at 30 × 1% gives 0.3.
                Assert.True(Pump(() => Get<LabelX>(page, "labelXTotalCost").Text.Contains("0.7000")));   // 0.2 + 0.1 + 0.1 + 0.3
                // 0.5% of a cartridge per label means 100 / 0.5 = 200 labels per cartridge.
                Assert.Contains("Cyan: 0.200 (0.500% of a cartridge per label, 200.0 labels", Get<LabelX>(page, "labelXInkDetails").Text);
                Assert.Equal("Last job: job9.prn, 40 labels, " + xml.lastPrintUpdated, Get<LabelX>(page, "labelXTotalCost2").Text);

                form.quoteValid = false;                                   // a cartridge changed in the job
                page.UpdateTotalCost();
                Assert.Equal("Total ink cost per label:  <b>The estimate is not valid: a cartridge was changed during the job.</b>", Get<LabelX>(page, "labelXTotalCost").Text);

                string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");   // cups-pdf output
                // The count is taken before printing, so only a newly added PDF passes, whatever
                // earlier runs left there.
                int printed = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;
                string saved = Path.Combine(Environment.CurrentDirectory, "job9.prn_Quote.jpg");
                // Deleted first, so the file's existence afterwards proves this save wrote it.
                File.Delete(saved);
                using (Dialogs dialogs = new Dialogs(form))
                {
                    Click(page, "buttonXPrintQuote");
                    // The failure message lists the dialogs seen, which shows where printing
                    // stopped.
                    Assert.True(Pump(() => Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > printed, 30000), string.Join("|", dialogs.Seen));
                    // The answer is set before the click that opens the save prompt.
                    dialogs.Answer = "Save";
                    Click(page, "buttonXSaveReport");
                    Assert.True(File.Exists(saved), string.Join("|", dialogs.Seen));
                    // Passes when any pixel differs from the top-left one.
                    using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(saved))   // the page, not a flat rectangle
                        Assert.Contains(Enumerable.Range(0, picture.Width * picture.Height), i => picture.GetPixel(i % picture.Width, i / picture.Width) != picture.GetPixel(0, 0));
                }
            }
            finally { form.Close(); }
        }
    }
}
