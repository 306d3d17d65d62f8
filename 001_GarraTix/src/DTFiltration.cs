namespace GarraTix
{
	/// <summary>
	/// Why a record's time was filtered out or corrected. Codes up to JumpCorrectedMinSeconds keep
	/// their time; the others take the time of the last kept record. DT_n name the codes by number.
	/// </summary>
	public enum DTFiltration : byte
	{
		Undefined,
		JumpCorrectedMinSeconds,
		UnknownType,
		Incomplete,
		SimpleClone,
		CRCInvalid,
		MinDTValue,
		InvalidTime,
		FromFCT,
		SkipTimeUntilCD,
		TimeEqualsToPrev,
		IntermediatePos,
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
		DT_11 = IntermediatePos,
	}
}
