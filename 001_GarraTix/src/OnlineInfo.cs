using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The latest state of a device: the final values of its parameters (by creation index, and by
	/// "name addValueType"), their statuses and the fields every device has.
	/// </summary>
	public class OnlineInfo
	{
		public Array[] final;
		public FinalFields finalFields;
		// the trips were to be cut by processed areas, but the data has no implements or areas to cut them by
		public bool areaCalcError;
		public SortedDictionary<string, object> finalParams;
		public SortedDictionary<string, DevSwitchPrmStatusInfo> finalStatuses;
		/// <summary>The address of the last position, as 004's settings service fills it in.</summary>
		public string Addr;
		public SourceType sourceType;
		/// <summary>The format of the data file the state was read from.</summary>
		public BinFormatType binFormatType;
		/// <summary>The module (data base) the state came from.</summary>
		public Guid dataBaseGuid;
		/// <summary>Set when the device's last data lies outside the online period.</summary>
		public bool outOfOnlinePeriod;
		// the same final values and statuses by the parameters' aliases
		public SortedDictionary<string, object> finalParamsByAlias;
		public SortedDictionary<string, DevSwitchPrmStatusInfo> finalStatusesByAlias;
		// what is added to the final values' statuses, by name and by alias
		public SortedDictionary<string, DevPrmAddStatusInfo> finalParamsAddInfo;
		public SortedDictionary<string, DevPrmAddStatusInfo> finalParamsAddInfoByAlias;
		// the sources and routes the state was computed from (with the part of each that was read)
		public SourceInfo[] sourceInfoArray;
		public SourceInfo[] routeInfoArray;
		public TimeZoneInfo timeZoneInfo;
		// the device's technical control: its next inspection, how that was computed, what is to be notified and the counters' values
		public DateTime nextInspDT;
		public InspectionCalcStatus inspCalcStatus;
		public InspectionNotification inspNotification;
		public Dictionary<string, double> techControlValues;
		/// <summary>How the device or group is shown (as the device selector gives it).</summary>
		public ViewProperties viewProperties;
		/// <summary>The device does not move (it has no track).</summary>
		public bool stationary;
		/// <summary>The computing ran out of memory.</summary>
		public bool outOfMemory;

		public OnlineInfo(SourceInfo[] sourceInfoArray, SourceInfo[] routeInfoArray, TimeZoneInfo timeZoneInfo, DateTime nextInspDT,
			InspectionCalcStatus inspCalcStatus, InspectionNotification inspNotification, Dictionary<string, double> techControlValues, bool stationary)
		{
			this.sourceInfoArray = sourceInfoArray;
			this.routeInfoArray = routeInfoArray;
			this.timeZoneInfo = timeZoneInfo;
			this.nextInspDT = nextInspDT;
			this.inspCalcStatus = inspCalcStatus;
			this.inspNotification = inspNotification;
			this.techControlValues = techControlValues;
			this.stationary = stationary;
			finalFields = new FinalFields();
		}

		/// <summary>
		/// The state was computed from the given sources and routes as they are now: the same files,
		/// unchanged, and the same parts of them.
		/// </summary>
		public bool SourceEquals(SourceInfo[] sources, SourceInfo[] routes)
		{
			return SameSources(sourceInfoArray, sources, true) && SameSources(routeInfoArray, routes, true);
		}

		/// <summary>
		/// The state was computed from the same parts (first entry and number of entries) of the same
		/// files, whether the files changed since or not.
		/// </summary>
		public bool SourcePartEquals(SourceInfo[] sources, SourceInfo[] routes)
		{
			return SameSources(sourceInfoArray, sources, false) && SameSources(routeInfoArray, routes, false);
		}

		internal static bool SameSources(SourceInfo[] a, SourceInfo[] b, bool unchanged)
		{
			if (a == null || b == null) return a == null && b == null;
			if (a.Length != b.Length) return false;
			for (int i = 0; i < a.Length; i++)
			{
				SourceInfo x = a[i], y = b[i];
				if (x == null || y == null)
				{
					if (x != y) return false;
					continue;
				}
				if (x.fullFileName != y.fullFileName || x.fileName != y.fileName || x.offset != y.offset || x.length != y.length)
					return false;
				if (unchanged && (x.fileLength != y.fileLength || x.fileWriteDateTime != y.fileWriteDateTime))
					return false;
			}
			return true;
		}
	}
}
