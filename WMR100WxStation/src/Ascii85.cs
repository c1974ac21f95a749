using System;
using System.Text;

namespace WMR100WxStation {
    /// <summary>
    /// Ascii85 codec for the stored form of passwords: text to UTF-8 bytes to Ascii85, optionally
    /// framed by the &lt;~ and ~&gt; marks.
    /// </summary>
    public class Ascii85 {
        private const string mPrefix = "<~";
        private const string mSuffix = "~>";
        private bool mEnforceMarks = true;

        /// <summary>
        /// True: encoded text is framed by the marks and text without them is not decoded.
        /// </summary>
        public bool EnforceMarks {
            get { return mEnforceMarks; }
            set { mEnforceMarks = value; }
        }

        public string ObfuscateText(string S) {
            if (S == null)
                return null;
            byte[] b = Encoding.UTF8.GetBytes(S);
            StringBuilder sb = new StringBuilder(mEnforceMarks ? mPrefix : "");
            for (int i = 0; i < b.Length; i += 4) {
                // A short final group is padded with zero bytes and only n+1 digits are kept, e.g.
                // one byte gives two characters.
                int n = Math.Min(4, b.Length - i);
                uint v = 0;
                for (int j = 0; j < 4; j++)
                    v = (v << 8) | (j < n ? b[i + j] : 0u);
                if (v == 0 && n == 4) {
                    sb.Append('z');
                    continue;
                }
                char[] c = new char[5];
                for (int j = 4; j >= 0; j--) {
                    c[j] = (char)('!' + v % 85);
                    v /= 85;
                }
                sb.Append(c, 0, n + 1);
            }
            if (mEnforceMarks)
                sb.Append(mSuffix);
            return sb.ToString();
        }

        /// <summary>
        /// Decodes text made by ObfuscateText; null when S is not valid Ascii85 of UTF-8 text.
        /// </summary>
        public string ClarifyText(string S) {
            if (S == null)
                return null;
            if (mEnforceMarks) {
                // The length test rejects "<~>", which passes both mark tests because the two
                // marks share its tilde.
                if (!S.StartsWith(mPrefix, StringComparison.Ordinal) || !S.EndsWith(mSuffix, StringComparison.Ordinal) || S.Length < 4)
                    return null;
                S = S.Substring(2, S.Length - 4);
            }
            // Each 'z' gives four bytes and every five other characters give four, so this size is
            // enough; elements start at zero, so a 'z' only needs to advance len.
            byte[] b = new byte[S.Length * 4];
            int len = 0, count = 0;
            ulong v = 0;
            foreach (char c in S) {
                // Inside a group, 'z' falls through to the range test and fails, because it lies
                // above 'u'.
                if (c == 'z' && count == 0) {
                    len += 4;
                    continue;
                }
                if (c < '!' || c > 'u')
                    return null;
                v = v * 85 + (ulong)(c - '!');
                if (++count == 5) {
                    if (v > uint.MaxValue)
                        return null;
                    for (int j = 3; j >= 0; j--)
                        b[len++] = (byte)(v >> (8 * j));
                    v = 0;
                    count = 0;
                }
            }
            // A single leftover digit encodes no byte; otherwise the group is padded with 'u'
            // digits (84) and count-1 bytes are kept, e.g. two digits give one byte.
            if (count == 1)
                return null;
            if (count > 0) {
                for (int j = count; j < 5; j++)
                    v = v * 85 + 84;
                if (v > uint.MaxValue)
                    return null;
                for (int j = 3; j > 4 - count; j--)
                    b[len++] = (byte)(v >> (8 * j));
            }
            try {
                // This decoder throws on invalid UTF-8, which is caught as ArgumentException, so
                // such bytes give null.
                return new UTF8Encoding(false, true).GetString(b, 0, len);
            } catch (ArgumentException) {
                return null;
            }
        }
    }
}
