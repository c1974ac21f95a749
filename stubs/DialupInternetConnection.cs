// Stand-in for the Windows dial-up (RAS) connection wrapper, which has no counterpart here:
// there is no dial-up, the link counts as up. Holds only what the program's callers use.
using System;

namespace WMR100WxStation {
    public class DialupInternetConnection {
        private string mConnectionName;

        public DialupInternetConnection(string ConnectionName) {
            mConnectionName = ConnectionName;
            Timeout = new TimeSpan(0, 0, 10);
        }

        public string ConnectionName {
            get { return mConnectionName; }
        }

        /// <summary>
        /// How long a connect may take; kept, never used, as nothing is dialled.
        /// </summary>
        public TimeSpan Timeout { get; set; }
    }
}
