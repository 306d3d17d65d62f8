using System.Diagnostics;
using NLog;

namespace GarraTix.Logger
{
	/// <summary>
	/// Times the steps of a long job (the scheme stores' saving): each Debug writes its message with the
	/// milliseconds since the logger was made or last restarted.
	/// </summary>
	public class TimeLogger
	{
		readonly ILogger logger;
		readonly Stopwatch stopwatch = Stopwatch.StartNew();

		public TimeLogger(ILogger logger)
		{
			this.logger = logger;
		}

		public void Debug(string message, params object[] args)
		{
			logger?.Debug((args == null || args.Length == 0 ? message : string.Format(message, args)) + " (" + stopwatch.ElapsedMilliseconds + " ms)");
		}

		public void Restart()
		{
			stopwatch.Restart();
		}
	}
}
