/*
 * Keeps per-sensor calibration values (a temperature offset, a humidity offset and an upper
 * humidity clamp) in two parallel forms: numeric arrays and matching string arrays for display and
 * editing. Load copies the strings from application settings, parses them into numbers, clamps
 * them into range and then reformats the strings for the current culture. Save converts
 * temperature offsets to °C, writes invariant high-resolution strings back to settings, and then
 * restores the display units and strings. After strings are edited, ValidateStrings parses them
 * back into numbers. UpdateStrings rebuilds every string from the numbers, so both forms must have
 * the same length.
 */
using System;
using System.Linq;

namespace WMR100WxStation
{
	#region class TempRhCalData
	class TempRhCalData
	{

		#region Data members
		private const Double mMaxTempOffset = 5.0;  // Temperature offsets stored in °C, and restricted to ±5.0
		private const Double mMaxRhOffset = 20.0;  // Humidity offsets restricted to ±20
		private const Double mMinRhMax = 85.0;   // Humidity clamp set to at least 85%
		private const Int32 mDefaultSize = 11;   // The current device has 11 sensors

		private string[] mTempStrings;
		private string[] mRhStrings;
		private string[] mRhMaxStrings;

		private Double[] mTempOffsets;
		private Double[] mRhOffsets;
		private Double[] mRhMax;
		/// <summary>
		/// Unit of both mTempOffsets and mTempStrings; LimitCalData scales the temperature limit by
		/// it.
		/// </summary>
		private TemperatureUnit mStringTempUnits;
		#endregion

		#region Initialization/Load
		/// <summary>
		/// Returns false if any stored string could not be parsed and took a default. The loop
		/// indexes all three settings collections by the TempOffsets count, so RhOffsets and
		/// RhMaxValues must have at least that many entries.
		/// </summary>
		public Boolean Load()
		{
			// If the number of sensors in the settings is different,
			// this will effectively clear out the settings and start
			// from fresh.
			mTempStrings = new string[WsdlServerSettings.Default.TempOffsets.Count];
			mRhStrings = new string[WsdlServerSettings.Default.RhOffsets.Count];
			mRhMaxStrings = new string[WsdlServerSettings.Default.RhMaxValues.Count];
			for(Int32 count=0; count<mTempStrings.Length; ++count)
			{
				mTempStrings[count] = WsdlServerSettings.Default.TempOffsets[count];
				mRhStrings[count] = WsdlServerSettings.Default.RhOffsets[count];
				mRhMaxStrings[count] = WsdlServerSettings.Default.RhMaxValues[count];
			}

			// ParseStrings writes straight into these arrays through out parameters, so they must
			// exist and match the string lengths first.
			mTempOffsets = new Double[mTempStrings.Length];
			mRhOffsets = new Double[mRhStrings.Length];
			mRhMax = new Double[mRhMaxStrings.Length];

			// Temperature is always degC internally
			mStringTempUnits = TemperatureUnit.degC;

			// Parse, and take whatever parsed correctly, defaulting
			// other values.
			Boolean isCleanParse = ParseStrings(System.Globalization.CultureInfo.InvariantCulture, System.Globalization.CultureInfo.GetCultureInfo("fi-FI"));
			// The clamp result is ignored here, so Load's return value reflects only parse
			// failures, not out-of-range values.
			LimitCalData();
			UpdateStrings(System.Globalization.CultureInfo.CurrentCulture, false);
			return isCleanParse;
		}

		/// <summary>
		/// The arrays must be populated, and the string arrays must hold at least as many entries
		/// as TempOffsets in settings.
		/// </summary>
		public void Save()
		{
			// Because these settings are stored in a specific units on disk,
			// first make sure they're in those units.
			TemperatureUnit saveUnits = mStringTempUnits;
 			// Offsets are scaled by 1/1.8 when leaving °F. Storing in °C keeps the saved values
 			// independent of the display unit.
 			ChangeTemperatureUnits(TemperatureUnit.degC);

			// Generate a high-resolution version of the string data
			UpdateStrings(System.Globalization.CultureInfo.InvariantCulture, true);

			// This setting does not have a specific units, and
			// don't ever want to use marking-based localization
			// when saving/loading settings.
			for (Int32 count = 0; count < WsdlServerSettings.Default.TempOffsets.Count; ++count)
			{
				WsdlServerSettings.Default.TempOffsets[count] = mTempStrings[count];
				WsdlServerSettings.Default.RhOffsets[count] = mRhStrings[count];
				WsdlServerSettings.Default.RhMaxValues[count] = mRhMaxStrings[count];
			}
			WsdlServerSettings.Default.Save();

			// Restore proper units, along with display-resolution strings
			ChangeTemperatureUnits(saveUnits);
			// Strings return to display resolution (F2 for temperature, F1 for humidity) in the
			// user's culture.
			UpdateStrings(System.Globalization.CultureInfo.CurrentCulture, false);
		}
		#endregion

		#region Manage Data
		/// <summary>
		/// After this the getters return null, and ChangeTemperatureUnits only records the new
		/// unit.
		/// </summary>
		public void Clear()
		{
			mTempStrings = null;
			mRhStrings = null;
			mRhMaxStrings = null;
			mTempOffsets = null;
			mRhOffsets = null;
			mRhMax = null;
		}

		/// <summary>
		/// Rebuilds 11 sensors with zero offsets and a 98% clamp, which is the same fallback
		/// ParseStrings uses for a bad clamp string. Units return to °C.
		/// </summary>
		public void Reset()
		{
			Clear();

			mStringTempUnits = TemperatureUnit.degC;
			mTempOffsets = new Double[mDefaultSize];
			mRhOffsets = new Double[mDefaultSize];
			mRhMax = new Double[mDefaultSize];
			mTempStrings = new string[mDefaultSize];
			mRhStrings = new string[mDefaultSize];
			mRhMaxStrings = new string[mDefaultSize];

			for (Int32 count = 0; count < mDefaultSize; ++count)
			{
				mTempOffsets[count] = 0.0;
				mRhOffsets[count] = 0.0;
				mRhMax[count] = 98.0;
			}

			UpdateStrings(System.Globalization.CultureInfo.CurrentCulture, false);
		}

		/// <summary>
		/// All offsets are zero after Reset, so converting units changes only the recorded unit and
		/// the string format.
		/// </summary>
		public void Reset(TemperatureUnit TempOffsetUnits)
		{
			// Do a normal reset
			Reset();

			// change user temperature units if needed
			ChangeTemperatureUnits(TempOffsetUnits);
		}
		#endregion

		#region Accessors
		/// <summary>
		/// Always 11, even when Load produced arrays of another length.
		/// </summary>
		public Int32 Size
		{
			get { return mDefaultSize; }
		}

		/// <summary>
		/// Offsets are temperature differences, so only the 1.8 scale applies and there is no 32°
		/// shift. For example, 2.0 °C becomes 3.6 °F, and converting back gives 3.6 / 1.8 = 2.0.
		/// Humidity values are not touched.
		/// </summary>
		public void ChangeTemperatureUnits(TemperatureUnit NewUnits)
		{
			if (mStringTempUnits == NewUnits)
			{
				return;
			}
			if (mTempOffsets == null)
			{
				mStringTempUnits = NewUnits;
				return;
			}
			Double DeltaConversion = (NewUnits == TemperatureUnit.degF) ? 1.8 : 1.0 / 1.8;
			for (Int32 Cnt = 0; Cnt < mTempOffsets.Length; Cnt++)
			{
				mTempOffsets[Cnt] *= DeltaConversion;
			}
			mStringTempUnits = NewUnits;
			// Re-clamps against the limit in the new unit, which is ±9.0 in °F.
			LimitCalData();
			UpdateStrings(System.Globalization.CultureInfo.CurrentCulture, false);
		}

		public TemperatureUnit TemperatureUnits
		{
			get { return mStringTempUnits; }
		}

		public Double[] TemperatureOffsets
		{
			// Getters return copies, so callers cannot change internal state through them. The
			// setter also stores a copy, checks the length only when an array already exists, and
			// neither clamps nor refreshes the strings.
			get { return (mTempOffsets != null) ? (Double[])mTempOffsets.Clone() : null; }
			set
			{
				if (
					mTempOffsets != null &&
					value.Length != mTempOffsets.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					this.mTempOffsets = (Double[])value.Clone();
				}
			}
		}

		public Double[] RhOffsets
		{
			get { return (mRhOffsets != null) ? (Double[])mRhOffsets.Clone() : null; }
			set
			{
				if (
					mRhOffsets != null &&
					value.Length != mRhOffsets.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					mRhOffsets = (Double[])value.Clone();
				}
			}
		}

		public Double[] RhMax
		{
			get { return (mRhMax != null) ? (Double[])mRhMax.Clone() : null; }
			set {
				if (
					mRhMax != null && 
					value.Length != mRhMax.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					this.mRhMax = (Double[])value.Clone();
				}
			}
		}

		public string[] TemperatureOffsetStrings
		{
			get { return (mTempStrings != null) ? (String[])mTempStrings.Clone() : null; }
			set
			{
				if (
					mTempStrings != null &&
					value.Length != mTempStrings.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					// The string setters keep the caller's array itself, not a copy.
					this.mTempStrings = value;
				}
			}
		}

		public string[] RhOffsetStrings
		{
			get { return (mRhStrings != null) ? (String[])mRhStrings.Clone() : null; }
			set
			{
				if (
					mRhStrings != null &&
					value.Length != mRhStrings.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					this.mRhStrings = value;
				}
			}
		}

		public string[] RhMaxStrings
		{
			get { return (mRhMaxStrings != null) ? (String[])mRhMaxStrings.Clone() : null; }
			set
			{
				if (
					mRhMaxStrings != null &&
					value.Length != mRhMaxStrings.Length)
				{
					throw new ArgumentException("Invalid array size");
				}
				else
				{
					this.mRhMaxStrings = value;
				}
			}
		}
		#endregion

		#region Support Functions
		/// <summary>
		/// Parses using the current culture only, with no fallback. A bad entry becomes 0, 0 or 98.
		/// </summary>
		public Boolean ValidateStrings()
		{
			// Get what parses, discarding bad ones
			Boolean isCleanParse = ParseStrings(System.Globalization.CultureInfo.CurrentCulture);
			
			// Limit and regenerate strings if we go out of range
			isCleanParse &= LimitCalData();
			if (!isCleanParse)
			{
				// Strings are rewritten only when something was replaced or clamped, so the user
				// sees the corrected values.
				UpdateStrings(System.Globalization.CultureInfo.CurrentCulture, false);
			}
			return isCleanParse;
		}

		private void UpdateStrings(IFormatProvider Format, Boolean HighResolution)
		{
			String TempFormat = HighResolution ? "F3" : "F2";
			String RhFormat = HighResolution ? "F2" : "F1";
			if (mTempOffsets == null)
			{
				// Nothing to do
				return;
			}
			// The loop is bounded by mTempOffsets, and the other four arrays are indexed with the
			// same i.
			for (Int32 i = 0; i < mTempOffsets.Length; ++i)
			{
				mTempStrings[i] = mTempOffsets[i].ToString(TempFormat, Format);
				mRhStrings[i] = mRhOffsets[i].ToString(RhFormat, Format);
				mRhMaxStrings[i] = mRhMax[i].ToString(RhFormat, Format);
			}
		}

		/// <summary>
		/// Tries Format, then AlternateFormat if one is given, and finally LastResortDefault,
		/// setting UsedDefault. NumberStyles.Any also accepts signs, group separators, currency
		/// symbols and exponents.
		/// </summary>
		private void SafelyParseDouble(String S, IFormatProvider Format, IFormatProvider AlternateFormat, Double LastResortDefault, out Boolean UsedDefault, out Double Value)
		{
			UsedDefault = false;

			// Attempt to use the primary settings
			Boolean Parsed = Double.TryParse(S, System.Globalization.NumberStyles.Any, Format, out Value);

			if (Parsed)
			{
				return;
			}

			// If there's an alternate set of parse parameters available, try that next.
			if (AlternateFormat != null)
			{
				Parsed = Double.TryParse(S, System.Globalization.NumberStyles.Any, AlternateFormat, out Value);
				if (Parsed)
				{
					return;
				}
			}

			// If we're still here, something really wrong
			UsedDefault = true;
			Value = LastResortDefault;
		}

		private Boolean ParseStrings(IFormatProvider Format)
		{
			return ParseStrings(Format, null);
		}

		private Boolean ParseStrings(IFormatProvider Format, IFormatProvider AlternateFormat)
		{
			Boolean isCleanParse = true;	// Start happy...
			for (Int32 i=0; i<mTempStrings.Length; ++i)
			{
				Boolean UsedDefault;
				SafelyParseDouble(mTempStrings[i], Format, AlternateFormat, 0.0, out UsedDefault, out mTempOffsets[i]);
				// Every entry is still parsed after the first failure, because the call runs
				// before this check. The flag only latches to false.
				isCleanParse = isCleanParse && !UsedDefault;
				SafelyParseDouble(mRhStrings[i], Format, AlternateFormat, 0.0, out UsedDefault, out mRhOffsets[i]);
				isCleanParse = isCleanParse && !UsedDefault;
				SafelyParseDouble(mRhMaxStrings[i], Format, AlternateFormat, 98.0, out UsedDefault, out mRhMax[i]);
				isCleanParse = isCleanParse && !UsedDefault;
			}
			return isCleanParse;
		}

		private Boolean AboutEqual(Double a, Double b, Double tolerance)
		{
			// Strict comparison, so a difference exactly equal to the tolerance counts as unequal.
			return (Math.Abs(a - b) < tolerance);
		}

		/// <summary>
		/// Clamps in place and returns false if any value moved by at least its tolerance. For
		/// example, a 6.0 °C offset becomes 5.0 and a RhMax of 80 becomes 85; either one returns
		/// false.
		/// </summary>
		private Boolean LimitCalData()
		{
			// Start happy...
			Boolean isCleanFit = true;

			// Convert temperature limit to current temperature units.  Changing the
			// temperature units to °F will scale up the limit.
			Double mMaxTempOffsetScaled = mMaxTempOffset;
			if(mStringTempUnits == TemperatureUnit.degF)
			{
				mMaxTempOffsetScaled *= 1.8;
			}

			// Force everything into range
			for (Int32 i = 0; i < mTempOffsets.Length; ++i)
			{
				Double LimitedValue = Math.Max(-mMaxTempOffsetScaled, Math.Min(mMaxTempOffsetScaled, mTempOffsets[i]));
				// The 0.02 tolerance lets tiny overshoots, such as 5.01 clamped to 5.0, still
				// count as a clean fit.
				isCleanFit = isCleanFit && AboutEqual(LimitedValue, mTempOffsets[i], 0.02);
				mTempOffsets[i] = LimitedValue;

				LimitedValue = Math.Max(-mMaxRhOffset, Math.Min(mMaxRhOffset, mRhOffsets[i]));
				isCleanFit = isCleanFit && AboutEqual(LimitedValue, mRhOffsets[i], 0.1);
				mRhOffsets[i] = LimitedValue;

				// RhMax is kept between 85 and 100, while RH offsets are limited to ±20.
				LimitedValue = Math.Max(mMinRhMax, Math.Min(100.0, mRhMax[i]));
				isCleanFit = isCleanFit && AboutEqual(LimitedValue, mRhMax[i], 0.1);
				mRhMax[i] = LimitedValue;
			}
			return isCleanFit;
		}
		#endregion

	}
	#endregion

}
