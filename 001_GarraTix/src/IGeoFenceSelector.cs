using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module that selects geofences (or groups of them).
	/// </summary>
	public interface IGeoFenceSelector : IAutoGRAPHModule
	{
		Guid GetCurrentGroupOrGeoFence(IZennoDor shellProvider);
		IEnumerable<Guid> GetSelectedGeoFences(IZennoDor shellProvider, bool alphabetic);
		bool SetCurrentGroupOrGeoFence(IZennoDor shellProvider, Guid guid);
		ViewProperties GetGroupOrGeoFenceProps(IZennoDor shellProvider, Guid guid);
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(IZennoDor shellProvider, Guid guid);
	}
}
