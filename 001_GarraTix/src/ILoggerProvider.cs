using System;

namespace GarraTix
{
	public interface ILoggerProvider
	{
		void LogError(string message, params object[] args);

		void LogError(string message, Exception ex, params object[] args);
	}
}
