using System.Collections.Specialized;

namespace WMR100WxStation {
    /// <summary>
    /// Colour and font set handed to a WxGraph (WxGraph.SetColors). Colours are strings as stored
    /// in the graphics settings (SettingsUtilities.StringToColor / ScToColors).
    /// </summary>
    public class WsdlGraphColors {
        public string Background;
        public string PanelBackground;
        public string AxisText;
        public string Barometer;
        public string Grid;
        public string Rain;
        public string RainRate;
        public string RawBarometer;
        public string UV;
        public string WindDirection;
        public string WindGust;
        public string WindSpeed;
        public StringCollection DewPts;
        public StringCollection RHs;
        public StringCollection Temps;
        public bool DynamicTemperatureColors;
        public bool BoldFont;
        public float RelativeFontSize;
        public float RelativeLineWidth;
    }
}
