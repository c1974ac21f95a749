/*
 * Reports station weather to CWOP as one APRS packet over APRS-IS. Setup stores the station and
 * server details. Upload formats the packet on the caller's thread from a WxUgndData, then starts
 * a background thread that connects, reads the server banner, logs in, checks for a '# logresp'
 * reply, writes the packet and closes. The outcome, success or an error message, goes to
 * UploadResponseEvent on that background thread. mClient is shared between the threads so
 * EndUpload can close the socket to break a blocking read before joining.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WMR100WxStation {
    /// <summary>
    /// CWOP upload over APRS-IS: log in to Host:Port, send one weather packet, close. Runs off the
    /// caller's thread; the outcome comes back through UploadResponseEvent.
    /// </summary>
    public class Cwop {
        /// <summary>
        /// Raised on the upload thread, not on the thread that called Upload.
        /// </summary>
        public event WxUgndDelegate UploadResponseEvent;

        private DialupInternetConnection mDialup;
        private string mId;
        private double mLatitude;
        private double mLongitude;
        private string mHost;
        private int mPort;
        private string mSoftware;
        private string mHardware;
        private Thread mThread;
        private TcpClient mClient;

        public Cwop(ref DialupInternetConnection Dialup) {
            mDialup = Dialup;
        }

        public void Setup(string Id, double Latitude, double Longitude, double ElevationFeet, string Host, int Port,
                          ref DialupInternetConnection Dialup, string Software, string Hardware) {
            mId = Id;
            mLatitude = Latitude;
            mLongitude = Longitude;
            mHost = Host;
            mPort = Port;
            mDialup = Dialup;
            mSoftware = Software;
            mHardware = Hardware;
        }

        public void Upload(WxUgndData Data) {
            string packet = BuildPacket(Data);
            // The packet is built before the thread starts, so the values in Data are read at call
            // time.
            mThread = new Thread(delegate() { Send(packet); });
            mThread.IsBackground = true;
            mThread.Start();
        }

        /// <summary>
        /// Stops an upload still running.
        /// </summary>
        public void EndUpload() {
            // Copied to a local because Send sets mClient to null when it finishes; closing the
            // client makes a blocked read or write throw, which Send reports as a failed upload.
            TcpClient c = mClient;
            if (c != null)
                c.Close();
            if (mThread != null)
                mThread.Join();
            mThread = null;
        }

        /// <summary>
        /// APRS position and weather report; fields without valid data are sent as dots.
        /// </summary>
        private string BuildPacket(WxUgndData D) {
            CultureInfo ci = CultureInfo.InvariantCulture;
            StringBuilder p = new StringBuilder();
            p.Append(mId).Append(">APRS,TCPIP*:@").Append(D.Utc.ToString("ddHHmm", ci)).Append('z');
            p.Append(Angle(mLatitude, 2, "N", "S")).Append('/').Append(Angle(mLongitude, 3, "E", "W"));
            p.Append('_').Append(Field(D.WindValid, D.Wind2MinAvgDeg, 3));
            p.Append('/').Append(Field(D.WindValid, D.Wind2MinAvgMph, 3));
            p.Append('g').Append(Field(D.WindValid, D.Wind10MinGustMph, 3));
            p.Append('t').Append(Field(D.TempValid, D.TempF, 3));
            // Rain fields are in hundredths of an inch, e.g. 0.25 gives r025.
            p.Append('r').Append(Field(D.RainValid, D.RainThisHourIn * 100, 3));
            p.Append('p').Append(Field(D.RainValid, D.RainLast24Hours * 100, 3));
            p.Append('P').Append(Field(D.RainValid, D.RainTodayIn * 100, 3));
            if (D.DewPtRhValid)
                p.Append('h').Append(((int)Math.Round(D.RH) % 100).ToString("00", ci));
            if (D.BaroValid)
                p.Append('b').Append(Field(true, D.BaroQnh * 338.639, 5));
            return p.ToString();
        }

        private static string Field(bool Valid, double Value, int Width) {
            if (!Valid || double.IsNaN(Value))
                return new string('.', Width);
            // Negative values keep the total width by dropping one digit, e.g. -5 at width 3 gives
            // -05; values with more digits than Width are not cut.
            int v = (int)Math.Round(Value);
            if (v < 0)
                return "-" + (-v).ToString(new string('0', Width - 1), CultureInfo.InvariantCulture);
            return v.ToString(new string('0', Width), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Degrees and decimal minutes, e.g. 28.5555 with 2 digits gives 2833.33N.
        /// </summary>
        private static string Angle(double Deg, int Digits, string Pos, string Neg) {
            double a = Math.Abs(Deg);
            int d = (int)a;
            double m = Math.Round((a - d) * 60, 2);
            // Rounding to hundredths of a minute can reach 60, which carries into the degrees,
            // e.g. 10.99999 with 2 digits gives 1100.00.
            if (m >= 60) {
                d++;
                m = 0;
            }
            return d.ToString(new string('0', Digits), CultureInfo.InvariantCulture)
                + m.ToString("00.00", CultureInfo.InvariantCulture) + (Deg < 0 ? Neg : Pos);
        }

        private void Send(string Packet) {
            WxUgndEventArgs result;
            try {
                mClient = new TcpClient(mHost, mPort);
                // These timeouts make an unresponsive server end the thread with an exception
                // instead of hanging it.
                mClient.ReceiveTimeout = mClient.SendTimeout = 30000;
                NetworkStream ns = mClient.GetStream();
                StreamReader reader = new StreamReader(ns, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(ns, Encoding.ASCII);
                writer.NewLine = "\r\n";
                // The server's first line is its banner and is discarded.
                reader.ReadLine();
                // The login line uses passcode -1 and sends the software and hardware names as the
                // version.
                writer.WriteLine("user " + mId + " pass -1 vers " + mSoftware + " " + mHardware);
                writer.Flush();
                string logresp = reader.ReadLine();
                if (logresp == null || !logresp.StartsWith("# logresp", StringComparison.OrdinalIgnoreCase))
                    throw new IOException("No login response from " + mHost + ": " + logresp);
                writer.WriteLine(Packet);
                writer.Flush();
                result = new WxUgndEventArgs(true, false, null, logresp);
            } catch (Exception e) {
                result = new WxUgndEventArgs(false, false, "CWOP upload to " + mHost + ":" + mPort + " failed", e.Message);
            } finally {
                // Runs after both success and failure, so the socket is closed and EndUpload sees
                // null once sending is over.
                if (mClient != null)
                    mClient.Close();
                mClient = null;
            }
            // Copied so that a handler removed meanwhile is not called through a field that has
            // just become null.
            WxUgndDelegate handler = UploadResponseEvent;
            if (handler != null)
                handler(this, result);
        }
    }
}
