/*
 * Exposes a sequence of DeviceInfo records for version 3 protocol code to read.
 */
using System.Collections.Generic;
using ServerProtocol.AtgParsing;

namespace ServerProtocol.Universal.Version3
{
	public interface IDevicePasswordProvider
	{
		IEnumerable<DeviceInfo> GetDevices();
	}
}
