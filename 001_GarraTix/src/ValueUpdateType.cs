using System;

namespace GarraTix
{
	public enum ValueUpdateType
	{
		None,
		Active,
		ValueResetted,
	}
}
