using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GarraTix.ModuleProviders;
using KML;

namespace GarraTix
{
	/// <summary>
	/// The interface a module works with the program through; each module gets its own, which
	/// knows the module (Guid, module) and the element type it was opened for.
	/// </summary>
	public interface IZennoDor
	{
		Guid Guid { get; }
		Guid Initiator { get; }
		IAutoGRAPHModule module { get; }
		Guid ActiveModuleGuid { get; }
		Guid SchemeGuid { get; }
		string SchemeFileName { get; }

		string TwoLetterLang { get; }
		string ShellFolder { get; }
		string ModulesFolder { get; }
		string CommonDataFolder { get; }
		string UserDataFolder { get; }

		ILoggerProvider Logger { get; }
		IPhotoStorage PhotoStorage { get; }
		IDeviceSelectorProvider DeviceSelector { get; }
		IDeviceDataHandlerProvider DeviceDataHandler { get; }
		IPropertiesRegistryProvider PropertiesRegistry { get; }
		ITechControlProvider TechControl { get; }
		ITripsSelectorProvider TripsSelector { get; }
		IViewerProvider Viewer { get; }

		object InvokeMethod(Delegate method);
		object InvokeMethod(Delegate method, params object[] args);

		/// <summary>
		/// Sends a message (with a parameter) to the module of this interface.
		/// </summary>
		void SendMessage(object sender, string message, object parameter);

		Guid GetSettingsOwner(SettingsType type, ElementType element, Guid guid);
		IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid = default, InheritType inheritType = default);
		SetSettingsResult SetMySettings(IAutoGRAPHSettings[] settings, SettingsType type, ElementType element, Guid guid = default);
		void FireSetSettings(SettingsType type, ElementType element, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings);

		GroupOrElementInfo GetElementNodeInfo(ElementType element, Guid guid);
		GroupOrElementInfo[] GetElementNodes(ElementType element, Guid parentGuid = default(Guid), bool recursive = true);
		Dictionary<Guid, GroupOrElementInfo> GetElementGuids(ElementType element);
		Dictionary<string, PropertyTable> GetElementStrPelriMex(ElementType element);
		GroupOrElementInfo[] GetAccessibleDeviceNodes();
		bool DeleteElementNodes(ElementType element, Guid[] guids);
		bool AddNewElementNodes(ElementType element, GroupOrElementInfo[] nodes);
		bool RefreshElementNodeSettings(ElementType element, SettingsType type, GroupOrElementInfo node);
		bool SetElementNodes(ElementType element, GroupOrElementInfo[] nodes);
		void AddMissingSettingsElement(GroupOrElementInfo elementInfo);

		MainImageProps GetImageProps(ElementType element, Guid guid);
		SetSettingsResult SetImageProps(ElementType element, MainImageProps props, Guid guid);
		SetSettingsResult SetImageProps(ElementType element, Dictionary<Guid, MainImageProps> props);
		int? GetSerialNumber(Guid guid);
		SetSettingsResult SetSerialNumber(int? serialNo, Guid guid);
		SetSettingsResult SetSerialNumber(Dictionary<Guid, int?> serialNumbers);
		TimeZoneInfo GetDeviceTimeZone(Guid guid);
		SetSettingsResult SetDeviceTimeZone(TimeZoneInfo timeZone, Guid guid);

		KMLFile GetGeoFencesKMLFile();
		Tuple<double, double> CalculateSquarePerimeter(KMLBaseObject kmlObject);
		void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles);
		InspectedObject[] GetInspectedObjects(Guid extraModule);
		IParameterMapping[] GetParametersMapping(Guid guid);

		object ExecuteByAnotherProvider(Func<IZennoDor, object> method, Guid moduleGuid);
		Guid[] GetModulesGuidArray(Func<IAutoGRAPHModule, bool> filter);
		ModuleInfo GetModuleInfo(Guid moduleGuid);
		Dictionary<ModuleInfo, DevPrmsGroupInfo[]> GetDeviceDataHandlersDevPrmInfo(Guid guid, DevPrmsType type, ImagesSize imagesSize);
		int GetCalculationThreadsCount();

		string GetAbsoluteFileName(string baseFolder, string fileName, bool expandEnvVariables = false);
		string GetRelativeFileName(string baseFolder, string absFileName, bool expandEnvVariables);

		IDisposable CreateAga2Obj(bool isRus);
		// the address finder as the computing uses it: a context, and the full and short address of a found location
		IDisposable CreateAddressContext();
		string GetAddress(LocationAddr location, IDisposable addressContext);
		string GetShortAddress(LocationAddr location, IDisposable addressContext);
		string GetAddressFromLocation(Location location, DevSwitchPrmStatusInfo[] gfArray, AddressDisplayPriority priority, string format, bool addDistance, IDisposable aga2Obj);
		string GetRegionFromLocation(LocationAddr location, IDisposable aga2Obj);
		string GetCityFromLocation(LocationAddr location, IDisposable aga2Obj);
		HashSet<string> GetReservedNames();
		IEnumerable<AGBaseMember> GetBaseMembers(DevPrmsType devprmstype, bool includeStrParams, MemberTypes memberTypes, AGInfoGroupType groupType);
		IEnumerable<AGBaseMember> GetNumericBaseMembers(DevPrmsType devprmstype, bool includeStrParams, MemberTypes memberTypes);
		ILocale GetLocale();
		IDataViewerFormatters GetFormatters();

		ContainerControl TranslateForm(ContainerControl form);
		ModuleControl[] GetMyPanels();
		ExternalMapOptions[] GetArrayExternalMapOptions();
		GarraTix.Extenders.ImageCollection[] GetModuleImages(ElementType elementType);
	}
}
