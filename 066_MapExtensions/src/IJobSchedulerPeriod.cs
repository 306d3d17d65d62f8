/*
 * A schedule period held as a Data string together with the time zone it applies in.
 */
namespace Map.Extensions
{
    using System;

    public interface IJobSchedulerPeriod
    {
        string Data
        {
            get;
        }

        TimeZoneInfo TimeZone
        {
            get;
        }
    }
}
