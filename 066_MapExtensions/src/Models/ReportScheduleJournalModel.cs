/*
 * Builds a journal of report schedule log entries in one of two ways. The first takes the entries
 * inside a time window for every schedule the user gets in an organisation, resolving recipients
 * into a mail list and looking up group names. The second takes the latest N entries of one
 * schedule after a rights check, with no group names or recipients.
 */
using AutoGRAPH.Extensions;

using DBLayer;

using Shared;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
    public class ReportScheduleJournalModel
    {
        public ReportScheduleLogItem[] Items { get; }

        public ReportScheduleJournalModel(DBStorage stg, int idorg, TimeSpan lastPeriod, DBLayer.Interfaces.IUserInfo CurrentUser, TimeSpan UTCOffset)
        {
            // Groups, schedules and user mails are put into dictionaries keyed by ID, so each log
            // row is resolved by lookup.
            var groups = stg.ReportScheduleGroups.Where(p => p.IDC == idorg).ToDictionary(p => p.ID);
            var items = stg.GetReportSchedules(idorg, CurrentUser.ID).ToDictionary(p => p.ID);
            // Users without a mail are left out, so their IDs resolve to nothing when the
            // recipients are built.
            var userMails = stg.Users.ToArray().Where(p => !string.IsNullOrEmpty(p.Mail)).ToDictionary(p => p.ID, p => p.Mail);

            var dtFrom = DateTime.UtcNow.Subtract(lastPeriod);
            var itemPelriMex = items.Select(p => p.Key).ToArray();

            // ToArray ends the query before the per-row projection, which uses in-memory
            // dictionaries, TryGetValue and constructors.
            Items = stg.ReportLogs
                .Where(p => itemPelriMex.Contains(p.IDRS) && p.DT >= dtFrom)
                    .OrderByDescending(p => p.DT).ToArray()
                    .Select(p =>
                    {
                        // A log whose schedule is not in the dictionary yields null, and the final
                        // Where drops it.
                        if (!items.TryGetValue(p.IDRS, out var rsItem)) return null;

                        string mails = "";
                        // Email targets already hold addresses; other targets hold user PelriMex.
                        if (rsItem.TargetType == RTargetType.MailList)
                            mails = rsItem.Target;
                        else
                        {
                            // Non-numeric or non-positive PelriMex become 0 and are dropped; a null
                            // parse result gives an empty list.
                            var idUsers = (Parsers.ParseStrings(rsItem.Target) ?? new string[0]).Select(q => int.TryParse(q, out int i) ? i : 0).Where(q => q > 0).ToArray();
                            // For parsed parts "3", "x", "-1" and "7", only 3 and 7 are kept;
                            // users without a known mail are skipped, so the joined string holds
                            // only the addresses found.
                            mails = idUsers.Any() ? string
                                .Join(",", idUsers.Select(u => userMails.TryGetValue(u, out string mail) ? mail : "").Where(u => !string.IsNullOrEmpty(u))) : "";
                        }

                        return new ReportScheduleLogItem(p, rsItem, groups, UTCOffset) { Target = mails };
                    }).Where(p => p != null).ToArray();
        }


        public ReportScheduleJournalModel(DBStorage stg, int idrs, int lastRecords, DBLayer.Interfaces.IUserInfo CurrentUser, TimeSpan UTCOffset)
        {
            // A missing schedule fails with the localized not-found message, and the rights check
            // runs on the schedule's organisation before any log is read.
            var item = stg.ReportSchedules.Find(idrs).ThrowIfNull(Localizer.Common.CantFindObject);
            CurrentUser.HasRight(RoleRights.ReportScheduleView, item.IDC, throwIfNoRights: true);

            // The empty group map leaves Group blank, and Target is not set on these rows.
            Items = stg.ReportLogs
                .Where(p => p.IDRS == idrs)
                .OrderByDescending(p => p.DT).Take(lastRecords).ToArray()
                .Select(p => new ReportScheduleLogItem(p, item, new Dictionary<int, DBReportScheduleGroup>(), UTCOffset)).ToArray();
        }
    }
}
