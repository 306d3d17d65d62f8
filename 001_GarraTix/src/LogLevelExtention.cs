using System;

namespace GarraTix
{
	/// <summary>The log level a configuration or command line names (036/037 GlobalSettings); none known reads as Off.</summary>
	public static class LogLevelExtention
	{
		public static AGLogLevel GetLogLevelFromString(this string level)
		{
			return Enum.TryParse(level?.Trim(), true, out AGLogLevel result) ? result : AGLogLevel.Off;
		}
	}
}
