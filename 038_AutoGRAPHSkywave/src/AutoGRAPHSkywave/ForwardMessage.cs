/*
 * XML-mapped forward message with "id" and "msgnum" attributes kept as strings, plus one nested
 * MessageStatus element.
 */
using System;
using System.Xml.Serialization;
namespace AutoGRAPHSkywave;
[Serializable]
public class ForwardMessage
{
	[XmlAttribute("id")]
	public string ID;
	[XmlAttribute("msgnum")]
	public string MsgNum;
	[XmlElement("MessageStatus")]
	public MessageStatus Status;
}
