using System;

namespace GarraTix
{
	public enum HAlignment
	{
	}
}
