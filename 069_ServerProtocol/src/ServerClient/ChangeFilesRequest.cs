/*
 * Request body that carries a revision number and a list of file specs. It inherits the Guid Id
 * from SchemeRequest and writes the list under the files key; Revision has no JSON key attribute
 * here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.Scheme;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerClient
{
    internal class ChangeFilesRequest : SchemeRequest, ISchemeRevisionNumberProvider
    {
        private int revision;
        private List<FileSpec> fileRequests;

        public ChangeFilesRequest()
        {
        }

        public int Revision
        {
            get
            {
                return revision;
            }
            set
            {
                revision = value;
            }
        }

        /// <summary>
        /// Nothing is set at construction, so this list stays null until it is assigned or
        /// deserialized.
        /// </summary>
        [JsonProperty("files")]
        public List<FileSpec> FileRequests
        {
            get
            {
                return fileRequests;
            }
            set
            {
                fileRequests = value;
            }
        }
    }
}
