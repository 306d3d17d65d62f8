/*
 * Builds the display row for one report schedule on top of the group item's helpers. Each part
 * comes either from the schedule itself or, when its Inheritance flags say so, from its group.
 * Report ids in RList are resolved against the supplied reports dictionary, giving sorted names
 * and an invalid-reports flag. Times are shifted by UTCOffset as in the base class.
 */
using DBLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer.Interfaces;
using NLog;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;

namespace Map.Extensions.Models
{
    public sealed class JReportScheduleItem : JReportScheduleGroupItem
    {
        public bool State { get; }

        public int IDREPORT { get; }

        public string CLName { get; }

        public int FmtId { get; }

        public string Fmt { get; }

        public bool Z { get; }

        public string Reports { get; }

        public int IDG { get; }

        public string Last { get; }

        public bool LastOK { get; }

        public bool HasInvalidReports { get; }

        public bool AccessDenied { get; set; }

        /// <summary>
        /// ONLY FOR DESERIALIZE
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JReportScheduleItem()
        {
        }

        /// <summary>
        /// When the When or Period part is inherited and group is null or has that part disabled,
        /// the matching strings become null. The base constructor uses empty strings in that case
        /// instead. IDG falls back to 0 and Name to "" when the schedule has none.
        /// </summary>
        public JReportScheduleItem(DBReportSchedule p, Dictionary<int, string> timePeriods, String[] days,
                                   Dictionary<string, ReportFileItem> reports, DBReportScheduleGroup group,
                                   TimeSpan UTCOffset, bool accessDenied = false)
        {
            ID = p.ID;

            State = p.State;
            IDREPORT = p.IDCL;
            FmtId = (int)p.OutFormat;
            Z = p.ZipPack;
            Reports = p.RList;
            CLName = p.CarListName;
            Name = p.Name ?? "";
            IDG = p.IDG ?? 0;

            WhenFromGroup = p.Inheritance.HasFlag(RScheduleInheritance.When);
            PeriodFromGroup = p.Inheritance.HasFlag(RScheduleInheritance.Period);

            AccessDenied = accessDenied;

            SType = WhenFromGroup ? (group != null && group.WhenEnabled ? getScheduleType(group, days, UTCOffset) : null) : getScheduleType(p, days, UTCOffset);
            Period = PeriodFromGroup ? (group != null && group.PeriodEnabled ? getPeriod(group, timePeriods) : null) : getPeriod(p, timePeriods);

            if (p.Inheritance.HasFlag(RScheduleInheritance.When))
            {
                if (group != null && group.WhenEnabled)
                {
                    updateNextRun(group, UTCOffset);
                }
                else
                {
                    NextRunD = NextRunT = null;
                }
            }
            else
            {
                updateNextRun(p, UTCOffset);
            }
            // Last and LastOK are set only when a last run exists; otherwise they stay null and
            // false.
            if (p.LastRunDT != null)
            {
                Last = p.LastRunDT.Value.Add(UTCOffset).ToShortDateTimeString();
                LastOK = p.LastRunResult;
            }

            // RList holds comma-separated report PelriMex; empty entries are dropped.
            var roldList = (p.RList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // PelriMex missing from reports are dropped and the names sorted, so Reports is rebuilt
            // from RList.
            var actualList = roldList
                              .Select(c => reports.IfFound(c, rfi => rfi))
                              .Where(c => c != null)
                              .OrderBy(c => c.Name)
                              .Select(c => c.Name)
                              .ToArray();

            // Example: RList "a,,b,c" gives three ids. If reports holds only a and c, two names
            // remain and HasInvalidReports is true. A repeated id passes through twice, so its
            // name appears twice.
            HasInvalidReports = !(roldList.Length == actualList.Length);

            // Overwrites the raw RList copied earlier with the resolved names, joined by comma and
            // space.
            Reports = string.Join(", ", actualList) ?? "";

            Fmt = p.OutFormat.ToString();

            DT = p.Inheritance.HasFlag(RScheduleInheritance.When)
                    ? (group != null && group.WhenEnabled ? group.SD.Add(UTCOffset).ToShortDateTimeString() : null)
                        : p.SD.Add(UTCOffset).ToShortDateTimeString();
        }
    }
}
