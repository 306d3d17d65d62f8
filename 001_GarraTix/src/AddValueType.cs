using System;

namespace GarraTix
{
	public enum AddValueType
	{
		None,
		BEGIN,
		END,
		NONE,
	}
}
