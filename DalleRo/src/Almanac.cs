using System;
using System.Collections;

namespace DalleRo
{
	/// <summary>
	/// Holds the results in UTC. A DateTime whose ticks are under one day is treated as "not set"
	/// by the conversion helpers below and is passed through unchanged.
	/// </summary>
	public struct AlmanacData
	{
		public DateTime NextSunrise;
		public DateTime NextSunTransit;
		public DateTime NextSunset;

		public DateTime NextMoonrise;
		public DateTime NextMoonTransit;
		public DateTime NextMoonset;

		public DateTime NextApogee;
		public DateTime NextPerigee;
		public double ApogeeDistance;
		public double PerigeeDistance;

		public DateTime NextApihelion;
		public DateTime NextPerihelion;
		public double ApehelionDistance;
		public double PerihelionDistance;

		public double LunarAge;
		public MoonPhase LunarPhase;

		public DateTime[] NextMoonPhases;
		public DateTime[] PreviousMoonPhases;

		public DateTime[] NextSunEvents;
		public DateTime[] PreviousSunEvents;

		public EclipseInfo NextSolarEclipse;
		public EclipseInfo NextTotalSolarEclipse;

		public EclipseInfo NextLocalSolarEclipse;
		public EclipseInfo NextLocalTotalSolarEclipse;

		public EclipseInfo NextLunarEclipse;
		public EclipseInfo NextTotalLunarEclipse;

		public EclipseInfo NextLocalLunarEclipse;
		public EclipseInfo NextLocalTotalLunarEclipse;

		public double KmPerAu;
		public double LunarCycleDays;

		/// <summary>
		/// Values under one day of ticks, such as new DateTime(0), mark an event that was not
		/// found. They are returned as is so they don't shift to a different time when converted.
		/// </summary>
		private static DateTime ToLocalTime(DateTime x)
		{
			TimeSpan t = new TimeSpan(1, 0, 0, 0);
			long tick = t.Ticks;
			DateTime r = (x.Ticks > tick) ? x.ToLocalTime() : x;
			return r;
		}

		/// <summary>
		/// Returns null for null input. Entries under one day of ticks are copied unchanged, as in
		/// the single-value version.
		/// </summary>
		private static DateTime[] TimeArrayToLocal(DateTime[] x)
		{
			if (x == null)
				return null;
			DateTime[] r = new DateTime[x.Length];
			TimeSpan t = new TimeSpan(1, 0, 0, 0);
			long tick = t.Ticks;
			for (int idx = 0; idx < x.Length; ++idx)
			{
				if (x[idx].Ticks < tick)
					r[idx] = x[idx];
				else
					r[idx] = x[idx].ToLocalTime();
			}
			return r;
		}

		// Used for time conversion below
		private static DateTime AddUtcOffset (DateTime x, TimeSpan Offset)
		{
			long newTicks = x.Ticks + Offset.Ticks;
			return (newTicks > 0) ? new DateTime (newTicks) : new DateTime (0);
		}

		/// <summary>
		/// Uses the same one-day "unset" threshold as TimeArrayToLocal. Real entries are shifted by
		/// Offset and unset entries are left at their marker value.
		/// </summary>
		private static DateTime[] OffsetTimeArray(DateTime[] x, TimeSpan Offset)
		{
			if (x == null)
				return null;
			DateTime[] r = new DateTime[x.Length];
			TimeSpan t = new TimeSpan(1, 0, 0, 0);
			long tick = t.Ticks;
			for (int idx = 0; idx < x.Length; ++idx)
			{
				if (x[idx].Ticks < tick)
					r[idx] = x[idx];
				else
					r[idx] = x[idx] + Offset;
			}
			return r;
		}


		/// <summary>
		/// Builds a new copy and leaves this instance in UTC. The arrays are freshly allocated by
		/// TimeArrayToLocal, so the copy does not share them with the original.
		/// </summary>
		public AlmanacData ToLocalTime()
		{
			AlmanacData x = new AlmanacData();
			x.NextSunrise = ToLocalTime(this.NextSunrise);
			x.NextSunset = ToLocalTime(this.NextSunset);
			x.NextSunTransit = ToLocalTime(this.NextSunTransit);

			x.NextMoonrise = ToLocalTime(this.NextMoonrise);
			x.NextMoonset = ToLocalTime(this.NextMoonset);
			x.NextMoonTransit = ToLocalTime(this.NextMoonTransit);

			x.NextApihelion = ToLocalTime(this.NextApihelion);
			x.NextApogee = ToLocalTime(this.NextApogee);
			x.NextPerigee = ToLocalTime(this.NextPerigee);
			x.NextPerihelion = ToLocalTime(this.NextPerihelion);

			x.NextMoonPhases = TimeArrayToLocal (this.NextMoonPhases);
			x.PreviousMoonPhases = TimeArrayToLocal (this.PreviousMoonPhases);

			x.NextSunEvents = TimeArrayToLocal (this.NextSunEvents);
			x.PreviousSunEvents = TimeArrayToLocal (this.PreviousSunEvents);

			x.NextSolarEclipse = this.NextSolarEclipse.ToLocalTime();
			x.NextTotalSolarEclipse = this.NextTotalSolarEclipse.ToLocalTime();
			x.NextLocalSolarEclipse = this.NextLocalSolarEclipse.ToLocalTime();
			x.NextLocalTotalSolarEclipse = this.NextLocalTotalSolarEclipse.ToLocalTime();

			x.NextLunarEclipse = this.NextLunarEclipse.ToLocalTime();
			x.NextTotalLunarEclipse = this.NextTotalLunarEclipse.ToLocalTime();
			x.NextLocalTotalLunarEclipse = this.NextLocalTotalLunarEclipse.ToLocalTime();
			x.NextLocalLunarEclipse = this.NextLocalLunarEclipse.ToLocalTime();
			x.NextLocalTotalLunarEclipse = this.NextLocalTotalLunarEclipse.ToLocalTime();

			x.ApogeeDistance = this.ApogeeDistance;
			x.PerigeeDistance = this.PerigeeDistance;
			x.ApehelionDistance = this.ApehelionDistance;
			x.PerihelionDistance = this.PerihelionDistance;
			x.KmPerAu = this.KmPerAu;
			x.LunarCycleDays = this.LunarCycleDays;
			x.LunarAge = this.LunarAge;
			x.LunarPhase = this.LunarPhase;

			return x;
		}

		/// <summary>
		/// Shifts every time by a fixed offset instead of using the machine's time zone. The scalar
		/// helper clamps results at tick 0.
		/// </summary>
		public AlmanacData AddUtcOffset (TimeSpan Offset)
		{
			AlmanacData info = new AlmanacData();
			info.NextSunrise = AddUtcOffset (this.NextSunrise, Offset);
			info.NextSunset = AddUtcOffset (this.NextSunset, Offset);
			info.NextSunTransit = AddUtcOffset (this.NextSunTransit, Offset);

			info.NextMoonrise = AddUtcOffset (this.NextMoonrise, Offset);
			info.NextMoonset = AddUtcOffset (this.NextMoonset, Offset);
			info.NextMoonTransit = AddUtcOffset (this.NextMoonTransit, Offset);

			info.NextApihelion = AddUtcOffset (this.NextApihelion, Offset);
			info.NextApogee = AddUtcOffset (this.NextApogee, Offset);
			info.NextPerigee = AddUtcOffset (this.NextPerigee, Offset);
			info.NextPerihelion = AddUtcOffset (this.NextPerihelion, Offset);

			info.NextMoonPhases = OffsetTimeArray (this.NextMoonPhases, Offset);
			info.PreviousMoonPhases = OffsetTimeArray (this.PreviousMoonPhases, Offset);

			info.NextSunEvents = OffsetTimeArray (this.NextSunEvents, Offset);
			info.PreviousSunEvents = OffsetTimeArray (this.PreviousSunEvents, Offset);

			info.NextSolarEclipse = this.NextSolarEclipse.AddUtcOffset(Offset);
			info.NextTotalSolarEclipse = this.NextTotalSolarEclipse.AddUtcOffset(Offset);
			info.NextLocalSolarEclipse = this.NextLocalSolarEclipse.AddUtcOffset(Offset);
			info.NextLocalTotalSolarEclipse = this.NextLocalTotalSolarEclipse.AddUtcOffset(Offset);

			info.NextLunarEclipse = this.NextLunarEclipse.AddUtcOffset(Offset);
			info.NextTotalLunarEclipse = this.NextTotalLunarEclipse.AddUtcOffset (Offset);
			info.NextLocalLunarEclipse = this.NextLocalLunarEclipse.AddUtcOffset (Offset);
			info.NextLocalTotalLunarEclipse = this.NextLocalTotalLunarEclipse.AddUtcOffset (Offset);

			info.ApogeeDistance = this.ApogeeDistance;
			info.PerigeeDistance = this.PerigeeDistance;
			info.ApehelionDistance = this.ApehelionDistance;
			info.PerihelionDistance = this.PerihelionDistance;
			info.KmPerAu = this.KmPerAu;
			info.LunarCycleDays = this.LunarCycleDays;
			info.LunarAge = this.LunarAge;
			info.LunarPhase = this.LunarPhase;

			return info;
		}
	}

	/// <summary>
	/// Provides a set of cosmic-event data strictly based on time and
	/// observer location. Provides local time for all items. Keeps
	/// track of when it is no long accurate, so will self-recompute
	/// when necessary.
	/// </summary>
	public class Almanac
	{
		/// <summary>
		/// Always throws, so no instance can exist without an observer location.
		/// </summary>
		public Almanac()
		{
			throw new ArgumentException ("Parameterless constructor is invalid for the AstroSummary class");
		}

		/* --------------  Parameterized constructor -------------
		 * This is the constructor to use. BinaryEphemerisFilePath is the directory in 
		 * which resides the .bsp file used by the Ephemeris class (NULL if none).
		 * It doesn't have to be the precise .bsp file, just the directory which contains them.
		 * Either of the ephemeris files will be accepted.
		 * In the low-accuracy case, the .bsp files are ignored and a simple but
		 * far less accurate model of the Earth/Moon/Sun relationship is used.
		 * LatitudeDeg is locled-observer latitude in degrees.
		 * LongitudeDeg is local-observer longitude in degrees
		 * ElevationMeters is local-observer elevation in meters above mean sea level
		 * The observer location can be changed later.
		 */
		public Almanac(string BinaryEphemerisFilePath, double LatitudeDeg, double LongitudeDeg, double ElevationMeters)
		{
			// Degrees are stored as radians. For example, 45° becomes about 0.7854 rad.
			mEphemerisErrors = "";
			mValidUntil = mEclipseValidUntil = new DateTime(0);
			mObserverLatitude = LatitudeDeg * Math.PI / 180.0; 
			mObserverLongitude = LongitudeDeg * Math.PI / 180.0; 
			mObserverElevationMeters = ElevationMeters;
			mTSEsearchRadiusKm = EclipseSearchRadiusKm;

			// Always create the simple/inaccurate ephemeris
			mSimpleEph = new BackupEphemeris();

			// Create the high-accuracy ephemeris if possible
			mAstro = new Astronomy(BinaryEphemerisFilePath, null);
			if (mAstro.EphemerisErrors != null)
				mEphemerisErrors = mEphemerisErrors + mAstro.EphemerisErrors + "\n";
			mMissingSofaDll = mAstro.MissingSofaDll;
			if (mMissingSofaDll)
				mEphemerisErrors += "Cannot load SOFA.dll\n";
			
			// High accuracy requires both Earth and Moon in the ephemeris. Without either, mAstro
			// is dropped and every later query uses BackupEphemeris.
			if (mAstro.EphemerisIsValid)
			{
				mJplBodies = mAstro.InternalEphemeris.AvailableElements;
				if (mJplBodies != null)
				{
					if ((!mJplBodies[(int)CelestialBody.Earth]) || (!mJplBodies[(int)CelestialBody.Moon]))
					{
						mJplBodies = null;
						mEphemerisErrors += "Ephemeris does not contain data for Earth and Moon\n";
						mAstro = null;
					}
				}
			}
			
			if (mJplBodies != null)
			{
				// Set high-accuracy ephemeris location to match
				mAstro.SetObserverLocation(mObserverLatitude, mObserverLongitude, mObserverElevationMeters);
				// Crate pre-computed data for future updates
				mConst = mAstro.InternalEphemeris.Constants;
				mAlmanac.KmPerAu = mConst.KmPerAu;
				mAlmanac.LunarCycleDays = mConst.LunarCycleDays;
				// Sizes are fixed at 8 phases (every 45°) and 4 Sun events (every 90°) to match
				// the loops in UpdateSummary. Those loops index these arrays directly.
				mAlmanac.NextMoonPhases = new DateTime[8];
				mAlmanac.PreviousMoonPhases = new DateTime[8];
				mAlmanac.NextSunEvents = new DateTime[4];
				mAlmanac.PreviousSunEvents = new DateTime[4];
				// 31557600000000000 ticks is 100 × 365.25 days. It is the "far future" starting
				// point for both validity times.
				mCentury = new TimeSpan(31557600000000000);
			}
			else
				mAstro = null;
		}

		/// <summary>
		/// Returns >TRUE< if the Ephemeris class was unable to locate the Sofa.dll file
		/// within the application. The Sofa.dll file contains certain required high-precision
		/// routines from the International Astronomical Union, and is a free download but we're
		/// not allowed to include it.
		/// </summary>
		public bool MissingSofaDll
		{ get { return mMissingSofaDll; } }
		/// <summary>
		/// Returns >TRUE< if the Ephemeris class works at high accuracy. Returns >FALSE< if we
		/// couldn't open the ephemeris .bsp file for loading and are falling back on the simple low-accuracy ephemeris
		/// that's always loaded. The reason for <both> ephemeris models is that low-accuracy
		/// mode requires only a short blob of well-tested code while that high accuracy model is much more complex
		/// and has a small chance of failing, so even when it works properly it's always a good idea to have something
		/// we know that works as a fall-back position.
		/// </summary>
		public bool HighAccuracy
		{ get { return (mAstro != null); } }

		/// <summary>
		/// Clears errors associated with loading the Ephemeris class
		/// </summary>
		public void ClearErrors()
		{
			mEphemerisErrors = "";
		}

		/// <summary>
		/// Returns the error string (if any) related to loading or using the Ephemeris class. This data
		/// can be useful to determine if the high-precision model failed to load, and if so, why.
		/// </summary>
		public string EphemerisErrors
		{ get { return mEphemerisErrors; } }

		/// <summary>
		/// Use to change the location of the observer. All events will be relative
		/// to this new location.
		/// </summary>
		public void SetObserverLocation(double LatitudeDeg, double LongitudeDeg, double ElevationMeters)
		{
			// Changing location invalidates the regular summary on the next Update. The eclipse
			// validity time is left untouched.
			mObserverLatitude = LatitudeDeg * Math.PI / 180.0; 
			mObserverLongitude = LongitudeDeg * Math.PI / 180.0; 
			mObserverElevationMeters = ElevationMeters;
			mValidUntil = new DateTime(0);
			if (mAstro != null)
				mAstro.SetObserverLocation(mObserverLatitude, mObserverLongitude, mObserverElevationMeters);
		}

		/// <summary>
		/// Returns a set of data relative to... time 
		/// </summary>
		public AlmanacData GetAlmanac()
		{
			// Update runs first so the cached summary is current. Lunar age and phase are then
			// recomputed on every call.
			Update();
			double En, Az, Ra, Dec;
			// Uses 25 °C and 1013.25 mb only to satisfy the refraction inputs. Az and En are
			// passed twice because only age and phase are kept.
			MoonInfo(DateTime.UtcNow, 25.0, 1013.25, out mAlmanac.LunarAge, out mAlmanac.LunarPhase, 
				out Ra, out Dec, out Az, out En, out Az, out En);
			return mAlmanac;
		}

		/// <summary>
		/// This value determines how far afield the solar/lunar eclipse search will go,
		/// so set it to something useful relative to your usage
		/// </summary>
		public double EclipseSearchRadiusKm
		{
			// The setter stores the absolute value, capped at 6000 km.
			get { return mTSEsearchRadiusKm; }
			set
			{
				// Just in case someone goes nuts...
				double v = Math.Min(Math.Abs(value), 6000);

				// If something has changed, then in effect invalidate the
				// eclipse results. That way at the next update we'll have a summary
				// that's relevant to the (new) search space rather than from the (old) search space.
				if (Math.Abs(v - mTSEsearchRadiusKm) > 0.5)
					mEclipseValidUntil = new DateTime(0);

				// Run with it
				mTSEsearchRadiusKm = v;
			}
		}

		/// <summary>
		/// Turns eclipse search on and off - default is ON. Turning off stops all eclipse computations,
		/// which can consume some resources. It is safe to turn off the eclipse searches when not in use because
		/// they don't affect any of the other data look-up's (other than eclipse data lookups, of course)
		/// </summary>
		public bool EclipseSearchEnabled
		{ get { return mEnableEclipseSearches; } set { mEnableEclipseSearches = value; } }

		/// <summary>
		/// Returns true if either summary was recomputed. The regular summary can be refreshed even
		/// when there is no accurate ephemeris, but eclipses need mAstro.
		/// </summary>
		private bool Update()
		{
			bool needsUpdate = false;

			DateTime utc = DateTime.UtcNow;

			// Update almanac if it needs updating
			if (utc > mValidUntil)
			{
				// Set valid into the future - notice no assurance that there's anything
				// that will be accurate this long - this is merely to avoid a constant recalcuate-everything
				// for every request. An example - the midpoint of an eclipse will almost never occur
				// in the future, but we set it to the future at least for the next event in any
				// single category (ie only one event in the category is set to the future, you know,
				// "by definition").
				mValidUntil = utc + mCentury;

				// Update the regular almanac
				UpdateSummary();
				needsUpdate = true;
			}
			// Update eclipse data if it needs updating.
			// Separate out because the eclipse searches can
			// be freaking expensive.
			if (mEnableEclipseSearches
			&& (utc > mEclipseValidUntil)
			&& (mAstro != null))
			{
				// Set the eclipse validity one century into the future; the summary pulls it back
				// to the next eclipse event.
				mEclipseValidUntil = utc + mCentury;

				// Update the eclipse summary
				UpdateEclipseSummary();
				needsUpdate = true;
			}
			return needsUpdate;
		}

		/// <summary>
		/// True until the earliest upcoming event in the cached summary has passed.
		/// </summary>
		public bool Valid
		{ get { return DateTime.UtcNow <= mValidUntil; } }

		public bool EclipseDataValid
		{ get { return (mEnableEclipseSearches && (mAstro != null) && DateTime.UtcNow <= mEclipseValidUntil); } }
		/// <summary>
		/// Computes a set of geocentric, local apparent data for the Moon at the ubserver's
		/// location and the specified time.
		/// </summary>
		/// <param name="WhenUTC">The time at which to compute Moon information.</param>
		/// <param name="TempDegC">The local observer's temperature in degrees Centigrade.</param>
		/// <param name="PressureMb">The local observer's atmospheric pressure in Millibars.</param>
		/// <param name="Age">Returns the age of the Moon in days since new Moon.</param>
		/// <param name="Phase">Returns the Moon phase category, which is computed roughly as 
		/// "if age &lt; 29.5/8, new; else if age &lt; ... * 2, 1st qtr; else if age &lt; * 3, 2nd qtr;
		/// else if age &lt; * 4, Full; else if &lt; * 5, 3rd qtr-else if &lt; * 6, 4th qtr-else waning crescent.</param>
		/// <param name="RaHrs">Apparent Right ascension of the Moon in hours.</param>
		/// <param name="DecDeg">Apparent Declination of the Moon in degrees.</param>
		/// <param name="DistKm">Apparent distance from the observer to the Moon in km.</param>
		/// <param name="AzDeg">Azimuth of the Moon in compass degrees, measured from North in horizontal plane.</param>
		/// <param name="ElDeg">Elevation of the Moon in degrees above the horizon, not corrected for refraction</param>
		/// <param name="RefracElDeg">Moon elevation in degrees above the local horizon, corrected for
		/// temperature, pressure and refraction.</param>
		/// <returns>Always >TRUE<; when the accurate data cannot be computed the low-accuracy
		/// model fills in what it can and the rest is NaN.</returns>
		public bool MoonInfo(DateTime WhenUTC, double TempDegC, double PressureMb, 
			out double Age, out MoonPhase Phase, 
			out double RaHrs, out double DecDeg, out double DistKm, out double AzDeg, out double ElDeg, out double RefracElDeg)
		{
			// Starts true only with an accurate ephemeris. Any failed reduction clears it and
			// drops through to the backup model.
			bool goodResult = (mAstro != null);
			if (mAstro != null)
			{
				try
				{
					// Preserve IERS asssurance that everything's valid if we managed an accurate
					// Moon position at all.
					Age = mAstro.MoonAge(WhenUTC);
					Phase = mAstro.MoonAgeToPhase(Age);
					BodyState RiseSet, ApparentRiseSet;
					goodResult &= mAstro.IcrsReduction(WhenUTC, false, CelestialBody.Moon, true, false, out RiseSet);
					goodResult &= mAstro.IcrsReduction(WhenUTC, false, CelestialBody.Moon, true, true, out ApparentRiseSet);
					// RiseSet.Position holds RA and Dec in radians, with distance in AU in row 2.
					// Example: π/2 rad × 12/π = 6 h.
					RaHrs = RiseSet.Position[0, 0] * (12.0 / Math.PI);
					DecDeg = RiseSet.Position[1, 0] * (180.0 / Math.PI);
					DistKm = RiseSet.Position[2, 0] * mConst.KmPerAu;
					AzDeg = ApparentRiseSet.Position[0, 0] * (180.0 / Math.PI);
					ElDeg = ApparentRiseSet.Position[1, 0] * (180.0 / Math.PI);
					RefracElDeg = mAstro.TrueElevationToApparent(ApparentRiseSet.Position[1, 0], PressureMb, TempDegC) * (180.0 / Math.PI);
				}
				catch (Exception e)
				{
					// Math.Tan(NaN) is NaN, so every numeric output is marked as unknown.
					Age = RaHrs = DecDeg = DistKm = AzDeg = ElDeg = RefracElDeg = Math.Tan(Double.NaN);
					Phase = MoonPhase.New;
					goodResult = false;
					mEphemerisErrors += string.Format("Exception getting MoonInfo from Astronomy class:\n{0}\n", e.ToString());
				}
				if (goodResult)
					return true;
			}
			// Backup data - generate data from our low-accuracy ephemeris (ie your laptop's clock)
			DistKm = AzDeg = RefracElDeg = Math.Tan(double.NaN);
			// Convert times to "LimitedEphemeris" convention, which is more-likely local time
			DateTime WhenLocal = WhenUTC.ToLocalTime();
			// Do the computations
			BackupMoonInfo(WhenLocal, 
				out Age, out Phase, 
				out RaHrs, out DecDeg, out ElDeg);
			return true;
		}

		private void BackupMoonInfo(DateTime LocalNow, 
			out double Age, out MoonPhase Phase, 
			out double RaHrs, out double DecDeg, out double ElevDeg)
		{
			Age = mSimpleEph.MoonAge (LocalNow);
			Phase = mSimpleEph.MoonAgeToPhase (Age);
			mSimpleEph.GetMoonPosition (LocalNow, out RaHrs, out DecDeg);
			// The simple model takes degrees, so the stored radians are converted back.
			ElevDeg = mSimpleEph.MoonAltitude (LocalNow, mObserverLatitude * (180.0 / Math.PI), mObserverLongitude * (180.0 / Math.PI));
		}

		/// <summary>
		/// Computes if-Sun-was-in-this-place topo positions for the fields of view we looke at, and more or less adjusts for parallax
		/// and similar unpleasant reality bites.
		/// </summary>
		/// <param name="WhenUTC">The UTC at which to look for this data. If you reuse this set of data it's only
		/// good for thirty-or-so (maybe-so) seconds, so you might want to call it again.</param>
		/// <param name="Body">One of the CelestialBody enums</param>
		/// <param name="Info">Receives the CelestialBoty info.</param>
		public bool CelestialBodyInfo(DateTime WhenUTC, CelestialBody Body, out CelestialBodyInfo Info)
		{
			// Check for an ephemeris being available at all
			int indexBody = (int)Body;
			// Fails when there is no accurate ephemeris, the enum is outside the availability
			// table, or the body is absent. UTC = tick 0 marks the result as unusable.
			if ((mAstro == null) || (mJplBodies == null) || (indexBody < 0) || (indexBody >= mJplBodies.Length) || (!mJplBodies[indexBody]))
			{
				Info = new CelestialBodyInfo();
				Info.UTC = new DateTime(0);
				return false;
			}
			// Args good
			Info.Body = Body;
			Info.UTC = WhenUTC;

			double h,i,j;
			string s;
			bool ok = mAstro.IcrsFullReduction(WhenUTC, false, Body, out Info.ApparentRa, out Info.ApparentDec, out Info.ApparentDistance,
				out h, out i, out j, out Info.Azimuth, out Info.Elevation, out Info.RefractedElevation, out s);
			if (ok)
			{
				// Only the Moon's distance is converted from AU to km; other bodies stay in AU.
				if (Body == CelestialBody.Moon)
					Info.ApparentDistance = Info.ApparentDistance * mConst.KmPerAu;
			}
			else
				Info.UTC = new DateTime(0);

			return ok;

		}


		/// <summary>
		/// Only pulls the expiry earlier, and only for events still in the future. Past events and
		/// unset (zero) times are ignored.
		/// </summary>
		private void UpdateValidTime(DateTime When, DateTime Now)
		{
			if ((When > Now) && (When < mValidUntil))
				mValidUntil = When;
		}

		private void UpdateEclipseValidTime(DateTime When, DateTime Now)
		{
			if ((When > Now) && (When < mEclipseValidUntil))
				mEclipseValidUntil = When;
		}

		/// <summary>
		/// Runs only with an accurate ephemeris. Any exception sets mAstro to null, which switches
		/// all later updates to the low-accuracy model.
		/// </summary>
		private void UpdateEclipseSummary()
		{
			if (mAstro == null)
				// Don't do this if we don't have an accurate ephemeris
				return;

			DateTime Now = DateTime.UtcNow;
			DateTime Century = Now + mCentury;
			try
			{
				// Not quite right, but go with it.
				mEclipseValidUntil = Century;

				// Acquire eclipse info - only do this for good ephemerides.
				ArrayList SolarEclipse = mAstro.GenericEclipseSearch(Now, Century, false, true, mTSEsearchRadiusKm * mConst.AuPerKm, false, true);
				ArrayList LunarEclipse = mAstro.GenericEclipseSearch(Now, Century, true, true, 0.0, false, true);
				bool NextSolarDone = false;
				bool NextSolarLocalDone = false;
				bool NextSolarTotalDone = false;
				bool NextSolarTotalLocalDone = false;
				bool NextLunarDone = false;
				bool NextLunarLocalDone = false;
				bool NextLunarTotalDone = false;
				bool NextLunarTotalLocalDone = false;
			

				// Every eclipse slot is reset first, so a category with no match in the century
				// window stays a default EclipseInfo and keeps no stale result.
				mAlmanac.NextLocalLunarEclipse = mAlmanac.NextLocalSolarEclipse = mAlmanac.NextLocalTotalLunarEclipse = mAlmanac.NextLocalTotalSolarEclipse = mAlmanac.NextLunarEclipse = mAlmanac.NextSolarEclipse = mAlmanac.NextTotalLunarEclipse = mAlmanac.NextTotalSolarEclipse = new EclipseInfo();

				// Solar eclipses
				foreach (object t in SolarEclipse)
				{
					EclipseInfo ei = (EclipseInfo)t;
					if (!NextSolarDone)
					{
						// Next solar eclipse
						NextSolarDone = true;
						mAlmanac.NextSolarEclipse = ei;
						UpdateEclipseValidTime(ei.When, Now);
					}
					if ((!NextSolarTotalDone) && (ei.Total))
					{
						// Next TOTAL solar eclipse
						NextSolarTotalDone = true;
						mAlmanac.NextTotalSolarEclipse = ei;
						UpdateEclipseValidTime(ei.When, Now);
					}
					if (!NextSolarLocalDone)
					{
						// A local match is either partial or total at the observer.
						if ((ei.LocallyPartial) || (ei.LocallyTotal))
						{
							NextSolarLocalDone = true;
							mAlmanac.NextLocalSolarEclipse = ei;
							UpdateEclipseValidTime(ei.When, Now);
						}
					}
					if ((!NextSolarTotalLocalDone) && (ei.LocallyTotal))
					{
						// Next local TOTAL solar eclipse
						NextSolarTotalLocalDone = true;
						mAlmanac.NextLocalTotalSolarEclipse = ei;
						UpdateEclipseValidTime(ei.When, Now);
					}
				}

				// Lunar eclipse
				foreach (object t in LunarEclipse)
				{
					EclipseInfo le = (EclipseInfo)t;
					if (!NextLunarDone)
					{
						// Next lunar eclipse
						NextLunarDone = true;
						mAlmanac.NextLunarEclipse = le;
						UpdateEclipseValidTime(le.When, Now);
					}
					if ((!NextLunarTotalDone) && (le.Total))
					{
						// Next TOTAL lunar eclipse
						NextLunarTotalDone = true;
						mAlmanac.NextTotalLunarEclipse = le;
						UpdateEclipseValidTime(le.When, Now);
					}
					if (!NextLunarLocalDone)
					{
						if ((le.LocallyPartial) || (le.LocallyTotal))
						{
							NextLunarLocalDone = true;
							mAlmanac.NextLocalLunarEclipse = le;
							UpdateEclipseValidTime(le.When, Now);
						}
					}
					if ((!NextLunarTotalLocalDone) && (le.LocallyTotal))
					{
						// Next local TOTAL lunar eclipse
						NextLunarTotalLocalDone = true;
						mAlmanac.NextLocalTotalLunarEclipse = le;
						UpdateEclipseValidTime(le.When, Now);
					}
				}
			}
			catch (Exception e)
			{
				string eStr = e.ToString();
				// Fall back to the low-accuracy ephemeris.
				mAstro = null;
			}
		}

		/// <summary>
		/// Used whenever mAstro is null. Fills the same fields from BackupEphemeris, but leaves
		/// transits, apsides and eclipses unchanged.
		/// </summary>
		private void LowAccuracyUpdateSummary()
		{
			mAlmanac.LunarCycleDays = mSimpleEph.LunarMonthDays;
			// Sigh, we just do the backup model here
			int i;
			DateTime NowUtc = DateTime.UtcNow;
			// Noonish is local noon today, expressed in UTC.
			DateTime NowLocal = NowUtc.ToLocalTime();
			// Lame
			DateTime Noonish = new DateTime(NowLocal.Year, NowLocal.Month, NowLocal.Day, 12, 0, 0);
			Noonish = Noonish.ToUniversalTime();
			bool MoonRise, MoonSet, Unused;
			mSimpleEph.MoonRiseSet(NowUtc, mObserverLatitude * (180.0 / Math.PI), mObserverLongitude * (180.0 / Math.PI), out MoonRise, out mAlmanac.NextMoonrise, out MoonSet, out mAlmanac.NextMoonset, out Unused);
			// The moonrise and moonset times only shorten validity when the simple model reports
			// that the event occurs.
			if (MoonRise)
				UpdateValidTime(mAlmanac.NextMoonrise, NowUtc);
			if (MoonSet)
				UpdateValidTime(mAlmanac.NextMoonset, NowUtc);

			mSimpleEph.SunriseSunset(NowUtc, mObserverLatitude * (180.0 / Math.PI), mObserverLongitude * (180.0 / Math.PI), out mAlmanac.NextSunrise, out mAlmanac.NextSunset, out Unused);
			UpdateValidTime(mAlmanac.NextSunrise, NowUtc);
			UpdateValidTime(mAlmanac.NextSunset, NowUtc);

			mSimpleEph.MoonPhases(NowUtc, out mAlmanac.PreviousMoonPhases, out mAlmanac.NextMoonPhases);
			i = 0;
			while (i < mAlmanac.NextMoonPhases.Length)
				UpdateValidTime(mAlmanac.NextMoonPhases[i++], NowUtc);

			mSimpleEph.GetClosestSunEvents(NowUtc, out mAlmanac.PreviousSunEvents, out mAlmanac.NextSunEvents);
			i = 0;
			while (i < mAlmanac.NextSunEvents.Length)
				UpdateValidTime(mAlmanac.NextSunEvents[i++], NowUtc);
		}


		/// <summary>
		/// Returns the entry nearest Target, in either direction. Choices must be non-empty, and
		/// ties keep the earlier index.
		/// </summary>
		private DateTime ClosestTime(DateTime[] Choices, DateTime Target)
		{
			DateTime Best = Choices[0];
			long diff = Math.Abs(Choices[0].Ticks - Target.Ticks);
			for (int i = 1; i < Choices.Length; ++i)
			{
				long idiff = Math.Abs(Choices[i].Ticks - Target.Ticks);
				if (idiff < diff)
				{
					Best = Choices[i];
					diff = idiff;
				}
			}
			return Best;
		}
		private void UpdateSummary()
		{
			if (mAstro == null)
			{
				LowAccuracyUpdateSummary();
				return;
			}
			DateTime now = DateTime.UtcNow;
			DateTime nowl = now.ToLocalTime();
			// Converts the lunar cycle to ticks. Example: 29.53 days × 86400 × 10^7 ≈ 2.551e13
			// ticks.
			long LunarMonthTicks = (long)(mConst.LunarCycleDays * 86400 * 10000000); // seven zeros, yepper
			DateTime  LunarMonthAgo = now - new TimeSpan(LunarMonthTicks);

			// 315584640000000 ticks is 365.26 days. Starting a year back finds the previous
			// occurrence of each solstice and equinox.
			TimeSpan aYear = new TimeSpan(315584640000000);
			DateTime YearAgo = now - aYear;
			DateTime NowPlusCentury = now + mCentury;

			string WhyFailed = null;

			try
			{
				// Start with an expiration a century out; each upcoming event below
				// pulls it back to the earliest one.

				mValidUntil = NowPlusCentury;

				// Some times for convenience in various rise-set-transit
				TimeSpan aDay = new TimeSpan(1, 0, 0, 0);
				TimeSpan halfDay = new TimeSpan(12, 0, 0);
				DateTime Yesterday = now - aDay;
				DateTime Tomorrow = now + aDay;

				// Moon rise/set/transit
				DateTime[] MoonTimes = new DateTime[] { Yesterday, now, Tomorrow };
				DateTime[] MoonRises = new DateTime[3];
				DateTime[] MoonTransits = new DateTime[3];
				DateTime[] MoonSets = new DateTime[3];

				for (int i = 0; i < 3; ++i)
					mAstro.IcrsRiseSetTransitTimes(MoonTimes[i], CelestialBody.Moon, out MoonRises[i], out MoonTransits[i], out MoonSets[i], out WhyFailed);
				mAlmanac.NextMoonrise = ClosestTime(MoonRises, now);
				mAlmanac.NextMoonTransit = ClosestTime(MoonTransits, now);
				mAlmanac.NextMoonset = ClosestTime(MoonSets, now);
				UpdateValidTime(mAlmanac.NextMoonrise, now);
				UpdateValidTime(mAlmanac.NextMoonset, now);
				UpdateValidTime(mAlmanac.NextMoonTransit, now);

				// Sun rise/set/transit
				mAstro.IcrsRiseSetTransitTimes(now, CelestialBody.Sun, out mAlmanac.NextSunrise, out mAlmanac.NextSunTransit, out mAlmanac.NextSunset, out WhyFailed);
				UpdateValidTime(mAlmanac.NextSunrise, now);
				UpdateValidTime(mAlmanac.NextSunset, now);
				UpdateValidTime(mAlmanac.NextSunTransit, now);
				// Only the Sun's failure text is kept. It replaces, rather than appends to, any
				// earlier error text.
				if (WhyFailed != null && WhyFailed.Length > 0)
					mEphemerisErrors = string.Format("Almanac error getting Sun information:\n{0}\n", WhyFailed);

				// Phases of the Moon
				for (int i = 0; i < 8; ++i)
				{
					// Phase targets are 0°, 45° … 315°. "Previous" searches from one lunar cycle
					// ago, which gives the latest occurrence before now.
					double Target = 45.0 * i;
					mAlmanac.NextMoonPhases[i] = mAstro.NextMoonPhase(now, Target);
					UpdateValidTime(mAlmanac.NextMoonPhases[i], now);
					mAlmanac.PreviousMoonPhases[i] = mAstro.NextMoonPhase(LunarMonthAgo, Target);
				}

				// Solstices and equinoxes
				for (int i = 0; i < 4; ++i)
				{
					// Sun longitude targets are 0°, 90°, 180° and 270°.
					double Target = 90.0 * i;
					mAlmanac.NextSunEvents[i] = mAstro.NextSunLongitude(now, Target);
					UpdateValidTime(mAlmanac.NextSunEvents[i], now);
					mAlmanac.PreviousSunEvents[i] = mAstro.NextSunLongitude(YearAgo, Target);
				}

				// Earth-Moon and Earth-Sun
				mAlmanac.NextApogee = mAstro.NextMinMaxDistance(now, CelestialBody.Moon, true, out mAlmanac.ApogeeDistance);
				mAlmanac.NextPerigee = mAstro.NextMinMaxDistance(now, CelestialBody.Moon, false, out mAlmanac.PerigeeDistance);
				mAlmanac.NextApihelion = mAstro.NextMinMaxDistance(now, CelestialBody.EarthMoonBarycenter, true, out mAlmanac.ApehelionDistance);
				mAlmanac.NextPerihelion = mAstro.NextMinMaxDistance(now, CelestialBody.EarthMoonBarycenter, false, out mAlmanac.PerihelionDistance);
				// Lunar apsis distances come back in AU and are stored in km.
				mAlmanac.ApogeeDistance *= mConst.KmPerAu;
				mAlmanac.PerigeeDistance *= mConst.KmPerAu;
				UpdateValidTime(mAlmanac.NextApogee, now);
				UpdateValidTime(mAlmanac.NextPerigee, now);
				UpdateValidTime(mAlmanac.NextApihelion, now);
				UpdateValidTime(mAlmanac.NextPerihelion, now);
			}
			catch (Exception e)
			{
				// After any exception, mAstro is set to null, so the next Update rebuilds the
				// summary with the low-accuracy model.
				mEphemerisErrors = string.Format("Exception updating almanac summary; rolling back to low accuracy ephemeris:\n{0}\n", e.ToString());
				mAstro = null;
				mValidUntil = new DateTime(0);
			}
		}

		private DateTime mValidUntil;
		private DateTime mEclipseValidUntil;

		private AlmanacData mAlmanac;

		private double mObserverLatitude;
		private double mObserverLongitude;
		private double mObserverElevationMeters;


		private double mTSEsearchRadiusKm;
		private PhysicalConstants mConst;
		private TimeSpan mCentury;

		// The astronomical stuff if we can get it
		private Astronomy mAstro;

		// Having this separate from mAstro means we can call method on it if it's null
		private bool mMissingSofaDll;

		// Ephemeris bodies that are available
		private bool[] mJplBodies;

		// Needed for backup calcs 
		private BackupEphemeris mSimpleEph;

		private string mEphemerisErrors;

		private bool mEnableEclipseSearches = true;
	}
}
