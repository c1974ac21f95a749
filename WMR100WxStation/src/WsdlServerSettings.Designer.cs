#pragma warning disable 1591

namespace WMR100WxStation {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class WsdlServerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static WsdlServerSettings defaultInstance = ((WsdlServerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WsdlServerSettings())));
        
        public static WsdlServerSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AcceptAllFtpSslCertificates {
            get {
                return ((bool)(this["AcceptAllFtpSslCertificates"]));
            }
            set {
                this["AcceptAllFtpSslCertificates"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AnnualRainResetDay {
            get {
                return ((int)(this["AnnualRainResetDay"]));
            }
            set {
                this["AnnualRainResetDay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int AnnualRainResetMonth {
            get {
                return ((int)(this["AnnualRainResetMonth"]));
            }
            set {
                this["AnnualRainResetMonth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM11")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ArduinoComPort {
            get {
                return ((string)(this["ArduinoComPort"]));
            }
            set {
                this["ArduinoComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ArduinoEnabled {
            get {
                return ((bool)(this["ArduinoEnabled"]));
            }
            set {
                this["ArduinoEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool AutodialEnable {
            get {
                return ((bool)(this["AutodialEnable"]));
            }
            set {
                this["AutodialEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dialup-Connection-Name")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AutodialName {
            get {
                return ((string)(this["AutodialName"]));
            }
            set {
                this["AutodialName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double BarometerOffsetMb {
            get {
                return ((double)(this["BarometerOffsetMb"]));
            }
            set {
                this["BarometerOffsetMb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CompressBackups {
            get {
                return ((bool)(this["CompressBackups"]));
            }
            set {
                this["CompressBackups"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CountBucketTips {
            get {
                return ((bool)(this["CountBucketTips"]));
            }
            set {
                this["CountBucketTips"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CwopDisableRain {
            get {
                return ((bool)(this["CwopDisableRain"]));
            }
            set {
                this["CwopDisableRain"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CwopDisableTemp {
            get {
                return ((bool)(this["CwopDisableTemp"]));
            }
            set {
                this["CwopDisableTemp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CwopDisableWind {
            get {
                return ((bool)(this["CwopDisableWind"]));
            }
            set {
                this["CwopDisableWind"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double CwopElevationInFeet {
            get {
                return ((double)(this["CwopElevationInFeet"]));
            }
            set {
                this["CwopElevationInFeet"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool CwopEnabled {
            get {
                return ((bool)(this["CwopEnabled"]));
            }
            set {
                this["CwopEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("XXnnnn")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CwopId {
            get {
                return ((string)(this["CwopId"]));
            }
            set {
                this["CwopId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CwopIntervalMinutes {
            get {
                return ((int)(this["CwopIntervalMinutes"]));
            }
            set {
                this["CwopIntervalMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double CwopLatitude {
            get {
                return ((double)(this["CwopLatitude"]));
            }
            set {
                this["CwopLatitude"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double CwopLongitude {
            get {
                return ((double)(this["CwopLongitude"]));
            }
            set {
                this["CwopLongitude"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14580")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int CwopPort {
            get {
                return ((int)(this["CwopPort"]));
            }
            set {
                this["CwopPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("cwop.aprs.net")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string CwopUrl {
            get {
                return ((string)(this["CwopUrl"]));
            }
            set {
                this["CwopUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DailyExtremeResetHour {
            get {
                return ((int)(this["DailyExtremeResetHour"]));
            }
            set {
                this["DailyExtremeResetHour"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DailyRainResetHour {
            get {
                return ((int)(this["DailyRainResetHour"]));
            }
            set {
                this["DailyRainResetHour"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DailyRainResetHourIsLocalTime {
            get {
                return ((bool)(this["DailyRainResetHourIsLocalTime"]));
            }
            set {
                this["DailyRainResetHourIsLocalTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int DailyRainResetUtcOffset {
            get {
                return ((int)(this["DailyRainResetUtcOffset"]));
            }
            set {
                this["DailyRainResetUtcOffset"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DetectSensorBatteryChange {
            get {
                return ((bool)(this["DetectSensorBatteryChange"]));
            }
            set {
                this["DetectSensorBatteryChange"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5555")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double EclipseSearchRadiusKm {
            get {
                return ((double)(this["EclipseSearchRadiusKm"]));
            }
            set {
                this["EclipseSearchRadiusKm"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool EnableFatalUploadErrors {
            get {
                return ((bool)(this["EnableFatalUploadErrors"]));
            }
            set {
                this["EnableFatalUploadErrors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool EnableSharedUsbDevice {
            get {
                return ((bool)(this["EnableSharedUsbDevice"]));
            }
            set {
                this["EnableSharedUsbDevice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool FtpEnabled {
            get {
                return ((bool)(this["FtpEnabled"]));
            }
            set {
                this["FtpEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpFile {
            get {
                return ((string)(this["FtpFile"]));
            }
            set {
                this["FtpFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FtpGraphHeight {
            get {
                return ((int)(this["FtpGraphHeight"]));
            }
            set {
                this["FtpGraphHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FtpGraphWidth {
            get {
                return ((int)(this["FtpGraphWidth"]));
            }
            set {
                this["FtpGraphWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool FtpGraphicsCoupled {
            get {
                return ((bool)(this["FtpGraphicsCoupled"]));
            }
            set {
                this["FtpGraphicsCoupled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool FtpGraphicsEnabled {
            get {
                return ((bool)(this["FtpGraphicsEnabled"]));
            }
            set {
                this["FtpGraphicsEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FtpIntervalMinutes {
            get {
                return ((int)(this["FtpIntervalMinutes"]));
            }
            set {
                this["FtpIntervalMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection FtpItems {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["FtpItems"]));
            }
            set {
                this["FtpItems"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpLocation {
            get {
                return ((string)(this["FtpLocation"]));
            }
            set {
                this["FtpLocation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool FtpPassiveConnection {
            get {
                return ((bool)(this["FtpPassiveConnection"]));
            }
            set {
                this["FtpPassiveConnection"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpPassword {
            get {
                return ((string)(this["FtpPassword"]));
            }
            set {
                this["FtpPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int FtpPreprocessTime {
            get {
                return ((int)(this["FtpPreprocessTime"]));
            }
            set {
                this["FtpPreprocessTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpPreprocessorPath {
            get {
                return ((string)(this["FtpPreprocessorPath"]));
            }
            set {
                this["FtpPreprocessorPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection FtpSites {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["FtpSites"]));
            }
            set {
                this["FtpSites"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpTarget {
            get {
                return ((string)(this["FtpTarget"]));
            }
            set {
                this["FtpTarget"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpTemplate {
            get {
                return ((string)(this["FtpTemplate"]));
            }
            set {
                this["FtpTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool FtpUseSsl {
            get {
                return ((bool)(this["FtpUseSsl"]));
            }
            set {
                this["FtpUseSsl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string FtpUserId {
            get {
                return ((string)(this["FtpUserId"]));
            }
            set {
                this["FtpUserId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1900-01-01")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.DateTime LastLogBackupTime {
            get {
                return ((global::System.DateTime)(this["LastLogBackupTime"]));
            }
            set {
                this["LastLogBackupTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1900-01-01")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.DateTime LastLogTrimTime {
            get {
                return ((global::System.DateTime)(this["LastLogTrimTime"]));
            }
            set {
                this["LastLogTrimTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LocalLogLengthDays {
            get {
                return ((int)(this["LocalLogLengthDays"]));
            }
            set {
                this["LocalLogLengthDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool LogBackupEnable {
            get {
                return ((bool)(this["LogBackupEnable"]));
            }
            set {
                this["LogBackupEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogBackupHour {
            get {
                return ((int)(this["LogBackupHour"]));
            }
            set {
                this["LogBackupHour"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogBackupIntervalInDays {
            get {
                return ((int)(this["LogBackupIntervalInDays"]));
            }
            set {
                this["LogBackupIntervalInDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LogFileBackupPath {
            get {
                return ((string)(this["LogFileBackupPath"]));
            }
            set {
                this["LogFileBackupPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LogFilePath {
            get {
                return ((string)(this["LogFilePath"]));
            }
            set {
                this["LogFilePath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,degF,degF_per_hr,inHg,knot,ins,in_per_hr,")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LogFileUnitsString {
            get {
                return ((string)(this["LogFileUnitsString"]));
            }
            set {
                this["LogFileUnitsString"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogSizeAfterTrimInDays {
            get {
                return ((int)(this["LogSizeAfterTrimInDays"]));
            }
            set {
                this["LogSizeAfterTrimInDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool LogTrimEnable {
            get {
                return ((bool)(this["LogTrimEnable"]));
            }
            set {
                this["LogTrimEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LogTrimIntervalInDays {
            get {
                return ((int)(this["LogTrimIntervalInDays"]));
            }
            set {
                this["LogTrimIntervalInDays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ManualRainEnabled {
            get {
                return ((bool)(this["ManualRainEnabled"]));
            }
            set {
                this["ManualRainEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Migrated {
            get {
                return ((bool)(this["Migrated"]));
            }
            set {
                this["Migrated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool MsgLogTrimEnable {
            get {
                return ((bool)(this["MsgLogTrimEnable"]));
            }
            set {
                this["MsgLogTrimEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int MsgLogTrimSizeInMB {
            get {
                return ((int)(this["MsgLogTrimSizeInMB"]));
            }
            set {
                this["MsgLogTrimSizeInMB"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection MultiPointRhCal {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["MultiPointRhCal"]));
            }
            set {
                this["MultiPointRhCal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection MultiPointTempCal {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["MultiPointTempCal"]));
            }
            set {
                this["MultiPointTempCal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double NormalStationTemperatureDegF {
            get {
                return ((double)(this["NormalStationTemperatureDegF"]));
            }
            set {
                this["NormalStationTemperatureDegF"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool OverrideWmr100Slp {
            get {
                return ((bool)(this["OverrideWmr100Slp"]));
            }
            set {
                this["OverrideWmr100Slp"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool PwsWxEnabled {
            get {
                return ((bool)(this["PwsWxEnabled"]));
            }
            set {
                this["PwsWxEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PwsWxId {
            get {
                return ((string)(this["PwsWxId"]));
            }
            set {
                this["PwsWxId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int PwsWxIntervalMinutes {
            get {
                return ((int)(this["PwsWxIntervalMinutes"]));
            }
            set {
                this["PwsWxIntervalMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PwsWxPassword {
            get {
                return ((string)(this["PwsWxPassword"]));
            }
            set {
                this["PwsWxPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.pwsweather.com/pwsupdate/pwsupdate.php")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string PwsWxUrl {
            get {
                return ((string)(this["PwsWxUrl"]));
            }
            set {
                this["PwsWxUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool RainGaugeMaintenance {
            get {
                return ((bool)(this["RainGaugeMaintenance"]));
            }
            set {
                this["RainGaugeMaintenance"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.03937")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double RainGuageBucketSize {
            get {
                return ((double)(this["RainGuageBucketSize"]));
            }
            set {
                this["RainGuageBucketSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double RainGuageScaleFactor {
            get {
                return ((double)(this["RainGuageScaleFactor"]));
            }
            set {
                this["RainGuageScaleFactor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <stri" +
            "ng>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0" +
            "</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>" +
            "\r\n  <string>98.0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RhMaxValues {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhMaxValues"]));
            }
            set {
                this["RhMaxValues"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string" +
            ">\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RhOffsets {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhOffsets"]));
            }
            set {
                this["RhOffsets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SensorAutoConfig {
            get {
                return ((bool)(this["SensorAutoConfig"]));
            }
            set {
                this["SensorAutoConfig"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SensorAutoConfigAnyChannel {
            get {
                return ((bool)(this["SensorAutoConfigAnyChannel"]));
            }
            set {
                this["SensorAutoConfigAnyChannel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>S/N,Model,Battery Change,WSDL Channel,WSDL Name,Comments</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SensorChannelTable {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SensorChannelTable"]));
            }
            set {
                this["SensorChannelTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>ID,Type(s),Model(s)</string>\r\n  <string>1D20,T+H,THGR122N</string>\r\n  <string>EC40,T,THN132N</string>\r\n  <string>1984,W,WGR800</string>\r\n  <string>2914,R,PCR800</string>\r\n  <string>D874,U,UVN800</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SensorIdTable {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SensorIdTable"]));
            }
            set {
                this["SensorIdTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SensorNames.csv")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SensorNameLog {
            get {
                return ((string)(this["SensorNameLog"]));
            }
            set {
                this["SensorNameLog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>Indoor</string>\r\n  <string>Outdoor</string>\r\n  <string>Ch-2</string>\r\n  " +
            "<string>Ch-3</string>\r\n  <string>Ch-4</string>\r\n  <string>Ch-5</string>\r\n  <strin" +
            "g>Ch-6</string>\r\n  <string>Ch-7</string>\r\n  <string>Ch-8</string>\r\n  <string>Ch-9</s" +
            "tring>\r\n  <string>Ch-10</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SensorNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SensorNames"]));
            }
            set {
                this["SensorNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>ID,Ch,RC,S/N</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SensorRfCodeTable {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SensorRfCodeTable"]));
            }
            set {
                this["SensorRfCodeTable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9998")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ServerTcpPort {
            get {
                return ((int)(this["ServerTcpPort"]));
            }
            set {
                this["ServerTcpPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int ServerUdpPort {
            get {
                return ((int)(this["ServerUdpPort"]));
            }
            set {
                this["ServerUdpPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string" +
            ">\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection TempOffsets {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempOffsets"]));
            }
            set {
                this["TempOffsets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int TempSensorCount {
            get {
                return ((int)(this["TempSensorCount"]));
            }
            set {
                this["TempSensorCount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UploadAtStartup {
            get {
                return ((bool)(this["UploadAtStartup"]));
            }
            set {
                this["UploadAtStartup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UploadRequiresAllValidData {
            get {
                return ((bool)(this["UploadRequiresAllValidData"]));
            }
            set {
                this["UploadRequiresAllValidData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int UploadRhSensor {
            get {
                return ((int)(this["UploadRhSensor"]));
            }
            set {
                this["UploadRhSensor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int UploadTempSensor {
            get {
                return ((int)(this["UploadTempSensor"]));
            }
            set {
                this["UploadTempSensor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseBmp085Temperature {
            get {
                return ((bool)(this["UseBmp085Temperature"]));
            }
            set {
                this["UseBmp085Temperature"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseLog4RainTotals {
            get {
                return ((bool)(this["UseLog4RainTotals"]));
            }
            set {
                this["UseLog4RainTotals"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UseTips4RainTotals {
            get {
                return ((bool)(this["UseTips4RainTotals"]));
            }
            set {
                this["UseTips4RainTotals"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool UvSensorEnable {
            get {
                return ((bool)(this["UvSensorEnable"]));
            }
            set {
                this["UvSensorEnable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ValidTempRqd4Upload {
            get {
                return ((bool)(this["ValidTempRqd4Upload"]));
            }
            set {
                this["ValidTempRqd4Upload"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WMR200Enabled {
            get {
                return ((bool)(this["WMR200Enabled"]));
            }
            set {
                this["WMR200Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WMR200HistoryEnabled {
            get {
                return ((bool)(this["WMR200HistoryEnabled"]));
            }
            set {
                this["WMR200HistoryEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WMR200Master {
            get {
                return ((bool)(this["WMR200Master"]));
            }
            set {
                this["WMR200Master"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WMR88Enabled {
            get {
                return ((bool)(this["WMR88Enabled"]));
            }
            set {
                this["WMR88Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WeatherJackComPort {
            get {
                return ((string)(this["WeatherJackComPort"]));
            }
            set {
                this["WeatherJackComPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WeatherJackEnabled {
            get {
                return ((bool)(this["WeatherJackEnabled"]));
            }
            set {
                this["WeatherJackEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WeatherJackFallback {
            get {
                return ((bool)(this["WeatherJackFallback"]));
            }
            set {
                this["WeatherJackFallback"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("650")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double WeatherJackOffsetMb {
            get {
                return ((double)(this["WeatherJackOffsetMb"]));
            }
            set {
                this["WeatherJackOffsetMb"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.145")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double WeatherJackTC {
            get {
                return ((double)(this["WeatherJackTC"]));
            }
            set {
                this["WeatherJackTC"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double WindDirectionOffset {
            get {
                return ((double)(this["WindDirectionOffset"]));
            }
            set {
                this["WindDirectionOffset"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int WirelessAgeLimitSeconds {
            get {
                return ((int)(this["WirelessAgeLimitSeconds"]));
            }
            set {
                this["WirelessAgeLimitSeconds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WxUgndEnabled {
            get {
                return ((bool)(this["WxUgndEnabled"]));
            }
            set {
                this["WxUgndEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WxUgndId {
            get {
                return ((string)(this["WxUgndId"]));
            }
            set {
                this["WxUgndId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int WxUgndIntervalMinutes {
            get {
                return ((int)(this["WxUgndIntervalMinutes"]));
            }
            set {
                this["WxUgndIntervalMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WxUgndPassword {
            get {
                return ((string)(this["WxUgndPassword"]));
            }
            set {
                this["WxUgndPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool WxUgndRapidFire {
            get {
                return ((bool)(this["WxUgndRapidFire"]));
            }
            set {
                this["WxUgndRapidFire"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WxUgndRapidFireUrl {
            get {
                return ((string)(this["WxUgndRapidFireUrl"]));
            }
            set {
                this["WxUgndRapidFireUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://weatherstation.wunderground.com/weatherstation/updateweatherstation.ph" +
            "p")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WxUgndUrl {
            get {
                return ((string)(this["WxUgndUrl"]));
            }
            set {
                this["WxUgndUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255.255.255.255")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ServerBroadcastAddress {
            get {
                return ((string)(this["ServerBroadcastAddress"]));
            }
            set {
                this["ServerBroadcastAddress"] = value;
            }
        }
    }
}
#pragma warning restore 1591
