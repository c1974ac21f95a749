using System;

namespace WMR100WxStation
{
	/// <summary>
	/// Reduces station pressure to QNH (standard atmosphere, any pressure unit) and to SLP (a
	/// column at the mean of the 12-hour mean temperature and the station's normal temperature,
	/// plus the lapse and humidity terms of the WMO reduction). Also fits and rebuilds the daily
	/// atmospheric tides.
	/// </summary>
	public class Atmosphere
	{
		private const double T0 = 288.15;		// K, standard sea-level temperature
		private const double Lapse = 0.0065;	// K/m
		private const double N = 0.190263;		// R * Lapse / g
		private const double GoverR = 0.0341632;	// g / R, K/m
		private const double Ch = 0.12;			// K/mb, humidity term
		private const int Harmonics = 4;		// 1 to 4 cycles per day

		private double mElevationM;
		private double mNormalTempC;
		private double mMeanTempC;
		private double mTempC;
		private double mDewPtC;
		private bool mStationDataSet;
		private bool mCurrentDataSet;

		public Atmosphere()
		{
		}

		public void SetStationData(double ElevationM, double NormalTempC)
		{
			mElevationM = ElevationM;
			mNormalTempC = NormalTempC;
			mStationDataSet = true;
		}

		public void SetCurrentData(double MeanTempC, double TempC, double DewPtC)
		{
			mMeanTempC = MeanTempC;
			mTempC = TempC;
			mDewPtC = DewPtC;
			mCurrentDataSet = true;
		}

		public bool SlpSettingsValid
		{
			get { return mStationDataSet && mCurrentDataSet; }
		}

		public double SLP(double StationMb)
		{
			return SLP(StationMb, mElevationM, mNormalTempC, mMeanTempC, mTempC, mDewPtC);
		}

		public double SLP(double StationMb, double ElevationM, double NormalTempC, double MeanTempC, double TempC, double DewPtC)
		{
			return StationMb * Math.Exp(GoverR * ElevationM / ColumnTemperature(ElevationM, NormalTempC, MeanTempC, TempC, DewPtC));
		}

		// The normal temperature that makes SLP() give Slp for the QNH's station pressure
		public void SolveForNormalTemperature(double ElevationM, double QnhMb, double SlpMb, double MeanTempC, double TempC, double DewPtC,
			out double NormalTempC, out double NormalTempK)
		{
			double station = QFE(QnhMb, ElevationM / 0.3048);
			double column = GoverR * ElevationM / Math.Log(SlpMb / station);
			NormalTempC = 2 * (column - ColumnTemperature(ElevationM, 0, MeanTempC, TempC, DewPtC));
			NormalTempK = NormalTempC + 273.15;
		}

		public double QNH(double StationPressure)
		{
			return QNH(StationPressure, mElevationM / 0.3048);
		}

		// QNH and QFE keep the unit of the pressure given
		public static double QNH(double StationPressure, double AltitudeFeet)
		{
			return StationPressure * Math.Pow(1 - Lapse * AltitudeFeet * 0.3048 / T0, -1 / N);
		}

		public static double QFE(double Qnh, double ElevationFeet)
		{
			return Qnh * Math.Pow(1 - Lapse * ElevationFeet * 0.3048 / T0, 1 / N);
		}

		// mean virtual temperature (K) of the column from the station down to sea level
		private static double ColumnTemperature(double ElevationM, double NormalTempC, double MeanTempC, double TempC, double DewPtC)
		{
			double e = 6.1121 * Math.Exp(17.502 * Math.Min(DewPtC, TempC) / (240.97 + Math.Min(DewPtC, TempC)));
			return 273.15 + 0.5 * (MeanTempC + NormalTempC) + Lapse * ElevationM / 2 + Ch * e;
		}

		/// <summary>
		/// Fits the daily harmonics to one value per minute over whole days. Harmonic k (k cycles
		/// a day, index k-1) is Magnitude[k-1] * cos(k * 2pi * t/day + Phase[k-1]), t from the
		/// first sample.
		/// </summary>
		public static void EstimateTides(double[] Minutes, int Days, out double[] Magnitude, out double[] Phase)
		{
			Magnitude = Phase = null;
			int n = Days * 1440;
			if (Minutes == null || Days < 1 || Minutes.Length < n)
				return;
			double mean = 0;
			for (int i = 0; i < n; i++)
				mean += Minutes[i] / n;
			Magnitude = new double[Harmonics];
			Phase = new double[Harmonics];
			for (int k = 1; k <= Harmonics; k++)
			{
				double a = 0, b = 0;
				for (int i = 0; i < n; i++)
				{
					double w = 2 * Math.PI * k * i / 1440.0;
					a += (Minutes[i] - mean) * Math.Cos(w);
					b += (Minutes[i] - mean) * Math.Sin(w);
				}
				a *= 2.0 / n;
				b *= 2.0 / n;
				Magnitude[k - 1] = Math.Sqrt(a * a + b * b);
				Phase[k - 1] = Math.Atan2(-b, a);
			}
		}

		// Count values of the tide through one day, from minute Start
		public static double[] ComputeDailyTide(int Count, int Start, double[] Magnitude, double[] Phase)
		{
			double[] tide = new double[Count];
			for (int i = 0; i < Count; i++)
			{
				double t = 2 * Math.PI * (Start + i * 1440.0 / Count) / 1440.0;
				for (int k = 0; k < Magnitude.Length; k++)
					tide[i] += Magnitude[k] * Math.Cos((k + 1) * t + Phase[k]);
			}
			return tide;
		}
	}
}
