using System;
using System.Globalization;

namespace WMR100WxStation
{
	// Parses the lines of the Arduino wireless-sensor receiver (line format in README and at the top of
	// stubs/serial/arduino.py): forwarded sensor messages, named through the sensor tables, the
	// receiver's own barometer, and its receiver state.
	internal class ArduinoDataParser
	{
		private SensorIdTable		mSensorIds = new SensorIdTable();			// RF ID -> sensor types and models
		private SensorRfIdTable		mRfIds = new SensorRfIdTable();				// RF ID, channel, rolling code -> serial number
		private SensorChannelTable	mChannels = new SensorChannelTable();		// serial number -> WSDL channel
		private CRC8				mCrc = new CRC8();
		private Atmosphere			mAtm;										// Class to compute SLP
		private TemperatureHumidityCalibration	mTempRhCalibrator;			// Temperature/Humidity calibration data
		private double				mRainGuageMultiplier;						// Adjust rainfall records by this factor
		private double				mWindDirectionOffset;						// Add this to the wind direction to align with N
		private double				mBaroOffsetMb;								// Adjust barometric measurements by this offset
		private bool				mUseBmp085Temperature;						// Receiver's barometer temperature is channel 0
		private double				mLastStationPressure_mb = 1013.25;			// For full precision dew point
		private DateTime			mRainSince = DateTime.Now;
		private ReceiverState		mRxState;

		public ArduinoDataParser()
		{
			mAtm = new Atmosphere();
			mTempRhCalibrator = new TemperatureHumidityCalibration();
			UpdateCalibrationFactors();
		}

		public bool AutoConfig { get; set; }				// Add sensors missing from the tables
		public bool AutoConfigAnyChannel { get; set; }		// ...on the lowest free channel when their own is taken
		public bool DetectBatteryChanges { get; set; }		// A new rolling code on a known ID and channel is the same sensor
		public bool RainGaugeMaintenance { get; set; }		// Do we just ignore rain measurements

		/// <summary>Latest receiver state reported by the Arduino (R lines).</summary>
		public ReceiverState RxState
		{
			get { return mRxState; }
		}

		public void SetAtmosphere(ref Atmosphere Atm)
		{
			mAtm = Atm;
		}

		/// <summary>Loads the three sensor tables from the settings; false if any of them is corrupt.</summary>
		public bool LoadSensorTables(out string Msg)
		{
			string m1, m2, m3;
			bool ok = mSensorIds.Load(WsdlServerSettings.Default.SensorIdTable, out m1);
			ok &= mRfIds.Load(WsdlServerSettings.Default.SensorRfCodeTable, out m2);
			ok &= mChannels.Load(WsdlServerSettings.Default.SensorChannelTable, out m3);
			Msg = m1 + m2 + m3;
			return ok;
		}

		// parses one line from the Arduino into WxData
		public bool ParseRecord(string Record, out WmrDataBlockType Type, out int Sensor, ref WMR100DataManager WxData, out string LogMsg)
		{
			Type = WmrDataBlockType.Unknown;
			Sensor = 0;
			string[] t = (Record == null) ? new string[] { "" } : Record.Trim().Split(' ');
			try
			{
				switch (t[0])
				{
					case "S":
						return ParseSensorMessage(t[1], double.Parse(t[2], CultureInfo.InvariantCulture), out Type, out Sensor, ref WxData, out LogMsg);
					case "P":
						Type = WmrDataBlockType.Barometer;
						return ParseBarometer(double.Parse(t[1], CultureInfo.InvariantCulture), double.Parse(t[2], CultureInfo.InvariantCulture), ref WxData, out LogMsg);
					case "R":
						mRxState.RfAttenuation = int.Parse(t[1], CultureInfo.InvariantCulture);
						mRxState.RfInput = int.Parse(t[2], CultureInfo.InvariantCulture);
						mRxState.RfBand = int.Parse(t[3], CultureInfo.InvariantCulture);
						LogMsg = string.Format(CultureInfo.CurrentCulture, "Receiver: attenuation {0} dB, input {1}, band {2}", mRxState.RfAttenuation, mRxState.RfInput, mRxState.RfBand);
						return true;
				}
			}
			catch (Exception e)
			{
				LogMsg = "-Error parsing Arduino record-" + e.Message;
				return false;
			}
			LogMsg = @"Data processing error-Unknown record type!";
			return false;
		}

		private bool ParseSensorMessage(string Hex, double SignalDbm, out WmrDataBlockType Type, out int Sensor, ref WMR100DataManager WxData, out string LogMsg)
		{
			Type = WmrDataBlockType.Unknown;
			Sensor = 0;
			byte[] nib = new byte[Hex.Length];
			for (int i = 0; i < nib.Length; i++)
				nib[i] = (byte)Uri.FromHex(Hex[i]);
			int n = nib.Length - 2;
			byte[] crc = mCrc.NibbleChecksum(nib, n, 0);
			if (n < 8 || crc[0] != nib[n] || crc[1] != nib[n + 1])
			{
				LogMsg = @"Data processing error-Checksum error!";
				return false;
			}

			ushort id = (ushort)Nibbles(nib, 0, 4);
			byte channel = nib[4];
			byte rollingCode = (byte)Nibbles(nib, 5, 2);
			bool battery = (nib[7] & 4) == 0;
			SensorIdInfo info;
			int serialNumber;
			if (!mSensorIds.Lookup(id, out info))
			{
				LogMsg = string.Format(CultureInfo.CurrentCulture, "Unknown sensor RF ID {0:X4}", id);
				return false;
			}
			if (n != 8 + (info.Temp ? 4 : 0) + (info.Rh ? 2 : 0) + (info.Wind ? 7 : 0) + (info.Rain ? 16 : 0) + (info.UV ? 2 : 0) + (info.Baro ? 4 : 0))
			{
				LogMsg = @"Data processing error-Bad record length!";
				return false;
			}
			if (!mRfIds.Lookup(id, channel, rollingCode, out serialNumber) && !NewSensor(id, channel, rollingCode, info, out serialNumber))
			{
				LogMsg = string.Format(CultureInfo.CurrentCulture, "Sensor {0:X4} channel {1} code {2:X2} is not in the sensor tables", id, channel, rollingCode);
				return false;
			}
			SensorChannelInfo sci;
			mChannels.Lookup((uint)serialNumber, out sci);
			LogMsg = string.Format(CultureInfo.CurrentCulture, "Sensor S/N {0} ({1:X4}) {2} dBm, battery {3}:", serialNumber, id, SignalDbm, battery ? "OK" : "Low");

			int p = 8;
			bool status = true;
			if (info.Temp)
			{
				Type = WmrDataBlockType.Temperature;
				int ch = sci.Channel;
				double temperature_c = mTempRhCalibrator.CorrectedTemperature(ch, (short)Nibbles(nib, p, 4) / 10.0);
				double humidity = 100.0;
				double dewPt_c = temperature_c;
				if (info.Rh)
				{
					Type = WmrDataBlockType.TemperatureHumidity;
					humidity = mTempRhCalibrator.CorrectedHumidity(ch, Nibbles(nib, p + 4, 2));
					dewPt_c = (Moisture.DewPoint(1.8 * temperature_c + 32.0, humidity, true, mLastStationPressure_mb) - 32.0) / 1.8;
				}
				if (ch >= 1 && ch < WxData.SensorCount)
				{
					Sensor = ch;
					WxData.UpdateTemperature(ch, temperature_c, dewPt_c, humidity, battery);
					WxData.UpdateSignalStrength(WmrDataBlockType.Temperature, ch, SignalDbm);
				}
				else
				{
					status = false;
					LogMsg = LogMsg + "-Invalid Sensor Number-";
				}
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Channel: {0} Temperature: {1:F}C Humidity: {2:F0}%", ch, temperature_c, humidity);
			}
			p += (info.Temp ? 4 : 0) + (info.Rh ? 2 : 0);
			if (info.Wind)
			{
				Type = info.Temp ? WmrDataBlockType.TempRhWind : WmrDataBlockType.Wind;
				double dir = 22.5 * nib[p] + mWindDirectionOffset;
				while (dir <= 0) dir += 360;
				while (dir > 360) dir -= 360;
				double gust = 0.1 * Nibbles(nib, p + 1, 3);
				double avg = 0.1 * Nibbles(nib, p + 4, 3);
				WxData.UpdateWind(battery, gust, avg, dir);
				WxData.UpdateSignalStrength(WmrDataBlockType.Wind, 0, SignalDbm);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Wind: direction: {0} gust: {1:F} m/s average speed: {2:F} m/s", dir, gust, avg);
				p += 7;
			}
			if (info.Rain)
			{
				Type = info.Wind ? WmrDataBlockType.WindRain : WmrDataBlockType.Rain;
				double rate = 0.01 * Nibbles(nib, p, 4) * mRainGuageMultiplier;
				double hour = 0.01 * Nibbles(nib, p + 4, 4) * mRainGuageMultiplier;
				double day = 0.01 * Nibbles(nib, p + 8, 4) * mRainGuageMultiplier;
				double total = 0.01 * Nibbles(nib, p + 12, 4) * mRainGuageMultiplier;
				WxData.UpdateRain(battery, RainGaugeMaintenance ? 0.0 : rate, hour, day, total, mRainSince);
				WxData.UpdateSignalStrength(WmrDataBlockType.Rain, 0, SignalDbm);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Rain Rate {0}, Hour {1}, Day {2}, Total {3}", rate, hour, day, total);
				if (RainGaugeMaintenance) LogMsg = LogMsg + " *** MAINTENANCE MODE ***";
				p += 16;
			}
			if (info.UV)
			{
				Type = WmrDataBlockType.UV;
				WxData.UpdateUv(battery, Nibbles(nib, p, 2));
				WxData.UpdateSignalStrength(WmrDataBlockType.UV, 0, SignalDbm);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " UV: {0}", Nibbles(nib, p, 2));
				p += 2;
			}
			if (info.Baro)
			{
				Type = WmrDataBlockType.Barometer;
				string msg;
				status &= ParseBarometer(0.1 * Nibbles(nib, p, 4), double.NaN, ref WxData, out msg);
				LogMsg = LogMsg + " " + msg;
			}
			return status;
		}

		// Station pressure from a sensor or the receiver's barometer; its temperature is the indoor
		// channel 0 when UseBmp085Temperature is set.
		private bool ParseBarometer(double Pressure_mb, double Temperature_c, ref WMR100DataManager WxData, out string LogMsg)
		{
			double stationPressure_mb = Pressure_mb + mBaroOffsetMb;
			mLastStationPressure_mb = stationPressure_mb;
			LogMsg = string.Format(CultureInfo.CurrentCulture, "Barometer: Pressure: {0:F1}mb", stationPressure_mb);
			if (mUseBmp085Temperature && !double.IsNaN(Temperature_c))
			{
				double t = mTempRhCalibrator.CorrectedTemperature(0, Temperature_c);
				WxData.UpdateTemperature(0, t, t, 100.0, true);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Temperature: {0:F}C", t);
			}
			if (!mAtm.SlpSettingsValid)
			{
				LogMsg = LogMsg + " Could not compute SLP due to missing data. ";
				return false;
			}
			WMR100DataRecord r = WxData.RawData;
			WxData.UpdatePressure(stationPressure_mb, mAtm.SLP(stationPressure_mb), r.StationForecast, r.QnhForecast);
			return true;
		}

		// A sensor missing from the RF table: with DetectBatteryChanges, a new rolling code on a known ID
		// and channel is that sensor after a battery change; with AutoConfig, any other sensor is added.
		// Both go through AddCautiously, so a sensor joins on its second sighting.
		private bool NewSensor(ushort Id, byte Channel, byte RollingCode, SensorIdInfo Info, out int SerialNumber)
		{
			SerialNumber = 0;
			uint fullId;
			int sn;
			for (int i = 0; DetectBatteryChanges && i < mRfIds.Count; i++)
			{
				if (mRfIds.GetEntry(i, out fullId, out sn) && (fullId >> 8) == ((((uint)Id) << 8) | Channel))
					SerialNumber = sn;
			}
			bool known = (SerialNumber != 0);
			if (!known && !AutoConfig)
				return false;
			if (!known)
				SerialNumber = (int)mChannels.NextAvailableSerialNumber();
			bool suspicious;
			if (!mRfIds.AddCautiously(Id, Channel, RollingCode, SerialNumber, out suspicious))
				return false;

			SensorChannelInfo sci;
			if (mChannels.Lookup((uint)SerialNumber, out sci))
			{
				sci.BatteryChange = DateTime.Today;
				mChannels.Replace((uint)SerialNumber, sci);
			}
			else
			{
				sci.SerialNumber = (uint)SerialNumber;
				sci.Model = sci.Name = Info.Models[0];
				sci.Comments = "";
				sci.BatteryChange = DateTime.Today;
				sci.Channel = Info.Temp ? FreeChannel(Channel) : (byte)0;
				mChannels.Add((uint)SerialNumber, sci);
			}
			string msg;
			WsdlServerSettings.Default.SensorRfCodeTable = mRfIds.Save(out msg);
			WsdlServerSettings.Default.SensorChannelTable = mChannels.Save(out msg);
			WsdlServerSettings.Default.Save();
			return true;
		}

		// WSDL channel of a new temperature sensor: its RF channel if free, else with
		// AutoConfigAnyChannel the lowest free one; 0 (none) otherwise.
		private byte FreeChannel(byte RfChannel)
		{
			if (RfChannel > 0 && mChannels.Name(RfChannel) == null)
				return RfChannel;
			for (byte c = 1; AutoConfigAnyChannel && c < 16; c++)
			{
				if (mChannels.Name(c) == null)
					return c;
			}
			return 0;
		}

		private static int Nibbles(byte[] Nib, int Start, int Count)
		{
			int v = 0;
			for (int i = Start; i < Start + Count; i++)
				v = (v << 4) | Nib[i];
			return v;
		}

		// Setting sub routines
		public void UpdateCalibrationFactors()
		{
			// Tip size of rain gauge, kept between 0.001 and 100
			mRainGuageMultiplier = Math.Min(Math.Max(WsdlServerSettings.Default.RainGuageScaleFactor, 0.001), 100.0);
			mTempRhCalibrator.LoadSettings();
			mWindDirectionOffset = WsdlServerSettings.Default.WindDirectionOffset;
			mBaroOffsetMb = WsdlServerSettings.Default.BarometerOffsetMb;
			mUseBmp085Temperature = WsdlServerSettings.Default.UseBmp085Temperature;
		}
	}
}
