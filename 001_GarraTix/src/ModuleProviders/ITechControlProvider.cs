namespace GarraTix.ModuleProviders
{
	/// <summary>
	/// The technical control module as other modules see it.
	/// </summary>
	public interface ITechControlProvider
	{
		/// <summary>
		/// The name of the data set that holds the counters of the inspections.
		/// </summary>
		string CounterDataSetName { get; }
	}
}
