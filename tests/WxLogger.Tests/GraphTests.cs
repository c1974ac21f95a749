/*
 * Exercises the graph panel from start to finish. MakeLog writes a two-day CSV log into a temp
 * folder and loads it back, and the test builds WxStationGraphics on a plain form over that log.
 * It then changes graph type, the RH overlay, graph length and column count through the panel's
 * private controls, and renders the FTP graphs to PNG files. Last, it saves a named layout, loads
 * it and deletes it. Curves counts the series a graph plots, and the test uses it as evidence that
 * drawing happened.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WMR100WxStation;
using Xunit;
using ZedGraph;

namespace WxLogger.Tests
{
	public class GraphTests
	{
		static GraphTests()
		{
			// Gives this class a fresh settings folder, as DialogTests does.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Ui.TempDir());
		}

		// Two days of records, one every 10 minutes, written to a CSV log and loaded back.
		static WxLog MakeLog(string Dir)
		{
			// Both logs below read and write under Dir, because WxLog takes its folder from this
			// setting.
			WsdlServerSettings.Default.LogFilePath = Dir + "\\";
			WxLog w = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
			bool created; int sensors; string rec;
			// The first Load creates or opens the CSV before any records are added.
			w.Load(DateTime.MinValue, out created, out sensors);
			DateTime t0 = DateTime.UtcNow.AddDays(-2);
			// 288 records ten minutes apart span the 48 hours back from t0. Barometer, temperature
			// and UV cycle with i % 7, i % 5 and i % 10, and rain rises with i, so no curve is
			// flat.
			for (int i = 0; i < 288; i++) {
				WxStationRecord r = new WxStationRecord { When = t0.AddMinutes(10 * i), StationBarometer = 1000 + i % 7, QnhBarometer = 1010 + i % 7,
					GustSpeed = 5, GustDirection = 90, AverageSpeed = 3, AverageDirection = 80, RainRate = 0, TotalRain = i * 0.01, UV = i % 10,
					Temperatures = new WxTemperatureRecord[2] };
				r.Temperatures[0].Temperature = r.Temperatures[1].Temperature = 10 + i % 5;
				r.Temperatures[0].DewPoint = r.Temperatures[1].DewPoint = 5;
				r.Temperatures[0].RH = r.Temperatures[1].RH = 70;
				w.Add(r, 0.01, out rec);
			}
			// A second WxLog proves the records reached the file and not just memory.
			WxLog log = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
			log.Load(DateTime.MinValue, out created, out sensors);
			Assert.Equal(288, log.Size);
			return log;
		}

		static int Curves(WxGraph g)
		{
			// zgGraph is the ZedGraph control inside WxGraph, and its pane's CurveList holds one
			// entry per plotted series.
			return Ui.Get<ZedGraphControl>(g, "zgGraph").GraphPane.CurveList.Count;
		}

		[Fact]
		public void GraphPanelDrawsUploadsAndKeepsConfigs()
		{
			string dir = Ui.TempDir();
			WsdlGraphicsSettings.Default.Reset();
			WsdlServerSettings.Default.UvSensorEnable = true;
			// With FTP graphics on and FtpFile set to dir, GenerateUploadGraphics writes its PNGs
			// into dir at 320 by 200.
			WsdlServerSettings.Default.FtpEnabled = WsdlServerSettings.Default.FtpGraphicsEnabled = true;
			WsdlServerSettings.Default.FtpFile = dir;
			WsdlServerSettings.Default.FtpGraphWidth = 320;
			WsdlServerSettings.Default.FtpGraphHeight = 200;
			// Empty config lists make "two" the first and only saved name later on.
			WsdlClientSettings.Default.GraphConfigNames = new StringCollection();
			WsdlClientSettings.Default.GraphConfigXml = new StringCollection();
			WxLog log = MakeLog(dir);

			Form form = new Form { ClientSize = new Size(900, 600) };
			Panel pnl = new Panel { Dock = DockStyle.Fill };
			GroupBox type = new GroupBox(), misc = new GroupBox();
			ToolStripMenuItem menu = new ToolStripMenuItem();
			form.Controls.AddRange(new Control[] { pnl, type, misc });
			form.Show();
			WxStationGraphics g = new WxStationGraphics(new GroupBox(), pnl, type, misc, menu);
			// Each NewGraphLayout is answered with UpdateGraphLayout, so column changes below
			// rebuild the graphs in pnl.
			g.NewGraphLayout += delegate { g.UpdateGraphLayout(); };
			g.SetAtmosphere(new Atmosphere());
			g.SetWeatherLog(log);
			g.DataUnits = g.DisplayUnits = WxDataConstants.DataUnits;
			g.UpdateGraphLayout();
			g.DrawGraphs();

			// Graph [0,0] is the one checked after each change.
			WxGraph graph = Ui.Get<WxGraph[,]>(g, "mWxGraphics")[0, 0];
			string[] titles = new string[5];
			string[] buttons = { "rbTemperature", "rbBarometer", "rbWind", "rbRain", "rbUv" };
			// Each button must give a different title and at least one curve. The last one, rbUv,
			// leaves "4", its position in the list, stored as graph 0's type.
			for (int i = 0; i < 5; i++) {
				Ui.Get<RadioButton>(g, buttons[i]).Checked = true;
				titles[i] = graph.Title;
				Assert.True(Curves(graph) > 0, buttons[i]);
			}
			Assert.Equal(5, titles.Distinct().Count());
			Assert.Equal("4", WsdlGraphicsSettings.Default.GraphTypes[0]);

			Ui.Get<RadioButton>(g, "rbTemperature").Checked = true;
			int before = Curves(graph);
			// Toggling RH on the temperature graph must change the curve count.
			Ui.Get<ToolStripMenuItem>(g, "tsmiShowRH").PerformClick();
			Assert.NotEqual(before, Curves(graph));

			// The length control counts days: 1.5 gives 36 hours, stored as "36".
			Ui.Get<NumericUpDown>(g, "nudGraphLength").Value = 1.5m;
			Assert.Equal(36, graph.GraphLength.TotalHours);
			Assert.Equal("36", WsdlGraphicsSettings.Default.GraphLengthsInHours[0]);

			// With one row, two columns give a 1 by 2 graph array and two controls in pnl.
			Ui.Get<NumericUpDown>(g, "nudCols").Value = 2;
			Assert.Equal(2, Ui.Get<WxGraph[,]>(g, "mWxGraphics").GetLength(1));
			Assert.Equal(2, pnl.Controls.Count);

			// upload graphs: one PNG per FTP graph, of the FTP size
			FtpGraphicsSettings.Default.GraphRows = 1;
			FtpGraphicsSettings.Default.GraphColumns = 2;
			// Type "1" is the barometer, so FTP graph 2 must carry the title that rbBarometer
			// produced.
			FtpGraphicsSettings.Default.GraphTypes[1] = "1";
			FtpGraphData info;
			string msgs;
			Assert.True(g.GenerateUploadGraphics(out info, out msgs), msgs);
			// Files are numbered from 01 in grid order.
			Assert.Equal(new[] { "WxGraph-01.png", "WxGraph-02.png" }, info.Filenames);
			Assert.Equal(titles[1], info.Titles[1]);
			Assert.True(Curves(Ui.Get<FtpGraph[,]>(g, "mFtpGraphics")[0, 1].Graph) > 0);
			using (Image img = Image.FromFile(Path.Combine(dir, "WxGraph-02.png")))
				Assert.Equal(new Size(320, 200), img.Size);

			// a configuration saved by name, loaded after a layout change, then deleted
			Ui.Get<ToolStripMenuItem>(g, "tsmiNewGraphConfig").PerformClick();
			// The menu item fills mNewGraphConfigDialog. Setting UserText and calling its OK
			// handler stores the layout under "two".
			SimpleTextEntry entry = Ui.Get<SimpleTextEntry>(g, "mNewGraphConfigDialog");
			entry.UserText = "two";
			Ui.Call(entry, "btnOk_Click", null, EventArgs.Empty);
			Assert.Equal("two", WsdlClientSettings.Default.GraphConfigNames[0]);
			Ui.Get<NumericUpDown>(g, "nudCols").Value = 1;
			Assert.Equal(1, pnl.Controls.Count);
			// Loading the saved layout brings back two columns.
			Ui.Get<ToolStripMenuItem>(g, "tsmiLoadGraphConfig").DropDownItems[0].PerformClick();
			Assert.Equal(2, pnl.Controls.Count);
			// The delete asks for confirmation, which is answered OK, and then no names remain.
			Ui.Answer("OK", () => Ui.Get<ToolStripMenuItem>(g, "tsmiDeleteGraphConfig").DropDownItems[0].PerformClick());
			Assert.Empty(WsdlClientSettings.Default.GraphConfigNames);
			form.Close();
		}
	}
}
