using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A module that selects devices (or groups of them) and answers for their data.
	/// </summary>
	public interface IDeviceSelector : IAutoGRAPHModule
	{
		OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid);
		Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids);
		Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid);
		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider, Guid guid);
		void SetDevPrmsRoutes(IZennoDor shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings);
		void DeleteDevPrmsRoutes(IZennoDor shellProvider, Guid guid, Guid[] routesGuids);
		AGBandInfo[] GetDevPrmBands(IZennoDor shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);
		ViewProperties GetGroupOrDeviceProps(IZennoDor shellProvider, Guid guid, OnlineInfo onlineInfo);
		Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues);
		Guid GetCurrentGroupOrDevice(IZennoDor shellProvider);
		Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo);
		bool IsDSGrouping(IZennoDor shellProvider);
		IEnumerable<Guid> GetGroupedDevices(IZennoDor shellProvider, bool includeSubGroups);
		IEnumerable<Guid> GetSelectedDevices(IZennoDor shellProvider, bool alphabetic);
		void SetCurrentGroupOrDevice(IZennoDor shellProvider, Guid guid, SourceType sourceType = SourceType.None);
		void SetGroupOfCurrentDevice(IZennoDor shellProvider, Guid deviceGuid);
		void Receiving(IZennoDor shellProvider);
		void NewMessage(IZennoDor shellProvider);
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);
		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IZennoDor shellProvider, Guid guid, DevPrmsType devPrmsType, ImagesSize imagesSize);
		ColoringSettings GetCursorColoring(IZennoDor shellProvider, Guid guid);
		ImagingSettings GetCursorImaging(IZennoDor shellProvider, Guid guid, ImagesSize imagesSize);

		/// <summary>
		/// Makes the device the selected one in the selector.
		/// </summary>
		void SelectDevice(Guid guid);
	}
}
