using System;

namespace GarraTix
{
	public enum TotalValueType
	{
		None,
		tripBased,
	}
}
