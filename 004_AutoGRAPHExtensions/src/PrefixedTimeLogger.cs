using System;
using System.Diagnostics;
using System.Linq;
using GarraTix.Logger;
using NLog;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// A logger for one timed step (e.g. loading an organisation's scheme): each message carries the step's prefix
    /// (its parts in brackets), and disposing it logs the time the step took.
    /// </summary>
    public class PrefixedTimeLogger : ConstPrefixLogger, IDisposable
    {
        readonly ILogger logger;
        readonly string prefix;
        readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public PrefixedTimeLogger(ILogger logger, params object[] prefix) : this(logger, "[" + string.Join("/", prefix.Select(p => p?.ToString())) + "]")
        {
        }

        PrefixedTimeLogger(ILogger logger, string prefix) : base(logger, prefix)
        {
            this.logger = logger;
            this.prefix = prefix;
        }

        public void Trace(string message, params object[] args) { ((ILogger)this).Trace(message, args); }
        public void Debug(string message, params object[] args) { ((ILogger)this).Debug(message, args); }
        public void Info(string message, params object[] args) { ((ILogger)this).Info(message, args); }
        public void Warn(string message, params object[] args) { ((ILogger)this).Warn(message, args); }
        public void Error(string message, params object[] args) { ((ILogger)this).Error(message, args); }

        public void Dispose()
        {
            stopwatch.Stop();
            logger.Debug("{0} {1} ms", prefix, stopwatch.ElapsedMilliseconds);
        }
    }
}
