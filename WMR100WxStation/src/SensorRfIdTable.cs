using WMR100WxStation.Properties;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace WMR100WxStation
{
    /// <summary>
    /// Provides methods for accessing a table that associated sensor RF IDs (device address and channel number)
    /// with sensor serial numbers.
    /// </summary>
    public class SensorRfIdTable
    {
        // Header for use in .csv files for this table
        private const string hdr = "ID,Ch,RC,S/N";

        // Testing only
        private string mLogFilePath;

        /// <summary>
        /// Single-element array so the same comma serves both line.Split in Load and the field
        /// separator in Save.
        /// </summary>
        private char[] mCsvDelims;

        // The table of associations, maps records where
        // the key is a 32-bit value representing the 16-bit RF ID, 8-bit channel, 8-bit rolling code,
        // and the value is the sensor serial number.
        private Hashtable mTable;

        // Table of sensor RF Ids which might be new; this is used to try to prevent
        // interference by other wireless equipment from creating false sensor RF IDs
        // being added to the table.  Maps 32-bit table keys (same as for mTable),
        // to datetime of first detection.
        private Hashtable mPotentialNewSensors;

        public SensorRfIdTable()
        {
            mTable = new Hashtable();
            mPotentialNewSensors = new Hashtable();
            mCsvDelims = new char[] { ',' };
        }

        /// <summary>
        /// Retrieve the number of entries in the table.
        /// </summary>
        public int Count { get { return mTable.Count; } }

        /// <summary>
        /// Retrieve an entry from the table, by index.
        /// </summary>
        /// <param name="Index">Table index</param>
        /// <param name="RfId">RF ID retrieved from the table</param>
        /// <param name="SerialNumber">Serial number retrieved from the table</param>
        /// <returns>True if successful, false if index out of range</returns>
        public bool GetEntry(int Index, out int RfId, out int SerialNumber)
        {
            RfId = -1;

            uint fullId;
            if (!GetEntry(Index, out fullId, out SerialNumber))
            {
                return false;
            }

            byte channel, rollingCode;
            ushort idCode;
            SplitId(fullId, out idCode, out channel, out rollingCode);
            // Only the 16-bit ID is returned. Channel and rolling code are dropped, so two entries
            // can yield the same RfId.
            RfId = idCode;

            return true;
        }

        public bool GetEntry(int Index, out uint FullId, out int SerialNumber)
        {
            // Failure values are 0x0000FFFF for the ID and -1 for the serial number. Callers
            // should rely on the return value rather than these.
            FullId = 0x0000ffffU;
            SerialNumber = -1;

            if (Index < 0 || Index >= mTable.Count)
            {
                return false;
            }

            IDictionaryEnumerator e = mTable.GetEnumerator();
            e.Reset();
            // Hashtable has no positional index, so the entry is reached by stepping Index+1 times
            // from the start. Index order is whatever order the Hashtable enumerates in, and it
            // can change after Add, Remove or Replace, so an index is only meaningful while the
            // table is unchanged. Each call is O(Index).
            for (int i = 0; i <= Index; i++)
            {
                e.MoveNext();
            }

            FullId = (uint)e.Key;
            SerialNumber = (int)e.Value;

            return true;
        }

        /// <summary>
        /// Initialize the table from a .csv file of records.
        /// </summary>
        /// <param name="CsvContents">Contents of .csv file</param>
        /// <param name="Msg">Error messages, if any</param>
        /// <returns>True if successful</returns>
        public bool Load(StringCollection CsvContents, out string Msg)
        {
            LogMessage("Loading RF ID table");

            Msg = "";
            bool success = true;
            // The table is cleared before parsing, so any failure leaves the previous contents
            // gone. The pending-sensor table is not cleared.
            mTable.Clear();

            int tokenIndex = 0;

            try
            {
                // Create an empty table if none found.
                if (CsvContents == null)
                {
                    // A null input is treated as a header-only file, so the load succeeds with no
                    // records while still reporting a message.
                    CsvContents = CreateEmptyTable();
                    Msg += "Created empty RF ID database.\n";
                }

                // If first line is a header, skip it, otherwise continue
                String line = null;

                if (CsvContents.Count > tokenIndex)
                {
                    line = CsvContents[tokenIndex];
                }

                if (line != null)
                {
                    line = line.Trim();
                }

                // A first line not starting with a hex digit is treated as the header, e.g.
                // "ID,Ch,RC,S/N". A data line always starts with a hex ID, so it is never skipped.
                if (line != null && line.Length > 0 && !Uri.IsHexDigit(line[0]))
                {
                    // Skip first header line
                    tokenIndex += 1;
                    line = null;
                    if (CsvContents.Count > tokenIndex)
                    {
                        line = CsvContents[tokenIndex];
                    }
                }

                // Process file lines
                for (; line != null; )
                {
                    line = line.Trim();

                    {
                        String[] tokens = line.Split(mCsvDelims);

                        if (tokens.Length != 4)
                        {
                            success = false;
                            Msg += "Invalid CSV line (must contain four tokens)\n";
                            Msg += line + "\n";
                            // Stops at the first malformed line. Records already added stay in the
                            // table, so a failed Load can leave a partial table. A blank line also
                            // splits to one token and ends the load here.
                            break;
                        }

                        uint id = uint.Parse(tokens[0], NumberStyles.HexNumber);
                        uint channel = uint.Parse(tokens[1], NumberStyles.HexNumber);
                        uint rollCode = uint.Parse(tokens[2], NumberStyles.HexNumber);
                        int serialNum = int.Parse(tokens[3], NumberStyles.Integer);

                        // Packs the fields the same way FullId does: ID in bits 16-31, channel in
                        // bits 8-15, rolling code in bits 0-7. Example: "1a2b,3,c4,1001" gives
                        // 0x1A2B03C4. The values are not range-checked, so a channel or rolling
                        // code above 0xFF overlaps the higher fields, and uint shift discards ID
                        // bits above 16.
                        uint fullId = (id << 16) | (channel << 8) | rollCode;

                        if (mTable.Contains(fullId))
                        {
                            success = false;
                            // A duplicate marks the load as failed but parsing continues, and the
                            // first record for that key is kept. The message has no trailing
                            // newline, unlike the others.
                            Msg += "Duplicate record";
                        }
                        else
                        {
                            mTable.Add(fullId, serialNum);
                        }

                        tokenIndex += 1;

                        if (tokenIndex < CsvContents.Count)
                        {
                            line = CsvContents[tokenIndex];
                        }
                        else
                        {
                            line = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A parse exception (non-hex field, overflow) also ends the load with whatever
                // records were added before it.
                Msg += ex.ToString() + "\n";
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Empty the table
        /// </summary>
        public void Clear()
        {
            LogMessage("Clearing RF ID table");
            mTable.Clear();
            return;
        }

        /// <summary>
        /// Identify the contents of the table, for saving to a .csv file.
        /// </summary>
        /// <param name="Msg">Returned error messages, if any</param>
        public StringCollection Save(out string Msg)
        {
            Msg = "";
            StringCollection result = null;

            try
            {
                result = new StringCollection();
                result.Add(hdr);

                foreach (DictionaryEntry de in mTable)
                {
                    uint fullId = (uint)de.Key;
                    int serialNum = (int)de.Value;
                    int idCode = (int)((fullId & 0xffff0000) >> 16);
                    int chan = (int)((fullId & 0x0000ff00) >> 8);
                    int rc = (int)(fullId & 0x000000ff);

                    // Fields are written in lowercase hex without leading zeros, e.g. channel 3
                    // becomes "3". Load parses them back as HexNumber, and the serial number stays
                    // decimal, so the round trip keeps the same keys.
                    String record = Convert.ToString(idCode, 16) + mCsvDelims[0];
                    record += Convert.ToString(chan, 16) + mCsvDelims[0];
                    record += Convert.ToString(rc, 16) + mCsvDelims[0];
                    record += serialNum.ToString();

                    result.Add(record);
                }
            }
            catch (Exception e)
            {
                Msg += e.ToString() + "\n";
                result = null;
            }

            // Logged even when Save failed and returns null.
            LogMessage("Saving RF ID Table");
            return result;
        }

        /// <summary>
        /// Identify contents, for a new empty .csv file
        /// </summary>
        public StringCollection CreateEmptyTable()
        {
            StringCollection result = new StringCollection();

            result.Add(hdr);

            return result;
        }

        /// <summary>
        /// Normalize the deviceID and channel to construct a fullID.
        /// </summary>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Channel number (range 1-15)</param>
        /// <param name="RollingCode">Rolling code (assigned when button is pushed)</param>
        /// <returns>Full 32-bit ID</returns>
        public static uint FullId(ushort IdCode, byte Channel, byte RollingCode)
        {
            uint fullId = (((uint)IdCode) << 16) | (((uint)Channel) << 8) | RollingCode;

            return fullId;
        }


        /// <summary>
        /// Split up the full 32-bit ID into separate ID code, channel, and rolling code.
        /// </summary>
        /// <param name="Id">Full 32-bit ID</param>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Byte with channel number (1-15)</param>
        /// <param name="RollingCode">byte with rolling code (assigned when button is pushed)</param>
        public static void SplitId(uint Id, out ushort IdCode, out byte Channel, out byte RollingCode)
        {
            IdCode = (ushort)((Id >> 16) & 0x0000ffff);
            Channel = (byte)((Id >> 8) & 0x000000ff);
            RollingCode = (byte)(Id & 0x000000ff);

            return;
        }

        /// <summary>
        /// Attempt to locate a record in the table.
        /// </summary>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Channel number (range 1-15)</param>
        /// <param name="RollingCode">Rolling code (assigned when button is pushed)</param>
        /// <param name="SerialNumber">Sensor serial number from table</param>
        /// <returns>True if successful</returns>
        public bool Lookup(ushort IdCode, byte Channel, byte RollingCode, out int SerialNumber)
        {
            uint fullId = FullId(IdCode, Channel, RollingCode);

            if (mTable.Contains(fullId))
            {
                SerialNumber = (int)mTable[fullId];
                return true;
            }
            else
            {
                SerialNumber = 0;
                return false;
            }
        }

        /// <summary>
        /// Find an entry in the table with a given serial number
        /// </summary>
        public bool Lookup(int SerialNumber, out int RfId)
        {
            RfId = -1;

            // Linear scan that returns the first match in enumeration order. If several entries
            // share a serial number, which one is found is not defined.
            foreach (DictionaryEntry de in mTable)
            {
                int temp = (int)de.Value;
                if(temp == SerialNumber)
                {
                    uint rfFull = (uint)de.Key;
                    // Returns just the upper 16 bits, matching GetEntry(int, out int, out int).
                    RfId = (int)((rfFull & 0xffff0000) >> 16);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add a record to the table
        /// </summary>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Channel number (range 1-15)</param>
        /// <param name="RollingCode">Rolling code (assigned when button is pushed)</param>
        /// <param name="SerialNumber">Sensor serial number</param>
        /// <returns>True if successful, false if an entry with the given keys already exists in the table</returns>
        public bool Add(ushort IdCode, byte Channel, byte RollingCode, int SerialNumber)
        {
            // Same packing as FullId. These must stay identical so that Lookup finds what Add
            // stores.
            uint fullId = (((uint)IdCode) << 16) | (((uint)Channel) << 8) | RollingCode;

            if (mTable.Contains(fullId))
            {
                return false;
            }

            // Logged only when the entry is actually added. Duplicates return false without
            // logging.
            LogMessage(String.Format("Adding RF code {0:X8}", fullId));
            mTable.Add(fullId, SerialNumber);
            return true;
        }

        /// <summary>
        /// Replace S/N in existing entry with a new one.
        /// </summary>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Channel number (range 1-15)</param>
        /// <param name="RollingCode">Rolling code (assigned when button is pushed)</param>
        /// <param name="SerialNumber">Sensor serial number</param>
        /// <returns>True if entry existed and has been replaced</returns>
        public bool Replace(ushort IdCode, byte Channel, byte RollingCode, int SerialNumber)
        {
            uint fullId = (((uint)IdCode) << 16) | (((uint)Channel) << 8) | RollingCode;

            if (!mTable.Contains(fullId))
            {
                return false;
            }

            // Remove then Add keeps the key and replaces the value. The entry's enumeration
            // position may change, so indices from GetEntry may shift.
            mTable.Remove(fullId);
            mTable.Add(fullId, SerialNumber);

            LogMessage(String.Format("Changing S/N for RF Code {0:X8} to {1}", fullId, SerialNumber));

            return true;
        }

        /** Logging **/

        private string GetLogPath()
        {
            // mLogFilePath is never assigned in this class, so this branch only applies if it is
            // set externally, e.g. by reflection.
            if (mLogFilePath != null)
            {
                return mLogFilePath;
            }
            return WsdlServerSettings.Default.LogFilePath;
        }

        // Adds the specified message to the message log file in the log folder.
        private void AddMessageToFile(String msg)
        {
            StreamWriter file = null;

            try
            {
                // The log file name is appended directly to the folder path, so the configured
                // path must end with a separator.
                file = File.AppendText(GetLogPath() + WxConfig.MessageLogName);
                String s = string.Format(CultureInfo.CurrentCulture, "{0}", msg);
                file.WriteLine(s);
            }
            catch
            {
                // do nothing
            }

            // Close happens outside the try so a writer opened before a failed write still gets
            // released. Logging failures are swallowed so they never disturb table operations.
            if (file != null)
            {
                file.Close();
            }
        }

        // Logs a message to the message log file in the log folder.
        private void LogMessage(string message)
        {
            DateTime utc = DateTime.UtcNow;
            // The date part uses the current culture's short date format, while the time is fixed
            // 24-hour UTC.
            string time = utc.ToShortDateString() + " "
                        + utc.ToString("HH:mm:ss") + " (UTC) - ";
            message = time + message;
            AddMessageToFile(message);
        }

        /// <summary>
        /// Add a potentially new sensor entry (cautiously), using a higher threshold for interference
        /// </summary>
        /// <param name="IdCode">16-bit RF ID</param>
        /// <param name="Channel">Channel number (range 1-15)</param>
        /// <param name="RollingCode">Rolling code (assigned when button is pushed)</param>
        /// <param name="SerialNumber">Sensor serial number</param>
        /// <param name="Suspicious">True if, based on recent history, this sensor is suspicious</param>
        /// <returns>True if the sensor is deemed appropriate to add, false if further checking before adding appears
        /// to be appropriate (in which case the caller will need to call <see cref="Add"/> manually.</returns>
        public bool AddCautiously(ushort IdCode, byte Channel, byte RollingCode, int SerialNumber,
                out bool Suspicious)
        {
            bool ok = false;

            // Timeout for detecting a new sensor is 3 minutes; if less when the same sensor is seen
            // twice, assume interference has occurred.
            uint potentialSensorTableKey = (((uint)IdCode) << 16) | (((uint)Channel) << 8) | RollingCode;
            DateTime currTime = DateTime.UtcNow;
            TimeSpan threeMinutes = new TimeSpan(0, 3, 0);

            if (mPotentialNewSensors.Contains(potentialSensorTableKey))
            {
                DateTime firstDetection = (DateTime)mPotentialNewSensors[potentialSensorTableKey];
                // A second sighting within three minutes of the first is taken as a real sensor.
                // Example: first seen at 10:00:00 and again at 10:02:30, giving 2.5 minutes, so it
                // is added; seen again at 10:04:00 instead, that is 4 minutes, so detection
                // restarts from 10:04:00.
                if ((currTime - firstDetection) < threeMinutes)
                {
                    // it has been seen twice recently; assume its not interference
                    Suspicious = false;
                    mPotentialNewSensors.Remove(potentialSensorTableKey);
                    // ok reflects Add, so it is false if the full ID is already in the main table
                    // even though the sighting counted as genuine.
                    ok = Add(IdCode, Channel, RollingCode, SerialNumber);
                }
                else
                {
                    // too long a wait; restart detection of this potential new sensor
                    Suspicious = true;
                    mPotentialNewSensors.Remove(potentialSensorTableKey);
                    // Remove then Add resets the first-detection time to now, so the next sighting
                    // is measured from this one.
                    mPotentialNewSensors.Add(potentialSensorTableKey, currTime);
                }
            }
            else
            {
                // First detection of a potential new sensor.  Saw it recently, but want to see it for a longer
                // time span than normal before adding it to the database, to help suppress effects of interference.
                Suspicious = true;
                mPotentialNewSensors.Add(potentialSensorTableKey, currTime);
            }

            // Delete any excess entries (> 3 minutes) in the recent detections
            bool stable = false;
            do
            {
                stable = false;
                foreach (DictionaryEntry e in mPotentialNewSensors)
                {
                    // Stale detections (older than three minutes relative to this call's time) are
                    // purged so the pending table does not grow without bound from one-off
                    // interference IDs.
                    if ((currTime - (DateTime)(e.Value)) > threeMinutes)
                    {
                        // Removing while enumerating invalidates the enumerator, so one entry is
                        // removed per pass and enumeration restarts; the loop ends on the first
                        // pass that finds nothing stale. Despite its name, "stable" is true when
                        // another pass is needed.
                        mPotentialNewSensors.Remove(e.Key);
                        stable = true;
                        break;
                    }
                }
            }
            while (stable);

            return ok;
        }
    }
}
