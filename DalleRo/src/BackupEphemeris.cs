/*
 * Computes approximate Sun and Moon quantities from DateTime values: sunrise and sunset, equinox
 * and solstice times, moon phases and age, lunar position, altitude and rise and set times. Dates
 * become Julian dates through calcJD plus a day fraction, then Julian centuries since J2000, which
 * feed the solar polynomials (mean longitude, anomaly, obliquity, apparent longitude) and the
 * lunar series. Phase and event searches start from a mean estimate and step by whole lunations or
 * by longitude error until they reach the target. Results go back to DateTime through
 * calcDateFromJD and FromDecimalHours. The class holds only constants, so calls need no particular
 * order.
 */
using System;

namespace DalleRo
{
    class BackupEphemeris
    {
        /// <summary>
        /// Mean synodic month in days; used to wrap moon ages and to step one cycle back when
        /// searching for phases.
        /// </summary>
        const double lunarMonth = 29.530588853;
        /// <summary>
        /// Julian date that BadMoonAge uses as the zero point of the lunar cycle; ages are counted
        /// in days from it modulo lunarMonth.
        /// </summary>
        const double lunarOffset = 2.4515501E+06;

        /// <summary>
        /// Subtracting this from a Julian date gives a Modified Julian Date (see calcModifiedJD).
        /// </summary>
        const double mjdOffset = 2.4000005E+06;
        /// <summary>
        /// Julian date of the J2000 epoch; MoonEvent and ApparentMoonEvent measure centuries from
        /// it.
        /// </summary>
        const double j2000 = 2.451545E+06;

        private double radToDeg(double angleRad)
        {
            return (180.0 * angleRad / Math.PI);
        }
        private double degToRad(double angleDeg)
        {
            return (Math.PI * angleDeg / 180.0);
        }
        /// <summary>
        /// Day-of-year formula: months are weighted by 275/9, and from March on k days are removed
        /// for February. Example, March 1 in a common year: floor(825/9)=91, minus 2*1, plus 1,
        /// minus 30 gives 60; in a leap year k=1 gives 61.
        /// </summary>
        private int calcDayOfYear(int mn, int dy, bool lpyr)
        {
            double k = lpyr ? 1 : 2;
            int dayOfYear = (int)(Math.Floor((275 * mn) / 9.0) - k * Math.Floor((mn + 9) / 12.0) + dy - 30.0);
            return dayOfYear;
        }
        /// <summary>
        /// Adding 1.5 shifts the noon-based Julian day so that remainder 0 is Sunday. Example: JD
        /// 2451545.0 gives floor(2451546.5)=2451546, and 2451546 mod 7 = 6, which falls through to
        /// Saturday.
        /// </summary>
        private string calcDayOfWeek(double juld)
        {
            // jdate is a julian date number
            int z = ((int)(Math.Floor(juld + 1.5)) % 7);
            string dayOfWeek = (z == 5) ? ("Friday") : (z == 4) ? ("Thursday") : (z == 3) ? ("Wednesday") : (z == 2) ? ("Tuesday") : (z == 1) ? ("Monday") : (z == 0) ? ("Sunday") : ("Saturday");
            return dayOfWeek;
        }
        /// <summary>
        /// Returns the Julian date at 00:00 of a calendar date, so results end in .5, and callers
        /// add the time of day themselves. Example, 2000-01-01: year becomes 1999 and month 13,
        /// A=19, B=-13, giving 2452653 + 428 + 1 - 13 - 1524.5 = 2451544.5.
        /// </summary>
        private double calcJD(int year, int month, int day)
        {
            // January and February are counted as months 13 and 14 of the previous year, so the
            // leap day falls at the end of the counted year.
            if (month <= 2)
            {
                year -= 1;
                month += 12;
            }
            double A, B;
            // Zeroing A and B drops the Gregorian century correction, so the date is counted as a
            // Julian-calendar date.
            if (year < 1582 && month < 10 && day < 15)
            {
                A = B = 0;
            }
            else
            {
                A = Math.Floor(year / 100.0);
                B = 2 - A + Math.Floor(A / 4);
            }
            double julianDate = Math.Floor(365.25 * (year + 4716)) + Math.Floor(30.6001 * (month + 1)) + day + B - 1524.5;
            return julianDate;
        }
        private double calcModifiedJD(double jd)
        {
            double mjd = jd - mjdOffset;
            return mjd;
        }
        /// <summary>
        /// Inverse of calcJD. It splits the Julian date into a day number z and a fraction f,
        /// applies the Gregorian correction from z 2299161 on, and rebuilds year, month and day.
        /// The fraction is added to the day before truncation to int, so the time of day is dropped
        /// and the result is always at midnight.
        /// </summary>
        private System.DateTime calcDateFromJD(double jd)
        {
            double z = Math.Floor(jd + 0.5);
            double f = (jd + 0.5) - z;
            double A;
            if (z < 2299161)
            {
                A = z;
            }
            else
            {
                double alpha = Math.Floor((z - 1867216.25) / 36524.25);
                A = z + 1 + alpha - Math.Floor(alpha / 4);
            }
            double B = A + 1524;
            double C = Math.Floor((B - 122.1) / 365.25);
            double D = Math.Floor(365.25 * C);
            double E = Math.Floor((B - D) / 30.6001);
            int day = (int)(B - D - Math.Floor(30.6001 * E) + f);
            // E counts months in a year that starts in March; E of 14 or 15 maps back to January
            // or February, which also moves the year on by one in the next line.
            int month = (int)((E < 14) ? (E - 1) : (E - 13));
            int year = (int)((month > 2) ? (C - 4716) : (C - 4715));
            return new DateTime(year, month, day, 0, 0, 0);
        }
        /// <summary>
        /// Julian centuries since J2000, the time argument of every solar polynomial here. Example:
        /// JD 2451545 gives 0 and JD 2488070 gives 1.
        /// </summary>
        private double calcTimeJulianCent(double jd)
        {
            double T = (jd - 2451545.0f) / 36525.0f;
            return T;
        }
        /// <summary>
        /// Inverse of calcTimeJulianCent; NextOrPreviousSunEvent uses it to turn the converged T
        /// back into a Julian date.
        /// </summary>
        private double calcJDFromJulianCent(double t)
        {
            double jd = t * 36525.0f + 2451545.0f;
            return jd;
        }
        /// <summary>
        /// The Sun's geometric mean longitude in degrees, brought into 0 to 360 by whole-turn
        /// loops.
        /// </summary>
        private double calcGeomMeanLongSun(double t)
        {
            double L0 = 280.46646 + t * (36000.76983 + 0.0003032 * t);
            while (L0 > 360.0f) L0 -= 360.0f;
            while (L0 < 0.0f) L0 += 360.0f;
            return L0;		// in degrees
        }
        /// <summary>
        /// Unlike the mean longitude, the mean anomaly is not wrapped; its callers only use it
        /// inside sine and cosine, where whole turns do not matter.
        /// </summary>
        private double calcGeomMeanAnomalySun(double t)
        {
            double M = 357.52911 + t * (35999.05029 - 0.0001537 * t);
            return M;
        }
        private double calcEccentricityEarthOrbit(double t)
        {
            double e = 0.016708634 - t * (0.000042037 + 0.0000001267 * t);
            return e;
        }
        /// <summary>
        /// Equation of centre in degrees: a three-term sine series in the mean anomaly and its
        /// multiples. It is added to the mean longitude or the mean anomaly to get the true values.
        /// </summary>
        private double calcSunEqOfCenter(double t)
        {
            double m = calcGeomMeanAnomalySun(t);
            double mrad = degToRad(m);
            double sinm = Math.Sin(mrad);
            double sin2m = Math.Sin(mrad + mrad);
            double sin3m = Math.Sin(mrad + mrad + mrad);
            double C = sinm * (1.914602 - t * (0.004817 + 0.000014 * t)) + sin2m * (0.019993 - 0.000101 * t) + sin3m * 0.000289;
            return C;		// in degrees
        }
        private double calcSunTrueLong(double t)
        {
            double l0 = calcGeomMeanLongSun(t);
            double c = calcSunEqOfCenter(t);
            double O = l0 + c;
            return O;		// in degrees
        }
        private double calcSunTrueAnomaly(double t)
        {
            double m = calcGeomMeanAnomalySun(t);
            double c = calcSunEqOfCenter(t);
            double v = m + c;
            return v;		// in degrees
        }
        /// <summary>
        /// Sun-Earth distance from the ellipse equation r = a(1 - e^2)/(1 + e cos v), using the
        /// true anomaly v and the eccentricity at t.
        /// </summary>
        private double calcSunRadVector(double t)
        {
            double v = calcSunTrueAnomaly(t);
            double e = calcEccentricityEarthOrbit(t);
            double R = (1.000001018 * (1 - e * e)) / (1 + e * Math.Cos(degToRad(v)));
            return R;		// in AUs
        }
        /// <summary>
        /// Apparent longitude: the true longitude less a constant term and a sine term in the angle
        /// omega.
        /// </summary>
        private double calcSunApparentLong(double t)
        {
            double o = calcSunTrueLong(t);
            double omega = 125.04 - 1934.136 * t;
            double lambda = o - 0.00569 - 0.00478 * Math.Sin(degToRad(omega));
            return lambda;
        }
        /// <summary>
        /// Mean obliquity is 23 deg 26 min plus a seconds term that changes with t, converted to
        /// degrees. Example: t=0 gives 21.448 seconds and 23 + (26 + 0.3575)/60 = 23.4393 degrees.
        /// </summary>
        private double calcMeanObliquityOfEcliptic(double t)
        {
            double seconds = 21.448 - t * (46.8150 + t * (0.00059 - t * (0.001813)));
            double e0 = 23.0 + (26.0 + (seconds / 60.0)) / 60.0;
            return e0;		// in degrees
        }
        /// <summary>
        /// Adds a cosine term in the same omega angle as calcSunApparentLong; the solar right
        /// ascension, declination and equation of time all use this corrected value.
        /// </summary>
        private double calcObliquityCorrection(double t)
        {
            double e0 = calcMeanObliquityOfEcliptic(t);
            double omega = 125.04 - 1934.136 * t;
            double e = e0 + 0.00256 * Math.Cos(degToRad(omega));
            return e;		// in degrees
        }
        /// <summary>
        /// Solves E - ecc*sin(E) = M by Newton iteration. M arrives in degrees, E starts at M, and
        /// each step subtracts the residual over its derivative until the residual is below 1e-12.
        /// The result is in radians.
        /// </summary>
        private double kepler(double m, double ecc)
        {
            double EPSILON = 1e-12;
            m *= (Math.PI / 180.0);
            double e = m;
            double delta = 1.0f;
            while (Math.Abs(delta) > EPSILON)
            {
                delta = e - ecc * Math.Sin(e) - m;
                e -= delta / (1 - ecc * Math.Cos(e));
            }
            return e;
        }

        /// <summary>
        /// Takes a fractional day: the whole part goes to calcJD and the fraction is added back as
        /// time of day. Example: day 15.5 gives the Julian date of 12:00 on the 15th.
        /// </summary>
        public double calcTimeJulianCent(int year, int month, double day)
        {
            double jd = calcJD(year, month, (int) day);
            jd += (day - (int)day); // Add time
            return this.calcTimeJulianCent(jd);
        }
        /// <summary>
        /// Right ascension from the apparent longitude lambda and the corrected obliquity e. Atan2
        /// keeps the quadrant, so the result runs from -180 to 180 degrees rather than 0 to 360.
        /// </summary>
        public double calcSunRtAscension(double t)
        {
            double e = calcObliquityCorrection(t);
            double lambda = calcSunApparentLong(t);
            double tananum = (Math.Cos(degToRad(e)) * Math.Sin(degToRad(lambda)));
            double tanadenom = (Math.Cos(degToRad(lambda)));
            double alpha = radToDeg(Math.Atan2(tananum, tanadenom));
            return alpha;		// in degrees
        }
        /// <summary>
        /// Declination is asin(sin e * sin lambda); SunriseSunset evaluates it at noon of the
        /// requested date.
        /// </summary>
        public double calcSunDeclination(double t)
        {
            double e = calcObliquityCorrection(t);
            double lambda = calcSunApparentLong(t);
            double sint = Math.Sin(degToRad(e)) * Math.Sin(degToRad(lambda));
            double theta = radToDeg(Math.Asin(sint));
            return theta;		// in degrees
        }
        /// <summary>
        /// A low-precision lunar series. It builds fundamental arguments as fractions of a
        /// revolution, sums a longitude correction series and a latitude series in arcseconds, then
        /// rotates from ecliptic to equatorial coordinates. GetMoonPosition repeats the same series
        /// with rounded constants and returns RA in hours instead of degrees.
        /// </summary>
        public void calcLunarEphemeris(double T, out double lunarDec, out double lunarRA)
        {
            // inputs:  T    Centuries from epoch 2000
            // outputs: lunarDec   Lunar declination
            //          lunarRA    Lunar right ascension
            double LUNAR_ARCSEC = 206264.80624709636; // arcseconds in a radian.

            // frac keeps each argument within one revolution before it is scaled by 2*pi, which
            // holds precision for large T.
            double largeL1 = frac(0.606433 + 1336.855225 * T); // mean longitude, in revolutions
            // Moon's mean elongation from Sun, D2
            double D2 = 6.283185307179586 * frac(0.374897 + 1325.552410 * T); // Elongation, in radians
            // lunar mean anomaly (rad)
            double lM1 = 6.283185307179586 * frac(0.993133 + 99.997361 * T);  // Moon's mean anomaly
            double F1 = 6.283185307179586 * frac(0.827361 + 1236.853086 * T); //Sun's mean anomaly
            // Latitude factor
            double D3 = 6.283185307179586 * frac(0.259086 + 1342.227825 * T); // Angular distance from ascending node

            // Correction terms for longitude
            double largeL2 = 22640.0 * Math.Sin(D2)
                - 4586.0 * Math.Sin(D2 - 2 * F1)
                + 2370.0 * Math.Sin(2 * F1)
                + 769.0 * Math.Sin(2 * D2)
                - 668.0 * Math.Sin(lM1)
                - 412.0 * Math.Sin(2 * D3)
                - 212.0 * Math.Sin(2 * D2 - 2 * F1)
                - 206.0 * Math.Sin(D2 + lM1 - 2 * F1)
                + 192.0 * Math.Sin(D2 + 2 * F1)
                - 165.0 * Math.Sin(lM1 - 2 * F1)
                - 125.0 * Math.Sin(F1)
                - 110.0 * Math.Sin(D2 + lM1)
                + 148.0 * Math.Sin(D2 - lM1)
                - 55.0 * Math.Sin(2 * D3 - 2 * F1);

            // Add corrections to current longitude
            double largeL = D3 + (largeL2
                + 412.0 * Math.Sin(2 * D3)
                + 541.0 * Math.Sin(lM1)) / LUNAR_ARCSEC;
            // G feeds the latitude series chiConst, which is in arcseconds like the longitude
            // corrections; LUNAR_ARCSEC turns both into radians.
            double G = D3 - 2 * F1;

            // Latitude correction terms
            double chiConst = -526 * Math.Sin(G)
                + 44 * Math.Sin(D2 + G)
                - 31 * Math.Sin(-D2 + G)
                - 23 * Math.Sin(lM1 + G)
                + 11 * Math.Sin(-lM1 + G)
                - 25 * Math.Sin(-2 * D2 + D3)
                + 21 * Math.Sin(-D2 + D3);

            // Ecliptic longitude in the 0 - 2pi interval
            double RA = 6.283185307179586 * frac(largeL1 + largeL2 / 1.296E6);

            // Get Cosine and Sine of this ecliptic latitude angle (beta)
            double beta = (18520.0 * Math.Sin(largeL) + chiConst) / LUNAR_ARCSEC;

            // Unit vector of the Moon's direction in ecliptic coordinates. The 1.296E6 divisor
            // above turns the arcsecond correction into revolutions (360 * 3600 arcseconds per
            // turn).
            double cosBeta = Math.Cos(beta);
            double X = cosBeta * Math.Cos(RA);
            double Y = cosBeta * Math.Sin(RA);
            double Z = Math.Sin(beta);

            // Equatorial coordinates of mean equinox, date
            double W = Y * 0.9174820620691818 - Z * 0.3977771559319137;
            // W and T1 rotate the vector about the X axis. The two factors are the cosine and sine
            // that GetMoonPosition labels Earth tilt, given here to more digits, and T1 is the
            // sine of the declination.
            double T1 = Y * 0.3977771559319137 + Z * 0.9174820620691818;
            // T2 is the cosine of the declination and never negative, so Atan(T1/T2) gives a
            // declination between -90 and 90 degrees.
            double T2 = Math.Sqrt(1.0 - T1 * T1);

            lunarDec = (180.0 / Math.PI) * Math.Atan(T1 / T2);
            // Half-angle form: atan(W/(X+cos dec)) equals RA/2, so it is doubled (360/pi) to give
            // the right ascension in degrees.
            lunarRA = (360.0 / Math.PI) * Math.Atan(W / (X + T2));
            // The half-angle formula yields -180 to 180; adding one turn to negative values gives
            // 0 to 360.
            if (lunarRA < 0) lunarRA += 360;
        }

        /// <summary>
        /// Builds the equation of time from the obliquity through y = tan^2(e/2), plus the
        /// eccentricity, the mean longitude and the mean anomaly. The series comes out in radians;
        /// converting it to degrees and multiplying by 4 gives minutes, because one degree of
        /// rotation takes four minutes.
        /// </summary>
        public double calcEquationOfTime(double t)
        {
            double epsilon = calcObliquityCorrection(t);
            double l0 = calcGeomMeanLongSun(t);
            double e = calcEccentricityEarthOrbit(t);
            double m = calcGeomMeanAnomalySun(t);

            double y = Math.Tan(degToRad(epsilon) / 2.0);
            y *= y;

            double sin2l0 = Math.Sin(2.0 * degToRad(l0));
            double sinm = Math.Sin(degToRad(m));
            double cos2l0 = Math.Cos(2.0 * degToRad(l0));
            double sin4l0 = Math.Sin(4.0 * degToRad(l0));
            double sin2m = Math.Sin(2.0 * degToRad(m));

            double Etime = y * sin2l0 - 2.0 * e * sinm + 4.0 * e * y * sinm * cos2l0
                - 0.5 * y * y * sin4l0 - 1.25 * e * e * sin2m;

            return radToDeg(Etime) * 4.0;		// in minutes of time
        }

        /// <summary>
        /// Finds the next sunrise and the next sunset after When, then moves each back onto When's
        /// calendar date, and reports whether it is now day. Latitude is positive north; longitude
        /// is entered positive east and negated here.
        /// </summary>
        public void SunriseSunset(
            System.DateTime When,
            double LatitudeDegrees, double LongitudeDegrees, 
            out System.DateTime Sunrise, out System.DateTime Sunset, out bool Daytime)
        {
            // Solar values are taken once, at 12:00 of When's date, and reused for both events.
            double NowMJD = calcTimeJulianCent(When.Year, When.Month, When.Day + 0.5);

            // Flip the bird for Azimuth true north and longitude west is negative.
            LongitudeDegrees = -LongitudeDegrees;

            double degToRad = Math.PI / 180;
            double decl = this.calcSunDeclination(NowMJD) * degToRad;
            double eqn = this.calcEquationOfTime(NowMJD);
            // Cosine of the hour angle at which the Sun's centre reaches the 90.833 degree zenith
            // distance used for rise and set.
            double cos_ha = Math.Cos(90.833 * degToRad) / (Math.Cos(LatitudeDegrees * degToRad)
                * Math.Cos(decl)) - Math.Tan(LatitudeDegrees * degToRad) * Math.Tan(decl);
            // Clamping keeps Acos defined in polar day or night. A value above 1 gives ha 0, so
            // sunrise and sunset meet at solar noon; below -1 gives ha 180, so they are a full day
            // apart.
            cos_ha = Math.Min(Math.Max(cos_ha, -1), 1);
            double ha = Math.Acos(cos_ha) / degToRad;

            // Minutes after 00:00 of When's date: 720 is noon, each degree of longitude or hour
            // angle is 4 minutes, and the equation of time shifts solar time to clock time.
            // Example: longitude 0, ha 90 and eqn 0 give sunrise at 360 (06:00) and sunset at 1080
            // (18:00).
            double lsr = 720 + 4 * (LongitudeDegrees - ha) - eqn;
            double lss = 720 + 4 * (LongitudeDegrees + ha) - eqn;

            System.DateTime StartOfLocalDay = new System.DateTime(When.Year, When.Month, When.Day, 0, 0, 0);

            Sunrise = StartOfLocalDay + new System.TimeSpan(0, 0, (int)Math.Round(lsr * 60));
            Sunset = StartOfLocalDay + new System.TimeSpan(0, 0, (int)Math.Round(lss * 60));

            // Make sure these are during the current local day
            System.TimeSpan aDay = new System.TimeSpan(1, 0, 0, 0);
            // Stepping back by days and then adding one back leaves the first sunrise at or after
            // When. Example: with When at 10:00, a 06:00 sunrise becomes 06:00 the next day, while
            // an 18:00 sunset stays today.
            while (Sunrise >= When)
                Sunrise -= aDay;
            Sunrise += aDay;

            // Sunset gets the same treatment, so Daytime below is true when the next sunset comes
            // before the next sunrise.
            while (Sunset >= When)
                Sunset -= aDay;
            Sunset += aDay;

            // See if we are "after sunset" for today
            Daytime = Sunset < Sunrise;

            // The time we have is really for midnight in the right time zone.  So our "sunrise" really occurs on the prior day if we're not
            // in the right time zone.  Back things off by one day if that's the case.
            if (Sunrise.Day != When.Day)
                Sunrise -= aDay;
            if (Sunset.Day != When.Day)
                Sunset -= aDay;
        }

        // Moon phases (always in UTC)
        public double LunarMonthDays { get { return lunarMonth; } }

        //////////////////////////////////
        // BadMoonAge
        // Computes the moon age from a reference new moon. This could be off by a day, maybe.
        // Do NOT use this if you want accurate positioning for astronomy.
        public double BadMoonAge(DateTime When)
        {
            // The Julian date carries the time of day, and modulo returns a value from 0 up to
            // lunarMonth, which is the age in days since lunarOffset. Example: a date exactly one
            // lunarMonth after lunarOffset gives an age of about 0.
            double YJD = FullJulianDate(When);

            double maa = modulo(YJD - lunarOffset, lunarMonth);
            if (maa < 0)
                maa += lunarMonth;
            if (maa > lunarMonth)
                maa -= lunarMonth;
            return maa;
        }

        //////////////////////////////////
        // MoonAge
        // Get a rational moon age, that's within a fraction of a day of the timestamp passed in
        public double MoonAge(DateTime When)
        {
            // Searching from one synodic month before When finds the new moon that began the
            // current cycle. The age is measured from that new moon to When.
            double SearchCycle = FullJulianDate(When) - lunarMonth;
            // NextMoonPhase returns the first new moon at or after the search start, so the
            // returned age is the number of days since that new moon.
            double Cycle = NextMoonPhase(SearchCycle, MoonPhase.New);	// Next new moon.
            return FullJulianDate(When) - Cycle;
        }

        // Returns the Julian date of the next occurrence of the desired phase after Cycle.
        public double NextMoonPhase(double Cycle, MoonPhase DesiredPhase)
        {
            // Only the four principal phases are computed; the others return 0.
            bool AtQuarter = (int)DesiredPhase % 2 != 0;
            if (AtQuarter)
                return 0;

            // 0-7 ==> 0, .125, .25, .375, .5, .625, .75, .875
            double PhaseOffset = (int)DesiredPhase / 8.0;

            // k counts lunations from the date that ApparentMoonEvent returns for k = 0, and the
            // offset picks the phase within that lunation. Example: FirstQuarter is value 2, so
            // the offset is 0.25.
            double PhaseYMD = Math.Floor((Cycle - 2451550.09766) / 29.530588861) + PhaseOffset;

            // The estimate is moved back one lunation while it is more than a month past Cycle,
            // then forward while it is before Cycle, so the result is the first event at or after
            // Cycle.
            double FtcCycle = MoonEvent(PhaseYMD);

            // See if we need to adjust backward or forward in time to get to the desired date.
            while (FtcCycle - Cycle > 29.530588861)
            {
                PhaseYMD -= 1.0;
                FtcCycle = MoonEvent(PhaseYMD);
            }
            while (FtcCycle < Cycle)
            {
                PhaseYMD += 1.0;
                FtcCycle = MoonEvent(PhaseYMD);
            }

            return FtcCycle;
        }
        /// <summary>
        /// Turns a lunation number k into the Julian date of the phase that k encodes: the mean
        /// time from ApparentMoonEvent plus periodic corrections. The fractional part of k picks
        /// the phase, and the correction sums coefficient * E^power * sin(argument) over 16 terms.
        /// </summary>
        private double MoonEvent(double k)
        {
            double ap1 = this.ApparentMoonEvent(k);
            // t is centuries from J2000 at the mean event and drives the slow secular terms below.
            double t = (ap1 - j2000) / 36525.0;

            // Eccentricity factor of the Earth's orbit
            double E = 1.0 - (7.4E-06 * t + 0.002516) * t;

            // Sun's mean anomaly (M)
            double M = 2.5534 + 29.1053567 * k - (1.1E-07 * t + 1.4E-06) * t * t;

            // Moon's mean anomaly (M')
            double Mprime = 201.5643 + 385.81693528 * k + ((-5.8E-08 * t + 1.238E-05) * t + 0.0107582) * t * t;

            // Moon's argument of latitude (F)
            double F = 160.7108 + 390.67050284 * k + ((1.1E-08 * t - 2.27E-06) * t - 0.0016118) * t * t;

            // Lunar longitude of ascending node (OMEGA)
            double omega = 127.7746 - 1.56375588 * k + (2.15E-06 * t + 0.0020672) * t * t;

            // The arguments are reduced to 0 to 2*pi radians before the sine series.
            M = modulo(M * (Math.PI / 180.0), 2 * Math.PI);
            Mprime = modulo(Mprime * (Math.PI / 180.0), 2 * Math.PI);
            F = modulo(F * (Math.PI / 180.0), 2 * Math.PI);
            omega = modulo(omega * (Math.PI / 180.0), 2 * Math.PI);

            // Periodic term coefficients per phase
            double[,] Apr = {
                    {-0.40720, 0.17241, 0.01608, 0.01039, 0.00739, -0.00514, 0.00208, -0.00111, -0.00057, 0.00056, -0.00042, 0.00042, 0.00038, -0.00024, -0.00017, -0.00007 },	/*0*/ /*New*/
                    { -0.62801, 0.17172, -0.01183, 0.00862, 0.00804, 0.00454, 0.00204, -0.00180, -0.00070, -0.00040, -0.00034, 0.00032, 0.00032, -0.00028, 0.00027, -0.00017 },	/*2*/ /*First Quarter*/
                    { -0.40614, 0.17302, 0.01614, 0.01043, 0.00734, -0.00515, 0.00209, -0.00111, -0.00057, 0.00056, -0.00042, 0.00042, 0.00038, -0.00024, -0.00017, -0.00007 },	/*4*/ /*Full*/
                    { -0.62801, 0.17172, -0.01183, 0.00862, 0.00804, 0.00454, 0.00204, -0.00180, -0.00070, -0.00040, -0.00034, 0.00032, 0.00032, -0.00028, 0.00027, -0.00017 }	/*6*/ /*Last Quarter*/
    };
            // Powers of E for each term
            double[] Age = { 0, 1, 0, 0, 1, 1, 2, 0, 0, 1, 0, 1, 1, 1, 0, 0 };
            // Age and mP give the power of E for each of the 16 terms, for new/full and for
            // quarters respectively.
            double[] mP = { 0, 1, 1, 0, 0, 1, 2, 0, 0, 0, 1, 1, 1, 2, 1, 0 };
            double[] NewFullArgs = { Mprime, M, 2 * Mprime, 2 * F, Mprime - M, Mprime + M, 2 * M, Mprime - 2 * F, Mprime + 2 * F, 2 * Mprime + M, 3 * Mprime, M + 2 * F, M - 2 * F, 2 * Mprime - M, omega, Mprime + 2 * M };
            double[] QuarterArgs = { Mprime, M, Mprime + M, 2 * Mprime, 2 * F, Mprime - M, 2 * M, Mprime - 2 * F, Mprime + 2 * F, 3 * Mprime, 2 * Mprime - M, M + 2 * F, M - 2 * F, Mprime + 2 * M, 2 * Mprime + M, omega };

            // A fraction of 0 selects row 0 (New), .25 row 1, .5 row 2 (Full) and .75 row 3.
            // Example: k = -3.5 has a fraction of .5 and selects Full.
            int Phase = (int)Math.Round((k - Math.Floor(k)) * 4); // 0, 1, 2 or 3
            Phase = Math.Max(0, Math.Min(4, Phase));

            double[] Powers;
            double[] Args;
            double corrections;
            // Even rows use the new/full argument list with no extra term. Odd rows use the
            // quarter list and add a correction that is positive for First Quarter and negated for
            // Last Quarter (Phase 3).
            if (Phase % 2 == 0) /* New or Full */
            {
                Powers = Age;
                Args = NewFullArgs;
                corrections = 0.0;
            }
            else /* First Quarter or Last Quarter */
            {
                Powers = mP;
                Args = QuarterArgs;
                corrections =
                  0.00306 - 0.00038 * E * Math.Cos(M) + 0.00026 * Math.Cos(Mprime) - 0.00002 * Math.Cos(Mprime - M) + 0.00002 * Math.Cos(Mprime + M) + 0.00002 * Math.Cos(2 * F);
                if (Phase > 2)
                    corrections = -corrections;
            }

            double Bq = corrections;
            // Each pass adds Apr[Phase, I] * E^Powers[I] * sin(Args[I]) to the running correction,
            // in days.
            for (int I = 0; I < Args.Length; I++)
            {
                double apk = modulo(Args[I], 2 * Math.PI);
                double bf = Apr[Phase, I] * Math.Pow(E, Powers[I]) * Math.Sin(apk);
                Bq = Bq + bf;
            }
            return ap1 + Bq;
        }
        /// <summary>
        /// Mean Julian date of lunation k: 29.530588861 days per lunation plus a small polynomial
        /// in centuries. Centuries are first estimated as k/1236.85 (36525/29.530588861 lunations
        /// per century), then recomputed from the first estimate's date, and the polynomial is
        /// evaluated again with that value.
        /// </summary>
        private double ApparentMoonEvent(double k)
        {
            double[] M = { 7.3E-10, -1.5E-07, 0.00015437 };
            double num1 = k / 1236.85;
            double num2 = 2451550.09766 + k * 29.530588861 + ((M[0] * num1 + M[1]) * num1 + M[2]) * num1 * num1;
            num1 = (num2 - j2000) / 36525.0;
            double num3 = 2451550.09766 + k * 29.530588861 + ((M[0] * num1 + M[1]) * num1 + M[2]) * num1 * num1;
            return num3;
        }

        // Sun events (does NOT convert UTC to local time)
        // Returns times for solstices and equinoxes closest to the date given.
        public enum SunEvent
        {
            /// <summary>
            /// Each value times 90 is the target apparent solar longitude in degrees in
            /// NextOrPreviousSunEvent.
            /// </summary>
            VernalEquinox = 0,
            SummerSolstice = 1,
            AtumnalEquinox = 2,
            WinterSolstice = 3
        }
        /// <summary>
        /// Fills two four-element arrays indexed by SunEvent, with one independent search per event
        /// and direction, so each slot holds that event's previous or next time relative to
        /// FromWhen.
        /// </summary>
        public void GetClosestSunEvents(DateTime FromWhen, out DateTime[] PreviousEvents, out DateTime[] NextEvents)
        {
            PreviousEvents = new DateTime[4];
            NextEvents = new DateTime[4];
            for (int n = 0; n < 4; n++)
            {
                PreviousEvents[n] = NextOrPreviousSunEvent(FromWhen, false, (SunEvent)n);
                NextEvents[n] = NextOrPreviousSunEvent(FromWhen, true, (SunEvent)n);
            }
        }
        /// <summary>
        /// Finds when the Sun's apparent longitude reaches WhichEvent * 90 degrees, searching
        /// forward or backward from FromWhen; FromWhen is used as given, with no time-zone
        /// conversion.
        /// </summary>
        private DateTime NextOrPreviousSunEvent(DateTime FromWhen, bool NextNotPrevious, SunEvent WhichEvent)
        {
            // Convergence tolerance, in degrees of solar longitude.
            const double age = 0.00003;

            DateTime UTC = FromWhen;
            double JD = calcJD(UTC.Year, UTC.Month, UTC.Day);
            JD += (UTC.Hour + (UTC.Minute + (double)UTC.Second / 60.0) / 60.0) / 24.0;
            double T = calcTimeJulianCent(JD);
            double L = calcSunApparentLong(T); // L is the current Sun Longitude
            double Longi = (int)WhichEvent * 90.0; // the solar longitude of the requested equinox or solstice
            // The first wrap makes the longitude gap negative (target ahead) for a forward search,
            // or positive (target behind) for a backward one, so the first step goes the right
            // way.
            double TLong = L - Longi;
            if (NextNotPrevious)
                while (TLong > age)
                    TLong -= 360.0;
            else
                while (TLong < -age)
                    TLong += 360.0;
            // 0.01 century is 365.25 days, so each step moves about 1.01 days per degree of gap.
            // Example: for L 350 and target 0, a forward search gives TLong -10 and a step of
            // about 10.1 days; a backward search keeps 350 and steps about 355 days back.
            double TDelt = -0.01 * TLong / 360f;
            T += TDelt;
            while (true)
            {
                L = calcSunApparentLong(T);	// Sun apparent longitude
                TLong = L - Longi;
                // Inside the loop the gap is wrapped to -180..180, so a small overshoot is
                // answered by a small step back rather than a near-full year.
                if (TLong < -180) TLong += 360.0;
                if (TLong > 180) TLong -= 360.0;
                if (Math.Abs(TLong) < age)
                    break;
                TDelt = -0.01 * TLong / 360f;
                T += TDelt;
            }
            JD = calcJDFromJulianCent(T);
            // FullDateTime splits the converged Julian date into a date and a time of day.
            UTC = FullDateTime(JD);
            return UTC;
        }

        // Returns times for moon phases closest to the date given.
        public void MoonPhases(DateTime When, out DateTime[] PreviousPhases, out DateTime[] NextPhases)
        {
            DateTime UTC = When;

            // Synch cycle to when and compute/compensate for decimal time
            double LunarCycle = FullJulianDate(UTC);
            double MoonsAge = MoonAge(UTC);

            PreviousPhases = new DateTime[8];
            NextPhases = new DateTime[8];
            for (int n = 0; n < 8; n++) // 0, pi/4, pi/2, 3pi/4, pi, ... 7pi/4.
            {
                if (n % 2 == 0) // Main four phases only
                {
                    // The next time is the first occurrence at or after When; the previous time
                    // repeats the search from one lunarMonth earlier, taking the first occurrence
                    // after that point.
                    double ftc = NextMoonPhase(LunarCycle, (MoonPhase)n);
                    NextPhases[n] = FullDateTime(ftc);
                    ftc = NextMoonPhase(LunarCycle - lunarMonth, (MoonPhase)n);
                    PreviousPhases[n] = FullDateTime(ftc);
                }
                else
                {
                    // Odd indices, the intermediate phases, are set to new DateTime(0), the
                    // zero-tick value, since NextMoonPhase only computes even phases.
                    NextPhases[n] = new DateTime(0);
                    PreviousPhases[n] = new DateTime(0);
                }
            }
        }

        // Julian & date stuff
        private double FullJulianDate(DateTime UtcTime)
        {
            // Midnight Julian date plus the time of day as a day fraction; milliseconds are
            // dropped. Example: 2000-01-01 06:00 gives 2451544.5 + 0.25 = 2451544.75.
            double jd = calcJD(UtcTime.Year, UtcTime.Month, UtcTime.Day);
            jd += (UtcTime.Hour + (UtcTime.Minute + (double)UtcTime.Second / 60.0) / 60.0) / 24.0;
            return jd;
        }

        // Computes a DateTime based on a floating point JD.
        private DateTime FullDateTime(double JulianDate)
        {
            // calcDateFromJD gives the date at midnight, and the difference from that date's
            // midnight Julian date is the day fraction, turned into hours. Example: JD 2451545.0
            // gives 2000-01-01 with fraction 0.5, so 12:00.
            DateTime result = calcDateFromJD(JulianDate);
            double fract = JulianDate - calcJD(result.Year, result.Month, result.Day);

            result = result.Add(FromDecimalHours(fract * 24));
            return result;
        }

        /////
        // Return the moon phase the given # of days into the lunar month
        public MoonPhase MoonAgeToPhase(double Age)
        {
            // Age is wrapped into 0..lunarMonth, then the month is cut into 16 slices. Pairing
            // slices as (n+1)/2 centres each of the eight phases on its eighth of the month, and
            // slice 15 wraps back to New. Example: 1 day is slice 0 (New), 2 days slice 1
            // (WaxingCrescent), 29 days slice 15 (New).
            while (Age < 0)
                Age += lunarMonth;
            while (Age > lunarMonth)
                Age -= lunarMonth;
            int NormalizedPhase = (int)(Math.Floor((Age / lunarMonth) * 16));
            int RealPhase = ((NormalizedPhase + 1) / 2) % 8;
            return (MoonPhase)RealPhase;
        }
        public MoonPhase GetMoonPhase(DateTime When)
        {
            // Uses the age from MoonAge, measured from the new moon that NextMoonPhase finds, not
            // from BadMoonAge's fixed reference.
            return MoonAgeToPhase(MoonAge(When));
        }

        ////////////////////////
        // UTIL FUNCTIONS
        //
        private double modulo(double x, double divisor)
        {
            // The result lies in 0..divisor for a positive divisor, even when x is negative.
            // Example: modulo(-30, 360) = frac(-0.0833) * 360 = 330.
            return (frac(x / divisor) * divisor);
        }
        private double frac(double x)
        {
            // x - Floor(x) lies in 0..1, so a negative input maps to the positive fraction, e.g.
            // frac(-0.25) = 0.75.
            double result = x - Math.Floor(x);
            return (result < 0 ? result + 1 : result);
        }

        /// <summary>
        /// Same lunar series as calcLunarEphemeris with rounded constants; the declination is in
        /// degrees and the right ascension in hours from 0 to 24.
        /// </summary>
        public void GetMoonPosition(DateTime When, out double RightAscension, out double Declination)	// RA in hours, all results apparent
        {
            DateTime UTC = When;
            double JD = calcJD(UTC.Year, UTC.Month, UTC.Day);
            JD += (UTC.Hour + (UTC.Minute + (double)UTC.Second / 60.0) / 60.0) / 24.0;
            double T = calcTimeJulianCent(JD);

            double pi2 = Math.PI * 2;
            double LUNAR_ARCSEC = 206264.8062;
            // Cos and Sin of Earth tilt
            double cosEarthTilt = 0.91748;
            double sinEarthTilt = 0.39778;

            double xlMoon = frac(0.606433 + 1336.855225 * T); // mean longitude, in revolutions
            double omegaEarth = pi2 * frac(0.374897 + 1325.552410 * T); // Elongation, in radians
            double me = pi2 * frac(0.993133 + 99.997361 * T);  // Moon's mean anomaly
            double sme = pi2 * frac(0.827361 + 1236.853086 * T); //Sun's mean anomaly
            double latFactor = pi2 * frac(0.259086 + 1342.227825 * T); // Angular distance from ascending node

            double correction = 22640.0 * Math.Sin(omegaEarth) - 4586.0 * Math.Sin(omegaEarth - 2 * sme) + 2370.0 * Math.Sin(2 * sme) +
                769.0 * Math.Sin(2 * omegaEarth) - 668.0 * Math.Sin(me) - 412.0 * Math.Sin(2 * latFactor) -
                212.0 * Math.Sin(2 * omegaEarth - 2 * sme) - 206.0 * Math.Sin(omegaEarth + me - 2 * sme) +
                192.0 * Math.Sin(omegaEarth + 2 * sme) - 165.0 * Math.Sin(me - 2 * sme) - 125.0 * Math.Sin(sme) -
                110.0 * Math.Sin(omegaEarth + me) + 148.0 * Math.Sin(omegaEarth - me) - 55.0 * Math.Sin(2 * latFactor - 2 * sme);
            double longitude = latFactor + (correction + 412.0 * Math.Sin(2.0 * latFactor) + 541.0 * Math.Sin(me)) / LUNAR_ARCSEC;

            double G = latFactor - 2 * sme;
            double chi = -526 * Math.Sin(G) + 44 * Math.Sin(omegaEarth + G) - 31 * Math.Sin(-omegaEarth + G) - 23 * Math.Sin(me + G) + 11 * Math.Sin(-me + G) - 25 * Math.Sin(-2 * omegaEarth + latFactor) + 21 * Math.Sin(-omegaEarth + latFactor);


            // Right Ascension
            double raMe = pi2 * frac(xlMoon + correction / 1.296E6);
            double beta = (18520.0 * Math.Sin(longitude) + chi) / LUNAR_ARCSEC;

            // RIGHT ASCENSION
            double cosBeta = Math.Cos(beta);
            double cosBetaCosRa = cosBeta * Math.Cos(raMe);
            double cosBetaSinRa = cosBeta * Math.Sin(raMe);
            double sinBeta = Math.Sin(beta);
            double w2 = cosBetaSinRa * cosEarthTilt - sinBeta * sinEarthTilt;
            double w3 = cosBetaSinRa * sinEarthTilt + sinBeta * cosEarthTilt;
            double w2Sq = Math.Sqrt(1.0 - w3 * w3);
            Declination = (360.0 / pi2) * Math.Atan(w3 / w2Sq);			// DEC
            // 48/(2*pi) equals 24/pi, so one factor doubles the half-angle Atan and turns radians
            // into hours.
            RightAscension = (48.0 / pi2) * Math.Atan(w2 / (cosBetaCosRa + w2Sq));	// RA
            if (RightAscension < 0.0) RightAscension += 24.0;      /* 0 - 24 hrs */
        }

        /// <summary>
        /// Sidereal angle in degrees as a polynomial in Julian centuries, wrapped to 0..360, then
        /// converted to hours with the east-positive longitude added. The sum is not wrapped again,
        /// so it can exceed 24 or go below 0.
        /// </summary>
        private double LocalSideralTime(double JulianCentury, double Longitude)
        {
            double T = JulianCentury;
            double sidtim0 = ((-T / 38710000.0 + 0.000387933) * T + 13185000.770053742) * T + 280.46061837;
            double sidtimh = modulo(sidtim0, 360);
            return (sidtimh / 15 + Longitude / 15);
        }

        // Apparent elevation to horizontal (not corrected for atmospheric refraction)
        public double MoonAltitude(DateTime When, double Latitude, double Longitude)
        {
            DateTime UTC = When;
            double MoonDec; // Dec / Declination
            double MoonRA; // Ascension
            GetMoonPosition(When, out MoonRA, out MoonDec);
            double JD = calcJD(UTC.Year, UTC.Month, UTC.Day) + (UTC.Hour + (UTC.Minute + (double)UTC.Second / 60.0) / 60.0) / 24.0;
            double T = calcTimeJulianCent(JD);
            double MJD = calcModifiedJD(JD);
            double SIDT = LocalSideralTime(T, Longitude);
            // Hour angle is local sidereal time minus right ascension, both in hours, times 15 to
            // give degrees.
            double hourAngle = degToRad(15 * (SIDT - MoonRA));
            // sin(altitude) = sin(lat) sin(dec) + cos(lat) cos(dec) cos(H); Asin then gives the
            // altitude in degrees.
            double S = Math.Sin(degToRad(Latitude)) * Math.Sin(degToRad(MoonDec)) + Math.Cos(degToRad(Latitude)) * Math.Cos(degToRad(MoonDec)) * Math.Cos(hourAngle);
            double Altitude = Math.Asin(S) / Math.PI * 180;
            return Altitude;
        }
        /// <summary>
        /// Fits a parabola through three samples at x = -1, 0 and 1, and returns its vertex (xe,
        /// ye), its roots, and in nz the number of roots within -1..1. A lower root below -1 is
        /// replaced by the upper one, so with one root in range z1 holds it. Example: ym -1, yz 0,
        /// yp 0.5 give roots 0 and 3, nz 1 and z1 0.
        /// </summary>
        void Quadratic(double ym, double yz, double yp,
            out int nz, out double z1, out double z2,
            out double xe, out double ye)
        {
            double a, b, c, dis, dx;

            /* quadratic routine */
            nz = 0;
            a = 0.5 * (ym + yp) - yz;
            b = 0.5 * (yp - ym);
            c = yz;
            xe = -b / (2 * a);
            ye = (a * xe + b) * xe + c;
            dis = b * b - 4.0 * a * c;     /* discriminant */
            if (dis > 0.0)
            {        /* roots are real */
                dx = 0.5 * Math.Sqrt(dis) / Math.Abs(a);
                z1 = xe - dx;
                z2 = xe + dx;
                if (Math.Abs(z1) <= 1.0)
                    nz += 1;
                if (Math.Abs(z2) <= 1.0)
                    nz += 1;
                if (z1 < -1.0)
                    z1 = z2;
            }
            else
            {
                z1 = z2 = 0.0;
            }
        }
        // De-unit conversion
        private TimeSpan FromDecimalHours(double hrs)
        {
            // Splits decimal hours into whole hours, minutes, seconds and milliseconds, each
            // floored. Example: 1.5125 gives 1 h 30 min 45 s.
            int hr = (int)Math.Floor(hrs);
            double mn = (hrs - hr) * 60;
            int mnI = (int)Math.Floor(mn);
            double ss = (mn - mnI) * 60;
            int ssI = (int)Math.Floor(ss);
            int msI = (int)Math.Floor((ss - ssI) * 1000);
            return new TimeSpan(0, hr, mnI, ssI, msI);
        }

        /// <summary>
        /// Scans the local calendar day of When in two-hour windows, sampling the Moon's altitude
        /// every hour and fitting a parabola to each three samples to find where it crosses the
        /// threshold. Times are returned as UTC. A missing event leaves its flag false and its time
        /// at new DateTime(0).
        /// </summary>
        public void MoonRiseSet(DateTime When, double Latitude, double Longitude, out bool Rises, out DateTime RisesWhen, out bool Sets, out DateTime SetsWhen, out bool IsUp)
        {
            // The day boundary is local: the scan starts at 00:00 of When's local date, converted
            // to UTC.
            DateTime UTC = When.ToLocalTime().Date; // Today
            DateTime StartOfDay = new DateTime(UTC.Year, UTC.Month, UTC.Day, 0, 0, 0);
            DateTime UStart = StartOfDay.ToUniversalTime();

            // Altitudes are raised by 8/60 degree, so the Moon counts as up when it is above -8
            // arcminutes.
            const double Twilight = 8.0 / 60.0;

            Sets = Rises = false;
            SetsWhen = RisesWhen = new DateTime(0);
            DateTime t0 = UStart;

            TimeSpan h0 = new TimeSpan(1, 0, 0);
            TimeSpan h = h0;
            // IsUp is taken at When itself; a is then reset to the altitude at the scan start,
            // which is the first sample of the first window.
            double a = MoonAltitude(When.ToUniversalTime(), Latitude, Longitude) + Twilight;
            IsUp = a > 0f;
            a = MoonAltitude(t0, Latitude, Longitude) + Twilight;

            double rise = 0, set = 0; // Time of rise and set
            // b is the hour of each window's middle sample counted from the scan start, so a root
            // x maps to b + x hours.
            double b = 1; // Hour to try for moon up and down, starting morning to evening

            // b runs 1, 3, ... 23, twelve windows covering 24 hours, and the loop also stops once
            // both events are found. Each window starts from the previous window's last sample (a
            // = d below).
            while (!(Rises && Sets) && b < 24.1)
            {
                double c = MoonAltitude(t0 + h, Latitude, Longitude) + Twilight;
                double d = MoonAltitude(t0 + h + h, Latitude, Longitude) + Twilight;

                int nz; double x1, x2, xe, ye;
                Quadratic(a, c, d, out nz, out x1, out x2, out xe, out ye);

                // With one crossing, a start value at or below zero means the Moon was down and
                // now rises; otherwise it sets.
                if (nz == 1) // One zero, there should be only one rise and one set
                {
                    if (a <= 0) // did not rise before
                    {
                        Rises = true;
                        rise = b + x1;
                    }
                    else			// Did not set before
                    {
                        Sets = true;
                        set = b + x1;
                    }
                }

                if (nz == 2) // two zeros, both rising and setting within the interval
                {
                    Sets = Rises = true;
                    // With two crossings, a vertex at or below zero means the curve dips, so the
                    // Moon sets at the first root and rises at the second; otherwise it rises
                    // first.
                    if (ye <= 0)
                    {
                        rise = b + x2;
                        set = b + x1;
                    }
                    else
                    {
                        rise = b + x1;
                        set = b + x2;
                    }
                }
                a = d;
                t0 = t0 + (h + h);
                b += 2.0; // hours are 1, 3, 5, 7, 9, 11
            }

            // The fractional hours are added to the UTC start of the local day.
            if (Rises)
                RisesWhen = UStart + FromDecimalHours(rise);
            if (Sets)
                SetsWhen = UStart + FromDecimalHours(set);
        }
    }
}
