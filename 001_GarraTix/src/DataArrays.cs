using System;
using System.Collections;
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
		// the run (distance from the start) at each entry, and the driver and implement of each entry
		public double[] run;
		public Guid[] driver;
		public Guid[] implement;
		public BitArray notEmptyimplement;
		// the geofences each entry lies in (rows: the geofence levels, then the areas), their types and the rows of each level
		public Guid[,] gfRaw;
		public int[,] gfRawType;
		public int[] gfRawLength;
		public int gfRawWithoutAreas;
		public int gfRawAreasIndex;
		// the trips: the sharers that cut them, the ranges they cut and the trips of the table
		public SharerInfo[] sharersInfo;
		public TripRange[] tripRanges;
		public SharedTripInfo[] tripsInfo;
	}
}
