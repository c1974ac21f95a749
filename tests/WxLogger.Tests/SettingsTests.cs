using System;
using System.IO;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class SettingsTests
	{
		static SettingsTests()
		{
			// Settings saved here go to a folder of their own (Mono keeps user.config under XDG_DATA_HOME).
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
		}

		[Fact]
		public void SavedValuesReadBackInAFreshInstance()
		{
			WsdlServerSettings a = new WsdlServerSettings();
			a.CwopPort = 12345;
			a.MultiPointTempCal.Add("25,0.500");
			a.Save();
			WsdlServerSettings b = new WsdlServerSettings();
			Assert.Equal(12345, b.CwopPort);
			Assert.Equal("25,0.500", b.MultiPointTempCal[0]);
			Assert.Equal("cwop.aprs.net", b.CwopUrl);
		}
	}
}
