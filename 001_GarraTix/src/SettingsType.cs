using System;

namespace GarraTix
{
	[Flags]
	public enum SettingsType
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
		ModuleCommon = 1 << 26,
		MachIndividual = 1 << 27,
		Tab = 1 << 28,
		ColorScheme = 1 << 29,
		DeviceCommonSettings = 1 << 30,
		// the same settings under the names the reports module (031) uses: its core (030) hands out
		// the module's common settings under Calculation
		ModuleCommonSettings = Calculation,
		ModuleCommonSetting = Calculation,
		MComUserSetting = Calculation,
		ModuleIndSett = ModIndSetting,
	}
}
