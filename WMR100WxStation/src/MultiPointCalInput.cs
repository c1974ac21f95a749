using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Specialized;
using ZedGraph;

namespace WMR100WxStation
{
	/// <summary>
	/// Dialog to let the user edit a multi-point temperature or humidity calibration table
	/// </summary>
	public class MultiPointCalInput : Form
	{
		#region GUI Members

		private DataGridView dgvTable;
		private Panel       pnlGraph;
		private Button      btnDeleteRow;
		private GroupBox    gbKind;
		private RadioButton rbHumidity;
		private RadioButton rbTemp;
		private NumericUpDown nudChannel;
		private GroupBox    gbChannel;
		private Button      btnSave;
		private Button      btnCancel;
		private Button      btnCopyFromOffsets;
		private Button      btnClear;
		private Button      btnImport;
		private System.Windows.Forms.Label lbSensorName;
		private Button      btnExport;

		#endregion

		#region GUI Event Management

		/// <summary>Event signaled when calibration data has been saved</summary>
		public event EventHandler CalibrationChangedEvent;

		#endregion

		#region Internal Members

		// Local references
		private CsvFileHandler mCsvHandler;
		/// <summary>
		/// Holds values in display units; the settings and exported files always hold Celsius, and
		/// SaveTable and SaveTableToFile convert around serialization.
		/// </summary>
		private DataTable mTable;
		private Type[] mColTypes;
		private string[] mColNames;
		private ZedGraphControl mZed;

		// Internal state
		private bool mGuiUpdating;
		private MultiPointCalType mCalType;
		private int  mChannel;
		private TemperatureUnit mTempUnits;
		private bool mDirty;
		/// <summary>
		/// Count of TableSetupChanged events still to be swallowed after a cancelled radio-button
		/// change.
		/// </summary>
		private int mIgnoreSetupChange;
		private string mCsvDirectory;
		private int mNumSensors;

		// Axis bounds
		private double mDataXmin, mDataXmax, mDataYmin, mDataYmax;

		#endregion
		#region Initializer

		/// <summary>Initialize a new data entry dialog</summary>
		public MultiPointCalInput()
		{
			// Suppress TableSetupChanged while the designer code runs: setting rbHumidity.Checked
			// and nudChannel.Value there raises events before mZed and the settings tables exist.
			mGuiUpdating = true;
			InitializeComponent();

			// Both columns parse as Double; DrawGraph and CellValidated skip cells whose value is
			// not a Double.
			mColTypes = new Type[] { typeof(Double), typeof(Double) };
			// Under Mono a point typed into the blank row LoadTable keeps at the end gets a new one.
			if (Type.GetType("Mono.Runtime") != null) dgvTable.CellEndEdit += delegate { if (!(dgvTable.Rows[dgvTable.Rows.Count - 1].Cells[0].Value is DBNull)) mTable.Rows.Add(); };

			// Create a graph inside the graph panel
			mZed = new ZedGraphControl();
			pnlGraph.SuspendLayout();
			mZed.SuspendLayout();

			// SetGraphSize reads mZed.Parent, so the graph must be added to the panel first.
			pnlGraph.Controls.Add(mZed);

			// Set the base font of the outer panel (only used for exit labels)
			pnlGraph.Font = new Font("Trebuchet MS", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			pnlGraph.ForeColor = Color.LightCyan;
			this.pnlGraph.Name = "pnlGraph";

			// Set the graph font family, but make it dynamically scale font sizes
			mZed.GraphPane.IsFontsScaled = true;

			// Setting the zed graph element properties
			mZed.Font = new Font("Trebuchet MS", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			mZed.ForeColor = Color.SlateGray;
			mZed.Location = new Point(1, 1);
			mZed.Margin = new Padding(0, 0, 0, 0);
			mZed.ScrollGrace = 0;
			mZed.ScrollMaxX = 0;
			mZed.ScrollMaxY = 0;
			mZed.ScrollMaxY2 = 0;
			mZed.ScrollMinX = 0;
			mZed.ScrollMinY = 0;
			mZed.ScrollMinY2 = 0;
			mZed.TabIndex = 0;
			mZed.TabStop = false;
			mZed.BackColor = Color.SlateGray;

			// Set the size of the graph
			SetGraphSize();

			// Set the colors and properties of graph components
			GraphPane pane = mZed.GraphPane;
			pane.TitleGap = 0;
			pane.Fill = new Fill(Color.SlateGray);
			pane.Chart.Fill = new Fill(Color.FromArgb(127, 16, 16, 16));

			// Setup the grids (on major tick marks)
			pane.XAxis.MajorGrid.IsVisible = true;
			pane.XAxis.MajorGrid.DashOff = 0f;
			pane.XAxis.MajorGrid.DashOn = 1f;
			pane.YAxis.MajorGrid.IsVisible = true;
			pane.YAxis.MajorGrid.DashOff = 0f;
			pane.YAxis.MajorGrid.DashOn = 1f;

			// General axis title properties
			pane.XAxis.Title.FontSpec.Family = "Trebuchet MS";
			pane.XAxis.Title.FontSpec.Size = 18;
			pane.YAxis.Title.FontSpec = pane.XAxis.Title.FontSpec;
			pane.XAxis.MajorGrid.IsZeroLine =
			pane.YAxis.MajorGrid.IsZeroLine = false;

			// Remove the title text of all axis and pane
			pane.Title.Text = "";

			// Done with the size manipulation
			mZed.ResumeLayout(false);
			pnlGraph.ResumeLayout(false);

			// Get the number of defined temperature sensors
			mNumSensors = WsdlServerSettings.Default.TempSensorCount;
			// Channels are zero-based indexes into the per-sensor string collections, so the
			// highest is one less than the sensor count.
			nudChannel.Maximum = mNumSensors - 1;

			// Make sure the offset parameter string collections are appropriately sized
			ValidateTableLengths();

			mGuiUpdating = false;
			// Designer events were ignored above, so load the initial table by hand once the graph
			// and table lengths are ready.
			TableSetupChanged(this, new EventArgs());

			// Initialize the CSV directory to the configured log file path
			mCsvDirectory = WsdlServerSettings.Default.LogFilePath;
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// Overwrites the multi-point tables of every channel, not just the one shown, and saves at
		/// once. Entries whose offset does not parse keep their old table.
		/// </summary>
		private void InitializeFromOffsets()
		{
			// Get collections of simple offsets
			StringCollection TempCorrections = WsdlServerSettings.Default.TempOffsets;
			StringCollection RHOffsets = WsdlServerSettings.Default.RhOffsets;
			StringCollection RHRefValues = WsdlServerSettings.Default.RhMaxValues;

			// Figure the maximum size of each set
			int tempCount = TempCorrections.Count;
			// MultiPointTempCal is only guaranteed mNumSensors entries by ValidateTableLengths.
			if (tempCount > mNumSensors) tempCount = mNumSensors;
			int rhCount = RHOffsets.Count;
			if (rhCount > RHRefValues.Count) rhCount = RHRefValues.Count;
			if (rhCount > mNumSensors) rhCount = mNumSensors;

			// Set temperature corrections
			int i;
			for (i = 0;  i < tempCount;  i++)
			{
				double offset;
				if (Double.TryParse(TempCorrections[i], out offset))
				{
					// A single point at 25 with the simple offset, e.g. offset 0.5 gives
					// "25,0.500".
					string newEntry = string.Format(CultureInfo.InvariantCulture, "25,{0:F3}", offset);
					WsdlServerSettings.Default.MultiPointTempCal[i] = newEntry;
				}
			}

			// Set humidity corrections
			for (i = 0;  i < rhCount;  i++)
			{
				double offset, maxValue;
				if (Double.TryParse(RHOffsets[i], out offset)  &&  Double.TryParse(RHRefValues[i], out maxValue))
				{
					string newEntry = "0,{0:F3},{1:F3},{0:F3},{2:F3},{3:F3},100,0";
					// Four value/correction pairs: (0, offset), (80-offset, offset),
					// (maxValue-offset, offset+2), (100, 0). For offset 3 and maxValue 97:
					// "0,3.000,77.000,3.000,94.000,5.000,100,0".
					newEntry = string.Format(CultureInfo.InvariantCulture, newEntry, offset, 80-offset, maxValue-offset, offset+2);
					WsdlServerSettings.Default.MultiPointRhCal[i] = newEntry;
				}
			}

			// Remember these settings
			WsdlServerSettings.Default.Save();
		}

		/// <summary>
		/// Empties every channel of both kinds; an empty entry later loads as an empty grid through
		/// LoadDataTable.
		/// </summary>
		private void ClearTable()
		{
			int i;

			StringCollection tempTable = WsdlServerSettings.Default.MultiPointTempCal;
			StringCollection rhTable = WsdlServerSettings.Default.MultiPointRhCal;
			
			// Erase every temperature sensor entry in the table
			for (i = 0;  i < tempTable.Count;  i++) tempTable[i] = "";

			// Erase every humidity sensor entry in the table
			for (i = 0;  i < rhTable.Count;  i++) rhTable[i] = "";

			WsdlServerSettings.Default.Save();
		}

		/// <summary>
		/// Only grows the stored collections so that every channel index is valid, and saves only
		/// if something changed.
		/// </summary>
		private void ValidateTableLengths()
		{
			bool needToSave = false;

			StringCollection table = WsdlServerSettings.Default.MultiPointTempCal;
			if (table.Count < mNumSensors)
			{
				WsdlServerSettings.Default.MultiPointTempCal = ResizeTable(table, mNumSensors, 9999);
				needToSave = true;
			}

			table = WsdlServerSettings.Default.MultiPointRhCal;
			if (table.Count < mNumSensors)
			{
				WsdlServerSettings.Default.MultiPointRhCal = ResizeTable(table, mNumSensors, 9999);
				needToSave = true;
			}

			if (needToSave) WsdlServerSettings.Default.Save();
		}

		/// <summary>
		/// Returns null for null, the same instance when the length is already within bounds,
		/// otherwise a copy padded with "" or truncated. E.g. 3 entries with MinLength 5 gives the
		/// 3 originals plus 2 empty strings.
		/// </summary>
		private StringCollection ResizeTable(StringCollection Table, int MinLength, int MaxLength)
		{
			if (Table == null) return null;

			// Make sure we're in-bounds
			int len = Table.Count;
			if (len >= MinLength  &&  len <= MaxLength) return Table;

			// Compute new bounds
			int saveLen = len;
			if (len < MinLength) len = MinLength;
			if (len > MaxLength) len = MaxLength;

			// Create and return the new collection
			StringCollection newTable = new StringCollection();
			for (int i = 0;  i < len;  i++) newTable.Add((i < saveLen) ? Table[i] : "");
			return newTable;
		}

		/// <summary>
		/// mCalType and mChannel are replaced here, so anything that must act on the previous
		/// selection (saving) has to run before this call.
		/// </summary>
		private void SetupTable(MultiPointCalType Kind, int Channel)
		{
			string table;
			mCalType = Kind;
			mChannel = Channel;
			mColNames = new string[2];

			switch (Kind)
			{
			case MultiPointCalType.Temperature:
				WxUnits units = WxUnits.Parse(WsdlClientSettings.Default.DisplayUnitsString, CultureInfo.InvariantCulture);
				mTempUnits = units.Temperature;

				table = WsdlServerSettings.Default.MultiPointTempCal[Channel];
				string degString = WsdlClientSettings.Default.DisplayUnitsString;
				string tempUnits = "(" + ((mTempUnits == TemperatureUnit.degC) ? "ºC)" : "ºF)");
				mColNames[0] = "Temperature " + tempUnits;
				mColNames[1] = "Correction " + tempUnits;

				// Temperature offset graph range values
				mDataXmin = WxTemperatureUnit.Convert(-50, TemperatureUnit.degC, mTempUnits);
				mDataXmax = WxTemperatureUnit.Convert(200, TemperatureUnit.degC, mTempUnits);
				// Corrections are differences, so only the 9/5 scale applies: -20 ºC is -36 ºF.
				mDataYmin = (mTempUnits == TemperatureUnit.degC) ? -20 : -36;
				// Gives 50 in Celsius and 58 in Fahrenheit.
				mDataYmax = -mDataXmin;
				break;

			case MultiPointCalType.Humidity:
				table = WsdlServerSettings.Default.MultiPointRhCal[Channel];
				mColNames[0] = "Relative Humidity (%)";
				mColNames[1] = "Correction (%)";

				mDataXmin = 0;
				mDataXmax = 100;
				mDataYmin = -30;
				mDataYmax = 30;
				break;

			default:
				// Unknown kinds load as an empty table.
				table = "";
				break;
			}

			// Show axis labels
			GraphPane pane = mZed.GraphPane;
			pane.XAxis.Title.Text = mColNames[0];
			pane.YAxis.Title.Text = mColNames[1];

			// Get and show the channel's sensor name
			string sensorName = (WsdlServerSettings.Default.SensorNames.Count > Channel) ? WsdlServerSettings.Default.SensorNames[Channel] : "";
			lbSensorName.Text = sensorName;

			// Load the table's data into the grid
			LoadDataTable(table);
		}

		/// <summary>
		/// Must leave the table in display units and clean; mDirty is cleared only after converting
		/// back because each conversion raises RowChanged.
		/// </summary>
		private bool SaveTable()
		{
			// If table is being edited in Fahrenheit, temporarily convert everything to Celsius
			if (mCalType == MultiPointCalType.Temperature  &&  mTempUnits == TemperatureUnit.degF) 
				TableConvertTemperature(false);

			string[] formats = new string[2];
			formats[0] = formats[1] = "F3";
			mCsvHandler.TableToCSV(new DataView(mTable, "[Column 0] IS NOT NULL", "[Column 0]", DataViewRowState.CurrentRows), true, true, formats);
			string csvData = mCsvHandler.GetCsvContents();
			if (mCalType == MultiPointCalType.Temperature)
				WsdlServerSettings.Default.MultiPointTempCal[mChannel] = csvData;
			else
				WsdlServerSettings.Default.MultiPointRhCal[mChannel] = csvData;
			WsdlServerSettings.Default.Save();

			// Show that mCalData has been edited
			if (CalibrationChangedEvent != null) CalibrationChangedEvent(this, new EventArgs());

			// Restore normal units
			if (mCalType == MultiPointCalType.Temperature  &&  mTempUnits == TemperatureUnit.degF)
				TableConvertTemperature(true);

			mDirty = false;

			return true;
		}

		/// <summary>
		/// Converts every live row in place: value F = C*9/5+32 and correction scaled by 9/5 only.
		/// E.g. 25 ºC with 0.5 becomes 77 ºF with 0.9; the reverse gives (77-32)*5/9 = 25.
		/// </summary>
		private void TableConvertTemperature(bool ToFarenheit)
		{
			if (mTable.Rows.Count < 1) return;

			double scale = (ToFarenheit) ? 9.0/5.0 : 5.0/9.0;
			double addInput = (ToFarenheit) ? 0 : -32;
			double addOutput = (ToFarenheit) ? 32 : 0;

			for (int i = 0;  i < mTable.Rows.Count;  i++)
			{
				// The fields of a deleted row cannot be read through ItemArray; a blank row has none.
				if (mTable.Rows[i].RowState == DataRowState.Deleted  ||  mTable.Rows[i].IsNull(0)) continue;

				double tempInput = addOutput + scale*((Double)mTable.Rows[i].ItemArray[0]  +  addInput);
				double offset = scale*(Double)(mTable.Rows[i].ItemArray[1]);
				object[] newValue = new object[2]  { tempInput, offset };

				mTable.Rows[i].BeginEdit();
				mTable.Rows[i].ItemArray = newValue;
				// Commits the converted values as the row's current state.
				mTable.Rows[i].AcceptChanges();
			}

		}

		#endregion
		#region Graphing

		/// <summary>
		/// Sizes the graph to its panel and scales tick-label fonts with it.
		/// </summary>
		private void SetGraphSize()
		{
			Control p = mZed.Parent;
			GraphPane pane = mZed.GraphPane;

			// Set the location of the graph within its parent
			mZed.Location = new Point(0, 0);

			int width = p.Width - 2;
			int height = p.Height - 2;
			if (width < 100) width = 100;
			if (height < 100) height = 100;
		
			// Set its size to the full client size of the parent
			mZed.Size = new Size(width, height);

			// Figure out scale factors for typefaces and whatnot
			double smallestDim = (double)Math.Min(width, height);
			// E.g. a 550x346 panel gives 548x344, so 10*344/360 = 9.6, raised to the minimum of
			// 10.
			double FontSize = 10 * smallestDim / 360;

			// But don't allow it to get too small
			if (FontSize < 10) FontSize = 10;
			if (FontSize > 14) FontSize = 14;

			// Compensate for the graph's own font scaling
			float stdFont = (float)(FontSize / mZed.GraphPane.CalcScaleFactor());

			// Set the properties of the fonts
			try
			{
				pane.Legend.FontSpec.Size = 
					pane.XAxis.Scale.FontSpec.Size =
					pane.Y2AxisList[1].Scale.FontSpec.Size =
					pane.Y2Axis.Scale.FontSpec.Size = 
					pane.YAxis.Scale.FontSpec.Size = stdFont;
			}
			catch{}
		}

		/// <summary>
		/// Sets up the various properties of the graph.
		/// </summary>
		public void DrawGraph()
		{
			// Table offset for which data row to start on
			int offset = 0;

			// Work out the max and min values of the data (for graph scaling)
			int i;
			// Sentinels that any real data point replaces.
			double YMin = 1000;
			double YMax = -1000;
			double XMin = 1000;
			double XMax = -1000;

			// Compute margins to separate the data from the edge of the graph
			double margin;
			double ymargin;
			// Padding around the data: 10 on X and 2 on Y for humidity and Fahrenheit, 5 and 1 for
			// Celsius.
			if (mCalType == MultiPointCalType.Humidity)
			{
				margin = 10;
				ymargin = 2;
			}
			else if (mTempUnits == TemperatureUnit.degC)
			{
				margin = 5;
				ymargin = 1;
			}
			else
			{
				margin = 10;
				ymargin = 2;
			}

			// Get reference to graph pane, and create the point pair list
			GraphPane pane = mZed.GraphPane;
			PointPairList points = new PointPairList();

			// Add the points to the list that was just instantiated
			for (i = offset; i < dgvTable.Rows.Count; i++)
			{
				object valueX, valueY;
				valueX = dgvTable.Rows[i].Cells[0].Value;
				valueY = dgvTable.Rows[i].Cells[1].Value;
				// A null cell or a row without X (the blank row) is skipped, but any other non-Double
				// value (e.g. DBNull in a half-entered row) stops the redraw and leaves the previous
				// graph on screen.
				if (valueX == null  ||  valueY == null  ||  valueX is DBNull) continue;
				if (valueX.GetType() != typeof(System.Double)  ||  valueY.GetType() != typeof(System.Double)) return;

				double x = (double)valueX;
				double y = (double)valueY;
				XMin = Math.Min(XMin, x);
				XMax = Math.Max(XMax, x);
				YMin = Math.Min(YMin, y);
				YMax = Math.Max(YMax, y);
				points.Add(x, y);
			}

			// Compute X data bounds
			XMin -= margin;
			XMax += margin;
			YMin -= ymargin;
			YMax += ymargin;

			// Limit X bounds if humidity
			if (mCalType == MultiPointCalType.Humidity)
			{
				// Humidity axes never extend past 0 to 100 %.
				XMax = Math.Min(100, XMax);
				XMin = Math.Max(0, XMin);
			}

			// Make a "sample" curve list
			CurveList curves = new CurveList();
			LineItem line = new LineItem("", points, Color.Red, SymbolType.Circle);
			curves.Add(line);

			// Hide the graph while the curves and scaling are replaced
			mZed.Hide();
			
			// Set the CurveList property to the curve list we just built.
			pane.CurveList = curves;

			// This line makes the graph re-evaluate the minimum and maximum values
			mZed.RestoreScale(pane);

			// Now override the suggested scaling, making it fixed
			pane.XAxis.Scale.MinAuto = false;
			pane.XAxis.Scale.MaxAuto = false;
			pane.XAxis.Scale.Min = XMin;
			pane.XAxis.Scale.Max = XMax;

			// Now override the suggested y-axis scaling, making it fixed
			pane.YAxis.Scale.BaseTic = Double.MaxValue;
			pane.YAxis.Scale.MinAuto = false;
			pane.YAxis.Scale.MaxAuto = false;
			pane.YAxis.Scale.Min = YMin;
			pane.YAxis.Scale.Max = YMax;

			// Make the changes take effect
			pane.AxisChange();
			mZed.AxisChange();

			// Re-draw the new graph
			mZed.Show();
		}

		#endregion
		#region Table Handling

		/// <summary>
		/// Loads a string into the table
		/// </summary>
		/// <param name="CsvTableData">CSV string data</param>
		public void LoadDataTable(string CsvTableData)
		{
			// An empty entry is replaced by a single 0,0 row, which LoadTable removes again so the
			// grid opens empty.
			bool placeholderOnly = (CsvTableData.Length == 0);
			string data = (placeholderOnly) ? "0,0" : CsvTableData;

			// Create CSV handler and convert the table data to a DataTable object
			mCsvHandler = new CsvFileHandler();
			mCsvHandler.SetCsvContents(data, 2);
			LoadTable();
		}

		/// <summary>
		/// Loads data into the table from a CSV file.
		/// </summary>
		/// <param name="FilePath">Path of the file</param>
		public void LoadTableFromFile(string FilePath)
		{
			DataTable oldTable = mTable;
			CsvFileHandler oldHandler = mCsvHandler;
			mCsvHandler = new CsvFileHandler(FilePath);
			// Imported files are split on the current culture's list separator, unlike the
			// settings strings.
			mCsvHandler.Delimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			LoadTable();
			if (mTable == null)
			{
				mTable = oldTable;
				mCsvHandler = oldHandler;
				throw new FormatException("The file does not contain a valid calibration table.");
			}
		}

		/// <summary>
		/// Save a multi-point calibration table to the specified file path
		/// </summary>
		/// <param name="FilePath">Output path to save to</param>
		public void SaveTableToFile(string FilePath)
		{
			// Currently-loaded calibration data
			bool isHumidity = rbHumidity.Checked;

			// Get sensor name
			string sensorName = string.Format("Channel {0}", mChannel.ToString());
			if (WsdlServerSettings.Default.SensorNames != null  &&  WsdlServerSettings.Default.SensorNames.Count > mChannel)
				sensorName = WsdlServerSettings.Default.SensorNames[mChannel];

			// Set up comments to put in front of the CSV table
			StringCollection comments = new StringCollection();
			comments.Add("Multi-point calibration data");
			comments.Add("All temperatures are in degrees Celsius");
			if (isHumidity) comments.Add("Humidity values are in percent");
			// Arguments are in order channel, kind, name; the format string places the name before
			// the kind, e.g. "channel 3 (Garage) Humidity".
			comments.Add(string.Format("This data is for channel {0} ({2}) {1}",
				mChannel, (isHumidity) ? "Humidity" : "Temperature", sensorName));
			comments.Add("=============================================");
			comments.Add("The two columns of data below are:");
			comments.Add(string.Format("Reported {0}, Correction", (isHumidity) ? "RH" : "Temperature"));

			// Set up a local CSV file handler
			CsvFileHandler csvOutput = new CsvFileHandler(FilePath);
			csvOutput.FileComments = comments;

			// Set up format of the table as it will be saved to CSV
			string[] formats = new string[2];
			formats[0] = formats[1] = "F3";

			// Temporarily convert back to temperature if required
			bool convertBack = (mCalType == MultiPointCalType.Temperature  &&  mTempUnits != TemperatureUnit.degC);
			if (convertBack) TableConvertTemperature(false);

			// Export the actual data
			DataView dV = new DataView(mTable, "[Column 0] IS NOT NULL", "", DataViewRowState.CurrentRows);
			// Exports the grid's current contents, including edits not yet saved to settings.
			csvOutput.TableToCSV(dV, true, false, formats);

			// Re-convert temperature if it was converted away during export
			if (convertBack) TableConvertTemperature(true);
		}

		/// <summary>
		/// Loads the string data into a table to be edited by the user.
		/// </summary>
		public void LoadTable()
		{
			bool formatError;

			// Parse the CSV data into a data table
			mTable = mCsvHandler.CSVToTable(mColTypes, out formatError);

			// On a format error the grid and graph keep showing the previous data.
			if (formatError)
			{
				mTable = null;
				return;
			}

			// Delete the '0,0' entry that is automatically in an empty table
			bool placeholderOnly = (mCsvHandler.CsvContents.Count == 1  &&  mCsvHandler.CsvContents[0].CompareTo("0,0") == 0);
			// Any table whose only row is exactly "0,0" is treated as empty, whether it came from
			// the placeholder or was stored that way.
			if (placeholderOnly) mTable.Rows.RemoveAt(0);

			// If we're dealing with temperatures, convert from Celsius to desired units
			if (mCalType == MultiPointCalType.Temperature  &&  mTempUnits == TemperatureUnit.degF)
				TableConvertTemperature(true);

			// Show the table in the data grid; its handle is made before binding, so Mono keeps the
			// headings and widths set below.
			IntPtr handle = dgvTable.Handle;
			mGuiUpdating = true;
			// Keep grid binding from triggering setup changes.
			dgvTable.DataSource = mTable;
			// Programmatic lets the code sort by value without offering header-click sorting.
			dgvTable.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;
			dgvTable.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgvTable.ScrollBars = ScrollBars.Vertical;
			
			// Force column widths to 50% / 50% (plus the rest)
			int totalWidth = dgvTable.ClientSize.Width - 3;
			// Integer division may leave a few pixels unused; they go to the last column. E.g. a
			// width of 157 gives 78 + 78, so the last column gets 79.
			int[] proportion = { 50, 50 };
			int sum, i;
			for (sum = 0, i = 0;  i < 2;  i++)
			{
				int newp = totalWidth * proportion[i] / 100;
				sum += newp;
				dgvTable.Columns[i].MinimumWidth = newp;
				dgvTable.Columns[i].Width = newp;
				dgvTable.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvTable.Columns[i].DefaultCellStyle.Format = "F2";
				dgvTable.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvTable.Columns[i].HeaderText = mColNames[i];
				dgvTable.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			dgvTable.Columns[dgvTable.Columns.Count-1].Width += (totalWidth - sum) ;

			// Ensure that the data is sorted on X value. Mono loses points typed into a sorted grid
			// or its own new row, so there SaveTable sorts and the table keeps a blank row at its end.
			if (Type.GetType("Mono.Runtime") == null)
			{
				dgvTable.Sort(dgvTable.Columns[0], ListSortDirection.Ascending);
			}
			else
			{
				dgvTable.AllowUserToAddRows = false;
				mTable.Rows.Add();
			}

			// Set colors for this table
			dgvTable.BackgroundColor = Color.SlateGray;
			dgvTable.DefaultCellStyle.BackColor = Color.SlateGray;
			dgvTable.RowHeadersDefaultCellStyle.BackColor = Color.SlateGray;
			dgvTable.ColumnHeadersDefaultCellStyle.BackColor = Color.SlateGray;
			dgvTable.RowHeadersVisible = false;

			mGuiUpdating = false;

			// Graph the data
			DrawGraph();

			// Monitor changes to table
			mTable.RowChanged += new DataRowChangeEventHandler(dgvTable_DataChanged);
			mTable.RowDeleted += new DataRowChangeEventHandler(dgvTable_DataChanged);

			// The Fahrenheit conversion above ran before the RowChanged handlers were attached, so
			// a freshly loaded table starts clean.
			mDirty = false;
		}

		private void dgvTable_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// mColTypes holds Double for both columns, so the message names System.Double.
			int curCol = dgvTable.CurrentCell.ColumnIndex;
			string errStr = "Invalid data.\n" +
				"Please enter a valid " + mColTypes[curCol].ToString() + " value.\n\n" +
				"The error must be fixed before any more cells can be edited.\n" +
				"After closing this dialog, pressing ESC will revert to the previous valid entry.\n\n";

			MessageBox.Show(errStr, "Data Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void btnDeleteRow_Click(object sender, EventArgs e)
		{
			// Get the SELECTION
			DataGridViewSelectedCellCollection cells = dgvTable.SelectedCells;

			// Get a unique set of rows
			Hashtable rowSet = new Hashtable(cells.Count);
			// Several selected cells can share a row; each row index is kept once.
			foreach (DataGridViewCell c in cells)
			{
				// Get the row number of the selected cell
				int r = c.RowIndex;
				if (!rowSet.Contains(r)) rowSet.Add(r, r);
			}

			// Remove the selected rows
			// Highest index first so earlier removals do not shift the rows still to go
			ArrayList rowList = new ArrayList(rowSet.Keys);
			rowList.Sort();
			rowList.Reverse();
			foreach (object key in rowList)
			{
				int rowNumber = (int)key;

				// If the user clicked on a cell then clicked on the delete button,
				//  there would be only one row selected, and it would be an empty
				//  new row, which you can't delete (infinite loop).  Therefore,
				//  before we remove the row, we make sure it is not a new row.
				if (rowNumber < dgvTable.Rows.Count  &&  !dgvTable.Rows[rowNumber].IsNewRow)
					dgvTable.Rows.RemoveAt(rowNumber);
			}
		}

		// When the user changes a cell, checks to make sure the new value is in the proper range
		private void dgvTable_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			// Get the newly-changed value
			object newValue = dgvTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			// Empty cells and unparsed values are left to DataError.
			if (newValue == null) return;
			if (newValue.GetType() != typeof(double)) return;
			double newValDouble = (double)newValue;

			// Check to see if the value the user inserted is out of the acceptable range
			// If so, correct it so that it's not out of range.
			double result = newValDouble;
			double min, max;

			// Choose the proper range
			if (e.ColumnIndex == 0)
			{
				// Clamp to the same ranges set in SetupTable, e.g. a humidity value of 120 becomes
				// 100.
				min = mDataXmin;
				max = mDataXmax;
			}
			else
			{
				min = mDataYmin;
				max = mDataYmax;
			}

			// Keep the value in range
			if (result < min) result = min;
			if (result > max) result = max;

			// Change the value (if necessary)
			if (newValDouble != result)
			{
				// Writing the clamped value back raises RowChanged, which marks the table dirty
				// and redraws.
				dgvTable.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = result;
				dgvTable.Refresh();
			}
		}

		// If the contents of a cell change
		private void dgvTable_DataChanged(object sender, DataRowChangeEventArgs e)
		{
			// Any row change or deletion, including the unit conversions, marks the table dirty.
			mDirty = true;
			DrawGraph();
		}

		private void TableSetupChanged(object sender, EventArgs e)
		{
			// Do nothing on load, just after loading a table, or if missign data (shouldn't happen)
			if (mGuiUpdating) return;

			// Do nothing if changes are being ignored
			if (mIgnoreSetupChange > 0)
			{
				// Consumes one pending event per decrement.
				--mIgnoreSetupChange;
				return;
			}

			// If the present table is dirty, ask user if it should get saved
			if (mDirty)
			{
				string msg = "The current multi-point table has been modified.\r\n\r\n" +
					"Do you want to save the changes?\r\n";
				DialogResult result = MessageBox.Show(msg, "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				// If cancel, restore channel or psychro setting without re-triggering this event
				if (result == DialogResult.Cancel)
				{
					mGuiUpdating = true;
					// Only one of channel or kind can differ from the loaded table; restore that
					// one with events suppressed.
					if ((int)nudChannel.Value != mChannel)
					{
						nudChannel.Value = mChannel;
					}
					else
					{
						rbHumidity.Checked = (mCalType == MultiPointCalType.Humidity);
						rbTemp.Checked = ! rbHumidity.Checked;
						// A radio switch raises CheckedChanged on both buttons; the prompt runs on
						// the first, so one more is still to come and must be ignored.
						mIgnoreSetupChange = 1;
					}
					mGuiUpdating = false;
					return;
				}

				// Saves under the previous channel and kind, since SetupTable has not yet replaced
				// them.
				if (result == DialogResult.Yes) SaveTable();
			}

			// Reached on Yes, No, or a clean table; on No the edits are discarded by reloading.
			int channel = (int)nudChannel.Value;
			MultiPointCalType calType = (rbTemp.Checked) ? MultiPointCalType.Temperature : MultiPointCalType.Humidity;
			SetupTable(calType, channel);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// A clean table is not written back.
			if (mDirty) SaveTable();
		}

		private void button1_Click(object sender, EventArgs e)
		{
		
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Exit without saving changes
			if (mDirty)
			{
				string msg = "There may be unsaved changes to multi-point calibration data.\n\n" +
					"Closing this window now will discard all unsaved changes.\n\n" +
					"Are you sure you want to close this window?\n\n";

				DialogResult result = WxMessageBox.Show(msg, "There may be unsaved changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result != DialogResult.Yes)
				{
					return;
				}
			}

			// Unsaved edits are lost; they were never written to settings.
			Close();
		}

		private void btnCopyFromOffsets_Click(object sender, EventArgs e)
		{
			string msg = "This action will initialize multi-point calibration data from\r\n" +
				"simple calibration offsets in the Options window.\r\n\r\n" +
				"Any existing multi-point calibration data will be DESTROYED!\r\n\r\n" +
				"Do you want to proceed?";

			DialogResult result = MessageBox.Show(msg, "Confirm Data Over-write", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result != DialogResult.Yes) return;

			// The current grid is reloaded from settings afterwards, discarding unsaved edits
			// without the dirty prompt.
			InitializeFromOffsets();
			SetupTable(mCalType, mChannel);

			msg = "Multi-point calibration data has been initialized.";
			MessageBox.Show(msg, "Data Initialized", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			string msg = "This action will ERASE all multi-point calibration data!\r\n\r\n" +
				"Do you want to proceed?";

			DialogResult result = MessageBox.Show(msg, "Confirm Data Erasure", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result != DialogResult.Yes) return;

			// Settings are erased first, then the current channel reloads as an empty grid.
			ClearTable();
			SetupTable(mCalType, mChannel);

			msg = "Multi-point calibration data has been erased.";
			MessageBox.Show(msg, "Data ERASED", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			string unitsMsg = rbHumidity.Checked ?
				"===> Data in the CSV file MUST be in units of % RH <===\n\n" :
				"===> Data in the CSV file MUST be in degrees Celsius <===\n\n";

			string msg = "This will import a CSV file with multi-point calibration data.\n\n" +
				"It will over-write the current multi-point calibration data for " +
				"WSDL channel {0} {1}.\n\n{2}" +
				"Do you want to do this?\n\n";
			msg = string.Format(msg, nudChannel.Value, rbHumidity.Checked ? "humidity" : "temperature", unitsMsg);

			DialogResult result = WxMessageBox.Show(msg, "Load CSV File?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Only an explicit No stops the import.
			if (result == DialogResult.No) return;

			// Get CSV file name
			OpenFileDialog OFD = new OpenFileDialog();
			OFD.Filter = "CSV Files|*.csv|Text Files|*.txt|All Files|*.*";
			OFD.DefaultExt = "csv";
			OFD.CheckFileExists = true;
			OFD.CheckPathExists = true;
			OFD.InitialDirectory = mCsvDirectory;
			OFD.Multiselect = false;
			result = OFD.ShowDialog();
			if (result != DialogResult.OK) return;

			// Remember the file path
			string filePath = OFD.FileName;
			// Remembered for later dialogs in this window only.
			mCsvDirectory = System.IO.Path.GetDirectoryName(filePath);

			// Load the CSV file
			bool ok = true;
			msg = "Loaded multi-point correction data successfully";
			try { LoadTableFromFile(filePath); }
			catch(Exception ex) { ok = false; msg = "Load FAILED:\n\n" + ex.ToString(); }
			// Import only fills the grid; it is flagged dirty afterwards (LoadTable reset the
			// flag) so it reaches settings only through Save or the change prompt.
			WxMessageBox.Show(msg, ok ? "Loaded Data Successfully" : "Load FAILED",
				MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Error);

			// Let us to be edited
			if (ok) mDirty = true;
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			string msg = 
				"This will export a CSV file with multi-point calibration data.\n\n" +
				"It will contain the current multi-point calibration data for " +
				"WSDL channel {0} {1}.\n\n" +
				"Do you want to do this?\n\n";
			msg = string.Format(msg, mChannel, rbHumidity.Checked ? "humidity" : "temperature");

			DialogResult result = WxMessageBox.Show(msg, "Load CSV File?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.No) return;

			// Get CSV file name
			SaveFileDialog SFD = new SaveFileDialog();
			SFD.Filter = "CSV Files|*.csv|Text Files|*.txt|All Files|*.*";
			SFD.DefaultExt = "csv";
			SFD.CheckFileExists = false;
			SFD.CheckPathExists = true;
			SFD.InitialDirectory = mCsvDirectory;
			result = SFD.ShowDialog();
			if (result != DialogResult.OK) return;

			// Remember the file path
			string filePath = SFD.FileName;
			mCsvDirectory = System.IO.Path.GetDirectoryName(filePath);

			// Save the CSV file
			bool ok = true;
			msg = "Saved multi-point calibration data to file:\n\n" + filePath + "\n\n";
			try { SaveTableToFile(filePath); }
			catch (Exception ex) { msg = "Save FAILED:\n\n" + ex.ToString(); ok = false; }
			WxMessageBox.Show(msg, ok ? "Saved Data Successfully" : "Save FAILED",
				MessageBoxButtons.OK, ok ? MessageBoxIcon.Asterisk : MessageBoxIcon.Error);
		}

		#endregion
		#region Designer components

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiPointCalInput));
			this.dgvTable = new System.Windows.Forms.DataGridView();
			this.pnlGraph = new System.Windows.Forms.Panel();
			this.btnDeleteRow = new System.Windows.Forms.Button();
			this.gbKind = new System.Windows.Forms.GroupBox();
			this.rbHumidity = new System.Windows.Forms.RadioButton();
			this.rbTemp = new System.Windows.Forms.RadioButton();
			this.nudChannel = new System.Windows.Forms.NumericUpDown();
			this.gbChannel = new System.Windows.Forms.GroupBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCopyFromOffsets = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.lbSensorName = new System.Windows.Forms.Label();
			this.btnExport = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
			this.gbKind.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudChannel)).BeginInit();
			this.gbChannel.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgvTable
			// 
			this.dgvTable.BackgroundColor = System.Drawing.Color.SlateGray;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvTable.GridColor = System.Drawing.Color.Black;
			this.dgvTable.Location = new System.Drawing.Point(12, 9);
			this.dgvTable.Name = "dgvTable";
			this.dgvTable.Size = new System.Drawing.Size(162, 346);
			this.dgvTable.TabIndex = 0;
			this.dgvTable.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTable_CellValidated);
			this.dgvTable.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvTable_DataError);
			// 
			// pnlGraph
			// 
			this.pnlGraph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlGraph.ForeColor = System.Drawing.Color.SlateGray;
			this.pnlGraph.Location = new System.Drawing.Point(180, 9);
			this.pnlGraph.Name = "pnlGraph";
			this.pnlGraph.Size = new System.Drawing.Size(550, 346);
			this.pnlGraph.TabIndex = 1;
			// 
			// btnDeleteRow
			// 
			this.btnDeleteRow.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDeleteRow.Location = new System.Drawing.Point(12, 363);
			this.btnDeleteRow.Name = "btnDeleteRow";
			this.btnDeleteRow.Size = new System.Drawing.Size(162, 26);
			this.btnDeleteRow.TabIndex = 2;
			this.btnDeleteRow.Text = "Delete Selected Row(s)";
			this.btnDeleteRow.UseVisualStyleBackColor = true;
			this.btnDeleteRow.Click += new System.EventHandler(this.btnDeleteRow_Click);
			// 
			// gbKind
			// 
			this.gbKind.Controls.Add(this.rbHumidity);
			this.gbKind.Controls.Add(this.rbTemp);
			this.gbKind.Location = new System.Drawing.Point(180, 361);
			this.gbKind.Name = "gbKind";
			this.gbKind.Size = new System.Drawing.Size(112, 75);
			this.gbKind.TabIndex = 3;
			this.gbKind.TabStop = false;
			this.gbKind.Text = "Data Type";
			// 
			// rbHumidity
			// 
			this.rbHumidity.AutoSize = true;
			this.rbHumidity.Checked = true;
			this.rbHumidity.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbHumidity.Location = new System.Drawing.Point(7, 46);
			this.rbHumidity.Name = "rbHumidity";
			this.rbHumidity.Size = new System.Drawing.Size(74, 22);
			this.rbHumidity.TabIndex = 1;
			this.rbHumidity.TabStop = true;
			this.rbHumidity.Text = "Humidity";
			this.rbHumidity.UseVisualStyleBackColor = true;
			this.rbHumidity.CheckedChanged += new System.EventHandler(this.TableSetupChanged);
			// 
			// rbTemp
			// 
			this.rbTemp.AutoSize = true;
			this.rbTemp.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbTemp.Location = new System.Drawing.Point(7, 20);
			this.rbTemp.Name = "rbTemp";
			this.rbTemp.Size = new System.Drawing.Size(98, 22);
			this.rbTemp.TabIndex = 0;
			this.rbTemp.Text = "Temperature";
			this.rbTemp.UseVisualStyleBackColor = true;
			this.rbTemp.CheckedChanged += new System.EventHandler(this.TableSetupChanged);
			// 
			// nudChannel
			// 
			this.nudChannel.BackColor = System.Drawing.Color.SlateGray;
			this.nudChannel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nudChannel.Location = new System.Drawing.Point(7, 17);
			this.nudChannel.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudChannel.Name = "nudChannel";
			this.nudChannel.Size = new System.Drawing.Size(46, 21);
			this.nudChannel.TabIndex = 4;
			this.nudChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nudChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudChannel.ValueChanged += new System.EventHandler(this.TableSetupChanged);
			// 
			// gbChannel
			// 
			this.gbChannel.Controls.Add(this.lbSensorName);
			this.gbChannel.Controls.Add(this.nudChannel);
			this.gbChannel.Location = new System.Drawing.Point(298, 361);
			this.gbChannel.Name = "gbChannel";
			this.gbChannel.Size = new System.Drawing.Size(130, 75);
			this.gbChannel.TabIndex = 4;
			this.gbChannel.TabStop = false;
			this.gbChannel.Text = "Sensor";
			// 
			// btnSave
			// 
			this.btnSave.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(675, 366);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(46, 26);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(666, 404);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(55, 26);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Close";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnCopyFromOffsets
			// 
			this.btnCopyFromOffsets.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCopyFromOffsets.Location = new System.Drawing.Point(21, 400);
			this.btnCopyFromOffsets.Name = "btnCopyFromOffsets";
			this.btnCopyFromOffsets.Size = new System.Drawing.Size(143, 26);
			this.btnCopyFromOffsets.TabIndex = 8;
			this.btnCopyFromOffsets.Text = "Initialize from Offsets";
			this.btnCopyFromOffsets.UseVisualStyleBackColor = true;
			this.btnCopyFromOffsets.Click += new System.EventHandler(this.btnCopyFromOffsets_Click);
			// 
			// btnClear
			// 
			this.btnClear.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClear.Location = new System.Drawing.Point(587, 366);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(55, 26);
			this.btnClear.TabIndex = 9;
			this.btnClear.Text = "Clear";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnImport
			// 
			this.btnImport.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnImport.Location = new System.Drawing.Point(457, 366);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(102, 26);
			this.btnImport.TabIndex = 10;
			this.btnImport.Text = "Import CSV...";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// lbSensorName
			// 
			this.lbSensorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.lbSensorName.Location = new System.Drawing.Point(10, 44);
			this.lbSensorName.Name = "lbSensorName";
			this.lbSensorName.Size = new System.Drawing.Size(110, 23);
			this.lbSensorName.TabIndex = 5;
			this.lbSensorName.Text = "Garage";
			// 
			// btnExport
			// 
			this.btnExport.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnExport.Location = new System.Drawing.Point(457, 404);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(102, 26);
			this.btnExport.TabIndex = 11;
			this.btnExport.Text = "Export CSV...";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// MultiPointCalInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.SlateGray;
			this.ClientSize = new System.Drawing.Size(734, 442);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.btnCopyFromOffsets);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.gbChannel);
			this.Controls.Add(this.gbKind);
			this.Controls.Add(this.btnDeleteRow);
			this.Controls.Add(this.pnlGraph);
			this.Controls.Add(this.dgvTable);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(750, 480);
			this.MinimumSize = new System.Drawing.Size(750, 480);
			this.Name = "MultiPointCalInput";
			this.Text = "Multi-Point Calibration Data Editor";
			((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
			this.gbKind.ResumeLayout(false);
			this.gbKind.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudChannel)).EndInit();
			this.gbChannel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
