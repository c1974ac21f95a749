using System;
using System.Collections;

namespace DalleRo
{
	/// <summary>
	/// High-accuracy engine behind Almanac: positions from JplEphemeris (TDB), time scales, the
	/// GCRS-CIRS-ITRS rotations, Earth rotation and polar motion through SofaLib (IAU 2006/2000A,
	/// CIO based). Angles are radians and distances AU unless a name says otherwise.
	/// </summary>
	public class Astronomy
	{
		private const double LightKmPerSec = 299792.458;
		private const double EarthRadiusKm = 6378.137, SunRadiusKm = 696000.0, MoonRadiusKm = 1737.4;
		private const double RadPerDeg = Math.PI / 180.0;

		private JplEphemeris mEph;
		private SofaLib mSofa;
		private IersBulletinA mIers;
		private BackupEphemeris mSimple = new BackupEphemeris();
		private string mErrors;
		private bool mMissingSofa;
		private bool mValid;
		private double mLat, mLon, mKmPerAu, mLightAuPerDay;
		private BodyState mObserverMeters;
		private Matrix mObserverItrsAu, mUpItrs;

		/// <summary>
		/// A date outside the ephemeris; the public members turn it into false or DateTime(0).
		/// </summary>
		private class EphemerisSpanException : Exception
		{
			public EphemerisSpanException(string Message) : base(Message) { }
		}

		/// <summary>
		/// IersFinalsFile, if not null, is an IERS finals file giving UT1-UTC and polar motion;
		/// without it both are taken as zero.
		/// </summary>
		public Astronomy(string BinaryEphemerisFile, string IersFinalsFile)
		{
			mEph = new JplEphemeris();
			mEph.BinaryEphemerisPath = BinaryEphemerisFile;
			mErrors = mEph.LoadEphemeris();
			mSofa = Environment.Is64BitProcess ? (SofaLib)new SofaLib_x64() : new SofaLib_x86();
			try
			{
				mSofa.DllCheck();
			}
			catch (DllNotFoundException) { mMissingSofa = true; }
			catch (EntryPointNotFoundException) { mMissingSofa = true; }
			if (IersFinalsFile != null)
				mIers = new IersBulletinA(IersFinalsFile, false);
			mValid = (mErrors == null) && !mMissingSofa;
			if (mValid)
			{
				mKmPerAu = mEph.Constants.KmPerAu;
				mLightAuPerDay = LightKmPerSec * 86400.0 / mKmPerAu;
				SetObserverLocation(0, 0, 0);
			}
		}

		public string EphemerisErrors
		{ get { return mErrors; } }

		public bool MissingSofaDll
		{ get { return mMissingSofa; } }

		public bool EphemerisIsValid
		{ get { return mValid; } }

		public JplEphemeris InternalEphemeris
		{ get { return mEph; } }

		public void SetObserverLocation(double LatitudeRad, double LongitudeRad, double ElevationMeters)
		{
			mLat = LatitudeRad;
			mLon = LongitudeRad;
			mSofa.GeodeticWGS84ToGeocentric(LongitudeRad, LatitudeRad, ElevationMeters, out mObserverMeters);
			mObserverItrsAu = (0.001 / mKmPerAu) * mObserverMeters.Position;
			mUpItrs = ToCartesian(LongitudeRad, LatitudeRad);
		}

		#region Time scales and Earth orientation

		private Time TimeOf(DateTime WhenUTC, out double xp, out double yp)
		{
			Time t = new Time();
			t.SetUtcDateTime(WhenUTC);
			double dut1 = 0;
			xp = yp = 0;
			IersInfo iers;
			if (mIers != null && mIers.Lookup(t.mjd + t.utc, out iers) && !double.IsNaN(iers.Ut1Utc))
			{
				dut1 = iers.Ut1Utc;
				if (!double.IsNaN(iers.PolarMotionX) && !double.IsNaN(iers.PolarMotionY))
				{
					xp = iers.PolarMotionX;
					yp = iers.PolarMotionY;
				}
			}
			t.ut1 = t.utc + dut1;
			t.tai = t.utc + mSofa.DeltaAT(WhenUTC) / 86400.0;
			t.tt = t.tai + 32.184 / 86400.0;
			t.tdb = t.tt + mSofa.TDBoffsetFromTTseconds(t.jd, t.tt, t.ut1, mLon / RadPerDeg, mObserverMeters) / 86400.0;
			return t;
		}

		/// <summary>
		/// C: GCRS to CIRS; Q: CIRS to ITRS (polar motion times Earth rotation); eo: equation of the
		/// origins.
		/// </summary>
		private void Orientation(Time t, double xp, double yp, out Matrix C, out Matrix Q, out double eo)
		{
			double x = 0, y = 0, s = 0;
			mSofa.XYS_2006_a(t.jd, t.tt, ref x, ref y, ref s);
			C = mSofa.Gcrs2CirsMatrix(x, y, s);
			Q = mSofa.PolarMotionMatrix(xp, yp, mSofa.TioLocatorSprime(t.jd, t.tt)) * Rz(mSofa.EraRadians(t.jd, t.ut1));
			eo = mSofa.EquationOfTheOrigins(t.jd, t.tt);
		}

		#endregion

		#region Positions

		private BodyState Barycentric(Time t, double BackDays, CelestialBody Body)
		{
			BodyState b;
			string msg;
			if (!mEph.GetLocation(t.jd, t.tdb - BackDays, Body, CelestialBody.SolarSystemBarycenter, out b, out msg))
				throw new EphemerisSpanException(msg);
			return b;
		}

		/// <summary>
		/// Geocentric GCRS vector of Body with light time, and with annual aberration if Apparent.
		/// </summary>
		private Matrix GeocentricVector(Time t, CelestialBody Body, bool Apparent)
		{
			BodyState e = Barycentric(t, 0, CelestialBody.Earth);
			Matrix p = null;
			double tau = 0;
			for (int i = 0; i < 3; i++)
			{
				p = Barycentric(t, tau, Body).Position - e.Position;
				tau = Norm(p) / mLightAuPerDay;
			}
			if (!Apparent)
				return p;
			double r = Norm(p);
			Matrix u = (1.0 / r) * p, v = (1.0 / mLightAuPerDay) * e.Velocity;
			Matrix a = u + v - Dot(u, v) * u;
			return (r / Norm(a)) * a;
		}

		/// <summary>
		/// Geo and Topo: CIRS vectors from the geocenter and from the observer; Local: (north, east,
		/// up) at the observer, from the observer unless Geocentric.
		/// </summary>
		private void Place(DateTime WhenUTC, CelestialBody Body, bool Geocentric, bool Apparent,
			out Matrix Geo, out Matrix Topo, out Matrix Local, out double eo)
		{
			double xp, yp;
			Time t = TimeOf(WhenUTC, out xp, out yp);
			Matrix C, Q;
			Orientation(t, xp, yp, out C, out Q, out eo);
			Geo = C * GeocentricVector(t, Body, Apparent);
			Topo = Geo - Q.Transpose() * mObserverItrsAu;
			Local = ToLocal(Q * (Geocentric ? Geo : Topo), mLat, mLon);
		}

		public bool IcrsReduction(DateTime WhenUTC, bool Geocentric, CelestialBody Body, bool Apparent, bool Horizontal, out BodyState Result)
		{
			Result = new BodyState(3);
			try
			{
				Matrix geo, topo, local;
				double eo;
				Place(WhenUTC, Body, Geocentric, Apparent, out geo, out topo, out local, out eo);
				Result.Position = Horizontal ? local : (Geocentric ? geo : topo);
				Result = Matrix.CartesianToPolar(Result);
				if (!Horizontal)
					Result.Position[0, 0] = Wrap2Pi(Result.Position[0, 0] - eo);
				return true;
			}
			catch (EphemerisSpanException)
			{
				return false;
			}
		}

		/// <summary>
		/// Apparent place in the units Almanac shows: RA in hours, angles in degrees, distance in AU.
		/// The first set is topocentric unless Geocentric, the Geo set is always geocentric;
		/// refraction is for 1010 mb and 10 degC.
		/// </summary>
		public bool IcrsFullReduction(DateTime WhenUTC, bool Geocentric, CelestialBody Body,
			out double RaHrs, out double DecDeg, out double DistAu,
			out double GeoRaHrs, out double GeoDecDeg, out double GeoDistAu,
			out double AzDeg, out double ElDeg, out double RefracElDeg, out string Messages)
		{
			RaHrs = DecDeg = DistAu = GeoRaHrs = GeoDecDeg = GeoDistAu = AzDeg = ElDeg = RefracElDeg = double.NaN;
			Messages = null;
			try
			{
				Matrix geo, topo, local;
				double eo;
				Place(WhenUTC, Body, Geocentric, true, out geo, out topo, out local, out eo);
				Polar(Geocentric ? geo : topo, out RaHrs, out DecDeg, out DistAu);
				RaHrs = Wrap2Pi(RaHrs * RadPerDeg - eo) * 12.0 / Math.PI;
				Polar(geo, out GeoRaHrs, out GeoDecDeg, out GeoDistAu);
				GeoRaHrs = Wrap2Pi(GeoRaHrs * RadPerDeg - eo) * 12.0 / Math.PI;
				double r;
				Polar(local, out AzDeg, out ElDeg, out r);
				RefracElDeg = TrueElevationToApparent(ElDeg * RadPerDeg, 1010.0, 10.0) / RadPerDeg;
				return true;
			}
			catch (EphemerisSpanException e)
			{
				Messages = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Saemundsson's refraction, scaled for pressure and temperature; none below -2 degrees.
		/// </summary>
		public double TrueElevationToApparent(double ElevationRad, double PressureMb, double TempDegC)
		{
			double h = ElevationRad / RadPerDeg;
			if (h < -2.0)
				return ElevationRad;
			double arcmin = 1.02 / Math.Tan((h + 10.3 / (h + 5.11)) * RadPerDeg);
			return ElevationRad + arcmin * (PressureMb / 1010.0) * (283.0 / (273.0 + TempDegC)) / 60.0 * RadPerDeg;
		}

		#endregion

		#region Events

		private double Elevation(DateTime WhenUTC, CelestialBody Body, out double HourAngle, out double DistAu)
		{
			Matrix geo, topo, l;
			double eo;
			Place(WhenUTC, Body, false, true, out geo, out topo, out l, out eo);
			DistAu = Norm(topo);
			double n = l[0, 0], e = l[1, 0], u = l[2, 0];
			HourAngle = Math.Atan2(-e, Math.Cos(mLat) * u - Math.Sin(mLat) * n);
			return Math.Atan2(u, Math.Sqrt(n * n + e * e));
		}

		/// <summary>
		/// The transit nearest WhenUTC, with the rising before it and the setting after it (upper
		/// limb on the horizon with 34' refraction). A missing event stays DateTime(0).
		/// </summary>
		public bool IcrsRiseSetTransitTimes(DateTime WhenUTC, CelestialBody Body,
			out DateTime Rise, out DateTime Transit, out DateTime Set, out string WhyFailed)
		{
			Rise = Transit = Set = new DateTime(0);
			WhyFailed = null;
			try
			{
				double day = (Body == CelestialBody.Moon) ? 1.035 : 1.0;
				double ha, dist;
				DateTime t = WhenUTC;
				for (int i = 0; i < 6; i++)
				{
					Elevation(t, Body, out ha, out dist);
					t = t.AddDays(-ha / (2.0 * Math.PI) * day);
				}
				Transit = t;
				Elevation(t, Body, out ha, out dist);
				double radius = (Body == CelestialBody.Sun) ? SunRadiusKm : (Body == CelestialBody.Moon) ? MoonRadiusKm : 0;
				double h0 = -34.0 / 60.0 * RadPerDeg - Math.Asin(radius / (dist * mKmPerAu));
				Rise = Crossing(t.AddDays(-day / 2), t, Body, h0);
				Set = Crossing(t.AddDays(day / 2), t, Body, h0);
				if (Rise.Ticks == 0 || Set.Ticks == 0)
					WhyFailed = string.Format("{0} does not rise or set near {1}", Body, WhenUTC);
				return true;
			}
			catch (EphemerisSpanException e)
			{
				WhyFailed = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Time between Below and Above at which the elevation passes h0, by bisection.
		/// </summary>
		private DateTime Crossing(DateTime Below, DateTime Above, CelestialBody Body, double h0)
		{
			double ha, dist;
			if (Elevation(Below, Body, out ha, out dist) > h0 || Elevation(Above, Body, out ha, out dist) < h0)
				return new DateTime(0);
			for (int i = 0; i < 18; i++)
			{
				DateTime mid = Below + new TimeSpan((Above - Below).Ticks / 2);
				if (Elevation(mid, Body, out ha, out dist) < h0)
					Below = mid;
				else
					Above = mid;
			}
			return Below + new TimeSpan((Above - Below).Ticks / 2);
		}

		/// <summary>
		/// Apparent geocentric ecliptic longitudes (of date, degrees) of the Sun and the Moon, and
		/// the Moon's latitude.
		/// </summary>
		private void Ecliptic(DateTime WhenUTC, out double SunLon, out double MoonLon, out double MoonLat)
		{
			double xp, yp, dpsi, deps, epsa, r;
			Time t = TimeOf(WhenUTC, out xp, out yp);
			Matrix rb, rp, rbp, rn, rbpn;
			mSofa.NutationsIAU2000(t.jd, t.tt, out dpsi, out deps);
			mSofa.PrecessionNutationIAU2000(t.jd, t.tt, dpsi, deps, out epsa, out rb, out rp, out rbp, out rn, out rbpn);
			Matrix m = Rx(epsa + deps) * rbpn;
			Polar(m * GeocentricVector(t, CelestialBody.Sun, true), out SunLon, out MoonLat, out r);
			Polar(m * GeocentricVector(t, CelestialBody.Moon, true), out MoonLon, out MoonLat, out r);
		}

		private double Elongation(DateTime WhenUTC, double TargetDeg)
		{
			double s, m, b;
			Ecliptic(WhenUTC, out s, out m, out b);
			return Wrap180(m - s - TargetDeg);
		}

		private double SunLongitude(DateTime WhenUTC, double TargetDeg)
		{
			double s, m, b;
			Ecliptic(WhenUTC, out s, out m, out b);
			return Wrap180(s - TargetDeg);
		}

		/// <summary>
		/// Newton's method on an angle f (degrees) that grows with time, from a first guess.
		/// </summary>
		private static DateTime Solve(DateTime t, Func<DateTime, double> f)
		{
			for (int i = 0; i < 12; i++)
			{
				double y = f(t);
				double step = -y / ((f(t.AddHours(1)) - y) * 24.0);
				t = t.AddDays(step);
				if (Math.Abs(step) < 1e-6)
					break;
			}
			return t;
		}

		/// <summary>
		/// Next time after FromUTC when the Moon's apparent longitude exceeds the Sun's by TargetDeg
		/// (0 new, 90 first quarter, 180 full, 270 last quarter). DateTime(0) outside the ephemeris.
		/// </summary>
		public DateTime NextMoonPhase(DateTime FromUTC, double TargetDeg)
		{
			try
			{
				double f = Elongation(FromUTC, TargetDeg);
				DateTime guess = FromUTC.AddDays(((f < 0) ? -f : 360.0 - f) / 12.190749);
				return Solve(guess, t => Elongation(t, TargetDeg));
			}
			catch (EphemerisSpanException)
			{
				return new DateTime(0);
			}
		}

		/// <summary>
		/// Next time the Sun's apparent longitude reaches TargetDeg (0, 90, 180, 270: the seasons).
		/// </summary>
		public DateTime NextSunLongitude(DateTime FromUTC, double TargetDeg)
		{
			try
			{
				double f = SunLongitude(FromUTC, TargetDeg);
				DateTime guess = FromUTC.AddDays(((f < 0) ? -f : 360.0 - f) / 0.98564736);
				return Solve(guess, t => SunLongitude(t, TargetDeg));
			}
			catch (EphemerisSpanException)
			{
				return new DateTime(0);
			}
		}

		/// <summary>
		/// Next maximum (Max) or minimum of the Moon-Earth distance (Body Moon) or of Body's distance
		/// from the Sun; DistAu is that distance.
		/// </summary>
		public DateTime NextMinMaxDistance(DateTime FromUTC, CelestialBody Body, bool Max, out double DistAu)
		{
			DistAu = double.NaN;
			CelestialBody center = (Body == CelestialBody.Moon) ? CelestialBody.Earth : CelestialBody.Sun;
			double stepDays = (Body == CelestialBody.Moon) ? 1.0 : 10.0;
			try
			{
				DateTime a = FromUTC;
				double fa = RadialRate(a, Body, center, out DistAu);
				for (int i = 0; i < 60; i++)
				{
					DateTime b = a.AddDays(stepDays);
					double fb = RadialRate(b, Body, center, out DistAu);
					if (Max ? (fa > 0 && fb <= 0) : (fa < 0 && fb >= 0))
					{
						for (int j = 0; j < 30; j++)
						{
							DateTime mid = a + new TimeSpan((b - a).Ticks / 2);
							if ((RadialRate(mid, Body, center, out DistAu) > 0) == (fa > 0))
								a = mid;
							else
								b = mid;
						}
						RadialRate(a, Body, center, out DistAu);
						return a;
					}
					a = b;
					fa = fb;
				}
			}
			catch (EphemerisSpanException) { }
			DistAu = double.NaN;
			return new DateTime(0);
		}

		private double RadialRate(DateTime WhenUTC, CelestialBody Body, CelestialBody Center, out double DistAu)
		{
			double xp, yp;
			Time t = TimeOf(WhenUTC, out xp, out yp);
			BodyState s;
			string msg;
			if (!mEph.GetLocation(t.jd, t.tdb, Body, Center, out s, out msg))
				throw new EphemerisSpanException(msg);
			DistAu = Norm(s.Position);
			return Dot(s.Position, s.Velocity);
		}

		/// <summary>
		/// Days since the last new Moon.
		/// </summary>
		public double MoonAge(DateTime WhenUTC)
		{
			double f = Elongation(WhenUTC, 0.0);
			if (f < 0)
				f += 360.0;
			DateTime NewMoon = Solve(WhenUTC.AddDays(-f / 12.190749), t => Elongation(t, 0.0));
			return (WhenUTC - NewMoon).TotalDays;
		}

		public MoonPhase MoonAgeToPhase(double Age)
		{
			return mSimple.MoonAgeToPhase(Age);
		}

		#endregion

		#region Eclipses

		/// <summary>
		/// Eclipses from StartUTC to EndUTC (or to the end of the ephemeris), in time order.
		/// Solar: shadow of the Moon on the plane through the geocenter; UmbraRadius,
		/// PenumbraRadius and MinSeparation (axis from the geocenter) are in degrees of arc on the
		/// Earth, a negative umbra is annular. Lunar: Earth's shadow at the Moon (Danjon) and the
		/// Moon's distance from its center, in degrees seen from the geocenter. Local flags: solar,
		/// the observer within LocalRadiusAU of the shadow with the Sun up; lunar, the Moon up.
		/// IncludePartial adds partial and penumbral eclipses, CentralOnly keeps central ones only.
		/// </summary>
		public ArrayList GenericEclipseSearch(DateTime StartUTC, DateTime EndUTC, bool Lunar, bool IncludePartial,
			double LocalRadiusAU, bool CentralOnly, bool LocalCircumstances)
		{
			ArrayList found = new ArrayList();
			DateTime t = StartUTC;
			try
			{
				while (true)
				{
					t = NextMoonPhase(t, Lunar ? 180.0 : 0.0);
					if (t.Ticks == 0 || t > EndUTC)
						break;
					double s, m, beta;
					Ecliptic(t, out s, out m, out beta);
					if (Math.Abs(beta) < 1.6)
					{
						EclipseInfo ei;
						if (Eclipse(t, Lunar, LocalRadiusAU * mKmPerAu, LocalCircumstances, out ei)
							&& (IncludePartial || ei.Total) && (!CentralOnly || ei.Central))
							found.Add(ei);
					}
					t = t.AddDays(1);
				}
			}
			catch (EphemerisSpanException) { }
			return found;
		}

		/// <summary>
		/// Shadow geometry at WhenUTC in km (GCRS, geocentric apparent). Solar: d = axis distance
		/// from the geocenter, l1/l2 = penumbra/umbra radii on the fundamental plane. Lunar: angles
		/// in radians: d = Moon from the shadow center, l1/l2 = penumbra/umbra radii.
		/// </summary>
		private double Shadow(DateTime WhenUTC, bool Lunar, out Matrix S, out Matrix M, out double l1, out double l2)
		{
			double xp, yp;
			Time t = TimeOf(WhenUTC, out xp, out yp);
			S = mKmPerAu * GeocentricVector(t, CelestialBody.Sun, true);
			M = mKmPerAu * GeocentricVector(t, CelestialBody.Moon, true);
			double rs = Norm(S), rm = Norm(M);
			if (Lunar)
			{
				double pm = Math.Asin(EarthRadiusKm / rm), ps = Math.Asin(EarthRadiusKm / rs), ss = Math.Asin(SunRadiusKm / rs);
				l1 = 1.01 * pm + ps + ss;
				l2 = 1.01 * pm + ps - ss;
				return Math.Acos(-Dot(S, M) / (rs * rm));
			}
			Matrix axis = M - S;
			double dsm = Norm(axis);
			axis = (1.0 / dsm) * axis;
			double tm = -Dot(M, axis);
			l1 = MoonRadiusKm + tm * (SunRadiusKm + MoonRadiusKm) / dsm;
			l2 = MoonRadiusKm - tm * (SunRadiusKm - MoonRadiusKm) / dsm;
			return Norm(M + tm * axis);
		}

		private double ShadowDistance(DateTime WhenUTC, bool Lunar)
		{
			Matrix S, M;
			double l1, l2;
			return Shadow(WhenUTC, Lunar, out S, out M, out l1, out l2);
		}

		/// <summary>
		/// Golden-section search for the minimum of f between a and b.
		/// </summary>
		private static DateTime Minimum(DateTime a, DateTime b, Func<DateTime, double> f)
		{
			double g = (Math.Sqrt(5.0) - 1.0) / 2.0;
			while ((b - a).TotalSeconds > 1.0)
			{
				DateTime c = b - new TimeSpan((long)(g * (b - a).Ticks)), d = a + new TimeSpan((long)(g * (b - a).Ticks));
				if (f(c) < f(d))
					b = d;
				else
					a = c;
			}
			return a + new TimeSpan((b - a).Ticks / 2);
		}

		private bool Eclipse(DateTime Syzygy, bool Lunar, double LocalRadiusKm, bool Local, out EclipseInfo ei)
		{
			ei = new EclipseInfo();
			double xp, yp, l1, l2;
			ei.TimeOfConjunction = TimeOf(Syzygy, out xp, out yp);
			ei.When = ei.WhenLocalUTC = Minimum(Syzygy.AddHours(-6), Syzygy.AddHours(6), w => ShadowDistance(w, Lunar));
			Matrix S, M;
			double d = Shadow(ei.When, Lunar, out S, out M, out l1, out l2);
			if (Lunar)
			{
				double sm = Math.Asin(MoonRadiusKm / Norm(M));
				ei.TotalUmbral = d + sm <= l2;
				ei.PartialUmbral = !ei.TotalUmbral && d - sm < l2;
				ei.TotalPenumbral = !ei.TotalUmbral && !ei.PartialUmbral && d + sm <= l1;
				ei.PartialPenumbral = !ei.TotalUmbral && !ei.PartialUmbral && !ei.TotalPenumbral && d - sm < l1;
				ei.Total = ei.TotalUmbral;
				ei.Central = d < sm;
				ei.Partial = !ei.Total && d - sm < l1;
				ei.UmbraRadius = l2 / RadPerDeg;
				ei.PenumbraRadius = l1 / RadPerDeg;
				ei.MinSeparation = d / RadPerDeg;
			}
			else
			{
				double surface = (d < EarthRadiusKm) ? Math.Sqrt(EarthRadiusKm * EarthRadiusKm - d * d) : 0;
				ei.Central = d < EarthRadiusKm;
				ei.Total = ei.Central && l2 + surface * (SunRadiusKm - MoonRadiusKm) / Norm(M - S) > 0;
				ei.Partial = !ei.Total && d < EarthRadiusKm + l1;
				ei.UmbraRadius = l2 / EarthRadiusKm / RadPerDeg;
				ei.PenumbraRadius = l1 / EarthRadiusKm / RadPerDeg;
				ei.MinSeparation = d / EarthRadiusKm / RadPerDeg;
			}
			if (!ei.Total && !ei.Partial)
				return false;

			// Sub-lunar point, and the Sun seen from there
			Matrix C, Q;
			double eo, r;
			Time t = TimeOf(ei.When, out xp, out yp);
			Orientation(t, xp, yp, out C, out Q, out eo);
			Matrix QC = Q * C, m = QC * M;
			Polar(m, out ei.ConjLongitude, out ei.ConjLatitude, out r);
			ei.ConjLongitude = Wrap180(ei.ConjLongitude);
			Matrix sun = ToLocal(QC * S - (EarthRadiusKm / r) * m, ei.ConjLatitude * RadPerDeg, ei.ConjLongitude * RadPerDeg);
			Polar(sun, out ei.SunAzimuth, out ei.SunElevation, out r);

			if (Local)
				LocalEclipse(ref ei, Lunar, LocalRadiusKm);
			return true;
		}

		/// <summary>
		/// Observer's GCRS position (km) and unit up vector at WhenUTC.
		/// </summary>
		private void Observer(DateTime WhenUTC, out Matrix O, out Matrix Up)
		{
			double xp, yp, eo;
			Time t = TimeOf(WhenUTC, out xp, out yp);
			Matrix C, Q;
			Orientation(t, xp, yp, out C, out Q, out eo);
			Matrix back = (Q * C).Transpose();
			O = mKmPerAu * (back * mObserverItrsAu);
			Up = back * mUpItrs;
		}

		private void LocalEclipse(ref EclipseInfo ei, bool Lunar, double RadiusKm)
		{
			Matrix S, M, O, Up;
			double l1, l2;
			if (Lunar)
			{
				Shadow(ei.When, true, out S, out M, out l1, out l2);
				Observer(ei.When, out O, out Up);
				bool up = Dot(Up, M - O) > 0;
				ei.LocallyTotal = up && ei.Total;
				ei.LocallyPartial = up && !ei.Total;
				return;
			}
			// Sample +-3 h every 5 min for the deepest eclipse with the Sun up
			double best = double.MaxValue;
			for (int i = -36; i <= 36; i++)
			{
				DateTime w = ei.When.AddMinutes(5 * i);
				Shadow(w, false, out S, out M, out l1, out l2);
				Observer(w, out O, out Up);
				if (Dot(Up, S - O) <= 0)
					continue;
				Matrix axis = M - S;
				double dsm = Norm(axis);
				axis = (1.0 / dsm) * axis;
				Matrix x = O - M;
				double along = Dot(x, axis);
				double dist = Norm(x - along * axis);
				double umbra = MoonRadiusKm - along * (SunRadiusKm - MoonRadiusKm) / dsm;
				if (dist - (MoonRadiusKm + along * (SunRadiusKm + MoonRadiusKm) / dsm) < RadiusKm)
					ei.LocallyPartial = true;
				if (umbra > 0 && dist - umbra < RadiusKm)
					ei.LocallyTotal = true;
				if (dist < best)
				{
					best = dist;
					ei.WhenLocalUTC = w;
				}
			}
			if (ei.LocallyTotal)
				ei.LocallyPartial = false;
		}

		#endregion

		#region Vector helpers

		private static double Dot(Matrix a, Matrix b)
		{
			return a[0, 0] * b[0, 0] + a[1, 0] * b[1, 0] + a[2, 0] * b[2, 0];
		}

		private static double Norm(Matrix a)
		{
			return Math.Sqrt(Dot(a, a));
		}

		private static double Wrap2Pi(double a)
		{
			a %= 2.0 * Math.PI;
			return (a < 0) ? a + 2.0 * Math.PI : a;
		}

		private static double Wrap180(double deg)
		{
			deg %= 360.0;
			return (deg > 180.0) ? deg - 360.0 : (deg <= -180.0) ? deg + 360.0 : deg;
		}

		/// <summary>
		/// Longitude and latitude in degrees and the length of a 3-vector.
		/// </summary>
		private static void Polar(Matrix v, out double LonDeg, out double LatDeg, out double r)
		{
			BodyState b = new BodyState(3);
			b.Position = v;
			b = Matrix.CartesianToPolar(b);
			LonDeg = b.Position[0, 0] / RadPerDeg;
			LatDeg = b.Position[1, 0] / RadPerDeg;
			r = b.Position[2, 0];
		}

		private static Matrix ToCartesian(double Lon, double Lat)
		{
			return new Matrix(new double[,] { { Math.Cos(Lat) * Math.Cos(Lon) }, { Math.Cos(Lat) * Math.Sin(Lon) }, { Math.Sin(Lat) } });
		}

		/// <summary>
		/// Earth-fixed vector to (north, east, up) at latitude Lat and east longitude Lon.
		/// </summary>
		private static Matrix ToLocal(Matrix v, double Lat, double Lon)
		{
			double sf = Math.Sin(Lat), cf = Math.Cos(Lat), sl = Math.Sin(Lon), cl = Math.Cos(Lon);
			return new Matrix(new double[,] { { -sf * cl, -sf * sl, cf }, { -sl, cl, 0 }, { cf * cl, cf * sl, sf } }) * v;
		}

		private static Matrix Rz(double a)
		{
			return new Matrix(new double[,] { { Math.Cos(a), Math.Sin(a), 0 }, { -Math.Sin(a), Math.Cos(a), 0 }, { 0, 0, 1 } });
		}

		private static Matrix Rx(double a)
		{
			return new Matrix(new double[,] { { 1, 0, 0 }, { 0, Math.Cos(a), Math.Sin(a) }, { 0, -Math.Sin(a), Math.Cos(a) } });
		}

		#endregion
	}
}
