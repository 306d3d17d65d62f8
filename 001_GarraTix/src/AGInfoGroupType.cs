using System;

namespace GarraTix
{
	public enum AGInfoGroupType
	{
		None,
	}
}
