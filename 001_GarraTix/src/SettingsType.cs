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
		Tab = 1L << 37,
		ColorScheme = 1L << 38,
		DeviceCommonSettings = 1L << 39,
		ModuleIndependent = 1L << 40,

		// the same settings under the names some callers use
		View = view,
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
	}
}
