/*
 * Gathers everything a report schedule edit form needs for one schedule and organization. This
 * includes the available reports, active languages, export formats, organization properties, the
 * schedule group and a user list with checked flags. The constructor also changes the passed
 * schedule in place: it shifts its start and end dates by the UTC offset and clamps negative data
 * period bounds to zero. When the current user lacks the global ReportScheduleChange right, it
 * narrows or checks the reports against those allowed in the organization. ReportScheduleUser and
 * ReportItem are the row types it hands to the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;

using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Exporters;
using Shared;
using GarraTix;
using GarraTix.Classes;

namespace Map.Extensions.Models
{
    public class ReportScheduleEditModel
    {
        public DBReportSchedule Item { get; }
        public DBReportScheduleGroup ItemGroup { get; }
        public string[] ReportChecked { get; }
        public string Group { get; }        

        public ReportItem[] _Reports { get; }
        public ReportObjectItemModel[] _ReportObjects { get; }
        public ReportScheduleUser[] _Users { get; }
        public NameItem[] _Formats { get; }
        public NameItemString[] _Langs { get; }
        public NameItemString[] _Props { get; }

        public int OrgID { get; }
        public string OrgName { get; }
        public int _UTCOffset { get; }
        public bool PeriodFromGroup { get; }
        public bool WhenFromGroup { get; }

        public bool GeofenceFromSettings { get; }
        public bool ReportsSchedulerDenied { get; }
        public Dictionary<string, string[]> ReportDynamicParams { get; }


        public int[] GeofencePelriMex { get; }

        public ReportScheduleEditModel(DBStorage stg, DBReportSchedule item, ReportObjectItemModel[] reportObjects, int idc, IUserInfo CurrentUser, ILocale locale, TimeSpan UTCOffset)
        {
            // The report factory is resolved from the global container, and report names are taken
            // in the caller's locale.
            var rf = GlobalSettings.Container.Resolve<IReportFactory>();
            _Reports = rf.GetReports(locale.Locale).Select(p => new ReportItem(p)).ToArray();
            _Langs = WebConsts.KnownLangs.Where(p => p.Value.Active).Select(p => new NameItemString(p.Value.TwoLetterISOCulture.ToLower(), p.Value.Name)).ToArray();
            _Formats = ReportExporterFactory.GetExporters();
            // Offset is kept in whole minutes, e.g. a 3 h 30 min offset gives 210.
            _UTCOffset = (int)UTCOffset.TotalMinutes;
            // Only the first entry returned by GetOrgProperties is used, and its key/value pairs
            // become the property items; with no entry the array is empty.
            _Props = stg.GetOrgProperties(idc).FirstOrDefault().Value?.Select(p => new NameItemString(p.Key, p.Value)).ToArray() ?? new NameItemString[0];

            _ReportObjects = reportObjects;
            OrgID = idc;
            // Group is null both when the schedule has no IDG and when no group is found for it.
            ItemGroup = item.IDG.HasValue ? stg.ReportScheduleGroups.Find(item.IDG.Value) : null;
            Group = item.IDG.HasValue ? ItemGroup?.Name : null;
            OrgName = stg.GetOrgsByID(idc).FirstOrDefault()?.Name;
            Item = item;
            PeriodFromGroup = Item.Inheritance.HasFlag(RScheduleInheritance.Period);
            WhenFromGroup = Item.Inheritance.HasFlag(RScheduleInheritance.When);
            // Mutates the caller's schedule, so building a second model from the same item shifts
            // the dates again; e.g. a start of 10:00 with a +03:00 offset becomes 13:00.
            Item.SD = Item.SD.Add(UTCOffset);
            if (Item.ED.HasValue) Item.ED = Item.ED.Value.Add(UTCOffset);
            ReportChecked = Shared.Parsers.ParseStrings(Item.RList, ',')?.Select(p => p).ToArray() ?? new string[0];

            var setting = Item.ReportSettings ?? new JReportScheduleSettings();
            ReportDynamicParams = setting.DynamicParams ?? new Dictionary<string, string[]>();
            // GeofencePelriMex stays null when the settings hold none, while DynamicParams falls
            // back to an empty dictionary.
            GeofencePelriMex = setting.GeofencePelriMex;
            // Geofences come from settings when flagged or when no explicit PelriMex are stored, so an
            // empty array counts as "use settings".
            GeofenceFromSettings = setting.GeofenceFromSettings || setting.GeofencePelriMex == null || setting.GeofencePelriMex.Length == 0;
            ReportsSchedulerDenied = false;

            if (!CurrentUser.HasGlobalRight(RoleRights.ReportScheduleChange, false))
            {
                if (Item.ID == 0)
                {
                    // A new schedule (ID 0) shows only the reports whose ID is allowed for this
                    // organization.
                    _Reports = _Reports.Where(p => CurrentUser.AllowedReports(idc).Contains(p.ID)).ToArray();
                }
                else
                {
                    // An existing schedule throws when none of its reports is allowed, and it is
                    // flagged as denied when at least one is not; e.g. RList "a,b" with only "a"
                    // allowed passes the check but sets the flag.
                    Validators.ThrowIfNot(Item.RList.Split(',').Where(p => CurrentUser.AllowedReports(idc).Contains(p)).ToArray().Length > 0, Localizer.Common.ReportsSchedulerDenied);
                    ReportsSchedulerDenied = Item.RList.Split(',').Except(CurrentUser.AllowedReports(idc)).ToArray().Length > 0;
                }
            }

            // Recipient user PelriMex are only read from Target when the target type is User;
            // duplicates collapse in the set.
            var checkedUsers = new HashSet<int>(Item.TargetType != RTargetType.UserList ? new int[] { } : Shared.Parsers.ParseInts(Item.Target).Distinct());
            if (Item.DataPeriodFrom < 0) Item.DataPeriodFrom = 0;
            if (Item.DataPeriodTo < 0) Item.DataPeriodTo = 0;

            // Users are listed only for a current user with the UserChange right in this
            // organization, and only users holding a role in that organization are included.
            var usr = CurrentUser.HasRight(RoleRights.UserChange, idc, false) ? stg.Users.Where(p => p.OrgRoles.Any(c => c.IDC == idc)).ToArray() : new DBUser[] { };
            // Users without a login are dropped, and the checked flag comes from the parsed target
            // set; the final OrderBy by Name is stable, so equal names keep the earlier login and
            // creation order.
            _Users = usr.Where(p => !string.IsNullOrEmpty(p.Login)).OrderBy(p => p.Login).ThenBy(p => p._Created).ToArray().Select(p => new ReportScheduleUser(p, checkedUsers.Contains(p.ID))).OrderBy(p => p.Name).ToArray();
        }
    }

    /// <summary>
    /// Row for the recipient picker; a null login or mail becomes an empty string.
    /// </summary>
    public sealed class ReportScheduleUser : NameItem
    {
        /// <summary>
        /// Marked obsolete with error set to true, so any compiled call to this constructor fails
        /// to build.
        /// </summary>
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public ReportScheduleUser() : base(0, "") { }

        public ReportScheduleUser(DBUser u, bool isChecked) : base(u.ID, u.Login ?? "")
        {
            Mail = u.Mail ?? "";
            Checked = isChecked;
        }

        public string Mail { get; set; }
        public bool Checked { get; set; }
    }

    public class ReportItem : NameItemString
    {
        public ReportItem(ReportFileItem from) : base(from.ID, from.Name)
        {
            HasForm = from.HasForm;
            FormName = from.FormName;
        }
        public string FormName { get; }
        public bool HasForm { get; }
    }
}
