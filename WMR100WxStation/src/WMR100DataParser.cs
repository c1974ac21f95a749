/*
 * Decodes raw WMR100 packets into readings and hands them to a WMR100DataManager. ParseRecord
 * first strips any 8-byte tick prefix from the record. It then checks the checksum, ID and length,
 * and sends the bytes to one per-type parser, which scales and calibrates the values and calls the
 * matching Update method. The calibration fields are loaded from WsdlServerSettings at
 * construction and on each UpdateCalibrationFactors call. Barometer records must come before
 * temperature/humidity records for the dew point to use a measured station pressure; until then it
 * uses 1013.25 mb.
 */
using System;
using System.Globalization;
using System.Collections;

namespace WMR100WxStation
{
	// Parses data records from WMR100 station. Maintains State
	internal class WMR100DataParser
	{
		/// <summary>
		/// mIDs, mTypes and mLengths are parallel arrays: the entry at index i of each describes
		/// the same packet, so all three must stay the same length and in the same order.
		/// </summary>
		private static readonly byte[] mIDs = { 0x41, 0x42, 0x44, 0x46, 0x47, 0x48, 0x60 }; // The seven WMR100 packet IDS
		private static readonly WmrDataBlockType[] mTypes = { WmrDataBlockType.Rain, WmrDataBlockType.TemperatureHumidity, WmrDataBlockType.Temperature, WmrDataBlockType.Barometer, WmrDataBlockType.UV, WmrDataBlockType.Wind, WmrDataBlockType.Clock };
		private static readonly int[] mLengths = { 17, 12, 7, 8, 5, 11, 12 };	// expected length in bytes of each packet type
		const int mMaxSensorCount = 11;

		/// <summary>
		/// The block type and total byte count expected for one packet ID, as stored in
		/// mRecordSpecs.
		/// </summary>
		private struct RecordSpecs 
		{
			public int Length;
			public WmrDataBlockType BlockType;
		};
		/// <summary>
		/// Keys are boxed byte values, so lookups must also use a byte; an int key with the same
		/// number would not match.
		/// </summary>
		private Hashtable mRecordSpecs;						// Hash table to check WMR100 packet ID codes and get the expected length

		private double		mRainGuageMultiplier;			// Adjust rainfall records by this factor

		private bool				mRainGaugeMaintenance;		// Do we just ignore rain measurements...for scale calibration or checking
		private TemperatureHumidityCalibration	mTempRhCalibrator;			// Temperature/Humidity calibration data
		private double				mWindDirectionOffset;		// Add this factor to WMR100 wind direction measurement to account for misalignment with N
		private bool				mComputeSlp;				// User Wishes override WMR100 sea level pressure with professional value
		private double				mBaroOffsetMb;				// Adjust barometric measurements by this offset
		/// <summary>
		/// Holds 1013.25 until the first barometer record is parsed, and afterwards the latest
		/// offset-corrected reading.
		/// </summary>
		private double				mLastStationPressure_mb = 1013.25;
																// Last stations pressure, used for computing full precision
																// dew point

		private bool				mDisableBarometer;			// When set, only the forecast is taken from barometer records

		private Atmosphere			mAtm;						// Class to compute SLP

		// Populate a hash table of WMR100 record specs
		public WMR100DataParser() 
		{
			// Create a hash table from packet ID byte to expected record length
			mRecordSpecs = new Hashtable(mIDs.Length);
			// Builds one spec per ID; Hashtable.Add throws if mIDs ever holds the same byte twice.
			for (int i = 0; i < mIDs.Length; i++) 
			{
				RecordSpecs t;
				t.Length = mLengths[i];
				t.BlockType = mTypes[i];
				mRecordSpecs.Add(mIDs[i], t);
			}

			mAtm = new Atmosphere();

			// The calibrator must exist before the calibration factors are read, because
			// UpdateCalibrationFactors calls its LoadSettings.
			mTempRhCalibrator = new TemperatureHumidityCalibration();

			// Read calibration values..
			UpdateCalibrationFactors();
		}

		/// <summary>
		/// Replaces the Atmosphere used for sea level pressure; it is first used on the next
		/// barometer record.
		/// </summary>
		public void SetAtmosphere(ref Atmosphere Atm)
		{
			mAtm = Atm;
		}

		public bool RainGaugeMaintenance
		{
			get 
			{
				return mRainGaugeMaintenance;
			}
			set
			{
				mRainGaugeMaintenance = value;
			}
		}

		public bool BarometerEnabled
		{
			get
			{
				return !mDisableBarometer;
			}
			set
			{
				mDisableBarometer = !value;
			}
		}

		// parses WMR100 record into windows data structures
		public bool ParseRecord(byte[] Record, out WmrDataBlockType Type, out int Sensor, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool			status;
			bool			badLength;
			bool			badCheckSum;
			string			msg = "";
			long			timestampTicks;

			// Records longer than 8 bytes lose their first 8 bytes here, so the offsets used by
			// every parser below count from the packet itself.
			timestampTicks = RecordTimestamp(Record, out Record);
			Sensor = 0;

			Type = ValidateRecord(Record, out badLength, out badCheckSum);
			// The checks run in order: checksum, then unknown ID, then length. A record shorter
			// than 4 bytes has no checksum computed, so it reports as an unknown type rather than
			// a bad length.
			if (badCheckSum) msg += badLength ? "-Illegal record length!" : "-Checksum error!"; else if (Type == WmrDataBlockType.Unknown) msg += "-Unknown record type!";
			else if (badLength) msg = "-Bad record length!";

			status = !badLength && !badCheckSum && Type != WmrDataBlockType.Unknown;
			if (!status) 
			{
				LogMsg = @"Data processing error" + msg;
				return status;		// Stop on a bad packet
			}

			switch (Type)
			{
				case WmrDataBlockType.Clock:
					status = ParseClockRecord(Record, ref WxData, out msg);
					break;

				case WmrDataBlockType.Temperature:
					status = ParseTemperatureRecord(Record, out Sensor, ref WxData, out msg);
					break;

				case WmrDataBlockType.TemperatureHumidity:
					status = ParseTemperatureHumidityRecord(Record, out Sensor, ref WxData, out msg);
					break;

				case WmrDataBlockType.Rain:
					status = ParseRainRecord(Record, ref WxData, out msg);
					break;

				case WmrDataBlockType.Wind:
					status = ParseAnemometerRecord(Record, ref WxData, out msg);
					break;

				case WmrDataBlockType.Barometer:
					status = ParseBarometerRecord(Record, ref WxData, out msg);
					// The forecast is still stored, but the caller gets Unknown as the type, so it
					// can treat the record as carrying no pressure reading.
					if (mDisableBarometer) 
					{
						Type = WmrDataBlockType.Unknown;
					}
					break;

				case WmrDataBlockType.UV:
					status = ParseUvRecord(Record, ref WxData, out msg);
					break;

				default:
					// ValidateRecord returns only Unknown, which was handled above, or a type from
					// mTypes, so this throws only if those tables gain a type that has no case
					// here.
					throw new InvalidOperationException("Parse record has a bug!");
			}

			LogMsg = msg;
			return status;	// Stop on a bad packet
		}

		/// <summary>
		/// Reads the status flags from the high nibble of byte 0 and the time from bytes 4 to 8.
		/// Any exception, such as a DateTime out of range for an impossible date, gives false with
		/// an error message.
		/// </summary>
		private bool ParseClockRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool					status;
			int						twelvetwentyfour;
			int						powered;
			int						battery;
			int						rfSignal;
			int		 				minute; 
			int		 				hour; 
			int		 				day; 
			int		 				month; 
			int		 				year;
			int		 				Second;
			DateTime				localTime;
			DateTime				utcTime;
			
			status = true;
			LogMsg = "";

			try 
			{
				Second = usbRecord[0] >> 4;
				twelvetwentyfour	= (Second & 0x08) >> 3;
				powered				= (Second & 0x04) >> 2;
				battery				= (Second & 0x02) >> 1;
				rfSignal			= (Second & 0x01);

				minute				= usbRecord[4];
				hour				= usbRecord[5];
				day					= usbRecord[6];
				month				= usbRecord[7];
				year				= 2000 + usbRecord[8];


				localTime			= new DateTime(year, month, day, hour, minute, 0);
				// The station time has Unspecified kind, so ToUniversalTime treats it as local
				// time in this machine's time zone.
				utcTime				= localTime.ToUniversalTime();

				// The first two flags are passed inverted (true when the bit is 0), and the
				// battery flag is passed true when its bit is set.
				WxData.UpdateStation(twelvetwentyfour == 0, powered == 0, battery != 0, utcTime);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, "Clock: {0:D2}/{1:D2}/20{2:D2} - {3:D2}:{4:D2} - power: {5:X} - Powered: {6:X}, Battery: {7:X}, RF: {8:x}, Level: {9:X}", day, month, year, hour, minute, Second, twelvetwentyfour, powered, battery, rfSignal);
			} 
			catch 
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing clock record-";
			}
			return status;	// Stop on a bad packet
		}

		private bool ParseRainRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool			status = true;
			double			rainGaugeMultiplier;
			double			rainRate;
			double			rainHour;
			double			rainDay;
			double			rainTotal;
			bool			rainBattery;
			int				minute;
			int				hour;
			int				day;
			int				month;
			int				year;
			DateTime		timestamp;
			LogMsg = "";

			try 
			{
				// Battery is reported OK when bit 0x40 of byte 0 is clear.
				rainBattery = (usbRecord[0] & 0x40) == 0;
				// Each rain value is a little-endian 16-bit count in hundredths, scaled by the
				// gauge multiplier: bytes 0x2C,0x01 give 300, so 3.00 with a multiplier of 1.
				rainRate = 0.01 * bytes2uint16(usbRecord[2], usbRecord[3]) * mRainGuageMultiplier;
				// In maintenance mode the rate sent to UpdateRain is forced to 0, while the logged
				// rate and the hour, day and total values are still passed through.
				rainGaugeMultiplier = ( mRainGaugeMaintenance ) ? 0.0 : rainRate;
				rainHour = 0.01 * bytes2uint16(usbRecord[4], usbRecord[5]) * mRainGuageMultiplier;
				rainDay = 0.01 * bytes2uint16(usbRecord[6], usbRecord[7]) * mRainGuageMultiplier;
				rainTotal = 0.01 * bytes2uint16(usbRecord[8], usbRecord[9]) * mRainGuageMultiplier;

				minute				= usbRecord[10];
				hour				= usbRecord[11];
				day					= usbRecord[12];
				month				= usbRecord[13];
				year				= 2000 + usbRecord[14];
				// Bytes 10 to 14 give the time the rain total is counted from, read as a
				// station-local time with no UTC conversion.
				timestamp = new DateTime(year, month, day, hour, minute, 0);

				WxData.UpdateRain(rainBattery, rainGaugeMultiplier, rainHour, rainDay, rainTotal, timestamp);
				LogMsg = string.Format(CultureInfo.CurrentCulture, "Rain Battery {0}, Rate {1}, Hour {2}, Day {3}, Total {4} Since {5}", (rainBattery) ? "OK" : "Low", rainRate, rainHour, rainDay, rainTotal, timestamp);
				if (mRainGaugeMaintenance) LogMsg = LogMsg + " *** MAINTENANCE MODE ***";
			} 
			catch 
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing rain record-";
			}
			return status;	// Stop on a bad packet
		}

		private bool ParseAnemometerRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool		status = true;
			bool		battery;
			int			windDirVal;
			string		windDir;
			double		windDirNorm;
			float		avgSpeed;
			float		gustSpeed;
			LogMsg = "";

			try 
			{
				battery = (usbRecord[0] & 0x40) == 0;
				windDirVal = usbRecord[2] & 0x0F;
				// Bits 0 to 3 of byte 2 give one of 16 compass points, 22.5 degrees apart, plus
				// the configured offset. The loops below fold the result into (0, 360]: point 0
				// with no offset becomes 360, and point 4 with offset -100 gives -10, which
				// becomes 350.
				windDirNorm = 360.0 * windDirVal / 16 + mWindDirectionOffset;
				while (windDirNorm <= 0) windDirNorm += 360;
				while (windDirNorm > 360) windDirNorm -= 360;

				windDir = windDirToStr(windDirVal);
				// Both speeds are 12-bit tenths: average = byte6 shifted left 4 plus the high
				// nibble of byte5; gust = the low nibble of byte5 shifted left 8 plus byte4. Bytes
				// 4 to 6 of 0x2A,0x31,0x02 give a gust of 298, so 29.8, and an average of 35, so
				// 3.5.
				avgSpeed = 0.1f * ((usbRecord[6] << 4) + (usbRecord[5] >> 4));
				gustSpeed = 0.1f * (((usbRecord[5] & 0x0F) << 8) + usbRecord[4]);
				WxData.UpdateWind(battery, gustSpeed, avgSpeed, windDirNorm);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, "Wind: direction: {0:G4,10} gust: {1:F} m/s average speed: {2:F} m/s", windDir, gustSpeed, avgSpeed);
			} 
			catch 
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing anemometer record-";
			}
			return status;	// Stop on a bad packet
		}

		private bool ParseBarometerRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool			status = true;
			double			stationPressure_mb;
			double			slp_mb;
			double			altitudePressure_mb;
			int				forecastValue;
			int				altitudeForecastValue;
			WxForecast		forecast;
			WxForecast		altitudeForecast;
			LogMsg = "";

			try 
			{
				// The pressure is 12 bits: the low nibble of byte3 is the high part and byte2 the
				// low part. Bytes 0xF5,0x33 give 3*256+245 = 1013 mb before the offset.
				stationPressure_mb = ((usbRecord[3] & 0x0F) << 8) + usbRecord[2];
				stationPressure_mb += mBaroOffsetMb;
				// This is stored before any SLP check, so later dew point calculations use it even
				// if this record ends up rejected.
				mLastStationPressure_mb = stationPressure_mb;
				forecastValue = usbRecord[3] >> 4;
				
				// Raw forecast codes 6 and 5 are mapped onto 0 and 4 before the cast to
				// WxForecast; the altitude forecast below is mapped the same way.
				if (forecastValue == 6) 
					forecastValue = 0;

				if (forecastValue == 5) 
					forecastValue = 4;

				forecast = (WxForecast)(forecastValue);
				altitudePressure_mb = ((usbRecord[5] & 0x0F) << 8) + usbRecord[4];
				// The station's own sea level figure plus the offset; it is kept unless a computed
				// SLP replaces it.
				slp_mb = altitudePressure_mb + mBaroOffsetMb;

				altitudeForecastValue = usbRecord[5] >> 4;

				if (altitudeForecastValue == 6) 
					altitudeForecastValue = 0;

				if (altitudeForecastValue == 5) 
					altitudeForecastValue = 4;

				altitudeForecast = (WxForecast)(altitudeForecastValue);

				// With the barometer disabled, only the two forecasts are passed on; no pressure
				// is stored.
				if (mDisableBarometer) 
				{
					WxData.UpdateForecast(forecast, altitudeForecast);
				}
				else
				{
					// do our own SLP computations
					if (mComputeSlp) 
					{
						if (mAtm.SlpSettingsValid)
						{
							slp_mb = mAtm.SLP(stationPressure_mb);
						}
						else 
						{
							// With the override on but no valid Atmosphere settings, nothing is
							// stored and false is returned, although the log line is still built.
							status = false;
							LogMsg = LogMsg + "Could not compute SLP due to missing data. ";
						}
					}

					if (status) 
					{
						WxData.UpdatePressure(stationPressure_mb, slp_mb, forecast, altitudeForecast);
					}
				}
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, "Barometer:");
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Forecast: {0}", forecast.ToString("G"));
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - Pressure: {0:F0}mb", stationPressure_mb);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - Altitude Forecast: {0}", altitudeForecast.ToString("G"));
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - Altitude Pressure: {0:F0}mb", altitudePressure_mb);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - SLP: {0:F1}mb", slp_mb);
			} 
			catch 
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing barometer record-";
			}
			return status;	// Stop on a bad packet
		}

		/// <summary>
		/// Temperature-only record: the reading is 12 bits in tenths, from the low nibble of byte4
		/// and byte3, and is negative when the high nibble of byte4 is 8. Byte3 0xD7 with byte4
		/// 0x80 gives -21.5 C.
		/// </summary>
		private bool ParseTemperatureRecord(byte[] usbRecord, out int Sensor, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool	status = true;
			int		channel;
			int		userChannelFlag;
			int		tempMSN;
			int		tempLSN;
			int		tempNibble;
			int		signFactor;
			double	corrTemperature_c;
			double	uncorrTemperature_c;
			double	humidity;
			LogMsg = "";
			Sensor = 0;

			try 
			{
				userChannelFlag = usbRecord[0] & 0x40;
				channel = usbRecord[2] & 0x0F;

				// A channel at or above the manager's SensorCount is rejected. Channel 0 is always
				// marked valid; other channels are valid only when bit 0x40 of byte 0 is clear.
				bool JustValid = channel < WxData.SensorCount;
				bool Valid = !JustValid || 
					( channel < 1 || ( channel > 0 && userChannelFlag == 0));

				tempLSN = usbRecord[3];
				tempNibble = usbRecord[4] & 0x0F;
				tempMSN = usbRecord[4] >> 4;
				signFactor = 1; // Sign
				if (tempMSN == 8) signFactor = -1; // Sign

				uncorrTemperature_c = (double)(tempNibble * 256 + tempLSN);
				uncorrTemperature_c = uncorrTemperature_c / 10.0;
				uncorrTemperature_c = uncorrTemperature_c * signFactor;

				corrTemperature_c = mTempRhCalibrator.CorrectedTemperature(channel, uncorrTemperature_c);
				// With no humidity in this record, humidity is sent as 100 and the dew point as
				// the temperature itself.
				humidity = 100.0;

				double corrDewPt_c = corrTemperature_c;

				// Sensor stays 0 for a rejected channel, so callers must check the returned status
				// and not rely on Sensor.
				if (JustValid)
				{
					Sensor = channel;
					WxData.UpdateTemperature(channel, corrTemperature_c, corrDewPt_c, humidity, Valid);
				}
				else
				{
					LogMsg = LogMsg + "-Invalid Sensor Number-";
					status = false;
				}


				LogMsg = LogMsg + "Temperature: ";
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, "Sensor: {0:D1} Temperature: {1:F}C", channel, corrTemperature_c);
			} 
			catch (Exception e)
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing temperature record-" + e.ToString();
			}
			return status;	// Stop on a bad packet
		}

		private bool ParseTemperatureHumidityRecord(byte[] usbRecord, out int Sensor, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool	status = true;
			int		channel;
			int		userChannelFlag;
			int		tempMSN;
			int		tempLSN;
			int		tempNibble;
			int		signFactor;
			int		smiley;
			int		comfort;
			string	smileyTrend;
			WxComfortLevel comfortLevel;
			WxTrend				trendLevel;
			double	humidity;
			int		dewPointLSN;
			int		dewPointNibble;
			int		dewPointMSN;
			int		dewPointSign;
			int		final;
			int		unknownByte;
			double	corrTemperature_c;
			double	uncorrTemperature_c;
			double	dewPoint_c;
			LogMsg = "";
			Sensor = 0;

			try 
			{
				userChannelFlag = usbRecord[0] & 0x40;

				channel = usbRecord[2] & 0x0F;
				bool JustValid = channel < WxData.SensorCount;
				bool Valid = !JustValid || 
					( channel < 1 || ( channel > 0 && userChannelFlag == 0));

				// The high nibble of byte 2 packs the comfort level in its top two bits and the
				// trend in its bottom two: nibble 0x9 gives comfort 2 and trend 1.
				smiley = usbRecord[2] >> 4;
				comfort = smiley >> 2;
				comfortLevel = (WxComfortLevel)(comfort);
				trendLevel = (WxTrend)(smiley & 3);
				smileyTrend = comfortLevel.ToString() + "/" + trendLevel.ToString();
				tempLSN = usbRecord[3];
				tempNibble = usbRecord[4] & 0x0F;
				tempMSN = usbRecord[4] >> 4;
				signFactor = 1; // Sign
				if (tempMSN == 8) signFactor = -1; // Sign

				uncorrTemperature_c = (double)(tempNibble * 256 + tempLSN);
				uncorrTemperature_c /= 10.0;
				uncorrTemperature_c *= signFactor;

				// Byte 5 is the relative humidity as a whole percent.
				humidity = (double)usbRecord[5];
				final = usbRecord[6];

				dewPointLSN = usbRecord[7] & 0x0F;
				dewPointNibble = usbRecord[7] >> 4;
				dewPointMSN = dewPointNibble;
				dewPointSign = 1;
				if (dewPointMSN == 8) dewPointSign = -1;

				// The station's dew point uses the same tenths encoding as the temperature, from
				// byte6 and the low nibble of byte7. It only appears in the log; the stored dew
				// point is computed below.
				dewPoint_c = (double)(dewPointLSN * 256 + final) / 10;
				dewPoint_c *= dewPointSign;

				unknownByte = usbRecord[8];

				corrTemperature_c = mTempRhCalibrator.CorrectedTemperature(channel, uncorrTemperature_c);
				humidity = mTempRhCalibrator.CorrectedHumidity(channel, humidity);

				// full precision dew point
				double dewpt_f = Moisture.DewPoint( 1.8 * corrTemperature_c + 32.0, humidity, true, mLastStationPressure_mb );
				double corrDewPt_c = ( dewpt_f - 32.0 ) / 1.8;

				if (JustValid)
				{
					Sensor = channel;
					WxData.UpdateTemperature(channel, corrTemperature_c, corrDewPt_c, humidity, Valid);
				}
				else
				{
					LogMsg = LogMsg + "-Invalid Sensor Number-";
					status = false;
				}


				LogMsg = LogMsg + "Temp/Humidity: ";
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " Smiley/Trend: 0x{0:D1} {1:G}", smiley, smileyTrend);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - Sensor: {0:D1} Temperature: {1:F}C Humidity: {2:F0}%", channel, corrTemperature_c, humidity);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - Dew Point {0:F}C", dewPoint_c);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, " - ???? {0:X}", unknownByte);
			} 
			catch (Exception e)
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing temperature record-" + e.ToString();
			}
			return status;	// Stop on a bad packet
		}

		private bool ParseUvRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg) 
		{
			bool		status = true;
			bool		battery;
			double		uvLevel;
			LogMsg = "";

			try 
			{
				battery = (usbRecord[0] & 0x40) == 0;
				// The UV level is byte 3 taken as a whole number; the battery flag uses the same
				// 0x40 bit as the other sensors.
				uvLevel = (double)usbRecord[ 3 ];
				WxData.UpdateUv(battery, uvLevel);
				LogMsg = LogMsg + string.Format(CultureInfo.CurrentCulture, "UV: {0:F1}", uvLevel);
			} 
			catch 
			{
				status = false;
				LogMsg = LogMsg + "-Error parsing UV record-";
			}
			return status;	// Stop on a bad packet
		}

		// Check block length, checksum, and ID code
		private WmrDataBlockType ValidateRecord(byte[] Record, out bool badLength, out bool badChecksum)
		{
			// The returned type stays Unknown for a short record, a checksum mismatch or an ID not
			// in mRecordSpecs. badLength is set only when the ID is known, or when the record is
			// shorter than 4 bytes.
			badChecksum = badLength = false;

			WmrDataBlockType result = WmrDataBlockType.Unknown;

			int totalBytes = Record.Length;
			if (totalBytes < 4) 
			{
				// couldn't possibly be valid size with only 2 bytes of check sum
				badLength = true;
				return result; 
			}

			// Checksum is LSB (byte 1) followed by MSB (byte 2)
			// Last two bytes are checksum

			// total the first length - 2 bytes
			int computedCheckSum = 0;
			for (int i = 0; i < totalBytes - 2; i++)
				computedCheckSum += Record[i];
			// The checksum is a plain sum of every byte except the last two, compared with those
			// two read little-endian. Bytes 0x00,0x47,0x00 sum to 71, so they need a trailing
			// 0x47,0x00.
			int RecordCheckSum = (Record[totalBytes - 1] << 8) + Record[totalBytes - 2];
			badChecksum = ( RecordCheckSum != computedCheckSum );

			if (!badChecksum) 
			{
				// check the length is as expected
				byte ID = Record[1];
				if (mRecordSpecs.Contains(ID)) 
				{
					RecordSpecs t = (RecordSpecs)mRecordSpecs[ID];
					result = t.BlockType;
					// UV records pass at 5 or 6 bytes; every other type must match its table
					// length exactly.
					if (result != WmrDataBlockType.UV)
						badLength = (totalBytes != t.Length); // Check Record Length is right.
					else
						// UV is 5 or 6
						badLength = ( totalBytes < 5 || totalBytes > 6 );
				}
			}
			return result;
		}

		// Pretend to put a timestamp on a WMR100 record. Also parse off the timestamp if it already exists
		private long RecordTimestamp(byte[] RecordIn, out byte[] RecordOut)
		{
			// A null record is passed through as null with a timestamp of 0.
			if ( RecordIn == null ) 
			{
				RecordOut = null;
				return 0L;
			}

			long totalBytes = RecordIn.Length;
			// Records of 8 bytes or fewer are treated as carrying no prefix and are stamped with
			// the current UTC ticks.
			if (totalBytes <= 8)
			{
				RecordOut = RecordIn;
				return DateTime.UtcNow.Ticks;
			} 

			// Old record with fake timestamp on it
			long recordTimestamp = BitConverter.ToInt64(RecordIn, 0);

			// Longer records have their first 8 bytes read as a little-or-native-endian Int64 tick
			// count by BitConverter and removed.
			RecordOut = new byte[ RecordIn.Length - 8 ];
			Array.Copy(RecordIn, 8, RecordOut, 0, RecordIn.Length - 8);

			return recordTimestamp;
		}

		/// <summary>
		/// Combines two bytes little-endian: low 0x2C with high 0x01 gives 300.
		/// </summary>
		private int bytes2uint16(byte lowByte, byte highByte)
		{
			return (int) ((highByte * 256) + lowByte);
		}

		private string windDirToStr(int dir) {
			string [] strs = {"N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NWN"}; // the 16 wind directions..

			// ParseAnemometerRecord masks its index to 0 to 15, so from there the "?" fallback is
			// never reached.
			if (dir < 0 || dir >= strs.Length) return "?";

			return strs[dir];
		}


		// Setting sub routines
		public void UpdateCalibrationFactors() 
		{
			// Tip size of rain gauge
			double newGaugeMultiplier = WsdlServerSettings.Default.RainGuageScaleFactor;
			// Keep the factor between 0.001 and 100
			newGaugeMultiplier = Math.Max(newGaugeMultiplier, 0.001);
			// The multiplier is clamped to [0.001, 100]: a setting of 0 becomes 0.001 and 250
			// becomes 100.
			mRainGuageMultiplier = Math.Min(newGaugeMultiplier, 100.0);

			// Temperature and humidity calibration
			mTempRhCalibrator.LoadSettings();

			// Wind direction offset
			mWindDirectionOffset = WsdlServerSettings.Default.WindDirectionOffset;

			// SLP Override by user
			mComputeSlp = WsdlServerSettings.Default.OverrideWmr100Slp;

			// SLP offset preference in mb
			mBaroOffsetMb = WsdlServerSettings.Default.BarometerOffsetMb;
		}
	}
}
