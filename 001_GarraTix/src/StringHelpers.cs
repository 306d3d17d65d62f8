using System.Xml;

/// <summary>
/// The separator that Commands.cs (035, built here) puts between an attribute type's name and its property name in
/// a translation's XML attribute name.
/// </summary>
internal static class Str
{
	public const string STR_POINT = ".";
}

internal static class StrExtenders
{
	/// <summary>
	/// The attribute's value, or an empty string when the element has no such attribute.
	/// </summary>
	public static string getAttribute(this XmlElement element, string name) => element.GetAttribute(name);

	public static bool empty(this string s) => string.IsNullOrEmpty(s);
}
