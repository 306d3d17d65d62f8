/*
 * Holds a device file response: a result read as its enum name and a datafiles list. The list
 * holds either file info entries or full file contents, and BillingState is derived from the
 * result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerClient;
using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal.Version5
{
    abstract class DeviceFilesBase<T> : DeviceId
        where T : BinaryFileV5Base
    {
        protected DeviceFilesBase()
        {
            // Starts as an empty list, so Files is usable when datafiles is absent from the JSON.
            Files = new List<T>();
        }

        /// <summary>
        /// StringEnumConverter reads and writes the result as the enum's name, not its number.
        /// </summary>
        [JsonProperty("result")]
        [JsonConverter(typeof(StringEnumConverter))]
        public DeviceFilesResponseResult Result { get; set; }

        [JsonProperty("datafiles")]
        public List<T> Files { get; set; }

        public BillingState BillingState
        {
            // Only Disabled maps to Off; any other result counts as On.
            get { return Result == DeviceFilesResponseResult.Disabled ? BillingState.Off : BillingState.On; }
        }
    }

    class DeviceFilesInfo : DeviceFilesBase<BinaryFileInfoV5>
    {
    }

    class DeviceFiles : DeviceFilesBase<BinaryFileV5>
    {
    }
}
