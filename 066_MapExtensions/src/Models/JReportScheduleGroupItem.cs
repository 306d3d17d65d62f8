/*
 * Turns a report schedule group into display strings: a schedule description, the next run date
 * and time, the data period and the start date, all shifted by the caller's UTC offset. The
 * constructor reads the group's WhenEnabled and PeriodEnabled switches and fills the matching
 * fields through the protected helpers. Those helpers take DBReportScheduleBase, so
 * JReportScheduleItem reuses them for single schedules. The setters are protected, so only
 * constructors and subclasses write the values.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Map.Extensions.Models
{
    public class JReportScheduleGroupItem
    {
        public int ID { get; protected set; }

        public string Name { get; protected set; }

        public string DT { get; protected set; }

        public string SType { get; protected set; }

        public string NextRunD { get; protected set; }

        public string NextRunT { get; protected set; }

        public string Period { get; protected set; }

        public bool PeriodFromGroup { get; protected set; }

        public bool WhenFromGroup { get; protected set; }

        public JReportScheduleGroupItem()
        {
        }

        /// <summary>
        /// When the When part is disabled, SType, NextRunD, NextRunT and DT are left as empty
        /// strings. When the Period part is disabled, Period is empty too. The days array is
        /// indexed by bit position in the weekly mask, and timePeriods is keyed by the numeric
        /// DataPeriod.
        /// </summary>
        public JReportScheduleGroupItem(DBReportScheduleGroup p, Dictionary<int, string> timePeriods, String[] days,
                                        TimeSpan UTCOffset)
        {
            ID = p.ID;
            Name = p.Name;

            SType = p.WhenEnabled ? getScheduleType(p, days, UTCOffset) : "";

            if (p.WhenEnabled)
            {
                updateNextRun(p, UTCOffset);
            }
            else
            {
                NextRunD = NextRunT = "";
            }

            Period = p.PeriodEnabled ? getPeriod(p, timePeriods) : "";
            DT = p.WhenEnabled ? p.SD.Add(UTCOffset).ToShortDateTimeString() : "";
        }

        /// <summary>
        /// Builds an HTML fragment with a &lt;br/&gt; between the kind of schedule and its time. An
        /// SType outside the four handled cases yields an empty string. An SValue above 1 adds the
        /// localized repeat text, formatted with that number, in brackets after the kind.
        /// </summary>
        protected string getScheduleType(DBReportScheduleBase item, String[] days, TimeSpan UTCOffset)
        {
            var sb = new StringBuilder();

            switch (item.SType)
            {
                case RScheduleType.Daily:
                    {
                        sb.Append(Localizer.Reports.Daily);

                        if (item.SValue > 1)
                        {
                            sb.Append(" (");
                            sb.AppendFormat(Localizer.Reports.RepeatEveryDay, item.SValue);
                            sb.Append(")");
                        }

                        sb.Append("<br/>");
                        sb.Append(Localizer.Reports.At);
                        sb.Append(" ");
                        sb.Append(item.SD.Add(UTCOffset).ToShortTimeString());
                    }
                    break;

                case RScheduleType.Weekly:
                    {
                        sb.Append(Localizer.Reports.Weekly);

                        if (item.SValue > 1)
                        {
                            sb.Append(" (");
                            sb.AppendFormat(Localizer.Reports.RepeatEveryWeek, item.SValue);
                            sb.Append(")");
                        }

                        sb.Append("<br/>");
                        sb.Append(Localizer.Reports.At);
                        sb.Append(" ");
                        sb.Append(item.SD.Add(UTCOffset).ToShortTimeString());

                        // SDays is a bit mask in which bit i selects days[i]. With SDays 5 and
                        // days starting Mon, Tue, Wed, the text gains " (Mon,Wed)". Bits at or
                        // beyond days.Length are never read, and ct places commas only between
                        // names.
                        if (item.SDays != 0)
                        {
                            sb.Append(" (");

                            int ct = 0;

                            for (int i = 0; i < days.Length; i++)
                            {
                                if ((item.SDays & (1 << i)) != 0)
                                {
                                    if (ct > 0)
                                        sb.Append(",");

                                    sb.Append(days[i]);
                                    ct++;
                                }
                            }

                            sb.Append(")");
                        }
                    }
                    break;

                case RScheduleType.Monthly:
                    {
                        sb.Append(Localizer.Reports.Monthly);

                        if (item.SValue > 1)
                        {
                            sb.Append(" (");
                            sb.AppendFormat(Localizer.Reports.RepeatEveryDayOfMonth, item.SValue);
                            sb.Append(")");
                        }

                        sb.Append("<br/>");
                        sb.Append(Localizer.Reports.At);
                        sb.Append(" ");
                        sb.Append(item.SD.Add(UTCOffset).ToShortTimeString());
                    }
                    break;

                case RScheduleType.OneTime:
                    {
                        // Unlike the repeating cases, a one-time entry shows the full date as well
                        // as the time.
                        sb.AppendFormat("{0}<br/>{1} {2}", Localizer.Reports.OneTime, Localizer.Reports.At, item.SD.Add(UTCOffset).ToShortDateTimeString());
                    }
                    break;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Looks up the period label by the numeric DataPeriod, and a missing label becomes "". For
        /// UserDefined, the day range is appended: DataPeriodFrom 7 with DataPeriodTo 0 gives "
        /// (-7...0 d)", and DataPeriodTo 2 gives " (-7...-2 d)", where d is the localized short
        /// day.
        /// </summary>
        protected string getPeriod(DBReportScheduleBase from, Dictionary<int, string> timePeriods)
        {
            string res = timePeriods.IfFound((int)from.DataPeriod) ?? "";

            if (from.DataPeriod == RPeriodType.UserDefined)
            {
                res += String.Format(" (-{0}...{1} {2})",
                                 from.DataPeriodFrom,
                                 from.DataPeriodTo == 0 ? "0" : "-" + from.DataPeriodTo,
                                 Localizer.Common.ShortDay);
            }

            return res;
        }

        /// <summary>
        /// If NextRun returns null, both strings are cleared. Otherwise the value first goes
        /// through ToUniversalTime, which converts Local and Unspecified kinds from the server's
        /// zone and leaves Utc unchanged. UTCOffset is then added, and the result is split into
        /// date and time strings.
        /// </summary>
        protected void updateNextRun(DBReportScheduleBase from, TimeSpan UTCOffset)
        {
            var date = from.NextRun();

            if (date != null)
            {
                var dt = date.Value.ToUniversalTime();
                var lt = dt.Add(UTCOffset);

                NextRunD = lt.ToShortDateString();
                NextRunT = lt.ToShortTimeString();
            }
            else
            {
                NextRunD = NextRunT = "";
            }
        }
    }
}
