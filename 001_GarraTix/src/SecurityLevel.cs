using System;

namespace GarraTix
{
	public enum SecurityLevel
	{
		None,
	}
}
