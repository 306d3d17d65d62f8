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

		// the same kind under the name some callers use
		str_ = String,
	}
}
