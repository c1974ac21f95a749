/*
 * Implements the astronomy interface by forwarding each call to the native SOFA library in
 * SOFA.dll through P/Invoke. Public methods turn .NET inputs (DateTime, degrees, meters,
 * BodyState) into the units and argument forms the C routines expect. They also allocate 3x3
 * double buffers for the native code to fill and wrap the results in Matrix objects. The class
 * holds no state between calls, and the DLL is loaded on the first native call, which DllCheck can
 * make happen early.
 */
using System;
using System.Runtime.InteropServices;

namespace DalleRo
{
    public class SofaLib_x86 : SofaLib
    {
        /// <summary>
        /// Bare file name resolved through the runtime's normal native search path; every import in
        /// this class binds to it.
        /// </summary>
        private const string DLL_Filename = "SOFA.dll";
        
        /// <summary>
        /// Each extern mirrors a SOFA C signature. ref parameters become pointers to single values,
        /// and double[,] arrays are passed as contiguous row-major data matching SOFA's
        /// double[3][3], so callers must supply allocated 3x3 arrays.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern void dll_check();

        /// <summary>
        /// Writes TAI minus UTC, in seconds, into deltaAT for a UTC date plus day fraction; the int
        /// result is SOFA's status code.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern int iauDat(int year, int month, int day, double fractionalDay, ref double deltaAT);

        /// <summary>
        /// mjdRef receives the MJD zero point 2400000.5 and mjd the MJD at 0h, so their sum is the
        /// Julian date.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern int iauCal2jd(int year, int month, int day, ref double mjdRef, ref double mjd);

        /// <summary>
        /// The Julian date may be split between the two parts in any proportion; a large plus a
        /// small part keeps precision.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern int iauJd2cal(double jd1, double jd2, ref int year, ref int month, ref int day, ref double fractionalDay);

        /// <summary>
        /// whichEllipsoid picks SOFA's reference ellipsoid; xyz must have three elements and
        /// receives geocentric meters.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern int iauGd2gc(int whichEllipsoid, double radianLongitude, double radianLatitude, double elevationMeters, double[] xyz);

        /// <summary>
        /// The last two arguments are the distance from the spin axis and the distance north of the
        /// equatorial plane, both in kilometers.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern double iauDtdb(double jd1, double jd2, double ut1, double radianLongitude, double xyLocKm, double zLocKm);

        [DllImport(DLL_Filename)]
        private static extern double iauEra00(double JulianDate1, double JulianDate2);

        [DllImport(DLL_Filename)]
        private static extern double iauEors(double[,] rnbp, double s);

        [DllImport(DLL_Filename)]
        private static extern double iauEo06a(double JulianDate1, double JulianDate2);

        /// <summary>
        /// Fills R with the polar-motion matrix; pole coordinates and s-prime are in radians.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern void iauPom00(double PoleX, double PoleY, double sPrime, double[,] R);

        [DllImport(DLL_Filename)]
        private static extern double iauSp00(double JulianDate1, double JulianDate2);

        [DllImport(DLL_Filename)]
        private static extern void iauXys00a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s);

        [DllImport(DLL_Filename)]
        private static extern void iauXys06a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s);

        /// <summary>
        /// Extracts the CIP X and Y coordinates from a bias-precession-nutation matrix.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern void iauBpn2xy(double[,] rbpn, ref double x, ref double y);

        /// <summary>
        /// Needs X and Y already computed to return the CIO locator s.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern double iauS00(double JulianDate1, double JulianDate2, double x, double y);

        [DllImport(DLL_Filename)]
        private static extern void iauC2ixys(double x, double y, double s, double[,] Gcrs2Cirs);

        [DllImport(DLL_Filename)]
        private static extern void iauNut00a(double JulianDate1, double JulianDate2, ref double DeltaPsi, ref double DeltaEpsilon);

        /// <summary>
        /// Takes caller-supplied nutation angles and fills five matrices plus the mean obliquity
        /// (epsa) in one call.
        /// </summary>
        [DllImport(DLL_Filename)]
        private static extern void iauPn00(double JulianDate1, double JulianDate2, double DeltaPsi, double DeltaEpsilon, 
            ref double epsa, double[,] rb, double[,] rp, double[,] rbp, double[,] rn, double[,] rbpn);

        [DllImport(DLL_Filename)]
        private static extern void iauNumat(double epsa, double dpsi, double deps, double[,] rmatn);

        [DllImport(DLL_Filename)]
        private static extern double iauObl06(double JulianDate1, double JulianDate2);

        public void DllCheck()
        {
            // Calling any export forces the DLL load and entry-point binding, so a missing file or
            // export throws DllNotFoundException or EntryPointNotFoundException here instead of
            // mid-calculation.
            dll_check();
        }

        public double DeltaAT(DateTime WhenUTC)
        {
            double deltaATseconds = double.NaN;
            // Subtracting midnight of the same date leaves the time of day. For 06:00:00 that is 6
            // hours, so fractionalDay is 6/24 = 0.25.
            TimeSpan dayTimeSpan = WhenUTC - new DateTime(WhenUTC.Year, WhenUTC.Month, WhenUTC.Day);
            double fractionalDay = dayTimeSpan.TotalHours / 24.0;
            // deltaATseconds then holds TAI minus UTC in seconds for that instant.
            iauDat(WhenUTC.Year, WhenUTC.Month, WhenUTC.Day, fractionalDay, ref deltaATseconds);
            return deltaATseconds;
        }

        public bool JulianDate2GregorianDate(double JulianDate1, double JulianDate2, out int Year, out int Month, out int Day, out double FractionalDay)
        {
            // Out parameters must be definitely assigned before being passed by ref, hence these
            // placeholders.
            Year = Month = Day = 0;
            FractionalDay = double.NaN;
            int errorCode = iauJd2cal(JulianDate1, JulianDate2, ref Year, ref Month, ref Day, ref FractionalDay);
            // Success only on zero status; any nonzero status returns false.
            return (errorCode == 0);
        }

        public void GregorianDate2JulianDay(DateTime WhenUTC, out double mjdReference, out double mjd)
        {
            // Placeholders satisfy definite assignment for the by-ref native call.
            mjdReference = mjd = double.NaN;
            // Only the date part is used, so the time of day is dropped. For example, 2000-01-01
            // gives mjdReference 2400000.5 and mjd 51544.
            iauCal2jd(WhenUTC.Year, WhenUTC.Month, WhenUTC.Day, ref mjdReference, ref mjd);
        }

        public void GeodeticWGS84ToGeocentric(double EastLongitudeRad, double LatitudeRad, double ElevationMeters, out BodyState GeocentricPos)
        {
            // Three-element buffer that receives geocentric x, y, z in meters.
            double[] xyz = new double[3];
            // 1 selects SOFA's WGS84 ellipsoid, so the model is fixed for all callers.
            iauGd2gc(1, EastLongitudeRad, LatitudeRad, ElevationMeters, xyz);
            GeocentricPos = new BodyState(3);
            // Coordinates fill the first column of Position, with rows 0 to 2 holding x, y and z.
            GeocentricPos.Position[0, 0] = xyz[0];
            GeocentricPos.Position[1, 0] = xyz[1];
            GeocentricPos.Position[2, 0] = xyz[2];
        }

        public double TDBoffsetFromTTseconds(double JulianDay1, double JulianDay2, double UT1, double EastLongitudeDeg, BodyState GeocentricLocationMeters)
        {
            // Meters become kilometers because iauDtdb works in kilometers.
            double xyLocKm = 0.001 * GeocentricLocationMeters.Position[0, 0];
            double yLocKm = 0.001 * GeocentricLocationMeters.Position[1, 0];
            double zLocKm = 0.001 * GeocentricLocationMeters.Position[2, 0];
            // The distance from the spin axis is the length of the x-y projection. With x = 3000
            // km and y = 4000 km it is 5000 km, while z passes through unchanged.
            double z01 = Math.Sqrt(xyLocKm * xyLocKm + yLocKm * yLocKm);
            // Degrees are converted to radians, so 180 becomes pi. The result is TDB minus TT in
            // seconds.
            return iauDtdb(JulianDay1, JulianDay2, UT1, EastLongitudeDeg * Math.PI / 180.0, z01, zLocKm);
        }

        public double EraRadians(double JulianDate1, double JulianDate2)
        {
            // Earth rotation angle in radians, from a two-part UT1 Julian date.
            return iauEra00(JulianDate1, JulianDate2);
        }

        public double EquationOfTheOrigins(double JulianDate1, double JulianDate2)
        {
            // Uses the IAU 2006/2000A model; the result is in radians.
            return iauEo06a(JulianDate1, JulianDate2);
        }

        public Matrix PolarMotionMatrix(double PoleX, double PoleY, double TioLocatorSprime)
        {
            // Native code fills this 3x3 buffer, which is then wrapped in a Matrix.
            double[,] WpolarMotion = new double[3, 3];
            iauPom00(PoleX, PoleY, TioLocatorSprime, WpolarMotion);
            return new Matrix(WpolarMotion);
        }

        public double TioLocatorSprime(double JulianDate1, double JulianDate2)
        {
            return iauSp00(JulianDate1, JulianDate2);
        }

        public void XYS_2000_a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s)
        {
            // iauXys00a overwrites x, y and s, so their incoming values are not used.
            iauXys00a(JulianDate1, JulianDate2, ref x, ref y, ref s);
        }

        public void XYS_2000_a(double JulianDate1, double JulianDate2, double deltaPsi, double deltaEpsilon, ref double x, ref double y, ref double s)
        {
            // Only Gcrs2True is used below; the other matrices and the obliquity are required
            // iauPn00 outputs and are discarded.
            double[,] FrameBias = new double[3, 3];        // independent of input by definition
            double[,] Precession = new double[3, 3];       // IAU2000 precession w/ ICRS frame bias
            double[,] BiasPrecession = new double[3, 3];   // maps GCRS vector to mean equator of date
            double[,] Nutation = new double[3, 3];         // nutation matrix
            double[,] Gcrs2True = new double[3, 3];        // nutation along with precession quantities
            double MeanObliquity = double.NaN;
            iauPn00(JulianDate1, JulianDate2, deltaPsi, deltaEpsilon,
                ref MeanObliquity, FrameBias, Precession, BiasPrecession, Nutation, Gcrs2True);
            // X and Y must be computed first because iauS00 derives s from them. Reversing the two
            // calls would use stale values.
            iauBpn2xy(Gcrs2True, ref x, ref y);
            s = iauS00(JulianDate1, JulianDate2, x, y);
        }

        public void XYS_2006_a(double JulianDate1, double JulianDate2, ref double x, ref double y, ref double s)
        {
            iauXys06a(JulianDate1, JulianDate2, ref x, ref y, ref s);
        }

        public Matrix Gcrs2CirsMatrix(double x, double y, double s)
        {
            // iauC2ixys fills this buffer with the GCRS-to-CIRS rotation from X, Y and s.
            double[,] Gcrs2Cirs = new double[3, 3];
            iauC2ixys(x, y, s, Gcrs2Cirs);
            return new Matrix(Gcrs2Cirs);
        }

        public void NutationsIAU2000(double JulianDate1, double JulianDate2, out double DeltaPsi, out double DeltaEpsilon)
        {
            // Placeholders satisfy definite assignment before the by-ref call.
            DeltaPsi = DeltaEpsilon = double.NaN;
            iauNut00a(JulianDate1, JulianDate2, ref DeltaPsi, ref DeltaEpsilon);
        }

        public void PrecessionNutationIAU2000(double JulianDate1, double JulianDate2,
            double DeltaPsi, double DeltaEpsilon,
            out double MeanObliquity, out Matrix FrameBias, out Matrix Precession, out Matrix BiasPrecession, out Matrix Nutation, out Matrix Gcrs2True)
        {
            double mo = double.NaN;
            // Native results fill these local arrays, and each is then wrapped so every out Matrix
            // is assigned.
            double[,] FrameBiasR = new double[3, 3];        // independent of input by definition
            double[,] PrecessionR = new double[3, 3];       // IAU2000 precession w/ ICRS frame bias
            double[,] BiasPrecessionR = new double[3, 3];   // maps GCRS vector to mean equator of date
            double[,] NutationR = new double[3, 3];         // nutation matrix
            double[,] Gcrs2TrueR = new double[3, 3];        // nutation along with precession quantities

            iauPn00(JulianDate1, JulianDate2, DeltaPsi, DeltaEpsilon,
                ref mo, FrameBiasR, PrecessionR, BiasPrecessionR, NutationR, Gcrs2TrueR);
            MeanObliquity = mo;
            FrameBias = new Matrix(FrameBiasR);
            Precession = new Matrix(PrecessionR);
            BiasPrecession = new Matrix(BiasPrecessionR);
            Nutation = new Matrix(NutationR);
            Gcrs2True = new Matrix(Gcrs2TrueR);
        }

        public Matrix NutationMatrix(double MeanObliquity, double DeltaPsi, double DeltaEpsilon)
        {
            // Builds the nutation matrix from the mean obliquity and the nutation angles, in
            // radians.
            double[,] m = new double[3, 3];
            iauNumat(MeanObliquity, DeltaPsi, DeltaEpsilon, m);
            return new Matrix(m);
        }
        public double MeanObliquity_2006(double JulianDate1, double JulianDate2)
        {
            // Mean obliquity of the ecliptic from the IAU 2006 model, in radians.
            return iauObl06(JulianDate1, JulianDate2);
        }
    }
}
