using System;

namespace AutoGRAPH.Extensions.Extenders
{
    public static class DateTimeExtenders
    {
        /// <summary>
        /// The date and time as short date and short time of the current culture ("g").
        /// </summary>
        public static string ToShortDateTimeString(this DateTime dt) => dt.ToString("g");
    }
}
