using System;

namespace GarraTix
{
	/// <summary>
	/// The update flags kept with each value of a parameter, one byte a value (the monitor reads the same arrays as byte[]).
	/// The two low bits are the update kind (0 none, 1 updated, 2 valid, 3 recompute: the highest wins), bits 2-4 also
	/// carry the level (mask 28), bit 5 marks a local update.
	/// </summary>
	[Flags]
	public enum ValueUpdateType : byte
	{
		NoValueUpdate = 0,
		Active = 1 << 0,
		ValueResetted = 1 << 1,
		PrimaryFuelingValueSingle = Active | ValueResetted,
		Activated = 1 << 2,
		Deactivated = 1 << 3,
		Reset = 1 << 4,
		RedetectionLowering = 1 << 5,
		OnTareChange = 1 << 6,
		Invalid = 1 << 7,

		// the names ValuatorInstance reads the update kind by: none, the mask of the kind (the two low bits), the overwrite
		// (valid) and the recompute kinds, and the local-update bit (bit 5)
		UPDNOT = NoValueUpdate,
		UUPD = Active | ValueResetted,
		UOVERWRITE = ValueResetted,
		UPDRES = UUPD,
		LOCAL = RedetectionLowering,

		// the same values under the names some callers use (new values go above these)
		General = Active,
		Updated = Active,
		ValueUpdated = Active,
		Changed = Active,
		Modified = Active,
		Exists = Active,
		Value = Active,
		Calculated = Active,
		Doubleval = Active,
		valid = ValueResetted,
		// a computed value (the calculation's mark; the value gaps are filled between them, the final takes the last)
		IsValue = ValueResetted,
		Valid = ValueResetted,
		Initial = Activated,
		init = Activated,
		InitSessProp = Activated,
		BeginArray = Activated,
		IntervalStarted = Activated,
		ValueRaising = Activated,
		Criterion = Activated,
		CriterionRaising = Activated,
		EndArray = Deactivated,
		IntervalEnded = Deactivated,
		ValueLowering = Deactivated,
		Criterion2 = Deactivated,
		Criterion2Raising = Deactivated,
		IntervalLimits = IntervalStarted | IntervalEnded,
		Interval = IntervalLimits,
		Redetection = Reset,
		Imputed = Reset,
		ByExpression = Reset,
		strong = Reset,
		MainDescription = Reset,
		Override_SwitchStatusFormByPrevS = Reset,
		NeededConcat = Reset,
		StrValArrayChanged = Reset,
		BasicInternalValues = Reset,
		StatusesAdded = Reset,
		Override_SwitchStatusFormByNextS = RedetectionLowering,
		PreviousInNeededConcat = RedetectionLowering,
		RecallValueUpdated = RedetectionLowering,
		StatusesRemoved = RedetectionLowering,
		Error = OnTareChange,
		ChnageError = OnTareChange,
		Red = OnTareChange,
		StillValueBeingUpdated = OnTareChange,
		// a value set and saved (the tech control reads the span between the first and last of them)
		SetSave = Active,
		// the charts viewer's names: a value accrued (updated) and one that replaces (overwrites) the one before
		acr = UUPD,
		repl = UOVERWRITE,
		// the group chart's names of the start and the end of an interval
		Begin = IntervalStarted,
		End = IntervalEnded,
	}
}
