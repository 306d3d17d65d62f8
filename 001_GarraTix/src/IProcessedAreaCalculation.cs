using System;

namespace GarraTix
{
	/// <summary>
	/// The module that calculates the areas processed by implements, and keeps their working units.
	/// </summary>
	public interface IProcessedAreaCalculation : IAutoGRAPHModule
	{
		Unit[] GetUnits(Guid guid);

		void SetUnits(Guid guid, Unit[] units);
	}
}
