namespace WMR100WxStation
{
	public static class WxConfig
	{
		// message log file, in the log folder
		public const string MessageLogName = "WxMessages.txt";
	}
}
