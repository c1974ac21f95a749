/*
 * Drives the station device code against Python serial simulators on a pseudo-terminal pair. One
 * test runs WeatherJackCalibrator.exe under mono with a compiled preload library and reads its CSV
 * log. The others feed an ArduinoDataParser from simulator lines or literal strings and check what
 * reaches a WMR100DataManager. The parser is built from settings tables that Arduino() puts in
 * place only around its call to LoadSensorTables.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Threading;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class StationDeviceTests
	{
		internal static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// Climbs five directory levels up from the test binaries to stubs/serial, which holds the
		/// simulator scripts and ptyshim.c.
		/// </summary>
		internal static readonly string Serial = Path.GetFullPath(Path.Combine(Bin, "../../../../../stubs/serial"));

		internal static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "wx9-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		// Starts a simulator of stubs/serial on the device end of a pty pair; <dir>/ttyV0 is the port.
		internal static Process Simulator(string dir, string args)
		{
			// The argument string opens a quote before the script path and relies on args to close
			// it, so args must start with the script name and a quote: "arduino.py\" ." gives the
			// quoted path <Serial>/arduino.py followed by the argument ".".
			ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Serial + "/" + args);
			psi.UseShellExecute = false;
			psi.WorkingDirectory = dir;
			Process p = Process.Start(psi);
			// Polls every 50 ms for up to 200 tries, about 10 s, until the simulator has made
			// ttyV0; it returns the process even if the link never appears.
			for (int i = 0; i < 200 && !File.Exists(Path.Combine(dir, "ttyV0")); i++) Thread.Sleep(50);
			return p;
		}

		internal static void Stop(Process p)
		{
			Process.Start("kill", p.Id.ToString()).WaitForExit();
		}

		[Fact]
		public void CalibratorLogsWeatherJackStationPressure()
		{
			string dir = TempDir();
			// Builds ptyshim.c into shim.so in the temp folder; it is loaded into the calibrator's
			// process through LD_PRELOAD below.
			Process.Start("gcc", "-shared -fPIC -o \"" + dir + "/shim.so\" \"" + Serial + "/ptyshim.c\" -ldl").WaitForExit();
			Process sim = Simulator(dir, "weatherjack.py\" . 1000 65526");
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "WeatherJackCalibrator.exe") + "\" ttyV0 0.1 900 cal.csv");
			psi.UseShellExecute = false;
			psi.WorkingDirectory = dir;
			psi.EnvironmentVariables["LD_PRELOAD"] = dir + "/shim.so";
			Process cal = Process.Start(psi);
			string log = Path.Combine(dir, "cal.csv"), text = "";
			// Takes up to 90 one-second polls, ending early once the log holds a line starting at
			// 60.0 or the calibrator has quit.
			for (int i = 0; i < 90 && !text.Contains("60.0,") && !cal.HasExited; i++)
			{
				Thread.Sleep(1000);
				text = File.Exists(log) ? File.ReadAllText(log) : "";
			}
			Stop(cal);
			Stop(sim);
			// 900 mb + 0.13508306 * 1000 + (-5 - 25) degC * 0.1 mb/degC
			Assert.Contains("60.0,-5.00,1032.08", text);
		}

		static StringCollection Table(params string[] lines)
		{
			StringCollection sc = new StringCollection();
			sc.AddRange(lines);
			return sc;
		}

		// An Arduino parser with four sensors in its tables and no calibration; the settings are put back after.
		static ArduinoDataParser Arduino()
		{
			WsdlServerSettings s = WsdlServerSettings.Default;
			string[] names = { "SensorIdTable", "SensorRfCodeTable", "SensorChannelTable", "MultiPointTempCal", "MultiPointRhCal", "TempOffsets", "RhOffsets", "RhMaxValues" };
			// Saves the current value of each named setting through the settings indexer, in the
			// order of names, so the same loop can write them back.
			object[] old = Array.ConvertAll(names, n => s[n]);
			s.SensorIdTable = Table("ID,Type(s),Model(s)", "1D20,T+H,THGR122N", "1984,W,WGR800", "2914,R,PCR800", "D874,U,UVN800");
			s.SensorRfCodeTable = Table("ID,Ch,RC,S/N", "1d20,1,5a,1", "1984,0,33,2", "2914,0,44,3", "d874,0,55,4");
			s.SensorChannelTable = Table("S/N,Model,Battery Change,WSDL Channel,WSDL Name,Comments", "1,THGR122N,2020-01-01,1,Outdoor,");
			s.MultiPointTempCal = s.MultiPointRhCal = Table();
			s.TempOffsets = s.RhOffsets = Table("0.0", "0.0");
			s.RhMaxValues = Table("98.0", "98.0");
			ArduinoDataParser parser = new ArduinoDataParser();
			Atmosphere atm = new Atmosphere();
			atm.SetStationData(0, 15);
			atm.SetCurrentData(15, 15, 5);
			parser.SetAtmosphere(ref atm);
			string msg;
			// LoadSensorTables runs while the test tables are in place; the saved values are
			// restored only after it returns.
			Assert.True(parser.LoadSensorTables(out msg));
			for (int i = 0; i < names.Length; i++)
				s[names[i]] = old[i];
			return parser;
		}

		[Fact]
		public void ArduinoParserFillsDataManagerFromSimulatorLines()
		{
			ArduinoDataParser parser = Arduino();
			string msg;
			WMR100DataManager data = new WMR100DataManager(2, 150, false);

			string dir = TempDir();
			Process sim = Simulator(dir, "arduino.py\" .");
			using (StreamReader port = new StreamReader(new FileStream(Path.Combine(dir, "ttyV0"), FileMode.Open)))
			{
				string line;
				do
				{
					line = port.ReadLine();
					WmrDataBlockType type;
					int sensor;
					// Every line up to and including the first one starting with P is handed to
					// ParseRecord, whatever kind of record it is.
					parser.ParseRecord(line, out type, out sensor, ref data, out msg);
				}
				while (!line.StartsWith("P"));
			}
			Stop(sim);
			WMR100DataRecord r = data.RawData;
			Assert.Equal(21.5, r.Temperatures[1].Temperature, 3);
			Assert.Equal(45, r.Temperatures[1].RH, 3);
			Assert.Equal(new double[] { 90, 3.0, 1.8, 1.5, 3, 1013.2, -71 }, Array.ConvertAll(new double[] { r.Direction, r.GustSpeed, r.AverageSpeed, r.TotalRain, r.Uv, r.StationBarometer, data.SensorSignalStrengths.Temperature[1] }, v => Math.Round(v, 3)));
			Assert.True(data.TemperatureValid(1) && data.WindValid && data.RainValid && data.UvValid);
		}

		[Fact]
		public void ArduinoParserRejectsBadChecksumAndUnknownRollingCode()
		{
			ArduinoDataParser parser = Arduino();
			WMR100DataManager data = new WMR100DataManager(2, 150, false);
			WmrDataBlockType type;
			int sensor;
			string msg;
			// This line differs from the accepted one below only in its last checksum digit, so it
			// must fail with a checksum message.
			Assert.False(parser.ParseRecord("S 1D2015A000D72DA8 -71", out type, out sensor, ref data, out msg));
			Assert.Contains("Checksum", msg);
			// This line has 6A where the accepted one has 5A, a code not listed for 1d20 in
			// SensorRfCodeTable, so it is refused and channel 1 stays invalid.
			Assert.False(parser.ParseRecord("S 1D2016A000D72DC3 -71", out type, out sensor, ref data, out msg));
			Assert.False(data.TemperatureValid(1));
			Assert.True(parser.ParseRecord("S 1D2015A000D72DA9 -71", out type, out sensor, ref data, out msg));
			Assert.Equal(WmrDataBlockType.TemperatureHumidity, type);
			Assert.True(data.TemperatureValid(1));
		}
	}
}
