/*
 * Shows a per-label ink cost estimate for the last print job and lets the user print it or save it
 * as an image. On load it builds an XMLLabelPrinter from the driver XML named by the PrinterName
 * setting, loads the black and color cartridge prices into the two inputs and fills the labels.
 * UpdateTotalCost is the hub: load, the update button and both price inputs call it. It reads the
 * printer's last-job percents and the saved prices, not the inputs. Printing and saving both copy
 * the visible control into a bitmap with BitBlt; printing goes through a temporary JPEG and
 * StartPrint, saving through a file dialog.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Globalization;

namespace ValroVo
{
    public partial class CtrlQuoteToolNew : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raw GDI block copy, used to move pixels from the control's screen device context into a
        /// bitmap's device context; dwRop takes a CopyPixelOperation value.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        private CultureInfo m_EnglishCulture = new CultureInfo("en-US");

        public CtrlQuoteToolNew(StringHandler myStringHandlerIn, TraceSource traceIn)
        {
            // The trace source is passed on to the XMLLabelPrinter created in the Load handler;
            // the string handler supplies every localized text.
            myStringHandler = myStringHandlerIn;
            trace = traceIn;
            InitializeComponent();
        }

        private void CtrlQuoteTool_Load(object sender, EventArgs e)
        {
            currencySymbol = "";
            // The driver path is CommonApplicationData\PTI\Drivers\<PrinterName>.xml. The printer
            // must exist before the input values are set below, because setting them can raise
            // ValueChanged, which calls UpdateTotalCost and uses myPrinter.
            myPrinter = new XMLLabelPrinter(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\" + Properties.Settings.Default.PrinterName + ".xml", trace);
            myPrinter.Refresh();

            // These assignments can fire the ValueChanged handlers, which save the same value back
            // and recompute; UpdateTotalCost is still called below for the case where no value
            // changed.
            doubleInputBlackToner.Value = Properties.Settings.Default.BlackTonerCost;
            doubleInputColorToner.Value = Properties.Settings.Default.ColorTonerCost;

            UpdateTotalCost();
            UpdateStrings();
        }

        private void printDoc_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Decodes from the stream's current position, so the stream must stay open until this
            // handler has run.
            using (Image i = Image.FromStream(streamToPrint))
            {
                // Fits the image to the margin width and keeps its aspect ratio; multiplying
                // before the integer divide keeps precision, e.g. a 737x232 capture at a 650 wide
                // margin gets height 232*650/737 = 204.
                var boundsImage = new System.Drawing.Rectangle(e.MarginBounds.X, e.MarginBounds.Y, e.MarginBounds.Width, i.Height * e.MarginBounds.Width / i.Width);
                e.Graphics.DrawImage(i, boundsImage, 0, 0, i.Width, i.Height, GraphicsUnit.Pixel);
            }
        }

        public void StartPrint(Stream streamToPrint, string streamType)
        {
            // Removing before adding keeps exactly one subscription across repeated calls;
            // otherwise each earlier call would leave another handler and the page would be drawn
            // once per handler.
            printDocument1.PrintPage -= printDoc_PrintPage;
            printDocument1.PrintPage += printDoc_PrintPage;
            // Stored for printDoc_PrintPage; the caller keeps ownership of the stream and closes
            // it.
            this.streamToPrint = streamToPrint;
            this.streamType = streamType;

            PrintDialog printDlg = new PrintDialog()
            {
                AllowSomePages = true,
                ShowHelp = true,
                Document = printDocument1
            };

            System.Windows.Forms.DialogResult result = printDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Print runs the PrintPage handler before it returns, so the caller may close the
                // stream afterward; on Cancel nothing prints.
                printDocument1.Print();
            }
        }

        private void buttonXPrintQuote_Click(object sender, EventArgs e)
        {
            Graphics g = this.CreateGraphics();
            Form1 pt = (Form1)this.Parent.Parent.Parent;
            // The bitmap matches the client area size and takes its resolution from the control's
            // Graphics.
            Image Img = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, g);

            // Create a Graphics object to draw on the Bitmap above
            Graphics gr_dest = Graphics.FromImage(Img);

            // Get handles to the drawing surfaces and copy to bitmap
            IntPtr hdc_src = g.GetHdc();
            // While an HDC is held, its Graphics and bitmap must not be used otherwise, so both
            // handles are released right after the copy and before the bitmap is saved.
            IntPtr hdc_dest = gr_dest.GetHdc();

            BitBlt(
                hdc_dest, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height,
                hdc_src, 0, 0, (int)CopyPixelOperation.SourceCopy);

            // Free handles to the drawing surfaces
            g.ReleaseHdc(hdc_src);
            gr_dest.ReleaseHdc(hdc_dest);

            gr_dest.Dispose();
            g.Dispose();

            // Fixed name in the user's temp folder, so each print overwrites the previous file.
            String tmp = Path.GetTempPath() + "TorlafenQuote.jpg";
            Img.Save(tmp, System.Drawing.Imaging.ImageFormat.Jpeg);
            Img.Dispose();

            FileStream s = new FileStream(tmp, FileMode.Open, FileAccess.Read);
            try
            {
                StartPrint(s, "Image");
            }
            finally
            {
                // Closing the stream first matters, because the delete below cannot remove a file
                // that is still open.
                s.Close();
                if (File.Exists(tmp)) File.Delete(tmp);
            }
        }
        /// <summary>
        /// Reader for the selected printer's driver XML; created in Load and refreshed on every
        /// cost update.
        /// </summary>
        XMLLabelPrinter myPrinter;

        private void doubleInput1_ValueChanged(object sender, EventArgs e)
        {
            UpdateTotalCost();
        }

        /// <summary>
        /// Prefix put before every cost figure; Load sets it empty, so figures show without a
        /// symbol.
        /// </summary>
        private string currencySymbol;
        public string sMoneySymbol;
        public string sHostName;
		private StringHandler myStringHandler;
        private TraceSource trace;
        /// <summary>
        /// Image stream set by StartPrint and read by printDoc_PrintPage.
        /// </summary>
        System.IO.Stream streamToPrint;
        string streamType;
        public bool fAllowQuote;


        /// <summary>
        /// Each percent is treated as the share of a cartridge used per label: labels per cartridge
        /// is 100/percent, and cost per label is percent/100 times the cartridge price. Example:
        /// cyan at 0.5% with a color price of 40 gives 200.0 labels and 0.200 per label. A percent
        /// of 0 yields an infinite label count in double arithmetic.
        /// </summary>
        public void UpdateTotalCost()
        {
            double ToTotal = 0.0;
            double TopCart=0.0;
            String strDetails="";

            labelXInkTitle.Text = myStringHandler.GetString("CostInkPerLabel");
            // Re-reads the printer data so the figures follow the latest job.
            myPrinter.Refresh();

            // Form1 must be the great-grandparent control or this cast fails; its quoteValid flag
            // decides whether any figures are shown.
            Form1 pt = (Form1)this.Parent.Parent.Parent;
            if (pt.quoteValid)
            {
                // Trim strips only leading and trailing double quotes from the file name.
                pt.SetMainString(myStringHandler.GetString("CostMainStr") + " " +  myPrinter.lastPrintFile.Trim(new Char[] { '\"' }));
                double labelCount = 100.0 / myPrinter.lastPrintCyanPercent;
                // Cyan, magenta and yellow all use the color price; only black uses the black
                // price.
                double inkCost = myPrinter.lastPrintCyanPercent / 100.0 * Properties.Settings.Default.ColorTonerCost;
                // Fills the CostCartridge template's $CART$, $COST$, $PERCENT$ and $LABELS$
                // placeholders using the current culture's number format. Entries are appended
                // with no separator, so any line break must come from the template itself.
                strDetails += myStringHandler.GetString("CostCartridge").Replace("$CART$", "Cyan").Replace("$COST$", currencySymbol + inkCost.ToString("0.000")).Replace("$PERCENT$", myPrinter.lastPrintCyanPercent.ToString("0.000")).Replace("$LABELS$", labelCount.ToString("0.0"));
                TopCart += inkCost;

                labelCount = 100.0 / myPrinter.lastPrintMagentaPercent;
                inkCost = myPrinter.lastPrintMagentaPercent / 100.0 * Properties.Settings.Default.ColorTonerCost;
                strDetails += myStringHandler.GetString("CostCartridge").Replace("$CART$", "Magenta").Replace("$COST$", currencySymbol + inkCost.ToString("0.000")).Replace("$PERCENT$", myPrinter.lastPrintMagentaPercent.ToString("0.000")).Replace("$LABELS$", labelCount.ToString("0.0"));
                TopCart += inkCost;

                labelCount = 100.0 / myPrinter.lastPrintYellowPercent;
                inkCost = myPrinter.lastPrintYellowPercent / 100.0 * Properties.Settings.Default.ColorTonerCost;
                strDetails += myStringHandler.GetString("CostCartridge").Replace("$CART$", "Yellow").Replace("$COST$", currencySymbol + inkCost.ToString("0.000")).Replace("$PERCENT$", myPrinter.lastPrintYellowPercent.ToString("0.000")).Replace("$LABELS$", labelCount.ToString("0.0"));
                TopCart += inkCost;

                labelCount = 100.0 / myPrinter.lastPrintBlackPercent;
                inkCost = myPrinter.lastPrintBlackPercent / 100.0 * Properties.Settings.Default.BlackTonerCost;
                strDetails += myStringHandler.GetString("CostCartridge").Replace("$CART$", "Black").Replace("$COST$", currencySymbol + inkCost.ToString("0.000")).Replace("$PERCENT$", myPrinter.lastPrintBlackPercent.ToString("0.000")).Replace("$LABELS$", labelCount.ToString("0.0"));
                TopCart += inkCost;

                labelXInkDetails.Text = strDetails;

                // The total is the sum of the four cartridge costs shown to four decimals, e.g.
                // 0.2 + 0.15 + 0.1 + 0.3 gives 0.7500; the <b> tags bold it in the label markup.
                ToTotal += TopCart;
                labelXTotalCost.Text = myStringHandler.GetString("TotalCost") + ":  <b>" + currencySymbol + ToTotal.ToString("0.0000") + "</b> " + myStringHandler.GetString("PerLabel");
                if (myPrinter.lastPrintNumLabels > 1)
                    labelXTotalCost2.Text = myStringHandler.GetString("TotalCost2_1").Replace("$FILE$", myPrinter.lastPrintFile.Trim(new Char[] { '\"' })).Replace("$LABELS$", myPrinter.lastPrintNumLabels.ToString()).Replace("$DATE$", myPrinter.lastPrintUpdated.ToString());
                else
                    labelXTotalCost2.Text = myStringHandler.GetString("TotalCost2_1").Replace("$FILE$", myPrinter.lastPrintFile.Trim(new Char[] { '\"' })).Replace("$LABELS$", myPrinter.lastPrintNumLabels.ToString()).Replace("$DATE$", myPrinter.lastPrintUpdated.ToString());

            }
            else
            {
                // Without a valid quote, the total shows the InvalidQuote text and both detail
                // labels are emptied.
                labelXTotalCost.Text = myStringHandler.GetString("TotalCost") + ":  <b>" +
                    myStringHandler.GetString("InvalidQuote") + "</b>";
                labelXTotalCost2.Text = "";
                labelXInkDetails.Text = "";
            }
        }

        /// <summary>
        /// Reapplies localized texts to the static labels and both button tooltips, replacing the
        /// designer's English defaults.
        /// </summary>
        public void UpdateStrings()
        {
            labelXBlack.Text = myStringHandler.GetString("Black");
            labelXColor.Text = myStringHandler.GetString("Color");
            labelXInkCosts.Text = myStringHandler.GetString("Costs");
            labelX1.Text = myStringHandler.GetString("QuoteNote");
            superTooltip1.SetSuperTooltip(this.buttonXPrintQuote, new DevComponents.DotNetBar.SuperTooltipInfo(myStringHandler.GetString("PrintQuoteTT"), "", myStringHandler.GetString("PrintQuoteTTMsg"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            superTooltip1.SetSuperTooltip(this.buttonXSaveReport, new DevComponents.DotNetBar.SuperTooltipInfo(myStringHandler.GetString("SaveQuoteTT"), "", myStringHandler.GetString("SaveQuoteTTMsg"), null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
        }

        private void buttonXUpdateTable_Click(object sender, EventArgs e)
        {
            // Manual recompute, which also re-reads the printer data.
            UpdateTotalCost();
        }

        private void timerUpdateCosts_Tick(object sender, EventArgs e)
        {
        }

        private void buttonXSaveReport_Click(object sender, EventArgs e)
        {
            Form1 pt = (Form1)this.Parent.Parent.Parent;

            Graphics g = this.CreateGraphics();
            // Same screen capture as the print path, but the bitmap is written straight to the
            // chosen file rather than going through a temporary file.
            Image Img = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, g);

            // Create a Graphics object to draw on the Bitmap above
            Graphics gr_dest = Graphics.FromImage(Img);

            // Get handles to the drawing surfaces and copy to bitmap
            IntPtr hdc_src = g.GetHdc();
            IntPtr hdc_dest = gr_dest.GetHdc();

            BitBlt(
                hdc_dest, 0, 0, this.ClientRectangle.Width, this.ClientRectangle.Height,
                hdc_src, 0, 0, (int)CopyPixelOperation.SourceCopy);

            // Free handles to the drawing surfaces
            g.ReleaseHdc(hdc_src);
            gr_dest.ReleaseHdc(hdc_dest);
            gr_dest.Dispose();
            g.Dispose();

            // http://msdn.microsoft.com/en-us/library/system.windows.forms.saveFileDialog.aspx

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "jpg files|*.jpg";
            saveFileDialog1.FilterIndex = 1; // jpg
            saveFileDialog1.RestoreDirectory = true;
            // Suggests the last print file's name, quotes trimmed, with _Quote.jpg appended.
            saveFileDialog1.FileName = myPrinter.lastPrintFile.Trim(new Char[] { '\"' }) + "_Quote.jpg";

            // On Cancel the captured bitmap is dropped and nothing is written.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Img.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            Img.Dispose();
        }

        private void doubleInputColorToner_ValueChanged(object sender, EventArgs e)
        {
            // The setting is saved on every change, including each up/down step; UpdateTotalCost
            // then reads this saved value rather than the input.
            Properties.Settings.Default.ColorTonerCost = doubleInputColorToner.Value;
            Properties.Settings.Default.Save();
            UpdateTotalCost();
        }

        private void doubleInputBlackToner_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the color handler for the black price, which only the black cartridge line
            // uses.
            Properties.Settings.Default.BlackTonerCost = doubleInputBlackToner.Value;
            Properties.Settings.Default.Save();
            UpdateTotalCost();
        }
    }

}
