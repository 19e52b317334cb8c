// Application and user settings of the monitor (Properties.Settings.Default); defaults in App.config.
namespace ValroVo.Properties {
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string PrinterName {
            get { return ((string)(this["PrinterName"])); }
            set { this["PrinterName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Language {
            get { return ((int)(this["Language"])); }
            set { this["Language"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDEnabled {
            get { return ((bool)(this["RFIDEnabled"])); }
            set { this["RFIDEnabled"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSuccessMsg {
            get { return ((bool)(this["ShowSuccessMsg"])); }
            set { this["ShowSuccessMsg"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public double BlackTonerCost {
            get { return ((double)(this["BlackTonerCost"])); }
            set { this["BlackTonerCost"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public double ColorTonerCost {
            get { return ((double)(this["ColorTonerCost"])); }
            set { this["ColorTonerCost"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double TestLastHeight {
            get { return ((double)(this["TestLastHeight"])); }
            set { this["TestLastHeight"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public double TestLastWidth {
            get { return ((double)(this["TestLastWidth"])); }
            set { this["TestLastWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int TestLastCopies {
            get { return ((int)(this["TestLastCopies"])); }
            set { this["TestLastCopies"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TestLastData {
            get { return ((string)(this["TestLastData"])); }
            set { this["TestLastData"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime RFIDLastCal {
            get { return ((global::System.DateTime)(this["RFIDLastCal"])); }
            set { this["RFIDLastCal"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastAntCalMax {
            get { return ((int)(this["RFIDLastAntCalMax"])); }
            set { this["RFIDLastAntCalMax"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastAntCalMin {
            get { return ((int)(this["RFIDLastAntCalMin"])); }
            set { this["RFIDLastAntCalMin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastAntCalValue {
            get { return ((int)(this["RFIDLastAntCalValue"])); }
            set { this["RFIDLastAntCalValue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastPosCalMax {
            get { return ((int)(this["RFIDLastPosCalMax"])); }
            set { this["RFIDLastPosCalMax"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastPosCalMin {
            get { return ((int)(this["RFIDLastPosCalMin"])); }
            set { this["RFIDLastPosCalMin"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RFIDLastPosCalValue {
            get { return ((int)(this["RFIDLastPosCalValue"])); }
            set { this["RFIDLastPosCalValue"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDLastAntCalPassed {
            get { return ((bool)(this["RFIDLastAntCalPassed"])); }
            set { this["RFIDLastAntCalPassed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RFIDLastPosCalPassed {
            get { return ((bool)(this["RFIDLastPosCalPassed"])); }
            set { this["RFIDLastPosCalPassed"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RFIDReadCalPercent {
            get { return ((double)(this["RFIDReadCalPercent"])); }
            set { this["RFIDReadCalPercent"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double RFIDWriteCalPercent {
            get { return ((double)(this["RFIDWriteCalPercent"])); }
            set { this["RFIDWriteCalPercent"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool GoToSmallModeOnPrint {
            get { return ((bool)(this["GoToSmallModeOnPrint"])); }
            set { this["GoToSmallModeOnPrint"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HideStatusMon {
            get { return ((bool)(this["HideStatusMon"])); }
            set { this["HideStatusMon"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Color Label 900")]
        public string DriverName {
            get { return ((string)(this["DriverName"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Color Label 900 RFID")]
        public string RFIDDriverName {
            get { return ((string)(this["RFIDDriverName"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int PrintHeadStatusDelayEOJ {
            get { return ((int)(this["PrintHeadStatusDelayEOJ"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public uint maxCyanSpits {
            get { return ((uint)(this["maxCyanSpits"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public uint maxMagentaSpits {
            get { return ((uint)(this["maxMagentaSpits"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public uint maxYellowSpits {
            get { return ((uint)(this["maxYellowSpits"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public uint maxBlackSpits {
            get { return ((uint)(this["maxBlackSpits"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.1")]
        public double InkFactor {
            get { return ((double)(this["InkFactor"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("95")]
        public double Test1 {
            get { return ((double)(this["Test1"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public uint JobMaintenanceCMY {
            get { return ((uint)(this["JobMaintenanceCMY"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public uint JobMaintenanceK {
            get { return ((uint)(this["JobMaintenanceK"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int PrintHeadRetries {
            get { return ((int)(this["PrintHeadRetries"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintHeadStatusLangmon {
            get { return ((bool)(this["PrintHeadStatusLangmon"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RFIDPrintReject {
            get { return ((bool)(this["RFIDPrintReject"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int RFIDNumRejects {
            get { return ((int)(this["RFIDNumRejects"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int RFIDRetryTimeout {
            get { return ((int)(this["RFIDRetryTimeout"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int BringToFrontCounter {
            get { return ((int)(this["BringToFrontCounter"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000000")]
        public uint MaxRFIDJobSize {
            get { return ((uint)(this["MaxRFIDJobSize"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("test.prn")]
        public string testOffsetsPrint {
            get { return ((string)(this["testOffsetsPrint"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900000")]
        public uint CMYCleanLimit {
            get { return ((uint)(this["CMYCleanLimit"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("900000")]
        public uint KCleanLimit {
            get { return ((uint)(this["KCleanLimit"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://support.example.com/search?q=asdf")]
        public string KnowledgeBase {
            get { return ((string)(this["KnowledgeBase"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://support.example.com/")]
        public string WebTechSupport {
            get { return ((string)(this["WebTechSupport"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://eu.support.example.com/")]
        public string WebTechSupportEU {
            get { return ((string)(this["WebTechSupportEU"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://ap.support.example.com/")]
        public string WebTechSupportAP {
            get { return ((string)(this["WebTechSupportAP"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://shop.example.com/ink")]
        public string WebOrderInk {
            get { return ((string)(this["WebOrderInk"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://shop.example.com/stock")]
        public string WebOrderStock {
            get { return ((string)(this["WebOrderStock"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://eu.shop.example.com/")]
        public string WebOrderSuppliesEU {
            get { return ((string)(this["WebOrderSuppliesEU"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://ap.shop.example.com/")]
        public string WebOrderSuppliesAP {
            get { return ((string)(this["WebOrderSuppliesAP"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1234567890")]
        public string TestWriteData {
            get { return ((string)(this["TestWriteData"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int RFIDReadPassPercent {
            get { return ((int)(this["RFIDReadPassPercent"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int RFIDWritePassPercent {
            get { return ((int)(this["RFIDWritePassPercent"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int RFIDReadCalAttempts {
            get { return ((int)(this["RFIDReadCalAttempts"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int RFIDWriteCalAttempts {
            get { return ((int)(this["RFIDWriteCalAttempts"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RFIDCalRepeats {
            get { return ((int)(this["RFIDCalRepeats"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RFIDAntennaCalRead {
            get { return ((bool)(this["RFIDAntennaCalRead"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RFIDPositionCalRead {
            get { return ((bool)(this["RFIDPositionCalRead"])); }
        }
    }
}
