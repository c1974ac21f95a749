#pragma warning disable 1591

namespace WMR100WxStation {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class WsdlClientSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static WsdlClientSettings defaultInstance = ((WsdlClientSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new WsdlClientSettings())));
        
        public static WsdlClientSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LocalTime,degF,degF_per_hr,inHg,knot,ins,in_per_hr,")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string DisplayUnitsString {
            get {
                return ((string)(this["DisplayUnitsString"]));
            }
            set {
                this["DisplayUnitsString"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool StrictMetarWindFormat {
            get {
                return ((bool)(this["StrictMetarWindFormat"]));
            }
            set {
                this["StrictMetarWindFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool Upgraded {
            get {
                return ((bool)(this["Upgraded"]));
            }
            set {
                this["Upgraded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int LeftTempSensorIndex {
            get {
                return ((int)(this["LeftTempSensorIndex"]));
            }
            set {
                this["LeftTempSensorIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int RightTempSensorIndex {
            get {
                return ((int)(this["RightTempSensorIndex"]));
            }
            set {
                this["RightTempSensorIndex"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DisplayQnh {
            get {
                return ((bool)(this["DisplayQnh"]));
            }
            set {
                this["DisplayQnh"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("700, 149")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Drawing.Size MessagePanelSize {
            get {
                return ((global::System.Drawing.Size)(this["MessagePanelSize"]));
            }
            set {
                this["MessagePanelSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool MinimizeToNotificationArea {
            get {
                return ((bool)(this["MinimizeToNotificationArea"]));
            }
            set {
                this["MinimizeToNotificationArea"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection GraphConfigNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphConfigNames"]));
            }
            set {
                this["GraphConfigNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection GraphConfigXml {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["GraphConfigXml"]));
            }
            set {
                this["GraphConfigXml"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DisplayCompassPoints {
            get {
                return ((bool)(this["DisplayCompassPoints"]));
            }
            set {
                this["DisplayCompassPoints"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("11")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int GraphGapLimitMinutes {
            get {
                return ((int)(this["GraphGapLimitMinutes"]));
            }
            set {
                this["GraphGapLimitMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool DisplayFrostPoint {
            get {
                return ((bool)(this["DisplayFrostPoint"]));
            }
            set {
                this["DisplayFrostPoint"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SteamGaugeWindows {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SteamGaugeWindows"]));
            }
            set {
                this["SteamGaugeWindows"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SlateGray")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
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
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string OverrideCulture {
            get {
                return ((string)(this["OverrideCulture"]));
            }
            set {
                this["OverrideCulture"] = value;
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
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w" +
            "3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  " +
            "<string>Default</string>\r\n  <string>Dark</string>\r\n  <string>Light</string>\r\n<" +
            "/ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SkinNames {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SkinNames"]));
            }
            set {
                this["SkinNames"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>&lt;OkColor/&gt;&lt;string&gt;Lime&lt;/string&gt;	&lt;TempColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;Red&lt;/string&gt;&lt;string&gt;Orange&lt;/string&gt;&lt;string&gt;Yellow&lt;/string&gt;&lt;string&gt;#aa4488&lt;/string&gt;&lt;string&gt;#ffff0080&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;RainColor/&gt;&lt;string&gt;Blue&lt;/string&gt;	&lt;ForeColor/&gt;&lt;string&gt;white&lt;/string&gt;	&lt;WindDirectionColor/&gt;&lt;string&gt;Firebrick&lt;/string&gt;	&lt;BackColor/&gt;&lt;string&gt;slategray&lt;/string&gt;	&lt;BoldFont/&gt;&lt;boolean&gt;false&lt;/boolean&gt;	&lt;RelativeFontSize/&gt;&lt;float&gt;1&lt;/float&gt;	&lt;RawBarometerColor/&gt;&lt;string&gt;#3C8E2323&lt;/string&gt;	&lt;GraphBackgroundColor/&gt;&lt;string&gt;#7f101010&lt;/string&gt;	&lt;RainRateColor/&gt;&lt;string&gt;SkyBlue&lt;/string&gt;	&lt;WindSpeedColor/&gt;&lt;string&gt;SkyBlue&lt;/string&gt;	&lt;DynamicGraphColors/&gt;&lt;boolean&gt;true&lt;/boolean&gt;	&lt;RhColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;DarkSeagreen&lt;/string&gt;&lt;string&gt;Green&lt;/string&gt;&lt;string&gt;DarkGreen&lt;/string&gt;&lt;string&gt;GreenYellow&lt;/string&gt;&lt;string&gt;#ff0ec99e&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;BarometerColor/&gt;&lt;string&gt;DeepSkyBlue&lt;/string&gt;	&lt;GraphGridColor/&gt;&lt;string&gt;black&lt;/string&gt;	&lt;AgingColor/&gt;&lt;string&gt;Gold&lt;/string&gt;	&lt;OldColor/&gt;&lt;string&gt;DarkRed&lt;/string&gt;	&lt;DewPointColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;SkyBlue&lt;/string&gt;&lt;string&gt;LimeGreen&lt;/string&gt;&lt;string&gt;Blue&lt;/string&gt;&lt;string&gt;#ff8080ff&lt;/string&gt;&lt;string&gt;white&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;UVColor/&gt;&lt;string /&gt;	&lt;WindGustColor/&gt;&lt;string&gt;DeepSkyBlue&lt;/string&gt;	&lt;GraphPanelBackgroundColor/&gt;&lt;string&gt;slategray&lt;/string&gt;	&lt;RelativeLineWidth/&gt;&lt;float&gt;1&lt;/float&gt;	&lt;AxisTextColor/&gt;&lt;string&gt;black&lt;/string&gt;</string>
  <string>&lt;OkColor/&gt;&lt;string&gt;Lime&lt;/string&gt;	&lt;TempColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;Red&lt;/string&gt;&lt;string&gt;Orange&lt;/string&gt;&lt;string&gt;Yellow&lt;/string&gt;&lt;string&gt;#aa4488&lt;/string&gt;&lt;string&gt;#ffff0080&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;RainColor/&gt;&lt;string&gt;Blue&lt;/string&gt;	&lt;ForeColor/&gt;&lt;string&gt;#c0c000&lt;/string&gt;	&lt;WindDirectionColor/&gt;&lt;string&gt;Firebrick&lt;/string&gt;	&lt;BackColor/&gt;&lt;string&gt;Black&lt;/string&gt;	&lt;BoldFont/&gt;&lt;boolean&gt;false&lt;/boolean&gt;	&lt;RelativeFontSize/&gt;&lt;float&gt;1&lt;/float&gt;	&lt;RawBarometerColor/&gt;&lt;string&gt;#3C8E2323&lt;/string&gt;	&lt;GraphBackgroundColor/&gt;&lt;string&gt;black&lt;/string&gt;	&lt;RainRateColor/&gt;&lt;string&gt;SkyBlue&lt;/string&gt;	&lt;WindSpeedColor/&gt;&lt;string&gt;SkyBlue&lt;/string&gt;	&lt;DynamicGraphColors/&gt;&lt;boolean&gt;true&lt;/boolean&gt;	&lt;RhColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;DarkSeagreen&lt;/string&gt;&lt;string&gt;Green&lt;/string&gt;&lt;string&gt;DarkGreen&lt;/string&gt;&lt;string&gt;GreenYellow&lt;/string&gt;&lt;string&gt;#ff0ec99e&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;BarometerColor/&gt;&lt;string&gt;DeepSkyBlue&lt;/string&gt;	&lt;GraphGridColor/&gt;&lt;string&gt;#808000&lt;/string&gt;	&lt;AgingColor/&gt;&lt;string&gt;Gold&lt;/string&gt;	&lt;OldColor/&gt;&lt;string&gt;DarkRed&lt;/string&gt;	&lt;DewPointColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;SkyBlue&lt;/string&gt;&lt;string&gt;LimeGreen&lt;/string&gt;&lt;string&gt;Blue&lt;/string&gt;&lt;string&gt;#ff8080ff&lt;/string&gt;&lt;string&gt;white&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;UVColor/&gt;&lt;string /&gt;	&lt;WindGustColor/&gt;&lt;string&gt;DeepSkyBlue&lt;/string&gt;	&lt;GraphPanelBackgroundColor/&gt;&lt;string&gt;#202020&lt;/string&gt;	&lt;RelativeLineWidth/&gt;&lt;float&gt;1&lt;/float&gt;	&lt;AxisTextColor/&gt;&lt;string&gt;#c0c000&lt;/string&gt;</string>
  <string>&lt;OkColor/&gt;&lt;string&gt;#ff660033&lt;/string&gt;	&lt;TempColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;#ff5f1212&lt;/string&gt;&lt;string&gt;#ff825400&lt;/string&gt;&lt;string&gt;#ffa8a800&lt;/string&gt;&lt;string&gt;#ff7c3264&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;RainColor/&gt;&lt;string&gt;#ff005100&lt;/string&gt;	&lt;ForeColor/&gt;&lt;string&gt;Black&lt;/string&gt;	&lt;WindDirectionColor/&gt;&lt;string&gt;Blue&lt;/string&gt;	&lt;BackColor/&gt;&lt;string&gt;#ffb5afa8&lt;/string&gt;	&lt;BoldFont/&gt;&lt;boolean&gt;true&lt;/boolean&gt;	&lt;RelativeFontSize/&gt;&lt;float&gt;1.1&lt;/float&gt;	&lt;RawBarometerColor/&gt;&lt;string&gt;#3c8e2323&lt;/string&gt;	&lt;GraphBackgroundColor/&gt;&lt;string&gt;#ff6c6c6c&lt;/string&gt;	&lt;RainRateColor/&gt;&lt;string&gt;Blue&lt;/string&gt;	&lt;WindSpeedColor/&gt;&lt;string&gt;#ff00592d&lt;/string&gt;	&lt;DynamicGraphColors/&gt;&lt;boolean&gt;true&lt;/boolean&gt;	&lt;RhColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;DarkGreen&lt;/string&gt;&lt;string&gt;LimeGreen&lt;/string&gt;&lt;string&gt;GreenYellow&lt;/string&gt;&lt;string&gt;#ff0000c1&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;BarometerColor/&gt;&lt;string&gt;Blue&lt;/string&gt;	&lt;GraphGridColor/&gt;&lt;string&gt;#7F101010&lt;/string&gt;	&lt;AgingColor/&gt;&lt;string&gt;#ff8000ff&lt;/string&gt;	&lt;OldColor/&gt;&lt;string&gt;Olive&lt;/string&gt;	&lt;DewPointColors/&gt;&lt;ArrayOfString&gt;&lt;string&gt;Blue&lt;/string&gt;&lt;string&gt;#ff176017&lt;/string&gt;&lt;string&gt;#ff8000ff&lt;/string&gt;&lt;string&gt;#ffd7b700&lt;/string&gt;&lt;/ArrayOfString&gt;	&lt;UVColor/&gt;&lt;string /&gt;	&lt;WindGustColor/&gt;&lt;string&gt;Firebrick&lt;/string&gt;	&lt;GraphPanelBackgroundColor/&gt;&lt;string&gt;#ff858585&lt;/string&gt;	&lt;RelativeLineWidth/&gt;&lt;float&gt;2&lt;/float&gt;	&lt;AxisTextColor/&gt;&lt;string&gt;Black&lt;/string&gt;</string>
</ArrayOfString>")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection SkinXml {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SkinXml"]));
            }
            set {
                this["SkinXml"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool SkinsEnabled {
            get {
                return ((bool)(this["SkinsEnabled"]));
            }
            set {
                this["SkinsEnabled"] = value;
            }
        }
    }
}
#pragma warning restore 1591
