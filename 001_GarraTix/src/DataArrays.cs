using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The computed data of a device over a period: time and coordinates of each entry, the final and
	/// tabular parameter tables with their descriptions, and the statuses of the values.
	/// </summary>
	public class DataArrays
	{
		public DateTime[] udt;
		public Coordinates[] crds;
		/// <summary>The address of each entry's coordinates (null when not looked up).</summary>
		public LocationAddr[] address;
		public Array[] final;
		public DevPrmsGroupInfo[] finalPrmsGroupInfoArray;
		public Array[] tabular;
		public DevPrmsGroupInfo[] tabularPrmsGroupInfoArray;
		public SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays;
		public InitComputeInfo computeInfo;
		public LoaderInfo[] loadersInfo;
	}
}
