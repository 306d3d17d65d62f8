using System;

namespace GarraTix
{
	[Flags]
	public enum SettingsType : long
	{
		Appearance = 1 << 0,
		Async = 1 << 1,
		Calculation = 1 << 2,
		Dashboard = 1 << 3,
		Element = 1 << 4,
		ElementSettings = 1 << 5,
		Group = 1 << 6,
		IndicatorsSettings = 1 << 7,
		Individual = 1 << 8,
		ModIndSetting = 1 << 9,
		Module = 1 << 10,
		ModuleSettings = 1 << 11,
		PerformanceSet = 1 << 12,
		ViewItem = 1 << 13,
		ViewSetting = 1 << 14,
		Viewer = 1 << 15,
		bounds = 1 << 16,
		modIndividual = 1 << 17,
		view = 1 << 18,
		Common = 1 << 19,
		PhotoViewer = 1 << 20,
		DevColorSetter = 1 << 21,
		CategoryDevice = 1 << 22,
		Control = 1 << 23,
		iAGShell = 1L << 32,
		iAGShellPanels = 1L << 33,
		iAGEditor = 1L << 34,
		iAGDrillDown = 1L << 35,
		Program = 1L << 36,
		ModuleCommon = 1 << 26,
		MachIndividual = 1 << 27,
		AGT_VIEW = 1 << 24,
		AGT_MODULE = 1 << 25,
		AGT_DEVICES = 1 << 28,
		Analysis = 1 << 29,
		IndAppearance = 1 << 30,
		Properties = 1L << 31,
		Tab = 1L << 60,
		ColorScheme = 1L << 61,
		DeviceCommonSettings = 1L << 62,
		// a module's settings objects of a kind (038 hands its GrpComSettings for devices under it)
		Settings = 1L << 63,
		// the core's (035) settings kinds: a group's common and individual settings of a node, the settings
		// a module announces as changed, and the captions a module class describes
		InElement = 1L << 37,
		InIndExElm = 1L << 38,
		Add = 1L << 39,
		BuildSettings = 1L << 40,
		Setup = 1L << 41,
		Description = 1L << 42,
		ElementSupport = 1L << 43,
		GEOFENCE_STYLE = 1L << 44,
		GeoFences = 1L << 45,
		MainImageProps = 1L << 46,
		Import = 1L << 47,
		Mapping = 1L << 48,
		MaximumValue = 1L << 49,
		MinimumValue = 1L << 50,
		NumericProps = 1L << 51,
		Order = 1L << 52,
		ProjectSettings = 1L << 53,
		SerialNumberProps = 1L << 54,
		SettingsTypeOverride = 1L << 55,
		SettingsTypeOverrideGUID = 1L << 56,
		Source = 1L << 57,
		SubsystemLabel = 1L << 58,
		Timezone = 1L << 59,

		// the same settings under the names some callers use
		View = view,
		// the dashboard's own settings: 010's panel stores them under this name where its twin in 009 names Dashboard
		ModuleIndependent = Dashboard,
		// the device data loader's names: its module's and devices' own settings, and its devices' common ones
		LoadingIndSettings = Individual,
		TachoLoading = Individual,
		LoadingComSettings = Common,
		// the same settings under the names the reports module (031) uses: its core (030) hands out
		// the module's common settings under Calculation
		ModuleCommonSettings = Calculation,
		ModuleCommonSetting = Calculation,
		MComUserSetting = Calculation,
		ModuleIndSett = ModIndSetting,
		// a node's own (element) settings: 036 hands ElmComSettings/ElmIndSettings Common/Individual where 035
		// hands them ELEMENT_COMMON/UnderElement/OptionsCommon and ELEMENT_INDIVIDUAL/UnderIndExElm/OptionsIndividual
		ELEMENT_COMMON = Common,
		UnderElement = Common,
		OptionsCommon = Common,
		ELEMENT_INDIVIDUAL = Individual,
		UnderIndExElm = Individual,
		OptionsIndividual = Individual,
		ElementCommon = Common,
		ElementCommonSettings = Common,
		ElementIndividual = Individual,
		ElementIndividualSettings = Individual,
		// a node's group settings (GrpComSettings, GrpIndSettings)
		GROUP_COMMON = InElement,
		GROUP_INDIVIDUAL = InIndExElm,
		// the same under the names of the options code: it keeps CommonSettings in GrpComSettings and IndividualSettings
		// in GrpIndSettings, and marks a change of ElmComSettings/ElmIndSettings as CommonOptionSettings/IndividualOptionSettings
		CommonSettings = InElement,
		IndividualSettings = InIndExElm,
		CommonOptionSettings = Common,
		IndividualOptionSettings = Individual,
		GroupCommon = InElement,
		GroupCommonSettings = InElement,
		GroupIndividual = InIndExElm,
		GroupIndividualSettings = InIndExElm,
		// no settings
		None = 0,
		// all four option sets of a node (ShellProvider refreshes all four when handed this)
		OptionsAll = Common | Individual | InElement | InIndExElm,
		// the settings SetImageProps/SetSerialNumber/SetDeviceTimeZone store, announced under the first name
		ImageProps = MainImageProps,
		SerialNumbers = SerialNumberProps,
		TimeZoneProps = Timezone,
	}
}
