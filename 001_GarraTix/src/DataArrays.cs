using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using BINParser;

namespace GarraTix
{
	/// <summary>
	/// The computed data of a device over a period: time and coordinates of each entry, the final and
	/// tabular parameter tables with their descriptions, and the statuses of the values.
	/// </summary>
	public partial class DataArrays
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

		/// <summary>How the computing of the data ended.</summary>
		public ComputeResult ComputeResult;
		// the records read, their type, file position (file number << 24 | record number), input flags and coordinate filtration
		public DeviceRecord[] records;
		public byte[] typeID;
		public int[] fileID;
		public InputFlags[] flags;
		public CrdFiltration[] llf;
		/// <summary>The records that are inner parts of a long record.</summary>
		public BitArray intermedArray;
		/// <summary>The records of a known type, and those whose values may be set.</summary>
		public AGBitArray trueTypesArray;
		public AGBitArray canSetRecordsArray;
		public double[] supply;
		public long[] CANDtotalUpper;
		public long[] CANDtotalLower;
		// the geofence rows of the areas, and the routes of each geofence level
		public int gfRawAreasOffset = -1;
		public Guid[][] gfRoutes;
		/// <summary>The mobile checkpoints each point is in, and the points out of all of them.</summary>
		public Quadro<Guid>[] mobileChP;
		public AGBitArray outOfMobileChP;
		public int[] routeStatuses;
		/// <summary>The loaders of the route data.</summary>
		public LoaderInfo[] routeLoadersInfo;
		// which addresses, streets and toll-road data are looked up, and the address finder used
		public bool searchAddrFinal;
		public bool searchAddrTabular;
		public bool searchAddrTrip;
		public bool searchStreets;
		public bool searchPlaton;
		public IDisposable aga2Obj;
		// the track: its colour, the cursor colour and image of each point, and where colouring starts
		public Color[] trackColor;
		public Color[] cursorColor;
		public int[] cursorImgs;
		public int colorStartPos;
		// the device's image
		public Image image;
		public string imageName;
		public int imageHue;
		// the trips: the trip of each point (odd and even trips apart), the trip table and its totals
		public int[] oddTripID;
		public int[] evenTripID;
		public Array[] trip;
		public Array totalTrip;
		public DevPrmsGroupInfo[] tripPrmsGroupInfoArray;
		public DevPrmsGroupChartInfo[] tabularPrmsGroupChartInfoArray;
		public double[][] tripWeightArrays;
		public double[][] tripWeightSumArrays;
		public List<int>[] usingInTripUpdatedIndexes;
		public Array[][] usingInTripValues;
		/// <summary>The sharers' description and value at each range of the trip table.</summary>
		public string[,] sharer;
		public Array sharerIndexes;
		// the spans of the period with parks, without trips and without data
		public ReportTimeSpan[] parkSpans;
		public ReportTimeSpan[] noTripSpans;
		public ReportTimeSpan[] blindSpans;
		/// <summary>The processed-area report's rows, by area and by device.</summary>
		public ZennoDor.ImplementInfo[] completedAreasByArea;
		public ZennoDor.ImplementInfo[] completedAreasByDevice;
		/// <summary>Some implement filter of the period is empty.</summary>
		public bool emptyImplFiltrExists;
		// values computed once and kept for the next parameters
		public SortedDictionary<string, int> cachedWeightArrays;
		public SortedDictionary<string, int> cachedWeightSumArrays;
		public SortedDictionary<string, Array> cachedLimitArrays;
		public SortedDictionary<string, int> tickCountDict;
		/// <summary>The table positions the tabular parameters' expressions read (values, and update flags).</summary>
		public ValInfoLists tabularValLists;
		public ValInfoLists tabularUpdLists;

		/// <summary>
		/// The geofence tables of count points: for each of the five geofence levels, one row (four
		/// when geofences may overlap) of the geofence each point lies in, its hit type and group;
		/// returns the number of rows of each level.
		/// </summary>
		public static int[] createGeoFenceArray(out Guid[,] gfRaw, out int[,] gfRawType, out BitArray[] outOfGF, out GroupOrElementInfo[,] gfRawGroups, int count, bool supportOverlays)
		{
			const int levels = 5;
			int rows = supportOverlays ? 4 : 1;
			var lengths = new int[levels];
			for (int i = 0; i < levels; i++)
				lengths[i] = rows;
			gfRaw = new Guid[levels * rows, count];
			gfRawType = new int[levels * rows, count];
			gfRawGroups = new GroupOrElementInfo[levels * rows, count];
			outOfGF = new BitArray[levels];
			return lengths;
		}

		/// <summary>
		/// Lets go of the per-record arrays (to free memory); what was computed for the whole period
		/// (final values, trips, compute info) stays.
		/// </summary>
		public void clear()
		{
			udt = null;
			crds = null;
			address = null;
			tabular = null;
			records = null;
			typeID = null;
			fileID = null;
			flags = null;
			llf = null;
			intermedArray = null;
			supply = null;
			run = null;
			driver = null;
			implement = null;
			gfRaw = null;
			gfRawType = null;
			mobileChP = null;
			trackColor = null;
			cursorColor = null;
			cursorImgs = null;
			oddTripID = null;
			evenTripID = null;
			trip = null;
			sharer = null;
			sharerIndexes = null;
		}
	}
}
