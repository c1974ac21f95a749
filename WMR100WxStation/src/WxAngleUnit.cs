/*
 * Converts angles between decimal degrees and degree/minute/second or
 * degree/minute/hundredths-of-a-minute parts, and formats them as compact strings with optional
 * N/S or E/W letters. Each conversion floors degrees and minutes and rounds only the last field.
 * It then carries an overflow of 60 seconds or 100 hundredths into minutes, and 60 minutes into
 * degrees.
 */
using System;
using System.Globalization;

namespace WMR100WxStation {
	public enum AngleFormat { DDdddd, DDMMSS, DDMMmm }
	public enum AngleKind { Latitude, Longitude }

	public class WxAngleUnit {
		const double oneSixtieth = (double)1 / 60;

		/// <summary>
		/// Sign comes from Degrees alone, and minutes and seconds add to the magnitude. Example:
		/// (-12, 30, 36) gives -(12 + 30.6/60) = -12.51.
		/// </summary>
		public static double From_ddmmss(int Degrees, int Minutes, double Seconds) {
			int Sign = (Degrees < 0) ? -1 : 1;

			Degrees = Math.Abs(Degrees);

			return Sign * (Degrees + (Minutes + (oneSixtieth * Seconds)) * oneSixtieth);
		}

		/// <summary>
		/// Hundredths are of a minute: (10, 15, 50) gives 10 + 15.5/60 ≈ 10.2583.
		/// </summary>
		public static double From_ddmmhh(int Degrees, int Minutes, double Hundredths) {
			int Sign = (Degrees < 0) ? -1 : 1;

			Degrees = Math.Abs(Degrees);

			return Sign * (Degrees + oneSixtieth * (Minutes + 0.01 * Hundredths));
		}

		/// <summary>
		/// Example of the carry: 10.99999 gives 59 minutes and 59.96 seconds, which rounds to 60,
		/// so the result becomes 11, 0, 0. Only Degrees carries the sign.
		/// </summary>
		public static void To_ddmmss(double Angle, out int Degrees, out int Minutes, out int Seconds) {
			int Sign = (Angle < 0) ? -1 : 1;
			double AbsAngle = Math.Abs(Angle);

			Degrees = (int)Math.Floor(AbsAngle);

			double MMSS = 60 * (AbsAngle - Degrees);
			Minutes = (int)Math.Floor(MMSS);

			double SS = 60 * (MMSS - Minutes);
			Seconds = (int)Math.Round(SS);

			if (Seconds >= 60) {
				Seconds -= 60;
				if (++Minutes >= 60) {
					Minutes -= 60;
					Degrees += 1;
				}
			}
			Degrees *= Sign;
		}

		public static void To_ddmmhh(double Angle, out int Degrees, out int Minutes, out int Hundredths) {
			int Sign = (Angle < 0) ? -1 : 1;
			double AbsAngle = Math.Abs(Angle);

			Degrees = (int)Math.Floor(AbsAngle);

			double MMSS = 60 * (AbsAngle - Degrees);
			Minutes = (int)Math.Floor(MMSS);

			double SS = 100 * (MMSS - Minutes);
			Hundredths = (int)Math.Round(SS);

			if (Hundredths >= 100) {
				Hundredths -= 100;
				if (++Minutes >= 60) {
					Minutes -= 60;
					Degrees += 1;
				}
			}
			Degrees *= Sign;
		}

		/// <summary>
		/// Latitude pads degrees to two digits and adds N or S. Longitude, and any other kind, pads
		/// to three digits and adds E or W. The absolute angle is passed on, so the letter alone
		/// shows the sign.
		/// </summary>
		public static string ToString(double Angle, AngleKind Kind, AngleFormat Format) {
			string sFormat;
			char sLetter;
			switch (Kind) {
				case AngleKind.Latitude:
					sFormat = "00";
					sLetter = (Angle < 0) ? 'S' : 'N';
					break;
				case AngleKind.Longitude:
				default:
					sFormat = "000";
					sLetter = (Angle < 0) ? 'W' : 'E';
					break;
			}
			string Result = ToString(Math.Abs(Angle), Format, sFormat) + sLetter;
			return Result;
		}

		public static string ToString(double Angle) {
			return ToString( Angle, AngleFormat.DDMMSS, "0" );
		}

		/// <summary>
		/// Builds digits with no separators: 51.5125 gives "513045" as DDMMSS or "5130.75" as
		/// DDMMmm. Any format other than DDMMmm, DDdddd included, is written with seconds.
		/// Hundredths holds seconds in that case.
		/// </summary>
		public static string ToString(double Angle, AngleFormat Format, string DegreeFormat) {
			double AbsAngle = Math.Abs(Angle);

			int Degrees = (int)Math.Floor(AbsAngle);

			double MMSS = 60 * (AbsAngle - Degrees);
			int Minutes = (int)Math.Floor(MMSS);

			double rest = MMSS - Minutes;
			double SS;
			int Hundredths;
			string s = (Angle < 0) ? "-" : "";

			switch (Format) {
				case AngleFormat.DDMMmm:
					SS = 100 * rest;
					Hundredths = (int)Math.Round(SS);
					if (Hundredths >= 100) {
						Hundredths -= 100;
						Minutes += 1;
					}
					break;
				default:
				case AngleFormat.DDMMSS:
					SS = 60 * rest;
					Hundredths = (int)Math.Round(SS);
					if (Hundredths >= 60) {
						Hundredths -= 60;
						Minutes += 1;
					}
					break;
			}
			if (Minutes >= 60) {
				Minutes -= 60;
				Degrees += 1;
			}

			s += Degrees.ToString( DegreeFormat, CultureInfo.CurrentCulture)
               + Minutes.ToString("00", CultureInfo.CurrentCulture);

			if (Format == AngleFormat.DDMMmm) {
				s += ".";
			}

			s += Hundredths.ToString("00", CultureInfo.CurrentCulture);

			return s;
		}
	}

}
