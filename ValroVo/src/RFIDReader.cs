/*
 * Talks to the printer's RFID encoder. The encoder sits in the printer and is reached the same way
 * LX900 reaches the printer: a command line goes out in a RAW job (ESC * m 0x06 0xA5, the text, CR)
 * and the encoder's reply is read back with GetPrinterData under the key "RFID". Tag data comes back
 * as "H" plus hex digits, one tag a line; antenna strength is in dB, 15 to 30. The calibrations keep
 * their results in the RFIDLast* settings.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ValroVo
{
    public class RFIDReader
    {
        private const int MinStrength = 15;
        private const int MaxStrength = 30;
        private readonly PrintLabel myPrinter = new PrintLabel();
        private readonly TraceSource trace;

        public RFIDReader(string printerName, TraceSource traceIn)
        {
            myPrinter.sPrinter = printerName;
            trace = traceIn;
        }

        /// <summary>Sends one reader command line, for example "READ" or "VERSION".</summary>
        public void SendData(string sCmd)
        {
            byte[] bData = new byte[] { 0x1b, 0x2A, 0x6D, 0x06, 0xA5 }.Concat(Encoding.ASCII.GetBytes(sCmd + "\r")).ToArray();
            IntPtr pBuf = Marshal.AllocCoTaskMem(bData.Length);
            Marshal.Copy(bData, 0, pBuf, bData.Length);
            myPrinter.SendBytesToPrinter(myPrinter.sPrinter, pBuf, bData.Length);
            Marshal.FreeCoTaskMem(pBuf);
        }

        /// <summary>The reply waiting in the encoder, asking retries + 1 times; "\0" when none came.</summary>
        public string GetDataRFID(int retries, int delayMs)
        {
            for (int i = 0; i <= retries; i++)
            {
                byte[] reply = new byte[1024];
                int nLen = 0;
                if (myPrinter.ReadBytesFromPrinter(myPrinter.sPrinter, reply, reply.Length, ref nLen, "RFID") && nLen > 0 && reply[0] != 0)
                    return Encoding.ASCII.GetString(reply, 0, nLen).TrimEnd('\0');
                Thread.Sleep(delayMs);
            }
            return "\0";
        }

        /// <summary>The tags in the encoder's field, each "H" plus its data in hex.</summary>
        public ArrayList ReadTags()
        {
            SendData("READ");
            ArrayList tags = new ArrayList();
            foreach (Match m in Regex.Matches(GetDataRFID(5, 50), @"^H[0-9A-F]*$", RegexOptions.Multiline))
                tags.Add(m.Value);
            return tags;
        }

        /// <summary>The antenna strength in dB, or -1 when the encoder does not answer.</summary>
        public int GetAntennaStrength()
        {
            SendData("ATTRIBUTE RFPOWER");
            Match m = Regex.Match(GetDataRFID(5, 50), @"RFPOWER=(\d+)");
            return m.Success ? Convert.ToInt32(m.Groups[1].Value) : -1;
        }

        /// <summary>Sets the strength; with verify the encoder's own value must then match.</summary>
        public bool SetAntennaStrength(int nStrength, bool verify)
        {
            SendData("ATTRIBUTE RFPOWER=" + nStrength.ToString());
            bool bRet = GetDataRFID(5, 50).Contains("RFPOWER=" + nStrength.ToString());
            if (bRet && verify)
                bRet = GetAntennaStrength() == nStrength;
            trace.TraceEvent(TraceEventType.Information, 1, "RFID: Set antenna strength " + nStrength.ToString() + " " + bRet.ToString());
            return bRet;
        }

        /// <summary>Exactly one tag in the field counts as a good calibration read.</summary>
        public bool ReadTagsForCalibration()
        {
            return ReadTags().Count == 1;
        }

        /// <summary>Writes TestWriteData with a two-digit round number to the tag and reads it back.</summary>
        public bool WriteTestTag(int nRound)
        {
            string sData = Properties.Settings.Default.TestWriteData + nRound.ToString("D2");
            if (!WriteTag(sData))
                return false;
            ArrayList tags = ReadTags();
            return tags.Count == 1 && (string)tags[0] == "H" + ToHex(sData);
        }

        /// <summary>
        /// Steps the label through range (1/1200 inch) around the RFID position start, reading at each
        /// step, and sets the RFID offset to the middle of the positions where the tag reads.
        /// </summary>
        public bool CalibratePosition(short start, LX900 lx, int range)
        {
            const int steps = 6;
            int step = range / steps;
            int min = int.MaxValue, max = int.MinValue;
            lx.FeedMove((short)(-range / 2));
            for (int i = 0; i <= steps; i++)
            {
                int pos = start - range / 2 + i * step;
                if (ReadTagsForCalibration())
                {
                    min = Math.Min(min, pos);
                    max = Math.Max(max, pos);
                }
                if (i < steps)
                    lx.FeedMove((short)step);
            }
            lx.FeedMove((short)(-range / 2));
            bool passed = min <= max;
            int value = passed ? (min + max) / 2 : start;
            if (passed)
                passed = lx.SetOffset(OffsetType.RFID, (short)(value - lx.RFIDDistance));
            Properties.Settings.Default.RFIDLastPosCalMin = passed ? min : 0;
            Properties.Settings.Default.RFIDLastPosCalMax = passed ? max : 0;
            Properties.Settings.Default.RFIDLastPosCalValue = value;
            Properties.Settings.Default.RFIDLastPosCalPassed = passed;
            Properties.Settings.Default.Save();
            trace.TraceEvent(TraceEventType.Information, 1, "RFID: Position calibration " + min + ".." + max + " -> " + value + " " + passed);
            return passed;
        }

        /// <summary>
        /// Tries every strength from 15 to 30 dB and keeps the middle of those at which exactly one
        /// tag reads.
        /// </summary>
        public bool CalibrateAntennaStrength()
        {
            int min = int.MaxValue, max = int.MinValue;
            for (int nStrength = MinStrength; nStrength <= MaxStrength; nStrength++)
            {
                if (SetAntennaStrength(nStrength, false) && ReadTagsForCalibration())
                {
                    min = Math.Min(min, nStrength);
                    max = Math.Max(max, nStrength);
                }
            }
            bool passed = min <= max;
            int value = passed ? (min + max) / 2 : MaxStrength;
            passed = SetAntennaStrength(value, true) && passed;
            Properties.Settings.Default.RFIDLastAntCalMin = passed ? min : 0;
            Properties.Settings.Default.RFIDLastAntCalMax = passed ? max : 0;
            Properties.Settings.Default.RFIDLastAntCalValue = value;
            Properties.Settings.Default.RFIDLastAntCalPassed = passed;
            Properties.Settings.Default.Save();
            return passed;
        }

        /// <summary>Writes the data to the tag in the field, then prints the image on the label.</summary>
        public void PrintAndEncode(string imagePath, int width, int height, string data)
        {
            if (!WriteTag(data))
                trace.TraceEvent(TraceEventType.Information, 1, "RFID: Encoding " + data + " failed");
            myPrinter.sFile = imagePath;
            myPrinter.PrintImageFile(width, height);
        }

        private bool WriteTag(string sData)
        {
            SendData("WRITE HEX(1:4," + sData.Length.ToString() + ") = H" + ToHex(sData));
            return GetDataRFID(20, 100).Contains("WROK");
        }

        private static string ToHex(string sData)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in sData)
                sb.Append(((byte)c).ToString("X2"));
            return sb.ToString();
        }
    }
}
