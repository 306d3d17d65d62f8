using System;

namespace GarraTix
{
	[Flags]
	public enum ValueUpdateType
	{
		Active = 1 << 0,
		ValueResetted = 1 << 1,
		// the update kind of a value in the handler's update arrays (the bits of UUPD; bit 1 is the valid flag,
		// bits 2-4 the level), ordered by weight: none, overwritten, recalculate from here; LOCAL marks a local change
		UPDNOT = 0,
		UOVERWRITE = 1 << 5,
		UPDRES = 1 << 6,
		UUPD = Active | UOVERWRITE | UPDRES,
		LOCAL = 1 << 7,
	}
}
