using System;

namespace GarraTix
{
	public enum ElementType
	{
		None,
		Module,
	}
}
