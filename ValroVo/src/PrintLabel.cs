/*
 * Sends raw bytes, strings and whole files to a Windows printer through the spooler, prints an
 * image file through the .NET printing pipeline, and writes then reads back a named printer data
 * value with retries. The sPrinter and sFile properties are shared state and must be set before
 * the feed, string, raw-file and image methods run. Every raw path ends in SendBytesToPrinter,
 * which opens the printer, wraps the bytes in a one-page RAW document and undoes each step in
 * reverse. Each caller allocates its own unmanaged buffer, copies the data in, sends it and frees
 * it before returning.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;

namespace ValroVo {
    class PrintLabel {
        #region declarations

        /// <summary>
        /// Structure and API declarations:
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA {
            /// <summary>
            /// The fields must stay in this order as three ANSI string pointers, because
            /// StartDocPrinterA reads this object as a level-1 DOC_INFO_1 block: document name,
            /// output file, then data type.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }
        #region printer API functions

        #region OpenPrinter
        /// <summary>
        /// pd is passed by reference to the first element of a uint array sized for two pointers
        /// and an access mask, so the native call reads the whole array as one defaults block.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, ref uint pd);
        #endregion
        #region ClosePrinter
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);
        #endregion
        #region StartDocPrinter
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] PrintLabel.DOCINFOA di);
        #endregion
        #region EndDocPrinter
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        #endregion
        #region StartPagePrinter
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        #endregion
        #region EndPagePrinter
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        #endregion
        #region WritePrinter
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
        #endregion
        #region SetPrinterData
        /// <summary>
        /// Both printer-data calls return a Win32 error code rather than a bool, with 0 meaning
        /// success; pData refers to the first byte of a managed array, so that array is read or
        /// filled in place.
        /// </summary>
        [DllImport("winspool.Drv")]
        public static extern int SetPrinterData(
                IntPtr hPrinter,                // handle to printer
                [MarshalAs(UnmanagedType.LPStr)]string pValueName,        // value name
                Int32 dwType,                // value type
                ref byte pData,               // value data
                Int32 cbData                 // size of value data
                );
        #endregion
        #region GetPrinterData
        [DllImport("winspool.Drv")]
        public static extern int GetPrinterData(
                IntPtr hPrinter,                // handle to printer
                [MarshalAs(UnmanagedType.LPStr)]string pValueName,        // value name
                ref Int32 pType,                // value type
                ref byte pData,               // value data
                Int32 nSize,                 // size of buffer for value data
                ref Int32 pcbNeeded           // size of buffer for value data
                );
        #endregion
        #region SetDefaultPrinter
        [DllImport("Winspool.drv")]
        private static extern bool SetDefaultPrinter(string printerName);
        [DllImport("Winspool.drv")]
        private static extern bool GetDefaultPrinter();
        #endregion
        #endregion
        #endregion


        /// <summary>
        /// bool ReadBytesFromPrinter(string szPrinterName, string szString)
        /// This function will open a printer and read the specified number of bytes,
        /// it will put the data in the pointer provided 'pBytes'
        /// 
        /// NOTE: THIS ONLY WORKS WHEN THE PRINTER DRIVER IS MADE TO WORK THIS WAY INITIALLY!
        /// </summary>
        /// <param name="szPrinterName">Printer Name</param>
        /// <param name="pBytes">Pointer to Buffer with data</param>
        /// <param name="dwCount">Size of buffer</param>
        /// <param name="dwBytes">Bytes returned from the printer</param>
        /// <param name="sKey">Key value N</param>
        public bool ReadBytesFromPrinter(string szPrinterName, byte[] bytes, Int32 dwCount, ref Int32 dwBytes, string sKey) {
            bool success = false;
            IntPtr hPrinter = new IntPtr(0);
            int pType = 0x3;
            byte[] pSet = new byte[2];
            bool bSuccess = true;


            string szValue = sKey;
            // Only pSet[0] is handed over, because cbData is 1; both bytes start at zero.
            Int32 cbData = 1;
            Int32 REG_DWORD = 0x03;
            pSet[0] = 0;
            pSet[1] = 0;
            // Defaults block for OpenPrinter: two null pointers, then the access mask 4.
            uint[] pdef=new uint[IntPtr.Size / 2 + 1];
            pdef[IntPtr.Size / 2]=4;
            // Starting at 2 and looping while the count is still >= 0 gives up to three passes,
            // each of which opens the printer, writes the value, reads it back and closes the
            // handle again.
            int executionAttempts = 2;
            // Assume that a printer name is passed in.  Get the handle for the printer.
            do
            {
                
                if (PrintLabel.OpenPrinter(szPrinterName, out hPrinter, ref pdef[0]))
                {
                    // Set Print Data Value
                    if (SetPrinterData(hPrinter, szValue, REG_DWORD, ref pSet[0], cbData) == 0) // non zero success
                    {
                        bSuccess = true;
                    }
                    else
                    {
                        Marshal.GetLastWin32Error();
                        bSuccess = false;
                    }

                    // Get the printer data back.
                    dwBytes = 0;
                    if (bSuccess == true)
                    {
                        // bytes must have at least one element, because bytes[0] is taken by
                        // reference; dwCount tells the spooler how much of the array it may fill,
                        // and dwBytes comes back with the byte count.
                        if (PrintLabel.GetPrinterData(hPrinter, szValue, ref pType, ref bytes[0], dwCount, ref dwBytes) == 0)
                        {
                            success = true;
                            // The handle is closed here because break leaves the loop and skips
                            // the close at the end of the pass.
                            PrintLabel.ClosePrinter(hPrinter);
                            break;
                        }
                        else
                        {
                            Marshal.GetLastWin32Error();
                            // A failed read waits 500 ms here and another 500 ms after the close,
                            // so a failing pass costs about one second and three failing passes
                            // about three seconds before false is returned.
                            System.Threading.Thread.Sleep(500);
                        }
                    }


                    PrintLabel.ClosePrinter(hPrinter);
                }
                System.Threading.Thread.Sleep(500);
                executionAttempts--;
            } while (executionAttempts >= 0);

            // True only if some pass read the value back; bytes then holds the data and dwBytes
            // its size.
            return success;
        }


        /// <summary>
        /// void FeedLabelPrinter()
        /// This function will feed a label once. It is set to pulse a feed code.
        /// </summary>
        public bool FeedLabelPrinter()
        {

            // Six-byte command starting with ESC, sent as a RAW job so the printer receives these
            // bytes exactly as written.
            byte[] pBytes = new byte[6];

            pBytes[0] = 0x1b; //esc character 
            pBytes[1] = 0x2a; // setting a stocks command for label width/gap
            pBytes[2] = 0x6d; // setting a stocks command for label width/gap
            pBytes[3] = 0x04; // setting a stocks command for label width/gap
            pBytes[4] = 0x06; // setting a stocks command for label width/gap
            pBytes[5] = 0x02; // setting a stocks command for label width/gap

            IntPtr pUnmanagedBytes = new System.IntPtr(0);
            // The bytes are copied into unmanaged memory because WritePrinter takes a pointer, and
            // the buffer is freed only after the send has returned.
            pUnmanagedBytes = Marshal.AllocCoTaskMem(6);
            // Copy the managed byte array into the unmanaged array.
            Marshal.Copy(pBytes, 0, pUnmanagedBytes, 6);
            // Send the unmanaged bytes to the printer.
            bool bSuccess = SendBytesToPrinter(sPrinter, pUnmanagedBytes, 6);
            Marshal.FreeCoTaskMem(pUnmanagedBytes);
            return bSuccess;
        }

        /// <summary>
        /// bool SendStringToPrinter(string szPrinterName, string szString)
        /// This function is the most important part of the class.  It send a string to a printer
        /// in RAW format
        /// 
        /// Warning: THIS DOES NOT SEND GRAPHICS
        /// <para>
        /// <DL>
        /// <DT><B>Important: THIS DOES NOT PRINT GRAPHICS!</B>
        /// </DL>
        /// </para>
        /// </summary>
        /// <param name="szPrinterName">Printer Name</param>
        /// <param name="szString">String to Print</param>
        public bool SendStringToPrinter(string szString) {
            IntPtr pBytes;
            // For "ABC" dwCount is 3, so the three converted bytes are sent and the terminating
            // null that StringToCoTaskMemAnsi appends is not.
            Int32 dwCount = szString.Length;
            // How many characters are in the string?
            // Assume that the printer is expecting ANSI text, and then convert
            // the string to ANSI text.
            pBytes = Marshal.StringToCoTaskMemAnsi(szString);
            // Send the converted ANSI string to the printer.
            bool bSuccess = SendBytesToPrinter(sPrinter, pBytes, dwCount);
            Marshal.FreeCoTaskMem(pBytes);
            return bSuccess;
        }

        /// <summary>
        /// Sends the whole file named by sFile to sPrinter unchanged, as one RAW job.
        /// </summary>
        public bool PrintRawFile() {
            FileStream fs = new FileStream(sFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            Byte[] bytes = new Byte[fs.Length];
            bool success = false;
            IntPtr ptrUnmanagedBytes = new System.IntPtr(0);
            // Convert.ToInt32 throws OverflowException for files over int.MaxValue bytes; a
            // 1,024-byte file gives nLength 1024 and a single 1,024-byte write.
            int nLength = Convert.ToInt32(fs.Length);
            // read the file into a byte array the size of the file.
            bytes = br.ReadBytes(nLength);
            // create unmanaged memory space the size of the file.
            ptrUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
            // copy the managed byte array into unmanaged memory.
            Marshal.Copy(bytes, 0, ptrUnmanagedBytes, nLength);
            // send the unmanaged bytes to the printer.
            success = SendBytesToPrinter(sPrinter, ptrUnmanagedBytes, nLength);
            // free the unmanaged memory that you allocated earlier.
            Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
            fs.Close();

            return success;
        }


        /// <summary>
        /// bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        /// This function sends bytes to a printer.
        /// </summary>
        /// <param name="szPrinterName">Printer Name</param>
        /// <param name="pBytes">Pointer to Buffer with data</param>
        /// <param name="dwCount">Size of buffer</param>
        public bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount) {
            // The result is the WritePrinter return value alone; a failure to open the printer,
            // start the document or start the page leaves it false.
            Int32 dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            PrintLabel.DOCINFOA di = new PrintLabel.DOCINFOA();
            bool bSuccess = false;
            // Two null pointers, then the access mask 4, as in ReadBytesFromPrinter.
            uint[] pd = new uint[IntPtr.Size / 2 + 1];
            pd[IntPtr.Size / 2] = 4;

            // Set up the DOCINFO structure.
            di.pDocName = "Driver";
            // RAW makes the spooler pass the bytes to the printer without driver rendering;
            // pOutputFile stays null so output goes to the printer itself, and the job is listed
            // in the queue as Driver.
            di.pDataType = "RAW";

            // Assume that a printer name is passed in.  Get the handle for the printer.
            if (PrintLabel.OpenPrinter(szPrinterName, out hPrinter, ref pd[0])) {
                // Start a document.
                if (PrintLabel.StartDocPrinter(hPrinter, 1, di)) {
                    // Start a page.
                    if (PrintLabel.StartPagePrinter(hPrinter)) {
                        // Write the bytes.
                        bSuccess = PrintLabel.WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);

                        // Each End or Close call sits inside the branch whose Start or Open
                        // succeeded, so stages are undone in reverse order and only if they began;
                        // a failed StartPagePrinter still ends the document and closes the handle.
                        PrintLabel.EndPagePrinter(hPrinter);
                    }

                    PrintLabel.EndDocPrinter(hPrinter);
                }

                PrintLabel.ClosePrinter(hPrinter);
            }

            if (bSuccess == false) {
                Marshal.GetLastWin32Error();
            }

            // If print did not succeed, GetLastError may return additional
            // error information.

            return bSuccess;
        }

        public bool PrintImageFile(int width, int height) {
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrinterSettings.PrinterName = sPrinter;
            // StandardPrintController prints without the progress dialog that the default
            // controller shows.
            printDoc.PrintController = new StandardPrintController();

            // PaperSize takes hundredths of an inch, so width 400 and height 300 give a 4 by 3
            // inch page.
            printDoc.DefaultPageSettings.PaperSize = new PaperSize("Custom", width, height);

            // Each call builds a new PrintDocument with exactly one handler; Print blocks while
            // PrintPage runs, and since HasMorePages is never set, one page is printed.
            printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            printDoc.Print();

            return true;
        }
        void printDoc_PrintPage(object sender, PrintPageEventArgs e) {
            // The image is loaded from sFile when the page is rendered and drawn at the top-left
            // corner at its own size.
            using (Image img = Image.FromFile(sFile))
                e.Graphics.DrawImage(img, 0, 0);
        }


        #region properties


        /// <summary>
        /// Target printer name used by every method here except ReadBytesFromPrinter, which takes
        /// the name as an argument.
        /// </summary>
        public string sPrinter {
            get;
            set;
        }

        /// <summary>
        /// Path read by PrintRawFile and by the PrintImageFile page handler; set it before either
        /// runs.
        /// </summary>
        public string sFile {
            get;
            set;
        }

        #endregion



    }
}
