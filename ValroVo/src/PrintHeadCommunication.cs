/*
 * Finds USB printer interfaces through the SetupAPI, keeps those whose device path carries a
 * requested vendor code, and then opens and drives them with raw reads and writes. Device paths
 * link the steps. getConnectedDevices produces them, the parse methods slice vendor, product and
 * serial codes out of them, and createDeviceHandle opens one and clears pending output according
 * to its product code. Commands are hex strings turned into bytes. sendCommandAndReadOutPut
 * expects an echo of the command followed by a length-prefixed reply, while
 * sendCommandAndGetRawOutput returns whatever one read yields. Reads that must not hang run on a
 * worker thread that is aborted after two seconds.
 */
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;

namespace ValroVo
{
    /// <summary>
    /// All members are static and no per-device state is kept, so callers hold the SafeFileHandle
    /// and pass it to every read and write.
    /// </summary>
    public class PrintHeadCommunication
    {
        /// <summary>
        /// Device interface class passed to every SetupDi call, kept as a static field because
        /// those calls take it by ref.
        /// </summary>
        private static Guid printerGuid = new Guid("{28d78fad-5a12-11d1-ae5b-0000f803a8c2}");
        /// <summary>
        /// Four lowercase hex characters, the same shape parseVid extracts, so it can be compared
        /// directly with its result or passed to getConnectedDevices.
        /// </summary>
        private const string TORLAFEN_VID = "0f25";

        /// <summary>
        /// Runs func on a new thread and waits at most timeout milliseconds for it. On success it
        /// returns true, and callers pick up results through variables their lambda captured, such
        /// as bytesRead, rather than through func's return value. If the wait runs out, the thread
        /// is aborted and TimeoutException is thrown, which every caller here turns into
        /// IOException.
        /// </summary>
        private static bool TryExecute<T>(Func<T> func, int timeout)
        {
            var result = default(T);
            var thread = new Thread(() => result = func());

            thread.Start();
            bool finished = thread.Join(timeout);

            if (!finished)
            {
                thread.Abort();
                throw new TimeoutException();
            }

            return finished;
        }
        
        
        
        /// <summary>
        /// This method takes a VID and returns all devices connected to the computer with that VID
        /// </summary>
        /// <param name="vid"></param>
        /// <returns>list of device paths, as a list of strings</returns>
        public static List <string> getConnectedDevices(string vid)
        {
            List<string> returnableDevicePaths = new List<string>();
            // first, get a readout of devices connected to the computer
            IntPtr deviceInfoSet = Constants.SetupDiGetClassDevs(ref printerGuid, 0, IntPtr.Zero, Constants.DIGCF_PRESENT + Constants.DIGCF_DEVICEINTERFACE);
            

            
            


            // When the class lookup fails, nothing is enumerated and the method returns an empty
            // list.
            if (deviceInfoSet.ToInt64() != Constants.INVALID_HANDLE_VALUE)
            {
                bool moreItems = true;
                int i = 0;
                // Interfaces are requested by index starting at 0, and the loop ends at the first
                // index SetupDiEnumDeviceInterfaces rejects.
                while (moreItems){
                    Constants.SP_DEVICE_INTERFACE_DATA devInfoData = new Constants.SP_DEVICE_INTERFACE_DATA();
                    devInfoData.cbSize = Marshal.SizeOf(devInfoData); //Size of devInfo excluding the terminating null


                    moreItems = Constants.SetupDiEnumDeviceInterfaces(
                            deviceInfoSet, IntPtr.Zero, ref printerGuid, i, ref devInfoData);
                    if(moreItems)
                    {
                        // Get the required buffer size of the detail data structure.
                        // Size does not include the extra field "WCHAR DevicePath[x]" adjoined in the struct.
                        // Depended on the architecture SP_DEVINFO_DATA packed to 6 bytes(4bytes+2bytes) on x86
                        // and 32 bytes(8bytes+24bytes) on x64. (SP_DEVINFO_DATA directly depends of GUID.) 
                        // Windows itself has hardcoded the size of the traditionally 8+4=12 and 24+8=32 bytes 
                        //(That's why very often 4 or 8 bytes are free and can be used for other purposes) 
                        Constants.SP_DEVINFO_DATA devInfoData2 = new Constants.SP_DEVINFO_DATA();
                        devInfoData2.cbSize = Marshal.SizeOf(devInfoData2); //Size of devInfo excluding the terminating null


                        int nBytes;
                        // The detail cbSize must be the size of the fixed header, not of the whole
                        // buffer. nBytes is 6 when SP_DEVINFO_DATA is 32 bytes and 4 otherwise,
                        // and one character is added, so with two-byte characters it becomes 8 or
                        // 6.
                        if (devInfoData2.cbSize == 32)
                            nBytes = 6;
                        else
                            nBytes = 4;

                        Constants.SP_DEVICE_INTERFACE_DETAIL_DATA detailDataBuffer1 = new Constants.SP_DEVICE_INTERFACE_DETAIL_DATA();
                        detailDataBuffer1.cbSize = nBytes + System.Runtime.InteropServices.Marshal.SystemDefaultCharSize;

                        uint requiredSize = 0;
                        // The first detail call passes a size of 12 only to learn requiredSize,
                        // and its result is ignored. The second call, given requiredSize, fills
                        // DevicePath and the parent SP_DEVINFO_DATA.
                        int requiredSize2 = 12;

                        //call to get required size + detail + parent info
                        Constants.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref devInfoData, ref detailDataBuffer1, requiredSize2, out requiredSize, ref devInfoData2);

                        //cast uint to int
                        requiredSize2 = Convert.ToInt32(requiredSize);

                        //call to get detail + parent info
                        if (Constants.SetupDiGetDeviceInterfaceDetail(deviceInfoSet, ref devInfoData, ref detailDataBuffer1, requiredSize2, out requiredSize, ref devInfoData2))
                        {

                            IntPtr hubPntr;
                            // DevInst from the second call locates the parent node, whose ID is
                            // read into a buffer of requiredSize2 bytes that is freed after the
                            // vendor check.
                            Constants.CM_Get_Parent(out hubPntr, devInfoData2.DevInst, 0);
                            IntPtr hub_szDeviceID = Marshal.AllocHGlobal(requiredSize2);
                            Constants.CM_Get_Device_ID(hubPntr, hub_szDeviceID, requiredSize2, 0);
                            string hubDeviceID = Marshal.PtrToStringAuto(hub_szDeviceID);

                            try{
                                // parseVid throws ArgumentException, or its subtype
                                // ArgumentOutOfRangeException when fewer than four characters
                                // follow, so such paths are skipped instead of ending the scan.
                                // The match is case-sensitive, so vid must be given exactly as it
                                // appears in the path.
                                if (parseVid(detailDataBuffer1.DevicePath) == vid)
                                {
                                    returnableDevicePaths.Add(detailDataBuffer1.DevicePath);
                                }
                            }
                            catch (ArgumentException )
                            {
                            }

                            // free memory
                            Marshal.FreeHGlobal(hub_szDeviceID);


                        }


                    } // end if(moreItems)
                    i++;
                }
            }
            Constants.SetupDiDestroyDeviceInfoList(deviceInfoSet);

            return returnableDevicePaths;
        }



        /// <summary>
        /// This method takes a device path and finds the VID hidden inside of it.  
        /// If there is no VID in the device path it throws an ArgumentException
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns>the vid of the device path, as a string</returns>
        public static string parseVid(string devicePath)
        {
            string vid = "";
            int vidIndex = devicePath.IndexOf("vid");
            if (vidIndex != -1)
            {
                vid = devicePath.Substring(vidIndex + 4, 4);
            }
            else{
                throw new System.ArgumentException("VID not found in devicePath");
            }
            return vid;
        }
        
        
        /// <summary>
        /// This method takes a device path and finds the PID hidden inside of it.  
        /// If there is no PID in the device path it throws an ArgumentException
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns>the pid of the device path, as a string</returns>
        public static string parsePid(string devicePath)
        {
            string pid = "";
            // Works like parseVid but on the first lowercase "pid" anywhere in the path, so for
            // "...&pid_1234#..." it returns "1234".
            int pidIndex = devicePath.IndexOf("pid");
            if (pidIndex != -1)
            {
                pid = devicePath.Substring(pidIndex + 4, 4);
            }
            else
            {
                throw new System.ArgumentException("PID not found in devicePath");
            }
            return pid;
        }

        public static string parseDeviceSerial(string devicePath)
        {
            string serial = "";
            int firstCurlyBracket = devicePath.IndexOf("{");
            // The serial number may only be the last four characters before the first curly bracket ({)
            if (firstCurlyBracket != -1)
            {
                // Takes the four characters that end two places before '{', skipping the separator
                // just before it. For "...#ab12#{" with '{' at index k, characters k-5 to k-2 give
                // "ab12". A '{' within the first five characters makes Substring throw
                // ArgumentOutOfRangeException.
                serial = devicePath.Substring(firstCurlyBracket - 5, 4);
            }
            else
            {
                throw new System.ArgumentException("Serial Number not found");
            }
            return serial;
        }

        /// <summary>
        /// Converts a hex string to a byte array
        /// </summary>
        /// <param name="hex"></param>
        /// <returns>The bytes of the string</returns>
        private static byte[] HexStringToByteArray(String hex)
        {
            // Each pair of hex digits becomes one byte, so "A50F" gives {0xA5, 0x0F}. Spaces must
            // already be removed. An odd length makes the last Substring throw, and non-hex
            // characters make Convert.ToByte throw FormatException.
            int length = hex.Length;
            byte[] bytes = new byte[length / 2];
            for (int i = 0; i < length; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }


        /// <summary>
        /// Opens a communications pathway with the device specified by devicePath
        /// </summary>
        /// <param name="devicePath"></param>
        /// <returns>a handle to the device at that path</returns>
        public static SafeFileHandle createDeviceHandle(string devicePath)
        {
            // Opens the existing device for reading and writing while still letting other handles
            // read and write it.
            SafeFileHandle handle = Constants.CreateFile(devicePath, Constants.EFileAccess.GenericRead | Constants.EFileAccess.GenericWrite, Constants.EFileShare.Read | Constants.EFileShare.Write, 0, Constants.ECreationDisposition.OpenExisting, Constants.EFileAttributes.Normal, new IntPtr(0));
            if (handle == null){
                throw new System.IO.IOException();
            }
            if (handle.IsInvalid){
                throw new System.IO.IOException();
            }


            // Clearing runs before the handle is returned, so any exception it raises (an unknown
            // product code, a timeout or a malformed reply) closes the handle and reaches the
            // caller in place of it.
            try
            {
                tryToClearPrinterOutputBuffer(handle, devicePath);
            }
            catch
            {
                handle.Dispose();
                throw;
            }
            
            
            return handle;
        }


        /// <summary>
        /// Returns the section of the given array between the indexes start and end (inclusive)
        /// </summary>
        /// <param name="array"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns>the section of the array, or the full array if start = 0 and end = array.length -1</returns>
        public static byte[] getSectionOfByteArray(byte[] array, uint start, uint end)
        {

            // Bounds are inclusive and unsigned, so start must not exceed end and end must be
            // below array.Length. For example, start 2 and end 4 copy array[2], array[3] and
            // array[4] into a three-byte array.
            byte[] returnArray = new byte[end - start + 1];

            int returnArrayIndex = 0;

       
            for (int i = (int)start; i <= end; i++)
            { 
                returnArray[returnArrayIndex] = array[i];
                returnArrayIndex++;
            }

            
            return returnArray;
        }


        /// <summary>
        /// Compares the contents of two arrays to see if they have the same lengths
        /// and have the same contents in the same order
        /// </summary>
        /// <param name="array1"></param>
        /// <param name="array2"></param>
        /// <returns>true if they have the same contents, or false otherwise</returns>
        private static bool haveTheSameContents(byte[] array1, byte[] array2)
        {
            int length1 = array1.Length;
            int length2 = array2.Length;

            // Lengths are checked first so the loop can index both arrays up to length1.
            if (length1 != length2){
                return false;
            }

            for (int i = 0; i < length1; i++) {
                if (array1[i] != array2[i]){
                    return false;
                }
            }
            
            
            return true;
        }


        /// <summary>
        /// Attmempts to read the current output that the printer has 
        /// and returns an array of the bytes of the data that the
        /// printer outputted
        /// </summary>
        /// <param name="handle"></param>
        /// <returns>An byte array of the data the printer outputs</returns>
        public unsafe static byte[] readDeviceOutPut(SafeFileHandle handle)
        {
            uint bytesRead = 0;
            // One ReadFile call takes at most 1000 bytes, and anything beyond that is left for a
            // later read.
            byte[] readBytes = new byte[1000];
            try
            {
                // The read runs on TryExecute's worker, so a silent printer costs two seconds
                // instead of blocking forever. bytesRead is written by that thread and used here
                // after Join returns.
                Func<bool> func = () => { Constants.ReadFile(handle, readBytes, 1000, out bytesRead, null); return true; };
                TryExecute(func, 2000);
            }
            catch (TimeoutException)
            {
                throw new System.IO.IOException("Reading from the printer timed out");
            }

            // Only the bytes actually read are returned, trimmed from the 1000-byte buffer.
            if (bytesRead == 0)
            {
                return new byte[0];
            }
            byte[] returnBytes = getSectionOfByteArray(readBytes, 0, bytesRead - 1);

            return returnBytes; 
        }


        /// <summary>
        /// Sends the given command in hex format to the printer and returns an array of the bytes 
        /// of the data that the printer gave.
        /// It reads the output to the end of the command sent and to the end of the total output
        /// available
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="command"></param>
        /// <param name="specialByte"></param>
        /// <returns>The byte array equivalent of the output</returns>
        public unsafe static byte[] sendCommandAndReadOutPut(SafeFileHandle handle, string command, byte specialByte)
        {
            // Spaces are allowed in command for readability and are dropped before hex parsing.
            command = command.Replace(" ", "");
            byte[] bytes = HexStringToByteArray(command);
            int commandLength = bytes.Length;
            
            uint bytesWritten = 0;
            uint bytesRead = 0;
            byte[] readBytes = new byte[1000];
            IntPtr pNative = new System.IntPtr(0);
            // This WriteFile takes a native pointer, so the command is copied to unmanaged memory,
            // which is needed only for the write and freed straight away.
            pNative = Marshal.AllocCoTaskMem(commandLength);
            Marshal.Copy(bytes, 0, pNative, commandLength);

            Constants.WriteFile(handle, pNative, commandLength, out bytesWritten, null);
            Marshal.FreeCoTaskMem(pNative);

            
            // A partial write counts as failure.
            if (commandLength != bytesWritten){
                throw new System.IO.IOException();
            }
            try{
                Func<bool> func = () => { Constants.ReadFile(handle, readBytes, 1000, out bytesRead, null); return true; };
                TryExecute(func, 2000);
            }
            catch (TimeoutException){
                throw new System.IO.IOException("Reading from the printer timed out");
            }

            // The printer echoes the command before its reply, so the first read must be strictly
            // longer than what was written. With a 10-byte command, at least 11 bytes must arrive.
            if (bytesRead <= bytesWritten){
                // Don't have enough bytes to decode the message
                throw new System.IO.IOException("The printer output was not long enough");
            }

             // The expected echo differs from the sent command in its third byte, which should
             // read specialByte. Patching bytes turns it into that expected echo for the
             // comparison below.
             bytes[2] = specialByte;


            // The first commandLength bytes of the latest read are the candidate echo.
            byte[] commandBytes = getSectionOfByteArray(readBytes, 0, (uint)(commandLength - 1));

            try
            {
                Func<bool> func = () => {
                    // Reads that do not start with the expected echo, such as leftover output, are
                    // discarded and the buffer is read again until one does. The two-second limit
                    // covers the whole loop, not each read.
                    while (!haveTheSameContents(commandBytes, bytes))
                    {
                        Constants.ReadFile(handle, readBytes, 1000, out bytesRead, null);
                        commandBytes = getSectionOfByteArray(readBytes, 0, (uint)(commandLength - 1));
                    }
                    return true;
                };
                TryExecute(func, 2000);
            }
            catch (TimeoutException)
            {
                throw new System.IO.IOException("Reading from the printer timed out");
            }

            // The read that carried the echo must also be longer than it.
            if (bytesRead <= bytesWritten){
                throw new System.IO.IOException("The printer output was not long enough");
            }

            // returnBytes holds everything after the echo, and its first byte counts the bytes
            // that follow.
            byte[] returnBytes = getSectionOfByteArray(readBytes, bytesWritten, bytesRead - 1);
            int bytesInReturnBytes = returnBytes.Length - 1;

 
            
            // Example: 14 bytes read after a 10-byte echo leave returnBytes with 4 bytes and
            // bytesInReturnBytes at 3, so the first byte must be 3. The count is compared as a
            // byte, so only its low eight bits are checked.
            byte originalNumberOfBytes = returnBytes[0];
            // If there are the wrong number of bytes, the connection is suspect.
            // Possible that there is communication traffic from another process.
            if (originalNumberOfBytes != (byte)bytesInReturnBytes){
                throw new System.IO.IOException("The wrong number of bytes were returned by the printer");
            }

            // The count byte is dropped and only the payload is returned.
            byte[] returnableBytes = getSectionOfByteArray(returnBytes, 1, (uint)bytesInReturnBytes);

            return returnableBytes;
        }


        /// <summary>
        /// Attempts to read and extract any data saved in the printer's buffer, this should
        /// be called immediately after opening the handle to the device and before sending any commands
        /// </summary>
        /// <param name="handle"></param>
        public static void tryToClearPrinterOutputBuffer(SafeFileHandle handle, string devicePath)
        {
            // The product code chooses the clearing sequence, and parsePid's ArgumentException
            // propagates when the path has none.
            string pid = parsePid(devicePath);
            // M-600 Diablo, M-500 Diablo, M-300 Diablo
            if (pid == "0026" || pid == "0022" || pid == "0027") {
                // Two fixed commands are sent in turn and their replies discarded. Each goes
                // through the echo and length checks, so a failure in either throws IOException.
                sendCommandAndReadOutPut(handle, "A5000750E08100020415", 0x0c);
                sendCommandAndReadOutPut(handle, "A5000750E08100020456", 0x0c);
            }
                //M600 Select serial, M600 Premier+ serial, M300 Select serial, M300 Premier+ serial 
            else if (pid == "0016" || pid == "0012" || pid == "0008") { 
                // No buffer clearing string has been found yet.
            }
                // M-455
            else if (pid == "0025"){
            }
            else {
                // Any other product code is rejected, so createDeviceHandle only returns handles
                // for the codes listed above.
                throw new System.NotImplementedException("Buffer clearing code hasn't been added for this device yet");
            }
            
        }
    
        /// <summary>
        /// Sends the given command in hex format to printer and returns an array of the bytes 
        /// of the data that the printer gave.
        /// It only reads the output until the end of the command sent.
        /// The output read from the is not checked for validity.  
        /// Use this only when you need the raw output from the printer,
        /// rather than exception handling for malformed output
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="command"></param>
        /// <returns></returns>
        public unsafe static byte[] sendCommandAndGetRawOutput(SafeFileHandle handle, string command)
        {
            command = command.Replace(" ", "");
            byte[] bytes = HexStringToByteArray(command);
            int commandLength = bytes.Length;

            uint bytesWritten = 0;
            uint bytesRead = 0;
            byte[] readBytes = new byte[1000];
            IntPtr pNative = new System.IntPtr(0);
            pNative = Marshal.AllocCoTaskMem(commandLength);
            Marshal.Copy(bytes, 0, pNative, commandLength);

            Constants.WriteFile(handle, pNative, commandLength, out bytesWritten, null);
            // The native copy is needed only for the write, so it is freed straight away.
            Marshal.FreeCoTaskMem(pNative);

            if (commandLength != bytesWritten)
            {
                throw new System.IO.IOException();
            }


            // Unlike sendCommandAndReadOutPut, this read has no time limit and no echo check. It
            // blocks until the device answers, and the returned bytes may include the echoed
            // command.
            Constants.ReadFile(handle, readBytes, 1000, out bytesRead, null);

            // An empty read is the only reply rejected.
            if (bytesRead == 0)
            {
                throw new System.IO.IOException();
            }

            byte[] returnBytes = getSectionOfByteArray(readBytes, 0, bytesRead - 1);

            return returnBytes;
        }


        private static byte[] getFlashPageData(SafeFileHandle handle, int flashPageNumber)
        {
            
            // Keeping the page between 1 and 7 makes it a single digit that is the same in decimal
            // and hex, so appending it after the trailing "0" forms one whole byte. Page 3 ends
            // the command in 03, and the string keeps an even length.
            if (flashPageNumber < 1 || flashPageNumber > 7)
            {
                throw new System.ArgumentException("Gave a flash page number out of range");
            }
            string hexEntryNumber = flashPageNumber.ToString();
            return sendCommandAndGetRawOutput(handle, "1B2A6D06940" + hexEntryNumber);
        }
     

        private static string getFlashPageEntry(SafeFileHandle handle, int flashPageNumber)
        {
            // The entry is a comma-separated line of label, reply length and the reply bytes as
            // spaced hex, such as "flash page 3,2,AB CD".
            string entryLabel = "flash page " + flashPageNumber.ToString();
            byte[] flashPageOutput = getFlashPageData(handle, flashPageNumber);
            int outputLength = flashPageOutput.Length;
            // BitConverter joins bytes with dashes, which are swapped for spaces so the whole
            // reply stays one field.
            string outputString = System.BitConverter.ToString(flashPageOutput).Replace('-', ' ');
            
            return  entryLabel +  ',' +  outputLength.ToString()  + ',' + outputString;
        }

        /// <summary>
        /// Builds the same label, length and hex line as getFlashPageEntry from the raw reply to a
        /// fixed command.
        /// </summary>
        private static string getPrintHeadDataEntry(SafeFileHandle handle)
        {
            string entryLabel = "print head data";
            byte[] printHeadData = sendCommandAndGetRawOutput(handle, "A5000750E08F20030100");
            int outputLength = printHeadData.Length;
            string outputString = System.BitConverter.ToString(printHeadData).Replace('-', ' ');
            return entryLabel + ',' + outputLength.ToString() + ',' + outputString;
        }

        /// <summary>
        /// Same format as the other entries, built from the raw reply to a fixed command.
        /// </summary>
        private static string getStatusDataEntry(SafeFileHandle handle)
        {
            string entryLabel = "status data";
            byte[] statusData = sendCommandAndGetRawOutput(handle, "A5000440200000");
            int outputLength = statusData.Length;
            string outputString = System.BitConverter.ToString(statusData).Replace('-', ' ');
            return entryLabel + ',' + outputLength.ToString() + ',' + outputString;

        }

        /// <summary>
        /// Reverses the checked payload and reads four bytes from its start. On a little-endian
        /// machine this yields the last four payload bytes with the first of them most significant,
        /// so payload 00 00 01 02 gives 258. A payload shorter than four bytes makes ToUInt32
        /// throw.
        /// </summary>
        private static uint getIntegerFromCommand(SafeFileHandle handle, string command)
        {
            byte[] output = sendCommandAndReadOutPut(handle, command, 0x0c);
            Array.Reverse(output);
            return BitConverter.ToUInt32(output, 0);
        }

     
    }
}
