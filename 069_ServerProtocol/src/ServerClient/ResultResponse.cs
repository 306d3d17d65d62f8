/*
 * Response carrying a device serial number and a list result; here the result has no string enum
 * converter.
 */
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    class ResultResponse : DeviceId
    {
        private FileListResult result;

        public ResultResponse()
        {
        }

        [JsonProperty("result")]
        public FileListResult Result
        {
            get { return this.result; }
            set { this.result = value; }
        }
    }
}
