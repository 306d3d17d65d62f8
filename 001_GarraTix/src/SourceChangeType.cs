using System;

namespace GarraTix
{
	public enum SourceChangeType
	{
		ForceReloadData,
		SourceSettingAdded,
		SourceSettingRemoved,
		CollapsedUDT,
		DataSourceTableChanged,
		NewDataReceived,
		NewHistoricalDataReceived,
		ProcessTableChanged,
		SourceChangeByUser,
		ViewerSourceHaveChanged,
		DevicesChanged,
		DevicePropertiesChanged,
		GeoFencesChanged,
		GeoFencePropertiesChanged,
		DriversChanged,
		DriverPropertiesChanged,
		ImplementsChanged,
		ImplementPropertiesChanged,
		// the module's detail settings changed (039 rebinds its panel)
		DetailReports,

		// the same change under the name some callers use
		User = SourceChangeByUser,
	}
}
