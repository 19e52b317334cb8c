// Test helpers: a spooler stand-in folder of printers, reflection access, a message pump and a
// closer for the dialogs the code opens.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ValroVo.Tests
{
    /// <summary>
    /// Root is static and shared by every test class, so each NewSpooler replaces the folder for
    /// all of them; the assembly attribute above keeps tests from running in parallel.
    /// </summary>
    public static class Harness
    {
        /// <summary>
        /// The TraceSource handed to XMLLabelPrinter, FormOptions and FormSupport in the tests.
        /// </summary>
        public static readonly TraceSource Trace = new TraceSource("ValroVo.Tests");
        /// <summary>
        /// Folder of per-printer XML files, read by the tests as DataDir + name + ".xml"; it ends
        /// in a slash so names can be appended directly, and it is not replaced by NewSpooler.
        /// </summary>
        public static readonly string DataDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "/PTI/Drivers/";
        /// <summary>
        /// Set by NewSpooler; every path helper below builds on it, so each test class calls
        /// NewSpooler in its constructor before anything else.
        /// </summary>
        public static string Root;

        /// <summary>A new, empty spooler for this test.</summary>
        public static void NewSpooler()
        {
            // "N" formats the GUID as 32 hex digits without hyphens, so each call gets a new,
            // unused folder under the temp directory.
            Root = Path.Combine(Path.GetTempPath(), "spooler-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            // Set for this process only; child processes started later, such as the one in
            // QueueTests, inherit the variable.
            Environment.SetEnvironmentVariable("SPOOLER_ROOT", Root);
            Directory.CreateDirectory(DataDir);
        }

        /// <summary>A connected printer: idle, stock in, the given spit counts, valid cartridges.</summary>
        public static string AddPrinter(string name, string driver = "Color Label 900", bool connected = true)
        {
            // One subfolder per printer, named after the printer; its "driver" file holds the
            // driver name.
            string dir = Path.Combine(Root, name);
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "driver"), driver);
            // A printer added with connected false has only its driver file, with no status or
            // printhead file.
            if (connected)
            {
                // A 144-byte status record that SetStatus and the tests read and patch by offset:
                // 46 holds 'I' here and 'B' during a cartridge change, and 121 is set to 0x02 to
                // mark magenta missing.
                byte[] s = new byte[144];
                s[0] = 0x01; s[143] = 0x04;
                Encoding.ASCII.GetBytes("FW 1.00         PIC 2.00        ").CopyTo(s, 5);
                Encoding.ASCII.GetBytes("0001").CopyTo(s, 41);
                s[46] = (byte)'I'; s[107] = 1; s[88] = 0;
                // Each BitConverter call writes a four-byte uint; the ink counts at 56 to 68 are
                // the values the tests expect back, such as cyan's 300,000 in the printer report.
                BitConverter.GetBytes(120u).CopyTo(s, 52);
                BitConverter.GetBytes(200000u).CopyTo(s, 56); // yellow
                BitConverter.GetBytes(250000u).CopyTo(s, 60); // magenta
                BitConverter.GetBytes(300000u).CopyTo(s, 64); // cyan
                BitConverter.GetBytes(100000u).CopyTo(s, 68); // black
                for (int i = 120; i < 124; i++) s[i] = 11;
                File.WriteAllBytes(Path.Combine(dir, "status"), s);
                File.WriteAllBytes(Path.Combine(dir, "printhead"), new byte[270]);
            }
            // Returned so calls can nest, as in StartMonitor(AddPrinter("LabelB")).
            return name;
        }

        /// <summary>
        /// Reads the whole record from disk each time, so it sees writes made by the window.
        /// </summary>
        public static byte[] Status(string printer) { return File.ReadAllBytes(Path.Combine(Root, printer, "status")); }

        /// <summary>
        /// Read, patch, write back: offset 64 with BitConverter.GetBytes(950000u) replaces bytes 64
        /// to 67; CopyTo throws when offset plus length passes 144.
        /// </summary>
        public static void SetStatus(string printer, int offset, params byte[] values)
        {
            byte[] s = Status(printer);
            values.CopyTo(s, offset);
            File.WriteAllBytes(Path.Combine(Root, printer, "status"), s);
        }

        /// <summary>
        /// Returns an empty string when nothing was received, so Contains checks fail as assertions
        /// rather than throwing.
        /// </summary>
        public static string Received(string printer)
        {
            string log = Path.Combine(Root, printer, "received.log");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        /// <summary>Puts a job in the printer's queue, as a user or a print does.</summary>
        public static void AddJob(string printer, int id, string document)
        {
            Directory.CreateDirectory(Path.Combine(Root, printer, "jobs"));
            // The file name is the job id and the content the document name, a newline and "DATA";
            // deleting that file takes the job out of the queue.
            File.WriteAllText(Path.Combine(Root, printer, "jobs", id.ToString()), document + "\nDATA");
        }

        /// <summary>
        /// Looks up an instance field, private or public, on the object's runtime type; a wrong
        /// name makes GetField return null and the next call throw NullReferenceException, and
        /// private fields declared on a base class are not found.
        /// </summary>
        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
        }

        public static void Set(object obj, string name, object value)
        {
            obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(obj, value);
        }

        /// <summary>
        /// GetMethod throws AmbiguousMatchException when the name is overloaded, and Invoke wraps
        /// any exception from the method in TargetInvocationException.
        /// </summary>
        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(obj, args);
        }

        public static void Click(object obj, string button)
        {
            // PerformClick runs the handler on this thread before returning, so any modal dialog
            // it opens must be answered by a Dialogs timer or the test blocks.
            Get<DevComponents.DotNetBar.ButtonX>(obj, button).PerformClick();
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> until, int ms = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before any wait, so one that already holds returns at once;
            // otherwise messages are pumped every 20 ms until ms milliseconds pass, and false is
            // returned for the caller to assert.
            while (!until())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Answers every dialog the code opens while it runs: clicks the button whose text is the
        /// answer (else closes the dialog) and keeps the dialog's texts.
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Each entry is the dialog's title, a colon, then its control texts and string fields
            /// joined by spaces; tests search these with Contains.
            /// </summary>
            public readonly List<string> Seen = new List<string>();
            /// <summary>
            /// A Windows Forms timer, so ticks run on the UI thread, also inside the message loop
            /// of a modal dialog that is open.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Compared exactly with the text of visible buttons, e.g. "Yes" in the pipe test.
            /// </summary>
            public string Answer = "OK";

            public Dialogs(params Form[] keep)
            {
                timer.Tick += (s, e) =>
                {
                    // Forms in keep are never answered; ToArray copies the list first because
                    // clicking or closing a form changes OpenForms while it is walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !keep.Contains(f)).ToArray())
                    {
                        // A message box paints its text: read it from the form's own string fields.
                        string[] fields = f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                            .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)).ToArray();
                        Seen.Add(f.Text + ": " + string.Join(" ", AllTexts(f).Concat(fields)));
                        Button answer = All(f).OfType<Button>().FirstOrDefault(b => b.Visible && b.Text == Answer);
                        if (answer != null) answer.PerformClick(); else f.Close();
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Dialogs opened after Dispose are no longer answered, so the using block must cover
            /// every click that can open one.
            /// </summary>
            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }

        public static IEnumerable<Control> All(Control c)
        {
            // Depth-first: each child comes before its own children, and only non-empty texts pass
            // AllTexts.
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grand in All(child)) yield return grand;
            }
        }

        public static IEnumerable<string> AllTexts(Control c) { return All(c).Select(x => x.Text).Where(t => !string.IsNullOrEmpty(t)); }

        /// <summary>Creates and shows the main window as Program does, for the given printer.</summary>
        public static Form1 StartMonitor(string printer, string command = null)
        {
            // The arguments are set before Show, which raises Load; one DoEvents then lets queued
            // messages run before the test reads the window.
            Form1 form = new Form1();
            form.ArgPrinterName = printer;
            form.ArgCommand = command;
            form.Show();
            Application.DoEvents();
            return form;
        }
    }
}
