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
		// the parameter sheet's totals (036 DeviceDataHandlerGrpComOptPrmsPropsSheet.Strings): none, the counts of the values taken and
		// of the correct ones, the count of the flag's transitions, the integral (a sum), a proportion, a percentage
		Null = None, Inegrator = Sum, NumberOfRecorded = 100, NumberOfCorrect = 101, TransitCount = 102, Proportion = 103, Procent = 104,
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
