/*
 * Round-trips weather records through the CSV log. A new WxLog creates the file in a unique temp
 * folder and takes two records a minute apart, and a second WxLog must read them back with their
 * values. A third load, made after the log units setting changes, shows that the file keeps its
 * own units. The settings touched are restored and saved in finally.
 */
using System;
using System.IO;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class LogTests
	{
		[Fact]
		public void LogWrittenToCsvAndLoadedBack()
		{
			WsdlServerSettings s = WsdlServerSettings.Default;
			string oldPath = s.LogFilePath, oldBackup = s.LogFileBackupPath, oldUnits = s.LogFileUnitsString;
			// Log and backup share one unique folder ending in a backslash, and the units string
			// gives the file Fahrenheit, inHg, knot and inch columns.
			s.LogFilePath = s.LogFileBackupPath = Path.Combine(Path.GetTempPath(), "wxlog-" + Guid.NewGuid().ToString("N")) + "\\";
			s.LogFileUnitsString = "0,degF,degF_per_hr,inHg,knot,ins,in_per_hr,";
			try
			{
				bool created;
				int sensors;
				WxLog log = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
				// Null means no error, and created is true because the new folder held no log.
				Assert.Null(log.Load(new DateTime(0), out created, out sensors));
				Assert.True(created);
				WxStationRecord r = new WxStationRecord();
				r.When = new DateTime(2024, 6, 15, 14, 30, 0);
				r.StationBarometer = 1013.2;
				r.QnhBarometer = 1016.4;
				r.GustSpeed = 3.0;
				r.GustDirection = r.AverageDirection = 90;
				r.AverageSpeed = 1.8;
				r.RainRate = 0;
				r.TotalRain = 1.25;
				r.UV = 3;
				// The record has two temperature slots and fills only slot 1. The reload reports 2
				// sensors, the array length.
				r.Temperatures = new WxTemperatureRecord[2];
				r.Temperatures[1].Temperature = 21.5;
				r.Temperatures[1].DewPoint = 9.1;
				r.Temperatures[1].RH = 45;
				string line;
				Assert.True(log.Add(r, 0.01, out line));
				// Moving the time on a minute and raising rain from 1.25 to 1.35 gives a second,
				// distinct row.
				r.When = r.When.AddMinutes(1);
				r.TotalRain = 1.35;
				Assert.True(log.Add(r, 0.01, out line));

				WxLog back = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
				Assert.Null(back.Load(new DateTime(0), out created, out sensors));
				Assert.False(created);
				Assert.Equal(2, back.Size);
				Assert.Equal(2, sensors);
				WxLogRecord b = back[1];
				Assert.Equal(r.When, b.When);
				// The tolerances allow for rounding through the file's Fahrenheit, inHg and knot
				// columns back into data units.
				Assert.Equal(1013.2, b.StationBarometer, 0.05);
				Assert.Equal(3.0, b.GustSpeed, 0.1);
				Assert.Equal(21.5, b.Temperatures[1].Temperature, 0.05);
				Assert.Equal(45, b.Temperatures[1].RH, 0.5);
				// StationRain of the last row must read back the 1.35 total.
				Assert.Equal(1.35, b.StationRain, 0.01);

				// Log units changed in the options: the file's units stay, and all its rows load
				s.LogFileUnitsString = "0,degF,degF_per_hr,mb,knot,ins,in_per_hr,";
				WxLog other = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
				Assert.Null(other.Load(new DateTime(0), out created, out sensors));
				Assert.Equal(2, other.Size);
				Assert.Equal("0,degF,degF_per_hr,inHg,knot,ins,in_per_hr,", s.LogFileUnitsString);
			}
			finally
			{
				s.LogFilePath = oldPath;
				s.LogFileBackupPath = oldBackup;
				s.LogFileUnitsString = oldUnits;
				s.Save();
			}
		}
	}
}
