namespace ValroVo
{
    partial class FormAdvRFID
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonXSend = new DevComponents.DotNetBar.ButtonX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXClose = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.buttonXLastCal = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // textBoxX1
            this.textBoxX1.AutoCompleteCustomSource.AddRange(new string[] {
            "ATTRIBUTE",
            "BRIVER",
            "CAPABILITIES",
            "DIAGNOSTICS",
            "ERASE",
            "FACDFLT",
            "HELP",
            "HWCC",
            "HWID",
            "HWPROD",
            "HWREGION",
            "HWVER",
            "KILLTAG",
            "LOCK",
            "PING",
            "PLATDFLT",
            "PRINT",
            "PROTECT",
            "READ",
            "REPEAT",
            "RESET",
            "SET",
            "SWVER",
            "VERSION",
            "WRITE"});
            this.textBoxX1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxX1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Location = new System.Drawing.Point(12, 12);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(322, 20);
            this.textBoxX1.TabIndex = 0;
            this.textBoxX1.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideNonEmpty;
            this.textBoxX1.WatermarkText = "Type command and click Send";
            this.textBoxX1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxX1_KeyDown);
            this.textBoxX1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX1_KeyPress);
            // buttonXSend
            this.buttonXSend.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSend.CallBasePaintBackground = true;
            this.buttonXSend.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXSend.Location = new System.Drawing.Point(347, 9);
            this.buttonXSend.Name = "buttonXSend";
            this.buttonXSend.Size = new System.Drawing.Size(66, 23);
            this.buttonXSend.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXSend.TabIndex = 1;
            this.buttonXSend.Text = "Send";
            this.buttonXSend.Click += new System.EventHandler(this.buttonXSend_Click);
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Location = new System.Drawing.Point(12, 49);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(401, 185);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 2;
            // buttonXClose
            this.buttonXClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXClose.CallBasePaintBackground = true;
            this.buttonXClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXClose.Location = new System.Drawing.Point(347, 240);
            this.buttonXClose.Name = "buttonXClose";
            this.buttonXClose.Size = new System.Drawing.Size(66, 29);
            this.buttonXClose.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXClose.TabIndex = 3;
            this.buttonXClose.Text = "Close";
            this.buttonXClose.Click += new System.EventHandler(this.buttonXClose_Click);
            // buttonX2
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.CallBasePaintBackground = true;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(275, 240);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(66, 29);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX2.TabIndex = 5;
            this.buttonX2.Text = "Clear";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // backgroundWorker1
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // buttonX1
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.CallBasePaintBackground = true;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(12, 240);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(141, 29);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonX1.TabIndex = 6;
            this.buttonX1.Text = "Move to next tag";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // buttonXLastCal
            this.buttonXLastCal.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXLastCal.CallBasePaintBackground = true;
            this.buttonXLastCal.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.buttonXLastCal.Location = new System.Drawing.Point(159, 240);
            this.buttonXLastCal.Name = "buttonXLastCal";
            this.buttonXLastCal.Size = new System.Drawing.Size(110, 29);
            this.buttonXLastCal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.buttonXLastCal.TabIndex = 7;
            this.buttonXLastCal.Text = "Last Calibration";
            this.buttonXLastCal.Click += new System.EventHandler(this.buttonXLastCal_Click);
            // FormAdvRFID
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 277);
            this.Controls.Add(this.buttonXLastCal);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.buttonX2);
            this.Controls.Add(this.buttonXClose);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.buttonXSend);
            this.Controls.Add(this.textBoxX1);
            this.DoubleBuffered = true;
            this.Name = "FormAdvRFID";
            this.Text = "RFID Advanced";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAdvRFID_FormClosing);
            this.Load += new System.EventHandler(this.FormAdvRFID_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
        private DevComponents.DotNetBar.ButtonX buttonXSend;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXClose;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.ButtonX buttonXLastCal;
    }
}
