/*
 * Event data holding seven public flags, each marking whether one group of options changed, so a
 * receiver can act on just those groups; the constructor sets every flag from its matching
 * argument.
 */
using System;

namespace WMR100WxStation
{
    public class NewOptionsEventArgs : EventArgs
    {
        public bool DisplayUnitsChanged;
        public bool LogUnitsChanged;
        public bool LogDirectoryChanged;
        public bool RainCalChanged;
        public bool HardwareChanged;
        public bool ServerOptionsChanged;
        public bool StationHardwareChanged;

        /// <summary>
        /// Arguments map to flags by position only; since all seven are bool, swapping two still
        /// compiles but sets the wrong flags.
        /// </summary>
        public NewOptionsEventArgs(bool dspChanged, bool logChanged, bool dirChanged, bool rainCalChg, bool hdwrChg, bool serverChg, bool stationChg)
        {
            DisplayUnitsChanged = dspChanged;
            LogUnitsChanged = logChanged;
            LogDirectoryChanged = dirChanged;
            RainCalChanged = rainCalChg;
            HardwareChanged = hdwrChg;
            ServerOptionsChanged = serverChg;
            StationHardwareChanged = stationChg;
        }
    }
}
