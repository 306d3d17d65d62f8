using System.Collections.Generic;
using ServerProtocol.Universal;

namespace ServerClient
{
    /// <summary>
    /// Представляет серийные номера устройств вместе с идентификатором прокси-сервера.
    /// </summary>
    internal class TransferDevicesWithId : TransferDevices, ITransferServerId
    {
        public TransferDevicesWithId()
        {
        }

        /// <summary>
        /// The base constructor turns null devices into an empty list before the id is set.
        /// </summary>
        public TransferDevicesWithId(int id, IEnumerable<int> devices)
            : base(devices)
        {
            Id = id;
        }

        /// <summary>
        /// The id names the proxy server that these serial numbers are assigned to.
        /// </summary>
        public int Id { get; set; }
    }
}
