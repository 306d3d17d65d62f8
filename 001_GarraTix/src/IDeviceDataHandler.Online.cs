using System;
using System.Collections.Generic;

namespace GarraTix
{
	public partial interface IDeviceDataHandler
	{
		/// <summary>The online information the handler keeps for a device (null when it has none).</summary>
		OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid);

		/// <summary>The online information of several devices, one entry per device.</summary>
		Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids);

		/// <summary>The online information of a group's children.</summary>
		Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid);
	}
}
