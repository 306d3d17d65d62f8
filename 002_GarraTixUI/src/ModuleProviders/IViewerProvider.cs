using System;
using System.Collections.Generic;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// The viewer provider of the WinForms program: the core one plus the selection of the geofence
	/// selector and the view properties of a group's children.
	/// </summary>
	public interface IViewerProvider : GarraTix.ModuleProviders.IViewerProvider
	{
		Guid GetCurrentGSGroupOrGeoFence();
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict = null);
	}
}
