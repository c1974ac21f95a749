using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace WxLoggerClientServerInterface
{
    /// <summary>
    /// Settings objects as text: each property as "&lt;Name/&gt;" followed by the XML of its value,
    /// entries joined by a separator (the form of WsdlClientSettings.SkinXml). Properties go in
    /// name order and null values are left out, so equal settings give equal text.
    /// </summary>
    public class WsdlXml
    {
        public static string SerializeSettingsObject(ApplicationSettingsBase settings)
        {
            return SerializeSettingsObject(settings, "\t");
        }

        public static string SerializeSettingsObject(ApplicationSettingsBase settings, string separator)
        {
            List<string> names = new List<string>();
            foreach (SettingsProperty p in settings.Properties)
                names.Add(p.Name);
            names.Sort(StringComparer.Ordinal);
            StringBuilder sb = new StringBuilder();
            foreach (string name in names)
            {
                object value = settings[name];
                if (value == null)
                    continue;
                if (sb.Length > 0)
                    sb.Append(separator);
                sb.Append("<" + name + "/>").Append(ToXml(value));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Sets each property named in the text; names the object lacks are skipped.
        /// </summary>
        public static void DeserializeSettingsObject(string text, string separator, ApplicationSettingsBase settings)
        {
            foreach (string entry in text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int end = entry.IndexOf("/>");
                if (!entry.StartsWith("<") || end < 0)
                    continue;
                SettingsProperty p = settings.Properties[entry.Substring(1, end - 1)];
                if (p != null)
                    settings[p.Name] = FromXml(entry.Substring(end + 2), p.PropertyType);
            }
        }

        /// <summary>
        /// Copies each property that both objects have with the same type. Values go through XML,
        /// so the two never share a collection.
        /// </summary>
        public static void CopySettingsObject(ApplicationSettingsBase from, ApplicationSettingsBase to)
        {
            foreach (SettingsProperty p in to.Properties)
            {
                SettingsProperty q = from.Properties[p.Name];
                if (q == null || q.PropertyType != p.PropertyType)
                    continue;
                object value = from[p.Name];
                to[p.Name] = (value == null) ? null : FromXml(ToXml(value), p.PropertyType);
            }
        }

        private static string ToXml(object value)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            StringWriter sw = new StringWriter(CultureInfo.InvariantCulture);
            XmlWriterSettings ws = new XmlWriterSettings();
            ws.OmitXmlDeclaration = true;
            ws.NewLineHandling = NewLineHandling.Entitize;
            using (XmlWriter xw = XmlWriter.Create(sw, ws))
                new XmlSerializer(value.GetType()).Serialize(xw, value, ns);
            // A tab inside a value (e.g. the skin texts in SkinXml) is written as a character
            // reference, so it is never taken for the separator.
            return sw.ToString().Replace("\t", "&#x9;");
        }

        private static object FromXml(string xml, Type type)
        {
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }
    }
}
