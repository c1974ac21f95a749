/*
 * Helpers for application settings: reading a StringCollection default out of a settings class's
 * DefaultSettingValue attribute, turning color strings into Color values, and forcing every
 * setting to be rewritten before a save. StringToColor screens '#' strings with IsHexString, and
 * ScToColors applies it to each entry, so a bad entry becomes black rather than an error.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Drawing;

namespace WMR100WxStation
{
	public class SettingsUtilities
	{
		/// <summary>
		/// Returns null when the name does not match exactly one member, when that member lacks
		/// exactly one DefaultSettingValueAttribute, or when the attribute text fails to
		/// deserialize; the catch turns any exception into null.
		/// </summary>
		public static StringCollection GetDefaultStringCollection(Type SettingsType, string SettingName)
		{
			try
			{

				System.Reflection.MemberInfo[] mis = SettingsType.GetMember(SettingName);
				if (mis == null || mis.Length != 1)
					return null;

				object[] atts = mis[0].GetCustomAttributes(typeof(System.Configuration.DefaultSettingValueAttribute), false);
				if (atts == null || atts.Length != 1)
					return null;

				System.Configuration.DefaultSettingValueAttribute asatt = (System.Configuration.DefaultSettingValueAttribute)atts[0];
				string xml = asatt.Value;

				// The attribute text is the XML form of a StringCollection, read back through
				// XmlSerializer.
				byte[] buf = System.Text.Encoding.ASCII.GetBytes(xml);
				Stream sm = new MemoryStream(buf);

				XmlSerializer ser = new XmlSerializer(typeof(StringCollection));

				StringCollection sc = (StringCollection)ser.Deserialize(new StreamReader(sm));
				return sc;
			}
			catch
			{
			}
			return null;
		}
		public static bool IsHexString(string s)
		{
			// An empty string passes, since the loop never runs; Char.IsDigit also accepts
			// non-ASCII decimal digits.
			if (s == null)
				return false;
			bool b = true;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (System.Char.IsDigit(c) == false)
				{
					if (c >= 'a' && c <= 'f')
						continue;
					if (c >= 'A' && c <= 'F')
						continue;
					b = false;
					break;
				}
			}
			return b;
		}
		public static Color StringToColor(string s)
		{
			if (s == null || s.Length < 1)
				return Color.Black;
            Color c = Color.Black;
            if (s[0] == '#')
			{
				NumberStyles hex = NumberStyles.AllowHexSpecifier;
				// Only "#RRGGBB" (7 chars, opaque) or "#AARRGGBB" (9 chars) are parsed; e.g.
				// "#80FF0000" gives a=128, r=255, g=0, b=0, while "#00FF00" keeps a=255.
				if (s.Length != 7 && s.Length != 9)
					return c;
				if (IsHexString(s.Substring(1)) == false)
					return c;
				try
				{
					int a = 0xff;
					string s2;
					if (s.Length == 9)
					{
						a = Int32.Parse(s.Substring(1, 2), hex, CultureInfo.InvariantCulture);
						s2 = s.Substring(3);
					}
					else
					{
						s2 = s.Substring(1);
					}
					int r = Int32.Parse(s2.Substring(0, 2), hex, CultureInfo.InvariantCulture);
					int g = Int32.Parse(s2.Substring(2, 2), hex, CultureInfo.InvariantCulture);
					int b = Int32.Parse(s2.Substring(4, 2), hex, CultureInfo.InvariantCulture);
					c = Color.FromArgb(a, r, g, b);
				}
				catch
				{
					c = Color.Black;
				}
			}
			else
			{
				try
				{
					// Unknown names yield a color with every component zero; forcing alpha to 255
					// makes that opaque black, and any other zero-alpha name also becomes opaque.
					c = Color.FromName(s);
					if (c.A == 0)
						c = Color.FromArgb(c.R, c.G, c.B);
				}
				catch
				{
					c = Color.Black;
				}
			}
			return c;
		}
		public static Color[] ScToColors(StringCollection sc)
		{
			// sc must be non-null; output order matches input order.
			int i, n = sc.Count;
			Color[] clr = new Color[n];
			for (i = 0; i < n; i++)
			{
				clr[i] = StringToColor(sc[i]);
			}
			return clr;
		}
		/// <summary>
		/// SettingsSaving handler of the settings classes: assigns each property to itself, so that
		/// Mono writes every value (in-place edits of collections too) instead of empty ones.
		/// </summary>
		public static void AssignAllBeforeSave(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Throws InvalidCastException if the sender is not an ApplicationSettingsBase.
			ApplicationSettingsBase settings = (ApplicationSettingsBase)sender;
			foreach (SettingsProperty p in settings.Properties)
				settings[p.Name] = settings[p.Name];
		}
	}
}
