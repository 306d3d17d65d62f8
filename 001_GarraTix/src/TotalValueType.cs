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
		Difference,

		// the same totals under the names the designer's parameters take (the mean is the standard total)
		NoTotal = None,
		Standart = Average,
		MinValue = Min,
		MaxValue = Max,
		FirstValue = First,
		LastValue = Last,
		// as 036's Excel exporter names them
		Minimum = Min,
		Maximum = Max,
		// no total, as the data viewer names it
		none = None,
	}
}
