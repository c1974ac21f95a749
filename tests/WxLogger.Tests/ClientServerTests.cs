using System;
using System.Collections;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using WMR100WxStation;
using WxLoggerClientServerInterface;
using Xunit;

namespace WxLogger.Tests
{
	public class ClientServerTests
	{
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
			for (int i = 0; i < 100 && q.Count == 0; i++) Thread.Sleep(50);
			return q.Dequeue();
		}

		[Fact]
		public void ClientFindsServerAndGetsLogSettingsAndBroadcasts()
		{
			int udp = FreePort(SocketType.Dgram, ProtocolType.Udp), tcp = FreePort(SocketType.Stream, ProtocolType.Tcp);
			ServerSettingsAccess serverSettings = new ServerSettingsAccess();
			bool changed = false;
			serverSettings.Changed += delegate { changed = true; };
			WsdlBroadcastServer server = new WsdlBroadcastServer(IPAddress.Parse("127.255.255.255"), udp, tcp,
				o => Encoding.UTF8.GetBytes((string)o), "log text", serverSettings,
				new FtpGraphicsSettingsAccess(), new GraphicsSettingsAccess(), new ClientSettingsAccess());
			IPAddress addr = WsdlClient.FindWsdlServerAddress(udp);
			Assert.Equal(IPAddress.Loopback, addr);
			Queue station = new Queue(10), log = new Queue(10), messages = new Queue(10);
			WsdlClient client = new WsdlClient(udp, ref station, ref log, ref messages);
			Assert.Equal("log text", Encoding.UTF8.GetString(client.GetWeatherLog(addr, tcp)));

			// Settings a client sends reach the server's own copy, which tells the form; a client reads them back.
			WsdlServerSettings copy = new WsdlServerSettings();
			WsdlXml.CopySettingsObject(WsdlServerSettings.Default, copy);
			copy.ServerBroadcastAddress = "127.255.255.255";
			Assert.True(client.SendSettings(addr, tcp, copy));
			Assert.True(changed);
			Assert.Equal("127.255.255.255", WsdlServerSettings.Default.ServerBroadcastAddress);
			copy.ServerBroadcastAddress = "";
			Assert.True(client.GetSettings(addr, tcp, copy));
			Assert.Equal("127.255.255.255", copy.ServerBroadcastAddress);

			WMR100DataRecord live = new WMR100DataRecord();
			live.Temperatures = new WxTemperatureRecord[2];
			live.Temperatures[1].Temperature = 21.5;
			server.SendStationData(live);
			Assert.Equal(21.5, ((WMR100DataRecord)Next(station)).Temperatures[1].Temperature);
			server.SendMessage("hello");
			Assert.Equal("hello", Next(messages));
		}

		[Fact]
		public void NoServerFoundInBoundedTime()
		{
			Stopwatch sw = Stopwatch.StartNew();
			Assert.Null(WsdlClient.FindWsdlServerAddress(FreePort(SocketType.Dgram, ProtocolType.Udp)));
			Assert.True(sw.Elapsed < TimeSpan.FromSeconds(10));
		}
	}
}
