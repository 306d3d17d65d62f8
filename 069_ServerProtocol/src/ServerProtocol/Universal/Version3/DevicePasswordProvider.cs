using System.Collections.Generic;
using ServerProtocol.AtgParsing;

namespace ServerProtocol.Universal.Version3
{
	/// <summary>
	/// Hands the devices of an inner provider that is set later (012's module sets it when its shell is bound);
	/// none while it is not set.
	/// </summary>
	public class DevicePasswordProvider : IDevicePasswordProvider
	{
		public IDevicePasswordProvider InnerDevicePasswordProvider { get; set; }

		public IEnumerable<DeviceInfo> GetDevices()
		{
			return InnerDevicePasswordProvider?.GetDevices() ?? new DeviceInfo[0];
		}
	}
}
