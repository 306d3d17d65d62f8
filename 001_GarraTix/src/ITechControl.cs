using System;

namespace GarraTix
{
	/// <summary>
	/// The technical control module: the inspected-object templates it keeps and the news that mileages were recalculated.
	/// </summary>
	public interface ITechControl
	{
		event EventHandler MileagesUpdated;

		InspectedObjectData[] GetInspectedObjectData();

		DateTime GetPredictableNextInspectionDateTime(Guid device);

		InspectionCalcStatus GetCalcStatus(Guid device);

		InspectionNotification GetNotification(Guid device);

		System.Collections.Generic.Dictionary<string, double> GetCurrentValues(Guid device);
	}
}
