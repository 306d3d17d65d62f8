using System.Linq;
using System.Xml;

namespace GarraTix.Extenders
{
	/// <summary>
	/// The XPath of an element or attribute, to find the same place in another document of the same layout (the
	/// translator's language files): element names from the root, with the position among same-named siblings where
	/// there are several.
	/// </summary>
	public static class XmlExtenders
	{
		public static string getElementXPath(this XmlElement element)
		{
			string path = string.Empty;
			for (XmlNode node = element; node is XmlElement current; node = current.ParentNode)
			{
				var sameNamed = current.ParentNode?.ChildNodes.OfType<XmlElement>().Where(e => e.Name == current.Name).ToList();
				string step = sameNamed == null || sameNamed.Count < 2 ? current.Name : $"{current.Name}[{sameNamed.IndexOf(current) + 1}]";
				path = "/" + step + path;
			}
			return path;
		}

		public static string getAttributeXPath(this XmlAttribute attribute) => attribute.OwnerElement.getElementXPath() + "/@" + attribute.Name;
	}
}
