using System;
using System.IO;
using System.Xml.Serialization;

namespace TaskInfo
{
	/// <summary>
	/// The header of a driver display task (the .th file beside its .kmz): name, description, order
	/// rules and the period (UTC). Stored as XML.
	/// </summary>
	public class TaskHeaderItem
	{
		public string name;
		public string description;
		public bool IsStrictOrderTask;
		public bool IsStrictRouteLine;
		public bool IsDeleteEndTime;
		public DateTime beginTime;
		public DateTime endTime;

		public TaskHeaderItem()
		{
		}

		public TaskHeaderItem(string name)
		{
			this.name = name;
		}

		/// <summary>Writes the header to a file; false when it cannot be written.</summary>
		public static bool Serialize(string fileName, TaskHeaderItem item)
		{
			try
			{
				using (FileStream stream = File.Create(fileName))
					new XmlSerializer(typeof(TaskHeaderItem)).Serialize(stream, item);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>The header written to a new stream, at its start.</summary>
		public static MemoryStream Serialize(TaskHeaderItem item)
		{
			MemoryStream stream = new MemoryStream();
			new XmlSerializer(typeof(TaskHeaderItem)).Serialize(stream, item);
			stream.Position = 0L;
			return stream;
		}

		/// <summary>The header read from a file; null when it cannot be read.</summary>
		public static TaskHeaderItem DeSerialize(string fileName)
		{
			try
			{
				using (FileStream stream = File.OpenRead(fileName))
					return DeSerialize(stream);
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static TaskHeaderItem DeSerialize(Stream stream)
		{
			return (TaskHeaderItem)new XmlSerializer(typeof(TaskHeaderItem)).Deserialize(stream);
		}
	}
}
