using System;
using NLog;

namespace GarraTix.Logger
{
	/// <summary>
	/// An NLog logger that writes through another one, with a constant prefix (e.g. the name of the
	/// component) before each message.
	/// </summary>
	public partial class ConstPrefixLogger : ILogger
	{
		readonly ILogger inner;
		readonly string prefix;

		public ConstPrefixLogger(ILogger logger, string prefix)
		{
			inner = logger;
			this.prefix = prefix ?? string.Empty;
		}

		string Prefixed(string message, bool formatted)
		{
			if (prefix.Length == 0)
				return message;
			// a prefix in a format string must not be read as format items
			var text = formatted ? prefix.Replace("{", "{{").Replace("}", "}}") : prefix;
			return text + " " + message;
		}

		LogEventInfo Prefixed(LogEventInfo logEvent)
		{
			if (prefix.Length != 0 && logEvent != null)
				logEvent.Message = Prefixed(logEvent.Message, logEvent.Parameters != null && logEvent.Parameters.Length > 0);
			return logEvent;
		}
	}
}
