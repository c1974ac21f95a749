using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Xml.Serialization;

using Microsoft.Win32;

using ZedGraph;

namespace WMR100WxStation {
    /// <summary>
    /// Enum order defines stored values; append new units at the end.
    /// </summary>
    public enum LengthUnit { m, km, cm, mm, ins, ft, mi, nm }

 

    /// <summary>
    /// Minimums and Maximums arrays are left unallocated by default.
    /// </summary>
    public struct FTPUploadData {
        public WMR100DataRecord Raw;
        public WxUgndData WxUgnd;
        public WxLogRecord[] Minimums, Maximums;
        public FtpRates Rates;
        public FtpGraphData GraphInfo;
    }

    public struct FtpRates {
        public double[] Temperature;
        public double[] DewPoint;
        public double QnhBarometer;
        public double Rain;
    }

    public enum PressureRateUnit { mb_per_hr, inHg_per_hr, psi_per_hr, hPa_per_hr };
    public enum TemperatureRateUnit { degC_per_hr, degC_per_min, degF_per_hr, degF_per_min };

    public enum TemperatureUnit { degC, degF };
    public enum PressureUnit { mb, inHg, psi, hPa };


}
