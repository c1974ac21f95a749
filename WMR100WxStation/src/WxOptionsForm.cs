/*
 * Edits the weather station's options on a tabbed form and writes them to the application's
 * settings stores. The constructor builds the controls, optionally loads an I-beam cursor file for
 * use as the form's caret and as the cursor over the color text boxes, and records the bucket-tip
 * flag. It then calls LoadSettings and, when server options are hidden, strips every tab that is
 * not in the client tab list. Each option lives in an m-prefixed field. SaveSettings copies those
 * fields into the client, graphics and server settings objects and saves them. The server settings
 * and the temperature/RH calibration data are written only when the form was not opened in
 * client-only mode.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using WMR100WxStationUserControls;

namespace WMR100WxStation
{
    public partial class WxOptionsForm : Form
    {
        /// <summary>
        /// Win32 CreateCaret and ShowCaret are used from the constructor to give the form a caret
        /// shaped like the loaded cursor. SetLastError = true lets Marshal.GetLastWin32Error report
        /// why either call returned false.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        protected static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int Width, int Height);

        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        protected static extern bool ShowCaret(IntPtr hWnd);

        /// <summary>
        /// The name has no directory part, so File.Exists and the Cursor constructor look for it
        /// relative to the process's current working directory.
        /// </summary>
        private const string mCursorFilename = "Black-I-Beam-Cursor.cur";
        /// <summary>
        /// Both limits start from the same constant, WxDataConstants.MaximumSensorCount.
        /// </summary>
        private int mMaxSensorCount = WxDataConstants.MaximumSensorCount;
        private int mMaxColorCount = WxDataConstants.MaximumSensorCount;

        /// <summary>
        /// Working copies of every option. They are edited while the form is open and pushed into
        /// the settings objects only by SaveSettings.
        /// </summary>
        private bool mMinimzeToNa;
        private bool mFrostPoint;
        private string mLogDirectory;
        private string mBackupDirectory;
        private int mBackupInterval;
        private bool mBackupEnabled;
        private int mBackupHour;
        private bool mCompressBackups;
        private int mTrimInterval;
        private bool mTrimEnabled;
        private int mTrimSizeInDays;
        private int mMsgTrimSizeInMB;
        private bool mMsgTrimEnabled;
        private double mRainCal;
        private double mBucketSize;
        private bool mCountTips;
        private bool mManualRain;
        private int mWirelessAgeLimitSecs;
        private int mUploadTempSensor;
        private int mUploadRhSensor;
        private AngleFormat mCwopAngleFormat;
        private double mCwopLat;
        private double mCwopLon;
        private double mCwopElevFeet;
        private bool mStrictMetar;
        private int mExtremeResetHour;
        private bool mLogFileIncludesTips;
        private bool mUseLog4RainTotals;
        private bool mUseTips4RainTotals;
        private int mRainResetDay;
        private int mRainResetMonth;
        private int mRainResetHour;
        private int mRainResetUtcOffset;
        private bool mRainResetHourIsLocalTime;
        private int mNumSensors;
        private StringCollection mSensorNames;
        private bool mUvSensorEnabled;
        private string mCulture;
        private bool mSkinsEnabled;
        private StringCollection mTempColors;
        private StringCollection mDewPtColors;
        private StringCollection mRhColors;
        private bool mDynamicGraphColors;
        /// <summary>
        /// Tab captions kept when server options are hidden. The constructor compares each
        /// TabPage's Text against these values ignoring case. A tab whose caption differs in any
        /// other way, such as extra characters or spaces, is removed.
        /// </summary>
        private string[] mClientTabs = { "Units", "Colors", "Misc" };
        private string mForeColor;
        private string mBackColor;
        private string mRainColor;
        private string mRainRateColor;
        private string mWindSpeedColor;
        private string mGustSpeedColor;
        private string mWindDirColor;
        private string mBaroColor;
        private string mRawBaroColor;
        private string mUvColor;
        private string mGraphBkgndColor;
        private string mGraphPanelBkgndColor;
        private string mGraphGridColor;
        private string mAxisTextColor;
        private string mOkColor;
        private string mAgingColor;
        private string mOldColor;
        private bool mLegendBoldFont;
        private double mLegendFontSize;
        private double mGraphLineWidth;
        private int mGraphGapLimitMinutes;
        private bool mGuiUpdating;
        private string mWeatherJackComPort;
        private bool mWeatherJackEnabled;
        private double mWeatherJackOffsetMb;
        private double mWeatherJackTc;
        private bool mWeatherJackFallback;
        private bool mShareUsb;
        private bool mWmr88Enabled;
        private bool mWmr200Enabled;
        private bool mWmr200Master;
        private bool mWmr200HistoryEnabled;
        private string mArduinoComPort;
        private bool mArduinoEnabled;
        private bool mSensorAutoConfig;
        private bool mSensorConfigUseAnyChannel;
        private bool mUseBmp085Temperature;
        private bool mDetectBattChg;
        private bool mOverrideSlp;
        private double mNormalTempDegF;
        private double mBaroOffsetMb;
        /// <summary>
        /// Calibration table for temperature/RH sensors. SaveSettings persists it through its own
        /// Save call, separately from the settings objects, and only outside client-only mode.
        /// </summary>
        private TempRhCalData mTempRhCalData;
        private bool mTempRhCalDataModified;

        private double mWindDirectionOffset;
        private string mServerOptionsXml;
        /// <summary>
        /// Copied from the constructor's HideServerOptions argument. SaveSettings checks it to
        /// decide whether any server-side setting is stored.
        /// </summary>
        private bool mClientOptionsOnly;
        /// <summary>
        /// Stays null when the cursor file is absent, and the text boxes then keep their designer
        /// cursor.
        /// </summary>
        private Cursor mBlackCursor;

        private IContainer components;
        private Label label1;
        private Button btnDspEng;
        private Button btnDspMet;
        private UnitSelector usDisplay;
        private Label lbLogDir;
        private Label lbBackupDir;
        private Button btnLogDir;
        private Button btnBackupDir;
        private CheckBox cbBackup;
        private NumericUpDown nudBackupIntvl;
        private Label lbBackupIntvl;
        private NumericUpDown nudBackupHour;
        private Label lbBackupHour;
        private CheckBox cbTrim;
        private Label lbTrimSize;
        private NumericUpDown nudTrimSize;
        private NumericUpDown nudMsgTrim;
        private Label lbMsgTrim;
        private CheckBox cbMsgTrim;
        private GroupBox gbBackup;
        private NumericUpDown nudTrimIntvl;
        private Label lbTrimIntvl;
        private Button btnSave;
        private Button btnCancel;
        private NumericUpDown nudExtremeReset;
        private Label lbResetHour;
        private CheckBox cbShareUsb;
        private CheckBox cbStrictMetar;
        private TabControl tcOptions;
        private TabPage tpUnits;
        private TabPage tpBackup;
        private TabPage tpLog;
        private TabPage tpCal;
        private TabPage tpHdwr;
        private GroupBox gbBackupDir;
        private GroupBox gbUnitsMisc;
        private GroupBox gbLogDir;
        private GroupBox gbUsbOptions;
        private GroupBox gbRhCal;
        private GroupBox gbRainCal;
        private NumericUpDown nudRainCal;
        private Label lbRainCal;
        private Label lbUseLogRain;
        private NumericUpDown nudBucketSize_in;
        private Label label6;
        private GroupBox gbLogRain;
        private CheckBox cbCountBucketTips;
        private Label label7;
        private RadioButton rbStationRain;
        private RadioButton rbTipRain;
        private RadioButton rbAdjustedRain;
        private NumericUpDown nudSensorCount;
        private Label label8;
        private GroupBox gbSensors;
        private TabPage tpColors;
        private GroupBox gpTempColors;
        private TextBox tbTempColors;
        private GroupBox gbDewPtColors;
        private TextBox tbDewPtColors;
        private GroupBox gbRhColors;
        private TextBox tbRhColors;
        private Label lbDynamicGraphColors;
        private CheckBox cbDynamicGraphColors;
        private GroupBox gbDynamicGraphColors;
        private Label lbColorNames;
        private Button btnDefaultColors;
        private Label label9;
        private Label label11;
        private NumericUpDown nudBucketSize_mm;
        private Button btnResetOptions;
        private Label label34;
        private NumericUpDown nudUploadTempSensor;
        private DataGridView dgTempCal;
        private Label lblCalHelp;
        private Button btnTrhCalCheck;
        private Button btnTrhCalReset;
        private Label lbCalTempUnits;
        private TabPage tpWeatherJack;
        private GroupBox gbWeatherJackTempCorr;
        private NumericUpDown nudWeatherJackTc;
        private Label label48;
        private GroupBox gbWeatherJackOffset;
        private NumericUpDown nudWeatherJackOffsetInHg;
        private NumericUpDown nudWeatherJackOffsetMb;
        private Label label45;
        private Label label46;
        private GroupBox gbWeatherJack;
        private Label label43;
        private Label label44;
        private CheckBox cbWeatherJackEnabled;
        private Label label39;
        private Label label35;
        private Label label37;
        private Label label36;
        private ComboBox cbComPort;
        private Label lblCalChannel;
        private DataGridViewTextBoxColumn Temp;
        private DataGridViewTextBoxColumn RH;
        private DataGridViewTextBoxColumn RhMax;
        private CheckBox cbWjFallback;
        private GroupBox gbUvSensor;
        private CheckBox cbUvSensor;
        private GroupBox gbWirelessTimeout;
        private Label label50;
        private NumericUpDown nudWirelessAgeLimit;
        private TabPage tpMisc;
        private GroupBox gbUI;
        private Label label57;
        private CheckBox cbMinimizeToNotificationArea;
        private Label label59;
        private Label label60;
        private TabPage tpStation;
        private GroupBox gbCwopPosition;
        private GroupBox gbSlp;
        private Label label22;
        private CheckBox cbOverrideWmr100Slp;
        private Label label41;
        private Label label40;
        private Label label38;
        private GroupBox gbAngleFormat;
        private RadioButton rbSeconds;
        private RadioButton rbDecimalMinutes;
        private RadioButton rbDecimalDegrees;
        private GroupBox gbElevation;
        private AngleEntry aeLatitude;
        private AngleEntry aeLongitude;
        private Label label23;
        private DualUnitNumericUpDown dunudElevation;
        private DualUnitNumericUpDown dunudNormalTemp;
        private CheckBox cbCompressBackups;
        private Label lbl7zip;
        private GroupBox gbWindCal;
        private NumericUpDown nudWindDirectionOffset;
        private Label label28;
        private Label label27;
        private UnitSelector usLog;
        private Button btnLogEng;
        private Button btnLogMet;
        private Label label2;
        private GroupBox gbArduino;
        private Label label29;
        private GroupBox gbAnnualRain;
        private Label label65;
        private NumericUpDown nudRainResetDay;
        private Label label64;
        private NumericUpDown nudRainResetMonth;
        private CheckBox cbSensorUseAnyChannel;
        private CheckBox cbSensorAutoConfig;
        private ComboBox cbArduinoComPort;
        private Label lblCopyArduinoNames;
        private Button btnCopyArduinoNames;
        private Label label67;
        private NumericUpDown nudRainResetUtcOffset;
        private CheckBox cbRainResetIsLocalTime;
        private Label label66;
        private NumericUpDown nudRainResetHour;
        private TabPage tpColors2;
        private TextBox tbRainColor;
        private Label label69;
        private Button btnDefaultColors2;
        private Label label68;
        private TextBox tbGraphGridColor;
        private Label label78;
        private TextBox tbGraphBkgndColor;
        private Label label76;
        private TextBox tbUvColor;
        private Label label77;
        private TextBox tbRawBarometerColor;
        private Label label75;
        private TextBox tbBarometerColor;
        private Label label74;
        private TextBox tbWindDirectionColor;
        private Label label73;
        private TextBox tbGustSpeedColor;
        private Label label72;
        private TextBox tbWindSpeedColor;
        private Label label71;
        private TextBox tbRainRateColor;
        private Label label70;
        private GroupBox gbManualRain;
        private Label label79;
        private CheckBox cbManualRain;
        private GroupBox gbBaroOffset;
        private Label lbBaroOffsetUnits;
        private Label lbPressureUnits;
        private GroupBox groupBox1;
        private CheckBox cbUseBmpTemp;
        private Label label56;
        private Panel pnlWxStationType;
        private RadioButton rbStationWMR100;
        private CheckBox cbWMR200Master;
        private RadioButton rbStationArduino;
        private RadioButton rbStationWMR200;
        private CheckBox cbWmr200History;
        private RadioButton rbStationWMR88;
        private GroupBox gbGraphGaps;
        private Label label58;
        private NumericUpDown nudGraphGap;
        private Label label51;
        private CheckBox cbDetectBattChg;
        private Label label3;
        private NumericUpDown nudBaroOffsetInHg;
        private NumericUpDown nudBaroOffsetMb;
        private DataGridView dgvSensorNames;
        private Label label4;
        private NumericUpDown nudUploadRhSensor;
        private GroupBox gbDewFrost;
        private RadioButton rbFrostPoint;
        private RadioButton rbDewPoint;
        private Label lbDewFrost;
        private TextBox tbGraphPanelBkgndColor;
        private Label label5;
        private TextBox tbAxisTextColor;
        private Label label13;
        private Label label15;
        private Label label14;
        private TextBox tbForeColor;
        private Label label17;
        private TextBox tbBackColor;
        private Label label16;
        private GroupBox gbMainWindowColors;
        private GroupBox gbCulture;
        private TextBox tbCulture;
        private Label label10;
        private Label label12;
        private Label label18;
        private TextBox tbDataOld;
        private Label label19;
        private TextBox tbDataAging;
        private Label label25;
        private TextBox tbDataOk;
        private Label label26;
        private GroupBox gbSkins;
        private Label label30;
        private CheckBox cbSkins;
        private Label label21;
        private NumericUpDown nudGraphLineWidth;
        private Label label20;
        private NumericUpDown nudLegendFontSize;
        private CheckBox cbBoldLegendFont;

        public WxOptionsForm( bool LogFileIncludesBucketTips, bool HideServerOptions )
        {
            // Must run first, because the cursor and tab code below dereferences control fields
            // that InitializeComponent creates.
            InitializeComponent();

            // The custom caret and cursor are optional. If the file is missing, the whole block is
            // skipped without error.
            if( File.Exists( mCursorFilename ) )
            {
                mBlackCursor = new Cursor( mCursorFilename );
                // Reading the form's Handle creates the window if it does not exist yet. The caret
                // is sized from the cursor's own Size, so it matches the cursor image dimensions.
                CreateCaret( Handle, mBlackCursor.Handle, mBlackCursor.Size.Width, mBlackCursor.Size.Height );
                ShowCaret( Handle );

                // Thirteen color text boxes get the custom cursor. Other color boxes, such as
                // tbForeColor, tbBackColor, tbAxisTextColor, tbGraphPanelBkgndColor and the
                // data-age boxes, are not in this array and keep their default cursor.
                TextBox[] tbx = { tbTempColors, tbRhColors, tbDewPtColors,
                            tbBarometerColor, tbGraphBkgndColor, tbGraphGridColor,
                            tbGustSpeedColor, tbRainColor, tbRainRateColor,
                            tbRawBarometerColor, tbUvColor, tbWindDirectionColor,
                            tbWindSpeedColor };


                foreach( TextBox tb in tbx )
                {
                    tb.Cursor = mBlackCursor;
                }
            }

            // Stored before LoadSettings runs, so the value is already in place during loading.
            mLogFileIncludesTips = LogFileIncludesBucketTips;
            LoadSettings();

            // Assigned after LoadSettings, so it reflects only the caller's argument and not
            // anything loaded.
            mClientOptionsOnly = HideServerOptions;
            if( HideServerOptions )
            {
                // Remove unwanted tabs
                for( int i = tcOptions.TabPages.Count - 1; i >= 0; i-- )
                {
                    string tabtext = tcOptions.TabPages[ i ].Text;
                    // A tab is assumed unwanted until its caption matches one of the client tab
                    // names.
                    bool badtab = true;
                    foreach( string ok in mClientTabs )
                    {
                        // InvariantCultureIgnoreCase makes "units" or "UNITS" match "Units" the
                        // same way under every user culture. Only whole-string equality counts, so
                        // "Colors2" does not match "Colors".
                        if( string.Compare( tabtext, ok, StringComparison.InvariantCultureIgnoreCase ) == 0 )
                        {
                            badtab = false;
                            break;
                        }
                    }
                    if( badtab )
                        tcOptions.TabPages.RemoveAt( i );
                }
            }
        }

        public event NewOptionsHandler NewOptionsEvent;

        /// <summary>
        /// Writes the form's fields into the settings singletons and persists them. Client and
        /// graphics values are always written. Server values, the calibration table and the server
        /// Save run only when mClientOptionsOnly is false. Each Migrated flag is set before its
        /// store's Save call, so the flag is persisted along with the values.
        /// </summary>
        private void SaveSettings()
        {
            WsdlClientSettings.Default.MinimizeToNotificationArea = mMinimzeToNa;
            WsdlClientSettings.Default.DisplayFrostPoint = mFrostPoint;

            // Unit selector states are converted with the invariant culture, so the stored string
            // has the same form whatever culture the user runs under.
            WsdlClientSettings.Default.DisplayUnitsString = usDisplay.State.ToString( CultureInfo.InvariantCulture );
            // This server-side value is assigned outside the client-only check.
            // WsdlServerSettings.Default.Save is called only inside that check, so in client-only
            // mode this method changes the value in memory but does not save it.
            WsdlServerSettings.Default.LogFileUnitsString = usLog.State.ToString( CultureInfo.InvariantCulture );
            WsdlClientSettings.Default.StrictMetarWindFormat = mStrictMetar;
            WsdlClientSettings.Default.GraphGapLimitMinutes = mGraphGapLimitMinutes;
            // Surrounding whitespace is removed before storing, so " en-GB " is saved as "en-GB".
            // mCulture must not be null here, or Trim throws a NullReferenceException.
            WsdlClientSettings.Default.OverrideCulture = mCulture.Trim();
            WsdlClientSettings.Default.SkinsEnabled = mSkinsEnabled;
            WsdlClientSettings.Default.ForeColor = mForeColor;
            WsdlClientSettings.Default.BackColor = mBackColor;

            // The three color lists go through CopyStringCollection rather than being assigned
            // directly.
            WsdlGraphicsSettings.Default.TempColors = CopyStringCollection( mTempColors );
            WsdlGraphicsSettings.Default.DewPointColors = CopyStringCollection( mDewPtColors );
            WsdlGraphicsSettings.Default.RhColors = CopyStringCollection( mRhColors );
            WsdlGraphicsSettings.Default.RainColor = mRainColor;
            WsdlGraphicsSettings.Default.RainRateColor = mRainRateColor;
            WsdlGraphicsSettings.Default.WindSpeedColor = mWindSpeedColor;
            WsdlGraphicsSettings.Default.WindGustColor = mGustSpeedColor;
            WsdlGraphicsSettings.Default.WindDirectionColor = mWindDirColor;
            WsdlGraphicsSettings.Default.BarometerColor = mBaroColor;
            WsdlGraphicsSettings.Default.RawBarometerColor = mRawBaroColor;
            WsdlGraphicsSettings.Default.UvColor = mUvColor;
            WsdlGraphicsSettings.Default.GraphBackgroundColor = mGraphBkgndColor;
            WsdlGraphicsSettings.Default.GraphPanelBackgroundColor = mGraphPanelBkgndColor;
            WsdlGraphicsSettings.Default.GraphGridColor = mGraphGridColor;
            WsdlGraphicsSettings.Default.DynamicGraphColors = mDynamicGraphColors;
            WsdlGraphicsSettings.Default.AxisTextColor = mAxisTextColor;
            // The data-age status colors belong to the client settings object, even though they
            // sit among the graphics assignments.
            WsdlClientSettings.Default.OkColor = mOkColor;
            WsdlClientSettings.Default.AgingColor = mAgingColor;
            WsdlClientSettings.Default.OldColor = mOldColor;
            WsdlGraphicsSettings.Default.BoldFont = mLegendBoldFont;
            // The double fields are narrowed to float for the graphics settings. A value like 1.1
            // is stored as the nearest float, about 1.10000002.
            WsdlGraphicsSettings.Default.RelativeFontSize = (float)mLegendFontSize;
            WsdlGraphicsSettings.Default.RelativeLineWidth = (float)mGraphLineWidth;

            // Everything in this block belongs to the server side and is skipped when the form was
            // opened with HideServerOptions set to true.
            if( !mClientOptionsOnly )
            {
                WsdlServerSettings.Default.LogFileBackupPath = mBackupDirectory;
                WsdlServerSettings.Default.LogFilePath = mLogDirectory;
                WsdlServerSettings.Default.LogBackupEnable = mBackupEnabled;
                WsdlServerSettings.Default.LogBackupIntervalInDays = mBackupInterval;
                WsdlServerSettings.Default.LogTrimEnable = mTrimEnabled;
                WsdlServerSettings.Default.LogBackupHour = mBackupHour;
                WsdlServerSettings.Default.LogTrimIntervalInDays = mTrimInterval;
                WsdlServerSettings.Default.LogSizeAfterTrimInDays = mTrimSizeInDays;
                WsdlServerSettings.Default.CompressBackups = mCompressBackups;
                WsdlServerSettings.Default.MsgLogTrimEnable = mMsgTrimEnabled;
                WsdlServerSettings.Default.MsgLogTrimSizeInMB = mMsgTrimSizeInMB;
                WsdlServerSettings.Default.DailyExtremeResetHour = mExtremeResetHour;
                WsdlServerSettings.Default.UseLog4RainTotals = mUseLog4RainTotals;
                WsdlServerSettings.Default.UseTips4RainTotals = mUseTips4RainTotals;
                // The rain scale factor and bucket size are stored under setting names spelled
                // "Guage". Those names must stay as written to match the existing settings keys.
                WsdlServerSettings.Default.RainGuageScaleFactor = mRainCal;
                WsdlServerSettings.Default.RainGuageBucketSize = mBucketSize;
                WsdlServerSettings.Default.CountBucketTips = mCountTips;
                // The annual rain reset is stored as a day and month pair. The daily reset is
                // stored as an hour plus a UTC offset and a local-time flag.
                WsdlServerSettings.Default.AnnualRainResetDay = mRainResetDay;
                WsdlServerSettings.Default.AnnualRainResetMonth = mRainResetMonth;
                WsdlServerSettings.Default.DailyRainResetHour = mRainResetHour;
                WsdlServerSettings.Default.DailyRainResetUtcOffset = mRainResetUtcOffset;
                WsdlServerSettings.Default.DailyRainResetHourIsLocalTime = mRainResetHourIsLocalTime;
                WsdlServerSettings.Default.ManualRainEnabled = mManualRain;
                WsdlServerSettings.Default.WirelessAgeLimitSeconds = mWirelessAgeLimitSecs;
                WsdlServerSettings.Default.UploadTempSensor = mUploadTempSensor;
                WsdlServerSettings.Default.UploadRhSensor = mUploadRhSensor;
                WsdlServerSettings.Default.CwopLatitude = mCwopLat;
                WsdlServerSettings.Default.CwopLongitude = mCwopLon;
                WsdlServerSettings.Default.CwopElevationInFeet = mCwopElevFeet;
                WsdlServerSettings.Default.WeatherJackComPort = mWeatherJackComPort;
                WsdlServerSettings.Default.WeatherJackEnabled = mWeatherJackEnabled;
                WsdlServerSettings.Default.WeatherJackOffsetMb = mWeatherJackOffsetMb;
                WsdlServerSettings.Default.WeatherJackTC = mWeatherJackTc;
                WsdlServerSettings.Default.WeatherJackFallback = mWeatherJackFallback;
                WsdlServerSettings.Default.EnableSharedUsbDevice = mShareUsb;
                WsdlServerSettings.Default.WMR88Enabled = mWmr88Enabled;
                WsdlServerSettings.Default.WMR200Master = mWmr200Master;
                WsdlServerSettings.Default.WMR200Enabled = mWmr200Enabled;
                WsdlServerSettings.Default.WMR200HistoryEnabled = mWmr200HistoryEnabled;
                WsdlServerSettings.Default.ArduinoComPort = mArduinoComPort;
                WsdlServerSettings.Default.ArduinoEnabled = mArduinoEnabled;
                WsdlServerSettings.Default.SensorAutoConfig = mSensorAutoConfig;
                WsdlServerSettings.Default.SensorAutoConfigAnyChannel = mSensorConfigUseAnyChannel;
                WsdlServerSettings.Default.UseBmp085Temperature = mUseBmp085Temperature;
                WsdlServerSettings.Default.DetectSensorBatteryChange = mDetectBattChg;
                // The normal station temperature is stored in degrees Fahrenheit and the barometer
                // offset in millibars, whichever units the form displays.
                WsdlServerSettings.Default.NormalStationTemperatureDegF = mNormalTempDegF;
                WsdlServerSettings.Default.OverrideWmr100Slp = mOverrideSlp;
                WsdlServerSettings.Default.BarometerOffsetMb = mBaroOffsetMb;

                // These three calls run in this order, so mTempRhCalData.Save persists whatever
                // state SaveCalTable and ValidateCalTable(false) leave in the calibration data.
                // Changing the order changes what gets saved.
                SaveCalTable();
                ValidateCalTable( false );
                mTempRhCalData.Save();

                WsdlServerSettings.Default.WindDirectionOffset = mWindDirectionOffset;
                // The sensor count and the sensor names list are saved side by side. Sensor names
                // go through CopyStringCollection like the color lists.
                WsdlServerSettings.Default.TempSensorCount = mNumSensors;
                WsdlServerSettings.Default.SensorNames = CopyStringCollection( mSensorNames );
                WsdlServerSettings.Default.UvSensorEnable = mUvSensorEnabled;

                // Marked as migrated before Save, so the server store is written with the flag
                // set.
                WsdlServerSettings.Default.Migrated = true;
                WsdlServerSettings.Default.Save();
            }

            // The client and graphics migrated flags are set in both modes, because these two
            // stores are always saved.
            WsdlClientSettings.Default.Migrated = true;
            WsdlGraphicsSettings.Default.Migrated = true;
            // The default Properties settings object is saved first, although nothing in this
            // method assigns to it. The client and graphics stores are saved after it.
            global::WMR100WxStation.Properties.Settings.Default.Save();
            WsdlClientSettings.Default.Save();
            WsdlGraphicsSettings.Default.Save();
        }
    }
}
