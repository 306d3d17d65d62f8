namespace GarraTix
{
	/// <summary>
	/// What the time filtration made of a record's time. Undefined (0) is a good time as read and
	/// OK (1) a good time that was corrected; every greater value is a time that is not used. The
	/// rewritten draft filtration names the values DT_1 to DT_11.
	/// </summary>
	public enum DTFiltration : byte
	{
		Undefined = 0,
		/// <summary>A time brought back into the period between the good times around it.</summary>
		JumpCorrectedMinSeconds = 1,
		UnknownType,
		Incomplete,
		SimpleClone,
		CRCInvalid,
		MinDTValue,
		InvalidTime,
		/// <summary>Later than eight days after the first connection time.</summary>
		FromFCT,
		/// <summary>Before the first fix after the device was switched on.</summary>
		SkipTimeUntilCD,
		/// <summary>Not later than the time before it.</summary>
		TimeEqualsToPrev,
		/// <summary>Later than the next good time; set to it.</summary>
		DT_11,

		OK = JumpCorrectedMinSeconds,
		IntermediatePos = JumpCorrectedMinSeconds,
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
