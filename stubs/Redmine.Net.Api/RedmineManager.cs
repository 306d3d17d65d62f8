// Stand-in for the Redmine .NET API (Redmine.Net.Api), not served by NuGet here: the client of the issue
// tracker that 035's bug reporter makes. The tracker is a server that can't be had: the manager keeps the
// address, takes the reporter's issue and files and sends nothing. Only the members the code calls.
namespace Redmine.Net.Api
{
	public enum MimeFormat { Xml, Json }

	public class RedmineManager
	{
		private readonly string host;
		private readonly MimeFormat mimeFormat;

		/// <summary>A client of the tracker at the host; the sign-in is not kept, as nothing is sent.</summary>
		public RedmineManager(string host, string login, string password, MimeFormat mimeFormat = MimeFormat.Xml, bool verifyServerCert = true)
		{
			this.host = host;
			this.mimeFormat = mimeFormat;
		}

		/// <summary>Takes a file to attach to an issue; the upload that names it in the issue.</summary>
		public Types.Upload UploadFile(byte[] data)
		{
			return new Types.Upload { Token = System.Guid.NewGuid().ToString("N") };
		}

		/// <summary>Files the object (an issue) with the tracker: nothing is sent, the object is given back.</summary>
		public T CreateObject<T>(T obj) where T : class, new()
		{
			return obj;
		}
	}
}

namespace Redmine.Net.Api.Types
{
	/// <summary>An issue of the tracker.</summary>
	public class Issue
	{
		public string Subject { get; set; }
		public string Description { get; set; }
		public System.Collections.Generic.IList<Upload> Uploads { get; set; }
	}

	/// <summary>A file uploaded to the tracker, to be attached to an issue.</summary>
	public class Upload
	{
		public string Token { get; set; }
		public string FileName { get; set; }
	}
}
