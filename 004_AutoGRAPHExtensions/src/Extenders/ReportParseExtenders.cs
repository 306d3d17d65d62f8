using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Web;

using System.Xml.XPath;
using System.Text;

namespace AutoGRAPH.Extensions.Extenders
{
	public static class ReportParseExtenders
	{

		/// <summary>
		/// Reads the whole stream into memory, then re-encodes UTF-8 bytes to the system default
		/// code page and HTML-decodes before parsing, so the input must parse as XML after that
		/// decoding.
		/// </summary>
		public static byte[] ParseReport(this Stream from, Action<XDocument> modifier = null)
		{
			var ms = new MemoryStream();
			from.CopyTo(ms);
			ms.Position = 0;

			var doc = XDocument.Parse(HttpUtility.HtmlDecode(System.Text.Encoding.Default
				.GetString(Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Default, ms.ToArray())).Replace("&amp;amp;", "&amp;")));

			// Attribute values still holding a literal "&amp;" after parsing are turned back into
			// "&" so they are not escaped twice on save.
			foreach (var ele in doc.DescendantNodes().OfType<XElement>().Where(p => p.HasAttributes))
			{
				foreach (var xAtt in ele.Attributes().ToArray())
				{
					xAtt.Value = xAtt.Value.Replace("&amp;", "&");
				}
			}

			// The modifier runs after attribute cleanup and before serialisation, so its edits are
			// written out as they stand.
			if (modifier != null)
				modifier(doc);

			var sb = new StringBuilder();
			// The declaration is written by hand because writing to a StringBuilder would
			// otherwise declare utf-16; the writer is told to omit its own.
			sb.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			using (var writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				doc.Save(writer);
			}
			// Escaped line breaks, including the doubled CR form, are normalised to decimal
			// "&#13;&#10;" entities.
			var result = sb.ToString().Replace("&#xD;&#xD;&#xA;", "&#13;&#10;").Replace("&#xD;&#xA;", "&#13;&#10;");		

			return System.Text.Encoding.UTF8.GetBytes(result);
		}
	}
}
