/*
 * Time zone provider that always returns the TimeZoneInfo it was constructed with, including null.
 */
using System;
using GarraTix.Classes;

namespace ZennoDor.Classes;

public class FixedTimeZoneProvider : ITimeZoneProvider
{
	private readonly TimeZoneInfo _tzi;

	public FixedTimeZoneProvider(TimeZoneInfo timeZoneInfo)
	{
		_tzi = timeZoneInfo;
	}

	public TimeZoneInfo GetTimeZone()
	{
		return _tzi;
	}
}
