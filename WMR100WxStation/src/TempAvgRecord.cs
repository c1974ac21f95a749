/*
 * Pairs a timestamp with one WxTemperatureRecord reading of temperature, dew point and RH.
 */
using System;

namespace WMR100WxStation {
    public struct TempAvgRecord {
        public DateTime When;
        public WxTemperatureRecord Data;
    }


}
