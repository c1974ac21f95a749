/*
 * Starts the main window on a prepared ten-record log and checks what it loads, shows and writes.
 * MainFormFixture builds the log and sets the settings before the window's constructor runs,
 * exposes private fields through Get, and runs one run-loop pass on demand. xUnit shares one
 * fixture among all tests of a class, so those tests see each other's appended records. Dispose
 * closes the window, resets the server settings and deletes the folder.
 */
using System;
using System.IO;
using System.Reflection;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	// The main form started in standalone mode on a log made here (USB station, no device), with fresh client and graph settings.
	public class MainFormFixture : IDisposable
	{
		public string Dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
		public WMR100WxStation.WMR100WxStation Form;

		public MainFormFixture()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Ui.TempDir());
			WsdlServerSettings.Default.LogFilePath = Dir;
			WsdlServerSettings.Default.LogFileBackupPath = Dir + "b/";
			WsdlServerSettings.Default.ArduinoEnabled = false;
			// Marks the log as just backed up. RunLoopBacksUpTheLog moves this time back to make a
			// backup due.
			WsdlServerSettings.Default.LastLogBackupTime = DateTime.UtcNow;
			WsdlClientSettings.Default.Reset();
			WsdlGraphicsSettings.Default.Reset();
			WxLog log = new WxLog(WxDataConstants.DataUnits, WxUnits.Default, false);
			bool created;
			int n;
			log.Load(DateTime.MinValue, out created, out n);
			WxStationRecord r = new WxStationRecord();
			r.Temperatures = new WxTemperatureRecord[2];
			string line;
			// Ten records 15 minutes apart, oldest first: Qnh falls from 1010 at 150 minutes back
			// to 1001 at 15 minutes back, so log[9] holds 1001.
			for (int i = 10; i > 0; i--)
			{
				r.When = DateTime.UtcNow.AddMinutes(-15 * i);
				r.QnhBarometer = r.StationBarometer = 1000 + i;
				log.Add(r, 0.03937, out line);
			}
			Form = new WMR100WxStation.WMR100WxStation(WsdlRunMode.Standalone);
		}

		public object Get(string Name)
		{
			return typeof(WMR100WxStation.WMR100WxStation).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
		}

		// one pass of the run loop with the log minute due
		public void RunLoopPass()
		{
			Type t = typeof(WMR100WxStation.WMR100WxStation);
			// A next log time of MinValue makes the log write due on this pass.
			t.GetField("mNextLogUpdate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, DateTime.MinValue);
			t.GetMethod("RunLoopTimeEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { null, EventArgs.Empty });
		}

		public void Dispose()
		{
			Form.Show();
			Form.Close();
			WsdlServerSettings.Default.Reset();
			Directory.Delete(Dir, true);
		}
	}

	public class MainFormTests : IClassFixture<MainFormFixture>
	{
		MainFormFixture F;

		public MainFormTests(MainFormFixture f)
		{
			F = f;
		}

		[Fact]
		public void StandaloneStartLoadsTheLog()
		{
			WxLog log = (WxLog)F.Get("mLog");
			Assert.Equal(10, log.Size);
			Assert.Equal(1001, log[9].QnhBarometer, 1);
			// the start shows the 1-hour temperature and 3-hour pressure rates of the log
			F.Form.Show();
			System.Windows.Forms.Label qnh = (System.Windows.Forms.Label)F.Get("lbQnhRate");
			Assert.True(qnh.Visible && ((System.Windows.Forms.Label)F.Get("lbOutdoorTempRate")).Visible);
			// The falling Qnh series must give a negative rate, shown as -0.35.
			Assert.Equal(-0.35, double.Parse(qnh.Text), 2);
		}

		[Fact]
		public void RunLoopWritesARecordFromTheDataManager()
		{
			((WMR100DataManager)F.Get("mDataManager")).UpdateTemperature(0, 20.0, 10.0, 52, true);
			F.RunLoopPass();
			string[] lines = File.ReadAllLines(F.Dir + "WxLog.csv");
			Assert.Contains(",68.0,50.0,52", lines[lines.Length - 1]);
		}

		[Fact]
		public void RunLoopBacksUpTheLog()
		{
			WsdlServerSettings.Default.LastLogBackupTime = new DateTime(2000, 1, 1);
			F.RunLoopPass();
			// An old backup time makes the pass copy the log to exactly one WxLog-*.csv under b/.
			Assert.Single(Directory.GetFiles(F.Dir + "b/", "WxLog-*.csv"));
		}
	}
}
