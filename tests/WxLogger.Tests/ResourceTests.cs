/*
 * Checks that a menu string and a form's 16-pixel icon load from the assembly's embedded
 * resources.
 */
using WMR100WxStation;
using Xunit;

namespace WxLogger.Tests
{
	public class ResourceTests
	{
		[Fact]
		public void StringsAndFormIconComeFromTheEmbeddedResources()
		{
			Assert.Equal("User's Manual", WMR100WxStationStrings.ResourceManager.GetString("tsmiUserManual"));
			using (SimpleTextEntry form = new SimpleTextEntry())
				Assert.Equal(16, form.Icon.Width);
		}
	}
}
