using System;
using System.Collections;

namespace DalleRo
{
    /// <summary>
    /// Bodies for JplEphemeris.GetLocation and Almanac. Mercury..Pluto, the barycenter, Moon and Sun
    /// keep their EphemerisRecordType index; every value stays below 13 for AvailableElements.
    /// </summary>
    public enum CelestialBody : int
    {
        Mercury = 0,
        Venus = 1,
        EarthMoonBarycenter = 2,
        Mars = 3,
        Jupiter = 4,
        Saturn = 5,
        Uranus = 6,
        Neptune = 7,
        Pluto = 8,
        Moon = 9,
        Sun = 10,
        Earth = 11,
        SolarSystemBarycenter = 12,
        Nutation = 13
    }

    /// <summary>
    /// Constants taken from the JPL ephemeris header ("AU" in km, "EMRAT").
    /// </summary>
    public class PhysicalConstants
    {
        public PhysicalConstants(Hashtable JplHeaderConstants)
        {
            KmPerAu = (double)JplHeaderConstants["AU"];
            AuPerKm = 1.0 / KmPerAu;
            EarthMoonMassRatio = (double)JplHeaderConstants["EMRAT"];
        }

        public readonly double KmPerAu;
        public readonly double AuPerKm;
        public readonly double EarthMoonMassRatio;
        /// <summary>
        /// Mean synodic month in days, as in BackupEphemeris.
        /// </summary>
        public readonly double LunarCycleDays = 29.530588853;
    }

    /// <summary>
    /// Nutation angles (radians) and their rates (radians/day) from the ephemeris.
    /// </summary>
    public struct NutationState
    {
        public double Longitude;
        public double Obliquity;
        public double LongitudeRate;
        public double ObliquityRate;
    }
}
