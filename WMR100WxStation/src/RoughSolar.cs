/*
 * Approximates the sun's position and the day's sunrise and sunset with short trigonometric series
 * in the fractional year. Gamma turns a date into an angle, and EqTime and SolarDeclination
 * evaluate series on that angle. TrueSolarTime then adds longitude and the local zone's UTC
 * offset. Both public methods negate the longitude before use.
 */
using System;

namespace WMR100WxStation
{
    class RoughSolar
    {
        /// <summary>
        /// Radians from noon on 1 January: that moment gives 0, and 2 January at 00:00 gives 2π/365
        /// × 0.5.
        /// </summary>
        private static double Gamma(DateTime When)
        {
            return (2 * Math.PI / 365 * ((double) When.DayOfYear - 1 + ((double)When.Hour - 12) / 24));
        }

        /// <summary>
        /// Result is in minutes; TrueSolarTime adds it straight to a minute count.
        /// </summary>
        private static double EqTime(double Gamma)
        {
            return 229.18 * (0.000075 + 0.001868 * Math.Cos(Gamma) - 0.032077 * Math.Sin(Gamma) - 0.014615 * Math.Cos(2 * Gamma) - 0.040849 * Math.Sin(2 * Gamma));
        }

        /// <summary>
        /// Result is in radians; callers feed it to Math.Sin and Math.Cos without conversion.
        /// </summary>
        private static double SolarDeclination(double Gamma)
        {
            return 0.006918 - 0.399912 * Math.Cos(Gamma) + 0.070257 * Math.Sin(Gamma) - 0.006758 * Math.Cos(2 * Gamma) + 0.000907 * Math.Sin(2 * Gamma) - 0.002697 * Math.Cos(3 * Gamma) + 0.00148 * Math.Sin(3 * Gamma);
        }

        /// <summary>
        /// Solar clock minutes since midnight: clock minutes plus the equation of time, minus 4
        /// minutes per degree of longitude as passed, minus the UTC offset in minutes.
        /// </summary>
        private static double TrueSolarTime(DateTime When, TimeZone Zone, double LongitudeDegrees)
        {
            double Gam = Gamma(When);
            double ET = EqTime(Gam);
            double UtcOffset = Zone.GetUtcOffset(When).TotalMinutes;

            double TimeOffset = ET - 4 * LongitudeDegrees - UtcOffset;

            return ((double)When.Hour * 60 + (double)When.Minute + (double)When.Second / 60 + TimeOffset);
        }

        public static void SolarPosition(DateTime When, double LatitudeDegrees, double LongitudeDegrees, out double ZenithAngleDegrees, out double AzimuthAngleDegrees)
        {
            TimeZone Zone = TimeZone.CurrentTimeZone;
            LongitudeDegrees = -LongitudeDegrees; // work with East positive

            // Convert angles to radians
            const double DegToRad = Math.PI / 180;

            double Gam = Gamma(When);
            double SolarDec = SolarDeclination(Gam);

            // Hour angle in degrees, a quarter degree per minute: zero at true solar noon (720
            // minutes) and negative before it.
            double THETA0_OFFSET = 0.25 * TrueSolarTime(When, Zone, LongitudeDegrees) - 180;

            double coefficient =
                Math.Sin(LatitudeDegrees * DegToRad) * Math.Sin(SolarDec) +
                Math.Cos(LatitudeDegrees * DegToRad) * Math.Cos(SolarDec) * Math.Cos(THETA0_OFFSET * DegToRad);
            // Rounding can push the cosine just past ±1, where Math.Acos returns NaN; the azimuth
            // gets the same clamp.
            coefficient = Math.Min(Math.Max(coefficient, -1), 1);
            //// Decimal solar zenith angle
            double ZenithAngleRadians = Math.Acos(coefficient);

            coefficient = (-Math.Sin(LatitudeDegrees * DegToRad) * Math.Cos(ZenithAngleRadians) + Math.Sin(SolarDec)) / (Math.Cos(LatitudeDegrees * DegToRad) * Math.Sin(ZenithAngleRadians));
            coefficient = Math.Min(Math.Max(coefficient, -1), 1);
            double AzimuthAngleRadians = Math.PI - Math.Acos(coefficient);

            ZenithAngleDegrees = ZenithAngleRadians / DegToRad;
            AzimuthAngleDegrees = AzimuthAngleRadians / DegToRad;
        }


        public static void SunriseSunset(DateTime When, double LatitudeDegrees, double LongitudeDegrees, out DateTime Sunrise, out DateTime Sunset, out bool Daytime)
        {
            LongitudeDegrees = -LongitudeDegrees; // work with East positive

            // Convert angles to radians
            const double DegToRad = Math.PI / 180;

            double Gam = Gamma(When);
            double SolarDec = SolarDeclination(Gam);
            double ET = EqTime(Gam);

            // Hour angle at a zenith of 90.833 degrees. When the sun never reaches that zenith,
            // the clamp gives 0 or 180 degrees instead of NaN. The minutes below count from UTC
            // midnight.
            double HourAngle = Math.Cos(90.833 * DegToRad) / (Math.Cos(LatitudeDegrees * DegToRad) * Math.Cos(SolarDec))
                - Math.Tan(LatitudeDegrees * DegToRad) * Math.Tan(SolarDec);
            HourAngle = Math.Min(Math.Max(HourAngle, -1), 1);
            HourAngle = Math.Acos(HourAngle) / DegToRad;
            double SunriseMinutes = 720 + 4 * (LongitudeDegrees - HourAngle) - ET;
            double SunsetMinutes = 720 + 4 * (LongitudeDegrees + HourAngle) - ET;

            DateTime UtcNow = When.ToUniversalTime();
            DateTime UtcMidnight = new DateTime(UtcNow.Year, UtcNow.Month, UtcNow.Day, 0, 0, 0);
            Sunrise = UtcMidnight + new TimeSpan(0, 0, (int)Math.Round(SunriseMinutes * 60));
            Sunset = UtcMidnight + new TimeSpan(0, 0, (int)Math.Round(SunsetMinutes * 60));
            // Each event is stepped back until it lies before now, then moved one day forward,
            // which normally leaves the next occurrence at or after UtcNow.
            TimeSpan OneDay = new TimeSpan(1, 0, 0, 0);
            while(Sunrise >= UtcNow) Sunrise -= OneDay;
            Sunrise += OneDay; // one day overshoot ensures we're on the rise after the fall
            while (Sunset >= UtcNow) Sunset -= OneDay;
            Sunset += OneDay;
            // Sun up: at 15:00 UTC with events at 06:00 and 18:00, sunset is today and sunrise
            // tomorrow, so the sunset is the earlier of the two.
            Daytime = Sunset < Sunrise;
            // ToLocalTime treats these Unspecified times as UTC; an event whose local day of month
            // differs from When's moves back one day.
            Sunrise = Sunrise.ToLocalTime();
            if (Sunrise.Day != When.Day) Sunrise -= OneDay;
            Sunset = Sunset.ToLocalTime();
            if (Sunset.Day != When.Day) Sunset -= OneDay;
        }

    }
}
