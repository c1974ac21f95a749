/*
 * Keeps a rolling ten-minute history of wind samples and turns it into a METAR-style wind summary.
 * AddCurrentWind stamps each sample with the local clock, appends it and trims the history. The
 * Report getter trims again and copies the samples into oldest-first arrays through
 * CollectMetarSourceData. From those arrays it derives the peak gust over the whole history, the
 * peak over the last minute, a two-minute mean speed and direction, and a variable-direction
 * range. All index arithmetic assumes samples were appended in time order, so the most recent ones
 * sit at the end of the list.
 */
using System;
using System.Collections;


namespace WMR100WxStation
{
    class Metar
    {
        /// <summary>
        /// Holds MetarInput values, oldest first; trimming bounds it to mGustPeriod plus the newest
        /// sample.
        /// </summary>
        private ArrayList mHistory; // don't need to make this big
        TimeSpan mAveragePeriod;
        TimeSpan mGustPeriod;

        // The sanctioned values -- the speeds are converted to mDataUnits
        // during the constructor.
        private double mVariableWindSpeedThreshold = 3.0;
        /// <summary>
        /// In degrees, so the constructor leaves it unconverted; a directional spread of 60 or more
        /// marks the wind variable.
        /// </summary>
        private double mVariableWindDirThreshold = 60.0;
        /// <summary>
        /// Gusting is flagged when the peak speed minus the minimum speed in the history reaches
        /// this value (10 knots before conversion).
        /// </summary>
        private double mGustReportingThreshold = 10.0;

        /// <summary>
        /// Window used for ShortPeriodGust.
        /// </summary>
        TimeSpan mShortPeriod;

        SpeedUnit mDataUnit;

        public Metar(SpeedUnit DataUnit)
        {
            mDataUnit = DataUnit;

            // Standard WMO Practice
            mAveragePeriod = new TimeSpan(0, 2, 0);
            mGustPeriod = new TimeSpan(0, 10, 0);
            mShortPeriod = new TimeSpan(0, 1, 0);

            mHistory = new ArrayList();

            // Convert internally to mDataUnits
            mVariableWindSpeedThreshold
                = WxSpeedUnit.Convert(mVariableWindSpeedThreshold,
                    SpeedUnit.knot, mDataUnit);

            mGustReportingThreshold
                = WxSpeedUnit.Convert(mGustReportingThreshold,
                    SpeedUnit.knot, mDataUnit);
        }

        /// <summary>
        /// True when no samples are held; it does not trim first, so stale samples still count as
        /// data.
        /// </summary>
        public bool Empty
        {
            get
            {
                return (mHistory.Count == 0);
            }
        }

        // Wraps an angle into the (0, 360] range.
        private double WrapToCompass(double X)
        {
            // Zero maps to 360, so due north is reported as 360 rather than 0.
            while (X <= 0.0)
                X += 360.0;

            while (X > 360.0)
                X -= 360.0;

            return X;
        }

        // Wraps an angle into the (-180, 180] range.
        private double WrapCentered(double X)
        {
            // Example: 10 - 350 = -340 becomes 20, which is the short way round the compass.
            while (X <= -180.0)
                X += 360.0;
            while (X > 180.0)
                X -= 360.0;

            return X;
        }

        public void AddCurrentWind(double WindSpeed, double AvgSpeed,
            double WindDirection)
        {
            MetarInput Inp = default(MetarInput);

            // Trimming and the report windows compare this against DateTime.Now, so samples must
            // be added in time order.
            Inp.When = DateTime.Now;
            Inp.AverageSpeed = AvgSpeed;
            Inp.Direction = WindDirection;
            Inp.WindSpeed = WindSpeed;

            mHistory.Add(Inp);

            TrimHistory();
        }

        private void TrimHistory()
        {
            int Size = mHistory.Count;

            DateTime Cutoff = DateTime.Now - mGustPeriod;

            int I;

            // Scans back from the second-newest entry for the newest stale one; the last entry is
            // never examined, so a single sample is kept however old it is.
            for (I = Size - 2; I >= 0; I--)
            {
                if (((MetarInput)mHistory[I]).When < Cutoff)
                    break;
            }

            if (I >= 0)
                mHistory.RemoveRange(0, I + 1);
        }

        // Collects the raw data from the mHistory ArrayList
        bool CollectMetarSourceData(out double[] Speed,
            out double[] Direction, out double[] AvgSpeed,
            out int AveragingIndex, out int ShortIndex)
        {
            Speed = Direction = AvgSpeed = null;

            MetarInput Rcd;

            TrimHistory();

            int NInputs = mHistory.Count;
            // Both indices become 0 on an empty history.
            AveragingIndex = ShortIndex = NInputs;

            if (NInputs == 0)
                return false;

            DateTime Now = DateTime.Now;
            DateTime AvgCutoff = Now - mAveragePeriod;
            DateTime ShortCutoff = Now - mShortPeriod;

            // Count how many inputs fall in each period. Note that there are
            // NInputs-Navg slightly older values earlier in the array.
            int Navg, Nshort;

            Navg = Nshort = 0;

            for (int I = 0; I < NInputs; I++)
            {
                Rcd = (MetarInput)mHistory[I];
                if (Rcd.When >= AvgCutoff)
                    Navg++;
                if (Rcd.When >= ShortCutoff)
                    Nshort++;
            }

            // Because samples are in time order, the Navg newest sit at the end; for example, 12
            // samples with 4 inside two minutes gives AveragingIndex 8.
            AveragingIndex = NInputs - Navg;
            ShortIndex = NInputs - Nshort;

            // Now set the arrays, oldest value first.
            Speed = new double[NInputs];
            Direction = new double[NInputs];
            AvgSpeed = new double[NInputs];

            for (int J = 0; J < NInputs; J++)
            {
                Rcd = (MetarInput)mHistory[J];
                Speed[J] = Rcd.WindSpeed;
                Direction[J] = Rcd.Direction;
                AvgSpeed[J] = Rcd.AverageSpeed;
            }

            return true;
        }


        public WindReport Report
        {
            get
            {
                WindReport Wrpt = new WindReport(mDataUnit);

                int AveragingIdx, ShortIdx;
                double[] Speed, DeltaDir, AvgSpeed;

                if (!CollectMetarSourceData(out Speed, out DeltaDir,
                    out AvgSpeed, out AveragingIdx, out ShortIdx))
                {
                    return Wrpt;
                }

                int NSrcData = Speed.Length;
                int Navg = NSrcData - AveragingIdx;

                // Peak over the whole trimmed history; strict > keeps the earliest of equal peaks
                // together with its direction.
                Wrpt.GustSpeed = Speed[0];
                Wrpt.GustDirection = DeltaDir[0];

                // Seeded from the newest sample, so when nothing falls in the last minute the
                // short-period gust is that sample.
                Wrpt.ShortPeriodGust = Speed[NSrcData - 1];
                Wrpt.ShortPeriodGustDirection = DeltaDir[NSrcData - 1];

                double MinSpeed = Speed[0];

                for (int I = 1; I < NSrcData; I++)
                {
                    if (Speed[I] > Wrpt.GustSpeed)
                    {
                        Wrpt.GustSpeed = Speed[I];
                        Wrpt.GustDirection = DeltaDir[I];
                    }
                    if (Speed[I] < MinSpeed)
                        MinSpeed = Speed[I];

                    if (I >= ShortIdx && Speed[I] > Wrpt.ShortPeriodGust)
                    {
                        Wrpt.ShortPeriodGust = Speed[I];
                        Wrpt.ShortPeriodGustDirection = DeltaDir[I];
                    }
                }

                // Example in knots: a peak of 18 and a minimum of 7 give 11 >= 10, so the wind is
                // gusting.
                if (Wrpt.GustSpeed - MinSpeed >= mGustReportingThreshold)
                    Wrpt.IsGusting = true;

                // With no samples in the last two minutes, only the gust fields are filled in.
                if (Navg > 0)
                {
                    // For some of the averaging, since we're dealing with
                    // a cluster of directions on either side of due north,
                    // we center the range on the oldest sample that
                    // is included in the average; this is DeltaDir[AveragingIdx].
                    double CenterDir = DeltaDir[AveragingIdx];

                    int I;

                    // Averaging offsets rather than raw bearings avoids the 0/360 seam: 350 and 10
                    // centred on 350 give offsets 0 and 20, mean 10, and a result of 360 instead
                    // of 180.
                    for (I = AveragingIdx; I < NSrcData; I++)
                    {
                        Wrpt.Speed += AvgSpeed[I];
                        Wrpt.Direction
                            += WrapCentered(DeltaDir[I] - CenterDir);
                    }

                    Wrpt.Speed /= Navg;
                    Wrpt.Direction = WrapToCompass(Wrpt.Direction / Navg + CenterDir);

                    // Now do the variable winds computation
                    // Don't do it if the wind is too slow to be meaningful

                    for (I = AveragingIdx; I < NSrcData; I++)
                    {
                        // Finds the first averaged sample faster than the threshold; its direction
                        // becomes the centre for the range.
                        if (AvgSpeed[I] > mVariableWindSpeedThreshold)
                            break;
                    }

                    if (I < AvgSpeed.Length)
                    {
                        // now there must be at least one speed that simply
                        // qualifies for the range computation.

                        double CenterDir2 = DeltaDir[I];

                        // Both limits start at offset 0 because the centre sample lies in the
                        // range.
                        Wrpt.MinDirection = Wrpt.MaxDirection
                            = WrapCentered(DeltaDir[I] - CenterDir2);

                        double DD;

                        for (; I < AvgSpeed.Length; I++)
                        {
                            if (AvgSpeed[I] >= mVariableWindSpeedThreshold)
                            {
                                // Offsets are taken in (-180, 180] so that the minimum and maximum
                                // bracket a spread that crosses north.
                                DD = WrapCentered(DeltaDir[I] - CenterDir2);
                                if (DD < Wrpt.MinDirection)
                                    Wrpt.MinDirection = DD;
                                if (DD > Wrpt.MaxDirection)
                                    Wrpt.MaxDirection = DD;
                            }
                        }

                        // Example: centre 350 with samples at 30 and 320 gives offsets 40 and -30,
                        // a spread of 70, so the wind is variable; converted back, the maximum is
                        // 30 and the minimum 320.
                        Wrpt.IsVariable = (Wrpt.MaxDirection - Wrpt.MinDirection) >= mVariableWindDirThreshold;
                        Wrpt.MaxDirection = WrapToCompass(Wrpt.MaxDirection + CenterDir2);
                        Wrpt.MinDirection = WrapToCompass(Wrpt.MinDirection + CenterDir2);
                    }
                    else
                    {
                        Wrpt.IsVariable = false;
                    }
                }

                return Wrpt;
            }
        }
    }
}
