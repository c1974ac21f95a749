/*
 * Enumerations shared across the station for graph selection, trends, forecasts, barometer
 * references, hardware models, upload targets, display layout and Sager forecasting inputs.
 */
namespace WMR100WxStation {
    public enum WxGraphType {
        Temperature, 		//!< Temperature
        Barometer,			//!< Barometer/Pressure
        Wind,				//!< Wind
        Rain,				//!< Rain
        UV					//!< UV
    }
	
	public enum WxTrend {
        Steady,			//!< Steady
        Rising,			//!< Rising
        Falling			//!< Falling
    }

	public enum WxForecast {
		PartlyCloudy,	//!< Partly cloudy forecast
		Rainy,			//!< Rain forecast
		Cloudy,			//!< Cloudy forecast
		Sunny,			//!< Sunny forecast
		Snowy,			//!< Snow forecast
	}

	public enum WindGustGraphType {
		Averaged,
		PeakHold,
		Raw
	}

	public enum BarometerGraphType {
		SLP,
		QNH,
		QFE
	}

    /// <summary>
    /// The numbers do not follow comfort order, since Fair comes after Poor, so compare members by
    /// name rather than by value.
    /// </summary>
    public enum WxComfortLevel
    {
        Good = 1, 
        Poor = 2, 
        Fair = 3
    }

    public enum WxStationHardware
    {
        WMR88 = 0, 
        WMR100 = 1, 
        WMR200 = 2, 
        Arduino = 3
    }

	public enum WxWebUploadType
	{
		WxUgnd = 0,
		CWOP,
		FTP,
		PWS
	}

    /// <summary>
    /// Has the same members with the same values as BarometerGraphType, so a cast between the two
    /// maps each member to its namesake.
    /// </summary>
    public enum BarometerPressureType
    {
        SLP = 0,
        QNH = 1,
        QFE = 2
    }

    public enum OrientationKind { Rot0=0, RotCW90=1, RotCCW90=2 }

    public enum ExtendedLayout { None, Tile, Center, Stretch, Zoom, Fill }

    /// <summary>
    /// Invalid is zero, so a default or unassigned field of this type, or of SagerPressureTrend,
    /// reads as Invalid.
    /// </summary>
    public enum SagerCloudCover
    {
        Invalid = 0,
        Clear,
        PartlyCloudy,
        MostlyOvercast,
        Overcast,
        Rain
    }

    public enum SagerPressureTrend
    {
        Invalid = 0,
        RisingRapidly,
        RisingSlowly,
        Normal,
        FallingSlowly,
        FallingRapidly
    }

    /// <summary>
    /// The eight compass points run from 0 clockwise, and Calm is 8, after them.
    /// </summary>
    public enum SagerWindDirection { N = 0, NE, E, SE, S, SW, W, NW, Calm }

    public enum SagerWindTrend { BACKING = 0, STEADY, VEERING }
}
