/*
 * Reads, holds and writes delimited text as a list of row strings in mContents, and converts
 * between that list and a DataTable. Rows enter mContents in one of three ways: from a file
 * through LoadCSV, which CSVToTable calls when a FileInfo is set; from a caller's
 * StringCollection; or from one flat delimited string through SetCsvContents. CSVToTable then
 * splits the rows into typed columns. Going the other way, TableToCSV renders a DataView into
 * mContents and, if a file is set, writes it out through SaveCSV. Header row, first data row, row
 * limit, delimiter and comment prefix are read at load and parse time, so set them before calling
 * CSVToTable.
 */
using System;
using System.Text;

// DataTable, Column -- for CSVToTable
using System.Data;

// FileInfo
using System.IO;

// StringCollection
using System.Collections.Specialized;

// Globalization
using System.Globalization;

namespace WMR100WxStation
{
    /// <summary>
    /// Summary description for CsvFileHandler.
    /// </summary>
    public class CsvFileHandler
    {
        /// <summary>
        /// -1 means there is no header row. Otherwise it is a zero-based count of lines from the
        /// top of the file, with comment lines skipped, and CSVToTable takes mContents[0] as the
        /// column names.
        /// </summary>
        int mHeaderRow = -1;
        /// <summary>
        /// Zero-based, counted over non-comment, non-empty lines from the top of the file. The
        /// header line is included in that count, because LoadCSV rewinds the reader after fetching
        /// the header.
        /// </summary>
        int mFirstDataRow;
        /// <summary>
        /// Zero or less means no limit; both LoadCSV and CSVToTable apply it to data rows only.
        /// </summary>
        int mMaxRows;
        /// <summary>
        /// Every constructor overwrites this with the current culture's list separator.
        /// </summary>
        string mDelimiter = ",";
        string mComment = "#";

        // Use the StringCollection class instead balanceing (one character in memoery for every byte...)
        StringCollection mContents;
        FileInfo mFileInf;
        /// <summary>
        /// LoadCSV fills this with the comment lines it skips, and SaveCSV writes them back ahead
        /// of the rows.
        /// </summary>
        StringCollection mFileComments;

        public CsvFileHandler()
        {
            // Use the current cultcure's list separator.
            this.mDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        }

        /// <summary>
        /// Only records the file; nothing is read until CSVToTable calls LoadCSV.
        /// </summary>
        public CsvFileHandler(string Filename)
        {
            // Use the current cultcure's list separator.
            this.mDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            this.FileInf = new FileInfo(Filename);

        }

        /// <summary>
        /// With no file set, CSVToTable runs CleanString on each of these rows as it parses them.
        /// </summary>
        public CsvFileHandler(StringCollection Contents)
        {
            // Use the current cultcure's list separator.
            this.mDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            this.mContents = Contents;

        }

        public FileInfo FileInf
        {
            get
            {
                return mFileInf;
            }
            set
            {
                mFileInf = value;
            }

        }
        public StringCollection FileComments
        {
            get
            {

                return mFileComments;
            }
            set
            {
                mFileComments = value;

            }

        }

        public int HeaderRow
        {
            get { return mHeaderRow; }
            set
            {
                mHeaderRow = value;
            }
        }

        public int FirstDataRow
        {
            get
            {
                return mFirstDataRow;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentException("First data row cannot be negative");
                else
                    mFirstDataRow = value;
            }

        }

        public string Delimiter
        {
            get
            {
                return mDelimiter;
            }
            set
            {
                mDelimiter = value;
            }
        }

        public string Comment
        {
            get
            {
                return mComment;
            }
            set
            {
                mComment = value;
            }

        }

        public int MaxRows
        {
            get
            {
                return mMaxRows;
            }
            set
            {
                mMaxRows = value;
            }
        }


        /// <summary>
        /// Strips the extension from the file name, so "wx.csv" gives "wx". FileInf must be set
        /// first.
        /// </summary>
        public string NameOnly
        {
            get
            {
                return FileInf.Name.Substring(0, FileInf.Name.Length - FileInf.Extension.Length);
            }

        }

        public StringCollection CsvContents
        {
            get
            {
                return mContents;
            }
            set
            {
                mContents = value;
            }
        }

        /// <summary>
        /// Rebuilds rows from one flat delimited string by grouping every ItemsPerRow fields. For
        /// example, "a,b,c,d" with ItemsPerRow 2 gives rows "a,b" and "c,d".
        /// </summary>
        public bool SetCsvContents(string Contents, int ItemsPerRow)
        {
            // Too tired to get regexp to do this on the fly.  Just splitting into one big long string,
            // and then reconstructing the one big long string into multiple lines...  Brute force.

            // my regexp suffered from memory problems with very long Contents and ItemsPerRow;

            string[] SplitString = Contents.Split(new string[] { mDelimiter }, StringSplitOptions.None);

            // ItemsPerRow must be positive, since zero throws at the modulo. With "a,b,c" and
            // ItemsPerRow 2, 3 % 2 = 1, so this returns false and mContents is left as it was.
            if (SplitString.Length % ItemsPerRow > 0) return false;

            int NumRows = SplitString.Length / ItemsPerRow;

            StringCollection NewStringCollection = new StringCollection();

            int SplitIndex = 0;

            for (int row = 0; row < NumRows; row++)
            {
                string CurrentRow = SplitString[SplitIndex++];
                for (int col = 1; col < ItemsPerRow; col++)
                {
                    CurrentRow += (mDelimiter + SplitString[SplitIndex++]);
                }
                NewStringCollection.Add(CurrentRow);
            }

            mContents = NewStringCollection;
            // The rebuilt rows carry no header, so CSVToTable will treat row 0 as data and name
            // the columns "Column 0", "Column 1" and so on.
            mHeaderRow = -1;
            mFirstDataRow = 0;

            return true;

        }

        /// <summary>
        /// Rows are joined with the delimiter, not with newlines, which gives back the flat form
        /// SetCsvContents accepts. Rows "a,b" and "c,d" become "a,b,c,d".
        /// </summary>
        public string GetCsvContents()
        {

            //
            // Reconstructs the orignal text file contents in a C# string
            //

            string ret = "";

            if (mContents.Count > 0)
            {
                ret = mContents[0];
            }
            else
            {
                // Will be empty
                return ret;
            }

            for (int x = 1; x < mContents.Count; x++)
            {
                ret += (mDelimiter + mContents[x]);
            }

            return ret;

        }

        /// <summary>
        /// Fills mContents from FileInf: first the cleaned header row if HeaderRow is set, then
        /// data rows from FirstDataRow onward, up to MaxRows. Skipped comment lines are collected
        /// into mFileComments.
        /// </summary>
        private void LoadCSV()
        {
            // May return null if file doesn't exist
            mContents = null;

            string line;
            int i;
            int RowsRead = 0;
            StreamReader fs = null;

            // returns null if error
            try
            {
                fs = new StreamReader(FileInf.FullName);
                mContents = new StringCollection();
                mFileComments = new StringCollection();

                line = null; // for the header row

                // Reads lines up to the header index, skipping comment lines. Empty lines are not
                // skipped here, so they count toward the index.
                if (mHeaderRow > -1)
                {
                    for (i = 0; i <= mHeaderRow; i++)
                    {
                        bool Commented = false;
                        do
                        {

                            line = fs.ReadLine();

                            Commented = line.StartsWith(this.mComment);

                        } while (line != null && Commented != false);

                        if (line == null)
                        {
                            break;
                        }
                    }

                    // The file ended before the header index was reached, so mContents stays null
                    // and CSVToTable returns null.
                    if (line == null)
                    {
                        // bail if we didn't start the rows
                        fs.Close();
                        mContents = null;
                        return;
                    }

                    // Specified Headerrow exists, so add it to mContents
                    mContents.Add(CleanString(line));

                    // now reset the file pointer to the beginning, and read the lines with mFirstDataRow
                    if (fs.BaseStream.CanSeek)
                    {
                        fs.BaseStream.Seek(0, SeekOrigin.Begin);
                        // The StreamReader has already buffered text past the header. Without
                        // discarding that buffer, ReadLine would go on from the old position even
                        // though the stream was moved back.
                        fs.DiscardBufferedData();
                    }
                    else
                    {
                        // A stream that cannot seek is reopened instead, which also starts reading
                        // from the top.
                        fs.Close();
                        fs = new StreamReader(FileInf.FullName);
                    }
                }

                // Read the first data row

                for (i = 0; i <= mFirstDataRow; i++)
                {
                    // Check if this line should be skipped
                    bool Commented = false;
                    // Runs mFirstDataRow + 1 times and skips comment and empty lines, so line ends
                    // up on the first data row. Comments found here are stored without their
                    // prefix.
                    do
                    {
                        line = fs.ReadLine();

                        if (line == null)
                        {
                            // out here so I won't ReadLine twice and possibly mask harmless errors
                            break;
                        }

                        Commented = line.StartsWith(this.mComment);

                        if (Commented)
                        {
                            // add comments
                            mFileComments.Add(line.Substring(this.mComment.Length));
                        }

                    } while (Commented || line.Length == 0);

                    // The file ended before the first data row. line is null, so the loop below
                    // never runs and mContents keeps only the header, if there is one.
                    if (line == null)
                    {
                        break;
                    }
                }

                // Read the rest
                while (line != null)
                {
                    // On the first pass this adds the data row found by the loop above.
                    mContents.Add(CleanString(line));

                    RowsRead++;

                    // With MaxRows 3, reading stops right after the third data row is added; the
                    // header is not counted.
                    if (mMaxRows > 0 && RowsRead >= mMaxRows) break;

                    // Check if this line should be skipped, too
                    bool Commented = false;
                    do
                    {
                        line = fs.ReadLine();
                        if (line == null)
                        {
                            // out here so I won't ReadLine twice and possibly mask harmless errors
                            break;
                        }

                        Commented = line.StartsWith(this.mComment);
                        if (Commented)
                        {

                            // Comments after the first data row are stored with their prefix,
                            // unlike those found above.
                            mFileComments.Add(line);
                        }
                    } while (Commented || line.Length == 0);

                }

                fs.Close();

            }

            catch
            {
                // Any failure, including a missing file, leaves mContents null, so CSVToTable
                // returns null.
                mContents = null;

                if (fs != null)
                {
                    fs.Close();
                }
            }

            return;

        } // LoadCSV


        /// <summary>
        /// Returns false when there is no file or no contents. Otherwise it writes the stored
        /// comments, each as the comment marker, a space and the text, followed by every row.
        /// </summary>
        private bool SaveCSV(bool WriteComments)
        {
            // save comments on preceding lines

            if (this.FileInf == null)
            {
                // No file set up for output
                return false;
            }

            if (mContents == null)
            {
                // The underlying info isn't yet constructed
                return false;
            }

            bool ret = false;
            StreamWriter fs = null;

            // Return false if there was an error
            try
            {
                // This StreamWriter constructor replaces any existing content of the file.
                fs = new StreamWriter(FileInf.FullName);

                if (WriteComments && mFileComments != null && mFileComments.Count > 0)
                {
                    int i = 0;

                    while (i < this.mFileComments.Count)
                    {
                        fs.WriteLine(this.mComment + " " + this.mFileComments[i++]);
                    }
                }

                for (int i = 0; i < mContents.Count; i++)
                {
                    fs.WriteLine(mContents[i]);
                }

                fs.Close();

                ret = true;

            }
            catch
            {
                // returns false
                if (fs != null)
                {
                    fs.Close();
                }

                ret = false;
            }

            return ret;

        } // SaveCSV

        /// <summary>
        /// Loads the file if one is set, builds columns from the first row, then parses each
        /// remaining row into a DataRow. InvalidDataFound is set when any field fails conversion or
        /// when any other exception makes the result null.
        /// </summary>
        public DataTable CSVToTable(Type[] ColumnDataTypes, out bool InvalidDataFound)
        {

            InvalidDataFound = false;

            try
            {
                if (mFileInf != null)
                {
                    LoadCSV();
                }

                if (mContents == null || mContents.Count == 0)
                {
                    return null;
                }

                DataTable dt = new DataTable();

                string[] ColData; // From string
                DataRow newrow;

                int numrows = 0;

                string TmpStrLine = null;

                // Rows loaded from the file were already cleaned by LoadCSV; rows supplied any
                // other way are cleaned here.
                TmpStrLine = (mFileInf != null ? mContents[0] : CleanString(mContents[0]));

                // The first row fixes the number of columns even when it holds data, in which case
                // only its field count is used.
                CreateColumns(dt, TmpStrLine, ColumnDataTypes, HeaderRow < 0);

                if (dt.Columns.Count == 0)
                {
                    // Presumably no data
                    return null;
                }

                // When there is a header, row 0 holds the column names and is skipped here.
                int frow = (mHeaderRow < 0 ? 0 : 1);

                string[] DelimiterString = { Delimiter };

                for (int row = frow; row < mContents.Count; row++)
                {
                    TmpStrLine = (mFileInf != null ? mContents[row] : CleanString(mContents[row]));

                    ColData = TmpStrLine.Split(DelimiterString, StringSplitOptions.None);

                    newrow = dt.NewRow();

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Rows shorter than the column count leave their missing cells as DBNull.
                        // Fields beyond the column count are ignored.
                        if (i >= ColData.Length) continue;

                        // Convert.ChangeType parses with the current culture, which matches the
                        // culture-based delimiter.
                        if (ColumnDataTypes != null && i < ColumnDataTypes.Length)
                        {
                            try
                            {
                                // Convert it
                                newrow[i] = System.Convert.ChangeType(ColData[i], ColumnDataTypes[i]);
                            }
                            catch
                            {
                                InvalidDataFound = true;
                                // A field that cannot be converted gets a placeholder value, so
                                // the row is still added.
                                newrow[i] = DefaultValue(ColumnDataTypes[i]);
                            }
                        }
                        else
                        {
                            // Treat as a string
                            newrow[i] = ColData[i];
                        }

                        string Junk = newrow[i].ToString();
                    }

                    numrows++;

                    // numrows is counted before this test. With MaxRows 2, the third row makes
                    // numrows 3, which breaks before that row is added, so at most MaxRows rows go
                    // in.
                    if (MaxRows > 0 && numrows > MaxRows) break;

                    dt.Rows.Add(newrow);
                }

                // Marks every added row as Unchanged, so the table shows no pending changes.
                dt.AcceptChanges(); // wants this to commit the data table if added programatically

                return dt;

            }

            catch
            {
                InvalidDataFound = true;
                return null;

            }
        }

        /// <summary>
        /// Placeholders for fields that could not be converted: 1 for integers, "?" for strings,
        /// and today's UTC date at midnight for DateTime.
        /// </summary>
        private object DefaultValue(Type Kind)
        {
            if (Kind.Equals(typeof(Int32)) || Kind.Equals(typeof(int)))
            {
                return 1;
            }
            else if (Kind.Equals(typeof(UInt32)) || Kind.Equals(typeof(uint)))
            {
                return (uint)1;
            }
            else if (Kind.Equals(typeof(string)) || Kind.Equals(typeof(String)))
            {
                return "?";
            }
            else if (Kind.Equals(typeof(DateTime)))
            {
                DateTime now = DateTime.UtcNow;
                return new DateTime(now.Year, now.Month, now.Day);
            }
            else
            {
                // For other value types this gives their zero value. A type with no parameterless
                // constructor throws, which CSVToTable's outer catch turns into a null result.
                return Activator.CreateInstance(Kind);
            }
        }

        /// <summary>
        /// Doubles single quotes and drops double quotes, so a field holding "it's" in quotes
        /// becomes it''s. A null input returns null.
        /// </summary>
        private string CleanString(string sLine)
        {
            // make sure the string comes out properly formatted for isertion into CSV

            try
            {
                if (sLine == null) return null;

                sLine = sLine.Replace("'", "''");
                sLine = sLine.Replace("\"", "");

                return sLine;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Adds one column per delimited field of Line. Names come from the fields themselves
        /// unless DefaultNames is true, and types come from ColTypes, falling back to string.
        /// </summary>
        private void CreateColumns(DataTable Table, string Line, Type[] ColTypes, bool DefaultNames)
        {
            try
            {
                string[] ColHeaders;
                DataColumn col;
                string TmpStrLine = Line;

                ColHeaders = TmpStrLine.Split(new string[] { this.Delimiter }, StringSplitOptions.None);

                for (int i = 0; i < ColHeaders.Length; i++)
                {
                    string s = string.Empty;

                    if (!DefaultNames)
                    {
                        s = ColHeaders[i];
                    }

                    s = s.Trim();

                    // Blank or whitespace names fall back to the column index, so an empty second
                    // field gives "Column 1".
                    if (s.Length == 0)
                    {
                        s = string.Format("Column {0}", i.ToString()); // Note:  Not huge support for internationalization here...
                    }

                    char Letter = 'A';

                    // Clashing names get the index plus a letter. A header of "Temp,,Temp" yields
                    // "Temp", "Column 1" and "Column 2A".
                    while (Table.Columns.Contains(s))
                    {
                        // Assure that this name is unique
                        s = string.Format("Column {0}{1}", i.ToString(), Letter++);
                    }

                    Type tmptype = (ColTypes != null && i < ColTypes.Length ? ColTypes[i] : typeof(string));
                    col = new DataColumn(s, tmptype);

                    Table.Columns.Add(col);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Renders a DataView into mContents, with an optional caption row and one row per view
        /// entry in view order. If a file is set, it saves them and returns the save result.
        /// </summary>
        public bool TableToCSV(DataView View, bool ExcludeTitles, bool ExcludeComments, string[] Formats)
        {

            bool ret = false;

            try
            {

                // mContents is replaced before the null check, so a null view still clears the
                // previous rows.
                mContents = new StringCollection();
                if (View == null) return false;

                // Combine Dataview information into mContents StringCollection.
                StringBuilder line = new StringBuilder();

                // Write to a string with the written format cast into type string
                if (!ExcludeTitles)
                {
                    foreach (DataColumn dc in View.Table.Columns)
                    {
                        line.AppendFormat("{0}{1}", dc.Caption, this.Delimiter);
                    }

                    // Drops the delimiter appended after the last caption.
                    line.Length = line.Length - 1;
                    mContents.Add(line.ToString());
                }

                int colcount = View.Table.Columns.Count;

                for (int i = 0; i < View.Count; i++)
                {
                    line.Length = 0;

                    for (int j = 0; j < colcount; j++)
                    {
                        string format = (Formats == null || j >= Formats.Length) ? "" : Formats[j];

                        // An empty format gives "{0:}", which formats the value the same way as
                        // "{0}".
                        string tmpstr = string.Format("{0:" + format + "}", View[i][j]); // Support internationalization

                        // With "," as the delimiter, a value formatted as "1,5" is stored as
                        // "1_5", so it cannot split into extra fields on reload.
                        tmpstr = tmpstr.Replace(this.Delimiter, "_"); // Don't want delimiters embedded in the data themselves

                        line.AppendFormat("{0}{1}", tmpstr, this.Delimiter);
                    }

                    line.Length = line.Length - 1;
                    mContents.Add(line.ToString());
                }

                ret = true;

                // With no file set, this returns true and leaves the rows in mContents for
                // GetCsvContents.
                if (this.FileInf != null)
                {
                    ret = SaveCSV(!ExcludeComments);
                }

            }
            catch
            {
                ret = false;
            }

            return ret;

        }

    }
}
