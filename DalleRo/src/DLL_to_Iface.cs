/*
 * Declares the public enums and data structs shared by the ephemeris code. MoonPhase numbers the
 * phases in eighths of a month, so its even values are the four principal phases that
 * BackupEphemeris.NextMoonPhase computes. SunEvents carries the same values as
 * BackupEphemeris.SunEvent.
 */
using System;
using System.Runtime.InteropServices;

namespace DalleRo
{
    #region Enums

    public enum EphemerisRecordType : int
    {
        Mercury,
        Venus,
        EMB,
        Mars,
        Jupiter,
        Saturn,
        Uranus,
        Neptune,
        Pluto,
        Moon,
        Sun,
        Nutations,
        LunarLibrations,
        /// <summary>
        /// LargestValue aliases the last member, so it equals the number of record types minus one
        /// (12).
        /// </summary>
        LargestValue = LunarLibrations
    }

    public enum SunEvents : int
    {
        VernalEquinox = 0,      // March, Aries, 0 = lambda
        SummerSolstice = 1,     // June, Cancer, 90 = lambda
        AtumnalEquinox = 2,     // Sept, Libra, 180 = lambda
        WinterSolstice = 3      // Dec, Cap, 270 = lambda
    }

    public enum MoonPhase : int
    {
        New = 0,
        WaxingCrescent,
        FirstQuarter,
        WaxingGibbous,
        Full,
        WaningGibbous,
        LastQuarter,
        WaningCrescent
    }
    #endregion

    #region Structs

    public struct EclipsePoint
    {
        public DateTime When;
        public double Latitude;
        public double Longitude;
        public double Radius;
    }
    public struct CelestialBodyInfo
    {
        public CelestialBody Body;
        public DateTime UTC;
        public double ApparentDistance;
        public double ApparentRa;
        public double ApparentDec;
        public double Azimuth;
        public double Elevation;
        public double RefractedElevation;
    }
    /// <summary>
    /// Sequential layout keeps the fields in declaration order in memory, for marshalling to and
    /// from native code.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IersInfo
    {
        public double mjd;
        public double PolarMotionX;
        public double PolarMotionY;
        public double Ut1Utc;
        public double LengthOfDay;
        public double dPsi;
        public double dEpsilon;
    }
    #endregion
}
