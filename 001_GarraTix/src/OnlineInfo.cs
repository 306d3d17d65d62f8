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
		public SourceType sourceType;
		/// <summary>The format of the data file the state was read from.</summary>
		public BinFormatType binFormatType;
		/// <summary>The module (data base) the state came from.</summary>
		public Guid dataBaseGuid;
		/// <summary>Set when the device's last data lies outside the online period.</summary>
		public bool outOfOnlinePeriod;
	}
}
