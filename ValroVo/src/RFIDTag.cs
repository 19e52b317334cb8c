/*
 * Holds one RFID tag's data, its hex text turned into characters, and its read count against total
 * attempts as a rounded percentage and an "x of y" string. After AddToReadCount or SetAttempts,
 * CalculateReadPercent must be called again to update Result and ReadPercent.
 */
using System;
using System.Collections.Generic;

namespace ValroVo
{
    public class RFIDTag
    {
        private double m_ReadPercent;
        private uint ReadCount { get; set; }
        private uint TotalAttempts { get; set; }
        public double ReadPercent
        {
            get 
            {
                // Rounded only on read, so 1 of 3 stored as 33.333... returns 33.33.
                double RoundedValue = Math.Round(m_ReadPercent, 2);
                return RoundedValue; 
            }
            set { m_ReadPercent = value; }
        }
        public string RFIDData { get; set; }
        public string ASCIIValue { get; set; }
        public string Result { get; set; }

        public RFIDTag(string RFIDDataIn)
        {
            RFIDData = RFIDDataIn;
            //Initial values
            ReadCount = 1;
            TotalAttempts = 1;

            ASCIIValue = this.GetASCII();
            CalculateReadPercent();
        }

        public void AddToReadCount()
        {
            ReadCount = ReadCount + 1;
        }

        public string GetASCII()
        {
            string RFIDHex = RFIDData;
            string s;
            string retVal = "";
            // A leading H is dropped first, so "H4142" and "4142" both give "AB".
            if (RFIDHex.StartsWith("H"))
            {
                s = RFIDHex.Remove(0, 1);
            }
            else
            {
                s = RFIDHex;
            }
            // Takes two digits per step; a non-hex pair, or an odd last digit where Substring(i +
            // 1, 1) throws, becomes a space.
            for (int i = 0; i < s.Length; i += 2)
            {
                try
                {
                    string hexPair = s.Substring(i, 1) + s.Substring(i + 1, 1);
                    byte charByte = Convert.ToByte(hexPair, 16);
                    retVal = retVal + (char)charByte;
                }
                catch
                {
                    retVal = retVal + " ";
                }
            }
            return retVal;
        }

        public void SetAttempts(uint nAttempts)
        {
            TotalAttempts = nAttempts;
        }

        public void CalculateReadPercent()
        {
            Result = ReadCount.ToString() + " of " + TotalAttempts.ToString();
            // With 2 reads of 4 attempts, Result is "2 of 4" and ReadPercent is 50.
            ReadPercent = ((double)ReadCount / (double)TotalAttempts)*100.00;
        }
    }
}
