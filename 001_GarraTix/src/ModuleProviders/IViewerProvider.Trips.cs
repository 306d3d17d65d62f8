using System;
using System.Collections.Generic;

namespace GarraTix.ModuleProviders
{
	public partial interface IViewerProvider
	{
		// what a viewer asks of the trips selector it follows (the values indicator): the selected device or group and its
		// source, the selected period, whether the selector is still loading, and the parameters and statuses over a period
		Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo);
		ReportTimeSpan GetSelectedUDT();
		bool TripsSelectorIsBusy();
		SourceInfo GetSourceInfo();
		Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj);
	}
}
