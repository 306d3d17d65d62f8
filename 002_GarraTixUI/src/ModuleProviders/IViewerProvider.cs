using System;
using System.Collections.Generic;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// The viewer provider of the WinForms program: what the core's viewer provider offers, and what
	/// the UI modules ask of it besides.
	/// </summary>
	public interface IViewerProvider : GarraTix.ModuleProviders.IViewerProvider
	{
		/// <summary>The folders the photos are kept under; a photo viewer searches the first.</summary>
		string[] GetPhotoFolders();

		/// <summary>The selected geofence (or group of geofences).</summary>
		Guid GetCurrentGSGroupOrGeoFence();

		/// <summary>The selected driver (or group of drivers).</summary>
		Guid GetCurrentDrSGroupOrDriver();

		/// <summary>The selected implement (or group of implements).</summary>
		Guid GetCurrentISGroupOrImplement();

		/// <summary>The view properties of a group's children.</summary>
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict = null);

		/// <summary>New chat messages came in: the device selectors mark the devices that have them.</summary>
		void NewMessage();

		/// <summary>Where the trips selector starts its trip (the stages viewer loads its stages from there).</summary>
		PositionType GetStartPosition();

		/// <summary>The viewer's trips selector, and the data bases its data comes from (a source list offers them).</summary>
		Guid GetTripsSelectorGuid();

		Guid[] GetDataBaseGuidArray();

		// what the data viewer asks (036's ViewerProvider answers): the trips selector's sources and current place, the sources
		// of a device in a data base, the trips selector's current data and its table entries
		Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray();
		Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid, SourceType sourceType, int entriesLimit);
		int GetCurrentFileID();
		void SetCurrentEntry(int fileID, DateTime udt, PositionType type);
		OnlineInfo GetDataArrays(DataArrays arrays);
		void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr = null);
		// the stages of the trips selector's current trip for a parameter (what the stages viewer shows)
		StageDataArrays GetCurrentTripStages(string name);

		// a data base's files of a device: entries erased, saved to a new file, a file split in two, whether a file is there
		bool EraseItem(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries);
		bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries, string fileName);
		bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2);
		bool FileExists(Guid dataBaseGuid, Guid guid, string fileName);

		// what 019's map module asks (036's ViewerProvider answers): whether a device or geofence selector is linked and
		// the device selector groups, the grouped devices, the trips selector's current trip(s), a group's children's
		// online data, and the selected geofence set
		bool IsDSPresent();
		bool IsGSPresent();
		bool IsDSGrouping();
		IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups);
		TripInfo GetCurrentTripInfo();
		Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo();
		Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid);
		void SetCurrentGSGroupOrGeoFence(Guid guid);
		void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType);
		void SetDSGroupOfCurrentDevice(Guid deviceGuid);
		// the trips selector's current device with its geofences and geofence tables, and a group's children's view
		// properties (of the checked children) with theirs
		Guid GetCurrentTSGroupOrDevice(out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables);
		Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict, HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables);
		// the trips selector's zero entry set at a time of a file (a Ctrl+click on a track point)
		void SetZeroEntry(int fileID, DateTime udt, PositionType type);
	}
}
