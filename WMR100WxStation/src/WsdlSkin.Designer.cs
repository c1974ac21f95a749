#pragma warning disable 1591

namespace WMR100WxStation {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class WsdlSkin : global::System.Configuration.ApplicationSettingsBase {
        
        private static WsdlSkin defaultInstance = ((WsdlSkin)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WsdlSkin())));
        
        public static WsdlSkin Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Lime")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string OkColor {
            get {
                return ((string)(this["OkColor"]));
            }
            set {
                this["OkColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>Red</string>\r\n  <string>Orange</string>\r\n  <string>Yellow</string>\r\n  <string>#aa4488</string>\r\n  <string>#ffff0080</string>\r\n</ArrayOfString>")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("white")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ForeColor {
            get {
                return ((string)(this["ForeColor"]));
            }
            set {
                this["ForeColor"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("slategray")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string BackColor {
            get {
                return ((string)(this["BackColor"]));
            }
            set {
                this["BackColor"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("#7f101010")]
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>DarkSeagreen</string>\r\n  <string>Green</string>\r\n  <string>DarkGreen</string>\r\n  <string>GreenYellow</string>\r\n  <string>#ff0ec99e</string>\r\n</ArrayOfString>")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("black")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("Gold")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string AgingColor {
            get {
                return ((string)(this["AgingColor"]));
            }
            set {
                this["AgingColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkRed")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string OldColor {
            get {
                return ((string)(this["OldColor"]));
            }
            set {
                this["OldColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string>SkyBlue</string>\r\n  <string>LimeGreen</string>\r\n  <string>Blue</string>\r\n  <string>#ff8080ff</string>\r\n  <string>white</string>\r\n</ArrayOfString>")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string UVColor {
            get {
                return ((string)(this["UVColor"]));
            }
            set {
                this["UVColor"] = value;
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
        public float RelativeLineWidth {
            get {
                return ((float)(this["RelativeLineWidth"]));
            }
            set {
                this["RelativeLineWidth"] = value;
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
    }
}
#pragma warning restore 1591
