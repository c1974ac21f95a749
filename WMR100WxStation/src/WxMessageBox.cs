using System.Windows.Forms;
using System.Globalization;

namespace WMR100WxStation
{
	public class WxMessageBox
    {
		/// <summary>
		/// Similar to MessageBox.Show, but ensures that when right to left reading language support is installed,
		/// the message and caption text is properly displayed as right to left
		/// </summary>
		/// <param name="Text">Message text</param>
		/// <param name="Caption">Message caption</param>
		/// <param name="Buttons">Buttons to display</param>
		/// <param name="Icon">Message icon</param>
		public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
		{
			// CurrentCulture, not CurrentUICulture, decides direction.
			TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
			// No options are set for left-to-right cultures; only the RTL flags depend on culture.
			MessageBoxOptions options = 0;
			if (textInfo.IsRightToLeft)
			{
				// Both flags are needed: RightAlign only aligns text, RtlReading sets reading
				// order.
				options |= MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
			}
			return MessageBox.Show(Text, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1, options);
		}
	}
}
