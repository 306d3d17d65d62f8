using System;

namespace GarraTix
{
	[Flags]
	public enum ValueUpdateType
	{
		Active = 1 << 0,
		ValueResetted = 1 << 1,
	}
}
