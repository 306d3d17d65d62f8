using System;

namespace GarraTix
{
	public enum AddValueType
	{
		None,
		BEGIN,
		END,
		First,
		Second,
		Third,

		// the same values under the names some callers use (new values go above these)
		NONE = None,
	}
}
