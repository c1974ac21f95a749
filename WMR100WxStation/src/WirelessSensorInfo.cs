/*
 * Identifies a wireless sensor, hashing ID, channel and rolling code into separate bit ranges of
 * one int.
 */
using System;

namespace WMR100WxStation
{
    public struct WirelessSensorInfo
        {
            public UInt16 ID;
            public byte Channel;
            public byte RollingCode;

            public override int GetHashCode()
                {
                    return (ID << 16) | (Channel << 8) | RollingCode;
                }
        }
}
