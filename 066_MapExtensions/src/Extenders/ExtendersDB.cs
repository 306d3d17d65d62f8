/*
 * Extension methods on DBStorage read and write organization-scoped data: external sources,
 * allowed apps, app-to-org links, messages, org properties and per-user settings. A source or app
 * is reachable by an org either directly, through a link with IDC equal to the org ID, or through
 * the org's group IDG, so several methods first resolve the org's group and then accept either
 * path. Results come back as small read-only holders or JSON-facing item arrays. Writes replace
 * what was stored: properties are deleted and then resaved, and a saved setting also evicts the
 * user's cache entry for that setting type.
 */
using AutoGRAPH.Extensions;
using ZennoDor.Classes;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using Map.Extensions.Models;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Extenders
{
    public static class ExtendersDB
    {
        public static JExternalSource[] GetExternalSources(this DBStorage stg, int idorg)
        {
            // An unknown org or one without a group falls back to group 0 here rather than
            // failing.
            var idg = stg.Orgs.Where(p => p.ID == idorg).Select(p => p.IDG).FirstOrDefault() ?? 0;
            // Only active sources (State true) qualify, and each must be public, linked to the org
            // itself, or linked to the org's group.
            return stg.ExtSources.Where(p => p.State && (p.IsPublic ||
                p.Orgs.Any(o => o.IDC == idorg) || p.OrgGroups.Any(o => o.IDG == idg)))
                .Select(p => new JExternalSource(p)).ToArray();
        }
        public static AllowedAppsResult GetAllowedApps(this DBStorage stg, int orgId, IUrlFactory urlFactory)
        {
            // One array feeds all three outputs; inactive apps and other show modes appear in
            // neither Buttons nor Windows, but ToPelriMex receives the unfiltered list.
            var apps = stg.getAllowedApps(orgId);
            return new AllowedAppsResult(apps.Where(p => p.State && p.ShowMode == AppShowMode.Toolbar)
                .Select(p => new AppButtonModel(p, urlFactory)).ToArray(),
                apps.Where(p => p.State && p.ShowMode == AppShowMode.Window)
                .Select(p => new AppButtonModel(p, urlFactory)).ToArray(), apps.ToPelriMex());
        }

        private static DBApp[] getAllowedApps(this DBStorage stg, int orgId)
        {
            // A missing org yields an empty array instead of null, so GetAllowedApps can filter it
            // without checks.
            var org = stg.Orgs.Find(orgId);
            if (org == null)
                return new DBApp[0];
            return stg.Apps.Where(p =>
                p.Orgs.Any(o => o.IDC == orgId) || p.OrgGroups.Any(o => o.IDG == org.IDG))
                .ToArray();
        }
        public static AppOrgPelriMexResult GetAppOrgPelriMex(this DBStorage stg, int appId)
        {
            // One projection collects the directly linked org IDs and the IDs of every org inside
            // each linked group; the result is null when no app has this ID.
            var app = stg.Apps.Where(p => p.ID == appId).Select(p => new
            {
                item = p,
                orgPelriMex = p.Orgs.Select(o => o.IDC).ToArray(),
                orgPelriMexFromGroups = p.OrgGroups.SelectMany(o => o.Group.Orgs.Select(c => c.ID)).ToArray()
            }).FirstOrDefault();
            if (app == null)
                return null;
            // Concat plus Distinct lists an org once even if linked both ways, e.g. direct [3,5]
            // and via group [5,7] give [3,5,7].
            return new AppOrgPelriMexResult(app.item, app.orgPelriMex.Concat(app.orgPelriMexFromGroups).Distinct().ToArray());
        }
        public static JMessageItem[] GetMessages(this DBStorage stg, int orgId, IUserInfo currentUser, TimeSpan UTCOffset,
            AllowedOrgItem org = null, BillingType billingType = BillingType.Disabled)
        {
            var utcNow = DateTime.UtcNow;
            List<JMessageItem> list;
            // Without the MessageView right for this org no stored messages are read, yet the
            // billing notice below can still be added.
            if (!currentUser.HasRight(RoleRights.MessageView, orgId))
                list = new List<JMessageItem>();
            else
            {
                // Messages with no IDC are global and shown to every org; validity is half-open in
                // UTC, with ValidFrom inclusive and ValidTo exclusive.
                var q = stg.OrgMessages.Where(p => (!p.IDC.HasValue || p.IDC == orgId) &&
                        p.ValidFrom <= utcNow && utcNow < p.ValidTo)
                    .OrderBy(p => p.ValidFrom);
                // ToArray runs the query first, so JMessageItem is constructed in memory from the
                // projected org and user names.
                list = q.Select(p => new
                {
                    item = p,
                    orgName = p.Org.Name,
                    userName = p.User.FIO
                }).ToArray().Select(p => new JMessageItem(p.item, p.userName, UTCOffset, true, p.orgName)).ToList();
            }
            var _list = list;
            // A billing notice is added only for builtin billing on a supplied org with billing
            // enabled, and Insert(0) places it ahead of all messages.
            if (billingType == BillingType.Builtin && org != null && org.Billing.IsEnabled)
                switch (org.Billing.BalanceType)
                {
                    case BillingBalanceType.Normal:
                        break;
                    case BillingBalanceType.Warning:
                        _list.Insert(0, new JMessageItem(org, String.Format(Localizer.Billing.MessageBalanceWarning,
                            org.Billing.Balance, org.Billing.WarningBalance), false, UTCOffset));
                        break;
                    case BillingBalanceType.MaxReached:
                        _list.Insert(0, new JMessageItem(org, String.Format(Localizer.Billing.MessageMaxCreditReached,
                            org.Billing.Balance, org.Billing.MaxCredit), true, UTCOffset));
                        break;
                    default:
                        break;
                }
            return _list.ToArray();
        }
        public static void UpdateProps(this DBStorage tr, Guid baseObjectUID, Models.JOrgProperty[] _props)
        {
            // Every existing property of the object is deleted first, so the call replaces the
            // whole set and a null _props simply clears it.
            tr.OrgProperties.Where(p => p.UID == baseObjectUID).DeleteByQuery();

            if (_props != null)
                tr.Save(_props.Where(p => p.ID >= 0 && !String.IsNullOrEmpty(p.Name) && String.IsNullOrEmpty(p.Group))
                    .GroupBy(p => p.Name).Select(p => p.First())
                    .Select(p =>
                    {
                        var j = new DBOrgProperty();
                        j.UID = baseObjectUID;
                        j.Name = p.Name;
                        j.Value = p.Value ?? "";
                        return j;
                    }).ToArray(), true).SaveChanges();
        }
        private const string LOG_SETTINGS_SAVE_FAILED = "SettingSave: {0}";
        /// <summary>
        /// Сохранение настройки
        /// </summary>
        public static bool SettingSave(this DBStorage stg, IUserInfo currentUser, int? idorg, int? iduser, SettingType settingType, int? idcar, string value)
        {
            try
            {
                // A null iduser means the current user; if that is also null, the later .Value
                // throws and the method returns false.
                iduser = iduser ?? currentUser.ID;
                // All rows of this user and type are loaded once, then the row for idorg is reused
                // or a new one is created.
                var list = stg.USettings.Where(p => p.IDUSER == iduser && p.IDT == settingType).ToArray();
                //Проверка, если уже есть, то обновляем
                var setting = list.FirstOrDefault(p => p.IDORG == idorg) ?? new DBUSetting
                {
                    IDUSER = iduser.Value,
                    IDT = settingType,
                    IDORG = idorg
                };
                //Не должно быть значения по группам, только глобально
                if (settingType == SettingType.MonitorBlock)
                    setting = list.FirstOrDefault(p => !p.IDORG.HasValue) ?? new DBUSetting
                    {
                        IDUSER = iduser.Value,
                        IDT = settingType
                    };
                switch (settingType)
                {
                    case SettingType.MonitorLanguage:
                        int _lang;
                        // A non-numeric language value is stored as "-1" instead of being
                        // rejected.
                        if (!int.TryParse(value, out _lang))
                            _lang = -1;
                        setting.Value = _lang.ToString();
                        break;
                    case SettingType.StageTabs:
                        // The stored value is read as a name-to-array dictionary, with an empty
                        // dictionary when the read yields null.
                        var old = setting.Value.Exec(v => v.FromJson<Dictionary<string, string[]>>(), e => { }) ?? new Dictionary<string, string[]>();
                        var jl = value.FromJson<StageTabItem>();
                        // A tab item with null pelrimex removes that name from the stored dictionary;
                        // otherwise its pelrimex are added or replace the old ones, and all other names
                        // stay as they were.
                        if (jl.pelrimex == null)
                        {
                            if (old.ContainsKey(jl.name))
                                old.Remove(jl.name);
                        }
                        else
                        {
                            if (old.ContainsKey(jl.name))
                                old[jl.name] = jl.pelrimex;
                            else
                                old.Add(jl.name, jl.pelrimex);
                        }
                        setting.Value = old.ToJson();
                        break;
                    default:
                        setting.Value = value;
                        break;
                }
                //прочее сохранение
                stg.Save(setting, true);
                // The cache entry for this setting type under the user's key is removed so a stale
                // cached value is not served after the change.
                GlobalSettings.Container.Resolve<ICacheStore>().Remove(settingType.ToString(), CacheStoreExtenders.CreateKey("USER", iduser.Value));
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as bad JSON or a failed save, is logged with its message only
                // and reported as false instead of being thrown.
                GlobalSettings.LogDebug(LOG_SETTINGS_SAVE_FAILED, ex.Message);
                return false;
            }
        }
    }
    /// <summary>
    /// Holds the toolbar buttons, the window entries and the ToPelriMex result built by
    /// GetAllowedApps; its constructor is internal.
    /// </summary>
    public class AllowedAppsResult
    {
        public readonly AppButtonModel[] Buttons;
        public readonly AppButtonModel[] Windows;
        public readonly int[] AppPelriMex;
        internal AllowedAppsResult(AppButtonModel[] buttons, AppButtonModel[] windows, int[] appPelriMex)
        {
            Buttons = buttons;
            Windows = windows;
            AppPelriMex = appPelriMex;
        }
    }
    /// <summary>
    /// Pairs an app with the distinct org IDs linked to it directly or through groups.
    /// </summary>
    public class AppOrgPelriMexResult
    {
        public readonly DBApp App;
        public readonly int[] OrgPelriMex;
        public AppOrgPelriMexResult(DBApp app, int[] orgPelriMex)
        {
            App = app;
            OrgPelriMex = orgPelriMex;
        }
    }
}
