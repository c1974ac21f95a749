using System;

namespace WxLoggerClientServerInterface
{
	/// <summary>
	/// One temperature channel of a WxLogRecord.
	/// </summary>
	public struct WxLogTemperature
	{
		public double Temperature;
		public double DewPoint;
		public double RH;
	}

	/// <summary>
	/// The wire form of a log row: WsdlBroadcastServer broadcasts it and WxLog.AddRemoteRecord
	/// adds it to a client's log. RainSince is the server's rain total start.
	/// </summary>
	public struct WxLogRecord
	{
		public DateTime When;
		public DateTime RainSince;
		public double StationBarometer;
		public double QnhBarometer;
		public double GustSpeed;
		public double GustDirection;
		public double AverageSpeed;
		public double AverageDirection;
		public double RainRate;
		public double StationRainRate;
		public double StationRain;
		public double AdjustedRain;
		public double BucketRain;
		public double UV;
		public WxLogTemperature[] Temperatures;
	}
}
