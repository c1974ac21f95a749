using System;
using System.Linq;
using System.Text;

namespace WMR100WxStation
{
    /// <summary>
    /// This class is used to turn reported rain readings into rain totals.
    /// The station provides a running total of rain, which may be reset or
    /// glitch; this class keeps an adjusted running total and a total built
    /// from whole bucket tips, both of which are reset at the start of each
    /// water year.
    /// </summary>
    class RainProcessor
    {
        double mStationRain;         // Latest raw reading, data units
        double mStationOffset;       // Cumulative offset, added to stationRain to get adjusted amount, data units
        double mAdjustedRain;        // Adjusted amount, data units
        double mBucketRain;          // Sum of all whole tips recorded, data units

        int mBucketTips;             // Number of tips since last report
        double mBucketSize;          // Data units/tip

        double mRainCalFactor = 1.0;        // Calibration parameter for rain measurement, dimensionless
        /// <summary>
        /// The official size of the standard bucket in inches.
        /// </summary>
        const double mStdBucketSizeInches = 0.03937;

        DateTime mLclWaterYearStart;        // Start of current water year, local time
        DateTime mWaterYearStart;        // Start of current water year, adjusted to match StationRain times
        bool mWaterYearInitialized;

        bool mRainInitialized;

        WxUnits mDataUnits;             // Data are reported in these units      
        WxUnits mDisplayUnits;          // Display is in these units.

        int mAnnualResetMonth;          // Get these from the settings.
        int mAnnualResetDay;
        int mDailyResetHour;
        int mResetHourUtcOffset;
        bool mResetHourIsLocalTime;

        DateTime mResetTime = new DateTime(1,1,1);   // The last time the rain quantities got
                                                // reset to 0 at the start of a water year.


        double mRainRoundoffTolerance;              // Station sometimes reports fractional rain amounts.
        double mRainGlitchTolerance;                // The amount of negative difference we tolerate before assuming 
                                                // that there was a genuine rain gage reset, as opposed to a data
                                                // error.

        bool mDownForMaintenance;                   // TRUE --> Don't actually accumulate tips.

        /// <summary>
        /// Initial totals are the values to continue from; the first reading only sets the offset
        /// so the adjusted total resumes at InitialAdjustedRain.
        /// </summary>
        public RainProcessor (double InitialAdjustedRain, double InitialTipRain, WxUnits dataUnits, WxUnits displayUnits)
        {
            this.mAdjustedRain = InitialAdjustedRain;
            this.mBucketRain = InitialTipRain;

            this.mDataUnits = dataUnits;
            this.mDisplayUnits = displayUnits;

            this.mResetTime = new DateTime(1, 1, 1);
            this.mAnnualResetMonth = WsdlServerSettings.Default.AnnualRainResetMonth;
            this.mAnnualResetDay = WsdlServerSettings.Default.AnnualRainResetDay;
            this.mDailyResetHour = WsdlServerSettings.Default.DailyRainResetHour;
            this.mResetHourUtcOffset = WsdlServerSettings.Default.DailyRainResetUtcOffset;
            this.mResetHourIsLocalTime = WsdlServerSettings.Default.DailyRainResetHourIsLocalTime;

            mBucketSize = WxLengthUnit.Convert(mStdBucketSizeInches, LengthUnit.ins, mDataUnits.Rain);

            // Differences smaller than 0.0025 in are treated as roundoff and ignored.
            this.mRainRoundoffTolerance = WxLengthUnit.Convert(0.0025, LengthUnit.ins, dataUnits.Rain );
            this.mRainGlitchTolerance = this.mRainRoundoffTolerance;

        }

        /// <summary>
        /// Value is kept in data units despite the property name.
        /// </summary>
        public double BucketSizeInches
        {
            get
            {
                return this.mBucketSize;
            }
            set
            {
                this.mBucketSize = value;
            }
        }

        public bool DownForMaintenance
        {
            get
            {
                return this.mDownForMaintenance;
            }
            set
            {
                this.mDownForMaintenance = value;
            }
        }

        public double GlitchToleranceInches
        {
            get
            {
                return this.mRainGlitchTolerance;
            }
            set
            {
                double xx = Math.Abs(value);
                // Glitch tolerance is never allowed below the roundoff tolerance.
                this.mRainGlitchTolerance = Math.Max(xx, mRainRoundoffTolerance);
            }
        }

        public double CalibrationFactor
        {
            get
            {
                return this.mRainCalFactor;
            }
            set
            {
                this.mRainCalFactor = value;
            }
        }


        public DateTime SinceWhen
        {
            get
            {
                return this.mResetTime;
            }
            set
            {
                this.mResetTime = value;
            }
        }

        public void NewRainData (DateTime When, double StationRain,
            double RainQuanta, 
            out double AdjustedRain, out int Tips, out double BucketRain)
        {

            if (mRainInitialized)
            {
                double tempDeltaRain = StationRain - mStationRain;
                double effectiveRain;
                // A large drop, or any real drop while the station total is under 0.25, is taken
                // as a gage reset, so the whole new reading counts as fresh rain.
                bool negativeRain = tempDeltaRain < -mRainRoundoffTolerance;
                bool farBelowTolerance = tempDeltaRain < -(mRainGlitchTolerance);
                bool veryLowRain = StationRain < 0.25;
                if (farBelowTolerance || (negativeRain && veryLowRain != false))
                {
                    effectiveRain = StationRain;
                }
                else if (tempDeltaRain < mRainRoundoffTolerance)
                {
                    effectiveRain = 0.0;
                }
                else
                {
                    effectiveRain = tempDeltaRain;
                }
                // Rounds to whole tips; with quanta 0.04 and factor 1.0, a 0.09 rise gives 2 tips.
                Tips = (int)Math.Round(effectiveRain / (RainQuanta*mRainCalFactor));
                if (this.mDownForMaintenance)
                {
                    Tips = 0;
                }
            }
            else
            {
                Tips = 0;
            }
            // The tip count is passed on even when zero, so totals and the water-year check still
            // advance.
            NewRainData(When, StationRain, Tips, out AdjustedRain, out BucketRain);
        }

        /// <summary>
        /// Maintains 2 rain gage counters:
        /// AdjustedRain: The station's running total plus an offset that keeps it continuous
        /// when the station total drops back (a gage reset).
        /// 
        /// BucketRain: This is incremented by a whole number of bucket sizes for the reported tips.
        /// 
        /// Both counters are reset to 0 at the start of a new water year.
        /// </summary>
        /// <param name="When"></param>
        /// <param name="StationRain"></param>
        /// <param name="BucketTips"></param>
        /// <param name="AdjustedRain"></param>
        /// <param name="BucketRain"></param>
        public void NewRainData(DateTime When, double StationRain, int BucketTips, 
            out double AdjustedRain, out double BucketRain)
        {
            bool doReset = false;
            if (!mWaterYearInitialized)
            {
                // The first water-year start is placed a year before the first reading, so the
                // loop below moves it forward to the next boundary after that reading.
                mLclWaterYearStart = new DateTime(When.Year - 1, mAnnualResetMonth, mAnnualResetDay, mDailyResetHour, 0, 0);
                this.mWaterYearStart = WxDateUnit.Convert(mLclWaterYearStart, mResetHourIsLocalTime, mResetHourUtcOffset, 
                    this.mDataUnits.UseLocalTime, this.mDataUnits.UtcOffset);

                this.mWaterYearInitialized = true;
            }
            else if (When >= mWaterYearStart)
            {
                // Only a boundary crossed after initialization zeroes the totals; the first
                // reading never does.
                doReset = true;
            }
            // Loops so a long gap covering several boundaries ends with the start in the future.
            while (When >= mWaterYearStart)
            {
                mResetTime = When;
                // Later starts use the same daily reset hour and settings zone as the first one.
                mLclWaterYearStart = new DateTime(mLclWaterYearStart.Year + 1, mAnnualResetMonth, mAnnualResetDay, mDailyResetHour, 0, 0);
                this.mWaterYearStart = WxDateUnit.Convert(mLclWaterYearStart, mResetHourIsLocalTime, mResetHourUtcOffset,
                    this.mDataUnits.UseLocalTime, this.mDataUnits.UtcOffset);
            }

            double deltaStationRain;
            if (mRainInitialized)
            {
                if (doReset)
                {
                    // Offset of minus the current reading makes the adjusted total restart at 0
                    // from this reading.
                    mStationOffset = -StationRain;
                    mStationRain = StationRain;
                    mAdjustedRain = 0.0;
                    mBucketRain = 0.0;
                }

                if (this.mBucketTips >= 0 || BucketTips != 0)
                {
                    this.mBucketRain += BucketTips * this.mBucketSize;
                }

                this.mBucketTips = BucketTips;

                // A drop beyond the glitch tolerance with a non-negative reading is taken as a
                // gage reset; adding the previous reading to the offset keeps the adjusted total
                // continuous.
                deltaStationRain = Math.Abs(StationRain) - Math.Abs(this.mStationRain);
                bool dataError = deltaStationRain < -mRainGlitchTolerance && StationRain >= 0.0;

                if (dataError)
                {
                    this.mStationOffset = this.mStationOffset + this.mStationRain;
                }

                this.mAdjustedRain = StationRain + this.mStationOffset;
            }
            else
            {
                // First reading: choose the offset so adjusted rain equals the initial value
                // passed in.
                this.mStationOffset = this.mAdjustedRain - StationRain;
                this.mRainInitialized = true;
            }

            AdjustedRain = this.mAdjustedRain;
            BucketRain = this.mBucketRain;

            // Stored last so the next call measures its change from this reading.
            this.mStationRain = StationRain;

        }
    }
}
