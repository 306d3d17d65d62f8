using System;

namespace GarraTix
{
	/// <summary>
	/// What the time filtration made of a record's time (HandlerArrays.dtf, one byte a record; the handler compares the
	/// bytes). A new array holds Undefined: the time is kept. Up to JumpCorrectedMinSeconds the record starts or ends the
	/// data, up to IntermediatePos its time is used as it is; the records above get their times from their neighbours.
	/// </summary>
	public enum DTFiltration : byte
	{
		Undefined,
		JumpCorrectedMinSeconds,
		IntermediatePos,
		TimeEqualsToPrev,
		SkipTimeUntilCD,
		UnknownType,
		Incomplete,
		SimpleClone,
		CRCInvalid,
		MinDTValue,
		InvalidTime,
		FromFCT,
		// a time past the end of the period, set to its bound
		DT_11,

		// the same values under the names some callers use (the draft reader numbers them; new values go above these)
		OK = Undefined,
		DT_1 = JumpCorrectedMinSeconds,
		DT_2 = UnknownType,
		DT_3 = Incomplete,
		DT_4 = SimpleClone,
		DT_5 = CRCInvalid,
		DT_6 = MinDTValue,
		DT_7 = InvalidTime,
		DT_8 = FromFCT,
		DT_9 = SkipTimeUntilCD,
		DT_10 = TimeEqualsToPrev,
	}
}
