/*
 * Checks settings persistence and the WsdlXml text format. A saved WsdlServerSettings must read
 * back in a fresh instance. Graphics and client settings must survive a serialize and deserialize
 * with a tab separator, and every default skin must reserialize to the same fields.
 */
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
			// Settings saved here go to a folder of their own where this runs first (Mono keeps
			// user.config under XDG_DATA_HOME); elsewhere the test puts back the defaults.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
		}

		[Fact]
		public void SavedValuesReadBackInAFreshInstance()
		{
			string entry = Guid.NewGuid().ToString("N");
			WsdlServerSettings a = new WsdlServerSettings();
			a.CwopPort = 12345;
			// A fresh GUID entry can only turn up in b if the save wrote it.
			a.MultiPointTempCal.Add(entry);
			a.Save();
			WsdlServerSettings b = new WsdlServerSettings();
			try
			{
				Assert.Equal(12345, b.CwopPort);
				Assert.True(b.MultiPointTempCal.Contains(entry));
				// A value never set keeps its default in the new instance.
				Assert.Equal("Dialup-Connection-Name", b.AutodialName);
			}
			finally
			{
				// Reset in finally removes the saved values before later runs.
				b.Reset();
			}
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
			// Serializing the copy must give the same text back, with the same fields in the same
			// order.
			Assert.Equal(text, WsdlXml.SerializeSettingsObject(h, "\t"));

			// the skin texts hold tabs, the separator
			WsdlClientSettings c = new WsdlClientSettings(), d = new WsdlClientSettings();
			// With d's SkinXml cleared, skin 2 can only come from c's text.
			d.SkinXml = null;
			WsdlXml.DeserializeSettingsObject(WsdlXml.SerializeSettingsObject(c), "\t", d);
			Assert.Equal(c.SkinXml[2], d.SkinXml[2]);

			foreach (string skinText in c.SkinXml)
			{
				WsdlSkin skin = new WsdlSkin();
				WsdlXml.DeserializeSettingsObject(skinText, "\t", skin);
				string[] expected = skinText.Split('\t'), actual = WsdlXml.SerializeSettingsObject(skin, "\t").Split('\t');
				// Both sides are sorted ordinally, so a skin's stored text and its reserialized
				// form may differ only in field order.
				Array.Sort(expected, StringComparer.Ordinal);
				Array.Sort(actual, StringComparer.Ordinal);
				Assert.Equal(expected, actual);
			}
		}
	}
}
