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
	}
}
