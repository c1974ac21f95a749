/*
 * Turns raw USB records from a weather station into readings, pushing current values into a
 * WMR100DataManager and buffering history records as WxStationRecord entries. ParseRecord is the
 * entry point: it strips an 8-byte timestamp prefix, checks the checksum and length against a
 * table keyed by the first byte, then hands the record to a per-type parser. Each per-type parser
 * reads the station clock from bytes 2–6 and decodes nibble-packed little-endian fields. The
 * settings read by UpdateCalibrationFactors (rain multiplier, temperature/RH calibration, wind
 * offset, barometer offset, SLP override, upload sensors) shape every decoded value, so it must
 * run again after settings change. The last barometer reading feeds dew point calculations, and
 * history packet arrival times drive NoRecentHistory.
 */
using System;
using System.Collections;
using System.Globalization;

namespace WMR100WxStation
{
    class WMR200DataParser
    {
        /// <summary>
        /// Parallel tables: index i of mIDs, mTypes and mLengths together describe one record type,
        /// and the constructor folds them into mRecordSpecs; a length of -1 marks the
        /// variable-length history record.
        /// </summary>
        private static readonly byte[] mIDs = new byte[] { 212, 215, 214, 213, 211, 210, 217 };
        private static readonly WmrDataBlockType[] mTypes = new WmrDataBlockType[] { WmrDataBlockType.Rain, WmrDataBlockType.TemperatureHumidity, WmrDataBlockType.Barometer, WmrDataBlockType.UV, WmrDataBlockType.Wind, WmrDataBlockType.WMR200History, WmrDataBlockType.WMR200Status };
        private static readonly int[] mLengths = new int[] { 22, 16, 13, 10, 16, -1, 8 };
        /// <summary>
        /// Keyed by the boxed record id byte, so ValidateRecord's lookup with a byte id matches;
        /// values are RecordSpecs.
        /// </summary>
        private Hashtable mRecordSpecs;

        /// <summary>
        /// Clamped to the range 0.001 to 100 by UpdateCalibrationFactors, and applied to every rain
        /// rate and rain total.
        /// </summary>
        private double mRainGuageMultiplier;
        private TemperatureHumidityCalibration mTempRhCalibrator;
        /// <summary>
        /// Degrees added to the decoded compass direction before the result is wrapped into the
        /// range above 0 up to 360.
        /// </summary>
        private double mWindDirectionOffset;

        /// <summary>
        /// When true, sea-level pressure computed by mAtm from station pressure replaces the
        /// station's own altitude-corrected value.
        /// </summary>
        private bool mComputeSlp;
        private double mBaroOffsetMb;

        private Atmosphere mAtm;

        // miscellaneous variables
        private const int mMaxSensorCount = 11;
        private bool mHistoryEnabled = true;

        private bool mDisableBarometer = false;
        /// <summary>
        /// Latched: once NoRecentHistory sets this, nothing in this class sets it back to false, so
        /// history stays reported as stale.
        /// </summary>
        private bool mHistoryTimedOut = false;

        /// <summary>
        /// Ticks of 0 means no record has parsed successfully yet; otherwise holds the prefix
        /// timestamp of the first one that did.
        /// </summary>
        private DateTime mFirstValidData = new DateTime(0); // first timestamp on a valid data record
        private DateTime mLastHistoryPacket = new DateTime(0); // time of last history packet; may vary from mFirstValidData
        // most data records are transmitted every 48 seconds; history packets every 2 seconds.
        private TimeSpan mFirstHistoryPacketTimeout = new TimeSpan(0, 1, 0); // if no history by this horizon, history packets will be disabled
        private TimeSpan mHistoryTimeout = new TimeSpan(0, 0, 20); // if a history packet comes this long after a previous packet, packets will be disabled
        private bool mRainGaugeMaintenance;
        /// <summary>
        /// Sensor channel numbers whose temperature and humidity are merged in history records when
        /// they differ.
        /// </summary>
        private int mUploadTempSensor = 1;
        private int mUploadRhSensor = 1;
        /// <summary>
        /// Holds WxStationRecord entries; ClearHistory sets it to null and ParseRecord creates a
        /// new list on the next stored history packet.
        /// </summary>
        private ArrayList mWmr200History = new ArrayList();
        /// <summary>
        /// Standard-atmosphere default used for dew point until the first barometer record replaces
        /// it.
        /// </summary>
        private double mLastStationPressure_mb = 1013.25;

        // Constructor
        public WMR200DataParser()
        {
            // create and initialize Specs list
            mRecordSpecs = new Hashtable(mIDs.Length);
            for (int i = 0; i < mIDs.Length; i++)
            {
                RecordSpecs c = new RecordSpecs();
                c.Length = mLengths[i];
                c.BlockType = mTypes[i];
                // Hashtable.Add throws on a duplicate key, so each entry in mIDs must be distinct.
                mRecordSpecs.Add(mIDs[i], c);
            }

            mAtm = new Atmosphere(); // Initialize a default Atmosphere instance.
            // Must exist before UpdateCalibrationFactors runs on the next line, which calls
            // LoadSettings on it.
            mTempRhCalibrator = new TemperatureHumidityCalibration(); // Initialize a default Calibration

            UpdateCalibrationFactors();
        }

        /// <summary>
        /// Stores the caller's instance, so later changes to it are seen by the SLP calculations in
        /// the barometer and history parsers.
        /// </summary>
        public void SetAtmosphere(ref Atmosphere Atm)
        {
            mAtm = Atm;
        }

        public bool RainGaugeMaintenance
        {
            get { return mRainGaugeMaintenance; }
            set { mRainGaugeMaintenance = value; }
        }
        /// <summary>
        /// Stored inverted; a disabled barometer still decodes forecasts but does not push
        /// pressures.
        /// </summary>
        public bool BarometerEnabled
        {
            get { return !mDisableBarometer; }
            set { mDisableBarometer = !value; }
        }
        public void UpdateCalibrationFactors ()
        {
            // read and scale rain gauge multiplier
            double rainGuageMultiplier = WsdlServerSettings.Default.RainGuageScaleFactor;
            // Example: a setting of 0 becomes 0.001 here, and a setting of 250 becomes 100 on the
            // next line.
            if (rainGuageMultiplier < 0.001) // prevent a crash due to a zero or negative adjustment factor
                rainGuageMultiplier = 0.001;
            mRainGuageMultiplier = Math.Min(rainGuageMultiplier, 100d); // overflow crash protection

            // load temperature and humidity calibration factors
            mTempRhCalibrator.LoadSettings();

            // read wind direction offset
            mWindDirectionOffset = WsdlServerSettings.Default.WindDirectionOffset;

            mComputeSlp = WsdlServerSettings.Default.OverrideWmr100Slp;
            mBaroOffsetMb = WsdlServerSettings.Default.BarometerOffsetMb;
            mUploadRhSensor = WsdlServerSettings.Default.UploadRhSensor;
            mUploadTempSensor = WsdlServerSettings.Default.UploadTempSensor;
        }

        /// <summary>
        /// Builds a new WxUnits on every read; the parsers convert their decoded values into these
        /// units, which match the units the station reports in.
        /// </summary>
        public static WxUnits DataUnits
        {
            get
            {
                WxUnits Un = new WxUnits();
                Un.Temperature = TemperatureUnit.degC;
                Un.Pressure = PressureUnit.mb;
                Un.Wind = SpeedUnit.m_per_sec;
                Un.Rain = LengthUnit.ins;
                Un.RainRate = SpeedUnit.in_per_hr;
                Un.UtcOffset = 0;
                Un.UseLocalTime = false;
                return Un;
            }
        }

        public bool HistoryEnabled
        {
            set { mHistoryEnabled = value; }
        }
        /// <summary>
        /// Example: if the first valid record is stamped 12:00:00 and no history packet has
        /// arrived, this returns true from just after 12:01:00 on. Once a packet has arrived, any
        /// gap over 20 seconds since the last one trips it. The check compares against
        /// DateTime.UtcNow, so the record prefix timestamps must be UTC ticks for the timeouts to
        /// hold.
        /// </summary>
        public bool NoRecentHistory
        {
            get
            {
                if (!mHistoryEnabled || mHistoryTimedOut)
                    return true;
                if (mFirstValidData.Ticks == 0) // no data received yet
                    return false;

                if (mLastHistoryPacket.Ticks == 0) // no history received yet
                    mHistoryTimedOut = DateTime.UtcNow - mFirstValidData > mFirstHistoryPacketTimeout;
                else // a history packet has been received, timeouts between packets are less tolerated.
                    mHistoryTimedOut = DateTime.UtcNow - mLastHistoryPacket > mHistoryTimeout;

                return mHistoryTimedOut;
            }
        }
        /// <summary>
        /// The null check covers the state left by ClearHistory.
        /// </summary>
        public bool HistoryAvailable
        {
            get { return mHistoryEnabled && mWmr200History != null && mWmr200History.Count > 0; }
        }
        public void ClearHistory()
        {
            // Callers that took the list through History keep it; the next stored history packet
            // starts a fresh list.
            mWmr200History = null;
        }
        public ArrayList History
        {
            get { return mWmr200History; }
        }

        /// <summary>
        /// Expects an 8-byte tick prefix followed by a station record whose last two bytes are a
        /// checksum. Returns true for a successful parse and for ignored records. Type tells the
        /// caller which kind of data changed, and Sensor is set only for temperature records.
        /// LogMsg carries either the error text or the per-type summary.
        /// </summary>
        public bool ParseRecord (byte[] Record, out WmrDataBlockType Type, out int Sensor, ref WMR100DataManager WxData, out string LogMsg)
        {
            bool parseStatus;
            bool badLength, badChecksum, ignore;
            string logMsgExtra = "";
            WxStationRecord StationRecord;

            // peel off and decode the timestamp
            long timestamp = RecordTimestamp(Record, out Record);

            Sensor = 0;

            // Records shorter than three bytes come back as Unknown with no flags set, and they
            // reach the Unknown case of the switch below.
            Type = ValidateRecord(Record, out ignore, out badLength, out badChecksum);
            if (ignore) // known irrelevant data
            {
                LogMsg = "";
                return true;
            }
            if (badChecksum)
            {
                if (badLength)
                    logMsgExtra = "-Illegal record length!";
                else
                    logMsgExtra = "-Checksum error!";
            }
            else if (badLength)
            {
                logMsgExtra = "-Bad record length!";
            }

            // Both the length check and the checksum must pass before any bytes are decoded.
            parseStatus = !badLength && !badChecksum;
            if (!parseStatus)
            {
                LogMsg = "Data processing error" + logMsgExtra;
                return parseStatus;
            }

            switch (Type)
            {
                case WmrDataBlockType.Unknown:
                    parseStatus = false;
                    LogMsg = "Unknown WMR200 record";
                    break;
                case WmrDataBlockType.TemperatureHumidity:
                    parseStatus = ParseTemperatureRecord(Record, out Sensor, ref WxData, out logMsgExtra);
                    break;
                case WmrDataBlockType.Barometer:
                    parseStatus = ParseBarometerRecord(Record, ref WxData, out logMsgExtra);
                    // The record is still parsed so forecasts update, but it is reported to the
                    // caller as Unknown.
                    if (mDisableBarometer)
                        Type = WmrDataBlockType.Unknown; // ignore barometer record if disabled
                    break;
                case WmrDataBlockType.Wind:
                    parseStatus = ParseAnemometerRecord(Record, ref WxData, out logMsgExtra);
                    break;
                case WmrDataBlockType.Rain:
                    parseStatus = ParseRainRecord(Record, ref WxData, out logMsgExtra);
                    break;
                case WmrDataBlockType.UV:
                    parseStatus = ParseUvRecord(Record, ref WxData, out logMsgExtra);
                    break;
                case WmrDataBlockType.WMR200History:
                    // Arrival time is recorded before parsing, so even a packet that fails to
                    // decode resets the inter-packet timeout. The parse result only decides
                    // whether the record is stored, and parseStatus stays true either way.
                    mLastHistoryPacket = new DateTime(timestamp);
                    if (ParseHistoryRecord(Record, out StationRecord, out logMsgExtra) && mHistoryEnabled)
                    {
                        if (mWmr200History == null)
                            mWmr200History = new ArrayList();
                        mWmr200History.Add(StationRecord);
                    }
                    break;
                case WmrDataBlockType.WMR200Status:
                    parseStatus = ParseStatusRecord(Record, out logMsgExtra);
                    break;
                default:
                    // Reachable only if the spec table yields a block type that has no case here.
                    throw new InvalidOperationException("Parse record has a bug!");
            }

            // Only the first successful record sets this; it starts the first-history-packet
            // timeout in NoRecentHistory.
            if (parseStatus && mFirstValidData.Ticks == 0)
                mFirstValidData = new DateTime(timestamp);

            LogMsg = logMsgExtra;

            return parseStatus;
        }
        /// <summary>
        /// Status records are accepted without decoding; LogMsg comes back null, so ParseRecord
        /// returns a null log message for them.
        /// </summary>
        private bool ParseStatusRecord(byte[] rec, out  string LogMsg)
        {
            LogMsg = null;
            return true;
        }
        /// <summary>
        /// Field layout after the prefix strip: bytes 2–6 time, 7–8 rain rate, 13–14 total rain, 20
        /// wind direction, 22–24 gust and average speed, 27 UV, 28–31 station and sea-level
        /// pressure, 32 sensor count, and 7-byte sensor entries from 33. On success,
        /// log.Temperatures is indexed by sensor channel.
        /// </summary>
        private bool ParseHistoryRecord(byte[] rec, out WxStationRecord log, out  string LogMsg)
        {
            int SensorCount;
            int ExpectedRecordLength;
            double baroPressure;
            LogMsg = "";
            log = new WxStationRecord();
            log.Temperatures = null;

            // confirm length
            if (rec == null || rec.Length < 49 || rec.Length > 119) // min history length is 49 with max sensor count of 10
            {
                LogMsg = "Invalid WMR200 history record length";
                return false;
            }
            // The stored count is one less than the number of sensor entries. For example, a count
            // of 1 means two entries at offsets 33 and 40 ending at 46, then checksum bytes 47–48,
            // for 49 bytes in total.
            SensorCount = rec[32];
            if (SensorCount > mMaxSensorCount)
            {
                LogMsg = "Invalid sensor count in WMR200 history record";
                return false;
            }

            // Counts 1 through 11 give 49 through 119 bytes, which matches the range checked
            // above; a count of 0 gives 42 and was already rejected.
            ExpectedRecordLength = 42 + (SensorCount * 7);
            if (rec.Length != ExpectedRecordLength)
            {
                LogMsg = "Unexpected WMR200 history record length";
                return false;
            }

            if (!GetUtcRecordTime(rec, out log.When))
            {
                LogMsg = "Invalid date/time in history record.";
                return false;
            }


            try
            {
                // 16-bit little-endian count in hundredths of an inch per hour, scaled by the rain
                // gauge multiplier.
                log.RainRate = (rec[8] * 256 + rec[7]) * 0.01 * mRainGuageMultiplier;
                log.RainRate = WxSpeedUnit.Convert(log.RainRate, SpeedUnit.in_per_hr, DataUnits.RainRate);

                log.TotalRain = (rec[14] * 256 + rec[13]) * 0.01 * mRainGuageMultiplier;
                log.TotalRain = WxLengthUnit.Convert(log.TotalRain, LengthUnit.ins, DataUnits.Rain);

                // Direction code 0–15 times 22.5°. Example: with no offset, code 4 gives 90; code
                // 0 gives 0, which the loop below turns into 360, so north reads 360.
                log.GustDirection = ((360d * (rec[20] & 0xF)) / 16d) + mWindDirectionOffset;
                while (log.GustDirection <= 0d)
                    log.GustDirection += 360d;
                while (log.GustDirection > 360d)
                    log.GustDirection -= 360d;

                // The average direction is taken from the gust direction, which already includes
                // the offset.
                log.AverageDirection = log.GustDirection;
                while (log.AverageDirection <= 0d)
                    log.AverageDirection += 360d;
                while (log.AverageDirection > 360d)
                    log.AverageDirection -= 360d;


                // Gust is 12 bits: the low nibble of byte 23 supplies the high bits and byte 22
                // the low byte, in 0.1 m/s.
                log.GustSpeed = ((((rec[23] & 0xF) * 256) + rec[22]) * 0.1);
                log.GustSpeed = WxSpeedUnit.Convert(log.GustSpeed, SpeedUnit.m_per_sec, DataUnits.Wind);

                // Average is byte 24 as the high 8 bits plus the high nibble of byte 23 as the low
                // 4, in 0.1 m/s.
                log.AverageSpeed = ((rec[24] * 16 + (rec[23] >> 4)) * 0.1);
                log.AverageSpeed = WxSpeedUnit.Convert(log.AverageSpeed, SpeedUnit.m_per_sec, DataUnits.Wind);

                // 0xFF marks no UV reading; otherwise only the low nibble is used.
                if (rec[27] == 0xFF)
                    log.UV = double.NaN;
                else
                    log.UV = (rec[27] & 0xF);

                // 12-bit millibar value plus the configured offset; the millibar figure is kept in
                // baroPressure before any unit conversion.
                log.StationBarometer = 256 * (rec[29] & 0xF) + rec[28] + mBaroOffsetMb;
                baroPressure = log.StationBarometer; // save for use by humidity/dewpoint calculation
                log.StationBarometer = WxPressureUnit.Convert(log.StationBarometer, PressureUnit.mb, DataUnits.Pressure);

                log.QnhBarometer = 256 * (rec[31] & 0xF) + rec[30] + mBaroOffsetMb;
                log.QnhBarometer = WxPressureUnit.Convert(log.QnhBarometer, PressureUnit.mb, DataUnits.Pressure);
                if (mComputeSlp && mAtm.SlpSettingsValid)
                    log.QnhBarometer = mAtm.SLP(log.StationBarometer);

                // Every channel starts as NaN, so channels absent from the record stay NaN in the
                // output.
                WxTemperatureRecord[] rtemp = new WxTemperatureRecord[mMaxSensorCount];
                for (int i = 0; i < rtemp.Length; i++)
                    rtemp[i].Temperature = rtemp[i].DewPoint = rtemp[i].RH = double.NaN;

                int maxIdx = -1;
                bool receivedTempData = false, receivedRhData = false;
                int idx = 33;
                for (int j = 0; j <= SensorCount; j++)
                {
                    // The low nibble allows channels 0–15, but only 0–10 fit rtemp, so entries for
                    // 11–15 are skipped with a log message.
                    int Sensor = rec[idx] & 0xF; // max of 16 sensors
                    if (Sensor >= rtemp.Length)
                    {
                        LogMsg = "Invalid sensor channel in WMR200 history record";
                        idx += 7;
                        continue; // go to next sensor and ignore this record
                    }
                    if (Sensor > maxIdx)
                        maxIdx = Sensor;
                    // Example: entry bytes 0xE7 and 0x80 give 231 × 0.1 = 23.1; the high nibble of
                    // 0x80 is nonzero, so the result is -23.1.
                    double Temp = 0.1 * (rec[idx + 1] + 
                            256 * (rec[idx + 2] & 0xF));
                    if ((rec[idx + 2] & 0xF0) != 0)
                        Temp = Temp * -1;
                    double Rh = rec[idx + 3];

                    // do we uplink the correct temp and RH
                    if (Sensor == mUploadTempSensor)
                        receivedTempData = true;
                    if (Sensor == mUploadRhSensor)
                        receivedRhData = true;

                    // process for internet upload
                    ProcessTemperatureData(Sensor, Temp, Rh, out rtemp[Sensor].Temperature, out rtemp[Sensor].RH, out rtemp[Sensor].DewPoint);

                    idx += 7; //move to next sensor
                }

                // When temperature and humidity come from different channels, the dew point
                // measured at the humidity sensor is assumed to hold at the temperature sensor,
                // and RH is recomputed from it. Without humidity data, RH is set to 100% and dew
                // point to temperature.
                if (mUploadRhSensor != mUploadTempSensor)
                {
                    if (receivedTempData)
                    {
                        if (receivedRhData) // if humidity data, do magic. else fake it.
                        {
                            double TempF = WxTemperatureUnit.Convert(rtemp[mUploadTempSensor].Temperature, TemperatureUnit.degC, TemperatureUnit.degF);
                            double dptC = rtemp[mUploadRhSensor].DewPoint;
                            double dptF = WxTemperatureUnit.Convert(dptC, TemperatureUnit.degC, TemperatureUnit.degF);
                            rtemp[mUploadTempSensor].RH = Moisture.RH(TempF, dptF, baroPressure, false);
                            rtemp[mUploadTempSensor].DewPoint = dptC;
                        }
                        else // no humidity sensor...
                        {
                            rtemp[mUploadTempSensor].RH = 100d;
                            rtemp[mUploadTempSensor].DewPoint = rtemp[mUploadTempSensor].Temperature;
                        }
                    }
                }

                // Output length is the highest channel seen plus one; if every entry was skipped,
                // maxIdx is -1 and the array is empty.
                log.Temperatures = new WxTemperatureRecord[maxIdx + 1];
                Array.Copy(rtemp, log.Temperatures, (maxIdx + 1));

                LogMsg = string.Format("Successfully parsed WMR200 history record from {0}", log.When.ToString());
                return true;
            }
            catch (Exception ex)
            {
                // Any decoding exception, including one from the unit or moisture helpers, yields
                // false with the exception text in LogMsg.
                LogMsg = "-Error parsing WMR200 history record:\r\n" + ex.ToString();
            }

            return false;
        }

        /// <summary>
        /// Rain is decoded in hundredths of an inch, and the totals are counted since a
        /// station-reported start time. All values are pushed together only after every field has
        /// decoded, including the TotalSince date.
        /// </summary>
        private bool ParseRainRecord(byte[] usbRecord, ref WMR100DataManager WxData, out  string LogMsg)
        {
            bool status = true;
            LogMsg = "";

            DateTime RecordTimeUtc;
            if (!GetUtcRecordTime(usbRecord, out RecordTimeUtc))
            {
                LogMsg = "Invalid date/time in rain record.";
                return false;
            }

            try
            {
                // extract Rain data
                bool RainBatteryOk = (usbRecord[7] >> 4) == 0;

                // 12-bit rate from byte 7 and the low nibble of byte 8. Example: 0x0C and 0x01
                // give 268 × 0.01 = 2.68 in/hr before the multiplier.
                double RawRainRate = 0.01 * bytes2uint16(usbRecord[7], (byte)(usbRecord[8] & 0xF));
                double RainRate = mRainGaugeMaintenance ? 0.0 : RawRainRate;
                // The flip indication is decoded as 39.33 and still passed to UpdateRain, but the
                // method returns false. In maintenance mode the rate stays 0 and status stays
                // true.
                if (usbRecord[7] == 0 && usbRecord[8] == 0xb0)
                {
                    // WMR is transmitting "excessive rain rate" indication during flip
                    if (!mRainGaugeMaintenance)
                    {
                        RainRate = 39.33;
                        status = false;
                        LogMsg += "Excessive Rain Rate-";
                    }
                }
                else
                    RainRate *= mRainGuageMultiplier;

                // Hour, day and total rain are scaled by the multiplier even in maintenance mode;
                // only the rate is zeroed.
                double RainHour = 0.01 * bytes2uint16(usbRecord[9], usbRecord[10])* mRainGuageMultiplier;
                double RainDay = 0.01 * bytes2uint16(usbRecord[11], usbRecord[12]) * mRainGuageMultiplier;
                double RainTotal = 0.01 * bytes2uint16(usbRecord[13], usbRecord[14]) * mRainGuageMultiplier;
                int Minutes = usbRecord[15];
                int Hours = usbRecord[16];
                int Day = usbRecord[17];
                int Month = usbRecord[18];
                int Year = 2000 + usbRecord[19];
                // Throws on an impossible date, which the catch turns into a false result before
                // any data manager update.
                DateTime TotalSince = new DateTime(Year, Month, Day, Hours, Minutes, 0);

                WxData.UpdateRain(RainBatteryOk, RainRate, RainHour, RainDay, RainTotal, TotalSince);
                WxData.UpdateStation(true, true, true, RecordTimeUtc);

                LogMsg += string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    "Rain Battery Ok = {0}, Rate {1}, This Hr {2}, This Day {3}, Total {4} Since {5}",
                    RainBatteryOk, RawRainRate, RainHour, RainDay, RainTotal, TotalSince);

                if (mRainGaugeMaintenance)
                    LogMsg += " *** MAINTENANCE MODE ***";
            }
            catch
            {
                status = false;
                LogMsg += "-Error parsing rain record-";
            }

            return status;
        }

        private bool ParseAnemometerRecord(byte[] usbRecord, ref WMR100DataManager WxData, out  string LogMsg)
        {
            bool status = true;

            LogMsg = "";

            DateTime RecordTimeUtc;
            if (!GetUtcRecordTime(usbRecord, out RecordTimeUtc))
            {
                LogMsg = "Invalid date/time in wind record.";
                return false;
            }

            try
            {
                // extract Anemometer records
                bool AnemometerTransmitterOk = true; // not sure this really means anything. 
                //Don't use result, if the anemometer has no battery, these will not be valid anyway

                int FullDirectionCode = usbRecord[7]& 0xF;
                // Same 22.5° steps and wrap as the history parser, so a code of 0 with no offset
                // reports 360.
                double Direction = ((360d * FullDirectionCode) / 16d) + mWindDirectionOffset;
                while (Direction <= 0d)
                    Direction += 360d;
                while (Direction > 360d)
                    Direction -= 360d;

                // The compass label comes from the raw code, so it does not reflect
                // mWindDirectionOffset.
                string DirectionString = windDirToStr(FullDirectionCode);

                // Average is byte 11 as the high 8 bits and the top nibble of byte 10 as the low 4;
                // gust is the low nibble of byte 10 as the high bits and byte 9 as the low
                // byte, both in 0.1 m/s.
                float GustSpeed = 0.1f * (((usbRecord[10] & 0xF) << 8) + usbRecord[9]);
                // Average and gust share byte 10: the average takes its high nibble and the gust
                // its low nibble.
                float AverageSpeed = 0.1f * ((usbRecord[11] << 4) + (usbRecord[10] >> 4));

                WxData.UpdateWind(AnemometerTransmitterOk, GustSpeed, AverageSpeed, Direction);
                WxData.UpdateStation(true, true, true, RecordTimeUtc);

                LogMsg += string.Format(CultureInfo.InvariantCulture,
                    "Wind: direction: {0:G4,10} gust: {1:F} m/s average speed: {2:F} m/s",
                    DirectionString, GustSpeed, AverageSpeed);
            }
            catch
            {
                status = false;
                LogMsg += "-Error parsing WMR200 anemometer record-";
            }

            return status;
        }

        private bool ParseBarometerRecord(byte[] usbRecord, ref WMR100DataManager WxData, out  string LogMsg)
        {
            bool status = true;

            LogMsg = "";

            DateTime RecordTimeUtc;
            if (!GetUtcRecordTime(usbRecord, out RecordTimeUtc))
            {
                LogMsg = "Invalid date/time in barometer record.";
                return false;
            }

            try
            {
                // 12-bit millibar value from byte 7 and the low nibble of byte 8; the high nibble
                // of byte 8 carries the forecast code.
                double StationPressure = (((usbRecord[8] & 0x0F) << 8) + usbRecord[7]);
                StationPressure += mBaroOffsetMb;

                // Stored before the disabled check, so dew point calculations use it even when
                // pressures are not pushed.
                mLastStationPressure_mb = StationPressure;

                // Codes 6, 4 and 5 are mapped onto the named forecasts; any other nibble is cast
                // to WxForecast as it is.
                int digit = usbRecord[8] >> 4;
                if (digit == 6)
                    digit = (int)WxForecast.Sunny;
                if (digit == 4)
                    digit = (int)WxForecast.PartlyCloudy;
                if (digit == 5)
                    digit = (int)WxForecast.Rainy;
                WxForecast StationForecast = (WxForecast)digit;

                double StationAltitudePressure = (((usbRecord[10] & 0x0F) << 8) + usbRecord[9]);
                double AltitudePressure = StationAltitudePressure + mBaroOffsetMb;

                digit = usbRecord[10] >> 4;
                if (digit == 6)
                    digit = (int)WxForecast.Sunny;
                if (digit == 4)
                    digit = (int)WxForecast.PartlyCloudy;
                if (digit == 5)
                    digit = (int)WxForecast.Rainy;
                WxForecast AltitudeForecast = (WxForecast)digit;

                if (mDisableBarometer)
                    WxData.UpdateForecast(StationForecast, AltitudeForecast); // cannot flow any calibrations.
                else
                {
                    // If SLP override is on but mAtm lacks valid settings, no pressure is pushed
                    // and the method returns false, though the log line is still built.
                    if (mComputeSlp)
                    {
                        if (mAtm.SlpSettingsValid)
                            AltitudePressure = mAtm.SLP(StationPressure);
                        else
                        {
                            status = false;
                            LogMsg += "Could not compute SLP due to missing data. ";
                        }
                    }

                    if (status)
                        WxData.UpdatePressure(StationPressure, AltitudePressure, StationForecast, AltitudeForecast);
                }

                LogMsg += string.Format(CultureInfo.CurrentCulture, "Barometer:");
                LogMsg += string.Format(CultureInfo.CurrentCulture, " Forecast: {0}", StationForecast.ToString("G"));
                LogMsg += string.Format(CultureInfo.CurrentCulture, " - Pressure: {0:F0}mb", StationPressure);
                LogMsg += string.Format(CultureInfo.CurrentCulture, " - Altitude Forecast: {0}", AltitudeForecast.ToString("G"));
                // Logs the raw altitude pressure without the barometer offset, unlike the value
                // pushed to the data manager.
                LogMsg += string.Format(CultureInfo.CurrentCulture, " - Altitude Pressure: {0:F0}mb", StationAltitudePressure);
            }
            catch
            {
                status = false;
                LogMsg += "-Error parsing barometer record-";
            }
            return status;
        }

        /// <summary>
        /// Applies per-sensor calibration, then computes dew point in Fahrenheit with the latest
        /// station pressure and converts it back. Example: 20°C becomes 68°F for the Moisture call.
        /// Always returns true.
        /// </summary>
        private bool ProcessTemperatureData(int Sensor, double TempIn, double RhIn, out double TempOut, out double RhOut, out double DewPtOut)
        {
            TempOut = mTempRhCalibrator.CorrectedTemperature(Sensor, TempIn);
            RhOut = mTempRhCalibrator.CorrectedHumidity(Sensor, RhIn);
            // unit discipline issue...
            double TFahrenheit = (1.8 * TempOut) + 32d;
            double DewFahrenheit = Moisture.DewPoint(TFahrenheit, RhOut, true, mLastStationPressure_mb);
            DewPtOut = (DewFahrenheit - 32.0) / 1.8;
            return true;
        }

        private bool ParseTemperatureRecord(byte[] usbRecord, out int Sensor, ref WMR100DataManager WxData, out string LogMsg)
        {
            bool status = true;
            LogMsg = "";
            Sensor = 0;

            DateTime RecordTimeUtc;
            if (!GetUtcRecordTime(usbRecord, out RecordTimeUtc))
            {
                LogMsg = "Invalid date/time in temperature record.";
                return false;
            }

            try
            {
                // extract temperature and humidity
                int SensorNo = usbRecord[7] & 0xF;
                // A channel is accepted only if it is below the data manager's SensorCount;
                // otherwise nothing is pushed and false is returned.
                bool SensorTransmitterOk = SensorNo < WxData.SensorCount;
                bool SensorBatteryOk = true; // Model doesn't support sensor battery Okinformation, give 

                // High nibble of byte 13: its upper two bits give the comfort level and its lower
                // two give the trend.
                int smileyAndTrend = usbRecord[13] >> 4;
                WxComfortLevel smiley = (WxComfortLevel)(smileyAndTrend >> 2);
                WxTrend trend = (WxTrend)(smileyAndTrend & 3);
                string SmileyAndTrend = smiley.ToString() + "/" + trend.ToString();

                int Temp_Byte_1 = usbRecord[8];
                // low nibble of high byte
                int Temp_Byte_2 = usbRecord[9] & 0xF;
                // msn of hight byte
                int Temp_Byte_1_2 = usbRecord[9] >> 4;
                double Temp = ((Temp_Byte_2 * 256) + Temp_Byte_1);
                Temp = Temp / 10.0f;
                // Negative only when the high nibble equals exactly 8, unlike the history parser,
                // which negates on any nonzero high nibble.
                if (Temp_Byte_1_2 == 8)
                    Temp = Temp * -1;

                double RH = usbRecord[10];
                int DP_Byte_1 = usbRecord[11];
                int DP_Byte_2 = usbRecord[12] & 0xF;
                int DP_Byte_3 = usbRecord[12] >> 4;
                double DP = ((DP_Byte_2 * 256) + DP_Byte_1) / 10.0;
                if (DP_Byte_3 == 8)
                    DP = DP * -1;

                int DT_Byte_1 = usbRecord[13];
                double WindChillTemperature = double.NaN;
                if (SensorTransmitterOk)
                {
                    // The dew point recomputed from calibrated values lands in
                    // WindChillTemperature and is what UpdateTemperature receives in that
                    // position; the station's own DP is only logged.
                    ProcessTemperatureData(SensorNo, Temp, RH, out Temp, out RH, out WindChillTemperature);
                    Sensor = SensorNo;
                    WxData.UpdateTemperature(SensorNo, Temp, WindChillTemperature, RH, SensorBatteryOk);
                    WxData.UpdateStation(true, true, true, RecordTimeUtc);
                }
                else
                {
                    LogMsg += "-Invalid Sensor Number-";
                    status = false;
                }

                LogMsg += "Temperature: ";
                LogMsg += string.Format(CultureInfo.CurrentCulture,
                    " Smiley/Trend: 0x{0:D1} {1:G}", smileyAndTrend, SmileyAndTrend);
                LogMsg += string.Format(CultureInfo.CurrentCulture,
                    " - Sensor: {0:D1} Temperature: {1:F}C Humidity: {2:F0}%",
                    SensorNo, Temp, RH);
                LogMsg += string.Format(CultureInfo.CurrentCulture,
                    " - Dew Point {0:F}C",
                    DP);
                LogMsg += string.Format(CultureInfo.CurrentCulture,
                    " - ???? {0:X}",
                    DT_Byte_1);
            }

            catch (Exception e)
            {
                status = false;
                LogMsg += "-Error parsing temperature record-" + e.ToString();
            }

            return status;
        }

        private bool ParseUvRecord(byte[] usbRecord, ref WMR100DataManager WxData, out string LogMsg)
        {
            bool status = true;
            LogMsg = "";

            DateTime RecordTimeUtc;
            if (!GetUtcRecordTime(usbRecord, out RecordTimeUtc))
            {
                LogMsg = "Invalid date/time in UV record.";
                return false;
            }

            try
            {
                // The whole of byte 7 is used here, whereas history records keep only its low
                // nibble.
                double UV = usbRecord[7];
                bool UvBatteryOk = true; // no way to know if sensor fails...
                WxData.UpdateUv(UvBatteryOk, UV);
                WxData.UpdateStation(true, true, true, RecordTimeUtc);
                LogMsg += string.Format(CultureInfo.CurrentCulture,
                    "UV: {0:F1}", UV);
            }
            catch (Exception e)
            {
                status = false;
                LogMsg += "-Error parsing UV record-\n" + e.ToString();
            }

            return status;
        }

        /// <summary>
        /// The checksum is the plain sum of every byte except the last two, compared with those two
        /// bytes read little-endian. Example: bytes 0x10, 0x20, 0x30 need checksum bytes 0x60,
        /// 0x00. Unknown ids other than 0xD8 come back as Unknown with no flags set.
        /// </summary>
        private WmrDataBlockType ValidateRecord (byte[] Record, out bool Ignore, out bool badLength, out bool badChecksum)
        {
            WmrDataBlockType type = WmrDataBlockType.Unknown ; // invalid
            Ignore = badLength = badChecksum = false;

            int recordLength = Record.Length;
            if (recordLength < 3) // has to be longer than length+checksum
            {
                return type; // short record (definitely illegal... should never happen
            }

            int fletcher = 0;
            for (int i = 0; i < recordLength - 2; i++)
            {
                fletcher += (int)Record[i];
            }
            int recordCkSum = ((int)Record[recordLength - 1] << 8) + (int)Record[recordLength - 2];
            badChecksum = !(recordCkSum == fletcher);

            if (badChecksum)
            {
                return type; // bad checksum
            }

            byte id = Record[0];
            if (mRecordSpecs.Contains(id))
            {
                RecordSpecs specs = (RecordSpecs)mRecordSpecs[id];
                type = specs.BlockType;
                // Variable-length types (length -1) skip this check; ParseHistoryRecord validates
                // their length itself.
                if (specs.Length > 0) // fixed length
                {
                    badLength = (recordLength != specs.Length);
                }
            }
            else
            {
                type = WmrDataBlockType.Unknown;
                if (id == 0xd8)
                {
                    // known irrelevancy
                    Ignore = true;
                    return type;
                }
            }

            return type;
        }
        private long RecordTimestamp (byte[] RecordIn, out byte[] RecordOut)
        {
            if (RecordIn == null)
            {
                RecordOut = null;
                return 0;
            }
            // Arrays of 8 bytes or fewer are taken to have no prefix, so they are passed through
            // whole and stamped with the current UTC time.
            if (RecordIn.Length <= 8)
            {
                RecordOut = RecordIn;
                return DateTime.UtcNow.Ticks;
            }
            // Reads the prefix in the machine's byte order, as BitConverter does.
            long timestamp = BitConverter.ToInt64(RecordIn, 0);
            RecordOut = new byte[RecordIn.Length - 8];
            Array.Copy(RecordIn, 8, RecordOut, 0, RecordIn.Length - 8);
            return timestamp;
        }
        /// <summary>
        /// Bytes 2–6 hold minute, hour, day, month and years since 2000. The value is treated as
        /// local time and converted with ToUniversalTime. Out-of-range fields throw inside the try
        /// and yield false with 1 January of year 1.
        /// </summary>
        private bool GetUtcRecordTime(byte[] Record, out DateTime RecordTimeUtc)
        {
            if (Record == null || Record.Length < 7)
            {
                RecordTimeUtc = new DateTime(1, 1, 1);
                return false;
            }
            try
            {
                DateTime dt = new DateTime(2000 + Record[6],
                       Record[5], Record[4], Record[3], Record[2], 0);

                RecordTimeUtc = dt.ToUniversalTime();
                return true;
            }
            catch
            {
                RecordTimeUtc = new DateTime(1, 1, 1);
            }

            return false;
        }

        /// <summary>
        /// Example: a low byte of 0x34 and a high byte of 0x12 give 0x1234, which is 4660.
        /// </summary>
        private int bytes2uint16(byte lowByte, byte highByte)
        {
            return 256 * highByte + lowByte;
        }

        private string windDirToStr(int dir)
        {
            string stDir;
            string[] table = {
                                "N", "NNE", "NE", "ENE",
                                "E", "ESE", "SE", "SSE",
                                "S", "SSW", "SW", "WSW",
                                "W", "WNW", "NW", "NWN"
                                };
            // Callers pass a masked nibble, so the index is always 0–15 and the "?" branch is not
            // reached from this class.
            if (dir >= 0 && dir < table.Length)
                stDir = table[dir];
            else
                stDir = "?";

            return stDir;
        }

        /// <summary>
        /// Length holds the exact expected byte count after the prefix is stripped, or -1 when the
        /// length varies.
        /// </summary>
        struct RecordSpecs
        {
            public int Length;
            public WmrDataBlockType BlockType;
        }
    }
}
