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
		/// <summary>
		/// LoadSettings replaces this from the saved hardware flags before the constructor first
		/// branches on it, so this starting value never picks the hardware.
		/// </summary>
		private WxStationHardware mWxStationHardware = WxStationHardware.WMR100; // Just to get something in this spot!
		/// <summary>
		/// Both GUI flags are set by the constructor's run-mode switch; only the Service mode
		/// clears them, which turns dialog boxes into message-log lines or silence and keeps the
		/// window out of sight.
		/// </summary>
		private bool mInteractiveGuiEnabled = true;
		private bool mGuiEnabled = true;
		/// <summary>
		/// Cleared only when the hardware is the Arduino receiver; while set, the constructor
		/// builds the USB byte buffer and record queue and hooks the USB events, and the run loop
		/// drains the queue and keeps the station sending.
		/// </summary>
		private bool mUsbHidEnabled = true;
		private bool mInternetUploadsEnabled = true;
		private bool mLogMessages = true;
		private bool mUseWmr200History = true;
		/// <summary>
		/// ParseStationRecord logs a progress line whenever the WMR200 history count is a multiple
		/// of this, so at 250, 500, 750 records and so on.
		/// </summary>
		private int mWmr200HistoryMsgThreshold = 250;
		private bool mWmr200Master = true;
		/// <summary>
		/// Index 0 is the OK colour, 1 aging and 2 old; SetWindowColors replaces all three from the
		/// settings, ShowUploadTimer picks one by missed intervals, and SetAge and SetBattery use
		/// the two ends.
		/// </summary>
		private Color[] mTimerColors = new Color[] { Color.Lime, Color.Gold, Color.DarkRed };
		/// <summary>
		/// Sensor channels for the upload sample: GetUploadData reads the temperature from the
		/// first and the dew point and humidity from the second.
		/// </summary>
		private int mUploadTempIndex = 1;
		private int mUploadRhIndex = 1;
		/// <summary>
		/// When the two channels differ, GetUploadData recomputes humidity from the upload
		/// temperature and the other channel's dew point instead of sending that channel's own RH.
		/// </summary>
		private bool mAdjustRhToUploadTemp = true;
		/// <summary>
		/// Pending upload samples; the head is the one being sent, and the upload callback dequeues
		/// it and starts the next, so each service has at most one request in flight.
		/// </summary>
		private Queue<WxUgndData> mWxUgndUploadQ = new Queue<WxUgndData>();
		private Queue<WxUgndData> mPwsUploadQ = new Queue<WxUgndData>();
		private TimeSpan mStationClockOffset = new TimeSpan(0L);
		private int mLeftTemperatureSensorIndex = 1;
		/// <summary>
		/// Manual rain counter total in data units; NaN until the manual rain dialog sets it.
		/// </summary>
		private double mManualRainInput = double.NaN;
		private bool mDisplayFrostPoint = true;
		private string mWsdlHardware = "232";
		/// <summary>
		/// Replaced in the constructor by the assembly's major, minor and build digits run
		/// together, so version 2.5.3 gives "253".
		/// </summary>
		private string mWuSoftwareVersion = "111";
		/// <summary>
		/// Time of the last write to the Arduino port; CheckRfAttenuation measures its one-second
		/// stall limit and five-second resend limit from it.
		/// </summary>
		private DateTime mLastArduinoCmd = DateTime.UtcNow;
		private DateTime mLastRssCheck = DateTime.UtcNow;
		/// <summary>
		/// One-shot latch for the missing upload temperature warning: cleared when the warning is
		/// logged, set again once a sample passes that check.
		/// </summary>
		private bool mUploadSensorWarningEnabled = true;
		private List<SteamGaugeWindow> mSteamGaugeWindows = new List<SteamGaugeWindow>();
		/// <summary>
		/// Sixteen points 22.5 degrees apart, starting at north; WindText indexes them by the
		/// rounded bearing.
		/// </summary>
		private string[] mCompassPoints = new string[] { "N", "NNE", "NE", "ENE", "E", "ESE", "SE", "SSE", "S", "SSW", "SW", "WSW", "W", "WNW", "NW", "NNW" };
		/// <summary>
		/// The run loop resends the PC ready report to a USB station at this period, one hour.
		/// </summary>
		private static readonly TimeSpan KickStartInterval = new TimeSpan(1, 0, 0);
		private bool mServerEnabled, mClientEnabled, mRemoteWeatherLog, mRunning;
		private bool mComputeSlp, mManualRainInputEnabled, mRfAttenUpdatePending;
		private bool mCwopUploadEnabled, mCwopUploadChanged, mCwopDisableWind, mCwopDisableRain, mCwopDisableTemp;
		private bool mFTPUploadEnabled, mFTPUploadChanged, mFtpGraphicsEnabled;
		private bool mPwsUploadEnabled, mPwsUploadChanged;
		private bool mWxUgndUploadEnabled, mWxUgndRapidFire, mWebUploadChanged;
		/// <summary>
		/// Times of the last good upload of each kind; ShowUploadTimer colours each timer by how
		/// many intervals have passed since.
		/// </summary>
		private DateTime mLastCwopUpload, mLastFtpUpload, mLastPwsUpload, mLastWebUpload, mLastUsbMessage;
		/// <summary>
		/// The mNext fields are UTC deadlines the run loop compares with the current time; a field
		/// left at its default value is due on the first tick.
		/// </summary>
		private DateTime mNextAlmanacUpdate, mNextArduinoBatteryChange, mNextCounterUpdate, mNextKickStart, mNextLogUpdate;
		private DateTime mNextCwopUpload, mNextFtpPreprocess, mNextFtpUpload, mNextPwsUpload, mNextWxUgndUpload;
		private DateTime mNextSlpDataUpdate, mNextWirelessStatUpdate;
		/// <summary>
		/// Filled by UpdateDailyExtremes from the log; UpdateSteamGauges takes the last element of
		/// each as today's extremes, and the FTP page data carries both.
		/// </summary>
		private WxLogRecord[] mDailyMinimums, mDailyMaximums;
		private TimeSpan mAlmanacUpdateInterval, mArduinoBatteryChangeInterval, mCounterUpdateInterval, mKickInterval;
		private TimeSpan mCwopUploadInterval, mFtpPreprocessInterval, mFtpUploadInterval, mPwsUploadInterval, mWebUploadInterval;
		private TimeSpan mLogInterval, mMaxUsbMessageInterval, mSlpDataUpdateInterval, mWirelessStatUpdateInterval, mWorkingLogLength;
		/// <summary>
		/// mClientStationDataQ, mClientWxLogQ and mClientMessages are filled by WsdlClient and
		/// drained by RunClientServer; messageQ carries timestamped USB records from the USB event
		/// to the run loop and is also the lock that covers the USB assembly buffer.
		/// </summary>
		private Queue mClientMessages, mClientStationDataQ, mClientWxLogQ, messageQ;
		private int mCwopUploadCounter, mFTPuploadCounter, mPwsUploadCounter, mUploadCounter, mMessageCount;
		private DalleRo.Almanac mFtpAlmanac, mGaugeAlmanac;
		/// <summary>
		/// mDesiredRxState holds the attenuation picked in the menu; mCurrentRxState is what the
		/// receiver last reported on an R line, and CheckRfAttenuation sends commands until the two
		/// match.
		/// </summary>
		private ReceiverState mCurrentRxState, mDesiredRxState;
		private Thread mArduinoWorker, mFtpWorkerThread;
		private WxUgnd mPwsUpload, mWebUpload;
		private WxUnits mWxDataUnits, mWxDisplayUnits;
		private ArduinoDataParser mArduinoParser;
		/// <summary>
		/// Created only for WMR200 hardware, so its being non-null marks that case; it holds live
		/// log records while the station's history download is still under way.
		/// </summary>
		private ArrayList mLiveLogBuffer;
		private Atmosphere mAtmosphere;
		private ClientSettingsAccess mClientSettings;
		private Cwop mCwopUpload;
		private DialupInternetConnection mDialupConnection;
		private FtpGraphicsSettingsAccess mFtpSettings;
		private FtpUploader mFtpUploader;
		private GraphicsSettingsAccess mGraphicsSettings;
		private SerialPort mArduinoPort;
		private IPAddress mServerIpAddr;
		private Metar mMetar;
		private ServerSettingsAccess mServerSettings;
		private TemperatureAverager mTempAvg;
		private TextBox mClipboardCopyTextBox;
		private WMR100DataManager mDataManager;
		private WMR100DataParser mWMR100Parser;
		private WMR200DataParser mWMR200Parser;
		private WeatherJack mWeatherJackBarometer;
		private WxLog mLog;
		private WsdlBroadcastServer mWsdlServer;
		private WsdlClient mWsdlClient;
		private WxStationGraphics mWxGraphs;
		/// <summary>
		/// Assembly buffer for station records that arrive split across USB reports; the write
		/// position wraps to zero at the end of the buffer.
		/// </summary>
		private byte[] usbBuffer;
		private string mWsdlSoftware;
		private int mRightTemperatureSensorIndex = 0;
		private bool mDisplayQnh, mDisplayCompassPoints;
		private bool mLogDataMessages, mLogRawMessages, mLogUsbMessages;
		private Form mMessageWindow;
		private ListBox mMessageWindowList;
		/// <summary>
		/// Set when new log records arrive; each tick then draws one increment of the graphs until
		/// DrawGraphsIncrementally reports completion.
		/// </summary>
		private bool mGraphsPending;
		/// <summary>
		/// mNextLiveBroadcast starts at its default value, so the server's first tick broadcasts at
		/// once; mLastServerLogRecord is the time of the newest log record sent to clients.
		/// </summary>
		private DateTime mNextLiveBroadcast, mLastServerLogRecord;
		/// <summary>
		/// Count of log records sent to clients, shown in the server counter label every 61
		/// seconds.
		/// </summary>
		private int mServerCounter;

		/// <summary>
		/// Builds the program in a fixed order: run-mode flags, culture, controls, settings upgrade
		/// and load, the weather log, station parsers, data manager, USB and barometer, uploaders
		/// and deadlines, then the worker threads and the run loop; later steps read what earlier
		/// ones set.
		/// </summary>
		public WMR100WxStation(WsdlRunMode RunMode)
		{

			// Client reads the server's log and does no uploads; Server and Service also broadcast
			// to clients, Service without any window; any other mode runs standalone.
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

			// Runs before anything reads the log folders, so a first run has them filled in.
			CheckForValidSettings(); // Settings application

			string override_culture = WsdlClientSettings.Default.OverrideCulture;
			try
			{
				// An unknown culture name makes the CultureInfo constructor throw, which lands in
				// the catch and keeps the system culture.
				if( (override_culture != null) && (override_culture.Length > 0) )
				{
					CultureInfo culture_info = new CultureInfo(override_culture);
					Thread.CurrentThread.CurrentCulture   = culture_info;
					Thread.CurrentThread.CurrentUICulture = culture_info;
				}
			}
			catch
			{
				// Without a GUI the failure passes without notice and the program goes on in the
				// system culture.
				if( mGuiEnabled )
				{
					if( override_culture == null ) override_culture = "";
					string message = "\n" +
						"An attempt to override the current culture setting has failed.\n" +
						"The specified culture, " + override_culture + "\n" +
						"is either invalid or not installed on this computer.\n";
					MessageBox.Show(message, "Culture Override Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

			// InitControlLocalization reads the control fields, so the designer code must have
			// created them first.
			InitializeComponent();
			InitControlLocalization();
			// Set before the window exists: changed in Load it recreates the window, and under Mono
			// the form is left without one (BeginInvoke from the upload threads then fails).
			ShowInTaskbar = mGuiEnabled;
			// The version digits below are formatted without culture, so an overridden culture
			// cannot change them.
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
					// Kill ends the process at once, so FormClosing never runs and no settings are
					// saved.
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
			// Runs before CopySettings and LoadSettings, so the one-time migration of old values
			// cannot overwrite what the server supplies or what is loaded next.
			UpgradeSettings(); // This is actually a user settings upgrade, if a new installation.
			if (mClientEnabled)
			{
				// A client takes the server's settings quietly here, before LoadSettings reads the
				// hardware, units and sensor choices.
				CopySettings(false);
			}
			// Fills mTimerColors from the settings before the data manager is given them.
			SetWindowColors();
			//----------------------
			mWxGraphs = new WxStationGraphics(
						gbMainWindow, // Window background & target
						pnlGraph,     // Where the graphs go
						gbGraphType,  // Primary graph choices
						gbGraphMisc,  // Additional control buttons
						tsmiGraph);   // Menu item to force display
			mWxGraphs.NewGraphLayout += new EventHandler(NewGraphLayout);
			// Everything below that branches on hardware, units or upload sensors depends on this
			// having run.
			LoadSettings();

			if (!mClientEnabled)
			{
				if (mWxStationHardware == WxStationHardware.Arduino)
				{
					// The Arduino receiver replaces USB: its serial port opens here, and
					// ArduinoReader, started near the end of the constructor, reads it.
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

			// Data units are the program's fixed internal units; display units come from the
			// client settings read by LoadSettings.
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
			// Only a warning; GetUploadData still recomputes the uploaded humidity when the
			// channels differ.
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
			// Server counter refresh every 61 seconds; the Arduino battery check below runs every
			// 1 minute 57 seconds.
			mCounterUpdateInterval      = new TimeSpan(0, 1, 1);
			mMaxUsbMessageInterval      = new TimeSpan(0, 5, 0);
			mArduinoBatteryChangeInterval = new TimeSpan(0, 1, 57);
			// Ten seconds while the almanac is not yet valid; the run loop raises it to ten
			// minutes once GetAlmanac yields valid data.
			mAlmanacUpdateInterval      = new TimeSpan(0, 0, 10); // Check frequently initially

			if (mInternetUploadsEnabled)
			{
				if (WsdlServerSettings.Default.AutodialEnable)
				{
					mDialupConnection = new DialupInternetConnection(WsdlServerSettings.Default.AutodialName);
					// Allow for a bigger download of WMR200 weather log history
					bool more_time = (mWxStationHardware == WxStationHardware.WMR200) && mUseWmr200History;
					// With WMR200 history in use the dialer waits 60 seconds instead of 10.
					mDialupConnection.Timeout = new TimeSpan(0, 0, more_time ? 60 : 10);
					// This is all initialized but the dialer is not connected at this point.
				}
			}

			if (mRemoteWeatherLog)
			{
				// The log object is created in remote mode and filled from the server's serialized
				// log over TCP; a failed transfer leaves it empty and the program carries on.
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
				// A failed load shows a box and continues with the new, empty log object when
				// dialogs are allowed; a service logs the reason and ends the process.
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
						Process cp = Process.GetCurrentProcess();
						cp.Kill();
					}
				}
			}

			if (!mClientEnabled)
			{
				UpdateRainMaintenanceSetting();
				// The saved maintenance flag goes to the log and to each parser that already
				// exists.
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
				// These access objects let clients read and replace the four settings classes; the
				// Changed handlers re-run the uploader setup on the window thread.
				mFtpSettings = new FtpGraphicsSettingsAccess();
				mServerSettings = new ServerSettingsAccess();
				mClientSettings = new ClientSettingsAccess();
				mGraphicsSettings = new GraphicsSettingsAccess();
				mFtpSettings.Changed        += new EventHandler(FtpSettings_Changed);
				mServerSettings.Changed     += new EventHandler(ServerSettings_Changed);
				// The server gets the log's serializer and the log itself, so a TCP client asking
				// for the log receives the whole in-memory log.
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
			// Needs the loaded log, since it seeds the atmosphere from the last record.
			SetupAtmosphere();
			// Two separate almanacs: the FTP one searches for eclipses, the gauge one does not;
			// both are still null here, so SetupAlmanac builds them.
			SetupAlmanac(ref mFtpAlmanac);
			mFtpAlmanac.EclipseSearchEnabled = true;
			SetupAlmanac(ref mGaugeAlmanac);
			mGaugeAlmanac.EclipseSearchEnabled = false;
			mWxGraphs.SetAtmosphere(mAtmosphere);
			if (!mClientEnabled)
			{
				// All three parsers share the one Atmosphere object by reference, so what
				// SetupAtmosphere sets reaches each of them.
				mWMR100Parser = new WMR100DataParser();
				mWMR100Parser.SetAtmosphere(ref mAtmosphere);
				mWMR200Parser = new WMR200DataParser();
				mWMR200Parser.SetAtmosphere(ref mAtmosphere);
				// History download needs both the history option and the master option.
				mWMR200Parser.HistoryEnabled = mUseWmr200History && mWmr200Master;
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
			mTempAvg = new TemperatureAverager(WsdlServerSettings.Default.TempSensorCount, 5);
			// Computes today's extremes from the log before the run loop, uploads or gauges read
			// them.
			UpdateDailyExtremes();
			//--------------------
			if (mUsbHidEnabled)
			{
				// Record assembly buffer, used under the messageQ lock; usb_OnDataRecieved wraps
				// its position to zero when it reaches the end.
				usbBuffer = new byte[4096]; // kludge
				messageQ  = new Queue(10);
				usb.ProductId = 51713;
				usb.VendorId  = 4062;
				usb.Shared    = WsdlServerSettings.Default.EnableSharedUsbDevice;

				// The data handler runs on the USB thread and reaches the run loop through
				// messageQ; the others log messages or send the PC ready report.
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
			// A barometer graph is offered for the Arduino receiver or a running WeatherJack; only
			// the WeatherJack supplies a filter transfer function.
			bool has_barometer = (mWxStationHardware == WxStationHardware.Arduino) || (mWeatherJackBarometer != null);
			double[] xfer_fcn = (mWeatherJackBarometer == null) ? null : mWeatherJackBarometer.FIR;
			mWxGraphs.ConfigureBarometer(has_barometer, xfer_fcn);

			if (mInternetUploadsEnabled)
			{
				// All four uploaders share the dial-up connection object by reference; each Setup
				// method reads its options and interval, and each callback is posted back to the
				// window thread.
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
			// Deadlines not set in this block stay at their default value and fall due on the
			// first tick; for example, without the start times below, the SLP refresh and the
			// wireless statistics run at once.
			if (!mRemoteWeatherLog)
			{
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
			mLastUsbMessage    = now; // USB communications watchdog
			if (!mClientEnabled)
			{
				mNextArduinoBatteryChange = now + mArduinoBatteryChangeInterval;
			}
			// Due at once; the run loop then sets the next check from mAlmanacUpdateInterval.
			mNextAlmanacUpdate = now + new TimeSpan(0, 0, 0); // Check now, update later.
			if (mInternetUploadsEnabled)
			{
				if (!WsdlServerSettings.Default.UploadAtStartup)
				{
					mNextWxUgndUpload = now + mWebUploadInterval;
					mNextCwopUpload = now + mCwopUploadInterval;
					mNextPwsUpload = now + mPwsUploadInterval;
					mNextFtpUpload = now + mFtpUploadInterval;
					// Preprocessing starts FtpPreprocessTime seconds before each FTP upload: an
					// upload due at 10:15:00 with 30 seconds gives 10:14:30.
					mNextFtpPreprocess = mNextFtpUpload - mFtpPreprocessInterval;
					mNextSlpDataUpdate = now + new TimeSpan(0, 1, 50); // 1min 50sec after startup
					mNextWirelessStatUpdate = now + new TimeSpan(0, 5, 0);
				}
				else
				{
					// Upload at startup: the four uploads all fall due one minute after start, and
					// mNextFtpPreprocess keeps its default, so the preprocessor runs on the FTP
					// worker's first pass.
					mNextWxUgndUpload = mNextCwopUpload = mNextPwsUpload = mNextFtpUpload = now + new TimeSpan(0, 1, 0);
				}
				// The age of each upload timer starts now, so every timer starts in the OK colour.
				mLastCwopUpload = now;
				mLastPwsUpload = now;
				mLastFtpUpload = now;
				mLastWebUpload = now;
			}
			// First conversion defines internal unit for speed
			Double temp = WxSpeedUnit.Convert(1.0, SpeedUnit.knot, mWxDataUnits.Wind);
			temp = WxSpeedUnit.Convert(1.0, SpeedUnit.knot, mWxDataUnits.Wind);
			// The METAR wind report works in the data wind unit.
			mMetar = new Metar(mWxDataUnits.Wind);
			// Set before the worker threads start, since their loops end as soon as they see it
			// false.
			mRunning = true;
			mWxGraphs.UpdateGraphLayout();
			// Early drawing only with more than five records; the full draw below runs either way,
			// after the graph area is sized.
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
				// A false return is treated as corrupt tables; the error text is logged whatever
				// the result.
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

				// A thread created this way is a foreground thread, so the process lives on until
				// this loop ends when FormClosing clears mRunning.
				mArduinoWorker = new Thread(new ThreadStart(ArduinoReader));
				mArduinoWorker.Start(); // and don't stop it.
			}
			if (mManualRainInputEnabled)
			{
				// Manual rain mode starts the data manager's counter at zero.
				mDataManager.ManualRainInput(0.0);
				updateRainLabels(mDataManager.RawData);
			}
			if (!mClientEnabled)
			{
				// Also a foreground thread that stops when mRunning goes false; it polls the FTP
				// deadlines every 250 ms.
				mFtpWorkerThread = new Thread(new ThreadStart(FtpDataGenerator));
				mFtpWorkerThread.Start();
			}
			//------------------
			mLog.UpdateAtmosphericTides(WsdlServerSettings.Default.CwopElevationInFeet);
			//------------------
			WMR100WxStation_Resize(this, new EventArgs());
			if (mGuiEnabled) UpdateRates(mDataManager.RawData);
			// Each deadline in the run loop is checked on these ticks, four a second, so none of
			// those tasks runs more often than that.
			myTimer.Tick += new EventHandler(RunLoopTimeEvent);
			myTimer.Interval = 250;
			myTimer.Start();
			// Last, so gauge windows opened at once find the data manager and almanac ready.
			InitSteamGauges();
		}

		/// <summary>
		/// Sets the station elevation and normal temperature in SI units, for example 1000 ft
		/// becomes 304.8 m and 59 °F becomes 15 °C; with SLP computing on, it also seeds the
		/// atmosphere with the log's temperature and pressure history at the last record.
		/// </summary>
		private void SetupAtmosphere()
		{
			//--------------
			mComputeSlp = WsdlServerSettings.Default.OverrideWmr100Slp;
			mAtmosphere.SetStationData(
				WxLengthUnit.Convert(
				WsdlServerSettings.Default.CwopElevationInFeet,
				LengthUnit.ft,
				LengthUnit.m),
				WxTemperatureUnit.Convert(WsdlServerSettings.Default.NormalStationTemperatureDegF,
					TemperatureUnit.degF, TemperatureUnit.degC));
			// Needs at least two log records; with fewer, or no valid reading, the atmosphere
			// keeps its previous current data.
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

		/// <summary>
		/// Passed by reference so a newly built almanac lands in the caller's field; the first call
		/// builds it from Almanac.bin in the program folder, later calls only move the observer to
		/// the current location settings.
		/// </summary>
		private void SetupAlmanac(ref DalleRo.Almanac whichAlmanac)
		{
			double lat = WsdlServerSettings.Default.CwopLatitude;
			double lon = WsdlServerSettings.Default.CwopLongitude;
			double alt = WsdlServerSettings.Default.CwopElevationInFeet;
			// The elevation setting is in feet; the almanac takes metres.
			alt = WxLengthUnit.Convert(alt, LengthUnit.ft, LengthUnit.m);

			if (whichAlmanac == null)
			{
				string geophysical = GetInstallationDirectory();
				if (geophysical == null)
				{
					// Without a program folder the bare file name is used.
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
				// Problems are logged, and shown in a box as well when a GUI exists; the almanac
				// is kept either way.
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

		/// <summary>
		/// Reads the CWOP options into fields and configures the uploader only when enabled; its
		/// counter and timer show only then and never on a client. Setting mCwopUploadChanged makes
		/// ShowUploadTimer restart the timer's age on its next pass.
		/// </summary>
		private void SetupCwopUploader()
		{
			if (mCwopUpload == null) { return; } // Nothing to do
			// The interval is whole minutes from the settings: 10 gives ten minutes between
			// uploads.
			mCwopUploadInterval = new TimeSpan(0, WsdlServerSettings.Default.CwopIntervalMinutes, 0);
			// Reading the flag again also undoes a stop made by UploadAnswered after a failure.
			mCwopUploadEnabled  = WsdlServerSettings.Default.CwopEnabled;
			mCwopDisableWind    = WsdlServerSettings.Default.CwopDisableWind;
			mCwopDisableRain    = WsdlServerSettings.Default.CwopDisableRain;
			mCwopDisableTemp    = WsdlServerSettings.Default.CwopDisableTemp;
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
			lbCwopCnt.Visible = lbCwopCntHeader.Visible = lbCwopTimer.Visible = (mCwopUploadEnabled && (!mClientEnabled));
		}

		/// <summary>
		/// FTP options plus the page description handed to the uploader; unlike the other setups,
		/// the uploader is configured even when FTP is off.
		/// </summary>
		private void SetupFtpUploader()
		{
			if (mFtpUploader == null) { return; } // Nothing to do
			mFtpUploadInterval     = new TimeSpan(0, WsdlServerSettings.Default.FtpIntervalMinutes, 0);
			// Lead time in seconds; FtpDataGenerator starts the preprocessor this long before each
			// upload.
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
			// Rain processing is on when either the log rain totals or the bucket tip counting
			// option is set.
			html.RainProcessingEnabled = WsdlServerSettings.Default.UseLog4RainTotals ||
				html.BucketTipCounting;
			// One upload graph per cell of the grid: 2 rows by 3 columns gives 6.
			html.GraphCount = FtpGraphicsSettings.Default.GraphRows * FtpGraphicsSettings.Default.GraphColumns;

			FtpConfiguration configuration = new FtpConfiguration();
			// The FTP configuration is loaded afresh each time the options are applied.
			configuration.Load();
			mFtpUploader.Setup(html, configuration, ref mDialupConnection);
			if (mFTPUploadEnabled == true)
			{
				lbFtpCnt.Text = mFTPuploadCounter.ToString(CultureInfo.CurrentCulture);
			}
			lbFtpCnt.Visible = lbFtpCntHeader.Visible = lbFtpTimer.Visible = (mFTPUploadEnabled && !mClientEnabled);
		}

		/// <summary>
		/// Rapid fire picks its own URL; RunUploads then sends every 2.5 seconds instead of at the
		/// interval.
		/// </summary>
		private void SetupWxUgndUploader()
		{
			if (mWebUpload == null) { return; } // Nothing to do
			mWxUgndUploadEnabled = WsdlServerSettings.Default.WxUgndEnabled;
			mWxUgndRapidFire     = WsdlServerSettings.Default.WxUgndRapidFire;
			mWebUploadInterval   = new TimeSpan(0, WsdlServerSettings.Default.WxUgndIntervalMinutes, 0);
			mWebUploadChanged    = true; // Turn the Status enable-color on the GUI on and off
			if (mWxUgndUploadEnabled == true)
			{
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
		/// <summary>
		/// Configured like the Weather Underground uploader but with its own URL, station ID and
		/// password, never rapid fire, and a last Setup argument of true.
		/// </summary>
		private void SetupPwsUploader()
		{
			if (mPwsUpload == null) { return; } // Nothing to do
			mPwsUploadEnabled = WsdlServerSettings.Default.PwsWxEnabled;
			mPwsUploadInterval = new TimeSpan(0, WsdlServerSettings.Default.PwsWxIntervalMinutes, 0);
			mPwsUploadChanged = true; // Turn the Status enable-color on the GUI on and off
			if (mPwsUploadEnabled == true)
			{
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
			// The command letter; it stays 'D' unless the rounded setting is 0, 8 or 16.
			char[] attenuation_hex = { 'D' };
			int current_desired_attenuation = mDesiredRxState.RfAttenuation;
			// Nothing to send while the receiver already reports the requested value.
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
					// 0 gives 'A', 8 gives 'B' and 16 gives 'C'.
					attenuation_hex[0] = (char)('A' + (current_desired_attenuation / 8));
				}
			}
			// The rounded value is stored back, so the next call compares it, not the menu's
			// value, with the receiver's state.
			mDesiredRxState.RfAttenuation = current_desired_attenuation; // Cure any roundoff
			bool arduino_ready = (mArduinoPort != null) && mArduinoPort.IsOpen;
			// Acts only with an open port and a receiver state still different from the request.
			if (arduino_ready && (current_desired_attenuation != mCurrentRxState.RfAttenuation))
			{
				TimeSpan elapsed_time = DateTime.UtcNow - mLastArduinoCmd;
				bool send_new_cmd = elapsed_time.TotalSeconds > 5;
				// While a command is pending and unanswered for over a second, each pass writes
				// "@" instead and restarts the clock, so "@" goes out about once a second until
				// ArduinoReader sees an R line and clears the pending flag.
				if (mRfAttenUpdatePending && elapsed_time.TotalSeconds > 1) // Stall has begun
				{
					// Send a new command to clear out the port, hoping 
					//      for the best in the flag Arduino code.
					mArduinoPort.Write("@"); // Pop out of it and see what happens.
					mLastArduinoCmd = DateTime.UtcNow; // a little bit of a lie...
					return;
				}
				// The command goes out when none is pending and stays marked pending until the
				// receiver answers.
				if (!mRfAttenUpdatePending || send_new_cmd)
				{
					mRfAttenUpdatePending = true;
					mArduinoPort.WriteLine((new string(attenuation_hex)));
					mLastArduinoCmd = DateTime.UtcNow;
					return;
				}
			}
		}

		/// <summary>
		/// Gives the log folders a place when they are not set yet (first run): a WSDL folder in
		/// the user's documents, with the backups beneath it.
		/// </summary>
		private void CheckForValidSettings()
		{
			if (WsdlServerSettings.Default.LogFilePath.Length == 0)
			{
				// The trailing separator matters: file names are appended straight to this path,
				// as LogMessage does with the message log name.
				WsdlServerSettings.Default.LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\WSDL\\";
			}
			if (WsdlServerSettings.Default.LogFileBackupPath.Length == 0)
			{
				WsdlServerSettings.Default.LogFileBackupPath = WsdlServerSettings.Default.LogFilePath + "Backups\\";
			}
		}

		/// <summary>
		/// Control texts come from WMR100WxStationStrings, looked up by the control's field name.
		/// </summary>
		private void InitControlLocalization()
		{
			// Reflection over the private instance fields, which include the designer's controls;
			// a field with no resource string, or an empty one, keeps its designer text.
			foreach (FieldInfo fi in GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				string txt = WMR100WxStationStrings.ResourceManager.GetString(fi.Name);
				if ((txt == null) || (txt.Length < 1)) continue;
				object o = fi.GetValue(this);
				// ToolStripItem is tested on its own because menu items do not derive from
				// Control.
				if (o is ToolStripItem) ((ToolStripItem)o).Text = txt;
				else if (o is Control) ((Control)o).Text = txt;
			}
		}

		/// <summary>
		/// First run of a new installation: the settings of the previous version are brought in
		/// (an older version 2.5 install through UpgradeV2p5Settings), then each newer settings
		/// class takes, once, the older values stored under its own names.
		/// </summary>
		private void UpgradeSettings()
		{
			global::WMR100WxStation.Properties.Settings old = global::WMR100WxStation.Properties.Settings.Default;
			if (!old.Upgraded)
			{
				// Upgrade brings in the previous version's stored values, the Upgraded flag among
				// them, so a true flag afterwards means a newer previous install was found and the
				// 2.5 search is skipped; failures are ignored.
				try { old.Upgrade(); } catch { }
				try
				{
					// Its search parses Windows paths; where they don't parse there is no 2.5 install.
					if (!old.Upgraded) new UpgradeV2p5Settings().CopySettings();
				}
				catch
				{
				}
				// Marked and saved so this block runs only on the first start of an installation.
				old.Upgraded = true;
				old.Save();
			}
			// Each class migrates once, guarded by its own Migrated flag.
			MigrateSettings(WsdlServerSettings.Default);
			MigrateSettings(WsdlClientSettings.Default);
			MigrateSettings(WsdlGraphicsSettings.Default);
			MigrateSettings(FtpGraphicsSettings.Default);
		}

		/// <summary>
		/// Copies values from the old single settings class into a newer one, by property name;
		/// each class passed here must define a bool setting named Migrated.
		/// </summary>
		private static void MigrateSettings(System.Configuration.ApplicationSettingsBase NewSettings)
		{
			if ((bool)NewSettings["Migrated"]) return;
			global::WMR100WxStation.Properties.Settings old = global::WMR100WxStation.Properties.Settings.Default;
			foreach (System.Configuration.SettingsProperty p in NewSettings.Properties)
			{
				System.Configuration.SettingsProperty o = old.Properties[p.Name];
				// Properties the old class lacks, or has with a different type, are skipped, as is
				// the old class's own Upgraded flag.
				if ((o == null) || (o.PropertyType != p.PropertyType) || (p.Name == "Upgraded")) continue;
				object v = old[p.Name];
				// Only values that differ from the old defaults; the new class keeps its own.
				if ((old.PropertyValues[p.Name].SerializedValue as string) != (o.DefaultValue as string)) NewSettings[p.Name] = v;
			}
			// Saved together with the flag, so later starts skip the copy even if the old values
			// change.
			NewSettings["Migrated"] = true;
			NewSettings.Save();
		}

		private void SetWindowColors()
		{
			// Colours are stored as strings in the client settings; the three status colours go
			// both to their legend labels and to mTimerColors.
			this.BackColor = cmsWsdlNotifyIcon.BackColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.BackColor);
			this.ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.ForeColor);
			mTimerColors[0] = lblDataOk.ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.OkColor);
			mTimerColors[1] = lblDataAging.ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.AgingColor);
			mTimerColors[2] = lblDataOld.ForeColor = SettingsUtilities.StringToColor(WsdlClientSettings.Default.OldColor);
		}

		private void LoadSettings()
		{
			WsdlServerSettings ss = WsdlServerSettings.Default;
			// Arduino wins, then WMR200, then WMR88, as in the options dialog.
			if (ss.ArduinoEnabled) mWxStationHardware = WxStationHardware.Arduino;
			else if (ss.WMR200Enabled) mWxStationHardware = WxStationHardware.WMR200;
			else if (ss.WMR88Enabled) mWxStationHardware = WxStationHardware.WMR88;
			else mWxStationHardware = WxStationHardware.WMR100;
			mUseWmr200History = ss.WMR200HistoryEnabled;
			mWmr200Master = ss.WMR200Master;
			mUploadTempIndex = ss.UploadTempSensor;
			mUploadRhIndex = ss.UploadRhSensor;
			mManualRainInputEnabled = ss.ManualRainEnabled;
			WsdlClientSettings cs = WsdlClientSettings.Default;
			// Display units are stored as invariant text, so they parse the same whatever culture
			// is in force.
			mWxDisplayUnits = WxUnits.Parse(cs.DisplayUnitsString, CultureInfo.InvariantCulture);
			mLeftTemperatureSensorIndex = cs.LeftTempSensorIndex;
			mRightTemperatureSensorIndex = cs.RightTempSensorIndex;
			mDisplayFrostPoint = cs.DisplayFrostPoint;
			mDisplayQnh = cs.DisplayQnh;
			mDisplayCompassPoints = cs.DisplayCompassPoints;
		}

		private void InitializeGuiSettings()
		{
			mWxGraphs.ClientEnabled = mClientEnabled;
			tsmiMessagePanel.Checked = true;
			tsmiViewCompassPoints.Checked = mDisplayCompassPoints;
			qNHToolStripMenuItem.Checked = mDisplayQnh;
			sLPToolStripMenuItem.Checked = !mDisplayQnh;
			gbUV.Visible = WsdlServerSettings.Default.UvSensorEnable;
			lbSvrCnt.Visible = lbSvrCntHeader.Visible = mServerEnabled;
			tsmiCopyOptionsFromServer.Visible = mClientEnabled;
			// The Arduino menu and the kick-start item exclude each other: a local Arduino
			// receiver gets the first, a local USB station the second, a client neither.
			tsmiArduino.Visible = !mClientEnabled && (mWxStationHardware == WxStationHardware.Arduino);
			tsmiKickStart.Visible = !mClientEnabled && (mWxStationHardware != WxStationHardware.Arduino);
			tsmiManualRain.Visible = mManualRainInputEnabled;
			UpdateRainMaintenanceSetting();
			foreach (Control c in new Control[] { lbWxUgndCnt, lbWebCntHeader, lbWebTimer, lbPwsCnt, lbPwsCntHeader, lbPwsTimer,
				lbCwopCnt, lbCwopCntHeader, lbCwopTimer, lbFtpCnt, lbFtpCntHeader, lbFtpTimer })
			{
				c.Visible = false; // each uploader shows its own when enabled
			}
			// The title shows the role; standalone keeps the designer title.
			if (mClientEnabled) this.Text += " (client)";
			else if (mServerEnabled) this.Text += " (server)";
		}

		private string GetInstallationDirectory()
		{
			try
			{
				// The folder of the running assembly with a trailing backslash, ready for a file
				// name; any exception gives null.
				return System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
			}
			catch
			{
				return null;
			}
		}

		private bool LoadWeatherLog()
		{
			// mLog is replaced before loading, so even after a failure the program has an empty
			// log object to carry on with.
			mLog = new WxLog(mWxDataUnits, mWxDisplayUnits, false);
			mLog.GuiEnabled = mInteractiveGuiEnabled;
			mLog.UseAdjustedRain = WsdlServerSettings.Default.UseLog4RainTotals;
			mLog.UseBucketTips = WsdlServerSettings.Default.UseTips4RainTotals;
			bool created;
			int sensors;
			// Only records newer than now minus the working log length are loaded; a non-null
			// message means the load failed.
			string msg = mLog.Load(DateTime.UtcNow - mWorkingLogLength, out created, out sensors);
			if (msg != null)
			{
				LogMessage(msg);
				return false;
			}
			// created is true when no log file existed and a new one was started.
			LogMessage((created ? "New weather log " : "Loaded " + mLog.Size.ToString() + " records from ") + mLog.LogFilePath);
			return true;
		}

		/// <summary>
		/// Today's minimum and maximum records (the day starts at DailyExtremeResetHour, display
		/// time), for the uploads.
		/// </summary>
		private void UpdateDailyExtremes()
		{
			int hour = WsdlServerSettings.Default.DailyExtremeResetHour;
			DateTime now = WxDateUnit.Convert(DateTime.UtcNow, false, 0, mWxDisplayUnits.UseLocalTime, mWxDisplayUnits.UtcOffset);
			// The day starts at the reset hour of the current display date, or of yesterday if
			// that is still ahead: with hour 9, 07:30 gives yesterday 09:00 and 10:00 gives today
			// 09:00.
			DateTime start = now.Date.AddHours(hour);
			if (start > now) start = start.AddDays(-1);
			mLog.DailyExtremes(start, hour, mWxDisplayUnits.UseLocalTime, mWxDisplayUnits.UtcOffset, out mDailyMinimums, out mDailyMaximums);
		}

		private void UpdateRainMaintenanceSetting()
		{
			tsmiRainGaugeMaintenance.Checked = lbRainMaintenance.Visible = WsdlServerSettings.Default.RainGaugeMaintenance;
		}

		private void ApplyTempDisplaySettings()
		{
			System.Collections.Specialized.StringCollection names = WsdlServerSettings.Default.SensorNames;
			// A sensor index past the end of the name list keeps the label's current text.
			if ((names != null) && (mLeftTemperatureSensorIndex < names.Count))
			{
				lbTempA.Text = lbTempRateA.Text = names[mLeftTemperatureSensorIndex];
			}
			if ((names != null) && (mRightTemperatureSensorIndex < names.Count))
			{
				lbTempB.Text = lbTempRateB.Text = names[mRightTemperatureSensorIndex];
			}
			// The rate unit's enum name is shown with "_per_" as a slash, so degF_per_hr reads
			// degF/hr.
			lbRateUnits.Text = mWxDisplayUnits.TemperatureRate.ToString().Replace("_per_", "/");
			lbBaroType.Text = mDisplayQnh ? "QNH" : "SLP";
		}

		/// <summary>
		/// Raised by the graphs when their layout changes; rebuilds and redraws them at once.
		/// </summary>
		private void NewGraphLayout(object sender, EventArgs e)
		{
			mWxGraphs.UpdateGraphLayout();
			mWxGraphs.DrawGraphs();
		}

		/// <summary>
		/// Adds a line to the message list (and the message window) and to the message log file
		/// in the log folder. Safe to call from any thread.
		/// </summary>
		private void LogMessage(string Message)
		{
			// A call off the window thread is posted to it with BeginInvoke and returns at once;
			// the line is handled later on the window thread.
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string>(LogMessage), Message);
				return;
			}
			// A server passes each message on to its clients, which show it through their own
			// LogMessage.
			if (mWsdlServer != null) mWsdlServer.SendMessage(Message);
			string text = DateTime.Now.ToString(CultureInfo.CurrentCulture) + "  " + Message;
			// Multi-line text becomes one list entry per line with carriage returns dropped, and
			// only the first line carries the time: "A\r\nB" gives "<time>  A" and "B".
			foreach (string line in text.Replace("\r", "").Split('\n'))
			{
				lb_message.Items.Add(line);
				if (mMessageWindowList != null) mMessageWindowList.Items.Add(line);
			}
			while (lb_message.Items.Count > 1000) lb_message.Items.RemoveAt(0);
			lb_message.TopIndex = lb_message.Items.Count - 1;
			// Counts calls, not lines.
			mMessageCount++;
			lbMsgCnt.Text = mMessageCount.ToString(CultureInfo.CurrentCulture);
			if (!mLogMessages) return;
			try
			{
				// Appended to the message log in the log folder; any file error is ignored, so a
				// failed write never stops the caller.
				System.IO.File.AppendAllText(WsdlServerSettings.Default.LogFilePath + WxConfig.MessageLogName, text + "\r\n");
			}
			catch
			{
			}
		}

		private void menuMessagePanelEnable_Click(object sender, EventArgs e)
		{
			tsmiMessagePanel.Checked = !tsmiMessagePanel.Checked;
			lb_message.Visible = lb_messages.Visible = tsmiMessagePanel.Checked;
			// Re-lays out the window so the graph panel takes the space the message list gives up,
			// or gives it back.
			WMR100WxStation_Resize(this, e);
		}

		private void menuMessageWindowEnable_CheckedChanged(object sender, EventArgs e)
		{
			// Built once, on first use, with a copy of the lines already in the panel; later calls
			// only show or hide it.
			if (mMessageWindow == null)
			{
				mMessageWindow = new Form();
				mMessageWindow.Text = lb_messages.Text;
				mMessageWindow.Icon = this.Icon;
				mMessageWindow.Size = WsdlClientSettings.Default.MessagePanelSize;
				mMessageWindowList = new ListBox();
				mMessageWindowList.Dock = DockStyle.Fill;
				mMessageWindowList.HorizontalScrollbar = true;
				foreach (object line in lb_message.Items) mMessageWindowList.Items.Add(line);
				mMessageWindow.Controls.Add(mMessageWindowList);
				mMessageWindow.FormClosing += delegate(object s, FormClosingEventArgs a)
				{
					// The size is saved at every close attempt and reused the next time the window
					// is built.
					WsdlClientSettings.Default.MessagePanelSize = mMessageWindow.Size;
					// A close by the user only unchecks the menu item, which runs this handler
					// again and hides the window; other close reasons, such as the program ending,
					// let it close.
					if (a.CloseReason != CloseReason.UserClosing) return;
					a.Cancel = true;
					tsmiMessageWindow.Checked = false;
				};
			}
			mMessageWindow.Visible = tsmiMessageWindow.Checked;
		}

		private void menuDataMsgEnable_CheckedChanged(object sender, EventArgs e)
		{
			mLogDataMessages = tsmiEnableDataMessages.Checked;
		}

		private void menuRawMsgEnable_CheckedChanged(object sender, EventArgs e)
		{
			mLogRawMessages = tsmiEnableRawMessages.Checked;
		}

		private void menuUsbDataEnable_CheckedChanged(object sender, EventArgs e)
		{
			mLogUsbMessages = tsmiEnableUsbMessages.Checked;
		}

		private void menuEnableAll_Click(object sender, EventArgs e)
		{
			tsmiEnableDataMessages.Checked = tsmiEnableRawMessages.Checked = tsmiEnableUsbMessages.Checked = true;
		}

		private void menuDisableAll_Click(object sender, EventArgs e)
		{
			tsmiEnableDataMessages.Checked = tsmiEnableRawMessages.Checked = tsmiEnableUsbMessages.Checked = false;
		}

		/// <summary>
		/// The run loop, every 250 ms: live panels, one log record a minute (with the daily
		/// extremes, the backup check and the graphs), SLP data and tides, and the almanac.
		/// </summary>
		private void RunLoopTimeEvent(object sender, EventArgs e)
		{
			// Cleared in FormClosing, so ticks that arrive after shutdown begins do nothing.
			if (!mRunning) return;
			DateTime now = DateTime.UtcNow;
			// Station input comes first so this tick's panels, log and uploads see the newest
			// readings.
			if (!mClientEnabled) RunStationInput(now);
			WMR100DataRecord data = mDataManager.RawData;
			if (mGuiEnabled) UpdateLivePanels(data);
			if (mSteamGaugeWindows.Count > 0) UpdateSteamGauges(data);
			// A client gets its log records from the server, so it never writes its own.
			if (!mRemoteWeatherLog && (now >= mNextLogUpdate))
			{
				// The next log time counts from this tick, not from a fixed minute grid: a record
				// at 10:00:00.2 makes the next due at 10:01:00.2.
				mNextLogUpdate = now + mLogInterval;
				WriteLogRecord(data, now);
				UpdateDailyExtremes();
				// BackupCheck returns messages to log, or null when it has none; empty strings are
				// skipped.
				string[] msgs = mLog.BackupCheck(mWxDisplayUnits.UseLocalTime, mWxDisplayUnits.UtcOffset);
				if (msgs != null)
				{
					foreach (string m in msgs) if (m.Length > 0) LogMessage(m);
				}
				if (mGuiEnabled) UpdateRates(data);
				// Graph drawing restarts from scratch and is spread over the following ticks.
				mWxGraphs.ResetIncrementalGraphDrawing();
				mGraphsPending = true;
			}
			if (mGraphsPending)
			{
				// One increment per tick keeps each tick short; the flag clears when drawing
				// reports completion.
				mGraphsPending = !mWxGraphs.DrawGraphsIncrementally();
			}
			// Every five minutes the atmosphere is re-seeded from the log and the atmospheric
			// tides recomputed.
			if (now >= mNextSlpDataUpdate)
			{
				mNextSlpDataUpdate = now + mSlpDataUpdateInterval;
				SetupAtmosphere();
				mLog.UpdateAtmosphericTides(WsdlServerSettings.Default.CwopElevationInFeet);
			}
			if (now >= mNextAlmanacUpdate)
			{
				mNextAlmanacUpdate = now + mAlmanacUpdateInterval;
				AlmanacData almanac = mGaugeAlmanac.GetAlmanac();
				// Until the almanac reports valid data it is asked again every ten seconds, then
				// every ten minutes; gauge windows that want almanac data get it, with body
				// positions only for those that need the advanced data.
				if (mGaugeAlmanac.Valid)
				{
					mAlmanacUpdateInterval = new TimeSpan(0, 10, 0);
					foreach (SteamGaugeWindow w in mSteamGaugeWindows)
					{
						if (w.NeedsAlmanacData) w.UpdateAlmanac(almanac, w.NeedsAdvancedAlmanacData ? GaugeBodies() : null);
					}
				}
			}
			// Uploads and client/server traffic use the same record the panels showed this tick.
			if (mInternetUploadsEnabled) RunUploads(data, now);
			if (mServerEnabled || mClientEnabled) RunClientServer(data, now);
		}

		/// <summary>
		/// Builds one log record from the live data, with NaN for each part whose sensor is not
		/// currently valid, and adds it to the weather log or holds it back while WMR200 history is
		/// pending.
		/// </summary>
		private void WriteLogRecord(WMR100DataRecord Data, DateTime Now)
		{
			double nan = double.NaN;
			bool wind = mDataManager.WindValid, rain = mDataManager.RainValid;
			WxStationRecord r = new WxStationRecord();
			r.When = Now;
			r.StationBarometer = Data.StationBarometer;
			r.QnhBarometer = Data.QnhBarometer;
			r.GustSpeed = wind ? Data.GustSpeed : nan;
			r.AverageSpeed = wind ? Data.AverageSpeed : nan;
			// The live data has one wind direction, so both gust and average direction take it.
			r.GustDirection = r.AverageDirection = wind ? Data.Direction : nan;
			r.RainRate = rain ? Data.RainRate : nan;
			r.TotalRain = rain ? Data.TotalRain : nan;
			r.UV = mDataManager.UvValid ? Data.Uv : nan;
			r.Temperatures = Data.Temperatures;
			for (int i = 0; i < r.Temperatures.Length; i++)
			{
				if (!mDataManager.TemperatureValid(i))
				{
					r.Temperatures[i].Temperature = r.Temperatures[i].DewPoint = r.Temperatures[i].RH = nan;
				}
			}
			// mLiveLogBuffer exists only for WMR200 hardware, so every other station goes straight
			// on to the log.
			if ((mLiveLogBuffer != null) && !mWMR200Parser.NoRecentHistory)
			{
				mLiveLogBuffer.Add(r); // logged after the WMR200 history that is still coming in
				return;
			}
			string line;
			// The bucket size is set in inches and converted to the log's rain unit: 0.01 in
			// becomes 0.254 mm when the data unit is millimetres.
			double quanta = WxLengthUnit.Convert(WsdlServerSettings.Default.RainGuageBucketSize, LengthUnit.ins, mWxDataUnits.Rain);
			// A failed write is reported but the run loop carries on; the old-record trim runs
			// either way.
			if (!mLog.Add(r, quanta, out line))
			{
				LogMessage("Could not write to the weather log " + mLog.LogFilePath);
			}
			// Drops records older than the working log length, at least 30 days.
			mLog.RemoveOldRecords(mWorkingLogLength);
		}

		private void SetAge(System.Windows.Forms.Label Value, bool Valid)
		{
			// Valid readings show light cyan, stale ones the old colour.
			Value.ForeColor = Valid ? Color.LightCyan : mTimerColors[2];
		}

		private void SetBattery(System.Windows.Forms.Label Box, bool Ok)
		{
			// A good battery shows the OK colour as background, a low one the old colour.
			Box.BackColor = Ok ? mTimerColors[0] : mTimerColors[2];
		}

		private string TempText(double Value)
		{
			// NaN shows as blank; otherwise the value converted to display units with its unit
			// appended.
			if (double.IsNaN(Value)) return "";
			return WxTemperatureUnit.DspString(Value, mWxDataUnits.Temperature, mWxDisplayUnits.Temperature)
				+ WxTemperatureUnit.ToString(mWxDisplayUnits.Temperature);
		}

		private string WindText(double Speed, double Direction)
		{
			// Blank when the speed is NaN and "---" for an unknown bearing; compass points round
			// to the nearest 22.5 degrees, so 100 gives index 4, "E", and 350 gives 16, which
			// wraps to 0, "N"; otherwise the bearing is zero-padded, 5 becoming "005".
			if (double.IsNaN(Speed)) return "";
			string dir = double.IsNaN(Direction) ? "---" : (mDisplayCompassPoints
				? mCompassPoints[((int)Math.Round(Direction / 22.5)) % 16] : Direction.ToString("000", CultureInfo.CurrentCulture));
			return dir + " " + WxSpeedUnit.WindDspString(Speed, mWxDataUnits.Wind, mWxDisplayUnits.Wind);
		}

		private void UpdateLivePanels(WMR100DataRecord Data)
		{
			// The indoor labels show the sensor chosen for the left panel and the outdoor labels
			// the one chosen for the right.
			int[] sensors = { mLeftTemperatureSensorIndex, mRightTemperatureSensorIndex };
			System.Windows.Forms.Label[][] labels = { new System.Windows.Forms.Label[] { lbIndoorTemp, lbIndoorDewPt, lbIndoorRH }, new System.Windows.Forms.Label[] { lbOutdoorTemp, lbOutdoorDewPt, lbOutdoorRH } };
			for (int i = 0; i < 2; i++)
			{
				// A channel outside the live data's sensor range leaves that panel unchanged.
				if ((sensors[i] < 0) || (sensors[i] >= Data.Temperatures.Length)) continue;
				WxTemperatureRecord t = Data.Temperatures[sensors[i]];
				labels[i][0].Text = TempText(t.Temperature);
				labels[i][1].Text = TempText(t.DewPoint);
				labels[i][2].Text = double.IsNaN(t.RH) ? "" : t.RH.ToString("0", CultureInfo.CurrentCulture) + "%";
				foreach (System.Windows.Forms.Label l in labels[i]) SetAge(l, mDataManager.TemperatureValid(sensors[i]));
			}
			lbBaroAlt.Text = WxPressureUnit.DspString(Data.StationBarometer, mWxDataUnits.Pressure, mWxDisplayUnits.Pressure);
			// With QNH chosen, the value is computed from station pressure by the atmosphere;
			// otherwise the station's sea-level value is shown.
			double slp = mDisplayQnh ? mAtmosphere.QNH(Data.StationBarometer) : Data.QnhBarometer;
			lbBaroQNH.Text = WxPressureUnit.DspString(slp, mWxDataUnits.Pressure, mWxDisplayUnits.Pressure);
			lbStationForecast.Text = Data.StationForecast.ToString();
			bool wind = mDataManager.WindValid;
			// The METAR report is fed only valid wind readings.
			if (wind) mMetar.AddCurrentWind(Data.GustSpeed, Data.AverageSpeed, Data.Direction);
			lbWind.Text = wind ? WindText(Data.AverageSpeed, Data.Direction) + "G"
				+ WxSpeedUnit.WindDspString(Data.GustSpeed, mWxDataUnits.Wind, mWxDisplayUnits.Wind)
				+ " " + WxSpeedUnit.ToString(mWxDisplayUnits.Wind) : "";
			WindReport metar = mMetar.Report;
			// Blank until the report has data; the strict format option picks the METAR or the
			// METAR-like text.
			lbMetarWind.Text = mMetar.Empty ? "" : (WsdlClientSettings.Default.StrictMetarWindFormat
				? metar.MetarString(mWxDisplayUnits.Wind) : metar.MetarLikeString(mWxDisplayUnits.Wind));
			SetAge(lbWind, wind);
			SetAge(lbMetarWind, wind);
			bool rain = mDataManager.RainValid;
			lbRainRate.Text = rain ? WxSpeedUnit.Convert(Data.RainRate, mWxDataUnits.RainRate, mWxDisplayUnits.RainRate).ToString("0.00", CultureInfo.CurrentCulture) : "";
			SetAge(lbRainRate, rain);
			// The category below rounds the index and holds it to 0 through 11: 7.6 gives 8, "VERY
			// HIGH", and 14 gives 11, "EXTREME"; both labels are blank while UV is not valid.
			lbUvIndex.Text = mDataManager.UvValid ? Data.Uv.ToString("0", CultureInfo.CurrentCulture) : "";
			// WHO exposure categories: 0-2, 3-5, 6-7, 8-10, 11 and up
			lbUvCategory.Text = mDataManager.UvValid ? new string[] { "LOW", "LOW", "LOW", "MODERATE", "MODERATE", "MODERATE",
				"HIGH", "HIGH", "VERY HIGH", "VERY HIGH", "VERY HIGH", "EXTREME" }[Math.Min(11, Math.Max(0, (int)Math.Round(Data.Uv)))] : "";
			// The clock and station batteries update only while the station itself is valid;
			// otherwise they keep their last values.
			if (mDataManager.StationValid)
			{
				lbClock.Text = WxDateUnit.Convert(Data.StationClock, false, 0, mWxDisplayUnits.UseLocalTime, mWxDisplayUnits.UtcOffset).ToString(CultureInfo.CurrentCulture);
				lbClockSync.Text = Data.StationClockOk ? "Sync" : "No Sync";
				SetBattery(lbPower, Data.StationPower);
				SetBattery(lbStationBattery, Data.StationBattery);
			}
			// Each battery indicator changes only while its sensor is valid.
			if (wind) SetBattery(lbWindBattery, Data.WindBattery);
			if (rain) SetBattery(lbRainBattery, Data.RainBattery);
			// One indicator covers all wireless temperature sensors: any low battery among the
			// valid ones shows low, and with none valid it is left as it was.
			bool heard = false, sensors_ok = true;
			for (int i = 0; i < Data.SensorBatteries.Length; i++)
			{
				if (!mDataManager.TemperatureValid(i)) continue;
				heard = true;
				sensors_ok &= Data.SensorBatteries[i];
			}
			if (heard) SetBattery(lbWirelessBatteries, sensors_ok);
		}

		/// <summary>
		/// Once a minute: temperature and dew point rates over the last hour, the pressure change
		/// over three hours, the peak gust of the last hour and the rain totals.
		/// </summary>
		private void UpdateRates(WMR100DataRecord Data)
		{
			double[] t, td;
			double baro, rain;
			TemperatureRateUnit c = TemperatureRateUnit.degC_per_hr, u = mWxDisplayUnits.TemperatureRate;
			// The 60-minute trend gives per-sensor temperature and dew point rates; when it fails,
			// the labels keep their old text and visibility.
			if (WxRates.ComputeTrends(60, mLog, Data.Temperatures.Length, mLog.UseBucketTips, out t, out td, out baro, out rain))
			{
				int l = mLeftTemperatureSensorIndex, r = mRightTemperatureSensorIndex;
				// A chosen channel beyond the trend arrays is skipped.
				if (l < t.Length) { lbIndoorTempRate.Text = WxTemperatureRateUnit.DspString(t[l], c, u); lbIndoorDpRate.Text = WxTemperatureRateUnit.DspString(td[l], c, u); lbIndoorTempRate.Visible = lbIndoorDpRate.Visible = true; }
				if (r < t.Length) { lbOutdoorTempRate.Text = WxTemperatureRateUnit.DspString(t[r], c, u); lbOutdoorDpRate.Text = WxTemperatureRateUnit.DspString(td[r], c, u); lbOutdoorTempRate.Visible = lbOutdoorDpRate.Visible = true; }
			}
			if (WxRates.ComputeTrends(180, mLog, 1, mLog.UseBucketTips, out t, out td, out baro, out rain))
			{
				// The 180-minute trend's pressure rate is multiplied by three for the three-hour
				// change shown.
				lbQnhRate.Text = WxPressureRateUnit.DspString(baro * 3, (PressureRateUnit)mWxDataUnits.Pressure, (PressureRateUnit)mWxDisplayUnits.Pressure);
				lbQnhRate.Visible = true;
			}
			DateTime when;
			double gust, dir;
			// Peak gust and its direction over the last hour, from the log.
			mLog.GetOneHourGust(out when, out gust, out dir);
			lbPeakGust.Text = WindText(gust, dir);
			updateRainLabels(Data);
		}

		private void updateRainLabels(WMR100DataRecord Data)
		{
			// The rain labels are filled only when the window is shown.
			if (!mGuiEnabled) return;
			LengthUnit from = mWxDataUnits.Rain, to = mWxDisplayUnits.Rain;
			// The log's totals, which follow the daily rain reset settings, are preferred; with an
			// empty log the station's own totals are shown while rain data is valid.
			if (mLog.Size > 0)
			{
				DateTime since;
				double hour, day, day24, total;
				mLog.GetRainData(WsdlServerSettings.Default.DailyRainResetHour, WsdlServerSettings.Default.DailyRainResetUtcOffset,
					WsdlServerSettings.Default.DailyRainResetHourIsLocalTime, out since, out hour, out day, out day24, out total);
				lbRainThisHour.Text = WxLengthUnit.RainDspString(hour, from, to);
				lbRainThisDay.Text = WxLengthUnit.RainDspString(day24, from, to);
				lbTotalRain.Text = WxLengthUnit.RainDspString(total, from, to);
				// A zero-tick time means no reset time was given, and the label keeps its text.
				if (since.Ticks > 0) lbRainSince.Text = WxDateUnit.Convert(since, mWxDataUnits.UseLocalTime, mWxDataUnits.UtcOffset, mWxDisplayUnits.UseLocalTime, mWxDisplayUnits.UtcOffset).ToString(CultureInfo.CurrentCulture);
			}
			else if (mDataManager.RainValid)
			{
				lbRainThisHour.Text = WxLengthUnit.RainDspString(Data.RainThisHour, from, to);
				lbRainThisDay.Text = WxLengthUnit.RainDspString(Data.RainThisDay, from, to);
				lbTotalRain.Text = WxLengthUnit.RainDspString(Data.TotalRain, from, to);
			}
		}

		/// <summary>
		/// Lays the panels out for the window size: the right-hand column and the counters keep
		/// their distance from the right edge, the graph panel takes the rest, above the message
		/// list when the list is shown.
		/// </summary>
		private void WMR100WxStation_Resize(object sender, EventArgs e)
		{
			// Resize can run before the graphs exist, and a minimized window is not laid out.
			if ((mWxGraphs == null) || (WindowState == FormWindowState.Minimized)) return;
			int margin = gbMainWindow.Left;
			gbMainWindow.Size = new Size(ClientSize.Width - 2 * margin, ClientSize.Height - gbMainWindow.Top - margin);
			// x of the right-hand column: the battery box's width plus one margin in from the
			// right edge.
			int right = gbMainWindow.Width - gbBatteryStatus.Width - margin;
			int top = gbStationClock.Top;
			foreach (Control c in new Control[] { gbStationClock, gbBatteryStatus, gbGraphType, gbForecasts, gbGraphMisc, gbGraphColorLegend })
			{
				// one column, top down (the graph type box grows with its choices)
				c.Left = right;
				c.Top = top;
				// Stacks each box below the previous one with half a margin between: with margin
				// 12, a box ending at 200 puts the next at 206.
				top = c.Bottom + margin / 2;
			}
			gbCounters.Left = gbMainWindow.Width - gbCounters.Width - margin / 2;
			lb_message.Top = gbMainWindow.Height - lb_message.Height - margin / 2;
			lb_messages.Top = lb_message.Top - lb_messages.Height - 4;
			// The graph panel ends just above the message header when the message panel is shown,
			// else at the bottom margin.
			int bottom = tsmiMessagePanel.Checked ? lb_messages.Top - 2 : gbMainWindow.Height - margin / 2;
			pnlGraph.Size = new Size(right - margin - pnlGraph.Left, bottom - pnlGraph.Top);
			lb_message.Width = pnlGraph.Width;
			// The graphs refit to the new panel size.
			mWxGraphs.ResizeGraphArea();
		}

		private void WMR100WxStation_SizeChanged(object sender, EventArgs e)
		{
			HideWhenMinimized();
		}

		private void WMR100WxStation_Deactivate(object sender, EventArgs e)
		{
			HideWhenMinimized();
		}

		private void HideWhenMinimized()
		{
			// With the notification area option on, minimizing hides the window and shows the tray
			// icon; SizeChanged and Deactivate both call this, so either event triggers it.
			if ((WindowState == FormWindowState.Minimized) && WsdlClientSettings.Default.MinimizeToNotificationArea)
			{
				niWsdl.Visible = true;
				Hide();
			}
		}

		private void RestoreWindow()
		{
			// Undoes HideWhenMinimized: shows, restores and focuses the window and hides the tray
			// icon.
			Show();
			WindowState = FormWindowState.Normal;
			Activate();
			niWsdl.Visible = false;
		}

		private void WMR100WxStation_Load(object sender, EventArgs e)
		{
			if (!mGuiEnabled)
			{
				// Service: the same form runs, out of sight (no taskbar entry, set in the constructor).
				Location = new Point(-20000, -20000);
			}
			// The window has its final (scaled) size now.
			WMR100WxStation_Resize(this, e);
		}

		private void WMR100WxStation_FormClosing(object sender, FormClosingEventArgs e)
		{
			// mRunning goes false first so the worker threads, later ticks and upload callbacks
			// stop acting.
			mRunning = false;
			myTimer.Stop();
			// The timer is stopped and detached before the graphs and log shut down.
			myTimer.Tick -= new EventHandler(RunLoopTimeEvent);
			mWxGraphs.PerformShutdownTasks();
			if (mLog != null) mLog.Shutdown();
			if (mWeatherJackBarometer != null) mWeatherJackBarometer.Shutdown();
			niWsdl.Visible = false;
			// Every settings class is saved here, so options changed only in memory survive a
			// normal exit.
			WsdlServerSettings.Default.Save();
			WsdlClientSettings.Default.Save();
			WsdlGraphicsSettings.Default.Save();
			FtpGraphicsSettings.Default.Save();
			global::WMR100WxStation.Properties.Settings.Default.Save();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void niWsdl_DoubleClick(object sender, EventArgs e)
		{
			RestoreWindow();
		}

		private void cmsNotifyRestore_Click(object sender, EventArgs e)
		{
			RestoreWindow();
		}

		private void cmsNotifyViewMessages_Click(object sender, EventArgs e)
		{
			RestoreWindow();
			// Checking the menu item shows the separate message window through its CheckedChanged
			// handler.
			tsmiMessageWindow.Checked = true;
		}

		private void cmsNotifyExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Station input, uploads, client/server, dialogs, skins and gauges (declared here; their work comes with later issues)
		/// <summary>
		/// Opens the Arduino receiver's serial port (Enable) or closes it. Its lines are read by
		/// ArduinoReader.
		/// </summary>
		private void EnableArduino(bool Enable)
		{
			// Any open port is closed first, so this both reopens and disables.
			if (mArduinoPort != null)
			{
				mArduinoPort.Close();
				mArduinoPort = null;
			}
			if (!Enable) return;
			string port = WsdlServerSettings.Default.ArduinoComPort;
			try
			{
				// 9600 baud, 8 data bits, no parity, one stop bit.
				mArduinoPort = new SerialPort(port, 9600, Parity.None, 8, StopBits.One);
				// The one-second read timeout lets ArduinoReader wake regularly to check mRunning.
				mArduinoPort.ReadTimeout = 1000;
				mArduinoPort.Open();
				LogMessage("Arduino receiver on " + port);
			}
			catch (Exception ex)
			{
				// A port that fails to open leaves mArduinoPort null, which ends ArduinoReader's
				// loop at once.
				mArduinoPort = null;
				LogMessage("Cannot open the Arduino receiver port " + port + ": " + ex.Message);
			}
		}

		/// <summary>
		/// Worker thread: each line of the Arduino receiver goes through the Arduino parser into
		/// the data manager; a receiver state line answers a pending RF attenuation command.
		/// </summary>
		private void ArduinoReader()
		{
			while (mRunning && (mArduinoPort != null))
			{
				string line;
				try
				{
					// ReadLine blocks until a newline arrives or the one-second timeout passes.
					line = mArduinoPort.ReadLine();
				}
				catch (TimeoutException)
				{
					// A timeout only loops back to re-check mRunning and the port.
					continue;
				}
				catch (Exception ex)
				{
					// Any other error ends the thread; once shutdown has begun the error goes
					// unreported.
					if (mRunning) LogMessage("Arduino receiver: " + ex.Message);
					return;
				}
				if (mLogRawMessages) LogMessage(line);
				WmrDataBlockType type;
				int sensor;
				string msg;
				bool ok;
				// The parser lock is shared with ArduinoSensorTablesUpdated, which reloads the
				// sensor tables from the window thread.
				lock (mArduinoParser)
				{
					ok = mArduinoParser.ParseRecord(line, out type, out sensor, ref mDataManager, out msg);
				}
				// A successfully parsed line starting with R is the receiver's state report; it
				// becomes the current state CheckRfAttenuation compares with, and ends the pending
				// command.
				if (ok && line.StartsWith("R"))
				{
					mCurrentRxState = mArduinoParser.RxState;
					mRfAttenUpdatePending = false;
				}
				// Unknown sensors are heard all the time, so failures too only with the decoded messages.
				if (mLogDataMessages) LogMessage(msg);
			}
		}

		/// <summary>
		/// Starts the WeatherJack barometer when it is enabled, with its offset and temperature
		/// coefficient; the run loop takes its station pressure.
		/// </summary>
		private void ConfigureWeatherJack()
		{
			// An existing barometer is shut down first, so this can be called again to
			// reconfigure.
			if (mWeatherJackBarometer != null)
			{
				mWeatherJackBarometer.Shutdown();
				mWeatherJackBarometer = null;
			}
			if (!WsdlServerSettings.Default.WeatherJackEnabled) return;
			WeatherJack wj = new WeatherJack(WsdlServerSettings.Default.WeatherJackComPort, new TimeSpan(0, 0, 6), 10);
			bool started;
			string emsg;
			// A failed start is logged and leaves no barometer, so the station's own pressure
			// stays in use.
			wj.Start(out started, out emsg);
			if (!started)
			{
				LogMessage(emsg);
				return;
			}
			// The settings take the lock that Start creates.
			wj.PressureOffsetMb = WsdlServerSettings.Default.WeatherJackOffsetMb;
			wj.TemperatureCoefficientMbPerDegC = WsdlServerSettings.Default.WeatherJackTC;
			// Shares the one Atmosphere object with the parsers.
			wj.SetAtmosphere(ref mAtmosphere);
			// Stored only once started and configured; the run loop tests this field.
			mWeatherJackBarometer = wj;
			LogMessage("WeatherJack barometer on " + WsdlServerSettings.Default.WeatherJackComPort);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			// messageQ exists only when USB is enabled; the window handle is registered with the
			// USB library each time a new handle is created.
			if (messageQ != null) usb.RegisterHandle(Handle);
		}

		private void usb_OnSpecifiedDeviceRemoved(object sender, EventArgs e)
		{
			LogMessage("The weather station was removed from USB.");
		}

		private void usb_OnDeviceArrived(object sender, EventArgs e)
		{
			if (mLogUsbMessages) LogMessage("A USB device arrived.");
		}

		private void usb_OnDeviceRemoved(object sender, EventArgs e)
		{
			if (mLogUsbMessages) LogMessage("A USB device was removed.");
		}

		/// <summary>
		/// USB thread: the payload of each input report ([1] = byte count, from [2]) is gathered
		/// into station records, which are stamped with the UTC ticks the parsers take off and
		/// queued for the run loop. WMR100/WMR88 records end where the next FF FF begins; a
		/// WMR200 record starts with its type (D2-D9) followed by its length.
		/// </summary>
		private void usb_OnDataRecieved(object sender, DataRecievedEventArgs args)
		{
			byte[] report = args.data;
			// Feeds the five-minute watchdog in RunStationInput.
			mLastUsbMessage = DateTime.UtcNow;
			if (mLogUsbMessages) LogMessage("USB: " + BitConverter.ToString(report));
			bool wmr200 = (mWxStationHardware == WxStationHardware.WMR200);
			// The lock on messageQ covers the assembly buffer and its position as well as the
			// queue.
			lock (messageQ)
			{
				// Payload bytes run from index 2 for report[1] bytes, cut off at the report's end:
				// report[1] = 5 takes bytes 2 to 6.
				for (int i = 2; (i < report.Length) && (i < report[1] + 2); i++)
				{
					// The position wraps to the start when the buffer is full.
					if (myBufferPos >= usbBuffer.Length) myBufferPos = 0;
					usbBuffer[myBufferPos++] = report[i];
					if (!wmr200)
					{
						// Two FF bytes end a record: after 01 02 03 FF FF the position is 5, and
						// the 3 bytes before the pair are queued.
						if ((myBufferPos >= 2) && (usbBuffer[myBufferPos - 1] == 0xFF) && (usbBuffer[myBufferPos - 2] == 0xFF))
						{
							// A bare FF FF with nothing before it queues nothing.
							if (myBufferPos > 2) QueueRecord(myBufferPos - 2);
							myBufferPos = 0;
						}
						continue;
					}
					// The buffer must start with a type byte D2-D9 and a length byte of at least
					// 3; otherwise the first byte is dropped by shifting the rest left, until a
					// possible start lines up.
					if ((usbBuffer[0] < 0xD2) || (usbBuffer[0] > 0xD9) || ((myBufferPos >= 2) && (usbBuffer[1] < 3)))
					{
						// not the start of a record
						Array.Copy(usbBuffer, 1, usbBuffer, 0, --myBufferPos);
					}
					else if ((myBufferPos > 1) && (myBufferPos == usbBuffer[1]))
					{
						QueueRecord(myBufferPos);
						myBufferPos = 0;
					}
				}
			}
		}

		private void QueueRecord(int Length)
		{
			// Record layout: 8 bytes of UTC ticks from BitConverter in the machine's byte order,
			// then the record bytes; called under the messageQ lock.
			byte[] record = new byte[8 + Length];
			BitConverter.GetBytes(DateTime.UtcNow.Ticks).CopyTo(record, 0);
			Array.Copy(usbBuffer, 0, record, 8, Length);
			messageQ.Enqueue(record);
		}

		private void usb_OnSpecifiedDeviceArrived(object sender, EventArgs e)
		{
			LogMessage("Weather station found on USB.");
			// The station's data is started by the PC ready report, so it is sent as soon as the
			// device is found.
			SendPcReady();
		}

		private void usb_OnDataSend(object sender, EventArgs e)
		{
			if (mLogUsbMessages) LogMessage("USB: data sent.");
		}

		/// <summary>
		/// Sends the station the report that starts (or restarts) its data.
		/// </summary>
		private void SendPcReady()
		{
			// Does nothing while no station is attached.
			if (usb.SpecifiedDevice == null) return;
			usb.SpecifiedDevice.SendData(dataSendPCReady);
			LogMessage("Sent PC ready to the weather station.");
		}

		private void kickStartToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SendPcReady();
		}

		private void tsmiRfAtten0dB_Click(object sender, EventArgs e)
		{
			SetRfAttenuation(0, tsmiRfAtten0dB);
		}

		private void tsmiRfAtten8dB_Click(object sender, EventArgs e)
		{
			SetRfAttenuation(8, tsmiRfAtten8dB);
		}

		private void tsmiRfAtten16dB_Click(object sender, EventArgs e)
		{
			SetRfAttenuation(16, tsmiRfAtten16dB);
		}

		private void tsmiRfAtten30dB_Click(object sender, EventArgs e)
		{
			SetRfAttenuation(30, tsmiRfAtten30dB);
		}

		/// <summary>
		/// The run loop sends the attenuation (CheckRfAttenuation).
		/// </summary>
		private void SetRfAttenuation(int Db, ToolStripMenuItem Item)
		{
			// Works as a radio group: only the clicked item stays checked.
			foreach (ToolStripMenuItem i in new ToolStripMenuItem[] { tsmiRfAtten0dB, tsmiRfAtten8dB, tsmiRfAtten16dB, tsmiRfAtten30dB })
			{
				i.Checked = (i == Item);
			}
			// Any value is accepted here; CheckRfAttenuation rounds and clips it.
			mDesiredRxState.RfAttenuation = Db;
		}

		/// <summary>
		/// Battery states from the previous Arduino battery check; null until the first check, so
		/// the first check reports no changes.
		/// </summary>
		private bool[] mSensorBatteryOk;

		/// <summary>
		/// Run loop, station side: parses the queued USB records, keeps the station talking (kick
		/// start, watchdog), writes WMR200 history to the log, takes the WeatherJack pressure, and
		/// for the Arduino sends RF attenuation and notes battery changes; hourly sensor statistics.
		/// </summary>
		private void RunStationInput(DateTime Now)
		{
			if (mUsbHidEnabled)
			{
				// Drains every queued USB record, taking the lock one record at a time and parsing
				// outside it, so the USB thread is not held up during parsing.
				while (true)
				{
					byte[] record;
					lock (messageQ)
					{
						if (messageQ.Count == 0) break;
						record = (byte[])messageQ.Dequeue();
					}
					ParseStationRecord(record);
				}
				// The hourly kick restarts the station's data even if the watchdog never fires.
				if (Now >= mNextKickStart)
				{
					mNextKickStart = Now + mKickInterval;
					SendPcReady();
				}
				// No data for five minutes with a station attached logs a warning and resends PC
				// ready; resetting mLastUsbMessage makes this repeat every five quiet minutes.
				if ((usb.SpecifiedDevice != null) && (Now - mLastUsbMessage > mMaxUsbMessageInterval))
				{
					mLastUsbMessage = Now;
					LogMessage("No data from the weather station for " + mMaxUsbMessageInterval.TotalMinutes.ToString(CultureInfo.CurrentCulture) + " minutes.");
					SendPcReady();
				}
				// Checked every tick; it acts only once the WMR200 history is complete.
				WriteWmr200History();
			}
			if (mWeatherJackBarometer != null)
			{
				bool valid, battery, reset;
				double stn, qnh, slp, temp;
				mWeatherJackBarometer.GetCurrentReadings(out valid, out battery, out reset, out stn, out qnh, out slp, out temp);
				if (reset) LogMessage("The WeatherJack barometer was reset.");
				// The station's barometer then gives only its forecasts, or stands in while the WeatherJack has no reading.
				mWMR100Parser.BarometerEnabled = mWMR200Parser.BarometerEnabled = !valid && WsdlServerSettings.Default.WeatherJackFallback;
				if (valid)
				{
					WMR100DataRecord r = mDataManager.RawData;
					// The WeatherJack pressure replaces the station's pressure while the station's
					// forecasts are kept.
					mDataManager.UpdatePressure(stn, slp, r.StationForecast, r.QnhForecast);
				}
			}
			if (mWxStationHardware == WxStationHardware.Arduino)
			{
				CheckRfAttenuation();
				// Battery changes are looked for every 1 minute 57 seconds.
				if (Now >= mNextArduinoBatteryChange)
				{
					mNextArduinoBatteryChange = Now + mArduinoBatteryChangeInterval;
					bool[] ok = mDataManager.RawData.SensorBatteries;
					for (int i = 0; (mSensorBatteryOk != null) && (i < ok.Length); i++)
					{
						// A change is a channel going from low to good while its sensor is valid:
						// low at the last check and good now logs one line for that channel.
						if (ok[i] && !mSensorBatteryOk[i] && mDataManager.TemperatureValid(i)) LogMessage("Battery changed in the sensor on channel " + i.ToString(CultureInfo.CurrentCulture));
					}
					mSensorBatteryOk = ok;
				}
			}
			// Hourly; the first report comes five minutes after start or on the first tick,
			// depending on the startup upload settings.
			if (Now >= mNextWirelessStatUpdate)
			{
				mNextWirelessStatUpdate = Now + mWirelessStatUpdateInterval;
				LogWirelessStatistics();
			}
		}

		private void ParseStationRecord(byte[] Record)
		{
			WmrDataBlockType type;
			int sensor;
			string msg;
			bool ok;
			// The raw dump skips the 8-byte timestamp.
			if (mLogRawMessages) LogMessage("Record: " + BitConverter.ToString(Record, 8));
			if (mWxStationHardware == WxStationHardware.WMR200)
			{
				ok = mWMR200Parser.ParseRecord(Record, out type, out sensor, ref mDataManager, out msg);
				ArrayList history = mWMR200Parser.History;
				// Progress is logged at each multiple of mWmr200HistoryMsgThreshold history
				// records.
				if ((type == WmrDataBlockType.WMR200History) && (history != null) && (history.Count % mWmr200HistoryMsgThreshold == 0))
				{
					LogMessage(history.Count.ToString(CultureInfo.CurrentCulture) + " WMR200 history records received.");
				}
			}
			else
			{
				ok = mWMR100Parser.ParseRecord(Record, out type, out sensor, ref mDataManager, out msg);
			}
			// Parser messages are logged on failure, or for every record when data messages are
			// enabled.
			if ((!ok || mLogDataMessages) && !string.IsNullOrEmpty(msg)) LogMessage(msg);
		}

		/// <summary>
		/// Once the WMR200 has sent its history, the history records and then the live records
		/// held back meanwhile go into the log.
		/// </summary>
		private void WriteWmr200History()
		{
			// Nothing happens without WMR200 hardware or while the history is still arriving.
			if ((mLiveLogBuffer == null) || !mWMR200Parser.NoRecentHistory) return;
			ArrayList records = new ArrayList();
			if (mWMR200Parser.HistoryAvailable) records.AddRange(mWMR200Parser.History);
			records.AddRange(mLiveLogBuffer);
			// With nothing collected, the buffers are left untouched.
			if (records.Count == 0) return;
			// Both sources are cleared before writing, so a later tick cannot write them again.
			mWMR200Parser.ClearHistory();
			mLiveLogBuffer.Clear();
			double quanta = WxLengthUnit.Convert(WsdlServerSettings.Default.RainGuageBucketSize, LengthUnit.ins, mWxDataUnits.Rain);
			int n = 0;
			foreach (WxStationRecord r in records)
			{
				string line;
				mLog.Add(r, quanta, out line);
				// Counts the records for which the log returned a line.
				if (line != null) n++;
			}
			LogMessage(n.ToString(CultureInfo.CurrentCulture) + " WMR200 history and held records written to the weather log.");
		}

		/// <summary>
		/// Signal strength (dBm) of each wireless sensor heard, once an hour.
		/// </summary>
		private void LogWirelessStatistics()
		{
			SignalStrengths s = mDataManager.SensorSignalStrengths;
			if (s.Temperature == null) return; // only the Arduino receiver measures them
			StringBuilder sb = new StringBuilder("Wireless sensor signal (dBm):");
			for (int i = 0; i < s.Temperature.Length; i++)
			{
				// Only valid sensors are listed, rounded to whole dBm: -72.4 shows as -72.
				if (mDataManager.TemperatureValid(i)) sb.Append(" ch" + i.ToString(CultureInfo.CurrentCulture) + " " + s.Temperature[i].ToString("F0", CultureInfo.CurrentCulture));
			}
			if (mDataManager.WindValid) sb.Append(" wind " + s.Wind.ToString("F0", CultureInfo.CurrentCulture));
			if (mDataManager.RainValid) sb.Append(" rain " + s.Rain.ToString("F0", CultureInfo.CurrentCulture));
			if (mDataManager.UvValid) sb.Append(" UV " + s.Uv.ToString("F0", CultureInfo.CurrentCulture));
			LogMessage(sb.ToString());
		}
		/// <summary>
		/// Client: copies the server's options (server, graphics and FTP graphics settings) into
		/// this program. Interactive (the Tools menu) asks first and reports the result.
		/// </summary>
		private void CopySettings(bool Interactive)
		{
			if (Interactive && (MessageBox.Show("Replace the options of this client with the options of the WSDL server?",
					"Update Options from Server", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
			{
				return;
			}
			int tcp_port = WsdlServerSettings.Default.ServerTcpPort;
			bool ok = true;
			// Copies three settings classes from the server; one failure makes ok false, but the
			// others are still tried.
			foreach (System.Configuration.ApplicationSettingsBase s in new System.Configuration.ApplicationSettingsBase[] {
					WsdlServerSettings.Default, WsdlGraphicsSettings.Default, FtpGraphicsSettings.Default })
			{
				ok &= mWsdlClient.GetSettings(mServerIpAddr, tcp_port, s);
			}
			string msg = ok ? "Copied the options of the WSDL server." : "Failed to copy the options of the WSDL server.";
			LogMessage(msg);
			// Interactive copies are applied at once to the temperature display and graphs; the
			// startup copy happens before those are built.
			if (Interactive)
			{
				ApplyTempDisplaySettings();
				NewGraphLayout(this, EventArgs.Empty);
				MessageBox.Show(msg, "Update Options from Server", MessageBoxButtons.OK, ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
			}
		}

		private void updateOptionsFromServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopySettings(true);
		}

		/// <summary>
		/// Server: a client sent new server options; the uploads take them up and they are saved.
		/// </summary>
		private void ServerSettings_Changed(object sender, EventArgs e)
		{
			// The event can come from the server's network side, so it is re-posted to the window
			// thread before the uploaders change.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(ServerSettings_Changed), sender, e);
				return;
			}
			LogMessage("A client changed the server options.");
			SetupWxUgndUploader();
			SetupPwsUploader();
			SetupCwopUploader();
			SetupFtpUploader();
			// Saved so the client's changes survive a restart.
			WsdlServerSettings.Default.Save();
		}

		private void FtpSettings_Changed(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(FtpSettings_Changed), sender, e);
				return;
			}
			LogMessage("A client changed the FTP graphics options.");
			// Only the FTP uploader depends on these options.
			SetupFtpUploader();
			FtpGraphicsSettings.Default.Save();
		}

		/// <summary>
		/// Server: broadcasts the live data once a second (readings too old to be valid as NaN)
		/// and each new log record, and shows the count of log records sent. Client: takes in the
		/// live data, log records and messages the server broadcast.
		/// </summary>
		private void RunClientServer(WMR100DataRecord Data, DateTime Now)
		{
			// An empty log gives a default record; the server branch checks the size before
			// sending it.
			WxLogRecord last = (mLog.Size > 0) ? mLog[mLog.Size - 1] : new WxLogRecord();
			if (mServerEnabled)
			{
				if (Now >= mNextLiveBroadcast)
				{
					// Broadcasts once a second, measured from this tick.
					mNextLiveBroadcast = Now.AddSeconds(1);
					mWsdlServer.SendStationData(ValidData(Data));
				}
				// Only the newest log record is sent, once, when its time passes that of the last
				// one sent.
				if ((mLog.Size > 0) && (last.When > mLastServerLogRecord))
				{
					mLastServerLogRecord = last.When;
					mWsdlServer.SendLogRecord(WireRecord(last));
					mServerCounter++;
				}
				if (Now >= mNextCounterUpdate)
				{
					mNextCounterUpdate = Now + mCounterUpdateInterval;
					lbSvrCnt.Text = mServerCounter.ToString(CultureInfo.CurrentCulture);
				}
				// A server never reads the client queues.
				return;
			}
			// Each live data packet from the server replaces the local readings in turn.
			while (mClientStationDataQ.Count > 0)
			{
				TakeServerData((WMR100DataRecord)mClientStationDataQ.Dequeue());
			}
			bool new_records = false;
			while (mClientWxLogQ.Count > 0)
			{
				WxLoggerClientServerInterface.WxLogRecord r = (WxLoggerClientServerInterface.WxLogRecord)mClientWxLogQ.Dequeue();
				// The log from the server may already hold it.
				if ((mLog.Size > 0) && (r.When <= mLog[mLog.Size - 1].When)) continue;
				mLog.AddRemoteRecord(r);
				new_records = true;
			}
			// New records refresh the extremes, rates and graphs the same way a local log write
			// does.
			if (new_records)
			{
				UpdateDailyExtremes();
				if (mGuiEnabled) UpdateRates(mDataManager.RawData);
				mWxGraphs.ResetIncrementalGraphDrawing();
				mGraphsPending = true;
			}
			while (mClientMessages.Count > 0)
			{
				// Server messages show in the client's own message list.
				LogMessage((string)mClientMessages.Dequeue());
			}
		}

		private WMR100DataRecord ValidData(WMR100DataRecord Data)
		{
			double nan = double.NaN;
			// Marks stale parts for the wire: a MinValue station clock and NaN readings, the
			// markers TakeServerData looks for on the client.
			if (!mDataManager.StationValid) Data.StationClock = DateTime.MinValue;
			if (!mDataManager.WindValid) Data.GustSpeed = Data.AverageSpeed = Data.Direction = nan;
			if (!mDataManager.RainValid) Data.RainRate = Data.RainThisHour = Data.RainThisDay = Data.TotalRain = nan;
			if (!mDataManager.UvValid) Data.Uv = nan;
			for (int i = 0; i < Data.Temperatures.Length; i++)
			{
				if (!mDataManager.TemperatureValid(i)) Data.Temperatures[i].Temperature = Data.Temperatures[i].DewPoint = Data.Temperatures[i].RH = nan;
			}
			return Data;
		}

		/// <summary>
		/// Client: the server's live data goes into the data manager, each valid part as a new
		/// reading.
		/// </summary>
		private void TakeServerData(WMR100DataRecord Data)
		{
			WMR100DataManager m = mDataManager;
			// Each part is taken only when its marker shows it valid, so stale server readings
			// leave the client's values to age.
			if (Data.StationClock != DateTime.MinValue) m.UpdateStation(Data.StationClockOk, Data.StationPower, Data.StationBattery, Data.StationClock);
			if (!double.IsNaN(Data.AverageSpeed)) m.UpdateWind(Data.WindBattery, Data.GustSpeed, Data.AverageSpeed, Data.Direction);
			if (!double.IsNaN(Data.TotalRain)) m.UpdateRain(Data.RainBattery, Data.RainRate, Data.RainThisHour, Data.RainThisDay, Data.TotalRain, Data.RainSince);
			if (!double.IsNaN(Data.Uv)) m.UpdateUv(Data.UvBattery, Data.Uv);
			// Pressure has no marker and is always taken.
			m.UpdatePressure(Data.StationBarometer, Data.QnhBarometer, Data.StationForecast, Data.QnhForecast);
			// Only channels both sides have are taken.
			for (int i = 0; i < Math.Min(Data.Temperatures.Length, m.SensorCount); i++)
			{
				WxTemperatureRecord t = Data.Temperatures[i];
				if (!double.IsNaN(t.Temperature)) m.UpdateTemperature(i, t.Temperature, t.DewPoint, t.RH, Data.SensorBatteries[i]);
			}
		}

		private WxLoggerClientServerInterface.WxLogRecord WireRecord(WxLogRecord r)
		{
			// Copies a log record into the wire record field by field; RainSince comes from the
			// log's current rain reset time, not from the record.
			WxLoggerClientServerInterface.WxLogRecord w;
			w.When = r.When;
			w.RainSince = mLog.RainTotalResetTime;
			w.StationBarometer = r.StationBarometer;
			w.QnhBarometer = r.QnhBarometer;
			w.GustSpeed = r.GustSpeed;
			w.GustDirection = r.GustDirection;
			w.AverageSpeed = r.AverageSpeed;
			w.AverageDirection = r.AverageDirection;
			w.RainRate = r.RainRate;
			w.StationRainRate = r.StationRainRate;
			w.StationRain = r.StationRain;
			w.AdjustedRain = r.AdjustedRain;
			w.BucketRain = r.BucketRain;
			w.UV = r.UV;
			w.Temperatures = new WxLoggerClientServerInterface.WxLogTemperature[r.Temperatures.Length];
			for (int i = 0; i < r.Temperatures.Length; i++)
			{
				w.Temperatures[i].Temperature = r.Temperatures[i].Temperature;
				w.Temperatures[i].DewPoint = r.Temperatures[i].DewPoint;
				w.Temperatures[i].RH = r.Temperatures[i].RH;
			}
			return w;
		}

		/// <summary>
		/// The run loop's part of the uploads: each enabled upload takes a sample when it is due,
		/// WU and PWS through their queues (one upload at a time), and its timer shows the time to
		/// the next upload, coloured by the age of the last good one. FTP runs on its own thread.
		/// </summary>
		private void RunUploads(WMR100DataRecord Data, DateTime Now)
		{
			bool web = mWxUgndUploadEnabled && (Now >= mNextWxUgndUpload);
			bool pws = mPwsUploadEnabled && (Now >= mNextPwsUpload);
			bool cwop = mCwopUploadEnabled && (Now >= mNextCwopUpload);
			if (web || pws || cwop)
			{
				WxUgndData u;
				// One sample serves every upload due this tick.
				bool valid = GetUploadData(Data, Now, out u);
				if (web)
				{
					// Rapid fire sends at the rate it announces (2.5 s), not at the interval.
					mNextWxUgndUpload = Now + (mWxUgndRapidFire ? TimeSpan.FromSeconds(2.5) : mWebUploadInterval);
					// An invalid sample is dropped, but the deadline still moves on, so the next
					// try waits a full interval.
					if (valid) QueueUpload(mWxUgndUploadQ, mWebUpload, u);
				}
				if (pws)
				{
					mNextPwsUpload = Now + mPwsUploadInterval;
					if (valid) QueueUpload(mPwsUploadQ, mPwsUpload, u);
				}
				if (cwop)
				{
					mNextCwopUpload = Now + mCwopUploadInterval;
					// The CWOP disable options clear the matching validity flags before the CWOP
					// upload.
					u.WindValid &= !mCwopDisableWind;
					u.RainValid &= !mCwopDisableRain;
					u.TempValid &= !mCwopDisableTemp;
					if (valid) mCwopUpload.Upload(u);
				}
			}
			// The timers are shown only with a GUI; the uploads above run either way.
			if (!mGuiEnabled) return;
			if (mWxUgndUploadEnabled) ShowUploadTimer(lbWebTimer, ref mWebUploadChanged, ref mLastWebUpload, mNextWxUgndUpload, mWebUploadInterval, Now);
			if (mPwsUploadEnabled) ShowUploadTimer(lbPwsTimer, ref mPwsUploadChanged, ref mLastPwsUpload, mNextPwsUpload, mPwsUploadInterval, Now);
			if (mCwopUploadEnabled) ShowUploadTimer(lbCwopTimer, ref mCwopUploadChanged, ref mLastCwopUpload, mNextCwopUpload, mCwopUploadInterval, Now);
			if (mFTPUploadEnabled) ShowUploadTimer(lbFtpTimer, ref mFTPUploadChanged, ref mLastFtpUpload, mNextFtpUpload, mFtpUploadInterval, Now);
		}

		private static void QueueUpload(Queue<WxUgndData> Q, WxUgnd Uploader, WxUgndData U)
		{
			// The queue head is the upload in flight: a sample arriving at an empty queue is sent
			// at once, one arriving while another is in flight waits for the callback to send it.
			Q.Enqueue(U);
			if (Q.Count == 1) Uploader.Upload(U);
		}

		/// <summary>
		/// Changed (new options) restarts the age of the last good upload. The colour is OK until
		/// two intervals pass without a good upload, aging in the third, then old.
		/// </summary>
		private void ShowUploadTimer(System.Windows.Forms.Label Timer, ref bool Changed, ref DateTime Last, DateTime Next, TimeSpan Interval, DateTime Now)
		{
			if (Changed) Last = Now;
			Changed = false;
			// Time left as minutes:seconds, zero once overdue: 90 seconds left shows "1:30".
			TimeSpan left = (Next > Now) ? Next - Now : TimeSpan.Zero;
			Timer.Text = string.Format(CultureInfo.CurrentCulture, "{0}:{1:00}", (int)left.TotalMinutes, left.Seconds);
			// Whole intervals since the last good upload: with a 10-minute interval, 5 minutes
			// gives 0 and OK, 25 gives 2 and aging, 35 gives 3 and old; a zero interval counts as
			// none missed.
			long missed = (Interval.Ticks > 0) ? (Now - Last).Ticks / Interval.Ticks : 0;
			Timer.ForeColor = mTimerColors[(int)Math.Min(2, Math.Max(0, missed - 1))];
		}

		/// <summary>
		/// The upload sample in English units: temperature and humidity of the upload sensors (RH
		/// taken to the upload temperature when they differ), pressure, wind and UV live, the
		/// 2-minute wind, 10-minute gust and rain totals from the log. False when the options hold
		/// the upload back for want of valid data.
		/// </summary>
		private bool GetUploadData(WMR100DataRecord Data, DateTime Now, out WxUgndData U)
		{
			WsdlServerSettings ss = WsdlServerSettings.Default;
			TemperatureUnit tu = mWxDataUnits.Temperature;
			U = new WxUgndData();
			U.Utc = Now;
			// Validity comes from the data manager by channel; readings of invalid channels are
			// not converted.
			U.TempValid = mDataManager.TemperatureValid(mUploadTempIndex);
			U.DewPtRhValid = mDataManager.TemperatureValid(mUploadRhIndex);
			if (U.TempValid) U.TempF = WxTemperatureUnit.Convert(Data.Temperatures[mUploadTempIndex].Temperature, tu, TemperatureUnit.degF);
			if (U.DewPtRhValid)
			{
				// The frost point is sent with the dew point value.
				U.DewPtF = U.FrostPtF = WxTemperatureUnit.Convert(Data.Temperatures[mUploadRhIndex].DewPoint, tu, TemperatureUnit.degF);
				U.RH = Data.Temperatures[mUploadRhIndex].RH;
				if (mAdjustRhToUploadTemp && U.TempValid && (mUploadRhIndex != mUploadTempIndex))
				{
					// Humidity is recomputed from the upload temperature and this channel's dew
					// point, with the station pressure.
					U.RH = Moisture.RH(U.TempF, U.DewPtF, Data.StationBarometer, false);
				}
			}
			PressureUnit pu = mWxDataUnits.Pressure;
			// Pressure is valid whenever the station pressure is not NaN; QFE is station pressure,
			// QNH comes from the atmosphere and the sea-level value from the station, all in
			// inches of mercury.
			U.BaroValid = !double.IsNaN(Data.StationBarometer);
			U.BaroQfe = WxPressureUnit.Convert(Data.StationBarometer, pu, PressureUnit.inHg);
			U.BaroQnh = WxPressureUnit.Convert(mAtmosphere.QNH(Data.StationBarometer), pu, PressureUnit.inHg);
			U.BaroIn = U.BaroSlp = WxPressureUnit.Convert(Data.QnhBarometer, pu, PressureUnit.inHg);
			U.WindValid = mDataManager.WindValid;
			if (U.WindValid)
			{
				SpeedUnit su = mWxDataUnits.Wind;
				WindReport r;
				// The 2-minute average and 10-minute gust come from the log's METAR data; when
				// that is missing or has a NaN speed, the live readings stand in for both.
				if (!mLog.GetMetarData(out r) || double.IsNaN(r.Speed))
				{
					r.Speed = Data.AverageSpeed;
					r.Direction = r.GustDirection = Data.Direction;
					r.GustSpeed = Data.GustSpeed;
				}
				U.WindMph = WxSpeedUnit.Convert(Data.AverageSpeed, su, SpeedUnit.mi_per_hr);
				// Bearings are rounded to whole degrees: 247.6 gives 248.
				U.WindDeg = (int)Math.Round(Data.Direction);
				U.Wind2MinAvgMph = WxSpeedUnit.Convert(r.Speed, su, SpeedUnit.mi_per_hr);
				U.Wind2MinAvgDeg = r.Direction;
				U.Wind10MinGustMph = WxSpeedUnit.Convert(r.GustSpeed, su, SpeedUnit.mi_per_hr);
				U.Wind10MinGustDeg = (int)Math.Round(r.GustDirection);
			}
			U.RainValid = mDataManager.RainValid;
			if (U.RainValid)
			{
				double hour, day, day24, total;
				LengthUnit lu = mWxDataUnits.Rain;
				// The log supplies the totals under the daily rain reset settings; they are
				// converted to inches below.
				mLog.GetRainData(ss.DailyRainResetHour, ss.DailyRainResetUtcOffset, ss.DailyRainResetHourIsLocalTime,
					out U.RainSince, out hour, out day, out day24, out total);
				U.RainThisHourIn = WxLengthUnit.Convert(hour, lu, LengthUnit.ins);
				U.RainTodayIn = WxLengthUnit.Convert(day, lu, LengthUnit.ins);
				U.RainLast24Hours = WxLengthUnit.Convert(day24, lu, LengthUnit.ins);
				U.AnnualRainIn = WxLengthUnit.Convert(total, lu, LengthUnit.ins);
			}
			U.UvValid = mDataManager.UvValid;
			// The UV index is passed as read; UvValid tells the uploader whether to use it.
			U.UvIndex = Data.Uv;
			// With a valid temperature required, a missing one stops the sample and logs the
			// warning only once until a sample passes again.
			if (ss.ValidTempRqd4Upload && !U.TempValid)
			{
				if (mUploadSensorWarningEnabled) LogMessage("The upload temperature sensor has no valid reading: uploads wait for it.");
				mUploadSensorWarningEnabled = false;
				return false;
			}
			mUploadSensorWarningEnabled = true;
			// With the all-valid option, temperature, humidity, pressure, wind and rain must each
			// be valid; otherwise any sample that got this far is sent.
			return !ss.UploadRequiresAllValidData || (U.TempValid && U.DewPtRhValid && U.BaroValid && U.WindValid && U.RainValid);
		}

		/// <summary>
		/// An upload's answer: a good one counts and restarts the age of its timer; a failure is
		/// logged and, when fatal (every failure with fatal upload errors enabled), stops that
		/// upload until its options change.
		/// </summary>
		private void UploadAnswered(WxUgndEventArgs e, string Name, ref int Counter, System.Windows.Forms.Label Count, ref DateTime Last, ref bool Enabled)
		{
			// Success bumps the counter and restarts the timer's age.
			if (e.Okay)
			{
				Counter++;
				Count.Text = Counter.ToString(CultureInfo.CurrentCulture);
				Last = DateTime.UtcNow;
				return;
			}
			string msg = Name + " upload failed: " + e.ErrorDescription;
			if (!string.IsNullOrEmpty(e.ErrorDetails)) msg += "\r\n" + e.ErrorDetails;
			// Enabled refers to the calling upload's own enable flag, so a stop affects that
			// upload only; its Setup method re-reads the option when settings change.
			if (e.Fatal || WsdlServerSettings.Default.EnableFatalUploadErrors)
			{
				Enabled = false;
				msg += "\r\n" + Name + " uploads are stopped until their options change.";
			}
			LogMessage(msg);
		}

		private void WebUploadCallback(object sender, WxUgndEventArgs e)
		{
			if (InvokeRequired)
			{
				// Answers after shutdown are dropped instead of being posted to a closing window.
				if (mRunning) BeginInvoke(new WxUgndDelegate(WebUploadCallback), sender, e);
				return;
			}
			UploadAnswered(e, "Weather Underground", ref mUploadCounter, lbWxUgndCnt, ref mLastWebUpload, ref mWxUgndUploadEnabled);
			// Removes the answered sample, which is the queue head.
			mWxUgndUploadQ.Dequeue();
			// A stopped upload drops its waiting samples.
			if (!mWxUgndUploadEnabled) mWxUgndUploadQ.Clear();
			// The next waiting sample is sent; it stays at the head until its own answer arrives.
			if (mWxUgndUploadQ.Count > 0) mWebUpload.Upload(mWxUgndUploadQ.Peek());
		}

		private void PwsUploadCallback(object sender, WxUgndEventArgs e)
		{
			if (InvokeRequired)
			{
				if (mRunning) BeginInvoke(new WxUgndDelegate(PwsUploadCallback), sender, e);
				return;
			}
			UploadAnswered(e, "PWSweather", ref mPwsUploadCounter, lbPwsCnt, ref mLastPwsUpload, ref mPwsUploadEnabled);
			mPwsUploadQ.Dequeue();
			if (!mPwsUploadEnabled) mPwsUploadQ.Clear();
			if (mPwsUploadQ.Count > 0) mPwsUpload.Upload(mPwsUploadQ.Peek());
		}

		private void CwopUploadCallback(object sender, WxUgndEventArgs e)
		{
			if (InvokeRequired)
			{
				if (mRunning) BeginInvoke(new WxUgndDelegate(CwopUploadCallback), sender, e);
				return;
			}
			// CWOP has no queue; each sample is sent straight from RunUploads.
			UploadAnswered(e, "CWOP", ref mCwopUploadCounter, lbCwopCnt, ref mLastCwopUpload, ref mCwopUploadEnabled);
		}

		private void FtpUploadCallback(object sender, WxUgndEventArgs e)
		{
			if (InvokeRequired)
			{
				if (mRunning) BeginInvoke(new WxUgndDelegate(FtpUploadCallback), sender, e);
				return;
			}
			// The FTP answer only counts or stops FTP; the worker thread sets its own next
			// deadline.
			UploadAnswered(e, "FTP", ref mFTPuploadCounter, lbFtpCnt, ref mLastFtpUpload, ref mFTPUploadEnabled);
		}

		/// <summary>
		/// The FTP worker thread: starts the preprocessor program FtpPreprocessTime seconds before
		/// each upload, then draws the upload graphs and hands the uploader the page data.
		/// </summary>
		private void FtpDataGenerator()
		{
			bool preprocessed = false;
			while (mRunning)
			{
				// Polls four times a second.
				Thread.Sleep(250);
				DateTime now = DateTime.UtcNow;
				// While FTP is off nothing is prepared; the deadlines keep their values and, if
				// already passed, fall due at once when it is on again.
				if (!mFTPUploadEnabled) continue;
				// Runs once per upload cycle; the flag resets after each upload.
				if (!preprocessed && (now >= mNextFtpPreprocess))
				{
					preprocessed = true;
					RunFtpPreprocessor();
				}
				if (now < mNextFtpUpload) continue;
				// The next times count from now: an upload at 10:00 with a 15-minute interval and
				// a 30-second lead gives 10:15:00 and 10:14:30.
				mNextFtpUpload = now + mFtpUploadInterval;
				mNextFtpPreprocess = mNextFtpUpload - mFtpPreprocessInterval;
				preprocessed = false;
				try
				{
					// The log and the data belong to the window's thread.
					FTPUploadData data = (FTPUploadData)Invoke(new Func<FTPUploadData>(GetFtpUploadData));
					string msgs;
					// The graphics are drawn here on the worker thread; a failure is logged and
					// the upload goes ahead.
					if (!mWxGraphs.GenerateUploadGraphics(out data.GraphInfo, out msgs)) LogMessage(msgs);
					mFtpUploader.Upload(data);
				}
				catch (Exception e)
				{
					// After the window closed there is no one to tell.
					if (mRunning) LogMessage("FTP upload failed: " + e.Message);
				}
			}
		}

		private void RunFtpPreprocessor()
		{
			string path = WsdlServerSettings.Default.FtpPreprocessorPath;
			// No path set means no preprocessor.
			if (string.IsNullOrEmpty(path)) return;
			try
			{
				ProcessStartInfo start = new ProcessStartInfo(path);
				// Without the shell, the path must name an executable program.
				start.UseShellExecute = false;
				// The program is not waited for; Dispose releases only the process handle.
				Process.Start(start).Dispose();
			}
			catch (Exception e)
			{
				LogMessage("Could not start the FTP preprocessor " + path + ": " + e.Message);
			}
		}

		/// <summary>
		/// The page data: live data, the upload sample, today's extremes and the rates (one hour,
		/// pressure over three hours).
		/// </summary>
		private FTPUploadData GetFtpUploadData()
		{
			// Runs on the window thread through Invoke; the trend results are taken as returned,
			// even when a trend fails.
			FTPUploadData d = new FTPUploadData();
			double[] t, td;
			double baro, rain;
			d.Raw = mDataManager.RawData;
			GetUploadData(d.Raw, DateTime.UtcNow, out d.WxUgnd);
			d.Minimums = mDailyMinimums;
			d.Maximums = mDailyMaximums;
			WxRates.ComputeTrends(60, mLog, d.Raw.Temperatures.Length, mLog.UseBucketTips, out t, out td, out baro, out rain);
			d.Rates.Temperature = t;
			d.Rates.DewPoint = td;
			d.Rates.Rain = rain;
			WxRates.ComputeTrends(180, mLog, 1, mLog.UseBucketTips, out t, out td, out baro, out rain);
			// Three-hour pressure change, as in UpdateRates.
			d.Rates.QnhBarometer = baro * 3;
			return d;
		}
		private SteamGaugeSpecFiles[] mSteamGaugeSpecs;

		/// <summary>
		/// Gauge specs come from SteamGauges in the start folder (without them the Gauges menu is
		/// hidden); the saved windows marked open-at-once open now.
		/// </summary>
		private void InitSteamGauges()
		{
			// The specs are looked for under the current directory, which can differ from the
			// program folder.
			string dir = System.IO.Directory.GetCurrentDirectory() + "\\SteamGauges";
			if (!SteamGaugeSpecConfig.SpecFilesExist(dir))
			{
				tsmiGauges.Visible = false;
				LogMessage("No steam gauge specifications in " + dir);
				return;
			}
			mSteamGaugeSpecs = SteamGaugeSpecConfig.ParseSteamGaugeConfig(dir, "SteamGauges.txt");
			System.Collections.Specialized.StringCollection saved = WsdlClientSettings.Default.SteamGaugeWindows;
			// Open-at-once windows are opened only with a GUI.
			for (int i = 0; mGuiEnabled && (saved != null) && (i < saved.Count); i++)
			{
				if (SteamGaugeWindow.ParseState(saved[i]).OpenAtOnce) OpenSteamGaugeWindow(i);
			}
		}

		/// <summary>
		/// Opens the gauge window of settings slot Index (-1: a new window); the run loop feeds it
		/// while it is open.
		/// </summary>
		private void OpenSteamGaugeWindow(int Index)
		{
			SteamGaugeWindow w = new SteamGaugeWindow(mSteamGaugeSpecs, mDataManager.RawData, mWxDataUnits, mWxDisplayUnits, Index);
			w.Icon = Icon;
			// The window removes itself from the update list when it closes.
			w.FormClosed += delegate { mSteamGaugeWindows.Remove(w); };
			mSteamGaugeWindows.Add(w);
			mNextAlmanacUpdate = DateTime.UtcNow; // almanac gauges get theirs on the next tick
			w.Show();
		}

		/// <summary>
		/// Each run loop tick: live data, with today's temperature extremes, and a step of the
		/// pointers' animation.
		/// </summary>
		private void UpdateSteamGauges(WMR100DataRecord Data)
		{
			WMR100ValidityRecord valid;
			valid.Barometer = !double.IsNaN(Data.StationBarometer);
			valid.Wind = mDataManager.WindValid;
			valid.Rain = mDataManager.RainValid;
			valid.Uv = mDataManager.UvValid;
			valid.Temperatures = new bool[Data.Temperatures.Length];
			for (int i = 0; i < valid.Temperatures.Length; i++) valid.Temperatures[i] = mDataManager.TemperatureValid(i);
			// The min and max records start as copies of the live data; only their temperatures
			// are replaced with today's extremes.
			WMR100DataRecord min = Data.Clone(), max = Data.Clone();
			if ((mDailyMinimums != null) && (mDailyMinimums.Length > 0))
			{
				// The last element of each extremes array is taken as today's.
				WxTemperatureRecord[] lo = mDailyMinimums[mDailyMinimums.Length - 1].Temperatures, hi = mDailyMaximums[mDailyMaximums.Length - 1].Temperatures;
				// Copies as many channels as both have.
				Array.Copy(lo, min.Temperatures, Math.Min(lo.Length, min.Temperatures.Length));
				Array.Copy(hi, max.Temperatures, Math.Min(hi.Length, max.Temperatures.Length));
			}
			foreach (SteamGaugeWindow w in mSteamGaugeWindows)
			{
				w.UpdateData(Data, valid, min, max);
				w.UpdateAnimation();
			}
		}

		/// <summary>
		/// Positions for the advanced almanac gauge, in the order of its rows.
		/// </summary>
		private CelestialBodyInfo[] GaugeBodies()
		{
			CelestialBody[] order = { CelestialBody.Sun, CelestialBody.Mercury, CelestialBody.Venus, CelestialBody.Moon, CelestialBody.Mars,
				CelestialBody.Jupiter, CelestialBody.Saturn, CelestialBody.Uranus, CelestialBody.Neptune, CelestialBody.Pluto };
			CelestialBodyInfo[] bodies = new CelestialBodyInfo[order.Length];
			// Positions are computed for the current UTC time.
			for (int i = 0; i < order.Length; i++) mGaugeAlmanac.CelestialBodyInfo(DateTime.UtcNow, order[i], out bodies[i]);
			return bodies;
		}

		private void tsmiCreateGauge_Click(object sender, EventArgs e)
		{
			OpenSteamGaugeWindow(-1);
		}

		/// <summary>
		/// Open, Copy and Delete list the saved gauge windows by title.
		/// </summary>
		private void GaugesMenuOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem[] menus = { tsmiOpenGauges, tsmiCopyGauge, tsmiDeleteGauge };
			EventHandler[] clicks = { OpenGaugeClick, CopyGaugeClick, DeleteGaugeClick };
			System.Collections.Specialized.StringCollection saved = WsdlClientSettings.Default.SteamGaugeWindows;
			// The three lists are rebuilt at each opening; each item's Tag holds its slot in the
			// saved windows list.
			for (int m = 0; m < menus.Length; m++)
			{
				menus[m].DropDownItems.Clear();
				for (int i = 0; (saved != null) && (i < saved.Count); i++)
				{
					menus[m].DropDownItems.Add(SteamGaugeWindow.ParseState(saved[i]).Title, null, clicks[m]).Tag = i;
				}
			}
		}

		private void OpenGaugeClick(object sender, EventArgs e)
		{
			int index = (int)((ToolStripItem)sender).Tag;
			foreach (SteamGaugeWindow w in mSteamGaugeWindows)
			{
				// A window already open for that slot is brought forward instead of being opened
				// twice.
				if (w.Index == index) { w.Activate(); return; }
			}
			OpenSteamGaugeWindow(index);
		}

		private void CopyGaugeClick(object sender, EventArgs e)
		{
			System.Collections.Specialized.StringCollection saved = WsdlClientSettings.Default.SteamGaugeWindows;
			// The copy is appended as a new slot with the same saved state, saved, and opened.
			saved.Add(saved[(int)((ToolStripItem)sender).Tag]);
			WsdlClientSettings.Default.SteamGaugeWindows = saved;
			WsdlClientSettings.Default.Save();
			OpenSteamGaugeWindow(saved.Count - 1);
		}

		private void DeleteGaugeClick(object sender, EventArgs e)
		{
			int index = (int)((ToolStripItem)sender).Tag;
			if (WxMessageBox.Show("Do you want to delete the gauge window\n\"" + ((ToolStripItem)sender).Text + "\" ?", "Confirm Delete",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
			// The slots after it move down one, so their open windows open again at the new slot.
			List<int> reopen = new List<int>();
			// Iterates over a copy because closing a window removes it from mSteamGaugeWindows;
			// with windows open at slots 0, 1 and 3, deleting 1 keeps 0, closes 1, and reopens 3
			// at slot 2.
			foreach (SteamGaugeWindow w in mSteamGaugeWindows.ToArray())
			{
				if (w.Index < index) continue;
				if (w.Index > index) reopen.Add(w.Index - 1);
				w.Close();
			}
			WsdlClientSettings.Default.SteamGaugeWindows.RemoveAt(index);
			WsdlClientSettings.Default.Save();
			foreach (int i in reopen) OpenSteamGaugeWindow(i);
		}

		/// <summary>
		/// The current skin: the colours of WsdlGraphicsSettings and WsdlClientSettings gathered in
		/// WsdlSkin, as text.
		/// </summary>
		private string CurrentSkinXml()
		{
			// WsdlSkin is filled from both settings classes, then serialized with tab indentation.
			WsdlXml.CopySettingsObject(WsdlGraphicsSettings.Default, WsdlSkin.Default);
			WsdlXml.CopySettingsObject(WsdlClientSettings.Default, WsdlSkin.Default);
			return WsdlXml.SerializeSettingsObject(WsdlSkin.Default, "\t");
		}

		/// <summary>
		/// Save, Load and Delete list the skins of WsdlClientSettings.SkinNames (their text at the
		/// same place in SkinXml); Save starts with Create New Skin.
		/// </summary>
		private void SkinsMenuOpening(object sender, EventArgs e)
		{
			// Rebuilt at each opening; SkinNames and SkinXml are parallel lists matched by index.
			tsmiSaveSkin.DropDownItems.Clear();
			tsmiLoadSkin.DropDownItems.Clear();
			tsmiDeleteSkin.DropDownItems.Clear();
			tsmiSaveSkin.DropDownItems.Add(WMR100WxStationStrings.CreateNewSkin, null, NewSkinClick);
			tsmiSaveSkin.DropDownItems.Add(new ToolStripSeparator());
			foreach (string name in WsdlClientSettings.Default.SkinNames)
			{
				tsmiSaveSkin.DropDownItems.Add(name, null, SaveSkinClick);
				tsmiLoadSkin.DropDownItems.Add(name, null, LoadSkinClick);
				tsmiDeleteSkin.DropDownItems.Add(name, null, DeleteSkinClick);
			}
		}

		private void NewSkinClick(object sender, EventArgs e)
		{
			SimpleTextEntry entry = new SimpleTextEntry();
			entry.Text = WMR100WxStationStrings.CreateNewSkin;
			entry.Instructions = "Enter a name for the new skin";
			// The name dialog is not modal; the skin is saved when it closes with OK and a name
			// that is not blank after trimming.
			entry.FormClosed += delegate
			{
				if (entry.Ok && (entry.UserText.Trim().Length > 0)) SaveSkin(entry.UserText.Trim());
			};
			entry.Show();
		}

		private void SaveSkinClick(object sender, EventArgs e)
		{
			string name = ((ToolStripItem)sender).Text;
			if (WxMessageBox.Show("Do you want to overwrite the skin named\n\"" + name + "\" ?", "Confirm Overwrite",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) SaveSkin(name);
		}

		private void SaveSkin(string Name)
		{
			WsdlClientSettings cs = WsdlClientSettings.Default;
			string xml = CurrentSkinXml();
			// A new name is appended to both lists, an existing one has its text overwritten in
			// place, which keeps the two lists aligned.
			int i = cs.SkinNames.IndexOf(Name);
			if (i < 0)
			{
				cs.SkinNames.Add(Name);
				cs.SkinXml.Add(xml);
			}
			else cs.SkinXml[i] = xml;
			WsdlSkin.Default.Save();
			cs.Save();
			LogMessage("Skin \"" + Name + "\" saved.");
		}

		/// <summary>
		/// The skin's colours go to the graph and window settings, and the window and graphs take
		/// them at once.
		/// </summary>
		private void LoadSkinClick(object sender, EventArgs e)
		{
			WsdlClientSettings cs = WsdlClientSettings.Default;
			// The clicked item's text finds the skin's index; its text fills WsdlSkin, whose
			// colours then go to the graph and client settings.
			WsdlXml.DeserializeSettingsObject(cs.SkinXml[cs.SkinNames.IndexOf(((ToolStripItem)sender).Text)], "\t", WsdlSkin.Default);
			WsdlXml.CopySettingsObject(WsdlSkin.Default, WsdlGraphicsSettings.Default);
			WsdlXml.CopySettingsObject(WsdlSkin.Default, cs);
			WsdlSkin.Default.Save();
			WsdlGraphicsSettings.Default.Save();
			cs.Save();
			// The window and graphs take the new colours at once.
			SetWindowColors();
			NewGraphLayout(this, e);
		}

		private void DeleteSkinClick(object sender, EventArgs e)
		{
			WsdlClientSettings cs = WsdlClientSettings.Default;
			string name = ((ToolStripItem)sender).Text;
			if (WxMessageBox.Show("Do you want to delete the skin named\n\"" + name + "\" ?", "Confirm Delete",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
			int i = cs.SkinNames.IndexOf(name);
			// Both lists lose the same index.
			cs.SkinNames.RemoveAt(i);
			cs.SkinXml.RemoveAt(i);
			cs.Save();
		}

		private void CopySkinToClipboard(object sender, EventArgs e)
		{
			// The hidden text box made in the constructor does the clipboard copy.
			mClipboardCopyTextBox.Text = CurrentSkinXml();
			mClipboardCopyTextBox.SelectAll();
			mClipboardCopyTextBox.Copy();
		}

		/// <summary>
		/// Puts the default skins (Default, Dark, Light) back, over skins of the same names.
		/// </summary>
		private void RestoreDefaultSkins(object sender, EventArgs e)
		{
			if (WxMessageBox.Show("Restore the default skins?\nSaved skins of the same names are replaced.", "Restore Default Skins",
				MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
			WsdlClientSettings cs = WsdlClientSettings.Default;
			// The settings' default values hold the shipped skins as XML-serialized string
			// collections; they are read back and merged by name.
			System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Specialized.StringCollection));
			System.Collections.Specialized.StringCollection names = (System.Collections.Specialized.StringCollection)xs.Deserialize(
				new System.IO.StringReader((string)cs.Properties["SkinNames"].DefaultValue));
			System.Collections.Specialized.StringCollection xml = (System.Collections.Specialized.StringCollection)xs.Deserialize(
				new System.IO.StringReader((string)cs.Properties["SkinXml"].DefaultValue));
			for (int i = 0; i < names.Count; i++)
			{
				int j = cs.SkinNames.IndexOf(names[i]);
				// Missing names are appended, existing ones overwritten.
				if (j < 0)
				{
					cs.SkinNames.Add(names[i]);
					cs.SkinXml.Add(xml[i]);
				}
				else cs.SkinXml[j] = xml[i];
			}
			cs.Save();
		}

		private void SkinsHelpClick(object sender, EventArgs e)
		{
			WxMessageBox.Show("A skin holds all window and graph colours under a name.\n\n" +
				"Save Skin keeps the current colours (Create New Skin asks for a name), Load Skin applies a saved skin, " +
				"Delete Skin removes one and Restore Default Skins brings back Default, Dark and Light.\n\n" +
				"The colours themselves are set in Tools > Program Options.",
				"Skins", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void GaugesHelpClick(object sender, EventArgs e)
		{
			WxMessageBox.Show("Steam gauges show the live data on dials, in windows of their own.\n\n" +
				"New Gauge opens an empty window: right-click it to add gauges, set its title, background and labels, " +
				"move the gauges (Layout Mode), have it open at the start (Open at Once) and save its layout.\n\n" +
				"Open Saved Gauges, Copy Gauge and Delete Gauge work on the saved windows.",
				"Steam Gauges", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void userManualToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WxMessageBox.Show("The window shows the live station data, the upload counters and graphs of the weather log " +
				"(right-click a graph for its own menu).\n\n" +
				"File: daily extremes log, exit.\n" +
				"View: the sensor of each temperature panel, SLP or QNH, compass points, battery details, messages.\n" +
				"Tools: program and web options, processed log, normal temperature, manual rain counter, calibration, " +
				"rain gauge maintenance.\n" +
				"Skins and Gauges: see Help > Skins and Help > Steam Gauges.",
				"User's Manual", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			WxMessageBox.Show("Weather Station Data Logger (WSDL)\nVersion " + Assembly.GetExecutingAssembly().GetName().Version.ToString(),
				"About WSDL", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Battery and signal details; its slots are the wireless sensors, then wind, rain and UV.
		/// </summary>
		private void btnBatteryDetail_Click(object sender, EventArgs e)
		{
			bool uv = WsdlServerSettings.Default.UvSensorEnable;
			BatteryStatus status = new BatteryStatus(ref mDataManager, mWxStationHardware == WxStationHardware.Arduino, uv);
			List<string> names = new List<string>();
			System.Collections.Specialized.StringCollection sensors = WsdlServerSettings.Default.SensorNames;
			// Names start at channel 1, and a channel without a name shows its number: with four
			// channels and two names the list reads the name of channel 1, "2", "3", then Wind and
			// Rain, and UV when enabled.
			for (int i = 1; i < mDataManager.SensorCount; i++) names.Add(i < sensors.Count ? sensors[i] : i.ToString(CultureInfo.CurrentCulture));
			names.AddRange(uv ? new string[] { "Wind", "Rain", "UV" } : new string[] { "Wind", "Rain" });
			status.SetSensorNames(names.ToArray());
			status.Show();
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The options window is not modal; NewOptions runs when it reports saved options.
			WxOptionsForm options = new WxOptionsForm(mLog.ContainsBucketTips, mClientEnabled);
			options.NewOptionsEvent += new NewOptionsHandler(NewOptions);
			options.Show();
		}

		/// <summary>
		/// Saved program options. A new rain calibration (or all options reset) ends the program and
		/// a new station, log folder, culture or log units restart it, as the dialog has told; the
		/// rest is applied at once as at the start.
		/// </summary>
		private void NewOptions(object sender, NewOptionsEventArgs e)
		{
			if (e.RainCalChanged)
			{
				// Closing runs FormClosing, which saves every settings class.
				Close();
				return;
			}
			if (e.StationHardwareChanged || e.LogDirectoryChanged || e.LogUnitsChanged)
			{
				// Restart closes this instance and starts a new one, which rebuilds everything
				// from the new settings.
				Application.Restart();
				return;
			}
			// Repeats the constructor's setup steps for the settings that can change while
			// running.
			LoadSettings();
			SetWindowColors();
			mLog.DisplayUnits = mWxGraphs.DisplayUnits = mWxDisplayUnits;
			gbUV.Visible = WsdlServerSettings.Default.UvSensorEnable;
			tsmiManualRain.Visible = mManualRainInputEnabled;
			SetupAtmosphere();
			SetupAlmanac(ref mFtpAlmanac);
			SetupAlmanac(ref mGaugeAlmanac);
			// The parsers reread their calibration, and each uploader its options.
			CalibrationChanged(sender, e);
			NewInternetOptions(sender, e);
			ApplyTempDisplaySettings();
			NewGraphLayout(this, e);
		}

		private void internetOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			InternetOptionsForm options = new InternetOptionsForm(mClientEnabled, ref mFtpAlmanac);
			options.NewOptionsEvent += new NewOptionsHandler(NewInternetOptions);
			options.Show();
		}

		private void NewInternetOptions(object sender, NewOptionsEventArgs e)
		{
			// Each setup re-reads its options, sets its Changed flag, and can re-enable an upload
			// stopped after a failure.
			SetupWxUgndUploader();
			SetupPwsUploader();
			SetupCwopUploader();
			SetupFtpUploader();
		}

		/// <summary>
		/// DailyExtremes-(dates).csv in the log folder.
		/// </summary>
		private void writeDailyExtremesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string path = "", name = "";
			// The log fills in the folder and file name it wrote.
			LogMessage(mLog.WriteDailyExtremes(ref path, ref name) ? "Daily extremes written to " + path + name : "Could not write the daily extremes log.");
		}

		private void writeProcessedLogToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			dialog.InitialDirectory = WsdlServerSettings.Default.LogFilePath;
			dialog.FileName = "ProcessedLog.csv";
			// A cancelled dialog writes nothing.
			if (dialog.ShowDialog(this) != DialogResult.OK) return;
			LogMessage((mLog.WriteProcessedLog(dialog.FileName) ? "Processed log written to " : "Could not write the processed log to ") + dialog.FileName);
		}

		private void normalTemperatureCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new NormalTemperatureCalculator().Show();
		}
		private void wirelessSensorManagerArduinoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SensorMgmt mgr = new SensorMgmt();
			// Saved table changes reach the running parser through ArduinoSensorTablesUpdated.
			mgr.SensorTablesUpdated += new EventHandler(ArduinoSensorTablesUpdated);
			mgr.LoadSensorTables();
			mgr.Show(this);
		}

		private void ArduinoSensorTablesUpdated(object sender, EventArgs e)
		{
			// Without a parser, as on a client, there is nothing to reload.
			if (mArduinoParser == null) return;
			string emsg;
			bool ok;
			// Locked against ArduinoReader, which parses with these tables on its own thread.
			lock (mArduinoParser)
			{
				ok = mArduinoParser.LoadSensorTables(out emsg);
			}
			if (!ok) LogMessage("Error occurred during load of Arduino sensor tables.\r\n" + emsg);
		}

		private void clearAllArduinoSensorsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Remove every Arduino sensor from the sensor tables?", "Clear All Arduino Sensors",
				MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
			// Both tables are replaced by empty ones, saved, and reloaded into the parser.
			WsdlServerSettings.Default.SensorRfCodeTable = new SensorRfIdTable().CreateEmptyTable();
			WsdlServerSettings.Default.SensorChannelTable = new SensorChannelTable().CreateEmptyTable();
			WsdlServerSettings.Default.Save();
			ArduinoSensorTablesUpdated(this, e);
			LogMessage("All Arduino sensors cleared.");
		}
		/// <summary>
		/// The rain counter total, entered in display units; text that is not a number changes
		/// nothing.
		/// </summary>
		private void manualRainInputToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string unit = WxLengthUnit.ToString(mWxDisplayUnits.Rain);
			SimpleTextEntry entry = new SimpleTextEntry();
			entry.Text = tsmiManualRain.Text;
			entry.Instructions = "Enter the rain counter total in " + unit;
			entry.FormClosed += delegate
			{
				double total;
				// Parsed in the current culture, so a comma-decimal culture takes "1,25"; cancel,
				// or text that is not a number, leaves everything as it was.
				if (!entry.Ok || !double.TryParse(entry.UserText, NumberStyles.Float, CultureInfo.CurrentCulture, out total)) return;
				// Converted from display to data units: 1.25 in becomes 31.75 mm when the data
				// unit is millimetres.
				mManualRainInput = WxLengthUnit.Convert(total, mWxDisplayUnits.Rain, mWxDataUnits.Rain);
				mDataManager.ManualRainInput(mManualRainInput);
				updateRainLabels(mDataManager.RawData);
				LogMessage("Manual rain counter set to " + entry.UserText + " " + unit);
			};
			entry.Show();
		}

		private void editMultiPointCalibrationDataToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MultiPointCalInput calibration = new MultiPointCalInput();
			calibration.CalibrationChangedEvent += new EventHandler(CalibrationChanged);
			calibration.Show();
		}

		private void CalibrationChanged(object sender, EventArgs e)
		{
			// Each parser that exists updates its calibration factors.
			if (mWMR100Parser != null) mWMR100Parser.UpdateCalibrationFactors();
			if (mWMR200Parser != null) mWMR200Parser.UpdateCalibrationFactors();
			if (mArduinoParser != null) mArduinoParser.UpdateCalibrationFactors();
		}

		private void rainGaugeMaintenanceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The menu item's check state is the new setting; it is saved and passed to the log
			// and each parser, then the label and check are synced from the saved value.
			bool maintenance = tsmiRainGaugeMaintenance.Checked;
			WsdlServerSettings.Default.RainGaugeMaintenance = maintenance;
			WsdlServerSettings.Default.Save();
			mLog.RainGaugeDownForMaintenance = maintenance;
			if (mArduinoParser != null) mArduinoParser.RainGaugeMaintenance = maintenance;
			if (mWMR100Parser != null) mWMR100Parser.RainGaugeMaintenance = maintenance;
			if (mWMR200Parser != null) mWMR200Parser.RainGaugeMaintenance = maintenance;
			UpdateRainMaintenanceSetting();
		}

		private void sLPToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetBarometerDisplay(false);
		}

		private void qNHToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetBarometerDisplay(true);
		}

		private void SetBarometerDisplay(bool Qnh)
		{
			WsdlClientSettings.Default.DisplayQnh = mDisplayQnh = Qnh;
			WsdlClientSettings.Default.Save();
			qNHToolStripMenuItem.Checked = Qnh;
			sLPToolStripMenuItem.Checked = !Qnh;
			// Updates the QNH/SLP label; the reading itself follows on the next tick.
			ApplyTempDisplaySettings();
		}

		private void menuCompassPoints_Click(object sender, EventArgs e)
		{
			// Toggles and saves the choice; WindText uses it from the next tick.
			tsmiViewCompassPoints.Checked = WsdlClientSettings.Default.DisplayCompassPoints = mDisplayCompassPoints = !mDisplayCompassPoints;
			WsdlClientSettings.Default.Save();
		}

		/// <summary>
		/// Left and Right list the temperature sensors by name, the one each panel shows checked.
		/// </summary>
		private void TempSensorMenuOpening(object sender, EventArgs e)
		{
			System.Collections.Specialized.StringCollection names = WsdlServerSettings.Default.SensorNames;
			ToolStripMenuItem[] menus = { tsmiLeftTemp, tsmiRightTemp };
			int[] shown = { mLeftTemperatureSensorIndex, mRightTemperatureSensorIndex };
			for (int m = 0; m < menus.Length; m++)
			{
				menus[m].DropDownItems.Clear();
				// One entry per data manager channel, named from the sensor names or numbered,
				// with the panel's current choice checked.
				for (int i = 0; i < mDataManager.SensorCount; i++)
				{
					ToolStripMenuItem item = new ToolStripMenuItem(i < names.Count ? names[i] : i.ToString(CultureInfo.CurrentCulture), null, TempSensorClick);
					item.Tag = i;
					item.Checked = (i == shown[m]);
					menus[m].DropDownItems.Add(item);
				}
			}
		}

		private void TempSensorClick(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// The item's parent menu tells which panel it belongs to; the choice is saved.
			if (item.OwnerItem == tsmiLeftTemp) WsdlClientSettings.Default.LeftTempSensorIndex = mLeftTemperatureSensorIndex = (int)item.Tag;
			else WsdlClientSettings.Default.RightTempSensorIndex = mRightTemperatureSensorIndex = (int)item.Tag;
			WsdlClientSettings.Default.Save();
			ApplyTempDisplaySettings();
			// Rates are refreshed unless this is a client with no records yet.
			if (!mRemoteWeatherLog || (mLog.Size > 0)) UpdateRates(mDataManager.RawData);
		}
		#endregion
	}
}
