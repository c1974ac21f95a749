using System;
using System.IO;

using WMR100WxStation;

namespace WeatherJackCalibrator
{
	class WeatherJackCalibrator
	{
		static void Main(string[] args)
		{
			// Expects exactly ComPort, TC, Offset and LogFile; otherwise only usage is printed.
			if (args.Length != 4)
			{
				Usage();
				return;
			}

			// Parse command line arguments
			double tc = double.Parse(args[1]);
			double offset = double.Parse(args[2]);

            // Response wait time
			TimeSpan tsReceiveBytesWait = new TimeSpan(0, 0, 6);
			WeatherJack wj = new WeatherJack(args[0], tsReceiveBytesWait, 10);
			if (wj == null)
			{
				Usage();
				return;
			}

			// create log file
			StreamWriter sw = new StreamWriter(args[3], true);
			if (sw == null)
			{
				Usage();
				return;
			}

			// delimit this log file with a few dashes and the current time
			sw.WriteLine("-----");
			sw.WriteLine("Start: {0}", DateTime.Now.ToString());
			sw.WriteLine("Elapsed Time (secs),Temperature (degC),Station Pressure (mb)");
			sw.Flush();
			sw.Close();
			sw = null;

			// set temporary calibration values
			wj.PressureOffsetMb = offset;
			wj.TemperatureCoefficientMbPerDegC = tc;

			// In case we might need to automatically recover,
			// fully initialize the WeatherJack for this calibration

			// precalibrated altimeter
			Atmosphere a = new Atmosphere();
			// Station and current data are filled in so the device is fully set up if it must
			// recover on its own.
			a.SetStationData(0, 15);
			a.SetCurrentData(15, 15, 0);  // container, earth

			wj.SetAtmosphere(ref a);

			// Start monitoring
			bool b;
			string errmsg;
			wj.Start(out b, out errmsg);
			if (!b)
			{
				System.Console.WriteLine("Could not start WeatherJack monitor");
				Usage();
				return;
			}

			// Every minute
			TimeSpan TimeInterval = new TimeSpan(0, 1, 0);
			// The first reading is due one minute after start, not immediately.
			DateTime WhenToTellTime = System.DateTime.Now + TimeInterval;
			DateTime Start = System.DateTime.Now;
			try
			{
				while (true)
				{
					System.DateTime Now = System.DateTime.Now;
					if (Now < WhenToTellTime)
					{
						System.Threading.Thread.Sleep(WhenToTellTime - Now);
						continue;
					}

					// Advancing from the scheduled time rather than Now keeps readings on a fixed
					// one-minute grid without drift.
					WhenToTellTime += TimeInterval;

					bool validReadings, wasReset, monitorRunning;
					double stationPressure, slp, qnh, altimeterPressure;
					wj.GetCurrentReadings(out validReadings, out monitorRunning, out wasReset, out stationPressure, out slp, out qnh, out altimeterPressure);

					if (validReadings)
					{
						// log the pressure and temperature to the file
						TimeSpan ts = (Now - Start);

						sw = new StreamWriter(args[3], true);
						// Columns match the header written above: elapsed seconds, the temperature
						// column, then station pressure.
						sw.WriteLine("{0:0.0},{1:0.00},{2:0.00}", ts.TotalSeconds, altimeterPressure, stationPressure);
						sw.Flush();
						sw.Close();

						if (wasReset)
							System.Console.WriteLine("WeatherJack was reset!");

						// Also put the same line to the screen
						System.Console.WriteLine("Time: {0:0.0} mins, Temp {1:0.00} degC, P {2:0.00} mb", ts.TotalMinutes, altimeterPressure, stationPressure);
					}
					else
						System.Console.WriteLine("COM failure");
				}
			}
			catch (Exception e)
			{
				// Any exception, including a parse or file error, ends the loop; the device is
				// still shut down below.
				System.Console.WriteLine("Quitting: {0}", e.ToString());
			}

			wj.Shutdown();
			wj = null;

			// close out the log file
			if (sw != null)
				sw.Close();
		}

		private static void Usage()
		{
			string msg = "\nUsage: WeatherJackCalibrator <ComPort> <TC> <Offset> <LogFile>";
			msg += "\n\nComPort is for example COM1, COM8 or whatevery com port you use\n";
			msg += "TC is temperature correction in mb per degC\n";
			msg += "Offset is in mb\n";
			msg += "LogFile is the name of a log file (suggest a .csv suffix)\n";
			msg += "\nExample: WeatherJackCalibrator COM1 0.0 0.0 WjCalLog.csv\n";

			System.Console.WriteLine(msg);
		}
	}
}
