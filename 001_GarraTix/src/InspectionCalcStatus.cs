using System;

namespace GarraTix
{
	/// <summary>
	/// Where the recalculation of a device's mileages stands.
	/// </summary>
	public enum InspectionCalcStatus
	{
		NoSettings,
		Pending,
		Calculating,
		Calculated,
	}
}
