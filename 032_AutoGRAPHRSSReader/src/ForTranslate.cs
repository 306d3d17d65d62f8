/*
 * Holds English default texts for relative-age labels, from Now through Years ago, each in a
 * public field marked with TranslatableAttribute.
 */
namespace AutoGRAPHRSSReader
{
    using GarraTix;

    public class ForTranslate
    {
        /// <summary>
        /// These are instance field initializers, so each new ForTranslate starts with these
        /// English texts until code assigns other values.
        /// </summary>
        [TranslatableAttribute]
        public string Now = "Now";
        [TranslatableAttribute]
        public string SecondsAgo = "Seconds ago";
        [TranslatableAttribute]
        public string MinutesAgo = "Minutes ago";
        [TranslatableAttribute]
        public string HoursAgo = "Hours ago";
        [TranslatableAttribute]
        public string DaysAgo = "Days ago";
        [TranslatableAttribute]
        public string WeeksAgo = "Weeks ago";
        [TranslatableAttribute]
        public string MonthsAgo = "Months ago";
        [TranslatableAttribute]
        public string YearsAgo = "Years ago";
    }
}
