using System;

namespace DalleRo
{
    /// <summary>
    /// Callers program against this interface so they can pick SofaLib_x64 or SofaLib_x86 to match
    /// the process bitness. Both implementations must change together.
    /// </summary>
    public interface SofaLib
    {
        /// <summary>
        /// Calls into the native library, which forces it to load so a missing DLL fails early.
        /// </summary>
        void DllCheck();

        /// <summary>
        /// Leap-second offset TAI minus UTC in seconds for the given UTC instant. It is NaN if the
        /// native call does not set a value.
        /// </summary>
        double DeltaAT(DateTime WhenUTC);

        // SOFA functions that convert between calendar dates and Julian dates
        bool JulianDate2GregorianDate(double JulianDate1, double JulianDate2,
            out int Year, out int Month, out int Day, out double FractionalDay);
        /// <summary>
        /// Returns the two-part Julian date of midnight on the date; the time of day is dropped.
        /// </summary>
        void GregorianDate2JulianDay(DateTime WhenUTC, out double mjdReference, out double mjd);

        // SOFA function from geodetic point to earth-centered/earth-fixed.
        // the ellipsoid identifier is replaced by a constant (WGS84) in the implementation
        void GeodeticWGS84ToGeocentric(double EastLongitudeRad, double LatitudeRad, double ElevationMeters, out BodyState GeocentricPos);

        // parameters are the time arguments.  input are all the same time system (e.g. TT)
        // output is in seconds and TDB = TT + DeltaT
        double TDBoffsetFromTTseconds(double JulianDay1, double JulianDay2, double UT1,
            double EastLongitudeDeg, BodyState GeocentricLocationMeters);

        // SOFA function that takes the time arguments
        // and returns the radian representation of the earth-rotation angle,
        // which is needed for Sidereal calculations.
        double EraRadians(double JulianDate1, double JulianDate2);

        // SOFA function that takes in the time arguments
        // and the output is the difference between true equinox and the CIO (radians)
        double EquationOfTheOrigins(double JulianDate1, double JulianDate2);

        // SOFA function that creates a matrix that corrects for the polar motion of the earth.
        // inputs are the polar motion offsets and the TIO locator s-prime.
        Matrix PolarMotionMatrix(double PoleX, double PoleY, double TioLocatorSprime);

        // TIO Locator, s-prime, which helps to create the polar motion matrix.
        // input to the TIO locator is julian date as with most SOFA time functions.
        double TioLocatorSprime(double JulianDate1, double JulianDate2);

        // SOFA functions that take in ICRS frame bias.
        // if you give it no extra inputs from IAU-2000, it just does the math included in this model.
        // else, if you give it IAU-2000 Nutation factors, it avoids replicating it and just uses the factors.
        void XYS_2000_a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s);
        /// <summary>
        /// Pass angles from NutationsIAU2000 for the same date, or x, y and s will not match the
        /// date.
        /// </summary>
        void XYS_2000_a(double JulianDate1, double JulianDate2, double deltaPsi, double deltaEpsilon, ref double x, ref double y, ref double s);

        // SOFA function that takes in ICRS frame bias, using the IAU 2006/2000A model.
        void XYS_2006_a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s);

        // creates the Gcrs2Cirs matrix.  this doesn't include any polar motion correction
        // it's the "celestial intermediate origin" matrix
        Matrix Gcrs2CirsMatrix(double x, double y, double s);

        /// <summary>
        /// Both angles are in radians as returned by the native library. They are NaN only if the
        /// call does not write them.
        /// </summary>
        void NutationsIAU2000(double JulianDate1, double JulianDate2, out double DeltaPsi, out double DeltaEpsilon);

        // precession and nutation matrices from IAU-2000 nutation factors.
        // nice little function so you don't call the 6 variables yourself.  function is set up so that NutationMatrix isn't so annoying.
        void PrecessionNutationIAU2000(double JulianDate1, double JulianDate2,
            double DeltaPsi, double DeltaEpsilon,
            out double MeanObliquity, out Matrix FrameBias, out Matrix Precession, out Matrix BiasPrecession, out Matrix Nutation, out Matrix Gcrs2True);
        /// <summary>
        /// MeanObliquity and both angles must be in radians, for example the values returned by
        /// PrecessionNutationIAU2000.
        /// </summary>
        Matrix NutationMatrix(double MeanObliquity, double DeltaPsi, double DeltaEpsilon);
        /// <summary>
        /// Mean obliquity in radians under the 2006 model, from a two-part Julian date.
        /// </summary>
        double MeanObliquity_2006(double JulianDate1, double JulianDate2);
    }
}
