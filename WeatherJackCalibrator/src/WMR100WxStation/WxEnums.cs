/*
 * Declares the unit choices; WxUnit's pressure and length tables are indexed by these enum
 * positions, so member order matters.
 */
namespace WMR100WxStation
{
	public enum LengthUnit { m, km, cm, mm, ins, ft, mi, nm }
	public enum PressureRateUnit { mb_per_hr, inHg_per_hr, psi_per_hr, hPa_per_hr };
	public enum TemperatureRateUnit { degC_per_hr, degC_per_min, degF_per_hr, degF_per_min };
	public enum TemperatureUnit { degC, degF };
	public enum PressureUnit { mb, inHg, psi, hPa };
	public enum SpeedUnit {m_per_sec, km_per_hr, knot, mi_per_hr, ft_per_sec, mm_per_hr, mm_per_day, in_per_hr, in_per_day, B};
}
