#pragma warning disable 1591

namespace WMR100WxStation {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class FtpGraphicsSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static FtpGraphicsSettings defaultInstance = ((FtpGraphicsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FtpGraphicsSettings())));
        
        public static FtpGraphicsSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("black")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AxisTextColor {
            get {
                return ((string)(this["AxisTextColor"]));
            }
            set {
                this["AxisTextColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BarometerColor {
            get {
                return ((string)(this["BarometerColor"]));
            }
            set {
                this["BarometerColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection BarometerGraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["BarometerGraphTypes"]));
            }
            set {
                this["BarometerGraphTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool BoldFont {
            get {
                return ((bool)(this["BoldFont"]));
            }
            set {
                this["BoldFont"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>SkyBlue</string>\r\n  <string>DeepSkyBlue</string>\r\n  <string>Turquoise</stri" +
            "ng>\r\n  <string>DarkBlue</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection DewPointColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["DewPointColors"]));
            }
            set {
                this["DewPointColors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DynamicGraphColors {
            get {
                return ((bool)(this["DynamicGraphColors"]));
            }
            set {
                this["DynamicGraphColors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#7F101010")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string GraphBackgroundColor {
            get {
                return ((string)(this["GraphBackgroundColor"]));
            }
            set {
                this["GraphBackgroundColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GraphColumns {
            get {
                return ((int)(this["GraphColumns"]));
            }
            set {
                this["GraphColumns"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#7F101010")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string GraphGridColor {
            get {
                return ((string)(this["GraphGridColor"]));
            }
            set {
                this["GraphGridColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24<" +
            "/string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <" +
            "string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</strin" +
            "g>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24</string>\r\n  <string>24" +
            "</string>\r\n  <string>24</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection GraphLengthsInHours {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphLengthsInHours"]));
            }
            set {
                this["GraphLengthsInHours"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("slategray")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string GraphPanelBackgroundColor {
            get {
                return ((string)(this["GraphPanelBackgroundColor"]));
            }
            set {
                this["GraphPanelBackgroundColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GraphRows {
            get {
                return ((int)(this["GraphRows"]));
            }
            set {
                this["GraphRows"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection GraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphTypes"]));
            }
            set {
                this["GraphTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection GraphWindWraps {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphWindWraps"]));
            }
            set {
                this["GraphWindWraps"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RainColor {
            get {
                return ((string)(this["RainColor"]));
            }
            set {
                this["RainColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RainRateColor {
            get {
                return ((string)(this["RainRateColor"]));
            }
            set {
                this["RainRateColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("#3C8E2323")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string RawBarometerColor {
            get {
                return ((string)(this["RawBarometerColor"]));
            }
            set {
                this["RawBarometerColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float RelativeFontSize {
            get {
                return ((float)(this["RelativeFontSize"]));
            }
            set {
                this["RelativeFontSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public float RelativeLineWidth {
            get {
                return ((float)(this["RelativeLineWidth"]));
            }
            set {
                this["RelativeLineWidth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RemoveAtmosphericTides {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RemoveAtmosphericTides"]));
            }
            set {
                this["RemoveAtmosphericTides"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>DarkSeagreen</string>\r\n  <string>LimeGreen</string>\r\n  <string>DarkGreen</s" +
            "tring>\r\n  <string>GreenYellow</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RhColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RhColors"]));
            }
            set {
                this["RhColors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</stri" +
            "ng>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1" +
            "</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <str" +
            "ing>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n" +
            "  <string>1</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ShowDewPtGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowDewPtGraphs"]));
            }
            set {
                this["ShowDewPtGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ShowRainRateGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowRainRateGraphs"]));
            }
            set {
                this["ShowRainRateGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ShowRhGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowRhGraphs"]));
            }
            set {
                this["ShowRhGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</stri" +
            "ng>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1" +
            "</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <str" +
            "ing>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n  <string>1</string>\r\n" +
            "  <string>1</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection ShowTempGraphs {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ShowTempGraphs"]));
            }
            set {
                this["ShowTempGraphs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>Firebrick</string>\r\n  <string>Red</string>\r\n  <string>Orange</string>\r\n " +
            " <string>Yellow</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection TempColors {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["TempColors"]));
            }
            set {
                this["TempColors"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UvColor {
            get {
                return ((string)(this["UvColor"]));
            }
            set {
                this["UvColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Firebrick")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WindDirectionColor {
            get {
                return ((string)(this["WindDirectionColor"]));
            }
            set {
                this["WindDirectionColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection WindGraphOrigins {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WindGraphOrigins"]));
            }
            set {
                this["WindGraphOrigins"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DeepSkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WindGustColor {
            get {
                return ((string)(this["WindGustColor"]));
            }
            set {
                this["WindGustColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</stri" +
            "ng>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0" +
            "</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <str" +
            "ing>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n" +
            "  <string>0</string>\r\n</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection WindGustGraphTypes {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["WindGustGraphTypes"]));
            }
            set {
                this["WindGustGraphTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SkyBlue")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WindSpeedColor {
            get {
                return ((string)(this["WindSpeedColor"]));
            }
            set {
                this["WindSpeedColor"] = value;
            }
        }
    }
}
#pragma warning restore 1591
