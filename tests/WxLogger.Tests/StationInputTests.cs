/*
 * Runs the main form WMR100WxStation in-process against HID reports read from a text file named by
 * WSDL_USB_INPUT. It drives the form's private run loop by reflection and checks its labels, its
 * message list and the last row of WxLog.csv. Reports() turns raw WMR100 or WMR200 records into
 * that text, and Run() points the settings at a fresh folder, creates the log, starts the form and
 * resets the settings afterwards. The last two tests start WxLogger.exe as a separate mono
 * process, with a written user.config, a preload library and serial simulators, and wait for its
 * first new log row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	// Station input of the main form: reports through the USB stand-in, the form's handlers and its run loop.
	public class StationInputTests
	{
		static string Dir()
		{
			// The trailing slash lets callers join file names to the folder by plain
			// concatenation.
			string dir = Path.Combine(Path.GetTempPath(), "wx12-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(dir);
			return dir;
		}

		// records with their checksum (record Bad's one off by one), split into HID reports (count byte, 7 payload bytes)
		static string Reports(bool Wmr100, int Bad, params byte[][] Records)
		{
			List<byte> stream = new List<byte>();
			for (int i = 0; i < Records.Length; i++)
			{
				byte[] r = Records[i];
				// For WMR100 each record is preceded by FF FF and one more pair closes the stream;
				// WMR200 records are written back to back.
				if (Wmr100) stream.AddRange(new byte[] { 0xFF, 0xFF });
				// The checksum is the plain byte sum, stored low byte first, and Bad = -1 matches
				// no index, so every sum is right. Example: 00 46 F5 33 F8 33 sums to 665 = 0x299
				// and is followed by 99 02.
				int sum = r.Sum(b => b) + (i == Bad ? 1 : 0);
				stream.AddRange(r.Concat(new byte[] { (byte)sum, (byte)(sum >> 8) }));
			}
			if (Wmr100) stream.AddRange(new byte[] { 0xFF, 0xFF });
			string text = "";
			// Each report carries up to seven stream bytes after a count byte and is zero-padded
			// to seven. That record with WMR100 framing is 12 bytes, giving one report with count
			// 07 and one with count 05 ending in two zero bytes.
			for (int i = 0; i < stream.Count; i += 7)
			{
				byte[] p = stream.Skip(i).Take(7).ToArray();
				text += "report 00 " + p.Length.ToString("X2") + " " + BitConverter.ToString(p.Concat(new byte[7 - p.Length]).ToArray()).Replace('-', ' ') + "\n";
			}
			return text;
		}

		// Starts the form on the reports as its USB device, runs the loop once with the log minute due,
		// and returns the last row of WxLog.csv; Check looks at the window before it closes.
		static string Run(bool Wmr200, string Reports, Action<WMR100WxStation.WMR100WxStation> Check)
		{
			string dir = Dir();
			File.WriteAllText(dir + "usb.txt", Reports);
			Environment.SetEnvironmentVariable("WSDL_USB_INPUT", dir + "usb.txt");
			Environment.SetEnvironmentVariable("WSDL_USB_SENT", dir + "sent.txt");
			WsdlServerSettings s = WsdlServerSettings.Default;
			s.LogFilePath = dir;
			s.LogFileBackupPath = dir + "b/";
			s.LastLogBackupTime = DateTime.UtcNow;
			s.ArduinoEnabled = false;
			s.WMR200Enabled = Wmr200;
			// Loads, and may create, WxLog.csv in the new folder before the form opens, so the row
			// read at the end lands in this folder's log.
			new WxLog(WxDataConstants.DataUnits, WxUnits.Default, false).Load(DateTime.MinValue, out bool created, out int n);
			WMR100WxStation.WMR100WxStation form = new WMR100WxStation.WMR100WxStation(WsdlRunMode.Standalone);
			try
			{
				IntPtr handle = form.Handle; // the USB stand-in finds its device
				// Pauses one second after the handle exists so the reports can be taken in before
				// the loop is run.
				Thread.Sleep(1000);
				Type t = form.GetType();
				// Setting mNextLogUpdate to MinValue makes a log update due on this run of
				// RunLoopTimeEvent, so a row is written.
				t.GetField("mNextLogUpdate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.MinValue);
				MethodInfo loop = t.GetMethod("RunLoopTimeEvent", BindingFlags.Instance | BindingFlags.NonPublic);
				loop.Invoke(form, new object[] { null, EventArgs.Empty });
				// Processes pending window messages before the sent file and the labels are
				// checked.
				Application.DoEvents();
				// The form's first message to the device, recorded as a line in sent.txt, must
				// match this exact hex text.
				Assert.Equal("00 01 D0 08 01 00 00 00 00", File.ReadAllLines(dir + "sent.txt")[0]);
				Check(form);
				// the watchdog: PC ready again after five minutes without a report
				t.GetField("mLastUsbMessage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.UtcNow.AddMinutes(-6));
				loop.Invoke(form, new object[] { null, EventArgs.Empty });
				// Pushing mLastUsbMessage six minutes back, past the five-minute limit, must make
				// the loop send once more, giving sent.txt a second line.
				Assert.Equal(2, File.ReadAllLines(dir + "sent.txt").Length);
			}
			finally
			{
				form.Show();
				form.Close();
				Environment.SetEnvironmentVariable("WSDL_USB_INPUT", null);
				// Reset returns the user settings to their defaults, undoing the paths and station
				// flags set above.
				s.Reset();
			}
			return File.ReadAllLines(dir + "WxLog.csv").Last();
		}

		// lbIndoor* show the left sensor (channel 1), lbOutdoor* the right one (0)
		static string Text(WMR100WxStation.WMR100WxStation Form, string Label)
		{
			// Reads the private field named Label by reflection; a wrong name makes GetField
			// return null and the call throw.
			return ((Control)Form.GetType().GetField(Label, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form)).Text;
		}

		[Fact]
		public void Wmr100ReportsShowAndAreLoggedAndABadChecksumIsRefused()
		{
			// Record 1, the channel 0 temperature, gets a checksum one too high, so channel 0
			// never shows and the message list gets a checksum error.
			string usb = Reports(true, 1,
				new byte[] { 0x00, 0x42, 0x01, 0xD7, 0x00, 0x2D, 0x5B, 0x00, 0x00, 0x00 },	// ch 1: 21.5 C, 45 %
				new byte[] { 0x00, 0x44, 0x00, 0x19, 0x80 },								// ch 0: -2.5 C, bad checksum
				new byte[] { 0x00, 0x46, 0xF5, 0x33, 0xF8, 0x33 },							// 1013 mb
				new byte[] { 0x00, 0x48, 0x04, 0x00, 0x1E, 0x20, 0x01, 0x00, 0x00 },		// E, gust 3.0, average 1.8 m/s
				new byte[] { 0x00, 0x41, 0x0C, 0x00, 0x05, 0x00, 0x0C, 0x00, 0x96, 0x00, 0, 0, 1, 1, 20 });	// 0.12 in/h, total 1.50 in
			string row = Run(false, usb, f =>
			{
				// 21.5 °C shows as 70.7 °F and 1013 mb as 29.91; the outdoor label stays empty
				// because the channel 0 record was refused.
				Assert.Equal(new[] { "70.7°F", "45%", "", "29.91" }, new[] { Text(f, "lbIndoorTemp"), Text(f, "lbIndoorRH"), Text(f, "lbOutdoorTemp"), Text(f, "lbBaroAlt") });
				// An average of 1.8 m/s and a gust of 3.0 m/s show as 3.5 and 5.8, which is knots,
				// after the direction 090.
				Assert.StartsWith("090 3.5G5.8", Text(f, "lbWind"));
				Assert.Contains(((ListBox)f.GetType().GetField("lb_message", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).Items.Cast<string>(), l => l.EndsWith("Checksum error!"));
			});
			Assert.Matches(",29.914,30.002,5.8,90,3.5,90,0.120,1.500,,,,,70.7,4[0-9.]+,45$", row);
		}

		[Fact]
		public void Wmr200RecordsShowAndAreLogged()
		{
			DateTime t = DateTime.Now;
			// Each WMR200 record carries the current local time as minute, hour, day, month and
			// year minus 2000.
			byte[] time = { (byte)t.Minute, (byte)t.Hour, (byte)t.Day, (byte)t.Month, (byte)(t.Year - 2000) };
			// A record is its type byte, its length, the five time bytes and its data. The length
			// also counts the two checksum bytes, e.g. 0xD7 with seven data bytes is 2 + 5 + 7 + 2
			// = 16.
			Func<byte, byte, byte[], byte[]> rec = (id, len, data) => new byte[] { id, len }.Concat(time).Concat(data).ToArray();
			string row = Run(true, Reports(false, -1,
				rec(0xD7, 16, new byte[] { 0x01, 0xD7, 0x00, 0x2D, 0x00, 0x00, 0x00 }),
				rec(0xD6, 13, new byte[] { 0xF5, 0x33, 0xF8, 0x33 }),
				rec(0xD3, 16, new byte[] { 0x04, 0x00, 0x1E, 0x20, 0x01, 0x00, 0x00 }),
				rec(0xD4, 22, new byte[] { 0x0C, 0x00, 0x05, 0x00, 0x0C, 0x00, 0x96, 0x00, 0, 0, 1, 1, 20 })), f =>
				Assert.Equal(new[] { "70.7°F", "29.91" }, new[] { Text(f, "lbIndoorTemp"), Text(f, "lbBaroAlt") }));
			// The same row as in the WMR100 test shows that both station types end in the same
			// logged values.
			Assert.Matches(",29.914,30.002,5.8,90,3.5,90,0.120,1.500,,,,,70.7,4[0-9.]+,45$", row);
		}

		// The Arduino run loop's checks on the data manager: a channel whose battery went from low to OK is logged once,
		// and the signal statistics name only the sensors heard.
		[Fact]
		public void ArduinoBatteryChangeAndSignalStatisticsAreLogged()
		{
			string dir = Dir();
			WsdlServerSettings s = WsdlServerSettings.Default;
			s.LogFilePath = dir;
			s.LogFileBackupPath = dir + "b/";
			s.LastLogBackupTime = DateTime.UtcNow;
			s.ArduinoEnabled = true;
			// The port is a path where nothing is created; the test writes readings straight into
			// the data manager instead.
			s.ArduinoComPort = dir + "none";
			new WxLog(WxDataConstants.DataUnits, WxUnits.Default, false).Load(DateTime.MinValue, out bool created, out int n);
			WMR100WxStation.WMR100WxStation form = new WMR100WxStation.WMR100WxStation(WsdlRunMode.Standalone);
			try
			{
				WMR100DataManager data = Ui.Get<WMR100DataManager>(form, "mDataManager");
				ListBox messages = Ui.Get<ListBox>(form, "lb_message");
				// one run of the loop with the battery check and the statistics due; the messages it logs
				Func<string[]> loop = () =>
				{
					// Counts the messages first so the lambda returns only what this run of the
					// loop adds.
					int before = messages.Items.Count;
					// Both times are set to MinValue on every call, so the battery check and the
					// signal statistics are due each time.
					foreach (string f in new[] { "mNextArduinoBatteryChange", "mNextWirelessStatUpdate" })
						form.GetType().GetField(f, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.MinValue);
					Ui.Call(form, "RunLoopTimeEvent", null, EventArgs.Empty);
					return messages.Items.Cast<string>().Skip(before).ToArray();
				};
				data.UpdateTemperature(1, 21.5, 9.1, 45, false);
				data.UpdateTemperature(0, -2.5, -2.5, 100, false);
				data.UpdateSignalStrength(WmrDataBlockType.Temperature, 1, -71);
				data.UpdateSignalStrength(WmrDataBlockType.Temperature, 0, -88);
				data.UpdateWind(true, 3, 1.8, 90);
				data.UpdateSignalStrength(WmrDataBlockType.Wind, 0, -64);
				string[] first = loop();
				Assert.DoesNotContain(first, l => l.Contains("Battery changed"));
				// The statistics line lists channel 0, channel 1 and wind with the strengths set
				// above.
				Assert.Contains(first, l => l.EndsWith("Wireless sensor signal (dBm): ch0 -88 ch1 -71 wind -64"));
				data.UpdateTemperature(1, 21.5, 9.1, 45, true);
				// After channel 1 is updated with its last argument true, one run logs exactly one
				// battery message and the next run logs none.
				Assert.Single(loop(), l => l.EndsWith("Battery changed in the sensor on channel 1"));
				Assert.DoesNotContain(loop(), l => l.Contains("Battery changed"));
			}
			finally
			{
				form.Show();
				form.Close();
				s.Reset();
			}
		}

		static string Setting(string Name, string Value)
		{
			// Builds one string-serialized user setting element; Table below builds an
			// Xml-serialized string array with one string element per row.
			return "<setting name=\"" + Name + "\" serializeAs=\"String\"><value>" + Value + "</value></setting>";
		}

		static string Table(string Name, params string[] Rows)
		{
			return "<setting name=\"" + Name + "\" serializeAs=\"Xml\"><value><ArrayOfString>" + string.Concat(Rows.Select(r => "<string>" + r + "</string>")) + "</ArrayOfString></value></setting>";
		}

		// Starts the program on its settings, USB reports and the simulators (<dir>/<name>/ttyV0) on a log whose temperature of
		// 12 hours ago lets it compute SLP; returns the row it logs after its first minute.
		static string RunProgram(string Settings, string Usb, params string[] Simulators)
		{
			string dir = StationDeviceTests.TempDir() + "/", exe = Path.Combine(StationDeviceTests.Bin, "WxLogger.exe");
			WsdlServerSettings.Default.LogFilePath = dir;
			WxLog log = new WxLog(WxDataConstants.DataUnits, WxUnits.Default, false);
			log.Load(DateTime.MinValue, out bool created, out int n);
			WxStationRecord r = new WxStationRecord();
			r.Temperatures = new WxTemperatureRecord[] { new WxTemperatureRecord(), new WxTemperatureRecord { Temperature = 10, DewPoint = 5, RH = 70 } };
			// Logs the same reading twice, 12.1 hours and 0.05 hours (3 minutes) ago, with only
			// its time changed between the two.
			foreach (double h in new[] { 12.1, 0.05 })
			{
				r.When = DateTime.UtcNow.AddHours(-h);
				log.Add(r, 0.03937, out string line);
			}
			// Puts this process's settings back to defaults once the seed log is written.
			WsdlServerSettings.Default.Reset();
			// The config goes under XDG_DATA_HOME in a folder named WxLogger.exe_Url_ followed by
			// the lowercase hex SHA-1 of the exe's file URL, which is where the started program is
			// expected to read its user settings.
			string config = dir + "x/WxLogger/WxLogger.exe_Url_" + BitConverter.ToString(new System.Security.Cryptography.SHA1Managed()
				.ComputeHash(System.Text.Encoding.UTF8.GetBytes("file://" + exe))).Replace("-", "").ToLowerInvariant() + "/user.config";
			Directory.CreateDirectory(Path.GetDirectoryName(config));
			// Every config sets LogFilePath, LogFileBackupPath and OverrideWmr100Slp, then adds
			// the caller's settings with each "DIR/" replaced by the temp folder path.
			File.WriteAllText(config, "<configuration><configSections><sectionGroup name=\"userSettings\" type=\"System.Configuration.UserSettingsGroup, System\">"
				+ "<section name=\"WMR100WxStation.WsdlServerSettings\" type=\"System.Configuration.ClientSettingsSection, System\" /></sectionGroup></configSections>"
				+ "<userSettings><WMR100WxStation.WsdlServerSettings>" + Setting("LogFilePath", dir) + Setting("LogFileBackupPath", dir + "b/")
				+ Setting("OverrideWmr100Slp", "True") + Settings.Replace("DIR/", dir) + "</WMR100WxStation.WsdlServerSettings></userSettings></configuration>");
			Process.Start("gcc", "-shared -fPIC -o \"" + dir + "shim.so\" \"" + StationDeviceTests.Serial + "/ptyshim.c\" -ldl").WaitForExit();
			List<Process> sims = new List<Process>();
			foreach (string sim in Simulators)
			{
				Directory.CreateDirectory(dir + sim);
				// Each simulator gets its own subfolder, so its port is <dir>/<name>/ttyV0, as the
				// caller's settings name it.
				sims.Add(StationDeviceTests.Simulator(dir + sim, sim + ".py\" ."));
			}
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\"");
			psi.UseShellExecute = false;
			// HOME and XDG_DATA_HOME point the program at the temp folder, where the config above
			// was written.
			psi.EnvironmentVariables["HOME"] = dir;
			psi.EnvironmentVariables["XDG_DATA_HOME"] = dir + "x";
			psi.EnvironmentVariables["LD_PRELOAD"] = dir + "shim.so";
			if (Usb != null)
			{
				File.WriteAllText(dir + "usb.txt", Usb);
				psi.EnvironmentVariables["WSDL_USB_INPUT"] = dir + "usb.txt";
			}
			sims.Add(Process.Start(psi));
			string[] rows = File.ReadAllLines(dir + "WxLog.csv");
			// Takes up to 100 one-second polls for WxLog.csv to gain a row over the count read
			// just after start, then stops every process, the program included.
			for (int i = 0; i < 100 && File.ReadAllLines(dir + "WxLog.csv").Length == rows.Length; i++) Thread.Sleep(1000);
			sims.ForEach(StationDeviceTests.Stop);
			return File.ReadAllLines(dir + "WxLog.csv").Last();
		}

		[Fact]
		public void ArduinoSensorsAreLogged()
		{
			// No rain sensor is in the tables, and the rain fields of the expected row are empty.
			string row = RunProgram(Setting("ArduinoComPort", "DIR/arduino/ttyV0") + Table("SensorIdTable", "ID,Type(s),Model(s)", "1D20,T+H,THGR122N", "1984,W,WGR800")
				+ Table("SensorRfCodeTable", "ID,Ch,RC,S/N", "1d20,1,5a,1", "1984,0,33,2")
				+ Table("SensorChannelTable", "S/N,Model,Battery Change,WSDL Channel,WSDL Name,Comments", "1,THGR122N,2020-01-01,1,Outdoor,"),
				null, "arduino");
			// the receiver's own barometer: 1013.2 mb
			Assert.Matches(",29.920,29.920,5.8,90,3.5,90,,,,,,,70.7,4[0-9.]+,45$", row);
		}

		[Fact]
		public void WeatherJackPressureReplacesTheStations()
		{
			// Arduino input is turned off and WeatherJack input on, while the USB input still
			// delivers the station's 1013 mb record.
			string row = RunProgram(Setting("ArduinoEnabled", "False") + Setting("WeatherJackEnabled", "True") + Setting("WeatherJackComPort", "DIR/weatherjack/ttyV0"),
				Reports(true, -1, new byte[] { 0x00, 0x46, 0xF5, 0x33, 0xF8, 0x33 }), "weatherjack");
			// 650 mb + 0.13508306 * 2700 + (22 - 25) degC * 0.145 mb/degC = 1014.29 mb, not the station's 1013
			Assert.Contains(",29.952,29.952,", row);
		}
	}
}
