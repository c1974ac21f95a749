/*
 * Provides static helpers that convert pressure and length values between units, format them as
 * log or display strings, and shift times between local time and fixed UTC offsets. Each unit
 * class keeps parallel arrays indexed by the enum value, holding labels, number formats and ratios
 * to a base unit. Convert divides by the source ratio and multiplies by the target ratio. The
 * two-unit string overloads convert first and then format. NaN passes through Convert unchanged
 * and formats as an empty string.
 */
using System;
using System.Globalization;

namespace WMR100WxStation
{
	public class WxPressureUnit
	{
		private static string[] mUnitStrings = {"mb", "inHg", "psi", "hPa"};
		private static string[] mLogFmt = {"0.00", "0.000", "0.000", "0.00"};
		private static string[] mDspFmt = {"0.0", "0.00", "0.00", "0.0"};
		/// <summary>
		/// Ratios are units per millibar; mb and hPa share 1.0, so converting between them leaves
		/// the value unchanged.
		/// </summary>
		private static double[] mRatios = {1.0, 0.029529981, 0.014503763, 1.0};

		public static string LogString(double Value, PressureUnit Unit, System.Globalization.CultureInfo Culture)
		{
			if (double.IsNaN(Value))
				return "";

			int Index = (int)Unit;
			// An enum value outside the table falls back to a default format instead of throwing.
			string s = (Index >= 0 && Index < mLogFmt.Length) ? mLogFmt[Index] : "0.000";
			return Value.ToString(s, Culture);
		}

		public static string LogString(double Value, PressureUnit FromUnit, PressureUnit ToUnit, System.Globalization.CultureInfo Culture)
		{
			double PressureMb = Convert(Value, FromUnit, ToUnit);
			return LogString(PressureMb, ToUnit, Culture);
		}

		public static string DspString(double Value, PressureUnit Unit)
		{
			if (double.IsNaN(Value))
				return "";

			int Index = (int)Unit;
			string s = (Index >= 0 && Index < mDspFmt.Length) ? mDspFmt[Index] : "0.00";
			// Display strings use the current thread culture, whereas LogString takes an explicit
			// culture.
			return Value.ToString(s);
		}

		public static string DspString(double Value, PressureUnit FromUnit, PressureUnit ToUnit)
		{
			double Result = Convert(Value, FromUnit, ToUnit);
			return DspString(Result, ToUnit);
		}

		public static string ToString(PressureUnit Unit)
		{
			// There is no range check here, so an undefined enum value throws
			// IndexOutOfRangeException.
			return mUnitStrings[(int)Unit];
		}

		public static double Convert(double Value, PressureUnit FromUnit, PressureUnit ToUnit)
		{
			if (FromUnit == ToUnit || double.IsNaN(Value))
				return Value;  // same as converting to itself

			// Example: 29.92 inHg / 0.029529981 ≈ 1013.2 mb, then × 1.0 for hPa gives ≈ 1013.2.
			double mb = (Value / mRatios[(int)FromUnit]);  // convert to mb
			return mb * mRatios[(int)ToUnit];
		}
	}

	// Length unit support class
	public class WxLengthUnit
	{
		private static string[] mUnitStrings = {"m", "km", "cm", "mm", "in", "ft", "mi", "nm"};
		private static string[] mFullNames = {"meters", "kilometers", "centimeters", "millimeters", "inches", "feet", "statute miles", "nautical miles"};
		private static string[] mRainLogFmt = {"0", "0", "0.00", "0.0", "0.000", "0.0000", "0", "0"};
		private static string[] mRainDspFmt = {"0", "0", "0.00", "0.0", "0.00", "0.000", "0", "0"};
		/// <summary>
		/// Ratios are units per metre; the ins member prints as "in".
		/// </summary>
		private static double[] mRatios = {1.0, 0.001, 100, 1000, 39.37, 3.2808333333333333, 0.0006213699494949494, 0.0005399553223658079};

		public static string RainLogString(double Value, LengthUnit Unit, System.Globalization.CultureInfo Culture)
		{
			if (double.IsNaN(Value))
				return "";

			int Index = (int)Unit;
			string s = (Index >= 0 && Index < mRainLogFmt.Length) ? mRainLogFmt[Index] : "0.00";
			return Value.ToString(s, Culture);
		}

		public static string RainLogString(double Value, LengthUnit FromUnit, LengthUnit ToUnit, System.Globalization.CultureInfo Culture)
		{
			double D = Convert(Value, FromUnit, ToUnit);
			return RainLogString(D, ToUnit, Culture);
		}

		public static string RainDspString(double Value, LengthUnit Unit)
		{
			if (double.IsNaN(Value))
				return "";

			int Index = (int)Unit;
			string s = (Index >= 0 && Index < mRainDspFmt.Length) ? mRainDspFmt[Index] : "0.00";
			return Value.ToString(s);
		}

		public static string RainDspString(double Value, LengthUnit FromUnit, LengthUnit ToUnit)
		{
			double D = Convert(Value, FromUnit, ToUnit);
			return RainDspString(D, ToUnit);
		}

		public static string ToString(LengthUnit Unit)
		{
			return mUnitStrings[(int)Unit];
		}

		public static string FullName(LengthUnit Unit)
		{
			return mFullNames[(int)Unit];
		}

		public static double Convert(double Value, LengthUnit FromUnit, LengthUnit ToUnit)
		{
			if (FromUnit == ToUnit || double.IsNaN(Value))
				return Value;  // same as converting to itself

			double unit = (Value / mRatios[(int)FromUnit]);  // convert to unit
			// Example: 25.4 mm / 1000 = 0.0254 m, then × 39.37 ≈ 1.000 in.
			return unit * mRatios[(int)ToUnit];
		}
	}

	// Date Unit support class
	public class WxDateUnit
	{
		/// <summary>
		/// One day in 100 ns ticks; Convert returns earlier values untouched.
		/// </summary>
		private static long oneDayOfTicks = ((long)24 * 60 * 60 * 10000000);

		public static DateTime Convert(DateTime Value, bool FromIsLocal, int FromUtcOffset, bool ToIsLocal, int ToUtcOffset)
		{
			if (Value.Ticks < oneDayOfTicks)
				return Value;  // avoid exceptions for invalid dates

			if (FromIsLocal)
			{
				if (ToIsLocal)
					return Value;  // both local - no conversion necessary
			}

			if (!FromIsLocal)
			{
				if (!ToIsLocal && (FromUtcOffset == ToUtcOffset))
					return Value;  // both UTC - no conversion necessary
			}

			// calculate Utc-referenced date/time
			DateTime utc;

			if (FromIsLocal)  // convert local to UTC
				utc = Value.ToUniversalTime();
			else  // reverse offset to get UTC
			{
				// A magnitude above 23 is read as minutes, otherwise as hours: 5 means 5 h and 330
				// means 5 h 30 min.
				TimeSpan ts = (Math.Abs(FromUtcOffset) > 23) ? new TimeSpan(0, FromUtcOffset, 0) : new TimeSpan(FromUtcOffset, 0, 0);
				utc = (Value - ts);
			}

			// convert to destination
			if (ToIsLocal)
				return utc.ToLocalTime();
			else // apply offset to get destination time
			{
				TimeSpan ts = (Math.Abs(ToUtcOffset) > 23) ? new TimeSpan(0, ToUtcOffset, 0) : new TimeSpan(ToUtcOffset, 0, 0);
				return utc + ts;
			}
		}

		public static string TimeZoneName(bool UseLocalTime, int UtcOffset)
		{
			string zone;

			// The zone name is picked as daylight or standard from the current moment, not from
			// any particular date.
			if (UseLocalTime)
				zone = System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(System.DateTime.Now) ?
					   System.TimeZone.CurrentTimeZone.DaylightName : System.TimeZone.CurrentTimeZone.StandardName;
			else  // we use UTC as a base
			{
				zone = "UTC";
				string offset;
				int i = Math.Abs(UtcOffset);
				if (i > 23)  // assume minutes
				{
					int hrs = i / 60;
					int min = i % 60;
					// Example: UtcOffset -330 gives hrs 5 and min 30, producing "UTC-5:30"; an
					// offset of 0 leaves plain "UTC".
					offset = String.Format("{0}:{1}", hrs.ToString(), min.ToString("00"));
				}
				else
					offset = UtcOffset.ToString(CultureInfo.InvariantCulture);

				if (UtcOffset > 0)
					zone += ("+" + offset);
				else if (UtcOffset < 0)
					zone += ("-" + offset);
			}

			return zone;
		}

		public static string ShortTimeZoneName(bool UseLocalTime, int UtcOffset)
		{
			string longName = TimeZoneName(UseLocalTime, UtcOffset);
			if (UseLocalTime)
			{
				string s = "";
				foreach (char c in longName)
				{
					// Keeping only capitals and other non-lowercase, non-space characters
					// abbreviates a zone name, for example "Pacific Standard Time" becomes "PST";
					// UTC-based names are returned as built.
					if (!char.IsLower(c) && !char.IsWhiteSpace(c))
						s = s + c;
				}
				longName = s;
			}

			return longName;
		}
	}
}
