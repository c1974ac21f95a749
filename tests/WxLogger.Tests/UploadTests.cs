/*
 * Tests the upload classes against local server scripts from stubs/servers that log what they
 * receive: Ascii85 and the FtpSiteInfo text form, WxUgnd over HTTP, Cwop over a TCP login, and
 * FtpUploader over FTP and SFTP. Each uploader reports through UploadResponseEvent, which Callback
 * stores and signals, and a test calls Result once for each upload it waits on. Sample() supplies
 * the same readings to every upload.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using DalleRo;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class UploadTests
	{
		WxUgndEventArgs mResult;
		/// <summary>
		/// The AutoResetEvent clears itself when Result's wait returns, so a second upload needs a
		/// new callback before the next Result passes.
		/// </summary>
		AutoResetEvent mDone = new AutoResetEvent(false);
		/// <summary>
		/// Stays null and is passed by reference to each uploader and its Setup.
		/// </summary>
		DialupInternetConnection mDialup = null;

		void Callback(object sender, WxUgndEventArgs e)
		{
			mResult = e;
			mDone.Set();
		}

		WxUgndEventArgs Result()
		{
			Assert.True(mDone.WaitOne(60000));
			return mResult;
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wxup-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Starts a loopback stand-in of stubs/servers; its first line ends with the port.
		static Process Server(out int port, string script, string args)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs parent folders from the test binaries until one contains a stubs folder.
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
				dir = Path.GetDirectoryName(dir);
			ProcessStartInfo psi = new ProcessStartInfo(script.EndsWith(".py") ? "/usr/bin/python3" : "/bin/sh",
				Path.Combine(dir, "stubs/servers", script) + " " + args);
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			Process p = Process.Start(psi);
			// The port is the last number on the script's first line, with a trailing period
			// allowed: a line ending "port 40511." gives 40511.
			port = int.Parse(Regex.Match(p.StandardOutput.ReadLine(), @"(\d+)\.?$").Groups[1].Value);
			return p;
		}

		static int ClosedPort()
		{
			// Port 0 lets the system pick a free port; the listener is stopped at once, so a later
			// connection to that port is expected to be refused.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		// The sample readings of the options dialog's Test buttons.
		static WxUgndData Sample()
		{
			WxUgndData u;
			u.Utc = new DateTime(2026, 3, 7, 14, 5, 0);
			u.BaroValid = u.RainValid = u.TempValid = u.DewPtRhValid = u.WindValid = u.UvValid = true;
			u.TempF = 60;
			u.DewPtF = u.FrostPtF = 58;
			u.RH = 98;
			u.BaroIn = u.BaroQfe = u.BaroQnh = u.BaroSlp = 29.92;
			u.WindMph = 10;
			u.WindDeg = 292;
			u.Wind2MinAvgMph = 3.5;
			u.Wind2MinAvgDeg = 275;
			u.Wind10MinGustMph = 18;
			u.Wind10MinGustDeg = 302;
			u.RainThisHourIn = u.RainLast24Hours = 0.27;
			u.AnnualRainIn = 33.33;
			u.RainSince = DateTime.Now;
			u.RainTodayIn = 3.289;
			u.UvIndex = 6;
			return u;
		}

		[Fact]
		public void Ascii85RoundTripAndSitePasswords()
		{
			Ascii85 a = new Ascii85();
			Assert.Equal("<~9jqo^F*2M7/c~>", a.ObfuscateText("Man sure."));
			// In Ascii85 z stands for four zero bytes, and ClarifyText returns null for text
			// without the <~ ~> marks.
			Assert.Equal("\0\0\0\0Man sure.", a.ClarifyText("<~z9jqo^F*2M7/c~>"));
			Assert.Null(a.ClarifyText("9jqo^"));
			FtpSiteInfo site = new FtpSiteInfo { Url = "127.0.0.1:21", UserId = "u", Password = "Pässwörd ~x" };
			string line = site.ToString();
			// The site text must not hold the password as typed, yet TryParse gets it back with
			// its non-ASCII letters intact.
			Assert.DoesNotContain("Pässwörd", line);
			FtpSiteInfo back;
			Assert.True(FtpSiteInfo.TryParse(line, out back));
			Assert.Equal("Pässwörd ~x", back.Password);
			// Text that is not Ascii85 is kept as typed.
			Assert.True(FtpSiteInfo.TryParse("h\tu\tplain{pw}\tTrue\tFalse\tFalse", out back));
			Assert.Equal("plain{pw}", back.Password);
		}

		[Fact]
		public void WxUgndSendsValidFieldsAndReportsRefusedConnection()
		{
			string log = Path.Combine(TempDir(), "http.log");
			int port;
			using (Process server = Server(out port, "standin.py", "http " + log))
			{
				try
				{
					WxUgnd w = new WxUgnd(ref mDialup);
					w.UploadResponseEvent += Callback;
					WxUgndData u = Sample();
					// With UvValid false, the query checked below has no UV field.
					u.UvValid = false;
					// The password is passed as Ascii85 without marks, and the query shows it
					// decoded and URL-escaped as p%20w.
					w.Setup("http://127.0.0.1:" + port + "/pwsupdate.php", false, ref mDialup, "KTX1", new Ascii85 { EnforceMarks = false }.ObfuscateText("p w"), "000", true);
					w.Upload(u);
					Assert.True(Result().Okay);
					// Rain today of 3.289 is rounded to 3.29, and softwaretype is wsdl followed by
					// the version argument 000.
					Assert.Equal("/pwsupdate.php?ID=KTX1&PASSWORD=p%20w&dateutc=2026-03-07%2014%3A05%3A00&tempf=60.0&dewptf=58.0&humidity=98&baromin=29.92"
						+ "&windspeedmph=10.0&winddir=292&windgustmph=18.0&windgustdir=302&windspdmph_avg2m=3.5&winddir_avg2m=275"
						+ "&rainin=0.27&dailyrainin=3.29&yearrainin=33.33&softwaretype=wsdl000&action=updateraw\n", File.ReadAllText(log));

					// EndUpload is called before the uploader is set up again for the second site.
					w.EndUpload();
					w.Setup("http://127.0.0.1:" + ClosedPort() + "/x", true, ref mDialup, "KTX1", "pw", "000", false);
					w.Upload(u);
					WxUgndEventArgs r = Result();
					Assert.False(r.Okay);
					Assert.Contains("refused", r.ErrorDetails);
				}
				finally
				{
					server.Kill();
				}
			}
		}

		[Fact]
		public void CwopLogsInAndSendsOneWeatherPacket()
		{
			string log = Path.Combine(TempDir(), "aprs.log");
			int port;
			using (Process server = Server(out port, "standin.py", "aprs " + log))
			{
				try
				{
					Cwop c = new Cwop(ref mDialup);
					c.UploadResponseEvent += Callback;
					c.Setup("CW0001", 28.5555, -98.6543, 328, "127.0.0.1", port, ref mDialup, "WSDL Test", "OS");
					c.Upload(Sample());
					Assert.True(Result().Okay);
					// Waits up to 50 polls of 100 ms for the server to log both the login line and
					// the packet.
					for (int i = 0; i < 50 && File.ReadAllLines(log).Length < 2; i++)
						Thread.Sleep(100);
					// Position 28.5555, -98.6543 becomes 2833.33N and 09839.26W in degrees and
					// minutes. 275/004 is the 2-minute average wind of 3.5 mph rounded, r027 and
					// p027 the hour and 24-hour rain in hundredths, P329 today's 3.289 in, and
					// b10132 the 29.92 inHg as 1013.2 mb in tenths.
					Assert.Equal(new string[] { "user CW0001 pass -1 vers WSDL Test OS",
						"CW0001>APRS,TCPIP*:@071405z2833.33N/09839.26W_275/004g018t060r027p027P329h98b10132" }, File.ReadAllLines(log));
				}
				finally
				{
					server.Kill();
				}
			}
		}

		// Builds the pages of Items in Dir and sends them to Site with FtpUploader, for Honolulu, whose daylight spans
		// UTC midnight all the year.
		WxUgndEventArgs Ftp(string Dir, FtpSiteInfo Site, StringCollection Items)
		{
			Almanac almanac = new Almanac(Path.Combine(Dir, "none.bin"), 28.5, -98.6, 100);
			FtpUploader up = new FtpUploader(ref almanac, ref mDialup);
			up.UploadResponseEvent += Callback;
			StaticHtmlInfo info = new StaticHtmlInfo();
			info.DefaultOutputPath = Dir;
			info.CwopId = "cw0001";
			info.WxUgndId = "ktx1";
			info.Location = "Here";
			info.Latitude = 21.3;
			info.Longitude = -157.9;
			info.DataUnits = WxUnits.English;
			info.DisplayUnits = WxUnits.Default;
			FTPUploadData data = new FTPUploadData();
			data.Raw = new WMR100DataRecord();
			data.Raw.Temperatures = new WxTemperatureRecord[1];
			data.WxUgnd = Sample();
			FtpConfiguration cfg = new FtpConfiguration();
			StringCollection sites = new StringCollection();
			sites.Add(Site.ToString());
			// Each item is tab-separated: template, local output, site URL and remote name. The
			// site list holds the one site whose URL the items name.
			cfg.Load(sites, Items);
			up.Setup(info, cfg, ref mDialup);
			up.Upload(data);
			return Result();
		}

		[Fact]
		public void FtpUploaderSendsFilledPageAndAwekasFileAndReportsBadLogin()
		{
			string dir = TempDir(), served = TempDir();
			File.WriteAllText(Path.Combine(dir, "page.tpl"), "<p>[WuId] [cwopid] [HoursDaylight]</p>");
			int port;
			using (Process server = Server(out port, "standin.py", "ftp " + served + " wx pw"))
			{
				try
				{
					FtpSiteInfo site = new FtpSiteInfo { Url = "127.0.0.1:" + port, UserId = "wx", Password = "pw", UsePassiveFtp = true };
					StringCollection items = new StringCollection();
					items.Add(Path.Combine(dir, "page.tpl") + "\t" + Path.Combine(dir, "page.htm") + "\t" + site.Url + "\tpage.htm");
					// The @awekas@ item has no template path; it leads to awekas_wl.htm on the
					// server, which is checked below.
					items.Add("@awekas@\t1\t" + site.Url + "\t");
					WxUgndEventArgs r = Ftp(dir, site, items);
					Assert.True(r.Okay, r.ErrorDetails);
					// The ids come out upper-case, and the daylight length must read 10 to 13
					// hours.
					Assert.Matches("^<p>KTX1 CW0001 1[0-3]:[0-5][0-9]</p>$", File.ReadAllText(Path.Combine(served, "page.htm")).Trim());
					Assert.StartsWith("AWEKAS_Template_start<br>", File.ReadAllText(Path.Combine(served, "awekas_wl.htm")));
					site.Password = "bad";
					r = Ftp(dir, site, items);
					Assert.False(r.Okay);
					// 530 is the FTP reply for a failed login, so the wrong password must show up
					// in the error details.
					Assert.Contains("530", r.ErrorDetails);
				}
				finally
				{
					server.Kill();
				}
			}
		}

		[Fact]
		public void FtpUploaderSendsToSftpSite()
		{
			string dir = TempDir(), served = TempDir();
			File.WriteAllText(Path.Combine(dir, "cam.jpg"), "jpeg");
			int port;
			using (Process server = Server(out port, "sftp.sh", served + " " + ClosedPort() + " pw"))
			{
				try
				{
					FtpSiteInfo site = new FtpSiteInfo { Url = "127.0.0.1:" + port, UserId = "wxsftp", Password = "pw", UseSftp = true };
					StringCollection items = new StringCollection();
					// With an empty template field, cam.jpg is sent unchanged, as the check of its
					// content below shows.
					items.Add("\t" + Path.Combine(dir, "cam.jpg") + "\t" + site.Url + "\tcam.jpg");
					WxUgndEventArgs r = Ftp(dir, site, items);
					Assert.True(r.Okay, r.ErrorDetails);
					Assert.Equal("jpeg", File.ReadAllText(Path.Combine(served, "cam.jpg")));
				}
				finally
				{
					server.Kill();
				}
			}
		}
	}
}
