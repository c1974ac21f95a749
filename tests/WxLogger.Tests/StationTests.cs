/*
 * Feeds hand-built frames to WMR100DataParser and WMR200DataParser and checks what lands in a
 * WMR100DataManager. Manager() first zeroes the wind and barometer offsets and clears the
 * calibration and offset tables in the shared settings, so the expected values are the plain
 * decoded readings.
 */
using System;
using System.IO;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class StationTests
	{
		// a station frame with its checksum, after the 8 bytes of UTC ticks the form puts first
		static byte[] Frame(params int[] b)
		{
			// A frame is 8 tick bytes, then the record, then 2 checksum bytes, and the sum covers
			// only the record. Example: 00 46 F5 33 F8 33 sums to 665, stored as 0x99 then 0x02.
			byte[] r = new byte[b.Length + 10];
			BitConverter.GetBytes(DateTime.UtcNow.Ticks).CopyTo(r, 0);
			int sum = 0;
			for (int i = 0; i < b.Length; i++) { r[i + 8] = (byte)b[i]; sum += b[i]; }
			r[r.Length - 2] = (byte)sum;
			r[r.Length - 1] = (byte)(sum >> 8);
			return r;
		}

		static WMR100DataManager Manager()
		{
			WsdlServerSettings s = WsdlServerSettings.Default;
			s.WindDirectionOffset = s.BarometerOffsetMb = 0;
			s.OverrideWmr100Slp = false;
			s.MultiPointTempCal.Clear();
			s.MultiPointRhCal.Clear();
			s.TempOffsets.Clear();
			s.RhOffsets.Clear();
			s.RhMaxValues.Clear();
			return new WMR100DataManager(2, 150, false);
		}

		[Fact]
		public void Wmr100RecordsFillTheDataManager()
		{
			WMR100DataManager m = Manager();
			WMR100DataParser p = new WMR100DataParser();
			WmrDataBlockType t;
			int sensor;
			string msg;
			Assert.True(p.ParseRecord(Frame(0, 0x42, 0x01, 0xD7, 0x00, 0x2D, 0x5B, 0, 0, 0), out t, out sensor, ref m, out msg), msg);
			Assert.Equal(WmrDataBlockType.TemperatureHumidity, t);
			Assert.True(p.ParseRecord(Frame(0, 0x46, 0xF5, 0x33, 0xF8, 0x33), out t, out sensor, ref m, out msg), msg);
			Assert.True(p.ParseRecord(Frame(0, 0x48, 0x04, 0x00, 0x1E, 0x20, 0x01, 0x00, 0x00), out t, out sensor, ref m, out msg), msg);
			WMR100DataRecord r = m.RawData;
			Assert.Equal(21.5, r.Temperatures[1].Temperature, 0.001);
			Assert.Equal(45, r.Temperatures[1].RH, 0.001);
			// The dew point derived from 21.5 °C and 45 % is checked only to within 0.05.
			Assert.Equal(9.07, r.Temperatures[1].DewPoint, 0.05);
			Assert.True(m.TemperatureValid(1));
			// Only channel 1 was sent, so channel 0 stays invalid.
			Assert.False(m.TemperatureValid(0));
			Assert.Equal(1013, r.StationBarometer);
			Assert.Equal(1016, r.QnhBarometer);
			Assert.Equal(WxForecast.Sunny, r.StationForecast);
			Assert.Equal(3.0, r.GustSpeed, 0.001);
			Assert.Equal(1.8, r.AverageSpeed, 0.001);
			Assert.Equal(90, r.Direction);
			Assert.True(m.WindValid);
			byte[] bad = Frame(0, 0x48, 0x04, 0x00, 0x1E, 0x20, 0x01, 0x00, 0x00);
			// Index 12 is the fifth record byte, after the 8 tick bytes, so the data changes while
			// the checksum does not. The refused frame leaves the gust at 3.0.
			bad[12]++;
			Assert.False(p.ParseRecord(bad, out t, out sensor, ref m, out msg));
			Assert.Contains("Checksum error", msg);
			Assert.Equal(3.0, m.RawData.GustSpeed, 0.001);
		}

		[Fact]
		public void Wmr200TemperatureRecord()
		{
			WMR100DataManager m = Manager();
			WMR200DataParser p = new WMR200DataParser();
			WmrDataBlockType t;
			int sensor;
			string msg;
			// channel 1, -2.5 C, 80 %, 2024-06-15 14:30 local
			Assert.True(p.ParseRecord(Frame(0xD7, 16, 30, 14, 15, 6, 24, 0x01, 0x19, 0x80, 80, 0, 0, 0), out t, out sensor, ref m, out msg), msg);
			Assert.Equal(1, sensor);
			Assert.Equal(-2.5, m.RawData.Temperatures[1].Temperature, 0.001);
			Assert.Equal(80, m.RawData.Temperatures[1].RH, 0.001);
			// The station clock is the record's local time converted to UTC.
			Assert.Equal(new DateTime(2024, 6, 15, 14, 30, 0).ToUniversalTime(), m.RawData.StationClock);
			Assert.True(m.StationValid);
		}

		// a history record with a wind vane offset: the average direction is the gust direction, offset once
		[Fact]
		public void Wmr200HistoryRecordTakesTheWindOffsetOnce()
		{
			WMR100DataManager m = Manager();
			// The offset is set before the parser is built and cleared straight after, so any
			// offset applied is one the parser took when it was constructed.
			WsdlServerSettings.Default.WindDirectionOffset = 45;
			WMR200DataParser p = new WMR200DataParser();
			WsdlServerSettings.Default.WindDirectionOffset = 0;
			int[] b = new int[47];
			// 47 record bytes plus 2 checksum bytes give the length 49 in b[1]; the time bytes
			// follow as in the record above.
			b[0] = 0xD2; b[1] = 49; b[2] = 30; b[3] = 14; b[4] = 15; b[5] = 6; b[6] = 24;
			b[20] = 4;		// E
			b[32] = 1;		// one channel beside the indoor one
			b[40] = 1;
			WmrDataBlockType t;
			int sensor;
			string msg;
			Assert.True(p.ParseRecord(Frame(b), out t, out sensor, ref m, out msg), msg);
			WxStationRecord r = (WxStationRecord)p.History[0];
			// Direction code 4 is 90 degrees, as E in the WMR100 wind test, and the 45-degree
			// offset gives 135 for both gust and average rather than 180 for the average.
			Assert.Equal(135, r.GustDirection, 0.001);
			Assert.Equal(135, r.AverageDirection, 0.001);
		}
	}
}
