/*
 * Result of a device operation: a list of CommonFile entries under the files key, next to the
 * result key inherited from DeviceResultBase.
 */
using System.Collections.Generic;
using ServerProtocol.Universal;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class CommonFilesResponse : DeviceResultBase
    {
        private List<CommonFile> files;

        public CommonFilesResponse()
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
