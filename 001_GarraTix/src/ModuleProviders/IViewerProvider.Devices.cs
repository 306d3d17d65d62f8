using System;
using System.Collections.Generic;
using System.Threading;
using GarraTix.ReportDynamicData;

namespace GarraTix.ModuleProviders
{
	public partial interface IViewerProvider
	{
		// the reports of several devices at once, keyed by device (035's ViewerProvider holds it; 023's monitor and
		// 037's data viewer call it)
		Dictionary<Guid, OnlineInfo> GetReportInfo(Guid dataBaseGuid, SourceType sourceType, Dictionary<Guid, OnlineInfo> curOnlineInfoDict,
			Dictionary<Guid, DataArrays> arraysDict, bool fullUpdate, ReportTimeSpan reportTimeSpan, ImagesSize mainImageSize,
			ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
			IEnumerable<Guid> alternateGroupAndGFGuids, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
			CancellationToken cancellationToken, ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles,
			Dictionary<Guid, NeedParamsForReport> needParamsForReportDict = null);

		// the parameters' values at a moment (the charts viewer's hint at the cursor); 036's ViewerProvider asks the trips selector
		SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj);

		// what the charts viewer reads of the trips selector: its charts, a parameter's graph on an abscissa, the selected
		// (current) and zero times; 036's/037's ViewerProvider asks the trips selector
		DevPrmsGroupChartInfo[] GetCharts();
		GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType);
		DateTime GetCurrentUDT();
		DateTime GetZeroUDT();
	}
}
