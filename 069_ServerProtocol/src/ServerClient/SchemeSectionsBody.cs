/*
 * Transaction-bound body carrying scheme sections under "sections". SchemeTransaction fills
 * Transaction and Sections for each batch it sends to the add-section and delete-section paths.
 */
namespace ServerClient
{
	using System.Collections.Generic;
	using ServerProtocol.Universal.Version5.Scheme;
	using ServerProtocol.Universal.Version5.SchemeItems;
	using Newtonsoft.Json;
	using Polenter.Serialization;
	using ServerProtocol.Structure;

	class SchemeSectionsBody : TransactionResponseBase
	{
		private List<SchemeSection> sections;

		public SchemeSectionsBody()
		{
		}

		[JsonProperty("sections")]
		public List<SchemeSection> Sections
		{
			get { return sections; }
			set { sections = value; }
		}
	}
}
