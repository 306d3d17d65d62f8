/*
 * A preset fills start and end times for a given time zone and returns a bool.
 */
using System;

namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    public interface IDateTimeIntervalPreset
    {
        bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime);
    }
}
