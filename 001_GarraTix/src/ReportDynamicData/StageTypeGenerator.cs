using System;
using System.Collections.Generic;

namespace GarraTix.ReportDynamicData
{
	/// <summary>
	/// Describes the data sets of one kind of parameters (trip, table, final…): their names and fields.
	/// </summary>
	public class StageTypeGenerator
	{
		public DevPrmsType Type { get; private set; }
		public List<string> Names { get; private set; }
		public Dictionary<string, Type> Parameters { get; private set; }

		public StageTypeGenerator(DevPrmsType type, List<string> names, Dictionary<string, Type> parameters)
		{
			Type = type;
			Names = names;
			Parameters = parameters;
		}
	}
}
