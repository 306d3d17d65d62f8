using System;

namespace ZennoDor.Classes
{
    /// <summary>
    /// Takes note of each device whose report was computed (the scheme and the device's serial number); the program
    /// registers the collector it uses in the container.
    /// </summary>
    public interface IDeviceComputeCollector
    {
        void Add(Guid schemeGuid, int? serialNumber);
    }
}
