using System;

namespace ZennoDor.UI.Classes
{
	public partial class GlobalSettings
	{
		/// <summary>
		/// The geofence (or geofence group) chosen now in the active module, when it is a geofence selector (the main window's
		/// and the constructor's geofences item open the list on it), as GetCurrentDriverGuid does for drivers.
		/// </summary>
		internal Guid GetCurrentObjectGuid()
		{
			if (activeModule != null && activeModule.Module is GarraTix.IGeoFenceSelector)
			{
				return ((GarraTix.UI.IGeoFenceSelector)activeModule.Module).GetCurrentGroupOrGeoFence((GarraTix.UI.IZennoDor)activeModule.ShellProvider);
			}
			return Guid.Empty;
		}
	}
}
