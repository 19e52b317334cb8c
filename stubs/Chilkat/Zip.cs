// Stand-in for the Chilkat Zip component (commercial, not served by any registry).
// UnlockComponent is the library's licence check: it always refuses. The other members build a
// zip with System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Zip
    {
        private string zipPath;
        private readonly List<string> files = new List<string>();

        public string LastErrorText { get; private set; } = "";
        public bool OverwriteExisting { get; set; }

        /// <summary>
        /// Always fails, whatever code is passed, and leaves an error text; the Chilkat component
        /// unlocks with a valid code. CreateReport therefore never builds the archive with this
        /// stub.
        /// </summary>
        public bool UnlockComponent(string unlockCode)
        {
            LastErrorText = "UnlockComponent: the unlock code is not valid; the component stays locked.";
            return false;
        }

        public bool NewZip(string path)
        {
            zipPath = path;
            files.Clear();
            return true;
        }

        public bool AppendFiles(string pattern, bool recurse)
        {
            return AppendFilesEx(pattern, recurse, true, false, false, false);
        }

        public bool AppendFilesEx(string pattern, bool recurse, bool saveExtraPath, bool archiveOnly, bool includeHidden, bool includeSystem)
        {
            string dir = Path.GetDirectoryName(pattern);
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
            {
                LastErrorText = "No such folder: " + dir;
                return false;
            }
            string[] found = Directory.GetFiles(dir, Path.GetFileName(pattern), recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            files.AddRange(found);
            return found.Length > 0;
        }

        public bool WriteZipAndClose()
        {
            if (File.Exists(zipPath) && !OverwriteExisting)
            {
                LastErrorText = "The zip already exists: " + zipPath;
                return false;
            }
            using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                foreach (string file in files)
                    archive.CreateEntryFromFile(file, Path.GetFileName(file));
            return true;
        }
    }
}
