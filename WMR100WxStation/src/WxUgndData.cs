using System;

namespace WMR100WxStation {
    /// <summary>
    /// One upload sample in English units. A value is sent only when its *Valid flag is set.
    /// </summary>
    public struct WxUgndData {
        public DateTime Utc, RainSince;
        public bool BaroValid, RainValid, TempValid, DewPtRhValid, WindValid, UvValid;
        public double TempF, DewPtF, FrostPtF, RH;
        public double BaroIn, BaroQfe, BaroQnh, BaroSlp;
        public double WindMph, Wind2MinAvgMph, Wind2MinAvgDeg, Wind10MinGustMph;
        public int WindDeg, Wind10MinGustDeg;
        public double RainThisHourIn, RainLast24Hours, AnnualRainIn, RainTodayIn, UvIndex;
    }
}
