using System.Globalization;
using GarraTix;

namespace Web.Localization
{
    public partial class Common
    {
        // the names of the days of the week, Sunday first, separated by ';' (004's Localizer.GetDayNames splits them),
        // as the culture of the thread that makes the captions names them
        [Translatable]
        public string WeekDaysShort = string.Join(";", CultureInfo.CurrentUICulture.DateTimeFormat.AbbreviatedDayNames);
        [Translatable]
        public string WeekDays = string.Join(";", CultureInfo.CurrentUICulture.DateTimeFormat.DayNames);
    }
}
