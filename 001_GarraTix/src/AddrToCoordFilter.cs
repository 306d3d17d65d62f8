using System;

namespace GarraTix
{
	/// <summary>
	/// How the address base matches a name that is searched for.
	/// </summary>
	public enum AddrToCoordFilter
	{
		EXACT,
		STARTSWITH,
		CONTAINS,
		ENDSWITH,
	}
}
