using System;
using System.IO;
using System.Linq;
using DalleRo;
using Xunit;

namespace WxLogger.Tests
{
	public class DalleRoTests
	{
		// Made by stubs/ephemeris/make.sh, copied beside the assemblies by DalleRo.csproj
		static readonly string Bin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Almanac.bin");
		static readonly DateTime Utc0 = new DateTime(1, 1, 1);

		static void Near(DateTime expected, DateTime actual, double seconds)
		{
			Assert.True(Math.Abs((actual - expected).TotalSeconds) <= seconds, string.Format("expected {0:u}, got {1:u}", expected, actual));
		}

		[Fact]
		public void MatrixArithmeticAndPolarCartesianPair()
		{
			Matrix a = new Matrix(new double[,] { { 1, 2 }, { 3, 4 } });
			// a*a = [[7,10],[15,22]], 2a = [[2,4],[6,8]], and subtracting a gives
			// [[8,12],[18,26]].
			Matrix r = a * a + 2.0 * a - a * 1.0;
			Assert.Equal(new double[,] { { 8, 12 }, { 18, 26 } }, r.toArray);
			// 2×2 times 3×1: the inner sizes 2 and 3 differ.
			Assert.ThrowsAny<ApplicationException>(() => a * new Matrix(3, 1));

			BodyState c = new BodyState(3);
			// (1, 1, √2) has both angles π/4 and radius √(1+1+2) = 2.
			double[] p = { 1, 1, Math.Sqrt(2), 0.1, -0.2, 0.3 };
			for (int i = 0; i < 3; i++) { c.Position[i, 0] = p[i]; c.Velocity[i, 0] = p[i + 3]; }
			BodyState polar = Matrix.CartesianToPolar(c);
			Assert.True(polar.PolarNotCartesian);
			Assert.Equal(Math.PI / 4, polar.Position[0, 0], 12);
			Assert.Equal(Math.PI / 4, polar.Position[1, 0], 12);
			Assert.Equal(2.0, polar.Position[2, 0], 12);
			BodyState back = Matrix.PolarToCartesian(polar);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(p[i], back.Position[i, 0], 12);
				Assert.Equal(p[i + 3], back.Velocity[i, 0], 12);
			}
		}

		[Fact]
		public void HighAccuracyAlmanacAgreesWithLowAccuracyModel()
		{
			Almanac al = new Almanac(Bin, 45.0, -75.0, 100.0);
			Assert.True(al.HighAccuracy, "run stubs/ephemeris/make.sh: " + al.EphemerisErrors);
			AlmanacData d = al.GetAlmanac();
			Assert.Equal("", al.EphemerisErrors);
			// A path that does not exist forces the low-accuracy model, which serves as the
			// reference.
			AlmanacData low = new Almanac("missing.bin", 45.0, -75.0, 100.0).GetAlmanac();
			Near(low.NextSunrise, d.NextSunrise, 60);
			Near(low.NextSunset, d.NextSunset, 60);
			Assert.True(d.NextSunrise < d.NextSunTransit && d.NextSunTransit < d.NextSunset);
			Assert.InRange(d.LunarAge - low.LunarAge, -1.0, 1.0);
			// Only the even-indexed four of the eight phase times are compared, each within 3
			// minutes.
			for (int i = 0; i < 8; i += 2)
				Near(low.NextMoonPhases[i], d.NextMoonPhases[i], 180);
			for (int i = 0; i < 4; i++)
				Near(low.NextSunEvents[i], d.NextSunEvents[i], 600);
			Assert.InRange(d.PerigeeDistance, 356000, 371000);
			Assert.InRange(d.ApehelionDistance, 1.016, 1.0168);
			// | binds tighter than &&, so this reads: future solar eclipse and (partial or total
			// lunar eclipse).
			Assert.True(d.NextSolarEclipse.When > DateTime.UtcNow && d.NextLunarEclipse.Partial | d.NextLunarEclipse.Total);

			double age, ra, dec, km, az, el, rel;
			MoonPhase ph;
			al.MoonInfo(DateTime.UtcNow, 10, 1010, out age, out ph, out ra, out dec, out km, out az, out el, out rel);
			Assert.InRange(km, 350000, 410000);
			Assert.Equal(ph, al.GetAlmanac().LunarPhase);
			CelestialBodyInfo sun;
			Assert.True(al.CelestialBodyInfo(DateTime.UtcNow, CelestialBody.Sun, out sun));
			Assert.InRange(sun.ApparentDistance, 0.983, 1.017);
		}

		[Fact]
		public void AstronomyEventsAgreeWithErfaComputedTimes()
		{
			// References: ERFA (epv00, moon98, c2t06a, eqec06, nut06a) with the same definitions
			Astronomy a = new Astronomy(Bin, null);
			// SetObserverLocation takes radians, while Almanac takes degrees.
			a.SetObserverLocation(45.0 * Math.PI / 180, -75.0 * Math.PI / 180, 100.0);
			DateTime rise, transit, set;
			string why;
			a.IcrsRiseSetTransitTimes(new DateTime(2026, 12, 14, 6, 54, 0), CelestialBody.Sun, out rise, out transit, out set, out why);
			Near(new DateTime(2026, 12, 14, 12, 30, 38), rise, 60);
			Near(new DateTime(2026, 12, 14, 16, 54, 44), transit, 60);
			Near(new DateTime(2026, 12, 14, 21, 18, 43), set, 60);
			Near(new DateTime(2026, 12, 24, 1, 27, 49), a.NextMoonPhase(new DateTime(2026, 12, 20), 180), 60);
			Near(new DateTime(2026, 12, 21, 20, 50, 13), a.NextSunLongitude(new DateTime(2026, 12, 1), 270), 60);
			EclipseInfo e = (EclipseInfo)a.GenericEclipseSearch(new DateTime(2028, 12, 1), new DateTime(2029, 1, 31), true, true, 0, false, false)[0];
			Near(new DateTime(2028, 12, 31, 16, 51, 18), e.When, 120);
			Assert.True(e.Total);
			// The search stops at the end of the ephemeris (2060-01-30) instead of failing
			Assert.Equal(2, a.GenericEclipseSearch(new DateTime(2059, 1, 1), new DateTime(2100, 1, 1), false, true, 0, false, false).Count);
		}

		[Fact]
		public void WithoutEphemerisAlmanacFallsBackToLowAccuracy()
		{
			Almanac al = new Almanac(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin"), 45.0, -75.0, 100.0);
			Assert.False(al.HighAccuracy);
			Assert.Contains("Cannot find binary ephemeris file", al.EphemerisErrors);
			AlmanacData d = al.GetAlmanac();
			Assert.True(d.NextSunrise > Utc0 && d.NextMoonPhases[0] > DateTime.UtcNow);
			CelestialBodyInfo sun;
			Assert.False(al.CelestialBodyInfo(DateTime.UtcNow, CelestialBody.Sun, out sun));
		}

		[Fact]
		public void AsciiEphemerisConvertsAndInterpolates()
		{
			string dir = Path.Combine(Path.GetTempPath(), "dalleroeph-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// One 32-day block, two Chebyshev coefficients per component for every record
			string ptr = string.Join(" ", Enumerable.Range(0, 13).Select(i => i == 12 ? 73 : 3 + 6 * i));
			File.WriteAllText(Path.Combine(dir, "header.405"), "KSIZE= 156    NCOEFF= 78\n\nGROUP   1010\n\n" +
				"JPL Planetary Ephemeris DE405/LE405\nStart Epoch: JED= 2451536.5 1999 DEC 24 00:00:00\n" +
				"Final Epoch: JED= 2451568.5 2000 JAN 25 00:00:00\n\nGROUP   1030\n\n2451536.50 2451568.50 32.\n\n" +
				"GROUP   1040\n\n3\nDENUM AU EMRAT\n\nGROUP   1041\n\n3\n4.05D+02 1.49597870691D+08 8.130056D+01\n\n" +
				"GROUP   1050\n\n" + ptr + "\n" + string.Join(" ", Enumerable.Repeat("2", 13)) + "\n" +
				string.Join(" ", Enumerable.Repeat("1", 13)) + "\n\nGROUP   1070\n");
			double[] c = new double[78];
			c[0] = 2451536.5; c[1] = 2451568.5;
			// The Sun's x sits at pointer 63, so its T0 and T1 are the 0-based indices 62 and 63.
			c[14] = 1.5e8;              // EMB x
			c[56] = 4e5;                // geocentric Moon x
			c[62] = 1e6; c[63] = 2e5;   // Sun x: T0, T1
			// 78 coefficients are written three per line over 26 lines, with Fortran "D"
			// exponents.
			File.WriteAllText(Path.Combine(dir, "ascp2000.405"), "1 78\n" + string.Join("\n",
				Enumerable.Range(0, 26).Select(i => string.Join(" ", c.Skip(3 * i).Take(3).Select(v => v.ToString("E16").Replace('E', 'D'))))) + "\n");
			string bin = Path.Combine(dir, "eph.bin"), msgs;
			Assert.True(JplEphemeris.AsciiEphemerisToBinary(2000, 2000, 10, dir, 405, null, bin, out msgs), msgs);

			JplEphemeris eph = new JplEphemeris();
			eph.BinaryEphemerisPath = bin;
			Assert.Null(eph.LoadEphemeris());
			double au = eph.Constants.KmPerAu;
			BodyState s;
			Assert.True(eph.GetLocation(2451552.5, CelestialBody.Sun, CelestialBody.SolarSystemBarycenter, out s, out msgs), msgs);
			// 2451552.5 is the block midpoint, where the Chebyshev argument is 0, so x = T0;
			// positions come back in AU, hence the scaling.
			Assert.Equal(1e6, s.Position[0, 0] * au, 6);
			// Velocity is T1 × (2 / 32 days) per day, because the argument spans 2 over the 32-day
			// block.
			Assert.Equal(2e5 * 2 / 32, s.Velocity[0, 0] * au, 6);
			// Only T0 is set for the Moon, so its x is 4e5 km at any time within the block.
			Assert.True(eph.GetLocation(2451540.0, CelestialBody.Moon, CelestialBody.Earth, out s, out msgs), msgs);
			Assert.Equal(4e5, s.Position[0, 0] * au, 6);
			// This date is past the final epoch 2451568.5, so the lookup must fail.
			Assert.False(eph.GetLocation(2451600.5, CelestialBody.Sun, CelestialBody.Earth, out s, out msgs));
			Directory.Delete(dir, true);
		}
	}
}
