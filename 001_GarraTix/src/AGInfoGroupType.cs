using System;

namespace GarraTix
{
	[Flags]
	public enum AGInfoGroupType
	{
	}
}
