using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace WMR100WxStation {
    /// <summary>
    /// Weather Underground (or PWSweather) upload: one HTTP GET of the url with the sample in its
    /// query, run off the caller's thread; the answer comes back through UploadResponseEvent.
    /// </summary>
    public class WxUgnd {
        public event WxUgndDelegate UploadResponseEvent;

        private DialupInternetConnection mDialup;
        private string mUrl;
        private bool mRapidFire;
        private string mId;
        private string mPassword;
        private string mSoftware;
        private bool mIsPws;
        private Thread mThread;
        private WebRequest mRequest;

        public WxUgnd(ref DialupInternetConnection Dialup) {
            mDialup = Dialup;
        }

        public void Setup(string Url, bool RapidFire, ref DialupInternetConnection Dialup, string Id,
                          string Password, string SoftwareVersion, bool IsPws) {
            mUrl = Url;
            mRapidFire = RapidFire;
            mDialup = Dialup;
            mId = Id;
            // The password may be the stored (Ascii85) form or typed text.
            Ascii85 codec = new Ascii85();
            codec.EnforceMarks = false;
            // When ClarifyText gives null, the password is used exactly as given.
            mPassword = codec.ClarifyText(Password) ?? Password;
            mSoftware = "wsdl" + SoftwareVersion;
            mIsPws = IsPws;
        }

        public void Upload(WxUgndData Data) {
            // The query is joined with "&" when the configured url already has a query, so a url
            // ending in "?a=1" becomes "?a=1&ID=...", and otherwise with "?".
            string url = mUrl + (mUrl.Contains("?") ? "&" : "?") + BuildQuery(Data);
            mThread = new Thread(delegate() { Send(url); });
            // A background thread does not keep the process alive at exit while a request is still
            // waiting.
            mThread.IsBackground = true;
            mThread.Start();
        }

        /// <summary>
        /// Stops an upload still running.
        /// </summary>
        public void EndUpload() {
            // Send clears mRequest in its finally block, so the field is copied first and can't go
            // null between the check and Abort.
            WebRequest r = mRequest;
            if (r != null)
                r.Abort();
            // Join also waits for Send to raise UploadResponseEvent, which follows an abort with a
            // failure result.
            if (mThread != null)
                mThread.Join();
            mThread = null;
        }

        private string BuildQuery(WxUgndData D) {
            // Invariant culture keeps a dot as the decimal mark, so 29.92 is never sent as
            // "29,92".
            CultureInfo ci = CultureInfo.InvariantCulture;
            StringBuilder q = new StringBuilder();
            q.Append("ID=").Append(Uri.EscapeDataString(mId ?? ""));
            q.Append("&PASSWORD=").Append(Uri.EscapeDataString(mPassword ?? ""));
            q.Append("&dateutc=").Append(Uri.EscapeDataString(D.Utc.ToString("yyyy-MM-dd HH:mm:ss", ci)));
            // A reading is sent only when its valid flag is set, so a missing sensor is left out
            // rather than sent as zero.
            if (D.TempValid)
                q.AppendFormat(ci, "&tempf={0:0.0}", D.TempF);
            if (D.DewPtRhValid)
                q.AppendFormat(ci, "&dewptf={0:0.0}&humidity={1:0}", D.DewPtF, D.RH);
            if (D.BaroValid)
                q.AppendFormat(ci, "&baromin={0:0.00}", D.BaroIn);
            if (D.WindValid) {
                q.AppendFormat(ci, "&windspeedmph={0:0.0}&winddir={1}", D.WindMph, D.WindDeg);
                q.AppendFormat(ci, "&windgustmph={0:0.0}&windgustdir={1}", D.Wind10MinGustMph, D.Wind10MinGustDeg);
                q.AppendFormat(ci, "&windspdmph_avg2m={0:0.0}&winddir_avg2m={1:0}", D.Wind2MinAvgMph, D.Wind2MinAvgDeg);
            }
            if (D.RainValid) {
                q.AppendFormat(ci, "&rainin={0:0.00}&dailyrainin={1:0.00}", D.RainThisHourIn, D.RainTodayIn);
                if (mIsPws)
                    q.AppendFormat(ci, "&yearrainin={0:0.00}", D.AnnualRainIn);
            }
            if (D.UvValid)
                q.AppendFormat(ci, "&UV={0:0.0}", D.UvIndex);
            q.Append("&softwaretype=").Append(Uri.EscapeDataString(mSoftware));
            q.Append("&action=updateraw");
            if (mRapidFire)
                q.Append("&realtime=1&rtfreq=2.5");
            return q.ToString();
        }

        private void Send(string Url) {
            WxUgndEventArgs result;
            try {
                mRequest = WebRequest.Create(Url);
                string answer;
                using (WebResponse response = mRequest.GetResponse())
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    answer = sr.ReadToEnd().Trim();
                // The trimmed answer must start with "success" in any case; any other body, even
                // an empty one, is reported as a refusal.
                bool ok = answer.StartsWith("success", StringComparison.OrdinalIgnoreCase);
                result = new WxUgndEventArgs(ok, false, ok ? null : "Server refused the upload", answer);
            } catch (Exception e) {
                // Failures are turned into a result and never rethrown, because an exception on
                // this thread would end the process.
                result = new WxUgndEventArgs(false, false, "Upload to " + mUrl + " failed", e.Message);
            } finally {
                mRequest = null;
            }
            // The handler runs on the upload thread, not the caller's.
            WxUgndDelegate handler = UploadResponseEvent;
            if (handler != null)
                handler(this, result);
        }
    }
}
