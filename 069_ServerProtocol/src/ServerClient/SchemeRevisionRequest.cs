/*
 * Scheme request naming a base revision under "base_revision". Because defaults are ignored, a
 * revision of 0 is left out of the JSON rather than sent.
 */
namespace ServerClient
{
	using ServerProtocol.Universal.Version5.Scheme;
	using ServerProtocol.Universal.Version5.SchemeItems;
	using Newtonsoft.Json;

	class SchemeRevisionRequest : SchemeRequest, ISchemeRevisionNumberProvider
	{
		private int revision;

		public SchemeRevisionRequest()
		{
		}

		[JsonProperty("base_revision", DefaultValueHandling = DefaultValueHandling.Ignore)]
		public int Revision
		{
			get { return revision; }
			set { revision = value; }
		}
	}
}
