/*
 * Result of a named-object operation: a per-file write outcome list under files, plus the result
 * inherited from MivotixResultBase.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class MivotixFileInfoResponse : MivotixResultBase
    {
        private List<FileResultItem> files;

        public MivotixFileInfoResponse()
        {
        }

        [JsonProperty("files")]
        public List<FileResultItem> Files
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
