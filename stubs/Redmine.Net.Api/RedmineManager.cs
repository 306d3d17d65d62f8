// Stand-in for the Redmine .NET API (Redmine.Net.Api), not served by NuGet here: the client of the issue
// tracker that 035's bug reporter makes. The tracker is a server that can't be had; the code only makes
// the manager (with the tracker's address and sign-in), so the manager keeps the address and sends nothing.
// Only the members the code calls.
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
	}
}

namespace Redmine.Net.Api.Types
{
	/// <summary>An issue of the tracker (named by the code's usings only).</summary>
	public class Issue
	{
	}
}
