using System;

namespace GarraTix
{
	public enum AddressDisplayPriority
	{
		None,
	}
}
