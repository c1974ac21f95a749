/*
 * Runs the FTP and upload pages of the internet options form, moving values between the form's
 * m-fields, its controls and the tab-delimited StringCollections in WsdlServerSettings. The
 * FtpSites setting is parsed into mFtpSites. The single FtpItems setting is split three ways: rows
 * tagged @graphs@, @awekas@ or @wuwebcam@ go into fields, rows with a file in the first column go
 * to dgvFtpItems, and rows whose first column is empty go to dgvFtpUploads; GetCurrentFtpItems
 * joins them back in that format. While mGuiUpdating is true the change handlers ignore control
 * events. The test buttons send one fixed sample reading through a reused uploader and show the
 * reply.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Globalization;
using WxLoggerClientServerInterface;

namespace WMR100WxStation
{
	public partial class InternetOptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copies every stored option into its control, then rebuilds the three FTP grids from
		/// settings.
		/// </summary>
		private void UpdateGui()
		{
			// Set so the TextChanged/CheckedChanged handlers do not write control values back into
			// the fields while they are being filled.
			mGuiUpdating = true;

			cbTempRqd4Upload.Checked = mTempRqd4Upload;
			cbAllValid4Upload.Checked = mAllValid4Upload;
			// The temperature-required box can only be edited while mAllValid4Upload is false.
			cbTempRqd4Upload.Enabled = !mAllValid4Upload;

			cbFatalErrors.Checked = mEnableFatalErrors;

			tbWuId.Text = mWuId;
			tbWuPwd.Text = mWuPwd == null  ||  mWuPwd.Length == 0 ? "" : mObfuscatedPassword;
			// The one URL box shows whichever URL belongs to the current mode; tbWuUrl_TextChanged
			// writes edits back to the same field.
			tbWuUrl.Text = mWuRapidFire ? mWuRapidFireUrl : mWuUrl;
			cbWuEnable.Checked = mWuEnabled;
			cbWuRapidFire.Checked = mWuRapidFire;
			nudWuInterval.Value = mWuInterval;
			nudWuInterval.Enabled = !mWuRapidFire;

			tbPwsId.Text = mPwsId;
			tbPwsPwd.Text = mPwsPwd == null  ||  mPwsPwd.Length == 0 ? "" : mObfuscatedPassword;
			tbPwsUrl.Text = mPwsUrl;
			cbPwsEnable.Checked = mPwsEnabled;
			nudPwsInterval.Value = mPwsInterval;

			tbCwopId.Text = mCwopId;
			tbCwopUrl.Text = mCwopUrl;
			cbCwopEnable.Checked = mCwopEnabled;
			nudCwopInterval.Value = mCwopInterval;
			cbCwopDisableWind.Checked = mCwopDisableWind;
			cbCwopDisableRain.Checked = mCwopDisableRain;
			cbCwopDisableTemp.Checked = mCwopDisableTemp;

			cbAutoDial.Checked = mAutodialEnable;
			tbAutoDial.Text = mAutodialName;

			tbFtpDescription.Text = mFtpDescription;
			tbFtpUserId.Text = mFtpUserId;
			tbFtpPassword.Text = mFtpPassword == null  ||  mFtpPassword.Length == 0 ? "" : mObfuscatedPassword;
			tbFtpUrl.Text = mFtpUrl;
			cbFtpUseSsl.Checked = mFtpUseSsl;
			cbFtpUnsafeSsl.Checked = mAcceptUnsafeCerts;
			cbPassiveFtp.Checked = mPassiveFtp;
			cbFtpEnable.Checked = mFtpEnabled;
			nudFtpIntervalMinutes.Value = mFtpIntervalMinutes;

			nudFtpGraphWidth.Value = mFtpGraphWidth;
			nudFtpGraphHeight.Value = mFtpGraphHeight;
			cbEnableFtpGraphics.Checked = mFtpGraphicsEnabled;
			cbFtpGraphicsCoupled.Checked = mFtpGraphicsCoupled;
			// Width and height boxes and their labels are shown only when graph size is not
			// coupled.
			nudFtpGraphWidth.Visible = nudFtpGraphHeight.Visible = lbPngSize.Visible = lbPngHeight.Visible = lbPngWidth.Visible = !mFtpGraphicsCoupled;
			nudServerUdpPort.Value = mUdpPort;
			nudServerTcpPort.Value = mTcpPort;

			lbFtpGraphicsFolder.Text = mFtpOutputFile;
			lbAwekasOutputFolder.Text = mFtpOutputFile;

			gbGraphicsUpload.Visible = mFtpGraphicsEnabled;
			gbGraphicsConfig.Visible = mFtpGraphicsEnabled;
			tbFtpGraphicsHelp.Visible = mFtpGraphicsEnabled;

			nudFtpPreprocTime.Value = mFtpPreprocTimeMinutes;
			lbFtpPreprocFile.Text = mFtpPreprocPath;

			// Must run before the two lines after the tables, since it sets mUploadFtpGraphics and
			// mUploadAwekas from the tagged rows; PopulateFtpItemTable then replaces mFtpItems
			// with a copy that has those rows removed.
			ExtractSpecialFtpItems();

			PopulateFtpItemTable();
			PopulateFtpSiteTable();
			PopulateFtpUploadTable();
			// The graphics and AWEKAS site and folder controls are visible only when their upload
			// flag was found set.
			lbGraphUpload1.Visible = lbGraphUpload2.Visible = lbGraphUpload4.Visible = tbFtpGraphicsTgtDir.Visible = tbFtpGraphicsSite.Visible = mUploadFtpGraphics;
			lbAwekasUpload1.Visible = lbAwekasUpload2.Visible = lbAwekasUpload4.Visible = tbAwekasFtpSite.Visible = tbAwekasTgtDir.Visible = mUploadAwekas;
			mGuiUpdating = false;
		}

		/// <summary>
		/// Parses the FtpSites setting into mFtpSites (URL, user, password, then four flags) and
		/// binds it to dgvFtpSites with fixed percentage column widths.
		/// </summary>
		private void PopulateFtpSiteTable()
		{
			StringCollection ftpSites = WsdlServerSettings.Default.FtpSites;
			// A null or empty setting is treated as no saved sites.
			bool settingsFromDefaults = (ftpSites == null)  ||  (ftpSites.Count == 0);
			if (settingsFromDefaults)
			{
				ftpSites = new StringCollection();
				// Six tabs give seven empty fields, one per column type, so the table gets its
				// columns; unlike the item tables, this blank row is kept in mFtpSites.
				ftpSites.Add("\t\t\t\t\t\t");
			}

			CsvFileHandler csvObj = new CsvFileHandler(ftpSites);
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			csvObj.HeaderRow = -1;
			csvObj.MaxRows = 0;
			bool stringsOnly;
			Type dataString = typeof(string);
			Type dataBool = typeof(bool);
			Type[] csvDataTypes = new Type[] {dataString, dataString, dataString, dataBool, dataBool, dataBool, dataBool};
			mFtpSites = csvObj.CSVToTable(csvDataTypes, out stringsOnly);

			// When the parsed table has only six columns an SFTP bool column is appended, so it
			// has the seven columns that the headings and widths below index.
			if (mFtpSites.Columns.Count == 6)
			{
				mFtpSites.Columns.Add("SFTP", dataBool);
			}

			dgvFtpSites.AutoGenerateColumns = true;
			BindFtpGrid(dgvFtpSites, mFtpSites, "", "", "", false, false, false, false);

			String[] columnHeadings = new String[] {"URL", "User", "Password", "Passive", "SSL", "Unsafe", "SFTP"};
			// Each column gets its percentage of the client width, rounded down; with 597 pixels,
			// 23% gives 597*23/100 = 137.
			int totalWidth = dgvFtpSites.ClientSize.Width - 3;
			int[] widthPercents = new int[] {23, 23, 22, 10, 7, 8, 7};
			int thisWidth;
			int checkWidth = 0;
			for (int i=0; i<dgvFtpSites.Columns.Count; i++)
			{
				thisWidth = totalWidth * widthPercents[i] / 100;
				checkWidth += thisWidth;
				dgvFtpSites.Columns[i].MinimumWidth = thisWidth;
				dgvFtpSites.Columns[i].Width = thisWidth;
				dgvFtpSites.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvFtpSites.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvFtpSites.Columns[i].HeaderText = columnHeadings[i];
				dgvFtpSites.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			int lastColumn = dgvFtpSites.Columns.Count - 1;
			// The pixels lost to rounding are added to the last column so the columns fill the
			// grid exactly.
			dgvFtpSites.Columns[lastColumn].Width += totalWidth - checkWidth;	// Make sure whole width is used

			dgvFtpSites.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			dgvFtpSites.BackgroundColor = Color.SlateGray;
			dgvFtpSites.DefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpSites.RowHeadersDefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpSites.ColumnHeadersDefaultCellStyle.BackColor = Color.SlateGray;

			dgvFtpSites.RowHeadersVisible = false;

			// Runs after binding, so the password cells already hold their values.
			ObfuscateFtpPasswords();
		}

		private void ObfuscateFtpPasswords()
		{
			for (int i=0; i<dgvFtpSites.Rows.Count; i++)
			{
				if (dgvFtpSites.Rows[i].IsNewRow)
				{
					continue;
				}
				string password = (string)dgvFtpSites.Rows[i].Cells[2].Value;
				if (password != null  &&  password.Length > 0)
				{
					dgvFtpSites.Rows[i].Cells[2].Value = mObfuscatedPassword;
				}
			}
		}

		private void RestoreObfuscatedFtpPasswords(bool RestoreToClearText)
		{
			FtpConfiguration ftpCfg = new FtpConfiguration();
			// Reads the saved site list each call, so lookups use stored passwords, not grid text.
			ftpCfg.Load();
			for (int i=0; i<dgvFtpSites.Rows.Count; i++)
			{
				if (dgvFtpSites.Rows[i].IsNewRow)
				{
					continue;
				}
				DataGridViewCell cell = dgvFtpSites.Rows[i].Cells[2];
				string pwd;
				// A cell value that cannot be cast to string is treated as an empty password.
				try
				{
					pwd = (string)cell.Value;
				}
				catch
				{
					pwd = "";
				}

				if (string.Compare(pwd, mObfuscatedPassword, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					string url = (string)dgvFtpSites.Rows[i].Cells[0].Value;
					FtpSiteInfo fsi;
					if (ftpCfg.LookupFtpSite(url, out fsi))
					{
						cell.Value = fsi.Password == null  ||  fsi.Password.Length < 1 ? "" : (RestoreToClearText ? fsi.Password : Mangle(fsi.Password));
					}
				}
				else if (!RestoreToClearText  &&  pwd.Length > 0)
				{
					// Any other non-empty text was typed by the user and is stored through Mangle.
					cell.Value = Mangle(pwd);
				}
			}
		}

		/// <summary>
		/// True for a null or empty item only when IncludeBlankItems is set; otherwise true when
		/// Item matches an entry of mSpecialItems, ignoring case.
		/// </summary>
		private bool IsSpecialFtpItem(object Item, bool IncludeBlankItems)
		{
			if (Item == null)
			{
				if (IncludeBlankItems)
				{
					return true;
				}
			}
			string s = (string)Item;
			if (s.Length == 0)
			{
				if (IncludeBlankItems)
				{
					return true;
				}
			}
			// Any non-empty item not in mSpecialItems is an ordinary FTP item.
			foreach (string _specialItem in mSpecialItems)
			{
				if (string.Compare(s, _specialItem, StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reads the tagged rows of FtpItems into the graphics, AWEKAS and webcam fields and their
		/// controls.
		/// </summary>
		private void ExtractSpecialFtpItems()
		{
			// Cleared first so that a tag absent from the settings leaves empty boxes rather than
			// earlier values.
			tbWebCam.Text = "";
			lbWuCamFile.Text = "";
			tbAwekasFtpSite.Text = "";
			tbAwekasTgtDir.Text = "";
			tbFtpGraphicsSite.Text = "";
			tbFtpGraphicsTgtDir.Text = "";

			StringCollection ftpItems = WsdlServerSettings.Default.FtpItems;
			// A null or empty setting is parsed as one all-blank line to get four string columns,
			// and that row is then dropped.
			bool settingsFromDefaults = (ftpItems == null)  ||  (ftpItems.Count == 0);
			if (settingsFromDefaults)
			{
				ftpItems = new StringCollection();
				ftpItems.Add("\t\t\t");
			}

			CsvFileHandler csvObj = new CsvFileHandler(ftpItems);
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			csvObj.HeaderRow = -1;
			csvObj.MaxRows = 0;
			bool stringsOnly;
			Type dataString = typeof(string);
			Type[] csvDataTypes = new Type[] {dataString, dataString, dataString, dataString};
			mFtpItems = csvObj.CSVToTable(csvDataTypes, out stringsOnly);

			if (settingsFromDefaults)
			{
				// Remove the first row if this is freshly initialized
				mFtpItems.Rows.RemoveAt(0);
			}

			cbAwekasEnable.Checked = mUploadAwekas = false;
			cbUploadGraphics.Checked = mUploadFtpGraphics = false;
			// Walks from the last row to the first, so if a tag appears twice the row nearer the
			// top is applied last and wins.
			for (int fitr=mFtpItems.Rows.Count-1; fitr>=0; fitr--)
			{
				if (IsSpecialFtpItem(mFtpItems.Rows[fitr].ItemArray[0], true))
				{
					object[] specialFileItem = mFtpItems.Rows[fitr].ItemArray;
					string fl = (string)specialFileItem[0];
					string en = (string)specialFileItem[1];
					string us = (string)specialFileItem[2];
					string dr = (string)specialFileItem[3];
					// For @graphs@ and @awekas@ the fields are: tag, enabled ("1" means on), site,
					// target folder.
					if (string.Compare(fl, "@graphs@", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						tbFtpGraphicsSite.Text = mFtpGraphicsSite = us;
						tbFtpGraphicsTgtDir.Text = mFtpGraphicsTgtDir = dr;
						cbUploadGraphics.Checked = mUploadFtpGraphics = en != null  &&  (string.Compare(en, "1", StringComparison.InvariantCultureIgnoreCase) == 0);
					}
					else if (string.Compare(fl, "@awekas@", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						tbAwekasFtpSite.Text = mAwekasSite = us;
						tbAwekasTgtDir.Text = mAwekasTgtDir = dr;
						cbAwekasEnable.Checked = mUploadAwekas = en != null  &&  (string.Compare(en, "1", StringComparison.InvariantCultureIgnoreCase) == 0);
					}
					else if (string.Compare(fl, "@wuwebcam@", StringComparison.InvariantCultureIgnoreCase) == 0)
					{
						// The @wuwebcam@ row orders its fields differently: tag, file, enabled
						// flag, camera id, matching what GetCurrentFtpItems writes.
						cbWuWebCam.Checked = mWuWebCamEnabled = us != null  &&  (string.Compare(us, "1", StringComparison.InvariantCultureIgnoreCase) == 0);
						tbWebCam.Text = mWuWebCamId = dr;
						lbWuCamFile.Text = mWuWebCamFile = (string)specialFileItem[1];
					}
				}
			}
		}

		/// <summary>
		/// Builds the ordinary item table (template file, live file, URL, target path) from
		/// FtpItems and binds it to dgvFtpItems.
		/// </summary>
		private void PopulateFtpItemTable()
		{

			StringCollection ftpItems = WsdlServerSettings.Default.FtpItems;
			bool settingsFromDefaults = (ftpItems == null)  ||  (ftpItems.Count == 0);
			if (settingsFromDefaults)
			{
				ftpItems = new StringCollection();
				ftpItems.Add("\t\t\t");
			}

			CsvFileHandler csvObj = new CsvFileHandler(ftpItems);
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			csvObj.HeaderRow = -1;
			csvObj.MaxRows = 0;
			bool stringsOnly;
			Type dataString = typeof(string);
			Type[] csvDataTypes = new Type[] {dataString, dataString, dataString, dataString};
			mFtpItems = csvObj.CSVToTable(csvDataTypes, out stringsOnly);

			if (settingsFromDefaults)
			{
				// Remove the first row if this is freshly initialized
				mFtpItems.Rows.RemoveAt(0);
			}

			// Blank-first-column rows belong to the uploads grid and tagged rows to the special
			// fields, so both are removed here; walking backwards keeps indices valid while
			// removing.
			for (int fitr=mFtpItems.Rows.Count-1; fitr>=0; fitr--)
			{
				if (IsSpecialFtpItem(mFtpItems.Rows[fitr].ItemArray[0], true))
				{
					// Special and blank items are not shown
					mFtpItems.Rows.RemoveAt(fitr);
				}
			}

			// Each argument after the table is one column's empty value for the trailing blank row
			// kept under Mono.
			BindFtpGrid(dgvFtpItems, mFtpItems, "", "", "", "");

			String[] columnHeadings = new String[] {"Template File", "Live File", "URL", "Target Path"};
			// Widths are split as in PopulateFtpSiteTable; with 597 pixels the columns get 179,
			// 179, 119 and 119 + 1 for the remainder.
			int totalWidth = dgvFtpSites.ClientSize.Width - 3;
			int[] widthPercents = new int[] {30, 30, 20, 20};
			int thisWidth;
			int checkWidth = 0;
			for (int i=0; i<dgvFtpItems.Columns.Count; i++)
			{
				thisWidth = totalWidth * widthPercents[i] / 100;
				checkWidth += thisWidth;
				dgvFtpItems.Columns[i].MinimumWidth = thisWidth;
				dgvFtpItems.Columns[i].Width = thisWidth;
				dgvFtpItems.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvFtpItems.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvFtpItems.Columns[i].HeaderText = columnHeadings[i];
				dgvFtpItems.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			int lastColumn = dgvFtpItems.Columns.Count - 1;
			dgvFtpItems.Columns[lastColumn].Width += totalWidth - checkWidth;	// Make sure whole width is used

			dgvFtpItems.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			dgvFtpItems.BackgroundColor = Color.SlateGray;
			dgvFtpItems.DefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpItems.RowHeadersDefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpItems.ColumnHeadersDefaultCellStyle.BackColor = Color.SlateGray;

			dgvFtpItems.RowHeadersVisible = false;
		}

		/// <summary>
		/// Builds the plain upload table from the FtpItems rows whose first column is empty, and
		/// binds it to dgvFtpUploads.
		/// </summary>
		private void PopulateFtpUploadTable()
		{
			StringCollection ftpItems = WsdlServerSettings.Default.FtpItems;
			bool settingsFromDefaults = (ftpItems == null)  ||  (ftpItems.Count == 0);
			if (settingsFromDefaults)
			{
				ftpItems = new StringCollection();
				ftpItems.Add("\t\t\t");
			}

			CsvFileHandler csvObj = new CsvFileHandler(ftpItems);
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			csvObj.HeaderRow = -1;
			csvObj.MaxRows = 0;
			bool stringsOnly;
			Type dataString = typeof(string);
			Type[] csvDataTypes = new Type[] {dataString, dataString, dataString, dataString};
			mFtpUploads = csvObj.CSVToTable(csvDataTypes, out stringsOnly);

			if (settingsFromDefaults)
			{
				// Remove the first row if this is freshly initialized
				mFtpUploads.Rows.RemoveAt(0);
			}

			// Keeps only rows with a null or empty first column, the form in which
			// GetCurrentFtpItems writes uploads.
			for (int fitr=mFtpUploads.Rows.Count-1; fitr>=0; fitr--)
			{
				object obj = mFtpUploads.Rows[fitr].ItemArray[0];
				if (obj != null  &&  ((string)obj).Length > 0)
				{
					mFtpUploads.Rows.RemoveAt(fitr);
				}
			}

			// The always-empty first column is dropped, leaving local file, URL and target path.
			mFtpUploads.Columns.RemoveAt(0);

			BindFtpGrid(dgvFtpUploads, mFtpUploads, "", "", "");

			String[] columnHeadings = new String[] {"Local File", "URL", "Target Path"};
			int totalWidth = dgvFtpSites.ClientSize.Width - 3;
			int[] widthPercents = new int[] {40, 30, 30};
			int thisWidth;
			int checkWidth = 0;
			for (int i=0; i<dgvFtpUploads.Columns.Count; i++)
			{
				thisWidth = totalWidth * widthPercents[i] / 100;
				checkWidth += thisWidth;
				dgvFtpUploads.Columns[i].MinimumWidth = thisWidth;
				dgvFtpUploads.Columns[i].Width = thisWidth;
				dgvFtpUploads.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				dgvFtpUploads.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
				dgvFtpUploads.Columns[i].HeaderText = columnHeadings[i];
				dgvFtpUploads.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			int lastColumn = dgvFtpUploads.Columns.Count - 1;
			dgvFtpUploads.Columns[lastColumn].Width += totalWidth - checkWidth;	// Make sure whole width is used

			dgvFtpUploads.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			dgvFtpUploads.BackgroundColor = Color.SlateGray;
			dgvFtpUploads.DefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpUploads.RowHeadersDefaultCellStyle.BackColor = Color.SlateGray;
			dgvFtpUploads.ColumnHeadersDefaultCellStyle.BackColor = Color.SlateGray;

			dgvFtpUploads.RowHeadersVisible = false;
		}

		// Binds Table to its FTP grid, sorted on the first column. Mono makes a bound grid's columns anew
		// when its handle is made; made first, the grid keeps the headings and widths its caller sets.
		// Mono loses rows typed into a sorted grid or its own new row, so there the table is not sorted
		// and keeps a blank row (BlankRow: empty texts, check boxes off) at its end.
		private void BindFtpGrid(DataGridView Grid, System.Data.DataTable Table, params object[] BlankRow)
		{
			// Reading Handle creates the control's handle if needed, before DataSource is set.
			IntPtr handle = Grid.Handle;
			Grid.DataSource = Table;
			if (Type.GetType("Mono.Runtime") == null)
			{
				// On .NET the grid's own new row is kept and the bound view is sorted on the first
				// column.
				Grid.Sort(Grid.Columns[0], ListSortDirection.Ascending);
				return;
			}
			// Under Mono the grid's own new row is turned off; the BlankRow appended to the table
			// plays its part.
			Grid.AllowUserToAddRows = false;
			// Adds BlankRow when the grid is empty or its last row's first cell is not exactly "",
			// so after an edit fills the blank row a fresh one follows it.
			DataGridViewCellEventHandler addBlankRow = delegate { if (Grid.Rows.Count == 0  ||  !"".Equals(Grid.Rows[Grid.Rows.Count - 1].Cells[0].Value)) Table.Rows.Add(BlankRow); };
			addBlankRow(null, null);
			Grid.CellEndEdit += addBlankRow;
		}

		// The rows of an FTP table to save: blank rows left out, sorted on the first column as the grid shows them.
		private System.Data.DataView SavedFtpRows(System.Data.DataTable Table)
		{
			// Commits any edit still open in the grid bound to Table, so the view includes the
			// value being typed.
			BindingContext[Table].EndCurrentEdit();
			string column = "[" + Table.Columns[0].ColumnName + "]";
			// Rows whose first column is empty text are filtered out, which drops the Mono blank
			// row and empty upload entries.
			return new System.Data.DataView(Table, column + " <> ''", column, System.Data.DataViewRowState.CurrentRows);
		}

		/// <summary>
		/// Serialises mFtpSites to tab-delimited lines; returns an empty collection if conversion
		/// fails.
		/// </summary>
		private StringCollection GetCurrentFtpSites()
		{
			CsvFileHandler csvObj = new CsvFileHandler();
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			string[] columnName = new string [] {"G", "G", "G", "G", "G", "G", "G"};

			RestoreObfuscatedFtpPasswords(false);
			bool ok = csvObj.TableToCSV(SavedFtpRows(mFtpSites), true, true, columnName);
			ObfuscateFtpPasswords();

			if (ok)
			{
				return csvObj.CsvContents;
			}

			return new StringCollection();
		}

		/// <summary>
		/// Rebuilds the FtpItems setting: ordinary items, then uploads, then any tagged rows.
		/// </summary>
		private StringCollection GetCurrentFtpItems()
		{
			CsvFileHandler csvObj = new CsvFileHandler();
			csvObj.Delimiter = "\t";
			csvObj.FirstDataRow = 0;
			string[] columnName = new string [] {"G", "G", "G", "G"};

			bool ok = csvObj.TableToCSV(SavedFtpRows(mFtpItems), true, true, columnName);
			StringCollection items = csvObj.CsvContents;

			columnName = new string [] {"G", "G", "G"};
			// Both conversions must succeed; if either fails an empty collection is returned.
			ok &= csvObj.TableToCSV(SavedFtpRows(mFtpUploads), true, true, columnName);
			if (ok)
			{
				StringCollection additionalItems = csvObj.CsvContents;
				foreach (string _upload in additionalItems)
				{
					// The leading tab gives each upload an empty first field, which is how
					// PopulateFtpUploadTable finds it on the next load.
					items.Add("\t" + _upload);
				}
				// Written only when a site is set; an empty target folder still counts, only null
				// does not.
				bool awekasSpecified = mAwekasSite != null  &&  mAwekasSite.Length > 0  &&  mAwekasTgtDir != null;
				if (awekasSpecified)
				{
					items.Add(string.Format(CultureInfo.InvariantCulture, "@awekas@\t{0}\t{1}\t{2}", (mUploadAwekas?"1":"0"), mAwekasSite, mAwekasTgtDir));
				}
				bool graphicsSpecified = mFtpGraphicsSite != null  &&  mFtpGraphicsSite.Length > 0  &&  mFtpGraphicsTgtDir != null;
				if (graphicsSpecified)
				{
					items.Add(string.Format(CultureInfo.InvariantCulture, "@graphs@\t{0}\t{1}\t{2}", mUploadFtpGraphics?"1":"0", mFtpGraphicsSite, mFtpGraphicsTgtDir));
				}
				// Written when either the camera id or the file is set, in the file, flag, id
				// order ExtractSpecialFtpItems reads.
				bool webcamSpecified = (mWuWebCamId != null  &&  mWuWebCamId.Length > 0)  ||  (mWuWebCamFile != null  &&  mWuWebCamFile.Length > 0);
				if (webcamSpecified)
				{
					items.Add(string.Format(CultureInfo.InvariantCulture, "@wuwebcam@\t{0}\t{1}\t{2}", mWuWebCamFile, mWuWebCamEnabled?"1":"0", mWuWebCamId));
				}
			}
			if (ok)
			{
				return items;
			}

			return new StringCollection();
		}

		/// <summary>
		/// Replaces both FTP settings with the current grid and field contents.
		/// </summary>
		private void SaveFtpTables()
		{
			WsdlServerSettings.Default.FtpSites = GetCurrentFtpSites();
			WsdlServerSettings.Default.FtpItems = GetCurrentFtpItems();
		}

		/// <summary>
		/// Copies src item by item, in order, into a new collection, so later changes to one do not
		/// affect the other.
		/// </summary>
		private StringCollection CopyStringCollection(StringCollection src)
		{
			StringCollection rc = new StringCollection();
			int index = 0;
			while (index < src.Count)
			{
				rc.Add(src[index++]);
			}
			return rc;
		}

		/// <summary>
		/// Two nulls are equal; otherwise equal only with the same count and the same strings at
		/// each index, compared ordinally, so case counts.
		/// </summary>
		private bool StringCollectionsEqual(StringCollection a, StringCollection b)
		{
			if (a == null)
			{
				return (b == null);
			}
			if (b == null  ||  a.Count != b.Count)
			{
				return false;
			}
			for (int i=0; i<a.Count; i++)
			{
				if (string.Compare(a[i], b[i], StringComparison.Ordinal) != 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when every character is 0-9, a-f or A-F; an empty string is true because the loop
		/// never runs, null is false.
		/// </summary>
		public static bool IsHexString(string s)
		{
			if( s==null )
				return false;
			bool rc=true;
			// char.IsDigit also accepts Unicode decimal digits beyond 0-9.
			for(int i=0; i<s.Length; i++)
			{
				char c = s[i];
				if( !char.IsDigit(c)  &&  (c < 'a'  ||  c > 'f')  &&  (c < 'A'  ||  c > 'F') )
				{
					rc=false;
					break;
				}
			}
			return rc;
		}

		/// <summary>
		/// Gives the text box used to edit a grid cell the mBlackCursor cursor.
		/// </summary>
		private void dgvEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs args)
		{
			if (args.Control is TextBox)
			{
				TextBox tb = (TextBox)args.Control;
				tb.Cursor = mBlackCursor;
			}
		}

		/// <summary>
		/// Remembers the open tab, saves, and reports to NewOptionsEvent subscribers whether the
		/// serialised server settings differ from mServerOptionsXml.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.InternetOptionTabIndex = tcOptions.SelectedIndex;

			SaveSettings();

			bool settingsSaved = false;
			bool mustRestart = false;
			bool forceSaveSettings = false;
			bool deletePwdFiles = false;

			string settingsXml = WsdlXml.SerializeSettingsObject(WsdlServerSettings.Default);
			// The comparison ignores case, so settings differing only in letter case count as
			// unchanged.
			bool settingsSame = string.Compare(mServerOptionsXml, settingsXml, StringComparison.InvariantCultureIgnoreCase) == 0;

			bool wlOptions = false;
			NewOptionsEventArgs newOptions = new NewOptionsEventArgs(mustRestart, settingsSaved, deletePwdFiles, forceSaveSettings, wlOptions, settingsSame, false);
			NewOptionsEvent(this, newOptions);
			this.Close();
		}

		/// <summary>
		/// Cancel stores only the selected tab index; other edits are left out of the settings.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.InternetOptionTabIndex = tcOptions.SelectedIndex;
			Properties.Settings.Default.Save();
			this.Close();
		}

		/// <summary>
		/// Reply handler for both test uploaders: on failure the message adds whether the error was
		/// fatal, plus the description and details when present.
		/// </summary>
		private void ShowUploadTestResult(object sender, WxUgndEventArgs e)
		{
			string msg = "Weather data upload test " + (e.Okay ? "PASSED :-)" : "FAILED :-(") + "   ...";
			if (!e.Okay)
			{
				msg += "\r\n" + (e.Fatal ? "FATAL" : "non-fatal");
				if (e.ErrorDescription != null)
				{
					msg += "\r\nError: " + e.ErrorDescription;
				}
				if (e.ErrorDetails != null)
				{
					msg += "\r\nDetails: " + e.ErrorDetails;
				}
			}
			WxMessageBox.Show(msg, "Test Results", MessageBoxButtons.OK, (e.Okay ? MessageBoxIcon.Information : MessageBoxIcon.Error));
		}

		/// <summary>
		/// Keeps mDialup matching the autodial options: reused while its ConnectionName equals
		/// mAutodialName exactly (case counts), replaced when it differs, null when autodial is
		/// off.
		/// </summary>
		private void SetupDialup()
		{
			if (mAutodialEnable)
			{
				if (mDialup != null)
				{
					string currentConnection = mDialup.ConnectionName;
					if (string.Compare(currentConnection, mAutodialName, StringComparison.Ordinal) != 0)
					{
						mDialup = null;
					}
				}
				if (mDialup == null)
				{
					mDialup = new global::WMR100WxStation.DialupInternetConnection(mAutodialName);
				}
			}
			else
			{
				mDialup = null;
			}
		}

		/// <summary>
		/// The tester is created and subscribed to ShowUploadTestResult once; later presses end its
		/// previous upload and call Setup again with the current fields.
		/// </summary>
		private void btnWuTest_Click(object sender, System.EventArgs e)
		{
			SetupDialup();
			if (mWxUgndTester == null)
			{
				mWxUgndTester = new WxUgnd(ref mDialup);
				mWxUgndTester.UploadResponseEvent += new WxUgndDelegate(ShowUploadTestResult); 
			}
			else
			{
				mWxUgndTester.EndUpload();
			}
			mWxUgndTester.Setup(mWuUrl, mWuRapidFire, ref mDialup, mWuId, mWuPwd, "000", false);
			// WxUgndData is a struct, so every field must be set below before Upload(u) compiles;
			// a field added to it must also be set here.
			WxUgndData u;
			u.Utc = DateTime.Now.ToUniversalTime();
			u.BaroValid = u.RainValid = u.TempValid = u.DewPtRhValid = u.WindValid = u.UvValid = true;
			u.TempF = 60;
			u.DewPtF = u.FrostPtF = 58;
			u.RH = 98;
			u.BaroIn = u.BaroQfe = u.BaroQnh = u.BaroSlp = 29.92;
			u.WindMph = 10;
			u.WindDeg = 292;
			u.Wind2MinAvgMph = 3.5;
			u.Wind2MinAvgDeg = 275;
			u.Wind10MinGustMph = 18;
			u.Wind10MinGustDeg = 302;
			u.RainThisHourIn = 0.27;
			u.RainLast24Hours = 0.27;
			u.AnnualRainIn = 33.33;
			u.RainSince = DateTime.Now;
			u.RainTodayIn = 3.289;
			u.UvIndex = 6;
			mWxUgndTester.Upload(u);
		}

		private void btnCwopTest_Click(object sender, EventArgs e)
		{
			SetupDialup();
			if (mCwopTester == null)
			{
				mCwopTester = new global::WMR100WxStation.Cwop(ref mDialup);
				mCwopTester.UploadResponseEvent += new WxUgndDelegate(ShowUploadTestResult); 
			}
			else
			{
				mCwopTester.EndUpload();
			}
			mCwopTester.Setup(mCwopId, WsdlServerSettings.Default.CwopLatitude, WsdlServerSettings.Default.CwopLongitude, WsdlServerSettings.Default.CwopElevationInFeet, mCwopUrl, mCwopPort, ref mDialup, "WSDL Test", "OS");
			WxUgndData u;
			u.Utc = DateTime.Now.ToUniversalTime();
			u.BaroValid = u.RainValid = u.TempValid = u.DewPtRhValid = u.WindValid = true;
			u.TempF = 60;
			u.DewPtF = u.FrostPtF = 58;
			u.RH = 98;
			u.BaroIn = u.BaroQfe = u.BaroQnh = u.BaroSlp = 29.92;
			u.WindMph = 10;
			u.WindDeg = 292;
			u.Wind2MinAvgMph = 3.5;
			u.Wind2MinAvgDeg = 275;
			u.Wind10MinGustMph = 18;
			u.Wind10MinGustDeg = 302;
			u.RainThisHourIn = 0.27;
			u.RainLast24Hours = 0.27;
			u.RainTodayIn = 3.289;
			u.AnnualRainIn = 33.33;
			u.RainSince = DateTime.Now;
			// Unlike the Weather Underground test, this sample marks UV as invalid and gives it
			// NaN.
			u.UvValid = false;
			u.UvIndex = Double.NaN;
			mCwopTester.Upload(u);
		}

		private void tbWuId_TextChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			mWuId = tbWuId.Text;
		}

		/// <summary>
		/// A user edit replaces the masked text with the real new password, and mNewWuPwd records
		/// that one was typed.
		/// </summary>
		private void tbWuPwd_TextChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			mWuPwd = tbWuPwd.Text;
			mNewWuPwd = true;
		}

		/// <summary>
		/// Edits go to the rapid-fire URL or the normal URL according to the current mode, so each
		/// mode keeps its own address.
		/// </summary>
		private void tbWuUrl_TextChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			if (mWuRapidFire)
			{
				mWuRapidFireUrl = tbWuUrl.Text;
			}
			else
			{
				mWuUrl = tbWuUrl.Text;
			}
		}

		private void cbWuEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			mWuEnabled = cbWuEnable.Checked;
		}

		/// <summary>
		/// Switching modes locks the interval box in rapid-fire mode and swaps the URL box to that
		/// mode's address.
		/// </summary>
		private void cbWuRapidFireEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			// Set here so that changing tbWuUrl.Text does not run tbWuUrl_TextChanged on the
			// swapped text.
			mGuiUpdating = true;
			mWuRapidFire = cbWuRapidFire.Checked;
			nudWuInterval.Enabled = !mWuRapidFire;
			tbWuUrl.Text = mWuRapidFire ? mWuRapidFireUrl : mWuUrl;
			mGuiUpdating = false;
		}

		private void nudWuInterval_ValueChanged(object sender, System.EventArgs e)
		{
			if (mGuiUpdating)
			{
				return;
			}
			mWuInterval = (int)nudWuInterval.Value;
		}
	}
}
