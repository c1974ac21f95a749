using System;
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
	/// Server side of the client/server link. On the UDP port it broadcasts datagrams of one kind
	/// byte and a body: an announcement every AnnounceInterval, live station data, new log records
	/// and messages. On the TCP port it answers one request line per connection: "LOG" (the
	/// serialized weather log), "GET name" (the XML of the settings class of that name) and
	/// "PUT name" followed by XML, which is applied to those settings before NewSettings().
	/// </summary>
	public class WsdlBroadcastServer
	{
		internal const byte Announce = (byte)'A', StationData = (byte)'S', LogRecord = (byte)'L', Message = (byte)'M';
		private const int AnnounceInterval = 2000; // ms

		private IPEndPoint mBroadcast;
		private UdpClient mUdp = new UdpClient();
		private TcpListener mListener;
		private Func<object, byte[]> mLogSerializer;
		private object mLog;
		private IAppSettingsAccess[] mSettings;
		private Timer mAnnounceTimer;

		public WsdlBroadcastServer(IPAddress BroadcastAddress, int UdpPort, int TcpPort,
			Func<object, byte[]> LogSerializer, object Log,
			IAppSettingsAccess ServerSettings, IAppSettingsAccess FtpSettings,
			IAppSettingsAccess GraphicsSettings, IAppSettingsAccess ClientSettings)
		{
			mBroadcast = new IPEndPoint(BroadcastAddress, UdpPort);
			mLogSerializer = LogSerializer;
			mLog = Log;
			mSettings = new IAppSettingsAccess[] { ServerSettings, FtpSettings, GraphicsSettings, ClientSettings };
			mUdp.EnableBroadcast = true;
			mListener = new TcpListener(IPAddress.Any, TcpPort);
			mListener.Start();
			Thread listener = new Thread(Listen);
			listener.IsBackground = true;
			listener.Start();
			mAnnounceTimer = new Timer(delegate { Send(Announce, new byte[0]); }, null, 0, AnnounceInterval);
		}

		public void SendStationData(WMR100DataRecord Data)
		{
			Send(StationData, WsdlClient.StationXml, Data);
		}

		public void SendLogRecord(WxLogRecord Record)
		{
			Send(LogRecord, WsdlClient.LogXml, Record);
		}

		public void SendMessage(string Text)
		{
			Send(Message, Encoding.UTF8.GetBytes(Text));
		}

		private void Send(byte Kind, XmlSerializer Xml, object Record)
		{
			MemoryStream body = new MemoryStream();
			Xml.Serialize(body, Record);
			Send(Kind, body.ToArray());
		}

		private void Send(byte Kind, byte[] Body)
		{
			byte[] datagram = new byte[Body.Length + 1];
			datagram[0] = Kind;
			Body.CopyTo(datagram, 1);
			try
			{
				lock (mUdp) mUdp.Send(datagram, datagram.Length, mBroadcast);
			}
			catch (SocketException) {} // a lost datagram is like any other lost UDP datagram
		}

		private void Listen()
		{
			while (true)
			{
				ThreadPool.QueueUserWorkItem(Answer, mListener.AcceptTcpClient());
			}
		}

		private void Answer(object Client)
		{
			try
			{
				using (TcpClient client = (TcpClient)Client)
				{
					client.ReceiveTimeout = 30000;
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.UTF8);
					string[] request = reader.ReadLine().Split(' ');
					byte[] reply = new byte[0];
					if (request[0] == "LOG")
					{
						reply = mLogSerializer(mLog);
					}
					else
					{
						IAppSettingsAccess access = Array.Find(mSettings, s => s.Settings.GetType().Name == request[1]);
						if (request[0] == "GET")
						{
							reply = Encoding.UTF8.GetBytes(WsdlXml.SerializeSettingsObject(access.Settings));
						}
						else if (request[0] == "PUT")
						{
							WsdlXml.DeserializeSettingsObject(reader.ReadToEnd(), "\t", access.Settings);
							access.NewSettings();
						}
					}
					stream.Write(reply, 0, reply.Length);
				}
			}
			catch (Exception) {} // a failed request leaves the server running; the client sees no reply
		}
	}
}
