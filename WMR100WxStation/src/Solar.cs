/*
 * Computes solar and lunar ephemerides from calendar dates. Julian dates become Julian centuries
 * T, which drive a chain of solar series (mean longitude and anomaly, equation of centre, apparent
 * longitude, obliquity) ending in declination, right ascension and the equation of time;
 * SunriseSunset turns the last two into event times. The lunar side takes the moon's age as a
 * Julian date modulo a fixed cycle and maps it to a phase or to the next new and full moon.
 * Position, altitude and rise and set times come from a truncated series. The class holds no
 * instance state, only constants.
 */
using System;
using DalleRo;

namespace WMR100WxStation
{
    class Solar
    {
/// <summary>
/// Cycle length in days. Ages wrap into [0, lunarMonth), and MoonAge is zero at Julian date
/// lunarOffset.
/// </summary>
private const double lunarMonth = 29.530588853;
private const double lunarOffset = 2451550.1;
private const double mjdOffset = 2400000.5;

private double radToDeg(double angleRad)
{
    return (180.0 * angleRad / Math.PI);
}

private double degToRad(double angleDeg)
{
    return (Math.PI * angleDeg / 180.0);
}

/// <summary>
/// 1 March: floor(275·3/9) = 91 and floor(12/12) = 1, so 91 - 2 + 1 - 30 = 60 in a common year and
/// 61 in a leap year; January reduces to dy.
/// </summary>
private int calcDayOfYear(int mn, int dy, bool lpyr)
{
    double k = (lpyr) ? 1 : 2;
    int doy = (int) (Math.Floor((275 * mn / 9.0)) - k * Math.Floor((mn + 9) / 12.0) + dy - 30);
    return doy;
}

/// <summary>
/// Julian days begin at noon, so floor(jd + 1.5) mod 7 counts from Sunday: JD 2451544.5 gives
/// 2451546 % 7 = 6, Saturday.
/// </summary>
private string calcDayOfWeek(double juld)
{
    int dayOfWeek = (int) Math.Floor(juld + 1.5) % 7;
    string[] dayOfWeeks = {"Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"};
    return (dayOfWeek >= 0) ? dayOfWeeks[dayOfWeek] : "Saturday";
}

/// <summary>
/// Julian date at 0h, ending in .5. January and February count as months 13 and 14 of the prior
/// year, and B is the Gregorian correction. For 2000-01-01: year 1999, month 13, A = 19, B = -13,
/// so 2452653 + 428 + 1 - 13 - 1524.5 = 2451544.5.
/// </summary>
private double calcJD(int year, int month, int day)
{
    if (month <= 2) 
    {
        year-=1;
        month+=12;
    }
    double A, B;
    if ((year<1582) && (month<10) && (day<15))
        A=B=0;
    else
    {
        A = Math.Floor(year / 100.0);
        B = 2 - A + Math.Floor(A / 4.0);
    }
    double JD = Math.Floor(365.25*(year+4716)) + Math.Floor(30.6001*(month+1)) + day + B - 1524.5;
    return JD;
}

private double calcModifiedJD(double jd)
{
    double modifiedJD = jd - 2400000.5;
    return modifiedJD;
}

/// <summary>
/// Inverse of calcJD; alpha removes the Gregorian correction from day 2299161 on. The fraction f is
/// truncated away with DAY, so the result is midnight: 2451544.5 gives Z 2451545, C 6715, E 14, DAY
/// 1, month 1, year 2000.
/// </summary>
private DateTime calcDateFromJD(double jd)
{
    double Z = Math.Floor(jd + 0.5);
    double f = jd + 0.5 - Z;
    double A, alpha;
    if (Z < 2299161)
    {
        A = Z;
    }
    else
    {
        alpha = Math.Floor((Z - 1867216.25) / 36524.25);
        A = Z + 1 + alpha - Math.Floor(alpha / 4);
    }
    double B = A + 1524;
    double C = Math.Floor((B - 122.1) / 365.25);
    double D = Math.Floor(365.25 * C);
    double E = Math.Floor((B - D) / 30.6001);
    int DAY = (int) (B - D - Math.Floor(30.6001 * E) + f);

    int MM = (int) ((E < 14) ? E - 1 : E - 13);
    int YYYY = (int) ((MM > 2) ? C - 4716 : C - 4715);

    return new DateTime(YYYY, MM, DAY, 0, 0, 0);
}

/// <summary>
/// Julian centuries from JD 2451545.0, the T that the series below take.
/// </summary>
private double calcTimeJulianCent(double jd)
{
    double T = (jd - 2451545.0) / 36525.0;
    return T;
}

private double calcJDFromJulianCent(double t)
{
	double JD = t * 36525.0 + 2451545.0;
	return JD;
}

/// <summary>
/// Degrees folded into [0, 360]; the mean anomaly below is not wrapped, as it only reaches Sin and
/// Cos.
/// </summary>
private double calcGeomMeanLongSun(double t)
{
    double L0 = 280.46646 + t * (36000.76983 + 0.0003032 * t);
    while(L0 > 360.0) L0 -= 360.0;
    while(L0 < 0.0) L0 += 360.0;
    return L0;
}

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
/// Equation of centre in degrees. Added to the mean longitude it gives the true longitude; added to
/// the mean anomaly it gives the true anomaly.
/// </summary>
private double calcSunEqOfCenter(double t)
{
    double m = calcGeomMeanAnomalySun(t);
    double mrad = degToRad(m);
    double sinm = Math.Sin(mrad);
    double sin2m = Math.Sin(mrad+mrad);
    double sin3m = Math.Sin(mrad+mrad+mrad);
    double C = sinm * (1.914602 - t * (0.004817 + 0.000014 * t)) + sin2m * (0.019993 - 0.000101 * t) + sin3m * 0.000289;
    return C;
}

private double calcSunTrueLong(double t)
{
	double l0 = calcGeomMeanLongSun(t);
	double c = calcSunEqOfCenter(t);
	double O = l0 + c;
	return O;
}

private double calcSunTrueAnomaly(double t)
{
    double m = calcGeomMeanAnomalySun(t);
    double c = calcSunEqOfCenter(t);
    double v = m + c;
    return v;
}

private double calcSunRadVector(double t)
{
    double v = calcSunTrueAnomaly(t);
    double e = calcEccentricityEarthOrbit(t);
    double R = (1.000001018 * (1 - e * e)) / (1 + e * Math.Cos(degToRad(v)));
    return R;
}

/// <summary>
/// omega, in degrees, is shared with calcObliquityCorrection; its sine shifts true longitude to
/// apparent longitude.
/// </summary>
private double calcSunApparentLong(double t)
{
    double o = calcSunTrueLong(t);
    double omega = 125.04 - 1934.136 * t;
    double lambda = o - 0.00569 - 0.00478 * Math.Sin(degToRad(omega));
    return lambda;
}

private double calcMeanObliquityOfEcliptic(double t)
{
	double seconds = 21.448 - t*(46.8150 + t*(0.00059 - t*(0.001813)));
	double e0 = 23.0 + (26.0 + (seconds/60.0))/60.0;
	return e0;
}

private double calcObliquityCorrection(double t)
{
    double e0 = calcMeanObliquityOfEcliptic(t);
    double omega = 125.04 - 1934.136 * t;
    double e = e0 + 0.00256 * Math.Cos(degToRad(omega));
    return e;
}

/// <summary>
/// Newton iteration on E - ecc·sin E = M, starting from E = M. M enters in degrees, and E is
/// returned in radians once a step is at most 1e-12.
/// </summary>
private double kepler(double m, double ecc)
{
    m *= (Math.PI / 180.0);
    double e = m;
    double delta = 1.0;
    while (Math.Abs(delta) > 0.000000000001)
    {
        delta = e - ecc * Math.Sin(e) - m;
        e -= delta / (1 - ecc * Math.Cos(e));
    }
    return e;
}

/// <summary>
/// The whole day goes to calcJD and the fraction is added back, so day 15.5 means noon of the 15th.
/// </summary>
public double calcTimeJulianCent(int year, int month, double day)
{
	double jd = calcJD(year, month, (int)day);

	jd += (day - (int)day);

	return calcTimeJulianCent(jd);
}

/// <summary>
/// Atan2 keeps the quadrant, giving degrees from -180 to 180.
/// </summary>
public double calcSunRtAscension(double t)
{
	double e = calcObliquityCorrection(t);
	double lambda = calcSunApparentLong(t);
	double tananum = (Math.Cos(degToRad(e)) * Math.Sin(degToRad(lambda)));
	double tanadenom = (Math.Cos(degToRad(lambda)));
	double alpha = radToDeg(Math.Atan2(tananum, tanadenom));

	return alpha;
}

public double calcSunDeclination(double t)
{
	double e = calcObliquityCorrection(t);
	double lambda = calcSunApparentLong(t);

	double sint = Math.Sin(degToRad(e)) * Math.Sin(degToRad(lambda));
	double theta = radToDeg(Math.Asin(sint));
	return theta;
}

/// <summary>
/// Same series as GetMoonPosition, but right ascension is returned in degrees. frac keeps each mean
/// argument within one revolution. Corrections are in arcseconds, divided by 1296000 per revolution
/// or by 180·3600/π per radian.
/// </summary>
public void calcLunarEphemeris(double T, out double lunarDec, out double lunarRA)
{
	double L_0 = frac(0.606433 + 1336.855225 * T);					//mean longitude of moon in revolutions
	double l = 2 * Math.PI * frac(0.374897 + 1325.55241 * T);			//mean anomaly of moon
	double ls = 2 * Math.PI * frac(0.993133 + 99.997361 * T);			//mean anomaly of sun
	double D = 2 * Math.PI * frac(0.827361 + 1236.853086 * T);			//difference in longitude of moon and sun
	double F = 2 * Math.PI * frac(0.259086 + 1342.227825 * T);			// mean distance of moon from its ascending node

	// corrections to mean longitude in arcsec
	double dL_0 = 22640 * Math.Sin(l)
				- 4586 * Math.Sin(l - 2 * D)
				+ 2370 * Math.Sin(2 * D)
				+ 769 * Math.Sin(2 * l)
				- 668 * Math.Sin(ls)
				- 412 * Math.Sin(2 * F)
				- 212 * Math.Sin(2 * l - 2 * D)
				- 206 * Math.Sin(l + ls - 2 * D)
				+ 192 * Math.Sin(l + 2 * D)
				- 165 * Math.Sin(ls - 2 * D)
				- 125 * Math.Sin(D)
				- 110 * Math.Sin(l + ls)
				+ 148 * Math.Sin(l - ls)
				- 55 * Math.Sin(2 * F - 2 * D);

	// true moon's mean longitude
	double L = F + (dL_0 + 412 * Math.Sin(2 * F) + 541 * Math.Sin(ls)) / (180 * 3600 / Math.PI);

	// corrections to latitude in arcsec
	double S = F - 2 * D;
	double Sig = - 526 * Math.Sin(S)
		+ 44 * Math.Sin(l + S)
		- 31 * Math.Sin(-l + S)
		- 23 * Math.Sin(ls + S)
		+ 11 * Math.Sin(-ls + S)
		- 25 * Math.Sin(-2 * l + F)
		+ 21 * Math.Sin(-l + F);

	double L_moon = 2 * Math.PI * frac(L_0 + dL_0 / 1296000);        // in radians
	double B_moon = (18520 * Math.Sin(L) + Sig) / (180 * 3600 / Math.PI);    // in radians

	// convert ecliptic to equatorial coordinates
	double coseclipt = Math.Cos(B_moon);
	double x = coseclipt * Math.Cos(L_moon);
	double y = coseclipt * Math.Sin(L_moon);
	double z = Math.Sin(B_moon);

	double Xeq = 0.9174820620691818 * y - 0.3977771559319137 * z;
	double Yeq = 0.3977771559319137 * y + 0.9174820620691818 * z;   
	// v equals the cosine of the declination and is never negative, so Atan needs no quadrant
	// check.
	double v = Math.Sqrt(1 - Yeq * Yeq);  
	// This half-angle form, doubled, gives RA in -180..180 degrees and needs the 0..360 wrap below.
	lunarDec = (180 / Math.PI) * Math.Atan(Yeq / v);
	lunarRA  = (360 / Math.PI) * Math.Atan(Xeq / (x + v));
	if (lunarRA < 0) lunarRA += 360.0;
}

/// <summary>
/// Series in y = tan²(ε/2), the eccentricity and the sun's mean longitude and anomaly. The radian
/// result becomes degrees, then 4 minutes per degree.
/// </summary>
public double calcEquationOfTime(double t)
{
    double epsilon = calcObliquityCorrection(t);
    double l0 = calcGeomMeanLongSun(t);
    double e = calcEccentricityEarthOrbit(t);
    double m = calcGeomMeanAnomalySun(t);

    double y = Math.Tan(degToRad(epsilon)/2.0);
    y *= y;

    double sin2l0 = Math.Sin(2.0 * degToRad(l0));
    double sinm   = Math.Sin(degToRad(m));
    double cos2l0 = Math.Cos(2.0 * degToRad(l0));
    double sin4l0 = Math.Sin(4.0 * degToRad(l0));
    double sin2m  = Math.Sin(2.0 * degToRad(m));

    double Etime = y * sin2l0 - 2.0 * e * sinm + 4.0 * e * y * sinm * cos2l0
                  - 0.5 * y * y * sin4l0 - 1.25 * e * e * sin2m;

    return radToDeg(Etime)*4.0;	// in minutes of time
}

/// <summary>
/// Uses the same event stepping and Daytime test as RoughSolar.SunriseSunset. Declination and
/// equation of time come from the series above, taken at noon of When's calendar day.
/// calcSunDeclination returns degrees, hence the conversion to radians.
/// </summary>
public void SunriseSunset(DateTime When, double LatitudeDegrees, double LongitudeDegrees, out DateTime Sunrise, out DateTime Sunset, out bool Daytime)
{
    double julianCentury = calcTimeJulianCent(When.Year, When.Month, (double)When.Day + 0.5);

    LongitudeDegrees = -LongitudeDegrees; // work with East positive

    const double DegToRad = Math.PI / 180;
    double solarDec = calcSunDeclination(julianCentury) * DegToRad;
    double ET = calcEquationOfTime(julianCentury);

    double HourAngle = Math.Cos(90.833 * DegToRad) / (Math.Cos(LatitudeDegrees * DegToRad) * Math.Cos(solarDec))
        - Math.Tan(LatitudeDegrees * DegToRad) * Math.Tan(solarDec);
    // When the sun never reaches the 90.833 zenith, the clamp gives an hour angle of 0 or 180
    // degrees instead of NaN.
    HourAngle = Math.Min(Math.Max(HourAngle, -1), 1);
    HourAngle = Math.Acos(HourAngle) / DegToRad;
    double SunriseMinutes = 720 + 4 * (LongitudeDegrees - HourAngle) - ET;
    double SunsetMinutes = 720 + 4 * (LongitudeDegrees + HourAngle) - ET;

    // ToUniversalTime treats an Unspecified When as local; ToLocalTime below treats the
    // Unspecified results as UTC.
    DateTime UtcNow = When.ToUniversalTime();
    DateTime UtcMidnight = new DateTime(UtcNow.Year, UtcNow.Month, UtcNow.Day, 0, 0, 0);
    Sunrise = UtcMidnight + new TimeSpan(0, 0, (int)Math.Round(SunriseMinutes * 60));
    Sunset = UtcMidnight + new TimeSpan(0, 0, (int)Math.Round(SunsetMinutes * 60));
    TimeSpan OneDay = new TimeSpan(1, 0, 0, 0);
    while (Sunrise >= UtcNow) Sunrise -= OneDay;
    Sunrise += OneDay; // one day overshoot ensures we're on the rise after the fall
    while (Sunset >= UtcNow) Sunset -= OneDay;
    Sunset += OneDay;
    Daytime = Sunset < Sunrise;
    Sunrise = Sunrise.ToLocalTime();
    if (Sunrise.Day != When.Day) Sunrise -= OneDay;
    Sunset = Sunset.ToLocalTime();
    if (Sunset.Day != When.Day) Sunset -= OneDay;
}

    // MOON

public double MoonAge(DateTime When)
{
    // JD - lunarOffset modulo lunarMonth, in days: JD lunarOffset + 14.765 gives 14.765, and 30
    // days past lunarOffset gives about 0.47.
    When = When.ToUniversalTime();
double n = FullJulianDate(When);
double moon = modulo(n - lunarOffset, lunarMonth);
if (moon < 0) moon += lunarMonth;
if (moon > lunarMonth) moon-=lunarMonth;
return  moon;
}

/// <summary>
/// The next new moon is the rest of the cycle away. The next full moon is half a cycle minus the
/// age, moved a cycle on if already past: age 20 gives 9.53 and 24.30 days. At age 0 the new moon
/// is a full cycle ahead.
/// </summary>
public void NextMoonPhases(DateTime When, out DateTime NewMoon, out DateTime FullMoon)
{
    DateTime When2 = When.ToUniversalTime();

    double age = MoonAge(When);
    double nextNew = lunarMonth - age;
    double nextFull = (lunarMonth / 2.0) - age;
    if (nextFull < 0) nextFull += lunarMonth;

    double jd = FullJulianDate(When2);
    double newJD = jd + nextNew;
    double fullJD = jd + nextFull;

    NewMoon = FullDateTime(newJD);
    FullMoon = FullDateTime(fullJD);

    NewMoon = NewMoon.ToLocalTime();
    FullMoon = FullMoon.ToLocalTime();
}

/// <summary>
/// Adds the time of day to calcJD. The fields are used as given, so callers pass UTC.
/// </summary>
private double FullJulianDate(DateTime UtcTime)
{
    double jd = calcJD(UtcTime.Year, UtcTime.Month, UtcTime.Day);
    jd += ((double)UtcTime.Hour + ((double)UtcTime.Minute + (double)UtcTime.Second / 60.0) / 60.0) / 24.0;

    return jd;
}

/// <summary>
/// The Julian date minus the date's midnight Julian date is the time of day, added as hours.
/// </summary>
private DateTime FullDateTime(double JulianDate)
{
    DateTime UtcTime = calcDateFromJD(JulianDate);

    // presume whole date correct (not rounded to next day by Julian routine)
    double jd = JulianDate - calcJD(UtcTime.Year, UtcTime.Month, UtcTime.Day);
    UtcTime += FromDecimalHours(jd * 24.0);

    return UtcTime;
}

    /// map the provided current lunar age into one of the standard moon phases
public MoonPhase MoonAgeToPhase(double Age)
{
    // normalize the age
    while (Age < 0) Age += lunarMonth;
    while (Age > lunarMonth) Age -= lunarMonth;

    // Sixteenths of a cycle; (slot + 1) / 2 centres the 8 phases, so slots 15 and 0 give 0 and
    // slots 1-2 give 1. Age 2.0 days: floor(2/29.53·16) = 1, then 1. An age of exactly lunarMonth
    // gives slot 16, then 8 % 8 = 0.
    Int32 ageIndex = (Int32) Math.Floor(Age / lunarMonth * 16);  // convert age into a 16-phase index
    ageIndex = ((ageIndex + 1) / 2) % 8;   // convert to an 8-phase index
    return (MoonPhase) ageIndex;
}


public MoonPhase GetMoonPhase(DateTime When)
{
    return MoonAgeToPhase(MoonAge(When));
}

/// <summary>
/// Lies in [0, divisor) for a positive divisor even when x is negative: modulo(-1, 360) =
/// frac(-0.00278)·360 = 359.
/// </summary>
private double modulo(double x, double divisor)
{
    double result = frac(x / divisor) * divisor;
    return result;
}

private double frac(double x)
{
    double y = x - Math.Floor(x);
    return ((y < 0) ? y + 1.0 : y);
}

/// <summary>
/// Right ascension comes out in hours and declination in degrees; When's fields are read as given.
/// Atan lies within ±π/2, so 48/2π maps the doubled half-angle onto ±12 hours.
/// </summary>
public void GetMoonPosition(DateTime When, out double RightAscension, out double Declination)
{
    double jd = calcJD(When.Year, When.Month, When.Day);
    jd += ((double)When.Hour + ((double)When.Minute + (double)When.Second / 60.0) / 60.0) / 24.0;
    double t = calcTimeJulianCent(jd);
    double twopi = 2 * Math.PI;
    double arc = 206264.8062;
    double coseps = 0.91748;
    double sineps = 0.39778;
    double L_0 = frac(0.606433 + 1336.855225 * t);        // mean longitude of moon (revolutions)
    double l = twopi * frac(0.374897 + 1325.55241 * t);   // mean anomaly of moon (radians)
    double ls = twopi *frac(0.993133 + 99.997361 * t);    // mean anomaly of sun (radians)
    double D = twopi * frac(0.827361 + 1236.853086 * t);	//	difference
    double F = twopi * frac(0.259086 + 1342.227825 * t);	// mean distance (radians)

    // corrections to mean longitude (arcsec)
    double dL_0 = 22640 * Math.Sin(l) 
		  - 4586 * Math.Sin(l - 2 * D)
		  + 2370 * Math.Sin(2 * D)
		  + 769 * Math.Sin(2 * l)
		  - 668 * Math.Sin(ls)
		  - 412 * Math.Sin(2 * F)
		  - 212 * Math.Sin(2 * l - 2 * D)
		  - 206 * Math.Sin(l + ls - 2 * D)
		  + 192 * Math.Sin(l + 2 * D)
		  - 165 * Math.Sin(ls - 2 * D)
		  - 125 * Math.Sin(D)
		  - 110 * Math.Sin(l + ls)
		  + 148 * Math.Sin(l - ls)
		  - 55 * Math.Sin(2 * F - 2 * D);

    // True mean longitude
    double L = F + (dL_0 + 412 * Math.Sin(2 * F) + 541 * Math.Sin(ls)) / arc;

    // correction to latitude (arcsec)
    double S = F - 2 * D;
    double Sig = -526 * Math.Sin(S)
		+ 44 * Math.Sin(l + S)
		- 31 * Math.Sin(-l + S)
		- 23 * Math.Sin(ls + S)
		+ 11 * Math.Sin(-ls + S)
		- 25 * Math.Sin(-2 * l + F)
		+ 21 * Math.Sin(-l + F);

    // L is in radians
    double L_moon = twopi * frac(L_0 + dL_0 / 1296000);
    double B_moon = (18520*Math.Sin(L) + Sig) / arc;

    // convert ecliptic to equatorial coords
    double coseclipt = Math.Cos(B_moon);
    double x = coseclipt * Math.Cos(L_moon);
    double y = coseclipt * Math.Sin(L_moon);
    double z = Math.Sin(B_moon);

    double Xeq = coseps * y - sineps * z;
    double Yeq = sineps * y + coseps * z;
    double v = Math.Sqrt(1 - Yeq * Yeq);
    Declination = 360/twopi * Math.Atan(Yeq / v);
    RightAscension = 48/twopi * Math.Atan(Xeq / (x + v));

    // Scale up
    if (RightAscension < 0) RightAscension+=24;   // hours
}

/// <summary>
/// Sidereal angle in degrees as a cubic in Julian centuries, reduced mod 360, divided by 15 degrees
/// per hour, plus longitude over 15. The sum is not wrapped again; MoonAltitude only feeds it
/// through Cos, where whole turns cancel.
/// </summary>
private double LocalSideralTime(double JulianCentury, double Longitude)
{
    const double p = 360.98564736629; // rotation speed of planet Earth in deg/day

    // epoch conversion (cubic)
    double julsiderealJD = ((-JulianCentury / 38710000.0 + 0.000387933) * JulianCentury + p * 36525.0) * JulianCentury + 280.46061837;
    
    julsiderealJD = modulo(julsiderealJD, 360.0);

    // convert from longitude to local sidereal time
    double localSideralTime = julsiderealJD / 15.0 + Longitude / 15.0;
    return localSideralTime;
}

/// <summary>
/// sin h = sin φ sin δ + cos φ cos δ cos H, where H is 15 degrees per hour of local sidereal time
/// minus right ascension; the result is in degrees.
/// </summary>
public double MoonAltitude(DateTime When, double Latitude, double Longitude)
{
    double MoonRightAscension, MoonDeclination;
    GetMoonPosition(When, out MoonRightAscension, out MoonDeclination);

    double jd = calcJD(When.Year, When.Month, When.Day) + ((double)When.Hour + ((double)When.Minute + (double)When.Second / 60.0) / 60.0) / 24.0;
    double t = calcTimeJulianCent(jd);
        
    double lst = LocalSideralTime(t, Longitude);
    double hourAngle = degToRad(15.0 * (lst - MoonRightAscension));
    double sinAlt = Math.Sin(degToRad(Latitude)) * Math.Sin(degToRad(MoonDeclination))
	    + Math.Cos(degToRad(Latitude)) * Math.Cos(degToRad(MoonDeclination)) * Math.Cos(hourAngle);
    double altitude = Math.Asin(sinAlt) / Math.PI * 180.0;
    return altitude;
}
/// <summary>
/// Quadratic interpolation
/// </summary>
private void Quadratic(double ym, double yz, double yp, out int nz, out double z1, out double z2, out double xe, out double ye)
{
    // Fits y = a x² + b x + c through samples at x = -1, 0, 1, with extreme (xe, ye). nz counts
    // roots within [-1, 1], and z1 takes z2 when z1 is below -1, so a lone root in range is z1.
    // Samples -2, 1, 2 give a = -1, b = 2, roots -0.414 and 2.414, and nz = 1. Without a positive
    // discriminant both roots are 0 and nz is 0.
    nz = 0;
    double a = 0.5 * (ym + yp) - yz;
    double b = 0.5 * (yp - ym);
    double c = yz;
    xe = -b / (2 * a);
    ye = (a * xe + b) * xe + c;
    double dis = b * b - 4 * a * c;
    if (dis > 0)
    {
        double dx = 0.5 * Math.Sqrt(dis) / Math.Abs(a);
        z1 = xe - dx;
        z2 = xe + dx;
        if (Math.Abs(z1) <= 1.0) nz++;
        if (Math.Abs(z2) <= 1.0) nz++;
        if (z1 < -1) z1 = z2;
    }
    else
    {
        z1 = z2 = 0;
    }
}

/// <summary>
/// Floors each unit in turn: 2.5125 h gives 2 h, then 30.75 min gives 30 min, 45 s and 0 ms.
/// </summary>
private TimeSpan FromDecimalHours(double hrs)
{
    int rHrs = (int)Math.Floor(hrs);
    double rMin = (hrs - rHrs) * 60;
    int rMins = (int)Math.Floor(rMin);
    double rSec = (rMin - rMins) * 60;
    int rSecs = (int)Math.Floor(rSec);
    int rMSecs = (int)Math.Floor((rSec - rSecs) * 1000);
    return new TimeSpan(0, rHrs, rMins, rSecs, rMSecs);

}
/// Attempt to predict when the Moon will rise and set (at the surface) on the date indicated
public void MoonRiseSet(DateTime When, double Latitude, double Longitude, out bool Rises, out DateTime RisesWhen, out bool Sets, out DateTime SetsWhen, out bool IsUp)
{
    // Midnight of When's date is Unspecified, so ToUniversalTime takes it as local; the search
    // spans the 24 hours after it.
    DateTime When2 = new DateTime(When.Year, When.Month, When.Day, 0, 0, 0);   // midnight for this day
    DateTime UtcTime = When2.ToUniversalTime();

    // atmospheric refraction is not currently accounted for
    double mdr = 0.13333333333333333;
    // mdr is added to every sample, so events are crossings of -mdr degrees; IsUp applies the same
    // threshold at When.
    double alt = MoonAltitude(When.ToUniversalTime(), Latitude, Longitude) + mdr; //get a sample t0
    IsUp = (alt > 0);
    Rises = Sets = false; // all before we get anywhere near a limit
    RisesWhen = SetsWhen = When; // not meaningful unless Rises/Sets are true

    DateTime t = UtcTime;     // limit this analysis to the current day
    TimeSpan dt = new TimeSpan(1, 0, 0);     // one hour
    double y0 = MoonAltitude(t, Latitude, Longitude) + mdr;
    double yp, ym, yz, z1, z2, xe, ye;
    int n;

    int nz;
    double rise, set;

    rise = set = 0;

    // look for both events, stepping two hours at a time through the day
    for (n = 1; (!Rises || !Sets) && n < 24; n += 2)
    {
        // Window n samples hours n - 1, n and n + 1 after UTC midnight, so a root x falls at n + x
        // hours: n = 5 with z1 = -0.414 gives 4.586 h. Twelve two-hour windows cover the day
        // unless both events turn up sooner.
        ym = y0;                                                // midnight - 1 calc
        yz = MoonAltitude(t + dt, Latitude, Longitude) + mdr;   // this hour - 0 calc
        yp = MoonAltitude(t + dt + dt, Latitude, Longitude) + mdr;   // +1h - +1 calc
        Quadratic(ym, yz, yp, out nz, out z1, out z2, out xe, out ye);
        // If nz=1, one zero of the quadratic lies within the interval -1 < x < 1
        if (nz == 1)
        {
            // One crossing: starting at or below the threshold means a rise, otherwise a set.
            if (ym <= 0)
            {
                Rises = true;
                rise = n + z1;
            }
            else
            {
                Sets = true;
                set = n + z1;
            }
        }
        else    // If nz=2, 2 zeros, so use which one crosses upward as the rise time and the other as the set time identifier
        {
            if (nz == 2)
            {
                Rises = Sets = true;
                // Two crossings: an extreme at or below zero is a dip, so the set comes at z1 and
                // the rise at z2; otherwise the rise comes first.
                if (ye <= 0.0)
                {
                    rise = n + z2;
                    set = n + z1;
                }
                else
                {
                    rise = n + z1;
                    set = n + z2;
                }
            }
        }
        // The last sample opens the next window, so each window computes two new altitudes.
        y0 = yp;
        t += dt + dt;   // look - two hours - at the next "stride" of the moon
    }

    if (Rises)
    { 
        // UtcTime has Kind Utc, so ToLocalTime converts the rise, and the set below, into local
        // time.
        RisesWhen = UtcTime + FromDecimalHours(rise);
        RisesWhen = RisesWhen.ToLocalTime();   // convert back to local time zone
    }

    if (Sets)
    {

        SetsWhen = UtcTime + FromDecimalHours(set);
        SetsWhen = SetsWhen.ToLocalTime();   // convert back to local time zone
    }
}
    }
}
