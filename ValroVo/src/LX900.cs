/*
 * Wraps one label printer, addressed by its spooler name, in a set of command methods and public
 * status fields. Each write method builds a fixed byte frame, copies it into a freshly allocated
 * unmanaged buffer and passes it to PrintLabel.SendBytesToPrinter. The configuration setters patch
 * a shared 32-byte template and add a checksum. Refresh reads a 144-byte status block and decodes
 * it into the public fields. GetPrintHeadAccumulatedData reads a 270-byte print-head block, either
 * through the spooler or straight from the USB device whose serial Refresh last reported, and
 * turns it into usage percentages. ToString and ToString2 refresh the status and format the fields
 * together with the installed driver file versions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using System.Management;
using Microsoft.Win32.SafeHandles;

namespace ValroVo
{
    /// <summary>
    /// One instance stands for one printer name. The public fields hold whatever the last
    /// successful status or print-head read produced, or the constructor defaults before that. The
    /// read methods lock on the instance; the write methods do not, so a command can be sent while
    /// a refresh is in progress.
    /// </summary>
    public class LX900
    {
        /// <summary>
        /// The import sets no CharSet, so it binds to the ANSI entry point and the 1024 passed as
        /// the buffer size matches the 1024-character builder one byte per character. The ToString
        /// methods call it with null server and environment, which asks for the local driver
        /// directory of the current environment.
        /// </summary>
        [DllImport("winspool.drv")]
        private static extern bool GetPrinterDriverDirectory(StringBuilder pName, StringBuilder pEnv, Int32 Level, [Out] StringBuilder outPath, Int32 bufferSize, ref Int32 Bytes);

        #region DLL IMPORTS
        /// <summary>
        /// ExactSpelling binds to the ANSI entry point by name, so the printer name is marshalled
        /// as an 8-bit LPStr. The handle comes back through the out parameter.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, ref uint pd);
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);
        /// <summary>
        /// The layout is sequential, so the field order and types must stay exactly as in the
        /// native PRINTER_INFO_2 record, or every field after a change would be read from the wrong
        /// offset. With CharSet.Auto the LPTStr strings marshal as Unicode on NT-based Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct PRINTER_INFO_2
        {
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pServerName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPrinterName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pShareName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPortName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDriverName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pComment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pLocation;
            public IntPtr pDevMode;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pSepFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pPrintProcessor;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDatatype;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pParameters;
            public IntPtr pSecurityDescriptor;
            public uint Attributes;
            public uint Priority;
            public uint DefaultPriority;
            public uint StartTime;
            public uint UntilTime;
            public uint Status;
            public uint cJobs;
            public uint AveragePPM;
        };
        /// <summary>
        /// These are bit flags from the spooler API and are combined with |. CONNECTIONS and
        /// FAVORITE share the value 0x4, and ICONMASK covers the eight ICON bits, so testing one of
        /// those bits with equality instead of a mask gives misleading results.
        /// </summary>
        [Flags]
        enum PrinterEnumFlags
        {
            PRINTER_ENUM_DEFAULT = 0x00000001,
            PRINTER_ENUM_LOCAL = 0x00000002,
            PRINTER_ENUM_CONNECTIONS = 0x00000004,
            PRINTER_ENUM_FAVORITE = 0x00000004,
            PRINTER_ENUM_NAME = 0x00000008,
            PRINTER_ENUM_REMOTE = 0x00000010,
            PRINTER_ENUM_SHARED = 0x00000020,
            PRINTER_ENUM_NETWORK = 0x00000040,
            PRINTER_ENUM_EXPAND = 0x00004000,
            PRINTER_ENUM_CONTAINER = 0x00008000,
            PRINTER_ENUM_ICONMASK = 0x00ff0000,
            PRINTER_ENUM_ICON1 = 0x00010000,
            PRINTER_ENUM_ICON2 = 0x00020000,
            PRINTER_ENUM_ICON3 = 0x00040000,
            PRINTER_ENUM_ICON4 = 0x00080000,
            PRINTER_ENUM_ICON5 = 0x00100000,
            PRINTER_ENUM_ICON6 = 0x00200000,
            PRINTER_ENUM_ICON7 = 0x00400000,
            PRINTER_ENUM_ICON8 = 0x00800000,
            PRINTER_ENUM_HIDE = 0x01000000
        }
        /// <summary>
        /// In the spooler API, cbBuf gives the size of the caller's buffer and pcbNeeded receives
        /// the size actually required, so a buffer that is too small can be sized from that value
        /// on a second call.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool EnumPrinters(PrinterEnumFlags Flags, string Name, uint Level, IntPtr pPrinterEnum, uint cbBuf, ref uint pcbNeeded, ref uint pcReturned);
        #endregion

        #region Public Properties
        /// <summary>
        /// Holds the 16 ASCII bytes at status offset 5, decoded as they stand, so any padding bytes
        /// in that field remain in the string.
        /// </summary>
        public string fwVersion;
        public string picVersion;
        public uint pgaVersion;
        public bool RFIDEnabled;
        /// <summary>
        /// Holds the status byte at offset 46 cast straight to a char. The constructor sets 'I',
        /// which stays until the first successful Refresh.
        /// </summary>
        public char systemStatus;
        public byte systemError;
        public uint numPrints;
        /// <summary>
        /// This is the raw byte at status offset 88. presentModeEnum below is the same byte cast to
        /// the enum.
        /// </summary>
        public byte presentMode;
        public PresentMode presentModeEnum;
        public uint labelWidth;
        public uint labelHeight;
        public uint cyanSpits;
        public uint magentaSpits;
        public uint yellowSpits;
        public uint blackSpits;
        public uint cyanTankChanges;
        public uint magentaTankChanges;
        public uint yellowTankChanges;
        public uint blackTankChanges;
        public uint headChanges;
        public byte cyanID;
        public byte magentaID;
        public byte yellowID;
        public byte blackID;
        /// <summary>
        /// Refresh maps status byte 48 here: 3 gives AtRFID, 2 gives AtPresent, 1 gives AtTOF, and
        /// every other value gives NotAtTOF.
        /// </summary>
        public PaperFlag paperFlag;
        /// <summary>
        /// The offsets are signed 16-bit values read little-endian from the status block. SetOffset
        /// writes them in the same byte order at the template positions.
        /// </summary>
        public short TOFOffset;
        public short HORZOffset;
        public short PresentOffset;
        public short RFIDAntennaOffset;
        public short CutterOffset;
        /// <summary>
        /// The constructor does not set the distances, so they are 0 until Refresh fills them.
        /// SetCutDistance sends TOFDistance and PresentDistance as they stand here.
        /// </summary>
        public short TOFDistance;
        public short PresentDistance;
        public short RFIDDistance;
        public short CutterDistance;
        /// <summary>
        /// The constructor default of 70 is only a placeholder. Refresh replaces it with status
        /// byte 91, the value SetFeedSpeed writes.
        /// </summary>
        public byte feedSpeed;
        public byte presentDelay;
        public byte maintenanceThreshold;
        /// <summary>
        /// Refresh reinterprets status byte 136 as signed, so 0xFE reads as -2 and only 0 to 127
        /// keep their unsigned value.
        /// </summary>
        public sbyte maintenanceMultiplierK;
        public byte unpresentTime;
        public byte unpresentLocation;
        /// <summary>
        /// Holds the four ASCII bytes at status offset 41. GetPrintHeadDataDirect compares this
        /// string with the serial parsed from each USB device ID. It is null until a Refresh
        /// succeeds.
        /// </summary>
        public string usbSerialNumber;
        public bool cutterInstalled;
        public bool alignNeeded;
        public bool purging;
        /// <summary>
        /// unknown is only the constructor value. Refresh always replaces it with one of the three
        /// other modes.
        /// </summary>
        public SensorMode TOFSensorMode;
        public bool paperIn;

        #endregion

        #region trace vars
        /// <summary>
        /// Holds the printer name in sPrinter and carries out every send and read. Each call passes
        /// that name back to it explicitly.
        /// </summary>
        private PrintLabel myPrinter;
        private System.Diagnostics.TraceSource trace;
        public ulong printHeadInstallDate;
        /// <summary>
        /// These are the number of set bits, from 0 to 64, in four 64-bit masks from the print-head
        /// block. The matching percent fields below are each count divided by 64, times 100.
        /// </summary>
        public int accumulatedBlack;
        public int accumulatedCyan;
        public int accumulatedMagenta;
        public int accumulatedYellow;
        /// <summary>
        /// Holds the signed 16-bit value at print-head offset 140.
        /// </summary>
        public Int16 tankCount;
        /// <summary>
        /// Holds the install time as text in the current culture's date format, or a fixed message
        /// when the print-head seconds field is zero.
        /// </summary>
        public string installDate;
        public double kValuePercent;
        public double cValuePercent;
        public double mValuePercent;
        public double yValuePercent;
        /// <summary>
        /// Computed as 100 minus the largest of the four colour percentages. The constructor does
        /// not set it, so it stays 0.0 until a print-head read succeeds, and the reports show 0.0 %
        /// remaining before then.
        /// </summary>
        public double printHeadLifePercent;
        #endregion

        /// <summary>
        /// This is the 32-byte template for the configuration setters. Every setter copies it into
        /// a new array and changes only its own bytes, so the template itself never changes between
        /// calls and each frame carries only one altered setting. Byte 31 is overwritten with the
        /// checksum in every copy.
        /// </summary>
        private byte[] basecmd = {
                                 0x1B, 0x2A, 0x6D, 0x06, 0x81, 0x1A,
                                 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF,
                                 0x00, 0x80, 0x00, 0x80, 0x00, 0x80, 0x00, 0x80,
                                 0xFF, 0xFF, 0x00, 0x80, 0xFF, 0xFF,
                                 0x00, 0x00, 0x00, 0x00 };

        #region CTOR
        /// <summary>
        /// The constructor sends nothing to the printer; it only stores the name and trace source
        /// and sets defaults. Refresh has to succeed before the fields reflect the device.
        /// usbSerialNumber, the distances, the print-head results and paperIn keep their type
        /// defaults here.
        /// </summary>
        public LX900(string sName, TraceSource traceIn)
        {
            myPrinter = new PrintLabel();
            myPrinter.sPrinter = sName;
            trace = traceIn;
            TOFSensorMode = SensorMode.unknown;

            fwVersion = "";
            picVersion = "";
            pgaVersion = 0;
            RFIDEnabled = false;
            systemStatus = 'I';
            systemError = 0;
            numPrints = 0;
            paperFlag = PaperFlag.NotAtTOF;
            TOFOffset = 0;
            HORZOffset = 0;
            PresentOffset = 0;
            RFIDAntennaOffset = 0;
            CutterOffset = 0;
            presentMode = 1;
            alignNeeded = false;
            purging = false;
            cyanSpits = 0;
            magentaSpits = 0;
            yellowSpits = 0;
            blackSpits = 0;
            cyanTankChanges = 0;
            magentaTankChanges = 0;
            yellowTankChanges = 0;
            blackTankChanges = 0;
            headChanges = 0;
            cyanID = 0;
            magentaID = 0;
            yellowID = 0;
            blackID = 0;
            labelWidth = 0;
            labelHeight = 0;
            feedSpeed = 70;
            maintenanceThreshold = 0;
            presentDelay = 0;
            unpresentTime = 0;
            unpresentLocation = 0;
            printHeadInstallDate = 0;
            accumulatedBlack = 0;
            accumulatedCyan = 0;
            accumulatedMagenta = 0;
            accumulatedYellow = 0;
            presentModeEnum = PresentMode.NoPresent;
            cutterInstalled = false;
        }
        #endregion
        
        #region WRITE commands

        /// <summary>
        /// Sends an 8-byte move command with sValue high byte first in bytes 6 and 7, which is the
        /// opposite of the low-byte-first order the template setters use. For 300 (0x012C) the
        /// bytes are 0x01 then 0x2C; for -1 they are 0xFF and 0xFF. It returns the result of the
        /// send, or false after logging any exception.
        /// </summary>
        public bool FeedMove(short sValue)
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x6,    // force 6 since this is the value Printer DLL sends
                                 0xA2,   // Command ID
                                 0x32,   // SubCommand ID
                                 
                                 0x00,  // sValue 2nd Byte
                                 0x00}; // sValue 1st Byte

                // Shifting a short right is an arithmetic shift, so a negative value keeps its
                // two's-complement high byte; -256 gives 0xFF here and 0x00 below.
                bData[6] = (byte)(sValue >> 8);
                bData[7] = (byte)(sValue);

                // The send method takes an unmanaged pointer, so the frame is copied into COM task
                // memory first. The length passed to the copy and to the send must equal the array
                // length, here 8.
                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(8);
                Marshal.Copy(bData, 0, pBuf, 8);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 8);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending Feed " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends a 5-byte command with no parameters, through the same copy-and-send path. Any
        /// exception is logged and turned into false.
        /// </summary>
        public bool MoveToRFIDRead()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x6,    // force 6 since this is the value Printer DLL sends
                                 0x9F    // Command ID

                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(5);
                Marshal.Copy(bData, 0, pBuf, 5);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 5);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending Feed " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Sends exactly the same six bytes as FeedPaper. The only difference is that an exception
        /// here is swallowed without a trace line.
        /// </summary>
        public bool FeedButtonPress()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x6,    // force 6 since this is the value Printer DLL sends
                                 0x84,   // Command ID
                                 0x1     // Sub Command
                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(6);
                Marshal.Copy(bData, 0, pBuf, 6);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 6);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch(Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends a 6-byte feed command and returns the send result. Exceptions are logged to the
        /// trace source and reported as false.
        /// </summary>
        public bool FeedPaper()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x6,    // force 6 since this is the value Printer DLL sends
                                 0x84,   // Command ID
                                 0x1     // Sub Command
                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(6);
                Marshal.Copy(bData, 0, pBuf, 6);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 6);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending Feed " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends a 20-byte packet made of a 12-byte header followed by an 8-byte escape sequence.
        /// Compared with ChangeCartridge, it differs in the destination byte 5, the protocol byte
        /// 9, the command byte 15 and the control byte 19.
        /// </summary>
        public bool SendDonePrinting()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0xA5,   // SOH 
                                 0x00,   // Length 3rd byte all zeros (width)
                                 0x11,   // Length (width) force to 11 since this is what printer DLL sends
                                 0x00,   // Status Read
                                 0x01,   // Logical 
                                 0x03,   // Dest
                                 0x00,   // Phys
                                 0x00,   // Channel
                                 0x00,   // Port
                                 0x01,   //protocol 1
                                 0x01,   // Command Id
                                 0x00,   // pad
                                 0x1B,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x05,   // 5 need for Escape code
                                 0x0B,   // 11 (decimal) is the command, means printing complete
                                 0x00,   // EXCE
                                 0x00,   // CID5 - number of commands
                                 0x00,   // CID6
                                 0x01    // CTRL - last command means its the end

                };

                // The size 20 must match the length of the packet above. Changing the packet
                // without changing all three counts would send a truncated or overrun buffer.
                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(20);
                Marshal.Copy(bData, 0, pBuf, 20);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 20);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SendDonePrinting " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends a 7-byte command. Unlike most escape frames in this class, byte 3 is 2 rather than
        /// 6.
        /// </summary>
        public bool PurgePrinter()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x2,    // force 2
                                 0x0F,   // Command ID
                                 0x03,   // SubCommand ID
                                 0x04,   // SubCommand ID

                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(7);
                Marshal.Copy(bData, 0, pBuf, 7);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 7);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending ChangeCartridge " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Sends the shortest frame in the class: 5 bytes, with only the command byte after the
        /// four-byte prefix.
        /// </summary>
        public bool ResetPrinter()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0x1b,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x6D,   // m need for Escape code
                                 0x6,    // force 6
                                 0xFF,   // Command ID

                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(5);
                Marshal.Copy(bData, 0, pBuf, 5);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 5);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending ChangeCartridge " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// The packet is byte-for-byte identical to EndChangeCartridge except byte 15, which is
        /// 0x00 here and 0x01 there. The two calls are meant to bracket the cartridge change.
        /// </summary>
        public bool ChangeCartridge()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0xA5,   // SOH 
                                 0x00,   // Length 3rd byte all zeros (width)
                                 0x11,   // Length (width) force to 11 since this is what printer DLL sends
                                 0x00,   // Status Read
                                 0x01,   // Logical 
                                 0x83,   // Dest
                                 0x00,   // Phys
                                 0x00,   // Channel
                                 0x00,   // Port
                                 0x02,   //protocol 2
                                 0x01,   // Command Id
                                 0x00,   // pad
                                 0x1B,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x05,   // 5 need for Escape code
                                 0x00,   // 00 (decimal) is the command, means Change Cartridge sequence
                                 0x00,   // EXCE
                                 0x00,   // CID5 - number of commands
                                 0x00,   // CID6
                                 0x02    // CTRL

                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(20);
                Marshal.Copy(bData, 0, pBuf, 20);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 20);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending ChangeCartridge " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Sends the same 20-byte packet as ChangeCartridge with byte 15 set to 0x01.
        /// </summary>
        public bool EndChangeCartridge()
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 
                                 0xA5,   // SOH 
                                 0x00,   // Length 3rd byte all zeros (width)
                                 0x11,   // Length (width) force to 11 since this is what printer DLL sends
                                 0x00,   // Status Read
                                 0x01,   // Logical 
                                 0x83,   // Dest
                                 0x00,   // Phys
                                 0x00,   // Channel
                                 0x00,   // Port
                                 0x02,   //protocol 2
                                 0x01,   // Command Id
                                 0x00,   // pad
                                 0x1B,   // Ascii <ESC>
                                 0x2A,   // * need for Escape code
                                 0x05,   // 5 need for Escape code
                                 0x01,   // 01 change back end cartridge change
                                 0x00,   // EXCE
                                 0x00,   // CID5 - number of commands
                                 0x00,   // CID6
                                 0x02    // CTRL

                };

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(20);
                Marshal.Copy(bData, 0, pBuf, 20);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 20);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending ChangeCartridge " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Writes the mode into template byte 8: continuous sends 2, reflective sends 1, and every
        /// other value, including unknown, sends 0. Refresh decodes status byte 90 with the same 1
        /// and 2 and treats any other value as diecut, so sending 0 reads back as diecut.
        /// </summary>
        public bool SetSensorMode(SensorMode mode)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                // The template is copied before it is edited, so the shared template keeps its
                // original values. For a byte array, the BlockCopy byte count equals the element
                // count.
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                if (mode == SensorMode.continuous)
                    bData[8] = 0x02;
                else if (mode == SensorMode.reflective)
                    bData[8] = 0x01;
                else
                    bData[8] = 0x00;
                // The checksum is the sum of bytes 5 through 30. Byte addition in the default
                // unchecked context wraps modulo 256: if bytes 5 and 6 were 0x1A and 0xFF and the
                // rest zero, 0x1A + 0xFF = 0x119 stores 0x19. Header bytes 0 to 4 are excluded.
                // Every field must be set before this loop, because a later edit would leave the
                // checksum stale.
                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetSensor " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Writes template byte 6: PresentNoActivity sends 0x01, CutEvery sends 0x82,
        /// CutAfterNoActivity sends 0x80, and any other member, NoPresent included, sends 0x00. The
        /// checksum is then recomputed as in SetSensorMode.
        /// </summary>
        public bool SetPresent(PresentMode presentMode)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                if (presentMode == PresentMode.PresentNoActivity)
                    bData[6] = 0x01;
                else if (presentMode == PresentMode.CutEvery)
                    bData[6] = 0x82;
                else if (presentMode == PresentMode.CutAfterNoActivity)
                    bData[6] = 0x80;
                else
                    bData[6] = 0x00;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetSensor " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes height to template bytes 10 and 11 and width to bytes 12 and 13, low byte first.
        /// Only the low 16 bits of each uint survive: 1200 (0x04B0) gives 0xB0, 0x04, while 70000
        /// (0x11170) gives 0x70, 0x11, which the printer receives as 4464. Note that height comes
        /// first here, and Refresh reads height at 92 and width at 94.
        /// </summary>
        public bool SetPageSize(uint dwHeight, uint dwWidth)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[10] = (byte)dwHeight;
                bData[11] = (byte)(dwHeight >> 8);
                bData[12] = (byte)dwWidth;
                bData[13] = (byte)(dwWidth >> 8);

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetSensor " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        public bool GetRFIDData()
        {
            return false;
        }

        /// <summary>
        /// Writes the speed into template byte 9. Refresh reads the current value back from status
        /// byte 91.
        /// </summary>
        public bool SetFeedSpeed(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[9] = value;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetFeedSpeed " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes the value into template byte 27. Refresh reads it back from status byte 135.
        /// </summary>
        public bool SetUnpresentLocation(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[27] = value;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetUnpresentLocation " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes the value into template byte 26. Refresh reads it back from status byte 133.
        /// </summary>
        public bool SetUnpresentTime(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[26] = value;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetUnpresentTime " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes the delay into template byte 22. Refresh reads it back from status byte 104.
        /// </summary>
        public bool SetPresentDelay(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[22] = value;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetPresentDelay " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes the threshold into template byte 23. Refresh reads it back from status byte 128.
        /// </summary>
        public bool SetMaintenanceThreshold(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                bData[23] = value;

                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetMaintenanceThreshold " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Uses its own 8-byte frame instead of the template. Byte 5 is fixed at 32, byte 6 carries
        /// the value, and the last byte is the ones' complement of the low byte of 32 plus the
        /// value. For 5, 32 + 5 = 37 (0x25) and the check byte is 0xDA; for 224 the sum is 256,
        /// whose low byte 0x00 gives 0xFF.
        /// </summary>
        public bool SetMaintenanceMultiplierK(byte value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = { 0x1B, 0x2A, 0x6D, 6, 0xA4, 32, 0, 0 };
                bData[6] = value;
                // The sum is computed as an int, and ~ complements all 32 bits. The byte cast
                // keeps only the low 8 bits, so the result is the same as 0xFF minus the low byte
                // of the sum.
                bData[bData.Length - 1] = (byte)(~(32 + value));
                IntPtr pBuf = Marshal.AllocCoTaskMem(bData.Length);
                Marshal.Copy(bData, 0, pBuf, bData.Length);
                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, bData.Length);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "   ERROR: Trying to set K maintenance multiplier:  " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Writes the signed offset low byte first into the template pair chosen by type: HORZ to
        /// 16-17, PRESENT to 18-19, CUT to 20-21, RFID to 24-25, and TOF or any other value to
        /// 14-15. For -5 (0xFFFB) the bytes are 0xFB then 0xFF. Refresh reads these offsets back at
        /// 96, 98, 100, 102 and 126.
        /// </summary>
        public bool SetOffset(OffsetType offset, Int16 value)
        {
            bool bRet = false;
            try
            {
                byte[] bData = new byte[32];
                Buffer.BlockCopy(basecmd, 0, bData, 0, 32);
                if (offset == OffsetType.HORZ)
                {
                    bData[16] = (byte)value;
                    bData[17] = (byte)(value >> 8);
                }
                else if (offset == OffsetType.PRESENT)
                {
                    bData[18] = (byte)value;
                    bData[19] = (byte)(value >> 8);
                }
                else if (offset == OffsetType.RFID)
                {
                    bData[24] = (byte)value;
                    bData[25] = (byte)(value >> 8);
                }
                else if (offset == OffsetType.CUT)
                {
                    bData[20] = (byte)value;
                    bData[21] = (byte)(value >> 8);
                }
                else // TOF
                {
                    bData[14] = (byte)value;
                    bData[15] = (byte)(value >> 8);
                }
                byte bChecksum = 0x00;
                for (int i = 5; i < bData.Length - 1; i++)
                {
                    bChecksum += bData[i];
                }
                bData[31] = bChecksum;

                IntPtr pBuf = new IntPtr(0);
                pBuf = Marshal.AllocCoTaskMem(32);
                Marshal.Copy(bData, 0, pBuf, 32);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 32);
                Marshal.FreeCoTaskMem(pBuf);

            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception sending SetSensor " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Only single digits are accepted: a value above 9 returns false without sending anything.
        /// Bytes 6 to 13 hold eight ASCII digits, seven '0' characters followed by the digit, so 7
        /// sends "00000007". Bytes 14 to 19 are zero.
        /// </summary>
        public bool SetUSBSerial(byte bSerial)
        {
            bool bRet;

            if (bSerial > 9)
                return false;
            else
            {
                try
                {
                    // This frame is built byte by byte without the template and without a
                    // checksum. Byte 3 is 0 here, unlike the 6 in the other escape frames.
                    byte[] bSendBytes = new byte[20];
                    bSendBytes[0] = 0x1B;
                    bSendBytes[1] = 0x2A;
                    bSendBytes[2] = 0x6D;
                    bSendBytes[3] = 0x00;
                    bSendBytes[4] = 0x22;
                    bSendBytes[5] = 0x08;
                    bSendBytes[6] = 0x30;
                    bSendBytes[7] = 0x30;
                    bSendBytes[8] = 0x30;
                    bSendBytes[9] = 0x30;
                    bSendBytes[10] = 0x30;
                    bSendBytes[11] = 0x30;
                    bSendBytes[12] = 0x30;
                    bSendBytes[13] = (byte)(0x30 + bSerial);
                    bSendBytes[14] = 0x00;
                    bSendBytes[15] = 0x00;
                    bSendBytes[16] = 0x00;
                    bSendBytes[17] = 0x00;
                    bSendBytes[18] = 0x00;
                    bSendBytes[19] = 0x00;

                    IntPtr pBuf = Marshal.AllocCoTaskMem(20);
                    Marshal.Copy(bSendBytes, 0, pBuf, 20);
                    bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 20);
                    Marshal.FreeCoTaskMem(pBuf);
                }
                catch (Exception ex)
                {
                    trace.TraceEvent(TraceEventType.Information, 1, "   ERROR: Trying to set USB Serial Number:  " + ex.Message);
                    trace.Flush();
                    bRet = false;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Besides the new cut distance, this frame resends the current TOFDistance and
        /// PresentDistance fields. Refresh therefore has to have succeeded first, or those two go
        /// out as 0. All three values are written high byte first: a cut distance of 300 gives 0x01
        /// then 0x2C.
        /// </summary>
        public bool SetCutDistance(Int16 cutDistance)
        {
            bool bRet;

            try
            {
                byte[] bSendBytes = { 0x1B, 0x2A, 0x6D, 6, 0x83, 0, 0, 0, 0, 0, 0 };
                bSendBytes[5] = (byte)(TOFDistance >> 8);
                bSendBytes[6] = (byte)(TOFDistance);
                bSendBytes[7] = (byte)(PresentDistance >> 8);
                bSendBytes[8] = (byte)(PresentDistance);
                bSendBytes[9] = (byte)(cutDistance >> 8);
                bSendBytes[10] = (byte)(cutDistance);

                IntPtr pBuf = Marshal.AllocCoTaskMem(11);
                Marshal.Copy(bSendBytes, 0, pBuf, 11);
                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 11);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "   ERROR: Trying to set Default Cutter Distance:  " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }


        /// <summary>
        /// Sends the same 10 bytes that GetPrintHeadDataDirect writes to the USB stream, but
        /// through the printer send path. No reply is read here.
        /// </summary>
        public bool PrintHeadCommand()
        {
            bool bRet;

            try
            {
                byte[] bSendBytes = { 0xA5, 0x00, 0x07, 0x50, 0xE0, 0x8F, 0x20, 0x03, 0x01, 0x00 };

                IntPtr pBuf = Marshal.AllocCoTaskMem(10);
                Marshal.Copy(bSendBytes, 0, pBuf, 10);

                bRet = myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, 10);
                Marshal.FreeCoTaskMem(pBuf);
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "   ERROR Sending Print Head Command:  " + ex.Message);
                trace.Flush();
                bRet = false;
            }
            return bRet;
        }
        #endregion

        #region READ commands
        /// <summary>
        /// Reads the 144-byte status block under the instance lock and decodes it into the fields.
        /// A frame is accepted only when byte 0 is 0x01 and byte 143 is 0x04. nRetries is unsigned,
        /// so the post-decrement test is true only when it was already 0, giving nRetries + 1 reads
        /// in total: Refresh(3, 300) makes up to four reads with three 300 ms sleeps. It returns
        /// true on the first valid frame.
        /// </summary>
        public bool Refresh(uint nRetries, Int32 timeBtwRetries)
        {
            bool bRet = false;
            lock (this)
            {
                while (true)
                {
                    try
                    {
                        byte[] statusBytes = new byte[144];
                        int nLen = 0;
                        // The string argument is a tag handed to the read method. Whether the data
                        // is accepted depends on the two marker bytes checked next; the returned
                        // length in nLen is not used.
                        if (myPrinter.ReadBytesFromPrinter(myPrinter.sPrinter, statusBytes, 144, ref nLen, "TORLAFEN") == true)
                        {
                            // When the read succeeds but the markers do not match, control falls
                            // through to the retry count without a trace line. The fields keep
                            // their previous values in that case.
                            if (statusBytes[0] == 0x1 && statusBytes[143] == 0x4)
                            {
                                // Both version strings are 16 ASCII bytes, at offsets 5 and 21.
                                // The PGA version is a single byte at offset 45.
                                fwVersion = System.Text.Encoding.ASCII.GetString(statusBytes, 5, 16);
                                picVersion = System.Text.Encoding.ASCII.GetString(statusBytes, 21, 16);
                                pgaVersion = statusBytes[45];
                                // Any nonzero value in bytes 119 and 118 counts as true, not only
                                // 1.
                                if (statusBytes[119] == 0)
                                    alignNeeded = false;
                                else
                                    alignNeeded = true;

                                if (statusBytes[118] == 0)
                                    purging = false;
                                else
                                    purging = true;
                                systemStatus = (char)statusBytes[46];
                                systemError = statusBytes[47];
                                // Byte 48 selects the paper position: 3, 2 and 1 are named
                                // positions, and any other value falls back to NotAtTOF.
                                byte whichFlag = statusBytes[48];
                                if (whichFlag == 0x03)
                                    paperFlag = PaperFlag.AtRFID;
                                else if (whichFlag == 0x02)
                                    paperFlag = PaperFlag.AtPresent;
                                else if (whichFlag == 0x01)
                                    paperFlag = PaperFlag.AtTOF;
                                else
                                    paperFlag = PaperFlag.NotAtTOF;
                                // BitConverter reads in the machine's byte order, which is
                                // little-endian on Windows. The four counters are laid out yellow
                                // at 56, magenta at 60, cyan at 64 and black at 68, an order that
                                // differs from the field declarations, so the offsets need
                                // checking colour by colour.
                                numPrints = BitConverter.ToUInt32(statusBytes, 52);
                                cyanSpits = BitConverter.ToUInt32(statusBytes, 64);
                                magentaSpits = BitConverter.ToUInt32(statusBytes, 60);
                                yellowSpits = BitConverter.ToUInt32(statusBytes, 56);
                                blackSpits = BitConverter.ToUInt32(statusBytes, 68);
                                // The tank-change counts are 16-bit values widened into uint
                                // fields, again laid out yellow, magenta, cyan, black from 74,
                                // with head changes before them at 72.
                                cyanTankChanges = BitConverter.ToUInt16(statusBytes, 78);
                                magentaTankChanges = BitConverter.ToUInt16(statusBytes, 76);
                                yellowTankChanges = BitConverter.ToUInt16(statusBytes, 74);
                                blackTankChanges = BitConverter.ToUInt16(statusBytes, 80);
                                headChanges = BitConverter.ToUInt16(statusBytes, 72);
                                // Width comes from offset 94 and height from 92, the reverse of
                                // the order in which the two fields are declared.
                                labelWidth = BitConverter.ToUInt16(statusBytes, 94);
                                labelHeight = BitConverter.ToUInt16(statusBytes, 92);
                                feedSpeed = statusBytes[91];
                                cyanID = statusBytes[120];
                                magentaID = statusBytes[121];
                                yellowID = statusBytes[122];
                                blackID = statusBytes[123];
                                presentMode = statusBytes[88];
                                // The cast does not check the value. A byte with no named
                                // PresentMode member still becomes an enum holding that number,
                                // and it prints as the number in the reports.
                                presentModeEnum = (PresentMode)(statusBytes[88]);
                                maintenanceThreshold = statusBytes[128];
                                maintenanceMultiplierK = (sbyte) statusBytes[136];
                                presentDelay = statusBytes[104];
                                unpresentTime = statusBytes[133];
                                unpresentLocation = statusBytes[135];
                                // Only bit 0 of byte 137 is tested, so the other bits of that byte
                                // do not affect cutterInstalled.
                                if ((statusBytes[137] & 0x01) > 0)
                                    cutterInstalled = true;
                                else
                                    cutterInstalled = false;

                                usbSerialNumber = System.Text.Encoding.ASCII.GetString(statusBytes, 41, 4);
                                // The distances and offsets are signed 16-bit values. The RFID
                                // pair sits at 124 and 126, apart from the block from 82 to 103
                                // that holds the others.
                                TOFDistance = BitConverter.ToInt16(statusBytes, 82);
                                PresentDistance = BitConverter.ToInt16(statusBytes, 84);
                                RFIDDistance =  BitConverter.ToInt16(statusBytes, 124);
                                CutterDistance = BitConverter.ToInt16(statusBytes, 86);
                                TOFOffset = BitConverter.ToInt16(statusBytes, 96);
                                HORZOffset = BitConverter.ToInt16(statusBytes, 98);
                                PresentOffset = BitConverter.ToInt16(statusBytes, 100);
                                RFIDAntennaOffset = BitConverter.ToInt16(statusBytes, 126);
                                CutterOffset = BitConverter.ToInt16(statusBytes, 102);
                                // Status value 1 maps to reflective, 2 to continuous, and every
                                // other value to diecut. This matches the 1, 2 and 0 that
                                // SetSensorMode writes.
                                if(statusBytes[90] == 1)
                                    TOFSensorMode = SensorMode.reflective;
                                else if(statusBytes[90] == 2)
                                    TOFSensorMode = SensorMode.continuous;
                                else
                                    TOFSensorMode = SensorMode.diecut;
                                // Only the exact value 1 means stock is loaded; any other value,
                                // nonzero ones included, counts as not loaded.
                                if( statusBytes[107] == 1)
                                    paperIn = true;
                                else
                                    paperIn = false;

                                bRet = true;
                                break;
                            }
                        }
                        else
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: FAILED");
                            trace.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception Getting Status " + ex.Message);
                        trace.Flush();
                    }
                    // The check runs after every failed attempt, including a thrown exception or a
                    // bad frame. When the counter was already 0, the method gives up and returns
                    // false without breaking out.
                    if (nRetries-- <= 0)
                    {
                        bRet = false;
                        trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Failed to get status (retries exceeded)");
                        trace.Flush();
                        return false;
                    }
                    // The sleep happens while the lock is still held, so another read on this
                    // instance waits for the whole retry sequence to finish.
                    Thread.Sleep(timeBtwRetries);
                }
            }
            // This line is reached only through the break after a valid frame, so bRet is true
            // here.
            return bRet;
        }

        /// <summary>
        /// An application setting chooses the read path: through the spooler when it is set, or
        /// straight from the USB device otherwise. Both paths fill the same fields through
        /// ParsePrintHeadData.
        /// </summary>
        public bool GetPrintHeadAccumulatedData(int retries)
        {
            bool bRet;
            if (ValroVo.Properties.Settings.Default.PrintHeadStatusLangmon)
            {
                bRet = GetPrintHeadDataLangmon(retries);
            }
            else
            {
                bRet = GetPrintHeadDataDirect(retries);
            }
            return bRet;
        }
                
        /// <summary>
        /// Reads the print-head block through the spooler read under the instance lock. A reply
        /// counts only when exactly 270 bytes arrive. Because retries is tested with a
        /// post-decrement before it goes below zero, there are retries + 1 attempts 50 ms apart,
        /// and a negative value still gives one attempt.
        /// </summary>
        private bool GetPrintHeadDataLangmon(int retries)
        {
            bool bRet = false;
            byte[] printHeadBytes = new byte[270];
            trace.TraceEvent(TraceEventType.Information, 1, "GetPrintHeadDataLangmon");
            lock (this)
            {
                while (true)
                {
                    try
                    {
                        int nLen = 0;
                        if (myPrinter.ReadBytesFromPrinter(myPrinter.sPrinter, printHeadBytes, 270, ref nLen, "PRINTHEAD") == true)
                        {
                            if(nLen == 270)
                            {
                                bRet = ParsePrintHeadData(printHeadBytes);
                                // ParsePrintHeadData returns true whenever it finishes without
                                // throwing, so the first full-length reply ends the loop.
                                if(bRet)
                                    break;
                            }
                            else
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "PRINTHEAD Data: wrong # bytes received: " + nLen);
                            }
                        }
                        else
                        {
                            trace.TraceEvent(TraceEventType.Information, 1, "PRINTHEAD Data: FAILED");
                            trace.Flush();
                        }
                    }
                    catch (Exception ex)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PRINTHEAD Data: Exception Getting Status " + ex.Message);
                        trace.Flush();
                    }
                    if (retries-- <= 0)
                    {
                        trace.TraceEvent(TraceEventType.Information, 1, "PRINTHEAD Status: Failed to get status (retries exceeded)");
                        trace.Flush();
                        bRet = false;
                        break;
                    }
                    Thread.Sleep(50);
                }
            }
            trace.TraceEvent(TraceEventType.Information, 1, "GetPrintHeadDataLangmon returning " + bRet);
            return bRet;
        }

        /// <summary>
        /// Finds the matching USB device, opens a handle, writes the 10-byte request and reads the
        /// 270-byte reply, with no instance lock. The loop runs at most retries times, so 0 or a
        /// negative value makes no attempt and returns false. Any exception, such as no device
        /// found or the open failing, is logged and leaves bRet at its last value.
        /// </summary>
        private bool GetPrintHeadDataDirect(int retries)
        {
            bool bRet = false;
            string printHeadDevicePath = "";
            trace.TraceEvent(TraceEventType.Information, 1, "GetPrintHeadDataDirect");
            try
            {
                // A device is chosen only when its serial equals usbSerialNumber and its product
                // ID is one of the two listed. That serial comes from a successful Refresh; the
                // constructor leaves it null, so Refresh has to run first.
                List<string> connectedDevices = PrintHeadCommunication.getConnectedDevices("0f25");
                foreach (string deviceID in connectedDevices)
                {
                    if (usbSerialNumber == PrintHeadCommunication.parseDeviceSerial(deviceID))
                    {
                        if (PrintHeadCommunication.parsePid(deviceID) == "0022" || PrintHeadCommunication.parsePid(deviceID) == "0027")
                        {
                            printHeadDevicePath = deviceID;
                            break;
                        }
                    }
                }
                // The using blocks dispose the handle and the stream even when a read or write
                // throws.
                using (SafeFileHandle handle = PrintHeadCommunication.createDeviceHandle(printHeadDevicePath))
                {
                   
                    using (FileStream usbStream = new FileStream(handle, FileAccess.ReadWrite))
                    {
                        
                        while (retries > 0)
                        {

                            retries--;
                            byte[] getPrintHeadData = { 0xa5, 0x00, 0x07, 0x50, 0xe0, 0x8f, 0x20, 0x03, 0x01, 0x00 };
                            byte[] readbuffer = new byte[270];
                            usbStream.Write(getPrintHeadData, 0, 10);
                            // A single Read call is made, and any count below 270 counts as a
                            // failed attempt. The whole reply has to arrive in that one call.
                            int returnVal = usbStream.Read(readbuffer, 0, readbuffer.Length);
                            if (returnVal < readbuffer.Length)
                            {
                                trace.TraceEvent(TraceEventType.Information, 1, "Print Head Data not received either missing or there is a communication problem");
                                trace.Flush();
                                bRet = false;
                                // The 5 s wait runs after every short reply, including one on the
                                // final attempt, so a failing call costs about 5 s per attempt.
                                System.Threading.Thread.Sleep(5000);

                            }
                            else
                            {
                                bRet = ParsePrintHeadData(readbuffer);
                                if (bRet)
                                    break;
                            }
                        }
                        usbStream.Close();
                    }
                    handle.Close();
                }
            }
            catch (Exception ex)
            {
                trace.TraceEvent(TraceEventType.Information, 1, "LX900 Status: Exception Getting PrintHead Status " + ex.Message);
                trace.Flush();
            }
            trace.TraceEvent(TraceEventType.Information, 1, "GetPrintHeadDataDirect returning " + bRet);
            return bRet;
        }
        
        /// <summary>
        /// Decodes the 270-byte print-head block into the install date, the four colour masks, the
        /// life percentage and the tank count. The install time is an unsigned 32-bit count of
        /// seconds since the Unix epoch, in UTC. A value of zero gives the fixed message instead of
        /// a date.
        /// </summary>
        private bool ParsePrintHeadData(byte[] printHeadBytes) 
        { 
            trace.TraceEvent(TraceEventType.Information, 1, "ParsePrintHeadData called");
            byte[] installDateBytes =  PrintHeadCommunication.getSectionOfByteArray(printHeadBytes, 124, 128);
            // Only the first four bytes of the extracted section are read, so the value ranges
            // from 0 to 4294967295 and the greater-than-zero test separates "no date" from every
            // real time.
            long secondsSince1970 = BitConverter.ToUInt32(installDateBytes,0);
            if (secondsSince1970 > 0)
            {
                DateTime installDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // The seconds are added to the epoch start, so 86400 lands exactly one day after
                // it. Convert.ToString then formats the result with the current culture.
                installDateTime = installDateTime.AddSeconds( secondsSince1970);
                installDate = Convert.ToString(installDateTime);
            }
            else
            {
                installDate = "No Install Date Information";
            }

            // Here the masks are in black, cyan, magenta, yellow order at 92, 100, 108 and 116,
            // not the yellow-first order of the status block. Each one becomes a count of set
            // bits.
            accumulatedBlack = bitCounter(BitConverter.ToUInt64(printHeadBytes,92));
            accumulatedCyan = bitCounter(BitConverter.ToUInt64(printHeadBytes, 100));
            accumulatedMagenta = bitCounter(BitConverter.ToUInt64(printHeadBytes,108));
            accumulatedYellow = bitCounter(BitConverter.ToUInt64(printHeadBytes,116));
            UInt64 maxBits = 64;
            // Each percentage is the set-bit count out of 64: a mask with 8 bits set gives 8 / 64
            // * 100 = 12.5.
            kValuePercent = ((double) accumulatedBlack / (double)maxBits) * 100;
            cValuePercent = ((double)accumulatedCyan / (double)maxBits) * 100;
            mValuePercent = ((double)accumulatedMagenta / (double)maxBits) * 100;
            yValuePercent = ((double)accumulatedYellow / (double)maxBits) * 100;
            // The life figure is 100 minus the worst colour. For black 12.5, cyan 25, magenta 0
            // and yellow 6.25, the result is 100 - 25 = 75.
            printHeadLifePercent = 100 - highestValue(kValuePercent, cValuePercent, mValuePercent, yValuePercent);
            // Holds the signed 16-bit value at offset 140, read in machine byte order.
            tankCount = BitConverter.ToInt16(printHeadBytes, 140);
            trace.TraceEvent(TraceEventType.Information, 1, "ParsePrintHeadData returning");
            return true;
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Tests the low bit and shifts right 64 times, so every bit of the value is counted and
        /// the result ranges from 0 to 64. For binary 1011 the count is 3; for all ones it is 64.
        /// </summary>
        private int bitCounter(UInt64 num) 
        {
            int count = 0;
            for (int i = 0; i < 64; i++)
            {
                if ((num & 1) > 0)
                    count++;
                num = num >> 1;
            }
            return count;
        }

        /// <summary>
        /// The running maximum starts at 0, so the result is never negative and an all-negative
        /// input returns 0. Comparisons with NaN are false, so a NaN input is skipped. For 12.5,
        /// 25, 0 and 6.25 it returns 25.
        /// </summary>
        private double highestValue(double num1, double num2, double num3, double num4) 
        { 
            double highNum=0;
            if(num1 >highNum)
                highNum = num1;
            if (num2 > highNum)
                highNum = num2;
            if (num3 > highNum)
                highNum = num3;
            if (num4 > highNum)
                highNum = num4;
            return highNum;
        }
        #endregion
        #region ToString functions

        /// <summary>
        /// Overridden ToString()
        /// </summary>
        /// <returns>HTML-formatted printer status summary</returns>
        public override string ToString()
        {
            // Reads the local printer driver directory and builds the paths of three driver files
            // from it, then reads their product versions for the report.
            StringBuilder strDir = new StringBuilder(1024);
            Int32 dwDirectorySize = 0;
            GetPrinterDriverDirectory(null, null, 1, strDir, 1024, ref dwDirectorySize);
            
            string uiDLLFileName;
            string ripDLLFileName;
            string languageMonitorDLLFileName;
            String uiVersion = "?";
            String ripVersion = "?";
            String languageMonitorVersion = "?";

            // The file names depend on the RFIDEnabled application setting, not on the RFIDEnabled
            // field of this class.
            if (ValroVo.Properties.Settings.Default.RFIDEnabled)
            {
                uiDLLFileName = strDir.ToString() + "\\3\\pt_900ur.dll";
                ripDLLFileName = strDir.ToString() + "\\3\\pt_900dr.dll";
                languageMonitorDLLFileName = strDir.ToString() + "\\3\\PTLng900r.dll";
            }
            else
            {
                uiDLLFileName = strDir.ToString() + "\\3\\pt_900_u.dll";
                ripDLLFileName = strDir.ToString() + "\\3\\pt_900_d.dll";
                languageMonitorDLLFileName = strDir.ToString() + "\\3\\PTLng900.dll";
            }

            // One catch covers all three lookups, so if any file is missing, all three versions
            // show "?", even those already read.
            try
            {
                uiVersion = FileVersionInfo.GetVersionInfo(uiDLLFileName).ProductVersion;
                ripVersion = FileVersionInfo.GetVersionInfo(ripDLLFileName).ProductVersion;
                languageMonitorVersion = FileVersionInfo.GetVersionInfo(languageMonitorDLLFileName).ProductVersion;
            }
            catch
            {
                uiVersion = "?";
                ripVersion = "?";
                languageMonitorVersion = "?";
            }

            // Makes up to four status reads with 300 ms between them. The result is ignored, so
            // when every attempt fails the report shows the previous or default values. The
            // print-head figures are not re-read here; they reflect the last
            // GetPrintHeadAccumulatedData call.
            Refresh(3, 300);

            string s = "";
            // The text is an HTML fragment: bold headings, spacer spans that indent the lines and
            // br line breaks. It needs a display that renders that markup.
            s += "<b>Color Label 900 Printer</b><br/>";
            s += "<span align=\"left\" width=\"10\"></span>Status Monitor Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Driver UI Version: " + uiVersion + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Driver RIP Version: " + ripVersion + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Driver Language Monitor Version: " + languageMonitorVersion + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>FW Version: " + fwVersion + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Pic Version: " + picVersion + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>PGA Version: " + pgaVersion.ToString() + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>System Status: " + systemStatus + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>System Error: " + systemError + "<br/>";

            s += "<b>Cartridge Info</b><br/>";
            s += "<span align=\"left\" width=\"10\"></span>Total Prints: " + numPrints + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Printhead Changes: " + headChanges + "<br/>";

            s += "<span align=\"left\" width=\"10\"></span>Cyan Info<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Cyan ID: " + cyanID + "<br/>";
            // Each spit count is shown against a maximum taken from the application settings, not
            // from the printer.
            s += "<span align=\"left\" width=\"20\"></span>Cyan Spits: " + cyanSpits + "/" + ValroVo.Properties.Settings.Default.maxCyanSpits + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Cyan Tank Changes: " + cyanTankChanges + "<br/>";

            s += "<span align=\"left\" width=\"10\"></span>Magenta Info<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Magenta ID: " + magentaID + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Magenta Spits: " + magentaSpits + "/" + ValroVo.Properties.Settings.Default.maxMagentaSpits + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Magenta Tank Changes: " + magentaTankChanges + "<br/>";

            s += "<span align=\"left\" width=\"10\"></span>Yellow Info<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Yellow ID: " + yellowID + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Yellow Spits: " + yellowSpits + "/" + ValroVo.Properties.Settings.Default.maxYellowSpits + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Yellow Tank Changes: " + yellowTankChanges + "<br/>";

            s += "<span align=\"left\" width=\"10\"></span>Black Info<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Black ID: " + blackID + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Black Spits: " + blackSpits + "/" + ValroVo.Properties.Settings.Default.maxBlackSpits + "<br/>";
            s += "<span align=\"left\" width=\"20\"></span>Black Tank Changes: " + blackTankChanges + "<br/>";

            s += "<b>Sensor Info</b><br/>";
            s += "<span align=\"left\" width=\"10\"></span>TOF Position: " + TOFOffset + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Horizontal Position: " + HORZOffset + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Present Position: " + PresentOffset + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>TOF Sensor Mode: " + TOFSensorMode + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Label Width: " + labelWidth + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Label Height: " + labelHeight + "<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Position At: " + paperFlag + "<br/>";
            if (paperIn)
                s += "<span align=\"left\" width=\"10\"></span>Stock Loaded<br/>";
            else
                s += "<span align=\"left\" width=\"10\"></span>Stock NOT Loaded<br/>";
            // These are the percentages from the last print-head parse, formatted to one decimal
            // place. Before any successful read they show 0.0, including the life remaining.
            s += "<b>Print Head Info</b><br/>";
            s += "<span align=\"left\" width=\"10\"></span>Black Usage: " + kValuePercent.ToString("F1") + " %<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Cyan Usage: " + cValuePercent.ToString("F1") + " %<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Magenta Usage: " + mValuePercent.ToString("F1") + " %<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Yellow Usage: " + yValuePercent.ToString("F1") + " %<br/>";
            s += "<span align=\"left\" width=\"10\"></span>Print Head Life Remaining: " + printHeadLifePercent.ToString("F1") + " %<br/>";

            return s;
        }

        /// <summary>
        /// Plain text printer status summary
        /// </summary>
        /// <returns></returns>
        public String ToString2()
        {
            // Refreshes the status before reading the driver directory, the reverse of the order
            // in ToString. It ignores the result the same way, so stale values can be shown.
            Refresh(3, 300);

            StringBuilder strDir = new StringBuilder(1024);
            Int32 dwDirectorySize = 0;
            GetPrinterDriverDirectory(null, null, 1, strDir, 1024, ref dwDirectorySize);
            string uiDLLFileName;
            string ripDLLFileName;
            string languageMonitorDLLFileName;
            
            if (ValroVo.Properties.Settings.Default.RFIDEnabled)
            {
                uiDLLFileName = strDir.ToString() + "\\3\\pt_900ur.dll";
                ripDLLFileName = strDir.ToString() + "\\3\\pt_900dr.dll";
                languageMonitorDLLFileName = strDir.ToString() + "\\3\\PTLng900r.dll";
            }
            else
            {
                uiDLLFileName = strDir.ToString() + "\\3\\pt_900_u.dll";
                ripDLLFileName = strDir.ToString() + "\\3\\pt_900_d.dll";
                languageMonitorDLLFileName = strDir.ToString() + "\\3\\PTLng900.dll";
            }

            string uiVersion;
            string ripVersion;
            string languageMonitorVersion;
            try
            {
                uiVersion = FileVersionInfo.GetVersionInfo(uiDLLFileName).ProductVersion;
                ripVersion = FileVersionInfo.GetVersionInfo(ripDLLFileName).ProductVersion;
                languageMonitorVersion = FileVersionInfo.GetVersionInfo(languageMonitorDLLFileName).ProductVersion;
            }
            catch
            {
                uiVersion = "?";
                ripVersion = "?";
                languageMonitorVersion = "?";
            }
            string s = "";
            // The heading uses the PrinterName application setting, not the name this instance was
            // constructed with. This plain-text report also leaves out the paper position and the
            // print-head section.
            s += "Color Label 900 Printer (" + ValroVo.Properties.Settings.Default.PrinterName + ")\r\n";
            s += "   Status Monitor Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "\r\n";
            s += "   Driver UI Version: " + uiVersion + "\r\n";
            s += "   Driver RIP Version: " + ripVersion + "\r\n";
            s += "   Driver Language Monitor Version: " + languageMonitorVersion + "\r\n";
            s += "   FW Version: " + fwVersion + "\r\n";
            s += "   Pic Version: " + picVersion + "\r\n";
            s += "   PGA Version: " + pgaVersion + "\r\n";
            s += "   System Status: " + systemStatus + "\r\n";
            s += "   System Error: " + systemError + "\r\n";

            s += "Cartridge Info\r\n";
            s += "   Total Prints: " + numPrints + "\r\n";
            s += "   Printhead Changes: " + headChanges + "\r\n";

            s += "   Cyan Info\r\n";
            s += "      Cyan ID: " + cyanID + "\r\n";
            s += "      Cyan Spits: " + cyanSpits + "/" + ValroVo.Properties.Settings.Default.maxCyanSpits + "\r\n";
            s += "      Cyan Tank Changes: " + cyanTankChanges + "\r\n";

            s += "   Magenta Info\r\n";
            s += "      Magenta ID: " + magentaID + "\r\n";
            s += "      Magenta Spits: " + magentaSpits + "/" + ValroVo.Properties.Settings.Default.maxMagentaSpits + "\r\n";
            s += "      Magenta Tank Changes: " + magentaTankChanges + "\r\n";

            s += "   Yellow Info\r\n";
            s += "      Yellow ID: " + yellowID + "\r\n";
            s += "      Yellow Spits: " + yellowSpits + "/" + ValroVo.Properties.Settings.Default.maxYellowSpits + "\r\n";
            s += "      Yellow Tank Changes: " + yellowTankChanges + "\r\n";

            s += "   Black Info\r\n";
            s += "      Black ID: " + blackID + "\r\n";
            s += "      Black Spits: " + blackSpits + "/" + ValroVo.Properties.Settings.Default.maxBlackSpits + "\r\n";
            s += "      Black Tank Changes: " + blackTankChanges + "\r\n";

            s += "Sensor Info\r\n";
            s += "   TOF Position: " + TOFOffset + "\r\n";
            s += "   Horizontal Position: " + HORZOffset + "\r\n";
            s += "   Present Position: " + PresentOffset + "\r\n";
            s += "   TOF Sensor Mode: " + TOFSensorMode + "\r\n";
            s += "   Label Width: " + labelWidth + "\r\n";
            s += "   Label Height: " + labelHeight + "\r\n";
            if (paperIn)
                s += "   Stock Loaded\r\n";
            else
                s += "   Stock NOT Loaded\r\n";
            return s;
        }
        #endregion
    }
}
