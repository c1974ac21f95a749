/*
 * Declares the shared data shapes for steam-gauge windows and panels, gauge spec files, axis and
 * pointer groups, logged data series and event delegates. Structs such as SteamGaugeWinState and
 * SteamGaugePanelState are plain field holders. Their nested panel and gauge state is kept as
 * strings or arrays.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;

using System.Xml.Serialization;

using System.Data.OleDb;
using System.Data.Common;

using Microsoft.Win32;

using WMR100WxStation;
using ZedGraph;

namespace WMR100WxStation {
    /// <summary>
    /// Nothing ties the two array lengths together, so code reading TimeSec[i] with Data[i] depends
    /// on whoever fills them keeping them equal.
    /// </summary>
    internal struct DataSeries {
        public double[] TimeSec;
        public WxLogRecord[] Data;
    }

	public struct SteamGaugeSpecFileOption {
		public string Name;
		public string Subdir;
		public string SpecFile;
		public string[] OptLayers;
	}

	public struct SteamGaugeSpecFiles {
		public string Name;
		public SteamGaugeSpecFileOption[] Options;
	}

	public enum SteamGaugeKind {
		Barometer = 0,  // Barometer Gauge 
		WindSpeed, 		// Wind Speed Gauge
		WindDirection,	// Wind Direction Gauge
		Rain,			// Rain Gauge 
		RainRate,		// Rain Rate Gauge 
		TempDewPt,		// Temperature/Dew Point
		MinMaxTemp,		// Min/Max Temperature
		Temp,			// Temperature
		DewPt,			// Dew Point
		RH,				// Relative Humidity
		UV,				// UV
		Clock,			// Clock
		Almanac,		// Almanac
        AdvancedAlmanac,  // Advanced Almanac
        /// <summary>
        /// Sits last, so its value, 14, counts the real kinds. New kinds must go before it to keep
        /// that count right.
        /// </summary>
        NumGaugeKinds,
	}

    public enum PointerAnimationKind { 
        None = 0, Simple = 1, HighQuality = 2 
    }

    public enum SteamGaugeLayerKind { 
        Base = 0, Mandatory = 1, Optional = 2, Rotating = 3, Sliding = 4
    }

    public struct AxisGroupSpec {
        public string Name;
        public TickSpec[] Ticks;
        public ScaleSpec[] Scales;
    }

    public struct TickSpec {
        public string Name;
        public int[] TickLayers;
    }

    /// <summary>
    /// Four arrays describe the pointers, so matching one pointer's entries across them by index
    /// needs all four to have equal lengths.
    /// </summary>
    public struct PointerGroupSpec {
        public string Name;
        public string[] PointerNames;
        public int[] PointerLayers;
        public double[] AnimationResponseTime;
        public bool[] AnimationOvershoot;
    }

    /// <summary>
    /// Option and Channel are plain ints with no range check here. InternalGaugeState carries the
    /// gauge's own state as a string.
    /// </summary>
    public struct PanelGaugeState {
        public Point Location;
        public Size Size;
        public SteamGaugeKind Kind;
        public int Option;
        public int Channel;
        public string InternalGaugeState;
    }

    public struct SteamGaugeWinState {
        public Size Size;
        public Point Location;
        public string Title;
        public bool OpenAtOnce;
        public string GaugePanelState;
        public int BackgroundColor;
        public string BackgroundImagePath;
        public int BackgroundImageLayout;
        public Boolean UseBackgroundImage; // TRUE to show a backgrond image
    }

	public enum WsdlRunMode { Standalone=0, Client, Server, Service}

    public delegate void NewOptionsHandler(object sender, NewOptionsEventArgs e);

    public delegate void WxUgndDelegate(object sender, WxUgndEventArgs args);

    /// <summary>
    /// Gauges holds each placed gauge's location, size, kind and option, and stays null until
    /// assigned.
    /// </summary>
    public struct SteamGaugePanelState {
        public Size Size;
        public int LabelColor;
        public int LabelTextColor;
        public PanelGaugeState[] Gauges;
    }

    public enum MultiPointCalType { Temperature, Humidity }

    public delegate void NewSensorListHandler(object Sender, int ClientID, int[] SensorList);
}
