/*
 * Builds the monitor window's controls: a tab strip of status, cartridge, offset, cost and RFID
 * panels, an error panel, two background workers and two timers, each wired to Form1 event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using System.Threading;


using System.Xml.Serialization;
using System.Media;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;
using System.IO.Pipes;
using Microsoft.Win32;
using System.Management;
using Chilkat;

namespace ValroVo
{
    public partial class Form1 : Office2007Form
    {
       #region Begin Globals

       /// <summary>
       /// Layout is suspended while controls are added and resumed at the end, so it runs once; the
       /// 30-second retry and 10-second printhead timers are created here but not started.
       /// </summary>
       private void InitializeComponent()
       {
           this.components = new System.ComponentModel.Container();
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
           this.backgroundWorkerWatchPipe = new System.ComponentModel.BackgroundWorker();
           this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
           this.buttonXInfo = new DevComponents.DotNetBar.ButtonX();
           this.tabControl1 = new DevComponents.DotNetBar.TabControl();
           this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
           this.panelExStatusMode = new DevComponents.DotNetBar.PanelEx();
           this.buttonXRetry = new DevComponents.DotNetBar.ButtonX();
           this.buttonXCancel = new DevComponents.DotNetBar.ButtonX();
           this.buttonXContinue = new DevComponents.DotNetBar.ButtonX();
           this.reflectionImage1 = new DevComponents.DotNetBar.Controls.ReflectionImage();
           this.panelExStatus = new DevComponents.DotNetBar.PanelEx();
           this.labelX1 = new DevComponents.DotNetBar.LabelX();
           this.labelX1PrintHeadPercent = new DevComponents.DotNetBar.LabelX();
           this.panelExPrintHead = new DevComponents.DotNetBar.PanelEx();
           this.buttonXRefresh = new DevComponents.DotNetBar.ButtonX();
           this.buttonXResetCount = new DevComponents.DotNetBar.ButtonX();
           this.labelXPrintCounter = new DevComponents.DotNetBar.LabelX();
           this.labelXYellowLabelsLeft = new DevComponents.DotNetBar.LabelX();
           this.labelXMagentaLabelsLeft = new DevComponents.DotNetBar.LabelX();
           this.labelXCyanLabelsLeft = new DevComponents.DotNetBar.LabelX();
           this.labelXBlkLabelsLeft = new DevComponents.DotNetBar.LabelX();
           this.panelExBlackFill = new DevComponents.DotNetBar.PanelEx();
           this.panelExYellowFill = new DevComponents.DotNetBar.PanelEx();
           this.panelExMagentaFill = new DevComponents.DotNetBar.PanelEx();
           this.panelExCyanFill = new DevComponents.DotNetBar.PanelEx();
           this.panelExErrors = new DevComponents.DotNetBar.PanelEx();
           this.labelXErrTitle = new DevComponents.DotNetBar.LabelX();
           this.progressBarXPurgeAlign = new DevComponents.DotNetBar.Controls.ProgressBarX();
           this.buttonXHandleError = new DevComponents.DotNetBar.ButtonX();
           this.panelExErrorPict = new DevComponents.DotNetBar.PanelEx();
           this.labelXErrorMsg = new DevComponents.DotNetBar.LabelX();
           this.tabItemStatus = new DevComponents.DotNetBar.TabItem(this.components);
           this.tabControlPanelCarts = new DevComponents.DotNetBar.TabControlPanel();
           this.tabItemCarts = new DevComponents.DotNetBar.TabItem(this.components);
           this.tabControlPanelCost = new DevComponents.DotNetBar.TabControlPanel();
           this.tabItemCost = new DevComponents.DotNetBar.TabItem(this.components);
           this.tabControlPanelOffsets = new DevComponents.DotNetBar.TabControlPanel();
           this.tabItemOffsets = new DevComponents.DotNetBar.TabItem(this.components);
           this.tabControlPanelRFID = new DevComponents.DotNetBar.TabControlPanel();
           this.tabItemRFID = new DevComponents.DotNetBar.TabItem(this.components);
           this.backgroundWorkerWatchPrintQueue = new System.ComponentModel.BackgroundWorker();
           this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
           this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
           this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
           this.buttonXSmallMode = new DevComponents.DotNetBar.ButtonX();
           this.labelXStatus = new DevComponents.DotNetBar.LabelX();
           this.timerAutoRetry = new System.Windows.Forms.Timer(this.components);
           this.timerGetPrintheadStatus = new System.Windows.Forms.Timer(this.components);
           ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
           this.tabControl1.SuspendLayout();
           this.tabControlPanel2.SuspendLayout();
           this.panelExStatusMode.SuspendLayout();
           this.panelExStatus.SuspendLayout();
           this.panelExErrors.SuspendLayout();
           this.panelEx2.SuspendLayout();
           this.SuspendLayout();
           // backgroundWorkerWatchPipe
           this.backgroundWorkerWatchPipe.WorkerReportsProgress = true;
           this.backgroundWorkerWatchPipe.WorkerSupportsCancellation = true;
           this.backgroundWorkerWatchPipe.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWatchPipe_DoWork);
           this.backgroundWorkerWatchPipe.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerWatchPipe_ProgressChanged);
           // superTooltip1
           this.superTooltip1.LicenseKey = "DOTNETBAR-LICENSE-KEY";
           this.superTooltip1.PositionBelowControl = false;
           // buttonXInfo
           this.buttonXInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.buttonXInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
           this.buttonXInfo.Image = ((System.Drawing.Image)(resources.GetObject("buttonXInfo.Image")));
           this.buttonXInfo.Location = new System.Drawing.Point(761, 5);
           this.buttonXInfo.Name = "buttonXInfo";
           this.buttonXInfo.Size = new System.Drawing.Size(38, 28);
           this.superTooltip1.SetSuperTooltip(this.buttonXInfo, new DevComponents.DotNetBar.SuperTooltipInfo("Get Support", "", "Clicking here will bring up our support page which will allow you to ", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.buttonXInfo.TabIndex = 75;
           this.buttonXInfo.Click += new System.EventHandler(this.buttonXInfo_Click);
           // tabControl1
           this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
           this.tabControl1.CanReorderTabs = false;
           this.tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
           this.tabControl1.ColorScheme.TabBackground = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.tabControl1.ColorScheme.TabBorder = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.tabControl1.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(156, 170, 176), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(120, 129, 139), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(112, 117, 123), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(180, 180, 180), 1F)});
           this.tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.Color.Empty;
           this.tabControl1.ColorScheme.TabItemBorderLight = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
           this.tabControl1.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 253, 235), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 236, 168), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 218, 89), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(255, 230, 141), 1F)});
           this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.White;
           this.tabControl1.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247))))), 1F)});
           this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.White;
           this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.Color.White;
           this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.Color.White;
           this.tabControl1.ColorScheme.TabPanelBorder = System.Drawing.Color.White;
           this.tabControl1.Controls.Add(this.tabControlPanel2);
           this.tabControl1.Controls.Add(this.tabControlPanelCarts);
           this.tabControl1.Controls.Add(this.tabControlPanelCost);
           this.tabControl1.Controls.Add(this.tabControlPanelOffsets);
           this.tabControl1.Controls.Add(this.tabControlPanelRFID);
           this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControl1.FixedTabSize = new System.Drawing.Size(54, 54);
           this.tabControl1.Location = new System.Drawing.Point(0, 36);
           this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
           this.tabControl1.Name = "tabControl1";
           this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
           this.tabControl1.SelectedTabIndex = 0;
           this.tabControl1.ShowFocusRectangle = false;
           this.tabControl1.Size = new System.Drawing.Size(802, 300);
           this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
           this.superTooltip1.SetSuperTooltip(this.tabControl1, new DevComponents.DotNetBar.SuperTooltipInfo("Status Monitor Tab", "", "Clicking this tab will bring up the status monitor.  The status monitor will display the current status of the printer including ink levels, warnings and errors." +
                       "", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.tabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
           this.tabControl1.TabIndex = 4;
           this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
           this.tabControl1.Tabs.Add(this.tabItemStatus);
           this.tabControl1.Tabs.Add(this.tabItemCarts);
           this.tabControl1.Tabs.Add(this.tabItemOffsets);
           this.tabControl1.Tabs.Add(this.tabItemCost);
           this.tabControl1.Tabs.Add(this.tabItemRFID);
           this.tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedTabChanged);
           // tabControlPanel2
           this.tabControlPanel2.Controls.Add(this.panelExStatusMode);
           this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControlPanel2.Location = new System.Drawing.Point(57, 0);
           this.tabControlPanel2.Name = "tabControlPanel2";
           this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
           this.tabControlPanel2.Size = new System.Drawing.Size(745, 300);
           this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
           this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
           this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
           this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
           this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                       | DevComponents.DotNetBar.eBorderSide.Bottom)));
           this.tabControlPanel2.TabIndex = 2;
           this.tabControlPanel2.TabItem = this.tabItemStatus;
           this.tabControlPanel2.UseCustomStyle = true;
           // panelExStatusMode
           this.panelExStatusMode.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExStatusMode.Controls.Add(this.buttonXRetry);
           this.panelExStatusMode.Controls.Add(this.buttonXCancel);
           this.panelExStatusMode.Controls.Add(this.buttonXContinue);
           this.panelExStatusMode.Controls.Add(this.reflectionImage1);
           this.panelExStatusMode.Controls.Add(this.panelExStatus);
           this.panelExStatusMode.Controls.Add(this.panelExErrors);
           this.panelExStatusMode.Dock = System.Windows.Forms.DockStyle.Fill;
           this.panelExStatusMode.Location = new System.Drawing.Point(1, 1);
           this.panelExStatusMode.Name = "panelExStatusMode";
           this.panelExStatusMode.Size = new System.Drawing.Size(743, 298);
           this.panelExStatusMode.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExStatusMode.Style.BackColor1.Color = System.Drawing.Color.White;
           this.panelExStatusMode.Style.GradientAngle = 90;
           this.panelExStatusMode.TabIndex = 0;
           // buttonXRetry
           this.buttonXRetry.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXRetry.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
           this.buttonXRetry.Location = new System.Drawing.Point(18, 199);
           this.buttonXRetry.Name = "buttonXRetry";
           this.buttonXRetry.Size = new System.Drawing.Size(127, 32);
           this.buttonXRetry.TabIndex = 72;
           this.buttonXRetry.Text = "Retry";
           this.buttonXRetry.Click += new System.EventHandler(this.buttonXRetry_Click);
           // buttonXCancel
           this.buttonXCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
           this.buttonXCancel.Location = new System.Drawing.Point(18, 123);
           this.buttonXCancel.Name = "buttonXCancel";
           this.buttonXCancel.Size = new System.Drawing.Size(127, 32);
           this.buttonXCancel.TabIndex = 69;
           this.buttonXCancel.Text = "Cancel";
           this.buttonXCancel.Click += new System.EventHandler(this.buttonXCancel_Click);
           // buttonXContinue
           this.buttonXContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
           this.buttonXContinue.Location = new System.Drawing.Point(18, 161);
           this.buttonXContinue.Name = "buttonXContinue";
           this.buttonXContinue.Size = new System.Drawing.Size(127, 32);
           this.buttonXContinue.TabIndex = 68;
           this.buttonXContinue.Text = "Continue";
           this.buttonXContinue.Click += new System.EventHandler(this.buttonXContinue_Click);
           // reflectionImage1
           this.reflectionImage1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.reflectionImage1.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
           this.reflectionImage1.Image = ((System.Drawing.Image)(resources.GetObject("reflectionImage1.Image")));
           this.reflectionImage1.Location = new System.Drawing.Point(7, 9);
           this.reflectionImage1.Name = "reflectionImage1";
           this.reflectionImage1.ReflectionEnabled = false;
           this.reflectionImage1.Size = new System.Drawing.Size(142, 96);
           this.reflectionImage1.TabIndex = 66;
           this.reflectionImage1.Resize += new System.EventHandler(this.reflectionImage1_Resize);
           // panelExStatus
           this.panelExStatus.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExStatus.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExStatus.Controls.Add(this.labelX1);
           this.panelExStatus.Controls.Add(this.labelX1PrintHeadPercent);
           this.panelExStatus.Controls.Add(this.panelExPrintHead);
           this.panelExStatus.Controls.Add(this.buttonXRefresh);
           this.panelExStatus.Controls.Add(this.buttonXResetCount);
           this.panelExStatus.Controls.Add(this.labelXPrintCounter);
           this.panelExStatus.Controls.Add(this.labelXYellowLabelsLeft);
           this.panelExStatus.Controls.Add(this.labelXMagentaLabelsLeft);
           this.panelExStatus.Controls.Add(this.labelXCyanLabelsLeft);
           this.panelExStatus.Controls.Add(this.labelXBlkLabelsLeft);
           this.panelExStatus.Controls.Add(this.panelExBlackFill);
           this.panelExStatus.Controls.Add(this.panelExYellowFill);
           this.panelExStatus.Controls.Add(this.panelExMagentaFill);
           this.panelExStatus.Controls.Add(this.panelExCyanFill);
           this.panelExStatus.Location = new System.Drawing.Point(168, 9);
           this.panelExStatus.Name = "panelExStatus";
           this.panelExStatus.Size = new System.Drawing.Size(560, 282);
           this.panelExStatus.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExStatus.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExStatus.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExStatus.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExStatus.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExStatus.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExStatus.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExStatus.Style.BorderWidth = 0;
           this.panelExStatus.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExStatus.Style.GradientAngle = 90;
           this.panelExStatus.TabIndex = 70;
           this.panelExStatus.Click += new System.EventHandler(this.panelExStatus_Click);
           // labelX1
           this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelX1.ForeColor = System.Drawing.SystemColors.AppWorkspace;
           this.labelX1.Location = new System.Drawing.Point(49, 252);
           this.labelX1.Name = "labelX1";
           this.labelX1.Size = new System.Drawing.Size(277, 23);
           this.labelX1.TabIndex = 85;
           this.labelX1.Text = "Note: Ink supply percentages are approximate.";
           // labelX1PrintHeadPercent
           this.labelX1PrintHeadPercent.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelX1PrintHeadPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelX1PrintHeadPercent.Location = new System.Drawing.Point(49, 112);
           this.labelX1PrintHeadPercent.Name = "labelX1PrintHeadPercent";
           this.labelX1PrintHeadPercent.Size = new System.Drawing.Size(49, 23);
           this.labelX1PrintHeadPercent.TabIndex = 84;
           this.labelX1PrintHeadPercent.TextAlignment = System.Drawing.StringAlignment.Center;
           this.labelX1PrintHeadPercent.TextLineAlignment = System.Drawing.StringAlignment.Near;
           // panelExPrintHead
           this.panelExPrintHead.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExPrintHead.Location = new System.Drawing.Point(49, 5);
           this.panelExPrintHead.Name = "panelExPrintHead";
           this.panelExPrintHead.Size = new System.Drawing.Size(49, 105);
           this.panelExPrintHead.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExPrintHead.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExPrintHead.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
           this.panelExPrintHead.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExPrintHead.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
           this.panelExPrintHead.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExPrintHead.Style.BackgroundImage")));
           this.panelExPrintHead.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
           this.panelExPrintHead.Style.BorderColor.Color = System.Drawing.Color.White;
           this.panelExPrintHead.Style.ForeColor.Color = System.Drawing.Color.Transparent;
           this.panelExPrintHead.Style.GradientAngle = 90;
           this.panelExPrintHead.TabIndex = 83;
           // buttonXRefresh
           this.buttonXRefresh.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXRefresh.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
           this.buttonXRefresh.Image = ((System.Drawing.Image)(resources.GetObject("buttonXRefresh.Image")));
           this.buttonXRefresh.Location = new System.Drawing.Point(419, 3);
           this.buttonXRefresh.Name = "buttonXRefresh";
           this.buttonXRefresh.Size = new System.Drawing.Size(46, 32);
           this.buttonXRefresh.TabIndex = 82;
           this.buttonXRefresh.Click += new System.EventHandler(this.buttonXRefresh_Click);
           // buttonXResetCount
           this.buttonXResetCount.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXResetCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.buttonXResetCount.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
           this.buttonXResetCount.Image = ((System.Drawing.Image)(resources.GetObject("buttonXResetCount.Image")));
           this.buttonXResetCount.Location = new System.Drawing.Point(510, 247);
           this.buttonXResetCount.Name = "buttonXResetCount";
           this.buttonXResetCount.Size = new System.Drawing.Size(46, 32);
           this.superTooltip1.SetSuperTooltip(this.buttonXResetCount, new DevComponents.DotNetBar.SuperTooltipInfo("Reset Print Counter", "", "Resets the print counter", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.buttonXResetCount.TabIndex = 81;
           this.buttonXResetCount.Click += new System.EventHandler(this.buttonXResetCount_Click);
           // labelXPrintCounter
           this.labelXPrintCounter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
           this.labelXPrintCounter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXPrintCounter.Location = new System.Drawing.Point(305, 250);
           this.labelXPrintCounter.Name = "labelXPrintCounter";
           this.labelXPrintCounter.Size = new System.Drawing.Size(199, 28);
           this.labelXPrintCounter.TabIndex = 80;
           this.labelXPrintCounter.Text = "Print Counter: XXXX";
           this.labelXPrintCounter.TextAlignment = System.Drawing.StringAlignment.Far;
           // labelXYellowLabelsLeft
           this.labelXYellowLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXYellowLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXYellowLabelsLeft.ForeColor = System.Drawing.Color.Gold;
           this.labelXYellowLabelsLeft.Location = new System.Drawing.Point(217, 112);
           this.labelXYellowLabelsLeft.Name = "labelXYellowLabelsLeft";
           this.labelXYellowLabelsLeft.Size = new System.Drawing.Size(64, 29);
           this.labelXYellowLabelsLeft.TabIndex = 79;
           this.labelXYellowLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
           this.labelXYellowLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
           // labelXMagentaLabelsLeft
           this.labelXMagentaLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXMagentaLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXMagentaLabelsLeft.ForeColor = System.Drawing.Color.DarkMagenta;
           this.labelXMagentaLabelsLeft.Location = new System.Drawing.Point(347, 112);
           this.labelXMagentaLabelsLeft.Name = "labelXMagentaLabelsLeft";
           this.labelXMagentaLabelsLeft.Size = new System.Drawing.Size(64, 29);
           this.labelXMagentaLabelsLeft.TabIndex = 78;
           this.labelXMagentaLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
           this.labelXMagentaLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
           // labelXCyanLabelsLeft
           this.labelXCyanLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXCyanLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXCyanLabelsLeft.ForeColor = System.Drawing.Color.DarkCyan;
           this.labelXCyanLabelsLeft.Location = new System.Drawing.Point(281, 112);
           this.labelXCyanLabelsLeft.Name = "labelXCyanLabelsLeft";
           this.labelXCyanLabelsLeft.Size = new System.Drawing.Size(64, 29);
           this.labelXCyanLabelsLeft.TabIndex = 77;
           this.labelXCyanLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
           this.labelXCyanLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
           // labelXBlkLabelsLeft
           this.labelXBlkLabelsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXBlkLabelsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXBlkLabelsLeft.Location = new System.Drawing.Point(137, 112);
           this.labelXBlkLabelsLeft.Name = "labelXBlkLabelsLeft";
           this.labelXBlkLabelsLeft.Size = new System.Drawing.Size(78, 29);
           this.labelXBlkLabelsLeft.TabIndex = 76;
           this.labelXBlkLabelsLeft.TextAlignment = System.Drawing.StringAlignment.Center;
           this.labelXBlkLabelsLeft.TextLineAlignment = System.Drawing.StringAlignment.Near;
           // panelExBlackFill
           this.panelExBlackFill.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExBlackFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExBlackFill.Location = new System.Drawing.Point(137, 0);
           this.panelExBlackFill.Name = "panelExBlackFill";
           this.panelExBlackFill.Size = new System.Drawing.Size(78, 110);
           this.panelExBlackFill.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExBlackFill.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExBlackFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExBlackFill.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExBlackFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExBlackFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExBlackFill.Style.BackgroundImage")));
           this.panelExBlackFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExBlackFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExBlackFill.Style.BorderWidth = 0;
           this.panelExBlackFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExBlackFill.Style.GradientAngle = 90;
           this.panelExBlackFill.TabIndex = 63;
           // panelExYellowFill
           this.panelExYellowFill.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExYellowFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExYellowFill.Location = new System.Drawing.Point(216, 0);
           this.panelExYellowFill.Name = "panelExYellowFill";
           this.panelExYellowFill.Size = new System.Drawing.Size(64, 110);
           this.panelExYellowFill.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExYellowFill.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExYellowFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExYellowFill.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExYellowFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExYellowFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExYellowFill.Style.BackgroundImage")));
           this.panelExYellowFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExYellowFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExYellowFill.Style.BorderWidth = 0;
           this.panelExYellowFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExYellowFill.Style.GradientAngle = 90;
           this.panelExYellowFill.TabIndex = 63;
           // panelExMagentaFill
           this.panelExMagentaFill.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExMagentaFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExMagentaFill.Location = new System.Drawing.Point(346, 0);
           this.panelExMagentaFill.Name = "panelExMagentaFill";
           this.panelExMagentaFill.Size = new System.Drawing.Size(64, 110);
           this.panelExMagentaFill.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExMagentaFill.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExMagentaFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExMagentaFill.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExMagentaFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExMagentaFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExMagentaFill.Style.BackgroundImage")));
           this.panelExMagentaFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExMagentaFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExMagentaFill.Style.BorderWidth = 0;
           this.panelExMagentaFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExMagentaFill.Style.GradientAngle = 90;
           this.panelExMagentaFill.TabIndex = 63;
           // panelExCyanFill
           this.panelExCyanFill.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExCyanFill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExCyanFill.Location = new System.Drawing.Point(281, 0);
           this.panelExCyanFill.Name = "panelExCyanFill";
           this.panelExCyanFill.Size = new System.Drawing.Size(64, 110);
           this.panelExCyanFill.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExCyanFill.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExCyanFill.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExCyanFill.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExCyanFill.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExCyanFill.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExCyanFill.Style.BackgroundImage")));
           this.panelExCyanFill.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExCyanFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExCyanFill.Style.BorderWidth = 0;
           this.panelExCyanFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExCyanFill.Style.GradientAngle = 90;
           this.panelExCyanFill.TabIndex = 62;
           // panelExErrors
           this.panelExErrors.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExErrors.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExErrors.Controls.Add(this.labelXErrTitle);
           this.panelExErrors.Controls.Add(this.progressBarXPurgeAlign);
           this.panelExErrors.Controls.Add(this.buttonXHandleError);
           this.panelExErrors.Controls.Add(this.panelExErrorPict);
           this.panelExErrors.Controls.Add(this.labelXErrorMsg);
           this.panelExErrors.Location = new System.Drawing.Point(176, 9);
           this.panelExErrors.Name = "panelExErrors";
           this.panelExErrors.Size = new System.Drawing.Size(552, 212);
           this.panelExErrors.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExErrors.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExErrors.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExErrors.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExErrors.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExErrors.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelExErrors.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExErrors.Style.BorderWidth = 0;
           this.panelExErrors.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExErrors.Style.GradientAngle = 90;
           this.panelExErrors.TabIndex = 71;
           // labelXErrTitle
           this.labelXErrTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXErrTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXErrTitle.ForeColor = System.Drawing.SystemColors.ControlText;
           this.labelXErrTitle.Location = new System.Drawing.Point(5, 5);
           this.labelXErrTitle.Name = "labelXErrTitle";
           this.labelXErrTitle.Size = new System.Drawing.Size(544, 25);
           this.labelXErrTitle.TabIndex = 75;
           this.labelXErrTitle.Text = "ValroVo Color Label Printer 900";
           this.labelXErrTitle.WordWrap = true;
           // progressBarXPurgeAlign
           this.progressBarXPurgeAlign.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.progressBarXPurgeAlign.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.progressBarXPurgeAlign.Location = new System.Drawing.Point(176, 89);
           this.progressBarXPurgeAlign.Name = "progressBarXPurgeAlign";
           this.progressBarXPurgeAlign.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
           this.progressBarXPurgeAlign.Size = new System.Drawing.Size(360, 32);
           this.progressBarXPurgeAlign.TabIndex = 74;
           this.progressBarXPurgeAlign.Text = "progressBarX1";
           this.progressBarXPurgeAlign.TextVisible = true;
           // buttonXHandleError
           this.buttonXHandleError.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXHandleError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.buttonXHandleError.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
           this.buttonXHandleError.Location = new System.Drawing.Point(421, 178);
           this.buttonXHandleError.Name = "buttonXHandleError";
           this.buttonXHandleError.Size = new System.Drawing.Size(128, 31);
           this.buttonXHandleError.TabIndex = 73;
           this.buttonXHandleError.Text = "Change Cartridges";
           this.buttonXHandleError.Click += new System.EventHandler(this.buttonXHandleError_Click);
           // panelExErrorPict
           this.panelExErrorPict.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelExErrorPict.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelExErrorPict.Location = new System.Drawing.Point(0, 47);
           this.panelExErrorPict.Name = "panelExErrorPict";
           this.panelExErrorPict.Size = new System.Drawing.Size(170, 150);
           this.panelExErrorPict.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelExErrorPict.Style.BackColor1.Alpha = ((byte)(0));
           this.panelExErrorPict.Style.BackColor1.Color = System.Drawing.Color.Transparent;
           this.panelExErrorPict.Style.BackColor2.Alpha = ((byte)(0));
           this.panelExErrorPict.Style.BackColor2.Color = System.Drawing.Color.Transparent;
           this.panelExErrorPict.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelExErrorPict.Style.BorderWidth = 0;
           this.panelExErrorPict.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelExErrorPict.Style.GradientAngle = 90;
           this.panelExErrorPict.TabIndex = 72;
           // labelXErrorMsg
           this.labelXErrorMsg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXErrorMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXErrorMsg.ForeColor = System.Drawing.SystemColors.ControlText;
           this.labelXErrorMsg.Location = new System.Drawing.Point(176, 47);
           this.labelXErrorMsg.Name = "labelXErrorMsg";
           this.labelXErrorMsg.Size = new System.Drawing.Size(373, 132);
           this.labelXErrorMsg.TabIndex = 66;
           this.labelXErrorMsg.Text = "ValroVo Color Label Printer 900";
           this.labelXErrorMsg.WordWrap = true;
           // tabItemStatus
           this.tabItemStatus.AttachedControl = this.tabControlPanel2;
           this.tabItemStatus.Image = ((System.Drawing.Image)(resources.GetObject("tabItemStatus.Image")));
           this.tabItemStatus.Name = "tabItemStatus";
           this.tabItemStatus.Text = "";
           // tabControlPanelCarts
           this.tabControlPanelCarts.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControlPanelCarts.Location = new System.Drawing.Point(57, 0);
           this.tabControlPanelCarts.Name = "tabControlPanelCarts";
           this.tabControlPanelCarts.Padding = new System.Windows.Forms.Padding(1);
           this.tabControlPanelCarts.Size = new System.Drawing.Size(745, 300);
           this.tabControlPanelCarts.Style.BackColor1.Color = System.Drawing.Color.White;
           this.tabControlPanelCarts.Style.BackColor2.Color = System.Drawing.Color.White;
           this.tabControlPanelCarts.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
           this.tabControlPanelCarts.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
           this.tabControlPanelCarts.TabIndex = 1;
           this.tabControlPanelCarts.TabItem = this.tabItemCarts;
           this.tabControlPanelCarts.UseCustomStyle = true;
           // tabItemCarts
           this.tabItemCarts.AttachedControl = this.tabControlPanelCarts;
           this.tabItemCarts.CloseButtonVisible = false;
           this.tabItemCarts.Image = ((System.Drawing.Image)(resources.GetObject("tabItemCarts.Image")));
           this.tabItemCarts.Name = "tabItemCarts";
           this.superTooltip1.SetSuperTooltip(this.tabItemCarts, new DevComponents.DotNetBar.SuperTooltipInfo("Cartridge Utilities Tab", "", "Clicking this tab will bring up the cartridge utilities tab.  This will allow you" +
                       " to change, clean and align your cartridges.", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.tabItemCarts.Text = "";
           // tabControlPanelCost
           this.tabControlPanelCost.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControlPanelCost.Location = new System.Drawing.Point(57, 0);
           this.tabControlPanelCost.Name = "tabControlPanelCost";
           this.tabControlPanelCost.Padding = new System.Windows.Forms.Padding(1);
           this.tabControlPanelCost.Size = new System.Drawing.Size(745, 300);
           this.tabControlPanelCost.Style.BackColor1.Color = System.Drawing.Color.White;
           this.tabControlPanelCost.Style.BackColor2.Color = System.Drawing.Color.White;
           this.tabControlPanelCost.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
           this.tabControlPanelCost.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
           this.tabControlPanelCost.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                       | DevComponents.DotNetBar.eBorderSide.Bottom)));
           this.tabControlPanelCost.TabIndex = 4;
           this.tabControlPanelCost.TabItem = this.tabItemCost;
           this.tabControlPanelCost.UseCustomStyle = true;
           // tabItemCost
           this.tabItemCost.AttachedControl = this.tabControlPanelCost;
           this.tabItemCost.CloseButtonVisible = false;
           this.tabItemCost.Image = ((System.Drawing.Image)(resources.GetObject("tabItemCost.Image")));
           this.tabItemCost.Name = "tabItemCost";
           this.superTooltip1.SetSuperTooltip(this.tabItemCost, new DevComponents.DotNetBar.SuperTooltipInfo("Ink Cost Tab", "", "Clicking this tab will bring up the ink cost tool.  This tool will provide you w" +
                       "ith information on how much the ink costs for a previously printed label.", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.tabItemCost.Text = "";
           this.tabItemCost.Click += new System.EventHandler(this.tabItemCost_Click);
           // tabControlPanelOffsets
           this.tabControlPanelOffsets.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControlPanelOffsets.Location = new System.Drawing.Point(57, 0);
           this.tabControlPanelOffsets.Name = "tabControlPanelOffsets";
           this.tabControlPanelOffsets.Padding = new System.Windows.Forms.Padding(1);
           this.tabControlPanelOffsets.Size = new System.Drawing.Size(745, 300);
           this.tabControlPanelOffsets.Style.BackColor1.Color = System.Drawing.Color.White;
           this.tabControlPanelOffsets.Style.BackColor2.Color = System.Drawing.Color.White;
           this.tabControlPanelOffsets.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
           this.tabControlPanelOffsets.Style.BorderColor.Color = System.Drawing.Color.White;
           this.tabControlPanelOffsets.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                       | DevComponents.DotNetBar.eBorderSide.Bottom)));
           this.tabControlPanelOffsets.TabIndex = 3;
           this.tabControlPanelOffsets.TabItem = this.tabItemOffsets;
           // tabItemOffsets
           this.tabItemOffsets.AttachedControl = this.tabControlPanelOffsets;
           this.tabItemOffsets.CloseButtonVisible = false;
           this.tabItemOffsets.Image = ((System.Drawing.Image)(resources.GetObject("tabItemOffsets.Image")));
           this.tabItemOffsets.Name = "tabItemOffsets";
           this.superTooltip1.SetSuperTooltip(this.tabItemOffsets, new DevComponents.DotNetBar.SuperTooltipInfo("Label Offsets Tab", "", "Clicking this tab will bring up the label offsets tab.  This will allow you to adjust " +
                       "the position of the printed output on the label as well as setting up the printer " +
                       "for different stock/modes.", null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
           this.tabItemOffsets.Text = "";
           // tabControlPanelRFID
           this.tabControlPanelRFID.AutoSize = true;
           this.tabControlPanelRFID.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
           this.tabControlPanelRFID.Dock = System.Windows.Forms.DockStyle.Fill;
           this.tabControlPanelRFID.Location = new System.Drawing.Point(57, 0);
           this.tabControlPanelRFID.Name = "tabControlPanelRFID";
           this.tabControlPanelRFID.Padding = new System.Windows.Forms.Padding(1);
           this.tabControlPanelRFID.Size = new System.Drawing.Size(745, 300);
           this.tabControlPanelRFID.Style.BackColor1.Color = System.Drawing.Color.White;
           this.tabControlPanelRFID.Style.BackColor2.Color = System.Drawing.Color.White;
           this.tabControlPanelRFID.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
           this.tabControlPanelRFID.Style.BorderColor.Color = System.Drawing.Color.White;
           this.tabControlPanelRFID.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                       | DevComponents.DotNetBar.eBorderSide.Bottom)));
           this.tabControlPanelRFID.TabIndex = 5;
           this.tabControlPanelRFID.TabItem = this.tabItemRFID;
           this.tabControlPanelRFID.UseCustomStyle = true;
           // tabItemRFID
           this.tabItemRFID.AttachedControl = this.tabControlPanelRFID;
           this.tabItemRFID.Image = ((System.Drawing.Image)(resources.GetObject("tabItemRFID.Image")));
           this.tabItemRFID.Name = "tabItemRFID";
           this.tabItemRFID.Text = "";
           // backgroundWorkerWatchPrintQueue
           this.backgroundWorkerWatchPrintQueue.WorkerReportsProgress = true;
           this.backgroundWorkerWatchPrintQueue.WorkerSupportsCancellation = true;
           this.backgroundWorkerWatchPrintQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerWatchPrintQueue_DoWork);
           this.backgroundWorkerWatchPrintQueue.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerWatchPrintQueue_ProgressChanged);
           this.backgroundWorkerWatchPrintQueue.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerWatchPrintQueue_RunWorkerCompleted);
           // highlighter1
           this.highlighter1.ContainerControl = this.panelExErrors;
           this.highlighter1.LicenseKey = "DOTNETBAR-LICENSE-KEY";
           // styleManager1
           this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
           this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
           // panelEx2
           this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
           this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
           this.panelEx2.Controls.Add(this.buttonXSmallMode);
           this.panelEx2.Controls.Add(this.labelXStatus);
           this.panelEx2.Controls.Add(this.buttonXInfo);
           this.panelEx2.Dock = System.Windows.Forms.DockStyle.Top;
           this.panelEx2.Location = new System.Drawing.Point(0, 0);
           this.panelEx2.Name = "panelEx2";
           this.panelEx2.Size = new System.Drawing.Size(802, 36);
           this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
           this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
           this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
           this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
           this.panelEx2.Style.BorderWidth = 0;
           this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
           this.panelEx2.Style.GradientAngle = 90;
           this.panelEx2.TabIndex = 75;
           // buttonXSmallMode
           this.buttonXSmallMode.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
           this.buttonXSmallMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
           this.buttonXSmallMode.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
           this.buttonXSmallMode.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSmallMode.Image")));
           this.buttonXSmallMode.Location = new System.Drawing.Point(717, 5);
           this.buttonXSmallMode.Name = "buttonXSmallMode";
           this.buttonXSmallMode.Size = new System.Drawing.Size(38, 28);
           this.buttonXSmallMode.TabIndex = 76;
           this.buttonXSmallMode.Click += new System.EventHandler(this.buttonXSmallMode_Click);
           // labelXStatus
           this.labelXStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                       | System.Windows.Forms.AnchorStyles.Right)));
           this.labelXStatus.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
           this.labelXStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.labelXStatus.ForeColor = System.Drawing.Color.White;
           this.labelXStatus.Location = new System.Drawing.Point(56, 3);
           this.labelXStatus.Name = "labelXStatus";
           this.labelXStatus.Size = new System.Drawing.Size(655, 30);
           this.labelXStatus.TabIndex = 62;
           this.labelXStatus.Text = "Idle";
           // timerAutoRetry
           this.timerAutoRetry.Interval = 30000;
           this.timerAutoRetry.Tick += new System.EventHandler(this.timerAutoRetry_Tick);
           // timerGetPrintheadStatus
           this.timerGetPrintheadStatus.Interval = 10000;
           this.timerGetPrintheadStatus.Tick += new System.EventHandler(this.timerGetPrintheadStatus_Tick);
           // Form1
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
           this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
           this.ClientSize = new System.Drawing.Size(802, 336);
           this.Controls.Add(this.tabControl1);
           this.Controls.Add(this.panelEx2);
           this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
           this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
           this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
           this.MaximizeBox = false;
           this.Name = "Form1";
           this.Text = "ValroVo";
           this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
           this.Load += new System.EventHandler(this.Form1_Load);
           this.Move += new System.EventHandler(this.Form1_Move);
           this.Resize += new System.EventHandler(this.Form1_Resize);
           ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
           this.tabControl1.ResumeLayout(false);
           this.tabControl1.PerformLayout();
           this.tabControlPanel2.ResumeLayout(false);
           this.panelExStatusMode.ResumeLayout(false);
           this.panelExStatus.ResumeLayout(false);
           this.panelExErrors.ResumeLayout(false);
           this.panelEx2.ResumeLayout(false);
           this.ResumeLayout(false);
       }
        #endregion
    }
}
