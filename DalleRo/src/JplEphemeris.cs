using System;
using System.Collections;
using System.Globalization;
using System.IO;


namespace DalleRo
{
    /// <summary>
    /// Read JPL Ephemeris (DE4xx) data files
    /// </summary>
    public class JplEphemeris
    {
        #region Private data members

        public const double WGS84ReferenceLongitude = 0.0;

        /// <summary>
        /// Fixed English culture passed to the numeric Parse calls below, so a period is read as
        /// the decimal point whatever the machine's current culture is.
        /// </summary>
        static private CultureInfo mEnUs = new CultureInfo("EN-US");
        /// <summary>
        /// Whitespace separators for numeric and data-line tokens; they are used with
        /// RemoveEmptyEntries, so runs of spaces or tabs never produce empty tokens.
        /// </summary>
        static private char[] mAsciiFieldSeparators = new char[] { ' ', '\t' };
        /// <summary>
        /// Title lines also split on hyphens, so dash-joined words in a title come back as separate
        /// tokens, which RebuildLine then rejoins with single spaces.
        /// </summary>
        static private char[] mTitleFieldSeparators = new char[] { ' ', '\t', '-' };

        #region Ephemeris file header and coefficient block data.

        private bool UsingAsciiFiles;
        /// <summary>
        /// Set only at the end of a successful LoadBinaryEphemeris. While it is false, every public
        /// query calls LoadEphemeris again, so a failed load is retried on the next call.
        /// </summary>
        private bool validEphemerisLoaded;
        /// <summary>
        /// Stays open after a load, because InterpolateEphemeris seeks into it whenever a block
        /// other than the buffered one is needed.
        /// </summary>
        private BinaryReader fpBinaryFile;
        private bool validHeaderLoaded;
        private bool validBlockLoaded;
        /// <summary>
        /// Backing field for BinaryEphemerisPath; if it is still null at load time, a default
        /// relative file name is put in its place.
        /// </summary>
        private string mEphemerisFilename;

        /// <summary>
        /// Four strings read from the binary header: the format marker line, followed by the three
        /// title lines that AsciiEphemerisToBinary writes.
        /// </summary>
        private string[] title;
        /// <summary>
        /// Map from constant name to value, read from the header. Names are trimmed before
        /// insertion, and Hashtable.Add throws on a repeated name, which ends the load with an
        /// exception.
        /// </summary>
        private Hashtable mConstants;
        /// <summary>
        /// Typed view built from mConstants; it supplies AuPerKm for unit conversion and
        /// EarthMoonMassRatio for splitting the Earth-Moon barycenter into Earth and Moon.
        /// </summary>
        private PhysicalConstants mConst;
        /// <summary>
        /// First and last dates the file covers, and the span of each fixed coefficient block;
        /// together they map a date to a block number by plain division.
        /// </summary>
        private double mStartDate;
        private double mEndDate;
        private double mBlockLengthDays;
        /// <summary>
        /// One entry per record type: the 1-based start index of its coefficients within a block,
        /// the coefficients per component, and the number of subintervals the block span is split
        /// into.
        /// </summary>
        private CoeffBlockInfo[] mCoeffBlockInfo;

        private short Ephemeris_DE_number;
        /// <summary>
        /// Byte counts used to locate blocks. Data begins right after the header, and block k
        /// starts at LengthOfHeader + k * DoublesPerBlock * 8.
        /// </summary>
        private long LengthOfFile;
        private long LengthOfHeader;
        /// <summary>
        /// Doubles per block: two dates plus every record's coefficients. On load it is computed
        /// from the record table and must equal the count stored in the header.
        /// </summary>
        private long DoublesPerBlock;
        private long BlockLength;
        /// <summary>
        /// Number of whole blocks in the data region; a load fails unless the data length is an
        /// exact multiple of the block size.
        /// </summary>
        private long NumBlocks;

        #endregion

        #region Caching and buffering of interpolated values.

        /// <summary>
        /// Epoch of the cached results, stored as the midnight-aligned day and its fraction from
        /// SplitJulianDate. Both must match exactly for a cache hit, and both start at zero.
        /// </summary>
        private double mCachedJulianDay;
        private double mCachedPartialDay;
        /// <summary>
        /// One flag per record, saying which cached entries are valid for the cached epoch; all
        /// flags are cleared when the epoch changes.
        /// </summary>
        private bool[] mCachedFlags;
        /// <summary>
        /// Interpolated states for the records below Nutations, indexed by record number and
        /// already scaled by AuPerKm. Nutations and librations have their own fields because they
        /// are shaped differently.
        /// </summary>
        private BodyState[] mCachedStates;
        private NutationState mCachedNutation;
        private BodyState mCachedLunarLibration;

        /// <summary>
        /// Number of the block held in BufferedDataBlock; -1 ensures the first interpolation reads
        /// from the file.
        /// </summary>
        private long BufferedBlockNumber = -1;
        /// <summary>
        /// Raw doubles of one block, allocated at load with length DoublesPerBlock. Element 0 is
        /// the block's start date, which is used for the alignment check.
        /// </summary>
        private double[] BufferedDataBlock;

        #endregion

        #region Variables related to reading the ASCII ephemeris files.

        private int mBufferedAsciiBlockCount;
        private double mDataBufferStartDate;
        private double mDataBufferEndDate;
        private double[] mBufferedDataFiles;

        #endregion

        #region Variables related to Chebyshev interpolation of results

        /// <summary>
        /// Highest orders for which ChebyshevPositionTerms and ChebyshevVelocityTerms hold valid
        /// values at ChebyshevArgument; both are reset to zero when the argument changes.
        /// </summary>
        private int ChebyshevPosOrder;
        private int ChebyshevVelOrder;
        /// <summary>
        /// NaN never compares equal to anything, so the first interpolation always builds the term
        /// tables from scratch.
        /// </summary>
        private double ChebyshevArgument = Double.NaN;

        /// <summary>
        /// Maximum polynomial order. ChebyshevInterpolation rejects larger orders because each term
        /// array has exactly this many slots.
        /// </summary>
        private const int ChebyshevNmax = 25;
        private double[] ChebyshevPositionTerms = new double[ChebyshevNmax];
        private double[] ChebyshevVelocityTerms = new double[ChebyshevNmax];

        #endregion

        #endregion

        /// <summary>
        /// Sizes the cache flags to cover every record up to LunarLibrations, but the state array
        /// only to the records below Nutations, since nutations and librations are cached in
        /// separate fields.
        /// </summary>
        public JplEphemeris()
        {
            mCachedFlags = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
            mCachedStates = new BodyState[(int)EphemerisRecordType.Nutations];
        }

        /// <summary>
        /// Path of the binary file to load. Setting it after a successful load changes nothing,
        /// because LoadEphemeris returns early once validEphemerisLoaded is set.
        /// </summary>
        public string BinaryEphemerisPath
        {
            get { return mEphemerisFilename; }
            set { mEphemerisFilename = value; }
        }

        /// <summary>
        /// Returns null on success or when already loaded, and an error message otherwise. It
        /// returns a message rather than throwing when the file is missing or cannot be opened.
        /// </summary>
        public string LoadEphemeris()
        {
            if (!validEphemerisLoaded)
            {
                if (mEphemerisFilename == null)
                {
                    // Default name, resolved against the process's current directory.
                    mEphemerisFilename = "JplEph.bin";

                }
                if (File.Exists(mEphemerisFilename))
                {
                    try
                    {
                        // Opened read-only with FileShare.Read, so other readers can open the same
                        // file at the same time.
                        fpBinaryFile = new BinaryReader(new FileStream(mEphemerisFilename,
                            FileMode.Open, FileAccess.Read, FileShare.Read));
                    }
                    catch (Exception)
                    {
                        return String.Format("Cannot open binary ephameris file ({0}) for reading", mEphemerisFilename);
                    }
                }
                else
                {
                    return String.Format("Cannot find binary ephemeris file({0})", mEphemerisFilename);
                }

                // Reads the first 65 characters and splits them on whitespace. The file is
                // rejected only when exactly three tokens are found and the first is not the
                // marker; any other token shape goes on to the full header parse.
                string theRealFilename = new string(fpBinaryFile.ReadChars(65));
                string[] scrub = theRealFilename.Split(mAsciiFieldSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (scrub != null && scrub.Length == 3 &&
                    String.Compare(scrub[0], "JPL-Binary-Ephemeris") != 0)
                {
                    return "Invalid binary ephemeris file";
                }
                else
                {
                    // Rewinds because the check above advanced the stream; LoadBinaryEphemeris
                    // also seeks to the start itself.
                    fpBinaryFile.BaseStream.Seek(0, SeekOrigin.Begin);
                    return LoadBinaryEphemeris();
                }
            }
            return null;
        }

        /// <summary>
        /// Parses the header in the exact order AsciiEphemerisToBinary writes it. It then checks
        /// that the per-record sizes add up to the stored doubles-per-block count and that the data
        /// region holds a whole number of blocks. Returns null on success or an error message; a
        /// truncated header makes the BinaryReader throw.
        /// </summary>
        private string LoadBinaryEphemeris()
        {
            fpBinaryFile.BaseStream.Seek(0, SeekOrigin.Begin);
            title = new string[4];
            int ii;
            for (ii = 0; ii < 4; ii++)
            {
                // Each string is an Int16 character count followed by that many characters. The
                // first string read is the format marker line and the other three are the titles.
                title[ii] = ReadBinaryString(ref fpBinaryFile);
            }

            mStartDate = fpBinaryFile.ReadDouble();
            mEndDate = fpBinaryFile.ReadDouble();
            mBlockLengthDays = fpBinaryFile.ReadDouble();
            // The header's own block size, used only to cross-check the size computed from the
            // record table below.
            Int16 HeaderDoublesPerBlock = fpBinaryFile.ReadInt16();
            Int16 ConstantCount = fpBinaryFile.ReadInt16();

            mConstants = new Hashtable(ConstantCount);
            for (ii = 0; ii < ConstantCount; ii++)
            {
                string name = ReadBinaryString(ref fpBinaryFile);
                double value = fpBinaryFile.ReadDouble();
                mConstants.Add(name.Trim(), value);
            }

            // Reads three Int16 values per record for every record index up to LunarLibrations.
            // The writer must emit exactly that many triples, in the same order, for the block
            // offsets to line up.
            mCoeffBlockInfo = new CoeffBlockInfo[(int)EphemerisRecordType.LunarLibrations + 1];
            for (ii = 0; ii < mCoeffBlockInfo.Length; ii++)
            {
                mCoeffBlockInfo[ii].BlockStartIndex = fpBinaryFile.ReadInt16();
                mCoeffBlockInfo[ii].NumCoefficients = fpBinaryFile.ReadInt16();
                mCoeffBlockInfo[ii].SubIntervals = fpBinaryFile.ReadInt16();
            }

            // The stream position right after the record table is where block 0 begins.
            LengthOfHeader = fpBinaryFile.BaseStream.Position;
            LengthOfFile = fpBinaryFile.BaseStream.Length;
            // Two doubles for each block's start and end dates, then three components per
            // coefficient for the Chebyshev body records, two for nutations and three for
            // librations. Example: a record with 14 coefficients and 4 subintervals adds 3*14*4 =
            // 168 doubles.
            DoublesPerBlock = 2;
            for (ii = (int)EphemerisRecordType.Mercury;
                ii < (int)EphemerisRecordType.Nutations; ii++)
            {
                DoublesPerBlock += (3 * mCoeffBlockInfo[ii].NumCoefficients *
                    mCoeffBlockInfo[ii].SubIntervals);
            }
            DoublesPerBlock += (2 * mCoeffBlockInfo[(int)EphemerisRecordType.Nutations].NumCoefficients *
                mCoeffBlockInfo[(int)EphemerisRecordType.Nutations].SubIntervals);
            DoublesPerBlock += (3 * mCoeffBlockInfo[(int)EphemerisRecordType.LunarLibrations].NumCoefficients *
                mCoeffBlockInfo[(int)EphemerisRecordType.LunarLibrations].SubIntervals);

            if (DoublesPerBlock != HeaderDoublesPerBlock)
            {
                return "LoadBinaryEphemeris: invalid coeffecient data table";
            }
            else
            {
                BlockLength = DoublesPerBlock * 8; // size of data in bytes
                // Example: with 1018 doubles per block, BlockLength is 8144 bytes; a data region
                // of 81440 bytes gives NumBlocks 10, while 81441 bytes is rejected.
                long DataLength = LengthOfFile - LengthOfHeader;
                if ((DataLength % BlockLength) != 0)
                {
                    return "Invalid length for binary ephemeris file";
                }
                else
                {
                    NumBlocks = DataLength / BlockLength;
                    BufferedDataBlock = new double[DoublesPerBlock];
                    mConst = new PhysicalConstants(mConstants);
                    // DENUM must be present. The Hashtable indexer returns null for a missing key,
                    // and unboxing that null to double throws.
                    Ephemeris_DE_number = (short)((double)mConstants["DENUM"]);
                    // Set last, so a failure at any earlier step leaves the object unloaded and
                    // the next query retries from the start.
                    validEphemerisLoaded = true;
                    return null;
                }
            }
        }

        /// <summary>
        /// Null until a header has been loaded.
        /// </summary>
        public PhysicalConstants Constants{
            get
            {
                return mConst;
            }
        }

        /// <summary>
        /// One flag per record, true when its coefficient count is not negative. A zero count
        /// passes here; InterpolateEphemeris reports such a record when it is requested. Returns
        /// null before any header is loaded.
        /// </summary>
        public bool[] AvailableElements
        {
            get
            {
                if (mCoeffBlockInfo == null) return null;
                bool[] mask = new bool[mCoeffBlockInfo.Length];
                for (int ii = 0; ii < mask.Length; ii++)
                {
                    mask[ii] = (mCoeffBlockInfo[ii].NumCoefficients >= 0);
                }
                return mask;
            }
        }

        /// <summary>
        /// Parses the same ASCII header groups as AsciiEphemerisToBinary, but stores the dates,
        /// constants and record table in this instance instead of writing a file. Returns true only
        /// when every group up to the final one is found in order. Any parse error is caught and
        /// appended to Messages.
        /// </summary>
        private bool LoadAsciiHeader(string AsciiDirectory,
            int EphemerisDeNumber,
            bool[] BodyOutputMask,
            string BinaryOutputFilename,
            out string Messages)
        {
            Int16 ConstantCount;
            double[] Constants;
            string[] ConstantNames;
            Int16[] BlockStartIndex;
            Int16[] CoefficientsPerBlock;
            Int16[] SubIntervals;

            StreamReader sr = null;
            BinaryWriter bw = null;
            string[] title = new string[3];
            int ii, jj, kk;
            bool fSuccess = false;

            Messages = "";

            if (AsciiDirectory == null)
            {
                AsciiDirectory = "";
            }
            // Adds a backslash so the header and data file names can be appended directly; an
            // empty directory stays empty and means the current directory.
            if (AsciiDirectory.Length > 0 && (AsciiDirectory.EndsWith("\\") == false))
            {
                AsciiDirectory += "\\";
            }
            string HeaderFile = AsciiDirectory +
                "header." + EphemerisDeNumber.ToString();
            // A null mask means all records. A mask of any length other than LunarLibrations + 1
            // is rejected before any file is opened.
            if (BodyOutputMask == null)
            {
                BodyOutputMask = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
                ii = 0;
                while (ii < BodyOutputMask.Length)
                    BodyOutputMask[ii++] = true;
            }
            else if (BodyOutputMask.Length != ((int)EphemerisRecordType.LunarLibrations + 1))
            {
                Messages += "Invalid array length for BodyOutputMask\n";
                return false;
            }
            // The DE number passed in is stored first and then replaced by the DENUM constant once
            // the whole header has been read.
            Ephemeris_DE_number = (Int16)EphemerisDeNumber;

            if (!File.Exists(HeaderFile))
            {
                Messages += "Cannot find header file (" + HeaderFile + ")\n";
                return false;
            }

            try
            {
                sr = new StreamReader(HeaderFile);
            }
            catch (Exception exx)
            {
                Messages += "Cannot open header file (" + HeaderFile + ")\n";
                Messages += exx.ToString() + "\n";
                return false;
            }

            string sLine, NumberGroup;
            string[] scrubbed;
            double[] doubles;
            try
            {
                sLine = sr.ReadLine();
                // The first line must have exactly four tokens starting with KSIZE= (in any case),
                // and its fourth token is the number of doubles per data block.
                scrubbed = sLine.Split(mAsciiFieldSeparators, StringSplitOptions.RemoveEmptyEntries);
                // header contains array size specification
                if (String.Compare(scrubbed[0].ToUpperInvariant(), "KSIZE=") == 0)
                {
                    if (scrubbed.Length == 4)
                    {
                        DoublesPerBlock = Int16.Parse(scrubbed[3]);
                        // See if the file has the right group number
                        if (NextGroup(ref sr, 0x3f2))
                        {
                            // Scan next 3 non-empty lines of input
                            for (ii = 0; ii < 3; ii++)
                            {
                                string[] scrub;
                                // The first title line must split into exactly four tokens and the
                                // next two into eight each, with hyphens counted as separators.
                                // NextNonBlankLine throws otherwise, and the outer catch turns
                                // that into a false return.
                                if (ii == 0)
                                {
                                    scrub = NextNonBlankLine(ref sr, 4, mTitleFieldSeparators);
                                }
                                else
                                {
                                    scrub = NextNonBlankLine(ref sr, 8, mTitleFieldSeparators);
                                }
                                title[ii] = RebuildLine(scrub);
                            }
                            // See if the file has the right group number
                            if (NextGroup(ref sr, 0x406))
                            {
                                // Start date, end date and block span: exactly three tokens on the
                                // first non-blank line of this group.
                                scrubbed = NextNonBlankLine(ref sr, 3);
                                mStartDate = Double.Parse(scrubbed[0],mEnUs);
                                mEndDate = Double.Parse(scrubbed[1],mEnUs);
                                mBlockLengthDays = Double.Parse(scrubbed[2],mEnUs);
                                // See if the file has the right group number
                                if (NextGroup(ref sr, 0x410))
                                {
                                    scrubbed = NextNonBlankLine(ref sr, 1);
                                    ConstantCount = Int16.Parse(scrubbed[0],mEnUs);
                                    ConstantNames = new string[ConstantCount];
                                    // Scan each subsequent line of input to get the names of the constants
                                    ii = 0;
                                    do
                                    {
                                        // Names are read up to ten per line, and each line must
                                        // hold exactly the remaining count capped at ten. Example:
                                        // 23 constants are read as lines of 10, 10 and 3.
                                        jj = (ConstantCount - ii);
                                        if (jj > 10)
                                        {
                                            jj = 10;
                                        }
                                        scrubbed = NextNonBlankLine(ref sr, jj);
                                        Array.Copy(scrubbed, 0, ConstantNames, ii, scrubbed.Length);
                                        ii += scrubbed.Length;
                                    }
                                    while (ii < ConstantCount);
                                    // Number of constants
                                    if (NextGroup(ref sr, 0x411))
                                    {
                                        scrubbed = NextNonBlankLine(ref sr, 1);
                                        // The count in the values group must repeat the count from
                                        // the names group; otherwise InvalidDataException is
                                        // thrown and the method returns false.
                                        jj = Int32.Parse(scrubbed[0],mEnUs);
                                        if (jj != ConstantCount)
                                            throw new InvalidDataException("LoadAsciiHeader: constant count mismatch");

                                        Constants = new double[ConstantCount];
                                        // Scan each subsequent line of input to get the constant values
                                        ii = 0;
                                        do
                                        {
                                            // Values always come three per line, so the last line
                                            // may be padded and only the remaining count is
                                            // copied. Example: 23 values use eight lines, and the
                                            // last contributes 2 of its 3 numbers.
                                            jj = (ConstantCount - ii);
                                            if (jj > 3)
                                            {
                                                jj = 3;
                                            }
                                            scrubbed = NextNonBlankLine(ref sr, 3);
                                            doubles = ParseLongDoubles(scrubbed);
                                            Array.Copy(doubles, 0, Constants, ii, jj);
                                            ii += jj;
                                        }
                                        while (ii < ConstantCount);
                                        mConstants = new Hashtable(ConstantCount);
                                        for (ii = 0; ii < ConstantCount; ii++)
                                        {
                                            // Keys are the trimmed names, matching how
                                            // LoadBinaryEphemeris stores them; a duplicate name
                                            // throws and ends the parse.
                                            mConstants.Add(ConstantNames[ii].Trim(), Constants[ii]);
                                        }

                                        // Now block index information
                                        // See if the file has the right group number
                                        if (NextGroup(ref sr, 0x41a))
                                        {
                                            // Three lines of exactly 13 shorts each: the 1-based
                                            // start index, the coefficients per component, and the
                                            // subintervals, all indexed by record number.
                                            BlockStartIndex = ParseShorts(NextNonBlankLine(ref sr, 13));
                                            CoefficientsPerBlock = ParseShorts(NextNonBlankLine(ref sr, 13));
                                            SubIntervals = ParseShorts(NextNonBlankLine(ref sr, 13));

                                            // Only the first LunarLibrations + 1 entries of each
                                            // 13-value line are kept.
                                            mCoeffBlockInfo = new CoeffBlockInfo[(int)EphemerisRecordType.LunarLibrations + 1];
                                            for (ii = 0; ii < mCoeffBlockInfo.Length; ii++)
                                            {
                                                mCoeffBlockInfo[ii].BlockStartIndex = BlockStartIndex[ii];
                                                mCoeffBlockInfo[ii].NumCoefficients = CoefficientsPerBlock[ii];
                                                mCoeffBlockInfo[ii].SubIntervals = SubIntervals[ii];
                                            }

                                            // Seek one group ahead to find the end-of-data groupnumber
                                            if (NextGroup(ref sr, 0x42e))
                                            {
                                                // Reached only when the following group header is
                                                // found, which confirms the header content ended
                                                // where expected.
                                                mConst = new PhysicalConstants(mConstants);
                                                Ephemeris_DE_number = (Int16)((double)mConstants["DENUM"]);

                                                fSuccess = true;
                                                sr.Close();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                Messages += "Exception occurred: " + exx.ToString();
            }
            // On success the reader was already closed inside the try; on failure any open handle
            // is closed here.
            if (fSuccess) return true;
            if (bw != null) bw.Close();
            if (sr != null) sr.Close();
            return false;
        }

        /// <summary>
        /// Reads the ASCII header file named header.&lt;DE number&gt; in AsciiDirectory, then one
        /// data file per year from StartYear to EndYear, and writes a binary file that
        /// LoadEphemeris can read. Only records that are enabled in BodyOutputMask and present in
        /// the source are kept, packed contiguously. Returns true on success. On failure Messages
        /// holds the reason, and any output written so far stays on disk.
        /// </summary>
        public static bool AsciiEphemerisToBinary(int StartYear, int EndYear, int YearIncrement,
            string AsciiDirectory, int EphemerisDeNumber, bool[] BodyOutputMask,
            string BinaryOutputFilename, out string Messages)
        {
            int ii, jj, kk, ll;
            Int16 y, w;
            Int16 DoublesPerBlock;
            Int16 ConstantCount;
            double JED_Start, JED_End, BlockSpanDays;
            double[] Constants;
            string[] ConstantNames;
            Int16[] BlockStartIndex, CoefficientsPerBlock, SubIntervals;
            Int16[] BlockStartIndexRewrite;

            StreamReader sr = null;
            BinaryWriter bw = null;
            string[] title = new string[3];
            int BlockIndex, SubIndex, ComponentCount, BlockCtr;
            bool fSuccess = false;

            Messages = "";

            if (AsciiDirectory == null)
            {
                AsciiDirectory = "";
            }
            // Adds a backslash so file names can be appended directly; an empty directory means
            // the current directory.
            if (AsciiDirectory.Length > 0 && (AsciiDirectory.EndsWith("\\") == false))
            {
                AsciiDirectory += "\\";
            }
            string HeaderFile = AsciiDirectory +
                "header." + EphemerisDeNumber.ToString();
            // A null mask selects every record; a mask of the wrong length is rejected before any
            // file is opened.
            if (BodyOutputMask == null)
            {
                BodyOutputMask = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
                BlockIndex = 0;
                while (BlockIndex < BodyOutputMask.Length)
                    BodyOutputMask[BlockIndex++] = true;
            }
            else if (BodyOutputMask.Length != ((int)EphemerisRecordType.LunarLibrations + 1))
            {
                Messages += "Invalid array length for BodyOutputMask\n";
                return false;
            }

            if (!File.Exists(HeaderFile))
            {
                Messages += "Cannot find header file (" + HeaderFile + ")\n";
                return false;
            }

            try
            {
                sr = new StreamReader(HeaderFile);
            }
            catch (Exception exx)
            {
                Messages += "Cannot open header file (" + HeaderFile + ")\n";
                Messages += exx.ToString() + "\n";
                return false;
            }

            string sLine, NumberGroup;
            string[] scrubbed;
            double[] doubles;
            try
            {
                sLine = sr.ReadLine();
                scrubbed = sLine.Split(mAsciiFieldSeparators, StringSplitOptions.RemoveEmptyEntries);
                // header contains array size specification
                if (String.Compare(scrubbed[0].ToUpperInvariant(), "KSIZE=") == 0)
                {
                    if (scrubbed.Length == 4)
                    {
                        // Source block size from the KSIZE= line. Every data block header must
                        // repeat this count, and each block is read as this many doubles.
                        DoublesPerBlock = Int16.Parse(scrubbed[3]);
                        // See if the file has the right group number
                        if (NextGroup(ref sr, 0x3f2))
                        {
                            // Scan next 3 non-empty lines of input
                            for (BlockIndex = 0; BlockIndex < 3; BlockIndex++)
                            {
                                string[] scrub;
                                if (BlockIndex == 0)
                                {
                                    scrub = NextNonBlankLine(ref sr, 4, mTitleFieldSeparators);
                                }
                                else
                                {
                                    scrub = NextNonBlankLine(ref sr, 8, mTitleFieldSeparators);
                                }
                                title[BlockIndex] = RebuildLine(scrub);
                            }
                            // See if the file has the right group number
                            if (NextGroup(ref sr, 0x406))
                            {
                                scrubbed = NextNonBlankLine(ref sr, 3);
                                // These header dates are written to the output provisionally and
                                // later overwritten with the dates of the first and last data
                                // blocks actually read.
                                JED_Start = Double.Parse(scrubbed[0],mEnUs);
                                JED_End = Double.Parse(scrubbed[1],mEnUs);
                                BlockSpanDays = Double.Parse(scrubbed[2],mEnUs);
                                // See if the file has the right group number
                                if (NextGroup(ref sr, 0x410))
                                {
                                    scrubbed = NextNonBlankLine(ref sr, 1);
                                    ConstantCount = Int16.Parse(scrubbed[0],mEnUs);
                                    ConstantNames = new string[ConstantCount];
                                    // Scan each subsequent line of input to get the names of the constants
                                    BlockIndex = 0;
                                    do
                                    {
                                        jj = (ConstantCount - BlockIndex);
                                        if (jj > 10)
                                        {
                                            jj = 10;
                                        }
                                        scrubbed = NextNonBlankLine(ref sr, jj);
                                        Array.Copy(scrubbed, 0, ConstantNames, BlockIndex, scrubbed.Length);
                                        BlockIndex += scrubbed.Length;
                                    }
                                    while (BlockIndex < ConstantCount);
                                    // Number of constants
                                    if (NextGroup(ref sr, 0x411))
                                    {
                                        scrubbed = NextNonBlankLine(ref sr, 1);
                                        // The count in the values group must equal the number of
                                        // names read, or InvalidDataException is thrown and caught
                                        // below.
                                        kk = Int32.Parse(scrubbed[0],mEnUs);
                                        if (kk != ConstantCount)
                                            throw new InvalidDataException("LoadAsciiEphemeris: constant count mismatch");

                                        Constants = new double[ConstantCount];
                                        // Scan each subsequent line of input to get the constant values
                                        BlockIndex = 0;
                                        do
                                        {
                                            jj = (ConstantCount - BlockIndex);
                                            if (jj > 3)
                                            {
                                                jj = 3;
                                            }
                                            // Values always come three per line; only the
                                            // remaining count is copied from a padded last line.
                                            scrubbed = NextNonBlankLine(ref sr, 3);
                                            doubles = ParseLongDoubles(scrubbed);
                                            Array.Copy(doubles, 0, Constants, BlockIndex, jj);
                                            BlockIndex += jj;
                                        }
                                        while (BlockIndex < ConstantCount);
                                        // Now block index information
                                        // See if the file has the right group number
                                        if (NextGroup(ref sr, 0x41a))
                                        {
                                            // Three lines of exactly 13 shorts: source start
                                            // indexes (1-based), coefficients per component, and
                                            // subintervals per record.
                                            BlockStartIndex = ParseShorts(NextNonBlankLine(ref sr, 13));
                                            CoefficientsPerBlock = ParseShorts(NextNonBlankLine(ref sr, 13));
                                            SubIntervals = ParseShorts(NextNonBlankLine(ref sr, 13));
                                            // Seek one group ahead to find the end-of-data groupnumber
                                            if (NextGroup(ref sr, 0x42e))
                                            {

                                                // We have scanned all of the information in the ascii ephemeris header(s).
                                                sr.Close();

                                                // Keeps the source start indexes, because
                                                // BlockStartIndex is overwritten below with
                                                // positions in the packed output layout, while the
                                                // data copy still needs the source positions.
                                                BlockStartIndexRewrite = new Int16[BlockStartIndex.Length];
                                                Array.Copy(BlockStartIndex, BlockStartIndexRewrite, BlockStartIndex.Length);
                                                // y totals the doubles per output block, starting
                                                // with the two date slots; w is the next free
                                                // 1-based start index. Starting w at the first
                                                // record's source index keeps the same leading
                                                // offset.
                                                y = 2; // Leave space for epoch of loaded Julian day numbers
                                                w = BlockStartIndex[0];
                                                for (BlockIndex = 0; BlockIndex < BodyOutputMask.Length; BlockIndex++)
                                                {
                                                    // Kept records get consecutive ranges in record
                                                    // order. Example: if record 0 starts at 3 with 14
                                                    // coefficients and 4 subintervals, it keeps start 3
                                                    // and takes 3*14*4 = 168 doubles; w becomes 171 and
                                                    // y becomes 170, so the next kept record starts at
                                                    // 171 even when record 1 is dropped.
                                                    if (BodyOutputMask[BlockIndex] && BlockStartIndex[BlockIndex] > 0)
                                                    {
                                                        BlockStartIndex[BlockIndex] = w;
                                                        // Record index 11 has two components per coefficient
                                                        // and every other record has three, the same sizes
                                                        // the loader sums.
                                                        ComponentCount = (BlockIndex == 11) ? (Int16)2 : (Int16)3;
                                                        kk = (Int16)(CoefficientsPerBlock[BlockIndex] *
                                                            SubIntervals[BlockIndex] * ComponentCount);
                                                        w += (Int16)kk;
                                                        y += (Int16)kk;
                                                    }
                                                    else
                                                    {
                                                        // Dropped or absent records are written with zero
                                                        // start, count and subintervals. The loader
                                                        // therefore reserves no space for them, and
                                                        // InterpolateEphemeris reports them as missing when
                                                        // asked.
                                                        CoefficientsPerBlock[BlockIndex] =
                                                            BlockStartIndex[BlockIndex] =
                                                            SubIntervals[BlockIndex] = (Int16)0;
                                                    }
                                                }

                                                // FileMode.Create replaces any existing file with
                                                // that name.
                                                bw = new BinaryWriter(new FileStream(BinaryOutputFilename,
                                                    FileMode.Create, FileAccess.Write));
                                                char[] ver = new char[65];
                                                for (ii = 0; ii < ver.Length; ii++)
                                                {
                                                    ver[ii] = ' ';
                                                }
                                                // Marker string that LoadEphemeris looks for; the
                                                // loader reads it back as the first of its four
                                                // title strings.
                                                string s =
                                                    "JPL-Binary-Ephemeris Version 2.1";
                                                WriteBinaryString(ref bw, s);
                                                for (ii = 0; ii < title.Length; ii++)
                                                {
                                                    WriteBinaryString(ref bw, title[ii]);
                                                }
                                                // Offset of the start and end dates, remembered so
                                                // they can be overwritten once all data blocks have
                                                // been read.
                                                long RewriteMark = bw.BaseStream.Position;
                                                // We don't know what starting or ending dates are yet
                                                // We'll have to reset the stream position to rewrite them
                                                bw.Write(JED_Start);
                                                bw.Write(JED_End);
                                                bw.Write(BlockSpanDays);
                                                // Write size of the coefficiant block
                                                // Write number of constants
                                                bw.Write(y);
                                                // The packed block size and the constant count are
                                                // each written as Int16, matching the ReadInt16
                                                // calls in LoadBinaryEphemeris.
                                                bw.Write(ConstantCount);
                                                for (ii = 0; ii < ConstantCount; ii++)
                                                {
                                                    WriteBinaryString(ref bw, ConstantNames[ii]);
                                                    bw.Write(Constants[ii]);
                                                }
                                                // Write start index followed by coefficients per block
                                                for (ii = 0; ii < BlockStartIndex.Length; ii++)
                                                {
                                                    // One triple per source record is written with the
                                                    // packed start indexes. The loader reads one triple
                                                    // per record up to LunarLibrations and treats the
                                                    // next byte as block 0, so the two counts must
                                                    // agree.
                                                    bw.Write(BlockStartIndex[ii]);
                                                    bw.Write(CoefficientsPerBlock[ii]);
                                                    bw.Write(SubIntervals[ii]);
                                                }

                                                // NaN means no block has been read yet, so the first
                                                // block's start date is captured only once.
                                                double FirstBlockDate = Double.NaN;
                                                double LastBlockDate = Double.NaN;
                                                double[] CoefficientBlock = new double[DoublesPerBlock];
                                                // Start and end dates of the last block written. The
                                                // large negative sentinel makes the first block pass
                                                // the newer-than check and skip the continuity
                                                // check.
                                                double JulianDateOfThisBlock = -1.0E99;
                                                double JulianDateOfLastBlock = -1.0E99;
                                                string s1;
                                                StreamReader srn;
                                                short ExpectedBlockNumber;
                                                short[] DataHeader;
                                                double[] DataBlock;
                                                short BlockNumber, ArrayStartIndex;
                                                short l, m;
                                                // Year files are visited at StartYear, StartYear +
                                                // YearIncrement and so on, while not past EndYear;
                                                // YearIncrement must be positive for the loop to
                                                // end. Example: 1900 to 2000 by 20 reads six files.
                                                for (ii = StartYear; ii <= EndYear; ii += YearIncrement)
                                                {
                                                    // The file name comes from AsciiFilename. A missing
                                                    // year file makes StreamReader throw, which the
                                                    // catch turns into a false return.
                                                    s1 = AsciiDirectory +
                                                        AsciiFilename(ii, EphemerisDeNumber);
                                                    srn = new StreamReader(s1);
                                                    // Block numbers restart at 1 in every year file and
                                                    // must rise by exactly one per block.
                                                    ExpectedBlockNumber = 1;
                                                    while (true)
                                                    {
                                                        // Read the data header (2 shorts)
                                                        scrubbed = NextNonBlankLine(ref srn, 2);
                                                        // End of stream ends this year's data; blank
                                                        // trailing lines are skipped by NextNonBlankLine.
                                                        if (scrubbed == null || scrubbed.Length == 0)
                                                        {
                                                            break;
                                                        }
                                                        // DataHeader[0] is the block number and
                                                        // DataHeader[1] the coefficient count, which must
                                                        // equal the KSIZE= value.
                                                        DataHeader = ParseShorts(scrubbed);
                                                        if (DataHeader[0] != ExpectedBlockNumber)
                                                        {
                                                            throw new
                                                                InvalidDataException("LoadAsciiEphemeris: block number out of sequence");
                                                        }
                                                        // The ascii ephemeris stores data in a different order than
                                                        // we would like to read them using our interplation routine
                                                        // We quickly can read and reorder the data here.
                                                        if (DataHeader[1] != DoublesPerBlock)
                                                        {
                                                            throw new
                                                                InvalidDataException("LoadAsciiEphemeris: bad coefficient count");
                                                        }
                                                        BlockCtr = 0;
                                                        // Coefficients come three per line, and the final
                                                        // line may carry padding, so only the remaining
                                                        // count is copied. Example: 1018 doubles take 340
                                                        // lines, and the last line contributes one value.
                                                        for (BlockIndex = 0; BlockIndex < DoublesPerBlock; BlockIndex += 3)
                                                        {
                                                            // Now we can read the coefficients
                                                            scrubbed = NextNonBlankLine(ref srn, 3);
                                                            DataBlock = ParseLongDoubles(scrubbed);
                                                            jj = (DoublesPerBlock - BlockIndex);
                                                            if (jj > 3)
                                                            {
                                                                jj = 3;
                                                            }
                                                            Array.Copy(DataBlock, 0, CoefficientBlock, BlockCtr, jj);
                                                            BlockCtr += (short)jj;
                                                        }
                                                        if (Double.IsNaN(FirstBlockDate))
                                                        {
                                                            FirstBlockDate = CoefficientBlock[0];
                                                        }
                                                        // Tracks the end date of the last block read,
                                                        // including skipped duplicates; it becomes the
                                                        // file's end date.
                                                        LastBlockDate = CoefficientBlock[1];
                                                        // A block is written only if it starts more than
                                                        // 1e-6 days after the last written block, which
                                                        // drops the overlapping blocks that adjacent year
                                                        // files share. Any block written after the first
                                                        // must start exactly where the previous written
                                                        // block ended, or conversion fails.
                                                        if (CoefficientBlock[0] > (JulianDateOfThisBlock + 1.0E-6))
                                                        {
                                                            if (JulianDateOfLastBlock > 0.0)
                                                            {
                                                                if (CoefficientBlock[0] != JulianDateOfLastBlock)
                                                                    throw new
                                                                        InvalidDataException("Block start/end mismatch");
                                                            }
                                                            // Logs the distance from the previous written
                                                            // block's start; for the first block this distance
                                                            // is measured from the sentinel.
                                                            Messages += "Block span is " + (CoefficientBlock[0] - JulianDateOfThisBlock).ToString() + " days\n";
                                                            JulianDateOfThisBlock = CoefficientBlock[0];
                                                            JulianDateOfLastBlock = CoefficientBlock[1];
                                                            // Write double start and end times for all bodies in ascii ephemris block
                                                            bw.Write(CoefficientBlock[0]);
                                                            bw.Write(CoefficientBlock[1]);
                                                            // Copies each kept record's coefficients from its
                                                            // source position into the packed output in record
                                                            // order. This is the same order used when the new
                                                            // start indexes were assigned, so the header offsets
                                                            // match the data.
                                                            for (l = 0; l <= (int)EphemerisRecordType.LunarLibrations; l++)
                                                            {
                                                                if (BlockStartIndex[l] > 0)
                                                                {
                                                                    // Source start indexes are 1-based, so one is
                                                                    // subtracted to get an array index.
                                                                    ArrayStartIndex = (Int16)(BlockStartIndexRewrite[l] - 1);
                                                                    ComponentCount = (l == 11) ? (Int16)2 : (Int16)3;
                                                                    m = (Int16)(SubIntervals[l] * ComponentCount * CoefficientsPerBlock[l]);
                                                                    for (ll = 0; ll < m; ll++)
                                                                    {
                                                                        bw.Write(CoefficientBlock[ArrayStartIndex++]);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Messages += "Skipping duplicate block (JD=" +
                                                                CoefficientBlock[0] + ") in " + s1 + "\n";
                                                        }
                                                        // Skipped duplicates still advance the expected
                                                        // number, since numbering follows the order in the
                                                        // file.
                                                        ExpectedBlockNumber++;
                                                    }
                                                }
                                                // Overwrites the provisional header dates with the
                                                // first block's start and the last block's end seen
                                                // in the data.
                                                bw.BaseStream.Seek(RewriteMark, SeekOrigin.Begin);
                                                bw.Write(FirstBlockDate);
                                                bw.Write(LastBlockDate);
                                                bw.Close();
                                                fSuccess = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                // Any parse, sequence or I/O failure ends up here; the exception text is appended
                // after the general message.
                Messages += "Failed to read ascii ephemeris file(s)";
                Messages += exx.ToString();
            }
            if (fSuccess) return true;
            if (bw != null) bw.Close();
            if (sr != null) sr.Close();
            return false;
        }

        /// <summary>
        /// Reads the next non-blank line split on whitespace, requiring exactly TokenCount tokens
        /// when TokenCount is positive.
        /// </summary>
        static private string[] NextNonBlankLine(ref StreamReader sr, int TokenCount)
        {
            return NextNonBlankLine(ref sr, TokenCount, mAsciiFieldSeparators);
        }

        /// <summary>
        /// Skips lines that yield no tokens and returns null at end of stream. Throws
        /// InvalidDataException when a positive TokenCount does not match the number of tokens; a
        /// zero or negative TokenCount accepts any count.
        /// </summary>
        static private string[] NextNonBlankLine(ref StreamReader sr, int TokenCount,
            char[] FieldSeparators)
        {
            string sLine = null;
            string[] scrubbed = null;
            bool EndOfStream = false;
            do
            {
                sLine = sr.ReadLine();
                if (sLine == null)
                {
                    EndOfStream = true;
                    break;
                }
                scrubbed = sLine.Split(FieldSeparators, StringSplitOptions.RemoveEmptyEntries);
            }
            while (scrubbed == null || scrubbed.Length == 0);
            if (EndOfStream) return null;
            if (TokenCount > 0 && scrubbed.Length != TokenCount)
                throw new InvalidDataException("Invalid Ascii File Format (bad field count)");
            return scrubbed;
        }

        /// <summary>
        /// Consumes the next non-blank line and returns true only if it is exactly the word GROUP,
        /// in any case, followed by GroupNumber. Any other line, a wrong token count or a parse
        /// failure returns false, and the line is consumed either way. The loop body runs at most
        /// once, because every path either breaks or sets isValid.
        /// </summary>
        static private bool NextGroup(ref StreamReader sr, int GroupNumber)
        {
            bool isValid = false;
            try
            {
                string[] scrubbed;
                do
                {
                    scrubbed = NextNonBlankLine(ref sr, 2);
                    if (scrubbed == null || scrubbed.Length != 2 ||
                        String.Compare(scrubbed[0].ToUpperInvariant(), "GROUP") != 0)
                    {
                        break;
                    }
                    int ii = Int32.Parse(scrubbed[1],mEnUs);
                    if (ii != GroupNumber)
                    {
                        break;
                    }
                    isValid = true;
                }
                while (!isValid);
            }
            catch (Exception exx)
            { }
            return isValid;
        }

        /// <summary>
        /// Writes an Int16 character count followed by the characters in the writer's encoding;
        /// null and empty strings both become a zero count. Returns false instead of throwing if a
        /// write fails.
        /// </summary>
        static private bool WriteBinaryString(ref BinaryWriter ToWhere, string S)
        {
            bool IsSuccess = true;
            try
            {
                if (S == null || S.Length == 0)
                {
                    ToWhere.Write((Int16)0);
                }
                else
                {
                    char[] cstr = S.ToCharArray();
                    ToWhere.Write((Int16)cstr.Length);
                    ToWhere.Write(cstr);
                }
            }
            catch (Exception exx)
            {
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Reverse of WriteBinaryString: a count of zero or less yields an empty string and reads
        /// nothing more.
        /// </summary>
        static private string ReadBinaryString(ref BinaryReader FromWhere)
        {
            Int16 CharCount = FromWhere.ReadInt16();
            if (CharCount <= 0) return "";
            char[] cstr = FromWhere.ReadChars(CharCount);
            return new string(cstr);
        }

        /// <summary>
        /// Joins tokens with single spaces; null gives null and an empty array gives an empty
        /// string. Example: the tokens JPL and Planetary become "JPL Planetary".
        /// </summary>
        static private string RebuildLine(string[] Tokens)
        {
            if (Tokens == null) return null;
            if (Tokens.Length == 0) return "";
            string line = Tokens[0];
            int ii = 1;
            while (ii < Tokens.Length)
            {
                line += " " + Tokens[ii++];
            }
            return line;
        }

        /// <summary>
        /// Accepts Fortran-style exponents by upper-casing and then replacing D with E. Example:
        /// 0.125D+03 becomes 0.125E+03 and parses to 125. Null gives null; a token that cannot be
        /// parsed throws.
        /// </summary>
        static private double[] ParseLongDoubles(string[] Tokens)
        {
            if (Tokens == null) return null;
            if (Tokens.Length == 0) return new double[0];
            double[] NewVec = new double[Tokens.Length];
            for (int ii = 0; ii < Tokens.Length; ii++)
            {
                string s = Tokens[ii].ToUpperInvariant();
                s = s.Replace('D', 'E');
                NewVec[ii] = Double.Parse(s,mEnUs);
            }
            return NewVec;
        }

        /// <summary>
        /// Parses each token as a 16-bit integer with the fixed culture; a value out of range or
        /// not numeric throws, which callers catch as a format failure.
        /// </summary>
        static private Int16[] ParseShorts(string[] Tokens)
        {
            if (Tokens == null) return null;
            if (Tokens.Length == 0) return new Int16[0];
            Int16[] NewVec = new Int16[Tokens.Length];
            for (int ii = 0; ii < Tokens.Length; ii++)
            {
                string s = Tokens[ii].ToUpperInvariant();
                NewVec[ii] = Int16.Parse(s,mEnUs);
            }
            return NewVec;
        }

        /// <summary>
        /// Builds "asc", then m for a negative year or p otherwise, the absolute year padded to
        /// four digits, a dot, and the DE number. Example: year 1950 with DE 405 gives
        /// ascp1950.405, and year -100 gives ascm0100.405.
        /// </summary>
        static private string AsciiFilename(int Year, int EphemerisDeNumber)
        {
            string FilePath = "asc" +
                (((Year < 0) ? "m" : "p") +
                (Math.Abs(Year).ToString("0000") + "." + EphemerisDeNumber.ToString()));
            return FilePath;
        }

        /// <summary>
        /// Remainder with the sign of x, from a quotient truncated toward zero; returns NaN for NaN
        /// inputs or a zero divisor. Example: fmod(-7, 3) takes floor(|-7/3|) = 2, the sign product
        /// gives -2, and it returns -7 - (-6) = -1.
        /// </summary>
        private double fmod(double x, double y)
        {
            if (Double.IsNaN(x) || Double.IsNaN(y)) return Double.NaN;
            if (y == 0.0) return Double.NaN;
            double whatever = Math.Floor(Math.Abs(x / y)) *
                ((double)Math.Sign(x) * (double)Math.Sign(y));
            return x - (whatever * y);
        }

        /// <summary>
        /// Splits x into a whole part and a fraction. Example for a non-negative input: 2451545.25
        /// gives 2451545 and 0.25.
        /// </summary>
        private void ExtractIntegerAndFraction(double x, out double ipart, out double fpart)
        {
            ipart = Math.Floor(x);
            fpart = x - ipart;
            if (x < 0.0 && fpart != 0.0)
            {
                ipart -= 1.0;
                fpart += 1.0;
            }
        }

        /// <summary>
        /// Adds the whole and fractional parts of the two inputs separately, so the fraction keeps
        /// full precision, then moves the day boundary back half a day to midnight. Example:
        /// 2451545.0 and 0.25 give JulianDay 2451544.5 and FractionalDay 0.75, and
        /// ModifiedJulianDay is 51544.
        /// </summary>
        public void SplitJulianDate(double JulianDate1, double JulianDate2,
            out double JulianDay, out double ModifiedJulianDay, out double MjdReference,
            out double FractionalDay)
        {
            ExtractIntegerAndFraction(JulianDate1, out JulianDay, out FractionalDay);
            double jj, ff;
            ExtractIntegerAndFraction(JulianDate2, out jj, out ff);
            JulianDay += jj;
            FractionalDay += ff;
            JulianDay -= 0.5;
            FractionalDay += 0.5;
            // Carries whole days out of the fraction so it ends below one. For example, a fraction
            // of 1.25 becomes 0.25 with one day added.
            while (FractionalDay >= 1.0)
            {
                FractionalDay -= 1.0;
                JulianDay += 1.0;
            }
            /* Use Modified Julian Day numbers in the computation to
             * keep the accuracy as high as possible. */
            MjdReference = 2400000.5;
            ModifiedJulianDay = JulianDay - MjdReference;
        }

        /// <summary>
        /// Evaluates one record's Chebyshev series within the buffered block. RelTime is the
        /// position within the block in [0, 1); its scaled integer part picks the subinterval, and
        /// its fraction within that subinterval is mapped to [-1, 1]. Fills position and velocity
        /// for ComponentCount rows of Body, with velocity per unit of BlockTimeSpan.
        /// </summary>
        private void ChebyshevInterpolation(int CoefficientOffset, double RelTime,
            double BlockTimeSpan, int PolynomialOrder, int ComponentCount,
            int SubIntervals, out BodyState Body)
        {
            if (PolynomialOrder > ChebyshevNmax)
            {
                throw new
                    ArgumentException("Chebyshev polynomial order too large");
            }
            Body = new BodyState(3);
            if (RelTime < 0.0 || RelTime >= 1.0)
            {
                throw new ArgumentException(
                    "Chebyshev Interpolator: Invalid relative time argument");
            }
            /* Note: The integer part of the scaled relative time gives the index
             * into the array of contiguous subintervals. The fractional part
             * gives the relative time within the subinterval. We need to
             * rescale this value into the range [-1, +1] as the Chebyshev method
             * assumes. */
            double ireal;
            double ffrac;
            // Example: 4 subintervals and a RelTime of 0.6 give 2.4, so subinterval 2 with
            // fraction 0.4, which maps to the argument -0.2.
            ExtractIntegerAndFraction(RelTime * (double)SubIntervals, out ireal, out ffrac);
            int BodyIndex = (int)ireal;
            double argument = 2.0 * (double)ffrac - 1.0;
            /* Update Chebyshev polynomial storage if needed */
            if (ChebyshevArgument != argument)
            {
                // A new argument invalidates both term tables; the same argument lets a later
                // record reuse terms already built.
                ChebyshevArgument = argument;
                ChebyshevPosOrder = 0;
                ChebyshevVelOrder = 0;
            }
            // Position terms follow T0 = 1, T1 = x and Tn = 2x*T(n-1) - T(n-2), continuing from
            // the highest order already valid for this argument. Example: x = -0.2 gives T2 =
            // 2*(-0.2)*(-0.2) - 1 = -0.92.
            int ii = ChebyshevPosOrder;
            if (ii == 0)
            {
                ChebyshevPositionTerms[ii++] = 1.0;
            }
            if (ii == 1)
            {
                ChebyshevPositionTerms[ii++] = argument;
            }
            while (ii < PolynomialOrder)
            {
                ChebyshevPositionTerms[ii] =
                    2.0 * argument * ChebyshevPositionTerms[ii - 1] -
                        ChebyshevPositionTerms[ii - 2];
                ii++;
            }
            if (PolynomialOrder > ChebyshevPosOrder)
            {
                ChebyshevPosOrder = PolynomialOrder;
            }

            /* Chebyshev velocity terms are computed using both the position and
             * the velocity polynomial order values. They must be computed
             * separately. We have to start at the lowest order here, and work
             * our way forward, rather than jump directly to the highest order
             * as in the case of the position polynomials. */
            ii = ChebyshevVelOrder;
            // Velocity terms are the derivatives dTn/dx: 0, 1 and 4x for the first three, then
            // 2x*V(n-1) - V(n-2) + 2*T(n-1). They depend on the position terms just filled up to
            // PolynomialOrder, so this step must run after the position loop.
            if (ii == 0)
            {
                ChebyshevVelocityTerms[ii++] = 0.0;
            }
            if (ii == 1)
            {
                ChebyshevVelocityTerms[ii++] = 1.0;
            }
            if (ii == 2)
            {
                ChebyshevVelocityTerms[ii++] = 4.0 * argument;
            }
            while (ii < PolynomialOrder)
            {
                ChebyshevVelocityTerms[ii] =
                    2.0 * argument * ChebyshevVelocityTerms[ii - 1] -
                        ChebyshevVelocityTerms[ii - 2] +
                        2.0 * ChebyshevPositionTerms[ii - 1];
                ii++;
            }
            if (PolynomialOrder > ChebyshevVelOrder)
            {
                ChebyshevVelOrder = PolynomialOrder;
            }

            /* Interpolate a state vector (position and velocity) for each of
             * the three space coordinates. Velocities are scaled to the unit 
             * of time of the input (relative time) variable. */
            double VelocityScaleFactor = 2.0 * SubIntervals / BlockTimeSpan;
            // Each subinterval holds ComponentCount runs of PolynomialOrder coefficients, so the
            // subinterval index selects a run. Example: offset 2, subinterval 2, 3 components and
            // order 14 give start index 2 + 2*3*14 = 86.
            int ArrayStartIndex = CoefficientOffset +
                BodyIndex * ComponentCount * PolynomialOrder;
            // Each component's coefficients run contiguously, one component after another, so the
            // index simply keeps advancing.
            for (int kk = 0; kk < ComponentCount; kk++)
            {
                Body.Position[kk, 0] = 0.0;
                Body.Velocity[kk, 0] = 0.0;

                for (int jj = 0; jj < PolynomialOrder; jj++)
                {
                    double Cjk = BufferedDataBlock[ArrayStartIndex++];
                    Body.Position[kk, 0] += Cjk * ChebyshevPositionTerms[jj];
                    Body.Velocity[kk, 0] += Cjk * ChebyshevVelocityTerms[jj];
                }
            }
            // dx/dt is 2 * SubIntervals / BlockTimeSpan, because one subinterval spans
            // BlockTimeSpan / SubIntervals while x covers a width of 2. Example: a 32-day block
            // with 4 subintervals gives a factor of 0.25 per day.
            Body.Velocity *= VelocityScaleFactor;
            return;
        }

        /// <summary>
        /// Single-date form: the whole date goes in the first part and the second part is zero.
        /// </summary>
        private bool InterpolateEphemeris(double JulianDate,
            bool[] WhichRecords, out string Messages)
        {
            return InterpolateEphemeris(JulianDate, 0.0, WhichRecords, out Messages);
        }

        /// <summary>
        /// Ensures every record set in WhichRecords is interpolated at the given date into the
        /// cache fields, loading the covering block if needed. Returns false when a record is
        /// unavailable, the date is outside the file, or the seek fails. Throws on an out-of-range
        /// relative time or a misaligned block. WhichRecords needs at least one entry per cache
        /// flag, since the cache checks index it directly.
        /// </summary>
        private bool InterpolateEphemeris(double JulianDate1, double JulianDate2,
            bool[] WhichRecords, out string Messages)
        {
            bool retVal = true;
            Messages = "";
            // Load ephemeris if one isn't already loaded
            LoadEphemeris();
            // Verify that this ephemeris contains all the records requested
            int ii;
            // Records the file marks as absent are refused up front; only the overlapping prefix
            // of the two arrays is compared.
            bool[] AvailableRecords = AvailableElements;
            if (AvailableRecords == null) return false;
            int cnt = Math.Min(WhichRecords.Length, AvailableRecords.Length);
            for (ii = 0; ii < cnt; ii++)
            {
                if (WhichRecords[ii] && !AvailableRecords[ii])
                {
                    retVal = false;
                    Messages = "Ephemeris does not contain information on the requested bodies";
                    break;
                }
            }
            // There is no need to continue witout valid input...
            if (!retVal) return false;

            double jd, fracJD;
            double JulianDay1, MjdReference, FractionalDay1;
            // jd receives the midnight-aligned day and fracJD its fraction; these two key the
            // cache and drive the block lookup below.
            SplitJulianDate(JulianDate1, JulianDate2, out jd, out
                MjdReference, out JulianDay1, out fracJD);

            double JulianDate = JulianDate1 + JulianDate2;

            bool FoundCached;

            // First check if cached results are good
            if (mCachedJulianDay == jd && mCachedPartialDay == fracJD)
            {
                // Cached values are for the same epoch!
                // If we already have the correct flags set, we're done here
                FoundCached = true;
                // Same epoch: the cached values are reused unless some requested record has not
                // been computed yet. In that case the existing flags stay set and only the missing
                // records are interpolated.
                for (ii = 0; ii < mCachedFlags.Length; ii++)
                {
                    FoundCached &= (!WhichRecords[ii] || mCachedFlags[ii]);
                }
                if (FoundCached) return true; // Cached Okay!
            }
            else
            {
                // New epoch: every cached record is invalidated before the new key is stored.
                for (ii = 0; ii < mCachedFlags.Length; ii++)
                    mCachedFlags[ii] = false;
                mCachedJulianDay = jd;
                mCachedPartialDay = fracJD;
            }

            // Passed cache check, load new data
            // Compute time relative to start of block
            BodyState Body = new BodyState(3);

            // The start is inclusive and the end exclusive, checked against the summed date.
            if (jd < mStartDate || JulianDate >= mEndDate)
            {
                return false;
            }
            else
            {
                // Example: start 2287184.5, 32-day blocks, jd 2451544.5 and fracJD 0.5. (2451544.5
                // - 2287184.5) / 32 = 5136.25, so block 5136 starts at 2451536.5, and the relative
                // time is (8 + 0.5) / 32 = 0.265625.
                long BlockIndex = (long)Math.Floor((jd - mStartDate) / mBlockLengthDays);
                double JulianDateStart = mStartDate + BlockIndex * mBlockLengthDays;
                double JulianDateRelT = (jd - JulianDateStart);
                JulianDateRelT = (JulianDateRelT + fracJD) / mBlockLengthDays;
                // Guards the [0, 1) range that ChebyshevInterpolation requires; the floor above
                // normally keeps the value there.
                if (JulianDateRelT < 0.0 || JulianDateRelT >= 1.0)
                {
                    throw new InvalidOperationException(
                        "InterpolateEphemeris: invalid relative time computed.");
                }
                // Do we need to load new data, or does the current buffer contain
                // the data we need to perfom the interpolation?
                if (BlockIndex != BufferedBlockNumber)
                {
                    // The new block number is recorded before reading, so the buffer tag follows
                    // the seek.
                    BufferedBlockNumber = BlockIndex;
                    // Block k starts k * DoublesPerBlock * 8 bytes after the header, at 8 bytes
                    // per double.
                    long ByteOffset = LengthOfHeader + (BlockIndex * DoublesPerBlock * 8);
                    if (fpBinaryFile.BaseStream.Seek(ByteOffset, SeekOrigin.Begin) != ByteOffset)
                    {
                        return false;
                    }
                    // Reads exactly DoublesPerBlock doubles; the final pass of the loop reads
                    // nothing.
                    for (ii = 0; ii <= DoublesPerBlock; ii++)
                    {
                        if (ii < DoublesPerBlock)
                        {
                            BufferedDataBlock[ii] = fpBinaryFile.ReadDouble();
                        }
                    }
                    // The first double of each block is its start date and must agree with the
                    // date the index arithmetic expects. Only a stored start later than expected
                    // by more than 1e-6 days raises the error.
                    double BlockStart = BufferedDataBlock[0];
                    double JDLoadError = (BlockStart - JulianDateStart);
                    if (JDLoadError > 1.0E-6)
                    {
                        string err = String.Format(
                            "Interpolate Ephemeris: block data error, check={0}, block start={1}, error={2}",
                            BlockStart.ToString("0.000000000"),
                            JulianDateStart.ToString("0.000000000"),
                            JDLoadError.ToString("0.000000000"));
                        throw new DataMisalignedException(err);
                    }
                }

                // All loaded data has been double checked, now check flags and
                // load ephemeris component data if it isn't already there.

                // First deal with Chebyshev fitted data 

                for (ii = (int)EphemerisRecordType.Mercury;
                    ii < (int)EphemerisRecordType.Nutations; ii++)
                {
                    if (WhichRecords[ii] && !mCachedFlags[ii])
                    {
                        // A zero or negative count means the record was not written. The loop goes
                        // on with the other records and the method returns false.
                        if (mCoeffBlockInfo[ii].NumCoefficients <= 0)
                        {
                            Messages += "Ephemeris does not contain data for " +
                                ((EphemerisRecordType)ii).ToString() +
                                "\n";
                            retVal = false;
                        }
                        else
                        {
                            // Block start indexes are 1-based, so one is subtracted to index
                            // BufferedDataBlock; the three components are the three space
                            // coordinates.
                            ChebyshevInterpolation(
                                mCoeffBlockInfo[ii].BlockStartIndex - 1,
                                JulianDateRelT,
                                mBlockLengthDays,
                                mCoeffBlockInfo[ii].NumCoefficients,
                                3,
                                mCoeffBlockInfo[ii].SubIntervals,
                                out mCachedStates[ii]);
                            // Convert from km to AU for position, velocity
                            mCachedStates[ii].Position *= mConst.AuPerKm;
                            // Both position and velocity are scaled by AuPerKm; velocity is
                            // already per unit of mBlockLengthDays after the interpolation.
                            mCachedStates[ii].Velocity *= mConst.AuPerKm;

                            // Marks the record valid for this epoch, so a later request at the
                            // same date skips it.
                            mCachedFlags[ii] = true;
                        }
                    }
                }
                ii = (int)EphemerisRecordType.Nutations;
                if (WhichRecords[ii] && !mCachedFlags[ii])
                {
                    if (mCoeffBlockInfo[ii].NumCoefficients <= 0)
                    {
                        Messages += "Ephemeris does not contain data for nutations\n";
                        retVal = false;
                    }
                    else
                    {
                        BodyState Nutations;
                        // Two components: row 0 gives the longitude value and row 1 the obliquity
                        // value, with their rates taken from the velocity rows. No unit conversion
                        // is applied.
                        ChebyshevInterpolation(
                            mCoeffBlockInfo[ii].BlockStartIndex - 1,
                            JulianDateRelT,
                            mBlockLengthDays,
                            mCoeffBlockInfo[ii].NumCoefficients,
                            2,
                            mCoeffBlockInfo[ii].SubIntervals,
                            out Nutations);
                        mCachedNutation.Longitude = Nutations.Position[0, 0];
                        mCachedNutation.Obliquity = Nutations.Position[1, 0];
                        mCachedNutation.LongitudeRate = Nutations.Velocity[0, 0];
                        mCachedNutation.ObliquityRate = Nutations.Velocity[1, 0];
                        mCachedFlags[ii] = true;
                    }
                }
                ii = (int)EphemerisRecordType.LunarLibrations;
                if (WhichRecords[ii] && !mCachedFlags[ii])
                {
                    if (mCoeffBlockInfo[ii].NumCoefficients <= 0)
                    {
                        Messages += "Ephemeris does not contain data for lunar librations\n";
                        retVal = false;
                    }
                    else
                    {
                        // Librations use three components and are stored without unit conversion.
                        ChebyshevInterpolation(
                            mCoeffBlockInfo[ii].BlockStartIndex - 1,
                            JulianDateRelT,
                            mBlockLengthDays,
                            mCoeffBlockInfo[ii].NumCoefficients,
                            3,
                            mCoeffBlockInfo[ii].SubIntervals,
                            out mCachedLunarLibration);
                        mCachedFlags[ii] = true;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the nutation record at the date through the shared cache. The out value starts
        /// as the current cached nutation, so on failure it holds whatever was cached before.
        /// </summary>
        public bool GetNutations(double JulianDate,
            out NutationState Nutations, out string Messages)
        {
            LoadEphemeris();

            bool retVal = false;
            bool[] mask = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
            Nutations = mCachedNutation;
            LoadEphemeris();
            if (JulianDate < mStartDate || JulianDate > mEndDate)
            {
                Messages = "Ephemeris does not contain the requested date\n";
                return false;
            }
            // Only the nutation record is requested; the loop clears entries that a new array
            // already holds as false.
            for (int ii = 0; ii < (int)EphemerisRecordType.Nutations; ii++)
            {
                mask[ii] = false;
            }
            mask[(int)EphemerisRecordType.Nutations] = true;
            retVal = InterpolateEphemeris(JulianDate, mask, out Messages);
            if (retVal)
            {
                Nutations = mCachedNutation;
            }
            return retVal;
        }

        /// <summary>
        /// Requests only the libration record. The date range check is left to
        /// InterpolateEphemeris, which returns false outside the file; on failure the out value
        /// holds the previously cached librations.
        /// </summary>
        public bool GetLunarLibrations(double JulianDate,
            out BodyState Librations,
            out string Messages)
        {
            LoadEphemeris();

            bool[] mask = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
            Librations = mCachedLunarLibration;
            for (int ii = 0; ii < (int)EphemerisRecordType.Nutations; ii++)
            {
                mask[ii] = false;
            }
            mask[(int)EphemerisRecordType.LunarLibrations] = true;
            bool retVal = InterpolateEphemeris(JulianDate, mask, out Messages);
            if (retVal)
            {
                Librations = mCachedLunarLibration;
            }
            return retVal;
        }

        /// <summary>
        /// Single-date overload that forwards with a zero second part.
        /// </summary>
        public bool GetLocation(double JulianDate,
            CelestialBody Target, CelestialBody Center,
            out BodyState TargetState, out string Messages)
        {
            return GetLocation(JulianDate, 0.0, Target, Center, out TargetState, out Messages);
        }

        /// <summary>
        /// Computes the state of Target relative to Center from the cached records, with positions
        /// in AU. Earth and Moon are derived from the Earth-Moon barycenter record and the Moon
        /// record, the latter taken as Moon relative to Earth. The solar system barycenter is the
        /// zero origin. When Target equals Center, nothing is interpolated and the newly
        /// constructed TargetState is returned with true.
        /// </summary>
        public bool GetLocation(double JulianDate1, double JulianDate2,
            CelestialBody Target, CelestialBody Center,
            out BodyState TargetState, out string Messages)
        {

            // Consts for computing earth/moon barycenter
            double[] BarycenterConsts = new double[2];
            // Ephemeris record mask
            bool[] mask = new bool[(int)EphemerisRecordType.LunarLibrations + 1];
            TargetState = new BodyState(3);
            Messages = "";

            LoadEphemeris();

            // Mass fractions from the Earth/Moon mass ratio r: 1/(1+r) and r/(1+r). Example: r =
            // 81 gives about 0.0122 and 0.9878.
            BarycenterConsts[0] = 1.0 / (1.0 + mConst.EarthMoonMassRatio);
            BarycenterConsts[1] = mConst.EarthMoonMassRatio * BarycenterConsts[0];

            // Check input date against ephemeris time span
            int ii;
            // Clears entries below LunarLibrations; the array is newly allocated, so they are
            // already false.
            for (ii = 0; ii < (int)EphemerisRecordType.LunarLibrations; ii++)
            {
                mask[ii] = false;
            }
            int kk;
            double JulianDate = JulianDate1 + JulianDate2;
            // Inclusive on both ends here; InterpolateEphemeris then applies its own stricter end
            // check.
            if (JulianDate < mStartDate || JulianDate > mEndDate)
            {
                Messages = "Ephemeris does not contain data for requested date\n";
                return false;
            }
            // Interpolate the target state
            if (Target != Center)
            {
                CelestialBody[] Bodies = new CelestialBody[] { Target, Center };
                foreach (CelestialBody body in Bodies)
                {
                    // The barycenter and nutation entries need no record, and Earth or Moon need
                    // both the barycenter and Moon records. Any other body uses its CelestialBody
                    // value directly as a record index, so that enum's numbering must line up with
                    // EphemerisRecordType.
                    switch (body)
                    {
                        case CelestialBody.SolarSystemBarycenter:
                            // This body should never appear in the list of targets
                            continue;
                        case CelestialBody.Nutation:
                            continue;
                        case CelestialBody.Moon:
                        case CelestialBody.Earth:
                            mask[(int)EphemerisRecordType.EMB] = true;
                            mask[(int)EphemerisRecordType.Moon] = true;
                            continue;
                        default:
                            mask[(int)body] = true;
                            continue;
                    }
                };

                // The message from InterpolateEphemeris is kept, and a general reason is appended.
                if (!InterpolateEphemeris(JulianDate1, JulianDate2, mask, out Messages))
                {
                    Messages = Messages + "Cannot interpolate ephemeris for requested information\n";
                    return false;
                }

                // Normally the vector will be position @[0] from position @[1]
                CelestialBody[] Orders = new CelestialBody[] { Target, Center };
                BodyState[] BodyStates = new BodyState[2];
                for (kk = 0; kk < Orders.Length; kk++)
                {
                    switch (Orders[kk])
                    {
                        case CelestialBody.SolarSystemBarycenter:
                            BodyStates[kk] = new BodyState(3);
                            for (ii = 0; ii < 3; ii++)
                            {
                                BodyStates[kk].Position[ii, 0] = 0.0;
                                BodyStates[kk].Velocity[ii, 0] = 0.0;
                            }
                            break;
                        case CelestialBody.Earth:
                            // Earth = barycenter - Moon/(1+r): the barycenter lies 1/(1+r) of the
                            // Earth-Moon distance from Earth toward the Moon.
                            BodyStates[kk].Position = mCachedStates[(int)EphemerisRecordType.EMB].Position -
                                BarycenterConsts[0] *
                                    mCachedStates[(int)EphemerisRecordType.Moon].Position;
                            BodyStates[kk].Velocity = mCachedStates[(int)EphemerisRecordType.EMB].Velocity -
                                BarycenterConsts[0] *
                                    mCachedStates[(int)EphemerisRecordType.Moon].Velocity;
                            break;
                        case CelestialBody.Moon:
                            // Moon = barycenter + r/(1+r) * Moon record, the remaining share of
                            // the same Earth-to-Moon vector.
                            BodyStates[kk].Position = mCachedStates[(int)EphemerisRecordType.EMB].Position +
                                BarycenterConsts[1] *
                                    mCachedStates[(int)EphemerisRecordType.Moon].Position;
                            BodyStates[kk].Velocity = mCachedStates[(int)EphemerisRecordType.EMB].Velocity +
                                BarycenterConsts[1] *
                                    mCachedStates[(int)EphemerisRecordType.Moon].Velocity;
                            break;
                        default:
                            // Other bodies are taken directly from the cache, already scaled to
                            // AU.
                            BodyStates[kk] = mCachedStates[(int)Orders[kk]];
                            break;
                    }
                }

                // Results are correct assuming Bodies[0] = Target
                TargetState.Position = BodyStates[0].Position -
                    BodyStates[1].Position;
                // Target minus Center gives the vector from Center to Target, and the velocities
                // are subtracted the same way.
                TargetState.Velocity = BodyStates[0].Velocity -
                    BodyStates[1].Velocity;
            }
            return true;
        }
    }
}
