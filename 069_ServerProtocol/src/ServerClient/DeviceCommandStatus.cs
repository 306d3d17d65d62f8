/*
 * Describes a status query for one device serial number with a list of command queries, serialized
 * under "queries". A single id, a sequence of ids, or a DeviceCommandStatusRequest can build it;
 * the request form passes its SerialNumber and DeviceCommandQueries to one of the other
 * constructors. The array is fixed once built, and only SerialNumber can change afterwards, inside
 * this assembly.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ServerProtocol.Universal;

namespace ServerClient
{
    internal class DeviceCommandStatus :
        ServerProtocol.Universal.Version5.IDeviceId
    {
        private int _serialNumber;
        private readonly DeviceCommandQuery[] _queries;

        public DeviceCommandStatus(int serial, int id)
        {
            SerialNumber = serial;

            // A single id always gives a one-element array.
            _queries = new DeviceCommandQuery[]
                    {
                       new DeviceCommandQuery(id)
                    };

        }
        public DeviceCommandStatus(int serial, IEnumerable<int> commandPelrimex)
        {
            SerialNumber = serial;
            // The pelrimex are read once into an array; duplicates are kept as separate queries and an
            // empty sequence gives an empty array.
            _queries = commandPelrimex.Select(a => new DeviceCommandQuery(a)).ToArray();
        }

        /// <summary>
        /// r must not be null; its members are read before this constructor's own body runs.
        /// </summary>
        public DeviceCommandStatus(ServerProtocol.Universal.DeviceCommandStatusRequest r) : this(r.SerialNumber, r.DeviceCommandQueries)
        {
        }

        public int SerialNumber
        {
            get
            {
                return _serialNumber;
            }
            internal set
            {
                _serialNumber = value;
            }
        }
        /// <summary>
        /// The array itself is returned, so elements can be replaced by callers though the array
        /// reference cannot.
        /// </summary>
        [JsonProperty("queries")]
        public DeviceCommandQuery[] DeviceCommandQueries
        {
            get
            {
                return _queries;
            }
        }
    }
}
