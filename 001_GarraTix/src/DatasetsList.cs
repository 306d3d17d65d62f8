using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The classic datasets a report can use: stop reasons (AGListFields), packed data
	/// (AGDataFields) and the trips archive (CarListDatasetFields), each named after its row type.
	/// </summary>
	public static class DatasetsList
	{
		public static readonly List<ReportDataset> DSlist = new List<ReportDataset>
		{
			new ReportDataset(nameof(AGListFields), nameof(AGListFields), typeof(AGListFields)),
			new ReportDataset(nameof(AGDataFields), nameof(AGDataFields), typeof(AGDataFields)),
			new ReportDataset(nameof(CarListDatasetFields), nameof(CarListDatasetFields), typeof(CarListDatasetFields)),
		};
	}
}
