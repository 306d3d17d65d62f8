/*
 * Request listing scheme files: each one is turned into a FileItem and written under files. It
 * also carries the transaction Guid from TransactionResponseBase.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5.SchemeItems;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FilesRequest : TransactionResponseBase
    {
        private readonly List<FileItem> requests;

        /// <summary>
        /// The field is readonly and has no setter, though the returned list itself can still be
        /// changed.
        /// </summary>
        public FilesRequest(IEnumerable<SchemeFile> files)
        {
            requests = files.Select(file => new FileItem(file)).ToList();
        }

        [JsonProperty("files")]
        public List<FileItem> Requests
        {
            get
            {
                return requests;
            }
        }
    }
}
