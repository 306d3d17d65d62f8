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
	}
}
