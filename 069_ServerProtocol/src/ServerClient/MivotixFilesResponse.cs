/*
 * Result of a named-object operation: a list of CommonFile entries under files, next to the result
 * key inherited from MivotixResultBase.
 */
using System.Collections.Generic;
using ServerProtocol.Universal;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class MivotixFilesResponse : MivotixResultBase
    {
        private List<CommonFile> files;

        public MivotixFilesResponse()
        {
        }

        [JsonProperty("files")]
        public List<CommonFile> Files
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
    }
}
