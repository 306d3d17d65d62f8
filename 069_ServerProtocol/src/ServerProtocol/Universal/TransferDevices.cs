using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using ServerProtocol.Universal.Version5.Converters;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Представляет идентификаторы серийных номеров устройств, обслуживаемых проксисервером.
    /// </summary>
    public class TransferDevices
    {
        public TransferDevices()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="TransferDevices"/> указанными серийными номерами.
        /// </summary>
        /// <param name="devices">Серийные номера устройств.</param>
        public TransferDevices(IEnumerable<int> devices)
        {
            // A null sequence becomes an empty list, so Devices is never null after this
            // constructor; the list is a snapshot taken now, not a live view of the source.
            Devices = devices != null ? devices.ToList() : new List<int>(0);
        }

        /// <summary>
        /// Серийные номера устройств.
        /// </summary>
        [JsonConverter(typeof(TransferDevicesConverter))]
        [JsonProperty("devices")]
        public List<int> Devices { get; set; }
    }
}
