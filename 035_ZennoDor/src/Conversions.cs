   /*
    * Holds four objects passed to the constructor in public fields, and adds no behavior of its
    * own.
    */
   using GarraTix;
using ZennoDor.Classes;
using Maler;
using TKHelpers;
using BrariNo;

namespace ZennoDor
{
    internal class Conversions
    {
        public OnlineInfo o;
        public ReportProgressInfo r;
        public HandlerArrays handler;
        public ReportTimeSpan ts;

		/// <summary>
		/// Stores each argument as given, with no null checks, so a null argument leaves its field
		/// null.
		/// </summary>
		public Conversions(    
            OnlineInfo o,         
            ReportProgressInfo r,
            HandlerArrays handler    ,
            ReportTimeSpan ts
		)
		{
            this.o = o;
            this.r = r;
            this.handler = handler;
            this.ts = ts;
        }

    }
}
