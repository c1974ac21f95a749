using System;
namespace DalleRo
{
	/// <summary>
	/// Structure for precise timekeeping.
	/// </summary>
	public struct Time
	{
		/// <summary>
		/// The Julian date in days.
		/// </summary>
		public double jd;
		/// <summary>
		/// Modified Julian date. The epoch is Julian day 2400000.5.
		/// </summary>
		public double mjd;
		/// <summary>
		/// The fraction of a day in Coordinated Universal Time
		/// </summary>
		public double utc;
		/// <summary>
		/// The fraction of a day in UT1 (Universal Time based on the
		/// rotation of Earth relative to the distant stars)
		/// </summary>
		public double ut1;
		/// <summary>
		/// The fraction of a day in TAI (International Atomic Time)
		/// </summary>
		public double tai;
		/// <summary>
		/// The fraction of a day in TT (Terrestrial Time)
		/// </summary>
		public double tt;
		/// <summary>
		/// The fraction of a day in TDB (Barycentric Dynamcal Time,
		/// which takes into account the effects of general relativity
		/// to answer questions about when a body orbiting another body
		/// will experience a particular kind of orbital event.)
		/// </summary>
		public double tdb;
		/// <summary>
		/// Indicates whether the fields of this <see cref="Time"/> have
		/// been nudged.
		/// </summary>
		public bool nudged;
		/// <summary>
		/// Sets the universal time of this instance.
		/// </summary>
		/// <param name="WhenUtc">When, in UTC.</param>
		public void SetUtcDateTime(DateTime WhenUtc)
		{
			// Set Julian date
			var year = WhenUtc.Year;
			var month = WhenUtc.Month;
			var day = WhenUtc.Day;
			// January and February count as months 13 and 14 of the previous year, so any leap day
			// falls at the end of the counted year and the month term below stays linear.
			if (month < 3)
			{
				month += 12;
				--year;
			}
			// Dates from 15 October 1582 use the Gregorian correction. Dates up to 4 October 1582
			// use none. The ten days between do not exist and throw.
			bool gregorian = year > 1582;
			if (!gregorian && (year == 1582))
			{
				gregorian = month > 10;
				if (!gregorian && (month == 10))
				{
					gregorian = day >= 15;
					if (!gregorian && (day > 4))
						throw new ArgumentException("Time.SetUtcDateTime: invalid date");
				}
			}
			var GregorianCorrection = 0.0;
			if (gregorian)
			{
				// Example for 2000-01-01 (shifted to year 1999): centuries = 19, so the correction
				// is 2 - 19 + 4 = -13.
				var centuries = Math.Floor(0.01 * year);
				GregorianCorrection = 2.0 - centuries + Math.Floor(0.25 * centuries);
			}
			// This is the Julian date at 0h UTC, so it always ends in .5. The time of day is kept
			// separately in utc. Example for 2000-01-01: 2452653 + 428 + 1 - 13 - 1524.5 =
			// 2451544.5.
			jd =
				Math.Floor(365.25 * (year + 4716)) +
				Math.Floor(30.6001 * (month + 1)) +
				day +
				GregorianCorrection - 1524.5;
			// For 2000-01-01 this gives 51544.0.
			mjd = jd - 2400000.5;
			// Example: 18:00 gives 0.75. Only utc is set here; ut1, tai, tt and tdb keep whatever
			// values they already had.
			utc = WhenUtc.TimeOfDay.TotalHours / 24.0;
		}
		/// <summary>
		/// Nudge this instance by the specified interval of time in days.
		/// </summary>
		/// <param name="DeltaTinDays">Interval in days.</param>
		public void Nudge(double DeltaTinDays)
		{
			// Every scale moves by the same amount, so their differences are kept. jd and mjd are
			// not changed here.
			utc += DeltaTinDays;
			ut1 += DeltaTinDays;
			tai += DeltaTinDays;
			tt += DeltaTinDays;
			tdb += DeltaTinDays;
			nudged = true;
		}
		/// <summary>
		/// Normalize the values so that 0 &lt;= tdb &lt; 1, adjusting Julian date as needed.
		/// </summary>
		public void NormalizeTdb()
		{
			// Each step moves a whole day from the fraction into jd and mjd, so jd plus the
			// fraction stays the same. The loop runs once per day out of range, and a NaN value
			// skips both loops. Only tdb is brought into range, and the other scales shift by the
			// same days. Nudge also sets nudged, even when no net change is intended.
			while (tdb < 0)
			{
				Nudge(1);
				jd -= 1.0;
				mjd -= 1.0;
			}
			while (tdb >= 1.0)
			{
				Nudge(-1);
				jd += 1.0;
				mjd += 1.0;
			}
		}
		/// <summary>
		/// Normalize the values so that 0 &lt;= tt &lt; 1, adjusting Julian date as needed.
		/// </summary>
		public void NormalizeTt()
		{
			// Same rule as NormalizeTdb, with tt driving the loop.
			while (tt < 0)
			{
				Nudge(1);
				jd -= 1.0;
				mjd -= 1.0;
			}
			while (tt >= 1.0)
			{
				Nudge(-1);
				jd += 1.0;
				mjd += 1.0;
			}
		}
		/// <summary>
		/// Normalize the values so that 0 &lt;= utc &lt; 1, adjusting Julian date as needed.
		/// </summary>
		public void NormalizeUtc()
		{
			// Same rule as NormalizeTdb, with utc driving the loop.
			while (utc < 0)
			{
				Nudge(1);
				jd -= 1.0;
				mjd -= 1.0;
			}
			while (utc >= 1.0)
			{
				Nudge(-1);
				jd += 1.0;
				mjd += 1.0;
			}
		}
	}

	public struct EclipseInfo
	{
		/// <summary>
		/// Utc time of conjunction.
		/// </summary>
		public Time TimeOfConjunction;
		/// <summary>
		/// The time of the eclipse at the sub-lunar point's conjunction.
		/// </summary>
		public DateTime When;
		/// <summary>
		/// The nearest UTC date and time of the eclipse when the Earth, Moon,
		/// and Sun are most aligned, as seen from the Earth's geocenter.
		/// </summary>
		public DateTime WhenLocalUTC;
		/// <summary>
		/// Umbra radius [degrees].
		/// </summary>
		public double UmbraRadius;
		/// <summary>
		/// Penumbra radius [degrees].
		/// </summary>
		public double PenumbraRadius;
		/// <summary>
		/// The angular separation [degrees] 
		/// between the lunar center and the projected umbral axis, at conjunction.
		/// </summary>
		public double MinSeparation;
		/// <summary>
		/// Indicates whether the eclipse during this conjunction is Total
		/// somewhere on Earth.
		/// </summary>
		public bool Total;
		/// <summary>
		/// Indicates whether the eclipse during this conjunction is Central
		/// somewhere on Earth.
		/// </summary>
		public bool Central;
		/// <summary>
		/// Indicates whether the eclipse during this conjunction is Partial
		/// somewhere on Earth
		/// </summary>
		public bool Partial;
		/// <summary>
		/// The Latitude of the sub-lunar point at conjunction.
		/// </summary>
		public double ConjLatitude;
		/// <summary>
		/// The Longitude of the sub-lunar point at conjunction.
		/// </summary>
		public double ConjLongitude;
		/// <summary>
		/// The elevation angle [degrees] of the Sun as measured at conjunction
		/// from the moon's sub-lunar position on earth.
		/// </summary>
		public double SunElevation;
		/// <summary>
		/// The azimuthal angle [degrees] symmetric about due north, of the Sun
		/// as measured at conjuction from the moon's sub-lunar position on earth.
		/// </summary>
		public double SunAzimuth;
		/// <summary>
		/// Indicates whether a LUNAR eclipse is Total Umbral, as seen from Earth.
		/// </summary>
		public bool TotalUmbral;
		/// <summary>
		/// Indicates whether a LUNAR eclipse is Partial Umbral, as seen from Earth.
		/// </summary>
		public bool PartialUmbral;
		/// <summary>
		/// Indicates whether a LUNAR eclipse is Total Penumbral, as seen from Earth.
		/// </summary>
		public bool TotalPenumbral;
		/// <summary>
		/// Indicates whether a LUNAR eclipse is Partial Penumbral, as seen from Earth.
		/// </summary>
		public bool PartialPenumbral;
		/// <summary>
		/// Indicates whether a SOLAR eclipse is Total, as seen from the conjunction
		/// point, the sub-lunar location on Earth.
		/// </summary>
		public bool LocallyTotal;
		/// <summary>
		/// Indicates whether a SOLAR eclipse is Partial, as seen from the conjunction
		/// point, the sub-lunar location on Earth.
		/// </summary>
		public bool LocallyPartial;
		/// <summary>
		/// Returns a copy of this instance with time variables converted
		/// from UTC to local time.
		/// </summary>
		public EclipseInfo ToLocalTime()
		{
			// This is a struct copy, so the result never shares state with this instance.
			var copy = this;
			copy.TimeOfConjunction = TimeOfConjunction;
			// Values no later than one day after DateTime.MinValue, such as a default DateTime,
			// count as unset and are returned unchanged.
			var dinsac = new TimeSpan(1, 0, 0, 0).Ticks;
			copy.When = When.Ticks > dinsac ? When.ToLocalTime() : When;
			copy.WhenLocalUTC = WhenLocalUTC.Ticks > dinsac ? WhenLocalUTC.ToLocalTime() : WhenLocalUTC;
			return copy;
		}
		/// <summary>
		/// Returns a copy of this instance with the offset added to its time variables.
		/// </summary>
		/// <returns>The shifted copy.</returns>
		/// <param name="Offset">Offset.</param>
		public EclipseInfo AddUtcOffset(TimeSpan Offset)
		{
			var copy = this;
			// The same one-day threshold keeps unset values as they are. Adding a negative offset
			// to one of them would fall below DateTime.MinValue and throw.
			var dinsac = new TimeSpan(1, 0, 0, 0).Ticks;
			copy.TimeOfConjunction = TimeOfConjunction;
			if (When.Ticks > dinsac)
				copy.When = copy.When + Offset;
			if (WhenLocalUTC.Ticks > dinsac)
				copy.WhenLocalUTC = copy.WhenLocalUTC + Offset;
			return copy;
		}
	}

	public struct StarCatalogEntry
	{
		/// <summary>
		/// The epoch.
		/// </summary>
		public System.DateTime Epoch;
		/// <summary>
		/// In radians.
		/// </summary>
		public double RightAscension;
		/// <summary>
		/// In radians.
		/// </summary>
		public double Declination;
		/// <summary>
		/// In radians.
		/// </summary>
		public double Parallax;
		/// <summary>
		/// In radians per day.
		/// </summary>
		public double dRAdt;
		/// <summary>
		/// In radians per day.
		/// </summary>
		public double dDecDt;
		/// <summary>
		/// Distance units per day.
		/// </summary>
		public double drdt;
		/// <summary>
		/// Makes a star catalog entry that can be used by the ProperEphemerisEngine
		/// to calculate proper motion of the star relative to the solar system barycenter.
		/// </summary>
		/// <param name="mConst">Defines the units of distance used by the ephemeris class that uses this data.</param>
		/// <param name="RefTime">Reference time for which valued in this entry are true.</param>
		/// <param name="RAhours">Right ascension of the star [hours].</param>
		/// <param name="DecDeg">Declination of the star [degrees].</param>
		/// <param name="ParallaxArcSec">[arcseconds].</param>
		/// <param name="RAmotionSecPerYear">[seconds of arc per year] scaled for convenience.</param>
		/// <param name="DecMotionArcSecPerYear">[arcseconds / year] scaled for convenience.</param>
		/// <param name="RadialMotinKmPerSec">Radial velocity [kilometers per second] defined positive away from the solar system barycenter.</param>
		public StarCatalogEntry(
			PhysicalConstants mConst,
			System.DateTime RefTime,
			double RAhours,
			double DecDeg,
			double ParallaxArcSec,
			double RAmotionSecPerYear,
			double DecMotionArcSecPerYear,
			double RadialMotinKmPerSec)
		{
			Epoch = RefTime;
			// The factor is 2π/24, the radians in one hour of right ascension.
			RightAscension = RAhours * 0.2617993877991494;
			Declination = DecDeg * 0.017453292519943295;
			// The factor is π/(180·3600), the radians in one arcsecond.
			Parallax = ParallaxArcSec * 4.84813681109536e-06;
			// Seconds of time are divided by 3600 to give hours, converted to radians, then spread
			// over a 365.25-day year.
			dRAdt = (RAmotionSecPerYear / 3600.0) * 0.2617993877991494 / 365.25; // [radians/day]
			dDecDt = DecMotionArcSecPerYear * 4.84813681109536e-06 / 365.25; // [radians/day]
			// Kilometers per second times 86400 seconds gives kilometers per day. AuPerKm then
			// converts that to AU per day.
			drdt = RadialMotinKmPerSec * 86400.0 * mConst.AuPerKm; // [AU/day]
		}
	}
}
