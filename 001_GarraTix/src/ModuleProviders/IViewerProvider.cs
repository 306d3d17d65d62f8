using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using GarraTix.ReportDynamicData;
using KML;

namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// What a viewer module (report, dashboard, finder…) asks the program for: the selected devices,
	/// trips and geofences, their parameters and statuses, and the data of reports over a period.
	/// </summary>
	public partial interface IViewerProvider
	{
		Guid GetCurrentDSGroupOrDevice();
		Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
		Guid GetCurrentTSGroupOrDevice();
		IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic);
		IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic);

		SourceInfo[] GetSourcesInfo(Guid guid);
		OnlineInfo[] GetOnlineInfoArray(Guid guid);
		// what the viewers draw for a device or group (its images, colours, zone), and the routes of a device
		ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo);
		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid);
		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize);
		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize);
		AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);
		SortedDictionary<string, object> GetParams(bool allAsInstant, IDisposable aga2Obj);
		SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, IDisposable aga2Obj);
		List<string> GetCommonStatusNameArray();
		Dictionary<string, Type> GetParametersDictionary(IZennoDor shellProvider, DevPrmsType type);
		Dictionary<string, Type> GetAreaDSParameters();
		Image GetAreaImage(string fileName);

		void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles);

		OnlineInfo GetReportInfo(Guid dataBaseGuid, Guid guid, SourceType sourceType, OnlineInfo curOnlineInfo, DataArrays arrays, bool fullUpdate,
			ReportTimeSpan reportTimeSpan, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
			GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
			CancellationPending cancellationPending, ReportProgress reportProgress);

		ReportDataStorage GetDataStorageForReport(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
			ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
			ExportTrackSettings exportTrackSettings, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo = null,
			GeoFenceArrays alternateGeoFenceArrays = null, IEnumerable<Guid> gfList = null, IEnumerable<Guid> mchpList = null,
			CancellationToken cancel = default(CancellationToken), ReportProgress reportProgress = null, bool disableMultithread = false,
			bool preloadCasheFiles = false, NeedParamsForReport needParamsReport = null, bool getonlySensors = false, bool getonlyTabular = false);

		Tuple<object[], DataArrays[], ReportTimeSpan> GetClassicDataLists(string[] dataSetNames, Guid[] guidArray = null, SourceType sourceType = SourceType.None,
			ReportTimeSpan reportTimeSpan = default, SourceInfo sourceInfo = null, int splittersIndex = -1, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null,
			ExportTrackSettings exportTrackSettings = null, TimeZoneInfo alternateTimeZoneInfo = null, GeoFenceArrays alternateGeoFenceArrays = null,
			IEnumerable<Guid> gfList = null, IEnumerable<Guid> mchpList = null, CancellationToken cancel = default(CancellationToken),
			ReportProgress reportProgress = null, bool needDataArrays = false, bool disableMultithread = false, bool preloadCasheFiles = false,
			NeedParamsForReport needParamsReport = null, bool getonlySensors = false, bool getonlyTabular = false);

		ReportDataStorage GetDataStorageForReportAreaMode(Guid[] guidArray = null, IEnumerable<Guid> areaGuids = null, SourceType sourceType = SourceType.None,
			ReportTimeSpan reportTimeSpan = default, bool needAreaImages = false, bool groupingByArea = true, ImagesSize mainImageSize = ImagesSize.Big,
			ImagesSize statusImagesSize = ImagesSize.Small, TimeZoneInfo alternateTimeZoneInfo = null, CancellationToken cancel = default(CancellationToken),
			ReportProgress reportProgress = null, bool disableMultithread = true, NeedParamsForReport needParamsReport = null, bool getonlySensors = false);
	}
}
