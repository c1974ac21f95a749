/*
 * Holds a Windows Forms dialog for the internet upload options: Wu, PWS, CWOP, FTP, dial-up and
 * server ports. Each stored setting is mirrored in a private field. The constructor builds the
 * controls, applies a cursor from a file if it exists, and calls LoadSettings. LoadSettings copies
 * WsdlServerSettings values into the fields, clamps the saved tab index and ends with UpdateGui to
 * push them to the controls. SaveSettings writes the fields back, encodes the two service
 * passwords through Mangle, stores the FTP tables and saves every settings store with its Migrated
 * flag set. The static MigrateFtpOptions turns the legacy FTP target, template and output file
 * into FtpSites and FtpItems string collections, then clears the legacy values so a later call
 * does nothing.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

using WxLoggerClientServerInterface;

namespace WMR100WxStation
{
    public partial class InternetOptionsForm : Form
    {
        public event NewOptionsHandler NewOptionsEvent=null;
        /// <summary>
        /// Default endpoints for the Wu, PWS and CWOP uploads; the CWOP default is a host name
        /// paired with a separate port rather than a URL.
        /// </summary>
        private const string mDefaultWuUrl = "http://weatherstation.wunderground.com/weatherstation/updateweatherstation.php";
        private const string mDefaultPwsUrl = "http://www.pwsweather.com/pwsupdate/pwsupdate.php";
        private const string mDefaultCwopUrl = "cwop.aprs.net";
        private const int mDefaultCwopPort = 14580;
        /// <summary>
        /// A relative file name, so it is resolved against the process's current directory; when
        /// the file is absent the constructor leaves every control with its default cursor.
        /// </summary>
        private const string mCursorFilename = "Black-I-Beam-Cursor.cur";
        private const string mObfuscatedPassword = "****";

        private bool mTempRqd4Upload;
        private bool mAllValid4Upload;
        private int mUploadTempSensor;
        private bool mEnableFatalErrors;
        private string mWuId;
        private string mWuPwd;
        /// <summary>
        /// Set when a new Wu password has been entered; SaveSettings then encodes mWuPwd instead of
        /// re-encoding the stored value, and LoadSettings clears it.
        /// </summary>
        private bool mNewWuPwd;
        private string mWuUrl;
        private string mWuRapidFireUrl;
        private int mWuInterval;//mins
        private bool mWuRapidFire;
        private bool mWuEnabled;
        private bool mWuWebCamEnabled;
        private string mWuWebCamFile;
        private string mWuWebCamId;
        private string mPwsId;
        private string mPwsPwd;
        /// <summary>
        /// Same role as mNewWuPwd, for the PWS password.
        /// </summary>
        private bool mNewPwsPwd;
        private string mPwsUrl;
        private int mPwsInterval;//mins
        private bool mPwsEnabled;
        private string mCwopId;
        private string mCwopUrl;
        private int mCwopPort;
        private int mCwopInterval;//mins
        private bool mCwopEnabled;
        private bool mCwopDisableWind;
        private bool mCwopDisableRain;
        private bool mCwopDisableTemp;
        private double mEclipseSearchRadiusKm;
        private WxUgnd mWxUgndTester;
        private Cwop mCwopTester;
        private FtpUploader mFtpTester;
        private DalleRo.Almanac mAlmanac;
        private bool mGuiUpdating;
        private bool mAutodialEnable;
        private string mAutodialName;
        private string mFtpTemplate;//Tag file in which tags must be set.
        private string mFtpOutputFile;//Rnd function & user defined tags are replaced in this file and uploaded.
        private string mFtpUserId;
        private string mFtpPassword;
        private bool mNewFtpPassword;
        private string mFtpUrl;
        private string mFtpDescription;
        private int mFtpIntervalMinutes; //Samples between uploads.
        private bool mFtpUseSsl;
        private bool mAcceptUnsafeCerts;
        private bool mPassiveFtp;
        private bool mFtpEnabled;
        private int mFtpGraphWidth;
        private int mFtpGraphHeight;
        private bool mFtpGraphicsEnabled;
        private bool mFtpGraphicsCoupled;
        private string[] mSpecialItems = { "@graphs@", "@awekas@", "@wuwebcam@" };//Hardcoded in the client as virtual template/target pairs.
        private bool mUploadFtpGraphics;
        private bool mUploadAwekas;
        private string mFtpGraphicsSite;
        private string mFtpGraphicsTgtDir;
        private int mFtpPreprocTimeMinutes;
        private string mFtpPreprocPath;
        private string mAwekasSite;
        private string mAwekasTgtDir;
        private int mUdpPort;
        private int mTcpPort;
        /// <summary>
        /// Serialized copy of WsdlServerSettings, taken at the start of LoadSettings before any
        /// field is read from it.
        /// </summary>
        private string mServerOptionsXml;
        private bool mUseMetricLength;
        private DialupInternetConnection mDialup;
        private StringCollection mSensorNames;
        /// <summary>
        /// Backing tables for the three FTP grids; SaveSettings persists them through SaveFtpTables
        /// before the settings are saved.
        /// </summary>
        private DataTable mFtpSites;
        private DataTable mFtpItems;
        private DataTable mFtpUploads;
        private string mLastFtpDirectory;
        private Cursor mBlackCursor;
        private int mCurrentFtpItemRow;
        private int mCurrentFtpItemCol;

        private IContainer components;
        private Button btnSave;
        private Button btnCancel;
        private TabControl tcOptions;
        private TabPage tpPws;
        private Button btnResetOptions;
        private Label label39;
        private Label label35;
        private Label label37;
        private Label label36;
        private TabPage tpFtp1;
        private Label label41;
        private Label label40;
        private Label label38;
        private GroupBox gbPwsWx;
        private Button btnDefaultPwsUrl;
        private Button btnPwsTest;
        private Label label30;
        private Label lbPwsInterval;
        private NumericUpDown nudPwsInterval;
        private CheckBox cbPwsEnable;
        private TextBox tbPwsUrl;
        private TextBox tbPwsPwd;
        private TextBox tbPwsId;
        private Label label32;
        private Label label33;
        private Label label61;
        private TabPage tpWu;
        private TabPage tpCwop;
        private TabPage tpFtpGraphics;
        private GroupBox gbWxUgnd;
        private Label label5;
        private Button btnDefaultWuUrl;
        private Button btnWuTest;
        private Label lbWuIntervalUnits;
        private Label LbWuInterval;
        private NumericUpDown nudWuInterval;
        private CheckBox cbWuEnable;
        private TextBox tbWuUrl;
        private TextBox tbWuPwd;
        private TextBox tbWuId;
        private Label label4;
        private Label label3;
        private Label lbWuPwd;
        private GroupBox gbCwop;
        private GroupBox gbCwopSensorDisables;
        private CheckBox cbCwopDisableWind;
        private CheckBox cbCwopDisableTemp;
        private CheckBox cbCwopDisableRain;
        private NumericUpDown nudCwopPort;
        private Label label14;
        private Button btnDefaultCwopUrl;
        private Button btnCwopTest;
        private Label label16;
        private Label label17;
        private NumericUpDown nudCwopInterval;
        private CheckBox cbCwopEnable;
        private TextBox tbCwopUrl;
        private TextBox tbCwopId;
        private Label label18;
        private Label label19;
        private CheckBox cbPassiveFtp;
        private CheckBox cbFtpUnsafeSsl;
        private CheckBox cbFtpUseSsl;
        private TextBox tbFtpUrl;
        private TextBox tbFtpPassword;
        private TextBox tbFtpUserId;
        private Label lblFtpUrl;
        private Label label52;
        private Label label53;
        private TextBox tbWebCam;
        private Label lblWebCam;
        private CheckBox cbWuWebCam;
        private Label lbTest;
        private Label label8;
        private Label label9;
        private GroupBox gbFtpControl;
        private Button btnWuCamFile;
        private Label lbWuCamFile;
        private TabPage tbGeneral;
        private GroupBox gbPwsGeneral;
        private CheckBox cbTempRqd4Upload;
        private CheckBox cbFatalErrors;
        private CheckBox cbAllValid4Upload;
        private GroupBox gbGraphicsUpload;
        private CheckBox cbFtpGraphicsCoupled;
        private Label lbPngHeight;
        private NumericUpDown nudFtpGraphHeight;
        private Label lbPngWidth;
        private NumericUpDown nudFtpGraphWidth;
        private Button btnValidateFtpConfig;
        private Label lbFtpGraphicsFolder;
        private Button btnFtpGraphicsFolder;
        private CheckBox cbUploadGraphics;
        private Label lbPngSize;
        private Button btnFtpTest;
        private GroupBox gbGraphicsConfig;
        private TabPage tpFtpSites;
        private Label label7;
        private GroupBox gbFtpSites;
        private DataGridView dgvFtpSites;
        private TabPage tpFtpTagProc;
        private GroupBox gbFtpFiles;
        private DataGridView dgvFtpItems;
        private TextBox textBox1;
        private TabPage tpFtpMore;
        private GroupBox groupBox1;
        private DataGridView dgvFtpUploads;
        private TextBox textBox2;
        private GroupBox gbFtpPreProcess;
        private Label label10;
        private Label label11;
        private NumericUpDown nudFtpPreprocTime;
        private Button btnFtpPreprocFile;
        private Label lbFtpPreprocFile;
        private CheckBox cbFtpEnable;
        private Label label13;
        private Label label20;
        private NumericUpDown nudFtpIntervalMinutes;
        private GroupBox gbFtpMisc;
        private Label lblEclipseRadiusUnits;
        private NumericUpDown nudEclipseSearchRadius;
        private Label label49;
        private Label label80;
        private TextBox tbFtpDescription;
        private Label label2;
        private Label label6;
        private NumericUpDown numericUpDown1;
        private Button button1;
        private Label label1;
        private CheckBox cbFtpEnabled;
        private Label label54;
        private Label label55;
        private CheckBox cbEnableFtpGraphics;
        private TextBox tbFtpGraphicsTgtDir;
        private Label lbGraphUpload4;
        private TextBox tbFtpGraphicsSite;
        private Label lbGraphUpload1;
        private TextBox textBox6;
        private Label lbGraphUpload2;
        private Button btnFtpSiteDelete;
        private Button btnFtpItemDelete;
        private Button btnFtpUploadDelete;
        private TabPage tpAwekas;
        private Label label21;
        private GroupBox gbAwekas;
        private TextBox tbAwekasTgtDir;
        private Label lbAwekasUpload4;
        private TextBox tbAwekasFtpSite;
        private Label lbAwekasUpload1;
        private CheckBox cbAwekasEnable;
        private Label label22;
        private Button btnAwekasFolder;
        private Label lbAwekasOutputFolder;
        private Label label26;
        private Label lbAwekasUpload2;
        private TextBox tbFtpGraphicsHelp;
        private GroupBox gbDialUp;
        private TextBox tbAutoDial;
        private Label label15;
        private Label lbAutoDial;
        private CheckBox cbAutoDial;
        private GroupBox gbServerPorts;
        private Label label31;
        private NumericUpDown nudServerTcpPort;
        private Label label63;
        private NumericUpDown nudServerUdpPort;
        private Label label62;
        private Button btnClearFtpPreproc;
        private Label label12;
        private Label label23;
        private CheckBox cbWuRapidFire;

        /// <summary>
        /// The almanac passed by reference is kept in mAlmanac; the controls must exist before the
        /// cursor loop, the button tags and LoadSettings touch them.
        /// </summary>
        public InternetOptionsForm(bool HideServerOptions, ref DalleRo.Almanac TheAlmanac)
        {
            // Must run first, because every statement below uses controls that it creates.
            InitializeComponent();
            mAlmanac = TheAlmanac;

            //Create a black cursor.
            if (File.Exists(mCursorFilename))
            {
                // A single Cursor instance is shared by all of the listed controls.
                mBlackCursor = new Cursor(mCursorFilename);

                // Only the three FTP grids and these text boxes get the cursor; every other
                // control keeps its own.
                Control[] cc = new Control[] { dgvFtpSites, dgvFtpItems, dgvFtpUploads,
                                           tbAutoDial, tbWuId, tbWebCam, tbWuPwd, tbWuUrl, tbPwsId,
                                           tbPwsPwd, tbPwsUrl, tbCwopId, tbCwopUrl, tbAwekasFtpSite,
                                           tbAwekasTgtDir, tbFtpGraphicsSite, tbFtpGraphicsTgtDir,  tbFtpDescription};
                foreach (Control c in cc)
                {
                    c.Cursor = mBlackCursor;
                }
            }

            //Folder labels have text-box tags that point to text-boxes with directory-paths.
            //The Help needs the text-box to be named, so the tag text comes up in the help.
            btnAwekasFolder.Tag = "the AWEKAS output file";
            btnFtpGraphicsFolder.Tag = "FTP graphics files";

            // Runs last, so UpdateGui inside it works on fully built and tagged controls.
            LoadSettings();
        }

        /// <summary>
        /// Copies each field back into WsdlServerSettings and then saves all the settings stores.
        /// The method itself reads only fields, never controls, so control values must already be
        /// in the fields when it is called.
        /// </summary>
        private void SaveSettings()
        {
            WsdlServerSettings.Default.ValidTempRqd4Upload = mTempRqd4Upload;
            WsdlServerSettings.Default.UploadRequiresAllValidData = mAllValid4Upload;
            WsdlServerSettings.Default.UploadTempSensor = mUploadTempSensor;
            WsdlServerSettings.Default.EnableFatalUploadErrors = mEnableFatalErrors;

            WsdlServerSettings.Default.WxUgndId = mWuId;
            // A newly entered password is encoded once, from the plain text held in the field.
            if (mNewWuPwd)
            {
                WsdlServerSettings.Default.WxUgndPassword = Mangle(mWuPwd);
            }
            else
            {
                // With no new entry, the stored value is decoded first so it is not encoded twice.
                // UnMangle returns its input when decoding fails, so a value stored as plain text
                // leaves here encoded.
                string wupwd = UnMangle(WsdlServerSettings.Default.WxUgndPassword);
                WsdlServerSettings.Default.WxUgndPassword = Mangle(wupwd);
            }
            WsdlServerSettings.Default.WxUgndUrl = mWuUrl;
            WsdlServerSettings.Default.WxUgndRapidFireUrl = mWuRapidFireUrl;
            WsdlServerSettings.Default.WxUgndIntervalMinutes = mWuInterval;
            WsdlServerSettings.Default.WxUgndRapidFire = mWuRapidFire;
            WsdlServerSettings.Default.WxUgndEnabled = mWuEnabled;

            WsdlServerSettings.Default.PwsWxId = mPwsId;
            // Same scheme as the Wu password above.
            if (mNewPwsPwd)
            {
                WsdlServerSettings.Default.PwsWxPassword = Mangle(mPwsPwd);
            }
            else
            {
                string pwspwd = UnMangle(WsdlServerSettings.Default.PwsWxPassword);
                WsdlServerSettings.Default.PwsWxPassword = Mangle(pwspwd);
            }
            WsdlServerSettings.Default.PwsWxUrl = mPwsUrl;
            WsdlServerSettings.Default.PwsWxIntervalMinutes = mPwsInterval;
            WsdlServerSettings.Default.PwsWxEnabled = mPwsEnabled;

            WsdlServerSettings.Default.CwopId = mCwopId;
            WsdlServerSettings.Default.CwopUrl = mCwopUrl;
            WsdlServerSettings.Default.CwopPort = mCwopPort;
            WsdlServerSettings.Default.CwopIntervalMinutes = mCwopInterval;
            WsdlServerSettings.Default.CwopEnabled = mCwopEnabled;
            WsdlServerSettings.Default.CwopDisableWind = mCwopDisableWind;
            WsdlServerSettings.Default.CwopDisableRain = mCwopDisableRain;
            WsdlServerSettings.Default.CwopDisableTemp = mCwopDisableTemp;

            WsdlServerSettings.Default.EclipseSearchRadiusKm = mEclipseSearchRadiusKm;
            
            WsdlServerSettings.Default.AutodialEnable = mAutodialEnable;
            WsdlServerSettings.Default.AutodialName = mAutodialName;
            
            WsdlServerSettings.Default.FtpTemplate = mFtpTemplate;
            WsdlServerSettings.Default.FtpFile = mFtpOutputFile;
            WsdlServerSettings.Default.FtpLocation = mFtpDescription;
            WsdlServerSettings.Default.FtpUserId = mFtpUserId;
            
            WsdlServerSettings.Default.FtpTarget = mFtpUrl;
            WsdlServerSettings.Default.FtpIntervalMinutes = mFtpIntervalMinutes;
            WsdlServerSettings.Default.FtpUseSsl = mFtpUseSsl;
            WsdlServerSettings.Default.AcceptAllFtpSslCertificates = mAcceptUnsafeCerts;
            WsdlServerSettings.Default.FtpPassiveConnection = mPassiveFtp;
            WsdlServerSettings.Default.FtpEnabled = mFtpEnabled;
            WsdlServerSettings.Default.FtpGraphWidth = mFtpGraphWidth;
            WsdlServerSettings.Default.FtpGraphHeight = mFtpGraphHeight;
            WsdlServerSettings.Default.FtpGraphicsEnabled = mFtpGraphicsEnabled;
            WsdlServerSettings.Default.FtpGraphicsCoupled = mFtpGraphicsCoupled;
            WsdlServerSettings.Default.FtpPreprocessTime = mFtpPreprocTimeMinutes;
            WsdlServerSettings.Default.FtpPreprocessorPath = mFtpPreprocPath;

            WsdlServerSettings.Default.ServerUdpPort = mUdpPort;
            WsdlServerSettings.Default.ServerTcpPort = mTcpPort;

            // Runs before Save so the FTP grid tables are part of the settings written next.
            SaveFtpTables();

            // Each Migrated flag is set before its store's Save, so the flag is persisted along
            // with the values.
            WsdlServerSettings.Default.Migrated = true;
            WsdlServerSettings.Default.Save();

            WsdlClientSettings.Default.Migrated = true;
            WsdlGraphicsSettings.Default.Migrated = true;

            //Primary (legacy) settings.
            global::WMR100WxStation.Properties.Settings.Default.Save();
            // The client and graphics stores are saved here too, so their Migrated flags set above
            // are written.
            WsdlClientSettings.Default.Save();
            WsdlGraphicsSettings.Default.Save();
        }

        /// <summary>
        /// Resets the new-password flags, so a reload discards any password typed since the last
        /// load, fills every field from the stored settings and ends by refreshing the controls.
        /// </summary>
        public void LoadSettings()
        {
            // Cleared first, so a later SaveSettings re-encodes the stored passwords unless a new
            // one is entered after this load.
            mNewFtpPassword = mNewWuPwd = mNewPwsPwd = false;

            // The snapshot comes from the same settings object, before any value is copied into a
            // field.
            mServerOptionsXml = WsdlXml.SerializeSettingsObject(WsdlServerSettings.Default);
            mTempRqd4Upload = WsdlServerSettings.Default.ValidTempRqd4Upload;
            mAllValid4Upload = WsdlServerSettings.Default.UploadRequiresAllValidData;
            mUploadTempSensor = WsdlServerSettings.Default.UploadTempSensor;
            mEnableFatalErrors = WsdlServerSettings.Default.EnableFatalUploadErrors;
            mWuId = WsdlServerSettings.Default.WxUgndId;
            // Read exactly as stored; after a SaveSettings this is the Mangle output, not plain
            // text.
            mWuPwd = WsdlServerSettings.Default.WxUgndPassword;
            mWuUrl = WsdlServerSettings.Default.WxUgndUrl;
            mWuRapidFireUrl = WsdlServerSettings.Default.WxUgndRapidFireUrl;
            mWuEnabled = WsdlServerSettings.Default.WxUgndEnabled;
            mWuRapidFire = WsdlServerSettings.Default.WxUgndRapidFire;
            mWuInterval = WsdlServerSettings.Default.WxUgndIntervalMinutes;

            mPwsId = WsdlServerSettings.Default.PwsWxId;
            mPwsPwd = WsdlServerSettings.Default.PwsWxPassword;
            mPwsUrl = WsdlServerSettings.Default.PwsWxUrl;
            mPwsEnabled = WsdlServerSettings.Default.PwsWxEnabled;
            mPwsInterval = WsdlServerSettings.Default.PwsWxIntervalMinutes;

            mCwopId = WsdlServerSettings.Default.CwopId;
            mCwopUrl = WsdlServerSettings.Default.CwopUrl;
            mCwopPort = WsdlServerSettings.Default.CwopPort;
            mCwopEnabled = WsdlServerSettings.Default.CwopEnabled;
            mCwopInterval = WsdlServerSettings.Default.CwopIntervalMinutes;
            mCwopDisableWind = WsdlServerSettings.Default.CwopDisableWind;
            mCwopDisableRain = WsdlServerSettings.Default.CwopDisableRain;
            mCwopDisableTemp = WsdlServerSettings.Default.CwopDisableTemp;

            mEclipseSearchRadiusKm = WsdlServerSettings.Default.EclipseSearchRadiusKm;

            mAutodialEnable = WsdlServerSettings.Default.AutodialEnable;
            mAutodialName = WsdlServerSettings.Default.AutodialName;

            int tabIndex = global::WMR100WxStation.Properties.Settings.Default.InternetOptionTabIndex;
            // A stored index outside the tab range falls back to the first tab, and the correction
            // is saved at once. For example, 7 with a TabCount of 5 becomes 0, and so does any
            // negative index.
            if (tabIndex < 0 || tabIndex >= this.tcOptions.TabCount)
            {
                tabIndex = 0;//First tab.
                global::WMR100WxStation.Properties.Settings.Default.InternetOptionTabIndex = 0;
                global::WMR100WxStation.Properties.Settings.Default.Save();
            }
            this.tcOptions.SelectedIndex = tabIndex;

            mFtpTemplate = WsdlServerSettings.Default.FtpTemplate;
            mFtpOutputFile = WsdlServerSettings.Default.FtpFile;
            mFtpDescription = WsdlServerSettings.Default.FtpLocation;
            mFtpUserId = WsdlServerSettings.Default.FtpUserId;
            // The FTP password field starts empty on every load; the stored value is not read into
            // it.
            mFtpPassword = "";
            mFtpUrl = WsdlServerSettings.Default.FtpTarget;
            mFtpIntervalMinutes = WsdlServerSettings.Default.FtpIntervalMinutes;
            mFtpUseSsl = WsdlServerSettings.Default.FtpUseSsl ;
            mAcceptUnsafeCerts = WsdlServerSettings.Default.AcceptAllFtpSslCertificates;
            mPassiveFtp = WsdlServerSettings.Default.FtpPassiveConnection;
            mFtpEnabled = WsdlServerSettings.Default.FtpEnabled;
            mFtpGraphWidth = WsdlServerSettings.Default.FtpGraphWidth;
            mFtpGraphHeight = WsdlServerSettings.Default.FtpGraphHeight;
            mFtpGraphicsEnabled = WsdlServerSettings.Default.FtpGraphicsEnabled;
            mFtpGraphicsCoupled = WsdlServerSettings.Default.FtpGraphicsCoupled;
            mFtpPreprocTimeMinutes = WsdlServerSettings.Default.FtpPreprocessTime;
            mFtpPreprocPath = WsdlServerSettings.Default.FtpPreprocessorPath;

            mUdpPort = WsdlServerSettings.Default.ServerUdpPort;
            mTcpPort = WsdlServerSettings.Default.ServerTcpPort;

            // A null or empty output path falls back to Weather\WSDL\FTP\Live under the user's
            // Personal (documents) folder.
            if (mFtpOutputFile == null || mFtpOutputFile.Length == 0)
            {
                mFtpOutputFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                mFtpOutputFile += "\\Weather\\WSDL\\FTP\\Live";
            }

            // Last, so the controls show the values just loaded.
            UpdateGui();
        }

        /// <summary>
        /// Encodes with the Ascii85 helper with EnforceMarks off; UnMangle uses the same setting so
        /// the two stay inverse to each other.
        /// </summary>
        private string Mangle(string S)
        {
            Ascii85 a = new Ascii85();
            a.EnforceMarks = false;
            return a.ObfuscateText(S);
        }

        /// <summary>
        /// Decodes with the same settings. A null result from ClarifyText means the input could not
        /// be decoded, and the input is then returned unchanged, so plain-text values pass through.
        /// </summary>
        private string UnMangle(string S)
        {
            Ascii85 a = new Ascii85();
            a.EnforceMarks = false;
            string t = a.ClarifyText(S);
            if (t == null)
                return S;//Couldn't decode so assume it isn't.
            return t;
        }

        /// <summary>
        /// Helper for migration.
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="Site"></param>
        /// <param name="Target"></param>
        private static void SplitFtpUrl(string Url,out string Site, out string Target)
        {
            // Null or empty input yields two empty strings, so neither out value is ever null.
            if (Url == null || Url.Length == 0)
            {
                Site = "";
                Target = "";
                return;
            }
                
            Site = Regex.Replace(Url, "^ftp://", "");//Strip the ftp:// prefix, if there.
            // The first slash after the prefix separates the host from the path.
            int p = Site.IndexOf("/");//Get pos. of trailing '/'.
            // Example: h/a/b gives p=1, Target a/b and Site h. With h/, p equals Length-1, so
            // Target is empty and Site is h. With h and no slash, p is -1, Target is empty and
            // Site stays h.
            if (p < 0 || p >= Site.Length - 1)
            {
                Target = "";
            }
            else
            {
                Target = Site.Substring(p + 1);
            }
            if (p >= 0)
                Site = Site.Substring(0, p);
        }

        /// <summary>
        /// In version 5.3.5.5, the FTP options were reworked.  Old option value are migrated to the new
        /// ones.  This needs to be done in the InternetOptions context so it can handle validation of
        /// Url's.
        /// </summary>
        /// <returns>True if migration occured.</returns>
        public static bool MigrateFtpOptions()
        {
            //A migraton to the new-style FTP options occurs when there is a not null or empty legacy
            //output file and either the legacy template file or the legacy FTP target.
            
            //Initialize the result.
            bool migrated = false;

            //Check for data that indicates that the legacy options have been set.
            string legacyFile = WsdlServerSettings.Default.FtpFile;//Mainly the target folder
            // Without a legacy output file nothing is migrated, whatever the template and target
            // hold.
            if (legacyFile == null || legacyFile.Length == 0)
                return false;
            string legacyTpl = WsdlServerSettings.Default.FtpTemplate;//Optional old-style tag file
            string legacyFtp = WsdlServerSettings.Default.FtpTarget;//Old-style ftp target
            bool nothingFtpRelatedLegacy = (legacyTpl == null || legacyTpl.Length==0) &&
                                           (legacyFtp == null || legacyFtp.Length==0);
            // After a migration both the template and the target are cleared while FtpFile keeps
            // the folder, so a second call returns false here.
            if (nothingFtpRelatedLegacy)
                return false;
            
            //At this point there is at least one FTP option user-defined so something is to be migrated.
            //It can be (a) a FTP check/graph/awekas work-set (b) a outputfolder,tagfile.csv pair.
            migrated = true;

            //Extract the FTP target folder.
            string targetFolder = legacyFile;//Not sure what to expect.  Might be a dir or a file.
            // Example: a path ending in Live\ is cut to end in Live.
            if (targetFolder.EndsWith("\\"))//If it's the local folder, no worries.
            {
                targetFolder = targetFolder.Substring(0, targetFolder.Length - 1);//Strip the slash suffix.
            }
            else
            {
                // Example: a path ending in Live\index.htm has an extension and is cut to its Live
                // folder. An extensionless path that is not an existing folder, but whose parent
                // folder exists, is also treated as a file and cut to that parent. An existing
                // folder, or a path whose parent is missing, is kept as it is.
                bool notADirName = Path.HasExtension(targetFolder);//If the path ends with a ".ext" the trailing bit is usually a file.
                if (!notADirName)
                {
                    notADirName = !Directory.Exists(targetFolder);//If it doesn't exist, see if it is a file in a directory path.
                    if (notADirName)
                        notADirName = Directory.Exists(Path.GetDirectoryName(targetFolder));
                }
                if (notADirName)//If the string matches a dir, forget it'sa directory, no worries.
                    targetFolder = Path.GetDirectoryName(targetFolder);
            }

            //Determine if the legacy file was a csv file or was just a template file.
            if (legacyTpl != null && legacyTpl.EndsWith(".csv", StringComparison.InvariantCultureIgnoreCase))//Is it a file at all?
            {
                // A .csv template that does not exist skips this whole branch, so no settings
                // change, yet the method still returns true.
                if (File.Exists(legacyTpl))//It is a file, does it exist?
                {
                    //If it actually exists, we have a csv file with user-define files.  Let's load them.
                    CsvFileHandler CsvHandler = new CsvFileHandler(legacyTpl);
                    // The three columns are read as strings: template, result file and FTP session
                    // URL, in that order.
                    System.Type[] TypeArray = new System.Type[] { typeof(string), typeof(string), typeof(string) };
                    bool hasHeadings;
                    DataTable csvTable = CsvHandler.CSVToTable(TypeArray, out hasHeadings);

                    //Cumulate the server side options
                    System.Collections.Specialized.StringCollection ftpsitesStrings = new System.Collections.Specialized.StringCollection();
                    System.Collections.Specialized.StringCollection ftpitemsStrings = new System.Collections.Specialized.StringCollection();
                    // One site object and one item object are reused for every row. Each ToString
                    // result is stored as a string, so later changes to the objects do not alter
                    // entries already added.
                    FtpSiteInfo ftpSite = new FtpSiteInfo();
                    FtpItemConfiguration ftpConfig = new FtpItemConfiguration();
                    bool ftpSiteAdded = false;
                    // Any other column count leaves both collections empty, and those empty
                    // collections still replace FtpSites and FtpItems below.
                    if (csvTable.Columns.Count == 3)//If it looks right add the configuration
                        for (int rowIndex = 0; rowIndex < csvTable.Rows.Count; rowIndex++)//For each row.
                        {
                            string tplFile = (string)csvTable.Rows[rowIndex].ItemArray[0];
                            string resultFile = (string)csvTable.Rows[rowIndex].ItemArray[1];
                            string ftpSessionFile = (string)csvTable.Rows[rowIndex].ItemArray[2];

                            if (ftpSessionFile != null && ftpSessionFile.Length > 0)
                            {
                                // Each row with a session URL sets the shared ftpSite.Url, which
                                // this row's item then records as its FtpSiteUrl.
                                SplitFtpUrl(ftpSessionFile, out ftpSite.Url, out ftpConfig.TargetPath);
                                // Only the first such row adds a site entry, filled from the
                                // legacy user, password, passive and SSL settings; URLs in later
                                // rows are never added as sites.
                                if(!ftpSiteAdded)
                                {
                                    ftpSite.UserId = WsdlServerSettings.Default.FtpUserId;
                                    ftpSite.Password = WsdlServerSettings.Default.FtpPassword;
                                    ftpSite.UsePassiveFtp = WsdlServerSettings.Default.FtpPassiveConnection;
                                    ftpSite.SslEnable = WsdlServerSettings.Default.FtpUseSsl;
                                    ftpSite.AcceptAllSslCerts = WsdlServerSettings.Default.AcceptAllFtpSslCertificates;
                                    ftpsitesStrings.Add(ftpSite.ToString());
                                    ftpSiteAdded = true;
                                }
                            }
                            else
                            {
                                // A row without a session URL gets an empty site and target path,
                                // which also clears values left over from the previous row.
                                ftpSite.Url = "";
                                ftpConfig.TargetPath = "";
                            }

                            //The FTP item (template, filename) pair.
                            ftpConfig.FtpSiteUrl = ftpSite.Url;
                            ftpConfig.TemplatePath = tplFile;
                            ftpConfig.ResultPath = resultFile;

                            //Adjust for reserved tags
                            if (tplFile==null || tplFile.Length == 0)
                            {
                                // An empty template whose result file ends in awekas_wl.htm,
                                // compared case-insensitively, becomes the reserved @awekas@ item
                                // with an empty result path.
                                if(resultFile != null && resultFile.EndsWith("awekas_wl.htm", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    ftpConfig.TemplatePath = "@awekas@";
                                    ftpConfig.ResultPath = "";
                                }
                            }

                            //Add to the cumulation string.
                            ftpitemsStrings.Add(ftpConfig.ToString());
                        }

                    //Save to the server side options
                    WsdlServerSettings.Default.FtpSites = ftpsitesStrings;
                    // The collections built above replace any existing FtpSites and FtpItems
                    // entries.
                    WsdlServerSettings.Default.FtpItems = ftpitemsStrings;
                    
                    //Clear the legacy options so this isn't repeated.
                    WsdlServerSettings.Default.FtpTemplate = "";
                    // Clearing the template and the target, while FtpFile keeps only the folder,
                    // is what makes a later call stop at the earlier empty-value check.
                    WsdlServerSettings.Default.FtpTarget = "";
                    WsdlServerSettings.Default.FtpFile = targetFolder;
                    // Saved here, independently of SaveSettings, so the migrated values persist
                    // without the form being opened.
                    WsdlServerSettings.Default.Save();
                }
            }
            else
            {
                //Setup the site info.
                FtpSiteInfo ftpSite = new FtpSiteInfo();
                FtpItemConfiguration ftpConfig = new FtpItemConfiguration();
                // The legacy target URL is split into the site host and the item's target path; an
                // empty target gives empty strings for both.
                SplitFtpUrl(WsdlServerSettings.Default.FtpTarget, out ftpSite.Url, out ftpConfig.TargetPath);
                ftpSite.UserId = WsdlServerSettings.Default.FtpUserId;
                ftpSite.Password = WsdlServerSettings.Default.FtpPassword;
                ftpSite.UsePassiveFtp = WsdlServerSettings.Default.FtpPassiveConnection;
                ftpSite.SslEnable = WsdlServerSettings.Default.FtpUseSsl;
                ftpSite.AcceptAllSslCerts = WsdlServerSettings.Default.AcceptAllFtpSslCertificates;

                //Setup the item.
                ftpConfig.FtpSiteUrl = ftpSite.Url;
                // The non-csv template, which may be empty, is paired with the full legacy output
                // file path, not with the trimmed folder.
                ftpConfig.TemplatePath = legacyTpl;
                ftpConfig.ResultPath = legacyFile;

                //Save to the server side options
                System.Collections.Specialized.StringCollection ftpsitesStrings = new System.Collections.Specialized.StringCollection();
                // Exactly one site and one item are written, replacing any existing FtpSites and
                // FtpItems.
                ftpsitesStrings.Add(ftpSite.ToString());
                System.Collections.Specialized.StringCollection ftpitemsStrings = new System.Collections.Specialized.StringCollection();
                ftpitemsStrings.Add(ftpConfig.ToString());
                WsdlServerSettings.Default.FtpSites = ftpsitesStrings;
                WsdlServerSettings.Default.FtpItems = ftpitemsStrings;
                
                //Clear the legacy options so this isn't repeated.
                WsdlServerSettings.Default.FtpTemplate = "";
                WsdlServerSettings.Default.FtpTarget = "";
                // Only the folder is kept in FtpFile, computed from the legacy path as traced
                // above.
                WsdlServerSettings.Default.FtpFile = targetFolder;
                WsdlServerSettings.Default.Save();
            }

            // True whenever both early checks passed, whichever branch ran and whether or not it
            // changed any settings.
            return migrated;
        }
    }
}
