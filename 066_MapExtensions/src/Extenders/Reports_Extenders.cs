/*
 * Report helpers. One builds the grouped report list a user may see, based on global and
 * per-organisation rights. The other decides whether a scheduled report rule or group should fire
 * now, by checking the rule, its organisation and a two-minute window around the scheduled time of
 * day.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TimeSpan = System.TimeSpan;
using System.Linq;
using GarraTix;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using NLog;


namespace Map.Extensions.Extenders
{
    public static class Reports_Extenders
    {
        private static readonly TimeSpan TS_MAX_DIFF = TimeSpan.FromMinutes(2);

        private const string LOG_RULE_NOTFOUND    = "Rule not found";
        private const string LOG_RULE_DISABLED    = "Rule disabled";
        private const string LOG_ORG_DISABLED     = "Organization disabled";
        private const string LOG_WHEN_DISABLED    = "'When' disabled in group";
        private const string LOG_REPORT_ITEM      = "ScheduleReport[{0}]: {1}";
        private const string LOG_REPORTGROUP_ITEM = "ScheduleReportGroup[{0}]: {1}";


        public static IEnumerable<JReportFileItemGroup> GetAllowedReports( [NotNull] this IReportFactory reportFactory,
                                                                           int idc,
                                                                           [NotNull] IUserInfo CurrentUser,
                                                                           [NotNull] ILocale locale )
        {
            var reports = reportFactory.GetReports(locale.Locale);
            // System admins see every report, without the per-organisation checks. Reports are
            // grouped by Group (null becomes ""), sorted by name within each group, and the groups
            // are sorted by name.
            if (CurrentUser.HasGlobalRight(RoleRights.SystemAdmin_port, false))
                return reports
                       .GroupBy(p => p.Group ?? "")
                       .Select(p => new JReportFileItemGroup(p.Key,
                                                             p.OrderBy(c => c.Name)
                                                              .Select(c => new JReportFileItem(c, p.Key))
                                                              .ToArray()))
                       .OrderBy(p => p.Name)
                       .ToArray();
            var userReports = CurrentUser.AllowedReports(idc);
            // Without the superuser-reports right for organisation idc, the list is empty. With
            // it, the list holds only the reports whose ID is in the user's allowed set.
            return !CurrentUser.HasRight(RoleRights.SuperuserReports_port, idc, false)
                       ? (IEnumerable<JReportFileItemGroup>)new JReportFileItemGroup[0]
                       : reports
                        .Where(p => userReports.Contains(p.ID))
                        .GroupBy(p => p.Group ?? "")
                        .Select(p => new JReportFileItemGroup(p.Key,
                                                              p.OrderBy(c => c.Name)
                                                               .Select(c => new JReportFileItem(c, p.Key))
                                                               .ToArray()))
                        .OrderBy(p => p.Name)
                        .ToArray();
        }


        public static bool CanRunNow( [CanBeNull] this DBReportScheduleBase item,
                                      int id, [CanBeNull] DBOrg org,
                                      [CanBeNull] ILogger logger = null )
        {
            if (item == null)
            {
                logger?.Warn(LOG_REPORT_ITEM, id, LOG_RULE_NOTFOUND);
                return false;
            }
            if (org == null || !org.State)
            {
                logger?.Warn(LOG_REPORT_ITEM, id, LOG_ORG_DISABLED);
                return false;
            }
            // Subtypes other than the two matched here skip the enabled checks and go straight to
            // the time test.
            switch (item)
            {
                case DBReportSchedule rule:
                    if (!rule.State)
                    {
                        logger?.Warn(LOG_REPORT_ITEM, id, LOG_RULE_DISABLED);
                        return false;
                    }
                    break;
                case DBReportScheduleGroup group:
                    if (!group.WhenEnabled)
                    {
                        logger?.Warn(LOG_REPORTGROUP_ITEM, id, LOG_WHEN_DISABLED);
                        return false;
                    }
                    break;
            }
            var now = System.DateTime.UtcNow;
            // Only the time of day of SD is compared with UTC now, so the date part is ignored.
            // The window is strictly less than two minutes either side. For example, with SD at
            // 10:00 UTC, 09:58:30 and 10:01:59 pass, but 10:02:00 fails. The window does not wrap
            // across midnight.
            if (item.SD.TimeOfDay > now.TimeOfDay && item.SD.TimeOfDay.Subtract(now.TimeOfDay) < TS_MAX_DIFF
             || now.TimeOfDay    >= item.SD.TimeOfDay && now.TimeOfDay.Subtract(item.SD.TimeOfDay) < TS_MAX_DIFF
            )
                return true;
            // The time shown is SD moved by the server's local UTC offset.
            logger?.Debug(LOG_REPORT_ITEM, item.ID, $"invalid time for report ({item.SD.Add(System.DateTimeOffset.Now.Offset):HH:mm})");
            return false;
        }
    }
}
