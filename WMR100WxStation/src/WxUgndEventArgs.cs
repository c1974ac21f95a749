using System;

namespace WMR100WxStation {
    #region UGND Event Args
    /// <summary>
    /// Immutable payload: all four values are fixed at construction and exposed read-only, so a
    /// handler cannot alter what later handlers see.
    /// </summary>
    public class WxUgndEventArgs : EventArgs {
        private bool mOkay;
        private bool mFatal;
        private string mErrorDesc;
        private string mErrorDetails;
        /// <summary>
        /// No data arguments
        /// </summary>
        public WxUgndEventArgs(bool Okay, bool Fatal, String Desc, String Details) {
            // Okay and Fatal are stored independently; nothing here stops both being true or both
            // false, so handlers must check each.
            mOkay = Okay;
            mFatal = Fatal;
            mErrorDesc = Desc;
            mErrorDetails = Details;
        }
        /// <summary>
        /// True if the condition is okay
        /// </summary>
        public bool Okay {
            get { return mOkay;}
        }
        /// <summary>
        /// True if the condition is fatal
        /// </summary>
        public bool Fatal {
            get { return mFatal; }
        }
        public string ErrorDescription {
            get { return mErrorDesc; }
        }
        public string ErrorDetails {
            get { return mErrorDetails; }
        }
    }
    #endregion UGND Event Args
}
