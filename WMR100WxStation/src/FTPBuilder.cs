/*
 * Produces the station's web output: it fills bracketed tags in template files with current
 * readings, daily and running extremes, rain totals and sun and moon data, and it also writes an
 * AWEKAS status file. Setup must be called before any build, because every build reads mInfo and
 * Setup gives the shared Almanac its observer position. FTPBuild then writes the AWEKAS file and
 * calls FTPBuildSingleFile once for each configured template. That method derives running minima,
 * maxima and rain totals from the log arrays, reads the template, replaces tags one by one through
 * ReplaceTag and writes the result. FTPBuild catches exceptions and reports outcomes as a bool
 * plus an accumulated message string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using DalleRo;

namespace WMR100WxStation
{
    /// <summary>
    /// Keeps the settings passed to Setup, the id derived from them and the Almanac given at
    /// construction; builds read these fields, and only the constructor and Setup assign them.
    /// </summary>
    class FTPBuilder
    {
        /// <summary>
        /// HTML entity for the degree sign; it is the unit mark in angle strings and the
        /// temperature unit label, and every literal ° in the finished page is replaced with it.
        /// </summary>
        const string degChar = "&deg;";

        /// <summary>
        /// Sixteen compass points clockwise from north, each covering a 22.5-degree sector;
        /// CompassPoint indexes this array, so its order and length set the mapping from bearing to
        /// name.
        /// </summary>
        private string[] mCompassPoints = { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

        /// <summary>
        /// Site settings from Setup; the field is null until Setup runs, so a build started before
        /// that throws as soon as it reads it.
        /// </summary>
        private StaticHtmlInfo mInfo;
        /// <summary>
        /// Id shown by the [madisid] tag, derived from the CWOP id in Setup.
        /// </summary>
        private string madisId;
        private DateTime mNextEphemerisEval = new DateTime(1, 1, 1);
        /// <summary>
        /// Almanac passed to the constructor; Setup gives it the observer location and eclipse
        /// search radius, and each template build queries it for sun and moon data.
        /// </summary>
        private Almanac mAlmanac;

        public FTPBuilder()
        {
            // Always throws, so callers must use the constructor that takes an Almanac.
            throw new ArgumentException("Parameterless contstructor not valid for FTPBuilder class.");
        }

        /// <summary>
        /// The Almanac arrives by ref but only its reference is stored; a null argument is rejected
        /// here, so later calls on mAlmanac need no null check.
        /// </summary>
        public FTPBuilder(ref Almanac UseThisAlmanac)
        {
            if (UseThisAlmanac == null)
            {
                throw new ArgumentException("Must supply a non-null almanac to FTPBuilder constructor.");
            }
            mAlmanac = UseThisAlmanac;
        }

        public void Setup(StaticHtmlInfo StaticInfo)
        {
            mInfo = StaticInfo;
            // The derived id starts as the CWOP id; when that id is exactly six characters long
            // with W in the second position, the W is removed, so DW1234 gives D1234. Any other
            // id, including null, is kept as it is.
            madisId = mInfo.CwopId;
            // For MadisHId, replace W with H
            if( madisId != null && madisId.Length == 6 )
                if (madisId[1] == 'W')
                    madisId = madisId.Substring(0, 1) + madisId.Substring(2);
            // The almanac takes the altitude in metres while the settings hold feet, so it is
            // converted here.
            mAlmanac.SetObserverLocation(mInfo.Latitude, mInfo.Longitude, 
                WxLengthUnit.Convert(mInfo.AltitudeFeet, LengthUnit.ft, LengthUnit.m));
            mAlmanac.EclipseSearchRadiusKm = mInfo.EclipseSearchRadiusKm;
        }

        /// <summary>
        /// Replaces every case-insensitive occurrence of [Tag] in S. Tag goes into the pattern
        /// unescaped, so it is read as regex syntax; the tags used here hold only letters, digits,
        /// spaces and minus signs, which match literally. Value goes through Regex.Replace as a
        /// replacement string, where a $ starts a substitution.
        /// </summary>
        private void ReplaceTag(ref string S, string Tag, string Value)
        {
            string TagRegex = @"(?i:\[" + Tag + @"\])" ;
            // The closing bracket is part of the pattern, so [Date] does not match inside [Date-1]
            // or [DayOfWeek0]; shorter tags can therefore be replaced before longer ones that
            // share a prefix.
            S = System.Text.RegularExpressions.Regex.Replace(S, TagRegex, Value);
        }

        /// <summary>
        /// Builds the AWEKAS file and then every configured template file, collecting progress text
        /// in mesg. It returns true only when no exception escaped, every template build reported
        /// success and every result file exists afterwards. With no items it returns true at once
        /// and writes nothing, not even the AWEKAS file.
        /// </summary>
        public bool FTPBuild(FTPUploadData Info, FtpItemConfiguration[] Items, out string mesg)
        {
            mesg = "";
            bool Success = true;
            try
            {
                if (Items == null || Items.Length == 0)
                    return true;
                // The AWEKAS file goes to the default output path; its bool result is not checked,
                // so a failure there changes neither Success nor mesg.
                BuildAwekasFile(mInfo.DefaultOutputPath, Info.WxUgnd, Info.Rates);
                foreach (FtpItemConfiguration item in Items)
                    if (item.TemplatePath != null && item.TemplatePath.Length != 0 )
                        if (item.TemplatePath[0] != '@')
                        {
                            // Only items with a non-empty template path that does not start with @
                            // reach this point; all others are skipped without a message.
                            mesg += "Building " + item.ResultPath + " from template " + item.TemplatePath + " ...\r\n";
                            // The old result is deleted first so that the existence check below
                            // reflects this build and not a file left over from an earlier run.
                            if (File.Exists(item.ResultPath))
                                File.Delete(item.ResultPath);
                            string FileMesg;
                            // Only the data in Info is passed on; the template build reads the
                            // site settings, units and ids from mInfo itself.
                            bool OneSuccess = FTPBuildSingleFile(item.TemplatePath, item.ResultPath, Info.Raw, Info.WxUgnd, Info.Rates,
                                Info.Minimums, Info.Maximums, Info.GraphInfo, out FileMesg);
                            Success = Success && OneSuccess;
                            mesg += FileMesg + "\r\n";
                            bool ResultExists = File.Exists(item.ResultPath);
                            if (!ResultExists)
                            {
                                mesg += "Build result file (" + item.ResultPath + ") was not created.\r\n";
                                Success = false;
                            }
                        }
            }
            catch (Exception e)
            {
                // An exception from any item stops the remaining items; the message gathered so
                // far is kept and the exception text is appended to it.
                mesg += "Exception caught during FTP build operation:\r\n" + e.ToString() + "\r\nFTP Build Failed";
                Success = false;
            }
            return Success;
        }

        /// <summary>
        /// Running extreme that skips missing readings: a NaN on either side yields the other
        /// value, so NaN comes back only when both are NaN. For example (NaN, 4.2, max) gives 4.2,
        /// and (3.0, NaN, min) gives 3.0.
        /// </summary>
        private double SafeExtreme(double CurrentExtreme, double NewValue, bool MaxNotMin)
        {
            if (double.IsNaN(CurrentExtreme))
                return NewValue;
            if (double.IsNaN(NewValue))
                return CurrentExtreme;
            if (MaxNotMin)
                return Math.Max(CurrentExtreme, NewValue);
            else
                return Math.Min(CurrentExtreme, NewValue);
        }

        /// <summary>
        /// Difference A minus B, or BackupDiff when either operand is NaN; DailyRain passes NaN so
        /// that a missing counter reading gives a missing total for that entry.
        /// </summary>
        private double SafeAminusB(double A, double B, double BackupDiff)
        {
            if (double.IsNaN(A) || double.IsNaN(B))
                return BackupDiff;
            return A - B;
        }

        /// <summary>
        /// Builds running extremes over a log: for each field, Out[i] holds the max or min of In[i]
        /// through the last entry, with NaNs skipped by SafeExtreme. The last entry is the one the
        /// templates tag with suffix 0. For example, maxima 3, 7, 5 give 7, 7, 5. When is copied
        /// from In[i], not accumulated. Returns null for a null or empty log.
        /// </summary>
        private WxLogRecord[] CumMinMax(WxLogRecord[] In, bool MaxNotMin )
        {
            if (In == null || In.Length < 1)
                return null;
            WxLogRecord[] Out = new WxLogRecord[In.Length];
            //
            //  Get maximum length of Temperatures array
            //
            int MaxTempLength = 0;
            // Every cumulative record is built with the longest Temperatures array in the log, so
            // a sensor that appears in any entry has a slot.
            for (int i = 0; i < In.Length; i++)
                MaxTempLength = Math.Max(MaxTempLength, In[i].Temperatures.Length);
            //
            //  Seed the cumulative array with the last entry
            //
            WxLogRecord OldCum = new WxLogRecord( MaxTempLength );
            //
            //  Process backwards from end, so each cumulative value is always 
            //  computed when you get there
            //
            for (int i = In.Length - 1; i >= 0; i--)
            {
                // A fresh record is made each step; only the fields set below carry over, so any
                // other WxLogRecord fields in Out keep their constructed values.
                WxLogRecord Cum = new WxLogRecord(MaxTempLength);
                Cum.AverageDirection = SafeExtreme(OldCum.AverageDirection, In[i].AverageDirection, MaxNotMin);
                Cum.AverageSpeed = SafeExtreme(OldCum.AverageSpeed, In[i].AverageSpeed, MaxNotMin);
                Cum.GustDirection = SafeExtreme(OldCum.GustDirection, In[i].GustDirection, MaxNotMin);
                Cum.GustSpeed = SafeExtreme(OldCum.GustSpeed, In[i].GustSpeed, MaxNotMin);
                Cum.QnhBarometer = SafeExtreme(OldCum.QnhBarometer, In[i].QnhBarometer, MaxNotMin);
                Cum.RainRate = SafeExtreme(OldCum.RainRate, In[i].RainRate, MaxNotMin);
                Cum.StationBarometer = SafeExtreme(OldCum.StationBarometer, In[i].StationBarometer, MaxNotMin);
                Cum.StationRainRate = SafeExtreme(OldCum.StationRainRate, In[i].StationRainRate, MaxNotMin);
                Cum.UV = SafeExtreme(OldCum.UV, In[i].UV, MaxNotMin);
                Cum.When = In[i].When;
                // OldCum always has MaxTempLength slots, so this is the current entry's sensor
                // count; slots beyond it are not copied from OldCum, so a running extreme for a
                // sensor missing from this entry starts over from the constructed value.
                int Length = Math.Min(OldCum.Temperatures.Length, In[i].Temperatures.Length);
                for ( int j = 0; j < Length; j++)
                {
                    Cum.Temperatures[j].DewPoint = SafeExtreme(OldCum.Temperatures[j].DewPoint, In[i].Temperatures[j].DewPoint, MaxNotMin);
                    Cum.Temperatures[j].RH = SafeExtreme(OldCum.Temperatures[j].RH, In[i].Temperatures[j].RH, MaxNotMin);
                    Cum.Temperatures[j].Temperature = SafeExtreme(OldCum.Temperatures[j].Temperature, In[i].Temperatures[j].Temperature, MaxNotMin);
                }
                // Out and OldCum both receive clones of Cum rather than Cum itself.
                Out[i] = Cum.Clone();
                OldCum = Cum.Clone();
            }
            return Out;
        }

        /// <summary>
        /// Derives rain for each entry from the rain counters: each entry's total is its maximum
        /// reading minus its minimum, for example 12.40 - 11.90 = 0.50. All three outputs stay null
        /// when either array is null or empty or when the lengths differ; an entry is NaN when
        /// either reading is NaN.
        /// </summary>
        private void DailyRain(WxLogRecord[] Mins, WxLogRecord[] Maxs, out double[] AdjustedRain, out double[] BucketRain, out double[] StationRain )
        {
            BucketRain = AdjustedRain = StationRain = null;
            if (Mins == null || Maxs == null)
                return;
            if (Mins.Length < 1 || Mins.Length != Maxs.Length)
                return;
            int Length = Mins.Length;
            AdjustedRain = new double[Length];
            BucketRain = new double[Length];
            StationRain = new double[Length];
            for (int i = 0; i < Length; i++)
            {
                AdjustedRain[i] = SafeAminusB(Maxs[i].AdjustedRain, Mins[i].AdjustedRain, double.NaN );
                BucketRain[i] = SafeAminusB(Maxs[i].BucketRain, Mins[i].BucketRain, double.NaN );
                StationRain[i] = SafeAminusB(Maxs[i].StationRain, Mins[i].StationRain, double.NaN );
            }
        }

        /// <summary>
        /// Turns rain per entry into totals that run back from the latest entry with data: Out[i]
        /// is the sum of the non-NaN values from i up to that entry. For example, [0.1, NaN, 0.3,
        /// NaN] gives [0.4, 0.3, 0.3, NaN]: the trailing NaN stays NaN and the inner NaN adds
        /// nothing. Null or empty input returns null.
        /// </summary>
        private double[] CumulativeRain( double[] DailyRain )
        {
            if (DailyRain == null || DailyRain.Length < 1)
                return null;
            int Length = DailyRain.Length;
            double[] Out = new double[Length];
            //
            //  Allow for NaNs in the most recent data points
            //
            int FirstOk = Length - 1;
            // When every value is NaN this stops at -1, the summing loop is skipped and the whole
            // output is filled with NaN.
            while (FirstOk >= 0 && double.IsNaN(DailyRain[FirstOk]))
                FirstOk--;
            //
            //  Process downward from there
            //
            double CumRain = 0;
            for (int i = FirstOk; i >= 0; i--)
            {
                if( !double.IsNaN( DailyRain[i]) )
                    CumRain += DailyRain[i];
                Out[i] = CumRain;
            }
            //
            //  Note the index just after the most recent data
            //
            for (int i = FirstOk + 1; i < Out.Length; i++)
                Out[i] = double.NaN;
            //
            //  That's all folks
            //
            return Out;
        }

        /// <summary>
        /// Writes awekas_wl.htm in FilePath as a fixed sequence of lines, each ending in &lt;br&gt;
        /// and a newline. Values carry no labels, so position alone identifies each one, and lines
        /// must not be added, dropped or reordered. Unavailable readings are written as ---.
        /// Returns false if opening or writing throws.
        /// </summary>
        private bool BuildAwekasFile(string FilePath, WxUgndData Wx, FtpRates Rates)
        {
            //
            //  This follows directions in the awekas_wl_protocol_format pdf - get that from here:
            //  http://www.awekas.at/de/software-und-drittprogramme.php?cat=own
            //
            //  Insure path has a slash
            //
            if (!FilePath.EndsWith(@"\"))
                FilePath += @"\";
            //
            //  We only support the default filename 
            //
            FilePath += @"awekas_wl.htm";
            // Invariant culture keeps the decimal separator a period whatever the machine's
            // regional settings, so the file shows 72.5 rather than 72,5.
            CultureInfo ci = CultureInfo.InvariantCulture;
            //
            //  Get a "line terminator"
            //
            string EOL = @"<br>";
            // A line of three dashes, used for fields that are written without a value.
            string emdash = "---" + EOL;
            StreamWriter sw = null;
            bool Failed = false;
            try
            {
                //
                //  Try to open the file
                //
                sw = new StreamWriter(FilePath, false);
                //
                //  Put out the file, adding the line-termination string
                //
                sw.WriteLine("AWEKAS_Template_start" + EOL);
                // Temperature in °F with one decimal; the unit lines near the end must stay in
                // step with the units written here.
                sw.WriteLine((Wx.TempValid ? Wx.TempF.ToString("0.0", ci) : "---") + EOL);
                // Humidity is also gated on TempValid, so temperature and humidity show ---
                // together.
                sw.WriteLine((Wx.TempValid ? Wx.RH.ToString("0", ci) : "---") + EOL);
                sw.WriteLine((Wx.BaroValid ? Wx.BaroSlp.ToString("0.000", ci) : "---") + EOL);
                sw.WriteLine((Wx.RainValid ? Wx.RainTodayIn.ToString("0.000", ci) : "---") + EOL);
                sw.WriteLine((Wx.WindValid ? Wx.WindMph.ToString("0.0", ci) : "---") + EOL);
                sw.WriteLine((Wx.WindValid ? Wx.WindDeg.ToString("0", ci) : "---") + EOL);
                // Time and date come from the Utc field with the fixed formats HH:mm and MM/dd/yy,
                // not from the display time zone used for templates.
                sw.WriteLine(Wx.Utc.ToString("HH:mm", ci) + EOL);
                sw.WriteLine(Wx.Utc.ToString("MM/dd/yy", ci) + EOL);
                // Tempeature max and min towday
                sw.WriteLine(emdash);
                // Everything through wind gust today
                for( int i = 0; i < 7; i++)
                    sw.WriteLine("-" + EOL);
                // 10 Minute gust speed
                sw.WriteLine((Wx.WindValid ? Wx.Wind10MinGustMph.ToString("0.0", ci) : "---" ) + EOL);
                // High wind today mps yesterday mps (8.0, 19.0)
                sw.WriteLine(emdash);
                sw.WriteLine((Wx.UvValid ? Wx.UvIndex.ToString("0", ci) : "---") + EOL);
                // Rain rate comes from Rates but is gated on the rain sensor's validity flag.
                sw.WriteLine((Wx.RainValid ? Rates.Rain.ToString("0.00", ci) : "---") + EOL);
                sw.WriteLine(emdash);
                // Units
                sw.WriteLine("°F" + EOL);
                sw.WriteLine("% " + EOL);
                sw.WriteLine("mph" + EOL);
                sw.WriteLine("in" + EOL);
                sw.WriteLine("in" + EOL);
                sw.WriteLine("W/m²" + EOL);
                sw.WriteLine("in/hr" + EOL);
                sw.WriteLine("index" + EOL);
                sw.WriteLine("Template_V1.5" + EOL);
                //
                //  Close the file
                //
                sw.Close();
                // Setting sw to null after the close marks the file as closed for the catch block.
                sw = null;
            }
            catch
            {
                // On failure the partly written file is closed but left on disk.
                if (sw != null)
                    sw.Close();
                Failed = true;
            }
            //
            //  Did you make it to the end, or did an exception happen somewhere?
            //
            return !Failed;
        }

        /// <summary>
        /// Formats an angle as whole degrees or hours, minutes and rounded seconds. Latitude and
        /// longitude get an N/S or E/W prefix on the absolute value, while any other angle keeps
        /// its sign on the leading number. HoursNotDegrees only changes the unit mark to h and does
        /// not scale the value. For example, latitude -33.8688 gives S 33&amp;deg; 52m 08s, because
        /// 0.8688 × 60 = 52.128 minutes and 0.128 × 60 = 7.68, which rounds to 8 seconds.
        /// </summary>
        private string AngleDisplayString( double Deg, bool HoursNotDegrees, bool IsLatitude, bool IsLongitude )
        {
            double x = Math.Abs(Deg);
            int D = (int)Math.Floor(x);
            x = 60 * (x - D);
            string Dir = IsLatitude ? (Deg < 0 ? "S " : "N ") : (IsLongitude ? (Deg < 0 ? "W " : "E ") : "");
            //
            //  Keep the sign if is neither latitude nor longitude
            //
            if (!IsLatitude && !IsLongitude)
                if (Deg < 0)
                    D = -D;
            //
            //  Get m and s now
            //
            int M = (int)Math.Floor(x);
            // Seconds are rounded to whole numbers, and the format pads both minutes and seconds
            // to two digits.
            int S = (int)Math.Round(60 * (x - M));

            return String.Format("{0}{1}{2} {3:00}m {4:00}s", Dir, D, HoursNotDegrees ? "h" : degChar, M, S );
        }

        /// <summary>
        /// Long time followed by long date in the current culture; a DateTime with zero ticks, the
        /// default value, is shown as ---.
        /// </summary>
        public string LongDateTime(DateTime When)
        {
            if (When.Ticks == 0)
                return "---";
            return string.Format("{0} {1}", When.ToLongTimeString(), When.ToLongDateString());
        }

        /// <summary>
        /// Short time only, in the current culture; zero ticks gives ---.
        /// </summary>
        public string ShortTime(DateTime When)
        {
            if (When.Ticks == 0)
                return "---";
            return When.ToShortTimeString();
        }
        /// <summary>
        /// Renders one template into TargetFilename. Tags with suffix 0 read the last log record
        /// and suffix -N the record N places before it; when the log is too short for that, the tag
        /// shows ---. It returns false with the exception message when the template cannot be read
        /// or the target cannot be created, and it also returns false when the write fails. Setup
        /// must have run first, since settings, ids and units all come from mInfo.
        /// </summary>
        public bool FTPBuildSingleFile(string TemplateFilename, string TargetFilename, WMR100DataRecord Raw,
            WxUgndData Wx, FtpRates Rates, WxLogRecord[] wxMins, WxLogRecord[] wxMaxs, FtpGraphData GraphInfo, out string mesg)
        {
            //
            //  Get cumulative/running minimum and maximum
            //
            WxLogRecord[] CumMins = CumMinMax(wxMins, false);
            // Running extremes are computed first so that the Cum tags below can index them at the
            // same positions as the raw logs.
            WxLogRecord[] CumMaxs = CumMinMax(wxMaxs, true);
            //
            //  Get daily and cumulative rain
            //
            double[] AdjRain, BucketRain, StationRain;
            // Rain for each entry is the difference between its maximum and minimum counter
            // readings; only the adjusted series is used below, for both the daily and the running
            // totals.
            DailyRain(wxMins, wxMaxs, out AdjRain, out BucketRain, out StationRain);
            double[] RainPerDay = AdjRain;
            double[] CumRain = CumulativeRain(RainPerDay);
            //
            //  read entire template file as a string
            //
            string Template = "";
            // Each line read is joined back with CRLF, so the output uses CRLF line endings
            // whatever the template used and gains one trailing line break.
            try
            {
                // Read the whole template file into a string
                using (StreamReader reader = new StreamReader(TemplateFilename))
                {
                    string S;
                    while ((S = reader.ReadLine()) != null)
                        Template += S + "\r\n";
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // A read failure ends the build before any tag is replaced or any file is written.
                mesg = e.Message;
                return false;
            }
            //
            //  Do all the replacements
            //
            string tt = degChar + WxTemperatureUnit.ToString(mInfo.DisplayUnits.Temperature).Substring(1, 1);
            // Now stays in UTC for the almanac calls; When is the display-time copy used for the
            // date and time tags.
            DateTime Now = DateTime.UtcNow;
            // An offset whose magnitude is above 23 is taken as minutes and a smaller one as
            // hours, so 5 gives five hours and -330 gives minus five and a half hours.
            TimeSpan UtcOffset = Math.Abs(mInfo.DisplayUnits.UtcOffset) > 23 ? new TimeSpan(0, mInfo.DisplayUnits.UtcOffset, 0) : new TimeSpan(mInfo.DisplayUnits.UtcOffset, 0, 0);
            // Local time is used when UseLocalTime is set; otherwise the configured offset is
            // added to UTC, so an offset of 0 shows UTC.
            DateTime When = mInfo.DisplayUnits.UseLocalTime ? Now.ToLocalTime() : (Now + UtcOffset);
            //
            //  Sun and moon values
            //
            double SunRa, SunDec, SunDist, SunAz, SunEl, SunRefractedEl;
            double MoonAge, MoonRa, MoonDec, MoonAz, MoonEl, MoonRefractedEl, MoonDist;
            MoonPhase MoonPhaseNow = default(MoonPhase);
            SunRa = SunDec = SunDist = SunAz = SunEl = SunRefractedEl =
                MoonAge = MoonRa = MoonDec = MoonAz = MoonEl = MoonRefractedEl = MoonDist = double.NaN;

            //
            //  Pick distance and elevation units to match the rain units
            //
            bool useKm = (mInfo.DisplayUnits.Rain == LengthUnit.ins || mInfo.DisplayUnits.Rain == LengthUnit.ft);
            // The flag named useKm is set when rain is shown in inches or feet; it picks one of
            // two numeric LengthUnit values each for distance and elevation, and these both
            // convert values and label them through the DistUnits and ElevUnits tags.
            LengthUnit DistUnit = (LengthUnit)(useKm ? 6 : 1);
            LengthUnit ElevUnits = (LengthUnit)(useKm ? 5 : 0);
            double WxElevInUnits = WxLengthUnit.Convert(mInfo.AltitudeFeet, LengthUnit.ft, ElevUnits);
            // The eclipse search radius is held in km and converted to the chosen distance unit
            // only for display; the almanac got the km value in Setup.
            double eclipseSearchRadiusInUnits = WxLengthUnit.Convert(mInfo.EclipseSearchRadiusKm, LengthUnit.km, DistUnit);
            AlmanacData ad = default(AlmanacData);

            // ad is fetched once, and every sun, moon and eclipse event tag below reads from it.
            ad = mAlmanac.GetAlmanac();
            // Station pressure in millibars, or the standard 1013.25 mb when the barometer reading
            // is invalid; it is passed to MoonInfo together with degC.
            double HPa = Wx.BaroValid ? WxPressureUnit.Convert(Wx.BaroQfe, PressureUnit.inHg, PressureUnit.mb) : 1013.25;
            //
            //  Metric temperature units for HoroRefrac
            //
            double degC = 25.0;
            // Falls back to 25 degrees C when the temperature is invalid or NaN.
            if (Wx.TempValid && !double.IsNaN(Wx.TempF))
                degC = WxTemperatureUnit.Convert(Wx.TempF, TemperatureUnit.degF, TemperatureUnit.degC);

            mAlmanac.MoonInfo(Now, degC, HPa, out MoonAge, out MoonPhaseNow, out MoonRa, out MoonDec, out MoonDist, out MoonAz,
                out MoonEl, out MoonRefractedEl);
            CelestialBodyInfo sun;
            // The sun comes from the general body query, while the moon has its own call that also
            // returns age and phase.
            mAlmanac.CelestialBodyInfo(Now, CelestialBody.Sun, out sun);
            SunRa = sun.ApparentRa;
            SunDec = sun.ApparentDec;
            SunDist = sun.ApparentDistance;
            SunAz = sun.Azimuth;
            SunEl = sun.Elevation;
            SunRefractedEl = sun.RefractedElevation;
            bool isDay, isUp;
            // In high-accuracy mode, up or down is decided by refracted elevation above zero, and
            // the moon distance is converted from km to the display distance unit; in the other
            // branch the distance is left as MoonInfo returned it.
            if (mAlmanac.HighAccuracy)
            {
                MoonDist = WxLengthUnit.Convert(MoonDist, LengthUnit.km, DistUnit);
                isUp = MoonRefractedEl > 0;
                isDay = SunRefractedEl > 0;
                //
                //  Need these next two for output
                //
                if (!isUp)
                    MoonRefractedEl = MoonEl;
                // Below the horizon, the refracted-elevation tags show the geometric elevation
                // instead.
                if (!isDay)
                    SunRefractedEl = SunEl;
            }
            else
            {
                // The moon counts as up when its geometric elevation is above zero; no refraction
                // is applied in this mode.
                isUp = MoonEl > 0;
                // In low-accuracy mode, the almanac's sunrise and sunset are those of the current
                // UTC date, still in UTC here because the time-zone shift comes later. It is day
                // between them; where daylight spans UTC midnight the sunset comes first.
                isDay = (ad.NextSunrise < ad.NextSunset) ? (Now > ad.NextSunrise && Now < ad.NextSunset)
                    : (Now > ad.NextSunrise || Now < ad.NextSunset);
            }
            TimeSpan DayLength;
            //
            //  Fix times in ad
            //
            bool ConvertTimeZone = mInfo.DisplayUnits.UseLocalTime || UtcOffset.Ticks != 0;
            // The shift is skipped when local time is off and the offset is zero, so ad stays in
            // UTC; it must come after the isDay test, which compares ad with UTC Now.
            if (ConvertTimeZone)
            {
                if (mInfo.DisplayUnits.UseLocalTime)
                    ad = ad.ToLocalTime();
                else
                    ad = ad.AddUtcOffset(UtcOffset);
            }
            //
            //  DayLength
            //
            DayLength = ad.NextSunset - ad.NextSunrise;
            // A negative span means the next sunset comes before the next sunrise, so a day is
            // added: a sunset at 18:40 and a next sunrise at 06:10 the following morning give
            // -11:30, which becomes 12:30.
            if (DayLength.Ticks < 0)
                DayLength += TimeSpan.FromDays(1);
            // Only the hours and minutes parts are printed, each padded to two digits.
            string DayLengthString = DayLength.Hours.ToString("00") + ":" + DayLength.Minutes.ToString("00");
            //
            //  Get day and month names
            //
            DayOfWeek dayNow = When.DayOfWeek;
            // Month names follow the current culture.
            string MonthName = When.ToString("MMMM", CultureInfo.CurrentCulture);
            // The MM format gives the zero-padded month number, for example 03.
            string ShortMonthName = When.ToString("MM", CultureInfo.CurrentCulture);
            //
            //  Do all substitutions
            //
            ReplaceTag(ref Template, "daynight", isDay ? "Day" : "Night");
            ReplaceTag(ref Template, "sunrise", LongDateTime(ad.NextSunrise ));
            ReplaceTag(ref Template, "sunset", LongDateTime(ad.NextSunset));
            ReplaceTag(ref Template, "suntransit", LongDateTime(ad.NextSunTransit));
            ReplaceTag(ref Template, "HoursDaylight", DayLengthString);
            // Right ascension is tagged with the hours mark, and declination and the horizon
            // angles in degrees, all with their sign kept.
            ReplaceTag(ref Template, "sunra", AngleDisplayString(SunRa, true, false, false));
            ReplaceTag(ref Template, "sundec", AngleDisplayString(SunDec, false, false, false));
            ReplaceTag(ref Template, "sunaz", AngleDisplayString(SunAz, false, false, false));
            ReplaceTag(ref Template, "sunel", AngleDisplayString(SunEl, false, false, false));
            ReplaceTag(ref Template, "sunrel", AngleDisplayString(SunRefractedEl, false, false, false));
            ReplaceTag(ref Template, "sundist", SunDist.ToString("0.00000000"));
            ReplaceTag(ref Template, "apehelion", ad.NextApihelion.ToLongDateString());
            ReplaceTag(ref Template, "perihelion", ad.NextPerihelion.ToLongDateString());
            ReplaceTag(ref Template, "solareclipse", LongDateTime(ad.NextSolarEclipse.When ));
            ReplaceTag(ref Template, "totalsolareclipse", LongDateTime(ad.NextTotalSolarEclipse.When));
            ReplaceTag(ref Template, "localsolareclipse", LongDateTime(ad.NextLocalSolarEclipse.WhenLocalUTC ));
            ReplaceTag(ref Template, "localtotalsolareclipse", LongDateTime(ad.NextLocalTotalSolarEclipse.WhenLocalUTC));
            ReplaceTag(ref Template, "eclipsesearchradius", eclipseSearchRadiusInUnits.ToString("0"));
            ReplaceTag(ref Template, "moonrise", LongDateTime(ad.NextMoonrise ));
            ReplaceTag(ref Template, "moonset", LongDateTime(ad.NextMoonset));
            ReplaceTag(ref Template, "moontransit", ShortTime(ad.NextMoonTransit));
            ReplaceTag(ref Template, "moonup", isUp ? "Up" : "Down");
            ReplaceTag(ref Template, "moonage", MoonAge.ToString("0"));
            ReplaceTag(ref Template, "moonra", AngleDisplayString(MoonRa, true, false, false));
            ReplaceTag(ref Template, "moondec", AngleDisplayString(MoonDec, false, false, false));
            ReplaceTag(ref Template, "moonaz", AngleDisplayString(MoonAz, false, false, false));
            ReplaceTag(ref Template, "moonel", AngleDisplayString(MoonEl, false, false, false));
            ReplaceTag(ref Template, "moonrel", AngleDisplayString(MoonRefractedEl, false, false, false));
            ReplaceTag(ref Template, "moondist", MoonDist.ToString("0"));
            ReplaceTag(ref Template, "moonphase", MoonPhaseNow.ToString() );
            // NextMoonPhases is indexed by MoonPhase enum values, so the array order must match
            // that enum.
            ReplaceTag(ref Template, "newmoon", LongDateTime(ad.NextMoonPhases[(int)MoonPhase.New]));
            ReplaceTag(ref Template, "fullmoon", LongDateTime(ad.NextMoonPhases[(int)MoonPhase.Full]));
            ReplaceTag(ref Template, "firstquarter", LongDateTime(ad.NextMoonPhases[(int)MoonPhase.FirstQuarter]));
            ReplaceTag(ref Template, "lastquarter", LongDateTime(ad.NextMoonPhases[(int)MoonPhase.LastQuarter]));
            ReplaceTag(ref Template, "apogee", ad.NextApogee.ToLongDateString());
            ReplaceTag(ref Template, "perigee", ad.NextPerigee.ToLongDateString());
            ReplaceTag(ref Template, "lunareclipse", LongDateTime(ad.NextLunarEclipse.When));
            ReplaceTag(ref Template, "totallunareclipse", LongDateTime(ad.NextTotalLunarEclipse.When));
            ReplaceTag(ref Template, "locallunareclipse", LongDateTime(ad.NextLocalLunarEclipse.When));
            ReplaceTag(ref Template, "localtotallunareclipse", LongDateTime(ad.NextLocalTotalLunarEclipse.When));
            // Four sun events each get a prev and a next tag, named after the SunEvents enum value
            // for 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                ReplaceTag(ref Template, "prev" + ((SunEvents)i).ToString(), LongDateTime(ad.PreviousSunEvents[i]));
                ReplaceTag(ref Template, "next" + ((SunEvents)i).ToString(), LongDateTime(ad.NextSunEvents[i]));
            }
            // Both zone tags use the same UseLocalTime flag and offset as the time shift above, so
            // they describe the times shown.
            ReplaceTag(ref Template, "TZ", WxDateUnit.ShortTimeZoneName( mInfo.DisplayUnits.UseLocalTime, mInfo.DisplayUnits.UtcOffset ));
            ReplaceTag(ref Template, "TimeZone", WxDateUnit.TimeZoneName(mInfo.DisplayUnits.UseLocalTime, mInfo.DisplayUnits.UtcOffset));
            ReplaceTag(ref Template, "location", mInfo.Location);
            ReplaceTag(ref Template, "latitude", mInfo.Latitude.ToString("0.0000"));
            ReplaceTag(ref Template, "LatitudeDMS", AngleDisplayString(mInfo.Latitude, false, true, false));
            ReplaceTag(ref Template, "longitude", mInfo.Longitude.ToString("0.0000"));
            ReplaceTag(ref Template, "LongitudeDMS", AngleDisplayString(mInfo.Longitude, false, false, true));
            ReplaceTag(ref Template, "elevationFeet", mInfo.AltitudeFeet.ToString("0"));
            ReplaceTag(ref Template, "elevation", WxElevInUnits.ToString("0"));
            // The leading space is part of the value.
            ReplaceTag(ref Template, "date and time", " " + When.ToLongDateString() + " " + When.ToShortTimeString());
            ReplaceTag(ref Template, "Date", When.ToLongDateString());
            ReplaceTag(ref Template, "Time", When.ToShortTimeString());
            ReplaceTag(ref Template, "DayOfWeek", dayNow.ToString());
            ReplaceTag(ref Template, "MonthName", MonthName);
            ReplaceTag(ref Template, "ShortMonthName", ShortMonthName);
            ReplaceTag(ref Template, "Year", When.Year.ToString("0000"));
            ReplaceTag(ref Template, "Month", When.Month.ToString("00"));
            ReplaceTag(ref Template, "DayOfMonth", When.Day.ToString("00"));
            ReplaceTag(ref Template, "Hour", When.Hour.ToString("00"));
            ReplaceTag(ref Template, "Minute", When.Minute.ToString("00"));
            // The update interval is converted from minutes to seconds, so 10 gives 600.
            ReplaceTag(ref Template, "UpdateSeconds", (mInfo.UpdateIntervalMinutes * 60).ToString(System.Globalization.CultureInfo.CurrentCulture));
            // The same tags are replaced in both branches of each sensor group, so a template
            // keeps no unreplaced tag from that group.
            if (Wx.BaroValid)
            {
                ReplaceTag(ref Template, "QnhBarometer", WxPressureUnit.DspString(Wx.BaroQnh, PressureUnit.inHg, mInfo.DisplayUnits.Pressure));
                ReplaceTag(ref Template, "StationBarometer", WxPressureUnit.DspString(Wx.BaroQfe, PressureUnit.inHg, mInfo.DisplayUnits.Pressure));
                ReplaceTag(ref Template, "SlpBarometer", WxPressureUnit.DspString(Wx.BaroSlp, PressureUnit.inHg, mInfo.DisplayUnits.Pressure));
                // Forecasts come from the raw record and are printed with their ToString text.
                ReplaceTag(ref Template, "StationForecast", Raw.StationForecast.ToString());
                ReplaceTag(ref Template, "QnhForecast", Raw.QnhForecast.ToString());
            }
            else
            {
                ReplaceTag(ref Template, "QnhBarometer", "---");
                ReplaceTag(ref Template, "StationBarometer", "---");
                ReplaceTag(ref Template, "SlpBarometer", "---");
                ReplaceTag(ref Template, "StationForecast", "---");
                ReplaceTag(ref Template, "QnhForecast", "---");
            }
            if (Wx.WindValid)
            {
                //
                //  Convert to metric and round to nearest integer to get Beaufort Scale speed
                //
                double dBeaufortSpeed = WxSpeedUnit.Convert(Wx.Wind2MinAvgMph, SpeedUnit.mi_per_hr, SpeedUnit.B);
                // The speed converted to the Beaufort scale is rounded for the number, so 3.6
                // gives 4, while the name is looked up from the unrounded value.
                int iBeaufortSpeed = (int)Math.Round(dBeaufortSpeed);
                string BeaufortName = WxSpeedUnit.BeaufortForceName(dBeaufortSpeed);
                ReplaceTag(ref Template, "BeaufortSpeed", WxSpeedUnit.WindDspString((double)iBeaufortSpeed, SpeedUnit.B ));
                ReplaceTag(ref Template, "BeaufortNumber", iBeaufortSpeed.ToString());
                ReplaceTag(ref Template, "BeaufortName", BeaufortName);
                ReplaceTag(ref Template, "GustSpeed", WxSpeedUnit.WindDspString(Raw.GustSpeed, mInfo.DataUnits.Wind, mInfo.DisplayUnits.Wind));
                ReplaceTag(ref Template, "AverageSpeed", WxSpeedUnit.WindDspString(Raw.AverageSpeed, mInfo.DataUnits.Wind, mInfo.DisplayUnits.Wind));
                // Direction tags are rounded to 5 degrees; compass tags use the 16-point names.
                ReplaceTag(ref Template, "Direction", RoundToFiveDeg(Raw.Direction));
                ReplaceTag(ref Template, "CompassDirection", CompassPoint(Raw.Direction));
                ReplaceTag(ref Template, "10minGustSpeed", WxSpeedUnit.WindDspString(Wx.Wind10MinGustMph, SpeedUnit.mi_per_hr, mInfo.DisplayUnits.Wind));
                ReplaceTag(ref Template, "10minGustDirection", RoundToFiveDeg(Wx.Wind10MinGustDeg));
                ReplaceTag(ref Template, "10minGustCompassDirection", CompassPoint(Wx.Wind10MinGustDeg));
                //
                ReplaceTag(ref Template, "2minAvgSpeed", WxSpeedUnit.WindDspString(Wx.Wind2MinAvgMph, SpeedUnit.mi_per_hr, mInfo.DisplayUnits.Wind));
                ReplaceTag(ref Template, "2minAvgDirection", RoundToFiveDeg(Wx.Wind2MinAvgDeg));
                ReplaceTag(ref Template, "2minAvgCompassDirection", CompassPoint(Wx.Wind2MinAvgDeg));
            }
            else
            {
                ReplaceTag(ref Template, "BeaufortSpeed", "---");
                ReplaceTag(ref Template, "BeaufortName", "---");
                ReplaceTag(ref Template, "BeaufortNumber", "---");
                ReplaceTag(ref Template, "GustSpeed", "---");
                ReplaceTag(ref Template, "AverageSpeed", "---");
                ReplaceTag(ref Template, "Direction", "---");
                ReplaceTag(ref Template, "CompassDirection", "---");
                ReplaceTag(ref Template, "10minGustSpeed", "---");
                ReplaceTag(ref Template, "10minGustDirection", "---");
                ReplaceTag(ref Template, "10minGustCompassDirection", "---");
                ReplaceTag(ref Template, "2minAvgSpeed", "---");
                ReplaceTag(ref Template, "2minAvgDirection", "---");
                ReplaceTag(ref Template, "2minAvgCompassDirection", "---");
            }
            if (Wx.RainValid)
            {
                // Raw readings are converted from the data units, while the Wx totals are already
                // in inches.
                ReplaceTag(ref Template, "RainRate", WxLengthUnit.RainDspString(Raw.RainRate, mInfo.DataUnits.Rain, mInfo.DisplayUnits.Rain));
                ReplaceTag(ref Template, "TotalRain", WxLengthUnit.RainDspString(Raw.TotalRain, mInfo.DataUnits.Rain, mInfo.DisplayUnits.Rain));
                ReplaceTag(ref Template, "RainSince", Raw.RainSince.ToShortDateString());
                ReplaceTag(ref Template, "RainThisHour", WxLengthUnit.RainDspString(Wx.RainThisHourIn, LengthUnit.ins, mInfo.DisplayUnits.Rain));
                ReplaceTag(ref Template, "RainThisDay", WxLengthUnit.RainDspString(Wx.RainTodayIn, LengthUnit.ins, mInfo.DisplayUnits.Rain));
                ReplaceTag(ref Template, "AnnualRain", WxLengthUnit.RainDspString(Wx.AnnualRainIn, LengthUnit.ins, mInfo.DisplayUnits.Rain));
                ReplaceTag(ref Template, "AnnualRainSince", Wx.RainSince.ToShortDateString());
            }
            else
            {
                ReplaceTag(ref Template, "RainRate", "---");
                ReplaceTag(ref Template, "TotalRain", "---");
                ReplaceTag(ref Template, "RainSince", "---");
                ReplaceTag(ref Template, "RainThisHour", "---");
                ReplaceTag(ref Template, "RainThisDay", "---");
                ReplaceTag(ref Template, "AnnualRain", "---");
                ReplaceTag(ref Template, "AnnualRainSince", "---");
            }
            // UV is written without any validity check.
            ReplaceTag(ref Template, "Uv", Raw.Uv.ToString( System.Globalization.CultureInfo.CurrentCulture));
            // Pressure units are cast to the pressure-rate enum, which relies on the two enums
            // having matching numeric values.
            if (double.IsNaN(Rates.QnhBarometer))
                ReplaceTag(ref Template, "QnhRate", "---");
            else
                ReplaceTag(ref Template, "QnhRate", WxPressureRateUnit.DspString(Rates.QnhBarometer, (PressureRateUnit)mInfo.DataUnits.Pressure, (PressureRateUnit)mInfo.DisplayUnits.Pressure));
            ReplaceTag(ref Template, "RainUnits", WxLengthUnit.ToString(mInfo.DisplayUnits.Rain));
            ReplaceTag(ref Template, "WindUnits", WxSpeedUnit.ToString(mInfo.DisplayUnits.Wind));
            ReplaceTag(ref Template, "BaroUnits", WxPressureUnit.ToString(mInfo.DisplayUnits.Pressure));
            // The temperature label is the degree entity followed by the second character of the
            // unit's name, so that name must have at least two characters.
            ReplaceTag(ref Template, "TempUnits", tt);
            ReplaceTag(ref Template, "RhUnits", "%");
            ReplaceTag(ref Template, "ElevUnits", WxLengthUnit.ToString(ElevUnits));
            ReplaceTag(ref Template, "DistUnits", WxLengthUnit.ToString(DistUnit));
            // Date tags for the last 32 log entries: suffix 0 is the last record and -N the record
            // N places before it.
            for (int i = 0; i < 32; i++)
            {

                // The negated counter gives suffixes 0, -1 and so on down to -31, formatted with
                // the invariant culture.
                int index = -i;
                string Suffix = index.ToString(CultureInfo.InvariantCulture);
                // record from index position in array - log maybe not big enough
                int ArrayIndex = wxMins == null ? -1 : wxMins.Length - i - 1;
                string dayDay = "---";
                string DateString = "---";
                // An entry older than the log reaches keeps --- for both its weekday and date.
                if (ArrayIndex >= 0)
                {
                    DateTime Dte = wxMins[ArrayIndex].When;
                    dayDay = Dte.DayOfWeek.ToString();
                    DateString = Dte.ToShortDateString();
                }
                ReplaceTag(ref Template, "DayOfWeek" + Suffix, dayDay );
                ReplaceTag(ref Template, "Date" + Suffix, DateString);
            }
            //
            //  Replace temp tags
            //
            for (int sensor = 0; sensor < Raw.Temperatures.Length; sensor++)
            {
                // Sensor tags use the sensor's array index as suffix, for example Temperature1.
                string Sfx = sensor.ToString(CultureInfo.InvariantCulture);
                //
                //  Only sensor 1 gets the wind speed
                //
                double metricWind = 0;
                // Apparent temperature and wind chill use the average wind only for sensor 1;
                // every other sensor is given zero wind.
                if (sensor == 1)
                    metricWind = WxSpeedUnit.Convert(Raw.AverageSpeed, mInfo.DataUnits.Wind, SpeedUnit.m_per_sec);
                else
                    metricWind = 0;     // no wind data for indoor sensors
                // Falls back to Ch N Sensor when no name list is set or the list is shorter than
                // the sensor index requires.
                string sensorName = mInfo.SensorNames == null || sensor >= mInfo.SensorNames.Count ?
                    "Ch " + sensor.ToString("0", CultureInfo.CurrentCulture) + " Sensor" : mInfo.SensorNames[sensor];
                ReplaceTag(ref Template, "SensorName" + Sfx, sensorName);
                ReplaceTag(ref Template, "Temperature" + Sfx, WxTemperatureUnit.DspString(Raw.Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature ));
                ReplaceTag(ref Template, "DewPoint" + Sfx, WxTemperatureUnit.DspString(Raw.Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                ReplaceTag(ref Template, "RH" + Sfx, Raw.Temperatures[sensor].RH.ToString("##0.0", System.Globalization.CultureInfo.CurrentCulture));
                // Apparent temperature is computed in degC with wind in m/s and then converted to
                // the display units.
                ReplaceTag(ref Template, "AppTemp" + Sfx, WxTemperatureUnit.DspString(WxTemperatureUnit.Convert(
                    //  Metric version
                    Moisture.AppTemp(WxTemperatureUnit.Convert(Raw.Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, TemperatureUnit.degC), 
                        Raw.Temperatures[sensor].RH, metricWind), TemperatureUnit.degC, mInfo.DisplayUnits.Temperature), mInfo.DisplayUnits.Temperature));
                // Heat index works in degF from temperature, humidity and dew point.
                ReplaceTag(ref Template, "HeatIndex" + Sfx, WxTemperatureUnit.DspString(WxTemperatureUnit.Convert(
                    //  English version
                    Moisture.HeatIndex(WxTemperatureUnit.Convert(Raw.Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, TemperatureUnit.degF),
                    Raw.Temperatures[sensor].RH, WxTemperatureUnit.Convert(Raw.Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, TemperatureUnit.degF)),
                    TemperatureUnit.degF, mInfo.DisplayUnits.Temperature), mInfo.DisplayUnits.Temperature));
                // Wind chill works in degF and mph, so the m/s wind is converted back to mph for
                // it.
                ReplaceTag(ref Template, "WindChill" + Sfx, WxTemperatureUnit.DspString(WxTemperatureUnit.Convert(
                    //  English version
                    Moisture.WindChill(WxTemperatureUnit.Convert(Raw.Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, TemperatureUnit.degF), 
                    WxSpeedUnit.Convert(metricWind, SpeedUnit.m_per_sec, SpeedUnit.mi_per_hr ) ), TemperatureUnit.degF, mInfo.DisplayUnits.Temperature), mInfo.DisplayUnits.Temperature));
                // Rate tags show --- when the rate array is missing, too short for this sensor, or
                // NaN.
                if (Rates.Temperature == null || sensor >= Rates.Temperature.Length || double.IsNaN(Rates.Temperature[sensor]))
                    ReplaceTag(ref Template, "TempRate" + Sfx, "---");
                else
                    ReplaceTag(ref Template, "TempRate" + Sfx, WxTemperatureRateUnit.DspString(Rates.Temperature[sensor], mInfo.DataUnits.TemperatureRate, mInfo.DisplayUnits.TemperatureRate));
                if( Rates.DewPoint == null || sensor >= Rates.DewPoint.Length || double.IsNaN( Rates.DewPoint[sensor]))
                    ReplaceTag(ref Template, "DewPtRate" + Sfx, "---");
                else
                    ReplaceTag(ref Template, "DewPtRate" + Sfx, WxTemperatureRateUnit.DspString(Rates.DewPoint[sensor], mInfo.DataUnits.TemperatureRate, mInfo.DisplayUnits.TemperatureRate));
                // For each of the last 32 entries, the raw and running minima for this sensor are
                // tagged; UV and pressure tags are written only on sensor 0, because they do not
                // depend on the sensor.
                for (int i = 0; i < 32; i++)
                {

                    int index = -i;
                    string Suffix = index.ToString(CultureInfo.InvariantCulture);
                    //
                    //  Record from index position in array - logger log maybe not big enough
                    //
                    int Min = wxMins == null ? -1 : wxMins.Length - i - 1;
                    // A negative index means the log is missing or shorter than i+1 entries, and
                    // every tag for that day is ---; CumMins has the same length as wxMins, so it
                    // shares the index.
                    bool isNullMin = Min < 0;
                    ReplaceTag(ref Template, "Temp" + Sfx + "Min" + Suffix, isNullMin ? "---" : WxTemperatureUnit.DspString(wxMins[Min].Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "DewPt" + Sfx + "Min" + Suffix, isNullMin ? "---" : WxTemperatureUnit.DspString(wxMins[Min].Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "Rh" + Sfx + "Min" + Suffix, isNullMin ? "---" : wxMins[Min].Temperatures[sensor].RH.ToString("##0.0", System.Globalization.CultureInfo.CurrentCulture));
                    if (sensor == 0)
                    {
                        ReplaceTag(ref Template, "UvMin" + Suffix, isNullMin ? "---" : wxMins[Min].UV.ToString(System.Globalization.CultureInfo.CurrentCulture));
                        ReplaceTag(ref Template, "QfeMin" + Suffix, isNullMin ? "---" : WxPressureUnit.DspString( wxMins[Min].StationBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        // The SlpMin tags read the QnhBarometer field of the log.
                        ReplaceTag(ref Template, "SlpMin" + Suffix, isNullMin ? "---" : WxPressureUnit.DspString(wxMins[Min].QnhBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                    }
                    ReplaceTag(ref Template, "CumTemp" + Sfx + "Min" + Suffix, isNullMin ? "---" : WxTemperatureUnit.DspString(CumMins[Min].Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "CumDewPt" + Sfx + "Min" + Suffix, isNullMin ? "---" : WxTemperatureUnit.DspString(CumMins[Min].Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "CumRh" + Sfx + "Min" + Suffix, isNullMin ? "---" : CumMins[Min].Temperatures[sensor].RH.ToString("##0.0", System.Globalization.CultureInfo.CurrentCulture));
                    if (sensor == 0)
                    {
                        ReplaceTag(ref Template, "CumQfeMin" + Suffix, isNullMin ? "---" : WxPressureUnit.DspString(CumMins[Min].StationBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        // The CumSlpMin tags likewise read the running QnhBarometer minimum.
                        ReplaceTag(ref Template, "CumSlpMin" + Suffix, isNullMin ? "---" : WxPressureUnit.DspString(CumMins[Min].QnhBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                    }
                }
                // Maxima follow the same pattern and also carry gust, daily rain and running rain
                // on sensor 0.
                for (int i = 0; i < 32; i++)
                {

                    int index = -i;
                    string Suffix = index.ToString(CultureInfo.InvariantCulture);
                    //
                    //  Record from index position in array - logger log maybe not big enough
                    //
                    int Max = wxMaxs == null ? -1 : wxMaxs.Length - i - 1;
                    // Indices come from wxMaxs; the rain arrays were built from both logs and
                    // exist only when the two logs have the same length.
                    bool isNullMax = Max < 0;
                    ReplaceTag(ref Template, "Temp" + Sfx + "Max" + Suffix, isNullMax ? "---" : WxTemperatureUnit.DspString(wxMaxs[Max].Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "DewPt" + Sfx + "Max" + Suffix, isNullMax ? "---" : WxTemperatureUnit.DspString(wxMaxs[Max].Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "Rh" + Sfx + "Max" + Suffix, isNullMax ? "---" : wxMaxs[Max].Temperatures[sensor].RH.ToString("##0.0", System.Globalization.CultureInfo.CurrentCulture));
                    if (sensor == 0)
                    {
                        ReplaceTag(ref Template, "UvMax" + Suffix, isNullMax ? "---" : wxMaxs[Max].UV.ToString(System.Globalization.CultureInfo.CurrentCulture));
                        ReplaceTag(ref Template, "GustMax" + Suffix, isNullMax ? "---" : WxSpeedUnit.WindDspString(wxMaxs[Max].GustSpeed, mInfo.DataUnits.Wind, mInfo.DisplayUnits.Wind));
                        ReplaceTag(ref Template, "QfeMax" + Suffix, isNullMax ? "---" : WxPressureUnit.DspString( wxMaxs[Max].StationBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        ReplaceTag(ref Template, "SlpMax" + Suffix, isNullMax ? "---" : WxPressureUnit.DspString(wxMaxs[Max].QnhBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        // Daily rain is the adjusted rain difference for that entry.
                        ReplaceTag(ref Template, "Rain" + Suffix, isNullMax ? "---" : WxLengthUnit.RainDspString(RainPerDay[Max], mInfo.DataUnits.Rain, mInfo.DisplayUnits.Rain) );
                    }
                    ReplaceTag(ref Template, "CumTemp" + Sfx + "Max" + Suffix, isNullMax ? "---" : WxTemperatureUnit.DspString(CumMaxs[Max].Temperatures[sensor].Temperature, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "CumDewPt" + Sfx + "Max" + Suffix, isNullMax ? "---" : WxTemperatureUnit.DspString(CumMaxs[Max].Temperatures[sensor].DewPoint, mInfo.DataUnits.Temperature, mInfo.DisplayUnits.Temperature));
                    ReplaceTag(ref Template, "CumRh" + Sfx + "Max" + Suffix, isNullMax ? "---" : CumMaxs[Max].Temperatures[sensor].RH.ToString("##0.0", System.Globalization.CultureInfo.CurrentCulture));
                    if (sensor == 0)
                    {
                        ReplaceTag(ref Template, "CumUvMax" + Suffix, isNullMax ? "---" : CumMaxs[Max].UV.ToString(System.Globalization.CultureInfo.CurrentCulture));
                        ReplaceTag(ref Template, "CumGustMax" + Suffix, isNullMax ? "---" : WxSpeedUnit.WindDspString(CumMaxs[Max].GustSpeed, mInfo.DataUnits.Wind, mInfo.DisplayUnits.Wind));
                        ReplaceTag(ref Template, "CumQfeMax" + Suffix, isNullMax ? "---" : WxPressureUnit.DspString(CumMaxs[Max].StationBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        ReplaceTag(ref Template, "CumSlpMax" + Suffix, isNullMax ? "---" : WxPressureUnit.DspString(CumMaxs[Max].QnhBarometer, mInfo.DataUnits.Pressure, mInfo.DisplayUnits.Pressure));
                        // CumRain at index k sums the rain from entry k up to the latest entry
                        // that has data.
                        ReplaceTag(ref Template, "CumRain" + Suffix, isNullMax ? "---" : WxLengthUnit.RainDspString(CumRain[Max], mInfo.DataUnits.Rain, mInfo.DisplayUnits.Rain));
                    }
                }
            }
            //
            //  Replace graph tags
            //
            for (int i = 0; i < 16; i++)
            {
                // Graph tags are numbered 1 to 16, unlike the day suffixes, which start at 0.
                int index = i + 1;
                string Suffix = index.ToString("0", CultureInfo.InvariantCulture);
                // A missing title gives a placeholder title and NoGraph.png; Filenames is read at
                // the same index as Titles.
                if (GraphInfo.Titles == null || GraphInfo.Titles.Length <= i)
                {
                    ReplaceTag(ref Template, "GraphTitle" + Suffix, "Graph " + Suffix + " not available");
                    ReplaceTag(ref Template, "GraphFile" + Suffix, "NoGraph.png");
                }
                else
                {
                    ReplaceTag(ref Template, "GraphTitle" + Suffix, GraphInfo.Titles[i]);
                    ReplaceTag(ref Template, "GraphFile" + Suffix, GraphInfo.Filenames[i]);
                }
            }
            // Station ids are upper-cased in the current culture.
            ReplaceTag(ref Template, "wuid", mInfo.WxUgndId.ToUpper(System.Globalization.CultureInfo.CurrentCulture));
            ReplaceTag(ref Template, "cwopid", mInfo.CwopId.ToUpper(System.Globalization.CultureInfo.CurrentCulture));
            ReplaceTag(ref Template, "madisid", madisId.ToUpper(System.Globalization.CultureInfo.CurrentCulture));
            //
            //  Replace accented characters with HTML equivalents
            //
            Template = Template.Replace("ì", "&igrave;");
            // These literal replacements run after all tag replacements, so they also apply to
            // inserted values; ° becomes the same entity used elsewhere.
            Template = Template.Replace("°", degChar);

            //
            //  Write the file
            //
            StreamWriter sw = null;
            try
            {
                // CreateText overwrites any existing file at this path.
                sw = File.CreateText(TargetFilename);
            }
            catch (Exception e)
            {
                mesg = e.Message;
                return false;
            }
            if (sw == null)
            {
                mesg = "Unable to create file ";
                return false;
            }
            bool Success = true;
            try
            {
                // The template already ends in CRLF, and WriteLine adds one more line break.
                sw.WriteLine(Template);
            }
            catch
            {
                Success = false;
            }
            finally
            {
                // The writer is closed in finally so the file handle is released even when the
                // write throws.
                sw.Close();
            }
            // mesg reads Success in both outcomes; only the returned bool shows a write failure.
            mesg = "Success";
            return Success;
        }

        /// <summary>
        /// Rounds a bearing to the nearest 5 degrees and prints three digits, with north shown as
        /// 360 instead of 000. Math.Round rounds halves to even, so 12.5 gives 10 and 17.5 gives
        /// 20; 2.4 gives 360 and 123 gives 125.
        /// </summary>
        private string RoundToFiveDeg(double Dir)
        {
            int iDir = (int)(5 * Math.Round(Dir / 5));
            if (iDir == 0)
                iDir = 360;
            return iDir.ToString("000", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Return the 16-point compass direction string for the input angle
        /// </summary>
        private string CompassPoint(double Degrees)
        {
            // Insure within 0 to 360
            double x = Math.IEEERemainder(Degrees, 360);
            // IEEERemainder returns a value from -180 to 180, so negative results are shifted into
            // the 0 to 360 range.
            if (x < 0)
                x += 360;
            // 16-point rose
            double sectorWidth = 360.0 / mCompassPoints.Length;
            // The rounded sector index is taken modulo 16 so that bearings near 360 wrap to N: 350
            // gives 15.56, which rounds to 16 and wraps to 0. A bearing of 200 gives 8.89, which
            // rounds to 9, SSW.
            int dirNdx = (int)Math.Round(x / sectorWidth) % mCompassPoints.Length;
            return mCompassPoints[dirNdx];
        }
    }
}
