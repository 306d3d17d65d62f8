/*
 * Device result that lists a per-file write outcome under files, next to the result inherited from
 * DeviceResultBase.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class FileInfosResponse : DeviceResultBase
    {
        private List<FileResultItem> files;

        public FileInfosResponse()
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
