using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// The device selector as other modules see it: a device's parameter groups, their column bands
	/// and its geofence settings (from the device data handler it links to).
	/// </summary>
	public interface IDeviceSelectorProvider
	{
		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize);

		AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);

		Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>> GetGFSettings(Guid guid);
	}
}
