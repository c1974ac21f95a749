/*
 * Supplies fixed data settings: a sensor limit of 21, and the units for weather values, which are
 * metric for temperature, pressure and wind but inches for rain.
 */
namespace WMR100WxStation
{
	/// <summary>
	/// Summary description for WxDataConstants. Description added
	/// </summary>
	public class WxDataConstants
	{
		public static int MaximumSensorCount 
		{
			get {return 21; }
		}

		public static WxUnits DataUnits
		{
			get
			{				
				// Each read builds a fresh WxUnits, so one caller's changes never reach another.
				var units = new WxUnits();
				units.Temperature = TemperatureUnit.degC;
				units.TemperatureRate = TemperatureRateUnit.degC_per_hr;
				units.Pressure = PressureUnit.mb;
				units.Wind = SpeedUnit.m_per_sec;
				units.Rain = LengthUnit.ins;
				units.RainRate = SpeedUnit.in_per_hr;
				units.UtcOffset = 0;
				units.UseLocalTime = false;
				return units;
			}
		}
	}
}
