// The jobs that run through WMI (printers and the print queue), the driver's named pipes, and the
// support dialog's report behind the zip library's licence.
using System;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Xunit;
using static ValroVo.Tests.Harness;

namespace ValroVo.Tests
{
    public class QueueTests
    {
        /// <summary>
        /// Each test starts with an empty printer folder; the first test calls NewSpooler again to
        /// start over twice.
        /// </summary>
        public QueueTests() { NewSpooler(); }

        [Fact]
        public void StartWithoutAPrinterNameSearchesThePrinters()
        {
            // Three printers: a generic laser, an RFID model that is not connected, and a
            // connected RFID model; only the last may be chosen.
            AddPrinter("Office", "Generic Laser");
            AddPrinter("Off900", "Color Label 900 RFID", connected: false);
            AddPrinter("Rfid900", "Color Label 900 RFID");
            // A null printer name makes the window search the printers itself.
            Form1 form = StartMonitor(null);
            using (new Dialogs(form))
                Pump(() => Get<bool>(form, "formLoaded"), 5000);
            // The saved name, the RFID flag and the RFID tab must all match the connected RFID
            // printer.
            Assert.Equal("Rfid900", ValroVo.Properties.Settings.Default.PrinterName);
            Assert.True(ValroVo.Properties.Settings.Default.RFIDEnabled);
            Assert.True(Get<TabItem>(form, "tabItemRFID").Visible);
            form.Close();

            // A new folder with only one printer, and that one not connected.
            NewSpooler();
            AddPrinter("Off900", "Color Label 900", connected: false);
            // No form is kept, because the window is created inside the block and its start-up
            // messages must be answered.
            using (Dialogs dialogs = new Dialogs())
            {
                form = StartMonitor(null);
                Assert.Contains(dialogs.Seen, d => d.Contains("The printer Off900 is not connected."));
                // The window must stay hidden when its printer is not connected.
                Assert.False(form.Visible);
            }

            // An empty folder: the expected message names Off900, the printer the previous start
            // dealt with.
            NewSpooler();
            using (Dialogs dialogs = new Dialogs())
            {
                form = StartMonitor(null);
                Assert.Contains(dialogs.Seen, d => d.Contains("No printer named Off900 was found."));
            }
        }

        [Fact]
        public void TheProgramKeepsThePrinterItFoundForTheNextStart()
        {
            AddPrinter("Saved900", "Color Label 900 RFID");
            // One second back, so a config written right at start-up still counts as new.
            DateTime start = DateTime.Now.AddSeconds(-1);
            // CreateDirectory returns the folder and creates it if needed, so GetDirectories below
            // never meets a missing folder.
            string folder = Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)).FullName;
            // Finds a user.config written since the start, in a folder named ValroVo.exe_Url_*,
            // that holds "Saved900"; null while none does.
            Func<string> saved = () => Directory.GetDirectories(folder, "ValroVo.exe_Url_*").Select(d => Path.Combine(d, "user.config"))
                .Where(f => File.Exists(f) && File.GetLastWriteTime(f) >= start).Select(File.ReadAllText).FirstOrDefault(t => t.Contains("Saved900"));
            // The program runs as its own process under mono from the test folder; it inherits
            // SPOOLER_ROOT and so sees Saved900.
            using (System.Diagnostics.Process monitor = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "ValroVo.exe") { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory }))
            {
                bool found = Pump(() => saved() != null, 30000);
                // The process is killed whether or not the file appeared; the assert then reports
                // what a restart would have read.
                monitor.Kill();
                Assert.True(found, "the settings a restart reads hold the printer");
            }
            // The saved settings must also hold RFIDEnabled as True.
            Assert.Matches("name=\"RFIDEnabled\" serializeAs=\"String\">\\s*<value>True<", saved());
        }

        [Fact]
        public void TheQueueWatcherFollowsThePrintQueue()
        {
            string printer = AddPrinter("LabelW");
            AddJob(printer, 7, "labels.prn");
            Form1 form = StartMonitor(printer);
            try
            {
                // Job 7 is queued before the window starts, so it must start in Printing.
                Assert.Equal(Form1.MainState.Printing, Get<Form1.MainState>(form, "state"));
                // A queue that stays as it is brings the window forward, once.
                Assert.True(Pump(() => Get<bool>(form, "queueStaticBroughtToFront"), 30000));
                File.Delete(Path.Combine(Root, printer, "jobs", "7"));
                // Deleting the job file empties the queue, and the window must return to Idle
                // within Pump's 10 s.
                Assert.True(Pump(() => Get<Form1.MainState>(form, "state") == Form1.MainState.Idle));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void DriverMessagesAndCommandsCrossThePipes()
        {
            string printer = AddPrinter("LabelP");
            Form1 form = StartMonitor(printer);
            // The window is the pipe server; the test acts as the driver, writing to the _ToServer
            // pipe and reading commands from the _FromServer pipe.
            using (NamedPipeClientStream toServer = new NamedPipeClientStream(".", printer + "_ToServer", PipeDirection.Out))
            using (NamedPipeClientStream fromServer = new NamedPipeClientStream(".", printer + "_FromServer", PipeDirection.In))
            using (Dialogs dialogs = new Dialogs(form) { Answer = "Yes" })
            try
            {
                toServer.Connect(5000);
                fromServer.Connect(5000);
                StreamWriter driver = new StreamWriter(toServer) { AutoFlush = true };
                StreamReader commands = new StreamReader(fromServer);

                // After the state come the file name, the label count 120 and eight counts; the
                // first four match the ink counts in AddPrinter's status record.
                driver.WriteLine("status,P,job1.prn,120,300000,250000,200000,100000,1000000,1000000,1000000,1000000");
                Assert.True(Pump(() => Get<Form1.MainState>(form, "state") == Form1.MainState.Printing));

                // Code 21 must reach StockNeeded, and the status and error texts must follow it.
                driver.WriteLine("error,21,1,0,0,0,0");
                Assert.True(Pump(() => form.error == Errors.StockNeeded));
                Assert.Equal("Error. Stock Missing.", Get<LabelX>(form, "labelXStatus").Text);
                Assert.Equal("Load stock and press Retry.", Get<LabelX>(form, "labelXErrorMsg").Text);

                driver.WriteLine("error,15,0,0,0,0,0");
                Assert.True(Pump(() => form.error == Errors.RFIDNoTags));
                Assert.True(Get<ButtonX>(form, "buttonXRetry").Visible);
                Click(form, "buttonXRetry");
                // ReadLine blocks until the window writes a line, so a command that is never sent
                // hangs here instead of failing.
                Assert.Equal("retry", commands.ReadLine());

                driver.WriteLine("error,12,0,0,0,0,0");
                Assert.True(Pump(() => form.error == Errors.RFIDMultTags));
                Timer autoRetry = Get<Timer>(form, "timerAutoRetry");
                Assert.True(autoRetry.Enabled);
                // The auto-retry timer is cut to 200 ms; once it has fired and stopped, the
                // command sent must start with "continue".
                autoRetry.Interval = 200;
                Assert.True(Pump(() => !autoRetry.Enabled));
                Assert.StartsWith("continue", commands.ReadLine());

                // A bare command word from the driver picks a page: "offsets" here, "ink" later
                // for the cartridge page.
                driver.WriteLine("offsets");
                Assert.True(Pump(() => Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab == Get<TabItem>(form, "tabItemOffsets")));

                AddJob(printer, 3, "job1.prn");
                // Cancel must send "cancel", empty the jobs folder and then send the printer its
                // reset.
                Click(form, "buttonXCancel");
                Assert.Equal("cancel", commands.ReadLine());
                Assert.False(Directory.EnumerateFiles(Path.Combine(Root, printer, "jobs")).Any());
                Assert.Contains("1B 2A 6D 06 FF", Received(printer));               // reset once the queue is empty

                // After "close" the window must turn its printhead status timer on.
                driver.WriteLine("close");
                Assert.True(Pump(() => Get<Timer>(form, "timerGetPrintheadStatus").Enabled));

                using (NamedPipeClientStream next = new NamedPipeClientStream(".", printer + "_ToServer", PipeDirection.Out))
                using (NamedPipeClientStream nextIn = new NamedPipeClientStream(".", printer + "_FromServer", PipeDirection.In))
                {
                    // The server must accept a new pair of connections after the first driver
                    // session closed.
                    next.Connect(5000);                                    // the next driver session
                    nextIn.Connect(5000);
                    new StreamWriter(next) { AutoFlush = true }.WriteLine("ink");
                    Assert.True(Pump(() => Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab == Get<TabItem>(form, "tabItemCarts")));
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void AStartWhileThePipeIsTakenOpensAndConnectsLater()
        {
            string printer = AddPrinter("LabelT");
            // Held by the test as the single allowed instance, so the window cannot open its own
            // server of that name until this one is disposed after 20 s.
            NamedPipeServerStream taken = new NamedPipeServerStream(printer + "_ToServer", PipeDirection.In);
            new System.Threading.Thread(() => { System.Threading.Thread.Sleep(20000); taken.Dispose(); }).Start();
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            Form1 form = StartMonitor(printer);
            try
            {
                // The window must open within 15 s even though the pipe is still held.
                Assert.True(watch.ElapsedMilliseconds < 15000, "the window opens while the pipe is taken");
                using (NamedPipeClientStream toServer = new NamedPipeClientStream(".", printer + "_ToServer", PipeDirection.Out))
                using (NamedPipeClientStream fromServer = new NamedPipeClientStream(".", printer + "_FromServer", PipeDirection.In))
                {
                    // Waits until after the 20 s release.
                    Pump(() => watch.ElapsedMilliseconds > 21000, 25000);              // the pipe is free again
                    // Connect is retried in 100 ms steps until the window's server exists, for up
                    // to 20 s.
                    Assert.True(Pump(() => { try { toServer.Connect(100); return true; } catch (TimeoutException) { return false; } }, 20000));
                    fromServer.Connect(5000);
                    new StreamWriter(toServer) { AutoFlush = true }.WriteLine("ink");
                    Assert.True(Pump(() => Get<DevComponents.DotNetBar.TabControl>(form, "tabControl1").SelectedTab == Get<TabItem>(form, "tabItemCarts")));
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void TheReportStopsAtTheZipLicence()
        {
            string printer = AddPrinter("LabelR");
            ValroVo.Properties.Settings.Default.PrinterName = printer;
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Form1 form = StartMonitor(printer);
            FormSupport support = new FormSupport(Trace, form.myStringHandler, form);
            try
            {
                support.Show();
                using (Dialogs dialogs = new Dialogs(form, support))
                {
                    // The report needs the zip library; the test expects it to stop with a dialog
                    // that mentions UnlockComponent.
                    Click(support, "buttonXCreateReport");
                    Assert.Contains(dialogs.Seen, d => d.Contains("UnlockComponent"));
                }
                // No report file may be left on the desktop, and a missing desktop folder counts
                // as empty.
                Assert.Empty(Directory.Exists(desktop) ? Directory.GetFiles(desktop, "TorlafenReport_*") : new string[0]);
            }
            finally { support.Close(); form.Close(); }
        }
    }
}
