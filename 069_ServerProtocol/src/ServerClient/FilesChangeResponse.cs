/*
 * Change response whose per-file items arrive under files. They are exposed through the base
 * Responses property as SchemeChangeItemResponse values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ServerProtocol.Universal.Version5.Scheme;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FilesChangeResponse : SchemeChangeItemsResponse
    {
        private ReadOnlyCollection<SchemeChangeItemResponse> responses;
        private List<FileChangeItem> files;

        public FilesChangeResponse()
        {
        }

        [JsonProperty("files")]
        internal List<FileChangeItem> Files
        {
            get
            {
                return files;
            }
            set
            {
                files = value;
            }
        }

        public override ReadOnlyCollection<SchemeChangeItemResponse> Responses
        {
            get
            {
                // Built on first read and then cached. A null Files gives an empty collection;
                // otherwise the items are copied into a new list, so later changes to Files or to
                // its list no longer show.
                return responses ?? (responses = (Files == null ? new List<SchemeChangeItemResponse>(0) : new List<SchemeChangeItemResponse>(Files)).AsReadOnly());
            }
        }
    }
}
