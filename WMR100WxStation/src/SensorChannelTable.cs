using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;

namespace WMR100WxStation
{
    //======================================================================
    /// <summary>
    /// Struct defining Info on sensors used by weather stations
    /// </summary>
    public struct SensorChannelInfo
    {
        public uint SerialNumber;
        public string Model;
        public DateTime BatteryChange;
        public byte Channel;
        public string Name;
        public string Comments;
        public void Init()
        {
            SerialNumber = 0;
            Model = null;
            BatteryChange = default(DateTime);
            Channel = 0;
            Name = null;
            Comments = null;
        }
    } // struct SensorChannelInfo

    //======================================================================
    /// <summary>
    /// A class used to manage the "SensorChannelTable.csv" file, which
    /// points from serial numbers to WSDL channel numbers
    /// </summary>
    public class SensorChannelTable
    {
        /// <summary>
        /// This column order is both what Load expects and what Save writes, namely six fields.
        /// </summary>
        const string hdr = "S/N" + ",Model"
            + ",Battery Change" + ",WSDL Channel" + ",WSDL Name" + ",Comments";

        private Hashtable mTable;
        // These characters must not be used within CSV entries
        private char[] mCsvDelims;
        /// <summary>
        /// A comma is always accepted as a second delimiter, so files saved under another locale
        /// still load.
        /// </summary>
        private char[] mAlternateCsvDelims = { ',' };
        private char[] mCsvReplacements = { ' ', '_', '-' };
        private char mCsvReplacement;

        /// <summary>
        /// SensorChannelTable class constructor
        /// </summary>
        public SensorChannelTable()
        {
            mTable = new Hashtable();

            // Use the list separator for the current user as the CSV delimiter
            // This SHOULD be the correct separatedr for whatever locale the user
            // is currently in.  Allow the use of commas as a list separator in case
            // the user imported an entire CSV file.
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            // The separator is stored as a single char, so a multi-character list separator falls
            // back to comma.
            if (sep.Length > 1)
            {
                mCsvDelims = (char[])mAlternateCsvDelims.Clone();
            }
            else
            {
                char[] d = { sep[0] };
                mCsvDelims = d;
            }

            // find a CSV replacement character
            mCsvReplacement = mCsvReplacements[0];
            // The first candidate that differs from both delimiters is kept. A later candidate is
            // tried only while the current one collides. For example, with ';' as the separator,
            // the space is kept.
            for (int i = 1; i < mCsvReplacements.Length; i++)
            {
                if (mCsvReplacement == mCsvDelims[0]
                    || mCsvReplacement == mAlternateCsvDelims[0])
                {
                    mCsvReplacement = mCsvReplacements[i];
                }
            }
        }  // constructor

        /// <summary>
        /// This method finds a list of all of the current sensors
        /// </summary>
        /// <returns>%-Sensor-name1%, %-Sensor-name2%, ...
        /// Returns NULL if there is a problem loading tables</returns>
        public static StringCollection GetTemperatureSensorNames()
        {
            // Open sensor database
            SensorChannelTable sensorDatabase = new SensorChannelTable();
            string Msg;
            // All three tables must load. Any failure gives null rather than a partial list.
            bool b = sensorDatabase.Load(WsdlServerSettings.Default.SensorChannelTable, out Msg);
            if (!b)
            {
                return null;
            }

            SensorRfIdTable sensorRFs = new SensorRfIdTable();
            b = sensorRFs.Load(WsdlServerSettings.Default.SensorRfCodeTable, out Msg);
            if (!b)
            {
                return null;
            }

            SensorIdTable sensorIds = new SensorIdTable();
            b = sensorIds.Load(WsdlServerSettings.Default.SensorIdTable, out Msg);
            if (!b)
            {
                return null;
            }
            
            // Go through all RF codes
            StringCollection sc = new StringCollection();
            ArrayList channelList = new ArrayList();
            for (int i = 0; i < sensorRFs.Count; i++)
            {
                int rfixId;
                int SerialNumber;
                bool b1 = sensorRFs.GetEntry(i, out rfixId, out SerialNumber);
                // Entries with a serial number below 1 are skipped, as are entries that fail to
                // read.
                if (b1 && SerialNumber >= 1)
                {
                    // find sensor ID for this RF code
                    SensorIdInfo sensorId;
                    b1 = sensorIds.Lookup(rfixId, out sensorId);
                    // if it is a temperature sensor and we know the S/N
                    if (b1 && sensorId.Temp)
                    {
                        SensorChannelInfo sensorChannel;
                        b1 = sensorDatabase.Lookup((uint)SerialNumber,
                            out sensorChannel);
                        // Channel 0 means no channel, so such sensors are not listed.
                        if (b1 && sensorChannel.Channel >= 1)
                        {
                            sc.Add(sensorChannel.Name);
                            channelList.Add(sensorChannel.Channel);
                        }

                    }
                }
            }

            // if the sensor database is empty, there were no temperature sensors
            if (sc.Count < 1)
                return sc;

            // find the highest channel number
            byte maxChannel = 0;
            for (int i = 0; i < channelList.Count; i++)
            {
                // The items were boxed as byte when added, so the unboxing cast must stay byte.
                byte c = (byte)channelList[i];
                if (c > maxChannel)
                {
                    maxChannel = c;
                }
            }

            // compile a list of names sorted by channel
            StringCollection s2 = new StringCollection();
            // The result is indexed by channel. Slot 0 is a placeholder, and channels with no
            // sensor get "". If two sensors share a channel, the later one in RF table order wins.
            s2.Add("");
            for (int c = 1; c <= maxChannel; c++)
            {
                string s = "";
                for (int i = 0; i < channelList.Count; i++)
                {
                    byte c1 = (byte)channelList[i];
                    if (c1 == c)
                    {
                        s = sc[i];
                    }
                }
                s2.Add(s);
            }

            return s2;

        }  // GetTemperatureSensorNames()


        /// <summary>
        /// Property to return the number of entries in the sensor channel table
        /// </summary>
        public int Count
        {
            get { return mTable.Count; }
        }  // Count property


        /// <summary>
        /// Method to return the name of the sensor on a given channel
        /// </summary>
        /// <returns>NULL if no senor is on that channel</returns>
        public string Name(int WsdlChannel)
        {
            string n = null;
            // Hashtable order is unspecified. If several sensors share a channel, any one of them
            // may be returned.
            IDictionaryEnumerator en = mTable.GetEnumerator();
            en.Reset();
            // go through every item in the hashtable
            while (en.MoveNext())
            {
                SensorChannelInfo sci =
                            (SensorChannelInfo)
                    ((DictionaryEntry)(en.Current)).Value;
                if (sci.Channel == WsdlChannel)
                {
                    n = sci.Name;
                    break;
                }
            }
            return n;
        }  // Name()

        /// <summary>
        /// Function to upadate sensors from a Comma Separted Value (CSV) file
        /// </summary>
        public bool UpdateSensorsFromCsvFile(string Path)
        {
            bool success = true;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(Path);
                string line;
                StringCollection sc = new StringCollection();
                sc.Add(hdr);
                while ((line = sr.ReadLine()) != null)
                {
                    // comment & blank lines at bottom of hardware files
                    // are usually missed by this test
                    if ((line.Length >= 5) && (Char.IsDigit(line[0])))
                    {
                        string[] tokens = line.Split(mCsvDelims);
                        // try the alternate delims
                        if (tokens.Length != 6)
                        {
                            tokens = line.Split(mAlternateCsvDelims);
                        }
                        // Lines that do not split into six fields under either delimiter are
                        // dropped without a warning.
                        if (tokens.Length == 6)
                        {
                            sc.Add(line);
                        }
                    }
                }
                sr.Close();
                // The whole table is replaced with the accepted lines plus a fresh header. This
                // happens only if reading finished without an exception.
                WsdlServerSettings.Default.SensorChannelTable = sc;
                WsdlServerSettings.Default.Save();
            }
            catch
            {
                success = false;
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return success;
        } //  UpdateSensorsFromCsvFile

        /// <summary>
        /// Function to clear the sensor channel table
        /// </summary>
        public void Clear()
        {
            mTable.Clear();        
        }  // Clear()

        /// <summary>
        /// Method to load the sensor channel table from a StringCollection
        /// from a string collections
        /// </summary>
        /// <param name="CsvContents"
        /// >The string collection is returned from 
        /// the WSDL server</param>
        /// <param name="Msg">Any error/warning messages are returned in
        /// this string</param>
        /// <returns>A value of <see cref="System.Boolean">true</see> 
        /// is returned only if the configuration file was found and it 
        /// loaded without error. The method will return <see
        /// cref="System.Boolean">true</see> if there was a minor error.</returns>
        public bool Load(StringCollection CsvContents, out string Msg)
        {
            Msg = "";
            bool Success = true;
            int iline = 0;
            mTable.Clear();

            try
            {
                if (CsvContents == null)
                {
                    CsvContents = this.CreateEmptyTable();
                    Msg += "Created empty sensor database\n";
                }
                // An empty collection gives null here. The loop is then skipped and an empty table
                // loads successfully.
                string line = iline < CsvContents.Count ? CsvContents[iline] : null;

                // we could assume the first line is a header
                // and skip it, but it's better to recognize when there
                // is no header, so we can add one later if we want
                if (line != null)
                    line = line.Trim();
                // A first line that does not start with a digit is taken as a header and skipped.
                // A headerless table starts loading at line 0.
                if ((line != null) && (line.Length > 0) && (!Char.IsDigit(line[0])))
                {
                    ++iline;
                    line = iline < CsvContents.Count ? CsvContents[iline] : null;
                }

                while (line != null)
                {
                    line = line.Trim();
                    string[] tokens = line.Split(mCsvDelims);
                    // try the alternate delims
                    if (tokens.Length != 6)
                    {
                        tokens = line.Split(mAlternateCsvDelims);
                    }
                    // The first malformed line stops the load. Entries loaded before it stay in
                    // the table.
                    if (tokens.Length != 6)
                    {
                        Success = false;
                        Msg += "Invalid CSV line (must contain six tokens)\n";
                        Msg += line + "\n";
                        break;
                    }

                    // A parse failure here, or in the channel parse below, throws into the catch.
                    // The rest of the file is then abandoned.
                    UInt32 serialNum = UInt32.Parse(tokens[0],
                        CultureInfo.InvariantCulture);

                    SensorChannelInfo info;
                    info.SerialNumber = serialNum;
                    info.Model = ReplaceCsvDelims(tokens[1]);
                    // first, try an invariant conversion, then local
                    bool b = DateTime.TryParse(tokens[2],
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out info.BatteryChange);
                    // The invariant culture is tried first because Save writes dates in invariant
                    // form. The user's culture is the fallback.
                    if (!b)
                    {
                        b = DateTime.TryParse(tokens[2],
                            out info.BatteryChange);
                    }
                    if (!b)
                    {
                        // A bad date is only a warning. It does not change Success.
                        info.BatteryChange = DateTime.Today;
                        Msg += "Warning: Invalid date specified for battery"
                            + " change in Sensor Information Table: "
                            + tokens[2] + "\n";
                    }
                    info.Channel = Byte.Parse(tokens[3],
                        CultureInfo.InvariantCulture);
                    info.Name = ReplaceCsvDelims(tokens[4]);
                    info.Comments = ReplaceCsvDelims(tokens[5]);

                    // On a duplicate serial number the first record is kept and loading continues,
                    // but the overall result is false.
                    if (mTable.Contains(serialNum))
                    {
                        Success = false;
                        Msg += "Duplicate record";
                    }
                    else
                    {
                        mTable.Add(serialNum, info);
                    }

                    ++iline;
                    line = iline >= CsvContents.Count ? null : CsvContents[iline];
                }
            }
            catch (Exception e)
            {
                Msg += e.ToString() + "\n";
                Success = false;
            }

            return Success;
        } // Load()

        /// <summary>
        /// Method to return a header for a sensor channel table
        /// </summary>
        public StringCollection CreateEmptyTable()
        {
            StringCollection sc = new StringCollection();
            sc.Add(hdr);
            return sc;
        }  // CreateEmptyTable()

        /// <summary>
        /// Method to save the sensor channel table to a StringCollection
        /// </summary>
        public StringCollection Save(out string Msg)
        {
            Msg = "";
            StringCollection sc = new StringCollection();
            try
            {
                sc.Add(hdr);
                // This builds six fields with the delimiter between them. The current locale
                // delimiter is used, which Load tries first.
                string fmt = "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}";
                // Rows come out in Hashtable order, not sorted by serial number.
                foreach (DictionaryEntry de in mTable)
                {
                    SensorChannelInfo sci = (SensorChannelInfo)de.Value;
                    string s = String.Format(fmt,
                        sci.SerialNumber.ToString(), mCsvDelims[0],
                        sci.Model, mCsvDelims[0],
                        sci.BatteryChange.ToString(
                            CultureInfo.InvariantCulture), mCsvDelims[0],
                        sci.Channel.ToString(), mCsvDelims[0],
                        sci.Name, mCsvDelims[0],
                        sci.Comments);
                    sc.Add(s);
                }
            }
            catch (Exception e)
            {
                Msg += "Error saving sensor channel table:\n" + e.ToString()
                    + "\n";
                sc = null;
            }
            return sc;
        }  // Save()

        public bool Lookup(uint SerialNumber,
            out SensorChannelInfo Info)
        {
            // On a miss, Info is still set to a cleared record, so callers always get defined
            // fields.
            SensorChannelInfo si = new SensorChannelInfo();
            si.Init();
            Info = si;
            if (mTable.Contains(SerialNumber))
            {
                Info = (SensorChannelInfo)mTable[SerialNumber];
                return true;
            }
            return false;
        }  // Lookup()


        public bool Add(uint SerialNumber,
            SensorChannelInfo Info)
        {
            if (mTable.Contains(SerialNumber))
            {
                return false;
            }
            // Text fields are stored with delimiter characters replaced, so Save can never produce
            // extra columns.
            mTable.Add(SerialNumber, this.ReplaceCsvDelims(Info));
            return true;
        }  // Add()

        public bool Replace(uint SerialNumber,
            SensorChannelInfo Info)
        {
            if (!mTable.Contains(SerialNumber))
            {
                return false;
            }
            mTable[SerialNumber] = ReplaceCsvDelims(Info);
            return true;
        }  // Replace()

        /// <summary>
        /// Method to return the next serial number that is not in use
        /// </summary>
        public uint NextAvailableSerialNumber()
        {
            // This returns one more than the largest key, so an empty table gives 1. Gaps left by
            // lower numbers are not reused.
            uint latestSn = 0;
            try
            {
                foreach (DictionaryEntry de in mTable)
                {
                    uint k = (uint)de.Key;
                    if (k > latestSn)
                    {
                        latestSn = k;
                    }
                }
            }
            catch
            {
            }
            return ++latestSn;
        }  // NextAvailableSerialNumber()

        private SensorChannelInfo ReplaceCsvDelims(SensorChannelInfo c)
        {
            SensorChannelInfo sci;
            sci.BatteryChange = c.BatteryChange;
            sci.Channel = c.Channel;
            sci.Comments = ReplaceCsvDelims(c.Comments);
            sci.Model = ReplaceCsvDelims(c.Model);
            sci.Name = ReplaceCsvDelims(c.Name);
            sci.SerialNumber = c.SerialNumber;
            return sci;
        }

        private string ReplaceCsvDelims(string S)
        {
            // Both the locale delimiter and the comma are replaced, because Load accepts either.
            string t = S.Replace(mCsvDelims[0], mCsvReplacement);
            t = t.Replace(mAlternateCsvDelims[0], mCsvReplacement);
            return t;
        }
    }  // class SensorChannelTable
}  // namespace WMR100WxStation
