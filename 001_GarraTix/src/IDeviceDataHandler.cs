using System;
using System.Collections.Generic;
using System.Threading;
using GarraTix.ReportDynamicData;

namespace GarraTix
{
	/// <summary>
	/// The module that handles the data of the devices (parameters, statuses, trips).
	/// </summary>
	public partial interface IDeviceDataHandler : IAutoGRAPHModule
	{
		SourceInfo[] GetSourcesInfo(IZennoDor shell, Guid deviceGuid);

		InitComputeInfo GetInitComputeInfo(IZennoDor shellProvider, Guid guid, DataArrays arrays, ColoringSettings cursorColoring, ImagingSettings cursorImaging,
			ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
			IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> gfGuidsAsAreas, CancellationToken cancellationToken, string areaSubFolder,
			bool areaMode, IProcessedAreaCalculation areaCalculation, ReportProgress areaProgress, AreaProgressInfo areaProgressInfo, bool fullPhoto,
			NeedParamsForReport needParamsForReport, HashSet<string> techControlPrms);

		Dictionary<string, Type> GetParametersDictionary(IZennoDor shellProvider, DevPrmsType type);

		InspectedObject[] GetInspectedObjects(IZennoDor shell, Guid deviceGuid);

		ReportTimeSpan GetEntriesLimits(IZennoDor shell, Guid deviceGuid, TimeZoneInfo timeZone, out int entriesLimit12bit, out int entriesLimit16bit);

		bool IsEnableAreaCalculation(IZennoDor shell, Guid deviceGuid);

		object GetClassicDataList(string typeName);

		List<string> GetCommonStatusNameArray(IZennoDor shell);

		void AddClassicDataEntries(IZennoDor shell, IDisposable scope, object dataList, DevPrmsType infoType, string filter, DataArrays arrays, ExportTrackSettings exportTrackSettings, OnlineInfo onlineInfo, CancellationToken token);

		void AddClassicDataEntries2(IZennoDor shell, object dataList, DevPrmsType infoType, DataArrays arrays, StageArrays stageArrays, int tripIndex);

		void AddDataTableEntries(IZennoDor shell, IDisposable scope, ReportDataSet dataSet, DevPrmsType infoType, string filter, DataArrays arrays, ExportTrackSettings exportTrackSettings, OnlineInfo onlineInfo, CancellationToken token);

		Tuple<Guid[], bool[], Dictionary<PropertyTable, bool>> GetGFSettings(IZennoDor shell, Guid deviceGuid);

		ITimeFiltrationSettings GetAffectTimeSettings(IZennoDor shell, Guid deviceGuid);

		void SetDTArrayFromDraft(LoaderDraftInfo loaderDraftInfo, object settings);

		Tuple<DateTime[], HandlerArrays, TimeSpan> SetTimeDependentValues(IZennoDor shell, LoaderInfo[] loaderInfoArray, object settings);

		ImplementTrack[] GetTrackPointsForArea(IZennoDor shell, DataArrays arrays, HandlerArrays handlerArrays);

		// the steps of the computing of a device's data: the per-point values, the table, the trips, the final values and the images
		void SetCrdsValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, ref CrdIndependentFields instance,
			CancellationToken cancellationToken, bool disableMultithread);

		void SetTabularValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo,
			ReportTimeSpan reportTimeSpan, IDisposable aga2GlobalObj, Dictionary<Guid, Tuple<string, DateTime[], Coordinates[]>> mobileChPCrds,
			ref CrdIndependentFields instance, CancellationToken cancellationToken, ReportProgressPercent reportProgress, bool disableMultithread);

		void SetTripValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj,
			CrdIndependentFields instance, CancellationToken cancellationToken, ReportProgressPercent reportProgress, bool disableMultithread,
			Dictionary<Guid, ImplementTrack[]> slavesImplementTracks);

		void SetFinalValues(IZennoDor shellProvider, DataArrays arrays, HandlerArrays harrays, OnlineInfo onlineInfo, IDisposable aga2GlobalObj,
			CrdIndependentFields instance, bool setTrackColorByOnlineTrack, CancellationToken cancellationToken, ReportProgressPercent reportProgress,
			bool disableMultithread);

		void SetImages(IZennoDor shellProvider, DataArrays arrays, OnlineInfo onlineInfo);

		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IZennoDor shell, Guid deviceGuid, DevPrmsType prmsType, ImagesSize imagesSize);

		DevPrmTreeListNode[] GetDevPrmsGroupInfoTreeListNodes(IZennoDor shell, Guid deviceGuid, DevPrmsType prmsType, ImagesSize imagesSize);

		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shell, Guid deviceGuid);

		void SetDevPrmsRoutes(IZennoDor shell, Guid deviceGuid, DevPrmsRouteInfo[] array);

		void DeleteDevPrmsRoutes(IZennoDor shell, Guid deviceGuid, Guid[] array);

		GroupOrElementInfo[] GetDevPrmsTaskInfoArray(IZennoDor shell, Guid deviceGuid);

		void SetDevPrmsTasks(IZennoDor shell, Guid deviceGuid, GroupOrElementInfo[] array);

		void DeleteDevPrmsTasks(IZennoDor shell, Guid deviceGuid, Guid[] array);

		bool IsStationary(InitComputeInfo info);

		AGBandInfo[] GetDevPrmBands(IZennoDor shell, DevPrmsGroupInfo[] groups, float totalWidth);

		LookUpEditItem[] GetGFTypeDescriptions(IZennoDor shell);

		LookUpEditItem[] GetRouteTypeDescriptions(IZennoDor shell);

		string GetParameterNameByAlias(DataArrays data, string alias);

		bool NeedDetectMobileCHP(DataArrays data);

		// the news that the sources changed (the data base's provider tells the handler linked to it, naming itself)
		void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid);

		// the arrays of the entries startPos..endPos as a stage (the device selector passes the call on to the handler)
		Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues);
	}
}
