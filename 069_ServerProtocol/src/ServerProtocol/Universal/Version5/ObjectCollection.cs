/*
 * A generic wrapper for lists in JSON bodies. The base reads and writes the list under objects,
 * and each subclass redeclares the same property to use devices, schemes or servers instead.
 * Constraints limit device elements to IDeviceId and scheme elements to IUniqueObject.
 */
using static System.Linq.Enumerable;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerClient;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.Version5.Files;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;

namespace ServerProtocol.Universal.Version5
{
    class ObjectCollection<T>
    {
        /// <summary>
        /// Declared virtual so each subclass can redeclare the list with its own JSON key.
        /// </summary>
        [JsonProperty(PropertyName = "objects")]
        public virtual List<T> Objects { get; set; }
    }

    class DeviceCollection<T> : ObjectCollection<T> where T : IDeviceId
    {
        [JsonProperty(PropertyName = "devices")]
        public override List<T> Objects { get; set; }
    }

    class SchemeCollection<T> : ObjectCollection<T> where T : IUniqueObject
    {
        [JsonProperty(PropertyName = "schemes")]
        public override List<T> Objects { get; set; }
    }

    class ServerCollection<T> : ObjectCollection<T>
    {
        [JsonProperty(PropertyName = "servers")]
        public override List<T> Objects { get; set; }

    }
}
