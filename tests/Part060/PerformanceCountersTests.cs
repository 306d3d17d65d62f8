using System;
using System.Linq;
using DryIoc;
using NLog;
using NLog.Config;
using NLog.Targets;
using PerformanceCounters;
using Xunit;

namespace Tests.Part060
{
    public class PerformanceCountersTests
    {
        [Fact]
        public void UsePerformanceCounters_RegistersOneRecorderThatLogsMeasurementsAndUpdates()
        {
            var target = new MemoryTarget { Layout = "${logger}|${message}" };
            var config = new LoggingConfiguration();
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, target, "w3wp-stat");
            LogManager.Configuration = config;
            var org = Guid.NewGuid();

            var container = new Container(rules => rules.WithDefaultReuse(Reuse.Transient), new ThreadScopeContext()).UsePerformanceCounters();
            var counters = container.Resolve<IPerformanceCounters>();
            using (counters.Measure(org, "load", "x=1"))
            {
            }
            container.Resolve<IPerformanceCounters>().Update(CounterType.OnlineInfo, 7);
            LogManager.Flush();

            Assert.Same(counters, container.WithCurrentScope(container.CurrentScope).Resolve<IPerformanceCounters>());
            Assert.Matches($"^w3wp-stat\\|M\t{org}\tload\t\\d+\tx=1$", target.Logs[0]);
            Assert.Equal($"w3wp-stat|U\t{Guid.Empty}\tOnlineInfo\t7", target.Logs[1]);
            LogManager.Configuration = null;
        }
    }
}
