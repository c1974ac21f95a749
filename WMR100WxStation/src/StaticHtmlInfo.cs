using System;
using System.Collections.Specialized;

namespace WMR100WxStation {
    /// <summary>
    /// The fixed page parameters FTPBuilder fills its templates with.
    /// </summary>
    public struct StaticHtmlInfo {
        public WxUnits DataUnits, DisplayUnits;
        public string CwopId, WxUgndId, Location, DefaultOutputPath;
        public double Latitude, Longitude, AltitudeFeet, EclipseSearchRadiusKm;
        public StringCollection SensorNames;
        public int UpdateIntervalMinutes, GraphCount;
        public bool RainProcessingEnabled, BucketTipCounting;
    }
}
