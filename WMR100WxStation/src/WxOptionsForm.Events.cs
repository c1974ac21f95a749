/*
 * Event handlers for the weather station options dialog. Most control handlers copy their
 * control's value into a matching m-prefixed field, and skip the copy while mGuiUpdating is set.
 * Paired unit controls (bucket size in inches and mm, pressure offset in mb and inHg) set that
 * same flag while they update each other. The Save handler compares those fields with the stored
 * client and server settings to decide what kind of change was made. It asks for confirmation of
 * disruptive changes, persists through SaveSettings, raises NewOptionsEvent with the change flags
 * and closes the form. Color text boxes are checked with CheckColor on leave, and a color dialog
 * can replace just the line under the caret.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO.Ports;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using UsbLibrary;
using WMR100WxStation;
using WMR100WxStation.Properties;
using WxLoggerClientServerInterface;


namespace WMR100WxStation
{
public partial class WxOptionsForm : Form
{
    /// <summary>
    /// Save handler: it checks the input, asks for confirmation of each disruptive change, then
    /// persists the settings and raises NewOptionsEvent. Any Cancel in a confirmation dialog closes
    /// the form without saving, so all changes are discarded.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        // The grid is copied into the working table before it is checked, so edits still in the
        // grid take part in validation.
        SaveCalTable();
        // ValidateCalTable is always called, but the save is blocked only when the table was
        // modified and fails validation.
        if (!ValidateCalTable(mTempRhCalDataModified) && mTempRhCalDataModified)
        {
            string thisMsg = "Temperature calibration table must be valid\n" +
                             "before options can be saved.\n";
            WxMessageBox.Show(thisMsg, "Invalid Calibration Table",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }
        ValidateRainReset();
        // Text is read rather than SelectedItem, so a typed port name counts too; text of zero or
        // one character is ignored and the earlier port is kept.
        string selectedCom = cbComPort.Text;
        if (selectedCom != null && selectedCom.Length > 1 &&
            !mWeatherJackComPort.Equals(selectedCom))
        {
            mWeatherJackComPort = selectedCom;
        }
        // The strict METAR state is read from the checkbox itself, not from mStrictMetar, when
        // deciding whether display settings changed.
        bool displayUnitsChanged = ((usDisplay.State != WxUnits.Parse
                                     (WsdlClientSettings.Default.DisplayUnitsString,
                                     CultureInfo.InvariantCulture)) ||
                                     (cbStrictMetar.Checked != WsdlClientSettings.Default.StrictMetarWindFormat) ||
                                     (mFrostPoint != WsdlClientSettings.Default.DisplayFrostPoint));
        bool logUnitsChanged = (usLog.State != WxUnits.Parse
                                (WsdlServerSettings.Default.LogFileUnitsString, 
                                CultureInfo.InvariantCulture));
        // A tolerance of 1e-7 keeps float round-off from counting as a change: stored 1.0 against
        // a new 1.00000005 differs by 5e-8 and gives false.
        bool rainCalChanged = 
            (Math.Abs(mRainCal - WsdlServerSettings.Default.RainGuageScaleFactor) > 1e-7);
        bool rainBucketSizeChanged = 
            (Math.Abs(mBucketSize -
                      WsdlServerSettings.Default.RainGuageBucketSize) > 1e-7);
        bool dirChanged = (mLogDirectory != WsdlServerSettings.Default.LogFilePath);
        bool hwChanged = (mArduinoEnabled != WsdlServerSettings.Default.ArduinoEnabled);
        // A WMR88 toggle counts as a hardware change only when neither Arduino nor WMR200 is
        // selected.
        bool wjEnChanged = (!mArduinoEnabled && !mWmr200Enabled &&
                            (mWmr88Enabled != WsdlServerSettings.Default.WMR88Enabled));
        // hwChanged collects, in turn, an Arduino toggle, a sensor count change, a WMR200 toggle
        // while Arduino is off, and the WMR88 rule above.
        hwChanged = (hwChanged || (mNumSensors != WsdlServerSettings.Default.TempSensorCount));
        hwChanged = (hwChanged || (!mArduinoEnabled &&
                    (WsdlServerSettings.Default.WMR200Enabled != mWmr200Enabled)));
        hwChanged = (hwChanged || wjEnChanged);
        // A culture override change is treated like a log directory change, since both need the
        // same restart prompt.
        if (!dirChanged)
        {
            string cultureSetting = WsdlClientSettings.Default.OverrideCulture;
            // A null stored culture counts as empty, so an empty mCulture against a null setting
            // is not a change.
            if (cultureSetting == null) cultureSetting = "";
            cultureSetting = cultureSetting.Trim();
            if (String.Compare(mCulture, cultureSetting) != 0)
            {
                dirChanged = true;
            }
        }
        // restartClient is raised by any hardware change, different sensor names, a WeatherJack
        // enable or port change, the UV sensor flag, the wireless age limit, or either upload
        // sensor index.
        bool restartClient = (hwChanged ||
                              !StringCollectionsEqual(mSensorNames, 
                                                      WsdlServerSettings.Default.SensorNames) ||
                              (WsdlServerSettings.Default.WeatherJackEnabled != mWeatherJackEnabled ||
                              !mWeatherJackComPort.Equals(WsdlServerSettings.Default.WeatherJackComPort)) ||
                              (WsdlServerSettings.Default.UvSensorEnable != 
                               mUvSensorEnabled) ||
                              (WsdlServerSettings.Default.WirelessAgeLimitSeconds !=
                               mWirelessAgeLimitSecs) ||
                              ((WsdlServerSettings.Default.UploadTempSensor != mUploadTempSensor)
                               || (WsdlServerSettings.Default.UploadRhSensor != mUploadRhSensor)));
        // The prompts run in a fixed order: hardware, directory or culture, log units, then rain.
        // A Cancel at any one of them closes before SaveSettings runs, so nothing from this
        // session is stored.
        if (hwChanged)
        {
            string thisMsg = "You have changed the weather station hardware setting.\n\n";
            thisMsg += "To complete this change, the program must be restarted.\n";
            thisMsg += "Press OK to restart WSDL automatically.\n";
            thisMsg += "Press Cancel to discard all changes.\n";
            DialogResult res = WxMessageBox.Show(thisMsg, "WARNING",
                                                 MessageBoxButtons.OKCancel,
                                                 MessageBoxIcon.Warning);
            if (res != DialogResult.OK) 
            { Close(); return; }
        }
        if (dirChanged)
        {
            string thisMsg = "You have changed the log file directory and/or culture settings.\n\n";
            thisMsg += "To complete this change, the program must be restarted.\n";
            thisMsg += "Press OK to restart WSDL automatically.\n";
            thisMsg += "Press Cancel to discard all changes.\n";
            DialogResult res = WxMessageBox.Show(thisMsg, "WARNING",
                                                 MessageBoxButtons.OKCancel,
                                                 MessageBoxIcon.Warning);
            if (res != DialogResult.OK) 
            { Close(); return; }
        }
        if (logUnitsChanged)
        {
            // Local time in the log gets its own confirmation first. The general log-units prompt
            // still follows, and both must be accepted.
            if (usLog.State.UseLocalTime)
            {
                string thisMsg = "Warning: You have selected to use the local time zone\n" +
                                 "in the weather log file.\n\n";
                thisMsg += "This is HIGHLY DISCOURAGED.\n" +
                           "Please see the user manual for an explanation.\n\n";
                thisMsg += "If you still really want to do this, then press OK to continue.\n" +
                           "Otherwise, press CANCEL to discard all changes.";
                DialogResult res = WxMessageBox.Show(thisMsg, "WARNING",
                                                     MessageBoxButtons.OKCancel,
                                                     MessageBoxIcon.Warning);
                if (res != DialogResult.OK) 
                { Close(); return; }
            }
            string msg = "Warning: Log file units have been altered.\n\n";
            msg += "These changes will only take effect if the current log file\n";
            msg += "is deleted or renamed or moved.\n\n";
            msg += "Press OK to restart WSDL automatically, and you will be given\n" + 
                   "an opportunity to modify the log file.\n\n";
            msg += "Press CANCEL to discard all changes.";
            DialogResult res1 = WxMessageBox.Show(msg, "WARNING",
                                                  MessageBoxButtons.OKCancel,
                                                  MessageBoxIcon.Warning);
            if (res1 != DialogResult.OK) 
            { Close(); return; }
        }
        if (rainCalChanged || rainBucketSizeChanged)
        {
            string thisMsg = "Warning: Rain calibration data has been changed.\n";
            // A scale factor change asks for the station rain reading to be reset first. A bucket
            // size change alone only asks for a restart.
            if (rainCalChanged)
            {
                thisMsg += "\nTo avoid rainfall data being corrupted, the station rainfall\n" + 
                           "reading must be reset to zero before completing this change.\n\n";
                thisMsg += "For WxShield receiver, the rain gauge must be reset.\n\n";
                thisMsg += "For Oregon Scientific consoles, the console must be reset.\n" +
                           "After reset, set the altitude and wait for the barometer\n" + 
                           "reading to correct before restarting this program.\n" +
                           "This can take some time (up to 15 minutes).\n\n";
                thisMsg += "Press OK to exit the program, then reset the base unit or\n" + 
                           "rain gauge as instructed above. See user manual for more info.\n\n";
            }
            else
            {
                thisMsg += "The program will quit and must be restarted.\n\n";
                thisMsg += "Press OK to save changes and exit the program.\n\n";
            }
            thisMsg += "Press CANCEL to discard all changes.";
            DialogResult res = WxMessageBox.Show(thisMsg, "WARNING", 
                                                 MessageBoxButtons.OKCancel,
                                                 MessageBoxIcon.Warning);
            if (res != DialogResult.OK) 
            { Close(); return; }
        }
        // Sensor names are checked again here, after every confirmation, so the stored names match
        // the final sensor count.
        ValidateSensorNames();
        Settings.Default.OptionTabIndex = tcOptions.SelectedIndex;
        // The server settings are serialized only after SaveSettings, so newServerOptionsXml holds
        // the values just saved.
        SaveSettings();
        string newServerOptionsXml = WsdlXml.SerializeSettingsObject(WsdlServerSettings.Default);
        // sconfigChanged is true when the two XML texts differ, ignoring case. The listener
        // receives this value in the sconfigChanged position.
        bool sconfigChanged = String.Compare(mServerOptionsXml, 
                                             newServerOptionsXml, 
                                             StringComparison.InvariantCultureIgnoreCase) != 0;
        // The flag order is display units, log units, directory or culture, rain (scale factor or
        // bucket size), client restart, server config, hardware.
        NewOptionsEventArgs newArgs = new NewOptionsEventArgs(displayUnitsChanged,
                                                              logUnitsChanged,
                                                              dirChanged,
                                                              (rainCalChanged || rainBucketSizeChanged),
                                                              restartClient,
                                                              sconfigChanged,
                                                              hwChanged);
        NewOptionsEvent(this, newArgs);
        Close();
    }

    /// <summary>
    /// Shows a color dialog seeded from InitialColor. Returns a known color name, a "#"-prefixed
    /// Color.Name for other colors, or null when the user cancels.
    /// </summary>
    private string GetUserColorWithDialog(string InitialColor)
    {
        ColorDialog colorDialog = new ColorDialog();
        colorDialog.AllowFullOpen = true;
        colorDialog.AnyColor = true;
        colorDialog.FullOpen = true;
        colorDialog.ShowHelp = false;
        colorDialog.SolidColorOnly = false;
        colorDialog.Color = SettingsUtilities.StringToColor(InitialColor);
        // CustomColors takes Win32 COLORREF values with blue in the high byte and red in the low
        // byte, so pure red (255,0,0) packs to 255.
        int c = (colorDialog.Color.B << 16) +
                (colorDialog.Color.G << 8) +
                 colorDialog.Color.R;
        // Seeding the custom color slot with the current color puts it among the dialog's custom
        // colors.
        colorDialog.CustomColors = new int[] { c };
        DialogResult rslt = colorDialog.ShowDialog();
        if (rslt == DialogResult.OK)
        {
            Color cResult = colorDialog.Color;
            if (cResult.IsNamedColor)
            {
                return cResult.Name;
            }
            else
            {
                // For a color that is not a known color, Color.Name is its hex ARGB text, so the
                // prefix yields a "#AARRGGBB" style string.
                return "#" + cResult.Name;
            }
        }
        else return null;
    }

    /// <summary>
    /// Validates the culture name when focus leaves the box. Blank text clears the override, and an
    /// invalid name restores the last valid value.
    /// </summary>
    private void tbCulture_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        string userSetting = tb.Text.Trim();
        tb.Text = userSetting;
        if (userSetting == null || userSetting.Length < 1)
        {
            mCulture = "";
            return;
        }
        try
        {
            // The CultureInfo constructor throws for a name this machine does not know. The object
            // is built only to test the name and is then dropped.
            new CultureInfo(userSetting);
            mCulture = userSetting;
        }
        catch
        {
            string msg = "That is not a valid culture specification on this computer.";
            MessageBox.Show(msg, "Invalid Culture", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            tbCulture.Text = mCulture;
        }
    }

    /// <summary>
    /// Returns the line that contains position pos, with start and end as inclusive indexes into s.
    /// Line breaks are excluded; on an empty string it returns "" with end one less than start.
    /// </summary>
    private string GetCurrentLine(string s, int pos, out int start, out int end)
    {
        // A position at or past the end is pulled back to the last character. For s = "ab\ncd" and
        // pos = 5, the scan starts at 4, stops at the '\n' at 2 and moves to 3, then end goes to
        // 4, returning "cd".
        start = (pos >= s.Length && pos > 0) ? s.Length - 1 : pos;
        while (start > 0 && s[start] != '\n') start--;
        if (start + 1 < s.Length && s[start] == '\n') start++;
        end = start;
        while (end < s.Length && s[end] != '\n' && s[end] != '\r') end++;
        // The end scan overshoots by one, onto a line break or past the string, so end steps back.
        // For "a\r\nb" at pos 0, end stops at the '\r' at 1 and becomes 0, giving "a".
        if (end >= s.Length || s[end] == '\n' || s[end] == '\r') end--;
        if (end >= start && start >= 0 && end < s.Length)
        {
            return s.Substring(start, (end - start) + 1);
        }
        else return "";
    }

    /// <summary>
    /// Replaces only the caret's line in a multiline box with the color chosen in the dialog,
    /// keeping the text before and after that line, including its line breaks.
    /// </summary>
    private void tbColor_DoubleClick(object sender, EventArgs e)
    {
        int start_ix;
        int end_ix;
        TextBox tb = (TextBox)sender;
        string existing = tb.Text;
        string updated = GetUserColorWithDialog(GetCurrentLine(existing, 
                                                               tb.SelectionStart, 
                                                               out start_ix, out end_ix));
        // A cancelled dialog returns null and leaves the text unchanged.
        if (updated == null) return;
        if (tb.Multiline)
        {
            string ns = "";
            // start_ix and end_ix come from GetCurrentLine. For an empty box, start 0 and end -1
            // make ns just the new color.
            if (start_ix > 0) ns += existing.Substring(0, start_ix);
            ns += updated;
            if (end_ix + 1 < existing.Length)
            {
                ns += existing.Substring(end_ix + 1, existing.Length - (end_ix + 1));
            }
            tb.Text = ns;
        }
        else
        {
            tb.Text = updated;
        }
    }

    private void tbColor_Enter(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        // SelectAll is queued with BeginInvoke, so it runs after the Enter event has finished
        // rather than during the focus change.
        this.BeginInvoke(new MethodInvoker(tb.SelectAll));
    }

    private void tbDataOk_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        // CheckColor's return value is not used. The typed text is stored in the field in any
        // case.
        CheckColor(tb.Text);
        mOkColor = tb.Text;
    }

    private void tbDataAging_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mAgingColor = tb.Text;
    }

    private void tbDataOld_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mOldColor = tb.Text;
    }

    private void tbForeColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mForeColor = tb.Text;
    }

    private void tbBackColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mBackColor = tb.Text;
    }

    private void tbRainColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mRainColor = tb.Text;
    }

    private void tbRainRateColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mRainRateColor = tb.Text;
    }

    private void tbWindSpeedColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mWindSpeedColor = tb.Text;
    }

    private void tbGustSpeedColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mGustSpeedColor = tb.Text;
    }

    private void tbWindDirectionColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mWindDirColor = tb.Text;
    }

    private void tbBarometerColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mBaroColor = tb.Text;
    }

    private void tbRawBarometerColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mRawBaroColor = tb.Text;
    }

    private void tbUvColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mUvColor = tb.Text;
    }

    private void tbGraphBackgroundColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mGraphBkgndColor = tb.Text;
    }

    private void tbAxisTextColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mAxisTextColor = tb.Text;
    }

    private void tbGraphPanelBkgndColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mGraphPanelBkgndColor = tb.Text;
    }

    private void tbGraphGridColor_Leave(object sender, EventArgs e)
    {
        TextBox tb = (TextBox)sender;
        CheckColor(tb.Text);
        mGraphGridColor = tb.Text;
    }

    /// <summary>
    /// This handler and the next two have no mGuiUpdating check, so programmatic changes to these
    /// controls also update their fields.
    /// </summary>
    private void cbBoldLegendFont_Changed(object sender, EventArgs args)
    {
        mLegendBoldFont = cbBoldLegendFont.Checked;
    }

    private void nudLegendFontSize_Changed(object sender, EventArgs args)
    {
        mLegendFontSize = (double)nudLegendFontSize.Value;
    }

    private void nudGraphLineWidth_Changed(object sender, EventArgs args)
    {
        mGraphLineWidth = (double)nudGraphLineWidth.Value;
    }

    /// <summary>
    /// Restores four default colors to each of the temperature, dew point and humidity lists, then
    /// writes each list back to its text box through UpdateColor.
    /// </summary>
    private void btnDefaultColors_Click(object sender, EventArgs e)
    {
        mTempColors.Clear(); 
        mTempColors.Add("Firebrick");
        mTempColors.Add("Red");
        mTempColors.Add("Orange");
        mTempColors.Add("Yellow");
        mDewPtColors.Clear(); 
        mDewPtColors.Add("SkyBlue");
        mDewPtColors.Add("DeepSkyBlue");
        mDewPtColors.Add("Turquoise");
        mDewPtColors.Add("DarkBlue");
        mRhColors.Clear();
        mRhColors.Add("DarkSeaGreen");
        mRhColors.Add("LimeGreen");
        mRhColors.Add("DarkGreen");
        mRhColors.Add("GreenYellow");
        UpdateColor(ref mTempColors, ref tbTempColors);
        UpdateColor(ref mDewPtColors, ref tbDewPtColors);
        UpdateColor(ref mRhColors, ref tbRhColors);
    }

    /// <summary>
    /// Resets only the listed single-series and graph colors. The data-age colors, fore and back
    /// colors, axis text and graph panel background keep their current values.
    /// </summary>
    private void btnDefaultColors2_Click(object sender, EventArgs e)
    {
        mRainColor = "DeepSkyBlue";
        mRainRateColor = "SkyBlue";
        mWindSpeedColor = "SkyBlue";
        mGustSpeedColor = "DeepSkyBlue";
        mWindDirColor = "Firebrick";
        mBaroColor = "DeepSkyBlue";
        mRawBaroColor = @"#3C8E2323";
        mUvColor = "DeepSkyBlue";
        mGraphBkgndColor = @"#7F101010";
        mGraphGridColor = @"#7F101010";
        UpdateSingleColors();
    }

    private void btnDspEng_Click(object sender, EventArgs e)
    {
        usDisplay.State = WxUnits.English;
    }

    private void btnDspMet_Click(object sender, EventArgs e)
    {
        usDisplay.State = WxUnits.Metric;
    }

    /// <summary>
    /// Log units also get local time switched off and a zero UTC offset, unlike the display
    /// presets, which assign the units directly.
    /// </summary>
    private void btnLogEng_Click(object sender, EventArgs e)
    {
        WxUnits newState = WxUnits.English;
        newState.UseLocalTime = false;
        newState.UtcOffset = 0;
        usLog.State = newState;
    }

    private void btnLogMet_Click(object sender, EventArgs e)
    {
        WxUnits newState = WxUnits.Metric;
        newState.UseLocalTime = false;
        newState.UtcOffset = 0;
        usLog.State = newState;
    }

    /// <summary>
    /// The browser starts at mLogDirectory. The chosen path goes to logDir only when the user
    /// presses OK.
    /// </summary>
    private void btnLogDir_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog fbd = new FolderBrowserDialog();
        fbd.Description = "Choose a directory for weather logs:";
        fbd.ShowNewFolderButton = true;
        fbd.SelectedPath = mLogDirectory;
        DialogResult dr = fbd.ShowDialog();
        if (dr == DialogResult.OK)
        {
            logDir = fbd.SelectedPath;
        }
    }

    private void btnBackupDir_Click(object sender, EventArgs e)
    {
        FolderBrowserDialog fbd = new FolderBrowserDialog();
        fbd.Description = "Choose a directory for weather log backups:";
        fbd.ShowNewFolderButton = true;
        fbd.SelectedPath = mBackupDirectory;
        DialogResult dr = fbd.ShowDialog();
        if (dr == DialogResult.OK)
        {
            backupDir = fbd.SelectedPath;
        }
    }

    private void cbSkinsEnabled_CheckedChanged(object sender, EventArgs args)
    {
        mSkinsEnabled = cbSkins.Checked;
    }

    /// <summary>
    /// The backup, trim and message-trim toggles refresh the form with UpdateGui, which probably
    /// enables or disables the related controls. The guard stops that refresh from re-entering this
    /// handler.
    /// </summary>
    private void cbBackup_CheckedChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mBackupEnabled = cbBackup.Checked;
        UpdateGui();
    }

    private void cbTrim_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mTrimEnabled = cbTrim.Checked;
        UpdateGui();
    }

    private void cbMsgTrim_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mMsgTrimEnabled = cbMsgTrim.Checked;
        UpdateGui();
    }

    /// <summary>
    /// Only the selected tab index is saved. All other edits exist only in this form's fields and
    /// are lost when it closes.
    /// </summary>
    private void btnCancel_Click(object sender, System.EventArgs e)
    {
        Settings.Default.OptionTabIndex = tcOptions.SelectedIndex;
        Settings.Default.Save();
        Close();
    }

    private void cbStrictMetar_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mStrictMetar = cbStrictMetar.Checked;
    }

    private void nudBackupHour_ValueChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mBackupHour = (int)nudBackupHour.Value;
    }

    private void nudTrimSize_ValueChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mTrimSizeInDays = (int)nudTrimSize.Value;
    }

    private void nudExtremeReset_ValueChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mExtremeResetHour = (int)nudExtremeReset.Value;
    }

    private void cbShareUsb_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mShareUsb = cbShareUsb.Checked;
    }

    /// <summary>
    /// Shows the upload test result. A failure adds whether it was fatal, plus the error
    /// description and details lines when they are present.
    /// </summary>
    private void ShowUploadTestResult(object sender, WxUgndEventArgs e)
    {
        string result = "Weather data upload test " + (e.Okay ? "PASSED :-)" : "FAILED :-(") + "   ...";
        if (!e.Okay)
        {
            result += ("\r\n" + (e.Fatal ? "FATAL" : "non-fatal"));
            if (e.ErrorDescription != null) result += ("\r\nError: " + e.ErrorDescription);
            if (e.ErrorDetails != null) result += ("\r\nDetails: " + e.ErrorDetails);
        }
        WxMessageBox.Show(result, "Test Results", MessageBoxButtons.OK, (e.Okay ? 
            MessageBoxIcon.Asterisk : MessageBoxIcon.Error));
    }

    private void nudRainCal_ValueChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mRainCal = (double)nudRainCal.Value;
    }

    private void nudTrimIntvl_ValueChanged(object sender, System.EventArgs e)
    {
        if (mGuiUpdating) return;
        mTrimInterval = (int)nudTrimIntvl.Value;
    }

    /// <summary>
    /// When tip counting is switched off while tip-based rain totals are chosen, the selection
    /// moves to adjusted rain. That radio's handler then records the new choice.
    /// </summary>
    private void cbCountBucketTips_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mCountTips = cbCountBucketTips.Checked;
        if (!mCountTips && rbTipRain.Checked) rbAdjustedRain.Checked = true;
    }

    /// <summary>
    /// Bucket size is kept in inches. The mm box shows the value times 25.4, so 0.01 in shows as
    /// 0.254 mm. The guard stops the mm handler from converting back.
    /// </summary>
    private void nudBucketSize_in_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mBucketSize = (double)nudBucketSize_in.Value;
        mGuiUpdating = true;
        // NumericUpDown.Value throws when given a value outside Minimum and Maximum, so the
        // converted size must fit the mm box's range.
        nudBucketSize_mm.Value = (decimal)(mBucketSize * 25.4);
        mGuiUpdating = false;
    }

    private void nudBucketSize_mm_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        // Dividing by 25.4 stores inches, so 0.2 mm becomes about 0.00787 in.
        mBucketSize = (double)nudBucketSize_mm.Value / 25.4;
        mGuiUpdating = true;
        nudBucketSize_in.Value = (decimal)mBucketSize;
        mGuiUpdating = false;
    }

    /// <summary>
    /// The two flags mirror the tip-rain and adjusted-rain radios. When the station-rain radio is
    /// chosen, both are false.
    /// </summary>
    private void UpdateRainSetting()
    {
        mUseTips4RainTotals = rbTipRain.Checked;
        mUseLog4RainTotals = rbAdjustedRain.Checked;
    }

    private void rbStationRain_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        UpdateRainSetting();
    }

    private void rbAdjustedRain_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        UpdateRainSetting();
    }

    private void rbFrostPoint_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mFrostPoint = rbFrostPoint.Checked;
    }

    /// <summary>
    /// The control shows one fewer than mNumSensors: a value of 2 gives 3 sensors and upload
    /// indices 0 to 2.
    /// </summary>
    private void nudSensorCount_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mNumSensors = (int)nudSensorCount.Value + 1;
        mGuiUpdating = true;
        // Each upload index is clamped before its Maximum is lowered. This is done under the
        // guard, so the upload handlers do not run.
        if ((int)nudUploadTempSensor.Value >= mNumSensors) nudUploadTempSensor.Value = mNumSensors - 1;
        nudUploadTempSensor.Maximum = mNumSensors - 1;
        if ((int)nudUploadRhSensor.Value >= mNumSensors) nudUploadRhSensor.Value = mNumSensors - 1;
        nudUploadRhSensor.Maximum = mNumSensors - 1;
        mGuiUpdating = false;
        // The upload fields are copied here by hand, because the guard kept their handlers from
        // recording the clamped values.
        mUploadTempSensor = (int)nudUploadTempSensor.Value;
        mUploadRhSensor = (int)nudUploadRhSensor.Value;
        // The names are checked before the table is rebuilt, so the table uses a name list that
        // fits the new count.
        ValidateSensorNames();
        InitSensorNameTable();
    }

    private void tbTempColors_Leave(object sender, EventArgs e)
    {
        // Only the first mMaxColorCount lines are read, counting blank lines. With a cap of 4, a
        // blank first line leaves room for at most three colors.
        int rc = tbTempColors.Lines.Length;
        if (rc > mMaxColorCount) rc = mMaxColorCount;
        mTempColors.Clear();
        for (int i = 0; i < rc; i++)
        {
            // All whitespace is removed, so " Dark Blue " becomes "DarkBlue", and a line that ends
            // up empty is skipped.
            string s = Regex.Replace(tbTempColors.Lines[i], @"\s", "");
            if (s.Length > 0) mTempColors.Add(s);
        }
        // The cleaned list is written back to the box before CheckColors checks its entries.
        UpdateColor(ref mTempColors, ref tbTempColors);
        CheckColors(mTempColors);
    }

    private void tbDewPtColors_Leave(object sender, EventArgs e)
    {
        int rc = tbDewPtColors.Lines.Length;
        if (rc > mMaxColorCount) rc = mMaxColorCount;
        mDewPtColors.Clear();
        for (int i = 0; i < rc; i++)
        {
            string s = Regex.Replace(tbDewPtColors.Lines[i], @"\s", "");
            if (s.Length > 0) mDewPtColors.Add(s);
        }
        UpdateColor(ref mDewPtColors, ref tbDewPtColors);
        CheckColors(mDewPtColors);
    }

    private void tbRhColors_Leave(object sender, EventArgs e)
    {
        int rc = tbRhColors.Lines.Length;
        if (rc > mMaxColorCount) rc = mMaxColorCount;
        mRhColors.Clear();
        for (int i = 0; i < rc; i++)
        {
            string s = Regex.Replace(tbRhColors.Lines[i], @"\s", "");
            if (s.Length > 0) mRhColors.Add(s);
        }
        UpdateColor(ref mRhColors, ref tbRhColors);
        CheckColors(mRhColors);
    }

    /// <summary>
    /// On entry the caret goes to the end of the text with nothing selected, ready for a new line
    /// to be added.
    /// </summary>
    private void tbTempColors_Enter(object sender, EventArgs e)
    {
        tbTempColors.SelectionStart = tbTempColors.Text.Length;
        tbTempColors.SelectionLength = 0;
    }

    private void tbDewPtColors_Enter(object sender, EventArgs e)
    {
        tbDewPtColors.SelectionStart = tbDewPtColors.Text.Length;
        tbDewPtColors.SelectionLength = 0;
    }

    private void tbRhColors_Enter(object sender, EventArgs e)
    {
        tbRhColors.SelectionStart = tbRhColors.Text.Length;
        tbRhColors.SelectionLength = 0;
    }

    private void cbDynamicGraphColors_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mDynamicGraphColors = cbDynamicGraphColors.Checked;
    }

    private void nud_Enter(object sender, EventArgs e)
    {
        NumericUpDown nud = (NumericUpDown)sender;
        // The focused up-down gets a gray background, and nud_Leave sets it back to SlateGray.
        nud.BackColor = Color.FromArgb(140, 140, 140);
        // A length of 99 covers the whole text of the edit part, so typing replaces the current
        // value.
        nud.Select(0, 99);
    }

    private void nud_Leave(object sender, EventArgs e)
    {
        NumericUpDown nud = (NumericUpDown)sender;
        nud.BackColor = Color.SlateGray;
    }

    /// <summary>
    /// After a Yes, all four settings objects are reset, and every flag in NewOptionsEvent is
    /// raised so the listener handles every kind of change.
    /// </summary>
    private void btnResetOptions_Click(object sender, EventArgs e)
    {
        string msg = "This will initialize all" +
                     "\noptions to their default values." + 
                     "\n\nAfter initializing options, the program" + 
                     "\nwill exit and must be re-started." + 
                     "\n\nUpon restart, there is an option to" + 
                     "\nimport settings from an earlier version." + 
                     "\n\nAre you sure you want to reset options?\n";
        DialogResult res = WxMessageBox.Show(msg, "WARNING", 
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Warning);
        if (res == DialogResult.Yes)
        {
            Settings.Default.Reset();
            WsdlClientSettings.Default.Reset();
            WsdlServerSettings.Default.Reset();
            WsdlGraphicsSettings.Default.Reset();
            NewOptionsEventArgs newArgs = new NewOptionsEventArgs(true, true, true,
                                                                  true, true, true,
                                                                  true);
            NewOptionsEvent(this, newArgs);
            Close();
        }
    }

    private void nudUploadTempSensor_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mUploadTempSensor = (int)nudUploadTempSensor.Value;
    }

    private void nudUploadRhSensor_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mUploadRhSensor = (int)nudUploadRhSensor.Value;
    }

    /// <summary>
    /// The offset is kept in mb. The inHg box is updated under the guard, so its handler does not
    /// convert back and round the stored value again.
    /// </summary>
    private void nudWeatherJackOffsetMb_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWeatherJackOffsetMb = (double)nudWeatherJackOffsetMb.Value;
        mGuiUpdating = true;
        nudWeatherJackOffsetInHg.Value 
            = (decimal)WxPressureUnit.Convert(mWeatherJackOffsetMb, 
                                              PressureUnit.mb, 
                                              PressureUnit.inHg);
        mGuiUpdating = false;
    }

    private void nudWeatherJackOffsetInHg_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        // An inHg entry is converted and stored in mb, and the mb box is then updated under the
        // guard.
        mWeatherJackOffsetMb 
            = WxPressureUnit.Convert((double)nudWeatherJackOffsetInHg.Value,
                                     PressureUnit.inHg, PressureUnit.mb);
        mGuiUpdating = true;
        nudWeatherJackOffsetMb.Value = (decimal)mWeatherJackOffsetMb;
        mGuiUpdating = false;
    }

    private void cbWeatherJackEnabled_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWeatherJackEnabled = cbWeatherJackEnabled.Checked;
    }

    /// <summary>
    /// Picking from the list sets the port directly. The Save handler also reads the box text, so
    /// typed names are picked up there.
    /// </summary>
    private void cbComPort_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWeatherJackComPort = (string)cbComPort.SelectedItem;
    }

    private void cbOverrideWmr100Slp_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mOverrideSlp = cbOverrideWmr100Slp.Checked;
    }

    private void dunudNormalTemp_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mNormalTempDegF = (double)dunudNormalTemp.Value;
    }

    private void btnTrhCalReset_Click(object sender, EventArgs e)
    {
        ResetCalTable();
    }

    private void btnTrhCalCheck_Click(object sender, EventArgs e)
    {
        // The grid is saved before the check so the check covers what is shown. This handler shows
        // a message only when the table is valid.
        SaveCalTable();
        if (ValidateCalTable(true))
        {
            WxMessageBox.Show("Cal table is valid.", "Success",
                              MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    private void tcOptions_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        // Selecting the tab at index 7 rebuilds the calibration grid from the current data each
        // time.
        if (tcOptions.SelectedIndex == 7) PopulateCalTable();
    }

    private void nudWeatherJackTc_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWeatherJackTc = (double)nudWeatherJackTc.Value;
    }

    private void cbWjFallback_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWeatherJackFallback = cbWjFallback.Checked;
    }

    private void cbUvSensor_CheckedChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mUvSensorEnabled = cbUvSensor.Checked;
    }

    private void nudWirelessAgeLimit_ValueChanged(object sender, EventArgs e)
    {
        if (mGuiUpdating) return;
        mWirelessAgeLimitSecs = (int)nudWirelessAgeLimit.Value;
    }
}

}
