#region --- Module Description ---
/*******************************************************************************
This code provides a form through which setup and configuration data for a number
if Arduino sensors may be managed.
*******************************************************************************/
#endregion --- End Module Description ---

#region --- Using Directives ---

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Serialization;

#endregion --- End Using Directives ---

namespace WMR100WxStation
    {
    /// <summary>
    /// Provides a form through which setup and configuration data for a number
    /// if Arduino sensors may be managed.
    /// </summary>
    public partial class SensorMgmt : Form
        {
        #region --- Members ---

        #region --- Members: Initialized ---

        /// <summary>
        /// One type per sensor-table column, in column order. CSVToTable, the data-error message
        /// and the column-count check all index this array.
        /// </summary>
        private Type[] sensorTypes
            = { typeof(UInt32), typeof(String), typeof(DateTime),
                typeof(Byte),   typeof(String), typeof(String) };

        /// <summary>
        /// One type per RF-table column, in column order. Only the last column, an Int32, stays
        /// editable.
        /// </summary>
        private Type[] rfIdTypes
            = { typeof(String), typeof(String), typeof(String), typeof(Int32) };

        /// <summary>
        /// Formats are used when writing back to CSV, index for index with sensorTypes. "d" keeps
        /// only the date part of column 2, which is also used for its display.
        /// </summary>
        private String[] sensorFormats = { "0", "", "d", "0", "", "" };

        /// <summary>
        /// Only the Int32 column gets a numeric format.
        /// </summary>
        private String[] rfIdFormats =   { "", "", "", "0" };

        #endregion --- End Members: Initialized ---

        #region --- Members: Assigned ---

        private EventHandler mEvent = null;
        private CsvFileHandler mRfIdHndlr;
        private CsvFileHandler mSensorHndlr;
        private DataTable mRfIdTable = null;
        private DataTable mSensorTable = null;

        /// <summary>
        /// Used to maintain the current directory during Import/Export operations.
        /// </summary>
        private String mLastDirectory = null;

        /// <summary>
        /// Left null when the load in the constructor fails, so any use must check for null first.
        /// </summary>
        private SensorIdTable mSensorInfo = null;

       #endregion --- End Members: Assigned ---

        #endregion --- End Members ---

        #region --- Event: SensorTablesUpdated ---

        public event EventHandler SensorTablesUpdated
            {
            add
                {
                // The add is lock-free: it takes a snapshot of mEvent, combines value with that
                // snapshot, and installs the result only if mEvent still holds the snapshot. If
                // another thread changed mEvent in the meantime, CompareExchange returns the newer
                // list and the loop retries from it, so no subscription is lost. Delegates are
                // immutable, so the snapshot itself never changes.
                EventHandler mEvenDupe, mEvenDupe2 = mEvent;
                do
                    {
                    mEvenDupe = mEvenDupe2;
                    EventHandler mEvenNew = (EventHandler)Delegate.Combine(mEvenDupe, value);
                    mEvenDupe2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mEvent, mEvenNew, mEvenDupe);
                    }
                while (mEvenDupe2 != mEvenDupe);
                }
            remove
                {
                // Remove uses the same compare-and-swap retry. Delegate.Remove drops the last
                // occurrence of value and yields null once the list is empty, which the null check
                // before raising the event relies on.
                EventHandler mEvenDupe, mEvenDupe2 = mEvent;
                do
                    {
                    mEvenDupe = mEvenDupe2;
                    EventHandler mEvenNew = (EventHandler)Delegate.Remove(mEvenDupe, value);
                    mEvenDupe2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mEvent, mEvenNew, mEvenDupe);
                    }
                while (mEvenDupe2 != mEvenDupe);
                }
            }

        #endregion --- End Event: SensorTablesUpdated ---

        #region --- Methods ---

        #region --- Methods: Initialization ---

        /// <summary>
        /// Initialize the sensor manager display.
        /// </summary>
        public SensorMgmt()
            {
            // Required designer method.
            InitializeComponent();

            // Both handlers read column names from row 0 and data from row 1 on.
            mRfIdHndlr = new CsvFileHandler();
            mRfIdHndlr.Delimiter = ",";
            mRfIdHndlr.HeaderRow = 0;
            mRfIdHndlr.FirstDataRow = 1;

            mSensorHndlr = new CsvFileHandler();
            mSensorHndlr.Delimiter = ",";
            mSensorHndlr.HeaderRow = 0;
            mSensorHndlr.FirstDataRow = 1;

            mSensorInfo = new SensorIdTable();
            string errMsg;
            bool initialized
                = mSensorInfo.Load(WsdlServerSettings.Default.SensorIdTable, out errMsg);
            // A failed load leaves no partial table behind.
            if (!initialized)
                mSensorInfo = null;
            } // SensorMgmt()

        /// <summary>
        /// Reinitialize the sensor tables from current settings.
        /// </summary>
        /// <returns>TRUE, if both tables were loaded successfully; FALSE otherwise.</returns>
        public bool LoadSensorTables()
            {
            bool success = LoadRfCodes(WsdlServerSettings.Default.SensorRfCodeTable);
             // &= evaluates both sides, so the sensor table is loaded even when the RF load fails.
             // The result is true only if both loads succeed.
             success &= LoadSensorsFromSettings();
            // -- If there is an error, MessageBox has already been shown from Load.

            return success;
            } // LoadSensorTables()

        /// <summary>
        /// Export the system configuration to a specified file.
        /// </summary>
        /// <param name="FilePath">
        /// The path to the export file.
        /// </param>
        /// <returns>A String.</returns>
        string ExportSensorTables(string FilePath)
            {
            string errMsg = null;
            System.IO.StreamWriter SW = null;

            try
                {
                XmlArduinoSensorTables xmlArduinoSensorTables;
                // The fields are assigned without new, which the language allows only for a
                // struct, and both fields must be set before it can be serialized.
                xmlArduinoSensorTables.RfCodeTable = WsdlServerSettings.Default.SensorRfCodeTable;
                xmlArduinoSensorTables.SensorChannelTable = WsdlServerSettings.Default.SensorChannelTable;
                System.Xml.Serialization.XmlSerializer XS
                    = new System.Xml.Serialization.XmlSerializer(typeof(XmlArduinoSensorTables));
                // The export reads from the saved settings, not from the grids, so unsaved edits
                // are not written.
                SW = new StreamWriter(FilePath, false);
                XS.Serialize(SW, xmlArduinoSensorTables);
                SW.Close();
                }
            catch (Exception err)
                {
                errMsg = "Failed to export Arduino Sensor Tables:\n" + err.ToString();
                }
                
            if (SW != null)
                {
                try
                    {
        	        SW.Close();
        		    }
                catch
                    {
                    }
                }

            // A null return means success. Callers test for null before they show the error text.
            return errMsg;
            } // ExportSensorTables()

        /// <summary>
        /// Import the system configuration from the specified file.
        /// </summary>
        /// <param name="FilePath">
        /// The path to the import file.
        /// </param>
        /// <returns>A String.</returns>
        string ImportSensorTables(string FilePath)
            {
            string errMsg = null;
            XmlArduinoSensorTables xmlArduinoSensorTables;
            System.IO.StreamReader SR = null;

            try
                {
                System.Xml.Serialization.XmlSerializer XD
                    = new System.Xml.Serialization.XmlSerializer(typeof(XmlArduinoSensorTables));
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // A DTD in the file makes the reader throw, which reaches the catch below. With a
                // null resolver no external resources are fetched.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                SR = new StreamReader(FilePath);
             	xmlArduinoSensorTables = (XmlArduinoSensorTables)XD.Deserialize(XmlReader.Create(SR, readerSettings));
                SR.Close();

                // Imported tables replace only the grid contents. Settings change only when Save
                // is pressed. If LoadRfCodes throws, the sensor grid keeps its previous data.
                LoadRfCodes(xmlArduinoSensorTables.RfCodeTable);
                LoadSensors(xmlArduinoSensorTables.SensorChannelTable);
                }
             catch (Exception err)
                {
                errMsg = "Failed to import Arduion Sensor Tables:\n" + err.ToString();
                }
                
            if (SR != null)
                {
                try
                    {
        	        SR.Close();
        		    }
                catch
                    {
                    }
                }

            return errMsg;
            } // ImportSensorTables()

        #endregion --- End Methods: Initialization ---

        #region --- Methods: Load Tables ---

        /// <summary>
        /// Load the RF Sensor Code table.
        /// </summary>
        /// <param name="SensorRfCodeTable">
        /// The RF Code table to be loaded.
        /// </param>
        /// <returns>TRUE, if the table was loaded successfully; FALSE otherwise.</returns>
        private bool LoadRfCodes(StringCollection SensorRfCodeTable)
            {
            // Get the unnamed data table from the current CSV file contents.
            mRfIdHndlr.CsvContents = SensorRfCodeTable;
            bool invalidValues;
            mRfIdTable = mRfIdHndlr.CSVToTable(rfIdTypes, out invalidValues);

            // Force header center aligned to make the documentation appear straight.
            dgvRfIds.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // Make all but the last column read only.
            for (int ii = 0; ii < mRfIdTable.Columns.Count - 1; ii++)
                mRfIdTable.Columns[ii].ReadOnly = true;

            // Show the data in the data grid view.
            dgvRfIds.DataSource = mRfIdTable;

            // Set the properties of each data grid view column.
            int total_width = dgvRfIds.ClientSize.Width - 24;
            dgvRfIds.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // The percentages add up to 100. The array must have one entry per grid column, or
            // indexing it in the loop below fails.
            int[] pct_width = new int[] { 28, 22, 22, 28 };
            int acc_width = 0;

            for (int ii = 0; ii < dgvRfIds.Columns.Count; ii++)
                {
                dgvRfIds.Columns[ii].AutoSizeMode
                    = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                // Integer division rounds each share down. For example, with a total_width of 130
                // the four shares are 36, 28, 28 and 36, which add up to 128.
                int this_width = total_width * pct_width[ii] / 100;
                acc_width += this_width;
                dgvRfIds.Columns[ii].MinimumWidth = this_width;
                dgvRfIds.Columns[ii].Width = this_width;
                dgvRfIds.Columns[ii].SortMode
                    = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
                dgvRfIds.Columns[ii].DefaultCellStyle.Alignment
                    = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                } // for (ii)
            // The last column takes the pixels lost to rounding, 2 in the example above, so the
            // columns fill total_width exactly.
            dgvRfIds.Columns[dgvRfIds.Columns.Count - 1].Width
                += total_width - acc_width;
            // Only the last RF column can be sorted, by clicking its header.
            dgvRfIds.Columns[dgvRfIds.Columns.Count - 1].SortMode
                = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;

            if (invalidValues)
                {
                string eMsg
                    = "Some invalid data was found in the RF Codes table,\n" +
                      "and was replaced with default values on screen.\n" +
                      "Please review the data and make any necessary changes,\n" +
                      "then save the repaired table.\n\n";
                MessageBox.Show(eMsg, "Invalid RF Codes Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            return true;
            } // LoadRfCodes()

        private bool LoadSensorsFromSettings()
            {
                // If loading fails, the settings are reset to the declared default and saved
                // before the retry, so the defaults also hold after a restart.
                bool success = LoadSensors(WsdlServerSettings.Default.SensorChannelTable);
                if (!success)
                    {
                    WsdlServerSettings.Default.SensorChannelTable
                        = SettingsUtilities.GetDefaultStringCollection(
                            typeof(WsdlServerSettings), "SensorChannelTable");
                    WsdlServerSettings.Default.Save();
                    success = LoadSensors(WsdlServerSettings.Default.SensorChannelTable);
                    }
            return success;
            }

        /// <summary>
        /// Load the Sensor Channel table.
        /// </summary>
        /// <param name="SensorChannelTable">
        /// The Sensor Channel table to be loaded.
        /// </param>
        /// <returns>TRUE, if the table was loaded successfully; FALSE otherwise.</returns>
        private bool LoadSensors(StringCollection SensorChannelTable)
            {
            // Get the unnamed data table from the current CSV file contents.
            mSensorHndlr.CsvContents = SensorChannelTable;
            bool invalidValues;
            mSensorTable = mSensorHndlr.CSVToTable(sensorTypes, out invalidValues);

                // Detect if required columns are missing, and reload using saved settings, if so.
                if (mSensorTable.Columns.Count != sensorTypes.Length)
                    {
                    // The code below indexes pct_width by column and touches columns 0, 2 and 3.
                    // When the column count differs from sensorTypes, the table is rebuilt from
                    // the saved settings.
                    invalidValues = true;
                    mSensorHndlr.CsvContents = WsdlServerSettings.Default.SensorChannelTable;
                    bool reloadInvalid;
                    mSensorTable = mSensorHndlr.CSVToTable(sensorTypes, out reloadInvalid);
                    if (mSensorTable.Columns.Count != sensorTypes.Length)
                        return false;
                    }

            // Force header center aligned to make the documentation appear straight.
            dgvSensors.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // Show the data in the data grid view.
            dgvSensors.DataSource = mSensorTable;

            // Set the column properties.
            dgvSensors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            int total_width = dgvSensors.ClientSize.Width - 24;
            // These add up to 100, with one entry per column of sensorTypes.
            int[] pct_width = new int[] { 7, 17, 14, 10, 15, 37 };
            int acc_width = 0;
            for (int ii = 0; ii < dgvSensors.Columns.Count; ii++)
                {
                dgvSensors.Columns[ii].AutoSizeMode
                    = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
                // For example, with a total_width of 576 the shares are 40, 97, 80, 57, 86 and
                // 213, which add up to 573. The last column then gets the remaining 3 and ends at
                // 216.
                int this_width = total_width * pct_width[ii] / 100;
                acc_width += this_width;
                dgvSensors.Columns[ii].Width = this_width;
                } // for (ii)
            dgvSensors.Columns[dgvSensors.Columns.Count - 1].Width
                += total_width - acc_width;

            // Center align dates and serial numbers.
            DataGridViewCellStyle serialNum = dgvSensors.Columns[0].DefaultCellStyle;
            DataGridViewCellStyle chartDate = dgvSensors.Columns[2].DefaultCellStyle;
            DataGridViewCellStyle battPct = dgvSensors.Columns[3].DefaultCellStyle;
            DataGridViewContentAlignment alignmentCenter
                = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            battPct.Alignment =
                serialNum.Alignment =
                chartDate.Alignment = alignmentCenter;

            // Check for invalid data.
            if (invalidValues)
                {
                string eMsg
                    = "Some invalid data was found in the Sensor Information table,\n" +
                      "and was replaced with default values on screen.\n" +
                      "Please review the data and make any necessary changes,\n" +
                      "then save the repaired table.\n\n";
                MessageBox.Show(eMsg, "Invalid Sensor Information Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                } // if error

            // Display date only for the "Date of Last Change" column.
            dgvSensors.Columns[2].DefaultCellStyle.Format = sensorFormats[2];

            return true;
            } // loadSensors()

        #endregion --- End Methods: Load Tables ---

        #region --- Methods: Other ---

        #region --- Methods: Delete ---

        private void btnDeleteSensor_Click(object sender, EventArgs e)
            {
            // Delete the selected sensor table row(s)
            DeleteSelectedDgvRows(dgvSensors);
            } // btnDeleteSensor_Click()

        private void btnDeleteRfCode_Click(object sender, EventArgs e)
            {
            // Delete the selected RF Code table row(s)
            DeleteSelectedDgvRows(dgvRfIds);
            } // btnDeleteRfCode_Click()

        private void DeleteSelectedDgvRows(DataGridView view)
            {
            DataGridViewSelectedCellCollection selected = view.SelectedCells;
            int count = selected.Count;
            ArrayList rowsToDelete = new ArrayList();
            // In CellSelect mode one row can contribute several selected cells, so each row index
            // is kept once. The indices are boxed ints, and Contains compares them by value.
            for (int i1 = 0; i1 < count; i1++)
                {
                int selectedRow = selected[i1].RowIndex;
                object item = selectedRow;
                if (!rowsToDelete.Contains(item))
                    {
                    rowsToDelete.Add(item);
                    }
                }
            // Rows are removed from the highest index down, so each RemoveAt leaves the indices of
            // the rows still waiting unchanged. For example, with rows 2 and 5 selected, removing
            // 2 first would shift row 5 to index 4, and the wrong row would go.
            rowsToDelete.Sort();
            for (int i1 = rowsToDelete.Count - 1; i1 >= 0; i1--)
                {
                // A RemoveAt that throws, such as on the uncommitted new row of dgvSensors, is
                // ignored so the other selected rows are still removed.
                try
                    {
                    view.Rows.RemoveAt((int)rowsToDelete[i1]);
        		    }
                catch
                    {
                    }
                } // for (each selected cell)
            } // DeleteSelectedDgvRow()

        #endregion --- End Methods: Delete ---

        #region --- Methods: Error Handling ---

        private void dgvSensors_DataError(object sender, DataGridViewDataErrorEventArgs e)
            {
            // The current cell's column indexes sensorTypes directly, so the grid's column order
            // must match that array.
            int col = dgvSensors.CurrentCell.ColumnIndex;
            string sMsg = "Invalid data.\n" +
                "Please enter a valid " + sensorTypes[col].ToString() + " value.\n\n" +
                "The error must be fixed before any more cells can be edited.\n" +
                "After closing this dialog, pressing ESC will revert to the previous valid entry.\n\n";
            MessageBox.Show(sMsg, "Data Entry Error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } // dgvSensors_DataError()

        private void btnCancel_Click(object sender, EventArgs e)
            {
            // Hide keeps the form instance alive, so unsaved grid edits are still there when it is
            // shown again.
            this.Hide();
            } // btnCancel_Click()

        #endregion --- End Methods: Error Handling ---

        #region --- Methods: Save and Validation ---

        private void btnSave_Click(object sender, EventArgs e)
            {
            // Validation runs before anything is converted, so a failed check leaves the settings
            // untouched.
            if (!ValidateChanges(false))
                {
                // Validation error already reported the repeated serial numbers.
	            WxMessageBox.Show(
	                "There was invalid data in one or more tables.\n\nChanges have not been saved.\n\n",
                    "Save Failed",
	                MessageBoxButtons.OK,
	                MessageBoxIcon.Hand);
                return;
                } // if (Validation Check Failed)

			// Convert from the data tables back to CSV strings and copy to settings.
            bool success = mRfIdHndlr.TableToCSV(mRfIdTable.DefaultView, false, true, rfIdFormats);
			if (success)
				{
				// The RF table goes into settings before the sensor table is converted. If that
				// conversion fails, the new RF value stays in memory, but Save is not called.
				WsdlServerSettings.Default.SensorRfCodeTable = mRfIdHndlr.CsvContents;
				} // if success.
            // && skips the sensor conversion entirely once the RF conversion has failed.
            success = success && mSensorHndlr.TableToCSV(mSensorTable.DefaultView, false, true, sensorFormats);
			if (success)
				{
				WsdlServerSettings.Default.SensorChannelTable = mSensorHndlr.CsvContents;

				// Save the changes.
				WsdlServerSettings.Default.Save();

                // Note: Because no names of Hub/Display/Sensor are initially
                // assigned, nothing else could currently be changed here, including
                // the troublesome LastChange times. So without updating the
                // associated WSDL Options datagridview for names, all changes are
                // lost/overridden at shutdown.
                if (mEvent != null)
                    {
                    // Subscribers are notified only after the settings have been saved, so they
                    // read the new tables.
                    mEvent(this, new EventArgs()); 
                    }

                string okMsg = "Changes saved successfully.\r\n\r\n";
                okMsg += "Any new or altered sensor names are not \r\n";
                okMsg += "automatically used for display in WSDL.\r\n\r\n";
                okMsg += "Use the Copy button in the Options dialog (Hdwr tab)\r\n";
                okMsg += "to transfer the new names.\r\n\r\n";
				MessageBox.Show(okMsg, "SUCCESS",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				} // if success.
            else
				{
	            MessageBox.Show("Changes NOT saved.", "SAVE FAILED",
		            MessageBoxButtons.OK, MessageBoxIcon.Hand);
				} // if !success
            } // btnSave_Click()

		/// <summary>
		/// Find an item in a data table, and return a result from the same row.
		/// </summary>
		/// <param name="Table">The Data Table or null to be searched.</param>
		/// <param name="SearchColumn">Index of the column in which to find the value.</param>
		/// <param name="Value">The value to find.</param>
		/// <param name="ResultColumn">Index of the column in which to return a result.</param>
		/// <returns>The value of the column specified by ResultColumn when the value is matched in the specified SearchColumn.</returns>
		private object findDataTableEntry(DataTable Table, int SearchColumn, Object Value, int ResultColumn)
			{
			// Check for valid Table entries.
			if (Table == null)
				return null;
			// Returns null when either column index lies beyond the table.
			if (Table.Columns.Count <= Math.Max(SearchColumn, ResultColumn))
				return null;
			
			object ret = null;
            foreach (DataRow row in Table.Rows)
            {
                object[] items = row.ItemArray;
                if (items.Length > SearchColumn)
                {
                    // Found In Column
                    object compare = items[SearchColumn];
                    if (compare != null && compare == Value)
                    {
                        if (items.Length > ResultColumn)
                        {
                            // Result Column
                            ret = items[ResultColumn];
                        }
                        // The first matching row wins, and later rows are not searched.
                        break;
                    }
                } 
            }
			return ret;
			} //  findDataTableEntry()
		
		private bool SensorTypesEqual(string aType, string bType)
			{
			bool retCode = false;
			
			return retCode;
			} // SensorTypesEqual()
		
		/// <summary>
		/// Evaluate a Sensor Table to detect whether two or more entries have
		/// the same channel number, which would imply they are sensors of the
		/// same type.
		/// </summary>
		/// <param name="RfTable"></param>
		/// <param name="IdTable"></param>
		/// <param name="SensorTable"></param>
		/// <param name="NullValue">
		/// A value to be considered an empty cell. DBNull or a specific
		/// value may be passed.
		/// </param>
		/// <returns></returns>
		bool RepeatedChannels(DataTable RfTable, DataTable IdTable,
	        DataTable SensorTable, Object NullValue)
			{
			if (RfTable == null || SensorTable == null)
				{
				return false;
				}
			bool retCode = true;
			
			int iCount = SensorTable.Rows.Count;
			ArrayList channel = new ArrayList();
			ArrayList typeString = new ArrayList();

			for (int i1 = 0; i1 < iCount-1 && retCode != false; i1++)
				{
				if (SensorTable.Rows[i1].RowState != DataRowState.Deleted)
					{
					Object affectedChannel = SensorTable.Rows[i1].ItemArray[3];
					Object serialNum = SensorTable.Rows[i1].ItemArray[0];
					
					if (!serialNum.Equals(NullValue))
						{
						Object channelNum = findDataTableEntry(RfTable, 3, serialNum, 0);
						Object sensorID = findDataTableEntry(IdTable, 0, channelNum, 1);
						channel.Add(affectedChannel);
						typeString.Add(sensorID);
						}
						
					} // (row not deleted)
					
				} // for (each row)
				
			for (int i1 = 0; i1 < channel.Count; i1++)
				{
				int cVal1 = (int)channel[i1];
				string sType1 = (string)typeString[i1];
				for (int i2 = 0; i2 < channel.Count; i2++)
					{
					int cVal2 = (int)channel[i2];
					string sType2 = (string)typeString[i2];
					} // for (second entry)
				} // for (first entry)
				
			return retCode;
			} // repeatedChannels()
        
        /// <summary>
        /// Evaluate a Data Table (specified by column) to detect whether two or more
		/// table entries have the same value anywhere in the specified column.
        /// </summary>
        /// <param name="Table">The Sensor Channel Table to be evaluated.</param>
        /// <param name="Column">The column affected.</param>
		/// <param name="NullValue">
		/// A value to be considered an empty cell. DBNull or a specific
		/// value may be passed.
		/// </param>
        /// <returns>boolean: TRUE if there are no duplicate entries; FALSE otherwise.</returns>
        private bool RepeatedValues(DataTable Table, int Column, Object NullValue)
            {
            // A missing table counts as a failed check, not as a pass.
            if (Table == null)
                {
                return false;
                }
            bool valueOK = true;

            int iCount = Table.Rows.Count;
            // The outer loop stops one row short, because the last row has no later rows to
            // compare against.
            for (int i1 = 0; i1 < iCount-1 && valueOK != false; i1++)
                {
                // Do not compare against rows that have been deleted.
                if (Table.Rows[i1].RowState != DataRowState.Deleted)
                    {
                    int i2;
                    // Reading ItemArray of a Deleted row throws, hence the RowState check first.
                    Object iValue = Table.Rows[i1].ItemArray[Column];
                    if (!iValue.Equals(NullValue))
                        {
                        for (i2 = i1+1; i2 < iCount && valueOK != false; i2++)
                            {
                            if (Table.Rows[i2].RowState != DataRowState.Deleted)
                                {
                                Object jValue = Table.Rows[i2].ItemArray[Column];
                                // The loops stop at the first duplicate found. A true result means
                                // no duplicates were seen.
                                valueOK = !iValue.Equals(jValue);
                                } // row not deleted.
                            } // for (each row)
                        } // value from table not blank.
                    } // row not deleted
                } // for (each row)
            return valueOK;
            } // RepeatedValues()

        /// <summary>
        /// Determine whether the data tables contain valid sensor information.
		/// This includes the following requirements:
		/// 
		/// RF Code Table: Each serial number must be unique.
		/// 
		/// Sensor Info Table: Each RF serial number may only be used once.
		/// 
        /// </summary>
		/// <param name="ShowMsgIfValid">
		/// TRUE: Display a message box to the user stating whether the tables
		/// are properly configured.
		/// 
		/// FALSE: Only display a message if there is invalid data.
		/// </param>
        /// <returns>Boolean: TRUE if tables are valid; FALSE otherwise.</returns>
        private bool ValidateChanges(bool ShowMsgIfValid)
            {
            string eMsg = "";
            int iNull = -1;
                // Both checks run before anything is reported, so one message can name both
                // tables. Column 3 of the RF table and column 0 of the sensor table hold the
                // serial numbers.
                bool rfCodesOK = RepeatedValues(mRfIdTable, 3, iNull);
                bool sensorsOK = RepeatedValues(mSensorTable, 0, iNull);
                if (!rfCodesOK)
                    {
                    eMsg += "There are duplicate serial numbers in the RF ID table\n";
                    }
                if (!sensorsOK)
                    {
                    eMsg += "There are duplicate serial numbers in the Sensor Info table\n";
                    }

                if (eMsg.Length > 0)
                    {
                    WxMessageBox.Show(eMsg, "Invalid data was found",
	                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                else if (ShowMsgIfValid)
                    {
                    WxMessageBox.Show(
                        "Sensor table is valid.", "Success",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                // Either failure makes the whole validation fail.
                if (!rfCodesOK)
                    return false;
                return sensorsOK;
            } // ValidateChanges()

        private void btnValidate_Click(object sender, EventArgs e)
            {
            ValidateChanges(true);
            }

        #endregion --- End Methods: Save and Validation ---

        private void dgvRfIds_DataError(object sender, DataGridViewDataErrorEventArgs e)
            {
            // Same rule as the sensor grid: grid column order must match rfIdTypes.
            int col = dgvRfIds.CurrentCell.ColumnIndex;
            string sMsg = "Invalid data.\n" +
                "Please enter a valid " + rfIdTypes[col].ToString() + " value.\n\n" +
                "The error must be fixed before any more cells can be edited.\n" +
                "After closing this dialog, pressing ESC will revert to the previous valid entry.\n\n";
            MessageBox.Show(sMsg, "Data Entry Error",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            } // dgvRfIds_DataError()

        private void btnRefresh_Click(object sender, EventArgs e)
            {
            // Reloads only the RF table from settings and discards its unsaved edits. The sensor
            // grid is unchanged.
            LoadRfCodes(WsdlServerSettings.Default.SensorRfCodeTable);
            } // btnRefresh_Click()

        private void btnExport_Click(object sender, EventArgs e)
            {
            SaveFileDialog saveDriver = new SaveFileDialog();
			// Null on first use lets the dialog choose its own starting folder.
			saveDriver.InitialDirectory = mLastDirectory;
            saveDriver.Filter = "XML files(*.xml)|*.xml|All files|*.*";
            saveDriver.DefaultExt = "xml";
            saveDriver.OverwritePrompt = true;
            saveDriver.RestoreDirectory = true;
            saveDriver.Title = "Choose an XML file in which to save the sensor tables";
            saveDriver.ValidateNames = true;
            saveDriver.AddExtension = true;
            DialogResult dlgResult = saveDriver.ShowDialog();
            String errMsg = null;
            if (dlgResult == DialogResult.OK)
                {
                string fileName = saveDriver.FileName;
                // The directory is remembered here because RestoreDirectory puts the process's
                // current directory back after the dialog closes.
                mLastDirectory = System.IO.Path.GetDirectoryName(fileName);
                errMsg = ExportSensorTables(fileName);
                if (errMsg == null)
                    {
	                WxMessageBox.Show("Exported sensor tables to file\n\n" +
	                    saveDriver.FileName + "\n\nNote: Only saved changes were written to the XML file.\n\n" +
                        "Any unsaved changes in this window were NOT exported!\n\n", "Export Successful",
	                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                else
                    {
                    WxMessageBox.Show("Error occured while exporting sensor tables" +
                        " to file\n\n" +
	                    saveDriver.FileName + "\n\n" +
						errMsg + "\n\n", "Export Failed",
	                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } // else

                } // if DialogResult OK selected

            } // btnExport_Click()

        private void btnImport_Click(object sender, EventArgs e)
            {
            OpenFileDialog saveDriver = new OpenFileDialog();
			saveDriver.InitialDirectory = mLastDirectory;
            saveDriver.Filter = "XML files(*.xml)|*.xml|All files|*.*";
            saveDriver.DefaultExt = "xml";
            saveDriver.RestoreDirectory = true;
            saveDriver.Title = "Choose an XML file to replace current sensor tables";
            saveDriver.ValidateNames = true;
            // The file name is used exactly as chosen, with no extension added.
            saveDriver.AddExtension = false;
            String errMsg = null;
            DialogResult dlgResult = saveDriver.ShowDialog();
            if (dlgResult == DialogResult.OK)
                {
                mLastDirectory = System.IO.Path.GetDirectoryName(saveDriver.FileName);
                errMsg = ImportSensorTables(saveDriver.FileName);
                if (errMsg == null)
                    {
	                WxMessageBox.Show("Sensor tables have been imported to the Sensor Manager,\nbut have not been saved yet.\n\n" +
	                    "Use the Save button to save the imported tables.\n\n",
                        "Import Successful",
	                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                else
                    {
                    WxMessageBox.Show(errMsg + "\n\n", "Import Failed",
	                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    } // else
                } // if DialogResult OK selected

            } // btnImport_Click()

        #region --- Methods: Reload ---

        /// <summary>
        /// Reload the sensor table. This resets the table from the saved settings,
        /// overwriting any changes not saved since the previous Save.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReloadSensors_Click(object sender, EventArgs e)
            {
            // Discards unsaved sensor edits. The RF grid is unchanged.
            LoadSensors(WsdlServerSettings.Default.SensorChannelTable);
	        WxMessageBox.Show(
	            "Sensor table has been re-initialized\nwith data from currently saved tables.\n\n",
	            "Sensor Table Reloaded",
	            MessageBoxButtons.OK,
	            MessageBoxIcon.Asterisk);
	        }

        #endregion --- End Methods: Reload ---

        #region Event Handlers: More

        /// <summary>
        /// Handles delete key presses: Deletes selected row on delete key press
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_KeyUp(Object sender, KeyEventArgs e)
            {
            // Both grids share this handler, and sender is the grid that had focus. dgvRfIds
            // disallows user deletes, so for that grid this handler is the keyboard path for
            // deleting rows.
            if(e.KeyCode == Keys.Delete)
                {
                // Delete the selected sensor data grid row.
                DeleteSelectedDgvRows((DataGridView)sender);
                // Marks the key as handled once the rows are gone.
                e.Handled = true;
                }
            }

        #endregion Event Handlers: More

		#endregion --- End Methods: Other ---

		#endregion --- End Methods ---
		} // class SensorMgmt : System.Windows.Forms.Form
	} // namespace WMR100WxStation
