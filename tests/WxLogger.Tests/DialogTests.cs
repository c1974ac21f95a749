/*
 * Drives the program's dialogs with no user present. Each test shows a form, sets its private
 * controls or tables by reflection, calls its click handlers, and then checks the settings,
 * events, labels or files that result. Ui holds the shared helpers: Answer runs a call while a UI
 * timer clicks through any message box it raises, Call and Get reach non-public handlers and
 * fields by name, and TempDir gives each caller a fresh folder. The settings are process-wide
 * singletons, so tests overwrite or reset the values they depend on, and some reset again
 * afterwards so later tests start clean.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WMR100WxStation;
using WMR100WxStationUserControls;
using Xunit;

namespace WxLogger.Tests
{
	static class Ui
	{
		// Runs Body, clicking Button in every message box it opens; returns how many were answered.
		public static int Answer(string Button, Action Body)
		{
			// n counts the clicks made. The tick handler returns after one click, so each tick
			// answers at most one box.
			int n = 0;
			// A Windows Forms timer ticks on the UI thread only while messages are pumped, which a
			// modal message box does while Body waits on it.
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate {
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					foreach (Button b in f.Controls.OfType<Button>().ToArray())
						if (b.Text.Replace("&", "") == Button) { b.PerformClick(); n++; return; }
			};
			t.Start();
			// Stopping in finally keeps a failing Body from leaving the timer clicking buttons
			// during later tests.
			try { Body(); } finally { t.Stop(); }
			return n;
		}

		public static object Call(object o, string Method, params object[] Args)
		{
			// Public and non-public instance methods are found by name and Args is the argument
			// array, so handlers are called as (null, EventArgs.Empty) and a call with no Args
			// reaches a parameterless method.
			return o.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, Args);
		}

		public static T Get<T>(object o, string Field)
		{
			// Only non-public instance fields of the object's runtime type are searched.
			return (T)o.GetType().GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		public static string TempDir()
		{
			// The GUID in "N" form makes the name unique for each call, so no two tests share a
			// folder.
			string dir = Path.Combine(Path.GetTempPath(), "wx6-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	public class DialogTests
	{
		static DialogTests()
		{
			// Points the per-user settings folder at a fresh temp folder before this class's tests
			// run.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Ui.TempDir());
		}

		static StringCollection Sc(params string[] s)
		{
			// Builds a StringCollection in argument order, for the list-valued settings.
			StringCollection c = new StringCollection();
			c.AddRange(s);
			return c;
		}

		[Fact]
		public void OptionsSaveRaisesEventAndResetRestoresDefaults()
		{
			WsdlServerSettings.Default.Reset(); // other tests leave their tables
			WsdlServerSettings.Default.LogFilePath = Ui.TempDir() + "\\";
			WxOptionsForm f = new WxOptionsForm(false, false);
			NewOptionsEventArgs got = null;
			f.NewOptionsEvent += (s, e) => got = e;
			f.Show();
			Ui.Get<NumericUpDown>(f, "nudWirelessAgeLimit").Value = 200;
			// Any message box the save raises is answered Cancel. The save must still raise
			// NewOptionsEvent and store 200.
			Ui.Answer("Cancel", () => Ui.Call(f, "btnSave_Click", null, EventArgs.Empty));
			Assert.NotNull(got);
			Assert.Equal(200, WsdlServerSettings.Default.WirelessAgeLimitSeconds);

			// A second form starts the reset from the saved 200. Confirming with Yes must raise
			// the event again and bring the limit back to 150.
			f = new WxOptionsForm(false, false);
			got = null;
			f.NewOptionsEvent += (s, e) => got = e;
			Ui.Answer("Yes", () => Ui.Call(f, "btnResetOptions_Click", null, EventArgs.Empty));
			Assert.NotNull(got);
			Assert.Equal(150, WsdlServerSettings.Default.WirelessAgeLimitSeconds);
		}

		[Fact]
		public void NormalTemperatureVerifies()
		{
			NormalTemperatureCalculator f = new NormalTemperatureCalculator();
			f.Show();
			string[] names = { "dnudElevation", "dnudQnh", "dnudSlp", "dnudTemp", "dnudTemp12HrsAgo", "dnudDewPt" };
			// Each value goes to the metric side of the control named at the same index: elevation
			// 304.8, pressures 1013.2 and 1016.0, both temperatures 5, dew point 0.
			decimal[] metric = { 304.8m, 1013.2m, 1016.0m, 5m, 5m, 0m };
			for (int i = 0; i < names.Length; i++)
				Ui.Get<DualUnitNumericUpDown>(f, names[i]).SecondaryValue = metric[i];
			// Any OK box during the calculation is counted, so zero means no message was raised
			// for these inputs.
			int errors = Ui.Answer("OK", () => Ui.Call(f, "btnCalculate_Click", null, EventArgs.Empty));
			Assert.Equal(0, errors);
			Assert.StartsWith("Tnorm = ", Ui.Get<Label>(f, "lbAnswer").Text);
			// The label must hold a computed result that differs from this fixed text.
			Assert.NotEqual("Tnorm = 68F = 20C", Ui.Get<Label>(f, "lbAnswer").Text);
		}

		[Fact]
		public void MultiPointCalImportsSavesAndExports()
		{
			// Two empty strings make sure that what the asserts find in entry 1 was written by the
			// save.
			WsdlServerSettings.Default.MultiPointRhCal = Sc("", "");
			// The CSV is written with the current culture's list separator so the import splits it
			// the same way in any culture. It has a leading # line and two rows, 10/0.5 and
			// 30/-0.25.
			string dir = Ui.TempDir(), sep = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			File.WriteAllText(Path.Combine(dir, "in.csv"), "# from a file\n10" + sep + "0.5\n30" + sep + "-0.25\n");
			MultiPointCalInput f = new MultiPointCalInput();
			bool changed = false;
			f.CalibrationChangedEvent += delegate { changed = true; };
			f.Show();
			f.LoadTableFromFile(Path.Combine(dir, "in.csv"));
			Ui.Get<System.Data.DataTable>(f, "mTable").Rows[0][1] = 0.75; // an edit in the grid
			// The save must raise CalibrationChangedEvent and write entry 1 with three decimals:
			// the edited 0.75 as "0.750" and the second row's 30 as "30.000".
			Ui.Call(f, "btnSave_Click", null, EventArgs.Empty);
			Assert.True(changed);
			Assert.Contains("0.750", WsdlServerSettings.Default.MultiPointRhCal[1]);
			Assert.Contains("30.000", WsdlServerSettings.Default.MultiPointRhCal[1]);
			// The export writes the second row's -0.25 as "-0.250".
			f.SaveTableToFile(Path.Combine(dir, "out.csv"));
			Assert.Contains("-0.250", File.ReadAllText(Path.Combine(dir, "out.csv")));
		}

		[Fact]
		public void SensorManagerExportsImportsAndSaves()
		{
			string header = "S/N,Model,Battery Change,WSDL Channel,WSDL Name,Comments";
			// One RF code row and one channel row for sensor 1234, named Garden, give the manager
			// something to export.
			WsdlServerSettings.Default.SensorRfCodeTable = Sc("Code,Kind,Channel,S/N", "A1,TH,1,1234");
			WsdlServerSettings.Default.SensorChannelTable = Sc(header, "1234,THGR810,2020-01-02,1,Garden,");
			string xml = Path.Combine(Ui.TempDir(), "tables.xml");
			SensorMgmt f = new SensorMgmt();
			f.Show();
			Assert.True(f.LoadSensorTables());
			// The test expects null, meaning no error text, from both the export and the import.
			Assert.Null(Ui.Call(f, "ExportSensorTables", xml));

			// With the channel table cut down to its header, the Garden row can come back only
			// through the import.
			WsdlServerSettings.Default.SensorChannelTable = Sc(header);
			f = new SensorMgmt();
			f.Show();
			f.LoadSensorTables();
			Assert.Null(Ui.Call(f, "ImportSensorTables", xml));
			// The confirmation box raised by the save is answered OK.
			Ui.Answer("OK", () => Ui.Call(f, "btnSave_Click", null, EventArgs.Empty));
			string saved = string.Join(";", WsdlServerSettings.Default.SensorChannelTable.Cast<string>());
			WsdlServerSettings.Default.Reset(); // the saved tables are not another test's start
			Assert.Contains("Garden", saved);
		}

		[Fact]
		public void BatteryDetailsShowTheManagersReadings()
		{
			// The station, wind and temperature channel 1 are updated here, and rain never is.
			WMR100DataManager m = new WMR100DataManager(3, 150, false);
			m.UpdateStation(true, true, false, DateTime.UtcNow);
			m.UpdateWind(true, 1, 1, 90);
			m.UpdateTemperature(1, 20, 10, 50, false);
			// Expected colors: power and wind Lime, station battery and sensor 0 Firebrick, and
			// rain, which has no reading, the form's own BackColor.
			BatteryStatus f = new BatteryStatus(ref m, false, false);
			Assert.Equal(Color.Lime, Ui.Get<Label>(f, "lbPower").BackColor);
			Assert.Equal(Color.Firebrick, Ui.Get<Label>(f, "lbStationBattery").BackColor);
			// mWindIdx and mRainIdx give the positions of the wind and rain labels in mSensors.
			Label[] sensors = Ui.Get<Label[]>(f, "mSensors");
			Assert.Equal(Color.Firebrick, sensors[0].BackColor);
			Assert.Equal(Color.Lime, sensors[Ui.Get<int>(f, "mWindIdx")].BackColor);
			Assert.Equal(f.BackColor, sensors[Ui.Get<int>(f, "mRainIdx")].BackColor);
			f.Close();
		}
	}
}
