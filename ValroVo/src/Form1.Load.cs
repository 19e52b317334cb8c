/*
 * Start-up code for the main status window. Form1_Load picks the UI language and builds the four
 * tab controls. It then settles on one printer, either from the printer name passed on the command
 * line or by searching the WMI Win32_Printer list for a matching driver and testing each match
 * with a status refresh. For that printer it opens the driver's named-pipe pair through SetupPipe,
 * loads or creates its per-printer XML settings and places the window with one of the
 * SetNewWindowPosition overloads. Last, it applies the command-line command, settles the print
 * head life display and starts the pipe and queue background workers. Properties.Settings.Default
 * is shared state throughout, and PrinterName must be assigned before SetupPipe reads it.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO.Pipes;
using System.Management;
using ValroVo.Classes;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ValroVo
{
    public partial class Form1 : Office2007Form
    {
        /// <summary>
        /// Runs the whole start-up sequence on the UI thread. Every path that cannot settle on a
        /// usable printer shows a message, closes the form and returns early, so the workers at the
        /// end are started only when a printer was chosen.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

            // Resets per-session state before anything reads it: a fresh PrinterData, no ink
            // colour flagged in error, no error code and the quote marked valid.
            printerData = new PrinterData();
            blackError = cyanError = magentaError = yellowError = false;
            error = Errors.NoError;
            quoteValid = true;
            this.progressBarXPurgeAlign.Visible = false;

            // All four tab controls share the same string handler and trace source, so the
            // language set below also reaches them when strings are refreshed.
            ctrlInk = new CtrlInk(myStringHandler, trace);
            ctrlInk.Dock = DockStyle.Fill;
            
            ctrlOffsets = new CtrlOffsets(myStringHandler, trace);
            ctrlOffsets.Dock = DockStyle.Fill;
            
            ctrlCost = new CtrlQuoteToolNew(myStringHandler, trace);
            ctrlCost.Dock = DockStyle.Fill;

            ctrlRFID = new CtrlRFID(myStringHandler, trace);
            ctrlRFID.Dock = DockStyle.Fill;

            this.tabControlPanelRFID.Controls.Add(ctrlRFID);

            this.tabControlPanelCarts.Controls.Add(ctrlInk);
            this.tabControlPanelOffsets.Controls.Add(ctrlOffsets);
            this.tabControlPanelCost.Controls.Add(ctrlCost);
            
            // Each tab panel takes its size from the control it hosts, so the panel fits the
            // control's designed layout.
            this.tabControlPanelCarts.Size = ctrlInk.Size;
            this.tabControlPanelRFID.Size = ctrlRFID.Size;
            this.tabControlPanelCost.Size = ctrlCost.Size;

            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "--------------------------------------------------------");
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "--------------------------------------------------------");
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "-----------   Starting ValroVo " + Application.ProductVersion + "   ---------------");
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "--------------------------------------------------------");
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "--------------------------------------------------------");
            // Logs the raw command-line values, which decide both the printer search branch and
            // the command handling further down.
            trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   CMD Line " + ArgPrinterName + ", " + ArgCommand + ", " + ArgPrintFile);
            trace.Flush();

            // A stored Language of 0 means none has been chosen yet, so it is inferred from the UI
            // culture. Any other value is cast straight to Languages.
            if (Properties.Settings.Default.Language == 0)
            {
                //look at preferences to get default language.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es")
                {
                    SetLanguageAtStart(Languages.Spanish);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de")
                {
                    SetLanguageAtStart(Languages.German);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                {
                    SetLanguageAtStart(Languages.French);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it")
                {
                    SetLanguageAtStart(Languages.Italian);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja")
                {
                    SetLanguageAtStart(Languages.Japanese);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ko")
                {
                    SetLanguageAtStart(Languages.Korean);
                }
                else if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                {
                    // Chinese needs a second test because the two-letter code is "zh" for both
                    // scripts. The Windows three-letter name "CHS" selects Simplified, and every
                    // other zh culture falls through to Traditional.
                    if (Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName == "CHS")
                    {
                        SetLanguageAtStart(Languages.ChineseSimp);
                    }
                    else
                    {
                        SetLanguageAtStart(Languages.ChineseTrad);
                    }
                }
                else
                {
                    // Any culture not listed above, for example "pt" or "nl", falls back to
                    // English.
                    SetLanguageAtStart(Languages.English);
                }
            }
            else
            {
                //look at preferences to get default language.
                SetLanguageAtStart((Languages)Properties.Settings.Default.Language);
            }

            // Must run after SetLanguageAtStart so that the labels are filled in the chosen
            // language.
            UpdateStrings();
            
            SetMainState(MainState.Idle, Errors.NoError);

			ObjectQuery query = new ObjectQuery("select * from Win32_Printer");

			// A printer name on the command line skips the WMI search entirely. That name is
			// trusted as the target and stored as the saved printer.
			if (!String.IsNullOrEmpty(ArgPrinterName))
			{
				// PrinterName is assigned before SetupPipe because SetupPipe builds the pipe names
				// from this setting.
				Properties.Settings.Default.PrinterName = ArgPrinterName;
				//set up connection to printer
				SetupPipe();                

				Properties.Settings.Default.Save();
				this.Text = Properties.Settings.Default.PrinterName + " Status Monitor";

				trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Printer: " + Properties.Settings.Default.PrinterName);
				trace.Flush();

				// With RFID off, the RFID tab is hidden and the form keeps a fixed height of 360.
				if(!Properties.Settings.Default.RFIDEnabled)
				{
					trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Testing: " + Properties.Settings.Default.PrinterName);
					this.tabItemRFID.Visible = false;
					this.Height = 360;
				}


                // Per-printer settings live in an XML file named after the printer under the
                // common application data folder. CreateXMLAndSave runs before lastWindowLocation
                // is read, so that value comes from this file.
                xmlLabelPrinter = new XMLLabelPrinter(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\Drivers\" + Properties.Settings.Default.PrinterName + ".xml", trace);
                xmlLabelPrinter.printerName = Properties.Settings.Default.PrinterName;
				xmlLabelPrinter.CreateXMLAndSave();

				// Point.Empty means no position was saved. A saved point is reused only if it lies
				// inside the primary screen's working area; otherwise the window goes to the
				// bottom-right corner.
				if (xmlLabelPrinter.lastWindowLocation != System.Drawing.Point.Empty)
				{
					//check if on screen
					if (Screen.PrimaryScreen.WorkingArea.Contains(xmlLabelPrinter.lastWindowLocation))
					{
						SetNewWindowPosition(xmlLabelPrinter.lastWindowLocation);
					}
					else //off screen somewhere so just stick in the bottom right corner.
					{
						SetNewWindowPosition();
					}                    
				}
				else
				{
					//stick in the bottom right corner of the screen.
					SetNewWindowPosition();
				}

				LX900 printer = new LX900(Properties.Settings.Default.PrinterName, trace);
				
				// If this single status refresh fails, the print head life display falls back to
				// the percentage saved in the XML file instead of a live value.
				if (!printer.Refresh(1, 50))
				{
					trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Printer Passed in but unable to get status.  " + Properties.Settings.Default.PrinterName);
					printerData.printHeadLifePercentDisplay = xmlLabelPrinter.printHeadLifePercent;
					trace.Flush();
				}
			}
			else
			{
				// Without a printer name, the search queries Win32_Printer on the local machine
				// and impersonates the current user.
				ConnectionOptions connection = new ConnectionOptions();
				connection.Authentication = AuthenticationLevel.Default;
				connection.Impersonation = ImpersonationLevel.Impersonate;

				// Create the desired scope from the connection info
				ManagementScope scope = new ManagementScope(@"\\" + Environment.MachineName, connection);

				bool foundConnectedPrinter = false;

				ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
				ManagementObjectCollection printers = searcher.Get();

				// First pass: a printer matches if its driver is either the standard driver or the
				// RFID driver named in the settings.
				if (printers != null)
				{
					foreach (ManagementObject val in printers)
					{
						//search by drivers
						if (val.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.DriverName || val.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.RFIDDriverName)
						{                            
							// RFIDEnabled follows the driver of the current match and is saved at
							// once. Because this happens before the connection test, a match that
							// later fails the refresh still changes the flag.
							if(val.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.DriverName)
							{
								Properties.Settings.Default.RFIDEnabled = false;
                                Properties.Settings.Default.Save();
                            }

							if (val.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.RFIDDriverName)
							{
								Properties.Settings.Default.RFIDEnabled = true;
                                Properties.Settings.Default.Save();
                            }

							//have to test if it comes back with data see if its connected.
							LX900 printer = new LX900(val.Properties["Name"].Value.ToString(), trace);
							// A printer counts as connected only if this refresh returns true.
							// This test decides between the two search passes.
							if (printer.Refresh(4, 50))
							{
								foundConnectedPrinter = true;

								// The name is stored before SetupPipe, which reads it from the
								// settings to build the pipe names.
								Properties.Settings.Default.PrinterName = val.Properties["Name"].Value.ToString();

								//set up connection to printer
								SetupPipe();

								Properties.Settings.Default.Save();
								this.Text = Properties.Settings.Default.PrinterName + " Status Monitor";

								trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Found CONNECTED Printer: " + Properties.Settings.Default.PrinterName);
								trace.Flush();

                                xmlLabelPrinter = new XMLLabelPrinter(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\PTI\Drivers\" + Properties.Settings.Default.PrinterName + ".xml", trace);
                                xmlLabelPrinter.printerName = Properties.Settings.Default.PrinterName;
                                xmlLabelPrinter.CreateXMLAndSave();


                                // Every branch below breaks out of the foreach, so the first
                                // connected match wins and later printers are not tested.
                                if (xmlLabelPrinter.lastWindowLocation != System.Drawing.Point.Empty)
                                {
                                    //check if on screen
                                    if (Screen.PrimaryScreen.WorkingArea.Contains(xmlLabelPrinter.lastWindowLocation))
                                    {
                                        SetNewWindowPosition(xmlLabelPrinter.lastWindowLocation);
                                        break;
                                    }
                                    else //off screen somewhere so just stick in the bottom right corner.
                                    {
                                        SetNewWindowPosition();
                                        break;
                                    }
                                }
                                else
                                {
                                    //stick in the bottom right corner of the screen.
                                    SetNewWindowPosition();
                                    break;
                                }

							}
							else
							{
								trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Found UNCONNECTED Printer: " + val.Properties["Name"].Value.ToString());
								trace.Flush();
							}
						}
					}

					//if it gets here and still hasn't found a printer grab the first printer with the matching driver.
					//this will work for printers that aren't turned on.
					if (!foundConnectedPrinter)
					{
						Boolean foundPrinter = false;
						trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Could not find CONNECTED printer Look for first unconnected");
						trace.Flush();
						foreach (ManagementObject val in printers)
						{
							//search by drivers
							if (val.Properties["DriverName"].Value.ToString() == Properties.Settings.Default.DriverName)
							{
								// As in the first pass, the name must be set before SetupPipe
								// reads it.
								Properties.Settings.Default.PrinterName = val.Properties["Name"].Value.ToString();
								//set up connection to printer
								SetupPipe();
								Properties.Settings.Default.Save();
								trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Found UNCONNECTED Printer (2nd Round): " + Properties.Settings.Default.PrinterName);
								trace.Flush();
								foundPrinter = true;
								break;
							}
						}

						// No printer with the standard driver exists at all, so the monitor cannot
						// run and closes after showing the error.
						if (!foundPrinter)
						{
							trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Couldn't find any printer give up.  " + Properties.Settings.Default.PrinterName);
							trace.Flush();
							FormMessage errMessageDlg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorNoPrinter").Replace("$PRINTER$", Properties.Settings.Default.PrinterName), false, false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
							errMessageDlg.StartPosition = FormStartPosition.CenterParent;
							errMessageDlg.ShowDialog(this);
							this.Close();
							return;
						}

                        // Whether or not jobs are queued, both branches below show the same
                        // not-connected message and close the form. Only the trace text differs,
                        // so an unconnected printer always ends start-up here.
                        StringCollection printJobs = GetPrintJobsCollection(Properties.Settings.Default.PrinterName);
						if (printJobs.Count > 0)
						{
							trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "  Found unconnected Printer and docs in queue continue..  " + Properties.Settings.Default.PrinterName);
							trace.Flush();
							FormMessage errMessageDlg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorPrinterNotConnected").Replace("$PRINTER$", Properties.Settings.Default.PrinterName), false, false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
							errMessageDlg.StartPosition = FormStartPosition.CenterParent;
							errMessageDlg.ShowDialog(this);
							this.Close();
							return;
						}
						else
						{
							trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Couldn't find any printer that is printing.  " + Properties.Settings.Default.PrinterName);
							trace.Flush();
							FormMessage errMessageDlg = new FormMessage(myStringHandler.GetString("Error"), myStringHandler.GetString("ErrorPrinterNotConnected").Replace("$PRINTER$", Properties.Settings.Default.PrinterName), false, false, myStringHandler.GetString("Ok"), myStringHandler.GetString("Cancel"));
							errMessageDlg.StartPosition = FormStartPosition.CenterParent;
							errMessageDlg.ShowDialog(this);
							this.Close();
							return;
						}
					}
				}
			}

            // Applies the RFIDEnabled flag from either path to the RFID tab. The height is 360 in
            // both cases.
            if (Properties.Settings.Default.RFIDEnabled)
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   RFID Enabled");
                tabItemRFID.Visible = true;
                this.Height = 360;
                this.Width = 800;
            }
            else
            {
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   RFID NOT");
                tabItemRFID.Visible = false;
                this.Height = 360;
                this.Width = 800;
            }
			trace.Flush();

            // The collapse icon is read from an embedded manifest resource in this assembly.
            this.buttonXSmallMode.Image = new Bitmap(thisExe.GetManifestResourceStream("ValroVo.Bitmaps.Collapse Down.png"));

            if (!String.IsNullOrEmpty(ArgCommand))
			{
				// "print" opens the status tab and switches messages to go through the driver,
				// optionally shrinking to small mode first. An unknown command matches none of
				// these branches and changes nothing.
				if (ArgCommand == "print")
				{
					if (Properties.Settings.Default.GoToSmallModeOnPrint)
					{
						GoToSmallMode(true);
					}

					this.tabControl1.SelectedTab = this.tabItemStatus;

					trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> print cmd");
					trace.Flush();
					SetMsgMode(MsgMode.ThroughDriver);
					UpdateStatus();
					trace.Flush();
				}
				else if (ArgCommand == "ink")
				{
					// The ink, offsets, sensor and rewinder commands talk to the printer directly.
					// The last three share the offsets tab and differ only in the mode passed to
					// ctrlOffsets.
					this.tabControl1.SelectedTab = this.tabItemCarts;
					trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> ink cmd");
					trace.Flush();
					SetMsgMode(MsgMode.Direct);
				}
                else if (ArgCommand == "offsets")
                {
                    this.tabControl1.SelectedTab = this.tabItemOffsets;
                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Offsets);
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> offsets cmd");
                    trace.Flush();
                    SetMsgMode(MsgMode.Direct);
                }
                else if (ArgCommand == "sensor")
                {
                    this.tabControl1.SelectedTab = this.tabItemOffsets;
                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Sensor);
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> sensor cmd");
                    trace.Flush();
                    SetMsgMode(MsgMode.Direct);
                }
                else if (ArgCommand == "rewinder")
                {
                    this.tabControl1.SelectedTab = this.tabItemOffsets;
                    ctrlOffsets.SetMode(CtrlOffsets.OffsetsMode.Rewinder);
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> rewinder cmd");
                    trace.Flush();
                    SetMsgMode(MsgMode.Direct);
                }
 			}
 			else
 			{
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, ">>CMDLINE>> nothing");
                trace.Flush();

                //check to see if it is printing before continuing on
                // With no command, jobs already in the queue mean a print is under way, so the
                // state becomes Printing and messages go through the driver.
                StringCollection printJobs = GetPrintJobsCollection(Properties.Settings.Default.PrinterName);
                if (printJobs.Count > 0)
                {
                    SetMainState(MainState.Printing, Errors.NoError);
                    SetMsgMode(MsgMode.ThroughDriver);
                    UpdateStatus();
                }
            }

			UpdateStatus();//should set the quote window values.

            // With a command, the saved print head percentage is shown if it is above zero;
            // otherwise the print head panel and label are hidden. Only a plain start reads the
            // values from the device.
            if (!String.IsNullOrEmpty(ArgCommand) && xmlLabelPrinter.printHeadLifePercent > 0.0)
            {
                printerData.printHeadLifePercentDisplay = xmlLabelPrinter.printHeadLifePercent;
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Set printhead life to previous value: " + xmlLabelPrinter.printHeadLifePercent.ToString());
            }
            else if (!String.IsNullOrEmpty(ArgCommand))
            {
                this.panelExPrintHead.Visible = false;
                this.labelX1PrintHeadPercent.Visible = false;
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "Hide Printhead life");                
            }
            else
            {
                //get the values from either the device, saved values, or estimate from ink used.
                UpdatePrinterDataFromDevice();
            }
             			
            // Runs again after the print head data above has been settled, so the display shows
            // the final value.
            UpdateStatus();


			// The background workers start only after the pipe, the settings and the UI are in
			// place, which is why this comes near the end.
			this.backgroundWorkerWatchPipe.RunWorkerAsync();
			this.backgroundWorkerWatchPrintQueue.RunWorkerAsync();

			if (Properties.Settings.Default.HideStatusMon)
			{
				// Update forces an immediate repaint after the window is minimized.
				this.WindowState = FormWindowState.Minimized;
                this.Update();
			}

			//need this refresh to happen AFTER we send it something.
			timerGetPrintheadStatus.Interval = Properties.Settings.Default.PrintHeadStatusDelayEOJ * 1000;

			trace.Flush();

            // Set only once the whole sequence has finished. Every early return above leaves it
            // false.
            formLoaded = true;
        }

        /// <summary>
        /// Stacks each running instance upward from the bottom-right corner. The count of processes
        /// with this name includes the current one. With a 1920x1040 working area, a 300x360 form
        /// and two instances, the window goes to (1620, 320). With three instances Y would be -40
        /// and is clamped to 0.
        /// </summary>
        private void SetNewWindowPosition()
        {
            Rectangle desktopAvailableSize = System.Windows.Forms.SystemInformation.WorkingArea;

            //find out how many instances of this program there are
            int monitorOffset = System.Diagnostics.Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length;

            Point newPosition = new Point(desktopAvailableSize.Width - this.Width, desktopAvailableSize.Height - this.Height * monitorOffset);
            if (newPosition.Y < 0)
            {
                newPosition.Y = 0;
            }
            this.Location = newPosition;
        }

        /// <summary>
        /// Clamps a saved position so the whole form fits inside the working area. With xMax 1620
        /// and yMax 680, the point (1900, -5) becomes (1620, 0).
        /// </summary>
        private void SetNewWindowPosition(Point nLocation)
        {
            Rectangle desktopAvailableSize = System.Windows.Forms.SystemInformation.WorkingArea;
            int xMax = desktopAvailableSize.Width - this.Width;
            int yMax = desktopAvailableSize.Height - this.Height;
            if (nLocation.X > xMax)
            {
                nLocation.X = xMax;
            }
            else if (nLocation.X < 0)
            {
                nLocation.X = 0;
            }
            if (nLocation.Y > yMax)
            {
                nLocation.Y = yMax;
            }
            else if (nLocation.Y < 0)
            {
                nLocation.Y = 0;
            }
            this.Location = nLocation;
        }

        /// <summary>
        /// Creates a new NamedPipes object and opens the pipe pair named after the printer, for
        /// example \\.\Pipe\Label1_ToServer and \\.\Pipe\Label1_FromServer for a printer called
        /// Label1. It tries three times, 3 seconds apart; after that start-up goes on, and the pipe
        /// watcher's Connect keeps retrying the setup.
        /// </summary>
        private void SetupPipe()
        {
            myPipes = new NamedPipes(trace);

            for (int tries = 0; tries < 3; tries++)
            {                
                trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Setting up pipe.");
                trace.Flush();
                if (myPipes.SetupPipe("\\\\.\\Pipe\\" + Properties.Settings.Default.PrinterName + "_ToServer", "\\\\.\\Pipe\\" + Properties.Settings.Default.PrinterName + "_FromServer"))
                {
                    trace.TraceEvent(System.Diagnostics.TraceEventType.Information, 1, "   Setup pipe.");
                    trace.Flush();
                    break;
                }
                Thread.Sleep(3000);
            }
        }
    }
}
