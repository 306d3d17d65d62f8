using System;

namespace GarraTix
{
	/// <summary>
	/// The stages of building a report; a report's progress keeps the stages it runs and those done.
	/// No stage is None (the callers also write it No, none and NONE).
	/// </summary>
	[Flags]
	public enum ReportOperations
	{
		None = 0,
		No = None,
		none = None,
		NONE = None,
		SourcesSearch = 1,
		Prepare = 2,
		Load = 4,
		Compute = 8,
		TabularValues = 16,
		Trips = 32,
		TripValues = 64,
		MoveStage = 128,
		EnvironmentCheckStage = 256,
		AllStages = SourcesSearch | Prepare | Load | Compute | TabularValues | Trips | TripValues
	}
}
