using GarraTix.Logger;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace Tests.Part001
{
    public class ConstPrefixLoggerTests
    {
        // A component's log lines carry its prefix; braces in the prefix are not read as format items.
        [Fact]
        public void MessagesGetThePrefixAndKeepTheirArguments()
        {
            var target = new MemoryTarget { Layout = "${level}|${message}" };
            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(target);
            var factory = new LogFactory(config);
            ILogger logger = new ConstPrefixLogger(factory.GetLogger("test"), "[org {1}]");

            logger.Debug("{0}: {1}/{2}", "Added", 5, 7);
            logger.Warn("plain {text}");

            Assert.Equal(new[] { "Debug|[org {1}] Added: 5/7", "Warn|[org {1}] plain {text}" }, target.Logs);
        }
    }
}
