using System;

namespace GarraTix
{
	/// <summary>
	/// Which value of a parameter a column shows. The first four index the column-name suffix tables of the viewers
	/// (none, the first value, the final value, the difference); a parameter shown with all three gives them in that order.
	/// </summary>
	public enum AddValueType
	{
		None,
		First,
		Second,
		Third,
		BEGIN,
		END,
		Value,
		RawValue,
		HookValues,
		AddValue_WithValueImage_WithCBTipImage_WithIndicatorTipImage,
		AddValue_WithValueImage_WithCBText_WithValueTipImage,
		// the value at the beginning and at the end of a fixed period (the fixed columns of the module's tables)
		FixedPeriodBegin,
		FixedPeriodEnd,

		// the least and the greatest value over the stage (what the stages viewer colours its stages by)
		Min,
		Max,
		// a value computed by arithmetic over the parameter (its return type is the arithmetic one, DevPrmInfo.arithmReturnTypes)
		Arithmetic,
		// the suffixes the web service cuts from output parameter names (004 ClassFactory)
		ADDSPEED,
		ALARM,
		MILEAGE,
		FUEL,
		// the average over the stage (036's image rules read a parameter's greatest value, else its average)
		Avg,
		// the same values under the names some callers use (new values go above these)
		NONE = None,
		Nothing = None,
		// 004's grid columns: the plain value, and the first, final and difference suffixes
		VALUE = None,
		avt_first = First,
		avt_last = Second,
		avt_difference = Third,
		OnlyFinalValue = None,
		FirstValue = First,
		FinalValue = Second,
		Last = Second,
		DiffValue = Third,
		Diff = Third,
		// 053's tabular cache: no suffix on the parameter's name
		ADD_NO = None,
		none = None,
		// 035's final parameters' values (no added value: the handler's final list gives them None), and the last value a
		// tabular parameter gives the final (the list gives it Last), as the readers of the final values print them
		PropValueState = None, STATUS = Second,
		// the stages viewer: no added value, and a parameter's three added columns in their order (duration, average, integral)
		Default = None,
		Duration = First,
		Average = Second,
		Integral = Third,
		// as 036's element selector names them: the plain value, the raw (original) value, the computed one
		FullFunctionAddValue = None, QA_CheckBox = None, GUID = None, Realtime = None, avGet = None, buAvSet = First, VirtualRealtime_Post = Second,
		Calculated = Arithmetic, OnlyIn = None, Original = RawValue, elementParameterValueHistory = HookValues, uniqueValue = Value,
		// the data viewer's bands of a parameter: its value at the beginning, at the end and their difference (004's first, last
		// and difference)
		Begin = First, End = Second, Delta = Third,
		// as 036's trips selector names them: a parameter's three added values in their columns (the first, the difference, the percent of the difference), no suffix, the arithmetic one; and as its options sheet lists them (a count, a time, a percent)
		Percentage = First, Difference = Second, PrecentOfDifference = Third, NoSuffix = None, Arithm = Arithmetic, Count = First, Milliseconds = Second, Percent = Third,
		// 066's status bands: full or short text
		Full = 1000,
		Short = 1001,
		// 066's mobile columns: a stage's start and finish time
		DateStart = 1002,
		DateFinish = 1003,
	}
}
