/*
 * Drives the steam gauge window the way a user would, through its context menu, and checks what it
 * keeps in settings. Each window is built from the spec files next to the test assembly and seeded
 * with a zero reading. One test adds every gauge kind, lets the animation settle, then feeds new
 * readings and expects movement again. Another checks how a layer's pivot turns with orientation.
 * The last saves a layout, reopens a window at the same index and compares saved strings,
 * restoring the user settings afterwards.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class SteamGaugeTests
	{
		static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>
		/// Builds a record with two temperature slots and two battery flags; the value goes into
		/// both the QNH barometer and the second temperature.
		/// </summary>
		static WMR100DataRecord Record(double value)
		{
			WMR100DataRecord r = new WMR100DataRecord();
			r.Temperatures = new WxTemperatureRecord[2];
			r.SensorBatteries = new bool[2];
			r.QnhBarometer = r.Temperatures[1].Temperature = value;
			r.StationClock = DateTime.Now;
			return r;
		}

		static SteamGaugeWindow NewWindow(int index)
		{
			// Relative paths resolve against the current directory, so it is pointed at the test
			// output folder before parsing.
			Directory.SetCurrentDirectory(Dir);
			SteamGaugeSpecFiles[] specs = SteamGaugeSpecConfig.ParseSteamGaugeConfig(Path.Combine(Dir, "SteamGauges"), "SteamGauges.txt");
			// Index -1 makes a new window; passing a saved index reopens that window's stored
			// layout.
			return new SteamGaugeWindow(specs, Record(0), new WxUnits(), new WxUnits(), index);
		}

		static ToolStripItemCollection AddMenu(SteamGaugeWindow w)
		{
			// The add-gauge submenu hangs off the context menu of the window's first control.
			return ((ToolStripMenuItem)w.Controls[0].ContextMenuStrip.Items["tsmiAddGauge"]).DropDownItems;
		}

		[Fact]
		public void EveryGaugeKindOpensAndTakesData()
		{
			Assert.True(SteamGaugeSpecConfig.SpecFilesExist(Path.Combine(Dir, "SteamGauges")));
			SteamGaugeWindow w = NewWindow(-1);
			// The menu offers one entry per gauge kind.
			Assert.Equal((int)SteamGaugeKind.NumGaugeKinds, AddMenu(w).Count);
			foreach (ToolStripMenuItem kind in AddMenu(w))
				(kind.HasDropDownItems ? kind.DropDownItems[0] : kind).PerformClick();
			foreach (Control c in w.Controls[0].Controls)
				Assert.True(!(c is SteamGauge) || ((SteamGauge)c).PointerOptions != null);
			// Steps the animation until it reports true, capped at 1000 steps so a gauge that
			// never settles cannot hang the test.
			for (int i = 0; i < 1000 && !w.UpdateAnimation(); i++) ;
			WMR100ValidityRecord valid = new WMR100ValidityRecord();
			// Every reading is marked valid so the update reaches all gauges.
			valid.Barometer = valid.Wind = valid.Rain = valid.Uv = true;
			valid.Temperatures = new bool[] { true, true };
			w.UpdateData(Record(1030), valid, Record(-10), Record(1040));
			// The readings differ from the zero seed, so the pointers must be moving again.
			Assert.False(w.UpdateAnimation());
		}

		[Fact]
		public void QuarterTurnMovesThePivotClockwiseAndBack()
		{
			// Needle 30 px right of the center (100,50): a clockwise quarter turn puts it below
			// the center, whose coordinates swap with the frame; the turn back restores both.
			SteamGaugeLayer l = new SteamGaugeLayer();
			l.Load("1,needle.png,R,100,50,130,50,-135,135", new PointF(100, 50));
			l.SetOrientation(OrientationKind.RotCW90);
			Assert.Equal(new PointF(50, 130), l.Pivot);
			l.SetOrientation(OrientationKind.Rot0);
			Assert.Equal(new PointF(130, 50), l.Pivot);
			Assert.Equal(new PointF(100, 50), l.Center);
		}

		[Fact]
		public void WindowLayoutComesBackFromSettings()
		{
			StringCollection old = WsdlClientSettings.Default.SteamGaugeWindows;
			try
			{
				SteamGaugeWindow w = NewWindow(-1);
				// Adds the barometer, the second temperature variant and the almanac.
				AddMenu(w)["Barometer"].PerformClick();
				((ToolStripMenuItem)AddMenu(w)["Temp"]).DropDownItems[1].PerformClick();
				AddMenu(w)["Almanac"].PerformClick();
				w.Text = "Round trip";
				w.SaveLayout();
				string saved = WsdlClientSettings.Default.SteamGaugeWindows[w.Index];
				SteamGaugeWindow w2 = NewWindow(w.Index);
				Assert.Equal("Round trip", w2.Text);
				w2.SaveLayout();
				// Saving the reopened window must give the same string, so nothing is lost on the
				// way back.
				Assert.Equal(saved, WsdlClientSettings.Default.SteamGaugeWindows[w.Index]);
			}
			finally
			{
				// Restores and saves the user settings, so the test leaves them as it found them.
				WsdlClientSettings.Default.SteamGaugeWindows = old;
				WsdlClientSettings.Default.Save();
			}
		}
	}
}
