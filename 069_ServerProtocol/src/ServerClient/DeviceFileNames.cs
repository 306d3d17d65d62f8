/*
 * Pairs a device identifier, passed to the DeviceId base, with a list of file-name entries written
 * under the files key.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal.Version5;
using Newtonsoft.Json;

namespace ServerClient
{
    internal class DeviceFileNames : DeviceId
    {
        private List<FileNameEntry> files;

        public DeviceFileNames(int deviceId) : base(deviceId)
        {
        }

        /// <summary>
        /// Each name becomes a FileNameEntry with Size -1, so the names a and b give two entries. A
        /// null sequence makes Select throw.
        /// </summary>
        public DeviceFileNames(int deviceId, IEnumerable<string> files) : base(deviceId)
        {
            Files = files.Select(file => new FileNameEntry(file)).ToList();
        }

        [JsonProperty("files")]
        public List<FileNameEntry> Files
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
