/*
 * Base for the week presets: the constructor stores the first day of the week in a readonly field,
 * and subclasses override the abstract SetDateTimeInterval to build their intervals.
 */
using System;
using ZennoDor.Modules.PropertiesRegistry.Controls;
using System.Globalization;
using System.Linq;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public abstract partial class WeekDateTimeIntervalPresetBase : IDateTimeIntervalPreset
    {
        protected WeekDateTimeIntervalPresetBase(DayOfWeek firstDayOfWeek)
        {
            FirstDayOfWeek = firstDayOfWeek;
        }
        /// <summary>
        /// Finds a neutral culture by its two-letter ISO code, ignoring case, so "EN" matches "en".
        /// It returns the first match in the order GetCultures yields, or null when nothing
        /// matches, including for null input.
        /// </summary>
        public static CultureInfo GetCultureInfo(string twoLetterLang) =>
            CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(item => string.Compare(item.TwoLetterISOLanguageName, twoLetterLang, StringComparison.OrdinalIgnoreCase) == 0);

        /// <summary>
        /// Readonly and set only by the constructor, so changing the start day of the week needs a
        /// new preset instance.
        /// </summary>
        protected readonly DayOfWeek FirstDayOfWeek;
        public abstract bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime);
    }
}
