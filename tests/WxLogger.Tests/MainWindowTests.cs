/*
 * Runs the real main window against local processes. Three Python servers record HTTP, APRS and
 * FTP traffic, the window's run loop is made due by writing its next-time fields, and the window
 * is pumped until counters and messages show the uploads finished. A second test starts a
 * service-mode window and a client-mode window on free loopback ports, and the client must receive
 * the server's log, live readings and forwarded messages. Settings change in memory only and are
 * dropped by Reload in finally.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WMR100WxStation;
using WxLoggerClientServerInterface;
using Xunit;

namespace WxLogger.Tests
{
	// The main window from its constructor: uploads from the run loop, a server and a client.
	public class MainWindowTests
	{
		static MainWindowTests()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
		}

		static object Get(object o, string name)
		{
			// Get and Set reach non-public instance fields of the object's runtime type.
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static void Set(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
		}

		static void Pump(Func<bool> done)
		{
			// DoEvents lets timers, socket callbacks and window messages run on this thread
			// between polls. done is checked every 20 ms for up to 30 seconds and must hold at the
			// end.
			for (DateTime end = DateTime.UtcNow.AddSeconds(30); !done() && DateTime.UtcNow < end; Thread.Sleep(20))
				Application.DoEvents();
			Assert.True(done());
		}

		static string Messages(Form f)
		{
			return string.Join("\n", ((ListBox)Get(f, "lb_message")).Items.Cast<object>());
		}

		static int FreePort()
		{
			// Port 0 lets the system choose a free port. The listener stops at once, so the port
			// is known to be free only when it is read.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wxmain-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Loopback stand-in of stubs/servers/standin.py; it prints its port first.
		static Process StandIn(string args, out int port)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries to the nearest folder that holds stubs.
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir);
			ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", Path.Combine(dir, "stubs/servers/standin.py") + " " + args);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = Process.Start(psi);
			// The script prints its listening port on its first output line, and this read blocks
			// until that line arrives.
			port = int.Parse(p.StandardOutput.ReadLine());
			return p;
		}

		// Settings of a run in memory only (the window saves nothing unless it is closed).
		static WsdlServerSettings Settings(string dir)
		{
			foreach (ApplicationSettingsBase a in new ApplicationSettingsBase[] { WsdlServerSettings.Default,
				WsdlClientSettings.Default, WsdlGraphicsSettings.Default, FtpGraphicsSettings.Default })
			{
				// Reload drops in-memory changes left by earlier tests. Each settings class gets
				// Migrated set to true, and the application settings get Upgraded.
				a.Reload();
				a["Migrated"] = true;
			}
			WMR100WxStation.Properties.Settings.Default.Upgraded = true;
			WsdlServerSettings s = WsdlServerSettings.Default;
			s.LogFilePath = dir;
			s.LogFileBackupPath = dir + "Backups/";
			// The loopback broadcast address keeps the server's UDP broadcasts on this machine.
			s.ServerBroadcastAddress = "127.255.255.255";
			s.ArduinoEnabled = false;
			return s;
		}

		// Without the ephemeris the window would wait in an error box.
		static WMR100WxStation.WMR100WxStation Start(WsdlRunMode mode)
		{
			// Almanac.bin must sit beside the test binaries, and the assertion message names the
			// script that makes it.
			Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Almanac.bin")), "stubs/ephemeris/make.sh first");
			WMR100WxStation.WMR100WxStation f = new WMR100WxStation.WMR100WxStation(mode);
			f.Show();
			return f;
		}

		// Ends the run loop and the FTP thread without the closing (which saves the settings).
		static void Stop(Form f)
		{
			Set(f, "mRunning", false);
			f.Dispose();
		}

		static void Readings(Form f, double tempC)
		{
			WMR100DataManager m = (WMR100DataManager)Get(f, "mDataManager");
			// Channel 1 at tempC with a 10 C dew point and 52% RH, wind 5 gust and 3 average from
			// 270 degrees, and pressures 1000 station and 1013.25 sea level.
			m.UpdateTemperature(1, tempC, 10, 52, true);
			m.UpdateWind(true, 5, 3, 270);
			m.UpdatePressure(1000, 1013.25, WxForecast.Sunny, WxForecast.Sunny);
			m.UpdateRain(true, 0, 0, 0, 1.5, DateTime.UtcNow);
		}

		[Fact]
		public void UploadsGoOutFromTheRunLoopWithTheReadings()
		{
			string dir = TempDir(), served = TempDir();
			int http, aprs, ftp;
			Process[] servers = { StandIn("http " + dir + "http.log", out http), StandIn("aprs " + dir + "aprs.log", out aprs),
				StandIn("ftp " + served + " wx pw", out ftp) };
			WsdlServerSettings s = Settings(dir);
			try
			{
				// All four uploads are enabled. Only PWS points at a port with no listener, so its
				// failure message is expected.
				s.WxUgndEnabled = s.PwsWxEnabled = s.CwopEnabled = s.FtpEnabled = true;
				s.WxUgndUrl = "http://127.0.0.1:" + http + "/wu";
				s.PwsWxUrl = "http://127.0.0.1:" + FreePort() + "/pws";
				s.CwopUrl = "127.0.0.1";
				s.CwopPort = aprs;
				s.CwopId = "CW0001";
				s.FtpFile = dir;
				// One FTP site, tab-separated: host:port, user, password, then three flags.
				s.FtpSites = new StringCollection { "127.0.0.1:" + ftp + "\twx\tpw\tTrue\tFalse\tFalse" };
				File.WriteAllText(dir + "page.tpl", "[Temperature1] [StationBarometer] [SlpBarometer]");
				// One FTP item, tab-separated: template, local output, site, remote name. The
				// template fills as 68.0 for 20 C, 29.53 inHg for the 1000 mb station pressure and
				// 29.92 for 1013.25.
				s.FtpItems = new StringCollection { dir + "page.tpl\t" + dir + "page.htm\t127.0.0.1:" + ftp + "\tpage.htm" };
				// An existing log: a new one is announced in a message box.
				WxLog log = new WxLog(WxDataConstants.DataUnits, WxUnits.Default, false);
				log.GuiEnabled = false;
				bool created;
				int sensors;
				log.Load(DateTime.UtcNow, out created, out sensors);
				WMR100WxStation.WMR100WxStation f = Start(WsdlRunMode.Standalone);
				try
				{
					Readings(f, 20);
					// the log minute too: the 2-minute wind comes from the log
					foreach (string next in new[] { "mNextLogUpdate", "mNextWxUgndUpload", "mNextPwsUpload", "mNextCwopUpload", "mNextFtpUpload" })
						Set(f, next, DateTime.UtcNow);
					// Waits until one WxUgnd, one CWOP and one FTP upload are counted and the PWS
					// failure is listed.
					Pump(() => (int)Get(f, "mUploadCounter") == 1 && (int)Get(f, "mCwopUploadCounter") == 1
						&& (int)Get(f, "mFTPuploadCounter") == 1 && Messages(f).Contains("PWSweather upload failed"));
					// 20 C gives tempf=68.0, the 10 C dew point gives 50.0, 1013.25 mb gives 29.92
					// inHg, and winds 5 and 3 come out as 11.2 and 6.7 mph.
					Assert.Contains("tempf=68.0&dewptf=50.0&humidity=52&baromin=29.92&windspeedmph=6.7&winddir=270&windgustmph=11.2&windgustdir=270&windspdmph_avg2m=6.7&winddir_avg2m=270", File.ReadAllText(dir + "http.log"));
					Assert.Contains(">APRS,TCPIP*:@", File.ReadAllText(dir + "aprs.log"));
					Assert.Contains("t068", File.ReadAllText(dir + "aprs.log"));
					Assert.Equal("68.0 29.53 29.92", File.ReadAllText(served + "page.htm").Trim());
					Assert.Equal("1", ((Label)Get(f, "lbWxUgndCnt")).Text);
				}
				finally
				{
					Stop(f);
				}
			}
			finally
			{
				foreach (Process p in servers) p.Kill();
				s.Reload();
			}
		}

		[Fact]
		public void ClientShowsTheServersLogLiveDataAndMessages()
		{
			WsdlServerSettings s = Settings(TempDir());
			// Free ports for UDP and TCP keep this server apart from any other running server.
			s.ServerUdpPort = FreePort();
			s.ServerTcpPort = FreePort();
			WMR100WxStation.WMR100WxStation server = Start(WsdlRunMode.Service), client = null;
			try
			{
				Readings(server, 21);
				MethodInfo write = server.GetType().GetMethod("WriteLogRecord", BindingFlags.Instance | BindingFlags.NonPublic);
				// Writing one record a minute back gives the server log a row before the client
				// starts, and the client must load that row at once.
				write.Invoke(server, new object[] { ((WMR100DataManager)Get(server, "mDataManager")).RawData, DateTime.UtcNow.AddMinutes(-1) });
				client = Start(WsdlRunMode.Client);
				WxLog log = (WxLog)Get(client, "mLog");
				Assert.Equal(1, log.Size);
				// The server's next log write is due now, so a second row must reach the client's
				// log.
				Set(server, "mNextLogUpdate", DateTime.UtcNow);
				// options a client sends reach the server's window thread, whose message comes back
				Assert.True(ClientServerTests.Put(s.ServerTcpPort, FtpGraphicsSettings.Default));
				WMR100DataManager live = (WMR100DataManager)Get(client, "mDataManager");
				Pump(() => log.Size == 2 && live.TemperatureValid(1) && Messages(client).Contains("A client changed the FTP graphics options."));
				Assert.Equal(21, log[1].Temperatures[1].Temperature);
				Assert.Equal(21, live.RawData.Temperatures[1].Temperature);
				// No UV reading was given, so the client must not mark UV as valid.
				Assert.False(live.UvValid);
			}
			finally
			{
				if (client != null) Stop(client);
				Stop(server);
				s.Reload();
				FtpGraphicsSettings.Default.Reset();
			}
		}
	}
}
