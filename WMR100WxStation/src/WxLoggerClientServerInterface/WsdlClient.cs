using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using WMR100WxStation;

namespace WxLoggerClientServerInterface
{
	/// <summary>
	/// Client side of the link to WsdlBroadcastServer: finds the server by its UDP announcement,
	/// queues what it broadcasts (WMR100DataRecord, WxLogRecord and string messages) and makes
	/// the TCP requests for the log and the settings.
	/// </summary>
	public class WsdlClient
	{
		private const int FindTimeout = 5000; // ms, more than two announcements
		internal static readonly XmlSerializer StationXml = new XmlSerializer(typeof(WMR100DataRecord));
		internal static readonly XmlSerializer LogXml = new XmlSerializer(typeof(WxLogRecord));

		private UdpClient mUdp;
		private Queue mStationData;
		private Queue mWxLog;
		private Queue mMessages;

		/// <summary>
		/// Returns the address of the first server heard on the port, or null after FindTimeout.
		/// </summary>
		public static IPAddress FindWsdlServerAddress(int UdpPort)
		{
			using (UdpClient udp = new UdpClient(UdpPort))
			{
				udp.Client.ReceiveTimeout = FindTimeout;
				IPEndPoint server = null;
				try
				{
					udp.Receive(ref server);
				}
				catch (SocketException)
				{
					return null;
				}
				return server.Address;
			}
		}

		/// <summary>
		/// A background thread fills the queues while the GUI empties them, so the caller's
		/// fields get synchronized wrappers.
		/// </summary>
		public WsdlClient(int UdpPort, ref Queue StationData, ref Queue WxLog, ref Queue Messages)
		{
			StationData = mStationData = Queue.Synchronized(StationData);
			WxLog = mWxLog = Queue.Synchronized(WxLog);
			Messages = mMessages = Queue.Synchronized(Messages);
			mUdp = new UdpClient(UdpPort);
			Thread receiver = new Thread(Receive);
			receiver.IsBackground = true;
			receiver.Start();
		}

		private void Receive()
		{
			IPEndPoint server = null;
			while (true)
			{
				byte[] datagram = mUdp.Receive(ref server);
				if (datagram.Length == 0) continue; // empty: dropped
				MemoryStream body = new MemoryStream(datagram, 1, datagram.Length - 1);
				try
				{
					switch (datagram[0])
					{
						case WsdlBroadcastServer.StationData:
							mStationData.Enqueue(StationXml.Deserialize(body));
							break;
						case WsdlBroadcastServer.LogRecord:
							mWxLog.Enqueue(LogXml.Deserialize(body));
							break;
						case WsdlBroadcastServer.Message:
							mMessages.Enqueue(Encoding.UTF8.GetString(datagram, 1, datagram.Length - 1));
							break;
					}
				}
				catch (InvalidOperationException) {} // not a record: dropped
			}
		}

		/// <summary>
		/// The serialized weather log (WxLog.SerializeWxLog), or null on failure.
		/// </summary>
		public byte[] GetWeatherLog(IPAddress Server, int TcpPort)
		{
			return Request(Server, TcpPort, "LOG\n");
		}

		/// <summary>
		/// Loads the server's copy of the settings class of Settings into Settings.
		/// </summary>
		public bool GetSettings(IPAddress Server, int TcpPort, ApplicationSettingsBase Settings)
		{
			byte[] xml = Request(Server, TcpPort, "GET " + Settings.GetType().Name + "\n");
			if (xml == null || xml.Length == 0) return false;
			WsdlXml.DeserializeSettingsObject(Encoding.UTF8.GetString(xml), "\t", Settings);
			return true;
		}

		private static byte[] Request(IPAddress Server, int TcpPort, string Text)
		{
			try
			{
				using (TcpClient tcp = new TcpClient())
				{
					tcp.ReceiveTimeout = 60000;
					tcp.Connect(Server, TcpPort);
					NetworkStream stream = tcp.GetStream();
					byte[] request = Encoding.UTF8.GetBytes(Text);
					stream.Write(request, 0, request.Length);
					tcp.Client.Shutdown(SocketShutdown.Send);
					MemoryStream reply = new MemoryStream();
					stream.CopyTo(reply);
					return reply.ToArray();
				}
			}
			catch (IOException)
			{
				return null;
			}
			catch (SocketException)
			{
				return null;
			}
		}
	}
}
