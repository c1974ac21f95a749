/*
 * Event handlers for the options window copy each control's new value into the form's m-prefixed
 * fields, so those fields always reflect what the user has entered. Most handlers return at once
 * while mGuiUpdating is set. Handlers that change other controls themselves set that flag around
 * the change, so the events those controls raise are not taken as user input. The two barometer
 * offset boxes are kept in step through a single millibar field. The three station radio buttons
 * share updateHdwrChoice. The sensor-name grid and the Arduino names button rebuild mSensorNames
 * and then refresh or validate the table.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

namespace WMR100WxStation
{
    /// <summary>
    /// Used to display the options window.
    /// </summary>
    public partial class WxOptionsForm : System.Windows.Forms.Form
    {                
        #region Init/Destroy

        /// <summary>
        /// Releases the designer's component container only on an explicit dispose (disposing
        /// true), not from a finalizer, then lets the base Form release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Callbacks

        private void cbMinimizeToNotificationArea_CheckedChanged(object sender, EventArgs e)
        {
            // mGuiUpdating is true while code is filling or adjusting controls, so such changes
            // must not overwrite the stored option values.
            if (mGuiUpdating)
                return;

            mMinimzeToNa = cbMinimizeToNotificationArea.Checked;
        }

        private void dgTempCal_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The calibration data is marked modified as soon as any cell edit begins, even if the
            // edit is then cancelled or leaves the value unchanged.
            mTempRhCalDataModified = true;
        }

        private void WxOptionsForm_Load(object sender, EventArgs e)
        {
            // Gives every tab page the form's background color so the pages match the window
            // around them.
            for (int i = 0; i < tcOptions.TabPages.Count; ++i)
            {
                tcOptions.TabPages[i].BackColor = BackColor;
            }
        }

        private void aeLatitude_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mCwopLat = aeLatitude.Value;
        }

        private void aeLongitude_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mCwopLon = aeLongitude.Value;
        }

        private void rbAngleFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;

            // Decimal degrees and decimal minutes are tested first; if neither is checked, the
            // remaining button is taken to mean degrees-minutes-seconds.
            mCwopAngleFormat = rbDecimalDegrees.Checked ? AngleFormat.DDdddd :
                               rbDecimalMinutes.Checked ? AngleFormat.DDMMmm :
                               AngleFormat.DDMMSS;

            // The cast maps by underlying numeric value, so this enum and the user-control
            // AngleFormat enum must declare their members with the same values.
            aeLatitude.Format = (WMR100WxStationUserControls.AngleFormat)mCwopAngleFormat;
            aeLongitude.Format = (WMR100WxStationUserControls.AngleFormat)mCwopAngleFormat;
        }

        private void dunudElevation_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mCwopElevFeet = (double)dunudElevation.Value;
        }

        private void nudBackupIntvl_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mBackupInterval = (int)nudBackupIntvl.Value;
        }

        private void nudMsgTrim_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mMsgTrimSizeInMB = (int)nudMsgTrim.Value;
        }

        private void cbCompressBackups_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mCompressBackups = cbCompressBackups.Checked;
            // The 7-zip label depends on two settings: backups must be enabled (mBackupEnabled,
            // set elsewhere) and compression must be on.
            lbl7zip.Visible = mBackupEnabled && mCompressBackups;
        }

        private void nudWindDirectionOffset_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mWindDirectionOffset = (double)nudWindDirectionOffset.Value;
        }

        private void nudRainResetDay_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mRainResetDay = (int)nudRainResetDay.Value;
        }

        private void nudRainResetMonth_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mRainResetMonth = (int)nudRainResetMonth.Value;
        }

        private void cbSensorAutoConfig_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mSensorAutoConfig = cbSensorAutoConfig.Checked;
            // Battery-change detection is only available with sensor auto-configuration on;
            // turning that off greys out the checkbox but leaves its checked state unchanged.
            cbDetectBattChg.Enabled = mSensorAutoConfig;
        }

        private void cbSensorUseAnyChannel_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mSensorConfigUseAnyChannel = cbSensorUseAnyChannel.Checked;
        }

        private void cbArduinoComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            // The combo box items are port-name strings, and the selected one is stored as it is.
            mArduinoComPort = (string)cbArduinoComPort.Items[cbArduinoComPort.SelectedIndex];
        }

        private void btnCopyArduinoNames_Click(object sender, EventArgs e)
        {
            // Merges the Arduino sensor names into mSensorNames. If none come back, nothing
            // changes. An existing entry is overwritten only by a non-empty name, and indexes past
            // the current list are appended, with empty names replaced by "Temp " plus the index.
            // Example: current {"A","B"}, Arduino {"Out","","Attic",""} gives
            // {"Out","B","Attic","Temp 3"}. Entries beyond the Arduino list's length are kept.
            StringCollection arduinoNames = SensorChannelTable.GetTemperatureSensorNames();

            if (arduinoNames == null)
                return;

            for (int i = 0; i < arduinoNames.Count; ++i)
            {
                string value = arduinoNames[i];
                bool isDefault = value == null || value.Length == 0;

                if (i < mSensorNames.Count)
                {
                    // Update existing value.
                    if (!isDefault)
                        mSensorNames[i] = value;
                }
                else
                {
                    // Add new value.
                    mSensorNames.Add(isDefault ? "Temp " + i.ToString() : arduinoNames[i]);
                }
            }
            // Redraws the grid from the merged list so it shows the new names.
            InitSensorNameTable();
        }

        private void nudRainResetHour_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mRainResetHour = (int)nudRainResetHour.Value;
        }

        private void nudRainResetUtcOffset_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mRainResetUtcOffset = (int)nudRainResetUtcOffset.Value;
        }

        private void cbRainResetIsLocalTime_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mRainResetHourIsLocalTime = cbRainResetIsLocalTime.Checked;
            // The UTC offset only matters when the reset hour is not local time, so the box is
            // enabled only in that case.
            nudRainResetUtcOffset.Enabled = !mRainResetHourIsLocalTime;
        }

        private void cbManualRain_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;

            // Turning manual rain on forces the adjusted rainfall source and a calibration of 1.
            // Turning it off does not undo these changes.
            mManualRain = cbManualRain.Checked;

            // Set up initial options settings when manual rain is enabled.
            if (mManualRain)
            {
                decimal one = 1;
                // Collects a note for each setting that was actually changed, so the notice
                // appears only when something was changed.
                string msg = "";

                // These control changes are made before mGuiUpdating is set, so the controls' own
                // change handlers still run and record the new values.
                if (!rbAdjustedRain.Checked)
                {
                    rbAdjustedRain.Checked = true; // Set (adjusted) Rainfall data source.
                    msg += "Rainfall data source (Units tab) has been changed.";
                    msg += "\n\n";
                }

                if (nudRainCal.Value != one)
                {
                    nudRainCal.Value = one; // Set Rain calibration to 1.00000.
                    msg += "Rain calibration (Cal tab) has been set to 1.00000.";
                    msg += "\n\n";
                }

                if (msg.Length > 0)
                {
                    msg = "As a result of enabling manual rainfall input,\nthe following change(s) have also been made:"
                          + "\n\n" + msg
                          + "Options which cannot be changed with manual rainfall input\n"
                          + "have been disabled (grayed-out). To change these options,\n"
                          + "manual rain input must be disabled.\n\n"
                          + "To discard these changes, press CANCEL in the options window.\n\n";

                    MessageBox.Show(msg, "NOTICE", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Update GUI to reflect current state.
            mGuiUpdating = true;
            // UpdateManualRain refreshes the dependent controls with the flag set, so their change
            // events are not taken as user edits.
            UpdateManualRain();
            mGuiUpdating = false;
        }

        private void nudBaroOffsetMb_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mBaroOffsetMb = (double)nudBaroOffsetMb.Value;
            mGuiUpdating = true;
            // Converts the new millibar offset to inHg and clamps it to the inHg box's
            // Minimum/Maximum, because NumericUpDown.Value throws on out-of-range values. The flag
            // stops the inHg handler from converting back and overwriting mBaroOffsetMb with a
            // rounded value. The stored mb value itself is not clamped.
            decimal valInHg = (decimal)WxPressureUnit.Convert(mBaroOffsetMb, PressureUnit.mb, PressureUnit.inHg);
            valInHg = Math.Max(valInHg, nudBaroOffsetInHg.Minimum);
            valInHg = Math.Min(valInHg, nudBaroOffsetInHg.Maximum);
            nudBaroOffsetInHg.Value = valInHg;
            mGuiUpdating = false;
        }

        private void nudBaroOffsetInHg_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            // The millibar field is the single stored value for both boxes, so an inHg entry is
            // converted to mb first. The mb box is then updated under the same clamp-and-flag
            // scheme.
            mBaroOffsetMb = WxPressureUnit.Convert((double)nudBaroOffsetInHg.Value, PressureUnit.inHg, PressureUnit.mb);
            mGuiUpdating = true;
            decimal valMb = (decimal)mBaroOffsetMb;
            valMb = Math.Max(valMb, nudBaroOffsetMb.Minimum);
            valMb = Math.Min(valMb, nudBaroOffsetMb.Maximum);
            nudBaroOffsetMb.Value = valMb;
            mGuiUpdating = false;
        }

        private void cbUseBmpTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mUseBmp085Temperature = cbUseBmpTemp.Checked;
        }

        private void cbWMR200Master_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mWmr200Master = cbWMR200Master.Checked;
        }

        private void updateHdwrChoice()
        {
            // Arduino takes priority: WMR200 counts as enabled only if Arduino is not selected and
            // its own button is checked. WMR88 follows its button directly. The WMR200 options are
            // enabled only for WMR200, and USB sharing is disabled when the station is an Arduino.
            mArduinoEnabled = rbStationArduino.Checked;
            gbArduino.Enabled = mArduinoEnabled;
            mWmr200Enabled = !mArduinoEnabled && rbStationWMR200.Checked;
            mWmr88Enabled = rbStationWMR88.Checked;
            cbWMR200Master.Enabled = mWmr200Enabled;
            cbWmr200History.Enabled = mWmr200Enabled;
            cbShareUsb.Enabled = !mArduinoEnabled;
            gbArduino.Enabled = mArduinoEnabled;
        }

        private void rbStationArduino_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            // Each station radio button runs the same recalculation, so the result depends only on
            // which buttons are checked now, not on which one raised the event.
            mGuiUpdating = true;
            updateHdwrChoice();
            mGuiUpdating = false;
        }

        private void rbStationWMR200_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mGuiUpdating = true;
            updateHdwrChoice();
            mGuiUpdating = false;
        }

        private void rbStationWMR88_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mGuiUpdating = true;
            updateHdwrChoice();
            mGuiUpdating = false;
        }
                
        private void cbWmr200History_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mWmr200HistoryEnabled = cbWmr200History.Checked;
        }

        private void nudGraphGap_ValueChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mGraphGapLimitMinutes = (int)nudGraphGap.Value;
        }

        private void cbDetectBattChg_CheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating)
                return;
            mDetectBattChg = cbDetectBattChg.Checked;
        }

        private void dgvSensorNames_Leave(object sender, EventArgs e)
        {
            // When focus leaves the grid, mSensorNames is rebuilt in row order from column 1 of
            // every row. A cell that holds null adds a null entry, so ValidateSensorNames sees the
            // raw list.
            int rowCount = dgvSensorNames.Rows.Count;
            mSensorNames.Clear();
            for (int i = 0; i < rowCount; ++i)
            {
                string name = (string)dgvSensorNames.Rows[i].Cells[1].Value;
                mSensorNames.Add(name);
            }
            ValidateSensorNames();
        }

        #endregion // End Callbacks
    }
}
