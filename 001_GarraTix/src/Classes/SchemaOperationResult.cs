using System;

namespace GarraTix.Classes
{
	/// <summary>
	/// What the server answers to a scheme upload or import: whether it succeeded (or the error), the server's version,
	/// the organization record that holds the scheme (its ID, UID and name, whether it was created) and how many objects
	/// and groups were created, updated and deleted.
	/// </summary>
	public class SchemaOperationResult
	{
		// the reply's "ok" and "msg", the names its readers (the desktop program's upload, the converter) use
		public bool ok { get; set; }
		public string msg { get; set; }
		public string ServerVersion { get; set; }
		public int ID { get; set; }
		public Guid UID { get; set; }
		public string Name { get; set; }
		public string OrganizationName { get; set; }
		public bool OrganizationCreated { get; set; }
		public int CreatedObjects { get; set; }
		public int UpdatedObjects { get; set; }
		public int DeletedObjects { get; set; }
		public int CreatedGroups { get; set; }
		public int UpdatedGroups { get; set; }
		public int DeletedGroups { get; set; }

		// for the serializers that read it back
		public SchemaOperationResult()
		{
		}

		public SchemaOperationResult(bool success, string error = null)
		{
			ok = success;
			msg = error;
		}
	}
}
