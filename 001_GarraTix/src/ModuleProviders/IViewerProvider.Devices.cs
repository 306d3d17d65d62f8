using System;
using System.Collections.Generic;
using System.Threading;
using GarraTix.ReportDynamicData;

namespace GarraTix.ModuleProviders
{
	public partial interface IViewerProvider
	{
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
