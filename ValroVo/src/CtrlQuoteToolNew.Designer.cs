namespace ValroVo
{
    partial class CtrlQuoteToolNew
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlQuoteToolNew));
            this.panelExQuoteTool = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelXInkTitle = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelXInkCosts = new DevComponents.DotNetBar.LabelX();
            this.doubleInputBlackToner = new DevComponents.Editors.DoubleInput();
            this.doubleInputColorToner = new DevComponents.Editors.DoubleInput();
            this.labelXBlack = new DevComponents.DotNetBar.LabelX();
            this.labelXColor = new DevComponents.DotNetBar.LabelX();
            this.labelXTotalCost2 = new DevComponents.DotNetBar.LabelX();
            this.buttonXPrintQuote = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSaveReport = new DevComponents.DotNetBar.ButtonX();
            this.labelXInkDetails = new DevComponents.DotNetBar.LabelX();
            this.labelXTotalCost = new DevComponents.DotNetBar.LabelX();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panelExQuoteTool.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackToner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorToner)).BeginInit();
            this.SuspendLayout();
            // 
            // panelExQuoteTool
            // 
            this.panelExQuoteTool.AutoScroll = true;
            this.panelExQuoteTool.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExQuoteTool.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExQuoteTool.Controls.Add(this.labelXInkTitle);
            this.panelExQuoteTool.Controls.Add(this.panelEx1);
            this.panelExQuoteTool.Controls.Add(this.labelXTotalCost2);
            this.panelExQuoteTool.Controls.Add(this.buttonXPrintQuote);
            this.panelExQuoteTool.Controls.Add(this.buttonXSaveReport);
            this.panelExQuoteTool.Controls.Add(this.labelXInkDetails);
            this.panelExQuoteTool.Controls.Add(this.labelXTotalCost);
            this.panelExQuoteTool.Controls.Add(this.labelX1);
            this.panelExQuoteTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExQuoteTool.Location = new System.Drawing.Point(0, 0);
            this.panelExQuoteTool.Name = "panelExQuoteTool";
            this.panelExQuoteTool.Size = new System.Drawing.Size(737, 232);
            this.panelExQuoteTool.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExQuoteTool.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelExQuoteTool.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelExQuoteTool.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExQuoteTool.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExQuoteTool.Style.GradientAngle = 90;
            this.panelExQuoteTool.TabIndex = 9;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelX1.Location = new System.Drawing.Point(4, 211);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(423, 21);
            this.labelX1.TabIndex = 35;
            this.labelX1.Text = "NOTE:  Print at least two copies to receive an accurate quote.";
            this.labelX1.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX1.WordWrap = true;
            // 
            // labelXInkTitle
            // 
            this.labelXInkTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXInkTitle.Location = new System.Drawing.Point(9, 49);
            this.labelXInkTitle.Name = "labelXInkTitle";
            this.labelXInkTitle.Size = new System.Drawing.Size(491, 28);
            this.labelXInkTitle.TabIndex = 34;
            this.labelXInkTitle.Text = "File";
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.labelXInkCosts);
            this.panelEx1.Controls.Add(this.doubleInputBlackToner);
            this.panelEx1.Controls.Add(this.doubleInputColorToner);
            this.panelEx1.Controls.Add(this.labelXBlack);
            this.panelEx1.Controls.Add(this.labelXColor);
            this.panelEx1.Location = new System.Drawing.Point(517, 68);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(218, 90);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 33;
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX5.Location = new System.Drawing.Point(164, 54);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(47, 20);
            this.labelX5.TabIndex = 15;
            this.labelX5.Text = "/Cart";
            this.labelX5.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelX4.Location = new System.Drawing.Point(164, 23);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(47, 16);
            this.labelX4.TabIndex = 14;
            this.labelX4.Text = "/Cart";
            this.labelX4.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXInkCosts
            // 
            this.labelXInkCosts.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkCosts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkCosts.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXInkCosts.Location = new System.Drawing.Point(6, 3);
            this.labelXInkCosts.Name = "labelXInkCosts";
            this.labelXInkCosts.Size = new System.Drawing.Size(103, 17);
            this.labelXInkCosts.TabIndex = 12;
            this.labelXInkCosts.Text = "Costs";
            this.labelXInkCosts.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // doubleInputBlackToner
            // 
            this.doubleInputBlackToner.AllowEmptyState = false;
            this.doubleInputBlackToner.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputBlackToner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputBlackToner.DisplayFormat = "N2";
            this.doubleInputBlackToner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputBlackToner.Increment = 1D;
            this.doubleInputBlackToner.Location = new System.Drawing.Point(88, 20);
            this.doubleInputBlackToner.MinValue = 0D;
            this.doubleInputBlackToner.Name = "doubleInputBlackToner";
            this.doubleInputBlackToner.ShowUpDown = true;
            this.doubleInputBlackToner.Size = new System.Drawing.Size(70, 22);
            this.doubleInputBlackToner.TabIndex = 10;
            this.doubleInputBlackToner.ValueChanged += new System.EventHandler(this.doubleInputBlackToner_ValueChanged);
            // 
            // doubleInputColorToner
            // 
            this.doubleInputColorToner.AllowEmptyState = false;
            this.doubleInputColorToner.BackgroundStyle.Class = "DateTimeInputBackground";
            this.doubleInputColorToner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.doubleInputColorToner.DisplayFormat = "N2";
            this.doubleInputColorToner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.doubleInputColorToner.Increment = 1D;
            this.doubleInputColorToner.Location = new System.Drawing.Point(88, 53);
            this.doubleInputColorToner.MinValue = 0D;
            this.doubleInputColorToner.Name = "doubleInputColorToner";
            this.doubleInputColorToner.ShowUpDown = true;
            this.doubleInputColorToner.Size = new System.Drawing.Size(70, 22);
            this.doubleInputColorToner.TabIndex = 9;
            this.doubleInputColorToner.ValueChanged += new System.EventHandler(this.doubleInputColorToner_ValueChanged);
            // 
            // labelXBlack
            // 
            this.labelXBlack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXBlack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXBlack.Location = new System.Drawing.Point(6, 23);
            this.labelXBlack.Name = "labelXBlack";
            this.labelXBlack.Size = new System.Drawing.Size(76, 16);
            this.labelXBlack.TabIndex = 8;
            this.labelXBlack.Text = "Black";
            this.labelXBlack.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXBlack.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXColor
            // 
            this.labelXColor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXColor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXColor.Location = new System.Drawing.Point(6, 54);
            this.labelXColor.Name = "labelXColor";
            this.labelXColor.Size = new System.Drawing.Size(76, 21);
            this.labelXColor.TabIndex = 5;
            this.labelXColor.Text = "Color";
            this.labelXColor.TextAlignment = System.Drawing.StringAlignment.Far;
            this.labelXColor.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // labelXTotalCost2
            // 
            this.labelXTotalCost2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalCost2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTotalCost2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXTotalCost2.Location = new System.Drawing.Point(4, 3);
            this.labelXTotalCost2.Name = "labelXTotalCost2";
            this.labelXTotalCost2.Size = new System.Drawing.Size(724, 45);
            this.labelXTotalCost2.TabIndex = 32;
            this.labelXTotalCost2.Text = "File";
            // 
            // buttonXPrintQuote
            // 
            this.buttonXPrintQuote.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXPrintQuote.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonXPrintQuote.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXPrintQuote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPrintQuote.Image = global::ValroVo.Properties.Resources.PrinterLaser;
            this.buttonXPrintQuote.Location = new System.Drawing.Point(695, 198);
            this.buttonXPrintQuote.Name = "buttonXPrintQuote";
            this.buttonXPrintQuote.Size = new System.Drawing.Size(36, 28);
            this.superTooltip1.SetSuperTooltip(this.buttonXPrintQuote, new DevComponents.DotNetBar.SuperTooltipInfo("Print Ink Cost Estimate", "", "Print the ink cost estimate to a connected printer.", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            this.buttonXPrintQuote.TabIndex = 8;
            this.buttonXPrintQuote.Click += new System.EventHandler(this.buttonXPrintQuote_Click);
            // 
            // buttonXSaveReport
            // 
            this.buttonXSaveReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSaveReport.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonXSaveReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSaveReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSaveReport.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSaveReport.Image")));
            this.buttonXSaveReport.Location = new System.Drawing.Point(695, 164);
            this.buttonXSaveReport.Name = "buttonXSaveReport";
            this.buttonXSaveReport.Size = new System.Drawing.Size(36, 28);
            this.superTooltip1.SetSuperTooltip(this.buttonXSaveReport, new DevComponents.DotNetBar.SuperTooltipInfo("Save Ink Cost Estimate", "", "Save the ink cost estimate as a .jpg file for future reference.", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            this.buttonXSaveReport.TabIndex = 9;
            this.buttonXSaveReport.Click += new System.EventHandler(this.buttonXSaveReport_Click);
            // 
            // labelXInkDetails
            // 
            this.labelXInkDetails.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXInkDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXInkDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelXInkDetails.Location = new System.Drawing.Point(10, 76);
            this.labelXInkDetails.Name = "labelXInkDetails";
            this.labelXInkDetails.Size = new System.Drawing.Size(501, 107);
            this.labelXInkDetails.TabIndex = 31;
            this.labelXInkDetails.Text = "a<br/>b<br/>c<br/>d";
            this.labelXInkDetails.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelXInkDetails.WordWrap = true;
            // 
            // labelXTotalCost
            // 
            this.labelXTotalCost.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelXTotalCost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTotalCost.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTotalCost.Location = new System.Drawing.Point(3, 176);
            this.labelXTotalCost.Name = "labelXTotalCost";
            this.labelXTotalCost.Size = new System.Drawing.Size(671, 37);
            this.labelXTotalCost.TabIndex = 6;
            this.labelXTotalCost.Text = "Total Cost <b>0.??</b> per Label *";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // CtrlQuoteToolNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelExQuoteTool);
            this.DoubleBuffered = true;
            this.Name = "CtrlQuoteToolNew";
            this.Size = new System.Drawing.Size(737, 232);
            this.Load += new System.EventHandler(this.CtrlQuoteTool_Load);
            this.panelExQuoteTool.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputBlackToner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doubleInputColorToner)).EndInit();
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.PanelEx panelExQuoteTool;
        private DevComponents.DotNetBar.ButtonX buttonXPrintQuote;
        private DevComponents.DotNetBar.LabelX labelXTotalCost;
        private DevComponents.Editors.DoubleInput doubleInputBlackToner;
        private DevComponents.Editors.DoubleInput doubleInputColorToner;
        private DevComponents.DotNetBar.LabelX labelXBlack;
        private DevComponents.DotNetBar.LabelX labelXColor;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private DevComponents.DotNetBar.ButtonX buttonXSaveReport;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private DevComponents.DotNetBar.LabelX labelXInkDetails;
        private DevComponents.DotNetBar.LabelX labelXTotalCost2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelXInkCosts;
        private DevComponents.DotNetBar.LabelX labelXInkTitle;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.LabelX labelX1;
    }
}
