using System;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public abstract partial class WeekDateTimeIntervalPresetBase
    {
        /// <summary>
        /// The midnight of the week's first day (FirstDayOfWeek) on or before the given moment.
        /// </summary>
        protected DateTime GetStartOfWeek(DateTime dateTime)
        {
            int days = ((int)dateTime.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
            return dateTime.Date.AddDays(-days);
        }
    }
}
