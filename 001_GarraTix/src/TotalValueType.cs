using System;

namespace GarraTix
{
	public enum TotalValueType
	{
		None,
		tripBased,
		// the total of a column over its rows
		Sum,
		Min,
		Max,
		Average,
		First,
		Last,
	}
}
