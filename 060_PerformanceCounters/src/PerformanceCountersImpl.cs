/*
 * Writes measurements, counter updates and events as tab-separated trace lines prefixed M, U or E,
 * and Measure's item calls MeasureComplete when disposed.
 */
using System;
using System.Diagnostics;
using NLog;

namespace PerformanceCounters
{
	internal class PerformanceCountersImpl : IPerformanceCounters
	{
		private readonly ILogger logger;

		public PerformanceCountersImpl(ILogger logger)
		{
			this.logger = logger;
		}

		public IDisposable Measure(Guid orgUID, string id, string values)
		{
			return new PerformanceCounterTrackingItem(this, orgUID, id, values);
		}

		internal void MeasureComplete(PerformanceCounterTrackingItem item, TimeSpan duration)
		{
			// The int cast truncates, so 12.9 ms logs 12, and values becomes a fourth field only
			// when non-null.
			logger.Trace("M\t{0}\t{1}\t{2}{3}", item.orgUID, item.id, ((int)duration.TotalMilliseconds), item.values != null ? "\t" + item.values : "" );
		}

		public void Update(CounterType type, int counterValue, Guid? orgUID)
		{
			// A null organization is written as Guid.Empty.
			logger.Trace("U\t{0}\t{1}\t{2}", orgUID ?? Guid.Empty, type, counterValue);
		}

		public void Event(CounterType type, Guid orgUID)
		{
			logger.Trace("E\t{0}\t{1}", orgUID, type);
		}
	}
}
