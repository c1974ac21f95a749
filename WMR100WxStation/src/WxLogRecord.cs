using System;

namespace WMR100WxStation
{
	/// <summary>
	/// One row of the log in memory, in data units; rain is the station total plus the adjusted
	/// and whole-tip totals the rain processor derives.
	/// </summary>
	public struct WxLogRecord
	{
		public DateTime When;
		public double StationBarometer;
		public double QnhBarometer;
		public double GustSpeed;
		public double GustDirection;
		public double AverageSpeed;
		public double AverageDirection;
		public double RainRate;
		public double StationRainRate;
		public double StationRain;
		public double AdjustedRain;
		public double BucketRain;
		public double UV;
		public WxTemperatureRecord[] Temperatures;

		// every value NaN, with SensorCount sensors
		public WxLogRecord(int SensorCount)
		{
			When = new DateTime(0);
			StationBarometer = QnhBarometer = GustSpeed = GustDirection = AverageSpeed = AverageDirection = double.NaN;
			RainRate = StationRainRate = StationRain = AdjustedRain = BucketRain = UV = double.NaN;
			Temperatures = new WxTemperatureRecord[SensorCount];
			for (int i = 0; i < SensorCount; i++)
				Temperatures[i].Temperature = Temperatures[i].DewPoint = Temperatures[i].RH = double.NaN;
		}

		public WxLogRecord Clone()
		{
			WxLogRecord r = this;
			if (Temperatures != null)
				r.Temperatures = (WxTemperatureRecord[])Temperatures.Clone();
			return r;
		}
	}

	/// <summary>
	/// One row of the log file: the station's own rain total and the bucket tips (with the bucket
	/// size when it changed) in place of the derived totals.
	/// </summary>
	public struct WxLogFileRecord
	{
		public DateTime When;
		public double StationBarometer;
		public double QnhBarometer;
		public double GustSpeed;
		public double GustDirection;
		public double AverageSpeed;
		public double AverageDirection;
		public double RainRate;
		public double StationRain;
		public int BucketTips;
		public double BucketSize;
		public double UV;
		public WxTemperatureRecord[] Temperatures;
	}

	/// <summary>
	/// One reading of the whole station (a WMR200 history record or a live sample), in data units.
	/// </summary>
	public struct WxStationRecord
	{
		public DateTime When;
		public double StationBarometer;
		public double QnhBarometer;
		public double GustSpeed;
		public double GustDirection;
		public double AverageSpeed;
		public double AverageDirection;
		public double RainRate;
		public double TotalRain;
		public double UV;
		public WxTemperatureRecord[] Temperatures;

		public static explicit operator WxLogFileRecord(WxStationRecord s)
		{
			WxLogFileRecord r;
			r.When = s.When;
			r.StationBarometer = s.StationBarometer;
			r.QnhBarometer = s.QnhBarometer;
			r.GustSpeed = s.GustSpeed;
			r.GustDirection = s.GustDirection;
			r.AverageSpeed = s.AverageSpeed;
			r.AverageDirection = s.AverageDirection;
			r.RainRate = s.RainRate;
			r.StationRain = s.TotalRain;
			r.BucketTips = 0;
			r.BucketSize = double.NaN;
			r.UV = s.UV;
			r.Temperatures = s.Temperatures;
			return r;
		}

		public static explicit operator WxLogRecord(WxStationRecord s)
		{
			WxLogRecord r = new WxLogRecord(0);
			r.When = s.When;
			r.StationBarometer = s.StationBarometer;
			r.QnhBarometer = s.QnhBarometer;
			r.GustSpeed = s.GustSpeed;
			r.GustDirection = s.GustDirection;
			r.AverageSpeed = s.AverageSpeed;
			r.AverageDirection = s.AverageDirection;
			r.RainRate = r.StationRainRate = s.RainRate;
			r.StationRain = s.TotalRain;
			r.UV = s.UV;
			r.Temperatures = (s.Temperatures == null) ? new WxTemperatureRecord[0] : (WxTemperatureRecord[])s.Temperatures.Clone();
			return r;
		}
	}
}
