/*
 * Holds two string tables, RfCodeTable and SensorChannelTable, both null until assigned.
 */
using System.Collections.Specialized;

namespace WMR100WxStation {
    public struct XmlArduinoSensorTables {
        public StringCollection RfCodeTable;
        public StringCollection SensorChannelTable;
    }
}
