using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.IO.Ports;
using System.Reflection;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using ZedGraph;
using UsbLibrary;
using DalleRo;
using WxLoggerClientServerInterface;

namespace WMR100WxStation
{
	public partial class WMR100WxStation : Form
	{
		private WxStationHardware mWxStationHardware = WxStationHardware.WMR100; // Just to get something in this spot!
		private bool mInteractiveGuiEnabled = true;
		private bool mGuiEnabled = true;
		private bool mUsbHidEnabled = true;
		private bool mInternetUploadsEnabled = true;
		private bool mLogMessages = true;
		private bool mUseWmr200History = true;
		private int mWmr200HistoryMsgThreshold = 250;
		private bool mWmr200Master = true;
		private Color[] mTimerColors = new Color[] { Color.Lime, Color.Gold, Color.DarkRed };
		private int mUploadTempIndex = 1;
		private int mUploadRhIndex = 1;
		private bool mAdjustRhToUploadTemp = true;
		private Queue<WxUgndData> mWxUgndUploadQ = new Queue<WxUgndData>();
		private Queue<WxUgndData> mPwsUploadQ = new Queue<WxUgndData>();
		private TimeSpan mStationClockOffset = new TimeSpan(0L);
		private int mLeftTemperatureSensorIndex = 1;
		private double mManualRainInput = double.NaN;
		private bool mDisplayFrostPoint = true;
		private string mWsdlHardware = "232";
		private string mWuSoftwareVersion = "111";
		private DateTime mLastArduinoCmd = DateTime.UtcNow;
		private DateTime mLastRssCheck = DateTime.UtcNow;
		private bool mUploadSensorWarningEnabled = true;
		private List<SteamGaugeWindow> mSteamGaugeWindows = new List<SteamGaugeWindow>();
		/// <summary>
		/// Sixteen compass points, each covering 22.5 degrees, listed clockwise from north.
		/// </summary>
		private string[] mCompassPoints = new string[] { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };

		public WMR100WxStation(WsdlRunMode RunMode)
		{

			switch( RunMode )
			{
			case WsdlRunMode.Client:
				mServerEnabled          = false;
				mClientEnabled          = true;
				mRemoteWeatherLog       = true;
				mGuiEnabled             = true;
				mInteractiveGuiEnabled  = true;
				mInternetUploadsEnabled = false;
				break;
			case WsdlRunMode.Server:
				mServerEnabled          = true;
				mClientEnabled          = false;
				mRemoteWeatherLog       = false;
				mGuiEnabled             = true;
				mInteractiveGuiEnabled  = true;
				mInternetUploadsEnabled = true;
				break;
			case WsdlRunMode.Service:
				mServerEnabled          = true;
				mClientEnabled          = false;
				mRemoteWeatherLog       = false;
				mGuiEnabled             = false;
				mInteractiveGuiEnabled  = false;
				mInternetUploadsEnabled = true;
				break;
			default: // Standalone
				mServerEnabled          = false;
				mClientEnabled          = false;
				mRemoteWeatherLog       = false;
				mGuiEnabled             = true;
				mInteractiveGuiEnabled  = true;
				mInternetUploadsEnabled = true;
				break;
			}

			// Settings must be valid before the culture override and the form controls read them.
			CheckForValidSettings(); // Settings application

			string override_culture = WsdlClientSettings.Default.OverrideCulture;
			try
			{
				if( (override_culture != null) && (override_culture.Length > 0) )
				{
					CultureInfo culture_info = new CultureInfo(override_culture);
					// The culture is set before InitializeComponent so that the controls and their
					// resources are created in the chosen culture.
					Thread.CurrentThread.CurrentCulture   = culture_info;
					Thread.CurrentThread.CurrentUICulture = culture_info;
				}
			}
			catch
			{
				if( mGuiEnabled )
				{
					// The name may be null here, so it is turned into an empty string before being
					// put into the message text.
					if( override_culture == null ) override_culture = "";
					string message = "\n" +
						"An attempt to override the current culture setting has failed.\n" +
						"The specified culture, " + override_culture + "\n" +
						"is either invalid or not installed on this computer.\n";
					MessageBox.Show(message, "Culture Override Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			InitializeComponent();
			InitControlLocalization();
			CultureInfo invariant = CultureInfo.InvariantCulture;
			tsmiCopySkinToClipboard.Visible = false;
			//  Only one ix needed by multiple dialogs, so put it here.
			mClipboardCopyTextBox         = new TextBox();
			mClipboardCopyTextBox.Visible = false;
			mClipboardCopyTextBox.Location = new Point(1, 1);
			this.Controls.Add(mClipboardCopyTextBox);

			//------------------------------------------------
			Assembly assy          = Assembly.GetExecutingAssembly();
			AssemblyName assy_name = assy.GetName();
			// Note that this is the default server_id in ServerSettings.settings!
			mWsdlSoftware = "wsdl"
				+ (assy_name.Version.Major).ToString(invariant)
					+ (assy_name.Version.Minor).ToString(invariant)
							+ (assy_name.Version.Build).ToString(invariant);	
			mWsdlHardware = "232";
			mWuSoftwareVersion = (assy_name.Version.Major).ToString(invariant)
						+ (assy_name.Version.Minor).ToString(invariant)
								+ (assy_name.Version.Build).ToString(invariant);
			//------------------------------------------------
			if (mClientEnabled)
			{
				// Client can be a different version of the program, but
				// the data stream will always be the wsdl data stream.
				int tcp_port = WsdlServerSettings.Default.ServerTcpPort;
				int udp_port = WsdlServerSettings.Default.ServerUdpPort;
				LogMessage("Starting WSDL client using ports "
						+ udp_port.ToString() + "(UDP), and "
						+ tcp_port.ToString() + "(TCP).");
				// We don't know the IP of the server we're looking for...
				mServerIpAddr = WsdlClient.FindWsdlServerAddress(udp_port);
				if(mServerIpAddr == null)
				{
					MessageBox.Show("Error: could not locate a WSDL server on your network!",
							"WSDL Server Not Found",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					// A client has no data source without a server, so the process ends here
					// instead of opening an empty window.
					Process cp = Process.GetCurrentProcess();
					cp.Kill();
				}
				else
				{
					LogMessage("Connecting to WSDL server at "
							+ mServerIpAddr.ToString());
				}
				// ICommClient / ISyncClient client arrivals
				// These Queue objects are the buffers between client and gui.
				mClientStationDataQ =  new Queue(10);
				mClientWxLogQ       = new Queue(10);
				mClientMessages     = new Queue(10);
				mWsdlClient = new WsdlClient(
					udp_port,
					ref mClientStationDataQ,
					ref mClientWxLogQ,
					ref mClientMessages);

			}
			UpgradeSettings(); // This is actually a user settings upgrade, if a new installation.
			if (mClientEnabled)
			{
				// Client settings are copied from the server only after the client connection
				// exists.
				CopySettings(false);
			}
			SetWindowColors();
			//----------------------
			mWxGraphs = new WxStationGraphics(
						gbMainWindow, // Window background & target
						pnlGraph,     // Where the graphs go
						gbGraphType,  // Primary graph choices
						gbGraphMisc,  // Additional control buttons
						tsmiGraph);   // Menu item to force display
			mWxGraphs.NewGraphLayout += new EventHandler(NewGraphLayout);
			// LoadSettings fills in mWxStationHardware, so it must run before the hardware choice
			// below.
			LoadSettings();

			if (!mClientEnabled)
			{
				if (mWxStationHardware == WxStationHardware.Arduino)
				{
					mUsbHidEnabled = false;
					EnableArduino(true);
				}
				else
				{
					mUsbHidEnabled = true;
					EnableArduino(false);
					if (mWxStationHardware == WxStationHardware.WMR200)
					{
						// The class does not exist until the G/U determines that a WMR200 is available
						mLiveLogBuffer = new ArrayList();
					}
				}
			}

			mWxDataUnits = WxDataConstants.DataUnits;
			mWxGraphs.DataUnits    = mWxDataUnits;
			mWxGraphs.DisplayUnits = mWxDisplayUnits;
			InitializeGuiSettings();
			mAtmosphere = new Atmosphere();
			string version_info = "Welcome to WSDL version "
				+ assy_name.Version.ToString() + " !";
			LogMessage(version_info);
			if (!mInteractiveGuiEnabled)
			{
				LogMessage("Interactive dialogs are disabled.");
			}
			if (!mGuiEnabled)
			{
				LogMessage("GUI is disabled.");
			}
			if (mUploadRhIndex != mUploadTempIndex)
			{
				LogMessage("Upload temperature and humidity sensors are set to different channels.");
				LogMessage("    This will cause incorrect humidity readings if the two sensors are not co-located.");
			}
			// These next few settings are not user settable (yet), configuration is
			// all done here.
			mWorkingLogLength           = new TimeSpan(Math.Max(30, WsdlServerSettings.Default.LocalLogLengthDays), 0, 0, 0);
			mLogInterval                = new TimeSpan(0, 1, 0); // One minute between log entries
			mKickInterval               = KickStartInterval;
			mSlpDataUpdateInterval      = new TimeSpan(0, 5, 0);
			mWirelessStatUpdateInterval = new TimeSpan(1, 0, 0);
			// One minute and one second. This is slightly off the one-minute log interval, so the
			// two updates do not fall on the same tick.
			mCounterUpdateInterval      = new TimeSpan(0, 1, 1);
			mMaxUsbMessageInterval      = new TimeSpan(0, 5, 0);
			mArduinoBatteryChangeInterval = new TimeSpan(0, 1, 57);
			mAlmanacUpdateInterval      = new TimeSpan(0, 0, 10); // Check frequently initially

			if (mInternetUploadsEnabled)
			{
				if (WsdlServerSettings.Default.AutodialEnable)
				{
					mDialupConnection = new DialupInternetConnection(WsdlServerSettings.Default.AutodialName);
					// Allow for a bigger download of WMR200 weather log history
					bool more_time = (mWxStationHardware == WxStationHardware.WMR200) && mUseWmr200History;
					// WMR200 history download over dial-up is allowed 60 seconds instead of 10.
					mDialupConnection.Timeout = new TimeSpan(0, 0, more_time ? 60 : 10);
					// This is all initialized but the dialer is not connected at this point.
				}
			}

			if (mRemoteWeatherLog)
			{
				// In client mode the log is filled from the server's serialized copy, not from a
				// file.
				mLog = new WxLog(mWxDataUnits, mWxDisplayUnits, true);
				mLog.GuiEnabled = mInteractiveGuiEnabled;
				mLog.UseAdjustedRain  = WsdlServerSettings.Default.UseLog4RainTotals;
				mLog.UseBucketTips = WsdlServerSettings.Default.UseTips4RainTotals;
				int tcp_port = WsdlServerSettings.Default.ServerTcpPort;
				LogMessage("Acquiring weather log from WSDL server on port "
						+ tcp_port.ToString() + "...");
				byte[] log_buffer = mWsdlClient.GetWeatherLog(mServerIpAddr, tcp_port);
				if (log_buffer != null)
				{
					mLog.DeserializeWxLog(log_buffer, mLog);
					LogMessage("Received " + mLog.Size.ToString() + " log records.");
				}
				else
				{
					LogMessage("Failed to acquire weather log from server.");
				}
			}
			else
			{
				if (!LoadWeatherLog())
				{
					string message = "Failed to load weather log.\r\n\r\n";
					message += "The existing log file is either from a newer version\r\n";
					message += "of the program, or is corrupted.\r\n\r\n";
					message += "Find the log and delete it, then restart this program.\r\n";
					message += "Search the hard drives for WxLog.csv if you don't know where the file is.\r\n";
					if (mInteractiveGuiEnabled)
					{
						WxMessageBox.Show(message, "CANNOT LOAD WEATHER LOG",
										MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						LogMessage(message);
						// With no interactive GUI, nobody can act on the error, so the process
						// ends instead of running without a log.
						Process cp = Process.GetCurrentProcess();
						cp.Kill();
					}
				}
			}

			if (!mClientEnabled)
			{
				// The rain maintenance flag goes to the log here. The parsers are created further
				// down, so in this constructor the null checks below skip them.
				UpdateRainMaintenanceSetting();
				bool override_rain = WsdlServerSettings.Default.RainGaugeMaintenance;
				mLog.RainGaugeDownForMaintenance = override_rain;
				if (mArduinoParser != null)
				{
					mArduinoParser.RainGaugeMaintenance = override_rain;
				}
				if (mWMR100Parser != null)
				{
					mWMR100Parser.RainGaugeMaintenance = override_rain;
				}
				if (mWMR200Parser != null)
				{
					mWMR200Parser.RainGaugeMaintenance = override_rain;
				}
			}

			if (mServerEnabled)
			{
				int udp_port = WsdlServerSettings.Default.ServerUdpPort;
				int tcp_port = WsdlServerSettings.Default.ServerTcpPort;
				// ICommsServer
				LogMessage("Starting WSDL server using ports "
						+ udp_port.ToString() + "(UDP), and "
						+ tcp_port.ToString() + "(TCP).");
				mFtpSettings = new FtpGraphicsSettingsAccess();
				mServerSettings = new ServerSettingsAccess();
				mClientSettings = new ClientSettingsAccess();
				mGraphicsSettings = new GraphicsSettingsAccess();
				mFtpSettings.Changed        += new EventHandler(FtpSettings_Changed);
				mServerSettings.Changed     += new EventHandler(ServerSettings_Changed);
				// The server serializes mLog for clients, so it can only be built after the log
				// has been loaded.
				mWsdlServer = new WxLoggerClientServerInterface.WsdlBroadcastServer(
					System.Net.IPAddress.Parse(WsdlServerSettings.Default.ServerBroadcastAddress),
					udp_port,
					tcp_port,
					mLog.SerializeWxLog, mLog,
					(IAppSettingsAccess)mServerSettings,
					(IAppSettingsAccess)mFtpSettings,
					(IAppSettingsAccess)mGraphicsSettings,
					(IAppSettingsAccess)mClientSettings);

			}
			// SetupAtmosphere reads the last log record, so it must follow the log load.
			SetupAtmosphere();
			// Two separate almanacs are kept: the FTP one searches for eclipses and the gauge one
			// does not.
			SetupAlmanac(ref mFtpAlmanac);
			mFtpAlmanac.EclipseSearchEnabled = true;
			SetupAlmanac(ref mGaugeAlmanac);
			mGaugeAlmanac.EclipseSearchEnabled = false;
			mWxGraphs.SetAtmosphere(mAtmosphere);
			if (!mClientEnabled)
			{
				mWMR100Parser = new WMR100DataParser();
				mWMR100Parser.SetAtmosphere(ref mAtmosphere);
				mWMR200Parser = new WMR200DataParser();
				mWMR200Parser.SetAtmosphere(ref mAtmosphere);
				mArduinoParser = new ArduinoDataParser();
				mArduinoParser.AutoConfig = WsdlServerSettings.Default.SensorAutoConfig;
				mArduinoParser.AutoConfigAnyChannel = WsdlServerSettings.Default.SensorAutoConfigAnyChannel;
				mArduinoParser.DetectBatteryChanges = WsdlServerSettings.Default.DetectSensorBatteryChange;
				mArduinoParser.SetAtmosphere(ref mAtmosphere);
			}
			mDataManager = new WMR100DataManager(
							WsdlServerSettings.Default.TempSensorCount,
							WsdlServerSettings.Default.WirelessAgeLimitSeconds,
							mManualRainInputEnabled /* override timestamps */);
			mDataManager.TimerColors = mTimerColors;
			// Averages each temperature sensor over 5 samples.
			mTempAvg = new TemperatureAverager(WsdlServerSettings.Default.TempSensorCount, 5);
			UpdateDailyExtremes();
			//--------------------
			if (mUsbHidEnabled)
			{
				usbBuffer = new byte[4096]; // kludge
				messageQ  = new Queue(10);
				usb.ProductId = 51713;
				usb.VendorId  = 4062;
				usb.Shared    = WsdlServerSettings.Default.EnableSharedUsbDevice;

				usb.OnSpecifiedDeviceRemoved += new EventHandler(usb_OnSpecifiedDeviceRemoved);
				usb.OnDeviceArrived          += new EventHandler(usb_OnDeviceArrived);
				usb.OnDeviceRemoved          += new EventHandler(usb_OnDeviceRemoved);
				usb.OnDataRecieved           += new DataRecievedEventHandler(usb_OnDataRecieved);
				usb.OnSpecifiedDeviceArrived += new EventHandler(usb_OnSpecifiedDeviceArrived);
				usb.OnDataSend               += new EventHandler(usb_OnDataSend);
			}
			//------------------------
			if (!mClientEnabled)
			{
				ConfigureWeatherJack();
			}
			bool has_barometer = (mWxStationHardware == WxStationHardware.Arduino) || (mWeatherJackBarometer != null);
			// The barometer filter coefficients exist only when a WeatherJack barometer is
			// configured.
			double[] xfer_fcn = (mWeatherJackBarometer == null) ? null : mWeatherJackBarometer.FIR;
			mWxGraphs.ConfigureBarometer(has_barometer, xfer_fcn);

			if (mInternetUploadsEnabled)
			{
				// All uploaders share the dial-up connection, which may be null when autodial is
				// off.
				mWebUpload           = new WxUgnd(ref mDialupConnection);
				mWebUpload.UploadResponseEvent += new WxUgndDelegate(WebUploadCallback);
				SetupWxUgndUploader();
				mPwsUpload           = new WxUgnd(ref mDialupConnection);
				mPwsUpload.UploadResponseEvent += new WxUgndDelegate(PwsUploadCallback);
				SetupPwsUploader();
				mCwopUpload          = new Cwop(ref mDialupConnection);
				mCwopUpload.UploadResponseEvent += new WxUgndDelegate(CwopUploadCallback);
				SetupCwopUploader();
				mFtpUploader         = new FtpUploader(ref mFtpAlmanac, ref mDialupConnection);
				mFtpUploader.UploadResponseEvent += new WxUgndDelegate(FtpUploadCallback);
				SetupFtpUploader();
			}
			//----------------------------------
			mWxGraphs.SetWeatherLog(mLog);
			DateTime now = DateTime.UtcNow;
			if (!mRemoteWeatherLog)
			{
				// Local log entries start one log interval after startup. A remote log gets its
				// entries from the server instead.
				mNextLogUpdate = now + mLogInterval;
			}
			if (mUsbHidEnabled)
			{
				mNextKickStart = now + mKickInterval;
			}
			if (mServerEnabled)
			{
				mNextCounterUpdate = now + mCounterUpdateInterval;
			}
			// Start point for the USB watchdog, which is compared with mMaxUsbMessageInterval.
			mLastUsbMessage    = now; // USB communications watchdog
			if (!mClientEnabled)
			{
				mNextArduinoBatteryChange = now + mArduinoBatteryChangeInterval;
			}
			// A zero offset makes the first almanac check run on the first timer tick.
			mNextAlmanacUpdate = now + new TimeSpan(0, 0, 0); // Check now, update later.
			if (mInternetUploadsEnabled)
			{
				if (!WsdlServerSettings.Default.UploadAtStartup)
				{
					mNextWxUgndUpload = now + mWebUploadInterval;
					mNextCwopUpload = now + mCwopUploadInterval;
					mNextPwsUpload = now + mPwsUploadInterval;
					mNextFtpUpload = now + mFtpUploadInterval;
					// FTP preprocessing starts mFtpPreprocessInterval before each upload, so the
					// generated files are ready when the upload runs.
					mNextFtpPreprocess = mNextFtpUpload - mFtpPreprocessInterval;
					mNextSlpDataUpdate = now + new TimeSpan(0, 1, 50); // 1min 50sec after startup
					mNextWirelessStatUpdate = now + new TimeSpan(0, 5, 0);
				}
				else
				{
					// With upload at startup, all four uploads run one minute after start. The SLP
					// and wireless update times are not set on this path.
					mNextWxUgndUpload = mNextCwopUpload = mNextPwsUpload = mNextFtpUpload = now + new TimeSpan(0, 1, 0);
				}
				mLastCwopUpload = now;
				mLastPwsUpload = now;
				mLastFtpUpload = now;
				mLastWebUpload = now;
			}
			// First conversion defines internal unit for speed
			Double temp = WxSpeedUnit.Convert(1.0, SpeedUnit.knot, mWxDataUnits.Wind);
			temp = WxSpeedUnit.Convert(1.0, SpeedUnit.knot, mWxDataUnits.Wind);
			mMetar = new Metar(mWxDataUnits.Wind);
			mRunning = true;
			mWxGraphs.UpdateGraphLayout();
			// Graphs are drawn before the resize only when the log has more than five records.
			if ((mLog != null) && (mLog.Size > 5))
			{
				mWxGraphs.DrawGraphs();
			}
			mWxGraphs.ResizeGraphArea();
			ApplyTempDisplaySettings();
			mWxGraphs.DrawGraphs();
			if (!mClientEnabled && (mWxStationHardware == WxStationHardware.Arduino))
			{
				bool table_load_errors;
				string emsg;
				// The returned flag is false when the tables failed to load. Error text in emsg is
				// logged either way.
				table_load_errors = mArduinoParser.LoadSensorTables(out emsg);
				if ((emsg != null) && (emsg.Length > 0))
				{
					emsg = "Error occurred during load of Arduino sensor tables.\r\n" + emsg;
					LogMessage(emsg);
				}
				if (table_load_errors == false)
				{
					string message = "Arduino Sensor Table(s) are corrupt\r\n" +
						"Check the message log for details.\r\n" +
						"Check Arduino Sensor Manager to fix the problem.";

					if (mGuiEnabled)
					{
						MessageBox.Show(message, "ERROR",MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}

				// The reader thread runs for the life of the process.
				mArduinoWorker = new Thread(new ThreadStart(ArduinoReader));
				mArduinoWorker.Start(); // and don't stop it.
			}
			if (mManualRainInputEnabled)
			{
				// Starts manual rain input at zero so that the rain labels show a value.
				mDataManager.ManualRainInput(0.0);
				updateRainLabels(mDataManager.RawData);
			}
			if (!mClientEnabled)
			{
				// The FTP file generator thread runs for the life of the process in every mode
				// except client.
				mFtpWorkerThread = new Thread(new ThreadStart(FtpDataGenerator));
				mFtpWorkerThread.Start();
			}
			//------------------
			mLog.UpdateAtmosphericTides(WsdlServerSettings.Default.CwopElevationInFeet);
			//------------------
			WMR100WxStation_Resize(this, new EventArgs());
			// The run loop ticks every 250 ms. All the next-update times above are checked against
			// UtcNow on these ticks.
			myTimer.Tick += new EventHandler(RunLoopTimeEvent);
			myTimer.Interval = 250;
			myTimer.Start();
			InitSteamGauges();
		}

		private void SetupAtmosphere()
		{
			//--------------
			mComputeSlp = WsdlServerSettings.Default.OverrideWmr100Slp;
			// Station elevation is converted from feet to metres and normal station temperature
			// from °F to °C. For example, 1000 ft becomes 304.8 m and 59 °F becomes 15 °C.
			mAtmosphere.SetStationData(
				WxLengthUnit.Convert(
				WsdlServerSettings.Default.CwopElevationInFeet,
				LengthUnit.ft,
				LengthUnit.m),
				WxTemperatureUnit.Convert(WsdlServerSettings.Default.NormalStationTemperatureDegF,
					TemperatureUnit.degF, TemperatureUnit.degC));
			// The atmosphere is seeded from the newest log record. This needs more than one
			// record, and it is used only when that reading is valid.
			if (mComputeSlp && (mLog.Size > 1))
			{
				bool valid_reading;
				double oldP; double oldT;
				double reference_time_hours;
				mLog.GetSlpTemperatureData(
					mLog[mLog.Size - 1].When,
					out valid_reading,
					out oldT,
					out oldP,
					out reference_time_hours);
				if (valid_reading)
				{
					mAtmosphere.SetCurrentData(oldT, oldP, reference_time_hours);
				}
			}
		}

		private void SetupAlmanac(ref DalleRo.Almanac whichAlmanac)
		{
			double lat = WsdlServerSettings.Default.CwopLatitude;
			double lon = WsdlServerSettings.Default.CwopLongitude;
			double alt = WsdlServerSettings.Default.CwopElevationInFeet;
			alt = WxLengthUnit.Convert(alt, LengthUnit.ft, LengthUnit.m);

			// A null almanac is built from Almanac.bin in the install directory, or from the
			// working directory when that is unknown. An existing almanac only has its observer
			// location moved.
			if (whichAlmanac == null)
			{
				string geophysical = GetInstallationDirectory();
				if (geophysical == null)
				{
					geophysical = "Almanac.bin";
				}
				else
				{
					geophysical += "Almanac.bin";
				}
				whichAlmanac = new DalleRo.Almanac(geophysical, lat, lon, alt);
				string errors = "";
				string moon_msg = whichAlmanac.EphemerisErrors; // moon-level detail
				if (whichAlmanac.MissingSofaDll)
				{
					// The constructor in effect starts out with low accuracy, hopefully
					// to be corrected in Initialize(), which runs on its own thread.
					// If initialize fails, it remains in low-acc mode, but this
					// generates an error message, as well as the messag from Initialize.
					errors = "Almanac feature cannot load SOFA.dll.\n" +
						"This may be due to a 32 vs 64-bit OS problem.\n" +
						"Only low-accuracy alamanac data will be available.";
					// Moon ephemeris errors are appended so that a single message shows every
					// almanac problem.
					if (moon_msg != null && moon_msg.Length > 0) errors = errors + "\n" + moon_msg;
				}
				else
				{
					// Nothing was wrong, except for the Moon calculations.  Either no 
					// geophysical information was available, or the caller tried to
					// load Moon data in Mode1.
					if (moon_msg != null && moon_msg.Length > 0)
					{
						errors = moon_msg;
					}
					else
					{
						LogMessage("Successfully initialized high accuracy almanac data");
					}
				}
				if (errors != null && errors.Length > 0)
				{
					LogMessage(errors);
					if (mGuiEnabled)
					{
						MessageBox.Show(errors, "Almanac Error",
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
				}
			}
			else
			{
				whichAlmanac.SetObserverLocation(lat, lon, alt);
			}

		}

		private void SetupCwopUploader()
		{
			// The uploader is null when internet uploads are disabled, so settings changes are
			// ignored then.
			if (mCwopUpload == null) { return; } // Nothing to do
			mCwopUploadInterval = new TimeSpan(0, WsdlServerSettings.Default.CwopIntervalMinutes, 0);
			mCwopUploadEnabled  = WsdlServerSettings.Default.CwopEnabled;
			mCwopDisableWind    = WsdlServerSettings.Default.CwopDisableWind;
			mCwopDisableRain    = WsdlServerSettings.Default.CwopDisableRain;
			mCwopDisableTemp    = WsdlServerSettings.Default.CwopDisableTemp;
			// This flag tells the status display to refresh its enable color.
			mCwopUploadChanged  = true;
			if (mCwopUploadEnabled == true)
			{
				mCwopUpload.Setup(
					WsdlServerSettings.Default.CwopId,
					WsdlServerSettings.Default.CwopLatitude,
					WsdlServerSettings.Default.CwopLongitude,
					WsdlServerSettings.Default.CwopElevationInFeet,
					WsdlServerSettings.Default.CwopUrl,
					WsdlServerSettings.Default.CwopPort,
					ref mDialupConnection,
					mWsdlSoftware,
					mWsdlHardware);
				lbCwopCnt.Text = mCwopUploadCounter.ToString(CultureInfo.CurrentCulture);
			}
			// Counters and timers are hidden in client mode, even when the upload is enabled.
			lbCwopCnt.Visible = lbCwopCntHeader.Visible = lbCwopTimer.Visible = (mCwopUploadEnabled && (!mClientEnabled));
		}

		private void SetupFtpUploader()
		{
			if (mFtpUploader == null) { return; } // Nothing to do
			mFtpUploadInterval     = new TimeSpan(0, WsdlServerSettings.Default.FtpIntervalMinutes, 0);
			// The preprocess time is in seconds, while the upload interval is in minutes.
			mFtpPreprocessInterval = new TimeSpan(0, 0, WsdlServerSettings.Default.FtpPreprocessTime);
			mFTPUploadEnabled      = WsdlServerSettings.Default.FtpEnabled;
			mFtpGraphicsEnabled    = WsdlServerSettings.Default.FtpGraphicsEnabled;
			mFTPUploadChanged      = true;

			StaticHtmlInfo html;
			html.DataUnits    = mWxDataUnits;
			html.DisplayUnits = mWxDisplayUnits;
			html.CwopId       = WsdlServerSettings.Default.CwopId;
			html.WxUgndId     = WsdlServerSettings.Default.WxUgndId;
			html.Latitude     = WsdlServerSettings.Default.CwopLatitude;   // Cwop and WunderGround
			html.Longitude    = WsdlServerSettings.Default.CwopLongitude;  // Cwop and WunderGround
			html.AltitudeFeet = WsdlServerSettings.Default.CwopElevationInFeet;
			html.EclipseSearchRadiusKm = WsdlServerSettings.Default.EclipseSearchRadiusKm;
			html.SensorNames      = WsdlServerSettings.Default.SensorNames;
			html.Location         = WsdlServerSettings.Default.FtpLocation;
			html.DefaultOutputPath = WsdlServerSettings.Default.FtpFile;
			html.UpdateIntervalMinutes  = WsdlServerSettings.Default.FtpIntervalMinutes;
			html.BucketTipCounting = WsdlServerSettings.Default.UseTips4RainTotals;
			// Rain processing is on if either log-based totals or bucket-tip counting is enabled.
			html.RainProcessingEnabled = WsdlServerSettings.Default.UseLog4RainTotals ||
				html.BucketTipCounting;
			// One FTP graph per grid cell, so 2 rows by 3 columns gives 6 graphs.
			html.GraphCount = FtpGraphicsSettings.Default.GraphRows * FtpGraphicsSettings.Default.GraphColumns;

			FtpConfiguration configuration = new FtpConfiguration();
			configuration.Load();
			mFtpUploader.Setup(html, configuration, ref mDialupConnection);
			if (mFTPUploadEnabled == true)
			{
				lbFtpCnt.Text = mFTPuploadCounter.ToString(CultureInfo.CurrentCulture);
			}
			lbFtpCnt.Visible = lbFtpCntHeader.Visible = lbFtpTimer.Visible = (mFTPUploadEnabled && !mClientEnabled);
		}

		private void SetupWxUgndUploader()
		{
			if (mWebUpload == null) { return; } // Nothing to do
			mWxUgndUploadEnabled = WsdlServerSettings.Default.WxUgndEnabled;
			mWxUgndRapidFire     = WsdlServerSettings.Default.WxUgndRapidFire;
			mWebUploadInterval   = new TimeSpan(0, WsdlServerSettings.Default.WxUgndIntervalMinutes, 0);
			mWebUploadChanged    = true; // Turn the Status enable-color on the GUI on and off
			if (mWxUgndUploadEnabled == true)
			{
				// Rapid-fire mode uses its own URL and its own flag in the setup call.
				string url = mWxUgndRapidFire ? WsdlServerSettings.Default.WxUgndRapidFireUrl : WsdlServerSettings.Default.WxUgndUrl;
				mWebUpload.Setup(
					url,
					mWxUgndRapidFire,
					ref mDialupConnection,
					WsdlServerSettings.Default.WxUgndId,
					WsdlServerSettings.Default.WxUgndPassword,
					mWuSoftwareVersion,
					false);
				lbWxUgndCnt.Text = mUploadCounter.ToString(CultureInfo.CurrentCulture);
			}
			lbWxUgndCnt.Visible = lbWebCntHeader.Visible = lbWebTimer.Visible = (mWxUgndUploadEnabled && (!mClientEnabled));
		}
		private void SetupPwsUploader()
		{
			if (mPwsUpload == null) { return; } // Nothing to do
			mPwsUploadEnabled = WsdlServerSettings.Default.PwsWxEnabled;
			mPwsUploadInterval = new TimeSpan(0, WsdlServerSettings.Default.PwsWxIntervalMinutes, 0);
			mPwsUploadChanged = true; // Turn the Status enable-color on the GUI on and off
			if (mPwsUploadEnabled == true)
			{
				// Same uploader class as the other weather network. The final true marks this
				// instance as the PWS upload.
				mPwsUpload.Setup(
					WsdlServerSettings.Default.PwsWxUrl,
					false,
					ref mDialupConnection,
					WsdlServerSettings.Default.PwsWxId,
					WsdlServerSettings.Default.PwsWxPassword,
					mWuSoftwareVersion,
					true);
				lbPwsCnt.Text = mPwsUploadCounter.ToString(CultureInfo.CurrentCulture);
			}
			lbPwsCnt.Visible = lbPwsCntHeader.Visible = lbPwsTimer.Visible = (mPwsUploadEnabled && (!mClientEnabled));
		}

		/// <summary>
		/// Sends a new RF attenuation setting to the Arduino receiver when the desired
		/// setting differs from the current one.
		/// </summary>
		private void CheckRfAttenuation()
		{
			char[] attenuation_hex = { 'D' };
			int current_desired_attenuation = mDesiredRxState.RfAttenuation;
			// The early return compares the unclipped request. A request already equal to the
			// current state is never rounded or sent.
			if (current_desired_attenuation == mCurrentRxState.RfAttenuation) 
			{
				// nothing to change in the first place
				return;
			}
			// check if user choice attenuation is on the settable boundaries of each value
			// Clip to range
			if (current_desired_attenuation < 0)
			{
				current_desired_attenuation = 0;
			}
			else if (current_desired_attenuation > 30)
			{
				current_desired_attenuation = 30;
			}
			else
			{
				// It is forced to be on the boundary
				current_desired_attenuation = ((current_desired_attenuation + 7) / 8) * 8;
				if (current_desired_attenuation > 16)
				{
					current_desired_attenuation = 30; // Switch to high-res mode
				}
				else
				{
					attenuation_hex[0] = (char)('A' + (current_desired_attenuation / 8));
				}
			}
			// Writes the rounded value back so that the next call compares like with like. Without
			// it, a request of 5 would never equal a current state of 8, and the command would be
			// sent again on every pass.
			mDesiredRxState.RfAttenuation = current_desired_attenuation; // Cure any roundoff
			bool arduino_ready = (mArduinoPort != null) && mArduinoPort.IsOpen;
			// A command is written only while the serial port is open and the rounded value still
			// differs from what the receiver reports.
			if (arduino_ready && (current_desired_attenuation != mCurrentRxState.RfAttenuation))
			{
				TimeSpan elapsed_time = DateTime.UtcNow - mLastArduinoCmd;
				// A pending update may be resent after five seconds without a reply.
				bool send_new_cmd = elapsed_time.TotalSeconds > 5;
				// While an update is pending, any gap over one second counts as a stall. This
				// branch runs before the resend check below, writes "@" and restarts the clock, so
				// the stall branch and the resend branch cannot both run on the same call.
				if (mRfAttenUpdatePending && elapsed_time.TotalSeconds > 1) // Stall has begun
				{
					// Send a new command to clear out the port, hoping 
					//      for the best in the flag Arduino code.
					mArduinoPort.Write("@"); // Pop out of it and see what happens.
					mLastArduinoCmd = DateTime.UtcNow; // a little bit of a lie...
					return;
				}
				if (!mRfAttenUpdatePending || send_new_cmd)
				{
					// The pending flag is set before the write. A reply from the receiver is
					// expected to update the current state, which ends the comparison above.
					mRfAttenUpdatePending = true;
					mArduinoPort.WriteLine((new string(attenuation_hex)));
					mLastArduinoCmd = DateTime.UtcNow;
					return;
				}
			}
		}
	}
}
