using System;

namespace GarraTix
{
	public enum SettingsType
	{
		Appearance,
		Async,
		Calculation,
		Common,
		Dashboard,
		Element,
		ElementSettings,
		Group,
		IndicatorsSettings,
		Individual,
		ModIndSetting,
		Module,
		ModuleSettings,
		PerformanceSet,
		ViewItem,
		ViewSetting,
		Viewer,
		bounds,
		modIndividual,
		view,
	}
}
