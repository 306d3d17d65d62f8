// Stand-in (FastReport is not served by NuGet here): what the desktop program's start (036 AppBootstrap.Main) names
// and the other files do not: the registration of report objects and data connections, and the SQLite connection.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace FastReport.Utils
{
	public static partial class RegisteredObjects
	{
		private static readonly List<Type> connections = new List<Type>();
		private static readonly List<Type> objects = new List<Type>();

		/// <summary>Adds a data connection type (once) to those a report may use.</summary>
		public static void AddConnection(Type connectionType, string category)
		{
			lock (connections)
				if (!connections.Contains(connectionType))
					connections.Add(connectionType);
		}

		/// <summary>Adds a report object type (once) with its name, image and text.</summary>
		public static void Add(Type objectType, string category, Image image, string text, int flags, bool multiInsert)
		{
			lock (objects)
				if (!objects.Contains(objectType))
					objects.Add(objectType);
		}
	}
}

namespace FastReport.Data
{
	/// <summary>A connection of a report to an SQLite database (its connection string).</summary>
	public class SQLiteDataConnection
	{
		public string ConnectionString { get; set; }
	}
}
