using System;
using System.IO;
using System.Xml.Serialization;

namespace TaskInfo
{
	/// <summary>
	/// A message between the dispatcher and a driver display, one XML line in a device file: type 0 is a text
	/// message (its lines), type 1 the display's note that the message with this guid was read.
	/// </summary>
	public class AGNavigatorMessage
	{
		public int type;
		public string[] message;
		public string login;
		public DateTime dateTime;
		public Guid guid;

		public AGNavigatorMessage()
		{
		}

		public AGNavigatorMessage(int type, string[] message, string login, DateTime dateTime)
		{
			this.type = type;
			this.message = message;
			this.login = login;
			this.dateTime = dateTime;
		}

		public static string Serialize(AGNavigatorMessage item)
		{
			using (var writer = new StringWriter())
			{
				new XmlSerializer(typeof(AGNavigatorMessage)).Serialize(writer, item);
				return writer.ToString();
			}
		}

		public static AGNavigatorMessage DeSerialize(string xml)
		{
			using (var reader = new StringReader(xml))
				return (AGNavigatorMessage)new XmlSerializer(typeof(AGNavigatorMessage)).Deserialize(reader);
		}
	}
}
