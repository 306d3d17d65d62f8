/*
 * Computes no interval: it assigns DateTime.MinValue to both out parameters, as C# requires before
 * the method returns, and then returns false.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;
            return false;
        }
    }
}
