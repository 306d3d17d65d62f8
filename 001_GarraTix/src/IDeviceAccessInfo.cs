using System.Collections.Generic;

namespace GarraTix
{
	public interface IDeviceAccessInfo
	{
		/// <summary>The serial numbers of the devices the provider reaches, by the server that gives them.</summary>
		Dictionary<HostEndPoint, HashSet<int>> GetDeviceList();
	}
}
