/*
 * Result of a named-object operation: a list of FileRecord2 entries under files, next to the
 * result inherited from MivotixResultBase.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class MivotixFileListResponse : MivotixResultBase
    {
        private List<FileRecord2> files;

        public MivotixFileListResponse()
        {
        }

        [JsonProperty("files")]
        public List<FileRecord2> Files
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
