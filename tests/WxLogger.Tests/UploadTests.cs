using System;
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class UploadTests
	{
		[Fact]
		public void Ascii85RoundTripAndSitePasswords()
		{
			Ascii85 a = new Ascii85();
			Assert.Equal("<~9jqo^F*2M7/c~>", a.ObfuscateText("Man sure."));
			Assert.Equal("\0\0\0\0Man sure.", a.ClarifyText("<~z9jqo^F*2M7/c~>"));
			Assert.Null(a.ClarifyText("9jqo^"));
			FtpSiteInfo site = new FtpSiteInfo { Url = "127.0.0.1:21", UserId = "u", Password = "Pässwörd ~x" };
			string line = site.ToString();
			Assert.DoesNotContain("Pässwörd", line);
			FtpSiteInfo back;
			Assert.True(FtpSiteInfo.TryParse(line, out back));
			Assert.Equal("Pässwörd ~x", back.Password);
			// Text that is not Ascii85 is kept as typed.
			Assert.True(FtpSiteInfo.TryParse("h\tu\tplain{pw}\tTrue\tFalse\tFalse", out back));
			Assert.Equal("plain{pw}", back.Password);
		}
	}
}
