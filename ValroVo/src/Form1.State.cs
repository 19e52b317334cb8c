/*
 * Drives the printer status window: the constructor loads embedded images and strings, makes sure
 * the log and crash folders exist, and hooks up tracing and the UI-thread crash handler.
 * SetMainState is the central transition routine. It takes the reported state and error, keeps the
 * RFID repeat counters, and on a change swaps the error and status panels and runs the matching
 * handler. Going from idle to printing it records the job's starting page count. Going from
 * printing to idle it copies the finished job's ink use into xmlLabelPrinter, saves it and zeroes
 * printerData. The bitmap helpers turn ink percentages into embedded image resources for the
 * cartridge and print-head displays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Xml.XPath;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;
using System.Management;
using System.Text;
using DevComponents.DotNetBar.Validator;
using System.Collections;
using System.IO;
using System.Globalization;
namespace ValroVo
{
	public partial class Form1 : Office2007Form
	{
		/// <summary>
		/// Reads strings from the "ValroVo.ValroVo" resource set inside this assembly; the
		/// constructor passes it to StringHandler, and the error branches fetch their texts through
		/// myStringHandler.GetString.
		/// </summary>
		public System.Resources.ResourceManager m_ResourceManager = new System.Resources.ResourceManager("ValroVo.ValroVo", System.Reflection.Assembly.GetExecutingAssembly());

		// Create a CultureInfo object for the various languages we currently support
		private CultureInfo m_EnglishCulture = new CultureInfo("en-US");
		private CultureInfo m_SpanishCulture = new CultureInfo("es-ES");
		private CultureInfo m_GermanCulture = new CultureInfo("de-DE");
		private CultureInfo m_FrenchCulture = new CultureInfo("fr-FR");
		private CultureInfo m_ItalianCulture = new CultureInfo("it-IT");
		private CultureInfo m_JapaneseCulture = new CultureInfo("ja-JP");
		private CultureInfo m_KoreanCulture = new CultureInfo("ko-KR");
		private CultureInfo m_ChineseCulture = new CultureInfo("zh-CHS");
		private CultureInfo m_ChineseTradCulture = new CultureInfo("zh-tw");

		/// <summary>
		/// Shared trace source; the constructor adds one MyTraceListener that writes to
		/// ValroVo.log with timestamps, and most trace calls here are followed by Flush so entries
		/// reach the file promptly.
		/// </summary>
		public System.Diagnostics.TraceSource trace = new System.Diagnostics.TraceSource("ValroVo");

		/// <summary>
		/// Everything here runs before InitializeComponent, so fields set here must not touch
		/// designer controls; the controls exist only after the last call.
		/// </summary>
		public Form1()
		{
			// Load up the string handler for accessing the strings
			myStringHandler = new StringHandler(m_ResourceManager);

			formLoaded = false;
			
			DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Black);
			
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();

			// The message mode starts as Unknown until the status code sets a real mode.
			currentMsgMode = Form1.MsgMode.Unknown;

			// Unhandled exceptions on the UI thread go to this handler, which is given the
			// PTI\Crashes folder created below under CommonApplicationData.
			handler = new ThreadExceptionHandler( Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Crashes");
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(handler.Application_ThreadException);

			formMoved = false;
			currentPrintFile = "";
			// No print file is known yet, the robot state starts as 'I', nothing is being
			// cancelled and the queue counters start at zero.
			currentRobotState = 'I';
			fCancelling = false;
			queueStaticCounter = 0;
			queueStaticBroughtToFront = false;

			// Queue info starts with all three counts at zero until real queue data replaces it.
			currentQueueInfo = new QueueInfo(0,0,0);

			// These loads have no try/catch, unlike the helper methods below, so a missing
			// resource name makes the constructor itself fail.
			PictIdle = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.LX900.LX900.png"));
			PictError = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.LX900.lx900Fail.png"));
			PictInstallRoll = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.LX900.InstallRoll3.png"));
			PictRemoveStock = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.LX900.PreCart2.png"));
			PictUnload = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.LX900.PreCart.png"));

			// Create the initial Crash_Dump and Logging directoires (if they don't already exist)
			System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers");
			// Exists is checked first, although CreateDirectory also succeeds when the folder is
			// already there.
			if (!di.Exists)
			{
				System.IO.Directory.CreateDirectory(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers");
			}

			// Create the initial Crash_Dump and Logging directoires (if they don't already exist)
			System.IO.DirectoryInfo diCrashes = new System.IO.DirectoryInfo(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Crashes");
			if (!diCrashes.Exists)
			{
				System.IO.Directory.CreateDirectory(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Crashes");
			}

			// The log file lives in the Drivers folder created just above.
			MyTraceListener myListener = new MyTraceListener(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + "\\PTI\\Drivers\\ValroVo.log");
			myListener.TraceOutputOptions = TraceOptions.DateTime;

			trace.Listeners.Add(myListener);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// Anytime we need to send a message to another app... This will provide an easy way to do it
		public bool SendPipeCmd(string sCmd)
		{
			// Returns true whenever Write returns; an exception from Write reaches the caller
			// instead of a false result.
			myPipes.Write(sCmd);
			return true;
		}

		// Takes in the percent of ink and returns the modified bitmap object with the percentage filled in
		public System.Drawing.Bitmap GetBitmapForPrintHead(int nPercent)
		{
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			System.Drawing.Bitmap ret = null;
			// The percentage is rounded up to the next available image step; 0, negative values
			// and anything above 101 all use the 0 image, and 101 has its own image.
			int nInkValueForImage = 0;

			// Set Which image to use
			// Find matching image to nPercent
			if (nPercent == 0){nInkValueForImage = 0;}
			else if (nPercent > 0 && nPercent < 5) {nInkValueForImage = 5;}
			else if (nPercent >= 5 && nPercent < 15) {nInkValueForImage = 15;}
			else if (nPercent >= 15 && nPercent < 20) {nInkValueForImage = 20;}
			else if (nPercent >= 20 && nPercent < 30) {nInkValueForImage = 30;}
			else if (nPercent >= 30 && nPercent < 40) {nInkValueForImage = 40;}
			else if (nPercent >= 40 && nPercent < 50) {nInkValueForImage = 50;}
			else if (nPercent >= 50 && nPercent < 60) {nInkValueForImage = 60;}
			else if (nPercent >= 60 && nPercent < 70) {nInkValueForImage = 70;}
			else if (nPercent >= 70 && nPercent < 80) {nInkValueForImage = 80;}
			else if (nPercent >= 80 && nPercent < 90) {nInkValueForImage = 90;}
			else if (nPercent >= 90 && nPercent <= 100) {nInkValueForImage = 100;}
			else if (nPercent == 101){nInkValueForImage = 101;}
			else {nInkValueForImage = 0;}

			// Example: nPercent 37 falls in the 30–39 range, so it becomes 40 and loads
			// "printhead_40.png"; 3 gives 5 and 12 gives 15.
			string sName = "ValroVo.Bitmaps.printHead.printhead_" + nInkValueForImage.ToString() + ".png";
			try
			{
				ret = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream(sName));
			}
			catch
			{
				// On any load failure the error is logged and null is returned, so callers must
				// accept a null bitmap.
				trace.TraceEvent(TraceEventType.Information, 1, "Error loading " + sName);
				trace.Flush();
			}
			return ret;
		}

		// Takes in the cart index (0-3) and the percent on ink remaining and returns the modified bitmap object with the percentage filled in
		public System.Drawing.Bitmap GetBitmapForCart(int nCart, int nPercent)
		{
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			System.Drawing.Bitmap ret = null;
			// Same rounding as the print-head helper, except that 5–14 map to the 20 image instead
			// of 15 and 102 has its own image.
			int nInkValueForImage = 0;


			// Set Which image to use
			// Find matching image to nPercent
			if (nPercent == 0){nInkValueForImage = 0;}
			else if (nPercent > 0 && nPercent < 5) {nInkValueForImage = 5;}
			else if (nPercent >= 5 && nPercent < 15) {nInkValueForImage = 20;}
			else if (nPercent >= 15 && nPercent < 20) {nInkValueForImage = 20;}
			else if (nPercent >= 20 && nPercent < 30) {nInkValueForImage = 30;}
			else if (nPercent >= 30 && nPercent < 40) {nInkValueForImage = 40;}
			else if (nPercent >= 40 && nPercent < 50) {nInkValueForImage = 50;}
			else if (nPercent >= 50 && nPercent < 60) {nInkValueForImage = 60;}
			else if (nPercent >= 60 && nPercent < 70) {nInkValueForImage = 70;}
			else if (nPercent >= 70 && nPercent < 80) {nInkValueForImage = 80;}
			else if (nPercent >= 80 && nPercent < 90) {nInkValueForImage = 90;}
			else if (nPercent >= 90 && nPercent <= 100) {nInkValueForImage = 100;}
			else if (nPercent == 101){nInkValueForImage = 101;}
			else if (nPercent == 102){nInkValueForImage = 102;}
			else {nInkValueForImage = 0;}

			// nCart selects the colour: 0 cyan, 1 magenta, 2 yellow, 3 black; any other index
			// loads nothing and returns null without logging.
			if (nCart == 0)
			{
				// Example: nCart 2 with nPercent 55 rounds to 60 and loads "yellow_60.png".
				string sName = "ValroVo.Bitmaps.carts.cyan_" + nInkValueForImage.ToString() + ".png";
				try
				{
					ret = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream(sName));
				}
				catch
				{
					trace.TraceEvent(TraceEventType.Information, 1, "Error loading " + sName);
					trace.Flush();
				}
			}
			else if (nCart == 1)
			{
				string sName = "ValroVo.Bitmaps.carts.magenta_" + nInkValueForImage.ToString() + ".png";
				try
				{
					ret = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream(sName));
				}
				catch
				{
					trace.TraceEvent(TraceEventType.Information, 1, "Error loading " + sName);
					trace.Flush();
				}
			}
			else if (nCart == 2)
			{
				string sName = "ValroVo.Bitmaps.carts.yellow_" + nInkValueForImage.ToString() + ".png";
				try
				{
					ret = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream(sName));
				}
				catch
				{
					trace.TraceEvent(TraceEventType.Information, 1, "Error loading " + sName);
					trace.Flush();
				}
			}
			else if (nCart == 3)
			{
				string sName = "ValroVo.Bitmaps.carts.black_" + nInkValueForImage.ToString() + ".png";
				try
				{
					ret = new System.Drawing.Bitmap(thisExe.GetManifestResourceStream(sName));
				}
				catch
				{
					trace.TraceEvent(TraceEventType.Information, 1, "Error loading " + sName);
					trace.Flush();
				}
			}
			// Null if the cart index is outside 0–3 or the resource failed to load.
			return ret;
		}

		public void SetMainString(string sMsg)
		{
			labelXStatus.Text = sMsg;
		}

		/// <summary>
		/// Does nothing when no process with the given name is running; otherwise shows and
		/// restores this form, brings the first matching process's main window forward, then calls
		/// MoveWindowToFront(true).
		/// </summary>
		private void ActivateApplication(string briefAppName) 
		{
			Process[] myProcesses; 
			myProcesses = Process.GetProcessesByName(briefAppName); 

			//Activate the first application we find with this name.
			if(myProcesses.Length > 0) 
			{
				this.Show();
				this.WindowState = FormWindowState.Normal;
				ShowWindow(myProcesses[0].MainWindowHandle, SW_RESTORE);
				SetForegroundWindow(myProcesses[0].MainWindowHandle);
				MoveWindowToFront(true);
			}
		}

		/// <summary>
		/// Applies a new printer state and error to the UI; it may be called repeatedly with the
		/// same values, and only a real change in state or error reruns the panel logic, while the
		/// RFID counters and UpdateStatus run on every call.
		/// </summary>
		private void SetMainState(Form1.MainState stateIn, Errors errorIn)
		{
			// SDK # 37780 bugs #385 #386 #387 #388
			// Just make sure our state doesn't get out of sync		
			progressBarXPurgeAlign.Visible = false;

			// Handle the RFID Error counter
			if (errorIn == Errors.RFIDNoTags)
			{
				// Each RFID counter counts consecutive calls that report its error, capped at 3,
				// and drops to 0 on any call with a different error. Example: NoTags four times
				// gives 1, 2, 3, 3; a following MultTags resets the NoTags counter to 0 and sets
				// the MultTags counter to 1.
				if (errorCounterRFIDNoTags >= 3)
				{
					errorCounterRFIDNoTags = 3;
				}
				else
				{
					errorCounterRFIDNoTags++;
				}
				trace.TraceEvent(TraceEventType.Information, 1, "RFIDNoTags error set counter to " + errorCounterRFIDNoTags.ToString());
				trace.Flush();
			}
			else
			{
				errorCounterRFIDNoTags = 0;
			}

			if (errorIn == Errors.RFIDMultTags)
			{
				if (errorCounterMultTags >= 3)
				{
					errorCounterMultTags = 3;
				}
				else
				{
					errorCounterMultTags++;
				}
				trace.TraceEvent(TraceEventType.Information, 1, "RFIDMultTags error set counter to " + errorCounterMultTags.ToString());
				trace.Flush();
			}
			else
			{
				errorCounterMultTags = 0;
			}

			if (errorIn == Errors.RFIDFailedProgramming)
			{
				if (errorCounterRFIDFailedProgramming >= 3)
				{
					errorCounterRFIDFailedProgramming = 3;
				}
				else
				{
					errorCounterRFIDFailedProgramming++;
				}
				trace.TraceEvent(TraceEventType.Information, 1, "RFIDFailedProgramming error set counter to " + errorCounterRFIDFailedProgramming.ToString());
				trace.Flush();
			}
			else
			{
				errorCounterRFIDFailedProgramming = 0;
			}

			// From here on the code runs only on a change; the three tabs are made visible first,
			// and the printing branch hides them again.
			if (state != stateIn || error != errorIn)
			{
				tabItemCarts.Visible = true;
				tabItemOffsets.Visible = true;
                tabItemRFID.Visible = true;


				// Logged before state is assigned, so "From" shows the previous values.
				trace.TraceEvent(TraceEventType.Information, 1, "STATE CHANGE: From "+ state.ToString() + " to " + stateIn.ToString() + "  ERROR CHANGE: From " + error.ToString() + " to " + errorIn.ToString());

				// An error brings this application forward, returns to small mode, stops the ink
				// background work and shows the status tab before the error-specific text is
				// filled in.
				if (stateIn == Form1.MainState.Error)
				{
					// Handles button Visibility
					buttonXCancel.Visible = true;
                        
					// Focus on app
					ActivateApplication("ValroVo");

					// Make sure we're back in small mode
					GoToSmallMode(false);

					// Make sure the ink is reset so the center shows the default image 
					ctrlInk.CloseBackgroundProcess();

					tabControl1.SelectedTab = tabItemStatus;
                    
					// The error is stored before the handler runs; errors not listed in any branch
					// below leave the message labels unchanged and only get the shared error
					// image, panels and highlight.
					error = errorIn;
					if (error == Errors.StockNeeded || error == Errors.NoLoop || error == Errors.TOFError)
					{
						// Handle by telling user to change stock, and restart print job
						HandleStockError();
					}
					else if (error == Errors.LowInk || error == Errors.VeryLowInk || error == Errors.InvalidCartridge|| error == Errors.MissingCartridge|| error == Errors.OutOfInk)
					{
						HandleCartridgeError();
					}
					else if (error == Errors.RFIDFailedProgramming || error == Errors.RFIDMultTags || error == Errors.RFIDNoTags ||
						     error == Errors.RFIDModuleNotConnected || error == Errors.RFIDTagLocked || error == Errors.RFIDWriteAddressError)
					{
						// Handle by telling user to check RFID tags and retry
						HandleRFIDError();
					}
					else if (error == Errors.AlignRequired)
					{
						// Handle align error
						HandleAlignReqError();
					}
					else if (error == Errors.PurgeRequired)
					{
						// Handle purge error
						HandlePurgeReqError();
					}
					else if (error == Errors.Fatal)
					{
						// Fatal and NoStatus errors have no picture and no handle button, only the
						// message texts.
						labelXStatus.Text = myStringHandler.GetString("ErrorFatalPrinting");
						labelXErrorMsg.Text = myStringHandler.GetString("ErrorFatalPrintingMsg");
						panelExErrorPict.Style.BackgroundImage = null;
						buttonXHandleError.Visible = false;
					}
					else if (error == Errors.NoStatus)
					{
						labelXStatus.Text = myStringHandler.GetString("ErrorNoStatus");
						labelXErrorMsg.Text = myStringHandler.GetString("ErrorNoStatusMsg");
						panelExErrorPict.Style.BackgroundImage = null;
						buttonXHandleError.Visible = false;
					}
					reflectionImage1.Image = PictError;
						
					panelExErrors.Visible = true;
					panelExStatus.Visible = false;

					// The red focus highlight marks the error state; UpdateHighlights applies the
					// new colour.
					highlighter1.FocusHighlightColor = eHighlightColor.Red;
					highlighter1.UpdateHighlights();
					
				}
				else if (stateIn == Form1.MainState.Printing)
				{
					// If we're in Idle going to printing, we want to make sure form is up front!
					if (state == Form1.MainState.Idle)
					{
						// Grab a quote protecting so we don't spam it
						quoteValid = true;
						// Reset the form is cancelling flag
						fCancelling = false;
						// SDK 38027 - Reset the queueStaticBroughtToFront
						queueStaticBroughtToFront = false;
						// Reset the print counter/file
						// Log it out FIRST
						trace.TraceEvent(TraceEventType.Information, 1, "********************************************************************");
						trace.TraceEvent(TraceEventType.Information, 1, "**********************  NEW PRINT IDLE -> PRINT  *******************");
						trace.TraceEvent(TraceEventType.Information, 1, "********************************************************************");
						trace.TraceEvent(TraceEventType.Information, 1, "   New Print Count From " + jobStartPrintCount.ToString() + " to " + printerData.currentPage);
						// The printer's current page count becomes the baseline for this job, and
						// the job's page total restarts at 0.
						jobStartPrintCount = Convert.ToUInt32(printerData.currentPage);
						printerData.totalPagesInLastJob = 0;
						if (!string.IsNullOrEmpty(printerData.lastPrintFile))
						{
							if (currentPrintFile == "" || !printerData.lastPrintFile.StartsWith(currentPrintFile))
							{
								trace.TraceEvent(TraceEventType.Information, 1, "!!! New Print File From " + currentPrintFile + " to " + printerData.lastPrintFile);
								currentPrintFile = printerData.lastPrintFile;
							}
						}
						// The window is brought forward only at job start, not on every printing
						// update.
						MoveWindowToFront(false);
					}
					// Handles button Visibility
					buttonXContinue.Visible = false;
					buttonXRetry.Visible = false;
					// Not accessable while printing
					tabItemCarts.Visible = false;
					tabItemOffsets.Visible = false;
					tabItemRFID.Visible = false;
					buttonXCancel.Visible = true;

					trace.TraceEvent(TraceEventType.Information, 1, "   PRINTING STATE");
					tabControl1.SelectedTab = tabItemStatus;
					reflectionImage1.Image = PictIdle;
					panelExErrors.Visible = false;
					panelExStatus.Visible = true;
				}
				else if (stateIn == Form1.MainState.Idle)
				{
					// SDK #38027 - When we get here, make sure we're not cancelling
					fCancelling = false;
					// Only Printing to Idle is treated as a finished job whose ink use may be
					// saved.
					if (state == Form1.MainState.Printing)
					{
						trace.TraceEvent(TraceEventType.Information, 1, "********************************************************************");
						trace.TraceEvent(TraceEventType.Information, 1, "***************************  JOB COMPLETE  PRINTING->IDLE *************************");
						trace.TraceEvent(TraceEventType.Information, 1, "********************************************************************");
						// Log it out FIRST
						trace.TraceEvent(TraceEventType.Information, 1, "   QUEUE:  No Docs Left In Queue set state to idle");
						trace.Flush();
						// All four colour percentages at zero means no usage was recorded, so
						// nothing is saved and the cost tab is not shown; the spit counts are not
						// part of this test.
						if (printerData.lastPrintCyanPercent == 0 && printerData.lastPrintMagentaPercent == 0 && printerData.lastPrintYellowPercent == 0 && printerData.lastPrintBlackPercent == 0)
						{
							trace.TraceEvent(TraceEventType.Information, 1, "   LastPrint: NOT Updating last print values (all 0)");
							trace.Flush();
						}
						else
						{
							// When xmlLabelPrinter is null the usage is not saved, but the cost
							// tab is still shown and printerData is still zeroed below.
							if (xmlLabelPrinter != null)
							{
								trace.TraceEvent(TraceEventType.Information, 1, "   LastPrint: Updating last print in XML values based on " + printerData.totalPagesInLastJob.ToString() + " Pages");
								trace.TraceEvent(TraceEventType.Information, 1, "      lastPrintFile from " + xmlLabelPrinter.lastPrintFile + " to " + printerData.lastPrintFile);
								trace.TraceEvent(TraceEventType.Information, 1, "      lastPrintCyanPercent from " + xmlLabelPrinter.lastPrintCyanPercent.ToString("0.000") + " to " + printerData.lastPrintCyanPercent.ToString("0.000"));
								trace.TraceEvent(TraceEventType.Information, 1, "      lastPrintMagentaPercent from " + xmlLabelPrinter.lastPrintMagentaPercent.ToString("0.000") + " to " + printerData.lastPrintMagentaPercent.ToString("0.000"));
								trace.TraceEvent(TraceEventType.Information, 1, "      lastPrintYellowPercent from " + xmlLabelPrinter.lastPrintYellowPercent.ToString("0.000") + " to " + printerData.lastPrintYellowPercent.ToString("0.000"));
								trace.TraceEvent(TraceEventType.Information, 1, "      lastPrintBlackPercent from " + xmlLabelPrinter.lastPrintBlackPercent.ToString("0.000") + " to " + printerData.lastPrintBlackPercent.ToString("0.000"));

								// SDK # 42596 Make sure these values are updated in one shot
								// so the xml thread doesn't write something bad
								lock (xmlLabelPrinter)
								{
									// CreateXMLAndSave runs inside the same lock as the eleven
									// assignments, so the saved file reflects one complete job.
									xmlLabelPrinter.lastPrintCyanPercent = printerData.lastPrintCyanPercent;
									xmlLabelPrinter.lastPrintCyanSpits = printerData.lastPrintCyanSpits;
									xmlLabelPrinter.lastPrintMagentaPercent = printerData.lastPrintMagentaPercent;
									xmlLabelPrinter.lastPrintMagentaSpits = printerData.lastPrintMagentaSpits;
									xmlLabelPrinter.lastPrintYellowPercent = printerData.lastPrintYellowPercent;
									xmlLabelPrinter.lastPrintYellowSpits = printerData.lastPrintYellowSpits;
									xmlLabelPrinter.lastPrintBlackPercent = printerData.lastPrintBlackPercent;
									xmlLabelPrinter.lastPrintBlackSpits = printerData.lastPrintBlackSpits;
									xmlLabelPrinter.lastPrintFile = printerData.lastPrintFile;
									xmlLabelPrinter.lastPrintUpdated = DateTime.Now;
									xmlLabelPrinter.lastPrintNumLabels = printerData.totalPagesInLastJob;
									xmlLabelPrinter.CreateXMLAndSave();
								}
							}

							// The cost tab appears once a job with recorded ink use completes, and
							// the per-job values are zeroed so the next job starts counting from
							// nothing.
							this.tabItemCost.Visible = true;
							trace.TraceEvent(TraceEventType.Information, 1, "   LastPrint: Resetting Printerdata ");
							printerData.lastPrintCyanPercent = 0;
							printerData.lastPrintCyanSpits = 0;
							printerData.lastPrintMagentaPercent = 0;
							printerData.lastPrintMagentaSpits = 0;
							printerData.lastPrintYellowPercent = 0;
							printerData.lastPrintYellowSpits = 0;
							printerData.lastPrintBlackPercent = 0;
							printerData.lastPrintBlackSpits = 0;
							trace.Flush();
						}
					}
					// Handles button Visibility
					buttonXCancel.Visible = false;
					buttonXContinue.Visible = false;
					buttonXRetry.Visible = false;

					trace.TraceEvent(TraceEventType.Information, 1, "   Resetting Print Counter and Last Print File");
					// The print file and page baseline are cleared on any change into Idle,
					// including from Error, so the next Idle-to-Printing change sets them afresh.
					currentPrintFile = "";
					jobStartPrintCount = 0;
					tabControl1.SelectedTab = tabItemStatus;
					reflectionImage1.Image = PictIdle;
					panelExErrors.Visible = false;
					panelExStatus.Visible = true;
				}
			}
			// State and error are assigned only after the branches, because they compare against
			// the previous values; UpdateStatus then refreshes the main status text on every call.
			state = stateIn;
			error = errorIn;
			// Set the main string
			UpdateStatus();
		}
	}
}
