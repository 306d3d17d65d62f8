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

		// what the element selector's device module asks of it: a device's routes, the stages of a stretch of its data, and the
		// sources to reload after a change
		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid);

		Array[] GetStageArray(int startPos, int endPos, DataArrays arrays, bool findUsingValues);

		void InvalidSources(SourceChangeType changeType, Guid senderGuid);
	}
}
