/*
 * Times one measured operation: the stopwatch starts when the item is built, and Dispose hands the
 * elapsed time back to the owner for logging.
 */
using System;
using System.Diagnostics;

namespace PerformanceCounters
{
	internal class PerformanceCounterTrackingItem : IDisposable
	{
		internal readonly Guid orgUID;
		internal readonly string id;
		internal readonly string values;
		private readonly PerformanceCountersImpl owner;
		private readonly Stopwatch sw = Stopwatch.StartNew();

		internal PerformanceCounterTrackingItem(PerformanceCountersImpl owner, Guid orgUID, string id, string values = null)
		{
			this.orgUID = orgUID;
			this.id = id;
			this.owner = owner;
			this.values = values;
		}

		/// <summary>
		/// Stop must come before reading Elapsed so the logged time ends here.
		/// </summary>
		public void Dispose()
		{
			sw.Stop();
			owner.MeasureComplete(this, sw.Elapsed);
		}
	}
}
