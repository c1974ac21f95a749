using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using WMR100WxStation;
using WxLoggerClientServerInterface;
using Xunit;

namespace WxLogger.Tests
{
	public class ClientServerTests
	{
		/// <summary>
		/// Port 0 lets the system pick a port; the socket closes before returning, so the port is
		/// only likely to still be free.
		/// </summary>
		static int FreePort(SocketType type, ProtocolType protocol)
		{
			using (Socket s = new Socket(AddressFamily.InterNetwork, type, protocol))
			{
				s.Bind(new IPEndPoint(IPAddress.Any, 0));
				return ((IPEndPoint)s.LocalEndPoint).Port;
			}
		}

		static object Next(Queue q)
		{
			// Waits up to 100 × 50 ms = 5 s; if the queue is still empty, Dequeue throws and the
			// test fails.
			for (int i = 0; i < 100 && q.Count == 0; i++) Thread.Sleep(50);
			return q.Dequeue();
		}

		// What a client that changes the server's options sends: "PUT <settings class>" and their XML; true once the server has answered.
		internal static bool Put(int TcpPort, System.Configuration.ApplicationSettingsBase Settings)
		{
			using (TcpClient tcp = new TcpClient("127.0.0.1", TcpPort))
			{
				byte[] request = System.Text.Encoding.UTF8.GetBytes("PUT " + Settings.GetType().Name + "\n" + WsdlXml.SerializeSettingsObject(Settings));
				tcp.GetStream().Write(request, 0, request.Length);
				// Closing the send side marks the end of the XML; ReadByte returns -1 only once
				// the server closes without sending data.
				tcp.Client.Shutdown(SocketShutdown.Send);
				return tcp.GetStream().ReadByte() == -1;
			}
		}

		[Fact]
		public void ClientFindsServerAndGetsLogSettingsAndBroadcasts()
		{
			WsdlServerSettings s = WsdlServerSettings.Default;
			string oldPath = s.LogFilePath, oldBackup = s.LogFileBackupPath;
			// A unique temp directory keeps runs from sharing a log; the real paths come back once
			// both records are written.
			s.LogFilePath = s.LogFileBackupPath = Path.Combine(Path.GetTempPath(), "wxcs-" + Guid.NewGuid().ToString("N")) + "\\";
			bool created;
			int sensors;
			string line;
			WxLog log = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, false);
			Assert.Null(log.Load(new DateTime(0), out created, out sensors));
			WxStationRecord r = new WxStationRecord();
			r.When = new DateTime(2024, 6, 15, 14, 30, 0);
			r.StationBarometer = 1013.2;
			r.Temperatures = new WxTemperatureRecord[2];
			r.Temperatures[1].Temperature = 21.5;
			Assert.True(log.Add(r, 0.01, out line));
			r.When = r.When.AddMinutes(1);
			r.Temperatures[1].Temperature = 22;
			Assert.True(log.Add(r, 0.01, out line));
			s.LogFilePath = oldPath;
			s.LogFileBackupPath = oldBackup;

			int udp = FreePort(SocketType.Dgram, ProtocolType.Udp), tcp = FreePort(SocketType.Stream, ProtocolType.Tcp);
			ServerSettingsAccess serverSettings = new ServerSettingsAccess();
			bool changed = false;
			serverSettings.Changed += delegate { changed = true; };
			// The loopback broadcast address keeps discovery on this machine, so the server must
			// be found at Loopback.
			WsdlBroadcastServer server = new WsdlBroadcastServer(IPAddress.Parse("127.255.255.255"), udp, tcp,
				log.SerializeWxLog, log, serverSettings,
				new FtpGraphicsSettingsAccess(), new GraphicsSettingsAccess(), new ClientSettingsAccess());
			IPAddress addr = WsdlClient.FindWsdlServerAddress(udp);
			Assert.Equal(IPAddress.Loopback, addr);
			Queue station = new Queue(10), logQ = new Queue(10), messages = new Queue(10);
			WsdlClient client = new WsdlClient(udp, ref station, ref logQ, ref messages);
			WxLog copy = new WxLog(WxDataConstants.DataUnits, WxDataConstants.DataUnits, true);
			Assert.True(copy.DeserializeWxLog(client.GetWeatherLog(addr, tcp), copy));
			Assert.Equal(2, copy.Size);
			for (int i = 0; i < 2; i++)
			{
				Assert.Equal(log[i].When, copy[i].When);
				// The barometer and temperature only need to match to one decimal place.
				Assert.Equal(log[i].StationBarometer, copy[i].StationBarometer, 1);
				Assert.Equal(log[i].Temperatures[1].Temperature, copy[i].Temperatures[1].Temperature, 1);
			}

			// Settings a client sends reach the server's own copy, which tells the form; a client reads them back.
			WsdlServerSettings sent = new WsdlServerSettings();
			WsdlXml.CopySettingsObject(s, sent);
			sent.ServerBroadcastAddress = "127.255.255.255";
			Assert.True(Put(tcp, sent));
			Assert.True(changed);
			Assert.Equal("127.255.255.255", s.ServerBroadcastAddress);
			// Clearing the field means the next assertion can pass only if the value came from the
			// server.
			sent.ServerBroadcastAddress = "";
			Assert.True(client.GetSettings(addr, tcp, sent));
			Assert.Equal("127.255.255.255", sent.ServerBroadcastAddress);

			WMR100DataRecord live = new WMR100DataRecord();
			live.Temperatures = new WxTemperatureRecord[2];
			live.Temperatures[1].Temperature = 21.5;
			server.SendStationData(live);
			Assert.Equal(21.5, ((WMR100DataRecord)Next(station)).Temperatures[1].Temperature);
			WxLoggerClientServerInterface.WxLogRecord row = new WxLoggerClientServerInterface.WxLogRecord();
			row.When = r.When.AddMinutes(1);
			row.Temperatures = new WxLogTemperature[2];
			server.SendLogRecord(row);
			// The copy already holds two records, so the remote one must land at index 2.
			copy.AddRemoteRecord((WxLoggerClientServerInterface.WxLogRecord)Next(logQ));
			Assert.Equal(row.When, copy[2].When);
			server.SendMessage("hello");
			Assert.Equal("hello", Next(messages));
		}

		[Fact]
		public void NoServerFoundInBoundedTimeAndNoLog()
		{
			int udp = FreePort(SocketType.Dgram, ProtocolType.Udp);
			Stopwatch sw = Stopwatch.StartNew();
			Assert.Null(WsdlClient.FindWsdlServerAddress(udp));
			Assert.True(sw.Elapsed < TimeSpan.FromSeconds(10));
			Queue q = new Queue();
			Assert.Null(new WsdlClient(udp, ref q, ref q, ref q).GetWeatherLog(IPAddress.Loopback, FreePort(SocketType.Stream, ProtocolType.Tcp)));
		}
	}
}
