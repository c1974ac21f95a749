/*
 * Keeps a separate time-stamped list of temperature records for each sensor and reports moving
 * averages per sensor. Each added record is stamped with the local clock, and that sensor's list
 * is trimmed to the last maxAvgerageMinutes plus its newest entry. Report trims again, then
 * averages temperature, dew point and RH, each over its own window in minutes. A window longer
 * than the retention period sees only what trimming left.
 */
using System;
using System.Collections;


namespace WMR100WxStation
{
    // This class collects temperature data and saves a short history of
    // it. This class does for temperature what the Metar class does for wind.
    // It keeps an averaging list of temperatures, which allows reporting
    // the current temperature (with a short latency so as to stabilize the reading),
    // dew point and relative humidity.


    class TemperatureAverager
    {
        /// <summary>
        /// One list per sensor index, each holding TempAvgRecord values in time order.
        /// </summary>
        private ArrayList[] mHistory;
        TimeSpan mPeriod;

        public TemperatureAverager(int nSensors, int maxAvgerageMinutes)
        {
            mHistory = new ArrayList[nSensors];
            for (int I = 0; I < nSensors; I++)
            {
                mHistory[I] = new ArrayList();
            }
            mPeriod = new TimeSpan(0, maxAvgerageMinutes, 0);
        }

        public void AddTemperatureData(int SensorNum, WxTemperatureRecord TemperatureData)
        {
            // Valid sensor numbers run from 0 to nSensors - 1; anything else throws.
            if (SensorNum < 0 || SensorNum >= mHistory.Length)
                throw new ArgumentException("Invalid SensorNum argument -- out of bounds");

            TempAvgRecord Inp = default(TempAvgRecord);

            Inp.When = DateTime.Now;
            Inp.Data = TemperatureData;

            mHistory[SensorNum].Add(Inp);

            TrimHistory(SensorNum);
        }

        /// <summary>
        /// Trims every sensor's list in turn.
        /// </summary>
        private void TrimHistory()
        {
            for (int I = 0; I < mHistory.Length; I++)
                TrimHistory(I);
        }

        private void TrimHistory(int SensorNum)
        {
            int Size = mHistory[SensorNum].Count;

            DateTime Cutoff = DateTime.Now - mPeriod;

            int I;

            // Follows the same rule as the wind history: the newest entry is never examined, so
            // each non-empty list keeps at least one record.
            for (I = Size - 2; I >= 0; I--)
            {
                if (((TempAvgRecord)mHistory[SensorNum][I]).When < Cutoff)
                    break;
            }

            if (I >= 0)
                mHistory[SensorNum].RemoveRange(0, I + 1);
        }

        public WxTemperatureRecord Report(int SensorNum, int TempAvgMins, int DpAvgMins, int RhAvgMins)
        {
            if (SensorNum < 0 || SensorNum >= mHistory.Length)
                throw new ArgumentException("Invalid SensorNum argument -- out of bounds");

            TrimHistory(SensorNum);

            DateTime Now = DateTime.Now;

            // Each quantity has its own window; a record counts toward a quantity when its
            // timestamp is at or after that quantity's cutoff.
            DateTime TempCutoff = Now - new TimeSpan(0, TempAvgMins, 0);
            DateTime DpCutoff = Now - new TimeSpan(0, DpAvgMins, 0);
            DateTime RhCutoff = Now - new TimeSpan(0, RhAvgMins, 0);

            DateTime EarlyCutoff = (TempCutoff < DpCutoff) ? TempCutoff : DpCutoff;
            EarlyCutoff = (RhCutoff < EarlyCutoff) ? RhCutoff : EarlyCutoff;

            double TempSum = 0.0;
            double DpSum = 0.0;
            double RhSum = 0.0;

            int TempAvgCount = 0;
            int DpAvgCount = 0;
            int RhAvgCount = 0;

            // Example: records 0.5, 1.5 and 3 minutes old, with TempAvgMins 2 and RhAvgMins 5,
            // give a temperature average over the first two records and an RH average over all
            // three.
            for (int I = 0; I < mHistory[SensorNum].Count; I++)
            {
                TempAvgRecord Rcd = (TempAvgRecord)mHistory[SensorNum][I];
                if (Rcd.When >= TempCutoff)
                {
                    TempSum += Rcd.Data.Temperature;
                    TempAvgCount++;
                }
                if (Rcd.When >= DpCutoff)
                {
                    DpSum += Rcd.Data.DewPoint;
                    DpAvgCount++;
                }
                if (Rcd.When >= RhCutoff)
                {
                    RhSum += Rcd.Data.RH;
                    RhAvgCount++;
                }
            }

            WxTemperatureRecord Rtn;

            // NaN marks a quantity with no record inside its window, as happens for an empty list
            // or a window shorter than the newest record's age.
            Rtn.Temperature = (TempAvgCount > 0) ? TempSum / (double)TempAvgCount : double.NaN;
            Rtn.DewPoint = (DpAvgCount > 0) ? DpSum / (double)DpAvgCount : double.NaN;
            Rtn.RH = (RhAvgCount > 0) ? RhSum / (double)RhAvgCount : double.NaN;

            return Rtn;
        }
    }
}
