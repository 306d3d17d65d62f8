using System;

namespace GarraTix
{
	public enum StatusesDefinedType
	{
		None,
		Bits,
		Condition,
		Current,
		DYNMC,
		Device,
		Driver,
		FTSTR,
		GFStates,
		GeoFence,
		GeoFenceType,
		IDLE,
		Implement,
		MultiSensorStates,
		MultiSensorStatesPresence,
		MultiSensorStatesWithSettings,
		MultiSensorStatesWithSettingsPresence,
		MultiSensorStatesWithSettingsPresence11,
		MultiSensorStatesWithSettingsPresence12,
		MultiSensorStatesWithSettingsPresence13,
		MultiSensorStatesWithSettingsPresence14,
		MultiSensorStatesWithSettingsPresence15,
		Route,
		STIND,
		STRLD,
		States,
		StatusType,
		Task,
		Value,
		otDiagnostic,
		otNode,
		otNone,
		otPSU,
		otReg,
		otState,
	}
}
