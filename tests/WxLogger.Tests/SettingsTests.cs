using System;
using System.IO;
using WMR100WxStation;
using WxLoggerClientServerInterface;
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
		[Fact]
		public void WsdlXmlTextRoundTripsAndReadsTheDefaultSkins()
		{
			WsdlGraphicsSettings g = new WsdlGraphicsSettings();
			g.RelativeFontSize = 1.5f;
			g.ShowPointValues[3] = "1";
			string text = WsdlXml.SerializeSettingsObject(g, "\t");
			WsdlGraphicsSettings h = new WsdlGraphicsSettings();
			WsdlXml.DeserializeSettingsObject(text, "\t", h);
			Assert.Equal(1.5f, h.RelativeFontSize);
			Assert.Equal("1", h.ShowPointValues[3]);
			Assert.Equal(text, WsdlXml.SerializeSettingsObject(h, "\t"));

			foreach (string skinText in new WsdlClientSettings().SkinXml)
			{
				WsdlSkin skin = new WsdlSkin();
				WsdlXml.DeserializeSettingsObject(skinText, "\t", skin);
				string[] expected = skinText.Split('\t'), actual = WsdlXml.SerializeSettingsObject(skin, "\t").Split('\t');
				Array.Sort(expected, StringComparer.Ordinal);
				Array.Sort(actual, StringComparer.Ordinal);
				Assert.Equal(expected, actual);
			}
		}
	}
}
