using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace WMR100WxStation
{
    //======================================================================
    /// <summary>
    /// A class used to manage the "SensorIdTable.csv" file, which
    /// points from RF IDs to sensor types and models
    /// </summary>
    public class SensorIdTable
    {
        const string hdr = "ID,Type(s),Model(s)";

        private Hashtable mTable;
        // These characters must not be used within CSV entries
        private char[] mCsvDelims = { ',' };
        /// <summary>
        /// A field may list several types or models joined by '+', for example "T+H".
        /// </summary>
        private char[] mSubDelims = { '+' };

        /// <summary>
        /// SensorIdTable class constructor
        /// </summary>
        public SensorIdTable()
        {
            mTable = new Hashtable();
        }  // constructor

        /// <summary>
        /// Property to return the number of entries in the sensor ID table
        /// </summary>
        public int Count
        {
            get { return mTable.Count; }
        }  // Count property

        /// <summary>
        /// Each type must be a single letter. Matching ignores case. Any letter not handled here,
        /// including S and V, rejects the whole line.
        /// </summary>
        private bool ParseSensorTypes(string[] Types, ref SensorIdInfo Info)
        {
            if ((Types == null) || (Types.Length == 0))
            {
                return false;
            }

            bool success = true;
            for (int i = 0; i < Types.Length; ++i)
            {
                string s = Types[i];
                if ((s == null) || (s.Length != 1))
                {
                    success = false;
                    break;
                }
                switch (Char.ToUpperInvariant(s[0]))
                {
                    case 'T': Info.Temp = true;
                        break;
                    case 'H': Info.Rh = true;
                        break;
                    case 'W': Info.Wind = true;
                        break;
                    case 'R': Info.Rain = true;
                        break;
                    case 'U': Info.UV = true;
                        break;
                    case 'B': Info.Baro = true;
                        break;
                    case 'S':
                    case 'V':
                    default:
                        success = false;
                        break;
                } // switch
            } // for

            return success;
        }

        /// <summary>
        /// Method to return a header for a sensor ID table
        /// </summary>
        public StringCollection CreateEmptyTable()
        {
            StringCollection sc = new StringCollection();
            sc.Add(hdr);
            return sc;
        }  // CreateEmptyTable()

        /// <summary>
        /// Method to load the Sensor ID table from a StringCollection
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
            mTable.Clear();
            int iline = 0;

            try
            {
                if (CsvContents == null)
                {
                    string Msg2;
                    // A missing table loads as an empty one. The header-only table gives zero
                    // entries, and its messages are passed on.
                    Load(CreateEmptyTable(), out Msg2);
                    Msg += "Created empty Sensor ID database.\n";
                    Msg += Msg2;
                    CsvContents = CreateEmptyTable();
                }

                string line = iline < CsvContents.Count ? CsvContents[iline] : null;

                // we could assume the first line is a header
                // and skip it, but it's better to recognize when there
                // is no header, so we can add one later if we want
                if (line != null)
                    line = line.Trim();
                // IDs are hexadecimal, so a header is recognised by a first character that is not
                // a hex digit.
                if ((line != null) && (line.Length > 0) && (!Uri.IsHexDigit(line[0])))
                {
                    ++iline;
                    line = (iline < CsvContents.Count) ? CsvContents[iline] : null;
                }

                while (line != null)
                {
                    line = line.Trim();
                    string[] tokens = line.Split(mCsvDelims);
                    // This table always uses a comma, whatever the locale.
                    if (tokens.Length != 3)
                    {
                        Success = false;
                        Msg += "Invalid CSV line (must contain three tokens)\n";
                        Msg += line + "\n";
                        break;
                    }

                    SensorIdInfo info = new SensorIdInfo();
                    info.Init();
                    // The ID is read as hex, so "1A" becomes 26. GetTemperatureSensorNames looks
                    // IDs up by this number.
                    info.RfId = Int32.Parse(tokens[0], NumberStyles.HexNumber);
                    // An unknown type letter stops the load with Success false. Rows loaded
                    // earlier stay in the table.
                    if (!ParseSensorTypes(tokens[1].Split(mSubDelims), ref info))
                    {
                        Success = false;
                        Msg += "Invalid sensor type(s) found\n";
                        Msg += line + "\n";
                        break;
                    }
                    info.Models = tokens[2].Split(mSubDelims);


                    // On a duplicate RF ID the first record is kept and loading continues, but the
                    // overall result is false.
                    if (mTable.Contains(info.RfId))
                    {
                        Success = false;
                        Msg += "Duplicate record";
                    }
                    else
                    {
                        mTable.Add(info.RfId, info);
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

        public bool Lookup(int RfId, out SensorIdInfo Info)
        {
            // On a miss, Info is still set to an initialised record, whose flags come from Init.
            SensorIdInfo si = new SensorIdInfo();
            si.Init();
            Info = si;
            if (mTable.Contains(RfId))
            {
                Info = (SensorIdInfo)mTable[RfId];
                return true;
            }
            return false;
        }  // Lookup()

    }  // class SensorIdTable
}  // namespace WMR100WxStation
