/*
 * Lets the operator drop an image onto a panel, which shows a scaled preview and keeps the file
 * path. It then checks the tag data and sends the chosen number of print-and-encode jobs through
 * the RFID reader on a background worker. Load fills the inputs from saved settings and then
 * applies localized labels through the string handler. The Go button stays disabled from the start
 * of a run until RunWorkerCompleted, so only one run is active at a time. Closing the form asks
 * the worker to stop before its next copy.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

namespace ValroVo
{
    public partial class FormTestRFIDPrinting : Office2007Form
    {
        string sPrinter;
        TraceSource trace;
        RFIDReader            myReader;
        /// <summary>
        /// Path of the last dropped image, which the print loop passes on unchanged; it stays null
        /// until a file is dropped.
        /// </summary>
        string                sPrintFile;

        LX900 myLX;
        StringHandler myStringHandler;

        public FormTestRFIDPrinting(string sName, StringHandler myStringHandlerIn, TraceSource traceIn)
        {
            sPrinter      = sName;
            trace         = traceIn;
            myReader      = new RFIDReader(sName, trace);
            myLX          = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
            myStringHandler = myStringHandlerIn;
            InitializeComponent();
        }

        private void panelExErrorPict_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void panelExErrorPict_DragDrop(object sender, DragEventArgs e)
        {
            string[] f = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first dropped file is used and any others are ignored.
            sPrintFile = f[0];
            System.Drawing.Bitmap b = new Bitmap(sPrintFile);
            float fRatio = 0f;
            // An image wider, for its height, than the panel is fitted to the panel's width, any
            // other to its height.
            if ((float)b.Width / b.Height > (float)panelExErrorPict.Width / panelExErrorPict.Height)
            {
                fRatio = (float)panelExErrorPict.Width / (float)b.Width;
            }
            else
            {
                fRatio = (float)panelExErrorPict.Height / (float)b.Height;
            }

            // Both sides use the same ratio, so the aspect is kept; for example, a ratio of 0.5
            // turns a 724x338 image into 362x169.
            int nWidth = (int)(b.Width  * fRatio);
            int nHeight= (int)(b.Height * fRatio);
            Image oldPicture = panelExErrorPict.Style.BackgroundImage;
            panelExErrorPict.Style.BackgroundImage = ResizeBitmap(b, nWidth, nHeight);
            b.Dispose();
            if (oldPicture != null)
            {
                oldPicture.Dispose();
            }
        }

        public System.Drawing.Bitmap ResizeBitmap(System.Drawing.Bitmap b, int nWidth, int nHeight)
        {
            // Stretches the whole source into a new bitmap of exactly the given size, so keeping
            // the aspect is up to the caller.
            Bitmap nb = new Bitmap(nWidth,nHeight);
            using (Graphics gr = Graphics.FromImage(nb))
            {
                gr.DrawImage(b, 0, 0, nWidth, nHeight);
            }
            return nb;
        }
        
        private void buttonX1_Click(object sender, EventArgs e)
        {
            if (textBoxXDataToEncode.Text.Length > 12)
            {
                MessageBox.Show("The RFID data must be less then 12 characters");
                return;
            }

            // Together with the length check, this accepts lengths 0, 2, 4 and so on up to 12, so
            // an empty box passes both checks.
            if (textBoxXDataToEncode.Text.Length % 2 >0)
            {
                MessageBox.Show("The RFID data must be an even number of characters");
                return;
            }
            
            // RunWorkerAsync throws if the worker is already busy, so the button is disabled first
            // to block a second click. The run takes the inputs as they are now, read here on the
            // UI thread.
            buttonX1.Enabled = false;
            backgroundWorkerSendJob.RunWorkerAsync(new object[] { integerInput1.Value, doubleInputWidth.Value, doubleInputHeight.Value, textBoxXDataToEncode.Text });
        }

        private void integerInput1_ValueChanged(object sender, System.EventArgs e)
        {

        }

        void UpdateStrings()
        {
            labelXImgToPrint.Text = myStringHandler.GetString("RFIDImageToPrint");
            labelXStockSize.Text = myStringHandler.GetString("RFIDStockSize");

            labelXDataToEncode.Text = myStringHandler.GetString("RFIDDataToEncode");
            labelXCopies.Text = myStringHandler.GetString("Copies");
            labelXHeight.Text = myStringHandler.GetString("Height");
            labelXWidth.Text = myStringHandler.GetString("Width");
            textBoxXDataToEncode.WatermarkText = myStringHandler.GetString("RFIDDataToEncodeWMT");
            buttonX1.Text = myStringHandler.GetString("Go");
            // Sets both the title label and the window caption.
            labelXTitle.Text = this.Text = myStringHandler.GetString("RFIDTestTitle");
        }
        private void FormTestRFIDPrinting_Load(object sender, EventArgs e)
        {

            doubleInputHeight.Value = ValroVo.Properties.Settings.Default.TestLastHeight;
            doubleInputWidth.Value = ValroVo.Properties.Settings.Default.TestLastWidth;
            integerInput1.Value = ValroVo.Properties.Settings.Default.TestLastCopies;
            textBoxXDataToEncode.Text = ValroVo.Properties.Settings.Default.TestLastData;
            // Runs after the settings are loaded, so the localized text replaces the designer
            // defaults.
            UpdateStrings();
        }
        private void backgroundWorkerSendJob_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] inputs = (object[])e.Argument;
            for (int nIndex=0; nIndex < (int)inputs[0]; nIndex ++)
            {
                // Cancellation is checked only between copies, so a job already being sent runs to
                // the end.
                if (backgroundWorkerSendJob.CancellationPending)
                {
                    return;
                }

                // Inches times 100, truncated toward zero: 4.0 gives 400 and 2.555 gives 255.
                int nWidth  = (int)((double)inputs[1] * 100);
                int nHeight = (int)((double)inputs[2] * 100);

                trace.TraceEvent(TraceEventType.Information, 1, "   Sending Print " + nIndex.ToString());
                myReader.PrintAndEncode(sPrintFile, nWidth, nHeight, (string)inputs[3]);
                // Waits one second after every copy, including the last.
                Thread.Sleep(1000);
            }
            trace.TraceEvent(TraceEventType.Information, 1, "   Finished Sending Print");
        }

        private void backgroundWorkerSendJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after either a normal finish, a cancellation or an error, so the button is
            // always enabled again; an error that ended the run is shown.
            buttonX1.Enabled = true;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
        }

        private void FormTestRFIDPrinting_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorkerSendJob.IsBusy)
            {
                // Only requests a stop and does not wait, so the form can close while a copy is
                // still being sent.
                backgroundWorkerSendJob.CancelAsync();
            }
        }
    }
}
