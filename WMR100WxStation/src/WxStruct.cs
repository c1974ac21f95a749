/*
 * Plain records of per-sensor timestamps, readings, receiver settings, validity flags, signal
 * strengths and METAR wind input. Array fields stay null until assigned. Copying one of these
 * structs copies only the array reference, so the copies share elements.
 */
using System;

namespace WMR100WxStation {
    public struct WxTimeRecord {
        public DateTime[] Temperatures;
        public DateTime[] DewPoints;
        public DateTime[] RHs;
        public DateTime WindGust;
        public DateTime Barometer;
        public DateTime RainRate;
        public DateTime UV;
    }

	public struct WxTemperatureRecord
    {
        public double Temperature;
        public double DewPoint;
        public double RH;
    }

	public struct ReceiverState
	{
		public int RfAttenuation;
		public int RfInput;
		public int RfBand;
	}

	public struct WMR100ValidityRecord
	{
		public bool Barometer;
		public bool Wind;
		public bool Rain;
		public bool Uv;
		public bool[] Temperatures;
	}

	public struct SignalStrengths 
	{
		public double Wind;
		public double Rain;
		public double Uv;
		public double[] Temperature;
	}

	public struct MetarInput {
		public DateTime When;
		public double WindSpeed;
		public double Direction;
		public double AverageSpeed;
	}
}
