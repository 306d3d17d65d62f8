using System;
using System.Collections.Generic;
using System.Threading;
using GarraTix.ReportDynamicData;

namespace GarraTix.ModuleProviders
{
	public partial interface IViewerProvider
	{
		// the reports of several devices at once (035's ViewerProvider writes it; 023's monitor, 037's data viewer and
		// 004's web service API call it through the interface, the API with the first ten arguments)
		Dictionary<Guid, OnlineInfo> GetReportInfo(Guid dataBaseGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> curOnlineInfoDict,
			Dictionary<Guid, DataArrays> arraysDict, bool fullUpdate, ReportTimeSpan reportTimeSpan, ImagesSize mainImageSize,
			ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
			IEnumerable<Guid> alternateGroupAndGFGuids = null, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips = null,
			CancellationToken cancellationToken = default(CancellationToken), ReportProgress reportProgress = null,
			bool disableMultithread = false, bool preloadCasheFiles = false, Dictionary<Guid, NeedParamsForReport> needParamsForReportDict = null);
	}
}
