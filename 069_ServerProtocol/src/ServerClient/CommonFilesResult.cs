/*
 * Same shape as CommonFilesResponse: the inherited result, plus a files list of CommonFile entries
 * that stays null until it is deserialized or assigned.
 */
using System.Collections.Generic;
using ServerProtocol.Universal;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class CommonFilesResult : DeviceResultBase
    {
        private List<CommonFile> files;

        public CommonFilesResult()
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
