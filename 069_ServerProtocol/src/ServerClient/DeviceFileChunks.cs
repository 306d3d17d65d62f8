/*
 * Pairs a device identifier, passed to the DeviceId base, with a list of FileChunk pieces written
 * under the files key.
 */
using System.Collections.Generic;
using ServerProtocol.Universal.Version5;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class DeviceFileChunks : DeviceId
    {
        private List<FileChunk> files;

        public DeviceFileChunks(int deviceId) : base(deviceId)
        {
        }

        /// <summary>
        /// The given list is kept by reference, not copied, so later changes to it show in Files.
        /// </summary>
        public DeviceFileChunks(int deviceId, List<FileChunk> files) : base(deviceId)
        {
            Files = files;
        }

        [JsonProperty("files")]
        public List<FileChunk> Files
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
