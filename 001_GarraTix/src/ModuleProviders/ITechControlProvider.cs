using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// The technical control module as other modules see it: a device's next inspection, how its
	/// inspections were computed and what is to be notified, and the current values of its counters.
	/// </summary>
	public interface ITechControlProvider
	{
		/// <summary>
		/// The name of the data set that holds the counters of the inspections.
		/// </summary>
		string CounterDataSetName { get; }

		DateTime GetNextInspDateTime(Guid guid);

		InspectionCalcStatus GetCalcStatus(Guid guid);

		InspectionNotification GetNotification(Guid guid);

		Dictionary<string, double> GetValues(Guid guid);
	}
}
