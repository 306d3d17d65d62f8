using System;

namespace GarraTix
{
	/// <summary>A classic dataset of the reports: its name, the name its list is asked for by, and the row type.</summary>
	public class ReportDataset
	{
		public ReportDataset(string name, string outputTypeName, Type dsType)
		{
			Name = name;
			OutputTypeName = outputTypeName;
			DSType = dsType;
		}

		public string Name { get; }
		public string OutputTypeName { get; }
		public Type DSType { get; }
	}
}
