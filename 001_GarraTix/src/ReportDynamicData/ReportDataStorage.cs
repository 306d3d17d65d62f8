using System;
using System.Collections.Generic;

namespace GarraTix.ReportDynamicData
{
	/// <summary>
	/// The data sets of a report by name; each data set has its own fields (name and type).
	/// </summary>
	public class ReportDataStorage : Dictionary<string, ReportDataSet>
	{
		/// <summary>
		/// The period the data came from, when the report asked for none.
		/// </summary>
		public ReportTimeSpan timeSpanFromUDT = ReportTimeSpan.Empty;

		public ReportDataStorage()
		{
		}

		public ReportDataStorage(Dictionary<string, Dictionary<string, Type>> dataSets)
		{
			foreach (var dataSet in dataSets)
				Add(dataSet.Key, new ReportDataSet(dataSet.Value));
		}

		/// <summary>
		/// A data set for each name of each generator, with the generator's fields.
		/// </summary>
		public ReportDataStorage(IEnumerable<StageTypeGenerator> generators)
		{
			foreach (var generator in generators)
				foreach (var name in generator.Names)
					this[name] = new ReportDataSet(generator.Parameters);
		}
	}
}
