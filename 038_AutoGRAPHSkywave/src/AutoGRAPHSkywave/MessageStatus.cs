/*
 * XML-mapped status with an integer code, a raw time string and a text description.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
namespace AutoGRAPHSkywave;
[Serializable]
public class MessageStatus
{
	[XmlAttribute("code")]
	public int Code;
	[XmlAttribute("time")]
	public string Time;
	[XmlText]
	public string Description;

	/// <summary>
	/// Parsed again on every read, using a format string from ResourceStrings and treating the time
	/// as UTC. It throws if Time is null or does not match the format.
	/// </summary>
	[XmlIgnore]
	public DateTime DateTime => DateTime.ParseExact(Time, ResourceStrings.GetString(12911), null, DateTimeStyles.AssumeUniversal);
}
