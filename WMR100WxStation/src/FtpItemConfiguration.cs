using System;

namespace WMR100WxStation {
    /// <summary>
    /// Associated path, ftp site, and target path on the ftp site to be 
    /// uploaded.
    /// </summary>
    public struct FtpItemConfiguration {
        public string TemplatePath;
        public string ResultPath;
        public string FtpSiteUrl;
        public string TargetPath;

        /// <summary>
        /// Create a string corresponding to the structure.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            try {
                // Null paths are written as empty fields, so a null and an empty path both parse
                // back as empty strings.
                string Result = string.Format("{0}\t{1}\t{2}\t{3}",
                    (TemplatePath == null) ? "" : TemplatePath,
                    (ResultPath == null) ? "" : ResultPath,
                    (FtpSiteUrl == null) ? "" : FtpSiteUrl,
                    (TargetPath == null) ? "" : TargetPath);
                return Result;
            } catch {
                return "";
            }
        }

        /// <summary>
        /// Try to parse a string created by ToString() into a FtpItemConfiguration.
        /// </summary>
        /// <returns></returns>
        public static bool TryParse(string S, out FtpItemConfiguration Item) {
            Item = new FtpItemConfiguration();
            if (S == null)
                return false;
            string[] Split = S.Split(new char[] { '\t' });
            // Exactly four fields are required, so a tab inside any path makes the whole line fail
            // to parse.
            if (Split.Length != 4)
                return false;
            Item.TemplatePath = Split[0];
            Item.ResultPath = Split[1];
            Item.FtpSiteUrl = Split[2];
            Item.TargetPath = Split[3];
            // Fields are copied unchanged, with no trimming or validation.
            return true;
        }
    }
}
