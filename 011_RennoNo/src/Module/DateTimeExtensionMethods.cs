using System;

namespace RennoNo.Module
{
    /// <summary>
    /// GetOldest, which the loading tasks and the explorer call and no file holds: the oldest date whose data may still
    /// be loaded when old data is disallowed, the given age in weeks before the date (as the module counts AgeOfOldData).
    /// </summary>
    public static class DateTimeExtensionMethods
    {
        public static DateTime GetOldest(this DateTime date, int ageInWeeks) => date.AddDays(-7 * ageInWeeks);
    }
}
