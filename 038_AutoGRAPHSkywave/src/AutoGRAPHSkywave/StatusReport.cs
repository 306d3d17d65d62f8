/*
 * XML-mapped report with a "version" attribute and repeated ForwardMessage elements collected into
 * an array.
 */
using System;
using System.Xml.Serialization;
namespace AutoGRAPHSkywave;
[Serializable]
public class StatusReport
{
	[XmlAttribute("version")]
	public string Version;
	[XmlElement("ForwardMessage")]
	public ForwardMessage[] ForwardMessage;
}
