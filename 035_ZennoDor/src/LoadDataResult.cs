/*
 * Groups four loaded results (the online info, progress info, handler arrays and a report time
 * span) into one object; the constructor copies its arguments into the public fields as given,
 * null included, with no checks.
 */
using Newtonsoft.Json;

using GarraTix;

namespace ZennoDor
{
    internal class LoadDataResult
    {
        public OnlineInfo onlineInfo;
        public ReportProgressInfo progressInfo;
        public HandlerArrays harrays;
        public ReportTimeSpan reportTimeSpanFromUDT;

        public LoadDataResult(OnlineInfo onlineInfo, ReportProgressInfo progressInfo, HandlerArrays harrays, ReportTimeSpan reportTimeSpanFromUDT)
        {
            this.onlineInfo = onlineInfo;
            this.progressInfo = progressInfo;
            this.harrays = harrays;
            this.reportTimeSpanFromUDT = reportTimeSpanFromUDT;
        }
    }
}
