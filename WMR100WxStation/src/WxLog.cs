/*
 * WxLog keeps an in-memory list of weather records that is backed by a delimited text log file.
 * Load parses the file header with ReadHeader, splits each row with SplitRecord and rebuilds the
 * rain totals through a RainProcessor. Add then appends each new station reading both to memory
 * and to the file, formatting it with CsvData and writing it with AppendToFile. The file's CULTURE
 * line sets the list separator, number format and date and time patterns used for reading and
 * writing. Maintenance routines (backup, trim, consolidation, tip-column and culture upgrades)
 * copy a file line by line into a temporary file and swap it in. Analysis routines (rain totals,
 * gusts, wind reports, daily extremes, Sager trends, atmospheric tides) scan the list backwards
 * from its newest record. Add relies on the rain processor that Load creates, and the tide tables
 * are filled on a background thread before TidalEstimate and SagerAnalysis can use them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WMR100WxStation {
	/// <summary>
	/// Records in mLog are held in data units (mDataUnits); values are converted from or to log
	/// units (mLogUnits) only when a file is read or written.
	/// </summary>
	public class WxLog {
		/// <summary>
		/// File name only; LogFilePath joins it to mLogFileDirectory, which must already end in a
		/// backslash.
		/// </summary>
		private string mLogFilename = "WxLog.csv";
		/// <summary>
		/// When true, the disk methods return early or refuse, and records arrive through
		/// AddRemoteRecord or DeserializeWxLog instead.
		/// </summary>
		private bool mRemoteLog;
		/// <summary>
		/// Set by Load when the log directories cannot be validated. After that AppendToFile
		/// reports success without writing, and Trim, BackupCheck, WriteProcessedLog and
		/// WriteDailyExtremes refuse to run.
		/// </summary>
		private bool mNoLogFile;
		private bool mCanUseGui;
		/// <summary>
		/// Boxed WxLogRecord values, oldest first. The backward scans in the analysis methods
		/// depend on this order, which Add keeps by refusing any record that is not newer than the
		/// last one.
		/// </summary>
		private ArrayList mLog;
		private string mLogFileDirectory;
		/// <summary>
		/// Time of the first usable record read by Load. After a trim it becomes the oldest kept
		/// record. BackupCheck uses it as the start of each backup file name.
		/// </summary>
		private DateTime mLogStartTime;
		/// <summary>
		/// Units of the records in memory; mLogUnits are the units written in the file header, and
		/// every column is converted between the two.
		/// </summary>
		private WxUnits mDataUnits;
		private WxUnits mLogUnits;
		/// <summary>
		/// True when the file's data header has a Tips column at index 10; mLogTipsInconsistent is
		/// raised when any row's field count disagrees with it.
		/// </summary>
		private bool mLogIncludesTips;
		private bool mLogTipsInconsistent;
		/// <summary>
		/// Set by RainCalibrationChanged and by Load. The next Add consumes it, pushing the new
		/// bucket size and scale factor into the rain processor before it feeds in a rain value.
		/// </summary>
		private bool mRainCalChanged;
		private bool mUseBucketTips;
		private bool mUseAdjustedRain;
		/// <summary>
		/// Created by Load (on both its success and failure paths). It turns cumulative station
		/// rain into adjusted rain and tip-count rain.
		/// </summary>
		private RainProcessor mRainProc;
		/// <summary>
		/// Bucket size in data rain units. It starts from settings and may be replaced by the size
		/// encoded in the file's tip fields.
		/// </summary>
		private double mRainBucketSize;
		private double mRainCalFactor;
		private WxUnits mDisplayUnits;
		private DateTime mRainTotalSince;
		/// <summary>
		/// Rain totals from the file header. After a Load with a cutoff they hold the totals
		/// reached at the first kept record, and Trim writes them into the trimmed file's header.
		/// </summary>
		private double mInitialRain;
		private double mInitialTipRain;
		/// <summary>
		/// Every character of the list separator, used with string.Split so that each character
		/// splits fields.
		/// </summary>
		private char[] mSeparatorChars;
		/// <summary>
		/// Per-minute daily tide curves of 1440 values, indexed by minutes since midnight. SLP, QNH
		/// and QFE are filled by TidesUpdateWorker.
		/// </summary>
		private double[] mSlpTides;
		private double[] mQnhTides;
		private double[] mQfeTides;
		private double[] mTideAmplitudes;
		private double[] mTidePhases;
		/// <summary>
		/// Validity flags for the tide curves: index 0 SLP, 1 QNH, 2 QFE. TidalEstimate returns 0
		/// for a kind whose flag is false.
		/// </summary>
		private bool[] mTidesValid = new bool[3];
		private bool mTidesBeingUpdated;
		/// <summary>
		/// Background tide computation. UpdateAtmosphericTides starts it, polls it and times it out
		/// using the start time, and allows at most one run per 24 hours through mLastTidalUpdate.
		/// </summary>
		private Thread mTideUpdateThread;
		private DateTime mTideUpdateStartTime = new DateTime(0);
		private DateTime mLastTidalUpdate = new DateTime(0);
		/// <summary>
		/// Culture that the file is read and written in. The separator and format fields below are
		/// derived from it by SetupCulture, and these defaults are overwritten in the constructor.
		/// </summary>
		private CultureInfo mLogFileCulture;
		private string mListSeparator = ",";
		private string mDateSeparator = "/";
		private string mTimeSeparator = ":";
		private string mDateFormat = "MM/dd/yyyy";
		private string mTimeFormat = "HH:mm:ss";
		/// <summary>
		/// Kept across BackupCheck calls because compression keeps running after the call returns;
		/// while it is Busy the next backup check is skipped.
		/// </summary>
		private FileCompressor mLogCompressor;

		/// <summary>
		/// Copied into the rain processor's glitch tolerance each time Load builds one, so it must
		/// be set before Load.
		/// </summary>
		public double mRainGlitchSizeInches;

		/// <summary>
		/// Starts with the machine's current culture until Load reads the file's own culture. For a
		/// local log it checks the directories without creating them, which also sets
		/// mLogFileDirectory from settings; the result and the message are discarded.
		/// </summary>
		public WxLog(WxUnits DataUnits, WxUnits DisplayUnits, bool Remote) {
			mLogFileCulture = CultureInfo.CurrentCulture;
			SetupCulture();
			mLogCompressor = null;
			mLog = new ArrayList();
			mDataUnits = DataUnits;
			mDisplayUnits = DisplayUnits;
			// Log start defaults to the current time in data units until Load finds the first
			// record.
			mLogStartTime = WxDateUnit.Convert(DateTime.UtcNow, false, 0, mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			mRainCalFactor = WsdlServerSettings.Default.RainGuageScaleFactor;
			mTidesValid.Initialize();
			mRemoteLog = Remote;
			if(!Remote) {
				string msg;
				ValidateLogFileLocation(false, out msg);
			}
		}

		/// <summary>
		/// Exceptions from the compressor cleanup are ignored so that shutdown always finishes and
		/// drops the reference.
		/// </summary>
		public void Shutdown() {
			if (mLogCompressor != null) {
				try {
					mLogCompressor.Cleanup();
				} catch {
				}
				mLogCompressor = null;
			}
		}

		/// <summary>
		/// Derives separators and formats from mLogFileCulture, so it must be called again whenever
		/// that culture changes. The time pattern is forced to 24-hour form: "h:mm tt" loses its
		/// t's to give "h:mm ", loses the space to give "h:mm", and ends as "H:mm".
		/// </summary>
		private void SetupCulture() {
			mListSeparator = mLogFileCulture.TextInfo.ListSeparator;
			mSeparatorChars = mListSeparator.ToCharArray();
			DateTimeFormatInfo dtfi = mLogFileCulture.DateTimeFormat;
			mDateSeparator = dtfi.DateSeparator;
			mTimeSeparator = dtfi.TimeSeparator;
			mDateFormat = dtfi.ShortDatePattern;
			mTimeFormat = dtfi.ShortTimePattern;
			mTimeFormat = mTimeFormat.Replace("t", "");
			mTimeFormat = mTimeFormat.Replace(" ", "");
			mTimeFormat = mTimeFormat.Replace("h", "H");
		}

		/// <summary>
		/// Reads only the first line and splits it on ';' rather than on the list separator, so the
		/// CULTURE line can be read before the culture is known. Returns null if the file cannot be
		/// opened, is empty, has no "CULTURE;name" line, or names an unknown culture.
		/// </summary>
		public static CultureInfo Culture(string Filename) {
			CultureInfo ret = null;
			StreamReader sr;
			try {
				sr = new StreamReader(Filename);
			} catch {
				sr = null;
			}
			if (sr == null) return null;
			string Head = sr.ReadLine();
			if (Head == null) {
				sr.Close();
				return null;
			}
			char[] SepChars = new char[] { ';' };
			string[] Hdr = Head.Split(SepChars);
			// The line must have exactly two parts, with the keyword matched case-insensitively.
			if (Hdr.Length == 2 && string.Compare(Hdr[0], "CULTURE", StringComparison.OrdinalIgnoreCase) == 0) {
				try {
					ret = new CultureInfo(Hdr[1]);
				} catch {
					ret = null;
				}
			}

			sr.Close();
			return ret;
		}
		
		/// <summary>
		/// When false, the dialogs in Load, CreateNewLogFile and LogUnitsMismatch are skipped and
		/// their default choices are taken.
		/// </summary>
		public bool GuiEnabled {
			get {return mCanUseGui;}
			set { mCanUseGui = value;}
		}
		
		/// <summary>
		/// Delegates to the rain processor. Before Load creates one, the getter reports false and
		/// the setter does nothing.
		/// </summary>
		public bool RainGaugeDownForMaintenance {
			get {
				if (mRainProc == null) return false;
				return mRainProc.DownForMaintenance;
			}
			set {
				if (mRainProc == null) return;
				mRainProc.DownForMaintenance = value;
			}
		}
		
		public bool UseBucketTips {
			get { return mUseBucketTips; }
			set { mUseBucketTips = value; }
		}
		
		public bool UseAdjustedRain {
			get { return mUseAdjustedRain; }
			set { mUseAdjustedRain = value; }
		}
		
		/// <summary>
		/// Reflects the file header as read, not the UseBucketTips preference.
		/// </summary>
		public bool ContainsBucketTips {
			get { return mLogIncludesTips; }
		}
		
		public WxUnits DisplayUnits {
			get { return mDisplayUnits; }
			set { mDisplayUnits = value; }
		}
		
		/// <summary>
		/// Returns a copy, so changing the result does not touch the list. Code that needs to
		/// update a record, like the back-fill in Load, writes it back through mLog.
		/// </summary>
		public WxLogRecord this[int index] {
			get { return ((WxLogRecord)mLog[index]).Clone(); }
		}
		
		public int Size { get { return mLog.Count; } }
		
		/// <summary>
		/// The getter may add the trailing backslash to the stored field. The setter calls EndsWith
		/// on the value, so it must not be null.
		/// </summary>
		public string LogFileDirectory {
			get {
				if (mLogFileDirectory == null) return null;
				if (!mLogFileDirectory.EndsWith("\\")) mLogFileDirectory+="\\";
				return mLogFileDirectory;
			}
			set {
				mLogFileDirectory = value;
				if (!mLogFileDirectory.EndsWith("\\")) mLogFileDirectory+="\\";
			}
		}
		
		public string LogFileName {
			get { return mLogFilename; }
			set { mLogFilename = value; }
		}
		
		/// <summary>
		/// Plain concatenation, which is correct only because both setters of mLogFileDirectory
		/// guarantee a trailing backslash.
		/// </summary>
		public string LogFilePath {
			get { return mLogFileDirectory+mLogFilename; }
		}
		
		public DateTime RainTotalResetTime {
			get { return mRainTotalSince; }
			set { mRainTotalSince = value; }
		}
		
		/// <summary>
		/// Settings store the bucket size in inches, so it is converted to the data rain unit. The
		/// flag makes the next Add apply both values.
		/// </summary>
		public void RainCalibrationChanged() {
			mRainCalChanged = true;
			mRainBucketSize = WxLengthUnit.Convert(WsdlServerSettings.Default.RainGuageBucketSize,
								LengthUnit.ins, mDataUnits.Rain);
			mRainCalFactor = WsdlServerSettings.Default.RainGuageScaleFactor;
		}
		
		public void Remove(WxLogRecord Record) { mLog.Remove(Record);}
		public void RemoveAt(int index) { mLog.RemoveAt(index);}
		
		/// <summary>
		/// Blank, null and "?" fields give DefaultValue, as does any text that fails to parse.
		/// Parsing uses the file culture, so under a culture with a comma decimal separator "1,5"
		/// reads as 1.5.
		/// </summary>
		private double ParseDouble(string S, double DefaultValue) {
			if (S == null || S.Length == 0 || S == "?") return DefaultValue;
			double x = DefaultValue;
			try {
				x = double.Parse(S, mLogFileCulture);
			} catch {
				x = DefaultValue;
			}
			return x;
		}
		
		/// <summary>
		/// Counts fields using the current file separator. Null gives 0, while an empty string
		/// gives 1.
		/// </summary>
		private int FieldCount(string s) {
			if (s == null) return 0;
			string[] v = s.Split(mSeparatorChars);
			return v.Length;
		}
		
		/// <summary>
		/// Static form for callers that have a culture but no loaded instance.
		/// </summary>
		private static int FieldCount(string s, CultureInfo FileCulture) {
			if (s == null) return 0;
			string[] v = s.Split(FileCulture.TextInfo.ListSeparator.ToCharArray());
			return v.Length;
		}

		/// <summary>
		/// Expected layout: an optional "CULTURE;name" line, an 8-field units-name line, a
		/// units-value line, an optional two-line initial rain block (a 2-field label line then its
		/// values), and a data header of at least 14 fields. On success the reader is left just
		/// past the data header. Any read past the end of the file throws and is reported through
		/// Msgs with a false result. The culture defaults to en-US.
		/// </summary>
		private static bool ReadHeader(StreamReader sr, out bool CultureSpecified,
				out CultureInfo LogCulture, out WxUnits LogUnits,
				out bool ContainsInitialRainTotals, out double InitialRain, out double InitialTipRain,
				out bool ContainsTips, out string Msgs) {
			bool ret = true;
			Msgs = "";
			LogCulture = new CultureInfo("en-US");
			LogUnits = new WxUnits();
			
			CultureSpecified = false;
			ContainsInitialRainTotals = false;
			InitialRain = InitialTipRain = 0;
			ContainsTips = false;

			string[] tmp;
			string Line, LSep;
			char[] sep;

			try {
				Line = sr.ReadLine();
				// Files without this line are treated as en-US, which decides how the separators
				// below are split.
				if (Line.StartsWith("CULTURE", StringComparison.OrdinalIgnoreCase)) {
					tmp = Line.Split(new char[]{';'});
					LogCulture = new CultureInfo(tmp[1]);
					if (LogCulture == null) {
						Msgs +="Invalid culture (language) specified in log file\r\n";
						ret = false;
					} else {
						CultureSpecified = true;
					}
					Line = sr.ReadLine();
				}

				LSep = LogCulture.TextInfo.ListSeparator;
				sep = LSep.ToCharArray();
				// This line holds the unit names; its field count is checked only after the next
				// line, the unit values, has been read.
				tmp = Line.Split(sep);
				
				Line = sr.ReadLine();	// units values
				
				if (tmp.Length == 8) {
					LogUnits = WxUnits.Parse(Line, LogCulture);
				} else {
					Msgs +="Invalid field count in units header ("+tmp.Length.ToString()+")\r\n";
					ret = false;
				}
				
				Line = sr.ReadLine();

				// A two-field line can only be the initial rain label, since the data header has
				// at least 14 fields.
				tmp = Line.Split(sep);
				if (tmp.Length == 2) {
					ContainsInitialRainTotals = true;
					Line = sr.ReadLine();
					tmp = Line.Split(sep);
					// The line after the label holds the two values, parsed in the file culture.
					if (tmp.Length == 2) {
						bool b = double.TryParse(tmp[0], NumberStyles.Any, LogCulture,
									out InitialRain);
						b = b && double.TryParse(tmp[1], NumberStyles.Any, LogCulture,
									out InitialTipRain);
						
						if (!b) {
							Msgs += "Invalid initial rain count field(s) in log file\r\n";
							ret = false;
						}
						Line = sr.ReadLine();
					} else {
						ret = false;
					}
				}
				
				tmp = Line.Split(sep);
				// Ten fixed columns plus UV and at least one sensor group make 14. Index 10 is
				// "Tips" only in headers written with bucket tips.
				if (tmp.Length < 14) {
					Msgs +="Invalid data header field count in log file (";
					Msgs +=tmp.Length.ToString()+")\r\n";
					ret = false;
				} else {
					ContainsTips = (string.Compare(tmp[10], "Tips", true) == 0);
				}
				
			} catch (Exception e) {
				Msgs +="Error while reading log file header:\r\n";
				Msgs +=e.ToString()+"\r\n";
				ret = false;
			}
			return ret;
		}
		
		//------------------------------------------------------------------

		private bool ValidateLogFileLocation(bool Create, out string msg) {
			msg = "";
			bool ret = true;
			try {
				if (!WsdlServerSettings.Default.LogFilePath.EndsWith("\\")) {
					WsdlServerSettings.Default.LogFilePath += "\\";
					WsdlServerSettings.Default.Save();
				}
				if (!WsdlServerSettings.Default.LogFileBackupPath.EndsWith("\\")) {
					WsdlServerSettings.Default.LogFileBackupPath += "\\";
					WsdlServerSettings.Default.Save();
				}

				mLogFileDirectory = WsdlServerSettings.Default.LogFilePath;
				if (!Directory.Exists(mLogFileDirectory)) {
					msg += "\nLog file directory does not exist.";
					if (Create) {
						Directory.CreateDirectory(WsdlServerSettings.Default.LogFilePath);
						msg += "\nLog file directory created.";
					} else {
						ret = false;
					}
				}
				if (!Directory.Exists(WsdlServerSettings.Default.LogFileBackupPath)) {
					msg += "\nLog file backup directory does not exist.";
					if (Create) {
						Directory.CreateDirectory(WsdlServerSettings.Default.LogFileBackupPath);
						msg += "\nLog file backup directory created.";
					} else {
						ret = false;
					}
				}
			} catch(Exception e) {
				ret = false;
				msg += "\nERROR: Cannot open or create the log file and/or the backup directories.\r\n";
				msg += "Please edit program options and specify a valid location\r\n";
				msg += "for the weather log file and backups.\r\n";
				msg += e.ToString();
			}
			return ret;
		}

		/// <summary>
		/// The settings' log units differ from the units in the file. OK, or no GUI, makes the
		/// settings follow the file and returns true. Cancel opens a file dialog whose result is
		/// ignored and returns false with Info set, so Load hands that text back and loads nothing.
		/// </summary>
		private bool LogUnitsMismatch(out string Info) {
			Info = null;
			string msg;
			if (mCanUseGui) {
				msg = "Recently specified units for the weather log are different\n";
				msg += "than units used in the active weather log file:\n\n";
				msg += LogFilePath;
				msg += "\n\nThis condition cannot be ignored.\n\n";
				msg += "You must choose one of the following options:\n\n";

				msg += "Press OK to discard new settings. Units will revert to those\n";
				msg += "used in the active log file.\n\n";

				msg += "Press CANCEL to access a file dialog.\n";
				msg += "Using the dialog, delete, move or rename the weather\n";
				msg += "log file. When finished, close the dialog (it does not\n";
				msg += "matter if you press Open or Cancel).\n";
				msg += "This program will then exit and must be restarted.";

				DialogResult res;
				res = WxMessageBox.Show(msg, "WARNING", MessageBoxButtons.OKCancel,
							MessageBoxIcon.Warning);

				if (res == DialogResult.Cancel) {
					OpenFileDialog ofd = new OpenFileDialog();
					ofd.InitialDirectory = WsdlServerSettings.Default.LogFilePath;
					ofd.Filter = "CSV files|*.csv|All files|*.*";
					ofd.FileName = mLogFilename;
					ofd.Multiselect = false;
					ofd.CheckFileExists = false;
					ofd.Title = "Please delete, rename or move the weather log file";
					ofd.ShowDialog();
					Info = "Log file units changed.";
					return false;
				}
			}
			// Invariant culture matches the way Load parses LogFileUnitsString, so the saved text
			// reads back the same on any machine.
			WsdlServerSettings.Default.LogFileUnitsString = mLogUnits.ToString(CultureInfo.InvariantCulture);
			WsdlServerSettings.Default.Save();
			if (mCanUseGui) {
				msg = "Changes made to weather log file units have been discarded.\n";
				msg += "Weather log units have been copied from the active log file.\n";
				msg += "See the user manual for more information.";
				WxMessageBox.Show(msg, "NOTICE", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return true;
		}

		/// <summary>
		/// The tip column follows the CountBucketTips setting. Initial totals are zero, and the
		/// header uses the units and culture that Load has set before calling it. AppendToFile
		/// creates the file.
		/// </summary>
		private bool CreateNewLogFile() {
			mLogIncludesTips = WsdlServerSettings.Default.CountBucketTips;
			bool ret = WriteHeader(0, 0);
			if (ret) {
				if (mCanUseGui) {
					string Msg = "Notice: An existing weather log file could not be found.\n";
					Msg +="A new weather log file has been created here:\n\n"+this.LogFilePath;
					Msg += "\n\nLog file units were set using current option settings.\n\n";
					Msg += "You should check these option settings to verify that\nweather log units are set as desired.";
					WxMessageBox.Show(Msg, "NOTICE", MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			} else {
				if (mCanUseGui) {
					string Msg = "Notice: An existing weather log file could not be found.\n";
					Msg += "A new weather log file could not be created here:\n\n" + this.LogFilePath;
					WxMessageBox.Show(Msg, "ERROR", MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}
			return ret;
		}

		/// <summary>
		/// Full load from the configured location, keeping records at or after Cutoff.
		/// </summary>
		public string Load(DateTime Cutoff, out bool NewLogCreated, out int SensorCount) {
			return Load(Cutoff, false, out NewLogCreated, out SensorCount);
		}
		public string Load(DateTime Cutoff, bool Partial, out bool NewLogCreated, out int SensorCount) {
			return Load(Cutoff, Partial, false, out NewLogCreated, out SensorCount);
		}
		// If ForceLocation is true, the configured log file path/name is ignored,
		//	allowing a different path/name to be used
		public string Load(DateTime Cutoff, bool Partial, bool ForceLocation, out bool NewLogCreated, out int SensorCount) {
			NewLogCreated = false;
			SensorCount = 0;
			if (mRemoteLog) return "Cannot load log from disk when log is remote (internal error).";
			string msg = "";
			// ForceLocation skips validation, so a caller such as LoadAllBackups can point
			// mLogFileDirectory and mLogFilename at another file first.
			bool res = ForceLocation || ValidateLogFileLocation(true, out msg);
			// Without valid directories the log runs with no file: the rain processor is still
			// created from the current initial totals so Add can work, and two sensors are
			// reported.
			if (!res) {
				mNoLogFile = true;
				SensorCount = 0;
				if (mCanUseGui) MessageBox.Show(msg, "Log File ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				mRainProc = new RainProcessor(mInitialRain, mInitialTipRain, mDataUnits, mDisplayUnits);
				mRainProc.GlitchToleranceInches = mRainGlitchSizeInches;
				SensorCount = 2;
				msg = "Log file loading problem at startup:\r\n" + msg;
				return msg;
			}
			
			RainCalibrationChanged();
			// Temporary value; it is replaced at the end by the start time that the rain processor
			// settles on.
			mRainTotalSince = DateTime.UtcNow;
			// Taken from settings so that a newly created file gets a header in the configured
			// units; the file's own units replace them below.
			mLogUnits = WxUnits.Parse(WsdlServerSettings.Default.LogFileUnitsString, CultureInfo.InvariantCulture);

			SensorCount = 0;
			int i;
			double NaN = double.NaN;
			mLog.Clear();
			if (!File.Exists(LogFilePath)) {
				NewLogCreated = CreateNewLogFile();
			}
			
			StreamReader sr;
			
			try {
				sr = new StreamReader(LogFilePath);
			} catch {
				sr = null;
			}
			if (sr == null) {
				return "Unable to open specified log file ("+LogFilePath+").";
			}
			
			bool IsOK;
			mLogTipsInconsistent = false;

			int FirstUsableLine = -1;
			double StationRain = 0;
			double AdjustedRain = 0;
			double BucketRain    = 0;

			bool CultureSpecified, ContainsInitialRainTotals;
			
			try {
				IsOK = ReadHeader(sr, out CultureSpecified, out mLogFileCulture,
						out mLogUnits,
						out ContainsInitialRainTotals,
						out mInitialRain, out mInitialTipRain,
						out mLogIncludesTips, out msg);
				// The fallback keeps the header culture, the separators and the row parsing in
				// agreement for files without a CULTURE line.
				if (!CultureSpecified) mLogFileCulture = new CultureInfo("en-US");
				
				if (!IsOK) return msg;
				SetupCulture();

				WxUnits NewLogUnits = WxUnits.Parse(WsdlServerSettings.Default.LogFileUnitsString, CultureInfo.InvariantCulture);
				// The reader is closed before LogUnitsMismatch so that the user can move or delete
				// the file from its dialog.
				if (NewLogUnits != mLogUnits) {
					sr.Close();
					sr = null;
					if (!LogUnitsMismatch(out msg)) return msg;
					// The units now follow the file: open it again and read on past its header.
					sr = new StreamReader(LogFilePath);
					// The header is read again only to move the reader past it; its result is not
					// checked.
					ReadHeader(sr, out CultureSpecified, out mLogFileCulture, out mLogUnits, out ContainsInitialRainTotals,
							out mInitialRain, out mInitialTipRain, out mLogIncludesTips, out msg);
				}

				bool Started = false;
				int MinCount = (mLogIncludesTips ? 15 : 14);
				// The processor starts from the header's initial totals, so the totals continue
				// from where an earlier trim cut the file.
				mRainProc = new RainProcessor(mInitialRain, mInitialTipRain, mDataUnits, mDisplayUnits);
				mRainProc.GlitchToleranceInches = mRainGlitchSizeInches;
				mRainProc.CalibrationFactor = mRainCalFactor;
				mRainBucketSize = mRainProc.BucketSizeInches;

				// A newly created file has no rows, so the rain total starts now.
				if (NewLogCreated) mRainProc.SinceWhen = WxDateUnit.Convert(DateTime.Now.ToUniversalTime(), false, 0,
										mDataUnits.UseLocalTime, mDataUnits.UtcOffset);

				bool ReallySaved = false;
				string Line;
				// WxLogRecord is a value type (AddRemoteRecord fills one without new), so each
				// mLog.Add stores a boxed copy and reusing this variable is harmless. Temperatures
				// gets a fresh array for every row.
				WxLogRecord Record = new WxLogRecord();
				while ((Line = sr.ReadLine()) != null) {
					// Rain values carry over from the previous row, so rows with a blank or bad
					// rain field keep the last totals.
					Record.StationRainRate = 0;
					Record.AdjustedRain = AdjustedRain;
					Record.BucketRain = BucketRain;
					Record.StationRain = StationRain;
					
					string[] vals;
					
					if (!SplitRecord(Line, out Record.When, out vals)) continue;
					
					// A row without tips has 11 fixed fields plus 3 per sensor, which is never a
					// multiple of 3. With tips it has 12 plus 3 per sensor, which always is. For
					// example, 18 fields means tips and (18-12)/3 = 2 sensors.
					bool TipField = (vals.Length%3 == 0);
					if (TipField != mLogIncludesTips) { mLogTipsInconsistent = true; }
					// MinCount becomes 11 or 12, so rows with zero sensor groups are still
					// accepted.
					MinCount = (TipField ? 15 : 14) - 3;
					
					if (vals.Length >= MinCount) {
						// times three because three fields per sensor
						int SensorCount2 = (vals.Length-MinCount)/3;
						if (SensorCount < SensorCount2) SensorCount = SensorCount2;
						
						// Station rain sits right after the rain rate at index 9, tips at index 10
						// when present, and UV at 10 or 11.
						int StationRainFieldOffset = (TipField ? 3 : 2);
						
						int StationBarometerFieldOffset = 2;
						int QnhBarometerFieldOffset = StationBarometerFieldOffset + 1;
						int GustSpeedFieldOffset = QnhBarometerFieldOffset + 1;
						int GustDirFieldOffset = GustSpeedFieldOffset + 1;
						int AvgSpeedFieldOffset = GustDirFieldOffset + 1;
						int AvgDirFieldOffset = AvgSpeedFieldOffset + 1;
						int RainRateFieldOffset = AvgDirFieldOffset + 1;
						int UVFieldOffset = RainRateFieldOffset + StationRainFieldOffset;
						int FirstTempFieldOffset = UVFieldOffset + 1;

						// The first row with enough fields sets the log start and the rain start,
						// even if it is older than Cutoff.
						if (!Started) {
							mLogStartTime = Record.When;
							mRainProc.SinceWhen = Record.When;
							Started = true;
						}
						
						try {
							// Station rain is cumulative; it is converted to data units, and NaN
							// marks a blank or unreadable field.
							double D = WxLengthUnit.Convert(ParseDouble(vals[RainRateFieldOffset+1], NaN),
								mLogUnits.Rain, mDataUnits.Rain);
							if (!double.IsNaN(D)) {
								// Remembers how many records had been kept before the first valid
								// station rain, for the back-fill after the loop.
								if (FirstUsableLine < 0) FirstUsableLine = mLog.Count;
								StationRain = Record.StationRain = D;
							}
						
							int Tipping = 0;
							// The tip field is used only when both the header and this row have
							// one.
							if (mLogIncludesTips && TipField) {
								string TippingPart = vals[RainRateFieldOffset+2];
								if (TippingPart != null && TippingPart.Length > 0 && TippingPart != "?") {
									try {
										double BucketTips = ParseDouble(TippingPart, NaN);
										if (double.IsNaN(BucketTips)) {
											Record.BucketRain = BucketRain;
										} else {
										// break into integer and fraction parts
										//	old logs simply have integer part. New logs
										//	have 0.1 * bucket size in the fraction.
											Tipping = (int)Math.Floor(BucketTips);
											// The fraction times ten is the bucket size in log
											// rain units: 12.05 gives 12 tips and a bucket size of
											// 0.5. This is the inverse of the encoding in CsvData.
											double BucketFrac = (BucketTips-Tipping)*10;
											if (BucketFrac > 0) {
												double v = WxLengthUnit.Convert(BucketFrac, mLogUnits.Rain, mDataUnits.Rain);
												mRainProc.BucketSizeInches = v;
												mRainBucketSize = v;
											}
										}
									} catch {
										Tipping = 0;
									}
								}
								// With tips, the processor takes the file's tip count; without
								// them it gets a fixed rain quantum and works out the tip count
								// itself.
								if (double.IsNaN(D)) Record.BucketRain = BucketRain;
								else mRainProc.NewRainData(Record.When, D, Tipping,
											out Record.AdjustedRain,
											out Record.BucketRain);
							} else if (!double.IsNaN(D)) mRainProc.NewRainData(Record.When, D,
											0.03937,
											out Record.AdjustedRain,
											out Tipping,
											out Record.BucketRain);
							
							// A row without valid rain copies the running totals, while a valid
							// row advances them.
							if (double.IsNaN(D)) {
								Record.AdjustedRain = AdjustedRain;
								Record.StationRain = StationRain;
								Record.BucketRain = BucketRain;
							} else {
								AdjustedRain = Record.AdjustedRain;
								BucketRain = Record.BucketRain;
							}
						} catch {
							Record.AdjustedRain = AdjustedRain;
							Record.StationRain = StationRain;
							Record.BucketRain = BucketRain;
						}

						// The first stored record also fixes the initial totals. Trim reads them
						// from a separate instance loaded with the same cutoff and writes them
						// into the new header.
						if (Record.When >= Cutoff) {
							if (!ReallySaved) {
								mInitialRain = AdjustedRain;
								mInitialTipRain = BucketRain;
								ReallySaved = true;
							}
							// A partial load needs only those initial totals.
							if (Partial) break;

							try {
								Record.StationBarometer = WxPressureUnit.Convert(
									ParseDouble(vals[StationBarometerFieldOffset], NaN),
									mLogUnits.Pressure, mDataUnits.Pressure);

								Record.QnhBarometer = WxPressureUnit.Convert(
									ParseDouble(vals[QnhBarometerFieldOffset], NaN),
									mLogUnits.Pressure, mDataUnits.Pressure);

								Record.GustSpeed = WxSpeedUnit.Convert(
									ParseDouble(vals[GustSpeedFieldOffset], NaN),
									mLogUnits.Wind, mDataUnits.Wind);

								Record.GustDirection = ParseDouble(vals[GustDirFieldOffset], NaN);

								Record.AverageSpeed = WxSpeedUnit.Convert(ParseDouble(vals[AvgSpeedFieldOffset], NaN),
												mLogUnits.Wind, mDataUnits.Wind);

								Record.AverageDirection = ParseDouble(vals[AvgDirFieldOffset], NaN);

								Record.RainRate = WxSpeedUnit.Convert(ParseDouble(vals[RainRateFieldOffset], NaN),
												mLogUnits.RainRate, mDataUnits.RainRate);

								Record.UV = ParseDouble(vals[UVFieldOffset], NaN);

								// Sized from this row's own field count, so records in the list
								// may carry different numbers of sensors.
								Record.Temperatures = new WxTemperatureRecord[SensorCount2];
								for (i=0; i<SensorCount2; i++) {
									int OffsetInKeepList = (FirstTempFieldOffset+(i*3));
									Record.Temperatures[i].Temperature = WxTemperatureUnit.Convert(
										ParseDouble(vals[OffsetInKeepList], NaN),
										mLogUnits.Temperature, mDataUnits.Temperature);

									Record.Temperatures[i].DewPoint = WxTemperatureUnit.Convert(
										ParseDouble(vals[OffsetInKeepList+1], NaN),
										mLogUnits.Temperature, mDataUnits.Temperature);

									Record.Temperatures[i].RH = ParseDouble(vals[OffsetInKeepList+2], NaN);
								}
								
								mLog.Add(Record);
							} catch(Exception e) {
								// IGNORE: a corrupted record is skipped rather than
								//	aborting the load.
								e.ToString();
							}
						}
					}
				}

			} catch(Exception e) {
				if (sr != null) sr.Close();
				return "Error while reading log file ("+LogFilePath+"):\r\n"+e.Message;
			}
			// Records stored before the first valid station rain take rain values from their
			// successor. Walking backwards lets each one copy an already filled value: with
			// FirstUsableLine 3, record 2 copies 3, then 1 copies 2, then 0 copies 1.
			if (FirstUsableLine > 0) {
				
				for(i=FirstUsableLine-1; i>=0; i--) {
					WxLogRecord r = (WxLogRecord)mLog[i];
					r.AdjustedRain = this[i+1].AdjustedRain;
					r.StationRain = this[i+1].StationRain;
					mLog[i] = r;
				}
			}
			// The rain total start is whatever the processor settled on: the first record, or now
			// for a new file.
			mRainTotalSince = mRainProc.SinceWhen;

			//
			//	If the bucket size has changed, we need to detect that,
			//		so we don't use old tipping counts to try to upgrade the log.
			//
			double CurrBkSz = WxLengthUnit.Convert(WsdlServerSettings.Default.RainGuageBucketSize,
										LengthUnit.ins, mDataUnits.Rain);
			// A relative difference above one part per million counts as a change. Otherwise the
			// bucket size read from the file's tip fields is written back to settings in inches.
			bool SizeChanged = (NewLogCreated || (Math.Abs(CurrBkSz-mRainBucketSize)/CurrBkSz) > 0.000001);
			
			if (SizeChanged) {
				mRainCalChanged = true;
				mRainBucketSize = CurrBkSz;
			} else {
				mRainCalChanged = false;
				WsdlServerSettings.Default.RainGuageBucketSize = WxLengthUnit.Convert(
										mRainBucketSize, mDataUnits.Rain, LengthUnit.ins);
				WsdlServerSettings.Default.Save();
			}

			// done loading
			if (sr != null) sr.Close();
			return null;
		}
		
		/// <summary>
		/// Field 0 is the date, parsed in the file culture. Field 1 is the time, split on its first
		/// character that is not a letter or digit, so both "14:05" and "14.05" give 14 h 5 min,
		/// and seconds are dropped. The result is converted from the log's time zone to the data
		/// time zone. Returns false if there are fewer than two fields, the date fails, or the time
		/// throws.
		/// </summary>
		private bool SplitRecord(string Record, out DateTime When, out string[] Fields) {
			When = new DateTime(0);
			Fields = Record.Split(mSeparatorChars);
			if (Fields.Length < 2) {
				Fields = null;
				return false;
			}
			bool OK = false;
			try {
				string TimePart = Fields[1];

				char[] sep = new char[] {':'};
				for(int i=0; i<TimePart.Length; i++) {
					if (!char.IsLetterOrDigit(TimePart[i])) {
						sep[0] = TimePart[i];
						break;
					}
				}

				string[] Comp = TimePart.Split(sep);
				// The time needs at least hour and minute parts, or the index throws into the
				// catch below.
				TimeSpan Offset = new TimeSpan(int.Parse(Comp[0]), int.Parse(Comp[1]), 0);
				
				OK = DateTime.TryParse(Fields[0], mLogFileCulture, DateTimeStyles.None, out When);
				
				When += Offset;
				
				if (OK == true) When = WxDateUnit.Convert(When, mLogUnits.UseLocalTime, mLogUnits.UtcOffset,
									mDataUnits.UseLocalTime, mDataUnits.UtcOffset);

			} catch {
				OK = false;
			}
			
			return OK;
		}
		
		/// <summary>
		/// Uses the smallest set of backups that covers the directory's time range; see
		/// FindMinimumBackupSet.
		/// </summary>
		public string ConsolidateBackups(string BackupDirectory, bool OutputLogIncludesTips, string OutputFilename) {
			string[] Backups = FindMinimumBackupSet(BackupDirectory);
			
			if (Backups == null || Backups.Length < 1) return "No backup files found in specified directory";
			
			return ConsolidateBackups(Backups, OutputLogIncludesTips, OutputFilename);
		}

		/// <summary>
		/// The first readable file's header (units, culture, initial totals) becomes the output
		/// header. Its units are also set as both data and log units on this instance, so CsvData
		/// writes every row in them. Rows whose time is not later than the last row written are
		/// skipped, which removes the overlap between backups. Returns a readable report, not a
		/// status code.
		/// </summary>
		public string ConsolidateBackups(string[] BackupFilenames, bool OutputLogIncludesTips, string OutputFilename) {
	
			if (BackupFilenames == null || BackupFilenames.Length == 0) return "No input files specified for consolidation";
			if (OutputFilename == null) return "Output filename argument is null";
	
			mLogIncludesTips = OutputLogIncludesTips;

			string log = "";
			int fld, numrecords;
			double NaN = double.NaN;

			bool IsOK = true;
			// All inputs are checked before the output is opened, so a missing file leaves no
			// partial output.
			foreach(string filen in BackupFilenames) {
				if (!File.Exists(filen)) {
					log += string.Format("Input file ({0}) does not exist\r\n", filen);
					IsOK = false;
				}
			}
			if (!IsOK) return "One or more specified input files could not be found:\r\n"+log;
			
			StreamWriter sw = new StreamWriter(OutputFilename, false);
			if (sw == null) return string.Format("Could not create output file ({0})", OutputFilename);
			log += string.Format("Opened output file ({0}) for writing...\r\n", OutputFilename);
			
			DateTime LastBackupTime = new DateTime(0);
			DateTime FirstLoggedTime = new DateTime(0);
			DateTime LastLoggedTime = new DateTime(0);
			TimeSpan LargestTimeGap = new TimeSpan(0);
			
			bool First = true;
			WxUnits LogUnits, DataUnits = WxDataConstants.DataUnits;
			CultureInfo Culture;
			FileCompressor z = new FileCompressor();
			
			numrecords = 0;
			
			foreach (string file in BackupFilenames) {
				string path = Path.GetDirectoryName(file);
				if (!path.EndsWith("\\")) path += "\\";
				string filename = Path.GetFileName(file);

				bool Decompressed = false;
				int numoldskipped = 0, numappended = 0, numerrors = 0;
				TimeSpan BackupGap;
				try {
					log += string.Format("Processing {0}{1}...\r\n", path, filename);

					// A compressed backup is extracted next to itself as a .csv of the same base
					// name, which is deleted again after processing.
					if (file.EndsWith(".7z")) {
						log += string.Format("Decompressing {0}...", file);
						bool OK = z.DecompressFile(path, filename, false);
						if (!OK) {
							log += string.Format("Unable to decompress backup file ({0}).\r\n", file);
							continue;
						}
						filename = filename.Replace(".7z", ".csv");
						Decompressed = true;
						log += "OK.\r\n";
					}

					StreamReader sr;
					bool HeaderOK;
					try {
						sr = new StreamReader(path + filename);
					} catch (Exception e) {
						log += string.Format("Could not open file ({0}{1}) for reading:\r\n\t{2}\r\n",
								path, filename, e.ToString());
						continue;
					}

					bool CultureSpecified, ContainsInitialRainTotals, InputIncludesTips;
					string msg;
					double iRain, iTipRain;
					HeaderOK = ReadHeader(sr, out CultureSpecified, out Culture, out LogUnits,
							out ContainsInitialRainTotals, out iRain, out iTipRain,
							out InputIncludesTips, out msg);
					
					if (msg != null && msg.Length > 0) log += string.Format("{0}\r\n", msg);
					
					if (!CultureSpecified) Culture = new CultureInfo("en-US");
					// A bad header ends the whole consolidation and returns the report built so
					// far.
					if (!HeaderOK) {
						return log;
					}

					if (First) {
						DataUnits = LogUnits;
						mDataUnits = mLogUnits = DataUnits;
						mLogFileCulture = Culture;
						sw.WriteLine(NewHeader(LogUnits, iRain, iTipRain, OutputLogIncludesTips, Culture));
						First = false;
					}
					
					// SetupCulture reads mLogFileCulture, which was set from the first file, so
					// every input is split and parsed with that culture's separators.
					SetupCulture();

					bool Started = false;
					BackupGap = new TimeSpan(0);
					DateTime PrevWhen = new DateTime(0);
					int MinCount = (InputIncludesTips ? 15 : 14);

					string Line;
					string[] vals;

					WxLogFileRecord Record;
					while ((Line = sr.ReadLine()) != null) {
						
						Record = new WxLogFileRecord();
						Record.RainRate = NaN;
						Record.BucketSize = NaN;
						Record.BucketTips = 0;
						Record.StationRain = NaN;
						
						if (!SplitRecord(Line, out Record.When, out vals)) continue;

						// Overlap removal: LastBackupTime is the newest time written from any
						// earlier file.
						if (Record.When <= LastBackupTime) { numoldskipped++; continue; }

						// For the first new row BackupGap is the gap since the previous file.
						// After that it tracks the largest step between consecutive rows of this
						// file.
						if (!Started) {
							if (FirstLoggedTime.Ticks == 0) FirstLoggedTime = Record.When;
							if (LastBackupTime.Ticks > 0) {
								BackupGap = Record.When-LastBackupTime;
								if (BackupGap.TotalHours > 1) {
									log += string.Format("There is a gap of {0} minutes between the first usable record in this file, and the previous backup\r\n", BackupGap.TotalMinutes.ToString("0"));
								}
								if (BackupGap > LargestTimeGap) LargestTimeGap = BackupGap;
							}
							Started = true;
						} else {
							TimeSpan Diff = Record.When - PrevWhen;
							if (Diff > BackupGap) BackupGap = Diff;
						}
						PrevWhen = Record.When;

						// Same tip rule as in Load: a field count divisible by 3 means the row has
						// a tip field.
						bool TipField = (vals.Length%3 == 0);
						
						MinCount = (TipField ? 15 : 14) - 3;
						
						if (vals.Length >= MinCount) {
							// times three because three fields per sensor
							int SensorCount = (vals.Length-MinCount)/3;

							int StationRainFieldOffset = (TipField ? 3 : 2);

							int StationBarometerFieldOffset = 2;
							// Gust speed at 4 and rain rate at 8; the other columns are addressed
							// relative to these.
							int GustSpeedFieldOffset = StationBarometerFieldOffset + 2;
							int RainRateFieldOffset = GustSpeedFieldOffset + 4;
							int UVFieldOffset = RainRateFieldOffset + StationRainFieldOffset;
							int FirstTempFieldOffset = UVFieldOffset + 1;

							try {
								Record.StationRain = WxLengthUnit.Convert(ParseDouble(vals[RainRateFieldOffset+1], NaN),
									LogUnits.Rain, DataUnits.Rain);
									
								// Tips and bucket size are kept only if the output has a tip
								// column; otherwise the input's tip field is ignored.
								if (OutputLogIncludesTips) {
									if (TipField) {
										string TippingPart = vals[RainRateFieldOffset+2];
										if (TippingPart != null && TippingPart.Length > 0 && TippingPart != "?") {
											try {
												double BucketTips = ParseDouble(TippingPart, NaN);
												if (!double.IsNaN(BucketTips)) {
												Record.BucketTips = (int)Math.Floor(BucketTips);
												double BucketFrac = (BucketTips-Record.BucketTips)*10;
												if (BucketFrac > 0) {
													Record.BucketSize = WxLengthUnit.Convert(BucketFrac,
														LogUnits.Rain, DataUnits.Rain);
												}
											}
											} catch {
												numerrors++;
											}
										}
									}
								}
							} catch(Exception e) {
								numerrors++;
								log += string.Format("Error while processing rain data on the following input line:\r\n\t{0}\r\n\t{1}\r\n", Line, e.ToString());
							}

							try {
								Record.StationBarometer = WxPressureUnit.Convert(ParseDouble(
									vals[StationBarometerFieldOffset], NaN),
									LogUnits.Pressure, DataUnits.Pressure);

								Record.QnhBarometer = WxPressureUnit.Convert(ParseDouble(
									vals[StationBarometerFieldOffset+1], NaN),
									LogUnits.Pressure, DataUnits.Pressure);

								Record.GustSpeed = WxSpeedUnit.Convert(ParseDouble(
									vals[GustSpeedFieldOffset], NaN),
									LogUnits.Wind, DataUnits.Wind);

								Record.GustDirection = ParseDouble(vals[GustSpeedFieldOffset+1], NaN);

								Record.AverageSpeed = WxSpeedUnit.Convert(ParseDouble(
									vals[GustSpeedFieldOffset+2], NaN),
									LogUnits.Wind, DataUnits.Wind);

								Record.AverageDirection = ParseDouble(
									vals[GustSpeedFieldOffset+3], NaN);

								Record.RainRate = WxSpeedUnit.Convert(ParseDouble(vals[RainRateFieldOffset], NaN),
												LogUnits.RainRate, DataUnits.RainRate);

								Record.UV = ParseDouble(vals[UVFieldOffset], NaN);

								Record.Temperatures = new WxTemperatureRecord[SensorCount];
								for (fld=0; fld<SensorCount; fld++) {
									int i = FirstTempFieldOffset + fld*3;

									Record.Temperatures[fld].Temperature = WxTemperatureUnit.Convert(
										ParseDouble(vals[i], NaN),
										LogUnits.Temperature, DataUnits.Temperature);

									Record.Temperatures[fld].DewPoint = WxTemperatureUnit.Convert(
										ParseDouble(vals[i+1], NaN),
										LogUnits.Temperature, DataUnits.Temperature);

									Record.Temperatures[fld].RH = ParseDouble(vals[i+2], NaN);
								}
							} catch(Exception e) {
								numerrors++;
								log += string.Format("Error while processing the following input line:\r\n\t{0}\r\n\t{1}\r\n", Line, e.ToString());
							}

							// A row is written even when parts of it failed; unparsed values stay
							// NaN and CsvDouble writes them as blank fields.
							sw.WriteLine(CsvData(Record));
							numappended++;
							LastBackupTime = Record.When;
							LastLoggedTime = Record.When;
						}
					}
					numrecords += numappended;

					if (numoldskipped > 0) {
						log += string.Format("Skipped  {0:#####0} records prior to cutoff date.\r\n", numoldskipped);
					}
					log += string.Format("Appended {0:#####0} records to consolidated log file.\r\n", numappended);
					if (numerrors > 0) {
						log += string.Format("Found    {0:#####0} corrupted records in input file.\r\n", numerrors);
					}
					log += string.Format("The largest time interval between any two records used from this file is {0} minutes.\r\n", BackupGap.TotalMinutes.ToString("0"));
					log += string.Format("Finished processing {0}.\r\n", file);
					sr.Close();

				} catch(Exception e) {
					string ee = e.ToString();
					log += string.Format("Error occurred while processing backup file ({0}):\r\n\t{1}\r\n", file, ee);
				}
				if (Decompressed) {
					try {
						log += string.Format("Removing temporary decompressed files...");
						File.Delete(path + filename);
						log += "done.\r\n";
					} catch(Exception e) {
						log += string.Format("failed:\r\n\t{0}\r\n", e.ToString());
					}
				}
				log += "--------------------------------------------\r\n";
			}	// foreach filename

			if (sw != null) sw.Close();
			
			// Suggested name built from the first and last times written.
			string suggested = string.Format("WxLog-{0}-to-{1}.csv",
						FirstLoggedTime.ToString("yyyy-MM-dd-HH-mm"),
						LastLoggedTime.ToString("yyyy-MM-dd-HH-mm"));
			
			log += string.Format("The largest gap between two backup files was {0}\r\n", LargestTimeGap.ToString());
			log += string.Format("Output file spans the following range: {0} to {1}.\r\n", FirstLoggedTime.ToString(), LastLoggedTime.ToString());
			log += string.Format("Suggested filename is {0}\r\n", suggested);
			log += string.Format("End. Wrote {0} weather data records to output file\r\n", numrecords);
			
			return log;
		}

		/// <summary>
		/// Rewrites Filename so that it starts at the first record at or after Cutoff, with a
		/// header whose initial totals equal the rain totals at that record. If no record reaches
		/// the cutoff, the file is left alone and true is returned. The result is assembled in a
		/// temporary file that then overwrites the original.
		/// </summary>
		public bool Trim(string Filename, DateTime Cutoff, out DateTime OldestKeptRecord) {
			OldestKeptRecord = DateTime.UtcNow;
			if (mRemoteLog || mNoLogFile) return false;
			
			// following load is only to compute rain offset constants
			WxLog x = new WxLog(mDataUnits, mDisplayUnits, false);
			bool NewLogCreated;
			int numsensors;
			x.Load(Cutoff, out NewLogCreated, out numsensors);
			int SavedCount = x.Size;
			double rain = x.mInitialRain;
			double tiprain = x.mInitialTipRain;
			x = null;

			OldestKeptRecord = new DateTime(0);
			if (SavedCount == 0) return true;

			string tempfile = Filename + ".trim.csv";
			
			StreamReader sr = File.OpenText(Filename);
			if (sr == null) return false;
			StreamWriter sw = new StreamWriter(tempfile, false);
			if (sw == null) {
				sr.Close();
				return false;
			}
			
			string Line = null;
			DateTime when = new DateTime(0);
			string[] vals;
			
			bool Success = true;
			try {
				Line = sr.ReadLine();
				if (Line.StartsWith("CULTURE", StringComparison.OrdinalIgnoreCase)) {
					sw.WriteLine(Line);
					Line = sr.ReadLine();
				}
				sw.WriteLine(Line);
				// CopyLines returns true when it reached the end of the file, so a file that ends
				// within the header fails here.
				Success = !CopyLines(sr, sw, 1);	// copy units line
				
				Line = sr.ReadLine();
				// An existing initial rain block is skipped; a new one with the computed totals
				// replaces it.
				if (FieldCount(Line) == 2) {
					sr.ReadLine();
					Line = sr.ReadLine();
				}
				
				sw.WriteLine("Initial Adjusted Rain"+mListSeparator+
					"Initial Tipping Count Rain");
				// Written with four decimals in the file culture, followed by the original data
				// header.
				sw.WriteLine(rain.ToString("0.0000", mLogFileCulture)+mListSeparator + 
					tiprain.ToString("0.0000", mLogFileCulture));
				sw.WriteLine(Line);	// data header
			} catch {
				Success = false;
			}
			if (!Success) {
				sr.Close();
				sw.Close();
				return false;
			}

			// find the first record we want to keep
			try {
				while ((Line = sr.ReadLine()) != null) {
					if (!SplitRecord(Line, out when, out vals)) continue;

					// Lines that SplitRecord rejects are skipped; the loop stops on the first
					// record at or after the cutoff.
					if (when >= Cutoff) break;
				}
			} catch {
				Success = false;
				Line = null;
			}
			// If no line reached the cutoff, this is the time of the last parsed line and Line is
			// null, so no data rows are written.
			OldestKeptRecord = when;

			// write that first record now
			if (Line != null) {
				sw.WriteLine(Line);
				CopyLines(sr, sw, 0);
			}
			
			sr.Close();
			sw.Close();

			if (!Success) return Success;

			// replace the original file with the trimmed copy
			try {
				// Copy with overwrite, then delete, so the original path keeps its name.
				File.Copy(tempfile, Filename, true);
				File.Delete(tempfile);
			} catch {Success = false;}

			return Success;
		}
		
		/// <summary>
		/// Drops seconds and sub-seconds: 10:15:42 becomes 10:15:00.
		/// </summary>
		private DateTime TruncateSeconds(DateTime When) {
			return new DateTime(When.Year, When.Month, When.Day,
					When.Hour, When.Minute, 0);
		}
		
		/// <summary>
		/// Keeps at most one record per minute: a reading in the same minute as the last record, or
		/// older, is ignored with success. The station record is cast into two forms, one stored in
		/// memory and one written to the file. Returns the file write result and the formatted row.
		/// </summary>
		public bool Add(WxStationRecord StationData, double RainQuanta, out string LogFileRecord) {
			LogFileRecord = null;
			StationData.When = TruncateSeconds(StationData.When);
			
			DateTime LastTime = (this.Size < 1 ? new DateTime(1,1,1) : this[this.Size-1].When);
			if (StationData.When <= LastTime) return true;
			
			WxLogFileRecord LogR = (WxLogFileRecord)StationData;
			WxLogRecord R = (WxLogRecord)StationData;
			
			// A pending calibration is applied before this rain value. The bucket size is also put
			// in this row's tip field so the file records it.
			if (mRainCalChanged) {
				mRainProc.BucketSizeInches = mRainBucketSize;
				mRainProc.CalibrationFactor = mRainCalFactor;
				LogR.BucketSize = mRainBucketSize;
				mRainCalChanged = false;
			}

			// if station rain is NaN, take it from the most recent valid record
			if (double.IsNaN(R.StationRain)) {
				int i;
				// Searches newest first, so the copy comes from the nearest record with valid
				// rain.
				for (i=Size-1; i>=0; i--) {
					if (!double.IsNaN(this[i].StationRain)) {
						R.StationRain = this[i].StationRain;
						R.AdjustedRain = this[i].AdjustedRain;
						R.BucketRain = this[i].BucketRain;
						break;
					}
				}
				
			} else {
				// The processor fills adjusted rain, the tip count for the file and the tip-count
				// rain in one call.
				mRainProc.NewRainData(R.When, R.StationRain, RainQuanta,
					out R.AdjustedRain, out LogR.BucketTips, out R.BucketRain);
				mRainTotalSince = mRainProc.SinceWhen;
			}
			
			// A blank reading before any valid rain has been seen is stored as 0.
			if (double.IsNaN(R.StationRain)) R.StationRain = 0;
			
			// The record is added to memory even if the file write below fails.
			mLog.Add(R);
			bool OK = WriteEntry(LogR, out LogFileRecord);
			return OK;
		}
		
		/// <summary>
		/// Copies field by field into a local record. Unlike Add, there is no time-order check, no
		/// rain processing and no file write; the rain total start comes from the sender.
		/// </summary>
		public void AddRemoteRecord(WxLoggerClientServerInterface.WxLogRecord Record) {
			WxLogRecord r;
			
			r.AdjustedRain = Record.AdjustedRain;
			r.AverageDirection = Record.AverageDirection;
			r.AverageSpeed = Record.AverageSpeed;
			r.BucketRain = Record.BucketRain;
			r.GustDirection = Record.GustDirection;
			r.GustSpeed = Record.GustSpeed;
			r.QnhBarometer = Record.QnhBarometer;
			r.RainRate = Record.RainRate;
			r.StationBarometer = Record.StationBarometer;
			r.StationRain = Record.StationRain;
			r.StationRainRate = Record.StationRainRate;
			r.UV = Record.UV;
			r.When = Record.When;
			r.Temperatures = new WxTemperatureRecord[Record.Temperatures.Length];
			for (int i=0; i<r.Temperatures.Length; i++) {
				r.Temperatures[i].DewPoint = Record.Temperatures[i].DewPoint;
				r.Temperatures[i].RH = Record.Temperatures[i].RH;
				r.Temperatures[i].Temperature = Record.Temperatures[i].Temperature;
			}
			mLog.Add(r);
			mRainTotalSince = Record.RainSince;
		}
		
		/// <summary>
		/// Output is a six-digit record count, the processed header in the current culture, then
		/// one row per record with station, adjusted and tip rain. The count and rows come from
		/// this instance's list; DeserializeWxLog reads this layout back.
		/// </summary>
		public byte[] SerializeWxLog(object Which) {
			int i;
			WxLog Log = (WxLog)Which;
			WxLogRecord[] ra = new WxLogRecord[Log.mLog.Count];
			for (i=0; i<mLog.Count; i++) ra[i] = (WxLogRecord)Log.mLog[i];
			
			MemoryStream ms = new MemoryStream();
			StreamWriter sw = new StreamWriter(ms);
			CultureInfo ci = CultureInfo.CurrentCulture;
			
			sw.WriteLine(mLog.Count.ToString("000000"));
			sw.WriteLine(ProcessedHeader(mLogUnits, ci));
			for (i=0; i<mLog.Count; i++) sw.WriteLine(this.CsvData((WxLogRecord)mLog[i]));
			
			sw.Flush();
			byte[] ret = new byte[ms.Length];
			ms.Seek(0, SeekOrigin.Begin);
			ms.Read(ret, 0, (int)ms.Length);
			sw = null;
			ms.Close();
			ms = null;
			
			return ret;
		}
		
		/// <summary>
		/// Works only on a remote log. The header is read with ReadHeader, which sees no two-field
		/// line and so takes the processed column header as the data header. Rows have 13 fixed
		/// fields plus 3 per sensor: 19 fields gives 2 sensors. Any bad row or early end discards
		/// the whole result; on success the target's list is replaced.
		/// </summary>
		public bool DeserializeWxLog(byte[] Buf, object Which) {
			if (!mRemoteLog) return false;
			string ErrLine = "";
			try {
				int i;
				WxLog WxLog = (WxLog)Which;
				WxLoggerClientServerInterface.WsdlXml WxXmlInfo = new WxLoggerClientServerInterface.WsdlXml();

				if (Buf == null) return false;
				MemoryStream ms = new MemoryStream(Buf);
				StreamReader sr = new StreamReader(ms);
			
				// first the header
				ErrLine = sr.ReadLine();
				int Count = int.Parse(ErrLine);
			
				bool dummy0, dummy1;
				string dummy2;
			
				ReadHeader(sr, out dummy0, out mLogFileCulture, out mLogUnits, out dummy1,
								out mInitialRain, out mInitialTipRain,
								out mLogIncludesTips, out dummy2);

			
				WxLogRecord[] Log = new WxLogRecord[Count];
			
				// Actual Data
				int FixedCount = 13;
				bool OK = true;
				for (i=0; i<Count; i++) {
					ErrLine = sr.ReadLine();
					if (ErrLine == null) {
						MessageBox.Show("Early EOF in remote log","ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
						OK = false;
						break;
					}
				
					string[] Fields;
					DateTime When;
					// The result is not checked. If the line has fewer than two fields, Fields is
					// null and the next line throws into the outer catch.
					SplitRecord(ErrLine, out When, out Fields);

					int fieldcount = Fields.Length - FixedCount;
					// A bad row does not stop the loop, so every bad row gets its own message
					// before the result is discarded.
					if (fieldcount <= 0 || fieldcount%3 != 0) {
						OK = false;
						MessageBox.Show("Invalid field count in remote log on line "+i.ToString()+": "+ErrLine,
							"ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
					} else {
						int SensorCount = fieldcount/3;
						Log[i] = new WxLogRecord();
						Log[i].When = When;
						Log[i].StationBarometer = WxPressureUnit.Convert( ParseDouble(Fields[2], double.NaN),
									mLogUnits.Pressure, mDataUnits.Pressure);
						Log[i].QnhBarometer = WxPressureUnit.Convert( ParseDouble(Fields[3], double.NaN),
								mLogUnits.Pressure, mDataUnits.Pressure);
						Log[i].GustSpeed = WxSpeedUnit.Convert( ParseDouble(Fields[4], double.NaN),
								mLogUnits.Wind, mDataUnits.Wind);
					
						Log[i].GustDirection = ParseDouble(Fields[5], double.NaN);
						Log[i].AverageSpeed = WxSpeedUnit.Convert( ParseDouble(Fields[6], double.NaN),
								mLogUnits.Wind, mDataUnits.Wind);
						Log[i].AverageDirection = ParseDouble(Fields[7], double.NaN);
						Log[i].RainRate = WxSpeedUnit.Convert( ParseDouble(Fields[8], double.NaN),
								mLogUnits.RainRate, mDataUnits.RainRate);
						Log[i].StationRain = WxLengthUnit.Convert( ParseDouble(Fields[9], double.NaN),
								mLogUnits.Rain, mDataUnits.Rain);

						Log[i].AdjustedRain = WxLengthUnit.Convert( ParseDouble(Fields[10], double.NaN),
								mLogUnits.Rain, mDataUnits.Rain);

						Log[i].BucketRain = WxLengthUnit.Convert( ParseDouble(Fields[11], double.NaN),
								mLogUnits.Rain, mDataUnits.Rain);
				
						Log[i].UV = ParseDouble(Fields[12], double.NaN);
						
						Log[i].Temperatures = new WxTemperatureRecord[SensorCount];
						int fld = 13;
						int tufld;
						for (tufld=0; tufld<SensorCount; tufld++) {
							Log[i].Temperatures[tufld].Temperature = WxTemperatureUnit.Convert(
								ParseDouble(Fields[fld++], double.NaN),
								mLogUnits.Temperature,
								mDataUnits.Temperature);

							Log[i].Temperatures[tufld].DewPoint = WxTemperatureUnit.Convert(
								ParseDouble(Fields[fld++], double.NaN),
								mLogUnits.Temperature,
								mDataUnits.Temperature);

							Log[i].Temperatures[tufld].RH = ParseDouble(Fields[fld++], double.NaN);
						}
				
					}
				}
			
				sr = null;
				ms.Close();

				// i falls short of Count only when the loop broke on an early end of file.
				if (i != Count) {
					MessageBox.Show("Remote log records are missing, "+i.ToString()+" != "+Count.ToString(),
							"ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			
				if (!OK) return false;
				// Replaces the target's list; the serialized rows always carry adjusted and tip
				// rain columns.
				WxLog.mLog = new ArrayList(Log);
				WxLog.mLogIncludesTips = true;
				return true;
			} catch {
				MessageBox.Show("Exception while receiving log from server: "+ErrLine,
						"ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return false;
		}
		
		/// <summary>
		/// Returns the index of the oldest record with When at or after Cutoff, or -1 for an empty
		/// log. For times 10:00, 10:01, 10:02 and a cutoff of 10:01:30, the backward scan stops at
		/// index 1 and the forward step returns 2. When every record is older than the cutoff, the
		/// last index is returned.
		/// </summary>
		public int FindCutoff(DateTime Cutoff) {
			if (mLog.Count == 0) return -1;
			int ret;
			// The scan stops at index 0 without testing it; the forward loop below settles the
			// case where every record is new enough.
			for(ret = Size-1; ret > 0; ret--) {
				if (this[ret].When < Cutoff) break;
			}
			// ret is the oldest record where when >= Cutoff
			while(ret < (Size-1) && this[ret].When < Cutoff) ret++;
			
			return ret;
		}

		/// <summary>
		/// Returns the start of an unbroken six-hour window that ends at the newest record, or -1.
		/// It also returns -1 when the newest record is more than 5 minutes before Now, when two
		/// consecutive records are more than 5 minutes apart, or when the window spans less than 5
		/// h 55 min.
		/// </summary>
		public int FindSagerCutoff(DateTime Now) {
			if (mLog.Count == 0) return -1;
			int ret;
			int TrueEnd = Size;
			TimeSpan Dummy = Now-this[TrueEnd-1].When;
			// this data is too old
			if (Dummy.TotalMinutes > 5) return -1;
			
			DateTime LastTime = this[TrueEnd-1].When;
			DateTime Cutoff = LastTime - new TimeSpan(6, 0, 0);

			for(ret = TrueEnd-2; ret > 0; ret--) {
				DateTime Foo = this[ret].When;
				// we detected a long gap in the log file
				//	(this algorithm will not succeed)
				if ((LastTime-Foo).TotalMinutes > 5) {
					ret = -1;
					break;
				}
				if (Foo < Cutoff) break;
				LastTime = Foo;
			}
			if (ret < 0) return -1;
			
			// ret is the oldest record where when >= Cutoff
			while(ret < (Size-1) && this[ret].When < Cutoff) ret++;
			
			TimeSpan Delta = Now - this[ret].When;
			if (Delta < new TimeSpan(5,55,0)) return -1;
			
			return ret;
		}

		/// <summary>
		/// Keeps records no older than MaximumAge before the newest one. Removing from the end
		/// backwards keeps the indices of records not yet visited valid.
		/// </summary>
		public void RemoveOldRecords(TimeSpan MaximumAge) {
			if (mLog.Count == 0) return;
			DateTime Cutoff = this[Size-1].When - MaximumAge;
			for(int i=Size-1; i>=0; i--) {
				if (this[i].When < Cutoff) RemoveAt(i);
			}
		}
		
		/// <summary>
		/// Appends one line to the sensor name log: the current UTC time in the file's date and
		/// time patterns, then each configured sensor name, separated by the list separator. Any
		/// failure is ignored.
		/// </summary>
		public void UpdateSensorNameLog() {
			StringCollection sensornames = WsdlServerSettings.Default.SensorNames;
			string fileName = WsdlServerSettings.Default.SensorNameLog;
			string path = WsdlServerSettings.Default.LogFilePath;
			DateTimeFormatInfo dt = CultureInfo.CurrentCulture.DateTimeFormat;
			DateTime utc = DateTime.UtcNow;
			DateTime local = WxDateUnit.Convert(utc, false,0,
								mLogUnits.UseLocalTime, mLogUnits.UtcOffset);
			string fmt = mDateFormat+mListSeparator+mTimeFormat;
			if (!path.EndsWith("\\")) path += "\\";
			string fullpath = path+fileName;
			StreamWriter sw = null;
			try {
				sw = new StreamWriter(fullpath, true);
				sw.Write(DateTime.UtcNow.ToString(fmt));
				for (int i=0; i<sensornames.Count; i++) {
					sw.Write(mListSeparator+sensornames[i]);
				}
				sw.WriteLine();
				sw.Close();
			} catch { if (sw != null) sw.Close(); sw = null; }
		}

		/// <summary>
		/// Opens, writes one line and closes on each call. In remote or no-file mode it reports
		/// success without writing. Returns false if the file cannot be opened or the write fails.
		/// </summary>
		private bool AppendToFile(string data) {
			if (mRemoteLog) return true;
			if (mNoLogFile) return true;
			
			StreamWriter f = null;

			try {
				f = File.AppendText(mLogFileDirectory+mLogFilename);
			} catch { f = null; }
			
			if (f == null) return false;

			bool OK = true;
			try {
				f.WriteLine(data);
			} catch {
				OK = false;
			} finally {
				f.Close();
			}
			return OK;
		}
		
		/// <summary>
		/// NaN becomes an empty field, which ParseDouble reads back as NaN.
		/// </summary>
		private string CsvDouble(double x, string format) {
			if (double.IsNaN(x)) {
				return "";
			} else {
				return x.ToString(format, mLogFileCulture);
			}
		}

		/// <summary>
		/// Builds a raw log row in the same order that Load parses. The date and time come from one
		/// pattern with the separator between them, so a single ToString gives two fields. The tip
		/// field exists only when mLogIncludesTips: blank for a NaN size, whole tips (or blank for
		/// none) for a size of 0 or less, otherwise tips plus 0.1 times the size. Three tips with a
		/// size of 0.2 writes "3.0200000".
		/// </summary>
		private string CsvData(WxLogFileRecord s) {
			DateTime d;
			
			string CsvData="";

			// Log time is in the "Log file culture"
			//	but data is in dataunits
			d = WxDateUnit.Convert(s.When, mDataUnits.UseLocalTime, mDataUnits.UtcOffset,
									mLogUnits.UseLocalTime, mLogUnits.UtcOffset);
			string tmp = mDateFormat + mListSeparator + mTimeFormat + mListSeparator;
			CsvData = d.ToString(tmp,mLogFileCulture);
			
			CsvData += WxPressureUnit.LogString(s.StationBarometer,
					mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture) + mListSeparator;

			CsvData += WxPressureUnit.LogString(s.QnhBarometer,
					mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture) + mListSeparator;

			CsvData += WxSpeedUnit.WindLogString(s.GustSpeed, mDataUnits.Wind,
					mLogUnits.Wind, mLogFileCulture) + mListSeparator;

			CsvData += CsvDouble(s.GustDirection, "0") + mListSeparator;
			
			CsvData += WxSpeedUnit.WindLogString(s.AverageSpeed, mDataUnits.Wind,
					mLogUnits.Wind, mLogFileCulture) + mListSeparator;

			CsvData += CsvDouble(s.AverageDirection, "0") + mListSeparator;

			CsvData += WxSpeedUnit.RainLogString(s.RainRate, mDataUnits.RainRate,
					mLogUnits.RainRate, mLogFileCulture) + mListSeparator;
			
			CsvData += WxLengthUnit.RainLogString(s.StationRain, mDataUnits.Rain,
					mLogUnits.Rain, mLogFileCulture) + mListSeparator;

			if (mLogIncludesTips) {
				int BucketTips = s.BucketTips;
				double BucketSize = s.BucketSize;
				if (!double.IsNaN(BucketSize)) {
					if (BucketSize <= 0) {
						CsvData += (BucketTips<=0 ? "" : BucketTips.ToString(mLogFileCulture));
					} else {
						// convert bucket size to log units
						BucketSize = WxLengthUnit.Convert(BucketSize, mDataUnits.Rain, mLogUnits.Rain);
						double TipField = BucketTips + 0.1 * BucketSize;
						CsvData += TipField.ToString("0.0000000", mLogFileCulture);
					}
				}
				CsvData += mListSeparator;
			}

			CsvData += CsvDouble(s.UV, "0");

			int SensorRate;
			int i;
			SensorRate = (s.Temperatures == null ? 0 : s.Temperatures.Length);
			for (i=0; i<SensorRate; i++) {
				CsvData += mListSeparator + WxTemperatureUnit.LogString(s.Temperatures[i].Temperature,
					mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture) + mListSeparator;
				
				CsvData += WxTemperatureUnit.LogString(s.Temperatures[i].DewPoint,
					mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture) + mListSeparator;
				
				CsvData += CsvDouble(s.Temperatures[i].RH, "0");
			}
			return CsvData;
		}

		/// <summary>
		/// Builds a processed row: station, adjusted and tip-count rain instead of the tip field,
		/// and RH with one decimal. This matches ProcessedHeader and the 13 fixed fields that
		/// DeserializeWxLog expects.
		/// </summary>
		private string CsvData(WxLogRecord s) {
			DateTime d;
			
			string CsvData="";

			// Log time is in the "Log file culture"
			//	but data is in dataunits
			d = WxDateUnit.Convert(s.When, mDataUnits.UseLocalTime, mDataUnits.UtcOffset,
									mLogUnits.UseLocalTime, mLogUnits.UtcOffset);
			string tmp = mDateFormat + mListSeparator + mTimeFormat + mListSeparator;
			CsvData = d.ToString(tmp, mLogFileCulture);
			
			CsvData += WxPressureUnit.LogString(s.StationBarometer,
					mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture) + mListSeparator;
			
			CsvData += WxPressureUnit.LogString(s.QnhBarometer,
					mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture) + mListSeparator;
			
			CsvData += WxSpeedUnit.WindLogString(s.GustSpeed, mDataUnits.Wind,
					mLogUnits.Wind, mLogFileCulture) + mListSeparator;
			
			CsvData += CsvDouble(s.GustDirection, "0") + mListSeparator;
			
			CsvData += WxSpeedUnit.WindLogString(s.AverageSpeed, mDataUnits.Wind,
					mLogUnits.Wind, mLogFileCulture) + mListSeparator;
			
			CsvData += CsvDouble(s.AverageDirection, "0") + mListSeparator;
			
			CsvData += WxSpeedUnit.RainLogString(s.RainRate, mDataUnits.RainRate,
					mLogUnits.RainRate, mLogFileCulture) + mListSeparator;
			
			CsvData += WxLengthUnit.RainLogString(s.StationRain, mDataUnits.Rain,
					mLogUnits.Rain, mLogFileCulture) + mListSeparator;
			
			CsvData += WxLengthUnit.RainLogString(s.AdjustedRain, mDataUnits.Rain,
					mLogUnits.Rain, mLogFileCulture) + mListSeparator;
			
			CsvData += WxLengthUnit.RainLogString(s.BucketRain, mDataUnits.Rain,
					mLogUnits.Rain, mLogFileCulture) + mListSeparator;

			CsvData += CsvDouble(s.UV, "0");

			int SensorRate;
			int i;
			SensorRate = (s.Temperatures == null ? 0 : s.Temperatures.Length);
			
			for (i=0; i<SensorRate; i++) {
				CsvData += mListSeparator + WxTemperatureUnit.LogString(s.Temperatures[i].Temperature,
					mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture) + mListSeparator;
				
				CsvData += WxTemperatureUnit.LogString(s.Temperatures[i].DewPoint,
					mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture) + mListSeparator;

				CsvData += CsvDouble(s.Temperatures[i].RH, "0.0");
			}
			return CsvData;
		}
		
		// The header is not localized, so this is ok.
		// get CSV file header record
		private static string ProcessedHeader(WxUnits LogUnits, CultureInfo Culture) {
			string LSep = Culture.TextInfo.ListSeparator;
			
			string ret = "CULTURE;"+Culture.Name+"\r\n";
			ret += "UTC Offset,Temperature,Temperature Rate,Pressure,Wind,Rain,RainRate,UV\r\n";
			ret = ret.Replace(",", LSep);
			ret += LogUnits.ToString(Culture) + "\r\n";
		
			string Head="Date,Time,";
			Head+="Baro,QNH,Gust Speed,Gust Dir,Avg Speed,Avg Dir,Rain Rate,";
			Head+="Station Rain,Adjusted Rain,Tip Count Rain,";
			Head+="UV,Temp,DewPt,RH";
			Head = Head.Replace(",", LSep);
			ret += Head;
			
			return ret;
		}
		
		// get CSV file header record
		private static string DataHeader(bool EnableTips, CultureInfo Culture) {
			string LSep = Culture.TextInfo.ListSeparator;
			
			string Head="Date" +LSep+"Time" +LSep;
			// UTC Offset is not needed -- it ends up in units row
			
			int i;
			string j;
			
			Head+="Baro"+LSep;
			Head+="QNH"+LSep;
			Head+="Gust Speed"+LSep;
			Head+="Gust Dir"+LSep;
			Head+="Avg Speed"+LSep;
			Head+="Avg Dir"+LSep;
			Head+="Rain Rate"+ LSep;

			Head+="Rain"+LSep;	// station rain
			if (EnableTips) Head += "Tips"+LSep;

			Head+="UV";

			for (i=0; i<11; i++) {
				j = i.ToString(" 0", Culture);
				Head+=LSep+"Temp"+j;
				Head+=LSep+"DewPt"+j;
				Head+=LSep+"RH"+j;
			}
			
			return Head;
		}
		
		/// <summary>
		/// Exactly two fields, which is how ReadHeader recognizes the initial rain block.
		/// </summary>
		private static string RainHdrString(CultureInfo Culture) {
			string Head="Initial Total Rain"+Culture.TextInfo.ListSeparator+"Initial Tipping Count Rain";
			return Head;
		}
		
		/// <summary>
		/// Full raw log header: CULTURE line, unit names, unit values, initial rain label and
		/// values (three decimals), then the data header. It is written by CreateNewLogFile,
		/// WriteHeader and ConsolidateBackups.
		/// </summary>
		private static string NewHeader(WxUnits LogUnits, double InitialRain, double InitialTipRain,
					bool IncludeTips, CultureInfo Culture) {
			string LSep = Culture.TextInfo.ListSeparator;
			string ret = "CULTURE;"+Culture.Name+"\r\n";
			ret += "UTC Offset"+LSep+"Temperature"+LSep+"Temperature Rate"+LSep;
			ret += "Pressure"+LSep+"Wind"+LSep+"Rain"+LSep+"RainRate"+LSep+"UV\r\n";
			ret += LogUnits.ToString(Culture) + "\r\n";
			ret += RainHdrString(Culture) + "\r\n";
			ret += InitialRain.ToString("0.000", Culture)+LSep+InitialTipRain.ToString("0.000", Culture)+"\r\n";
			ret += DataHeader(IncludeTips, Culture);
			
			return ret;
		}
		
		/// <summary>
		/// Collects WxLog-*.7z and WxLog-*.csv from the top directory only. Backup names contain
		/// zero-padded dates, so sorting the full paths puts them in time order.
		/// </summary>
		public static string[] FindAllBackups(string FromDirectory) {
			if (!FromDirectory.EndsWith("\\")) FromDirectory += "\\";
			string[] a1 = Directory.GetFiles(FromDirectory, "WxLog-*.7z", SearchOption.TopDirectoryOnly);
			string[] a2 = Directory.GetFiles(FromDirectory, "WxLog-*.csv", SearchOption.TopDirectoryOnly);
			int i;
			
			ArrayList al = new ArrayList(a1);
			al.AddRange(a2);
			al.Sort();
			
			// if both 7z and csv are presents, remove the csv
			for (i=al.Count-1; i>0; i--) {
				string FullPath = (string)al[i];
				string FullPath2 = (string)al[i-1];
				FullPath = Path.GetFileNameWithoutExtension(FullPath);
				FullPath2 = Path.GetFileNameWithoutExtension(FullPath2);
				if (string.Compare(FullPath, FullPath2) == 0) {
					al.RemoveAt(i-1);
				}
			}
			
			string[] ret = (string[])al.ToArray(typeof(string));
			return ret;
		}

		/// <summary>
		/// Files whose names do not hold a date range are dropped. The first file is always kept.
		/// When a file starts after the last kept file's end, the file just before it is taken
		/// instead if one lies between, so no gap opens. The newest file is always added. Ranges A
		/// 1-5, B 2-6, C 3-9 and D 7-12 give A, C, D, because D passes 5, C is taken in its place,
		/// and D is added last.
		/// </summary>
		public static string[] FindMinimumBackupSet(string FromDirectory) {
			string[] BackupSet = FindAllBackups(FromDirectory);
			
			List<string> BackupFilenames = new List<string>();
			List<DateTime> StartTimes = new List<DateTime>();
			List<DateTime> StopTimes = new List<DateTime>();
			
			int i, j;
			for (i=0; i<BackupSet.Length; i++) {
				DateTime Start, Stop;
				string FullPath = BackupSet[i];
				string Filename = Path.GetFileName(FullPath);
				if (!ParseBackupDateRange(Filename, out Start, out Stop)) continue;
				BackupFilenames.Add(BackupSet[i]);
				StartTimes.Add(Start);
				StopTimes.Add(Stop);
			}
			
			if (BackupFilenames.Count < 1) return null;
			
			List<string> FinalBackupSet = new List<string>();
			
			FinalBackupSet.Add(BackupFilenames[0]);
			j=0;
			for (i=1; i<BackupFilenames.Count; i++) {
				if (StartTimes[i] > StopTimes[j]) {
					if (i-1 > j) i--;
					FinalBackupSet.Add(BackupFilenames[i]);
					j = i;
				}
			}
			if (j < BackupFilenames.Count-1) {
				FinalBackupSet.Add(BackupFilenames[BackupFilenames.Count-1]);
			}
			
			string[] result = new string[FinalBackupSet.Count];
			for (i=0; i<result.Length; i++) {
				result[i] = FinalBackupSet[i];
			}
			
			return result;
		}

		/// <summary>
		/// Loads every file of the minimum backup set into one in-memory log. Each file is loaded
		/// with the newest time loaded so far as its cutoff, so earlier records that overlap are
		/// skipped. Returns an empty log if no backups are found.
		/// </summary>
		public static WxLog LoadAllBackups(string FromDirectory) {
			string[] BackupSet = FindMinimumBackupSet(FromDirectory);
			int i;
			WxLog Arch = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
			FileCompressor z = new FileCompressor();
			for (i=0; BackupSet != null && i<BackupSet.Length; i++) {
				DateTime Cutoff;
				if (Arch.Size == 0) Cutoff = new DateTime(0);
				else Cutoff = Arch[Arch.Size-1].When;
				bool dummy;
				int dummy2;
				WxLog tmp = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
				string FullPath;
				FullPath = BackupSet[i];
				// The constructor has already pointed mLogFileDirectory at the configured
				// directory, so these setters must run after it; Load is then called with
				// ForceLocation so it keeps them.
				tmp.LogFileDirectory = Path.GetDirectoryName(FullPath);
				tmp.LogFileName = Path.GetFileName(FullPath);
								
				if (FullPath.EndsWith(".7z")) {
					z.DecompressFile(tmp.LogFileDirectory, tmp.LogFileName, false);
					tmp.LogFileName = tmp.LogFileName.Replace(".7z", ".csv");
				}
				
				if (File.Exists(tmp.LogFilePath)) {
					// As in any Load, this may also write the bucket size from the file back to
					// settings.
					tmp.Load(Cutoff, false, true, out dummy, out dummy2);
					for (int j=0; j<tmp.Size; j++) Arch.mLog.Add(tmp[j]);
				}
			}
			return Arch;
		}
		
		/// <summary>
		/// Appends, so it is meant for a missing or empty file, as in CreateNewLogFile.
		/// </summary>
		public bool WriteHeader(double InitialRain, double InitialTipRain) {
			return AppendToFile(NewHeader(mLogUnits, InitialRain, InitialTipRain, mLogIncludesTips, mLogFileCulture));
		}

		
		private bool WriteEntry(WxLogFileRecord StationData, out string Record) {
			Record = this.CsvData(StationData);
			bool OK = AppendToFile(Record);
			return OK;
		}
		
		/// <summary>
		/// Overwrites FilePath with the processed header and every record in processed layout.
		/// </summary>
		public bool WriteProcessedLog(string FilePath) {
			if (mNoLogFile) return false;
			if (mRemoteLog) return false;
			StreamWriter sw = new StreamWriter(FilePath);
			sw.WriteLine(WxLog.ProcessedHeader(mLogUnits, mLogFileCulture));
			for (int i=0; i<mLog.Count; i++) sw.WriteLine(CsvData((WxLogRecord)mLog[i]));
			sw.Flush();
			sw.Close();
			return true;
		}

		// Check to see if log backup and/or trim times are needed and do what is needed.
		//
		public string[] BackupCheck(bool UseLocalTime, int BackupHourUtcOffset) {
			if (mLogCompressor != null) {
				if (mLogCompressor.Busy) return null;
				mLogCompressor.Cleanup();
			}
			if (!WsdlServerSettings.Default.LogBackupEnable) {
				return null;
			}
			if (mRemoteLog) return null;	// this should never happen...
			if (mNoLogFile) {
				return new string[] { "Backup check failed due to invalid log file directory." };
			}
			string rstr = "";
			int AdjustedHour = BackupHourUtcOffset;
			
			// With local time the hour offset is the machine's UTC offset wrapped into 0..23: an
			// offset of -5 gives (-5+48)%24 = 19.
			if (UseLocalTime) {	// adjust time zone offset for local hour
				double offset = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours;
				AdjustedHour = ((int)Math.Round(offset)+48)%24;
			}
			
			int BackupInterval  = WsdlServerSettings.Default.LogBackupIntervalInDays;
			int BackupHour      = WsdlServerSettings.Default.LogBackupHour;
			// Out-of-range settings are clamped to 1..1000 days and 0..23 hours and saved, with a
			// warning added to the report.
			if (BackupInterval < 1 || BackupInterval > 1000 || BackupHour < 0 || BackupHour > 23) {
				BackupInterval = (BackupInterval < 1 ? 1 : (BackupInterval > 1000 ? 1000 : BackupInterval));
				BackupHour     = (BackupHour < 0) ? 0 : ((BackupHour > 23) ? 23 : BackupHour);

				WsdlServerSettings.Default.LogBackupHour = BackupHour;
				WsdlServerSettings.Default.LogBackupIntervalInDays = BackupInterval;
				WsdlServerSettings.Default.Save();
				rstr += "WARNING: Invalid backup hour or interval was found!\n"+
					"Backup Hour and Backup Interval settings have been changed.\n"+
					"Please check your backup options immediately!\n";
			}
			
			// Converts the configured hour to UTC: hour 2 with an adjusted hour of 19 gives
			// (2-19+48)%24 = 7, i.e. 07:00 UTC.
			BackupHour = (BackupHour - AdjustedHour + 48)%24;
			
			DateTime UtcNow = DateTime.UtcNow;
			DateTime LastBackupTime = WsdlServerSettings.Default.LastLogBackupTime;
			DateTime NextBackupTime = nextEventTime(LastBackupTime, BackupInterval, BackupHour);
			
			if (UtcNow >= NextBackupTime) {
					
				string logdir = WsdlServerSettings.Default.LogFilePath;
				string backupdir = WsdlServerSettings.Default.LogFileBackupPath;

				// The backup name covers the time from the log start to now, in the pattern that
				// ParseBackupDateRange reads.
				string date = DateRangeName(mLogStartTime, UtcNow);
				string fileName = WsdlServerSettings.Default.SensorNameLog;
				string sensorTitle = Path.GetFileNameWithoutExtension(fileName);
				string sensorFilename = string.Format("{0}-{1}.csv", sensorTitle, date);
				string filename = "WxLog-"+date+".csv";
				string[] filenames = null;
				bool OK = true;
				
				// Backup the file

				try {
					// No overwrite: an existing backup of the same name throws and takes the
					// failure path.
					File.Copy(logdir+mLogFilename, backupdir+filename, false);
					filenames = new string[] { backupdir+filename };
					if (File.Exists(logdir+fileName)) {
						File.Copy(logdir+fileName, backupdir+sensorFilename, false);
						filenames = new string[] { backupdir+filename, backupdir+sensorFilename };
					}
					rstr += "Successfully backed up log file(s).\n";
					// The log copy and the sensor name copy go into one archive named after the
					// log copy. The compressor keeps running after this call, which is why the
					// next BackupCheck waits for it.
					if (WsdlServerSettings.Default.CompressBackups) {
						string compressedFilename = filenames[0];
						compressedFilename = Path.ChangeExtension(compressedFilename, ".7z");
						if (mLogCompressor == null) mLogCompressor = new FileCompressor();
						if (!mLogCompressor.CompressFiles(filenames, compressedFilename, true)) {
							rstr += "Could not start 7-zip to compress backup.\n";
						}
					}
				} catch {
					OK = false;
					rstr += "*** Log Backup Failed ***\nCould not create backup file: "+
						backupdir+filename+"\n";
				}
				
				// Saved whether or not the copy succeeded, so a failed backup waits for the next
				// interval.
				WsdlServerSettings.Default.LastLogBackupTime = UtcNow;
				WsdlServerSettings.Default.Save();
				
				
				// Trim the message log
				int MsgLogSize = WsdlServerSettings.Default.MsgLogTrimSizeInMB * 1048576;
				bool MsgLogTrimEnable = WsdlServerSettings.Default.MsgLogTrimEnable;

				if (MsgLogTrimEnable) this.TruncateMsgLog(logdir+WxConfig.MessageLogName, MsgLogSize);


				// TRIM THE LIVE LOG TO MANAGE ITS SIZE
				int TrimInterval = WsdlServerSettings.Default.LogTrimIntervalInDays;
				bool LogTrimEnable = WsdlServerSettings.Default.LogTrimEnable;

				// The live log is trimmed only after a successful backup, so the dropped rows
				// exist in a backup copy.
				if (OK) {
					if (LogTrimEnable && TrimInterval > 0) {
						DateTime LastTrimTime = WsdlServerSettings.Default.LastLogTrimTime;
						DateTime NextTrimTime = nextEventTime(LastTrimTime, TrimInterval, BackupHour);
						
						if (UtcNow >= NextTrimTime) {
							// Keeps LogSizeAfterTrimInDays days counting back from now.
							DateTime Cutoff = UtcNow - new TimeSpan(WsdlServerSettings.Default.LogSizeAfterTrimInDays, 0,0,0);
							DateTime TrimInterval2;
							try {
								if (Trim(logdir+mLogFilename, Cutoff, out TrimInterval2)) {
									WsdlServerSettings.Default.LastLogTrimTime = UtcNow;
									WsdlServerSettings.Default.Save();
									// The next backup name starts at the oldest record kept by the
									// trim.
									mLogStartTime = TrimInterval2;
									rstr += "Log trimmed, cutoff = "+Cutoff.ToString(CultureInfo.CurrentCulture)+"\n";
								} else {
									rstr += "Failed to trim log file (1)\n";
								}
							} catch {
								rstr += "Failed to trim log file! (2)\n";
							}
						}
					}
				}
			}
			string[] ret = rstr.Split(new char[] { '\n' });
			return ret;

		}
		
		/// <summary>
		/// Gives "yyyy-MM-dd-HHmm-to-yyyy-MM-dd-HHmm", the shape that ParseBackupDateRange splits
		/// again.
		/// </summary>
		private string DateRangeName(DateTime Start, DateTime End) {
			string ret = Start.ToString("yyyy-MM-dd-HHmm", mLogFileCulture) +"-to-"
						+ End.ToString("yyyy-MM-dd-HHmm", mLogFileCulture);
			return ret;
		}

		/// <summary>
		/// Expects year-month-day-HHmm with '-' between the parts; the last part must have four
		/// digits, for example "1345" for 13:45. Throws on any other shape, which
		/// ParseBackupDateRange catches.
		/// </summary>
		public static DateTime ParseBackupDateTime(string S) {
			string[] tmp = S.Split(new char[] { '-' });
			int yr = int.Parse(tmp[0]);	// y
			int mon = int.Parse(tmp[1]);	// M
			int day = int.Parse(tmp[2]);	// d
			int hour = int.Parse(tmp[3].Substring(0, 2));	// HH
			int min = int.Parse(tmp[3].Substring(2, 2)); // mm
			DateTime ret = new DateTime(yr, mon, day, hour, min, 0);
			return ret;
		}

		/// <summary>
		/// Removes the leading letters and dash and everything from the first dot, then splits at
		/// "-to-" into a start and an end. Returns false with zero times if any part fails to
		/// parse.
		/// </summary>
		public static bool ParseBackupDateRange(string Filename, out DateTime Start, out DateTime End) {
			try {
				string tmp;
				string[] stuff;
				tmp = Regex.Replace(Filename, "^[a-zA-z]*-", "");
				tmp = Regex.Replace(tmp, @"\..*$", "");
				tmp = tmp.Replace("-to-", ",");
				stuff = tmp.Split(new char[] { ',' });
				Start = ParseBackupDateTime(stuff[0]);
				End   = ParseBackupDateTime(stuff[1]);
				return true;
			} catch {
				Start = End = new DateTime(0);
				return false;
			}
		}

		/// <summary>
		/// Adds IntervalDays to FromWhen and takes EventHour on that date. If that is more than 10
		/// minutes before the shifted time, it moves one day later. With a last run at 03:20, one
		/// day and hour 3: 03:00 is 20 minutes early, so the result is 03:00 a day later. A last
		/// run at 03:05 gives 03:00 the next day. If the arithmetic overflows, the result is one
		/// minute ago, so the event is due at once.
		/// </summary>
		DateTime nextEventTime(DateTime FromWhen, int IntervalDays, int EventHour) {
			DateTime RefTime=DateTime.UtcNow;
			DateTime RetTime=DateTime.UtcNow;
			try {
				try {
					RefTime = FromWhen + new TimeSpan(IntervalDays, 0,0,0);
					RetTime = new DateTime(RefTime.Year, RefTime.Month, RefTime.Day, EventHour, 0, 0);
				} catch {
					RefTime = (DateTime.UtcNow-new TimeSpan(0,1,0));
					RetTime = RefTime;
				}
				
				// return next occurrence of event
				if (RetTime < RefTime) {
					if ((RefTime-RetTime).TotalMinutes > 10)
						RetTime += new TimeSpan(1, 0,0,0);
				}
			} catch {
				RetTime = DateTime.UtcNow;
			}
			return RetTime;
		}

		/// <summary>
		/// NaN operands are ignored, so a NaN accumulator takes the first real value and stays NaN
		/// only if both are NaN.
		/// </summary>
		double SafeMin(double a, double b) {
			if (double.IsNaN(a)) return b;
			if (double.IsNaN(b)) return a;
			return Math.Min(a, b);
		}
		
		double SafeMax(double a, double b) {
			if (double.IsNaN(a)) return b;
			if (double.IsNaN(b)) return a;
			return Math.Max(a, b);
		}

		/// <summary>
		/// Year-month-day plus seconds since midnight in five digits: 13:00:05 gives 46805. Used to
		/// give backup file names distinct suffixes.
		/// </summary>
		static string UniqueString() {
			DateTime d = DateTime.UtcNow;
			TimeSpan t = new TimeSpan(d.Hour, d.Minute, d.Second);
			return string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}-{3:00000}", d.Year, d.Month, d.Day, t.TotalSeconds);
		}

		public void GetRainData(int DailyResetHour, int DailyResetUtcOffset, bool DailyResetHourIsLocalTime, out DateTime TotalResetTime,
						out double ThisHour, out double ThisDay, out double This24Hours, out double ThisYear) {
			GetRainData(DailyResetHour, DailyResetUtcOffset, DailyResetHourIsLocalTime, out TotalResetTime,
						out ThisHour, out ThisDay, out This24Hours, out ThisYear, false, null);
		}
		public void GetRainData(int DailyResetHour, int DailyResetUtcOffset, bool DailyResetHourIsLocalTime, out DateTime TotalResetTime,
						out double ThisHour, out double ThisDay, out double This24Hours, out double ThisYear, bool Debug, string DebugTitle) {
			GetRainData(DateTime.UtcNow, DailyResetHour, DailyResetUtcOffset, DailyResetHourIsLocalTime, out TotalResetTime,
						out ThisHour, out ThisDay, out This24Hours, out ThisYear, Debug, DebugTitle);
		}
		/// <summary>
		/// Totals come from tip-count rain when the file has tips and UseBucketTips is set,
		/// otherwise from adjusted rain. ThisYear is simply the newest total. Each window total is
		/// the newest value minus the value just before the window, plus every drop inside the
		/// window. For adjusted rain only drops to below 0.01 count as counter resets: 0.40, 0.45,
		/// 0.00, 0.05 gives 0.05-0.40+0.45 = 0.10.
		/// </summary>
		public void GetRainData(DateTime UtcWhen, int DailyResetHour, int DailyResetUtcOffset, bool DailyResetHourIsLocalTime, out DateTime TotalResetTime,
						out double ThisHour, out double ThisDay, out double This24Hours, out double ThisYear, bool Debug, string DebugTitle) {
			
			StreamWriter DebugLog = null;
			if (Debug) {
				string DebugFileName = Application.UserAppDataPath + "\\RainDataDebug.txt";
				// The debug file is appended to, so output from successive calls accumulates.
				DebugLog = new StreamWriter(DebugFileName, true);
				DebugLog.WriteLine("===== BEGIN "+DebugTitle+" at "+DateTime.UtcNow.ToString()+" =====");
			}
			
			bool UseTips = (mLogIncludesTips && mUseBucketTips);

			ThisHour = ThisDay = This24Hours = ThisYear = 0;
			TotalResetTime = DateTime.Now;
			if (Size < 1) {
				if (Debug) {
					DebugLog.WriteLine("Log is empty.");
					DebugLog.WriteLine("===== END =====");
					DebugLog.Flush();
					DebugLog.Close();
				}
				return;
			}
			
			ThisYear = (UseTips ? this[Size-1].BucketRain : this[Size-1].AdjustedRain);
			
			if (Debug) DebugLog.WriteLine( (UseTips ? "" : "NOT ")+"using bucket tips for "+ThisYear.ToString());

			DateTime UtcNow, LocalNow, FirstTime;
			TotalResetTime = WxDateUnit.Convert(mRainTotalSince, mDataUnits.UseLocalTime, mDataUnits.UtcOffset,
								mDisplayUnits.UseLocalTime, mDisplayUnits.UtcOffset);
			if (Debug) DebugLog.WriteLine("Since "+TotalResetTime.ToString());
			
			UtcNow = UtcWhen;
			LocalNow = WxDateUnit.Convert(UtcWhen, false, 0,
						mDisplayUnits.UseLocalTime, mDisplayUnits.UtcOffset);
			DateTime LogTime = WxDateUnit.Convert(UtcWhen, false, 0,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			if (Debug) {
				DebugLog.WriteLine("UTC "+UtcWhen.ToString());
				DebugLog.WriteLine("Local "+LocalNow.ToString());
				DebugLog.WriteLine("Log "+LogTime.ToString());
			}
			
			// Reset time on the display date of the given instant, then converted into data time.
			FirstTime = new DateTime(LocalNow.Year, LocalNow.Month, LocalNow.Day,
								DailyResetHour, 0, 0);
			if (Debug) DebugLog.WriteLine("Daily reset "+FirstTime.ToString());
			FirstTime = WxDateUnit.Convert(FirstTime, DailyResetHourIsLocalTime, DailyResetUtcOffset,
				mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			if (Debug) {
				DebugLog.WriteLine("Local "+(DailyResetHourIsLocalTime ? "yes" : "no")+", UTC offset "+DailyResetUtcOffset.ToString());
				DebugLog.WriteLine("Converts to "+FirstTime.ToString());
			}

			TimeSpan day = new TimeSpan(24, 0, 0);
			
			while (FirstTime < LogTime) FirstTime = FirstTime + day;
			while (FirstTime >= LogTime) FirstTime = FirstTime - day;
			
			if (Debug) DebugLog.WriteLine("Final reset "+FirstTime.ToString());

			DateTime LastHour = LogTime - new TimeSpan(1,0,0);
			if (Debug) DebugLog.WriteLine("Last hour "+LastHour.ToString());
			DateTime AbsLast = LogTime - day;
			if (Debug) DebugLog.WriteLine("Last 24 hours "+AbsLast.ToString());
										
			int i = Size-1;
			// Each index ends on the last record before its window, or on 0 when every record is
			// inside it, because index 0 is never tested.
			for (; i>0; i--) {
				if (this[i].When < FirstTime) break;
			}
			
			int j = Size-1;
			for (; j>0; j--) {
				if (this[j].When < LastHour) break;
			}
			
			int k = Size-1;
			for (; k>0; k--) {
				if (this[k].When < AbsLast) break;
			}
			
			if (Debug) DebugLog.WriteLine("Size, Day, 24, Hour indices: "+Size.ToString()+","+i.ToString()+","+k.ToString()+","+j.ToString());
			
			double DeltaDay, DeltaHour, DeltaAbsHour, a, b;
			DeltaDay = DeltaHour = DeltaAbsHour = 0;
			if (UseTips) {
				if (Debug) DebugLog.WriteLine("Computing with tips now.");
				for (int x = (j+1); x<Size; x++) {	// hour
					DeltaHour += Math.Max(this[x-1].BucketRain - this[x].BucketRain, 0);
				}
				for (int x = (i+1); x<Size; x++) {	// day
					DeltaDay += Math.Max(this[x-1].BucketRain - this[x].BucketRain, 0);
				}
				for (int x = (k+1); x<Size; x++) {	// 24 hour
					DeltaAbsHour += Math.Max(this[x-1].BucketRain - this[x].BucketRain, 0);
				}
				// Totals are set only when the newest record falls inside the window; otherwise
				// they stay 0.
				if (this[Size-1].When >= LastHour) ThisHour = this[Size-1].BucketRain - this[j].BucketRain + DeltaHour;
				if (this[Size-1].When >= FirstTime) ThisDay = this[Size-1].BucketRain - this[i].BucketRain + DeltaDay;
				if (this[Size-1].When >= AbsLast) This24Hours = this[Size-1].BucketRain - this[k].BucketRain + DeltaAbsHour;
			} else {
				for (int x = (j+1); x<Size; x++) {	// hour
					a = this[x-1].AdjustedRain;
					b = this[x].AdjustedRain;
					if (b < a && b < 0.01) DeltaHour += a-b;
				}
				for (int x = (i+1); x<Size; x++) {	// day
					a = this[x-1].AdjustedRain;
					b = this[x].AdjustedRain;
					if (b < a && b < 0.01) DeltaDay += a-b;
				}
				for (int x = (k+1); x<Size; x++) {	// 24 hour
					a = this[x-1].AdjustedRain;
					b = this[x].AdjustedRain;
					if (b < a && b < 0.01) DeltaAbsHour += a-b;
				}
				if (Debug) {
					DebugLog.WriteLine("Day offset "+DeltaDay.ToString()+", Hour offset "+DeltaHour.ToString());
					DebugLog.WriteLine("Last entry "+this[Size-1].AdjustedRain.ToString());
					DebugLog.WriteLine("Hour entry "+this[j].AdjustedRain.ToString());
					DebugLog.WriteLine("Day entry "+this[i].AdjustedRain.ToString());
				}

				if (this[Size-1].When >= LastHour) ThisHour = this[Size-1].AdjustedRain - this[j].AdjustedRain + DeltaHour;
				if (this[Size-1].When >= FirstTime) ThisDay = this[Size-1].AdjustedRain - this[i].AdjustedRain + DeltaDay;
				if (this[Size-1].When >= AbsLast) This24Hours = this[Size-1].AdjustedRain - this[k].AdjustedRain + DeltaAbsHour;
			}
			
			if (Debug) {
				DebugLog.WriteLine("Today "+ThisDay.ToString()+", Last 24 "+This24Hours.ToString()+", This Hour "+ThisHour.ToString());
				DebugLog.WriteLine("===== END =====");
				DebugLog.Flush();
				DebugLog.Close();
			}
		}
		
		/// <summary>
		/// Highest gust in the last hour, with ties going to the newest record. NaN gusts never
		/// pass the &gt;= test. With no gust, Speed is 0, Direction 360 and When is now.
		/// </summary>
		public void GetOneHourGust(out DateTime When, out double Speed, out double Direction) {
			DateTime Before = WxDateUnit.Convert(DateTime.UtcNow,false,0, mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			When = Before;
			Speed = 0;
			Direction = 360;
			if (Size < 1) return;
			
			Before = Before - new TimeSpan(1,0,0);
			
			int i = Size-1;
			for (; i>=0; i--) {
				if (this[i].When < Before) break;
			}
			i += 1;
			
			for (; i<Size; i++) {
				WxLogRecord Current = this[i];
				if (Current.GustSpeed >= Speed) {
					When = Current.When;
					Speed = Current.GustSpeed;
					Direction = Current.GustDirection;
				}
			}
		}

		/// <summary>
		/// Windows are measured back from the newest record, not from now: the gust over the last
		/// 10 minutes, and the mean wind over the last 2 minutes. Returns true whenever the log has
		/// records; Speed and Direction are NaN when no average wind was found.
		/// </summary>
		public bool GetMetarData(out WindReport Metar) {
			
			Metar = new WindReport();
			
			if (mLog.Count < 1) return false;
			
			WxLogRecord Current = (WxLogRecord)mLog[mLog.Count-1];
			DateTime Before = Current.When - new TimeSpan(0, 10, 0);
			DateTime MetarLast2 = Current.When - (new TimeSpan(0, 2, 0));
			Metar.Direction = 0;
			Metar.Speed = 0;
			Metar.GustDirection = double.NaN;
			Metar.GustSpeed = 0;
			
			int count = 0;
			for (int i=Size-1; i>=0; i--) {
				if (this[i].When < Before) break;
				
				Current = this[i];
				if (this[i].When >= MetarLast2 && !double.IsNaN(Current.AverageSpeed)) {
					if (count > 0) {
						// Each direction is shifted by whole turns to within 180 degrees of the
						// running mean, so that 350 and 10 become 350 and 370. Their mean is 360,
						// which the range check below keeps as 360.
						double x = Metar.Direction/count;
						double y = Current.AverageDirection;
						for (; y-x > 180; y -= 360) {}
						for (; y-x < -180; y += 360) {}
						Metar.Direction = Metar.Direction + y;
					} else {
						Metar.Direction = Current.AverageDirection;
					}
					Metar.Speed = Metar.Speed + Current.AverageSpeed;
					count++;
				}
				if (Current.GustSpeed >= Metar.GustSpeed) {
					Metar.GustSpeed = Current.GustSpeed;
					Metar.GustDirection = Current.GustDirection;
					// A gust direction of 0 is reported as 360, the same range the mean direction
					// is brought into.
					if (Metar.GustDirection == 0) Metar.GustDirection = 360;
				}
			}
			
			if (count > 0) {
				Metar.Speed = Metar.Speed / count;
				double d = Metar.Direction/count;
				for (; d<= 0; d += 360) {}
				for (; d > 360; d -= 360) {}
				Metar.Direction = d;
			} else {
				Metar.Speed = double.NaN;
				Metar.Direction = double.NaN;
			}

			return true;
		}

		/// <summary>
		/// Averages temperature and dew point of sensor UploadIndex over the 5 minutes before the
		/// newest record, using only records where both are valid. RH comes from the newest record
		/// alone. Returns false when no record qualifies.
		/// </summary>
		public bool GetTempAvgs(int UploadIndex, out WxTemperatureRecord Avgs) {
		
			Avgs = new WxTemperatureRecord();
			
			if (mLog.Count < 1) return false;
			
			WxLogRecord Current = (WxLogRecord)mLog[mLog.Count-1];
			DateTime Before = Current.When - new TimeSpan(0, 5, 0);
			Avgs.RH = (Current.Temperatures != null && Current.Temperatures.Length > UploadIndex
					? Current.Temperatures[UploadIndex].RH : double.NaN);
			Avgs.Temperature = Avgs.DewPoint = 0;
			int count = 0;
			for (int i=Size-1; i>=0; i--) {
				WxLogRecord r = this[i];
				if (r.When < Before) break;
				bool Valid = (r.Temperatures != null && r.Temperatures.Length > UploadIndex);
				if (Valid) {
					WxTemperatureRecord t = r.Temperatures[UploadIndex];
					if (!double.IsNaN(t.Temperature) && !double.IsNaN(t.DewPoint)) {
						Avgs.Temperature += t.Temperature;
						Avgs.DewPoint += t.DewPoint;
						count++;
					}
				}
			}
			
			if (count > 0) {
				Avgs.DewPoint /= count;
				Avgs.Temperature /= count;
				return true;
			}
			
			return false;
		}
		
		// used for Sager
		public void GetStationPressureAverage(TimeSpan HowLong, out bool Valid, out double Pressure) {
			DateTime Before = WxDateUnit.Convert(DateTime.UtcNow, false, 0, mDataUnits.UseLocalTime,
									mDataUnits.UtcOffset);
			Valid = false;
			Pressure = 0;
			if (Size < 1) return;
			
			Before = Before - HowLong;
			
			int i = Size-1;
			for (; i>=0; i--) {
				if (this[i].When < Before) break;
			}
			i += 1;

			int count = 0;
			double avg = 0;
			for(; i<Size; i++) {
				WxLogRecord Current = this[i];
				if (double.IsNaN(Current.StationBarometer)) continue;
				count += 1;
				avg += Current.StationBarometer;
			}
			
			if (count > 0) {
				Valid = true;
				Pressure = avg / count;
			}
		}

		// Current temperature, dew point and the average of the current
		//	temperature and the temperature 12 hours ago, all in degrees C.
		public void GetSlpTemperatureData(out bool Valid, out double AvgTempC, out double TempC, out double DewPtC) {
			DateTime When = WxDateUnit.Convert(DateTime.UtcNow, false, 0, mDataUnits.UseLocalTime,
									mDataUnits.UtcOffset);
			GetSlpTemperatureData(When, out Valid, out AvgTempC, out TempC, out DewPtC);
		}
		/// <summary>
		/// Uses the newest record at or before RefTime and the configured upload sensor. The
		/// earlier temperature comes from the newest valid record between 12 h 15 min and 12 h
		/// before RefTime. If any part is missing, Valid stays false with the defaults 20, 20 and
		/// 10.
		/// </summary>
		public void GetSlpTemperatureData(DateTime RefTime, out bool Valid, out double AvgTempC, out double TempC, out double DewPtC) {
			Valid = false;
			AvgTempC = TempC = 20;
			DewPtC = 10;
			
			Valid = false;
			if (Size < 1) return;
			
			int i;
			// A match found only at index 0 counts as not found, because the 12-hour search below
			// needs older records.
			for (i=Size-1; i>0; i--) if (this[i].When <= RefTime) break;
			if (i<=0) return;
			int Which = WsdlServerSettings.Default.UploadTempSensor;
			WxLogRecord r = this[i];
			if (r.Temperatures == null || r.Temperatures.Length <= Which) return;
			
			double v = r.Temperatures[Which].Temperature, w = r.Temperatures[Which].DewPoint;
			if (double.IsNaN(v) || double.IsNaN(w)) return;
			
			DateTime Past = RefTime - new TimeSpan(12, 0,0);
			DateTime D = RefTime - new TimeSpan(12,15,0);
			double vprev = double.NaN;
			WxLogRecord Prev;
			for(i=i-1; i>=0; i--) {
				Prev = this[i];
				if (Prev.When < D) break;
				if (this[i].When > Past) continue;
				if (Prev.Temperatures == null || Prev.Temperatures.Length <= Which) continue;

				vprev = Prev.Temperatures[Which].Temperature;
				if (!double.IsNaN(vprev)) break;
			}
			
			if (double.IsNaN(vprev)) return;
			
			double vAvg = 0.5 * (vprev + v);
			
			DewPtC = WxTemperatureUnit.Convert(w, mDataUnits.Temperature, TemperatureUnit.degC);
			TempC = WxTemperatureUnit.Convert(v, mDataUnits.Temperature, TemperatureUnit.degC);
			AvgTempC = WxTemperatureUnit.Convert(vAvg, mDataUnits.Temperature, TemperatureUnit.degC);
			Valid = true;
		}

		/// <summary>
		/// Splits the log into days bounded by cutoffHour in the caller's time zone and returns
		/// per-day minimum and maximum records, each stamped with its day's start. The first pass
		/// counts days and the widest sensor array, the second fills the arrays with NaN, and the
		/// third accumulates with SafeMin and SafeMax. Throws if the passes disagree on the number
		/// of days.
		/// </summary>
		public void DailyExtremes(DateTime startingDate, int cutoffHour, bool useLocalTime, int utcOffset,
			out WxLogRecord[] Minimums, out WxLogRecord[] Maximums) {

			Minimums = Maximums = null;
			if (mLog.Count == 0) return;
			
			int i, j;
			int start = 0;
			
			// need to convert start date to whatever log units are at the moment
			//	and then convert back for the display algorithm to work.
			
			TimeSpan ts24 = new TimeSpan(24, 0, 0);
			WxLogRecord bar = (WxLogRecord)mLog[0];
			
			DateTime InputStart = WxDateUnit.Convert(startingDate,
						useLocalTime, utcOffset,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);

			DateTime FirstRecord = WxDateUnit.Convert(bar.When,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset,
						useLocalTime, utcOffset);

			DateTime cutoff;
			// A start date earlier than the log begins at record 0; otherwise FindCutoff gives the
			// first record at or after it.
			if (bar.When > InputStart) {
				cutoff = new DateTime(FirstRecord.Year, FirstRecord.Month, FirstRecord.Day, cutoffHour, 0, 0);
				start = 0;
			} else {
				start = FindCutoff(InputStart);
				bar = (WxLogRecord)mLog[start];
				FirstRecord = WxDateUnit.Convert(bar.When,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset,
						useLocalTime, utcOffset);

				cutoff = new DateTime(FirstRecord.Year, FirstRecord.Month, FirstRecord.Day, cutoffHour, 0, 0);
			}

			// next becomes the first day boundary after the first record.
			DateTime next = cutoff - ts24;
			while (next <= FirstRecord) next += ts24;
			DateTime nextin = next;
			DateTime nextout = WxDateUnit.Convert(nextin, useLocalTime, utcOffset,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			
			// count days
			int numdays = 1;
			int minCount = 999;
			int maxCount = 0;
			for (i=start; i<mLog.Count; i++) {
				bar = (WxLogRecord)mLog[i];
				// Each record from start on must have a Temperatures array, because its length is
				// read here.
				if (bar.Temperatures.Length < minCount) minCount = bar.Temperatures.Length;
				if (bar.Temperatures.Length > maxCount) maxCount = bar.Temperatures.Length;
				if (bar.When >= nextout) {
					numdays++;
					while (bar.When >= nextout) {
						nextin += ts24;
						nextout = WxDateUnit.Convert(nextin, useLocalTime, utcOffset,
							mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
					}
				}
			}

			// reset to min/max computing pass
			nextin = next - ts24;
			nextout = WxDateUnit.Convert(nextin, useLocalTime, utcOffset,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			
			Minimums = new WxLogRecord[numdays];
			Maximums = new WxLogRecord[numdays];
			for (i=0; i<numdays; i++) {
				Minimums[i].Temperatures = new WxTemperatureRecord[maxCount];
				for (j=0; j<maxCount; j++) {
					Minimums[i].Temperatures[j].Temperature = double.NaN;
					Minimums[i].Temperatures[j].DewPoint = double.NaN;
					Minimums[i].Temperatures[j].RH = double.NaN;
				}
				Minimums[i].AverageDirection = double.NaN;
				Minimums[i].AverageSpeed = double.NaN;
				Minimums[i].GustDirection = double.NaN;
				Minimums[i].GustSpeed = double.NaN;
				Minimums[i].QnhBarometer = double.NaN;
				Minimums[i].RainRate = double.NaN;
				Minimums[i].StationBarometer = double.NaN;
				Minimums[i].AdjustedRain = double.NaN;
				Minimums[i].UV = double.NaN;
				
				Maximums[i].Temperatures = new WxTemperatureRecord[maxCount];
				for (j=0; j<maxCount; j++) {
					Maximums[i].Temperatures[j].Temperature = double.NaN;
					Maximums[i].Temperatures[j].DewPoint = double.NaN;
					Maximums[i].Temperatures[j].RH = double.NaN;
				}
				Maximums[i].AverageDirection = double.NaN;
				Maximums[i].AverageSpeed = double.NaN;
				Maximums[i].GustDirection = double.NaN;
				Maximums[i].GustSpeed = double.NaN;
				Maximums[i].QnhBarometer = double.NaN;
				Maximums[i].RainRate = double.NaN;
				Maximums[i].StationBarometer = double.NaN;
				Maximums[i].AdjustedRain = double.NaN;
				Maximums[i].UV = double.NaN;
				
				nextin += ts24;
				nextout = WxDateUnit.Convert(nextin, useLocalTime, utcOffset,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
			}

			nextin = next;
			nextout = WxDateUnit.Convert(nextin,
						useLocalTime, utcOffset,
						mDataUnits.UseLocalTime, mDataUnits.UtcOffset);

			Minimums[0].When = Maximums[0].When = next - ts24;
			
			// start computing daily min/max records
			int row = 0;
			for (i=start; i<mLog.Count; i++) {
				bar = (WxLogRecord)mLog[i];
				if (bar.When >= nextout) {
					row += 1;
					while (bar.When >= nextout) {
						nextin += ts24;
						nextout = WxDateUnit.Convert(nextin,
							useLocalTime, utcOffset,
							mDataUnits.UseLocalTime, mDataUnits.UtcOffset);
					}
					Minimums[row].When = nextin - ts24;
					Maximums[row].When = nextin - ts24;
				}
				
				for (j=0; j<bar.Temperatures.Length; j++) {
					Minimums[row].Temperatures[j].Temperature = SafeMin(Minimums[row].Temperatures[j].Temperature,
						bar.Temperatures[j].Temperature);
					Minimums[row].Temperatures[j].DewPoint = SafeMin(Minimums[row].Temperatures[j].DewPoint,
						bar.Temperatures[j].DewPoint);
					Minimums[row].Temperatures[j].RH = SafeMin(Minimums[row].Temperatures[j].RH,
						bar.Temperatures[j].RH);
				}
				
				Minimums[row].AverageDirection = SafeMin(Minimums[row].AverageDirection,bar.AverageDirection);
				Minimums[row].AverageSpeed = SafeMin(Minimums[row].AverageSpeed,bar.AverageSpeed);
				Minimums[row].GustDirection = SafeMin(Minimums[row].GustDirection,bar.GustDirection);
				Minimums[row].GustSpeed = SafeMin(Minimums[row].GustSpeed,bar.GustSpeed);
				Minimums[row].QnhBarometer = SafeMin(Minimums[row].QnhBarometer,bar.QnhBarometer);
				Minimums[row].RainRate = SafeMin(Minimums[row].RainRate,bar.RainRate);
				Minimums[row].StationBarometer = SafeMin(Minimums[row].StationBarometer,bar.StationBarometer);
				Minimums[row].AdjustedRain = SafeMin(Minimums[row].AdjustedRain,bar.AdjustedRain);
				// The UV extreme is truncated to a whole number.
				Minimums[row].UV = (int)SafeMin(Minimums[row].UV,bar.UV);

				for (j=0; j<bar.Temperatures.Length; j++) {
					Maximums[row].Temperatures[j].Temperature = SafeMax(Maximums[row].Temperatures[j].Temperature,
						bar.Temperatures[j].Temperature);
					Maximums[row].Temperatures[j].DewPoint = SafeMax(Maximums[row].Temperatures[j].DewPoint,
						bar.Temperatures[j].DewPoint);
					Maximums[row].Temperatures[j].RH = SafeMax(Maximums[row].Temperatures[j].RH,
						bar.Temperatures[j].RH);
				}
				
				Maximums[row].AverageDirection = SafeMax(Maximums[row].AverageDirection,bar.AverageDirection);
				Maximums[row].AverageSpeed = SafeMax(Maximums[row].AverageSpeed,bar.AverageSpeed);
				Maximums[row].GustDirection = SafeMax(Maximums[row].GustDirection,bar.GustDirection);
				Maximums[row].GustSpeed = SafeMax(Maximums[row].GustSpeed,bar.GustSpeed);
				Maximums[row].QnhBarometer = SafeMax(Maximums[row].QnhBarometer,bar.QnhBarometer);
				Maximums[row].RainRate = SafeMax(Maximums[row].RainRate,bar.RainRate);
				Maximums[row].StationBarometer = SafeMax(Maximums[row].StationBarometer,bar.StationBarometer);
				Maximums[row].AdjustedRain = SafeMax(Maximums[row].AdjustedRain,bar.AdjustedRain);
				Maximums[row].UV = (int)SafeMax(Maximums[row].UV,bar.UV);
			}
			
			if (row != numdays-1) throw(new System.IO.InvalidDataException("DailyExtremes got confused...!!!")); 
		}
		
		/// <summary>
		/// Covers the whole log by starting from a very early date. Empty Path or Filename
		/// arguments are filled with the log directory and a name from the log's time range, and
		/// passed back to the caller. The barometer columns use QNH, and the rain column is the
		/// day's spread of adjusted rain.
		/// </summary>
		public bool WriteDailyExtremes(ref string Path, ref string Filename) {
			if (mNoLogFile) return false;
			if (Size < 1) return false;
			
			int DailyResetHour = WsdlServerSettings.Default.DailyExtremeResetHour;

			WxLogRecord[] Minimums, Maximums;
			DailyExtremes(new DateTime(1900,1,1,0,0,0), DailyResetHour, mDisplayUnits.UseLocalTime, mDisplayUnits.UtcOffset,
					out Minimums, out Maximums);
			if (Minimums == null || Maximums == null) return false;
			
			if (Path.Length == 0) Path = WsdlServerSettings.Default.LogFilePath;
			if (!Path.EndsWith("\\")) Path+="\\";
			
			if (Filename.Length == 0) {
				// no locale issue here
				DateTime Start = this[0].When;
				DateTime End   = this[Size-1].When;
				Filename = "DailyExtremes-"+DateRangeName(Start, End)+".csv";
			}

			StreamWriter sw;
			
			try {
				sw = new StreamWriter(Path+Filename, false);
			} catch {
				sw = null;
			}
			if (sw == null) return false;
			
			string Text = "Date"+mListSeparator;
			int i, j;
			
			// no locale issue, just headers and culture known
			Text = Text + "Barometer Min"+mListSeparator+"Max"+mListSeparator+"Wind Avg Min" +
				mListSeparator+"Max"+mListSeparator+"Max Gust" +
				mListSeparator+"Rain Rate Min" +mListSeparator+ "Max" +
				mListSeparator+"Rain";
			// Every day has the same sensor array length (the widest found), so the first day's
			// count sets the header.
			for (i=0; i<Minimums[0].Temperatures.Length; i++) {
				Text = Text + mListSeparator+"Temp Min"+mListSeparator+"Temp Max" +
					mListSeparator+"DP Min"+mListSeparator+"DP Max" +
					mListSeparator+"RH Min"+mListSeparator+"RH Max";
			}
			sw.WriteLine(Text);
			
			for (i=0; i<Minimums.Length; i++) {
				DateTime When = Minimums[i].When;
				int numSensors = Minimums[i].Temperatures.Length;
				
				Text = When.ToString(CultureInfo.CurrentCulture);
				Text = Text+mListSeparator+WxPressureUnit.LogString(Minimums[i].QnhBarometer,
							mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture);
				Text = Text+mListSeparator+WxPressureUnit.LogString(Maximums[i].QnhBarometer,
							mDataUnits.Pressure, mLogUnits.Pressure, mLogFileCulture);
				Text = Text+mListSeparator+WxSpeedUnit.WindLogString(Minimums[i].AverageSpeed,
							mDataUnits.Wind, mLogUnits.Wind, mLogFileCulture);
				Text = Text+mListSeparator+WxSpeedUnit.WindLogString(Maximums[i].AverageSpeed,
							mDataUnits.Wind, mLogUnits.Wind, mLogFileCulture);
				Text = Text+mListSeparator+WxSpeedUnit.WindLogString(Maximums[i].GustSpeed,
							mDataUnits.Wind, mLogUnits.Wind, mLogFileCulture);
				Text = Text+mListSeparator+WxSpeedUnit.RainLogString(Minimums[i].RainRate,
							mDataUnits.RainRate, mLogUnits.RainRate, mLogFileCulture);
				Text = Text+mListSeparator+WxSpeedUnit.RainLogString(Maximums[i].RainRate,
							mDataUnits.RainRate, mLogUnits.RainRate, mLogFileCulture);
				Text = Text+mListSeparator+WxLengthUnit.RainLogString(
							Maximums[i].AdjustedRain - Minimums[i].AdjustedRain,
							mDataUnits.Rain, mLogUnits.Rain, mLogFileCulture);
				for (j=0; j<Minimums[i].Temperatures.Length; j++) {
					Text = Text+mListSeparator+WxTemperatureUnit.LogString(Minimums[i].Temperatures[j].Temperature,
								mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture);
					Text = Text+mListSeparator+WxTemperatureUnit.LogString(Maximums[i].Temperatures[j].Temperature,
								mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture);
					Text = Text+mListSeparator+WxTemperatureUnit.LogString(Minimums[i].Temperatures[j].DewPoint,
								mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture);
					Text = Text+mListSeparator+WxTemperatureUnit.LogString(Maximums[i].Temperatures[j].DewPoint,
								mDataUnits.Temperature, mLogUnits.Temperature, mLogFileCulture);
					Text = Text+mListSeparator+(
						(double.IsNaN(Minimums[i].Temperatures[j].RH) ? "" :
							Minimums[i].Temperatures[j].RH.ToString(CultureInfo.CurrentCulture)));
					Text = Text+mListSeparator+(
						(double.IsNaN(Maximums[i].Temperatures[j].RH) ? "" :
							Maximums[i].Temperatures[j].RH.ToString(CultureInfo.CurrentCulture)));
				}
				sw.WriteLine(Text);
			}
			
			sw.Flush();
			sw.Close();
			
			return true;
		}

		/// <summary>
		/// Wraps a-b into -180..180: a=10 and b=350 gives -340, which becomes 20.
		/// </summary>
		private double compassDiff(double a, double b) {
			double diff = a-b;
			if (diff < -180) diff += 360;
			else if (diff > 180) diff -= 360;
			return diff;
		}

		/// <summary>
		/// Needs an unbroken six-hour window and the SLP tide table; otherwise it returns false
		/// with calm, steady and invalid defaults. Wind is summarised in groups, newest first, and
		/// its trend compares the newest direction with older groups. Pressure trend is the steeper
		/// of the six-hour and three-hour regression slopes of QNH minus the SLP tide, in inHg per
		/// hour.
		/// </summary>
		public bool SagerAnalysis(out SagerWindDirection WindDirection, out SagerWindTrend WindTrend,
						out double BarometerInHg, out SagerPressureTrend BarometerTrend) {
			WindDirection = SagerWindDirection.Calm;
			WindTrend = SagerWindTrend.STEADY;
			BarometerInHg = double.NaN;
			BarometerTrend = SagerPressureTrend.Invalid;
			
			int cutoff = this.FindSagerCutoff(this[Size-1].When);
			if (cutoff < 0) return false;
			
			if (mSlpTides == null) return false;
			
			ArrayList AverageSpeedInMiles = new ArrayList();
			ArrayList AverageDirection = new ArrayList();
			double LocalSpeed, LocalDir;
			double aSpeed, aDir;
			int SpeedCount;
			double cDir, diffDir;
			int i, j;
			int Which = Size-1;
			// Each outer pass consumes up to 15 valid records, three blocks of five, and adds one
			// speed and one direction to the lists.
			while (Which >= cutoff) {
				WxLogRecord Head = this[Which];
				if (double.IsNaN(Head.GustDirection) || double.IsNaN(Head.GustSpeed)) {
					Which--;
					continue;
				}
				
				// weighted average direction and maximum gusts over
				//	three intervals of five valid records each
				aSpeed = aDir = 0;
				SpeedCount = 0;
				cDir = this[Which].GustDirection;
				diffDir = 0;
				
				double MaxOfLastThree = 0;
				for (j=0; j<3; j++) {	// last three intervals
					double MaxGustLast5Min = 0;
					int MinuteCount = 0;
					while(MinuteCount<5 && Which >= cutoff) {
						WxLogRecord LR = this[Which];
						LocalDir = LR.GustDirection;
						if (double.IsNaN(LocalDir)) { Which--; continue; }
						
						diffDir = LocalDir - cDir;
						// Directions more than 135 degrees from the group's first direction are
						// shifted by 180 before weighting.
						if (diffDir < -135) LocalDir += 180;
						else if (diffDir > 135) LocalDir -= 180;
						
						LocalSpeed = LR.GustSpeed;
						if (double.IsNaN(LocalSpeed)) { Which--; continue; }
						
						LocalSpeed = WxSpeedUnit.Convert(LocalSpeed, mLogUnits.Wind, SpeedUnit.mi_per_hr);

						// Gusts under 1 mph still count toward the block maximum but carry no
						// weight in the direction.
						if (LocalSpeed >= 1) {
							aSpeed += LocalSpeed;
							aDir  += (LocalSpeed * LocalDir);
							SpeedCount++;
						}
						
						if (LocalSpeed > MaxGustLast5Min) { MaxGustLast5Min = LocalSpeed; }
						MinuteCount++;
						Which--;
					}
					MaxOfLastThree += MaxGustLast5Min;
				}
				// Group speed is the mean of the three block maxima, in mph.
				MaxOfLastThree = MaxOfLastThree/3;

				double ResultSpeed = MaxOfLastThree, ResultDirection = 0;
				if (SpeedCount < 1 || aSpeed <= 0) {	// calm
					ResultSpeed = 0;
				} else {
					// Direction is the speed-weighted mean, reduced modulo 360.
					ResultDirection = (aDir/aSpeed)%360;
				}

				AverageSpeedInMiles.Add(ResultSpeed);
				AverageDirection.Add(ResultDirection);
			}
			 
			// wind speed only, to find calm
			if ((double)AverageSpeedInMiles[0] < 1) {
				WindDirection = SagerWindDirection.Calm;
				WindTrend = SagerWindTrend.STEADY;
			} else {
				double CurrDir = (double)AverageDirection[0];
				WindDirection = SagerWeathercaster.WindDegreesToDirection(CurrDir);

				for (i=2; i<AverageSpeedInMiles.Count; i++) {
					double Speed = (double)AverageSpeedInMiles[i];
					double PrevSpeed = (double)AverageSpeedInMiles[i-1];
					if (Speed < 1 || PrevSpeed < 1) continue;
					
					double PrevDir = (double)AverageDirection[i];
					double DirSeg = (double)AverageDirection[i-1];
					double DirSegDiff = compassDiff(PrevDir, DirSeg);
					if (Math.Abs(DirSegDiff) > 45) continue;
					// PrevDir is moved by half of its difference from DirSeg: 80 and 100 give a
					// difference of -20 and a result of 70.
					double PrevDir2 = (PrevDir + 0.5*DirSegDiff)%360;
					double DeltaDir = compassDiff(CurrDir, PrevDir2);
					
					// A shift of more than 45 degrees settles the trend: positive is veering,
					// negative is backing.
					if (Math.Abs(DeltaDir) > 45) {
						WindTrend = (DeltaDir > 0 ? SagerWindTrend.VEERING : SagerWindTrend.BACKING);
						break;
					}
				}
			}

			int PriorIndex = FindCutoff(this[Size-1].When-new TimeSpan(6,0,0));
			int ThreeHoursAgoIndex = FindCutoff(this[Size-1].When-new TimeSpan(3, 0,0));
			
			// Starts at the first valid QNH reading at or after six hours before the newest
			// record.
			for(; PriorIndex < Size && double.IsNaN(this[PriorIndex].QnhBarometer); PriorIndex++) {}	// find valid QNH record
			if (PriorIndex >= Size) return false;

			double e = this[PriorIndex].QnhBarometer;
			double[] P = new double[Size - PriorIndex];
			double[] Q = new double[P.Length];
			DateTime Midnight = this[PriorIndex].When;
			Midnight = new DateTime(Midnight.Year, Midnight.Month, Midnight.Day);
			j = 0;
			for(i=0; i<P.Length; i++) {
				WxLogRecord r = this[PriorIndex];
				// The minute of day indexes the 1440-entry tide table.
				int t = (int)Math.Round((r.When - Midnight).TotalMinutes) % 1440;
				// j ends at the last position at or before the three-hours-ago index, so Y holds
				// roughly the last three hours.
				if (PriorIndex <= ThreeHoursAgoIndex) j = i;
				PriorIndex++;
				if (double.IsNaN(r.QnhBarometer)) {
					// A missing reading repeats the last valid QNH, so the series has no gaps.
					Q[i] = e;
					P[i] = e - mSlpTides[t];
				} else {
					e = r.QnhBarometer;
					Q[i] = e;
					P[i] = e - mSlpTides[t];
				}
			}

			// slopes over the last six and the last three hours
			double[] Y = new double[(P.Length - j)];
			Array.Copy(P, j, Y, 0, Y.Length);

			int evalsize = P.Length;
			
			double[] X = new double[evalsize];
			// Position i is treated as i/60 hours, so the slope is per hour when records are one
			// minute apart. X2 reuses the first Y.Length entries.
			for (i=0; i<evalsize; i++) X[i] = i/60.0;
			
			double[] X2 = new double[Y.Length];
			Array.Copy(X, X2, X2.Length);
			
			double slope = WxRates.LrSlope(X, P);
			double slope2 = WxRates.LrSlope(X2, Y);
			double rslope = (Math.Abs(slope) > Math.Abs(slope2) ? slope : slope2);
			
			rslope = WxPressureUnit.Convert(rslope, mDataUnits.Pressure, PressureUnit.inHg);
			
			BarometerInHg = WxPressureUnit.Convert(P[P.Length-1], mDataUnits.Pressure, PressureUnit.inHg);
			// Below 0.005 inHg per hour is steady, below 0.03 is slow, and anything else is rapid.
			if (Math.Abs(rslope) < 0.005) BarometerTrend = SagerPressureTrend.Normal;
			else if (Math.Abs(rslope) < 0.03) BarometerTrend = (rslope < 0 ? SagerPressureTrend.FallingSlowly : SagerPressureTrend.RisingSlowly);
			else BarometerTrend = (rslope < 0 ? SagerPressureTrend.FallingRapidly : SagerPressureTrend.RisingRapidly);

			return true;
		}
		
		/// <summary>
		/// Starts a background tide computation at most once per 24 hours, and only once the log
		/// has 7200 records. Later calls poll it with a 1 ms join, clear it when it has finished
		/// and abort it after 15 minutes.
		/// </summary>
		public void UpdateAtmosphericTides(double StationAltitudeFeet) {
			if (Size < 7200) return;	// need enough records in the live log
			// if required tide computation has not been done in over 24 hours,
			//	start a new one
			if (mTideUpdateThread == null) {
				DateTime Now = DateTime.Now;
				if ((Now-mLastTidalUpdate).TotalHours > 24) {
					
					object altitude = (double)StationAltitudeFeet;

					mTideUpdateThread = new Thread(new ParameterizedThreadStart(TidesUpdateWorker));
					mTideUpdateStartTime = Now;
					mTideUpdateThread.Start(altitude);
				}
			// a computation is in progress
			} else {
				// check if it has finished. don't wait.
				if (mTideUpdateThread.Join(1)) {
					mTideUpdateThread = null;
					return;
				}
				
				// check if it's stalled, abort if so
				TimeSpan Delta = DateTime.Now-mTideUpdateStartTime;
				if (Delta.TotalMinutes > 15) {
					mTideUpdateThread.Abort();
				}
			}
		}
		
		/// <summary>
		/// Computes QFE, QNH and SLP tides in turn. Each validity flag is cleared before its
		/// analysis, so TidalEstimate returns 0 for that kind meanwhile. The update time is saved
		/// only if all three succeed, so a partial failure is retried by the next thread.
		/// </summary>
		public void TidesUpdateWorker(object StationAltitudeInFeet) {
			double StationAltitudeFeet = (double)StationAltitudeInFeet;
			double StationLongitudeDegrees = WsdlServerSettings.Default.CwopLongitude;
			
			DateTime Now = DateTime.Now;
			bool AllOk;
			
			if ((Now-mLastTidalUpdate).TotalHours > 24) {
				AllOk = true;
				
				double[] Magnitude, Phase, LocalPhase;
				
				mTidesValid[2] = false;
				AtmosphericTidalAnalysis(
					BarometerPressureType.QFE,
					StationAltitudeFeet,
					StationLongitudeDegrees,
					out Magnitude, out Phase, out LocalPhase
				);
				if (Magnitude != null && Phase != null) {
					mQfeTides = Atmosphere.ComputeDailyTide(1440, 0, Magnitude, Phase);
					mTidesValid[2] = true;
				} else {
					mQfeTides = null;
					AllOk = false;
				}
				
				mTidesValid[1] = false;
				// For QNH the amplitudes and local phases are also kept in the fields, for use
				// outside this method.
				AtmosphericTidalAnalysis(
					BarometerPressureType.QNH,
					StationAltitudeFeet,
					StationLongitudeDegrees,
					out mTideAmplitudes, out Phase, out mTidePhases
				);
				if (mTideAmplitudes != null && Phase != null) {
					mQnhTides = Atmosphere.ComputeDailyTide(1440, 0, mTideAmplitudes, Phase);
					mTidesValid[1] = true;
				} else {
					mQnhTides = null;
					AllOk = false;
				}

				mTidesValid[0] = false;
				AtmosphericTidalAnalysis(
					BarometerPressureType.SLP,
					StationAltitudeFeet,
					StationLongitudeDegrees,
					out Magnitude, out Phase, out LocalPhase
				);
				if (Magnitude != null && Phase != null) {
					mSlpTides = Atmosphere.ComputeDailyTide(1440, 0, Magnitude, Phase);
					mTidesValid[0] = true;
				} else {
					mSlpTides = null;
					AllOk = false;
				}

				if (AllOk) mLastTidalUpdate = Now;
			}
		}

		/// <summary>
		/// Looks up the tide curve at the given minute, wrapped by the table length. Returns 0 when
		/// the curve is missing or not valid, or for any other kind.
		/// </summary>
		public double TidalEstimate(BarometerGraphType Kind, int MinutesSinceMidnight) {
			double retval = 0;
			switch(Kind) {
				case BarometerGraphType.SLP:
					if (mSlpTides == null) return 0;
					if (!mTidesValid[0]) return 0;
					retval = mSlpTides[MinutesSinceMidnight % mSlpTides.Length];
					break;

				case BarometerGraphType.QNH:
					if (mQnhTides == null) return 0;
					if (!mTidesValid[1]) return 0;
					retval = mQnhTides[MinutesSinceMidnight % mQnhTides.Length];
					break;

				case BarometerGraphType.QFE:
					if (mQfeTides == null) return 0;
					if (!mTidesValid[2]) return 0;
					retval = mQfeTides[MinutesSinceMidnight % mQfeTides.Length];
					break;
				
				default:
					retval = 0;
					break;
			}
			return retval;
		}

		//
		// Harmonic tidal analysis of the barometer, using 10 to 32 days of the log
		//
		public void AtmosphericTidalAnalysis(
			BarometerPressureType Kind,
			double StationAltitudeFeet,
			double StationLongitudeDegrees,
			out double[] Magnitude, out double[] Phase, out double[] LocalPhase) {

			// Analyses whole days of the log, capped at 32; with fewer than 10 days all three
			// outputs stay null.
			double twopi = 2 * Math.PI;
			
			Magnitude = Phase = LocalPhase = null;	// error result

			DateTime d = this[Size-1].When;
			TimeSpan ts = d - this[0].When;
			int numdays = (int)Math.Floor(ts.TotalDays);
			if (numdays > 32) numdays = 32;
			if (numdays < 10) return;
			
			DateTime Start = d - new TimeSpan(numdays, 0, 0, 0);
			DateTime MidnightDate = new DateTime(Start.Year, Start.Month, Start.Day);
			// Angle of the start time within its day: a start at 06:00 gives 2π·360/1440 = π/2.
			double DailyUnits = twopi * (Start - MidnightDate).TotalMinutes/1440;
			int pos = FindCutoff(Start);
			TimeSpan min = new TimeSpan(0,1,0);
			TimeSpan sec = new TimeSpan(0,0,1);
			// The series is resampled at one value per minute. Each slot takes the current
			// record's pressure of the kind asked for (SLP: the station's sea-level reading, as the
			// graph draws it), or the last valid value, and moves to the next record once the slot
			// time passes it.
			double[] P = new double[numdays * 60 * 24];
			double last = 0;
			DateTime when;
			
			for(int i=0; i<P.Length; i++) {
				when = Start + new TimeSpan(0, i, 0);	// i minutes to add
				WxLogRecord foo = this[pos];
				double v = foo.QnhBarometer;
				if (Kind == BarometerPressureType.QNH) {
					v = Atmosphere.QNH(foo.StationBarometer, StationAltitudeFeet);
				} else if (Kind == BarometerPressureType.QFE) {
					v = foo.StationBarometer;
				}
				if (double.IsNaN(v)) {
					P[i] = last;
				} else {
					P[i] = v;
					last = v;
				}
				// The position advances by at most one record per one-minute slot, once the slot
				// time plus one second passes the current record, and stays within the log.
				if ((when+sec) > foo.When) pos += 1;
				if (pos >= Size) pos = Size-1;
				when += min;
			}

			Atmosphere.EstimateTides(P, numdays, out Magnitude, out Phase);
			if (Magnitude == null || Phase == null) return;
			
			for(int i=0; i<Phase.Length; i++) {
				// phase after subtracting rotational offset
				Phase[i] = (Phase[i] - ((i+1)*DailyUnits)) % twopi;
			}

			// there are "twopi" radians for each "360 degrees" of longitude at the equator
			//	this acts as a "phase shift" between the tide in the desired contexts
			double ZoneUnits = twopi * StationLongitudeDegrees /360;
			
			LocalPhase = new double[Phase.Length];
			for(int i=0; i<LocalPhase.Length; i++) {
				// The longitude shift is scaled by the harmonic number and wrapped into 0..2π.
				LocalPhase[i] = (Phase[i] + ((i+1)*ZoneUnits)) % twopi;
				if (LocalPhase[i] < 0) LocalPhase[i] += twopi;
				// convert radians to hours
				LocalPhase[i] = 24 * LocalPhase[i] / ((i+1)*twopi);
			}
		}

		/// <summary>
		/// Copies up to LineCount lines. Zero means to the end of the file, because ++i never
		/// equals 0. Returns true when the end of the file was reached, which always happens when
		/// LineCount is 0.
		/// </summary>
		private static bool CopyLines(StreamReader From, StreamWriter To, int LineCount) {
			int i = 0;
			string s;
			while ((s=From.ReadLine()) != null) {
				To.WriteLine(s);
				if (++i == LineCount) break;
			}
			return (s == null);
		}
		
		public bool TipFieldsInconsistent {get{return mLogTipsInconsistent;}}

		/// <summary>
		/// Reads only the header. An unreadable file or header reports false.
		/// </summary>
		public static bool PrecheckForTips(string logPath) {
			StreamReader sr = null;
			bool culturespecified, containstips = false;
			try {
				try {
					sr = new StreamReader(logPath);
				} catch {
					sr = null;
				}
				if (sr != null) {
					bool Phoo4;
					CultureInfo LogCulture;
					WxUnits Units;
					double Bar1, Bar2;
					string Barf;

					ReadHeader(sr, out culturespecified, out LogCulture, out Units,
							out Phoo4, out Bar1, out Bar2,
							out containstips, out Barf);
				}
			} catch { }
			
			if (sr != null) sr.Close();
			return containstips;
		}
		
		/// <summary>
		/// Rewrites the old log so that every row has a tip field, or none, as ResultHasTips asks.
		/// The first ten fields (date through station rain) are copied. The old tip field is then
		/// dropped, kept, or replaced by a blank field, and the remaining fields follow. Rows under
		/// 14 fields and the header lines are copied as they are, apart from the column header,
		/// which is edited to match.
		/// </summary>
		private static bool FixInconsistentTipFields(bool ResultHasTips, string NewLogFilePath, string OldLogFilePath) {
			try {
				int i;
				bool ret=false;
				CultureInfo OldCulture = Culture(OldLogFilePath);
				if (OldCulture == null) OldCulture = new CultureInfo("en-US");
				string LSep = OldCulture.TextInfo.ListSeparator;
				
				StreamReader sr;
				try { 
					sr = new StreamReader(OldLogFilePath);
				} catch {
					sr = null;
				}
				if (sr == null) return false;
				
				StreamWriter sw;
				try {
					sw = new StreamWriter(NewLogFilePath);
				} catch {
					sw = null;
				}
				if (sw == null) return false;

				// Write culture to new file
				string ln = sr.ReadLine();
				if (ln.StartsWith("CULTURE", StringComparison.OrdinalIgnoreCase)) {
					sw.WriteLine(ln);
					ln = sr.ReadLine();
				}
				
				sw.WriteLine(ln);
				CopyLines(sr, sw, 1);
				
				// copy initial rain totals if present
				ln = sr.ReadLine();
				if (FieldCount(ln, OldCulture) == 2) {
					sw.WriteLine(ln);
					ln = sr.ReadLine();
				}

				sw.WriteLine(ln);
				
				ln = sr.ReadLine();	// column headers
				// The Tips column is found by its name between separators, as DataHeader writes
				// it.
				bool HasTips = (ln.Contains(LSep+"Tips"+LSep));
				
				// if the original log file has tips and the result has none,
				//	we remove the tips column from the header
				if (HasTips && !ResultHasTips) ln = ln.Replace(LSep+"Tips"+LSep, "");
				else if (!HasTips) {
				// if the original log file has NO tips and the result has tips,
				//	we add the tips column to the header
					if (ResultHasTips) ln = ln.Replace("Rain"+LSep+"UV", "Rain"+LSep+"Tips"+LSep+"UV");
				}
				
				sw.WriteLine(ln);	// new clean, consistent header now in new file

				ret = true;
				while((ln=sr.ReadLine()) != null) {
					string[] vals = ln.Split(OldCulture.TextInfo.ListSeparator.ToCharArray());
					if (vals.Length < 14) {
						sw.WriteLine(ln);	// maybe bad, write it anyway
						continue;
					}
					
					// Same test as in Load: a field count divisible by 3 means the row has a tip
					// field.
					bool OldHasTips = (vals.Length%3 == 0);
					
					sw.Write(vals[0]);
					for (i=1; i<10; i++) sw.Write(LSep+vals[i]);
					
					if (OldHasTips && !ResultHasTips) i++;	// drop the tip field

					if (ResultHasTips) {
						if (OldHasTips) {	// copy old tip field
							for (; i<vals.Length; i++) sw.Write(LSep+vals[i]);
						} else {	// extra tip field
							sw.Write(LSep);
							for (; i<vals.Length; i++) sw.Write(LSep+vals[i]);
						}
					} else {	// copy all fields
						for (; i<vals.Length; i++) sw.Write(LSep+vals[i]);
					}
					sw.WriteLine("");
				}
				
				// close new file
				sr.Close();
				sw.Flush();
				sw.Close();
				
				return ret;
			} catch {
			}
			return false;
		}
		
		/// <summary>
		/// Writes a copy of the old log in the current culture. Returns false without writing if
		/// the cultures already match or the output exists. List separators are replaced in the
		/// header lines. In the initial totals and in the data fields the decimal separator is
		/// swapped too: under de-DE to en-US, "1013,2" becomes "1013.2". Dates are parsed in the
		/// old culture and written as the current short date, and the time field is copied
		/// unchanged.
		/// </summary>
		public static bool ConvertToCurrentCulture(string OldFilename, string NewFilename, out string msg) {
			msg = "";
			CultureInfo ci = CultureInfo.CurrentCulture;
			CultureInfo oldci = Culture(OldFilename);
			if (oldci == null) {
				oldci = new CultureInfo("en-US");
			} else if (string.Compare(ci.Name, oldci.Name) == 0) {
				msg = msg + "File is already set to the desired culture";
				return false;
			}
			if (File.Exists(NewFilename)) {
				msg = msg + "Output file ("+NewFilename+") already exists.";
				return false;
			}
			
			StreamReader sr;
			try {
				sr = new StreamReader(OldFilename);
			} catch {
				sr = null;
			}
			if (sr == null) {
				msg = msg+"Could not open input file ("+OldFilename+").";
				return false;
			}
			
			StreamWriter sw;
			try {
				sw = new StreamWriter(NewFilename);
			} catch {
				sw = null;
			}
			if (sw == null) {
				msg = msg+"Could not open output file ("+NewFilename+").";
				sr.Close();
				return false;
			}

			bool success = true;
			string Current = ci.TextInfo.ListSeparator;
			string Current2 = ci.NumberFormat.NumberDecimalSeparator;

			string Other = oldci.TextInfo.ListSeparator;
			string Other2 = oldci.NumberFormat.NumberDecimalSeparator;
			
			// culture line, then the two units lines
			string str = sr.ReadLine();
			if (str.StartsWith("CULTURE", StringComparison.OrdinalIgnoreCase)) str = sr.ReadLine();
			sw.WriteLine("CULTURE;"+ci.Name);
			int i;
			for (i=0; i<2; i++) {
				// Only the list separator is changed in the unit lines; numbers in the unit values
				// line keep their old decimal separator.
				sw.WriteLine(str.Replace(Other, Current));
				str = sr.ReadLine();
			}
			
			// possibly an initial rain total header
			string[] StuffLine = str.Split(Other.ToCharArray());
			if (StuffLine.Length == 2) {
				sw.WriteLine(str.Replace(Other, Current));

				// following line has the actual initial rain totals
				str = sr.ReadLine();
				StuffLine = str.Split(Other.ToCharArray());
				for (i=0; i<StuffLine.Length; i++)
				{
					if (i > 0) sw.Write(Current);
					sw.Write(StuffLine[i].Replace(Other2, Current2));
				}
				sw.WriteLine("");
				
				// next line is a real header line switch to it
				str = sr.ReadLine();
			}

			// this line is header
			sw.WriteLine(str.Replace(Other, Current));
			
			string[] fields;
			while((str = sr.ReadLine()) != null) {
				// Splitting on the old list separator before swapping decimals keeps the two apart
				// when one culture's decimal mark is the other's list separator.
				fields = str.Split(Other.ToCharArray());
				try {
					DateTime when = DateTime.Parse(fields[0], oldci);
					fields[0] = (when).ToShortDateString();
				}
				catch {
					// Only the first bad date is reported, but every row is still written.
					if (success) {
						success = false;
						msg = msg + "Error parsing date field ("+fields[0]+").";
					}
				}
				sw.Write(fields[0] + Current + fields[1]);
				for (i=2; i<fields.Length; i++) {
					sw.Write(Current + fields[i].Replace(Other2, Current2));
				}
				sw.WriteLine("");
			}
			
			sr.Close();
			sw.Flush();
			sw.Close();
			
			return success;
		}
		
		//
		// Recovers per-sample bucket tip counts from the cumulative station rain.
		//	The log is split into segments wherever station rain decreases; for each
		//	segment a bucket size is estimated from the smallest rain increments, and
		//	each increment is converted into a whole number of tips.
		//
		public void ComputeBucketTips(
						out int[] Tips,
						out ArrayList SegStarts,
						out ArrayList BktSizes) {
			// Indices of Tips match mLog. A segment's bucket size is reused by later segments that
			// have no rain of their own; the configured bucket size is the fallback before any
			// rain is seen.
			int i, start = 0, end = 0;
			SegStarts = new ArrayList();
			BktSizes = new ArrayList();
			
			// Fewer than two records give no deltas, so Tips is null and both lists are empty.
			if (mLog.Count < 2) {
				Tips = null;
				return;
			}

			double[] deltas = new double[mLog.Count];
			int[] Tipping = new int[mLog.Count];
			for (i=0; i<deltas.Length; i++) {
				deltas[i]   = double.NaN;
				Tipping[i]  = 0;
			}
			
			double currBkt = WxLengthUnit.Convert(WsdlServerSettings.Default.RainGuageBucketSize,
						LengthUnit.ins, mDataUnits.Rain);

			do {
				start = end;
				end = mLog.Count;
				
				double MinDelta = 999.9;
				double ClampDelta;

				//
				//	Unpack the rain deltas of the next segment. A segment ends
				//	where station rain decreases.
				//
				WxLogRecord Current = (WxLogRecord)mLog[start];
				double Prev;
				// For later segments Prev starts at 0, so the first delta is the full station rain
				// of record start+1.
				if (start > 0) Prev = 0;
				else Prev = Current.StationRain;

				for (i=start+1; i<mLog.Count; i++) {
					Current = (WxLogRecord)mLog[i];
					double Curr = Current.StationRain;
					if (double.IsNaN(Curr)) continue;
					if (double.IsNaN(Prev)) { Prev = Curr; continue; }
					
					deltas[i] = Curr-Prev;
					Prev = Curr;
					if (deltas[i] < 0) {
						deltas[i] = 0;
						end = i;
						break;
					}
					// Deltas under 0.002 are treated as zero, so that small drifts of the reading
					// are not counted as tips.
					if (deltas[i] < 0.2/100) deltas[i] = 0;
					if (deltas[i] > 0) MinDelta = Math.Min(MinDelta, deltas[i]);
				}
			
				//
				//	Estimate the bucket size (currBkt) as the average of all
				//	positive deltas below twice the smallest one.
				//
				double sx = 0, count = 0;
				// Only deltas up to about twice the smallest are averaged: a smallest delta of
				// 0.01 gives a limit of 0.019.
				ClampDelta = 2*MinDelta-0.001;	// smallest tip plus a teeny bit
				for (i=start; i<end; i++) {
					double v = deltas[i];
					if (double.IsNaN(v)) continue;
					if (v <= 0) continue;
					if (v > ClampDelta) continue;
					sx += v;
					count += 1;
				}
				// With no rain in the segment the previous bucket size is kept.
				if (count > 0) currBkt = sx / count;
				SegStarts.Add(start);
				BktSizes.Add(currBkt);
				
				//
				//	Now that we know the bucket size, we turn the raw float rainfall
				//	data into integer tip counts.
				//
				for (i=start; i<end; i++) {
					if (!double.IsNaN(deltas[i])) {
						// Each delta becomes the nearest whole number of tips: 0.031 with a bucket
						// of 0.01 gives 3.
						int TipIncr = (int)Math.Round(deltas[i]/currBkt);
						if (TipIncr > 0) {
							WxLogRecord r = (WxLogRecord)mLog[i];
							Tipping[i] = TipIncr;
							mLog[i] = r;
						}
					}
				}

			} while (end < mLog.Count);
			Tips = Tipping;
		}
		
		/// <summary>
		/// Loads the whole old log, derives the tips from its station rain and writes a copy with a
		/// tip column to NewLogFilename in the configured log directory. Fails if the old log
		/// already has tips. The first row of each segment encodes the segment's bucket size as
		/// tips plus 0.1 times the size; other rows get whole tip counts.
		/// </summary>
		public static bool AddTipsToLog(string NewLogFilename, WxLog oldLog) {
			int i;
			bool Success = false;

			oldLog.GuiEnabled = false;
			
			int dummy;
			bool dummy2;
			// The earliest possible cutoff keeps every record so that its index lines up with the
			// computed tips.
			oldLog.Load(new DateTime(1,1,1), out dummy2, out dummy);
			WxUnits LogUnits = oldLog.mLogUnits;
			WxUnits DataUnits = oldLog.mDataUnits;

			int[] Tipping;
			ArrayList SegStarts, BktSizes;
			oldLog.ComputeBucketTips(out Tipping, out SegStarts, out BktSizes);
			
			string OldLog = oldLog.LogFilePath;
			string UpgradedLog = WsdlServerSettings.Default.LogFilePath + NewLogFilename;
			oldLog = null;	// release file lock


			CultureInfo LogCulture = Culture(OldLog);
			if (LogCulture == null) LogCulture = new CultureInfo("en-US");
			string LSep = LogCulture.TextInfo.ListSeparator;

			StreamReader sr;
			try { 
				sr = new StreamReader(OldLog);
			} catch {
				sr = null;
			}
			if (sr == null) return false;
			
			StreamWriter sw;
			try {
				sw = new StreamWriter(UpgradedLog);
			} catch {
				sw = null;
			}
			if (sw == null) return false;

			// Write culture to new file
			string ln = sr.ReadLine();
			if (ln.StartsWith("CULTURE", StringComparison.OrdinalIgnoreCase)) {
				sw.WriteLine(ln);
				ln = sr.ReadLine();
			}
				
			sw.WriteLine(ln);
			CopyLines(sr, sw, 1);

			// copy initial rain totals if present
			ln = sr.ReadLine();
			if (FieldCount(ln, LogCulture) == 2) {
				sw.WriteLine(ln);
				ln = sr.ReadLine();
			}
				
			sw.WriteLine(ln);

			ln = sr.ReadLine();	// column headers
			bool HasTips = (ln.Contains(LSep+"Tips"+LSep));
			if (HasTips) {	// there was already a tip count...!
				sr.Close();
				sw.Close();
				return false;
			}
			
			// Write the new column headers
			sw.WriteLine(DataHeader(true, LogCulture));
			
			// Nothing to decode
			if (SegStarts.Count < 1) {
				sr.Close();
				sw.Flush();
				sw.Close();
				return true;
			}
			
			Success = true;
			// cp is the position of the current data line among the data lines and is used to
			// index Tipping.
			int cp = -1;
			int trkp = 0;
			int nextCleanStart = (int)SegStarts[trkp];
			double prevBktSize = (double)BktSizes[trkp];
			
			while((ln=sr.ReadLine()) != null) {
				cp++;
				string[] vals = ln.Split(LogCulture.TextInfo.ListSeparator.ToCharArray());
				if (vals.Length < 14) {
					sw.WriteLine(ln);
					continue;
				}
					
				bool OldHasTips = (vals.Length%3 == 0);
				
				for (i=0; i<10; i++) sw.Write(vals[i]+LSep);
				
				// An existing tip field in the row is skipped; the computed one takes its place.
				if (OldHasTips) i++;
				
				if (cp == nextCleanStart) {
					double regularized = WxLengthUnit.Convert(prevBktSize, DataUnits.Rain, LogUnits.Rain);
					// The bucket size is written in log units in the same tips-plus-0.1-size form
					// that Load decodes: 0 tips with size 0.01 writes "0.00100000".
					double TipField = Tipping[cp] + 0.1 * regularized;
					sw.Write(TipField.ToString("0.00000000", LogCulture));
					trkp++;
					if (trkp < SegStarts.Count) {
						nextCleanStart = (int)SegStarts[trkp];
						prevBktSize = (double)BktSizes[trkp];
					}
				} else {
					// Keeps the index within the tips array.
					if (cp >= Tipping.Length) cp--;
					sw.Write(Tipping[cp].ToString(CultureInfo.CurrentCulture));
				}
					
				for (; i<vals.Length; i++) sw.Write(LSep+vals[i]);
				
				sw.WriteLine("");
			}
			
			sr.Close();
			sw.Flush();
			sw.Close();
			
			return Success;
		}
		
		/// <summary>
		/// Adds a tip column to the configured log when it has none. The upgrade is written to a
		/// temporary file, then the original is copied to a fixed backup name, deleted and replaced
		/// by the temporary file. An existing backup blocks the upgrade until the user removes it.
		/// </summary>
		public static void InsertTips(WxUnits DataUnits, WxUnits DisplayUnits,
						out bool InsertNeeded, out bool InsertSucceeded, out string Msg) {
			Msg = "Adding rain bucket tip counts to log file...";
			InsertSucceeded = InsertNeeded = false;
			
			WxLog Log = new WxLog(DataUnits, DisplayUnits, false);
			string LogFile = Log.LogFilePath;
			string dir = Log.LogFileDirectory;
			
			if (!File.Exists(LogFile)) return;
			
			// stop processing if no tips are required
			InsertNeeded = !(PrecheckForTips(LogFile));
			if (!InsertNeeded) return;

			string UpgradeFilenameOnly = "WxLog-Upgrade-Tmp.csv";
			string UpgradeLogFilename = dir+UpgradeFilenameOnly;
			string BackupFilenameOnly = "WxLog-Without-Tips.csv";
			string BackupLogFilename = dir+BackupFilenameOnly;
			if (File.Exists(BackupLogFilename)) {
				Msg += "\r\nA backup file already exists here:\r\n";
				Msg += "\r\n        "+BackupLogFilename+"\r\n";
				Msg += "\r\nPlease remove this file manually and restart the program.\r\n";
				return;
			}
			
			try {
				Msg += "\r\nCreating temporary file to hold upgrade...";
				if (File.Exists(UpgradeLogFilename)) File.Delete(UpgradeLogFilename);

				// PERFORM THE ACTUAL UPGRADE
				InsertSucceeded = AddTipsToLog(UpgradeFilenameOnly, Log);
				// Throwing sends a failed upgrade to the catch, leaving the original file
				// untouched.
				if (!InsertSucceeded) throw(new InvalidDataException());

				
				Msg += "\r\nCreating backup copy of old log file...";
				File.Copy(LogFile, BackupLogFilename);
				
				Msg += "\r\nDeleting old log file...";
				File.Delete(LogFile);
				
				Msg += "\r\nRenaming upgraded temporary file to replace weather log...";
				File.Move(UpgradeLogFilename, LogFile);
				
				Msg += "\r\nWeather log file upgrade has succeeded.";
				Msg += "\r\nA backup copy of the original file has been saved as:\r\n";
				Msg += "\r\n        "+BackupLogFilename+"\r\n";
				
			} catch(Exception e) {
				InsertSucceeded = false;
				Msg += "\r\nUpgrade failed:\r\n\r\n"+e.ToString()+"\r\n";
			}
		}

		/// <summary>
		/// Rewrites the log so that its tip fields match the CountBucketTips setting. It uses a
		/// temporary file and a backup in the configured log directory, and the backup name is made
		/// unique with UniqueString.
		/// </summary>
		public static void FixInconsistentTips(string OldFilePath, out bool Succeeded, out string Msg) {
			Msg = "Fixing inconsistent rain bucket tip fields in log file...";
			Succeeded = false;

			string dir = WsdlServerSettings.Default.LogFilePath;
			
			if (!File.Exists(OldFilePath)) return;

			string UpgradeFilenameOnly = "WxLog-Upgrade-Tmp.csv";
			string UpgradeLogFilename = dir+UpgradeFilenameOnly;
			string BackupFilenameOnly = "WxLog-Inconsistent-Tips-" +
						UniqueString() +
						".csv";
						
			string BackupLogFilename = dir+BackupFilenameOnly;
			if (File.Exists(BackupLogFilename)) {
				Msg += "\r\nA backup file already exists here:\r\n";
				Msg += "\r\n        "+BackupLogFilename+"\r\n";
				Msg += "\r\nPlease remove this file manually and restart the program.\r\n";
				return;
			}
			
			try {
				Msg +="\r\nCreating temporary file to hold upgrade...";
				if (File.Exists(UpgradeLogFilename)) File.Delete(UpgradeLogFilename);

				// PERFORM THE ACTUAL UPGRADE
				Succeeded = FixInconsistentTipFields(WsdlServerSettings.Default.CountBucketTips,
									UpgradeLogFilename, OldFilePath);
				if (!Succeeded) throw(new InvalidDataException());

				
				Msg +="\r\nCreating backup copy of old log file...";
				File.Copy(OldFilePath, BackupLogFilename);
				
				Msg +="\r\nDeleting old log file...";
				File.Delete(OldFilePath);
				
				Msg +="\r\nRenaming upgraded temporary file to replace weather log...";
				File.Move(UpgradeLogFilename, OldFilePath);
				
				Msg +="\r\nWeather log file upgrade has succeeded.";
				Msg +="\r\nA backup copy of the original file has been saved as:\r\n";
				Msg +="\r\n        "+BackupLogFilename+"\r\n";
				
			} catch(Exception e) {
				Succeeded = false;
				Msg +="\r\nUpgrade failed:\r\n\r\n"+e.ToString()+"\r\n";
			}
		}


		// Adds the initial rain totals lines to a log file that lacks them.
		//	The original file is kept as a backup copy.
		//
		public static void UpgradeLogFile(
						string logDir,
						string logPath,
						out bool upgradeNeeded,
						out bool upgradeSucceeded,
						out string UserMessage) {
			upgradeNeeded = upgradeSucceeded = false;
			UserMessage = null;

			if (!File.Exists(logPath)) return;
			
			CultureInfo ci;
			bool HasTips, WithInitialDelta, ContainsTips;
			double iRain, iTip;
			WxUnits logUnits;
			
			bool res;
			string msg;
			
			StreamReader sr;
			try {
				sr = new StreamReader(logPath);
			} catch {
				sr = null;
			}
			if (sr == null) return;
			
			StreamWriter sw = null;
			try {
				UserMessage = "Checking weather log file header for initial rain totals...";
				// HasTips receives ReadHeader's culture-specified flag, so the copy count below
				// also covers the CULTURE line when there is one.
				res = ReadHeader(sr, out HasTips, out ci, out logUnits, out WithInitialDelta, out iRain, out iTip, out ContainsTips, out msg);
				sr.Close(); sr = null;
				
				if (!res) {
					UserMessage += "\r\nThis does not appear to be a valid weather log file";
					throw(new InvalidDataException());
				}
				
				if (WithInitialDelta == true) {	// no upgrade required
					UserMessage = null;
					return;
				}

				upgradeNeeded = true;
				UserMessage += "\r\nAdding initial rain totals to log file...";
				
				sr = new StreamReader(logPath);
			
				string BackupFilenameOnly = "WxLog-Before-Upgrade-" +
					UniqueString()+
					".csv";

				string UpgradeFilenameOnly = "WxLog-Upgrade-Tmp.csv";

				string BackupLogFilename = logDir + BackupFilenameOnly;
				string UpgradeLogFilename = logDir + UpgradeFilenameOnly;
			
				if (File.Exists(BackupLogFilename)) {
					UserMessage +="\r\nA backup file already exists here:\r\n";
					UserMessage +="\r\n        "+BackupLogFilename+"\r\n";
					UserMessage +="\r\nPlease remove this file manually and restart the program.\r\n";
					return;
				}
				
				UserMessage +="\r\nCreating temporary file to hold upgrade...";
				if (File.Exists(UpgradeLogFilename)) File.Delete(UpgradeLogFilename);

				sw = new StreamWriter(UpgradeLogFilename);
			
				UserMessage +="\r\nCreating upgraded log...";
				// Copies the CULTURE line if present and the two unit lines, then inserts the
				// block, then copies the rest of the file.
				CopyLines(sr, sw, (HasTips ? 3 : 2));
				sw.WriteLine(RainHdrString(ci));
				sw.WriteLine("0"+(ci.TextInfo.ListSeparator)+"0");
				CopyLines(sr, sw, 0);
				
				sw.Flush();
				sr.Close(); sr = null; sw.Close(); sw = null;	// unlock both files
				
				UserMessage +="\r\nCreating backup copy of old log file...";
				File.Copy(logPath, BackupLogFilename);
				
				UserMessage +="\r\nDeleting original log file...";
				File.Delete(logPath);
				
				UserMessage +="\r\nRenaming upgraded temporary file to replace weather log...";
				File.Move(UpgradeLogFilename, logPath);
				
				upgradeSucceeded = true;
				
				UserMessage +="\r\nWeather log file upgrade has succeeded.";
				UserMessage +="\r\nA backup copy of the original file has been saved as:\r\n";
				UserMessage +="\r\n        "+BackupLogFilename+"\r\n";
				
			} catch(Exception e) {
				UserMessage +="\r\nError occurred during upgrade:\r\n"+e.ToString()+"\r\n";
			} finally {
				if (sr != null) sr.Close();
				if (sw != null) sw.Close();
			}
		}

		/// <summary>
		/// Converts the log to the current culture when its CULTURE line names another one or is
		/// missing. The conversion goes through ConvertToCurrentCulture into a temporary file,
		/// followed by a uniquely named backup, deletion and a move.
		/// </summary>
		public static void UpgradeLogFileCulture(
						string logDir,
						string logPath,
						out bool upgradeNeeded,
						out bool upgradeSucceeded,
						out string UserMessage) {
			
			upgradeSucceeded=upgradeNeeded=false;
			UserMessage = null;

			if (!File.Exists(logPath)) return;
			
			CultureInfo ci = CultureInfo.CurrentCulture;
			CultureInfo logCulture = Culture(logPath);

			if (logCulture != null && string.Compare(ci.Name, logCulture.Name) == 0) return;
			if (logCulture == null) logCulture = new CultureInfo("en-US");
			
			try {
				upgradeNeeded = true;
				UserMessage += "\r\nWeather log file requires language update.";
				UserMessage += "\r\nConverting log from "+logCulture.NativeName+" to "+ci.NativeName+"...";
				
				string UpgradeFilenameOnly = "WxLog-Upgrade-Tmp.csv";
				string BackupFilenameOnly = "WxLog-" +
					logCulture.Name + "-" +
					UniqueString() +
					".csv";

				string UpgradeLogFilename = logDir + UpgradeFilenameOnly;
				string BackupLogFilename = logDir + BackupFilenameOnly;
			
				if (File.Exists(BackupLogFilename)) {
					UserMessage +="\r\nA backup file already exists here:\r\n";
					UserMessage +="\r\n        "+BackupLogFilename+"\r\n";
					UserMessage +="\r\nPlease remove this file manually and restart the program.\r\n";
					return;
				}
				
				UserMessage +="\r\nCreating temporary file to hold upgrade...";
				if (File.Exists(UpgradeLogFilename)) File.Delete(UpgradeLogFilename);
			
				UserMessage +="\r\nCreating upgraded log...";
				string msg;
				bool res = ConvertToCurrentCulture(
						logPath,
						UpgradeLogFilename,
						out msg);
				if (!res) {
					UserMessage += "\r\n"+msg;
					return;
				}
				
				UserMessage += "\r\nCreating backup copy of old log file...";
				File.Copy(logPath, BackupLogFilename);
					
				UserMessage += "\r\nDeleting original log file...";
				File.Delete(logPath);
					
				UserMessage += "\r\nRenaming upgraded temporary file to replace weather log...";
				File.Move(UpgradeLogFilename, logPath);
					
				upgradeSucceeded = true;
					
				UserMessage += "\r\nWeather log file upgrade has succeeded.";
				UserMessage += "\r\nA backup copy of the original file has been saved as:\r\n";
				UserMessage += "\r\n        "+BackupLogFilename+"\r\n";
				
			} catch(Exception e) {
				UserMessage += "\r\nError occurred during upgrade:\r\n"+e.ToString()+"\r\n";
			}
		}

		//
		// This function truncates 'Filename' so it is smaller than 'MaxSize' bytes.
		// It is designed to run periodically to keep the Message Log file to a reasonable size
		//
		public string TruncateMsgLog(string Filename, int MaxSize) {
			if (mNoLogFile) return "INVALID LOG FILE PATH";
			if (!File.Exists(Filename)) return "";
			FileInfo fi;
			try {
				fi = new FileInfo(Filename);
			} catch {
				fi = null;
			}
			if (fi == null) return "Cannot determing message log file size for truncation: "+Filename;
			long fileLength = fi.Length;
			if (fileLength <= MaxSize) return "";

			StreamReader sr;
			try {
				sr = new StreamReader(Filename);
			} catch {
				return "Cannot open message log for reading during truncation: "+Filename;
			}
			if (!sr.BaseStream.CanSeek) {
				sr.Close();
				return "Unable to truncate message log (cannot seek): "+Filename;
			}
				
			// Seeks to length minus MaxSize: a 12 MB file with a 10 MB limit is read from the 2 MB
			// mark on.
			sr.BaseStream.Seek(fileLength-MaxSize, SeekOrigin.Begin);
			sr.ReadLine();	// this might be a partial line; throw it away

			string tempFilename = Filename + ".tmp.txt";
			StreamWriter sw;
			try {
				sw = new StreamWriter(tempFilename, false);
			} catch {
				sr.Close();
				return "Unable to open temporary file during message log truncation: "+tempFilename;
			}
				
			string res = "Message log truncated.";
			string buf;
			try {
				while((buf=sr.ReadLine()) != null) sw.WriteLine(buf);
				
				sr.Close();
				sw.Close();
				// The original is deleted only after the tail has been fully written to the
				// temporary file.
				File.Delete(Filename);
				File.Move(tempFilename, Filename);
			} catch(Exception e) {
				res = "Could not truncate message log ("+e.ToString()+"): "+Filename;
			}
			
			return res;
		}
	}
}
