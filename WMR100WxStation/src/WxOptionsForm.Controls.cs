/*
 * Copies stored client, server and graphics settings into the form's member fields, then pushes
 * those fields into the controls. LoadSettings reads and clamps the values and finishes by calling
 * UpdateGui, so every field must be set before UpdateGui reads it. UpdateGui holds mGuiUpdating
 * true while it writes controls, and several helpers also write clamped values back into the
 * fields. The rest builds the calibration grid and the sensor-name grid, fills the COM port lists,
 * and checks color strings, rain reset dates and sensor name lists.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using UsbLibrary;
using WxLoggerClientServerInterface;

namespace WMR100WxStation
{
	/// <summary>
	/// Option settings form.
	/// </summary>
	public partial class WxOptionsForm : Form
	{
		#region Load controls

		/// <summary>
		/// Reads every option from the settings singletons into fields, raising a few stored values
		/// to a floor of 1 and clamping the station temperature, then selects the saved tab and
		/// calls UpdateGui to show the result.
		/// </summary>
		public void LoadSettings()
		{
			// The server settings are captured as XML before any field is copied from them.
			mServerOptionsXml = WsdlXml.SerializeSettingsObject(WsdlServerSettings.Default);

			// Program setup and log file settings.
			mMinimzeToNa = WsdlClientSettings.Default.MinimizeToNotificationArea;
			mFrostPoint = WsdlClientSettings.Default.DisplayFrostPoint;

			// Units
			usDisplay.State = WxUnits.Parse(WsdlClientSettings.Default.DisplayUnitsString, CultureInfo.InvariantCulture);
			usLog.State = WxUnits.Parse(WsdlServerSettings.Default.LogFileUnitsString, CultureInfo.InvariantCulture);

			// Log/Backup/Trim
			logDir = WsdlServerSettings.Default.LogFilePath;
			backupDir = WsdlServerSettings.Default.LogFileBackupPath;
			// Backup and trim intervals and the message trim size are raised to at least 1, so a
			// stored 0 or a negative value loads as 1.
			mBackupInterval = WsdlServerSettings.Default.LogBackupIntervalInDays;
			mBackupEnabled = WsdlServerSettings.Default.LogBackupEnable;
			if (mBackupInterval < 1)
			{
				mBackupInterval = 1;
			}

			mBackupHour = WsdlServerSettings.Default.LogBackupHour;
			mCompressBackups = WsdlServerSettings.Default.CompressBackups;

			mTrimInterval = WsdlServerSettings.Default.LogTrimIntervalInDays;
			mTrimEnabled = WsdlServerSettings.Default.LogTrimEnable;
			if (mTrimInterval < 1)
			{
				mTrimInterval = 1;
			}

			mTrimSizeInDays = WsdlServerSettings.Default.LogSizeAfterTrimInDays;

			mMsgTrimSizeInMB = WsdlServerSettings.Default.MsgLogTrimSizeInMB;
			mMsgTrimEnabled = WsdlServerSettings.Default.MsgLogTrimEnable;
			if (mMsgTrimSizeInMB < 1)
			{
				mMsgTrimSizeInMB = 1;
			}

			mExtremeResetHour = WsdlServerSettings.Default.DailyExtremeResetHour;

			// Rain
			mUseLog4RainTotals = WsdlServerSettings.Default.UseLog4RainTotals;
			// Tip-based totals are kept only if the log file includes tips; mLogFileIncludesTips
			// is read here and not set in this file, so it must already hold its value when
			// LoadSettings runs.
			mUseTips4RainTotals = WsdlServerSettings.Default.UseTips4RainTotals && mLogFileIncludesTips;
			mRainResetDay = WsdlServerSettings.Default.AnnualRainResetDay;
			mRainResetMonth = WsdlServerSettings.Default.AnnualRainResetMonth;
			mRainResetHour = WsdlServerSettings.Default.DailyRainResetHour;
			mRainResetUtcOffset = WsdlServerSettings.Default.DailyRainResetUtcOffset;
			mRainResetHourIsLocalTime = WsdlServerSettings.Default.DailyRainResetHourIsLocalTime;
			mManualRain = WsdlServerSettings.Default.ManualRainEnabled;

			// Wind
			mStrictMetar = WsdlClientSettings.Default.StrictMetarWindFormat;

			// Wireless
			mWirelessAgeLimitSecs = WsdlServerSettings.Default.WirelessAgeLimitSeconds;

			// Weather Underground and/or CWOP
			mUploadTempSensor = WsdlServerSettings.Default.UploadTempSensor;
			mUploadRhSensor = WsdlServerSettings.Default.UploadRhSensor;
			mCwopLat = WsdlServerSettings.Default.CwopLatitude;
			mCwopLon = WsdlServerSettings.Default.CwopLongitude;
			mCwopElevFeet = WsdlServerSettings.Default.CwopElevationInFeet;

			// Rain Cal
			mRainCal = WsdlServerSettings.Default.RainGuageScaleFactor;
			mCountTips = WsdlServerSettings.Default.CountBucketTips;
			mBucketSize = WsdlServerSettings.Default.RainGuageBucketSize;

			// Culture code
			mCulture = WsdlClientSettings.Default.OverrideCulture;
			// A null override culture becomes an empty string before Trim, so mCulture is never
			// null when UpdateGui copies it to tbCulture.
			if (mCulture == null)
			{
				mCulture = "";
			}

			mCulture = mCulture.Trim();
			mSkinsEnabled = WsdlClientSettings.Default.SkinsEnabled;

			// Temperature Sensor Names
			mNumSensors = WsdlServerSettings.Default.TempSensorCount;
			// The settings collections are copied, so later removals and additions (for example in
			// ValidateSensorNames) change only the form's copy.
			mSensorNames = CopyStringCollection(WsdlServerSettings.Default.SensorNames);
			mUvSensorEnabled = WsdlServerSettings.Default.UvSensorEnable;

			// Colors
			mForeColor = WsdlClientSettings.Default.ForeColor;
			mBackColor = WsdlClientSettings.Default.BackColor;

			mTempColors = CopyStringCollection(WsdlGraphicsSettings.Default.TempColors);
			mDewPtColors = CopyStringCollection(WsdlGraphicsSettings.Default.DewPointColors);
			mRhColors = CopyStringCollection(WsdlGraphicsSettings.Default.RhColors);

			mDynamicGraphColors = WsdlGraphicsSettings.Default.DynamicGraphColors;

			mRainColor = WsdlGraphicsSettings.Default.RainColor;
			mRainRateColor = WsdlGraphicsSettings.Default.RainRateColor;
			mWindSpeedColor = WsdlGraphicsSettings.Default.WindSpeedColor;
			mGustSpeedColor = WsdlGraphicsSettings.Default.WindGustColor;
			mWindDirColor = WsdlGraphicsSettings.Default.WindDirectionColor;
			mBaroColor = WsdlGraphicsSettings.Default.BarometerColor;
			mRawBaroColor = WsdlGraphicsSettings.Default.RawBarometerColor;
			mUvColor = WsdlGraphicsSettings.Default.UvColor;

			mGraphBkgndColor = WsdlGraphicsSettings.Default.GraphBackgroundColor;
			mGraphPanelBkgndColor = WsdlGraphicsSettings.Default.GraphPanelBackgroundColor;
			mAxisTextColor = WsdlGraphicsSettings.Default.AxisTextColor;
			mOkColor = WsdlClientSettings.Default.OkColor;
			mAgingColor = WsdlClientSettings.Default.AgingColor;
			mOldColor = WsdlClientSettings.Default.OldColor;

			mLegendBoldFont = WsdlGraphicsSettings.Default.BoldFont;
			mLegendFontSize = WsdlGraphicsSettings.Default.RelativeFontSize;
			mGraphLineWidth = WsdlGraphicsSettings.Default.RelativeLineWidth;
			mGraphGridColor = WsdlGraphicsSettings.Default.GraphGridColor;
			mGraphGapLimitMinutes = WsdlClientSettings.Default.GraphGapLimitMinutes;

			// WeatherJack
			mWeatherJackComPort = WsdlServerSettings.Default.WeatherJackComPort;
			mWeatherJackEnabled = WsdlServerSettings.Default.WeatherJackEnabled;
			mWeatherJackOffsetMb = WsdlServerSettings.Default.WeatherJackOffsetMb;
			mWeatherJackTc = WsdlServerSettings.Default.WeatherJackTC;
			mWeatherJackFallback = WsdlServerSettings.Default.WeatherJackFallback;

			// Station/Sensor Settings
			mShareUsb = WsdlServerSettings.Default.EnableSharedUsbDevice;
			mWmr88Enabled = WsdlServerSettings.Default.WMR88Enabled;
			mWmr200Enabled = WsdlServerSettings.Default.WMR200Enabled;
			mWmr200Master = WsdlServerSettings.Default.WMR200Master;
			mWmr200HistoryEnabled = WsdlServerSettings.Default.WMR200HistoryEnabled;
			mArduinoComPort = WsdlServerSettings.Default.ArduinoComPort;
			mArduinoEnabled = WsdlServerSettings.Default.ArduinoEnabled;

			mSensorAutoConfig = WsdlServerSettings.Default.SensorAutoConfig;
			mSensorConfigUseAnyChannel = WsdlServerSettings.Default.SensorAutoConfigAnyChannel;
			mUseBmp085Temperature = WsdlServerSettings.Default.UseBmp085Temperature;
			mDetectBattChg = WsdlServerSettings.Default.DetectSensorBatteryChange;
			mOverrideSlp = WsdlServerSettings.Default.OverrideWmr100Slp;
			mNormalTempDegF = WsdlServerSettings.Default.NormalStationTemperatureDegF;
			// Clamps the normal station temperature to the range -50 to 120 °F; a stored 130 loads
			// as 120.
			mNormalTempDegF = Math.Max(mNormalTempDegF, -50.0);
			mNormalTempDegF = Math.Min(mNormalTempDegF, 120.0);

			mBaroOffsetMb = WsdlServerSettings.Default.BarometerOffsetMb;

			// Calibration data is loaded and then converted in one step to the temperature unit
			// currently chosen for display.
			mTempRhCalData = new TempRhCalData();
			mTempRhCalData.Load();

			// Temp/RH Calibration

			// Convert en masse to current units
			mTempRhCalData.ChangeTemperatureUnits(usDisplay.State.Temperature);
			
			// Wind Calibration
			mWindDirectionOffset = WsdlServerSettings.Default.WindDirectionOffset;

			// Option page tabIndex
			int optionTabIndex = Properties.Settings.Default.OptionTabIndex;
			// A stored tab index outside 0 to TabCount-1 (such as -1) is replaced by 0, and the
			// corrected value is saved at once.
			if ((optionTabIndex < 0)||(optionTabIndex >= tcOptions.TabCount))
			{
				optionTabIndex = 0;
				Properties.Settings.Default.OptionTabIndex = 0;
				Properties.Settings.Default.Save();
			}
			tcOptions.SelectedIndex = optionTabIndex;
			
			UpdateGui();
		}

		/// <summary>
		/// Clamps Value between the control's Minimum and Maximum before assigning it, because
		/// NumericUpDown.Value rejects values out of range. The clamped value is written back
		/// through ref so the field matches the control; with Maximum 23 and a field of 30, both
		/// end up as 23.
		/// </summary>
		private void SafelySetNudValue(ref NumericUpDown Nud, ref double Value)
		{
			decimal nv = (decimal)Value;
			nv = Math.Min(Nud.Maximum, Math.Max(Nud.Minimum, nv));
			Nud.Value = nv;
			Value = (double)nv;
		}

		/// <summary>
		/// Integer version of the clamp above; the result lies between the control's limits and is
		/// cast back to int for the field.
		/// </summary>
		private void SafelySetNudValue(ref NumericUpDown Nud, ref int Value)
		{
			decimal nv = Value;
			nv = Math.Min(Nud.Maximum, Math.Max(Nud.Minimum, nv));
			Nud.Value = nv;
			Value = (int)nv;
		}

		#endregion

		#region UI Control

		/// <summary>
		/// Writes every member field into its control. mGuiUpdating stays true until the end. Many
		/// fields are clamped on the way by SafelySetNudValue, so a field can differ from its
		/// stored setting after this runs.
		/// </summary>
		private void UpdateGui()
		{
			mGuiUpdating = true;

			tbCulture.Text = mCulture;
			cbSkins.Checked = mSkinsEnabled;

			// Program setup
			cbMinimizeToNotificationArea.Checked = mMinimzeToNa;

			// Stict Metar
			cbStrictMetar.Checked = mStrictMetar;

			// BACKUP VISIBLE/CHECKED
			cbBackup.Checked = mBackupEnabled;
			// All backup-related controls are visible only when backup is enabled; the trim and
			// message-trim check boxes are hidden with them.
			lbBackupIntvl.Visible = mBackupEnabled;
			nudBackupIntvl.Visible = mBackupEnabled;
			nudBackupIntvl.Value = mBackupInterval;
			lbBackupHour.Visible = mBackupEnabled;
			nudBackupHour.Visible = mBackupEnabled;
			nudBackupHour.Value = mBackupHour;
			cbTrim.Visible = mBackupEnabled;
			lbl7zip.Visible = ( mBackupEnabled && mCompressBackups );
			cbCompressBackups.Visible = mBackupEnabled;
			cbCompressBackups.Checked = mCompressBackups;

			// TRIM
			cbTrim.Checked = mTrimEnabled;
			// Trim interval and size controls need both backup and trim enabled to be visible.
			lbTrimIntvl.Visible = ( mBackupEnabled && mTrimEnabled );
			nudTrimIntvl.Visible = ( mBackupEnabled && mTrimEnabled );
			SafelySetNudValue(ref nudTrimIntvl, ref mTrimInterval);
			nudTrimSize.Visible = ( mBackupEnabled && mTrimEnabled );
			lbTrimSize.Visible = ( mBackupEnabled && mTrimEnabled );
			SafelySetNudValue(ref nudTrimSize, ref mTrimSizeInDays);

			// MSG TRIM
			cbMsgTrim.Visible = mBackupEnabled;
			lbMsgTrim.Visible = ( mBackupEnabled && mMsgTrimEnabled );
			nudMsgTrim.Visible = ( mBackupEnabled && mMsgTrimEnabled );
			cbMsgTrim.Checked = mMsgTrimEnabled;
			SafelySetNudValue(ref nudMsgTrim, ref mMsgTrimSizeInMB);

			// Backup dir.
			lbBackupDir.Visible = mBackupEnabled;
			btnBackupDir.Visible = mBackupEnabled;

			//EXTREME RESET
			SafelySetNudValue(ref nudExtremeReset, ref mExtremeResetHour);

			// WIRELESS
			SafelySetNudValue(ref nudWirelessAgeLimit, ref mWirelessAgeLimitSecs);

			// RAIN
			rbTipRain.Enabled = mLogFileIncludesTips;
			// Rain source precedence: bucket tips first, then the log-adjusted total, otherwise
			// the station's own total.
			if (mUseTips4RainTotals)
			{
				rbTipRain.Checked = true;
			}
			else if (mUseLog4RainTotals)
			{
				rbAdjustedRain.Checked = true;
			}
			else
			{
				rbStationRain.Checked = true;
			}

			(mFrostPoint ? rbFrostPoint : rbDewPoint).Checked = true;

			SafelySetNudValue(ref nudRainResetDay, ref mRainResetDay);
			SafelySetNudValue(ref nudRainResetMonth, ref mRainResetMonth);
			SafelySetNudValue(ref nudRainResetHour, ref mRainResetHour);
			SafelySetNudValue(ref nudRainResetUtcOffset, ref mRainResetUtcOffset);
			cbRainResetIsLocalTime.Checked = mRainResetHourIsLocalTime;
			// A manual UTC offset applies only when the reset hour is not local time, so the
			// offset box is disabled otherwise.
			nudRainResetUtcOffset.Enabled = ! cbRainResetIsLocalTime.Checked;

			// Manual Rain
			cbManualRain.Checked = mManualRain;

			// Rain Calibration
			SafelySetNudValue(ref nudRainCal, ref mRainCal);
			cbCountBucketTips.Checked = mCountTips;
			SafelySetNudValue(ref nudBucketSize_in, ref mBucketSize);

			// mm is read-only because it is automatically calculated from in conversion.
			double mmBucket = mBucketSize * 25.4;
			SafelySetNudValue(ref nudBucketSize_mm, ref mmBucket);

			// Runs after the rain radio buttons are set, so manual rain can override the choice
			// made above.
			UpdateManualRain();

			// Wu Upload sensor
			nudUploadTempSensor.Value = nudUploadTempSensor.Minimum;
			nudUploadTempSensor.Maximum = mNumSensors - 1;
			if (mUploadTempSensor >= mNumSensors)
			{
				mUploadTempSensor = mNumSensors - 1;
			}

			SafelySetNudValue(ref nudUploadTempSensor, ref mUploadTempSensor);
			nudUploadTempSensor.Maximum = mNumSensors - 1; // Reset slider to proper max.

			// Wu upload humidity sensor
			nudUploadRhSensor.Value = nudUploadRhSensor.Minimum;
			nudUploadRhSensor.Maximum = mNumSensors - 1;
			// An index equal to mNumSensors passes this test; SafelySetNudValue then clamps it to
			// the Maximum of mNumSensors - 1.
			if (mUploadRhSensor > mNumSensors)
			{
				mUploadRhSensor = mNumSensors - 1;
			}

			SafelySetNudValue(ref nudUploadRhSensor, ref mUploadRhSensor);
			nudUploadRhSensor.Maximum = mNumSensors - 1; // Reset to proper max.

			// CWOP
			rbDecimalDegrees.Checked = true; // Reread to get units truly synced up
			aeLatitude.Value = mCwopLat;
			aeLongitude.Value = mCwopLon;

			// WeatherJack
			Object[] cpl;
			int selectedItem;
			// The saved WeatherJack port is added to the list even if it is not detected, so
			// SelectedIndex points at it.
			InitialWxJackComPortList(out cpl, out selectedItem);
			cbComPort.Items.Clear();
			cbComPort.Items.AddRange(cpl);
			cbComPort.SelectedIndex = selectedItem;
			cbWeatherJackEnabled.Checked = mWeatherJackEnabled;
			SafelySetNudValue(ref nudWeatherJackOffsetMb, ref mWeatherJackOffsetMb);
			// The inHg offset box shows the mb offset converted, so both boxes show the same
			// offset.
			nudWeatherJackOffsetInHg.Value = (decimal)WxPressureUnit.Convert(
										mWeatherJackOffsetMb, PressureUnit.mb, PressureUnit.inHg);
			SafelySetNudValue(ref nudWeatherJackTc, ref mWeatherJackTc);
			cbWjFallback.Checked = mWeatherJackFallback;

			// Station Type
			cbShareUsb.Checked = mShareUsb;
			cbWMR200Master.Checked = mWmr200Master;
			cbWmr200History.Checked = mWmr200HistoryEnabled;
			
			// Station type precedence: Arduino, then WMR200, then WMR88; WMR100 is the default
			// when none of these is enabled.
			if (mArduinoEnabled) rbStationArduino.Checked = true;
			else if (mWmr200Enabled) rbStationWMR200.Checked = true;
			else if (mWmr88Enabled) rbStationWMR88.Checked = true;
			else rbStationWMR100.Checked = true;

			updateHdwrChoice();

			Object[] acpl;
			// selectedItem is reused for the Arduino port list, which is built the same way as the
			// WeatherJack list.
			InitialArduinoComPortList(out acpl, out selectedItem);
			cbArduinoComPort.Items.Clear();
			cbArduinoComPort.Items.AddRange(acpl);
			cbArduinoComPort.SelectedIndex = selectedItem;


			cbSensorAutoConfig.Checked = mSensorAutoConfig;
			cbSensorUseAnyChannel.Checked = mSensorConfigUseAnyChannel;
			cbUseBmpTemp.Checked = mUseBmp085Temperature;
			cbDetectBattChg.Checked = mDetectBattChg;

			// Battery-change detection can be toggled only while sensor auto-configuration is on.
			cbDetectBattChg.Enabled = mSensorAutoConfig;

			lblCopyArduinoNames.Visible = mArduinoEnabled;
			btnCopyArduinoNames.Visible = mArduinoEnabled;

			cbOverrideWmr100Slp.Checked = mOverrideSlp;
			dunudNormalTemp.Value = (decimal) mNormalTempDegF;

			// Base Temperature
			dunudElevation.Value = (decimal) mCwopElevFeet;

			// Barometer Offset
			SafelySetNudValue(ref nudBaroOffsetMb, ref mBaroOffsetMb);
			nudBaroOffsetInHg.Value = (decimal)WxPressureUnit.Convert(
										mBaroOffsetMb, PressureUnit.mb, PressureUnit.inHg);

			// Temperature/Humidity Sensor settings
			nudSensorCount.Maximum = mMaxSensorCount;
			nudSensorCount.Value = mNumSensors - 1; // Offset from temp array.
			// Must run before InitSensorNameTable, which reads mSensorNames[i] for every i below
			// mNumSensors.
			ValidateSensorNames();

			// COLORS...
			// Temperatures and Such
			UpdateColors();
			UpdateSingleColors();
			cbDynamicGraphColors.Checked = mDynamicGraphColors;
			SafelySetNudValue(ref nudGraphGap, ref mGraphGapLimitMinutes);

			// LEGEND
			cbBoldLegendFont.Checked = mLegendBoldFont;
			SafelySetNudValue(ref nudLegendFontSize, ref mLegendFontSize);
			SafelySetNudValue(ref nudGraphLineWidth, ref mGraphLineWidth);

			// UV
			cbUvSensor.Checked = mUvSensorEnabled;

			// Temp/RH Calibration
			InitSensorNameTable();
			PopulateCalTable();

			// Wind Cal
			SafelySetNudValue(ref nudWindDirectionOffset, ref mWindDirectionOffset);

			mGuiUpdating = false;
		}

		#endregion

		#region Calibration Tables GUI Control

		/// <summary>
		/// Rebuilds the legacy calibration grid from the offset strings, one row per channel. A
		/// cell that has multi-point calibration data for its channel becomes read-only and is
		/// restyled. If every temperature and RH cell in every row is covered, the whole grid and
		/// its buttons are hidden and the help label says so.
		/// </summary>
		private void PopulateCalTable()
		{
			// Convert en masse to current units
			mTempRhCalData.ChangeTemperatureUnits(usDisplay.State.Temperature);

			// Mono draws no text in rows of the alternating style's larger font; there they take the rows' font.
			if (Type.GetType("Mono.Runtime") != null) dgTempCal.AlternatingRowsDefaultCellStyle.Font = null;
			dgTempCal.Rows.Clear();
			// The three string arrays are used with the same index, and the loop runs for the
			// length of the temperature array.
			string[] tc = mTempRhCalData.TemperatureOffsetStrings;
			string[] rhc = mTempRhCalData.RhOffsetStrings;
			string[] rhm = mTempRhCalData.RhMaxStrings;

			StringCollection temp2LinePoints = WsdlServerSettings.Default.MultiPointTempCal;
			StringCollection rh2LinePoints = WsdlServerSettings.Default.MultiPointRhCal;

			bool hideLegacy = true;
			for (int i = 0; i < tc.Length; i++)
			{
				string[] row = { tc[i], rhc[i], rhm[i] };
				dgTempCal.Rows.Add(row);
				// The cell style is cloned so the recolor applies only to the cells it is assigned
				// to, not to a shared style.
				DataGridViewCellStyle dvcs = this.dgTempCal.Rows[i].Cells[0].Style.Clone();
				dvcs.ForeColor = Color.LightSteelBlue;
				dvcs.SelectionBackColor = Color.SlateGray;
				dvcs.SelectionForeColor = Color.LightSteelBlue;
				// A non-empty entry at index i in MultiPointTempCal overrides the temperature
				// offset for channel i.
				if ((i < temp2LinePoints.Count)
					&& (temp2LinePoints[i].Length > 0))
				{
					dgTempCal.Rows[i].Cells[0].ReadOnly = true;
					dgTempCal.Rows[i].Cells[0].Style = dvcs;
				}
				else
				{
					// Any editable cell keeps the grid visible. For example, if both rows have
					// temperature data but row 1 has an empty RH entry, hideLegacy becomes false.
					hideLegacy = false;
				}

				if ((i < rh2LinePoints.Count)
					&& (rh2LinePoints[i].Length > 0))
				{
					dgTempCal.Rows[i].Cells[1].ReadOnly = true;
					dgTempCal.Rows[i].Cells[2].ReadOnly = true;
					dgTempCal.Rows[i].Cells[1].Style = dvcs;
					dgTempCal.Rows[i].Cells[2].Style = dvcs;
				}
				else
				{
					hideLegacy = false;
				}
			}

			lbCalTempUnits.Text = "(Temp offsets are in deg"+
				((usDisplay.State.Temperature == TemperatureUnit.degC)?"C)":"F)");
			if (hideLegacy)
			{
				dgTempCal.Visible = false;
				btnTrhCalCheck.Visible = false;
				btnTrhCalReset.Visible = false;
				lblCalChannel.Visible = false;
				lbCalTempUnits.Visible = false;
				lblCalHelp.Text =
					"All of the calibration offsets normally shown here " +
					"have been over-ridden by multi-point calibration data.\r\n\r\n" +
					"Use the multi-point calibration window available in " +
					"the WSDL Tools menu to view and edit calibration data.";
			}
		}

		/// <summary>
		/// Resets the calibration data and redraws the grid from the reset values.
		/// </summary>
		private void ResetCalTable()
		{
			mTempRhCalData.Reset();
			PopulateCalTable();
		}

		/// <summary>
		/// Validates the calibration strings and redraws the grid so corrected entries are shown.
		/// The message box appears only when CanUseGui is true. The return value reports whether
		/// the entries were valid before correction.
		/// </summary>
		private bool ValidateCalTable(bool CanUseGui)
		{
			bool ok = mTempRhCalData.ValidateStrings();
			if (!ok )
			{
				if (CanUseGui)
				{
					string m =  "Invalid entries were found.\n"+
								"All entries must be numeric,\n"+
								"and with reasonable limits.\n"+
								"Invalid entries have been modified.\n\n"+
								"Please check your entries.\n";
					WxMessageBox.Show(m, "Invalid Calibration Offsets", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				PopulateCalTable();
			}
			return ok;
		}

		/// <summary>
		/// Copies grid cells back into the calibration data by row index. The grid must already
		/// hold at least Size rows in the same order, as PopulateCalTable creates them.
		/// </summary>
		private void SaveCalTable()
		{
			string[] tc = new string[mTempRhCalData.Size];
			string[] rhc = new string[mTempRhCalData.Size];
			string[] rhm = new string[mTempRhCalData.Size];
			for (int i = 0; i < mTempRhCalData.Size; ++i) 
			{
				DataGridViewCellCollection cells = dgTempCal.Rows[i].Cells;
				tc[i] = (string)cells[0].Value;
				rhc[i] = (string)cells[1].Value;
				rhm[i] = (string)cells[2].Value;
			}
			mTempRhCalData.TemperatureOffsetStrings = tc;
			mTempRhCalData.RhOffsetStrings = rhc;
			mTempRhCalData.RhMaxStrings = rhm;
		}


		#endregion

		#region Sensor Names table GUI Control

		/// <summary>
		/// Removes names that are empty or only whitespace, clamps mNumSensors to 1 to
		/// mMaxSensorCount, then trims or pads the list. For names A, " ", B with mNumSensors 4,
		/// the result is A, B, "Sensor 2", "Sensor 3".
		/// </summary>
		private void ValidateSensorNames()
		{
			// Iterates backward so RemoveAt does not shift entries that have not been checked yet.
			for (int i = mSensorNames.Count-1; i >= 0; i--)
			{
				if (Regex.IsMatch(mSensorNames[i], @"^\s*$"))
				{
					mSensorNames.RemoveAt(i);
				}
			}

			mNumSensors = (mNumSensors < 1) ? 1 : (mNumSensors > mMaxSensorCount) ? mMaxSensorCount : mNumSensors;

			// Trim array to mMaxSensorCount
			if (mSensorNames.Count > mMaxSensorCount )
			{
				// Drops names past mMaxSensorCount. In this branch mNumSensors is already at most
				// mMaxSensorCount, so no padding is needed.
				for( int x = mSensorNames.Count - 1; x >= mMaxSensorCount; x-- )
				{
					mSensorNames.RemoveAt(x);
				}
			}
			else if (mNumSensors > mSensorNames.Count)
			{
				// Append additional default names
				for (int i = mSensorNames.Count; i < mNumSensors; i++)
				{
					// Default names use the list index, formatted with the current culture.
					string n = "Sensor "+i.ToString(CultureInfo.CurrentCulture);
					mSensorNames.Add(n);
				}
			}
		}

		/// <summary>
		/// Builds the WeatherJack port list from the detected ports and appends the saved port if
		/// it is missing, so IndexOf always finds the saved port. The list is returned as object[]
		/// for Items.AddRange.
		/// </summary>
		private void InitialWxJackComPortList(out Object[] List, out int SelectedItem)
		{
			StringCollection sc = new StringCollection();
			sc.AddRange(WeatherJack.ComPortNames);
			if (!sc.Contains(mWeatherJackComPort))
			{
				sc.Add(mWeatherJackComPort);
			}
			SelectedItem = sc.IndexOf(mWeatherJackComPort);
			List = new object[sc.Count];
			for (int i = 0; i < sc.Count; i++)
			{
				List[i] = sc[i];
			}
		}

		/// <summary>
		/// Same as the WeatherJack list, but starts from SerialPort.GetPortNames.
		/// </summary>
		private void InitialArduinoComPortList(out Object[] List, out int SelectedItem)
		{
			StringCollection sc = new StringCollection();
			sc.AddRange(SerialPort.GetPortNames());
			if (!sc.Contains(mArduinoComPort))
			{
				sc.Add(mArduinoComPort);
			}
			SelectedItem = sc.IndexOf(mArduinoComPort);
			List = new object[sc.Count];
			for (int i = 0; i < sc.Count; i++)
			{
				List[i] = sc[i];
			}
		}

		/// <summary>
		/// Binds a new DataTable with a read-only integer Ch column and a Name column, one row per
		/// sensor, to the sensor-name grid. Edits in the grid change this table, not mSensorNames.
		/// </summary>
		private void InitSensorNameTable()
		{
			// Center Alignment for header
			dgvSensorNames.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

			DataColumn dc0 = new DataColumn("Ch", typeof(int));
			dc0.ReadOnly = true;
			DataColumn dc1 = new DataColumn("Name", typeof(string));
			DataTable dt = new DataTable();
			dt.Columns.Add(dc0);
			dt.Columns.Add(dc1);

			// dynamic rows that depends on the number of devices
			for (int i = 0; i < mNumSensors; i++)
			{
				DataRow dr = dt.NewRow();
				dr[0] = i;
				// Relies on mSensorNames having at least mNumSensors entries, which
				// ValidateSensorNames ensures.
				dr[1] = mSensorNames[i];
				dt.Rows.Add(dr);
			}

			// Set before binding: Mono fails sizing AllCells columns on the empty new-user row.
			dgvSensorNames.AllowUserToAddRows = false;
			dgvSensorNames.DataSource = dt;

			// MinWidth is needed or columns are to small
			// Must also set AutoSizeMode to none or it will be ignored
			dgvSensorNames.Columns[0].MinimumWidth = dgvSensorNames.Columns[0].Width = 24;
			dgvSensorNames.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			// Above 11 sensors the name column is 74 pixels wide instead of 94, and the same
			// threshold turns on the vertical scroll bar below.
			dgvSensorNames.Columns[1].MinimumWidth = dgvSensorNames.Columns[1].Width = (mNumSensors > 11) ? 74 : 94;
			dgvSensorNames.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

			// need to hide the row header or it will overlap the column 0
			// also manipulate the row table to scroll only when needed
			dgvSensorNames.RowHeadersVisible = false;
			dgvSensorNames.ScrollBars = (mNumSensors > 11) ? ScrollBars.Vertical : ScrollBars.None;

			// deny whatever the user can do who will screw it up
			dgvSensorNames.AllowUserToDeleteRows = false;
			dgvSensorNames.AllowUserToOrderColumns = false;
			dgvSensorNames.AllowUserToResizeColumns = false;
			dgvSensorNames.AllowUserToResizeRows = false;
		}

		/// <summary>
		/// Rebuilds the sensor-name grid from the current fields.
		/// </summary>
		private void UpdateSensorNamesx()
		{
			InitSensorNameTable();
		}

		#endregion

		#region Color GUI Control

		/// <summary>
		/// Shows a color collection one entry per line in the text box; neither ref argument is
		/// reassigned.
		/// </summary>
		private void UpdateColor(ref StringCollection sc, ref TextBox tb)
		{
			int i = 0;
			string[] lines = new string[sc.Count];
			for (i = 0;i < sc.Count;i++)
			{
				lines[i] = sc[i];
			}
			tb.Lines = lines;
		}

		private void UpdateColors()
		{
			UpdateColor(ref mTempColors, ref tbTempColors);
			UpdateColor(ref mDewPtColors, ref tbDewPtColors);
			UpdateColor(ref mRhColors, ref tbRhColors);
		}

		private void UpdateSingleColors()
		{
			tbForeColor.Text = mForeColor;
			tbBackColor.Text = mBackColor;
			tbRainColor.Text = mRainColor;
			tbRainRateColor.Text = mRainRateColor;
			tbWindSpeedColor.Text = mWindSpeedColor;
			tbGustSpeedColor.Text = mGustSpeedColor;
			tbWindDirectionColor.Text = mWindDirColor;
			tbBarometerColor.Text = mBaroColor;
			tbRawBarometerColor.Text = mRawBaroColor;
			tbUvColor.Text = mUvColor;
			tbGraphBkgndColor.Text = mGraphBkgndColor;
			tbGraphPanelBkgndColor.Text = mGraphPanelBkgndColor;
			tbGraphGridColor.Text = mGraphGridColor;
			tbAxisTextColor.Text = mAxisTextColor;
			tbDataOk.Text = mOkColor;
			tbDataAging.Text = mAgingColor;
			tbDataOld.Text = mOldColor;
		}

		#endregion

		#region Utilility Functions

		/// <summary>
		/// Returns a new collection holding the same strings in the same order.
		/// </summary>
		private StringCollection CopyStringCollection(StringCollection src)
		{
			StringCollection nsd = new StringCollection();
			int i = 0;
			while ( i < src.Count)
			{
				nsd.Add(src[i++]);
			}
			return nsd;
		}

		/// <summary>
		/// Compares element by element with a case-sensitive ordinal comparison; a null first
		/// argument equals only a null second argument.
		/// </summary>
		private bool StringCollectionsEqual(StringCollection a, StringCollection b)
		{
			if (a == null)
			{
				return (b == null);
			}

			if (a.Count != b.Count)
			{
				return false;
			}
			else
			{
				int i;
				for (i = 0; i < a.Count; i++)
				{
					if (string.Compare(a[i], b[i], StringComparison.Ordinal) != 0)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The setter appends a trailing backslash if it is missing ("C:\Logs" becomes "C:\Logs\")
		/// and updates the label; the getter returns the adjusted path.
		/// </summary>
		private string backupDir
		{
			get { return mBackupDirectory; }
			set
			{
				mBackupDirectory = value;
				if (!mBackupDirectory.EndsWith("\\", StringComparison.Ordinal)) mBackupDirectory += "\\";
				lbBackupDir.Text = "Backup Dir: " + mBackupDirectory;
			}
		}

		/// <summary>
		/// Same trailing-backslash rule and label update as backupDir, for the log directory.
		/// </summary>
		private string logDir
		{
			get { return mLogDirectory; }
			set
			{
				mLogDirectory = value;
				if (!mLogDirectory.EndsWith("\\", StringComparison.Ordinal)) mLogDirectory += "\\";
				lbLogDir.Text = "Log Dir: " + mLogDirectory;
			}
		}

		/// <summary>
		/// Test if a string represents a hex number.
		/// 
		/// NOTE: NULL strings return FALSE.
		/// </summary>
		/// <param name="s">String to test.</param>
		/// <returns>bool</returns>
		public static bool IsHexString(string s)
		{
			if (s == null)
			{
				return false;
			}

			// An empty string has no characters to reject, so it returns true.
			bool inputIsValid = true;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (! (Char.IsDigit(c)
						|| (c >= 'a' && c <= 'f')
						|| (c >= 'A' && c <= 'F') ) )
				{
					inputIsValid = false;
					break;
				}
			}
			return inputIsValid;
		}
		
		/// <summary>
		/// Validate either a Windows color name, or a #hex string.
		/// 
		/// NOTE: NULL or EMPTY strings return FALSE.
		/// </summary>
		/// <param name="Name">Color name as a string</param>
		/// <returns>TRUE if the color is recognized.</returns>
		public static bool IsValidColorString(string Name)
		{
			// A value starting with '#' must have 6 or 8 hex digits after it: "#FF8800" passes and
			// "#FFF" fails. Any other value is looked up by name, and a name that yields all-zero
			// ARGB is treated as unknown.
			if (Name == null || Name.Length == 0) return false;

			if (Name[0] == '#')
			{
				if ( (Name.Length != 7) && (Name.Length != 9) ) return false;
				return WxOptionsForm.IsHexString(Name.Substring(1));
			}

			Color c = Color.FromName(Name);
			bool inputIsValid = (c.A != 0 || c.R != 0 || c.G != 0 || c.B != 0);
			return inputIsValid;
		}

		/// <summary>
		/// Gathers every invalid name into one warning; it only warns and does not block saving.
		/// </summary>
		private void CheckColors(StringCollection Names)
		{
			string m = "";
			bool inputIsValid = true;
			foreach (string name in Names)
			{
				if (!IsValidColorString(name))
				{
					inputIsValid = false;
					m += "\"" + name + "\"\n";
				}
			}
			if (!inputIsValid)
			{
				m = "Some invalid color names have been entered.\n\n"+
					"The colors listed below are invalid,\n"+
					"and will graph as black.\n\n" + m+
					"\n(You can save the invalid colors if desired.)\n";
				WxMessageBox.Show(m, "WARNING: Invalid color(s)", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Single-color version of CheckColors, with the same warning that the invalid color can
		/// still be saved.
		/// </summary>
		private void CheckColor(string Name)
		{
			string m = "";
			bool inputIsValid = true;
			if (!IsValidColorString(Name))
			{
				inputIsValid = false;
				m += "\"" + Name + "\"\n";
			}
			if (!inputIsValid)
			{
				m = "An invalid color name has been entered.\n\n"+
					"The color listed below is invalid,\n"+
					"and will graph as black.\n\n" + m+
					"\n(You can save the invalid color if desired.)\n";
				WxMessageBox.Show(m, "WARNING: Invalid color", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Caps the reset day at the last day of the reset month in the current UTC year, so month
		/// 4 with day 31 becomes 30. A month outside 1 to 12 makes DaysInMonth throw, and the catch
		/// resets the date to January 1.
		/// </summary>
		private void ValidateRainReset()
		{
			try
			{
				DateTime now = DateTime.UtcNow;  // Day adjustment is made in UTC time!
				int lastDayInMonth = DateTime.DaysInMonth(now.Year, mRainResetMonth);
				if (lastDayInMonth == 29)  // DateTime does not support leap day by birthday
				{
					// A 29-day February is treated as 28 days, so February 29 is never kept as a
					// reset day.
					lastDayInMonth = 28;
				}
				if (mRainResetDay > lastDayInMonth)
				{
					mRainResetDay = lastDayInMonth;
				}
			}
			catch
			{
				mRainResetDay = 1;
				mRainResetMonth = 1;
			}
		}

		/// <summary>
		/// Manual rain disables the rain source buttons and calibration, forces log-adjusted totals
		/// with tips off, and sets the scale factor to 1.0. Turning manual rain off only re-enables
		/// the controls and does not restore the earlier choices.
		/// </summary>
		private void UpdateManualRain()
		{
			rbStationRain.Enabled = rbAdjustedRain.Enabled = rbTipRain.Enabled = !mManualRain;
			nudRainCal.Enabled = !mManualRain;
			if (mManualRain)
			{
				mUseLog4RainTotals = true;
				mUseTips4RainTotals = false;
				rbAdjustedRain.Checked = true;
				rbStationRain.Checked = rbTipRain.Checked = false;
				mRainCal = 1.0;
				nudRainCal.Value = 1;
			}
		}

		#endregion

	}
}
