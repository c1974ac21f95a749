namespace WMR100WxStation
{
	public enum SpeedUnit {m_per_sec, km_per_hr, knot, mi_per_hr, ft_per_sec, mm_per_hr, mm_per_day, in_per_hr, in_per_day, B};
}
