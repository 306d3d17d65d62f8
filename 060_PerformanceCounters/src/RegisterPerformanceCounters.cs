/*
 * Registers a singleton counters instance writing to the w3wp-stat logger and returns the
 * container for chaining.
 */
using DryIoc;
using NLog;

namespace PerformanceCounters
{
	public static class RegisterPerformanceCounters
	{
		public static IContainer UsePerformanceCounters(this IContainer c)
		{
			c.RegisterDelegate<IPerformanceCounters>(r => new PerformanceCountersImpl(LogManager.GetLogger("w3wp-stat")), Reuse.Singleton);
			return c;
		}
	}
}
