/*
 * Event handlers for an options form that collects internet upload settings. Most handlers copy
 * one control's value into a matching m-prefixed field and do nothing while mGuiUpdating is set,
 * so only changes made outside that flag reach the fields. The two test buttons build fixed sample
 * readings, refresh mDialup through SetupDialup, and pass the data to a long-lived uploader whose
 * results come back through ShowUploadTestResult. The grid handlers fill in placeholder rows, open
 * file pickers and offer site names from mFtpSites; the site menu handlers pass the target cell to
 * each other through mCurrentFtpItemRow and mCurrentFtpItemCol. The reset button clears four
 * settings stores, raises NewOptionsEvent and closes the form.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using WMR100WxStation.Properties;

namespace WMR100WxStation
{
    /// <summary>
    /// Summary description for Internet.
    /// </summary>
    public partial class InternetOptionsForm : System.Windows.Forms.Form
    {
        #region Wunderground options

		/// <summary>
		/// Sends one fixed sample observation through mWxUgndTester using the current mPwsUrl,
		/// mPwsId and mPwsPwd. The tester is created on the first click and then kept.
		/// ShowUploadTestResult is attached only at creation, so repeated clicks never add the
		/// handler twice. Later clicks call EndUpload on the existing instance before Setup runs
		/// again.
		/// </summary>
		private void btnPwsTest_Click(object sender, EventArgs e)
		{
			SetupDialup();
			if (mWxUgndTester == null)
			{
				mWxUgndTester = new WxUgnd(ref mDialup);
				mWxUgndTester.UploadResponseEvent += ShowUploadTestResult;
			}
			else
			{
				mWxUgndTester.EndUpload();
			}
			// Test with whole seconds to avoid adding those lines to upload
			mWxUgndTester.Setup(mPwsUrl, false, ref mDialup, mPwsId, mPwsPwd, "000", true);
			// WxUgndData is a struct declared without new, so the compiler requires every field to
			// be assigned before it is passed to Upload. Any field added to the struct must also
			// be set here.
			WxUgndData data;
			data.Utc = DateTime.Now.ToUniversalTime();
			// Setting all six validity flags to true means every group of readings in the sample
			// counts as valid.
			data.BaroValid = data.RainValid = data.TempValid = data.DewPtRhValid = data.WindValid = data.UvValid = true;
			data.TempF = 60;
			data.DewPtF = 58;
			data.FrostPtF = 58;
			data.RH = 98;
			data.BaroIn = data.BaroQfe = data.BaroQnh = data.BaroSlp = 29.92;
			data.WindMph = 10;
			data.WindDeg = 292;
			data.Wind2MinAvgMph = 3.5;
			data.Wind2MinAvgDeg = 275.0;
			data.Wind10MinGustMph = 18;
			data.Wind10MinGustDeg = 302;
			data.RainThisHourIn = 0.27;
			data.RainLast24Hours = 0.27;
			data.AnnualRainIn = 33.33;
			data.RainSince = DateTime.Now;
			data.RainTodayIn = 3.289;
			data.UvIndex = 6;
			mWxUgndTester.Upload(data);
		}

		/// <summary>
		/// Like most change handlers in this form, it returns at once while mGuiUpdating is true,
		/// so text assigned under that flag leaves mPwsId unchanged.
		/// </summary>
		private void tbPwsId_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mPwsId = tbPwsId.Text;
		}

		private void tbPwsPwd_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mPwsPwd = tbPwsPwd.Text;
			// mNewPwsPwd is raised only by an edit made outside mGuiUpdating, because the guard
			// returns before this line.
			mNewPwsPwd = true;
		}

		private void tbPwsUrl_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mPwsUrl = tbPwsUrl.Text;
		}

		private void cbPwsEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mPwsEnabled = cbPwsEnable.Checked;
		}
		
		private void nudPwsInterval_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			// NumericUpDown.Value is a decimal, and the cast truncates toward zero: 10.0 becomes
			// 10.
			mPwsInterval = (int)nudPwsInterval.Value;
		}

		private void btnDefaultWuUrl_Click(object sender, EventArgs e)
		{
			// Assigning Text raises TextChanged on the box, and that handler then stores the
			// default URL in its field. The same applies to the next two buttons.
			tbWuUrl.Text = mDefaultWuUrl;
		}

		private void btnDefaultPwsUrl_Click(object sender, EventArgs e)
		{
			tbPwsUrl.Text = mDefaultPwsUrl;
		}

		private void btnDefaultCwopUrl_Click(object sender, EventArgs e)
		{
			tbCwopUrl.Text = mDefaultCwopUrl;
			// Setting Value raises ValueChanged only when the number actually changes;
			// nudCwopPort_ValueChanged then updates mCwopPort.
			nudCwopPort.Value = mDefaultCwopPort;
		}
        #endregion Wunderground options
        #region CWOP options
		/// <summary>
		/// The CWOP handlers below follow the same pattern: each is guarded by mGuiUpdating and
		/// copies one control into one field.
		/// </summary>
		private void cbCwopEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopEnabled = cbCwopEnable.Checked;
		}

		private void tbCwopId_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopId = tbCwopId.Text;
		}

		private void tbCwopUrl_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopUrl = tbCwopUrl.Text;
		}

		private void nudCwopPort_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopPort = (int)nudCwopPort.Value;
		}

		private void nudCwopInterval_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopInterval = (int)nudCwopInterval.Value;
		}

		private void cbCwopDisableWind_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopDisableWind = cbCwopDisableWind.Checked;
		}

		private void cbCwopDisableRain_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopDisableRain = cbCwopDisableRain.Checked;
		}

		private void cbCwopDisableTemp_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mCwopDisableTemp = cbCwopDisableTemp.Checked;
		}

        #endregion CWOP options
        #region Option buttons

		/// <summary>
		/// This method selectes the entire text-blob displayed in a NumericUpDown control.
		/// </summary>
		/// <param name="sender">NumericUpDown control, the SENDER object.</param>
		/// <param name="e">Ignored events arguments.</param>
		private void nud_Enter(object sender, EventArgs e)
		{
			// The cast throws InvalidCastException if this handler is wired to anything other than
			// a NumericUpDown.
			NumericUpDown control = (NumericUpDown)sender;
			// The darker background marks the focused spin box. nud_Leave puts back SlateGray, so
			// both handlers must be wired to the same controls.
			control.BackColor = Color.FromArgb(140, 140, 140);
			// Selecting 99 characters from the start covers the whole displayed number for any
			// value shorter than that, so typing replaces it.
			control.Select(0, 99);
		}

        /// <summary>
        /// This method restores the background color of the control with the focus.
        /// </summary>
        /// <param name="sender">NumericUpDown.</param>
        /// <param name="e">Event arguments, ignored.</param>
		private void nud_Leave(object sender, EventArgs e)
		{
			NumericUpDown control = (NumericUpDown)sender;
			control.BackColor = System.Drawing.Color.SlateGray;
		}

		/// <summary>
		/// Asks for confirmation first. Only a Yes answer resets anything; any other answer leaves
		/// all settings and the form as they are.
		/// </summary>
		private void btnResetOptions_Click(object sender, EventArgs e)
		{
			string message = "This will initialize all\n"
				+ "options to their default values.\n\n"
				+ "After initializing options, the program\n"
				+ "will exit and must be re-started.\n\n"
				+ "Upon restart, there is an option to\n"
				+ "import settings from an earlier version.\n\n"
				+ "Are you sure you want to reset options?\n"; ;
			DialogResult answer  = WxMessageBox.Show(
                message, "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (answer == DialogResult.Yes)
			{
                // Resets all four settings stores (Settings, WsdlClientSettings,
                // WsdlServerSettings, WsdlGraphicsSettings) before listeners are told.
                Settings.Default.Reset();
                WsdlClientSettings.Default.Reset();
                WsdlServerSettings.Default.Reset();
                WsdlGraphicsSettings.Default.Reset();
                // Passes true for all seven constructor arguments of NewOptionsEventArgs.
                NewOptionsEventArgs args = new NewOptionsEventArgs(true, true, true, true, true, true, true);
                // The event is raised before Close, so subscribers receive it while the form still
                // exists.
                NewOptionsEvent(this, args);
				Close();
			}
		}

		private void cbAutoDial_CheckedChanged(object sender, EventArgs e)
		{
			// Unlike most handlers here, the two autodial handlers have no mGuiUpdating check, so
			// they also run when code sets these controls.
			mAutodialEnable = cbAutoDial.Checked;
		}

		private void tbAutoDial_TextChanged(object sender, EventArgs e)
		{
			mAutodialName = tbAutoDial.Text;
		}

		private void tbAutoDial_Enter(object sender, EventArgs e)
		{
			tbAutoDial.SelectAll();
		}

		private void tcOptions_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
		}

		private void tbFtpUserId_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpUserId = tbFtpUserId.Text;
		}

		private void tbFtpPassword_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpPassword = tbFtpPassword.Text;
			// mNewFtpPassword is raised only by edits made outside mGuiUpdating, in the same way
			// as mNewPwsPwd.
			mNewFtpPassword = true;
		}

		private void tbFtpUrl_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpUrl = tbFtpUrl.Text;
		}

		private void cbFtpUseSsl_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpUseSsl = cbFtpUseSsl.Checked;
		}

		private void cbFtpEnabled_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpEnabled = cbFtpEnable.Checked;
		}

		private void cbFtpGraphicsCoupled_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpGraphicsCoupled = cbFtpGraphicsCoupled.Checked;
		}

		private void nudFtpIntervalMinutes_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpIntervalMinutes = (int) nudFtpIntervalMinutes.Value;
		}

		private void tbFtpDescription_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpDescription = tbFtpDescription.Text;
		}

		/// <summary>
		/// Builds a complete synthetic upload: a raw WMR100 record, a WxUgndData record, page info,
		/// graph info and rates. It loads the current FTP site and item lists and hands everything
		/// to mFtpTester. Results reach ShowUploadTestResult.
		/// </summary>
		private void btnFtpTest_Click(object sender, EventArgs e)
		{
			FtpConfiguration ftp = new FtpConfiguration();

			StaticHtmlInfo info;
			FtpGraphData graphInfo;
			FtpRates rates;

			// info, graphInfo, rates and data are structs declared without new, so each of their
			// fields must be assigned below before data is used.
			FTPUploadData data;		// Data for DisassemblePage method

			StringCollection names = new StringCollection();
			// Always yields exactly eleven names. For example, if mSensorNames holds 4 entries,
			// names 0 to 3 come from it and the rest are "Ch-4" through "Ch-10". A null list gives
			// "Ch-0" through "Ch-10".
			for (int count = 0; count < 11; count++)
			{
				if ((mSensorNames != null) && (count < mSensorNames.Count))
					names.Add(mSensorNames[count]);
				else
					names.Add("Ch-" + count.ToString("0", CultureInfo.CurrentCulture));
			}

			WMR100DataRecord raw = new WMR100DataRecord();
			// WMR-100 sensor data
			raw.AverageSpeed = 10;
			raw.Direction = 123;
			raw.GustSpeed = 17.0;
			raw.Invalid = false;
			raw.QnhBarometer = 29.92;
			raw.QnhForecast = WxForecast.PartlyCloudy;
			raw.RainBattery = true;
			raw.RainRate = 0.123;
			raw.RainSince = DateTime.UtcNow;
			raw.RainThisDay = 1.234;
			raw.RainThisHour = 0.123;
			raw.StationBarometer = 28.00;
			raw.StationBattery = true;
			raw.StationClock = DateTime.UtcNow;
			raw.StationClockOk = true;
			raw.StationForecast = WxForecast.Snowy;
			raw.StationPower = true;
			raw.TotalRain = 123.456;
			raw.Uv = 8;
			raw.UvBattery = true;
			raw.WindBattery = true;
			// Extended data: thermo-hygrometer
			bool[] sbat = { true, true, true };
			WxTemperatureRecord[] th = new WxTemperatureRecord[3];
			// Each of the three thermo-hygrometer records gets values offset by its index: x=0
			// gives dew point 50, RH 70, temperature 75; x=2 gives 52, 72 and 77.
			for (int x = 0; x < th.Length; x++)
			{
				th[x].DewPoint = 50.0 + x;
				th[x].RH = 70.0 + x;
				th[x].Temperature = 75.0 + x;
			}
			raw.SensorBatteries = sbat;
			raw.Temperatures = th;

			WxUgndData ugnd = new WxUgndData();
			ugnd.AnnualRainIn = raw.TotalRain;
			// We use the same value for BaroIn, BaroSlp and BaroQfe, because the Logger only computes BaroIn.
			ugnd.BaroIn = ugnd.BaroQfe = ugnd.BaroQnh = ugnd.BaroSlp = raw.QnhBarometer;
			// Values above 40 are taken to be hPa, and anything else inHg. With the sample 29.92
			// the unit is inHg, so the Convert call goes from inHg to inHg.
			PressureUnit units = (ugnd.BaroIn > 40.0) ? PressureUnit.hPa : PressureUnit.inHg;
			ugnd.BaroIn = WxPressureUnit.Convert(ugnd.BaroIn, PressureUnit.inHg, units);
			ugnd.BaroValid = true;
			ugnd.DewPtF = 0.0;
			ugnd.FrostPtF = 0.0;
			ugnd.RainSince = raw.RainSince;
			ugnd.RainThisHourIn = raw.RainThisHour;
			ugnd.RainTodayIn = raw.RainThisDay;
			// We reuse the same data for RainThisDay and RainLast24Hours, because the Logger is not computing
			// RainLast24Hours.
			ugnd.RainLast24Hours = raw.RainThisDay;
			ugnd.RainValid = true;
			ugnd.RH = 50.0;
			ugnd.TempF = 0.0;
			ugnd.TempValid = true;
			ugnd.DewPtRhValid = true;
			ugnd.Utc = DateTime.UtcNow;
			ugnd.UvIndex = 3;
			ugnd.UvValid = true;
			ugnd.Wind10MinGustDeg = 123;
			ugnd.Wind10MinGustMph = 12.0;
			ugnd.Wind2MinAvgDeg = 321;
			ugnd.Wind2MinAvgMph = 6.0;
			ugnd.WindDeg = 213;
			ugnd.WindMph = 8.0;
			ugnd.WindValid = true;

			// Be sure we have an updated DialupControl object
			SetupDialup();
			// The FTP tester is created once and reused, with ShowUploadTestResult attached only
			// at creation. Unlike the PWS test, no earlier upload is ended before reuse.
			if (mFtpTester == null)
			{
				mFtpTester = new FtpUploader(ref mAlmanac, ref mDialup);
				mFtpTester.UploadResponseEvent += ShowUploadTestResult;
			}

			// Gather the parts we need and go
			info.DefaultOutputPath = mFtpOutputFile;
			info.Latitude = 28.5555;
			info.Longitude = -98.6543;
			info.AltitudeFeet = 328.435;
			info.EclipseSearchRadiusKm = 1000.0;
			info.CwopId = mCwopId;
			info.WxUgndId = mWuId; 
            info.DataUnits = WxUnits.English;
            info.DisplayUnits = WxUnits.Default;
			info.Location = mFtpDescription;
			info.UpdateIntervalMinutes = mFtpIntervalMinutes;
			info.SensorNames = names;
			info.RainProcessingEnabled = false;
			info.BucketTipCounting = false;
			// Graph count is the grid size from FtpGraphicsSettings: for example, 2 rows by 3
			// columns gives 6.
			info.GraphCount = FtpGraphicsSettings.Default.GraphRows * FtpGraphicsSettings.Default.GraphColumns;
			// No graph files or titles are supplied, so the test carries no graphics.
			graphInfo.Filenames = null;
			graphInfo.Titles = null;
			double[] tempDefault = { 0.0, 0.0 };
			rates.Temperature = tempDefault;
			double[] dewPtDefault = { 0.0, 0.0 };
			rates.DewPoint = dewPtDefault;
			rates.QnhBarometer = 0.0;
			rates.Rain = 0.0;

            data.Raw = raw;
			data.WxUgnd = ugnd;
			data.Minimums = null;
			data.Maximums = null;
			data.GraphInfo = graphInfo;
			data.Rates = rates;

			// And upload: Setup() DOES the upload
			ftp.Load(GetCurrentFtpSites(), GetCurrentFtpItems());
			mFtpTester.Setup(info, ftp, ref mDialup);
			mFtpTester.Upload(data);
		}

		private void cbTempRqd4Upload_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mTempRqd4Upload = cbTempRqd4Upload.Checked;
		}

		private void cbFtpUnsafeSsl_CheckedChanged(object sender, EventArgs e)
		{
			// Like the graph size handlers below, this has no mGuiUpdating guard.
			mAcceptUnsafeCerts = cbFtpUnsafeSsl.Checked;
		}

		private void InternetOptionsForm_Load(object sender, EventArgs e)
		{
			// Set all tab pages to same background color
			for (int x = 0; x < tcOptions.TabPages.Count; x++)
				tcOptions.TabPages[x].BackColor = this.BackColor;
		}

		private void nudFtpGraphWidth_ValueChanged(object sender, EventArgs e)
		{
			mFtpGraphWidth = (int)nudFtpGraphWidth.Value;
		}

		private void nudFtpGraphHeight_ValueChanged(object sender, EventArgs e)
		{
			mFtpGraphHeight = (int)nudFtpGraphHeight.Value;
		}

		private void cbEnableFtpGraphics_CheckedChanged(object sender, EventArgs e)
		{
			// Shows or hides the graphics configuration, upload group and help text together with
			// the flag.
			mFtpGraphicsEnabled = cbEnableFtpGraphics.Checked;
			gbGraphicsConfig.Visible = mFtpGraphicsEnabled;
			gbGraphicsUpload.Visible = mFtpGraphicsEnabled;
			tbFtpGraphicsHelp.Visible = mFtpGraphicsEnabled;;
		}

		private void nudServerUdpPort_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mUdpPort = (int) nudServerUdpPort.Value;
		}

		private void nudServerTcpPort_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mTcpPort = (int) nudServerTcpPort.Value;
		}

		private void cbAllValid4Upload_CheckedChanged(object sender, EventArgs e)
		{
			mAllValid4Upload = cbAllValid4Upload.Checked;
			// The temperature-required checkbox is greyed out while mAllValid4Upload is true. Its
			// checked state and mTempRqd4Upload are left as they are.
			cbTempRqd4Upload.Enabled = !mAllValid4Upload;
		}

		private void btnEditFtpTemplate_Click(object sender, EventArgs e)
		{
			// Process.Start returns null when no new process is started, and only that case shows
			// the message. A missing notepad.exe makes Start throw instead.
			Process process = Process.Start("notepad.exe", mFtpTemplate);
			if (process == null)
				MessageBox.Show("Could not open the file using notepad.exe.\r\n\r\n" + mFtpTemplate + "\r\n", "ERROR", MessageBoxButtons.OK);
		}

		private void cbFatalErrors_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mEnableFatalErrors = cbFatalErrors.Checked;
		}

		private void cbPassiveFtp_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mPassiveFtp = cbPassiveFtp.Checked;
		}

		private void nudEclipseSearchRadius_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			// The radius is always stored in kilometres. The box is read in km or mi depending on
			// mUseMetricLength, so an entry of 100 in miles is stored as about 160.9 km.
			mEclipseSearchRadiusKm = WxLengthUnit.Convert((double) nudEclipseSearchRadius.Value, mUseMetricLength ? LengthUnit.km: LengthUnit.mi, LengthUnit.km);
		}

		private void tbFtpPassword_Enter(object sender, EventArgs e)
		{
			// Selecting all on focus and on click lets a new entry replace the old one instead of
			// being inserted into it.
			tbFtpPassword.SelectAll();
		}

		private void tbFtpPassword_Click(object sender, EventArgs e)
		{
			tbFtpPassword.SelectAll();
		}

		private void tbWuPwd_Click(object sender, EventArgs e)
		{
			tbWuPwd.SelectAll();
		}

		private void tbPwsPwd_Click(object sender, EventArgs e)
		{
			tbPwsPwd.SelectAll();
		}

		private void tbWebCam_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mWuWebCamId = tbWebCam.Text;
		}

		private void cbWuWebCam_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mWuWebCamEnabled = cbWuWebCam.Checked;
		}

		private void btnWuCamFile_Click(object sender, EventArgs e)
		{
			// Only one JPEG can be chosen. Cancelling leaves mWuWebCamFile and its label
			// unchanged.
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.AddExtension = true;
			dialog.AutoUpgradeEnabled = true;
			dialog.Filter = "JPEG Images|*.jpg;*.jpeg";
			dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            dialog.Multiselect = false;
			dialog.Title = "Select a webcam file for Weather Underground uploads (it MUST be a JPG image)";
			dialog.ValidateNames = true;
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				mWuWebCamFile = dialog.FileName;
				lbWuCamFile.Text = dialog.FileName;
			}
		}
        #endregion
        #region Data Grid View events

        /// <summary>
        /// Fills a new row of the sites grid. It assumes at least six columns: three text
        /// placeholders, then three checkbox cells.
        /// </summary>
        private void dgvFtpSites_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			string[] defaults = { "URL", "User ID", "Password" };
			int count;
			for (count = 0; count < 3; count++)
				e.Row.Cells[count].Value = defaults[count];
			// The next three columns are headed for DataGridViewCheckBoxColumn columns, which must
			// be off by default. We therefore set them explicity off rather than leave them nulled.
			while (count < 6)
				e.Row.Cells[count++].Value = false;
        }

		private void dgvFtpItems_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			string[] defaults = { "Template", "Result", "FTP Site", "FTP Target" };
			// Placeholder text goes into the four item columns: template, result, site and target.
			for (int count = 0; count < 4; count++)
				e.Row.Cells[count].Value = defaults[count];
        }

		private void dgvFtpUploads_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			string[] defaults = { "Local File", "FTP Site", "FTP Target" };
			for (int count = 0; count < 3; count++)
				e.Row.Cells[count].Value = defaults[count];
        }

		/// <summary>
		/// Serves both the items and the uploads grids and tells them apart by column count. With
		/// fewer than 4 columns, only column 0 opens a picker; otherwise columns 0 and 1 do. Items
		/// column 0 gets the template title, items column 1 "Select a file for tag replacement",
		/// and uploads column 0 "Select a pre-existing file to be uploaded".
		/// </summary>
		private void dgvFtpItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			int buttonColumnIndex = dgv.Columns.Count < 4 ? 1 : 2;
			int dataColumnIndex = e.ColumnIndex;
			if (dataColumnIndex < 0 || e.RowIndex < 0 || dataColumnIndex >= buttonColumnIndex)
				return;
			string title;
			if (dataColumnIndex < buttonColumnIndex - 1)
				title = "Select a template file for tag replacement";
			else
			{
				title = (buttonColumnIndex == 1) ? "pre-existing file to be uploaded" : "file for tag replacement";
				title = "Select a " + title;
			}
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.AddExtension = true;
			// Only column 0 must name an existing file, so a new result file name can be typed in
			// column 1.
			dialog.CheckFileExists = (e.ColumnIndex == 0);
			dialog.Filter = "HTML Files|*.htm;*.html|All Files|*.*";
			// The first picker starts in Documents\Weather\WSDL\FTP. After each OK the folder of
			// the chosen file is remembered for the next one.
			if (mLastFtpDirectory == null)
				mLastFtpDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + Path.DirectorySeparatorChar
					+ "Weather" + Path.DirectorySeparatorChar + "WSDL" + Path.DirectorySeparatorChar + "FTP";
			dialog.InitialDirectory = mLastFtpDirectory;
			dialog.RestoreDirectory = true;
			dialog.Title = title;
			dialog.ValidateNames = true;
            dialog.Multiselect = false;
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				mLastFtpDirectory = Path.GetDirectoryName(dialog.FileName);
				DataGridView ftpItems = (DataGridView)sender;
				// BeginEdit and EndEdit around the assignment make the grid commit the new value
				// as if it had been typed.
				ftpItems.BeginEdit(false);
				DataGridViewCell cell = ftpItems.Rows[e.RowIndex].Cells[e.ColumnIndex];
				cell.Value = dialog.FileName;
				ftpItems.EndEdit();
				// Avoid showing weird selections
				cell.Selected = false;
			}
		}

		/// <summary>
		/// A second CheckedChanged handler for cbEnableFtpGraphics. This one is guarded by
		/// mGuiUpdating and toggles only gbGraphicsUpload.
		/// </summary>
		private void cbEnableFtpGraphics_CheckedChanged_1(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpGraphicsEnabled = cbEnableFtpGraphics.Checked;
			gbGraphicsUpload.Visible = mFtpGraphicsEnabled;
		}

		private void cbFtpGraphicsCoupled_CheckedChanged_1(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpGraphicsCoupled = cbFtpGraphicsCoupled.Checked;
			// The width and height boxes and their labels are shown only when graphics are not
			// coupled.
			nudFtpGraphWidth.Visible = nudFtpGraphHeight.Visible = lbPngSize.Visible = lbPngHeight.Visible = lbPngWidth.Visible = !mFtpGraphicsCoupled;
		}

		/// <summary>
		/// Shared by two folder buttons; each button's Tag supplies the wording placed in the
		/// dialog description.
		/// </summary>
		private void btnAwekasAndGraphicsFolder_Click(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			string fileOrFolder = (string)button.Tag;

			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.ShowNewFolderButton = true;
			dialog.Description = "Select the folder where " + fileOrFolder + " will be stored.\r\nSee users manual for more information.";
			if (mFtpOutputFile != null && mFtpOutputFile.Length > 1)
			{
				// GetDirectoryName can throw on a malformed path. The empty catch then lets the
				// dialog open at its default location.
				try
				{
					string dir = System.IO.Path.GetDirectoryName(mFtpOutputFile);
					dialog.SelectedPath = dir;
				}
				catch
				{
				}
			}
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				// The chosen folder is stored once and shown on both the graphics and the AWEKAS
				// labels, so the two share one output folder.
				mFtpOutputFile = dialog.SelectedPath;
				lbFtpGraphicsFolder.Text = mFtpOutputFile;
				lbAwekasOutputFolder.Text = mFtpOutputFile;
			}
		}

		private void cbAwekas_CheckedChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Lists the first column of each row of mFtpSites as a menu item. Deleted rows are skipped
		/// because reading their ItemArray throws, and empty or non-string names are skipped too.
		/// If mFtpSites is null, the menu is empty.
		/// </summary>
		private ContextMenuStrip BuildFtpSiteContextMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			if (mFtpSites != null)
			{
				for (int row = 0; row < mFtpSites.Rows.Count; row++)
				{
					if (mFtpSites.Rows[row].RowState != DataRowState.Deleted)
					{
						string name = mFtpSites.Rows[row].ItemArray[0] as string;
						if (name != null && name.Length > 0)
						{
							menu.Items.Add(name);
						}
					}
				}
			}
			return menu;
		}

		private void ftpSite_ToolStripContextItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Column 1 is the site column only in the three-column uploads grid, so the value set
			// in dgvFtpItems_CellContextMenuStripNeeded decides which grid receives the name.
			if (mCurrentFtpItemCol == 1)
			{
				dgvFtpUploads.Rows[mCurrentFtpItemRow].Cells[mCurrentFtpItemCol].Value = e.ClickedItem.Text;
			}
			else
			{
				dgvFtpItems.Rows[mCurrentFtpItemRow].Cells[mCurrentFtpItemCol].Value = e.ClickedItem.Text;
			}
		}

		/// <summary>
		/// Method associated with the CellContextMenuStripNeeded event for all DataGridViews
		/// with a Site column. This method calculates which Site column should be used ad generates
		/// the right context menu.
		/// </summary>
		/// <param name="sender">Event argument</param>
		/// <param name="e">Event sender</param>
		private void dgvFtpItems_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			// Three columns means the uploads grid, with the site in column 1; otherwise it is the
			// items grid, with the site in column 2.
			int siteColumn = (dgv.Columns.Count == 3) ? 1 : 2;
			if (e.ColumnIndex != siteColumn)
				return;
			// The row and column are saved here so that ftpSite_ToolStripContextItemClicked knows
			// which cell to fill when a name is picked.
			mCurrentFtpItemCol = siteColumn;
			mCurrentFtpItemRow = e.RowIndex;
			// A new menu is built on each request, so it always lists the sites as they are at
			// that moment.
			e.ContextMenuStrip = BuildFtpSiteContextMenu();
			e.ContextMenuStrip.ItemClicked += ftpSite_ToolStripContextItemClicked;
		}

        #endregion
        #region FTP tab events

        private void tpFtpGraphics_Enter(object sender, EventArgs e)
		{
			// The menu is rebuilt each time the tab is entered, so sites added since the last
			// visit appear.
			tbFtpGraphicsSite.ContextMenuStrip = BuildFtpSiteContextMenu();
			tbFtpGraphicsSite.ContextMenuStrip.ItemClicked += tbFtpGraphicsSiteContextItemClicked;
		}

        private void tbFtpGraphicsSiteContextItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			tbFtpGraphicsSite.Text = e.ClickedItem.Text;
		}

		private void cbUploadGraphics_CheckedChanged(object sender, EventArgs e)
		{
			mUploadFtpGraphics = cbUploadGraphics.Checked;
			lbGraphUpload1.Visible = lbGraphUpload2.Visible = lbGraphUpload4.Visible = tbFtpGraphicsSite.Visible = tbFtpGraphicsTgtDir.Visible = mUploadFtpGraphics;
		}

        /// <summary>
        /// This method solves three deficiences of the dgvFtpSites DataGridView:
        /// - row delete by select ivia mouse then press Delete key doesn't work
        /// - deleting the last row of a data set the resulting dataset is not updated
        /// - rows can sometimes be deleted but aren't removed from the DataGridView until it's refreshed
        /// The method is written to work with any DataGridView control.
        /// </summary>
        /// <param name="dgv">The DataGridView control for which to delete selected rows.</param>
        private void dgvDeleteSelectedRows(DataGridView dgv)
        {
            // Each selected cell adds its row index once. The placeholder new row is never
            // included.
            ArrayList rowsToDelete = new ArrayList();
            // selected   row numbers
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                int rowIndex = cell.RowIndex;
                if (!dgv.Rows[rowIndex].IsNewRow)
                {
                    if (!rowsToDelete.Contains(rowIndex))
                        rowsToDelete.Add(rowIndex);
                }
            }
            // After the sort, rows are removed from the highest index down, so earlier removals do
            // not shift indices still waiting. For rows 2 and 5, row 5 goes first; removing 2
            // first would move the old row 5 to index 4.
            rowsToDelete.Sort();
            // Delete selected rows (from high to low)
            for (int count = rowsToDelete.Count - 1; count >= 0; )
                dgv.Rows.RemoveAt((int)rowsToDelete[count--]);
        }

		private void btnFtpSiteDelete_Click(object sender, EventArgs e)
		{
            dgvDeleteSelectedRows(dgvFtpSites);
		}

		/// <summary>
		/// This method deletes the selected FTP Item rows.
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void btnFtpItemDelete_Click(object sender, EventArgs e)
		{
            dgvDeleteSelectedRows(dgvFtpItems);
        }

		private void btnFtpUploadDelete_Click(object sender, EventArgs e)
		{
            dgvDeleteSelectedRows(dgvFtpUploads);
        }

		private void tbFtpGraphicsSite_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpGraphicsSite = tbFtpGraphicsSite.Text;
		}

		private void tbFtpGraphicsTgtDir_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mFtpGraphicsTgtDir = tbFtpGraphicsTgtDir.Text;
		}

		private void cbAwekasEnable_CheckedChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mUploadAwekas = cbAwekasEnable.Checked;
			lbAwekasUpload1.Visible = lbAwekasUpload2.Visible = lbAwekasUpload4.Visible = tbAwekasFtpSite.Visible = tbAwekasTgtDir.Visible = mUploadAwekas;
		}

		/// <summary>
		/// Method called when gaining focus to assemble the available FTP site names.
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void tpAwekas_Enter(object sender, EventArgs e)
		{
			tbAwekasFtpSite.ContextMenuStrip = BuildFtpSiteContextMenu();
			tbAwekasFtpSite.ContextMenuStrip.ItemClicked += tbAwekasFtpSiteContextItemClicked;
		}

        private void tbAwekasFtpSiteContextItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The flag makes tbAwekasFtpSite_TextChanged skip its copy while both the box and
			// mAwekasSite are set directly. It is cleared afterwards so later typing is stored
			// again.
			mGuiUpdating = true;
			tbAwekasFtpSite.Text = mAwekasSite = e.ClickedItem.Text;
			mGuiUpdating = false;
		}

		private void tbAwekasFtpSite_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mAwekasSite = tbAwekasFtpSite.Text;
		}

		private void tbAwekasTgtDir_TextChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			mAwekasTgtDir = tbAwekasTgtDir.Text;
		}

		private void nudFtpPreprocTime_ValueChanged(object sender, EventArgs e)
		{
			if (mGuiUpdating)
				return;
			// The same truncating decimal-to-int cast as the other NumericUpDown handlers.
			mFtpPreprocTimeMinutes = (int) nudFtpPreprocTime.Value;
		}

		private void btnFtpPreprocFile_Click(object sender, EventArgs e)
		{
			// Any file type may be chosen. Cancelling keeps the previous mFtpPreprocPath and
			// label.
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.AddExtension = true;
			dialog.AutoUpgradeEnabled = true;
			dialog.Filter = "Programs (*.exe)|*.exe|Batch Files (*.bat)|*.bat|All Files|*.*";
			dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            dialog.Multiselect = false;
			dialog.Title = "Select a program, batch file or other file to be executed prior to FTP uploads:";
			dialog.ValidateNames = true;
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				mFtpPreprocPath = dialog.FileName;
				lbFtpPreprocFile.Text = dialog.FileName;
			}
		}

		private void btnValidateFtpConfig_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Eventually, this button will do something useful...");
		}

		private void btnClearFtpPreproc_Click(object sender, EventArgs e)
		{
			// An empty string, not null, is stored for "no pre-processing file".
			mFtpPreprocPath = "";
			lbFtpPreprocFile.Text = "";
		}

        #endregion

		protected override void Dispose(bool disposing)
		{
			// components holds the designer-created components and is disposed only on an explicit
			// Dispose. The base class is always called.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
