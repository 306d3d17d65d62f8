/*
 * Flattens one report log entry and its schedule into a display row. Date and time are shifted by
 * the offset and formatted separately. Null names and info become empty strings, while FileName is
 * copied as it is. Target is the only settable member, so callers can fill it after construction.
 */
using DBLayer;

using Shared;

using System;
using System.Collections.Generic;

namespace Map.Extensions.Models
{
    public class ReportScheduleLogItem : INameItem
    {
        public int ID { get; }
        public Guid UID { get; }
        public string D { get; }
        public string T { get; }
        public string CarList { get; }
        public string Name { get; }
        public string Group { get; }
        public bool Result { get; }
        public int Format { get; }
        public string Info { get; }
        public string FileName { get; }
        public string Target { get; set; }
        public bool HasContent { get; }

        public ReportScheduleLogItem(DBReportLog p, DBReportSchedule rsItem, Dictionary<int, DBReportScheduleGroup> groups, TimeSpan UTCOffset)
        {
            ID = p.ID;
            UID = p.UID;
            D = p.DT.Add(UTCOffset).ToShortDateString();
            T = p.DT.Add(UTCOffset).ToShortTimeString();
            CarList = rsItem.CarListName ?? "";
            Name = rsItem.Name ?? "";
            // Group is empty when the schedule has no group ID or when that ID is missing from the
            // map.
            Group = !rsItem.IDG.HasValue || !groups.TryGetValue(rsItem.IDG.Value, out DBReportScheduleGroup g) ? "" : g.Name;
            Result = p.Result;
            Format = (int)p.OutFormat;
            Info = p.Info ?? "";
            FileName = p.FileName;
            // Only the presence of content is exposed, not the content itself.
            HasContent = p.Content != null;
        }
    }
}
