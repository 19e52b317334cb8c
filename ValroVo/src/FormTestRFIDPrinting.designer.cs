namespace ValroVo
{
    partial class FormTestRFIDPrinting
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
            this.labelXTitle = new DevComponents.DotNetBar.LabelX();
            this.panelExErrorPict = new DevComponents.DotNetBar.PanelEx();
            this.labelXImgToPrint = new DevComponents.DotNetBar.LabelX();
            this.labelXDataToEncode = new DevComponents.DotNetBar.LabelX();
            this.textBoxXDataToEncode = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelXCopies = new DevComponents.DotNetBar.LabelX();
            this.integerInput1 = new DevComponents.Editors.IntegerInput();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelXStockSize = new DevComponents.DotNetBar.LabelX();
            this.doubleInputWidth = new DevComponents.Editors.DoubleInput();
            this.doubleInputHeight = new DevComponents.Editors.DoubleInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelXWidth = new DevComponents.DotNetBar.LabelX();
            this.labelXHeight = new DevComponents.DotNetBar.LabelX();
            this.backgroundWorkerSendJob = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelXTitle
            // 
            this.labelXTitle.BackgroundStyle.Class = "";
            this.labelXTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.labelXTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXTitle.Location = new System.Drawing.Point(12, 12);
            this.labelXTitle.Name = "labelXTitle";
            this.labelXTitle.Size = new System.Drawing.Size(377, 41);
            this.labelXTitle.TabIndex = 0;
            this.labelXTitle.Text = "Test RFID Printing";
            // 
            // panelExErrorPict
            // 
            this.panelExErrorPict.AllowDrop = true;
            this.panelExErrorPict.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExErrorPict.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExErrorPict.Location = new System.Drawing.Point(149, 69);
            this.panelExErrorPict.Name = "panelExErrorPict";
            this.panelExErrorPict.Size = new System.Drawing.Size(362, 169);
            this.panelExErrorPict.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExErrorPict.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExErrorPict.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExErrorPict.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExErrorPict.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExErrorPict.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelExErrorPict.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExErrorPict.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExErrorPict.Style.BorderWidth = 0;
            this.panelExErrorPict.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExErrorPict.Style.GradientAngle = 90;
            this.panelExErrorPict.TabIndex = 73;
            this.panelExErrorPict.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelExErrorPict_DragDrop);
            this.panelExErrorPict.DragOver += new System.Windows.Forms.DragEventHandler(this.panelExErrorPict_DragOver);
            // 
            // labelXImgToPrint
            // 
            this.labelXImgToPrint.BackgroundStyle.Class = "";
            this.labelXImgToPrint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXImgToPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelXImgToPrint.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXImgToPrint.Location = new System.Drawing.Point(12, 69);
            this.labelXImgToPrint.Name = "labelXImgToPrint";
            this.labelXImgToPrint.Size = new System.Drawing.Size(119, 54);
            this.labelXImgToPrint.TabIndex = 74;
            this.labelXImgToPrint.Text = "Image to Print<br/>(Drag Image)";
            // 
            // labelXDataToEncode
            // 
            this.labelXDataToEncode.BackgroundStyle.Class = "";
            this.labelXDataToEncode.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXDataToEncode.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelXDataToEncode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXDataToEncode.Location = new System.Drawing.Point(13, 324);
            this.labelXDataToEncode.Name = "labelXDataToEncode";
            this.labelXDataToEncode.Size = new System.Drawing.Size(119, 18);
            this.labelXDataToEncode.TabIndex = 75;
            this.labelXDataToEncode.Text = "Data to Encode";
            // 
            // textBoxXDataToEncode
            // 
            this.textBoxXDataToEncode.Border.Class = "TextBoxBorder";
            this.textBoxXDataToEncode.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxXDataToEncode.Location = new System.Drawing.Point(138, 322);
            this.textBoxXDataToEncode.Name = "textBoxXDataToEncode";
            this.textBoxXDataToEncode.Size = new System.Drawing.Size(362, 20);
            this.textBoxXDataToEncode.TabIndex = 76;
            this.textBoxXDataToEncode.WatermarkText = "(12, 10, 8, 6, 4 or 2 characters)";
            // 
            // labelXCopies
            // 
            this.labelXCopies.BackgroundStyle.Class = "";
            this.labelXCopies.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCopies.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelXCopies.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXCopies.Location = new System.Drawing.Point(13, 360);
            this.labelXCopies.Name = "labelXCopies";
            this.labelXCopies.Size = new System.Drawing.Size(119, 19);
            this.labelXCopies.TabIndex = 77;
            this.labelXCopies.Text = "Copies";
            // 
            // integerInput1
            // 
            this.integerInput1.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInput1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInput1.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInput1.Location = new System.Drawing.Point(138, 360);
            this.integerInput1.Name = "integerInput1";
            this.integerInput1.ShowUpDown = true;
            this.integerInput1.Size = new System.Drawing.Size(80, 20);
            this.integerInput1.TabIndex = 78;
            this.integerInput1.ValueChanged += new System.EventHandler(this.integerInput1_ValueChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.CallBasePaintBackground = true;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.buttonX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.buttonX1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonX1.Location = new System.Drawing.Point(158, 394);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(147, 39);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX1.TabIndex = 79;
            this.buttonX1.Text = "Go";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // labelXStockSize
            // 
            this.labelXStockSize.BackgroundStyle.Class = "";
            this.labelXStockSize.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXStockSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelXStockSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXStockSize.Location = new System.Drawing.Point(12, 284);
            this.labelXStockSize.Name = "labelXStockSize";
            this.labelXStockSize.Size = new System.Drawing.Size(119, 18);
            this.labelXStockSize.TabIndex = 80;
            this.labelXStockSize.Text = "Stock Size";
            // 
            // doubleInputWidth
            // 
            this.doubleInputWidth.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputWidth.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputWidth.Increment = 1D;
            this.doubleInputWidth.Location = new System.Drawing.Point(138, 284);
            this.doubleInputWidth.Name = "doubleInputWidth";
            this.doubleInputWidth.ShowUpDown = true;
            this.doubleInputWidth.Size = new System.Drawing.Size(80, 20);
            this.doubleInputWidth.TabIndex = 81;
            // 
            // doubleInputHeight
            // 
            this.doubleInputHeight.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputHeight.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.doubleInputHeight.Increment = 1D;
            this.doubleInputHeight.Location = new System.Drawing.Point(347, 284);
            this.doubleInputHeight.Name = "doubleInputHeight";
            this.doubleInputHeight.ShowUpDown = true;
            this.doubleInputHeight.Size = new System.Drawing.Size(80, 20);
            this.doubleInputHeight.TabIndex = 82;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.Class = "";
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelX6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX6.Location = new System.Drawing.Point(224, 283);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(24, 18);
            this.labelX6.TabIndex = 83;
            this.labelX6.Text = "in";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.Class = "";
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.labelX7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX7.Location = new System.Drawing.Point(433, 284);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(24, 18);
            this.labelX7.TabIndex = 84;
            this.labelX7.Text = "in";
            // 
            // labelXWidth
            // 
            this.labelXWidth.BackgroundStyle.Class = "";
            this.labelXWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelXWidth.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXWidth.Location = new System.Drawing.Point(149, 257);
            this.labelXWidth.Name = "labelXWidth";
            this.labelXWidth.Size = new System.Drawing.Size(69, 18);
            this.labelXWidth.TabIndex = 85;
            this.labelXWidth.Text = "Width";
            // 
            // labelXHeight
            // 
            this.labelXHeight.BackgroundStyle.Class = "";
            this.labelXHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelXHeight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXHeight.Location = new System.Drawing.Point(347, 257);
            this.labelXHeight.Name = "labelXHeight";
            this.labelXHeight.Size = new System.Drawing.Size(80, 18);
            this.labelXHeight.TabIndex = 86;
            this.labelXHeight.Text = "Height";
            // 
            // backgroundWorkerSendJob
            // 
            this.backgroundWorkerSendJob.WorkerReportsProgress = true;
            this.backgroundWorkerSendJob.WorkerSupportsCancellation = true;
            this.backgroundWorkerSendJob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerSendJob_DoWork);
            this.backgroundWorkerSendJob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerSendJob_RunWorkerCompleted);
            // 
            // FormTestRFIDPrinting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(523, 445);
            this.Controls.Add(this.labelXHeight);
            this.Controls.Add(this.labelXWidth);
            this.Controls.Add(this.labelX7);
            this.Controls.Add(this.labelX6);
            this.Controls.Add(this.doubleInputHeight);
            this.Controls.Add(this.doubleInputWidth);
            this.Controls.Add(this.labelXStockSize);
            this.Controls.Add(this.buttonX1);
            this.Controls.Add(this.integerInput1);
            this.Controls.Add(this.labelXCopies);
            this.Controls.Add(this.textBoxXDataToEncode);
            this.Controls.Add(this.labelXDataToEncode);
            this.Controls.Add(this.panelExErrorPict);
            this.Controls.Add(this.labelXImgToPrint);
            this.Controls.Add(this.labelXTitle);
            this.DoubleBuffered = true;
            this.Name = "FormTestRFIDPrinting";
            this.Text = "RFID Tester";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTestRFIDPrinting_FormClosing);
            this.Load += new System.EventHandler(this.FormTestRFIDPrinting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInput1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputHeight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelXTitle;
        private DevComponents.DotNetBar.PanelEx panelExErrorPict;
        private DevComponents.DotNetBar.LabelX labelXImgToPrint;
        private DevComponents.DotNetBar.LabelX labelXDataToEncode;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxXDataToEncode;
        private DevComponents.DotNetBar.LabelX labelXCopies;
        private DevComponents.Editors.IntegerInput integerInput1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelXStockSize;
        private DevComponents.Editors.DoubleInput doubleInputWidth;
        private DevComponents.Editors.DoubleInput doubleInputHeight;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelXWidth;
        private DevComponents.DotNetBar.LabelX labelXHeight;
        private System.ComponentModel.BackgroundWorker backgroundWorkerSendJob;
    }
}
