/*
 * Runs a step-by-step printer maintenance page. A State value decides what UpdateUI shows, and the
 * forward button and the top buttons move between states. Three long sequences run on
 * BackgroundWorker threads that poll an LX900 status object once a second. Alignment and the test
 * print both save the sensor and present modes, switch to continuous sensing with no present,
 * reset the printer, wait for idle and for paper, send a raw .prn file from the driver directory,
 * wait for the Windows print queue and for idle, then restore the saved modes. A cartridge change
 * sends a start command, shows three picture pages, sends an end command and waits for idle before
 * reading the tank IDs. The worker completion handlers run on the UI thread, set currentState and
 * call UpdateUI.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Reflection;


namespace ValroVo
{
    /// <summary>
    /// The control must sit exactly three levels below a Form1, because every Parent.Parent.Parent
    /// cast in this class relies on that nesting and throws InvalidCastException otherwise.
    /// </summary>
    public class CtrlInk : UserControl
    {
        /// <summary>
        /// Steps of the flows. Align1 to Align4 form the alignment and are driven by the forward
        /// button and the alignment worker. Clean1 to Clean3 form the test-print flow, Clean4 and
        /// Clean5 the purge-only clean, and Change1 to Change4 the tank change. Normal shows the
        /// starter panel with the three explanation rows.
        /// </summary>
        public enum State
        {
            Normal,
            Align1,
            Align2,
            Align3,
            Align4,
            Clean1,
            Clean2,
            Clean3,
            Clean4,
            Clean5,
            Clean6,
            Change1,
            Change2,
            Change3,
            Change4,
        }

        /// <summary>
        /// Requests that SetMode accepts from outside this page; None returns to the starter
        /// screen.
        /// </summary>
        public enum InkMode
        {
            None,
            Clean,
            Align,
            Change
        }

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX buttonXFWD;
        private DevComponents.DotNetBar.LabelX labelXDesc;
        private DevComponents.DotNetBar.PanelEx panelExImage;
        private DevComponents.DotNetBar.ButtonX buttonXChange;
        private DevComponents.DotNetBar.ButtonX buttonXClean;
        private DevComponents.DotNetBar.ButtonX buttonXAlign;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        private System.ComponentModel.BackgroundWorker backgroundWorkerVerifyAlignment;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCleanVerify;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWaitForIdle;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.PanelEx panelExStarter;
        private DevComponents.DotNetBar.LabelX labelXChange;
        private DevComponents.DotNetBar.LabelX labelXClean;
        private DevComponents.DotNetBar.LabelX labelXAlign;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxXSendPurge;
        private DevComponents.DotNetBar.ButtonX buttonX1TestPrint;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCleanPrintHead;
        private DevComponents.DotNetBar.ButtonX buttonX1CleanVerify;

        /// <summary>
        /// UpdateUI reads this value to decide what to show. Every transition in this class assigns
        /// it and then calls UpdateUI, so the two steps must stay paired.
        /// </summary>
        public State currentState;
        /// <summary>
        /// Loaded once in the constructor from embedded resources. UpdateUI and the progress
        /// handlers swap these pictures into panelExImage.
        /// </summary>
        private Bitmap PictWhileAligning;
        private Bitmap PictWhileCleaning;
        private Bitmap PictAlign1;
        private Bitmap PictChange1, PictChange2, PictChange3;
        private Bitmap PictPreCart, PictPreCart2;
        private Bitmap PictSuccess;
        private Bitmap PictFail;
        /// <summary>
        /// True sends commands straight to the printer through LX900. False sends them through the
        /// parent form's pipe commands; in that mode Align and Test Print refuse to start, and
        /// SetMsgMode disables the Align and Clean buttons. The wait-for-idle worker also reads
        /// this flag from its own thread.
        /// </summary>
        public bool MsgModeDirect;
        private StringHandler myStringHandler;
        private TraceSource trace;
        /// <summary>
        /// Holds the state of the purge checkbox. The flag exists so that UpdateUI in Clean3 and
        /// the test-print worker thread can read the user's choice without touching the control.
        /// </summary>
        private bool fSendPurgeOnClean;
        /// <summary>
        /// Created in CtrlInk_Load, not in the constructor. The stock checks in buttonXFWD_Click
        /// and both purge polling loops use this instance, so they need Load to have run first. The
        /// other methods create their own LX900 objects.
        /// </summary>
        private LX900 myLX;

        /// <summary>
        /// Releases the designer components. The bitmaps loaded in the constructor are not held in
        /// components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The starter panel with the three explanation rows lies over the same
        /// area as the image, text and progress bar, and UpdateUI toggles visibility to show one or
        /// the other. This method also wires every button, the checkbox and the worker events. The
        /// clean-printhead worker is left without progress reporting or cancellation support,
        /// unlike the other three workers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlInk));
            this.buttonXFWD = new DevComponents.DotNetBar.ButtonX();
            this.labelXDesc = new DevComponents.DotNetBar.LabelX();
            this.panelExImage = new DevComponents.DotNetBar.PanelEx();
            this.buttonXChange = new DevComponents.DotNetBar.ButtonX();
            this.buttonXClean = new DevComponents.DotNetBar.ButtonX();
            this.buttonXAlign = new DevComponents.DotNetBar.ButtonX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.backgroundWorkerVerifyAlignment = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerCleanVerify = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerWaitForIdle = new System.ComponentModel.BackgroundWorker();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panelExStarter = new DevComponents.DotNetBar.PanelEx();
            this.labelXChange = new DevComponents.DotNetBar.LabelX();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelXAlign = new DevComponents.DotNetBar.LabelX();
            this.labelXClean = new DevComponents.DotNetBar.LabelX();
            this.checkBoxXSendPurge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.buttonX1TestPrint = new DevComponents.DotNetBar.ButtonX();
            this.backgroundWorkerCleanPrintHead = new System.ComponentModel.BackgroundWorker();
            this.buttonX1CleanVerify = new DevComponents.DotNetBar.ButtonX();
            this.panelExStarter.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonXFWD
            // 
            this.buttonXFWD.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXFWD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonXFWD.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXFWD.Image = ((System.Drawing.Image)(resources.GetObject("buttonXFWD.Image")));
            this.buttonXFWD.Location = new System.Drawing.Point(669, 184);
            this.buttonXFWD.Name = "buttonXFWD";
            this.buttonXFWD.Size = new System.Drawing.Size(52, 43);
            this.buttonXFWD.TabIndex = 43;
            this.buttonXFWD.Click += new System.EventHandler(this.buttonXFWD_Click);
            // 
            // labelXDesc
            // 
            this.labelXDesc.BackColor = System.Drawing.Color.White;
            this.labelXDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXDesc.Location = new System.Drawing.Point(280, 33);
            this.labelXDesc.Name = "labelXDesc";
            this.labelXDesc.Size = new System.Drawing.Size(436, 148);
            this.labelXDesc.TabIndex = 42;
            this.labelXDesc.Text = "ValroVo Color Label Printer 900";
            this.labelXDesc.WordWrap = true;
            // 
            // panelExImage
            // 
            this.panelExImage.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExImage.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExImage.Location = new System.Drawing.Point(16, 36);
            this.panelExImage.Name = "panelExImage";
            this.panelExImage.Size = new System.Drawing.Size(258, 193);
            this.panelExImage.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExImage.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExImage.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExImage.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExImage.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExImage.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExImage.Style.BackgroundImage")));
            this.panelExImage.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExImage.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExImage.Style.BorderWidth = 0;
            this.panelExImage.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExImage.Style.GradientAngle = 90;
            this.panelExImage.TabIndex = 39;
            // 
            // buttonXChange
            // 
            this.buttonXChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXChange.AutoCheckOnClick = true;
            this.buttonXChange.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXChange.Location = new System.Drawing.Point(373, 3);
            this.buttonXChange.Name = "buttonXChange";
            this.buttonXChange.Size = new System.Drawing.Size(170, 26);
            this.superTooltip1.SetSuperTooltip(this.buttonXChange, new DevComponents.DotNetBar.SuperTooltipInfo("Change Cartridges", "", "This page will guide you through the cartridge install sequence.",
                ((System.Drawing.Image)(resources.GetObject("buttonXChange.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonXChange.TabIndex = 2;
            this.buttonXChange.Text = "Change Cartridge";
            this.buttonXChange.Click += new System.EventHandler(this.buttonXChange_Click);
            // 
            // buttonXClean
            // 
            this.buttonXClean.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClean.AutoCheckOnClick = true;
            this.buttonXClean.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXClean.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXClean.Location = new System.Drawing.Point(196, 3);
            this.buttonXClean.Name = "buttonXClean";
            this.buttonXClean.Size = new System.Drawing.Size(170, 26);
            this.superTooltip1.SetSuperTooltip(this.buttonXClean, new DevComponents.DotNetBar.SuperTooltipInfo("Clean Printhead", "", "Perform a clean operation to improve print quality",
                ((System.Drawing.Image)(resources.GetObject("buttonXClean.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonXClean.TabIndex = 60;
            this.buttonXClean.Text = "Clean Printhead";
            this.buttonXClean.Click += new System.EventHandler(this.buttonXClean_Click);
            // 
            // buttonXAlign
            // 
            this.buttonXAlign.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXAlign.AutoCheckOnClick = true;
            this.buttonXAlign.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXAlign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXAlign.Location = new System.Drawing.Point(19, 3);
            this.buttonXAlign.Name = "buttonXAlign";
            this.buttonXAlign.Size = new System.Drawing.Size(170, 26);
            this.superTooltip1.SetSuperTooltip(this.buttonXAlign, new DevComponents.DotNetBar.SuperTooltipInfo("Align Printhead", "", "Alignment is only required when installing a new printhead.",
                ((System.Drawing.Image)(resources.GetObject("buttonXAlign.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));
            this.buttonXAlign.TabIndex = 0;
            this.buttonXAlign.Text = "Align Printhead";
            this.buttonXAlign.Click += new System.EventHandler(this.buttonXAlign_Click);
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressBarX1.Location = new System.Drawing.Point(280, 191);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
            this.progressBarX1.Size = new System.Drawing.Size(360, 32);
            this.progressBarX1.TabIndex = 44;
            this.progressBarX1.Text = "progressBarX1";
            this.progressBarX1.TextVisible = true;
            // 
            // backgroundWorkerVerifyAlignment
            // 
            this.backgroundWorkerVerifyAlignment.WorkerReportsProgress = true;
            this.backgroundWorkerVerifyAlignment.WorkerSupportsCancellation = true;
            this.backgroundWorkerVerifyAlignment.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerVerifyAlignment_DoWork);
            this.backgroundWorkerVerifyAlignment.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerVerifyAlignment_ProgressChanged);
            this.backgroundWorkerVerifyAlignment.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerVerifyAlignment_RunWorkerCompleted);
            // 
            // backgroundWorkerCleanVerify
            // 
            this.backgroundWorkerCleanVerify.WorkerReportsProgress = true;
            this.backgroundWorkerCleanVerify.WorkerSupportsCancellation = true;
            this.backgroundWorkerCleanVerify.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCleanVerify_DoWork);
            this.backgroundWorkerCleanVerify.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerCleanVerify_ProgressChanged);
            this.backgroundWorkerCleanVerify.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCleanVerify_RunWorkerCompleted);
            // 
            // backgroundWorkerWaitForIdle
            // 
            this.backgroundWorkerWaitForIdle.WorkerReportsProgress = true;
            this.backgroundWorkerWaitForIdle.WorkerSupportsCancellation = true;
            this.backgroundWorkerWaitForIdle.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWaitForIdle_DoWork);
            this.backgroundWorkerWaitForIdle.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerWaitForIdle_RunWorkerCompleted);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // panelExStarter
            // 
            this.panelExStarter.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExStarter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExStarter.Controls.Add(this.labelXChange);
            this.panelExStarter.Controls.Add(this.panelEx3);
            this.panelExStarter.Controls.Add(this.panelEx2);
            this.panelExStarter.Controls.Add(this.panelEx1);
            this.panelExStarter.Controls.Add(this.labelXAlign);
            this.panelExStarter.Controls.Add(this.labelXClean);
            this.panelExStarter.Location = new System.Drawing.Point(16, 32);
            this.panelExStarter.Name = "panelExStarter";
            this.panelExStarter.Size = new System.Drawing.Size(709, 194);
            this.panelExStarter.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExStarter.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExStarter.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExStarter.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExStarter.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExStarter.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExStarter.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExStarter.Style.BorderWidth = 0;
            this.panelExStarter.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExStarter.Style.GradientAngle = 90;
            this.panelExStarter.TabIndex = 46;
            // 
            // labelXChange
            // 
            this.labelXChange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXChange.Location = new System.Drawing.Point(157, 135);
            this.labelXChange.Name = "labelXChange";
            this.labelXChange.Size = new System.Drawing.Size(509, 56);
            this.labelXChange.TabIndex = 2;
            this.labelXChange.Text = "<b>Change Cartridge</b><br/>Click the <b>Change Cartridge</b> button to guide you through a change procedure.";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx3.Location = new System.Drawing.Point(43, 135);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(99, 56);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx3.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx3.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx3.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx3.Style.BackgroundImage")));
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.BorderWidth = 0;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 41;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx2.Location = new System.Drawing.Point(43, 70);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(99, 56);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx2.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx2.Style.BackgroundImage")));
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.BorderWidth = 0;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 41;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Location = new System.Drawing.Point(42, 4);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(99, 56);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderWidth = 0;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 40;
            // 
            // labelXAlign
            // 
            this.labelXAlign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXAlign.Location = new System.Drawing.Point(157, 4);
            this.labelXAlign.Name = "labelXAlign";
            this.labelXAlign.Size = new System.Drawing.Size(509, 56);
            this.labelXAlign.TabIndex = 0;
            this.labelXAlign.Text = "<b>Align Printhead</b><br/>Click the <b>Align Printhead</b> button to fix print quality issues.";
            // 
            // labelXClean
            // 
            this.labelXClean.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXClean.Location = new System.Drawing.Point(157, 70);
            this.labelXClean.Name = "labelXClean";
            this.labelXClean.Size = new System.Drawing.Size(509, 56);
            this.labelXClean.TabIndex = 1;
            this.labelXClean.Text = "<b>Clean Printhead</b><br/>Click the <b>Clean Printhead</b> button to fix cartridge issues.";
            // 
            // checkBoxXSendPurge
            // 
            this.checkBoxXSendPurge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxXSendPurge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxXSendPurge.Location = new System.Drawing.Point(280, 179);
            this.checkBoxXSendPurge.Name = "checkBoxXSendPurge";
            this.checkBoxXSendPurge.Size = new System.Drawing.Size(238, 23);
            this.checkBoxXSendPurge.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxXSendPurge.TabIndex = 47;
            this.checkBoxXSendPurge.Text = "Purge Cartridges before clean";
            this.checkBoxXSendPurge.CheckedChanged += new System.EventHandler(this.checkBoxXSendPurge_CheckedChanged);
            // 
            // buttonX1TestPrint
            // 
            this.buttonX1TestPrint.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1TestPrint.AutoCheckOnClick = true;
            this.buttonX1TestPrint.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1TestPrint.Location = new System.Drawing.Point(550, 3);
            this.buttonX1TestPrint.Name = "buttonX1TestPrint";
            this.buttonX1TestPrint.Size = new System.Drawing.Size(170, 26);
            this.buttonX1TestPrint.TabIndex = 48;
            this.buttonX1TestPrint.Text = "Test Print";
            this.buttonX1TestPrint.Click += new System.EventHandler(this.buttonX1TestPrint_Click);
            // 
            // backgroundWorkerCleanPrintHead
            // 
            this.backgroundWorkerCleanPrintHead.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCleanPrintHead_DoWork);
            this.backgroundWorkerCleanPrintHead.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerCleanPrintHead_ProgressChanged);
            this.backgroundWorkerCleanPrintHead.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCleanPrintHead_RunWorkerCompleted);
            // 
            // buttonX1CleanVerify
            // 
            this.buttonX1CleanVerify.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1CleanVerify.BackColor = System.Drawing.Color.White;
            this.buttonX1CleanVerify.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1CleanVerify.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonX1CleanVerify.Location = new System.Drawing.Point(280, 155);
            this.buttonX1CleanVerify.Name = "buttonX1CleanVerify";
            this.buttonX1CleanVerify.Size = new System.Drawing.Size(170, 26);
            this.buttonX1CleanVerify.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1CleanVerify.TabIndex = 49;
            this.buttonX1CleanVerify.Text = "Start";
            this.buttonX1CleanVerify.Click += new System.EventHandler(this.buttonXCleanVerify_Click);
            // 
            // CtrlInk
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelExStarter);
            this.Controls.Add(this.buttonX1CleanVerify);
            this.Controls.Add(this.buttonX1TestPrint);
            this.Controls.Add(this.labelXDesc);
            this.Controls.Add(this.buttonXAlign);
            this.Controls.Add(this.buttonXClean);
            this.Controls.Add(this.buttonXChange);
            this.Controls.Add(this.panelExImage);
            this.Controls.Add(this.checkBoxXSendPurge);
            this.Controls.Add(this.buttonXFWD);
            this.Controls.Add(this.progressBarX1);
            this.Name = "CtrlInk";
            this.Size = new System.Drawing.Size(737, 232);
            this.Load += new System.EventHandler(this.CtrlInk_Load);
            this.panelExStarter.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Needs a string handler for all visible text and a trace source for logging. The control
        /// starts in direct mode with purge off. A wrong resource name makes
        /// GetManifestResourceStream return null and the Bitmap constructor throw, so renaming any
        /// embedded picture means changing these names too.
        /// </summary>
        public CtrlInk(StringHandler myStringHandlerIn, TraceSource traceIn)
        {
            InitializeComponent();
            trace = traceIn;
            fSendPurgeOnClean = false;
            myStringHandler = myStringHandlerIn;

            Assembly currentAsm = Assembly.GetExecutingAssembly();
            MsgModeDirect = true;
            PictAlign1 = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.AlignPrinter.png"));
            PictChange1 = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.InstallTanks1.png"));
            PictChange2 = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.InstallTanks2.png"));
            PictChange3 = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.InstallTanks3.png"));
            PictPreCart = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.PreCart.png"));
            PictPreCart2 = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.PreCart2.png"));
            PictSuccess = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.lx900Success.png"));
            PictWhileAligning = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.alignTT.png"));
            PictWhileCleaning = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.CleanTT.png"));
            PictFail = new System.Drawing.Bitmap(currentAsm.GetManifestResourceStream("ValroVo.Bitmaps.LX900.lx900Fail.png"));

        }
        /// <summary>
        /// Switches between direct and driver mode. Only the Align and Clean buttons are enabled or
        /// disabled here; Change and Test Print stay clickable and check MsgModeDirect themselves.
        /// The field is assigned last, after the buttons and the trace entry.
        /// </summary>
        public void SetMsgMode(bool MsgModeDirectIn)
        {
            if (MsgModeDirectIn)
            {
                buttonXAlign.Enabled = true;
                buttonXClean.Enabled = true;
                trace.TraceEvent(TraceEventType.Information, 1, "   CARTS: Setting Msg Mode to Direct");
            }
            else
            {
                buttonXAlign.Enabled = false;
                buttonXClean.Enabled = false;
                trace.TraceEvent(TraceEventType.Information, 1, "   CARTS: Setting Msg Mode to Through Driver");
            }
            trace.Flush();
            MsgModeDirect = MsgModeDirectIn;
        }

        /// <summary>
        /// Runs when the control is first shown. It resets to the starter screen and unticks purge,
        /// which keeps fSendPurgeOnClean false. It then creates the shared myLX for the configured
        /// printer and sets the parent form's title before it localises the controls.
        /// </summary>
        private void CtrlInk_Load(object sender, EventArgs e)
        {
            currentState = State.Normal;
            checkBoxXSendPurge.Checked = false;
            myLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);  
            UpdateUI();
            Form1 MyParent = (Form1)Parent.Parent.Parent;
            MyParent.SetMainString(myStringHandler.GetString("CartUtilitesMainStr"));
            UpdateStrings();
        }

        /// <summary>
        /// Sends the alignment pattern as a raw file to the configured printer.
        /// GetPrinterDriverDirectory, called with a null server and environment, fills dirName with
        /// the local driver directory. The file is then taken from its "3" subfolder, as
        /// &lt;driverdir&gt;\3\PT_Al900.prn. The API's return value and the size it reports are not
        /// checked. An exception from PrintRawFile is traced and returns false; otherwise the
        /// method returns true.
        /// </summary>
        private bool SendAlignmentPrint()
        {
            PrintLabel myLabel = new PrintLabel();
            StringBuilder dirName = new StringBuilder(1024);
            int size = 0;
            GetPrinterDriverDirectory(null, null, 1, dirName, 1024, ref size);
            string driverPath = dirName.ToString();
            string fileName;
           
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending Align Print Direct");
            fileName = driverPath + @"\3\PT_Al900.prn";
            myLabel.sPrinter = ValroVo.Properties.Settings.Default.PrinterName;
            myLabel.sFile = fileName;
            try
            {
                myLabel.PrintRawFile();
            }
            catch (Exception e)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "****ERROR : " + e.Message);
                trace.Flush();
                return false;
            }
            trace.Flush();
            return true;
        }
        /// <summary>
        /// Uses the same driver-directory lookup as SendAlignmentPrint. It picks the RFID variant
        /// of the clean file when the RFIDEnabled setting is on. Like the alignment print, it
        /// catches any exception from PrintRawFile, logs the message and returns false. The
        /// test-print worker turns that boolean into its final result.
        /// </summary>
        private bool SendCleanPrint()
        {
            PrintLabel myLabel = new PrintLabel();
            StringBuilder dirName = new StringBuilder(1024);
            int size = 0;
            bool result = true;
            GetPrinterDriverDirectory(null, null, 1, dirName, 1024, ref size);
            string driverPath = dirName.ToString();
            string fileName;

            trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending Clean Print Direct");
            if (ValroVo.Properties.Settings.Default.RFIDEnabled)
            {
                fileName = driverPath + @"\3\PTCL900R.prn";
            }
            else
            {
                fileName = driverPath + @"\3\PT_Cl900.prn";
            }
            myLabel.sPrinter = ValroVo.Properties.Settings.Default.PrinterName;
            myLabel.sFile = fileName;
            try
            {
                myLabel.PrintRawFile();
            }
            catch (Exception e)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "****ERROR : " + e.Message);
                result = false;
            }
            trace.Flush();
            return result;
        }


        /// <summary>
        /// A true fStart begins a cartridge change and false ends it. In direct mode a new LX900
        /// sends ChangeCartridge or EndChangeCartridge. In driver mode the parent form sends the
        /// pipe command "change" or "endchange". The method always returns true. It is called with
        /// true from the Change button and with false when the user leaves Change3.
        /// </summary>
        private bool SendChangeCommand(bool fStart)
        {
           
            LX900 tmpLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);

            if (MsgModeDirect)
            {
                if (fStart)
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending Change Direct");
                    tmpLX.ChangeCartridge();
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending End Change Direct");
                    tmpLX.EndChangeCartridge();
                }
            }
            else
            {
                Form1 MyParent = (Form1)Parent.Parent.Parent;
                if (fStart)
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending Change to Driver");
                    MyParent.SendPipeCmd("change");
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending End Change to Driver");
                    MyParent.SendPipeCmd("endchange");
                }   
            }
            trace.Flush();
            return true;
        }

        /// <summary>
        /// Unchecks the other top buttons so that only one looks pressed. In driver mode it only
        /// shows an error dialog and leaves currentState unchanged. In direct mode it sets the
        /// title and starts the flow at Align1. SetMode and the prompt after a cartridge change
        /// reach this handler through PerformClick.
        /// </summary>
        private void buttonXAlign_Click(object sender, EventArgs e)
        {
            buttonXClean.Checked = false;
            buttonXChange.Checked = false;
            buttonX1TestPrint.Checked = false;
            if (!MsgModeDirect)
            {
                FormMessage newMsg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorAlignDuringPrintJob"), 
                    false, false, myStringHandler.GetString("Ok"), "");
                newMsg.StartPosition = FormStartPosition.CenterParent;
                newMsg.ShowDialog(this);
            }
            else
            {
                buttonXClean.Checked = false;
                buttonXChange.Checked = false;
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Align via btn");
                trace.Flush();
                Form1 MyParent = (Form1)Parent.Parent.Parent;
                MyParent.SetMainString(myStringHandler.GetString("AlignMain"));
                currentState = State.Align1;
                UpdateUI();
            }
        }

        /// <summary>
        /// Goes straight to Clean4, which shows a Start button. This handler has no mode check of
        /// its own; in driver mode SetMsgMode keeps the button disabled.
        /// </summary>
        private void buttonXClean_Click(object sender, EventArgs e)
        {
            buttonXAlign.Checked = false;
            buttonXChange.Checked = false;
            buttonX1TestPrint.Checked = false;
            Form1 MyParent = (Form1)Parent.Parent.Parent;
            MyParent.SetMainString(myStringHandler.GetString("CleanMain"));
            currentState = State.Clean4;
            UpdateUI();
        }

        /// <summary>
        /// Handles the Start button shown in Clean4. Clean5 hides the button and launches the
        /// purge-only worker.
        /// </summary>
        private void buttonXCleanVerify_Click(object sender, EventArgs e)
        {
            currentState = State.Clean5;
            UpdateUI();
        }

        /// <summary>
        /// Unlike Align, this works in both modes. The start-change command is sent before UpdateUI
        /// shows the first install picture, so the printer is already in change mode when Change1
        /// appears.
        /// </summary>
        private void buttonXChange_Click(object sender, EventArgs e)
        {
            buttonXAlign.Checked = false;
            buttonXClean.Checked = false;
            buttonX1TestPrint.Checked = false;
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Change via btn");
            trace.Flush();
            Form1 MyParent = (Form1)Parent.Parent.Parent;
            MyParent.SetMainString(myStringHandler.GetString("ChangeMainStr"));
            currentState = State.Change1;
            SendChangeCommand(true);
            UpdateUI();
        }

        /// <summary>
        /// Reapplies localised text to the fixed buttons and the starter labels, then rebuilds the
        /// three tooltips. The tooltip images come from the CtrlOffsets resource set under the same
        /// keys as this control's designer images. The step text in labelXDesc is not changed here;
        /// it is refreshed the next time UpdateUI runs.
        /// </summary>
        public void UpdateStrings()
        {
        
            buttonXAlign.Text = myStringHandler.GetString("AlignCartridges");
            buttonXChange.Text = myStringHandler.GetString("ChangeCartridges");
            buttonXClean.Text = myStringHandler.GetString("CleanCartridges");
            checkBoxXSendPurge.Text = myStringHandler.GetString("SendPurgeOnClean");
            labelXAlign.Text = myStringHandler.GetString("AlignCartridgesMsg");
            labelXChange.Text = myStringHandler.GetString("ChangeCartridgesMsg");
            labelXClean.Text = myStringHandler.GetString("CleanCartridgesMsg");
            buttonX1TestPrint.Text = myStringHandler.GetString("TestPrint");

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlOffsets));

            superTooltip1.SetSuperTooltip(buttonXChange, new DevComponents.DotNetBar.SuperTooltipInfo(
                myStringHandler.GetString("ChangeCartridges"), "", myStringHandler.GetString("ChangeCartTTMsg"),
                       (((System.Drawing.Image)(resources.GetObject("buttonXChange.SuperTooltip")))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            superTooltip1.SetSuperTooltip(buttonXClean, new DevComponents.DotNetBar.SuperTooltipInfo(
                myStringHandler.GetString("CleanCartridges"), "", myStringHandler.GetString("CleanCartTTMsg"),
                       (((System.Drawing.Image)(resources.GetObject("buttonXClean.SuperTooltip")))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));

            superTooltip1.SetSuperTooltip(buttonXAlign, new DevComponents.DotNetBar.SuperTooltipInfo(
                myStringHandler.GetString("AlignCartridges"), "", myStringHandler.GetString("AlignCartTTMsg"),
                       (((System.Drawing.Image)(resources.GetObject("buttonXAlign.SuperTooltip")))), null, DevComponents.DotNetBar.eTooltipColor.Yellow));

        }
        /// <summary>
        /// Shows the screen for currentState. It first hides the progress bar, the forward button,
        /// the purge checkbox, the Start button and the starter panel. Each branch then turns on
        /// only what its step needs, so a new state must switch its own controls back on. Align3,
        /// Clean3 and Clean5 also start their worker. Align4 and Change4 read printer status
        /// synchronously on the UI thread, and Change4 may open a modal dialog.
        /// </summary>
        private void UpdateUI()
        {
            progressBarX1.Visible = false;
            buttonXFWD.Visible = false;
            checkBoxXSendPurge.Visible = false;
            buttonX1CleanVerify.Visible = false;
            panelExStarter.Visible = false;

            // Starter screen: clears the text and the picture and shows the three explanation
            // rows.
            if (currentState == State.Normal)
            {
                labelXDesc.Text = "";
                panelExImage.Style.BackgroundImage = null;
                buttonXFWD.Visible = false;
                panelExStarter.Visible = true;
                buttonX1CleanVerify.Visible = false;
            }
            else if (currentState == State.Align1)
            {
                // Align1 and Align2 are instruction pages that the forward button advances.
                // Leaving Align2 first checks that no stock is loaded.
                panelExImage.Style.BackgroundImage = PictPreCart;
                labelXDesc.Text = myStringHandler.GetString("AlignClean1Msg");
                buttonXFWD.Visible = true;              
            }
            else if (currentState == State.Align2)
            {
                panelExImage.Style.BackgroundImage = PictPreCart2;
                labelXDesc.Text = myStringHandler.GetString("AlignClean2Msg");
                buttonXFWD.Visible = true;              
            }
            else if (currentState == State.Align3)
            {
                // Reached only from the forward button after the stock check. The worker then
                // updates the text through ReportProgress and moves to Align4 when it finishes.
                // The IsBusy guard stops a repeated UpdateUI in this state from starting the
                // worker again, which would throw InvalidOperationException.
                panelExImage.Style.BackgroundImage = null;
                buttonXFWD.Visible = false;
                progressBarX1.Visible = true;
                labelXDesc.Text = myStringHandler.GetString("Align3Msg");
                progressBarX1.Text = myStringHandler.GetString("Align3Progress");
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Align2 Start Verify Thread");
                trace.Flush();
                if(!backgroundWorkerVerifyAlignment.IsBusy)
                    backgroundWorkerVerifyAlignment.RunWorkerAsync();
            }
            else if (currentState == State.Align4)
            {
                // The outcome comes from a fresh status read, not from the worker's result. If
                // alignNeeded is still set after Refresh(1, 20), the page shows failure. The local
                // myLX hides the field of the same name inside this branch.
                LX900 myLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
                myLX.Refresh(1, 20);
                if (myLX.alignNeeded)
                {
                    labelXDesc.Text = myStringHandler.GetString("Align4Fail");
                    panelExImage.Style.BackgroundImage = PictFail;
                }
                else
                {
                    labelXDesc.Text = myStringHandler.GetString("Align4Pass");
                    panelExImage.Style.BackgroundImage = PictSuccess;
                }
                buttonXFWD.Visible = false;
            }
            else if (currentState == State.Clean1)
            {
                // Clean1 to Clean3 form the test-print flow started by buttonX1TestPrint. Leaving
                // Clean2 uses the same stock check as the alignment flow.
                panelExImage.Style.BackgroundImage = PictPreCart;
                checkBoxXSendPurge.Visible = false;
                labelXDesc.Text = myStringHandler.GetString("AlignClean1Msg");
                buttonXFWD.Visible = true;
            }
            else if (currentState == State.Clean2)
            {
                checkBoxXSendPurge.Visible = false;
                panelExImage.Style.BackgroundImage = PictPreCart2;
                labelXDesc.Text = myStringHandler.GetString("AlignClean2Msg");
                buttonXFWD.Visible = true;
            }
            else if (currentState == State.Clean3)
            {
                // The progress bar stays visible only when a purge was requested. Without a purge,
                // the worker still resets the printer and later reports progress 25, and that
                // handler shows the bar again.
                checkBoxXSendPurge.Visible = false;
                panelExImage.Style.BackgroundImage = null;
                progressBarX1.Visible = true;

               
                if (fSendPurgeOnClean)
                {
                    progressBarX1.Visible = true;
                    progressBarX1.Text = myStringHandler.GetString("Clean3PurgeProgress");
                    labelXDesc.Text = myStringHandler.GetString("Clean3PurgeMsg");
                }
                else
                {
                    progressBarX1.Visible = false;
                    labelXDesc.Text = myStringHandler.GetString("Clean3NoPurgeMsg");
                }
                buttonXFWD.Visible = false;
                // Starts the test-print worker, which reads fSendPurgeOnClean itself to decide
                // whether to purge first.
                if (!backgroundWorkerCleanVerify.IsBusy)
                    backgroundWorkerCleanVerify.RunWorkerAsync();
            }
            else if (currentState == State.Clean4)
            {
                // Purge-only clean: waits for the user to press Start. When the StartClean lookup
                // gives "Unknown", the generic clean texts are used for both the description and
                // the button. Otherwise the button shows the fixed text "Start".
                panelExImage.Style.BackgroundImage = null;
                progressBarX1.Visible = false;
                if (myStringHandler.GetString("StartClean") == "Unknown")
                {
                    labelXDesc.Text = myStringHandler.GetString("CleanCartridgesMsg");
                    buttonX1CleanVerify.Text = myStringHandler.GetString("CleanCartridges");
                }
                else
                {
                    labelXDesc.Text = myStringHandler.GetString("StartClean");
                    buttonX1CleanVerify.Text = "Start";
                }
                buttonX1CleanVerify.Visible = true;
                buttonXFWD.Visible = false;
            }
            else if (currentState == State.Clean5)
            {
                // Hides Start so that it cannot be pressed twice, then launches the purge worker.
                // That worker's completion handler shows success or failure and leaves
                // currentState at Clean5.
                panelExImage.Style.BackgroundImage = null;
                progressBarX1.Visible = true;
                progressBarX1.Text = myStringHandler.GetString("Clean3PurgeProgress");
                labelXDesc.Text = myStringHandler.GetString("Clean3PurgeMsg");
                buttonXFWD.Visible = false;
                buttonX1CleanVerify.Visible = false;
                if (!backgroundWorkerCleanPrintHead.IsBusy)
                    backgroundWorkerCleanPrintHead.RunWorkerAsync();

            }
            else if (currentState == State.Change1)
            {
                // Change1 to Change3 are picture pages that the forward button steps through.
                // Leaving Change3 ends change mode and waits for idle.
                panelExImage.Style.BackgroundImage = PictChange1;
                labelXDesc.Text = myStringHandler.GetString("Change1Msg");
                buttonXFWD.Visible = true;                
            }
            else if (currentState == State.Change2)
            {
                panelExImage.Style.BackgroundImage = PictChange2;
                labelXDesc.Text = myStringHandler.GetString("Change2Msg");
                buttonXFWD.Visible = true;                
            }
            else if (currentState == State.Change3)
            {
                panelExImage.Style.BackgroundImage = PictChange3;
                labelXDesc.Text = myStringHandler.GetString("Change3Msg");
                buttonXFWD.Visible = true;                
            }
            else if (currentState == State.Change4)
            {
                // mergeOccurred becomes true only when the status read succeeds and all four tanks
                // report ID 0x00B. Only then can the alignment prompt appear further down. The
                // alignNeeded value used there comes from this same read.
                bool mergeOccurred = false;
                LX900 myLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
                if (myLX.Refresh(0x1 + 0x4, 20))
                {
                    // Builds a readable list of tank problems in the order cyan, magenta, yellow,
                    // black. An ID of 0x00B is the only one accepted. An ID of 0x0002 adds the
                    // colour's Missing text, 0x0005 adds its Wrong text, and any other value adds
                    // its Invalid text followed by the number. For example, a cyan ID of 7 with
                    // the other tanks accepted gives "<CyanInvalid> (7) ".
                    String invalidTank = "";
                    if (myLX.cyanID != 0x00B)
                    {
                        //invalid tank
                        if (myLX.cyanID == 0x0002)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("CyanMissing");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("CyanMissing");
                        }
                        else if (myLX.cyanID == 0x0005)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("CyanWrong");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("CyanWrong");
                        }
                        else
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("CyanInvalid") + " (" + (myLX.cyanID).ToString() + ") ";
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("CyanInvalid") + " (" + (myLX.cyanID).ToString() + ") ";
                        }
                    }

                    // Classifies the magenta tank the same way as cyan.
                    if (myLX.magentaID != 0x00B)
                    {
                        //invalid tank
                        if (myLX.magentaID == 0x0002)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("MagentaMissing");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("MagentaMissing");
                        }
                        else if (myLX.magentaID == 0x0005)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("MagentaWrong");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("MagentaWrong");
                        }
                        else
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("MagentaInvalid") + " (" + (myLX.magentaID).ToString() + ") ";
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("MagentaInvalid") + " (" + (myLX.magentaID).ToString() + ") ";
                        }
                    }

                    // Classifies the yellow tank the same way as cyan.
                    if (myLX.yellowID != 0x00B)
                    {
                        //invalid tank  
                        if (myLX.yellowID == 0x0002)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("YellowMissing");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("YellowMissing");
                        }
                        else if (myLX.yellowID == 0x0005)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("YellowWrong");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("YellowWrong");
                        }
                        else
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("YellowInvalid") + " (" + (myLX.yellowID).ToString() + ") ";
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("YellowInvalid") + " (" + (myLX.yellowID).ToString() + ") ";
                        }
                    }
                  

                    // Classifies the black tank the same way as cyan.
                    if (myLX.blackID != 0x00B)
                    {
                        //invalid tank
                        if (myLX.blackID == 0x0002)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("BlackMissing");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("BlackMissing");
                        }
                        else if (myLX.blackID == 0x0005)
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("BlackWrong");
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("BlackWrong");
                        }
                        else
                        {
                            if (invalidTank.Length == 0)
                                invalidTank = invalidTank + myStringHandler.GetString("BlackInvalid") + " (" + (myLX.blackID).ToString() + ") ";
                            else
                                invalidTank = invalidTank + ", " + myStringHandler.GetString("BlackInvalid") + " (" + (myLX.blackID).ToString() + ") ";
                        }
                    }
                       // The success picture is set whenever the status read succeeds. The text in
                       // labelXDesc is what tells a clean install apart from a list of tank
                       // problems.
                       panelExImage.Style.BackgroundImage = PictSuccess;
                   
                    // An empty list means all four tanks matched 0x00B, so the install counts as
                    // merged.
                    if (string.IsNullOrEmpty(invalidTank))
                    {
                        labelXDesc.Text = myStringHandler.GetString("CartsInstalledSuccessfully");
                        mergeOccurred = true;
                    }
                    else
                    {
                        labelXDesc.Text = myStringHandler.GetString("CartsInstalledError") + "<br/>" + invalidTank;

                    }

                }
                else
                {
                    // The status could not be read, so neither success nor tank problems can be
                    // shown. The Change3 picture stays in place because this branch sets no new
                    // picture.
                    labelXDesc.Text = myStringHandler.GetString("CartsInstalledUnknown");
                }
            
                buttonXFWD.Visible = false;

                // After a merged install in direct mode, this asks whether to align when the
                // printer reports alignNeeded. OK from the dialog starts the alignment flow
                // exactly as a click on the Align button would.
                if (mergeOccurred && MsgModeDirect && myLX.alignNeeded)
                {
                    FormMessage newMsg = new FormMessage(myStringHandler.GetString("AlignmentRequired"),
                        myStringHandler.GetString("AlignmentRequiredMsg"), false, true,
                        myStringHandler.GetString("Yes"), myStringHandler.GetString("No"));
                    newMsg.StartPosition = FormStartPosition.CenterParent;
                    DialogResult DialogRes = newMsg.ShowDialog(this);
                    if (DialogRes == DialogResult.OK)
                        buttonXAlign.PerformClick();
                }
               

            }
           

        }


        /// <summary>
        /// Runs on a worker thread, so it does not touch controls. It talks to the printer through
        /// its own LX900. Progress 25 means the printer is back from reset and the user should load
        /// paper; progress 50 means paper is detected and alignment is running. The steps run in
        /// this order: save modes, force continuous sensing and no present, reset, wait for idle,
        /// wait for paper, print the pattern, wait for the queue and for idle, finish, restore the
        /// modes.
        /// </summary>
        private void backgroundWorkerVerifyAlignment_DoWork(object sender, DoWorkEventArgs e)
        {
            LX900 tmpLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
            SensorMode tmpSensorMode = SensorMode.unknown;
            PresentMode tmpPresentMode = PresentMode.NoPresent;
            // These are the saved modes; they keep these starting values if the first status read
            // fails.
            byte tmpPresent = 0xFF;
            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: ****** Set Sensor to Continuous");
            trace.Flush();

            bool result = true;
            int setSensorModeRetryCount;
          

            // This first read must succeed before anything is changed, because the saved sensor
            // mode comes from it.
            if (tmpLX.Refresh(0x2, 50))
            {
                tmpSensorMode = tmpLX.TOFSensorMode;
                tmpPresent = tmpLX.presentMode;
           
                //Set mode to continuous
                trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Setting Sensor Mode from " + tmpSensorMode.ToString() + " to continuous");
                // The counter is post-incremented, so the test fails for the values 0 to 15 and
                // passes at 16. That gives 17 reads with 16 one-second sleeps between them, about
                // 16 seconds, before the step gives up.
                setSensorModeRetryCount = 0;
                if (tmpLX.SetSensorMode(SensorMode.continuous))
                {
                    while (true)
                    {
                        tmpLX.Refresh(0x2, 50);
                        if (tmpLX.TOFSensorMode == SensorMode.continuous)
                        {
                            result = true;
                            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Sensor Mode set to continuous");
                            break;
                        }
                        if (setSensorModeRetryCount++ > 15)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Error exceeded retries after setting sensor");
                            result = false;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Error calling SetSensorMode");
                    result = false;
                   }

                // The present mode is saved after the sensor change, from the last Refresh in the
                // loop above. Its enum form is saved as well, for the SetPresent call at the end.
                tmpPresent = tmpLX.presentMode;
                tmpPresentMode = tmpLX.presentModeEnum;

                //Set mode to do not present
                setSensorModeRetryCount = 0;
                trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Setting Present Mode from " + tmpPresent.ToString() + " to do not present");
                if (tmpLX.SetPresent(PresentMode.NoPresent))
                {
                    while (true)
                    {
                        tmpLX.Refresh(0x2, 50);
                        // The raw byte is compared here, not the enum; the step succeeds when the
                        // byte reads 0x00.
                        if (tmpLX.presentMode == 0x00)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Present Mode set to Do not present");
                            break;
                        }
                        if (setSensorModeRetryCount++ > 15)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Error exceeded retries after setting Present");
                            result = false;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Error calling SetPresent");
                    result = false;
                    
                }

            }
            else
            {
                trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Error getting status");
                result = false;
            }

           

            // Any failure above ends the worker with result 0 before the reset and skips the
            // restore steps at the end. The completion handler moves to Align4 in either case.
            if (!result)
            {
                e.Result = 0;
                return;
            }

            // After ResetPrinter the printer is left alone for 30 seconds. The loop that follows
            // has no limit and runs until systemStatus reads 'I', which the traces call idle.
            System.Threading.Thread.Sleep(100);
            tmpLX.ResetPrinter();
            System.Threading.Thread.Sleep(30000);
            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.systemStatus == 'I')
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Back from reset");
                        trace.Flush();
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }

            // The UI thread handles this value and asks the user to load paper.
            backgroundWorkerVerifyAlignment.ReportProgress(25);

            // Waits with no limit for paperIn, then reports 50 and gives the printer five more
            // seconds before the pattern is sent.
            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.paperIn)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Paper Loaded Notify User");
                        trace.Flush();
                        backgroundWorkerVerifyAlignment.ReportProgress(50);
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.Sleep(5000);
            // The return value is ignored: a failed print is traced and the steps below, which
            // restore the modes, still run.
            SendAlignmentPrint();
            // Without this delay, the queue check below could run before the job is listed and
            // pass at once.
            System.Threading.Thread.Sleep(20000);//wait a little before checking

            // Runs a WMI query each second until no spooled job remains whose queue name matches
            // the configured printer. There is no time limit.
            while (true)
            {
                StringCollection myJobs = CtrlInk.GetPrintJobsCollection(ValroVo.Properties.Settings.Default.PrinterName);

                if (myJobs.Count == 0)
                    break;
                System.Threading.Thread.Sleep(1000);
            }
            // An empty queue does not mean printing has finished, so the printer must also report
            // 'I' before the finish steps.
            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.systemStatus == 'I')
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Finished Aligning");
                        trace.Flush();
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }

            // SendDonePrinting is sent only when a short status read succeeds.
            if (tmpLX.Refresh(2, 10))
            {
                tmpLX.SendDonePrinting();
            }

            // Two feed presses, five and two seconds apart, follow before the saved modes are
            // restored.
            System.Threading.Thread.Sleep(5000);
            tmpLX.FeedButtonPress();
            System.Threading.Thread.Sleep(2000);
            tmpLX.FeedButtonPress();

            //Wait to set sensor back
            setSensorModeRetryCount = 0;
            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Setting Sensor mode back to " + tmpSensorMode.ToString());
            // The sensor mode is restored only if it was read at the start. SetSensorMode's return
            // value is ignored, and the same 17-read loop confirms the change.
            if (tmpSensorMode != SensorMode.unknown)
            {
                tmpLX.SetSensorMode(tmpSensorMode);
               
                while (true)
                {
                    tmpLX.Refresh(0x2, 50);
                    if (tmpLX.TOFSensorMode == tmpSensorMode)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Sensor Mode set to " + tmpSensorMode.ToString());
                        result = true;
                        break;
                    }
                    if (setSensorModeRetryCount++ > 15)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Failed to set Sensor Mode back (retries)");
                        result = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            System.Threading.Thread.Sleep(2000);

            trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Setting Present mode back to " + tmpPresent.ToString());
            setSensorModeRetryCount = 0;
            // Restores the saved present mode unless tmpPresent is 99. It confirms the change by
            // comparing the byte read back with the saved byte. e.Result stays unset on this path,
            // and the completion handler does not read it.
            if (tmpPresent != 99)
            {
                tmpLX.SetPresent(tmpPresentMode);
               
                while (true)
                {
                    tmpLX.Refresh(0x2, 50);
                    if (tmpLX.presentMode == tmpPresent)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Present Mode set to " + tmpPresent.ToString());
                        result = true;
                        break;
                    }
                    if (setSensorModeRetryCount++ > 15)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "ALIGN: Failed to set Present Mode back (retries)");
                        result = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }


        /// <summary>
        /// Returns the document names of all spooled jobs on this machine whose queue matches
        /// printerName, ignoring case. In Win32_PrintJob the Name holds the printer name, a comma
        /// and the job number, so the part before the first comma is the queue: "Label Printer, 12"
        /// gives "Label Printer". The method is static and never touches the UI, so the workers
        /// call it from their threads. Each call runs a full WMI query over every printer's jobs.
        /// </summary>
        public static StringCollection GetPrintJobsCollection(string printerName)
        {
            // Query Selects all PrintJobs...
            StringCollection sc = new StringCollection();
            string queryStr = "SELECT * FROM Win32_PrintJob";
            ManagementObjectSearcher query = new ManagementObjectSearcher(queryStr);
            ManagementObjectCollection queryCollection = query.Get();

            foreach (ManagementObject mo in queryCollection)
            {
                // Split the string on the ',' and return the first value,
                string printjobname = mo.Properties["Name"].Value.ToString();
                string QueueName = printjobname.Split(Convert.ToChar(","))[0];
                string printJobDocument = mo.Properties["Document"].Value.ToString();
                if (string.Compare(QueueName, printerName, true) == 0)
                {
                    sc.Add(printJobDocument);
                }
            }
            return sc;
        }

         
        /// <summary>
        /// Lets other parts of the program change the page. Align, Change and Clean go through
        /// PerformClick, so the click handlers' mode checks, title changes and commands run exactly
        /// as they do for a user click. Any other value resets to the starter screen directly.
        /// </summary>
        public void SetMode(InkMode mode)
        {
            if (mode == InkMode.Align)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Align via cmd");
                trace.Flush();
                buttonXAlign.PerformClick();
            }
            else if (mode == InkMode.Change)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Change via cmd");
                trace.Flush();
                buttonXChange.PerformClick();
            }
            else if (mode == InkMode.Clean)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Clean via cmd");
                trace.Flush();
                buttonXClean.PerformClick();
            }
            else
            {
                currentState = State.Normal;
                UpdateUI();
            }
        }

        /// <summary>
        /// Runs on the UI thread. Value 25 shows the align picture and asks for paper, and value 50
        /// shows the aligning picture. Other values are ignored.
        /// </summary>
        private void backgroundWorkerVerifyAlignment_ProgressChanged(object sender,
                                           ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 25)
            {
                panelExImage.Style.BackgroundImage = PictAlign1;
                labelXDesc.Text = myStringHandler.GetString("AlignCleanLoadPaperNoArrow");
                progressBarX1.Text = myStringHandler.GetString("AlignCleanLoadPaperProgress");
            }
            else if (e.ProgressPercentage == 50)
            {
                panelExImage.Style.BackgroundImage = PictWhileAligning;
                labelXDesc.Text = myStringHandler.GetString("AligningPrinthead");
                progressBarX1.Text = myStringHandler.GetString("AligningPrinthead");              
            }
        }

        /// <summary>
        /// Moves to Align4 whatever the worker's result and even if it threw. Align4 reads the
        /// printer again to decide pass or fail.
        /// </summary>
        private void backgroundWorkerVerifyAlignment_RunWorkerCompleted(object sender,
                                            RunWorkerCompletedEventArgs e)
        {
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERALIGN: Verify Align Thread Finished Move to Align3");
            trace.Flush();
            progressBarX1.Visible = false;
            buttonXFWD.Visible = false;
            currentState = State.Align4;
            UpdateUI();
        }

       
        /// <summary>
        /// One forward button serves every flow, and what it does depends on currentState. In any
        /// state not tested here it does nothing.
        /// </summary>
        private void buttonXFWD_Click(object sender, EventArgs e)
        {
            if (currentState == State.Align1)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Moving from align1 to align2");
                trace.Flush();
                currentState = State.Align2;
                UpdateUI();
            }
            else if (currentState == State.Align2)
            {
                // The stock must be out before the printer is reset. Direct mode asks the printer
                // through the shared myLX. If that read fails, the check passes and the flow goes
                // on.
                if (MsgModeDirect)
                {
                    if (myLX.Refresh(2, 200))
                    {
                        if (myLX.paperIn)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Paper loaded in Align1 Must Remove tell user");
                            trace.Flush();
                            FormMessage newMsg = new FormMessage(myStringHandler.GetString("Notice"), myStringHandler.GetString("NoticeRemoveStock"), 
                                                       false, false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
                            newMsg.StartPosition = FormStartPosition.CenterParent;
                            newMsg.ShowDialog(this);
                            // Returns without changing state, so the user stays on Align2 and can
                            // press forward again after removing the stock.
                            return;
                        }
                    }

                }
                else //through driver
                {
                    // Driver mode relies on the parent form's stockInSensor flag instead of asking
                    // the printer.
                    Form1 MyParent = (Form1)Parent.Parent.Parent;

                    if (MyParent.stockInSensor)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: stockInSensor = true Must Remove tell user");
                        trace.Flush();
                        FormMessage newMsg = new FormMessage(myStringHandler.GetString("Notice"), myStringHandler.GetString("NoticeRemoveStock"), false, false,
                            myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
                        newMsg.StartPosition = FormStartPosition.CenterParent;
                        newMsg.ShowDialog(this);
                        return;
                    }
                }
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Paper NOT loaded in Align1 Continue");
                trace.Flush();
                currentState = State.Align3;
                UpdateUI();
            }
            else if (currentState == State.Clean1)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Moving from clean1 to clean2");
                trace.Flush();
                currentState = State.Clean2;
                UpdateUI();
            }
            else if (currentState == State.Clean2)
            {
                // Runs the same stock check before the test-print worker starts in Clean3.
                if (MsgModeDirect)
                {
                    if (myLX.Refresh(2, 200))
                    {
                        if (myLX.paperIn)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Paper loaded in Clean1 Must Remove tell user");
                            trace.Flush();
                            FormMessage newMsg = new FormMessage(myStringHandler.GetString("Notice"), myStringHandler.GetString("NoticeRemoveStock"), false,
                                false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
                            newMsg.StartPosition = FormStartPosition.CenterParent;
                            newMsg.ShowDialog(this);
                            return;
                        }
                    }

                }
                else //through driver
                {
                    Form1 MyParent = (Form1)Parent.Parent.Parent;

                    if (MyParent.stockInSensor)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: stockInSensor = true Must Remove tell user");
                        trace.Flush();
                        FormMessage newMsg = new FormMessage(myStringHandler.GetString("Notice"), myStringHandler.GetString("NoticeRemoveStock"), false, false,
                            myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
                        newMsg.StartPosition = FormStartPosition.CenterParent;
                        newMsg.ShowDialog(this);
                        return;
                    }
                }
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Paper NOT loaded in Clean1 Continue");
                trace.Flush();
                currentState = State.Clean3;
                UpdateUI();
            }
            else if (currentState == State.Change1)
            {
                // Change1 to Change2 and Change2 to Change3 are plain page turns.
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Change2 Move to Change 3");
                trace.Flush();
                currentState = State.Change2;
                UpdateUI();
            }
            else if (currentState == State.Change2)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Change3 Move to Change 4");
                trace.Flush();
                currentState = State.Change3;
                UpdateUI();
            }
            else if (currentState == State.Change3)
            {
                // Leaving Change3 ends change mode first and then waits in the background. The
                // page text is set here directly instead of through UpdateUI, and currentState
                // stays Change3 until the worker completes. A wait still running from an earlier
                // change goes on and completes this one.
                buttonXFWD.Visible = false;
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_FWD: Change4 Start Wait for idle thread");
                trace.Flush();
                SendChangeCommand(false);
                progressBarX1.Text = myStringHandler.GetString("PurgeProgress");
                if (!backgroundWorkerWaitForIdle.IsBusy)
                    backgroundWorkerWaitForIdle.RunWorkerAsync(); 
                buttonXFWD.Visible = false;
                progressBarX1.Visible = true;
                labelXDesc.Text = myStringHandler.GetString("ChangingMsg");
             }
           
        }
        /// <summary>
        /// Runs the test-print sequence on a worker thread. It can purge first, then follows the
        /// same mode-save, reset, paper, print, queue and idle steps as the alignment worker, using
        /// the clean file, and finally restores the modes. e.Result is 0 if the mode setup fails.
        /// Otherwise it is 1 or 0, depending only on whether SendCleanPrint succeeded.
        /// </summary>
        private void backgroundWorkerCleanVerify_DoWork(object sender, DoWorkEventArgs e)
        {
            LX900 tmpLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
            int nDonePurgingCounter = 0;
            bool printResult = true;
            bool result = true;
            byte tmpPresent = 0xFF;
            SensorMode tmpSensorMode = SensorMode.unknown;
            PresentMode tmpPresentMode = PresentMode.NoPresent;
            int setSensorModeRetryCount;
           
            // The purge starts through the local LX900, but its end is watched through the shared
            // myLX field. The loop has no time limit. It ends after six reads in a row show no
            // purging, about five seconds after purging stops. A purging read resets the count,
            // and a failed read leaves it unchanged.
            if(fSendPurgeOnClean)
            {
                  trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: ****** Purge Printer");
                  trace.Flush();
                  tmpLX.PurgePrinter();
                  while (true)
                  {
                      if (myLX.Refresh(2, 200))
                      {
                          if (!myLX.purging)
                          {
                              nDonePurgingCounter++;
                              if (nDonePurgingCounter > 5)
                              {
                                  trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Finished Purging");
                                  trace.Flush();
                                  break;
                              }
                              else
                              {
                                  trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: nDonePurgingCounter " + nDonePurgingCounter.ToString());
                                  trace.Flush();
                              }
                          }
                          else
                          {
                              if (nDonePurgingCounter > 0)
                              {
                                  trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Reset nDonePurgingCounter was " + nDonePurgingCounter.ToString());
                                  trace.Flush();
                                  nDonePurgingCounter = 0;
                              }
                          }
                      }
                      System.Threading.Thread.Sleep(1000);
                  }
            }
            else
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: ****** Not purging do to user request");
                trace.Flush();
            }
          
            // Mode setup is the same as in the alignment worker, with the same 17-read limit on
            // each confirmation.
            if (tmpLX.Refresh(2, 50))
            {
                tmpSensorMode = tmpLX.TOFSensorMode;
                tmpPresent = tmpLX.presentMode;

                //Set mode to continuous
                trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Setting Sensor Mode from " + tmpSensorMode.ToString() + " to continuous");
                setSensorModeRetryCount = 0;
                if (tmpLX.SetSensorMode(SensorMode.continuous))
                {
                    while (true)
                    {
                        tmpLX.Refresh(0x2, 50);
                        if (tmpLX.TOFSensorMode == SensorMode.continuous)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Sensor Mode set to continuous");
                            result = true;
                            break;
                        }
                        if (setSensorModeRetryCount++ > 15)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Error exceeded retries after setting sensor");
                            result = false;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Error calling SetSensorMode");
                    result = false;
                }

                tmpPresent = tmpLX.presentMode;
                tmpPresentMode = tmpLX.presentModeEnum;

                //Set mode to do not present
                setSensorModeRetryCount = 0;
                trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Setting Present Mode from " + tmpPresent.ToString() + " to do not present");
                if (tmpLX.SetPresent(PresentMode.NoPresent))
                {
                    while (true)
                    {
                        tmpLX.Refresh(0x2, 50);
                        if (tmpLX.presentMode == 0x00)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Present Mode set to Do not present");
                            break;
                        }
                        if (setSensorModeRetryCount++ > 15)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Error exceeded retries after setting Present");
                            result = false;
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                else
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Error calling SetPresent");
                    result = false;
                }

            }
            else
            {
                trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Error getting status");
                result = false;
            }

            // A setup failure returns 0 before the reset. The completion handler then shows the
            // failure text, and nothing is restored.
            if (!result)
            {
                e.Result = 0;
                return;
            }
            
            // Resets the printer and waits with no limit for 'I', then reports 25 so that the UI
            // asks for paper.
            System.Threading.Thread.Sleep(100);
            tmpLX.ResetPrinter();
            System.Threading.Thread.Sleep(30000);
            
            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.systemStatus == 'I')
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Back from reset");
                        trace.Flush();
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }

            backgroundWorkerCleanVerify.ReportProgress(25);

            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.paperIn)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Paper Loaded Notify User");
                        trace.Flush();
                        backgroundWorkerCleanVerify.ReportProgress(50);
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }
            System.Threading.Thread.Sleep(5000);
            // printResult decides the worker's final result. The steps after it run either way.
            printResult = this.SendCleanPrint();
            System.Threading.Thread.Sleep(20000);//wait a little before checking
            // Waits with no limit until the configured printer has no spooled job left.
            while (true)
            {

                StringCollection myJobs = CtrlInk.GetPrintJobsCollection(ValroVo.Properties.Settings.Default.PrinterName);

                if (myJobs.Count == 0)
                    break;
                System.Threading.Thread.Sleep(1000);
            }
            // An empty queue is not enough; the printer must also report 'I'.
            while (true)
            {
                if (tmpLX.Refresh(2, 200))
                {
                    if (tmpLX.systemStatus == 'I')
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Finished Cleaning");
                        trace.Flush();
                        break;
                    }
                }
                System.Threading.Thread.Sleep(1000);
            }

            // SendDonePrinting is sent only when a short status read succeeds.
            if (tmpLX.Refresh(2, 10))
            {
                tmpLX.SendDonePrinting();
            }

            System.Threading.Thread.Sleep(2000);

            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Setting Sensor mode back to " + tmpSensorMode.ToString());
            setSensorModeRetryCount = 0;
            // The sensor mode is restored only if it was read at the start, and the same 17-read
            // loop confirms it.
            if (tmpSensorMode != SensorMode.unknown)
            {
                tmpLX.SetSensorMode(tmpSensorMode);
                
                while (true)
                {
                    tmpLX.Refresh(0x2, 50);
                    if (tmpLX.TOFSensorMode == tmpSensorMode)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Sensor Mode set to " + tmpSensorMode.ToString());
                        result = true;
                        break;
                    }
                    if (setSensorModeRetryCount++ > 15)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Failed to set Sensor Mode back (retries)");
                        result = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            System.Threading.Thread.Sleep(2000);

            trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Setting Present mode back to " + tmpPresent.ToString());
            setSensorModeRetryCount = 0;
            // Restores the present mode unless tmpPresent is 99, and confirms it by comparing the
            // byte read back with the saved one.
            if (tmpPresent != 99)
            {
                tmpLX.SetPresent(tmpPresentMode);
               
                while (true)
                {
                    tmpLX.Refresh(0x2, 50);
                    if (tmpLX.presentMode == tmpPresent)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Present Mode set to " + tmpPresent.ToString());
                        result = true;
                        break;
                    }
                    if (setSensorModeRetryCount++ > 15)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Failed to set Present Mode back (retries)");
                        result = false;
                        break;
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            
            // Restore outcomes go only to the trace. The result reflects the print step alone.
            if (printResult)
                e.Result = 1;
            else
                e.Result = 0;
        }

        /// <summary>
        /// Value 25 also makes the progress bar visible, because Clean3 hides it when no purge was
        /// chosen. The align picture is reused for the paper prompt.
        /// </summary>
        private void backgroundWorkerCleanVerify_ProgressChanged(object sender,
                                 ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 25)
            {
                progressBarX1.Visible = true;
                panelExImage.Style.BackgroundImage = PictAlign1;
                labelXDesc.Text = myStringHandler.GetString("AlignCleanLoadPaperNoArrow");
                progressBarX1.Text = myStringHandler.GetString("AlignCleanLoadPaperProgress");
                
            }
            else if (e.ProgressPercentage == 50)
            {
                panelExImage.Style.BackgroundImage = PictWhileCleaning;
                labelXDesc.Text = myStringHandler.GetString("CleaningPrinthead");
                progressBarX1.Text = myStringHandler.GetString("CleaningPrinthead");
            }
        }

        /// <summary>
        /// Asks only the wait-for-idle worker to stop. It notices at its next one-second poll, or
        /// after its first 15-second sleep. The other workers never read CancellationPending and
        /// run to the end. After a cancel, RunWorkerCompleted still fires and moves to Change4.
        /// </summary>
        public void CloseBackgroundProcess()
       {
           if (backgroundWorkerWaitForIdle.IsBusy)
           {
               trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Closing wait for idle");
               trace.Flush();
               backgroundWorkerWaitForIdle.CancelAsync();
           }
       }

        /// <summary>
        /// Shows the test-print outcome by comparing e.Result as text with "1"; a worker that ended
        /// in an exception shows the failure text. currentState stays
        /// Clean3, and the next top-button click starts a new flow.
        /// </summary>
        private void backgroundWorkerCleanVerify_RunWorkerCompleted(object sender,
                                            RunWorkerCompletedEventArgs e)
        {
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERCLEAN: Thread Complete Move to Clean3");
            trace.Flush();

            

            progressBarX1.Visible = false;
            buttonXFWD.Visible = false;
            if (e.Error == null && e.Result.ToString() == "1")
            {
                panelExImage.Style.BackgroundImage = PictSuccess;
                labelXDesc.Text = myStringHandler.GetString("CleanSuccess");
                buttonXFWD.Visible = false;

            }
            else
            {
                panelExImage.Style.BackgroundImage = PictFail;
                labelXDesc.Text = myStringHandler.GetString("CleanFailed");
                buttonXFWD.Visible = false;
            }

        }


        /// <summary>
        /// Waits after the end-change command until the printer has settled. It sleeps 15 seconds
        /// first, then polls once a second with no time limit until it succeeds or is cancelled.
        /// </summary>
        private void backgroundWorkerWaitForIdle_DoWork(object sender, DoWorkEventArgs e)
        {
            int nIdleCounter = 0;
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Wait 12s and then start checking");
            trace.Flush();
            System.Threading.Thread.Sleep(15000);
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: start checking");
            trace.Flush();

            LX900 myLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
            // Direct mode needs five idle reads in a row. From then on, each further idle read
            // also needs all four spit counts to be non-zero before it returns 1. A non-idle read
            // resets the count, and a failed Refresh changes nothing. For example, idle, idle,
            // busy and then five idles returns on the eighth read at the earliest.
            if (MsgModeDirect)
            {
                while (true)
                {
                    if (backgroundWorkerWaitForIdle.CancellationPending)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Cancelled 1");
                        trace.Flush();
                        return;
                    }
                    if (myLX.Refresh(2, 200))
                    {
                        if (myLX.systemStatus == 'I')
                        {
                            nIdleCounter++;
                            //Check for idle few times
                            if (nIdleCounter >= 5)
                            {
                                if (myLX.cyanSpits != 0 && myLX.magentaSpits != 0 && myLX.yellowSpits != 0 && myLX.blackSpits != 0)
                                {
                                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: System Idle and spits non zero (merge occurred)");
                                    trace.Flush();

                                    e.Result = 1;
                                    return;
                                }
                                else
                                {
                                    trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: System Idle but spits are still 0 retry");
                                    trace.Flush();
                                }
                            }
                            else
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Idle Counter " + nIdleCounter.ToString());
                                trace.Flush();
                            }
                        }
                        else
                        {
                            if (nIdleCounter != 0)
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Resetting Idle Counter was " + nIdleCounter.ToString());
                                trace.Flush();
                            }
                            nIdleCounter = 0;
                        }
                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
            else //through driver
            {
               
                // Driver mode watches state kept by the parent form. Setting currentRobotState to
                // 'B' here means an 'I' left over from before the change is not counted. Seven 'I'
                // reads in a row return 1. A change in MyParent.error from the snapshot taken here
                // also ends the wait with 1.
                nIdleCounter = 0;
                Form1 MyParent = (Form1)Parent.Parent.Parent;
                Errors currentError = MyParent.error;
                MyParent.currentRobotState = 'B';

                while (true)
                {
                    if (backgroundWorkerWaitForIdle.CancellationPending)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Cancelled 1");
                        trace.Flush();
                        return;
                    }
                    if(MyParent.currentRobotState == 'I')
                    {
                        nIdleCounter++;
                        //Check for idle few times
                        if (nIdleCounter >= 7)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: System Idle from Driver");
                            trace.Flush();
                            e.Result = 1;
                            return;
                        }
                        else
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Idle Counter " + nIdleCounter.ToString());
                            trace.Flush();
                        }
                    }
                    else
                    {
                        if (nIdleCounter != 0)
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Reset Idle Counter was " + nIdleCounter.ToString());
                            trace.Flush();
                        }
                       nIdleCounter = 0;   
                    }
                    if (MyParent.error != currentError)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: System error change break out of loop");
                        trace.Flush();
                        e.Result = 1;
                        return;

                    }
                    System.Threading.Thread.Sleep(1000);
                }
            }
       
        }

        /// <summary>
        /// Moves to Change4 in every case, including a cancel. UpdateUI then reads the tank IDs.
        /// </summary>
        private void backgroundWorkerWaitForIdle_RunWorkerCompleted(object sender,
                                            RunWorkerCompletedEventArgs e)
        {
            trace.TraceEvent(TraceEventType.Information, 1, "CARTS_VERIDLE: Complete Move to Change4");
            trace.Flush();
            progressBarX1.Visible = false;
            buttonXFWD.Visible = false;
            currentState = State.Change4;
            UpdateUI();

        }

        /// <summary>
        /// Imports the Win32 GetPrinterDriverDirectory from winspool.drv; both print senders call
        /// it with a null server and environment and Level 1. No CharSet is given, so the default
        /// ANSI marshalling applies to the StringBuilder buffers.
        /// </summary>
        [DllImport("winspool.drv")]
        static extern bool GetPrinterDriverDirectory(StringBuilder pName, StringBuilder pEnv, int Level, [Out] StringBuilder outPath, int bufferSize, ref int Bytes);

        /// <summary>
        /// Copies the tick into the field that the worker threads read, so they never touch the
        /// checkbox.
        /// </summary>
        private void checkBoxXSendPurge_CheckedChanged(object sender, EventArgs e)
        {
            fSendPurgeOnClean = checkBoxXSendPurge.Checked;
        }

        /// <summary>
        /// Refuses in driver mode. In direct mode it reads ink usage and refuses when any colour's
        /// spit count exceeds its configured limit: cyan, magenta and yellow against CMYCleanLimit,
        /// and black against KCleanLimit. For example, with CMYCleanLimit at 5000, a cyan count of
        /// 5001 blocks the print while exactly 5000 passes. Otherwise it opens the Clean1 page. The
        /// main title is a fixed English string, not a localised one.
        /// </summary>
        private void buttonX1TestPrint_Click(object sender, EventArgs e)
        {
            buttonXAlign.Checked = false;
            buttonXClean.Checked = false;
            buttonXChange.Checked = false;
            if (!MsgModeDirect)
            {
                FormMessage newMsg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorCleanDuringPrintJob"), false, false, 
                    myStringHandler.GetString("Ok"), "");
                newMsg.StartPosition = FormStartPosition.CenterParent;
                newMsg.ShowDialog(this);
            }
            else
            {
                LX900 tmpLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
                tmpLX.Refresh(1, 20);

                long CMYCleanLimit = ValroVo.Properties.Settings.Default.CMYCleanLimit;
                long KCleanLimit = ValroVo.Properties.Settings.Default.KCleanLimit;

                if (tmpLX.cyanSpits > CMYCleanLimit || tmpLX.magentaSpits > CMYCleanLimit ||
                    tmpLX.yellowSpits > CMYCleanLimit || tmpLX.blackSpits > KCleanLimit)
                {
                    FormMessage newMsg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorCleanWithLowInk"), 
                        false, false, myStringHandler.GetString("Ok"), "");
                    newMsg.StartPosition = FormStartPosition.CenterParent;
                    newMsg.ShowDialog(this);
                    return;
                }

                buttonXAlign.Checked = false;
                buttonXChange.Checked = false;
                trace.TraceEvent(TraceEventType.Information, 1, "CARTS: Sending State to Clean via btn");
                trace.Flush();
                Form1 MyParent = (Form1)Parent.Parent.Parent;
                MyParent.SetMainString("Test Print");
                currentState = State.Clean1;
                UpdateUI();
            }
        }

         /// <summary>
         /// Runs the purge-only clean for Clean5. It starts a purge through a local LX900 and
         /// watches the shared myLX until six reads in a row show no purging. There is no time
         /// limit or cancellation, and the result is always 1.
         /// </summary>
         private void backgroundWorkerCleanPrintHead_DoWork(object sender, DoWorkEventArgs e)
        {
            LX900 tmpLX = new LX900(ValroVo.Properties.Settings.Default.PrinterName, trace);
            int nDonePurgingCounter = 0;
           trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: ****** Purge Printer");
           trace.Flush();
           tmpLX.PurgePrinter();
           while (true)
           {
               if (myLX.Refresh(2, 200))
               {
                   if (!myLX.purging)
                   {
                       nDonePurgingCounter++;
                       if (nDonePurgingCounter > 5)
                       {
                           trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Finished Purging");
                           trace.Flush();
                           break;
                       }
                       else
                       {
                           trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: nDonePurgingCounter " + nDonePurgingCounter.ToString());
                           trace.Flush();
                       }
                   }
                   else
                   {
                       if (nDonePurgingCounter > 0)
                       {
                           trace.TraceEvent(TraceEventType.Information, 1, "CLEAN: Reset nDonePurgingCounter was " + nDonePurgingCounter.ToString());
                           trace.Flush();
                           nDonePurgingCounter = 0;
                       }
                   }
               }
               System.Threading.Thread.Sleep(1000);
           }
           e.Result = 1;
        }

        /// <summary>
        /// Never called, because this worker does not report progress.
        /// </summary>
        private void backgroundWorkerCleanPrintHead_ProgressChanged(object sender,
                                                    ProgressChangedEventArgs e)
        {
         
        }

        /// <summary>
        /// Shows the outcome of the purge-only clean. currentState stays Clean5, so the page
        /// remains until another top button is clicked.
        /// </summary>
        private void backgroundWorkerCleanPrintHead_RunWorkerCompleted(object sender,
                                                    RunWorkerCompletedEventArgs e)
        {

            trace.TraceEvent(TraceEventType.Information, 1, "Purge Complete");
            trace.Flush();

            

            progressBarX1.Visible = false;
            buttonXFWD.Visible = false;
            if (e.Error == null && e.Result.ToString() == "1")
            {
                panelExImage.Style.BackgroundImage = PictSuccess;
                labelXDesc.Text = myStringHandler.GetString("CleanSuccess");
                buttonXFWD.Visible = false;

            }
            else
            {
                panelExImage.Style.BackgroundImage = PictFail;
                labelXDesc.Text = myStringHandler.GetString("CleanFailed");
                buttonXFWD.Visible = false;
            }

        }

    }
}
