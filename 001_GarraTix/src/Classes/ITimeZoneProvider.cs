using System;

namespace GarraTix.Classes
{
	/// <summary>
	/// Gives the time zone the data is shown in.
	/// </summary>
	public interface ITimeZoneProvider
	{
		TimeZoneInfo GetTimeZone();
	}
}
