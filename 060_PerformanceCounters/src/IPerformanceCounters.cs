/*
 * Contract for recording timed measurements, counter values and events, each tagged with an
 * organization.
 */
using System;

namespace PerformanceCounters
{
	public interface IPerformanceCounters
	{
		IDisposable Measure(Guid orgUID, string id, string format = null);
		void Update(CounterType type, int countValue, Guid? orgUID = null);
		void Event(CounterType type, Guid orgUID);
	}
}
