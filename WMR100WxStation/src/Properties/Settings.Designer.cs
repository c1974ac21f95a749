namespace WMR100WxStation.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogFilePath {
            get {
                return ((string)(this["LogFilePath"]));
            }
            set {
                this["LogFilePath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogFileBackupPath {
            get {
                return ((string)(this["LogFileBackupPath"]));
            }
            set {
                this["LogFileBackupPath"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1900-01-01")]
        public global::System.DateTime LastLogBackupTime {
            get {
                return ((global::System.DateTime)(this["LastLogBackupTime"]));
            }
            set {
                this["LastLogBackupTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1900-01-01")]
        public global::System.DateTime LastLogTrimTime {
            get {
                return ((global::System.DateTime)(this["LastLogTrimTime"]));
            }
            set {
                this["LastLogTrimTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public int GraphLengthInHours {
            get {
                return ((int)(this["GraphLengthInHours"]));
            }
            set {
                this["GraphLengthInHours"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DailyExtremeResetHour {
            get {
                return ((int)(this["DailyExtremeResetHour"]));
            }
            set {
                this["DailyExtremeResetHour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LogBackupIntervalInDays {
            get {
                return ((int)(this["LogBackupIntervalInDays"]));
            }
            set {
                this["LogBackupIntervalInDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public int LogTrimIntervalInDays {
            get {
                return ((int)(this["LogTrimIntervalInDays"]));
            }
            set {
                this["LogTrimIntervalInDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LogBackupHour {
            get {
                return ((int)(this["LogBackupHour"]));
            }
            set {
                this["LogBackupHour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int LogSizeAfterTrimInDays {
            get {
                return ((int)(this["LogSizeAfterTrimInDays"]));
            }
            set {
                this["LogSizeAfterTrimInDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool MsgLogTrimEnable {
            get {
                return ((bool)(this["MsgLogTrimEnable"]));
            }
            set {
                this["MsgLogTrimEnable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalTime,degF,degF_per_hr,inHg,knot,ins,in_per_hr,")]
        public string DisplayUnitsString {
            get {
                return ((string)(this["DisplayUnitsString"]));
            }
            set {
                this["DisplayUnitsString"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0,degF,degF_per_hr,inHg,knot,ins,in_per_hr,")]
        public string LogFileUnitsString {
            get {
                return ((string)(this["LogFileUnitsString"]));
            }
            set {
                this["LogFileUnitsString"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableSharedUsbDevice {
            get {
                return ((bool)(this["EnableSharedUsbDevice"]));
            }
            set {
                this["EnableSharedUsbDevice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StrictMetarWindFormat {
            get {
                return ((bool)(this["StrictMetarWindFormat"]));
            }
            set {
                this["StrictMetarWindFormat"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double RainGuageScaleFactor {
            get {
                return ((double)(this["RainGuageScaleFactor"]));
            }
            set {
                this["RainGuageScaleFactor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("98")]
        public double RhIndoorMax {
            get {
                return ((double)(this["RhIndoorMax"]));
            }
            set {
                this["RhIndoorMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("98")]
        public double RhOutdoorMax {
            get {
                return ((double)(this["RhOutdoorMax"]));
            }
            set {
                this["RhOutdoorMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WxUgndId {
            get {
                return ((string)(this["WxUgndId"]));
            }
            set {
                this["WxUgndId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WxUgndPassword {
            get {
                return ((string)(this["WxUgndPassword"]));
            }
            set {
                this["WxUgndPassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://weatherstation.wunderground.com/weatherstation/updateweatherstation.ph" +
            "p")]
        public string WxUgndUrl {
            get {
                return ((string)(this["WxUgndUrl"]));
            }
            set {
                this["WxUgndUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int WxUgndIntervalMinutes {
            get {
                return ((int)(this["WxUgndIntervalMinutes"]));
            }
            set {
                this["WxUgndIntervalMinutes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WxUgndEnabled {
            get {
                return ((bool)(this["WxUgndEnabled"]));
            }
            set {
                this["WxUgndEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogTrimEnable {
            get {
                return ((bool)(this["LogTrimEnable"]));
            }
            set {
                this["LogTrimEnable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int MsgLogTrimSizeInMB {
            get {
                return ((int)(this["MsgLogTrimSizeInMB"]));
            }
            set {
                this["MsgLogTrimSizeInMB"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LogBackupEnable {
            get {
                return ((bool)(this["LogBackupEnable"]));
            }
            set {
                this["LogBackupEnable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseLog4RainTotals {
            get {
                return ((bool)(this["UseLog4RainTotals"]));
            }
            set {
                this["UseLog4RainTotals"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RegistryMigrated {
            get {
                return ((bool)(this["RegistryMigrated"]));
            }
            set {
                this["RegistryMigrated"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Upgraded {
            get {
                return ((bool)(this["Upgraded"]));
            }
            set {
                this["Upgraded"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.03937")]
        public double RainGuageBucketSize {
            get {
                return ((double)(this["RainGuageBucketSize"]));
            }
            set {
                this["RainGuageBucketSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CountBucketTips {
            get {
                return ((bool)(this["CountBucketTips"]));
            }
            set {
                this["CountBucketTips"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseTips4RainTotals {
            get {
                return ((bool)(this["UseTips4RainTotals"]));
            }
            set {
                this["UseTips4RainTotals"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int TempSensorCount {
            get {
                return ((int)(this["TempSensorCount"]));
            }
            set {
                this["TempSensorCount"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>Indoor</string>\r\n  <string>Outdoor</string>\r\n  <string>Ch-2</string>\r\n  " +
            "<string>Ch-3</string>\r\n  <string>Ch-4</string>\r\n  <string>Ch-5</string>\r\n  <strin" +
            "g>Ch-6</string>\r\n  <string>Ch-7</string>\r\n  <string>Ch-8</string>\r\n  <string>Ch-9</s" +
            "tring>\r\n  <string>Ch-10</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SensorNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SensorNames"]));
            }
            set {
                this["SensorNames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int LeftTempSensorIndex {
            get {
                return ((int)(this["LeftTempSensorIndex"]));
            }
            set {
                this["LeftTempSensorIndex"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RightTempSensorIndex {
            get {
                return ((int)(this["RightTempSensorIndex"]));
            }
            set {
                this["RightTempSensorIndex"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>1</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TempGraphSensorList {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempGraphSensorList"]));
            }
            set {
                this["TempGraphSensorList"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>Firebrick</string>\r\n  <string>Red</string>\r\n  <string>Orange</string>\r\n " +
            " <string>Yellow</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TempColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempColors"]));
            }
            set {
                this["TempColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>SkyBlue</string>\r\n  <string>DeepSkyBlue</string>\r\n  <string>Turquoise</stri" +
            "ng>\r\n  <string>DarkBlue</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DewPointColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DewPointColors"]));
            }
            set {
                this["DewPointColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>DarkSeagreen</string>\r\n  <string>LimeGreen</string>\r\n  <string>DarkGreen</s" +
            "tring>\r\n  <string>GreenYellow</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RhColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhColors"]));
            }
            set {
                this["RhColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DynamicGraphColors {
            get {
                return ((bool)(this["DynamicGraphColors"]));
            }
            set {
                this["DynamicGraphColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int OptionTabIndex {
            get {
                return ((int)(this["OptionTabIndex"]));
            }
            set {
                this["OptionTabIndex"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDewPtGraph {
            get {
                return ((bool)(this["ShowDewPtGraph"]));
            }
            set {
                this["ShowDewPtGraph"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowRhGraph {
            get {
                return ((bool)(this["ShowRhGraph"]));
            }
            set {
                this["ShowRhGraph"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowRainRateGraph {
            get {
                return ((bool)(this["ShowRainRateGraph"]));
            }
            set {
                this["ShowRainRateGraph"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("cwop.aprs.net")]
        public string CwopUrl {
            get {
                return ((string)(this["CwopUrl"]));
            }
            set {
                this["CwopUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("14580")]
        public int CwopPort {
            get {
                return ((int)(this["CwopPort"]));
            }
            set {
                this["CwopPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("XXnnnn")]
        public string CwopId {
            get {
                return ((string)(this["CwopId"]));
            }
            set {
                this["CwopId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int CwopIntervalMinutes {
            get {
                return ((int)(this["CwopIntervalMinutes"]));
            }
            set {
                this["CwopIntervalMinutes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CwopEnabled {
            get {
                return ((bool)(this["CwopEnabled"]));
            }
            set {
                this["CwopEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CwopLatitude {
            get {
                return ((double)(this["CwopLatitude"]));
            }
            set {
                this["CwopLatitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CwopLongitude {
            get {
                return ((double)(this["CwopLongitude"]));
            }
            set {
                this["CwopLongitude"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CwopDisableWind {
            get {
                return ((bool)(this["CwopDisableWind"]));
            }
            set {
                this["CwopDisableWind"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CwopDisableTemp {
            get {
                return ((bool)(this["CwopDisableTemp"]));
            }
            set {
                this["CwopDisableTemp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CwopDisableRain {
            get {
                return ((bool)(this["CwopDisableRain"]));
            }
            set {
                this["CwopDisableRain"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutodialEnable {
            get {
                return ((bool)(this["AutodialEnable"]));
            }
            set {
                this["AutodialEnable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dialup-Connection-Name")]
        public string AutodialName {
            get {
                return ((string)(this["AutodialName"]));
            }
            set {
                this["AutodialName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double CwopElevationInFeet {
            get {
                return ((double)(this["CwopElevationInFeet"]));
            }
            set {
                this["CwopElevationInFeet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int UploadTempSensor {
            get {
                return ((int)(this["UploadTempSensor"]));
            }
            set {
                this["UploadTempSensor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindGraphOrigin {
            get {
                return ((int)(this["WindGraphOrigin"]));
            }
            set {
                this["WindGraphOrigin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("98")]
        public double RhWirelessMax {
            get {
                return ((double)(this["RhWirelessMax"]));
            }
            set {
                this["RhWirelessMax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisplayQnh {
            get {
                return ((bool)(this["DisplayQnh"]));
            }
            set {
                this["DisplayQnh"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string" +
            ">\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TempOffsets {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempOffsets"]));
            }
            set {
                this["TempOffsets"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string" +
            ">\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>0.0</string>\r\n  <string>" +
            "0.0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RhOffsets {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhOffsets"]));
            }
            set {
                this["RhOffsets"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <stri" +
            "ng>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0" +
            "</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>\r\n  <string>98.0</string>" +
            "\r\n  <string>98.0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RhMaxValues {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhMaxValues"]));
            }
            set {
                this["RhMaxValues"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WeatherJackEnabled {
            get {
                return ((bool)(this["WeatherJackEnabled"]));
            }
            set {
                this["WeatherJackEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string WeatherJackComPort {
            get {
                return ((string)(this["WeatherJackComPort"]));
            }
            set {
                this["WeatherJackComPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("650")]
        public double WeatherJackOffsetMb {
            get {
                return ((double)(this["WeatherJackOffsetMb"]));
            }
            set {
                this["WeatherJackOffsetMb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("70")]
        public double NormalStationTemperatureDegF {
            get {
                return ((double)(this["NormalStationTemperatureDegF"]));
            }
            set {
                this["NormalStationTemperatureDegF"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OverrideWmr100Slp {
            get {
                return ((bool)(this["OverrideWmr100Slp"]));
            }
            set {
                this["OverrideWmr100Slp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.145")]
        public double WeatherJackTC {
            get {
                return ((double)(this["WeatherJackTC"]));
            }
            set {
                this["WeatherJackTC"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int BarometerGraphType {
            get {
                return ((int)(this["BarometerGraphType"]));
            }
            set {
                this["BarometerGraphType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WeatherJackFallback {
            get {
                return ((bool)(this["WeatherJackFallback"]));
            }
            set {
                this["WeatherJackFallback"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UvSensorEnable {
            get {
                return ((bool)(this["UvSensorEnable"]));
            }
            set {
                this["UvSensorEnable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("700, 149")]
        public global::System.Drawing.Size MessagePanelSize {
            get {
                return ((global::System.Drawing.Size)(this["MessagePanelSize"]));
            }
            set {
                this["MessagePanelSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpTarget {
            get {
                return ((string)(this["FtpTarget"]));
            }
            set {
                this["FtpTarget"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpFile {
            get {
                return ((string)(this["FtpFile"]));
            }
            set {
                this["FtpFile"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpUserId {
            get {
                return ((string)(this["FtpUserId"]));
            }
            set {
                this["FtpUserId"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpPassword {
            get {
                return ((string)(this["FtpPassword"]));
            }
            set {
                this["FtpPassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpLocation {
            get {
                return ((string)(this["FtpLocation"]));
            }
            set {
                this["FtpLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FtpTemplate {
            get {
                return ((string)(this["FtpTemplate"]));
            }
            set {
                this["FtpTemplate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FtpUseSsl {
            get {
                return ((bool)(this["FtpUseSsl"]));
            }
            set {
                this["FtpUseSsl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FtpEnabled {
            get {
                return ((bool)(this["FtpEnabled"]));
            }
            set {
                this["FtpEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int FtpIntervalMinutes {
            get {
                return ((int)(this["FtpIntervalMinutes"]));
            }
            set {
                this["FtpIntervalMinutes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        public int WirelessAgeLimitSeconds {
            get {
                return ((int)(this["WirelessAgeLimitSeconds"]));
            }
            set {
                this["WirelessAgeLimitSeconds"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ValidTempRqd4Upload {
            get {
                return ((bool)(this["ValidTempRqd4Upload"]));
            }
            set {
                this["ValidTempRqd4Upload"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeToNotificationArea {
            get {
                return ((bool)(this["MinimizeToNotificationArea"]));
            }
            set {
                this["MinimizeToNotificationArea"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UploadAtStartup {
            get {
                return ((bool)(this["UploadAtStartup"]));
            }
            set {
                this["UploadAtStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AcceptAllFtpSslCertificates {
            get {
                return ((bool)(this["AcceptAllFtpSslCertificates"]));
            }
            set {
                this["AcceptAllFtpSslCertificates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CompressBackups {
            get {
                return ((bool)(this["CompressBackups"]));
            }
            set {
                this["CompressBackups"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DailyRainResetHour {
            get {
                return ((int)(this["DailyRainResetHour"]));
            }
            set {
                this["DailyRainResetHour"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DailyRainResetUtcOffset {
            get {
                return ((int)(this["DailyRainResetUtcOffset"]));
            }
            set {
                this["DailyRainResetUtcOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DailyRainResetHourIsLocalTime {
            get {
                return ((bool)(this["DailyRainResetHourIsLocalTime"]));
            }
            set {
                this["DailyRainResetHourIsLocalTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int WindGustGraphType {
            get {
                return ((int)(this["WindGustGraphType"]));
            }
            set {
                this["WindGustGraphType"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string" +
            ">0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string>" +
            "\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string" +
            ">0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n  <string>0,1</string" +
            ">\r\n  <string>0,1</string>\r\n  <string>0,1</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection TempSensorGraphLists {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempSensorGraphLists"]));
            }
            set {
                this["TempSensorGraphLists"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</stri" +
            "ng>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1" +
            "</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <str" +
            "ing>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n" +
            "  <string>1</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ShowDewPtGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowDewPtGraphs"]));
            }
            set {
                this["ShowDewPtGraphs"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ShowRhGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowRhGraphs"]));
            }
            set {
                this["ShowRhGraphs"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ShowRainRateGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowRainRateGraphs"]));
            }
            set {
                this["ShowRainRateGraphs"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection WindGraphOrigins {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WindGraphOrigins"]));
            }
            set {
                this["WindGraphOrigins"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection BarometerGraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["BarometerGraphTypes"]));
            }
            set {
                this["BarometerGraphTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection WindGustGraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WindGustGraphTypes"]));
            }
            set {
                this["WindGustGraphTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection GraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphTypes"]));
            }
            set {
                this["GraphTypes"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24<" +
            "/string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <" +
            "string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</strin" +
            "g>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24" +
            "</string>\r\n  <string>24</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection GraphLengthsInHours {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphLengthsInHours"]));
            }
            set {
                this["GraphLengthsInHours"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int GraphRows {
            get {
                return ((int)(this["GraphRows"]));
            }
            set {
                this["GraphRows"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int GraphColumns {
            get {
                return ((int)(this["GraphColumns"]));
            }
            set {
                this["GraphColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        public int AnnualRainResetMonth {
            get {
                return ((int)(this["AnnualRainResetMonth"]));
            }
            set {
                this["AnnualRainResetMonth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int AnnualRainResetDay {
            get {
                return ((int)(this["AnnualRainResetDay"]));
            }
            set {
                this["AnnualRainResetDay"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</stri" +
            "ng>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1" +
            "</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <str" +
            "ing>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n" +
            "  <string>1</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ShowTempGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowTempGraphs"]));
            }
            set {
                this["ShowTempGraphs"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        public string RainColor {
            get {
                return ((string)(this["RainColor"]));
            }
            set {
                this["RainColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SkyBlue")]
        public string RainRateColor {
            get {
                return ((string)(this["RainRateColor"]));
            }
            set {
                this["RainRateColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        public string WindGustColor {
            get {
                return ((string)(this["WindGustColor"]));
            }
            set {
                this["WindGustColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SkyBlue")]
        public string WindSpeedColor {
            get {
                return ((string)(this["WindSpeedColor"]));
            }
            set {
                this["WindSpeedColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Firebrick")]
        public string WindDirectionColor {
            get {
                return ((string)(this["WindDirectionColor"]));
            }
            set {
                this["WindDirectionColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        public string BarometerColor {
            get {
                return ((string)(this["BarometerColor"]));
            }
            set {
                this["BarometerColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#3C8E2323")]
        public string RawBarometerColor {
            get {
                return ((string)(this["RawBarometerColor"]));
            }
            set {
                this["RawBarometerColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        public string UvColor {
            get {
                return ((string)(this["UvColor"]));
            }
            set {
                this["UvColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#7F101010")]
        public string GraphBackgroundColor {
            get {
                return ((string)(this["GraphBackgroundColor"]));
            }
            set {
                this["GraphBackgroundColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#7F101010")]
        public string GraphGridColor {
            get {
                return ((string)(this["GraphGridColor"]));
            }
            set {
                this["GraphGridColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("400")]
        public int FtpGraphWidth {
            get {
                return ((int)(this["FtpGraphWidth"]));
            }
            set {
                this["FtpGraphWidth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int FtpGraphHeight {
            get {
                return ((int)(this["FtpGraphHeight"]));
            }
            set {
                this["FtpGraphHeight"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FtpGraphicsEnabled {
            get {
                return ((bool)(this["FtpGraphicsEnabled"]));
            }
            set {
                this["FtpGraphicsEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double WindDirectionOffset {
            get {
                return ((double)(this["WindDirectionOffset"]));
            }
            set {
                this["WindDirectionOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM11")]
        public string ArduinoComPort {
            get {
                return ((string)(this["ArduinoComPort"]));
            }
            set {
                this["ArduinoComPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ArduinoEnabled {
            get {
                return ((bool)(this["ArduinoEnabled"]));
            }
            set {
                this["ArduinoEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9999")]
        public int ServerBroadcastPort {
            get {
                return ((int)(this["ServerBroadcastPort"]));
            }
            set {
                this["ServerBroadcastPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("9998")]
        public int ServerLogPort {
            get {
                return ((int)(this["ServerLogPort"]));
            }
            set {
                this["ServerLogPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Migrated2V4 {
            get {
                return ((bool)(this["Migrated2V4"]));
            }
            set {
                this["Migrated2V4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int InternetOptionTabIndex {
            get {
                return ((int)(this["InternetOptionTabIndex"]));
            }
            set {
                this["InternetOptionTabIndex"] = value;
            }
        }
    }
}
