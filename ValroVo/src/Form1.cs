/*
 * Declares the main status window as a DotNetBar Office2007Form. It imports three Win32 functions:
 * one reads integer settings from a profile file, and two bring a window forward and set how it is
 * shown. It holds the designer-built panels, tabs, buttons and labels, plus two BackgroundWorkers
 * and two WinForms timers. It also keeps session state shared by the form's methods: the printer
 * and command-line arguments, the job's starting print count, error counters, per-colour ink error
 * flags and status bitmaps. Only Dispose has a body here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Chilkat;
using System.Management;
using DevComponents.DotNetBar;
using ValroVo.Properties;
using ValroVo.Classes;
namespace ValroVo
{public partial class Form1 : DevComponents.DotNetBar.Office2007Form {
		/// <summary>
		/// GetPrivateProfileInt returns defaultVal when the section, key or file cannot be found,
		/// so callers always get a usable integer.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern int GetPrivateProfileInt(string sectionName, string keyName, int defaultVal, string fileName);
		/// <summary>
		/// The Win32 call returns nonzero when the window was brought to the foreground and zero
		/// when it was not; the result is declared as int here.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int SetForegroundWindow(IntPtr hwnd);
		/// <summary>
		/// ShowWindow takes one of the SW_ show commands below as nCmdShow.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
		/// <summary>
		/// These are the standard Win32 show-command values; SW_RESTORE brings a minimized window
		/// back to its earlier size and position, unlike SW_SHOW.
		/// </summary>
		const int SW_SHOW = 5;
		const int SW_MINIMIZE = 6;
		const int SW_RESTORE = 9;
		/// <summary>
		/// Dispose frees the components in this container, and only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// A BackgroundWorker runs its DoWork handler on a thread-pool thread, so that handler must
		/// not touch controls directly.
		/// </summary>
		private System.ComponentModel.BackgroundWorker backgroundWorkerWatchPipe;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		private DevComponents.DotNetBar.PanelEx panelExStatusMode;
		private DevComponents.DotNetBar.Controls.ReflectionImage reflectionImage1;
		private DevComponents.DotNetBar.PanelEx panelExErrors;
		private DevComponents.DotNetBar.PanelEx panelExStatus;
		private DevComponents.DotNetBar.LabelX labelXErrorMsg;
		private DevComponents.DotNetBar.PanelEx panelExErrorPict;
		private DevComponents.DotNetBar.ButtonX buttonXHandleError;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelCarts;
		private DevComponents.DotNetBar.TabItem tabItemCarts;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabItemStatus;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelOffsets;
		private DevComponents.DotNetBar.TabItem tabItemOffsets;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelCost;
		private DevComponents.DotNetBar.TabItem tabItemCost;
		private System.ComponentModel.BackgroundWorker backgroundWorkerWatchPrintQueue;
		private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
		private DevComponents.DotNetBar.Controls.ProgressBarX progressBarXPurgeAlign;
		private DevComponents.DotNetBar.PanelEx panelExBlackFill;
		private DevComponents.DotNetBar.PanelEx panelExYellowFill;
		private DevComponents.DotNetBar.PanelEx panelExMagentaFill;
		private DevComponents.DotNetBar.PanelEx panelExCyanFill;
		private DevComponents.DotNetBar.ButtonX buttonXCancel;
		private DevComponents.DotNetBar.ButtonX buttonXContinue;
		private DevComponents.DotNetBar.StyleManager styleManager1;
		private DevComponents.DotNetBar.ButtonX buttonXInfo;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.LabelX labelXStatus;
		private DevComponents.DotNetBar.LabelX labelXYellowLabelsLeft;
		private DevComponents.DotNetBar.LabelX labelXMagentaLabelsLeft;
		private DevComponents.DotNetBar.LabelX labelXCyanLabelsLeft;
		private DevComponents.DotNetBar.LabelX labelXBlkLabelsLeft;
		private DevComponents.DotNetBar.ButtonX buttonXSmallMode;
		private DevComponents.DotNetBar.LabelX labelXErrTitle;
		private DevComponents.DotNetBar.LabelX labelXPrintCounter;
		private DevComponents.DotNetBar.ButtonX buttonXResetCount;
		private DevComponents.DotNetBar.ButtonX buttonXRefresh;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelRFID;
		private DevComponents.DotNetBar.TabItem tabItemRFID;
		private DevComponents.DotNetBar.ButtonX buttonXRetry;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread, so its handlers can update controls
		/// without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer timerAutoRetry;
		private DevComponents.DotNetBar.LabelX labelX1PrintHeadPercent;
		private DevComponents.DotNetBar.PanelEx panelExPrintHead;
		private DevComponents.DotNetBar.LabelX labelX1;
		private System.Windows.Forms.Timer timerGetPrintheadStatus;
		public string printer;
		private NamedPipes myPipes;
		public StringHandler myStringHandler;
		private CtrlInk ctrlInk;
		private CtrlRFID ctrlRFID;
		private CtrlOffsets ctrlOffsets;
		private CtrlQuoteToolNew ctrlCost;
		private PrinterData printerData;
		private QueueInfo currentQueueInfo;
		private MsgMode currentMsgMode;
		private bool formMoved;
		private bool formLoaded;
		private bool fCancelling;
		public bool quoteValid;
		private int errorCounterRFIDNoTags;
		private int errorCounterMultTags;
		private int errorCounterRFIDFailedProgramming;
		public string ArgPrinterName;
		public string ArgCommand;
		public string ArgPrintFile;
		public string currentPrintFile;
		public uint jobStartPrintCount;
		private int queueStaticCounter;
		private bool queueStaticBroughtToFront;
		private XMLLabelPrinter xmlLabelPrinter;
		private MainState state;
		public Errors error;
		private bool cyanError;
		private bool magentaError;
		private bool yellowError;
		private bool blackError;
		public bool stockInSensor;
		public char currentRobotState;
		private ThreadExceptionHandler handler;
		private Bitmap PictIdle;
		private Bitmap PictError;
		private Bitmap PictInstallRoll;
		private Bitmap PictRemoveStock;
		private Bitmap PictUnload;

		/// <summary>
		/// The managed components are released only when disposing is true, which is the explicit
		/// Dispose path rather than finalization. base.Dispose runs on both paths, so the form's
		/// own resources are always released.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
