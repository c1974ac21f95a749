/*
 * Checks the weather helpers against known values: units lines parsed and re-formatted in a
 * comma-decimal culture, pressure reduction to sea level against the standard atmosphere, METAR
 * wind text, and dew point with relative humidity. Pressure checks use 1000 ft (304.8 m) station
 * height throughout.
 */
using System.Globalization;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class WeatherTests
	{
		[Fact]
		public void UnitsLineRoundTrips()
		{
			CultureInfo de = new CultureInfo("de-DE");
			// A leading number is read as the UTC offset; the later line shows "LocalTime" in its
			// place and commas as separators.
			WxUnits u = WxUnits.Parse("-5;degC;degC_per_hr;hPa;knot;mm;mm_per_hr;", de);
			Assert.Equal(-5, u.UtcOffset);
			Assert.False(u.UseLocalTime);
			Assert.Equal(SpeedUnit.knot, u.Wind);
			Assert.Equal("-5;degC;degC_per_hr;hPa;knot;mm;mm_per_hr;", u.ToString(de));
			WxUnits local = WxUnits.Parse("LocalTime,degF,degF_per_hr,inHg,knot,ins,in_per_hr,", CultureInfo.InvariantCulture);
			Assert.True(local.UseLocalTime);
			Assert.True(local == WxUnits.Parse(local.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
			Assert.True(local != u);
		}

		[Fact]
		public void StandardAtmosphereReducesToSeaLevel()
		{
			// ISA at 1000 ft (304.8 m): 977.17 mb and 13.02 C; at sea level 1013.25 mb
			Assert.Equal(1013.25, Atmosphere.QNH(977.17, 1000), 0.05);
			// The same reduction in inches of mercury: 28.856 inHg is about 977.17 mb and 29.921
			// inHg about 1013.25 mb.
			Assert.Equal(29.921, Atmosphere.QNH(28.856, 1000), 0.005);
			Assert.Equal(977.17, Atmosphere.QFE(1013.25, 1000), 0.05);
			Atmosphere a = new Atmosphere();
			// Station-based reduction is unavailable until station and current data are set.
			Assert.False(a.SlpSettingsValid);
			a.SetStationData(304.8, 13.02);
			a.SetCurrentData(13.02, 13.02, -60);
			Assert.True(a.SlpSettingsValid);
			Assert.Equal(1013.25, a.SLP(977.17), 0.05);
			Assert.Equal(1013.25, a.QNH(977.17), 0.05);
			double tn, tk;
			// Finds temperatures that make this station's pressure reduce to 1016.0 mb; the next
			// line feeds tn back in to confirm.
			a.SolveForNormalTemperature(304.8, 1013.25, 1016.0, 5, 5, 0, out tn, out tk);
			Assert.Equal(1016.0, a.SLP(Atmosphere.QFE(1013.25, 1000), 304.8, tn, 5, 5, 0), 0.005);
		}

		[Fact]
		public void VariableWindIsVrbOnlyBelowSixKnots()
		{
			Metar m = new Metar(SpeedUnit.m_per_sec);
			m.AddCurrentWind(4, 4, 60);
			// Winds from 060 and 140 average to 100 degrees and the spread is reported as 060V140.
			m.AddCurrentWind(4, 4, 140);
			// 4 m/s (8 kt) keeps its direction and range; 2.5 m/s (5 kt) is VRB
			Assert.Equal("10004" + WxSpeedUnit.ToString(SpeedUnit.m_per_sec) + " 060V140", m.Report.MetarString(SpeedUnit.m_per_sec));
			WindReport r = m.Report;
			r.Speed = 2.5;
			Assert.StartsWith("VRB02", r.MetarString(SpeedUnit.m_per_sec));
		}

		[Fact]
		public void DewPointAndRh()
		{
			// 20 C at 50 % has a dew point of 9.27 C (48.68 F)
			Assert.Equal(48.68, Moisture.DewPoint(68, 50, false, 1013.25), 0.05);
			Assert.Equal(48.68, Moisture.DewPoint(68, 50, true, 1013.25), 0.05);
			// Reversing the dew point at 900 mb must give back the original 50 percent.
			Assert.Equal(50.0, Moisture.RH(68, Moisture.DewPoint(68, 50, true, 900), 900, true), 0.005);
		}
	}
}
