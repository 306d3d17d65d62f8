/*
 * Builds a report name by filling {key} placeholders with the current local time, the org and its
 * group, the period's start and end, task and list names, and the org's properties. The
 * constructor fixes the org data and offset; each Format call reads the clock anew.
 */
using Shared;
using System;
using System.Collections.Generic;

namespace DBLayer.Extenders
{
    public class ReportNameFormatter
    {
        private readonly INameItem org;
        private readonly Dictionary<string,string> orgProps;
        private readonly INameItem orgGroup;
        private readonly TimeSpan UTCOffset;

        public ReportNameFormatter(INameItem org, Dictionary<string, string> orgProps, INameItem orgGroup, TimeSpan UTCOffset)
        {
            this.org = org;
            // A null property map becomes empty, so Format can loop over it unchecked.
            this.orgProps = orgProps ?? new Dictionary<string, string>();
            this.orgGroup = orgGroup;
            this.UTCOffset = UTCOffset;
        }

        public string Format(string reportNameFormatString, string taskName, string listName, GetPeriodResult period)
        {

            // UTC shifted by the stored offset: 21:30 UTC with +03:00 gives 00:30 of the next day,
            // and {day} follows that date.
            var now = DateTime.UtcNow.Add(UTCOffset);
            
            var data = new Dictionary<string, string>
            {
                ["day"] = now.ToString("dd"),
                ["month"] = now.ToString("MM"),
                ["year"] = now.ToString("yyyy"),
                ["hour"] = now.ToString("HH"),
                ["min"] = now.ToString("mm"),
                ["sec"] = now.ToString("ss")
            };

            data["group"] = orgGroup?.Name ?? "";
            // With no group, {group} becomes empty and {group-id} becomes 0.
            data["group-id"] = orgGroup?.ID.ToString()??"0";

            data["org"] = org.Name;
            data["org-id"] = org.ID.ToString();

            // Period times are formatted as given; no offset is applied to them.
            data["period-start-day"] = period.SD.ToString("dd");
            data["period-start-month"] = period.SD.ToString("MM");
            data["period-start-year"] = period.SD.ToString("yyyy");
            data["period-start-hour"] = period.SD.ToString("HH");
            data["period-start-min"] = period.SD.ToString("mm");
            data["period-start-sec"] = period.SD.ToString("ss");

            data["period-end-day"] = period.ED.ToString("dd");
            data["period-end-month"] = period.ED.ToString("MM");
            data["period-end-year"] = period.ED.ToString("yyyy");
            data["period-end-hour"] = period.ED.ToString("HH");
            data["period-end-min"] = period.ED.ToString("mm");
            data["period-end-sec"] = period.ED.ToString("ss");

            data["name"] = taskName;
            data["list"] = listName;

            var toAppend = data;
            foreach (var item in orgProps)
            {
                // Each org property is reachable as {property.name}, e.g. key "x" fills
                // {property.x}.
                var key = "property."+item.Key;
                if (!toAppend.ContainsKey(key))
                    toAppend.Add(key, item.Value);
            }

            //replace all "{key}" in reportNameFormatString, otherwise keep "{key}" as is
            foreach (var item in toAppend)
                reportNameFormatString = reportNameFormatString.Replace("{" + item.Key + "}", item.Value);

            // Matching is case-sensitive and placeholders with no key stay as written, so {Day} or
            // {foo} are left unchanged; a null task or list name removes its placeholder.
            return reportNameFormatString;
        }

    }
}
