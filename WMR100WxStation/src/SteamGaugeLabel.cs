using System;
using System.Windows.Forms;

namespace WMR100WxStation {
    public class AdvancedAlmanacLabel : SteamGaugeText {
        private bool mAccurate;
        private System.Resources.ResourceManager mStrings;
        private string[] mRowHdrs1;
        private string[] mRowHdrs2;
        private int[] mWidths1;
        private int[] mWidths2;

        /// <summary>
        /// Builds a 17-row, 6-column grid: row 0 and rows 1–4 hold the perihelion, aphelion,
        /// perigee and apogee events, row 5 is a divider, row 6 holds the position headers, and
        /// rows 7–16 hold one body each. Row names that are empty or have no localized string keep
        /// their key text.
        /// </summary>
        public AdvancedAlmanacLabel() : base() {
            mStrings = new System.Resources.ResourceManager("WMR100WxStation.SteamGaugeStrings", this.GetType().Assembly);
            mRowNames = new string[] { "", "EarthPerihelion", "EarthApehelion", "LunarPerigee", "LunarApogee", "------", "Reductions", "Sun", "Mercury", "Venus", "Moon", "Mars", "Jupiter", "Saturn", "Uranus", "Neptune", "Pluto" };
            for (int i = 0; i < mRowNames.Length; i++)
                if (mRowNames[i].Length > 0) {
                    string str = mStrings.GetString(mRowNames[i]);
                    if (str != null)
                        mRowNames[i] = str;
                }
            mTitle = mStrings.GetString("ExtendedAlmanacTitle");
            // Every cell starts as an empty string, so rows and columns that UpdateData never
            // writes, such as the divider row 5, show blank.
            mRowData = new string[mRowNames.Length, 6];
            for (int i = 0; i < mRowData.GetLength(0); i++)
                for (int j = 0; j < mRowData.GetLength(1); )
                    mRowData[i, j++] = "";
            this.BackColor = mTitleBackColor;
            this.BorderStyle = BorderStyle.FixedSingle;
            BuildContextMenu();
            this.Paint += new PaintEventHandler(DrawLabels);
            // Widths are the column widths that GetRowHeader aligns against. Columns 3–5 of the
            // event table have width 0 and empty headers, so their headers stay empty.
            mWidths1 = new int[] { 7, 7, 10, 0, 0, 0 };
            mWidths2 = new int[] { 9, 12, 10, 10, 11, 11 };
            mRowHdrs1 = new string[] { "   Date", "   Time", "  Distance", "", "", "" };
            mRowHdrs2 = new string[] { "       RA", " Declination", "  Distance", "   Azimuth", "  Elevation", "  Refracted" };
            for (int i = 0; i < mRowHdrs1.Length; i++)
                mRowHdrs1[i] = GetRowHeader(mRowHdrs1[i], mWidths1[i]);
            for (int i = 0; i < mRowHdrs2.Length; i++)
                mRowHdrs2[i] = GetRowHeader(mRowHdrs2[i], mWidths2[i]);
        }

        /// <summary>
        /// Localizes a header and pads it on the left. When the trimmed name is empty or has no
        /// resource string, the untranslated input is returned with its own spacing. The shortfall
        /// n is grown by half: for width 10 and an 8-character translation, n = 2 becomes 3 leading
        /// spaces. A translation at least as wide as the column gets no padding.
        /// </summary>
        private string GetRowHeader(string name, int width) {
            if (name == null)
                return null;
            string str = name.Trim();
            if (str.Length < 1)
                return name;
            str = mStrings.GetString(str);
            if (str == null || str.Length == 0)
                return name;
            int n = width - str.Length;
            if (n < 1)
                return str;
            n += n >> 1;
            return String.Format("{0}{1}", new String(' ', n), str);
        }

        /// <summary>
        /// Read by UpdateData to choose between the long and short time patterns, so a change shows
        /// only after the next UpdateData call.
        /// </summary>
        public bool HighAccuracyEphemeris {
          get { return mAccurate; }
          set { mAccurate = value; }
        }

        /// <summary>
        /// Splits a fractional value into whole units, minutes and seconds, truncating each step.
        /// For example, 5.5 gives "  5h30m00s", because a single-digit hour gets two leading
        /// spaces.
        /// </summary>
        private string FormatRa(double ra) {
            int degs = (int)Math.Floor(ra);
            ra = (ra - degs) * 60;
            int mins = (int)Math.Floor(ra), secs = (int)Math.Floor((ra - mins) * 60);
            string deg_str = degs.ToString();
            if (deg_str.Length < 2)
                deg_str = "  " + deg_str;
            return String.Format("{0}h{1,2:00}m{2,2:00}s", deg_str, mins, secs);
        }

        /// <summary>
        /// Formats the magnitude and then prefixes the sign. Each digit position short of
        /// MaxDegDigits + 1 adds two spaces, and a negative value adds one more. So 7.25 with 2
        /// digits gives "    7° 15' 00''", while -12.5 gives " -12° 30' 00''".
        /// </summary>
        private string FormatAngle(double Phi, int MaxDegDigits) {
            double t = Math.Abs(Phi);
            int Deg = (int)Math.Floor(t);
            t = (t - Deg) * 60;
            int Min = (int)Math.Floor(t),
                Sec = (int)Math.Floor((t - Min) * 60);
            string Degs = Deg.ToString();
            int rig = 0;
            if (Phi < 0) {
                Degs = "-" + Degs;
                rig++;
            }
            if (Degs.Length < (MaxDegDigits + 1))
                rig += 2 * (MaxDegDigits + 1 - Degs.Length);
            Degs = new string(' ', rig) + Degs;
            return String.Format("{0}° {1,2:00}' {2,2:00}''", Degs, Min, Sec);
        }

        /// <summary>
        /// Fills the grid and repaints. When values is non-null it must hold at least ten entries,
        /// in the same order as rows 7–16, because values[i] is written to row i + 7.
        /// </summary>
        public void UpdateData(DalleRo.AlmanacData data, DalleRo.CelestialBodyInfo[] values) {
            data = data.ToLocalTime();
            int n = mRowData.GetLength(1);
            System.Globalization.DateTimeFormatInfo df = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            string shortDate = df.ShortDatePattern;
            string tm = mAccurate ? df.LongTimePattern : df.ShortTimePattern;
            string dist = "{0,9:F6}";
            string asec_dist = "{0,9:F2}";
            for (int j = 0; j < n; j++)
                mRowData[0, j] = mRowHdrs1[j];
            // When values is null, only columns 0–2 of rows 1–4 get placeholders. The event data
            // is then not shown, even though data was supplied.
            if (values == null)
                for (int i = 1; i < 5; i++)
                    for (int j = 0; j < 3; )
                        mRowData[i, j++] = "---";
            else {
                mRowData[1, 0] = data.NextPerihelion.ToString(shortDate);
                mRowData[1, 1] = data.NextPerihelion.ToString(tm);
                mRowData[1, 2] = String.Format(dist, data.PerihelionDistance);
                mRowData[2, 0] = data.NextApihelion.ToString(shortDate);
                mRowData[2, 1] = data.NextApihelion.ToString(tm);
                mRowData[2, 2] = String.Format(dist, data.ApehelionDistance);
                mRowData[3, 0] = data.NextPerigee.ToString(shortDate);
                mRowData[3, 1] = data.NextPerigee.ToString(tm);
                mRowData[3, 2] = String.Format(asec_dist, data.PerigeeDistance);
                mRowData[4, 0] = data.NextApogee.ToString(shortDate);
                mRowData[4, 1] = data.NextApogee.ToString(tm);
                mRowData[4, 2] = String.Format(asec_dist, data.ApogeeDistance);
            }
            for (int j = 0; j < n; j++)
                mRowData[6, j] = mRowHdrs2[j];
            for (int i = 0; i < 10; i++) {
                int n2 = i + 7;
                // An entry whose UTC has zero ticks counts as having no position and is shown as
                // dashes in all six columns.
                if (values != null && values[i].UTC.Ticks > 0) {
                    mRowData[n2, 0] = FormatRa(values[i].ApparentRa);
                    mRowData[n2, 1] = FormatAngle(values[i].ApparentDec, 2);
                    // The Moon's distance uses two decimals, and every other body uses six.
                    mRowData[n2, 2] = String.Format(values[i].Body == DalleRo.CelestialBody.Moon ? asec_dist : dist, values[i].ApparentDistance);
                    // Azimuth gets three degree digits of padding, because its range can reach
                    // three digits.
                    mRowData[n2, 3] = FormatAngle(values[i].Azimuth, 3);
                    mRowData[n2, 4] = FormatAngle(values[i].Elevation, 2);
                    mRowData[n2, 5] = FormatAngle(values[i].RefractedElevation, 2);
                }
                else
                    for (int j = 0; j < 6; )
                        mRowData[n2, j++] = "---";
            }
            this.Refresh();
        }

    }


    public class AlmanacLabel : SteamGaugeText {
        private bool mAccurate;
        private System.Resources.ResourceManager mStrings;
        private string mHours;
        private string mMinutes;
        private string mDays;
        private string mHr;
        private string mMin;

        /// <summary>
        /// Builds a single-column grid of 20 rows. The empty names at rows 4 and 14 are separators
        /// that UpdateData never writes, so they stay blank.
        /// </summary>
        public AlmanacLabel() : base() {
            mStrings = new System.Resources.ResourceManager("WMR100WxStation.SteamGaugeStrings", this.GetType().Assembly);
            mRowNames = new string[] { "Sunrise", "SunTransit", "Sunset", "DaylightHours", "", "MoonPhase", "MoonAge", "Moonrise", "MoonTransit", "Moonset", "NewMoon", "FirstQuarter", "FullMoon", "LastQuarter", "", "Seasons", "AtumnalEquinox", "WinterSolstice", "VernalEquinox", "SummerSolstice" };
            for (int i = 0; i < mRowNames.Length; i++)
                if (mRowNames[i].Length > 0) {
                    string str = mStrings.GetString(mRowNames[i]);
                    if (str != null)
                        mRowNames[i] = str;
                }
            mTitle = mStrings.GetString("AlmanacTitle");
            mDays = mStrings.GetString("days");  mHours = mStrings.GetString("hours");
            mMinutes = mStrings.GetString("minutes");
            mHr = mStrings.GetString("hr");  mMin = mStrings.GetString("min");
             mRowData = new string[mRowNames.Length, 1];
            // With one column, Length equals the row count, so each row is cleared once.
            for (int i = 0; i < mRowData.Length; )
                mRowData[i++, 0] = "";
            this.BackColor = mTitleBackColor;
            this.BorderStyle = BorderStyle.FixedSingle;
            BuildContextMenu();
            this.Paint += new PaintEventHandler(DrawLabels);
        }

        public bool HighAccuracyEphemeris {
          get { return mAccurate; }
          set { mAccurate = value; }
        }

        public void UpdateData(DalleRo.AlmanacData data) {
            System.DateTime now_utc = DateTime.Now;
            // The season is picked by the first of these month starts that is still ahead of the
            // current time. On 10 May index 1 gives "Spring", and in January index 0 gives
            // "Winter". After 1 December no date is later, so i ends at 4, which is why
            // season_names has a fifth "Winter" entry.
            System.DateTime[] dates = new System.DateTime[] { new DateTime(now_utc.Year, 3, 1), new DateTime(now_utc.Year, 6, 1), new DateTime(now_utc.Year, 9, 1), new DateTime(now_utc.Year, 12, 1) };
            string[] season_names = new String[] { "Winter", "Spring", "Summer", "Fall", "Winter" };
            int i;
            for (i = 0; i < dates.Length; i++)
                if (dates[i] > now_utc)
                    break;
            string season_name = mStrings.GetString(season_names[i]);
            if (season_name == null)
                season_name = season_names[i];
            data = data.ToLocalTime();
            // LunarAge is in days. It is rounded to whole seconds and then scaled by 10^7 ticks
            // per second, so 1.5 days gives 129600 s, shown as 1 day, 12 hr, 0 min.
            TimeSpan ages = new TimeSpan((long)Math.Round(data.LunarAge * 24 * 3600) * 10000000);
            System.Globalization.DateTimeFormatInfo df = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
            string tm = mAccurate ? df.LongTimePattern : df.ShortTimePattern;
            string shortDate = df.ShortDatePattern;
            // Both patterns are the same: short date, two spaces, then the time pattern chosen by
            // HighAccuracyEphemeris.
            string d1 = shortDate + "  " + tm, d2 = shortDate + "  " + tm;
            mRowData[0, 0] = data.NextSunrise.ToString(tm);
            mRowData[1, 0] = data.NextSunTransit.ToString(tm);
            mRowData[2, 0] = data.NextSunset.ToString(tm);
            // If the next sunset comes before the next sunrise, the difference is negative and a
            // day is added. For example, sunset at 18:00 today and sunrise at 06:00 tomorrow give
            // -12 h, which becomes 12 h. Only the hours and minutes are displayed.
            TimeSpan ts = data.NextSunset - data.NextSunrise;
            if (ts.Ticks < 0)
                ts = ts.Add(TimeSpan.FromDays(1));
            mRowData[3, 0] = String.Format("{0} {1}, {2} {3}", ts.Hours, mHours, ts.Minutes, mMinutes);
            mRowData[5, 0] = data.LunarPhase.ToString();
            mRowData[6, 0] = String.Format("{0} {1}, {2} {3}, {4} {5}", ages.Days, mDays, ages.Hours, mHr, Math.Round(ages.Minutes + ages.Seconds / 60.0), mMin);
            mRowData[7, 0] = data.NextMoonrise.ToString(tm);
            mRowData[8, 0] = data.NextMoonTransit.ToString(tm);
            mRowData[9, 0] = data.NextMoonset.ToString(tm);
            // The even indices 0, 2, 4 and 6 map to the new moon, first quarter, full moon and
            // last quarter rows. If the array is null, these rows keep whatever they held before.
            if (data.NextMoonPhases != null) {
                mRowData[10, 0] = data.NextMoonPhases[0].ToString(d1);
                mRowData[11, 0] = data.NextMoonPhases[2].ToString(d1);
                mRowData[12, 0] = data.NextMoonPhases[4].ToString(d1);
                mRowData[13, 0] = data.NextMoonPhases[6].ToString(d1);
            }
            // The autumnal equinox is taken from the previous sun events (index 2), and the other
            // three events from the next sun events. When either array is null, all five season
            // rows keep their earlier text.
            if (data.NextSunEvents != null && data.PreviousSunEvents!=null) {
                mRowData[15, 0] = season_name;
                mRowData[16, 0] = data.PreviousSunEvents[2].ToString(d2);
                mRowData[17, 0] = data.NextSunEvents[3].ToString(d2);
                mRowData[18, 0] = data.NextSunEvents[0].ToString(d2);
                mRowData[19, 0] = data.NextSunEvents[1].ToString(d2);
            }
            this.Refresh();
        }
    }
}
