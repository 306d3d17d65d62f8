/*
 * Two interval presets. One returns false so the selector keeps whatever the user typed; the other
 * yields the hour ending now.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Предустановка, не задающая интервал: даты вводятся пользователем вручную.
    /// </summary>
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        /// <summary>
        /// False tells the caller to leave the interval unchanged. The MinValue outs only satisfy
        /// the out contract.
        /// </summary>
        public bool SetDateTimeInterval(TimeZoneInfo timeZone,
            out DateTime startDateTime, out DateTime endDateTime)
        {
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;
            return false;
        }
    }

    /// <summary>
    /// Предустановка, задающая интервал за последний час.
    /// </summary>
    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        /// <summary>
        /// The end is the current time passed through ApplyTimeZone for the given zone, and the
        /// start is one hour before it.
        /// </summary>
        public bool SetDateTimeInterval(TimeZoneInfo timeZone,
            out DateTime startDateTime, out DateTime endDateTime)
        {
            endDateTime = DateTime.Now.ApplyTimeZone(timeZone);
            startDateTime = endDateTime.AddHours(-1);
            return true;
        }
    }
}
