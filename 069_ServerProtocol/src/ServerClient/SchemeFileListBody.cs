/*
 * Transaction-bound body carrying scheme files under "files". SchemeTransaction fills Transaction
 * and Files for each batch it sends to the add-files and delete-files paths.
 */
namespace ServerClient
{
	using System.Collections.Generic;
	using ServerProtocol.Universal.Version5.Scheme;
	using ServerProtocol.Universal.Version5.SchemeItems;
	using Newtonsoft.Json;
	using Polenter.Serialization;
	using ServerProtocol.Structure;

	class SchemeFileListBody : TransactionResponseBase
	{
		private List<SchemeFile> files;

		public SchemeFileListBody()
		{
		}

		[JsonProperty("files")]
		public List<SchemeFile> Files
		{
			get { return files; }
			set { files = value; }
		}
	}
}
