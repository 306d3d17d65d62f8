using System;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// The trips selector's provider of the WinForms program (036's TripsSelectorProvider): what the core's provider offers,
	/// and what the trips selector asks of it besides: its main (device) selector's current device and source, the sources
	/// and routes of that device, the devices and geofences selected, the parameters and routes of the device, the period,
	/// and what it tells the modules linked to it (its sources changed, its current entry, the map and the computing).
	/// </summary>
	public interface ITripsSelectorProvider : GarraTix.ModuleProviders.ITripsSelectorProvider
	{
		Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo);
		Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo, ReportTimeSpan reportTimeSpan);
		Guid[] GetSelectedDSDevices();
		Guid[] GetSelectedGeoFences();
		Guid[] GetDeviceSelectorGuidArray();
		DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid selectorGuid, Guid guid, DevPrmsType type, ImagesSize imagesSize);
		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid selectorGuid, Guid guid);
		void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings);
		void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids);
		ReportTimeSpan GetTimeSpan();
		LookUpEditItem[] GetGFTypeDescriptions();
		void InvalidSources(SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay);
		void SetCurrentEntry(int fileID, DateTime udt, PositionType type);
		void SetCurrentGSGroupOrGeoFence(Guid guid);
		void SetCurrentMap(string mapName);
		void MakeCurrentVehicleVisible();
		void UpdateMapList(string[] deletedFiles, string[] newFiles);
		void AddClassicDataEntries2(object table, DataArrays arrays);
		void PlayerStart(bool bySettingStartPlaying);
		void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan);
		void ClearData();
	}
}

namespace GarraTix.UI
{
	/// <summary>
	/// The trips selector provider's calls made on the core's provider (a shell's TripsSelector), which in the WinForms program is this one.
	/// </summary>
	public static class TripsSelectorProviderExtenders
	{
		private static ModuleProviders.ITripsSelectorProvider UI(GarraTix.ModuleProviders.ITripsSelectorProvider p) => (ModuleProviders.ITripsSelectorProvider)p;

		public static Guid GetCurrentDeviceAndSourceInfo(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, out SourceInfo sourceInfo)
			=> UI(p).GetCurrentDeviceAndSourceInfo(selectorGuid, out sourceInfo);
		public static Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo, ReportTimeSpan reportTimeSpan)
			=> UI(p).GetSourceInfoArray(selectorGuid, guid, sourcesInfo, reportTimeSpan);
		public static Guid[] GetSelectedDSDevices(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).GetSelectedDSDevices();
		public static Guid[] GetSelectedGeoFences(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).GetSelectedGeoFences();
		public static Guid[] GetDeviceSelectorGuidArray(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).GetDeviceSelectorGuidArray();
		public static DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, Guid guid, DevPrmsType type, ImagesSize imagesSize)
			=> UI(p).GetDevPrmsGroupInfoArray(selectorGuid, guid, type, imagesSize);
		public static DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, Guid guid)
			=> UI(p).GetDevPrmsRouteInfoArray(selectorGuid, guid);
		public static void SetDevPrmsRoutes(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings)
			=> UI(p).SetDevPrmsRoutes(selectorGuid, guid, routesSettings);
		public static void DeleteDevPrmsRoutes(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid selectorGuid, Guid guid, Guid[] routesGuids)
			=> UI(p).DeleteDevPrmsRoutes(selectorGuid, guid, routesGuids);
		public static ReportTimeSpan GetTimeSpan(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).GetTimeSpan();
		public static LookUpEditItem[] GetGFTypeDescriptions(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).GetGFTypeDescriptions();
		public static void InvalidSources(this GarraTix.ModuleProviders.ITripsSelectorProvider p, SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
			=> UI(p).InvalidSources(changeType, senderGuid, playerSync, posAlreadyRestored, canPlay);
		public static void UpdateMapList(this GarraTix.ModuleProviders.ITripsSelectorProvider p, string[] deletedFiles, string[] newFiles) => UI(p).UpdateMapList(deletedFiles, newFiles);
		public static void AddClassicDataEntries2(this GarraTix.ModuleProviders.ITripsSelectorProvider p, object table, DataArrays arrays) => UI(p).AddClassicDataEntries2(table, arrays);
		public static void PlayerStart(this GarraTix.ModuleProviders.ITripsSelectorProvider p, bool bySettingStartPlaying) => UI(p).PlayerStart(bySettingStartPlaying);
		public static void StartComputing(this GarraTix.ModuleProviders.ITripsSelectorProvider p, Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
			=> UI(p).StartComputing(deviceGuid, sourceInfo, reportTimeSpan);
		public static void ClearData(this GarraTix.ModuleProviders.ITripsSelectorProvider p) => UI(p).ClearData();
	}
}
