/*
 * Keeps the latest value of each station sensor with the UTC time it was stored, and treats a
 * reading as valid only while its age stays within a set limit. Each Update method writes its
 * fields and its arrival stamp under one lock, and RawData returns a clone taken under that same
 * lock. A sensor that has never reported keeps NaN values and a default stamp, so it reads as
 * stale. Signal strengths are kept apart from the readings, and their temperature array is created
 * on first use.
 */
using System;
using System.Drawing;

namespace WMR100WxStation
{
	/// <summary>
	/// UpdateSignalStrength records a strength only for the Temperature, Wind, Rain and UV kinds.
	/// </summary>
	public enum WmrDataBlockType
	{
		Unknown,
		Clock,
		Temperature,
		TemperatureHumidity,
		Rain,
		Wind,
		Barometer,
		UV,
		WindRain,
		TempRhWind,
		WMR200History,
		WMR200Status
	}

	/// <summary>
	/// The latest reading of each station sensor, as the parsers hand them on (data units), with
	/// the time each arrived. A reading older than the wireless age limit is no longer valid.
	/// </summary>
	public class WMR100DataManager
	{
		/// <summary>
		/// Every Update method and RawData take this lock, so a snapshot never mixes one half of an
		/// update with the other.
		/// </summary>
		private object mLock = new object();
		private WMR100DataRecord mData;
		private SignalStrengths mSignals;
		private TimeSpan mAgeLimit;
		private bool mOverrideTimestamps;		// manual rain input: rain does not expire
		/// <summary>
		/// These stamps are written only by the Update methods; Fresh compares each one against the
		/// current UTC time.
		/// </summary>
		private DateTime mStationTime, mWindTime, mRainTime, mUvTime;
		private DateTime[] mTempTimes;
		private Color[] mTimerColors;

		public WMR100DataManager(int SensorCount, int WirelessAgeLimitSeconds, bool OverrideTimestamps)
		{
			// The seconds may exceed 59: a limit of 90 becomes 1 minute 30 seconds.
			mAgeLimit = new TimeSpan(0, 0, WirelessAgeLimitSeconds);
			mOverrideTimestamps = OverrideTimestamps;
			mTempTimes = new DateTime[SensorCount];
			mData.Temperatures = new WxTemperatureRecord[SensorCount];
			mData.SensorBatteries = new bool[SensorCount];
			// NaN marks a value that was never received, so it can be told apart from a real zero.
			for (int i = 0; i < SensorCount; i++)
				mData.Temperatures[i].Temperature = mData.Temperatures[i].DewPoint = mData.Temperatures[i].RH = double.NaN;
			mData.QnhBarometer = mData.StationBarometer = double.NaN;
			mData.GustSpeed = mData.AverageSpeed = mData.Direction = double.NaN;
			mData.RainRate = mData.RainThisHour = mData.RainThisDay = mData.TotalRain = mData.Uv = double.NaN;
		}

		// OK, aging and old: the colours of a reading's age
		public Color[] TimerColors
		{
			get { return mTimerColors; }
			set { mTimerColors = value; }
		}

		public int SensorCount
		{
			get { return mTempTimes.Length; }
		}

		public WMR100DataRecord RawData
		{
			// The copy is taken inside the lock, so an update running at the same time cannot
			// leave the record half written.
			get { lock (mLock) return mData.Clone(); }
		}

		public SignalStrengths SensorSignalStrengths
		{
			get { return mSignals; }
		}

		private bool Fresh(DateTime When)
		{
			// A stamp exactly at the limit still counts as fresh, and so does a stamp in the
			// future, because the difference is negative.
			return (DateTime.UtcNow - When) <= mAgeLimit;
		}

		public bool StationValid { get { return Fresh(mStationTime); } }
		public bool WindValid { get { return Fresh(mWindTime); } }
		/// <summary>
		/// With the override on, any rain reading ever stored (Ticks &gt; 0) stays valid whatever
		/// its age; otherwise rain uses the same age test as the other readings.
		/// </summary>
		public bool RainValid { get { return (mOverrideTimestamps && mRainTime.Ticks > 0) || Fresh(mRainTime); } }
		public bool UvValid { get { return Fresh(mUvTime); } }

		public bool TemperatureValid(int Sensor)
		{
			// An index outside 0..SensorCount-1 returns false here, while UpdateTemperature
			// indexes the array without a check.
			return Sensor >= 0 && Sensor < mTempTimes.Length && Fresh(mTempTimes[Sensor]);
		}

		public void UpdateStation(bool ClockOk, bool Power, bool Battery, DateTime ClockUtc)
		{
			lock (mLock)
			{
				mData.StationClockOk = ClockOk;
				mData.StationPower = Power;
				mData.StationBattery = Battery;
				mData.StationClock = ClockUtc;
				mStationTime = DateTime.UtcNow;
			}
		}

		public void UpdateRain(bool BatteryOk, double Rate, double ThisHour, double ThisDay, double Total, DateTime Since)
		{
			lock (mLock)
			{
				mData.RainBattery = BatteryOk;
				mData.RainRate = Rate;
				mData.RainThisHour = ThisHour;
				mData.RainThisDay = ThisDay;
				mData.TotalRain = Total;
				mData.RainSince = Since;
				mRainTime = DateTime.UtcNow;
			}
		}

		/// <summary>
		/// The hour and day totals and RainSince are left as they were; stamping mRainTime is what
		/// makes RainValid true in override mode.
		/// </summary>
		public void ManualRainInput(double Total)
		{
			lock (mLock)
			{
				mData.RainBattery = true;
				mData.RainRate = 0;
				mData.TotalRain = Total;
				mRainTime = DateTime.UtcNow;
			}
		}

		public void UpdateWind(bool BatteryOk, double Gust, double Average, double Direction)
		{
			lock (mLock)
			{
				mData.WindBattery = BatteryOk;
				mData.GustSpeed = Gust;
				mData.AverageSpeed = Average;
				mData.Direction = Direction;
				mWindTime = DateTime.UtcNow;
			}
		}

		/// <summary>
		/// No arrival stamp is set here, so none of the Valid properties covers the barometer or
		/// forecast values.
		/// </summary>
		public void UpdatePressure(double StationMb, double SlpMb, WxForecast Forecast, WxForecast AltitudeForecast)
		{
			lock (mLock)
			{
				mData.StationBarometer = StationMb;
				mData.QnhBarometer = SlpMb;
				mData.StationForecast = Forecast;
				mData.QnhForecast = AltitudeForecast;
			}
		}

		public void UpdateForecast(WxForecast Forecast, WxForecast AltitudeForecast)
		{
			lock (mLock)
			{
				mData.StationForecast = Forecast;
				mData.QnhForecast = AltitudeForecast;
			}
		}

		public void UpdateTemperature(int Sensor, double TempC, double DewPtC, double RH, bool BatteryOk)
		{
			lock (mLock)
			{
				mData.Temperatures[Sensor].Temperature = TempC;
				mData.Temperatures[Sensor].DewPoint = DewPtC;
				mData.Temperatures[Sensor].RH = RH;
				mData.SensorBatteries[Sensor] = BatteryOk;
				mTempTimes[Sensor] = DateTime.UtcNow;
			}
		}

		public void UpdateUv(bool BatteryOk, double Uv)
		{
			lock (mLock)
			{
				mData.UvBattery = BatteryOk;
				mData.Uv = Uv;
				mUvTime = DateTime.UtcNow;
			}
		}

		// Arduino receiver: signal strength (dBm) of the message that brought a reading
		public void UpdateSignalStrength(WmrDataBlockType Type, int Sensor, double Dbm)
		{
			lock (mLock)
			{
				// The array is sized to SensorCount and created the first time any kind of signal
				// is reported.
				if (mSignals.Temperature == null)
					mSignals.Temperature = new double[SensorCount];
				// Other block kinds, such as WindRain or TempRhWind, fall through and leave every
				// strength unchanged.
				switch (Type)
				{
					case WmrDataBlockType.Temperature: mSignals.Temperature[Sensor] = Dbm; break;
					case WmrDataBlockType.Wind: mSignals.Wind = Dbm; break;
					case WmrDataBlockType.Rain: mSignals.Rain = Dbm; break;
					case WmrDataBlockType.UV: mSignals.Uv = Dbm; break;
				}
			}
		}
	}
}
