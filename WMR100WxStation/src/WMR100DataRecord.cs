using System;

namespace WMR100WxStation
{
	/// <summary>
	/// Summary description for WMR100DataRecord. Description added
	/// </summary>
	public struct WMR100DataRecord
	{
		public bool Invalid;	// if the data record is invalid, all other fields will be unreliable 

		public WxTemperatureRecord[] Temperatures;
		public double QnhBarometer;
		public double StationBarometer;
		public WxForecast StationForecast;
		public WxForecast QnhForecast;

		// wind
		public double GustSpeed;
		public double AverageSpeed;
		public double Direction;

		// rain
		public double RainRate;		// mm/hr
		public double RainThisHour;	// mm
		public double RainThisDay;	// mm
		public double TotalRain;
		public System.DateTime RainSince;

		// uv sensor
		public double Uv;			// index

		// radio clock
		public System.DateTime StationClock;	

		// battery, power and clock status
		public bool StationPower;			// station on AC power
		public bool StationClockOk;			// radio clock working
		public bool StationBattery;			// station battery flag, true = battery ok
		public bool WindBattery;			// wind sensor battery, true = ok
		public bool RainBattery;			// rain sensor  battery, true = battery is ok
		public bool[] SensorBatteries;		// remote temperature/humidity sensors, true = low battery
		public bool UvBattery;				// uv sensor battery, true = ok


		/// <summary>
		/// Maps a block kind to its record number for the client/server link. The numbers do not
		/// follow case order (WindRain is 8, Rain is 5), and 7 is never returned.
		/// </summary>
		public static int ClientServerRecordType(WmrDataBlockType BlockType)
		{
			// Any kind without a case below keeps -1.
			int type = -1;

			switch (BlockType)
			{
				case WmrDataBlockType.Clock:
					type = 0;
					break;
				case WmrDataBlockType.TemperatureHumidity:
					type = 1;
					break;
				case WmrDataBlockType.Temperature:
					type = 2;
					break;
				case WmrDataBlockType.Barometer:
					type = 3;
					break;
				case WmrDataBlockType.Wind:
					type = 4;
					break;
				case WmrDataBlockType.WindRain:					
					type = 8;
					break;
				case WmrDataBlockType.Rain:
					type = 5;
					break;
				case WmrDataBlockType.UV:
					type = 6;
					break;
				case WmrDataBlockType.TempRhWind:
					type = 9;
					break;
			}

			return type;
		}


		/// <summary>
		/// Struct assignment copies the value fields, but both arrays would still be shared with
		/// the original, so each gets a new array of the same length. Both arrays must be non-null,
		/// or reading Length throws.
		/// </summary>
		public static WMR100DataRecord Clone(WMR100DataRecord Original)
		{
			WMR100DataRecord clone = Original;

			clone.Temperatures = new WxTemperatureRecord[Original.Temperatures.Length];
			Array.Copy(Original.Temperatures, clone.Temperatures, Original.Temperatures.Length);

			clone.SensorBatteries = new bool[Original.SensorBatteries.Length];
			Array.Copy(Original.SensorBatteries, clone.SensorBatteries, Original.SensorBatteries.Length);
	
			return clone;
		}


		/// <summary>
		/// Copies this record the same way as the static form.
		/// </summary>
		public WMR100DataRecord Clone()
		{
			return Clone(this);
		}
	}
}
