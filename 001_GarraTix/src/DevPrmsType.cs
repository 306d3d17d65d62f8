using System;

namespace GarraTix
{
	[Flags]
	public enum DevPrmsType : long
	{
		AccessParamList = 1 << 0,
		Area = 1 << 1,
		Commands = 1 << 2,
		DeviceStandart = 1 << 3,
		Final = 1 << 4,
		FormulasAlgs = 1 << 5,
		LastData = 1 << 6,
		NKD = Individual | CrossMeasurement | TaskDependent, // 017's tabular parameters, the handler's tabular lists
		PrmsTS = 1 << 8,
		Schedule = 1 << 9,
		Speed = Cumulative, // 017's trip parameters, the handler's trip list
		Support = 1 << 11,
		Table = 1 << 12,
		TableStandart = 1 << 13,
		Trip = 1 << 14,
		Undefined = 1 << 15,
		Device = TabularPrms | TripPrms | FinalPrms, // a device's parameters (010's gauge list, 004's report and grid columns): the handler's lists
		Group = Final, // 010's device values (the online info's final ones), the handler's final list
		SinglePrm = 1 << 18,
		List = 1 << 19,
		Data = 1 << 20,
		CarList = 1 << 21,
		// the parameter sheet's lists (036 DeviceDataHandlerGrpComOptPrmsPropsSheet): constants (the default list), calculated,
		// measured (the current values the correction and track colouring sheets pick, as their validators check), and its filters
		Const = Common, Constant = Common, NUMERIC = Common, Range = Common,
		Calc = Calculated, STRING = Calculated, Ao = Calculated,
		Refs = Current, Measured = Current, DIGITAL = Current, Ai = Current, VALUE = Current, png = Current,
		// the list the multi-value filter shows (its parameters take the totals page and the graph's editors)
		dos_multiple = Current,
		Interval = PrmsTS, Basic = Device, Peripheral = RS485core, ExtProt = Bluetooth, ReadingsValue = Sensor,
		Scripts = FormulasAlgs, ScriptsContent = FormulasAlgs, InternalValues = Parameter, CommonTable = TableStandart,
		// the sheet's lists that no other list holds: the graphs', the cursors' parameters, the calibration tables
		Graph = 1L << 62, dos_cursors = 1L << 61, CalibrationCoeffs = 1L << 59, PlaceCalibrationCoeffs = 1L << 58,
		All = ~0,
		// the same tables under the names the reports module uses
		TripleBase = Trip,
		Tabular = Table,
		FinalCalcs = Final,
		// the tabular parameters, as the schedule check names them (it reads the column of the one it finds)
		Params = Table,
		// what the device data handlers list (the monitor's parameter tree asks for the parameters and their
		// groups, then for the static parameters)
		IsDevPrmInfo = 1 << 22,
		IsPrmGroupInfo = 1 << 23,
		IsStaticPrmInfo = 1 << 24,
		// the parameter lists of the calculation settings (a parameter's list and separate list, the filters of the data
		// handler's parameter tree and of the base members): more kinds than an int holds, so the type is long
		CrdIndependent = 1L << 25,
		CrdDependent = 1L << 26,
		TskDependent = 1L << 27,
		SchemeEntry = 1L << 28,
		Individual = 1L << 29,
		CrossMeasurement = 1L << 30,
		Cumulative = 1L << 31,
		Common = 1L << 32,
		Current = 1L << 33,
		Calculated = 1L << 34,
		CALORIES = 1L << 35,
		EMERGENCY = 1L << 36,
		INPUT = 1L << 37,
		ecm = 1L << 38,
		stage = 1L << 39,
		Binarka = 1L << 40,
		// the lists of the parameters the designer makes (its messages, its static computed values) and of the RS-485 and
		// Bluetooth sensors' parameters
		Message = 1L << 41,
		Float = 1L << 42,
		RS485core = 1L << 43,
		Bluetooth = 1L << 44,
		// the device's own parameters and its sensors (the lists the settings service and the map's node loader ask for)
		Parameter = 1L << 45,
		Sensor = 1L << 46,
		// the final fields with fixed places (the last positions and the report's fixed fields)
		FinalFieldsFixed = 1L << 47,
		// 071's rule parameters: the device's, the extended (added) tabular ones, the final ones
		DEV = Device,
		EXT = 1L << 48,
		FINAL = Final,
		// the same lists under the names the data handler and the calculation settings use
		TaskDependent = TskDependent,
		FinalPrms = Final,
		TabularPrms = NKD, // the device data arrays' parameter tables, as the handler's inspect reads its lists
		TripPrms = Cumulative,
		crdIndepTabPrm = CrdIndependent,
		crdDependTabPrm = CrdDependent,
		tskIndepTabPrm = TskDependent,
		indepTripPrm = Trip,
		depTripPrm = Final,
		device = Device,
		tabular = Table,
		trip = Trip,
		Formula = FormulasAlgs,
		// the lists the validators look a numeric parameter up in (the mask 19 the calculation settings' validator uses)
		NUMERIC_LIST = AccessParamList | Area | Final,
		// the values indicator's lists: the current values of a device, the parameters over the selected time span and
		// the stages' parameters (from and to the zero point)
		IndicatorValues = Current,
		TimeSpan = PrmsTS,
		StageFromToZeroPoint = stage,
		// the stages' parameters, as the stages viewer's export names them
		Stage = stage,
		// all lists, as the stages viewer's column presets name them
		ALL = All,
		// as 036's element selector asks for them: all the parameters, those shown in the grid, the online ones, those loaded, those
		// that colour the device
		prmsAll = All, ViewInGrid = Table, OnlineInfo = Current, Load = Data, DeviceParametersForCalculatingColor = Final,
		// the tabular parameters, as 036's data viewer names them (its table's export and its members' help page)
		Pressure = Table,
		// the designer's name check looks in every list
		Designer = All,
		// the inputs' parameters, as 037's task editor lists them beside the sensors (035's twin names them INPUT)
		Number = INPUT,
		// the trips' (stage) parameters and those shown, as 036's stages viewer and trips selector ask for them
		Trippings = Trip, ShownParam = Table,
		// 066's stage modules: the virtual and the custom parameters, lists of their own
		Virtual = 1L << 57,
		Custom = 1L << 56,
		// 066's calculation settings converter: the status bits' and the track's parameters (lists of their own; a parameter
		// in any other list is a history one)
		StatusBits = 1L << 55,
		TrackParams = 1L << 54,
		// 019's map: a device's statuses (the status bits' list)
		Statuses = StatusBits,
		// 066's parameter paste: the boolean and the enumeration parameters, lists of their own
		Boolean = 1L << 53,
		Enum = 1L << 52,
		// as 035's online track sheet names the measured list (036's tracks sheet: png)
		UnitProperty = Current,
	}
}
