/*
 * Wraps SetupAPI and newdev calls for three static driver tasks. IsDevicePluggedIn enumerates
 * USB-class devices and matches a registry property against vendor and product ID text.
 * InstallPrinter copies a driver folder into the temp directory with CopyFolder, stages its INF
 * with SetupCopyOEMInf, then deletes the temp copy. UpdatePrinter asks Plug and Play to update
 * drivers for a hardware ID from an INF and reports the outcome through the caller's TraceSource.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

namespace WinDriverInstaller
{
    class TorlafenPlugin
    {
        /// <summary>
        /// The ANSI entry point, so both strings are marshalled as LPStr; the last argument
        /// receives the reboot-required flag.
        /// </summary>
        [DllImport("newdev.dll", SetLastError = true, CharSet = CharSet.Ansi)]
        public static extern uint UpdateDriverForPlugAndPlayDevicesA(
            IntPtr nParent,
            [MarshalAs(UnmanagedType.LPStr)]string HardwareID,
            [MarshalAs(UnmanagedType.LPStr)]string INFPath,
            uint Flags,
            ref bool result);

        [DllImport("setupapi.dll" , EntryPoint = "SetupDiGetClassDevs")]
        public static extern IntPtr SetupDiGetClassDevs(
            ref Guid ClassGuid,
            IntPtr Enumerator,
            IntPtr hWndParent,
            int Flags
            );

        [DllImport("setupapi.dll" , EntryPoint ="SetupDiEnumDeviceInfo" )]
        public static extern bool SetupDiEnumDeviceInfo (
            IntPtr DeviceInfoSet,
            int MemberIndex,
            ref SP_DEVINFO_DATA DeviceInfoData
            );

        [DllImport("setupapi.dll", EntryPoint = "SetupDiGetDeviceRegistryProperty", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool SetupDiGetDeviceRegistryProperty(
            IntPtr DeviceInfoSet,
            ref SP_DEVINFO_DATA DeviceInfoData,
            uint Property,
            out uint PropertyRegDataType,
            [Out] byte[] PropertyBuffer,
            uint PropertyBufferSize,
            out uint RequiredSize
            );

        [DllImport("setupapi.dll", EntryPoint = "SetupCopyOEMInf", SetLastError = true, CharSet = CharSet.Ansi)]
        public static extern bool SetupCopyOEMInf(
            string SourceInfFileName,
            string OEMSourceMediaLocation,
            OemSourceMediaType OEMSourceMediaType,
            OemCopyStyle CopyStyle,
            string DestinationInfFileName,
            int DestinationInfFileNameSize,
            ref int RequiredSize,
            string DestinationInfFileNameComponent
            );

        /// <summary>
        /// Releases the handle returned by SetupDiGetClassDevs.
        /// </summary>
        [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr hDevInfo);

        //SetupCopyOEMInf
        internal enum OemSourceMediaType
        {
            SPOST_NONE = 0,
            SPOST_PATH = 1,
            SPOST_URL = 2,
            SPOST_MAX = 3
        }

        /// <summary>
        /// SP_COPY_NEWER and SP_COPY_NEWER_OR_SAME share 0x4, so this enum holds duplicate values;
        /// InstallPrinter passes only SP_COPY_DELETESOURCE.
        /// </summary>
        internal enum OemCopyStyle
        {
            SP_COPY_DELETESOURCE = 0x00000001,
            SP_COPY_REPLACEONLY = 0x00000002,
            SP_COPY_NEWER = 0x00000004,
            SP_COPY_NEWER_OR_SAME = 0x00000004,
            SP_COPY_NOOVERWRITE = 0x00000008,
            SP_COPY_NODECOMP = 0x00000010,
            SP_COPY_LANGUAGEAWARE = 0x00000020,
            SP_COPY_SOURCE_ABSOLUTE = 0x00000040,
            SP_COPY_SOURCEPATH_ABSOLUTE = 0x00000080,
            SP_COPY_IN_USE_NEEDS_REBOOT = 0x00000100,
            SP_COPY_FORCE_IN_USE = 0x00000200,
            SP_COPY_NOSKIP = 0x00000400,
            SP_FLAG_CABINETCONTINUATION = 0x00000800,
            SP_COPY_FORCE_NOOVERWRITE = 0x00001000,
            SP_COPY_FORCE_NEWER = 0x00002000,
            SP_COPY_WARNIFSKIP = 0x00004000,
            SP_COPY_NOBROWSE = 0x00008000,
            SP_COPY_NEWER_ONLY = 0x00010000,
            SP_COPY_SOURCE_SIS_MASTER = 0x00020000,
            SP_COPY_OEMINF_CATALOG_ONLY = 0x00040000,
            SP_COPY_REPLACE_BOOT_FILE = 0x00080000,
            SP_COPY_NOPRUNE = 0x00100000
        }

        /// <summary>
        /// Mirrors the native SP_DEVINFO_DATA layout; cbSize must hold Marshal.SizeOf of this
        /// struct before enumeration, as IsDevicePluggedIn sets it.
        /// </summary>
        public struct SP_DEVINFO_DATA
        {
            public int cbSize;
            public System.Guid ClassGuid;
            public int DevInst;
            public IntPtr Reserved;
        }

        /// <summary>
        /// Not readonly because it is passed by ref to SetupDiGetClassDevs, which a readonly field
        /// cannot be outside a constructor.
        /// </summary>
        public static System.Guid GUID_DEVCLASS_USB = new Guid(0x36fc9e60, 0xc465, 0x11cf, 0x80, 0x56, 0x44, 0x45, 0x53, 0x54, 0x00, 0x00);

        public const int DIGCF_PRESENT = 0x00000002;
        public const int DIGCF_DEVICEINTERFACE = 10;

        /// <summary>
        /// Returns 1 as soon as one device matches both IDs and 0 otherwise; the break means the
        /// count never exceeds 1.
        /// </summary>
        public static int IsDevicePluggedIn(string sVendorID, string sProductID)
        {
            int iIndex = 0;
            int iPlugged = 0;
            IntPtr DeviceInfoSet = SetupDiGetClassDevs(ref GUID_DEVCLASS_USB, IntPtr.Zero, IntPtr.Zero, DIGCF_DEVICEINTERFACE);

            SP_DEVINFO_DATA info = new SP_DEVINFO_DATA();
            info.cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA));

            // Stops when SetupDiEnumDeviceInfo reports no more items at index iIndex.
            while (SetupDiEnumDeviceInfo(DeviceInfoSet, iIndex, ref info))
            {
                uint requiredSize;
                uint PropertyRegDataType;
                byte[] PropertyBuffer = new byte[512];
                // Property 1 is SPDRP_HARDWAREID; CharSet.Auto selects the wide API, so the text
                // is UTF-16 in a fixed 512-byte buffer, and the return value is not checked.
                bool ret = SetupDiGetDeviceRegistryProperty(DeviceInfoSet, ref info, 1, out PropertyRegDataType, PropertyBuffer, 512, out requiredSize);
                // All 512 bytes are decoded and NULs become spaces, so a multi-string hardware ID
                // list turns into one searchable string; the buffer is fresh each pass, so no
                // earlier device's text remains.
                string devicedesc = System.Text.Encoding.Unicode.GetString(PropertyBuffer, 0, 512).Replace('\0', ' ');
                // Case-insensitive substring test: "VID_1234" and "PID_ABCD" both match
                // "USB\VID_1234&PID_ABCD&REV_0100".
                if (devicedesc.ToLower().Contains(sVendorID.ToLower()) && devicedesc.ToLower().Contains(sProductID.ToLower()))
                {
                    iPlugged++;
                    break;
                }
                iIndex++;
            }

            SetupDiDestroyDeviceInfoList(DeviceInfoSet);
            return (iPlugged);
        }

        /// <summary>
        /// sCurPath is the folder holding the driver package; sInfFile is a file name inside it,
        /// not a path. Returns 1 on success, otherwise the Win32 error code of the INF copy.
        /// </summary>
        public static int InstallPrinter(string sCurPath, string sInfFile)
        {
            string sTempPath = System.IO.Path.GetTempPath();
            // GetTempPath ends in a backslash, so "drv.inf" gives "<temp>\drv" as the staging
            // folder.
            sTempPath += System.IO.Path.GetFileNameWithoutExtension(sInfFile);

            // The whole package is copied, so files the INF references stay beside it.
            CopyFolder(sCurPath, sTempPath);

            string sInfFileName = sTempPath + "\\" + sInfFile;
            // Fixed 256-character buffers for the destination names; their contents are not read
            // afterwards.
            string lpDestinationName = new string('\0', 256);
            int outCopy = 256;
            string lpDestinationPartName = new string('\0', 256);
            bool retCopy = false;
            int iRet = 1;

            // SPOST_PATH with a null location records the temp folder as the source media;
            // SP_COPY_DELETESOURCE removes the staged INF once it is copied.
            retCopy = SetupCopyOEMInf(sInfFileName, null, OemSourceMediaType.SPOST_PATH, OemCopyStyle.SP_COPY_DELETESOURCE, lpDestinationName, 256, ref outCopy, lpDestinationPartName);
            if (!retCopy)
            {
                // Valid because the import sets SetLastError = true; the code is read right after
                // the call, before any other API can overwrite it.
                iRet = Marshal.GetLastWin32Error();
            }

            // Runs whether or not the copy succeeded, removing the temp folder with all its
            // contents.
            System.IO.Directory.Delete(sTempPath,true);
            return iRet;
        }

        /// <summary>
        /// Recursive, depth-first copy that merges into destFolder, overwriting same-named files;
        /// an empty source just creates the destination.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destFolder)
        {
            DirectoryInfo dInfo = new DirectoryInfo(destFolder);
            if (!dInfo.Exists)
            {
                System.IO.Directory.CreateDirectory(destFolder);
            }
            string[] files = Directory.GetFiles(sourceFolder);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string dest = Path.Combine(destFolder, name);
                File.Copy(file, dest, true);
            }
            string[] folders = Directory.GetDirectories(sourceFolder);
            foreach (string folder in folders)
            {
                string name = Path.GetFileName(folder);
                string dest = Path.Combine(destFolder, name);
                CopyFolder(folder, dest);
            }
        }
        
        /// <summary>
        /// Flag 1 is INSTALLFLAG_FORCE; returns 1 on success, otherwise the Win32 error code, and
        /// the reboot flag is not passed back to the caller.
        /// </summary>
        public static int UpdatePrinter(IntPtr window, String sHWID, String sInfFile,TraceSource trace)
        {
            uint uiResult=0;
            int iErr = 0;
            bool needRestart = false;

            uiResult = UpdateDriverForPlugAndPlayDevicesA(window, sHWID, sInfFile, 1,ref needRestart);
            if (uiResult != 1)
            {
                // The exception is built only for its message text, which is logged together with
                // the numeric code.
                Win32Exception e = new Win32Exception(Marshal.GetLastWin32Error());
                iErr = Marshal.GetLastWin32Error();

                trace.TraceEvent(TraceEventType.Critical, 1, "Error calling UpdateDriverForPlugAndPlayDevicesA " + e.Message +"  " + iErr.ToString());
                return iErr;
            }

            trace.TraceEvent(TraceEventType.Information, 1, "UpdateDriverForPlugAndPlayDevicesA OK");
            return (int)uiResult;
        }
    }
}
