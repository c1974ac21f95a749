using System;

namespace WMR100WxStation
{
	/// <summary>
	/// Psychrometrics. Saturation vapour pressure over water after Buck (1981), in mb; with
	/// Enhanced set, the moist-air enhancement factor for the station pressure (Buck 1981).
	/// </summary>
	public class Moisture
	{
		private static double SatVp(double TempC)
		{
			return 6.1121 * Math.Exp(17.502 * TempC / (240.97 + TempC));
		}

		private static double Enhancement(double TempC, double Mb, bool Enhanced)
		{
			return Enhanced ? 1.0 + 1e-4 * (7.2 + Mb * (0.0320 + 5.9e-6 * TempC * TempC)) : 1.0;
		}

		// dew point (F) from temperature (F) and RH (%)
		public static double DewPoint(double TempF, double RH, bool Enhanced, double StationMb)
		{
			double t = (TempF - 32.0) / 1.8;
			double e = RH / 100.0 * SatVp(t) * Enhancement(t, StationMb, Enhanced);
			double td = t;
			for (int i = 0; i < 3; i++)
			{
				double x = Math.Log(e / Enhancement(td, StationMb, Enhanced) / 6.1121);
				td = 240.97 * x / (17.502 - x);
			}
			return td * 1.8 + 32.0;
		}

		// RH (%) from temperature and dew point (F)
		public static double RH(double TempF, double DewPtF, double StationMb, bool Enhanced)
		{
			double t = (TempF - 32.0) / 1.8, td = (DewPtF - 32.0) / 1.8;
			return 100.0 * SatVp(td) * Enhancement(td, StationMb, Enhanced) / (SatVp(t) * Enhancement(t, StationMb, Enhanced));
		}

		// NWS heat index (F) from temperature (F) and RH (%)
		public static double HeatIndex(double TempF, double RH, double DewPtF)
		{
			double hi = 0.5 * (TempF + 61.0 + (TempF - 68.0) * 1.2 + RH * 0.094);
			if ((hi + TempF) / 2 < 80.0)
				return hi;
			hi = -42.379 + 2.04901523 * TempF + 10.14333127 * RH - 0.22475541 * TempF * RH
				- 6.83783e-3 * TempF * TempF - 5.481717e-2 * RH * RH + 1.22874e-3 * TempF * TempF * RH
				+ 8.5282e-4 * TempF * RH * RH - 1.99e-6 * TempF * TempF * RH * RH;
			if (RH < 13 && TempF >= 80 && TempF <= 112)
				hi -= (13 - RH) / 4 * Math.Sqrt((17 - Math.Abs(TempF - 95)) / 17);
			else if (RH > 85 && TempF >= 80 && TempF <= 87)
				hi += (RH - 85) / 10 * (87 - TempF) / 5;
			return hi;
		}

		// NWS (2001) wind chill (F) from temperature (F) and wind (mph)
		public static double WindChill(double TempF, double WindMph)
		{
			if (TempF > 50.0 || WindMph < 3.0)
				return TempF;
			double v = Math.Pow(WindMph, 0.16);
			return 35.74 + 0.6215 * TempF - 35.75 * v + 0.4275 * TempF * v;
		}

		// Steadman apparent temperature (C) from temperature (C), RH (%) and wind (m/s)
		public static double AppTemp(double TempC, double RH, double WindMs)
		{
			double e = RH / 100.0 * 6.105 * Math.Exp(17.27 * TempC / (237.7 + TempC));
			return TempC + 0.33 * e - 0.70 * WindMs - 4.00;
		}
	}
}
