using System;

namespace GarraTix.ModuleProviders
{
	public interface ITripsSelectorProvider
	{
		/// <summary>
		/// Loads the trips of a device (or group) over the period into the arrays, split by the spans
		/// getShareTimeSpans gives, and returns what it knows of the device's current state.
		/// </summary>
		MultiTripInfo GetReportInfo(Guid selectorGuid, Guid guid, MultiTripInfo curMultiTripInfo, bool fullUpdate,
			DataArrays arrays, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan, int splittersIndex, bool[] splitTripsArray,
			Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans, ImagesSize mainImageSize, ImagesSize statusImagesSize,
			TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, ReportProgress reportProgress,
			ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids, bool emptyImplFiltrExists,
			Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode);
	}
}
