using System;

namespace WMR100WxStation {
    /// <summary>
    /// An Ftp site on the internet, with credentials.
    /// </summary>
    public struct FtpSiteInfo {
        /// <summary>
        /// Ftp site url. May be ftp:// or sftp://, which takes precedence 
        /// over UseSftp.
        /// </summary>
        public string Url;
        /// <summary>
        /// Login name.
        /// </summary>
        public string UserId;
        /// <summary>
        /// Password.
        /// </summary>
        public string Password;
        /// <summary>
        /// Use passive FTP? False indicates active.
        /// </summary>
        public bool UsePassiveFtp;
        /// <summary>
        /// Use SSL on the data connection?
        /// </summary>
        public bool SslEnable;
        /// <summary>
        /// Accept all server certificates (ignores server certification errors).
        /// </summary>
        public bool AcceptAllSslCerts;
        /// <summary>
        /// Use SFTP. Ignored if Url starts with sftp://.
        /// </summary>
        public bool UseSftp;

        /// <summary>
        /// Create a string corresponding to the structure. Password is 
        /// obfuscated.
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            try {
                Ascii85 Ascii85 = new Ascii85();
                Ascii85.EnforceMarks = false;
                string ObfuscatedPassword = Ascii85.ObfuscateText(Password);
                // Field order is fixed: Url, UserId, password, then the four flags as True/False.
                // TryParse reads fields by these positions.
                string Result = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                    (Url == null)? "": Url,
                    (UserId == null)? "": UserId,
                    (Password == null)? "": ObfuscatedPassword,
                    UsePassiveFtp,
                    SslEnable,
                    AcceptAllSslCerts,
                    UseSftp);
                return Result;
            } catch {
                // Any failure while encoding yields an empty string, which TryParse rejects
                // because it has too few fields.
                return "";
            }
        }

        /// <summary>
        /// Try to parse a string created by ToString() into a FtpSiteInfo.
        /// </summary>
        /// <returns></returns>
        public static bool TryParse( string S, out FtpSiteInfo Site ) {
            // Site is set to an empty struct before any check, so every false return leaves it
            // with null strings and false flags.
            Site = new FtpSiteInfo();
            if( S == null )
                return false;
            FtpSiteInfo Parsed = new FtpSiteInfo();
            // A Url, user name or password containing a tab adds fields, so the count check below
            // rejects the line.
            string[] Split = S.Split(new char[] { '\t' });
            // Six fields is also accepted, so lines written without the UseSftp column still
            // parse, with UseSftp left false.
            if( Split.Length < 6 || Split.Length > 7)
                return false;
            Parsed.Url = Split[0];
            Parsed.UserId = Split[1];
            Parsed.Password = Split[2];
            if (!Boolean.TryParse(Split[3], out Parsed.UsePassiveFtp)) 
                return false;
            if (!Boolean.TryParse(Split[4], out Parsed.SslEnable)) 
                return false;
            if (!Boolean.TryParse(Split[5], out Parsed.AcceptAllSslCerts)) 
                return false;
            if( Split.Length > 6 ) {
                if (!Boolean.TryParse(Split[6], out Parsed.UseSftp)) 
                    return false;
            } else {
                Parsed.UseSftp = false;
            }
            Ascii85 Ascii85 = new Ascii85();
            Ascii85.EnforceMarks = false;
            // The password field is decoded with the same EnforceMarks setting ToString uses; if
            // ClarifyText returns null, the raw field text is kept as the password.
            string Temp = Ascii85.ClarifyText(Parsed.Password);
            Parsed.Password = Temp??Parsed.Password;
            Site = Parsed;
            return true;
        }
    }
}
