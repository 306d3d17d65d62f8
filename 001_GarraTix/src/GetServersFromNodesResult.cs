using System.Collections.Generic;

namespace GarraTix
{
	public class GetServersFromNodesResult
	{
		public GetServersFromNodesResult(Dictionary<HostEndPoint, ServerDeviceItem[]> serverItems, Dictionary<string, ServerDeviceItem[]> addressItems)
		{
			ServerItems = serverItems;
			AddressItems = addressItems;
		}

		/// <summary>The nodes' devices, by the server (endpoint) that holds them.</summary>
		public Dictionary<HostEndPoint, ServerDeviceItem[]> ServerItems { get; }

		/// <summary>The nodes' devices on servers reached by address (shared folders), by address.</summary>
		public Dictionary<string, ServerDeviceItem[]> AddressItems { get; }
	}
}
