/*
 * XML-mapped pairing of an "ocean" attribute with a long text value.
 */
using System;
using System.Xml.Serialization;
namespace AutoGRAPHSkywave;
[Serializable]
public class AdC
{
	[XmlAttribute("ocean")]
	public string Ocean;

	[XmlText]
	public long Value;
}
