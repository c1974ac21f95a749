/*
 * Measures how far the local clock is from a network time server, using the Time Protocol on UDP
 * port 37. CheckNetworkTime is the entry point: it reuses a result for six hours, or else calls
 * GetNetworkTime to query the server. GetNetworkTime resolves the server once, sends a datagram,
 * waits for a 4-byte reply and converts it to a date. The resulting error, and whether it is
 * valid, are kept in fields that the properties read. InvalidateTimeError clears them so the next
 * check queries again.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace WMR100WxStation
{
    class NetworkTimeCheck
    {
        /// <summary>
        /// DateTime ticks are 100 ns, so one second is 10,000,000 ticks.
        /// </summary>
        const long oneSecond = (long)10000000;
        const long mOneSecond = (long)10000000;

        private string mTimeServerName = "time-d.nist.gov";
        private EndPoint mServerEndPoint;
        /// <summary>
        /// Time Protocol replies count seconds from this date.
        /// </summary>
        private DateTime mNetEpoch = new DateTime(1900, 1, 1);

        private TimeSpan mTimeError;
        private bool mTimeErrorValid;

        private DateTime mLastGoodCheck = new DateTime(1, 1, 1);
        /// <summary>
        /// One full wrap of the 32-bit seconds counter, which is 2^32 seconds (about 136 years),
        /// expressed in ticks.
        /// </summary>
        private TimeSpan mNetEpochLength = new TimeSpan (4294967296 * mOneSecond);


        private bool FindServer ()
        {
            if (this.mServerEndPoint == null)
            {
                // The host name is resolved only once, and the first address returned is cached
                // for later queries.
                IPHostEntry h = Dns.GetHostEntry(mTimeServerName);
                mServerEndPoint = new IPEndPoint(h.AddressList[0], 37);
            }
            return this.mServerEndPoint != null;
        }

        private bool GetNetworkTime(out DateTime netNow)
        {
            
            netNow = new DateTime(1, 1, 1);
            if (!FindServer())
            {
                return false;
            }

            //Socket to connect with the network time server and a byte used to get data

            Socket s = new Socket(AddressFamily.InterNetwork,
                SocketType.Dgram, ProtocolType.Udp);
            // A datagram is sent only to prompt the server to reply, so its content does not
            // matter.
            byte[] sendBuffer = new byte[1];
            s.SendTo(sendBuffer, this.mServerEndPoint);
            EndPoint ep = mServerEndPoint;
            byte[] mNetValue = new byte[4];
            // Poll takes microseconds, so 10,000,000 / 10 gives a one-second wait before giving
            // up.
            if (!s.Poll((int)(mOneSecond / 10), SelectMode.SelectRead))
            {
                s.Close();
                return false;
            }
            int len = s.ReceiveFrom(mNetValue, ref ep);
            if (len != 4)
            {
                return false;
            }

            // The reply is a big-endian count of seconds.
            Int64 netBaseSec = (mNetValue[0] << 24) + (mNetValue[1] << 16) + (mNetValue[2] << 8) + mNetValue[3];
            netNow = this.mNetEpoch + new TimeSpan(mOneSecond * netBaseSec);
            TimeSpan d = DateTime.Now - netNow;
            // When the decoded time is more than half a wrap behind now, the counter has rolled
            // over, so whole wraps are added back.
            while (d.TotalDays > 0.5 * this.mNetEpochLength.TotalDays)
            {
                netNow += this.mNetEpochLength;
                d = DateTime.Now - netNow;
            }
            return true;

        }

        
        public bool CheckNetworkTime()
        {
            if (this.mTimeErrorValid)
            {
                DateTime n = DateTime.Now;
                TimeSpan d = n - this.mLastGoodCheck;
                // A good result younger than six hours is reused without querying the server.
                if (d.TotalHours < 6.0)
                {
                    return true;
                }
                mTimeErrorValid = false;

            }
            DateTime netNow;
            bool ok = GetNetworkTime(out netNow);
            if (!ok)
            {
                return false;
            }
            // A positive error means the local UTC clock is ahead of the server.
            this.mTimeError = DateTime.UtcNow - netNow;
            this.mLastGoodCheck = DateTime.Now;
            this.mTimeErrorValid = true;
            return this.mTimeErrorValid;
        }

        public bool TimeErrorValid
        {
            get
            {
                return this.mTimeErrorValid;
            }
        }

        public TimeSpan TimeError
        {
            get
            {
                if (!mTimeErrorValid)
                {
                    // When no valid measurement exists, an obviously large 999-hour error is
                    // returned.
                    return new TimeSpan(999, 0, 0);
                }
                return this.mTimeError;
            }
        }
        /// <summary>
        /// Invalidate this.mTimeError, forcing a new query of the net time check.
        /// This is used to force a net time check when created, for example.
        /// </summary>
        public void InvalidateTimeError ()
        {
            this.mLastGoodCheck = new DateTime(1, 1, 1);
            this.mTimeErrorValid = false;
        }
    }
}
