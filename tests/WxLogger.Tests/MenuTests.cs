/*
 * Calls the main window's menu handlers by name on the form MainFormFixture starts. Each test
 * checks the job's effect on files in the fixture folder, on settings, on window state or on the
 * data manager. Dialogs the handlers open are found as the last open form of their type and driven
 * by reflection, and Enter fills a SimpleTextEntry and presses OK. xUnit builds and disposes a new
 * MenuTests for each test, so Dispose resets client and graph settings between tests while the
 * window and its log stay shared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	// The main window's menu jobs, each through its handler on the form started by MainFormFixture.
	public class MenuTests : IClassFixture<MainFormFixture>, IDisposable
	{
		MainFormFixture F;

		public MenuTests(MainFormFixture f)
		{
			F = f;
		}

		public void Dispose()
		{
			WsdlClientSettings.Default.Reset();
			WsdlGraphicsSettings.Default.Reset();
		}

		static T Open<T>() where T : Form
		{
			// Last picks the most recently opened of several forms of that type.
			return Application.OpenForms.OfType<T>().Last();
		}

		// Types Text into the open SimpleTextEntry and presses OK.
		static void Enter(string Text)
		{
			SimpleTextEntry entry = Open<SimpleTextEntry>();
			// tbText is set directly and the OK handler is called, so no key or click events run.
			Ui.Get<TextBox>(entry, "tbText").Text = Text;
			Ui.Call(entry, "btnOk_Click", null, EventArgs.Empty);
		}

		void Click(string Handler)
		{
			// Handlers receive null as the sender and EventArgs.Empty.
			Ui.Call(F.Form, Handler, null, EventArgs.Empty);
		}

		[Fact]
		public void DailyExtremesLogIsWritten()
		{
			Click("writeDailyExtremesToolStripMenuItem_Click");
			// Single fails unless exactly one DailyExtremes file exists.
			string[] lines = File.ReadAllLines(Directory.GetFiles(F.Dir, "DailyExtremes-*.csv").Single());
			Assert.StartsWith("Date,Barometer Min", lines[0]);
			// The fixture's pressures of 1001 to 1010 mb show as 29.x in inHg.
			Assert.Contains(",29.", lines[1]);
		}

		[Fact]
		public void ProcessedLogIsWrittenToTheChosenFile()
		{
			// The file dialog, the last form opened, saves under the name it offers.
			Timer t = new Timer { Interval = 100 };
			// Clicks the Save button on the last open form, accepting the offered name,
			// ProcessedLog.csv in the log folder.
			t.Tick += delegate {
				foreach (Button b in Application.OpenForms[Application.OpenForms.Count - 1].Controls.OfType<Button>())
					if (b.Text == "Save") b.PerformClick();
			};
			t.Start();
			Click("writeProcessedLogToolStripMenuItem_Click");
			t.Stop();
			// More than ten lines means at least one line beyond the fixture's ten records.
			Assert.True(File.ReadAllLines(F.Dir + "ProcessedLog.csv").Length > 10);
		}

		[Fact]
		public void ProgramOptionsAreApplied()
		{
			Click("optionsToolStripMenuItem_Click");
			WxOptionsForm options = Open<WxOptionsForm>();
			// Metric on the display selector, once saved, must reach both the window's display
			// units and the log's.
			Ui.Get<WMR100WxStationUserControls.UnitSelector>(options, "usDisplay").State = WxUnits.Metric;
			Ui.Call(options, "btnSave_Click", null, EventArgs.Empty);
			Assert.Equal(TemperatureUnit.degC, ((WxUnits)F.Get("mWxDisplayUnits")).Temperature);
			Assert.Equal(TemperatureUnit.degC, ((WxLog)F.Get("mLog")).DisplayUnits.Temperature);
		}

		// Tools > Web Options on fresh settings: the FTP site typed into the first row, still in edit, is saved.
		[Fact]
		public void WebOptionsSaveTheFtpSiteBeingTyped()
		{
			WsdlServerSettings.Default.FtpSites = null;
			Click("internetOptionsToolStripMenuItem_Click");
			InternetOptionsForm options = Open<InternetOptionsForm>();
			DataGridView sites = Ui.Get<DataGridView>(options, "dgvFtpSites");
			sites.CurrentCell = sites[0, 0];
			// The value is set while the cell is current, so the save must commit the edit for the
			// site to be stored.
			sites.CurrentCell.Value = "127.0.0.1:2121";
			Ui.Call(options, "btnSave_Click", null, EventArgs.Empty);
			string saved = string.Join(";", WsdlServerSettings.Default.FtpSites.Cast<string>());
			// Cleared before the assertion so the site is removed even if the test fails.
			WsdlServerSettings.Default.FtpSites = null;
			Assert.StartsWith("127.0.0.1:2121\t", saved);
		}

		[Fact]
		public void SavedSkinComesBack()
		{
			// Maroon is saved into the new skin Mine. Loading Dark must change BackColor, and
			// loading Mine must bring Maroon back on the window.
			WsdlClientSettings.Default.BackColor = "Maroon";
			Click("NewSkinClick");
			Enter("Mine");
			// The sender's Text names the skin to load.
			Ui.Call(F.Form, "LoadSkinClick", new ToolStripMenuItem("Dark"), EventArgs.Empty);
			Assert.NotEqual("Maroon", WsdlClientSettings.Default.BackColor);
			Ui.Call(F.Form, "LoadSkinClick", new ToolStripMenuItem("Mine"), EventArgs.Empty);
			Assert.Equal(System.Drawing.Color.Maroon, F.Form.BackColor);
		}

		// Graph Data > Save Graph Config > Create New Config... on fresh settings, then Load Graph Config.
		[Fact]
		public void GraphConfigSavedOnFreshSettingsComesBack()
		{
			WxStationGraphics g = (WxStationGraphics)F.Get("mWxGraphs");
			// The first item under Save Graph Config creates a new config, which Enter names Mine.
			Ui.Get<ToolStripMenuItem>(g, "tsmiSaveGraphConfig").DropDownItems[0].PerformClick();
			Enter("Mine");
			Ui.Get<NumericUpDown>(g, "nudCols").Value = 2;
			Ui.Get<ToolStripMenuItem>(g, "tsmiLoadGraphConfig").DropDownItems[0].PerformClick();
			// After the reset in Dispose the saved layout has one column, so loading it undoes the
			// change to two.
			Assert.Equal(1, WsdlGraphicsSettings.Default.GraphColumns);
		}

		[Fact]
		public void ManualRainTakesOnlyANumber()
		{
			WMR100DataManager data = (WMR100DataManager)F.Get("mDataManager");
			double before = data.RawData.TotalRain;
			// Empty and non-numeric entries must leave the rain total unchanged.
			foreach (string text in new string[] { "", "lots" })
			{
				Click("manualRainInputToolStripMenuItem_Click");
				Enter(text);
				Assert.Equal(before, data.RawData.TotalRain);
			}
			Click("manualRainInputToolStripMenuItem_Click");
			// 1.5 is formatted in the current culture so the parser reads it back. It must be
			// stored converted from the display rain unit to the data unit, compared to six
			// decimals.
			Enter((1.5).ToString());
			Assert.Equal(WxLengthUnit.Convert(1.5, ((WxUnits)F.Get("mWxDisplayUnits")).Rain, WxDataConstants.DataUnits.Rain), data.RawData.TotalRain, 6);
		}

		[Fact]
		public void SensorManagerClosesBackToTheWindow()
		{
			bool modal = false;
			// If the handler showed the manager modal, Click would block in its loop. After three
			// seconds the timer records that and closes the manager, so the test fails instead of
			// hanging.
			Timer t = new Timer { Interval = 3000 };
			t.Tick += delegate { t.Stop(); modal = true; Open<SensorMgmt>().Close(); }; // ends a manager shown modal
			t.Start();
			Click("wirelessSensorManagerArduinoToolStripMenuItem_Click");
			t.Stop();
			Assert.False(modal);
			SensorMgmt manager = Open<SensorMgmt>();
			Ui.Call(manager, "btnCancel_Click", null, EventArgs.Empty);
			// Cancel hides the manager without closing it, so the test closes it here.
			Assert.False(manager.Visible);
			manager.Close();
		}

		[Fact]
		public void GaugeWindowMarkedOpenAtOnceReopens()
		{
			Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
			// Starts from no saved gauge windows.
			WsdlClientSettings.Default.SteamGaugeWindows = null;
			Ui.Call(F.Form, "InitSteamGauges");
			Click("tsmiCreateGauge_Click");
			Form w = Open<SteamGaugeWindow>();
			ToolStripItemCollection menu = w.Controls[0].ContextMenuStrip.Items;
			// the run loop hands the almanac to an almanac gauge
			((ToolStripMenuItem)menu["tsmiAddGauge"]).DropDownItems["Almanac"].PerformClick();
			// One run-loop pass must fill the almanac gauge's first cell.
			Ui.Call(F.Form, "RunLoopTimeEvent", null, EventArgs.Empty);
			Assert.NotEqual("", Ui.Get<string[,]>(w.Controls[0].Controls.OfType<AlmanacLabel>().Single(), "mRowData")[0, 0]);
			((ToolStripMenuItem)menu["tsmiOpenAtOnce"]).DropDownItems["tsimOpenAtOnceYes"].PerformClick();
			menu["tsmiSaveLayout"].PerformClick();
			w.Close();
			Assert.Empty(Application.OpenForms.OfType<SteamGaugeWindow>());
			Ui.Call(F.Form, "InitSteamGauges");
			Assert.Equal(0, Open<SteamGaugeWindow>().Index);
		}
	}
}
