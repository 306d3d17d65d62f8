using System;

namespace GarraTix
{
	public enum PropType
	{
		None,
		Integer,
		Link,
		String,
		TableRegistry,
		Text,
		VT_DATE,
		VT_FLOAT,

		// the same values under the names some callers use (new values go above these)
		VT_STRING = String,
	}
}
