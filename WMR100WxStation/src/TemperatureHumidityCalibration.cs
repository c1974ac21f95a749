using System;
using System.Linq;

namespace WMR100WxStation
{
	/// <summary>
	/// Corrects raw sensor readings per sensor index, preferring a multi-point table when one
	/// loaded and falling back to the stored offsets.
	/// </summary>
	class TemperatureHumidityCalibration
	{
		private PiecewiseLinear[] mTempCal;
		private PiecewiseLinear[] mRhCal;
		private Double[] mTempOffsets;
		private Double[] mRhOffsets;
		private Double[] mRhMax;

		public Boolean LoadSettings()
		{
			// Load offsets
			TempRhCalData CalData = new TempRhCalData();
			CalData.Load();
			mTempOffsets = CalData.TemperatureOffsets;
			mRhOffsets = CalData.RhOffsets;
			mRhMax = CalData.RhMax;
			CalData = null;

			// Load tables
			Int32 TempSensorCount = WsdlServerSettings.Default.MultiPointTempCal.Count;
			if (TempSensorCount == 0)
			{
				mTempCal = null;
			}
			else
			{
				mTempCal = new PiecewiseLinear[TempSensorCount];
				for (Int32 Cnt=0; Cnt<TempSensorCount; ++Cnt)
				{
					// A table that fails to load is set to null so that sensor uses its offset
					// instead.
					mTempCal[Cnt] = new PiecewiseLinear("0.00", "0.00");
					if (!mTempCal[Cnt].Load(WsdlServerSettings.Default.MultiPointTempCal[Cnt]))
					{
						mTempCal[Cnt] = null;
					}
				}
			}
			Int32 RhSensorCount = WsdlServerSettings.Default.MultiPointRhCal.Count;
			if (RhSensorCount == 0)
			{
				mRhCal = null;
			}
			else
			{
				mRhCal = new PiecewiseLinear[RhSensorCount];
				for (Int32 Cnt = 0; Cnt < RhSensorCount; ++Cnt)
				{
					mRhCal[Cnt] = new PiecewiseLinear("0.0", "0.0");
					if (!mRhCal[Cnt].Load(WsdlServerSettings.Default.MultiPointRhCal[Cnt]))
					{
						mRhCal[Cnt] = null;
					}
				}
			}
			return true;
		}

		public Double CorrectedTemperature(Int32 Sensor, Double RawTempDegC)
		{
			if (Sensor < 0)
			{
				// Invalid sensor index, just return raw value
				return RawTempDegC;
			}

			// A sensor index beyond the table count, or a table that failed to load, falls through
			// to the offset path.
			if(mTempCal != null && mTempCal.Length > Sensor && mTempCal[Sensor] != null)
			{
				Double DeltaTemp = mTempCal[Sensor].Interpolate(RawTempDegC);
				return RawTempDegC + DeltaTemp;
			}
			if (mTempOffsets != null && mTempOffsets.Length > Sensor)
			{
				// Apply offset
				Double DeltaTemp = mTempOffsets[Sensor];
				return RawTempDegC + DeltaTemp;
			}

			// No corrections made
			return RawTempDegC;
		}

		public Double CorrectedHumidity(Int32 Sensor, Double RawHumidityPercent)
		{
			if (Sensor < 0)
			{
				// Invalid sensor index, just return raw value
				return RawHumidityPercent;
			}

			if (mRhCal != null && mRhCal.Length > Sensor && mRhCal[Sensor] != null)
			{
				// The table yields a delta, not a value, so it is added to the raw reading and
				// clamped to 1..100.
				Double DeltaRh = mRhCal[Sensor].Interpolate(RawHumidityPercent);
				Double CorrectedRh = RawHumidityPercent + DeltaRh;
				return Math.Min(100.0, Math.Max(1.0, CorrectedRh));
			}

			// Pull in default values, but only for the valid sensors
			Double RhOffset = 0.0;
			Double RhMax = 100.0;
			Double RhCorr = RawHumidityPercent;
			if (mRhOffsets != null && mRhOffsets.Length > Sensor)
			{
				RhOffset = mRhOffsets[Sensor];
			}
			if (mRhMax != null && mRhMax.Length > Sensor)
			{
				RhMax = mRhMax[Sensor];
			}

			// Apply the full offset at low humidity, and
			// taper it off above 30%.  This will
			// prevent the correction form taking us
			// above the max RH value, which will lead
			// to garbage.
			if (RhCorr <= 30.0)
			{
				// Full correction at the low humidity.
				RhCorr += RhOffset;
			}
			else if (RhCorr < 80.0)
			{
				// Make sure correct can't take us above max RH
				Double CorrectionLimit = (RhMax - RhCorr) / (RhMax - 30.0);
				RhCorr += CorrectionLimit * RhOffset;
			}

			// Just clamp saturated values to exactly 100%
			if (RhCorr >= RhMax)
			{
				// Checked before the stretch below so readings at or above RhMax map to exactly
				// 100.
				return 100.0;
			}
			// Limit negative values to something positive, which
			// is still low enough to indicate "dry"
			if (RhCorr < 1.0)
			{
				RhCorr = 1.0;
			}

			// Adjust high end of range
			if (RhCorr > 80.0)
			{
				// Stretches 80..RhMax onto 80..100, e.g. RhMax 90 and 85 becomes 20 × 5/10 + 80 =
				// 90.
				Double NewRange = (RhMax - 80.0);
				RhCorr = 20.0 * ((RhCorr - 80.0) / NewRange) + 80.0;
				return Math.Min(RhCorr, 100);
			}
			return RhCorr;
		}
	}
}
