using System;
using System.Collections.Generic;
using GarraTix;

namespace ZennoDor.Classes.ModuleProviders
{
    // The trips selector's selection, period, state and parameters over a period: UI members (036's ViewerProvider answers
    // them through GarraTix.UI.ITripsSelector); this core provider, like a shell without UI, has no trips selector.
    public partial class ViewerProvider
    {
        public virtual Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo)
        {
            sourceInfo = null;
            return Guid.Empty;
        }

        public virtual ReportTimeSpan GetSelectedUDT()
        {
            return ReportTimeSpan.Empty;
        }

        public virtual bool TripsSelectorIsBusy()
        {
            return false;
        }

        public virtual SourceInfo GetSourceInfo()
        {
            return null;
        }

        public virtual Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj)
        {
            return null;
        }

        public virtual SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return null;
        }

        public virtual DevPrmsGroupChartInfo[] GetCharts()
        {
            return null;
        }

        public virtual GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType)
        {
            return null;
        }

        public virtual DateTime GetCurrentUDT()
        {
            return DateTime.MinValue;
        }

        public virtual DateTime GetZeroUDT()
        {
            return DateTime.MinValue;
        }
    }
}
