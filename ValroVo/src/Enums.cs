/*
 * The enums shared by the main window, LX900 and the tab pages. Errors holds the codes the driver
 * sends in "error,<code>,..."; Form1 matches a code by its prefix, so no code starts with the
 * digits of another. SensorMode, PresentMode, PaperFlag and OffsetType describe the printer's
 * paper handling; PresentMode's values are the printer's own status byte.
 */
namespace ValroVo
{
    public enum Errors
    {
        NoError = 0,
        NoLoop = 10,
        RFIDFailedProgramming = 11,
        RFIDMultTags = 12,
        RFIDTagLocked = 13,
        RFIDWriteAddressError = 14,
        RFIDNoTags = 15,
        VeryLowInk = 16,
        LowInk = 17,
        InvalidCartridge = 18,
        MissingCartridge = 19,
        OutOfInk = 20,
        StockNeeded = 21,
        PurgeRequired = 22,
        AlignRequired = 23,
        NoStatus = 24,
        Fatal = 25,
        TOFError = 26,
        RFIDModuleNotConnected = 27
    }

    /// <summary>The application languages; 0 in the Language setting means none chosen yet.</summary>
    public enum Languages
    {
        English = 1,
        Spanish,
        German,
        French,
        Italian,
        Japanese,
        Korean,
        ChineseSimp,
        ChineseTrad
    }

    public enum SensorMode { unknown, diecut, reflective, continuous }

    public enum PresentMode
    {
        NoPresent = 0x00,
        PresentNoActivity = 0x01,
        CutAfterNoActivity = 0x80,
        CutEvery = 0x82
    }

    public enum PaperFlag { NotAtTOF, AtTOF, AtPresent, AtRFID }

    public enum OffsetType { TOF, HORZ, PRESENT, CUT, RFID }

    public class EventsOut
    {
        /// <summary>Trace event ids; every trace call of the program uses 1.</summary>
        public enum Events { GENERIC = 1 }
    }

    /// <summary>The state of a printer's queue: how many jobs it holds.</summary>
    public class QueueInfo
    {
        public int totalCopies;

        public QueueInfo(int copies, int pages, long size)
        {
            totalCopies = copies;
        }
    }
}
