/*
 * List of scheme item contents under the JSON key "files". Files is declared new, hiding the
 * inherited member of that name.
 */
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
	using System.Collections.Generic;
	using Newtonsoft.Json;

	class SchemeContentFilesBody : SchemeItemCollectionBase
	{
		private List<SchemeItemContent> files;

		public SchemeContentFilesBody()
		{
		}

		[JsonProperty("files")]
		public new List<SchemeItemContent> Files
		{
			get { return files; }
			set { files = value; }
		}
	}
}
