using System;

namespace GarraTix
{
	[Flags]
	public enum AGInfoGroupType
	{
		// the groups of the expression base members (the base member store lists each group by these bits)
		General = 1 << 0,
		Logicals = 1 << 1,
		Maths = 1 << 2,
		Defaults = 1 << 3,
		CountersMethods = 1 << 4,
		CountersAccess = 1 << 5,
		Counting = 1 << 6,
		UnixTime = 1 << 7,
		Variables = 1 << 8,
		HOTS = 1 << 9,
		GTIOddsMethods = 1 << 10,
		HandleSetPanels = 1 << 11,
		FolderOperations = 1 << 12,
		FilterReset = 1 << 13,
		// the designer's tank parameters: a tank truck's, a computed one, a fuel charge cycle's
		Autocistern = 1 << 14,
		ParamCalculated = 1 << 15,
		FuelChargeCycle = 1 << 16,
	}
}
