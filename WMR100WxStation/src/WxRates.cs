using System;

namespace WMR100WxStation
{
    /// <summary>
    /// Least-squares trends over the newest span of log records, reported per hour.
    /// </summary>
    class WxRates
    {
        public static void ComputeRainRate(int Minutes, WxLog Log, bool useBucketRain, out DateTime[] When, out double[] RainRate)
        {
            RainRate = null;
            When = null;
        }

        // Compute the temperature and dew point trends and the barometer trend for the specified time period
        public static bool ComputeTrends(int Minutes, WxLog Log, int nSensors, bool useBucketRain, 
                                         out double[] TempRate, out double[] DewPtRate, out double BaroRate, out double RainRate)
        {
            int nLogRecords, i;

            TempRate = DewPtRate = null;
            BaroRate = double.NaN;
            RainRate = double.NaN;
            // With an empty log the outputs stay null and NaN, which callers can tell apart from a
            // zero trend.
            if (Log.Size == 0) return false;

            // Extract the data for calculation
            DataSeries ExtTime = ExtractData(Minutes, Log);

            // If the time series data isn't present then leave because the function failed
            if (ExtTime.TimeSec == null || ExtTime.Data == null) return false;

            // Get the number of extracted log records
            nLogRecords = ExtTime.TimeSec.Length;

            // Check to see that we have at least 1/2 of the requested time period of log data
            double RequestedPeriod = Minutes * 60.0;
            // Times are seconds from the window start, so this is the covered span; e.g. a 60
            // minute request needs at least 1800 seconds of data.
            double DataPeriod = ExtTime.TimeSec[nLogRecords-1] - ExtTime.TimeSec[0];
            if (DataPeriod < RequestedPeriod / 2) return false;


            // Create the data sets for calculation
            double[] temp = new double[nLogRecords];
            double[] td = new double[nLogRecords];
            double[] baro = new double[nLogRecords];
            double[] rain = new double[nLogRecords];
            // Only seeds the carry-forward below; a first record with no reading for this sensor
            // sets slot 0 to NaN for each sensor, so the fit skips it.
            temp[0] = td[0] = 0;

            // Calculate the trends for each station
            TempRate = new double[nSensors];
            DewPtRate = new double[nSensors];
            BaroRate = 0;
            RainRate = 0;
            for (int Sensor=0; Sensor<nSensors; Sensor++)
            {
                // Copy the data into the arrays
                for (i=0; i<nLogRecords; i++)
                {
                    int NumberTemps = (ExtTime.Data[i].Temperatures == null ? 0 : ExtTime.Data[i].Temperatures.Length);
                    // A record missing this sensor repeats the previous value, which flattens the
                    // slope rather than dropping the point.
                    if (Sensor < NumberTemps)
                    {
                        WxTemperatureRecord ts = ExtTime.Data[i].Temperatures[Sensor];
                        temp[i] = ts.Temperature;
                        td[i] = ts.DewPoint;
                    }
                    else if (i > 0)
                    {
                        temp[i] = temp[i - 1];
                        td[i] = td[i - 1];
                    }
                    else
                    {
                        temp[i] = td[i] = double.NaN;
                    }
                    // Barometer and rain belong to the whole station, so they are filled and
                    // fitted only on the first pass.
                    if (Sensor == 0)
                    {
                        baro[i] = ExtTime.Data[i].QnhBarometer;
                        rain[i] = (useBucketRain ? ExtTime.Data[i].BucketRain : ExtTime.Data[i].AdjustedRain);
                    }
                }

                // Calculate the slopes of the temperatures, barometer, and rain
                TempRate[Sensor] = LrSlope(ExtTime.TimeSec, temp) * 3600;    // Convert from C/sec to C/hour
                DewPtRate[Sensor] = LrSlope(ExtTime.TimeSec, td) * 3600;     // Convert from C/sec to C/hour
                if (Sensor == 0)
                {
                    BaroRate = LrSlope(ExtTime.TimeSec, baro) * 3600;        // Convert from mb/sec to mb/hour
                    RainRate = LrSlope(ExtTime.TimeSec, rain) * 3600;        // Convert from mm/sec to mm/hour
                }
            }
            return true;
        }

        // Extract from the log, the temperature and barometer in the time span requested
        private static DataSeries ExtractData(int LengthInMinutes, WxLog Log)
        {
            DataSeries ExtData;

            // Initialize the data series structure
            ExtData = default(DataSeries);
            ExtData.TimeSec = null;
            ExtData.Data = null;

            int nLogRecords = Log.Size;
            TimeSpan LengthSpan = new TimeSpan(0, LengthInMinutes, 0);
            // The window ends at the last record's time, not the clock, so a stale log still
            // yields a trend over its final minutes.
            DateTime TimeStartData = Log[nLogRecords - 1].When - LengthSpan;

            int nDataRecords = 0;
            for (int r=0; r<nLogRecords; r++)
            {
                if (Log[r].When >= TimeStartData) nDataRecords++;
            }
            // A slope needs two points; the null arrays signal failure to the caller.
            if (nDataRecords < 2) return ExtData;

            // Allocate the time series extract data
            ExtData.TimeSec = new double[nDataRecords];
            ExtData.Data = new WxLogRecord[nDataRecords];

            // Copy the log data into the data series extract
            int DataRecord = 0;
            for (int LogRecord = 0; LogRecord < nLogRecords; LogRecord++)
            {
                WxLogRecord Rec = Log[LogRecord];
                if (Rec.When >= TimeStartData)
                {
                    TimeSpan d = Rec.When - TimeStartData;
                    ExtData.TimeSec[DataRecord] = d.TotalSeconds;
                    ExtData.Data[DataRecord] = Rec;
                    // Stops once the counted slots are filled, guarding against overrunning the
                    // arrays.
                    if (++DataRecord >= nDataRecords) break;
                }
            }


            return ExtData;
        }

        /// <summary>
        /// Ordinary least-squares slope of y against x, skipping pairs where either value is NaN;
        /// returns 0 when the fit is undefined.
        /// </summary>
        public static double LrSlope(double[] x, double[] y)
        {
            // Check to make sure the data is aligned and the time data is present
            if (x.Length < 2 || x.Length != y.Length) return 0;
            try
            {
                double N = x.Length;
                double sx = 0, sxx = 0, sy = 0, sxy = 0;
                int i;
                int GoodPts = 0;
                for (i = 0; i < N; i++)
                {
                    if (!Double.IsNaN(x[i]) && !Double.IsNaN(y[i]))
                    {
                        sx += x[i];
                        sxx += x[i] * x[i];
                        sy += y[i];
                        sxy += x[i] * y[i];
                        GoodPts++;
                    }
                }
                // Zero when fewer than two good points or all x equal; e.g. x = 0,60,120 gives
                // 3*18000 - 180*180 = 21600.
                double d = GoodPts * sxx - sx * sx;
                if (d == 0) return 0;
                double Slope = (GoodPts * sxy - sx * sy) / d;
                return Slope;
            }
            catch { }
            return 0;
        }

    }
}
