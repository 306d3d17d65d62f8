/*
 * Wraps a syndication feed entry for display. The constructor copies the title, summary text,
 * first link and local publish time, then computes a relative age string once, which does not
 * refresh afterwards. CalculateApproximatePubDate steps from years down to seconds and returns the
 * first unit whose count reaches 2, followed by that unit's ForTranslate word.
 */
using System;
using System.Linq;
using ServiceModelSyndication = System.ServiceModel.Syndication;

namespace AutoGRAPHRSSReader.UI
{
    public class RssItem
    {
        public string Title { get; set; }
        public string Link { get; set; }
        public string Description { get; set; }
        public DateTime PubDate { get; set; }
        public string ApproximatePubDate { get; set; }

        private readonly ForTranslate forTranslate;

        public RssItem(ServiceModelSyndication.SyndicationItem item, ForTranslate forTranslate)
        {
            this.forTranslate = forTranslate;
            // A missing title, summary or link leaves the matching property null.
            if (item.Title != null)
            {
                Title = item.Title.Text;
            }
            if (item.Summary != null)
            {
                Description = item.Summary.Text;
            }

            var firstLink = item.Links.FirstOrDefault();

            if (firstLink != null)
            {
                Link = firstLink.Uri.ToString();
            }
            // LocalDateTime applies the feed's UTC offset, so the age is computed against local Now
            // in the same zone.
            PubDate = item.PublishDate.LocalDateTime;

            ApproximatePubDate = CalculateApproximatePubDate(PubDate);
        }

        private string CalculateApproximatePubDate(DateTime pubDate)
        {
            DateTime now = DateTime.Now;

            int years = now.Year - pubDate.Year;
            if (years >= 2)
            {
                return years + " " + forTranslate.YearsAgo;
            }

            // Counts calendar month changes: a December publication read in January of the next
            // year gives years 1 and months 12 + 1 - 12 = 1, so it falls through to days.
            int months = years * 12 + now.Month - pubDate.Month;
            if (months >= 2)
            {
                return months + " " + forTranslate.MonthsAgo;
            }

            // Days are counted between calendar dates, so months of any length are handled
            // exactly.
            int days = (now.Date - pubDate.Date).Days;
            // Integer division: 13 days gives weeks 1, so the result is "13" plus DaysAgo.
            int weeks = days / 7;
            if (weeks >= 2)
            {
                return weeks + " " + forTranslate.WeeksAgo;
            }
            if (days >= 2)
            {
                return days + " " + forTranslate.DaysAgo;
            }

            // Here days is 0 or 1. With days 1, now at hour 1 and publication at hour 23, this
            // gives 24 + 1 - 23 = 2 hours.
            int hours = days * 24 + now.Hour - pubDate.Hour;
            if (hours >= 2)
            {
                return hours + " " + forTranslate.HoursAgo;
            }

            int minutes = hours * 60 + now.Minute - pubDate.Minute;
            if (minutes >= 2)
            {
                return minutes + " " + forTranslate.MinutesAgo;
            }

            int seconds = minutes * 60 + now.Second - pubDate.Second;
            if (seconds >= 2)
            {
                return seconds + " " + forTranslate.SecondsAgo;
            }

            // Reached for gaps under two seconds and for publish times after now, where every
            // count is zero or negative.
            return forTranslate.Now;
        }
    }
}
