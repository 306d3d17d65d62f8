using System;
using System.Collections.Concurrent;
using ZennoDor.Classes;

namespace WebMapRSNET
{
    /// <summary>
    /// The devices whose data the service computed, by scheme (035's report engine notes each one it computes).
    /// </summary>
    internal sealed class DeviceComputeCollector : IDeviceComputeCollector
    {
        public readonly ConcurrentDictionary<Guid, ConcurrentDictionary<int, int>> Computed = new ConcurrentDictionary<Guid, ConcurrentDictionary<int, int>>();

        public void Add(Guid schemeGuid, int? serialNumber)
        {
            if (serialNumber.HasValue)
                Computed.GetOrAdd(schemeGuid, _ => new ConcurrentDictionary<int, int>()).AddOrUpdate(serialNumber.Value, 1, (_, n) => n + 1);
        }
    }
}
