using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The devices a provider reaches on each server, and the last error code of each server.
	/// </summary>
	public class ServerDeviceAccessInfo : IDeviceAccessInfo
	{
		public ServerDeviceAccessInfo(Dictionary<HostEndPoint, HashSet<int>> devices, Dictionary<HostEndPoint, int> errors)
		{
			Devices = devices;
			Errors = errors;
		}

		/// <summary>With the service center sign-in that reaches these servers' devices.</summary>
		public ServerDeviceAccessInfo(Dictionary<HostEndPoint, HashSet<int>> devices, Dictionary<HostEndPoint, int> errors, ISCAccessInfo scAccessInfo)
			: this(devices, errors)
		{
			SCAccessInfo = scAccessInfo;
		}

		public ISCAccessInfo SCAccessInfo { get; }

		public Dictionary<HostEndPoint, HashSet<int>> Devices { get; }

		public Dictionary<HostEndPoint, int> Errors { get; }

		public Dictionary<HostEndPoint, HashSet<int>> GetDeviceList() => Devices;
	}
}
