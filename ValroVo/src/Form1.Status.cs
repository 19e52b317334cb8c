/*
 * The main window's state enums and the members its other parts call: UpdateStatus refreshes the
 * status line, ink and print head pictures and the print counter; UpdateStrings reloads the texts;
 * SetLanguageAtStart picks the UI culture; the closing handler stops the workers and keeps the
 * window position; the print head timer reads the printer once after a job.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ValroVo
{
    public partial class Form1 : Office2007Form
    {
        // 0 is no state yet, so the first SetMainState of Load always lays out the panels.
        public enum MainState { Idle = 1, Printing, Error }

        public enum MsgMode { Unknown, Direct, ThroughDriver }

        /// <summary>
        /// Shows the state on the status line (errors are written by the Handle* methods), the ink
        /// and print head figures from printerData, the print counter and the cost page's totals.
        /// </summary>
        public void UpdateStatus()
        {
            if (state == MainState.Printing)
            {
                string sStatus = myStringHandler.GetString(fCancelling ? "Cancelling" : "Printing") + " " + printerData.lastPrintFile;
                if (printerData.currentPage >= jobStartPrintCount && jobStartPrintCount > 0)
                    sStatus += "  " + myStringHandler.GetString("Labels") + " " + (printerData.currentPage - jobStartPrintCount).ToString();
                SetMainString(sStatus);
            }
            else if (state == MainState.Idle)
            {
                SetMainString(myStringHandler.GetString("Idle"));
            }

            double[] percents = { printerData.currentCyanPercentDisplay, printerData.currentMagentaPercentDisplay,
                                  printerData.currentYellowPercentDisplay, printerData.currentBlackPercentDisplay };
            PanelEx[] fills = { panelExCyanFill, panelExMagentaFill, panelExYellowFill, panelExBlackFill };
            LabelX[] labels = { labelXCyanLabelsLeft, labelXMagentaLabelsLeft, labelXYellowLabelsLeft, labelXBlkLabelsLeft };
            for (int nCart = 0; nCart < 4; nCart++)
            {
                int nPercent = (int)Math.Ceiling(percents[nCart]);
                fills[nCart].Style.BackgroundImage = GetBitmapForCart(nCart, nPercent);
                labels[nCart].Text = Math.Max(0, Math.Min(100, nPercent)).ToString() + "%";
            }

            int nHead = (int)Math.Ceiling(printerData.printHeadLifePercentDisplay);
            panelExPrintHead.Style.BackgroundImage = GetBitmapForPrintHead(nHead);
            labelX1PrintHeadPercent.Text = nHead.ToString() + "%";

            if (xmlLabelPrinter != null)
                labelXPrintCounter.Text = myStringHandler.GetString("PrintCounter") + " " + xmlLabelPrinter.printCounter.ToString();

            if (ctrlCost != null && tabControl1.SelectedTab == tabItemCost)
                ctrlCost.UpdateTotalCost();
        }

        /// <summary>Reloads this window's texts in the current language, then those of the tab pages.</summary>
        public void UpdateStrings()
        {
            buttonXRetry.Text = myStringHandler.GetString("Retry");
            buttonXCancel.Text = myStringHandler.GetString("Cancel");
            buttonXContinue.Text = myStringHandler.GetString("Continue");
            labelX1.Text = myStringHandler.GetString("InkNote");
            ctrlInk.UpdateStrings();
            ctrlOffsets.UpdateStrings();
            ctrlCost.UpdateStrings();
        }

        /// <summary>The UI culture of each language.</summary>
        public CultureInfo GetCulture(Languages lang)
        {
            switch (lang)
            {
                case Languages.Spanish: return m_SpanishCulture;
                case Languages.German: return m_GermanCulture;
                case Languages.French: return m_FrenchCulture;
                case Languages.Italian: return m_ItalianCulture;
                case Languages.Japanese: return m_JapaneseCulture;
                case Languages.Korean: return m_KoreanCulture;
                case Languages.ChineseSimp: return m_ChineseCulture;
                case Languages.ChineseTrad: return m_ChineseTradCulture;
                default: return m_EnglishCulture;
            }
        }

        /// <summary>Makes the language the UI culture and the saved choice.</summary>
        public void SetLanguageAtStart(Languages lang)
        {
            Thread.CurrentThread.CurrentUICulture = GetCulture(lang);
            Properties.Settings.Default.Language = (int)lang;
            Properties.Settings.Default.Save();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            backgroundWorkerWatchPipe.CancelAsync();
            backgroundWorkerWatchPrintQueue.CancelAsync();
            // The pipe worker may wait in Connect or Read: closing the pipes lets it see the cancel.
            if (myPipes != null)
                myPipes.Disconnect();
            timerAutoRetry.Stop();
            timerGetPrintheadStatus.Stop();
            if (formMoved && xmlLabelPrinter != null)
            {
                lock (xmlLabelPrinter)
                {
                    xmlLabelPrinter.lastWindowLocation = this.Location;
                    xmlLabelPrinter.CreateXMLAndSave();
                }
            }
        }

        /// <summary>Started by the driver's close message: one read of the printer, then stop.</summary>
        private void timerGetPrintheadStatus_Tick(object sender, EventArgs e)
        {
            timerGetPrintheadStatus.Stop();
            UpdatePrinterDataFromDevice();
            UpdateStatus();
        }
    }
}
