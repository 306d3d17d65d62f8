using System;
using System.Xml;

namespace GarraTix.Extenders
{
	/// <summary>The values a language file's options give (036 GlobalSettings reads the culture's RightToLeft).</summary>
	public static class TranslateExtenders
	{
		/// <summary>The attribute's value as the enum names it; the value stays as it was when the attribute is missing or names none.</summary>
		public static void getValueAttribute<T>(XmlElement element, string name, ref T value) where T : struct
		{
			if (element != null && element.HasAttribute(name) && Enum.TryParse(element.GetAttribute(name), true, out T parsed))
				value = parsed;
		}
	}
}
