namespace ValroVo
{
    partial class CtrlOffsets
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlOffsets));
            this.buttonXTestOffsets = new DevComponents.DotNetBar.ButtonX();
            this.labelXTOF = new DevComponents.DotNetBar.LabelX();
            this.labelXLeftMargin = new DevComponents.DotNetBar.LabelX();
            this.labelXTearPos = new DevComponents.DotNetBar.LabelX();
            this.integerInputTOFOffset = new DevComponents.Editors.IntegerInput();
            this.integerInputLeftMarginOffset = new DevComponents.Editors.IntegerInput();
            this.integerInputTearOffset = new DevComponents.Editors.IntegerInput();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXSetOffsets = new DevComponents.DotNetBar.ButtonX();
            this.panelExSetupOffsets = new DevComponents.DotNetBar.PanelEx();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.panelExSensorModes = new DevComponents.DotNetBar.PanelEx();
            this.buttonXReflective = new DevComponents.DotNetBar.ButtonX();
            this.buttonXDieCut = new DevComponents.DotNetBar.ButtonX();
            this.buttonXContinuous = new DevComponents.DotNetBar.ButtonX();
            this.labelXSensorModeDesc = new DevComponents.DotNetBar.LabelX();
            this.buttonXOffsetsMode = new DevComponents.DotNetBar.ButtonX();
            this.buttonXSensorMode = new DevComponents.DotNetBar.ButtonX();
            this.buttonXRewinderMode = new DevComponents.DotNetBar.ButtonX();
            this.panelExRewinderModes = new DevComponents.DotNetBar.PanelEx();
            this.buttonXSetCutPosition = new DevComponents.DotNetBar.ButtonX();
            this.buttonXTestCutPosition = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.integerInputCutPosition = new DevComponents.Editors.IntegerInput();
            this.radioButtonCutEvery = new System.Windows.Forms.RadioButton();
            this.radioButtonCutNoActivity = new System.Windows.Forms.RadioButton();
            this.radioButtonPresent = new System.Windows.Forms.RadioButton();
            this.radioButtonDoNotPresent = new System.Windows.Forms.RadioButton();
            this.labelXOutputModeDesc = new DevComponents.DotNetBar.LabelX();
            this.labelXCutPosition = new DevComponents.DotNetBar.LabelX();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.buttonXPresentNo = new DevComponents.DotNetBar.ButtonX();
            this.buttonXPresentYes = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTOFOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLeftMarginOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTearOffset)).BeginInit();
            this.panelExSetupOffsets.SuspendLayout();
            this.panelExSensorModes.SuspendLayout();
            this.panelExRewinderModes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCutPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonXTestOffsets
            // 
            this.buttonXTestOffsets.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXTestOffsets.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXTestOffsets.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXTestOffsets.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXTestOffsets.Location = new System.Drawing.Point(517, 163);
            this.buttonXTestOffsets.Name = "buttonXTestOffsets";
            this.buttonXTestOffsets.Size = new System.Drawing.Size(110, 26);
            this.superTooltip1.SetSuperTooltip(this.buttonXTestOffsets, new DevComponents.DotNetBar.SuperTooltipInfo("Test Offsets", "", "Sends a test print to guide you in how you need to change the above values to align the printer properly.", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.buttonXTestOffsets.TabIndex = 53;
            this.buttonXTestOffsets.Text = "Test";
            this.buttonXTestOffsets.Click += new System.EventHandler(this.buttonXTestOffsets_Click);
            // 
            // labelXTOF
            // 
            this.labelXTOF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTOF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTOF.Location = new System.Drawing.Point(305, 102);
            this.labelXTOF.Name = "labelXTOF";
            this.labelXTOF.Size = new System.Drawing.Size(148, 22);
            this.labelXTOF.TabIndex = 52;
            this.labelXTOF.Text = "Top of Form (TOF)";
            this.labelXTOF.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXLeftMargin
            // 
            this.labelXLeftMargin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXLeftMargin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXLeftMargin.Location = new System.Drawing.Point(305, 62);
            this.labelXLeftMargin.Name = "labelXLeftMargin";
            this.labelXLeftMargin.Size = new System.Drawing.Size(148, 22);
            this.labelXLeftMargin.TabIndex = 51;
            this.labelXLeftMargin.Text = "Left Margin Offset";
            this.labelXLeftMargin.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelXTearPos
            // 
            this.labelXTearPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXTearPos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXTearPos.Location = new System.Drawing.Point(305, 22);
            this.labelXTearPos.Name = "labelXTearPos";
            this.labelXTearPos.Size = new System.Drawing.Size(148, 22);
            this.labelXTearPos.TabIndex = 50;
            this.labelXTearPos.Text = "Tear Off Position";
            this.labelXTearPos.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // integerInputTOFOffset
            // 
            this.integerInputTOFOffset.AutoOverwrite = true;
            this.integerInputTOFOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputTOFOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputTOFOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputTOFOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputTOFOffset.Location = new System.Drawing.Point(459, 102);
            this.integerInputTOFOffset.Name = "integerInputTOFOffset";
            this.integerInputTOFOffset.ShowUpDown = true;
            this.integerInputTOFOffset.Size = new System.Drawing.Size(116, 22);
            this.integerInputTOFOffset.TabIndex = 49;
            // 
            // integerInputLeftMarginOffset
            // 
            this.integerInputLeftMarginOffset.AutoOverwrite = true;
            this.integerInputLeftMarginOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputLeftMarginOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputLeftMarginOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputLeftMarginOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputLeftMarginOffset.Location = new System.Drawing.Point(459, 62);
            this.integerInputLeftMarginOffset.Name = "integerInputLeftMarginOffset";
            this.integerInputLeftMarginOffset.ShowUpDown = true;
            this.integerInputLeftMarginOffset.Size = new System.Drawing.Size(116, 22);
            this.integerInputLeftMarginOffset.TabIndex = 48;
            // 
            // integerInputTearOffset
            // 
            this.integerInputTearOffset.AutoOverwrite = true;
            this.integerInputTearOffset.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputTearOffset.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputTearOffset.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputTearOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputTearOffset.Location = new System.Drawing.Point(459, 22);
            this.integerInputTearOffset.Name = "integerInputTearOffset";
            this.integerInputTearOffset.ShowUpDown = true;
            this.integerInputTearOffset.Size = new System.Drawing.Size(116, 22);
            this.integerInputTearOffset.TabIndex = 47;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Location = new System.Drawing.Point(0, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(257, 197);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(0));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderWidth = 0;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 46;
            // 
            // buttonXSetOffsets
            // 
            this.buttonXSetOffsets.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetOffsets.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.buttonXSetOffsets.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetOffsets.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSetOffsets.Location = new System.Drawing.Point(347, 163);
            this.buttonXSetOffsets.Name = "buttonXSetOffsets";
            this.buttonXSetOffsets.Size = new System.Drawing.Size(113, 26);
            this.superTooltip1.SetSuperTooltip(this.buttonXSetOffsets, new DevComponents.DotNetBar.SuperTooltipInfo("Set All Offsets", "", "Sets all the offsets and confirms that they are set correctly.", null, null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.buttonXSetOffsets.TabIndex = 54;
            this.buttonXSetOffsets.Text = "Set";
            this.buttonXSetOffsets.Click += new System.EventHandler(this.buttonXSetOffsets_Click);
            // 
            // panelExSetupOffsets
            // 
            this.panelExSetupOffsets.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExSetupOffsets.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExSetupOffsets.Controls.Add(this.labelX7);
            this.panelExSetupOffsets.Controls.Add(this.labelX6);
            this.panelExSetupOffsets.Controls.Add(this.labelX5);
            this.panelExSetupOffsets.Controls.Add(this.panelEx1);
            this.panelExSetupOffsets.Controls.Add(this.integerInputTearOffset);
            this.panelExSetupOffsets.Controls.Add(this.buttonXSetOffsets);
            this.panelExSetupOffsets.Controls.Add(this.integerInputLeftMarginOffset);
            this.panelExSetupOffsets.Controls.Add(this.buttonXTestOffsets);
            this.panelExSetupOffsets.Controls.Add(this.integerInputTOFOffset);
            this.panelExSetupOffsets.Controls.Add(this.labelXTOF);
            this.panelExSetupOffsets.Controls.Add(this.labelXTearPos);
            this.panelExSetupOffsets.Controls.Add(this.labelXLeftMargin);
            this.panelExSetupOffsets.Location = new System.Drawing.Point(0, 32);
            this.panelExSetupOffsets.Name = "panelExSetupOffsets";
            this.panelExSetupOffsets.Size = new System.Drawing.Size(740, 200);
            this.panelExSetupOffsets.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExSetupOffsets.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExSetupOffsets.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExSetupOffsets.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExSetupOffsets.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExSetupOffsets.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExSetupOffsets.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExSetupOffsets.Style.BorderWidth = 0;
            this.panelExSetupOffsets.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExSetupOffsets.Style.GradientAngle = 90;
            this.panelExSetupOffsets.TabIndex = 75;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX7.Location = new System.Drawing.Point(581, 102);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(159, 22);
            this.labelX7.TabIndex = 57;
            this.labelX7.Text = "(.1mm Units)";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX6.Location = new System.Drawing.Point(581, 62);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(159, 22);
            this.labelX6.TabIndex = 56;
            this.labelX6.Text = "(.1mm Units)";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX5.Location = new System.Drawing.Point(581, 22);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(159, 22);
            this.labelX5.TabIndex = 55;
            this.labelX5.Text = "(.1mm Units)";
            // 
            // panelExSensorModes
            // 
            this.panelExSensorModes.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExSensorModes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExSensorModes.Controls.Add(this.buttonXReflective);
            this.panelExSensorModes.Controls.Add(this.buttonXDieCut);
            this.panelExSensorModes.Controls.Add(this.buttonXContinuous);
            this.panelExSensorModes.Controls.Add(this.labelXSensorModeDesc);
            this.panelExSensorModes.Location = new System.Drawing.Point(-1, 31);
            this.panelExSensorModes.Name = "panelExSensorModes";
            this.panelExSensorModes.Size = new System.Drawing.Size(739, 201);
            this.panelExSensorModes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExSensorModes.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExSensorModes.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExSensorModes.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExSensorModes.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExSensorModes.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExSensorModes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExSensorModes.Style.BorderWidth = 0;
            this.panelExSensorModes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExSensorModes.Style.GradientAngle = 90;
            this.panelExSensorModes.TabIndex = 76;
            // 
            // buttonXReflective
            // 
            this.buttonXReflective.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.buttonXReflective.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXReflective.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXReflective.Image = ((System.Drawing.Image)(resources.GetObject("buttonXReflective.Image")));
            this.buttonXReflective.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXReflective.Location = new System.Drawing.Point(87, 25);
            this.buttonXReflective.Name = "buttonXReflective";
            this.buttonXReflective.Size = new System.Drawing.Size(157, 172);
            this.buttonXReflective.TabIndex = 81;
            this.buttonXReflective.Text = "Reflective";
            this.buttonXReflective.Click += new System.EventHandler(this.buttonXReflective_Click);
            // 
            // buttonXDieCut
            // 
            this.buttonXDieCut.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.buttonXDieCut.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXDieCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXDieCut.Image = ((System.Drawing.Image)(resources.GetObject("buttonXDieCut.Image")));
            this.buttonXDieCut.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXDieCut.Location = new System.Drawing.Point(297, 25);
            this.buttonXDieCut.Name = "buttonXDieCut";
            this.buttonXDieCut.Size = new System.Drawing.Size(157, 172);
            this.buttonXDieCut.TabIndex = 80;
            this.buttonXDieCut.Text = "Die Cut";
            this.buttonXDieCut.Click += new System.EventHandler(this.buttonXDieCut_Click);
            // 
            // buttonXContinuous
            // 
            this.buttonXContinuous.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.buttonXContinuous.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXContinuous.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXContinuous.Image = ((System.Drawing.Image)(resources.GetObject("buttonXContinuous.Image")));
            this.buttonXContinuous.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXContinuous.Location = new System.Drawing.Point(501, 25);
            this.buttonXContinuous.Name = "buttonXContinuous";
            this.buttonXContinuous.Size = new System.Drawing.Size(157, 172);
            this.buttonXContinuous.TabIndex = 79;
            this.buttonXContinuous.Text = "Continuous";
            this.buttonXContinuous.Click += new System.EventHandler(this.buttonXContinuous_Click);
            // 
            // labelXSensorModeDesc
            // 
            this.labelXSensorModeDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXSensorModeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXSensorModeDesc.Location = new System.Drawing.Point(2, -5);
            this.labelXSensorModeDesc.Name = "labelXSensorModeDesc";
            this.labelXSensorModeDesc.Size = new System.Drawing.Size(442, 34);
            this.labelXSensorModeDesc.TabIndex = 43;
            this.labelXSensorModeDesc.Text = "Select sensor type for your label stock";
            this.labelXSensorModeDesc.WordWrap = true;
            // 
            // buttonXOffsetsMode
            // 
            this.buttonXOffsetsMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXOffsetsMode.AutoCheckOnClick = true;
            this.buttonXOffsetsMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXOffsetsMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXOffsetsMode.Location = new System.Drawing.Point(51, 3);
            this.buttonXOffsetsMode.Name = "buttonXOffsetsMode";
            this.buttonXOffsetsMode.Size = new System.Drawing.Size(206, 24);
            this.superTooltip1.SetSuperTooltip(this.buttonXOffsetsMode, new DevComponents.DotNetBar.SuperTooltipInfo("Print Alignment", "", "", ((System.Drawing.Image)(resources.GetObject("buttonXOffsetsMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Office2007));
            this.buttonXOffsetsMode.TabIndex = 55;
            this.buttonXOffsetsMode.Text = "Print Alignment";
            this.buttonXOffsetsMode.Click += new System.EventHandler(this.buttonXOffsetsMode_Click);
            // 
            // buttonXSensorMode
            // 
            this.buttonXSensorMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSensorMode.AutoCheckOnClick = true;
            this.buttonXSensorMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSensorMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXSensorMode.Location = new System.Drawing.Point(284, 3);
            this.buttonXSensorMode.Name = "buttonXSensorMode";
            this.buttonXSensorMode.Size = new System.Drawing.Size(206, 24);
            this.superTooltip1.SetSuperTooltip(this.buttonXSensorMode, new DevComponents.DotNetBar.SuperTooltipInfo("Stock Sensor Mode", "", "", ((System.Drawing.Image)(resources.GetObject("buttonXSensorMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.buttonXSensorMode.TabIndex = 56;
            this.buttonXSensorMode.Text = "Stock Sensor Mode";
            this.buttonXSensorMode.Click += new System.EventHandler(this.buttonXSensorMode_Click);
            // 
            // buttonXRewinderMode
            // 
            this.buttonXRewinderMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXRewinderMode.AutoCheckOnClick = true;
            this.buttonXRewinderMode.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXRewinderMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXRewinderMode.Location = new System.Drawing.Point(517, 3);
            this.buttonXRewinderMode.Name = "buttonXRewinderMode";
            this.buttonXRewinderMode.Size = new System.Drawing.Size(206, 24);
            this.superTooltip1.SetSuperTooltip(this.buttonXRewinderMode, new DevComponents.DotNetBar.SuperTooltipInfo("Output Mode", "", "", ((System.Drawing.Image)(resources.GetObject("buttonXRewinderMode.SuperTooltip"))), null, DevComponents.DotNetBar.eTooltipColor.Magenta));
            this.buttonXRewinderMode.TabIndex = 77;
            this.buttonXRewinderMode.Text = "Output Mode";
            this.buttonXRewinderMode.Click += new System.EventHandler(this.buttonXRewinderMode_Click);
            // 
            // panelExRewinderModes
            // 
            this.panelExRewinderModes.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExRewinderModes.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelExRewinderModes.Controls.Add(this.buttonXSetCutPosition);
            this.panelExRewinderModes.Controls.Add(this.buttonXTestCutPosition);
            this.panelExRewinderModes.Controls.Add(this.labelX1);
            this.panelExRewinderModes.Controls.Add(this.integerInputCutPosition);
            this.panelExRewinderModes.Controls.Add(this.radioButtonCutEvery);
            this.panelExRewinderModes.Controls.Add(this.radioButtonCutNoActivity);
            this.panelExRewinderModes.Controls.Add(this.radioButtonPresent);
            this.panelExRewinderModes.Controls.Add(this.radioButtonDoNotPresent);
            this.panelExRewinderModes.Controls.Add(this.labelXOutputModeDesc);
            this.panelExRewinderModes.Controls.Add(this.labelXCutPosition);
            this.panelExRewinderModes.Controls.Add(this.panelEx2);
            this.panelExRewinderModes.Controls.Add(this.buttonXPresentNo);
            this.panelExRewinderModes.Controls.Add(this.buttonXPresentYes);
            this.panelExRewinderModes.Location = new System.Drawing.Point(-1, 29);
            this.panelExRewinderModes.Name = "panelExRewinderModes";
            this.panelExRewinderModes.Size = new System.Drawing.Size(739, 201);
            this.panelExRewinderModes.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExRewinderModes.Style.BackColor1.Alpha = ((byte)(0));
            this.panelExRewinderModes.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelExRewinderModes.Style.BackColor2.Alpha = ((byte)(0));
            this.panelExRewinderModes.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelExRewinderModes.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelExRewinderModes.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExRewinderModes.Style.BorderDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.panelExRewinderModes.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelExRewinderModes.Style.BorderWidth = 0;
            this.panelExRewinderModes.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExRewinderModes.Style.GradientAngle = 90;
            this.panelExRewinderModes.TabIndex = 78;
            // 
            // buttonXSetCutPosition
            // 
            this.buttonXSetCutPosition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXSetCutPosition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXSetCutPosition.Location = new System.Drawing.Point(504, 166);
            this.buttonXSetCutPosition.Name = "buttonXSetCutPosition";
            this.buttonXSetCutPosition.Size = new System.Drawing.Size(75, 23);
            this.buttonXSetCutPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXSetCutPosition.TabIndex = 90;
            this.buttonXSetCutPosition.Text = "Set";
            this.buttonXSetCutPosition.Click += new System.EventHandler(this.buttonXSetCutPosition_Click);
            // 
            // buttonXTestCutPosition
            // 
            this.buttonXTestCutPosition.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonXTestCutPosition.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonXTestCutPosition.Location = new System.Drawing.Point(627, 166);
            this.buttonXTestCutPosition.Name = "buttonXTestCutPosition";
            this.buttonXTestCutPosition.Size = new System.Drawing.Size(75, 23);
            this.buttonXTestCutPosition.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonXTestCutPosition.TabIndex = 91;
            this.buttonXTestCutPosition.Text = "Test";
            this.buttonXTestCutPosition.Click += new System.EventHandler(this.buttonXTestCutPosition_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX1.Location = new System.Drawing.Point(582, 98);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(159, 22);
            this.labelX1.TabIndex = 89;
            this.labelX1.Text = "(.1mm Units)";
            // 
            // integerInputCutPosition
            // 
            this.integerInputCutPosition.AutoOverwrite = true;
            this.integerInputCutPosition.BackgroundStyle.Class = "DateTimeInputBackground";
            this.integerInputCutPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.integerInputCutPosition.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.integerInputCutPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.integerInputCutPosition.Location = new System.Drawing.Point(504, 127);
            this.integerInputCutPosition.Name = "integerInputCutPosition";
            this.integerInputCutPosition.ShowUpDown = true;
            this.integerInputCutPosition.Size = new System.Drawing.Size(116, 22);
            this.integerInputCutPosition.TabIndex = 87;
            // 
            // radioButtonCutEvery
            // 
            this.radioButtonCutEvery.AutoSize = true;
            this.radioButtonCutEvery.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCutEvery.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonCutEvery.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonCutEvery.Location = new System.Drawing.Point(32, 141);
            this.radioButtonCutEvery.Name = "radioButtonCutEvery";
            this.radioButtonCutEvery.Size = new System.Drawing.Size(160, 28);
            this.radioButtonCutEvery.TabIndex = 85;
            this.radioButtonCutEvery.TabStop = true;
            this.radioButtonCutEvery.Text = "Cut Every Label";
            this.radioButtonCutEvery.UseVisualStyleBackColor = false;
            this.radioButtonCutEvery.Click += new System.EventHandler(this.radioButtonCutEvery_CheckedChanged);
            // 
            // radioButtonCutNoActivity
            // 
            this.radioButtonCutNoActivity.AutoSize = true;
            this.radioButtonCutNoActivity.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonCutNoActivity.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonCutNoActivity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonCutNoActivity.Location = new System.Drawing.Point(32, 105);
            this.radioButtonCutNoActivity.Name = "radioButtonCutNoActivity";
            this.radioButtonCutNoActivity.Size = new System.Drawing.Size(191, 28);
            this.radioButtonCutNoActivity.TabIndex = 84;
            this.radioButtonCutNoActivity.TabStop = true;
            this.radioButtonCutNoActivity.Text = "Cut After No Activity";
            this.radioButtonCutNoActivity.UseVisualStyleBackColor = false;
            this.radioButtonCutNoActivity.Click += new System.EventHandler(this.radioButtonCutNoActivity_CheckedChanged);
            // 
            // radioButtonPresent
            // 
            this.radioButtonPresent.AutoSize = true;
            this.radioButtonPresent.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonPresent.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonPresent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonPresent.Location = new System.Drawing.Point(32, 69);
            this.radioButtonPresent.Name = "radioButtonPresent";
            this.radioButtonPresent.Size = new System.Drawing.Size(92, 28);
            this.radioButtonPresent.TabIndex = 83;
            this.radioButtonPresent.TabStop = true;
            this.radioButtonPresent.Text = "Present";
            this.radioButtonPresent.UseVisualStyleBackColor = false;
            this.radioButtonPresent.Click += new System.EventHandler(this.radioButtonPresent_CheckedChanged);
            // 
            // radioButtonDoNotPresent
            // 
            this.radioButtonDoNotPresent.AutoSize = true;
            this.radioButtonDoNotPresent.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonDoNotPresent.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDoNotPresent.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonDoNotPresent.Location = new System.Drawing.Point(32, 33);
            this.radioButtonDoNotPresent.Name = "radioButtonDoNotPresent";
            this.radioButtonDoNotPresent.Size = new System.Drawing.Size(155, 28);
            this.radioButtonDoNotPresent.TabIndex = 82;
            this.radioButtonDoNotPresent.TabStop = true;
            this.radioButtonDoNotPresent.Text = "Do Not Present";
            this.radioButtonDoNotPresent.UseVisualStyleBackColor = false;
            this.radioButtonDoNotPresent.Click += new System.EventHandler(this.radioButtonDoNotPresent_CheckedChanged);
            // 
            // labelXOutputModeDesc
            // 
            this.labelXOutputModeDesc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXOutputModeDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXOutputModeDesc.Location = new System.Drawing.Point(2, -5);
            this.labelXOutputModeDesc.Name = "labelXOutputModeDesc";
            this.labelXOutputModeDesc.Size = new System.Drawing.Size(442, 34);
            this.labelXOutputModeDesc.TabIndex = 43;
            this.labelXOutputModeDesc.Text = "Output mode after printing?";
            this.labelXOutputModeDesc.WordWrap = true;
            // 
            // labelXCutPosition
            // 
            this.labelXCutPosition.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelXCutPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXCutPosition.Location = new System.Drawing.Point(460, 98);
            this.labelXCutPosition.Name = "labelXCutPosition";
            this.labelXCutPosition.Size = new System.Drawing.Size(116, 22);
            this.labelXCutPosition.TabIndex = 88;
            this.labelXCutPosition.Text = "Cut Position";
            this.labelXCutPosition.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.Color.Empty;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Location = new System.Drawing.Point(270, 17);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(211, 177);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx2.Style.BackgroundImage")));
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 86;
            // 
            // buttonXPresentNo
            // 
            this.buttonXPresentNo.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.buttonXPresentNo.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXPresentNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPresentNo.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPresentNo.Image")));
            this.buttonXPresentNo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXPresentNo.Location = new System.Drawing.Point(443, 28);
            this.buttonXPresentNo.Name = "buttonXPresentNo";
            this.buttonXPresentNo.Size = new System.Drawing.Size(198, 170);
            this.buttonXPresentNo.TabIndex = 93;
            this.buttonXPresentNo.Text = "Do not Present";
            this.buttonXPresentNo.Click += new System.EventHandler(this.buttonXPresentNo_Click);
            // 
            // buttonXPresentYes
            // 
            this.buttonXPresentYes.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.buttonXPresentYes.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
            this.buttonXPresentYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonXPresentYes.Image = ((System.Drawing.Image)(resources.GetObject("buttonXPresentYes.Image")));
            this.buttonXPresentYes.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.buttonXPresentYes.Location = new System.Drawing.Point(169, 28);
            this.buttonXPresentYes.Name = "buttonXPresentYes";
            this.buttonXPresentYes.Size = new System.Drawing.Size(198, 170);
            this.buttonXPresentYes.TabIndex = 92;
            this.buttonXPresentYes.Text = "Present";
            this.buttonXPresentYes.Click += new System.EventHandler(this.buttonXPresentYes_Click);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // CtrlOffsets
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonXRewinderMode);
            this.Controls.Add(this.buttonXOffsetsMode);
            this.Controls.Add(this.buttonXSensorMode);
            this.Controls.Add(this.panelExSetupOffsets);
            this.Controls.Add(this.panelExRewinderModes);
            this.Controls.Add(this.panelExSensorModes);
            this.Name = "CtrlOffsets";
            this.Size = new System.Drawing.Size(737, 232);
            this.Load += new System.EventHandler(this.CtrlOffsets_Load);
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTOFOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputLeftMarginOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputTearOffset)).EndInit();
            this.panelExSetupOffsets.ResumeLayout(false);
            this.panelExSensorModes.ResumeLayout(false);
            this.panelExRewinderModes.ResumeLayout(false);
            this.panelExRewinderModes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerInputCutPosition)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX buttonXTestOffsets;
        private DevComponents.DotNetBar.LabelX labelXTOF;
        private DevComponents.DotNetBar.LabelX labelXLeftMargin;
        private DevComponents.DotNetBar.LabelX labelXTearPos;
        private DevComponents.Editors.IntegerInput integerInputTOFOffset;
        private DevComponents.Editors.IntegerInput integerInputLeftMarginOffset;
        private DevComponents.Editors.IntegerInput integerInputTearOffset;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX buttonXSetOffsets;
        private DevComponents.DotNetBar.PanelEx panelExSetupOffsets;
        private DevComponents.DotNetBar.PanelEx panelExSensorModes;
        private DevComponents.DotNetBar.LabelX labelXSensorModeDesc;
        private DevComponents.DotNetBar.ButtonX buttonXReflective;
        private DevComponents.DotNetBar.ButtonX buttonXDieCut;
        private DevComponents.DotNetBar.ButtonX buttonXContinuous;
        private DevComponents.DotNetBar.ButtonX buttonXOffsetsMode;
        private DevComponents.DotNetBar.ButtonX buttonXSensorMode;
        private DevComponents.DotNetBar.ButtonX buttonXRewinderMode;
        private DevComponents.DotNetBar.PanelEx panelExRewinderModes;
        private DevComponents.DotNetBar.LabelX labelXOutputModeDesc;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.RadioButton radioButtonCutEvery;
        private System.Windows.Forms.RadioButton radioButtonCutNoActivity;
        private System.Windows.Forms.RadioButton radioButtonPresent;
        private System.Windows.Forms.RadioButton radioButtonDoNotPresent;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.ButtonX buttonXTestCutPosition;
        private DevComponents.DotNetBar.ButtonX buttonXSetCutPosition;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.Editors.IntegerInput integerInputCutPosition;
        private DevComponents.DotNetBar.LabelX labelXCutPosition;
        private DevComponents.DotNetBar.ButtonX buttonXPresentYes;
        private DevComponents.DotNetBar.ButtonX buttonXPresentNo;
    }
}
