/*
 * Provides a support window for a label printer: it shows the printer's status, writes a
 * diagnostic report, searches the knowledge base and opens support and ordering pages taken from
 * application settings. The constructor stores the trace source and string handler, and the Load
 * event then replaces every caption with localized text. The View Info and Create Report handlers
 * each build a fresh printer object and refresh it before reading it. Create Report adds operating
 * system, memory and processor details gathered through WMI.
 */
namespace ValroVo
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class FormSupport : Office2007Form
    {
        private ButtonX buttonX2;
        private ButtonX buttonXAppOptions;
        private ButtonX buttonXClose;
        private ButtonX buttonXContactTSUS;
        private ButtonX buttonXCreateReport;
        private ButtonX buttonXOrderInk;
        private ButtonX buttonXOrderStock;
        private ButtonX buttonXOrderSuppliesAP;
        private ButtonX buttonXOrderSuppliesEU;
        private ButtonX buttonXTSAsia;
        private ButtonX buttonXTSEU;
        private ButtonX buttonXViewInfo;
        private IContainer components = null;
        private Form1 form1;
        private LabelX labelXContactTS;
        private LabelX labelXOrderSupplies;
        private LabelX labelXPrinterInfo;
        private LabelX labelXSearchKB;
        /// <summary>
        /// Holds the printer object from the most recent View Info or Create Report click; each
        /// click replaces it with a new, freshly refreshed instance.
        /// </summary>
        private LX900 myPrinter;
        private StringHandler myStringHandler;
        private TextBoxX textBoxXSearchKB;
        public TraceSource trace;

        /// <summary>
        /// InitializeComponent runs first, so captions start with their designer defaults; the
        /// localized texts are applied on Load, which needs myStringHandler to have been set here.
        /// </summary>
        public FormSupport(TraceSource traceIn, StringHandler myStrIn, Form1 form1In)
        {
            this.InitializeComponent();
            this.trace = traceIn;
            this.form1 = form1In;
            this.myStringHandler = myStrIn;
        }

        /// <summary>
        /// Builds a report file on the desktop from the printer's ToString2 output plus system
        /// details; the wait cursor is set but is not restored in this method.
        /// </summary>
        private void buttonXCreateReport_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The handler is rooted at CommonApplicationData\PTI\Drivers and is used only for its
            // CreateReport call below.
            ThreadExceptionHandler handler = new ThreadExceptionHandler(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PTI\Drivers");
            DateTime now = DateTime.Now;
            // The two-digit date and time fields are zero padded, so every time gives its own stamp.
            string timeStamp = ((now.Month.ToString("00") + now.Day.ToString("00")) + now.Year.ToString()) + "_" + ((now.Hour.ToString("00") + now.Minute.ToString("00")) + now.Second.ToString("00"));
            string reportPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\TorlafenReport_" + timeStamp;
            // Refresh runs before ToString2 is read, so the report reflects the printer's current
            // state rather than the object's initial values.
            this.myPrinter = new LX900(ValroVo.Properties.Settings.Default.PrinterName, this.trace);
            this.myPrinter.Refresh(1, 200);
            // The two leading line breaks separate the system section from the printer text that
            // comes before it in the report.
            string systemInfo = "\r\n\r\n";
            // Any WMI failure, such as a property whose value is null when ToString is called,
            // ends collection silently; the lines appended before the failure stay in the report.
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
                foreach (ManagementObject os in searcher.Get())
                {
                    string osName = os["name"].ToString();
                    string osVersion = os["version"].ToString();
                    string computerName = os["csname"].ToString();
                    string osManufacturer = os["manufacturer"].ToString();
                    systemInfo = systemInfo + "OS: " + osName + "\r\n";
                    systemInfo = systemInfo + "    " + osVersion + "\r\n";
                    systemInfo = systemInfo + "    " + computerName + "\r\n";
                    systemInfo = systemInfo + "    " + osManufacturer + "\r\n\r\n";
                    // The memory and processor queries sit inside the operating-system loop, so
                    // their output repeats once for each operating-system instance returned.
                    ManagementScope scope = new ManagementScope();
                    ObjectQuery query = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
                    foreach (ManagementObject memory in new ManagementObjectSearcher(scope, query).Get())
                    {
                        // Each memory module adds its own "Memory" heading; Capacity is reported
                        // in bytes.
                        systemInfo = systemInfo + "Memory\r\n";
                        systemInfo = systemInfo + "   Capacity: " + memory.Properties["Capacity"].Value.ToString() + "\r\n";
                    }
                    ManagementClass processorClass = new ManagementClass("Win32_Processor");
                    ManagementObjectCollection processors = processorClass.GetInstances();
                    foreach (ManagementObject processor in processors)
                    {
                        systemInfo = systemInfo + "Processor: " + processor.Properties["ProcessorId"].Value.ToString() + "\r\n";
                        systemInfo = systemInfo + "   Architecture: " + processor.Properties["Architecture"].Value.ToString() + "\r\n";
                        systemInfo = systemInfo + "   MaxClockSpeed: " + processor.Properties["MaxClockSpeed"].Value.ToString() + "\r\n";
                        systemInfo = systemInfo + "   Family: " + processor.Properties["Family"].Value.ToString() + "\r\n";
                        systemInfo = systemInfo + "   Name: " + processor.Properties["Name"].Value.ToString() + "\r\n";
                        systemInfo = systemInfo + "   NumberOfCores: " + processor.Properties["NumberOfCores"].Value.ToString() + "\r\n";
                    }
                }
            }
            catch
            {
            }
            if (this.myPrinter != null)
            {
                // The report text is the fixed heading, then the printer text, then the system
                // section.
                handler.CreateReport(reportPath, "User Generated Report" + this.myPrinter.ToString2() + systemInfo);
            }
            else
            {
                handler.CreateReport(reportPath, "User Generated Report" + systemInfo);
            }
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            string knowledgeBase = ValroVo.Properties.Settings.Default.KnowledgeBase;
            // Every "asdf" in the configured knowledge-base URL is replaced by the escaped search
            // text, so spaces and ampersands cannot break the query; an empty box substitutes
            // nothing.
            string fileName = knowledgeBase.Replace("asdf", Uri.EscapeDataString(this.textBoxXSearchKB.Text));
            Process.Start(fileName);
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            new LX900(ValroVo.Properties.Settings.Default.PrinterName, this.trace).SetPageSize(50, 0x339);
        }

        private void buttonXAppOptions_Click(object sender, EventArgs e)
        {
            // The options dialog is modal, and UpdateStrings runs only after it closes, so a
            // language changed there is applied to this window at once.
            new FormOptions(this.myStringHandler, this.trace).ShowDialog();
            this.UpdateStrings();
        }

        private void buttonXClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonXContactTSUS_Click(object sender, EventArgs e)
        {
            // Each link button passes a settings string to Process.Start, which opens it with the
            // shell's default handler, normally the browser for a URL.
            Process.Start(ValroVo.Properties.Settings.Default.WebTechSupport);
        }

        private void buttonXOrderInk_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebOrderInk);
        }

        private void buttonXOrderStock_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebOrderStock);
        }

        private void buttonXOrderSuppliesAP_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebOrderSuppliesAP);
        }

        private void buttonXOrderSuppliesEU_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebOrderSuppliesEU);
        }

        private void buttonXTSAsia_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebTechSupportAP);
        }

        private void buttonXTSEU_Click(object sender, EventArgs e)
        {
            Process.Start(ValroVo.Properties.Settings.Default.WebTechSupportEU);
        }

        private void buttonXViewInfo_Click(object sender, EventArgs e)
        {
            this.myPrinter = new LX900(ValroVo.Properties.Settings.Default.PrinterName, this.trace);
            // Refresh and the accumulated print-head read run before ToString, so the message box
            // shows the printer's latest values.
            this.myPrinter.Refresh(1, 200);
            this.myPrinter.GetPrintHeadAccumulatedData(2);
            // MessageBoxTextColor is static, so this color also applies to every later
            // MessageBoxEx in the application.
            DevComponents.DotNetBar.MessageBoxEx.MessageBoxTextColor = Color.Black;
            // The caption reuses the "SupportPrinterInfo" key that also labels the Printer Info
            // section.
            DevComponents.DotNetBar.MessageBoxEx.Show(this.myPrinter.ToString(), this.myStringHandler.GetString("SupportPrinterInfo"));
        }

        protected override void Dispose(bool disposing)
        {
            // Releases only the designer container; the printer objects held in fields are not
            // disposed here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormSupport_Load(object sender, EventArgs e)
        {
            // Captions are localized on Load rather than in the constructor, so the string handler
            // is already set when they are read.
            this.UpdateStrings();
        }

        /// <summary>
        /// Lays out the controls and wires their events; Create Report calls
        /// buttonXCreateReport_Click and the image-only buttonX2 runs the knowledge-base search.
        /// The texts set here are replaced by UpdateStrings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSupport));
            this.buttonXContactTSUS = new ButtonX();
            this.buttonXCreateReport = new ButtonX();
            this.labelXPrinterInfo = new LabelX();
            this.buttonXViewInfo = new ButtonX();
            this.labelXContactTS = new LabelX();
            this.textBoxXSearchKB = new TextBoxX();
            this.labelXSearchKB = new LabelX();
            this.labelXOrderSupplies = new LabelX();
            this.buttonXTSEU = new ButtonX();
            this.buttonXTSAsia = new ButtonX();
            this.buttonXOrderInk = new ButtonX();
            this.buttonXOrderStock = new ButtonX();
            this.buttonX2 = new ButtonX();
            this.buttonXAppOptions = new ButtonX();
            this.buttonXClose = new ButtonX();
            this.buttonXOrderSuppliesEU = new ButtonX();
            this.buttonXOrderSuppliesAP = new ButtonX();
            base.SuspendLayout();
            this.buttonXContactTSUS.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXContactTSUS.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXContactTSUS.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXContactTSUS.Location = new Point(30, 0xc5);
            this.buttonXContactTSUS.Name = "buttonXContactTSUS";
            this.buttonXContactTSUS.Size = new Size(410, 0x17);
            this.buttonXContactTSUS.TabIndex = 1;
            this.buttonXContactTSUS.Text = "Contact US Technical Support";
            this.buttonXContactTSUS.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXContactTSUS.Click += new EventHandler(this.buttonXContactTSUS_Click);
            this.buttonXCreateReport.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXCreateReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXCreateReport.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonXCreateReport.Location = new Point(0xa6, 0x2a);
            this.buttonXCreateReport.Name = "buttonXCreateReport";
            this.buttonXCreateReport.Size = new Size(130, 0x21);
            this.buttonXCreateReport.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXCreateReport.TabIndex = 3;
            this.buttonXCreateReport.Text = "Create Report...";
            this.buttonXCreateReport.Click += new EventHandler(this.buttonXCreateReport_Click);
            this.labelXPrinterInfo.BackgroundStyle.Class = "";
            this.labelXPrinterInfo.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelXPrinterInfo.Location = new Point(12, 12);
            this.labelXPrinterInfo.Name = "labelXPrinterInfo";
            this.labelXPrinterInfo.Size = new Size(0xc6, 0x17);
            this.labelXPrinterInfo.TabIndex = 4;
            this.labelXPrinterInfo.Text = "Printer Info";
            this.buttonXViewInfo.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXViewInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXViewInfo.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonXViewInfo.Location = new Point(30, 0x2a);
            this.buttonXViewInfo.Name = "buttonXViewInfo";
            this.buttonXViewInfo.Size = new Size(130, 0x21);
            this.buttonXViewInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXViewInfo.TabIndex = 5;
            this.buttonXViewInfo.Text = "View Info...";
            this.buttonXViewInfo.Click += new EventHandler(this.buttonXViewInfo_Click);
            this.labelXContactTS.BackgroundStyle.Class = "";
            this.labelXContactTS.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelXContactTS.Location = new Point(12, 0xa8);
            this.labelXContactTS.Name = "labelXContactTS";
            this.labelXContactTS.Size = new Size(0x141, 0x17);
            this.labelXContactTS.TabIndex = 6;
            this.labelXContactTS.Text = "Contact Technical Support";
            this.textBoxXSearchKB.Border.Class = "TextBoxBorder";
            this.textBoxXSearchKB.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.textBoxXSearchKB.Location = new Point(30, 0x7f);
            this.textBoxXSearchKB.Name = "textBoxXSearchKB";
            this.textBoxXSearchKB.Size = new Size(320, 0x16);
            this.textBoxXSearchKB.TabIndex = 7;
            this.textBoxXSearchKB.WatermarkText = "Type text to search";
            this.labelXSearchKB.BackgroundStyle.Class = "";
            this.labelXSearchKB.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelXSearchKB.Location = new Point(12, 0x59);
            this.labelXSearchKB.Name = "labelXSearchKB";
            this.labelXSearchKB.Size = new Size(0x166, 0x20);
            this.labelXSearchKB.TabIndex = 8;
            this.labelXSearchKB.Text = "Search Knowledgebase";
            this.labelXOrderSupplies.BackgroundStyle.Class = "";
            this.labelXOrderSupplies.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelXOrderSupplies.Location = new Point(12, 0x124);
            this.labelXOrderSupplies.Name = "labelXOrderSupplies";
            this.labelXOrderSupplies.Size = new Size(0x166, 0x20);
            this.labelXOrderSupplies.TabIndex = 9;
            this.labelXOrderSupplies.Text = "Order Supplies";
            this.buttonXTSEU.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXTSEU.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXTSEU.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXTSEU.Location = new Point(30, 0xe2);
            this.buttonXTSEU.Name = "buttonXTSEU";
            this.buttonXTSEU.Size = new Size(410, 0x17);
            this.buttonXTSEU.TabIndex = 10;
            this.buttonXTSEU.Text = "Contact Europe Technical Support";
            this.buttonXTSEU.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXTSEU.Click += new EventHandler(this.buttonXTSEU_Click);
            this.buttonXTSAsia.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXTSAsia.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXTSAsia.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXTSAsia.Location = new Point(30, 0xff);
            this.buttonXTSAsia.Name = "buttonXTSAsia";
            this.buttonXTSAsia.Size = new Size(410, 0x17);
            this.buttonXTSAsia.TabIndex = 11;
            this.buttonXTSAsia.Text = "Contact Asia/Pacific Technical Support";
            this.buttonXTSAsia.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXTSAsia.Click += new EventHandler(this.buttonXTSAsia_Click);
            this.buttonXOrderInk.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXOrderInk.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOrderInk.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXOrderInk.Location = new Point(30, 320);
            this.buttonXOrderInk.Name = "buttonXOrderInk";
            this.buttonXOrderInk.Size = new Size(410, 0x17);
            this.buttonXOrderInk.TabIndex = 12;
            this.buttonXOrderInk.Text = "Order Ink in US";
            this.buttonXOrderInk.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderInk.Click += new EventHandler(this.buttonXOrderInk_Click);
            this.buttonXOrderStock.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXOrderStock.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOrderStock.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXOrderStock.Location = new Point(30, 349);
            this.buttonXOrderStock.Name = "buttonXOrderStock";
            this.buttonXOrderStock.Size = new Size(0x17e, 0x17);
            this.buttonXOrderStock.TabIndex = 13;
            this.buttonXOrderStock.Text = "Order Label Stock in US";
            this.buttonXOrderStock.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderStock.Click += new EventHandler(this.buttonXOrderStock_Click);
            this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonX2.Image = (Image) resources.GetObject("buttonX2.Image");
            this.buttonX2.Location = new Point(0x164, 0x75);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new Size(0x38, 0x2c);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 14;
            this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
            this.buttonXAppOptions.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXAppOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXAppOptions.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonXAppOptions.Location = new Point(0x12e, 0x2a);
            this.buttonXAppOptions.Name = "buttonXAppOptions";
            this.buttonXAppOptions.Size = new Size(130, 0x21);
            this.buttonXAppOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXAppOptions.TabIndex = 15;
            this.buttonXAppOptions.Text = "App Options...";
            this.buttonXAppOptions.Click += new EventHandler(this.buttonXAppOptions_Click);
            this.buttonXClose.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClose.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.buttonXClose.Location = new Point(0x9e, 0x1c7);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new Size(0x88, 0x21);
            this.buttonXClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXClose.TabIndex = 16;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new EventHandler(this.buttonXClose_Click);
            this.buttonXOrderSuppliesEU.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXOrderSuppliesEU.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOrderSuppliesEU.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXOrderSuppliesEU.Location = new Point(30, 0x17a);
            this.buttonXOrderSuppliesEU.Name = "buttonXOrderSuppliesEU";
            this.buttonXOrderSuppliesEU.Size = new Size(0x17e, 0x17);
            this.buttonXOrderSuppliesEU.TabIndex = 17;
            this.buttonXOrderSuppliesEU.Text = "Order Supplies in Europe";
            this.buttonXOrderSuppliesEU.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderSuppliesEU.Click += new EventHandler(this.buttonXOrderSuppliesEU_Click);
            this.buttonXOrderSuppliesAP.AccessibleRole = AccessibleRole.PushButton;
            this.buttonXOrderSuppliesAP.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXOrderSuppliesAP.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.buttonXOrderSuppliesAP.Location = new Point(30, 0x197);
            this.buttonXOrderSuppliesAP.Name = "buttonXOrderSuppliesAP";
            this.buttonXOrderSuppliesAP.Size = new Size(0x17e, 0x17);
            this.buttonXOrderSuppliesAP.TabIndex = 18;
            this.buttonXOrderSuppliesAP.Text = "Order Supplies in Asia/Pacific";
            this.buttonXOrderSuppliesAP.TextAlignment = DevComponents.DotNetBar.eButtonTextAlignment.Left;
            this.buttonXOrderSuppliesAP.Click += new EventHandler(this.buttonXOrderSuppliesAP_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x1c4, 0x1f3);
            base.Controls.Add(this.buttonXOrderSuppliesAP);
            base.Controls.Add(this.buttonXOrderSuppliesEU);
            base.Controls.Add(this.buttonXClose);
            base.Controls.Add(this.buttonXAppOptions);
            base.Controls.Add(this.buttonX2);
            base.Controls.Add(this.buttonXOrderStock);
            base.Controls.Add(this.buttonXOrderInk);
            base.Controls.Add(this.buttonXTSAsia);
            base.Controls.Add(this.buttonXTSEU);
            base.Controls.Add(this.labelXOrderSupplies);
            base.Controls.Add(this.labelXSearchKB);
            base.Controls.Add(this.textBoxXSearchKB);
            base.Controls.Add(this.labelXContactTS);
            base.Controls.Add(this.buttonXViewInfo);
            base.Controls.Add(this.labelXPrinterInfo);
            base.Controls.Add(this.buttonXCreateReport);
            base.Controls.Add(this.buttonXContactTSUS);
            base.DoubleBuffered = true;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "FormSupport";
            this.Text = "Options and Support";
            base.Load += new EventHandler(this.FormSupport_Load);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Pulls every caption, the search watermark and the window title from the string handler
        /// by key; a key's text is shown exactly as GetString returns it.
        /// </summary>
        private void UpdateStrings()
        {
            this.labelXContactTS.Text = this.myStringHandler.GetString("SupportContactTS");
            this.buttonXTSAsia.Text = this.myStringHandler.GetString("SupportContactTSAP");
            this.buttonXTSEU.Text = this.myStringHandler.GetString("SupportContactTSEU");
            this.buttonXContactTSUS.Text = this.myStringHandler.GetString("SupportContactTSUS");
            this.labelXOrderSupplies.Text = this.myStringHandler.GetString("SupportOrder");
            this.buttonXOrderInk.Text = this.myStringHandler.GetString("SupportOrderInk");
            this.buttonXOrderStock.Text = this.myStringHandler.GetString("SupportOrderStock");
            this.buttonXOrderSuppliesAP.Text = this.myStringHandler.GetString("SupportOrderAP");
            this.buttonXOrderSuppliesEU.Text = this.myStringHandler.GetString("SupportOrderEU");
            this.labelXPrinterInfo.Text = this.myStringHandler.GetString("SupportPrinterInfo");
            this.buttonXAppOptions.Text = this.myStringHandler.GetString("SupportAppOpt");
            this.buttonXCreateReport.Text = this.myStringHandler.GetString("SupportCreateReport");
            this.buttonXViewInfo.Text = this.myStringHandler.GetString("SupportViewInfo");
            this.labelXSearchKB.Text = this.myStringHandler.GetString("SupportSearchKB");
            this.textBoxXSearchKB.WatermarkText = this.myStringHandler.GetString("SupportSearchKBMsg");
            this.Text = this.myStringHandler.GetString("OptionsTitle");
        }
    }
}
