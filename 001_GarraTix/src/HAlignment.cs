using System;

namespace GarraTix
{
	public enum HAlignment
	{
		Center,
		Left,
		Right,
	}
}
