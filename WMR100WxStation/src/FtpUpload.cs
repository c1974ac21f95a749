/*
 * Bundles the data for one FTP upload: a raw reading, WxUgnd data, minimum and maximum log
 * records, rates and graph info.
 */
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Xml.Serialization;

using Microsoft.Win32;

using ZedGraph;

namespace WMR100WxStation {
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
        /// <summary>
        /// Temperature and DewPoint are arrays and stay null in a default FtpRates, while
        /// QnhBarometer and Rain default to zero.
        /// </summary>
        public double[] Temperature;
        public double[] DewPoint;
        public double QnhBarometer;
        public double Rain;
    }



}
