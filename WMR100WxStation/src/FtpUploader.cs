/*
 * Builds the station's pages and uploads them, plus extra files named by the FTP item list, on a
 * background thread. Upload hands the data to Run, which calls FTPBuilder.FTPBuild, then passes
 * each item to Send; Send looks the site up in the FtpConfiguration and uses SFTP or FTP. Every
 * step appends to one log, and the combined result and log go out through UploadResponseEvent.
 * Setup must run before Upload, since Run reads mConfig and mInfo.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;
using System.Threading;
using DalleRo;
using Renci.SshNet;

namespace WMR100WxStation {
    /// <summary>
    /// Builds the pages with FTPBuilder and sends each configured item to its FTP (or SFTP) site,
    /// off the caller's thread; the outcome comes back through UploadResponseEvent.
    /// </summary>
    public class FtpUploader {
        /// <summary>
        /// Raised on the upload thread rather than the caller's, so a handler that touches UI
        /// controls must marshal back itself.
        /// </summary>
        public event WxUgndDelegate UploadResponseEvent;

        private FTPBuilder mBuilder;
        private DialupInternetConnection mDialup;
        private StaticHtmlInfo mInfo;
        private FtpConfiguration mConfig;
        private Thread mThread;

        public FtpUploader(ref Almanac TheAlmanac, ref DialupInternetConnection Dialup) {
            mBuilder = new FTPBuilder(ref TheAlmanac);
            mDialup = Dialup;
        }

        public void Setup(StaticHtmlInfo Info, FtpConfiguration Config, ref DialupInternetConnection Dialup) {
            mInfo = Info;
            mConfig = Config;
            mDialup = Dialup;
            mBuilder.Setup(Info);
        }

        public void Upload(FTPUploadData Data) {
            // Each call starts its own thread and returns at once; IsBackground lets the process
            // exit without waiting for an upload in progress.
            mThread = new Thread(delegate() { Run(Data); });
            mThread.IsBackground = true;
            mThread.Start();
        }

        private void Run(FTPUploadData Data) {
            FtpItemConfiguration[] items = mConfig.Items;
            string msg;
            // The build result and message seed the overall result and the log; the uploads below
            // still run when the build reports failure.
            bool ok = mBuilder.FTPBuild(Data, items, out msg);
            StringBuilder log = new StringBuilder(msg);
            string outDir = mInfo.DefaultOutputPath;
            if (items != null) {
                foreach (FtpItemConfiguration item in items) {
                    string tpl = item.TemplatePath ?? "";
                    // Special items: @wuwebcam@ file, flag, camera id; @awekas@ and @graphs@ flag, site, folder.
                    if (Special(tpl, "@wuwebcam@")) {
                        // Here FtpSiteUrl is the "1" flag and ResultPath the local image. It is
                        // always sent as image.jpg through the site entry named
                        // webcam.wunderground.com, which LookupFtpSite must find.
                        if (item.FtpSiteUrl == "1")
                            ok &= Send("webcam.wunderground.com", item.ResultPath, "image.jpg", log);
                    } else if (Special(tpl, "@awekas@")) {
                        if (item.ResultPath == "1")
                            ok &= Send(item.FtpSiteUrl, Path.Combine(outDir, "awekas_wl.htm"), InDir(item.TargetPath, "awekas_wl.htm"), log);
                    } else if (Special(tpl, "@graphs@")) {
                        // Graph files come from the output folder under the names in
                        // Data.GraphInfo.Filenames; a null list sends nothing.
                        if (item.ResultPath == "1" && Data.GraphInfo.Filenames != null)
                            foreach (string f in Data.GraphInfo.Filenames)
                                ok &= Send(item.FtpSiteUrl, Path.Combine(outDir, f), InDir(item.TargetPath, f), log);
                    } else if (!string.IsNullOrEmpty(item.FtpSiteUrl)) {
                        // &= rather than && keeps every later item attempted after a failure,
                        // while any single failure leaves ok false.
                        ok &= Send(item.FtpSiteUrl, item.ResultPath, item.TargetPath, log);
                    }
                }
            }
            // Copying the delegate first means that a handler removed between the null test and
            // the call cannot cause a null reference.
            WxUgndDelegate handler = UploadResponseEvent;
            if (handler != null)
                handler(this, new WxUgndEventArgs(ok, false, ok ? null : "FTP upload failed", log.ToString()));
        }

        private static bool Special(string Template, string Name) {
            return string.Compare(Template, Name, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        private static string InDir(string Dir, string File) {
            // Joins with exactly one slash: ("wx/", "a.htm") gives "wx/a.htm", and an empty or
            // null Dir gives "a.htm".
            return string.IsNullOrEmpty(Dir) ? File : Dir.TrimEnd('/') + "/" + File;
        }

        /// <summary>
        /// Sends one local file to Target (a path on the site named SiteUrl) and logs the outcome.
        /// </summary>
        private bool Send(string SiteUrl, string Local, string Target, StringBuilder Log) {
            Log.Append("Sending " + Local + " to " + SiteUrl + "/" + Target + " ... ");
            try {
                FtpSiteInfo site;
                if (!mConfig.LookupFtpSite(SiteUrl, out site))
                    throw new ArgumentException("FTP site " + SiteUrl + " is not configured");
                string url = site.Url;
                bool sftp = url.StartsWith("sftp://", StringComparison.OrdinalIgnoreCase) ||
                    (site.UseSftp && !url.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase));
                int p = url.IndexOf("://", StringComparison.Ordinal);
                Uri uri = new Uri((sftp ? "sftp://" : "ftp://") + (p < 0 ? url : url.Substring(p + 3)).TrimEnd('/') + "/" + Target.TrimStart('/'));
                if (sftp) {
                    // Uri knows no default port for the sftp scheme and reports -1, so 22 is used
                    // unless the site URL names one.
                    using (SftpClient client = new SftpClient(uri.Host, uri.Port < 0 ? 22 : uri.Port, site.UserId, site.Password))
                    using (FileStream fs = File.OpenRead(Local)) {
                        client.Connect();
                        // Dropping the leading slash and undoing escapes makes the path relative
                        // to the login directory; true overwrites an existing file.
                        client.UploadFile(fs, Uri.UnescapeDataString(uri.AbsolutePath.Substring(1)), true);
                    }
                    Log.Append("done\r\n");
                } else {
                    FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);
                    request.Method = WebRequestMethods.Ftp.UploadFile;
                    request.Credentials = new NetworkCredential(site.UserId, site.Password);
                    request.UsePassive = site.UsePassiveFtp;
                    request.EnableSsl = site.SslEnable;
                    ServicePointManager.ServerCertificateValidationCallback = site.AcceptAllSslCerts ?
                        new RemoteCertificateValidationCallback(delegate { return true; }) : null;
                    byte[] bytes = File.ReadAllBytes(Local);
                    using (Stream s = request.GetRequestStream())
                        s.Write(bytes, 0, bytes.Length);
                    using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                        Log.Append(response.StatusDescription.Trim() + "\r\n");
                }
                return true;
            } catch (Exception e) {
                // Any failure, including an unconfigured site name, is logged with its message and
                // counted without stopping the other items.
                Log.Append("failed: " + e.Message + "\r\n");
                return false;
            }
        }
    }
}
