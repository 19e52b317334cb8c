// Stand-in for WMI (System.Management), which Mono does not implement. Win32_Printer and
// Win32_PrintJob are read from the spooler stand-in's folder (SPOOLER_ROOT, default
// /tmp/valrovo-spooler: one folder a printer, holding "driver", optional "offline" and jobs/<id>
// files whose first line is the document name); Win32_OperatingSystem, Win32_PhysicalMemory and
// Win32_Processor come from this machine's /etc/os-release and /proc.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// Answers WMI queries from files: a searcher or class keeps only the class name, and each Get
    /// or GetInstances call rebuilds fresh objects from the spooler folder, /proc or
    /// /etc/os-release, so nothing is cached between calls.
    /// </summary>
    public enum AuthenticationLevel { Default, None, Connect, Call, Packet, PacketIntegrity, PacketPrivacy, Unchanged }
    public enum ImpersonationLevel { Default, Anonymous, Identify, Impersonate, Delegate }

    public class ConnectionOptions
    {
        public AuthenticationLevel Authentication { get; set; }
        public ImpersonationLevel Impersonation { get; set; }
    }

    public class ManagementScope
    {
        public ManagementScope() { }
        public ManagementScope(string path, ConnectionOptions options) { }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString) { QueryString = queryString; }
        public string QueryString { get; }
    }

    public class PropertyData
    {
        internal PropertyData(object value) { Value = value; }
        public object Value { get; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;
        internal PropertyDataCollection(Dictionary<string, object> values) { this.values = values; }
        public PropertyData this[string name]
        {
            get
            {
                object value;
                if (!values.TryGetValue(name, out value)) throw new ManagementException("Not found: " + name);
                return new PropertyData(value);
            }
        }
    }

    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message) { }
    }

    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public PropertyDataCollection Properties { get { return new PropertyDataCollection(values); } }
        public object this[string name] { get { return Properties[name].Value; } }
    }

    public class ManagementObject : ManagementBaseObject
    {
        internal string jobFile;

        /// <summary>Deletes a print job: its file leaves the spooler stand-in's queue.</summary>
        public void Delete()
        {
            if (jobFile == null) throw new ManagementException("Only print jobs can be deleted");
            File.Delete(jobFile);
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;
        internal ManagementObjectCollection(List<ManagementObject> items) { this.items = items; }
        public int Count { get { return items.Count; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class ManagementObjectSearcher
    {
        private readonly string className;
        public ManagementObjectSearcher(string query) : this(null, new ObjectQuery(query)) { }
        /// <summary>
        /// The scope and any WHERE clause are ignored in this stub, so every instance of the class
        /// comes back; WMI filters the instances by the query.
        /// </summary>
        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Match m = Regex.Match(query.QueryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase);
            className = m.Success ? m.Groups[1].Value : "";
        }
        public ManagementObjectCollection Get() { return new ManagementObjectCollection(Host.Instances(className)); }
    }

    public class ManagementClass
    {
        private readonly string className;
        public ManagementClass(string path) { className = path; }
        public ManagementObjectCollection GetInstances() { return new ManagementObjectCollection(Host.Instances(className)); }
    }

    internal static class Host
    {
        public static string SpoolerRoot
        {
            get { return Environment.GetEnvironmentVariable("SPOOLER_ROOT") ?? "/tmp/valrovo-spooler"; }
        }

        private static ManagementObject Make(params object[] pairs)
        {
            ManagementObject mo = new ManagementObject();
            for (int i = 0; i < pairs.Length; i += 2) mo.values[(string)pairs[i]] = pairs[i + 1];
            return mo;
        }

        private static IEnumerable<string> PrinterFolders()
        {
            if (!Directory.Exists(SpoolerRoot)) return new string[0];
            return Directory.GetDirectories(SpoolerRoot).Where(d => File.Exists(Path.Combine(d, "driver"))).OrderBy(d => d, StringComparer.Ordinal);
        }

        private static string CpuInfo(string key)
        {
            foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                if (line.StartsWith(key)) return line.Substring(line.IndexOf(':') + 1).Trim();
            return "";
        }

        public static List<ManagementObject> Instances(string className)
        {
            List<ManagementObject> list = new List<ManagementObject>();
            // A class this stub does not know yields an empty list here, whereas WMI throws an
            // invalid-class ManagementException.
            switch (className.ToLowerInvariant())
            {
                case "win32_printer":
                    foreach (string dir in PrinterFolders())
                        list.Add(Make("Name", Path.GetFileName(dir), "DriverName", File.ReadAllText(Path.Combine(dir, "driver")).Trim(),
                            "WorkOffline", File.Exists(Path.Combine(dir, "offline"))));
                    break;
                case "win32_printjob":
                    foreach (string dir in PrinterFolders())
                    {
                        string jobs = Path.Combine(dir, "jobs");
                        if (!Directory.Exists(jobs)) continue;
                        foreach (string file in Directory.GetFiles(jobs).OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal))
                        {
                            string document;
                            using (StreamReader reader = new StreamReader(file)) document = reader.ReadLine() ?? "";
                            long size = new FileInfo(file).Length - document.Length - 1;
                            ManagementObject job = Make("Name", Path.GetFileName(dir) + ", " + Path.GetFileName(file), "Document", document,
                                "Size", (uint)Math.Max(0, size), "TotalPages", 1u, "PagesPrinted", 0u);
                            job.jobFile = file;
                            list.Add(job);
                        }
                    }
                    break;
                case "win32_operatingsystem":
                    Dictionary<string, string> os = File.ReadAllLines("/etc/os-release").Where(l => l.Contains("="))
                        .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1).Trim('"'));
                    list.Add(Make("Name", os["PRETTY_NAME"], "Version", File.ReadAllText("/proc/sys/kernel/osrelease").Trim(),
                        "CSName", Environment.MachineName, "Manufacturer", os.ContainsKey("ID") ? os["ID"] : ""));
                    break;
                case "win32_physicalmemory":
                    string total = File.ReadAllLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
                    // One instance holds the machine's total memory, unlike WMI, which gives one
                    // instance for each memory module.
                    list.Add(Make("Capacity", ulong.Parse(Regex.Match(total, @"\d+").Value) * 1024));
                    break;
                case "win32_processor":
                    // Here MaxClockSpeed is a string holding the current clock and NumberOfCores
                    // counts logical processors; WMI gives numbers, the rated maximum and physical
                    // cores.
                    list.Add(Make("ProcessorId", CpuInfo("cpu family") + "-" + CpuInfo("model") + "-" + CpuInfo("stepping"),
                        "Architecture", Environment.Is64BitOperatingSystem ? 9 : 0, "MaxClockSpeed", CpuInfo("cpu MHz"),
                        "Family", CpuInfo("cpu family"), "Name", CpuInfo("model name"), "NumberOfCores", Environment.ProcessorCount));
                    break;
            }
            return list;
        }
    }
}
