/*
 * Converts signed decimal-degree angles to and from degree, minute and second parts, or degree,
 * minute and hundredth-of-minute parts, and formats them as digit strings. Each split works on the
 * absolute value: it floors degrees and minutes, rounds the last field, and carries any overflow
 * into minutes and degrees. The Latitude/Longitude overload of ToString formats the magnitude and
 * appends a hemisphere letter in place of a minus sign.
 */
using System;

namespace WMR100WxStation
{
	public enum AngleFormat {DDdddd, DDMMSS, DDMMmm};
	public enum AngleKind {Latitude, Longitude}

	public class WxAngleUnit
	{
		private const double oneSixtieth = 1.0/60.0;
		public static double From_ddmmss(int Degrees, int Minutes, double Seconds)
		{
			int Sign = (Degrees < 0) ? -1 : +1;

			Degrees = Math.Abs(Degrees);
			// The sign comes from Degrees alone, so Minutes and Seconds always add to the
			// magnitude: (-12, 30, 0) gives -12.5.
			return Sign * (Degrees + (Minutes + (oneSixtieth * Seconds))*oneSixtieth);

		}

		public static double From_ddmmhh(int Degrees, int Minutes, double Hundredths)
		{
			int Sign = (Degrees < 0) ? -1 : +1;

			Degrees = Math.Abs(Degrees);
			// Hundredths are of a minute, not a degree: (5, 30, 50) gives 5 + 30.5/60 ≈ 5.508333.
			return Sign * (Degrees + oneSixtieth * (Minutes + 0.01*Hundredths));
        }

		public static void To_ddmmss(double Angle, out int Degrees, out int Minutes, out int Seconds)
		{
			int Sign = (Angle < 0) ? -1 : +1;

			double y = Math.Abs(Angle);
			Degrees = (int)Math.Floor(y);
			double sixtieths = 60 * (y - Degrees);
			Minutes = (int)Math.Floor(sixtieths);
			// Rounding can reach 60. For example, 10.99999 gives sixtieths 59.9994, so Minutes is
			// 59 and Seconds is round(59.964) = 60, which the carry below turns into 11° 00' 00".
			Seconds = (int)Math.Round(60*(sixtieths - Minutes));
			if (Seconds >= 60)
			{
				// keep Angle in valid range
				Seconds -= 60;
				if (++Minutes >= 60)
				{
					Minutes -= 60;
					Degrees++;
				}
			}

			Degrees *= Sign;
		}

		public static void To_ddmmhh(double Angle, out int Degrees, out int Minutes, out int Hundredths)
		{
			int Sign = (Angle < 0) ? -1 : +1;

			double y = Math.Abs(Angle);
			Degrees = (int)Math.Floor(y);
			double sixtieths = 60 * (y - Degrees);
			Minutes = (int)Math.Floor(sixtieths);
			Hundredths = (int)Math.Round(100*(sixtieths - Minutes));
			if (Hundredths >= 100)
			{
				// keep Angle in valid range
				Hundredths -= 100;
				if (++Minutes >= 60)
				{
					Minutes -= 60;
					Degrees ++;
				}
			}

			Degrees *= Sign;
		}

		public static string ToString(double Angle, AngleKind Kind, AngleFormat Format)
		{
			string DegFormat;
			char HemisphereChar;
			switch (Kind)
			{
				case AngleKind.Latitude:
					DegFormat = "00";
					HemisphereChar = Angle < 0 ? 'S' : 'N';
					break;
				default:
					DegFormat = "000";
					HemisphereChar = Angle < 0 ? 'W' : 'E';
					break;
			}

			string s = ToString(Math.Abs(Angle), Format, DegFormat) + HemisphereChar;
			return s;
		}

		public static string ToString(double Angle)
		{
			return ToString(Angle, AngleFormat.DDMMSS, "0");
		}

		public static string ToString(double Angle, AngleFormat Format, string DegreeFormat)
		{
			double y = Math.Abs(Angle);
			int Degrees = (int)Math.Floor(y);
			double sixtieths = 60 * (y - Degrees);
			int Minutes = (int)Math.Floor(sixtieths);
			sixtieths -= Minutes;

			string signString = (Angle < 0) ? "-" : "";
			int Decimals;
			switch (Format)
			{
				case AngleFormat.DDMMmm:
					Decimals = (int)Math.Round(100*sixtieths);
					if (Decimals >= 100)
					{
						// keep Angle in valid range
						Decimals -= 100;
						Minutes++;
					}
					break;
				default:
					Decimals = (int)Math.Round(60*sixtieths);
					if (Decimals >= 60)
					{
						// keep Angle in valid range
						Decimals -= 60;
						Minutes++;
					}
					break;
			}

			// Either rounding branch can push Minutes to 60. For example, 5.999999 in DDMMmm
			// reaches 5° 60' .00 before this step makes it 6° 00' .00.
			if (Minutes >= 60)
			{
				// keep Angle in valid range
				Minutes -= 60;
				Degrees ++;
			}

			// The output has no separators except the dot that DDMMmm puts before the hundredths.
			// With DegreeFormat "00", 12.5125 gives "1230.75", and 12.5125 in DDMMSS gives
			// "123045".
			signString += Degrees.ToString(DegreeFormat) + Minutes.ToString("00");
			if (Format == AngleFormat.DDMMmm)
				signString += ".";
			signString += Decimals.ToString("00");

			return signString;
		}
	}
}
