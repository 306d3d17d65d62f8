/*
 * Abstract base for device responses: adds a UserOperationResult, written under result, to the
 * DeviceId base. Subclasses add their own files lists.
 */
using ServerProtocol.Universal.Version5;
using Newtonsoft.Json;

namespace ServerClient
{
    internal abstract class DeviceResultBase : DeviceId
    {
        private UserOperationResult result;

        protected DeviceResultBase()
        {
        }

        [JsonProperty("result")]
        public UserOperationResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }
}
