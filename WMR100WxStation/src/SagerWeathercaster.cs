/*
 * Turns current wind, barometer and sky readings into a text forecast by looking up a row in a
 * 5000-row integer table. The table is loaded once from a comma-separated file by the constructor
 * and is then read by GetForecast. The four numbers in each row select phrases from three string
 * arrays, which are joined into one message.
 */
using System;

namespace WMR100WxStation
{
    //==========================================================================
    internal class SagerWeathercaster
    {
        /// <summary>
        /// One row per condition combination: column 0 indexes WxForecasts, columns 1 and 2 index
        /// WindDirectionForecasts (early and later direction), and column 3 indexes WindForecasts.
        /// </summary>
        private int[,] mSagerCodeTable;

        /// <summary>
        /// Adding 22.5 centres each 45-degree sector on a compass point before dividing, so 350
        /// gives 12.5 and sector 0, and 90 gives 112.5 and sector 2.
        /// </summary>
        public static SagerWindDirection WindDegreesToDirection(
            double degrees)
        {
            // Sager's wind directions are defined like this:
            //
            //  0 = calm
            // N  NE  E  SE  S  SW  W  NW  N
            // 1  2   3  4   5  6   7  8   1
            //
            // An astronomical azimuth diagram would look like this:
            //
            // NW  N  NE
            // W      E
            // SW  S  SE
            // 
            // Rotating the azimuth diagram 22.5 degrees clockwise makes it like
            // Sager's directions.
            
            double temp = (degrees+22.5) % 360.0;

            // For inputs from 0 up to 360 this yields 0 to 7.
            int i = (int)Math.Floor(temp/45.0);

            // The sector number is cast directly, so it maps to the enum member whose numeric
            // value equals it.
            return (SagerWindDirection)i;
        }

        #region SAGER WEATHERCASTER Forecast Codes
        // forecast codes
        private string[] WxForecasts = { 
        "Fair",
        "Fair and warmer",
        "Fair and cooler",
        "Unsettled",
        "Unsettled and warmer",
        "Unsettled and cooler",
        "Increasing cloudiness or overcast followed by rain or showers",
        "Increasing cloudiness or overcast followed by rain or showers and warmer",
        "Showers",
        "Showers and warmer",
        "Showers and cooler",
        "Rain",
        "Rain and warmer",
        "Rain and turning cooler; then improvement likely in 24 hours",
        "Rain or showers followed by improvement (within 12 hours)",
        "Rain or showers followed by improvement (within 12 hours) and becoming cooler",
        "Rain or showers followed by improvement early in period (within 6 hours)",
        "Rain or showers followed by improvement early in period (within 6 hours) and becoming cooler",
        "Rain or showers followed by fair early in period (within 6 hours) and becoming cooler",
        "Unsettled followed by fair",
        "Unsettled followed by fair early in period (within 6 hours) and becoming cooler",
        };

        private string[] WindForecasts = {
        "Probably increasing",
        "Moderate to fresh (13-24 mph)",
        "Strong (25-38 mph) (Strong winds may precede gales over open water)",
        "Gale (39-54 mph)",
        "Dangerous gale (whole gale) (55-73 mph)",
        "Hurricane (74 mph and above)",
        "Diminishing, or moderating somewhat if current winds are of fresh to strong velocity",
        "No important change; some tendency for slight increase in winds during day, diminishing in evening"
         };

        private string[] WindDirectionForecasts = {
         "North or Northeast",
         "Northeast or East",
         "East or Southeast",
         "Southeast or South",
         "South or Southwest",
         "Southwest or West",
         "West or Northwest",
         "Northwest or North",
         "shifting (or variable)"
        };
        #endregion

        /// <summary>
        /// The file must supply at least 5000 lines, each with at least four integer fields; fields
        /// after the fourth are ignored.
        /// </summary>
        public SagerWeathercaster(string Filename)
        {
            using (System.IO.StreamReader sr = new System.IO.StreamReader(Filename))
            {
                // read forecasting codes
                mSagerCodeTable = new int[5000, 4];
                for (int index1 = 0; index1 < 5000; index1++)
                {
                    // Past the end of the file ReadLine returns null, so a file with fewer than
                    // 5000 lines makes the Split below throw.
                    string line = sr.ReadLine();
                    char[] delims = { ',' };
                    string[] tokens = line.Split(delims);
                    for (int index2 = 0; index2 < 4; index2++)
                    {
                        mSagerCodeTable[index1, index2] = Int32.Parse(tokens[index2]);
                    }
                }
            }
        }

        /// <summary>
        /// Method to compute a forecast from the current weather conditions
        /// </summary>
        public string GetForecast(
            SagerWindDirection CurrentWind,
            SagerWindTrend WindChange,
            double BarometerInHg,
            SagerPressureTrend BarometerTrend,
            SagerCloudCover Sky)
        {
            // get baro category index
            double[] bcutoff = { 31.0, 30.4, 30.1, 29.9, 29.7, 29.5, 29.2, 28.8, 28.0 };
            // The cutoffs run from high to low, so the loop stops at the first cutoff the pressure
            // exceeds. For example, 30.0 first exceeds 29.9 at index 3, which the decrement turns
            // into band 2.
            int bar_index;
            for (bar_index = 0; bar_index < bcutoff.Length; bar_index++)
            {
                if (BarometerInHg > bcutoff[bar_index])
                    break;
            }
            bar_index--;
            // A pressure above 31.0 leaves the band at -1, and one at or below 28.0 leaves it at
            // 8, so only bands 0 to 7 reach the table.
            if ((bar_index < 0) || (bar_index > 7))
            {
                return "No forecast is possible because barometric pressure is out of range";
            }

            // get database index
            int code_index = bar_index * 5;
            // Trend and sky are taken as 1-based values, so each adds 0 to 4. With band 2, trend 3
            // and sky 4 the index is (10 + 2) * 5 + 3 = 63.
            code_index += (int)BarometerTrend - 1;
            code_index *= 5;
            code_index += (int)Sky - 1;

            // if wind is calm, there is no wind change
            if (CurrentWind != SagerWindDirection.Calm)
                code_index += (int)WindChange * 200;
            // The wind-direction offset is added even when the wind is calm; only the wind-change
            // offset is skipped.
            code_index += (int)CurrentWind * 600;

            // get forecast codes
            int Fcode = mSagerCodeTable[code_index, 0];
            int D1 = mSagerCodeTable[code_index, 1];
            int D2 = mSagerCodeTable[code_index, 2];
            int Scode = mSagerCodeTable[code_index, 3];

            // construct forecast message
            string msg = WxForecasts[Fcode] + "; Winds " + WindDirectionForecasts[D1];
            // The later direction is added only when it differs from the first, giving for example
            // "Winds North or Northeast early, changing to Northeast or East".
            if (D1 != D2)
                msg = msg + " early, changing to " + WindDirectionForecasts[D2];
            msg = msg + "; Wind speed: " + WindForecasts[Scode];
            return msg;
        }
    }  // class SagerWeathercaster
}  // namespace WMR100WxStation
