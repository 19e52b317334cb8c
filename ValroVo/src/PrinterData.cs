/*
 * Holds per-colour ink counters and turns them into percentages. Callers fill the current, full
 * and last-job spit counts and totalPagesInLastJob, call Calculate, then read the percent fields.
 * Calculate reads the application settings for an ink reserve factor (InkFactor), a display
 * threshold (Test1) and per-job maintenance counts.
 */
using System.Management;
using System.Runtime.InteropServices;
using ValroVo.Properties;


namespace ValroVo {
    public class PrinterData {
    /// <summary>
    /// The current spit counts are ink used so far: Calculate subtracts them from the usable total
    /// to get what remains.
    /// </summary>
    public uint currentCyanSpits;
    public uint currentMagentaSpits;
    public uint currentYellowSpits;
    public uint currentBlackSpits;
    public uint fullCyanSpits;
    public uint fullMagentaSpits;
    public uint fullYellowSpits;
    public uint fullBlackSpits;
    public uint CyanType;
    public uint MagentaType;
    public uint YellowType;
    public uint BlackType;
    public double currentCyanPercentDisplay;
    public double currentMagentaPercentDisplay;
    public double currentYellowPercentDisplay;
    public double currentBlackPercentDisplay;
    public double printHeadLifePercentDisplay;
    public double currentCyanPercent;
    public double currentMagentaPercent;
    public double currentYellowPercent;
    public double currentBlackPercent;
    public uint currentPage;
    public uint totalPagesInLastJob;
    public string lastPrintFile;
    public uint lastPrintCyanSpits;
    public uint lastPrintMagentaSpits;
    public uint lastPrintYellowSpits;
    public uint lastPrintBlackSpits;
    public double lastPrintCyanPercent;
    public double lastPrintMagentaPercent;
    public double lastPrintYellowPercent;
    public double lastPrintBlackPercent;
    public double lastPrintCyanPercentModified;
    public double lastPrintMagentaPercentModified;
    public double lastPrintYellowPercentModified;
    public double lastPrintBlackPercentModified;



    #region dll imports
    [DllImport("kernel32.dll")]
    private static extern int GetPrivateProfileInt(string sectionName, string keyName, int defaultVal, string fileName);
    #endregion

    #region constructors

    public PrinterData() {
        totalPagesInLastJob = 0;
        lastPrintCyanSpits = 0;
        lastPrintMagentaSpits = 0;
        lastPrintYellowSpits = 0;
        lastPrintBlackSpits = 0;
        CyanType = 0xb;
        MagentaType = 0xb;
        YellowType = 0xb;
        BlackType = 0xb;
    }

    #endregion



    #region public methods

    public void RefreshFromSpits() {
    }



    public void RefreshFromPrinter() {
    }

    public void Calculate() {
        // Usable spits are the full count minus its InkFactor share: with fullBlackSpits 1,000,000
        // and InkFactor 0.1, denomBlack is 900,000. A full count of 0 makes the denominator 0, and
        // the percentages are then not finite numbers.
        double denomBlack = fullBlackSpits - (fullBlackSpits * Settings.Default.InkFactor);
        double denomCyan = fullCyanSpits - (fullCyanSpits * Settings.Default.InkFactor);
        double denomMagenta = fullMagentaSpits - (fullMagentaSpits * Settings.Default.InkFactor);
        double denomYellow = fullYellowSpits - (fullYellowSpits * Settings.Default.InkFactor);
        // Remaining ink as a percent of the usable total: 225,000 spits used out of 900,000 gives
        // 75. The value goes negative once use passes the usable total.
        currentBlackPercent = ((denomBlack - currentBlackSpits) / denomBlack) * 100;
        currentCyanPercent = ((denomCyan - currentCyanSpits) / denomCyan) * 100;
        currentMagentaPercent = ((denomMagenta - currentMagentaSpits) / denomMagenta) * 100;
        currentYellowPercent = ((denomYellow - currentYellowSpits) / denomYellow) * 100;

        // Readings above the Test1 threshold show as exactly 100, and all others, negatives
        // included, pass through unchanged; with Test1 at 95, a reading of 97 shows as 100 and 94
        // stays 94.
        if (currentBlackPercent > Settings.Default.Test1) {
            currentBlackPercentDisplay = 100;
        }
        else {
            currentBlackPercentDisplay = currentBlackPercent;
        }

        if (currentCyanPercent > Settings.Default.Test1) {
            currentCyanPercentDisplay = 100;
        }
        else {
            currentCyanPercentDisplay = currentCyanPercent;
        }

        if (currentMagentaPercent > Settings.Default.Test1) {
            currentMagentaPercentDisplay = 100;
        }
        else {
            currentMagentaPercentDisplay = currentMagentaPercent;
        }

        if (currentYellowPercent > Settings.Default.Test1) {
            currentYellowPercentDisplay = 100;
        }
        else {
            currentYellowPercentDisplay = currentYellowPercent;
        }

        // Per-page share of the usable ink in the last job: 9,000 spits out of 900,000 usable over
        // 3 pages gives 1 / 3, about 0.33. With totalPagesInLastJob still 0 this comes out as NaN
        // or infinity, not an exception.
        lastPrintCyanPercentModified = (((lastPrintCyanSpits / denomCyan) * 100) / totalPagesInLastJob);
        lastPrintMagentaPercentModified = (((lastPrintMagentaSpits / denomMagenta) * 100) / totalPagesInLastJob);
        lastPrintYellowPercentModified = (((lastPrintYellowSpits / denomYellow) * 100) / totalPagesInLastJob);
        lastPrintBlackPercentModified = (((lastPrintBlackSpits / denomBlack) * 100) / totalPagesInLastJob);

        // Same per-page figure, but after subtracting JobMaintenanceCMY (JobMaintenanceK for
        // black) and measured against the full count rather than the usable one: 12,000 spits,
        // 2,000 subtracted, 1,000,000 full and 2 pages give 0.5.
        lastPrintCyanPercent = ((((lastPrintCyanSpits - Settings.Default.JobMaintenanceCMY) / (double)fullCyanSpits) * 100) / totalPagesInLastJob);
        lastPrintMagentaPercent = ((((lastPrintMagentaSpits - Settings.Default.JobMaintenanceCMY) / (double)fullMagentaSpits) * 100) / totalPagesInLastJob);
        lastPrintYellowPercent = ((((lastPrintYellowSpits - Settings.Default.JobMaintenanceCMY) / (double)fullYellowSpits) * 100) / totalPagesInLastJob);
        lastPrintBlackPercent = ((((lastPrintBlackSpits - Settings.Default.JobMaintenanceK) / (double)fullBlackSpits) * 100) / totalPagesInLastJob);


    }







    #endregion

}
}
