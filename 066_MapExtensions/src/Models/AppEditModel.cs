/*
 * Builds the edit form for one app record and writes the edited form back to storage. The
 * constructor loads the app by id, or starts from a blank enabled default when none is found. It
 * then fills option lists for users, show modes and organizations, and the app's current
 * organization and group links. Save copies the form onto the stored or a new DBApp and rebuilds
 * its settings. In one transaction it then replaces every organization and group link before
 * committing. Organizations and groups share one ID space in which groups are negative.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using EntityFramework.Extensions;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    public class AppEditItem
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Template { get; set; }

        public int IDUSER { get; set; }

        public bool State { get; set; }

        public int ShowMode { get; set; }

        public string Icon { get; set; }
    }

    public class AppEditModel
    {
        public AppEditItem Item { get; set; }
        public NameItemString[] Templates { get; set; }
        public NameItemString[] Settings { get; set; }
        public OneTimeLinkUser[] Users { get; set; }
        public NameItem[] ShowModes { get; set; }
        public int CurrentIDC { get; set; }
        public JUserOrgItem[] Orgs { get; set; }
        public AppOrgModel[] AppOrgs { get; set; }

        public bool IncludeFont { get; set; }

        public bool IncludeMapProviders { get; set; }

        /// <summary>
        /// With error set to true, any code that calls this constructor fails to compile, so code
        /// must use the storage-based constructor. Reflection-based deserializers can still call
        /// it.
        /// </summary>
        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public AppEditModel() { }

        public AppEditModel(DBLayer.DBStorage stg, int id, int idc, DBLayer.Interfaces.IUserInfo currentUser)
        {
            CurrentIDC = idc;

            var dbItem = stg.Apps.Find(id);

            // An unknown id gives a fresh unsaved DBApp with an empty settings dictionary. The
            // form then behaves as a new app, and the check on Item.ID == 0 below decides that.
            if (dbItem == null)
            {
                dbItem = new DBLayer.DBApp()
                {
                    Name = Localizer.Common.Unnamed,
                    Settings = new AppSettings() { Items = new System.Collections.Generic.Dictionary<string, string>() },
                    State = true,
                };
            }

            // Nulls become edit-friendly values here: a missing Template or Icon becomes "" and a
            // missing IDUSER becomes 0. Save reverses the IDUSER and Icon cases.
            Item = new AppEditItem()
            {
                ID = dbItem.ID,

                Name = dbItem.Name,

                Template = dbItem.Template ?? "",

                IDUSER = dbItem.IDUSER ?? 0,

                State = dbItem.State,

                ShowMode = (int)dbItem.ShowMode,

                Icon = dbItem.Icon ?? ""
            };

            // Settings.Items may be null, so an empty dictionary stands in. Each key/value pair
            // becomes one NameItemString with the key as ID and the value as Name.
            Settings = (dbItem.Settings.Items ?? new System.Collections.Generic.Dictionary<string, string>()).Select(p => new NameItemString(p.Key, p.Value)).ToArray();
            IncludeFont = dbItem.Settings.IncludeFont;
            IncludeMapProviders = dbItem.Settings.IncludeMapProviders;

            // The list always starts with an ID-0 entry labelled with the need-authentication
            // text. Save stores IDUSER 0 as null. Each user from GetSafeUsers follows, labelled
            // "-" when it has no role.
            Users = new[] { new OneTimeLinkUser(0, Localizer.Common.NeedAuthentication, "") }.Concat(
                DBLayer.DBStorage_User_Extenders.GetSafeUsers(stg, idc,
                    (user, role) => new OneTimeLinkUser(user, role?.Name ?? "-"))).ToArray();

            // The values 0, 1 and 2 are cast straight to and from DBLayer.AppShowMode in this
            // constructor and in Save, so they must match that enum.
            ShowModes = new[]
            {
                new NameItem(0, Localizer.Common.ShowModeNone),
                new NameItem(1, Localizer.Common.ShowModeToolbar),
                new NameItem(2, Localizer.Common.ShowModeWindow),
            };

            // Group links are stored with negated group PelriMex so they share the IDC field with
            // organizations; e.g. group 5 becomes -5. A new app starts linked to the current
            // organization.
            AppOrgs = (Item.ID == 0) ? new AppOrgModel[] { new AppOrgModel(idc, 0) } : stg.AppOrgGroups.Where(p => p.IDAPP == Item.ID).ToArray().Select(p => new AppOrgModel(-p.IDG, p.ID)).Concat(stg.AppOrgs.Where(p => p.IDAPP == Item.ID).ToArray().Select(p => new AppOrgModel(p.IDC, p.ID))).ToArray();

            // User role links on groups (negated PelriMex) and on non-global organization roles.
            var g = stg.OrgGroupRoles.Where(p => p.IDUSER == currentUser.ID).ToArray().Select(p => new UserRoleModel(p.IDROLE, -p.IDG, 0, p.ID)).Concat(
               stg.OrgRoles.Where(p => p.IDUSER == currentUser.ID && p.IDC != null && p.Role.IsGlobal == false).Select(p => new { p.ID, IDROLE = p.IDROLE, p.IDC }).ToArray().Select(p => new UserRoleModel(p.IDROLE, p.IDC.Value, 0, p.ID))).ToArray();

            // The current user's organizations with view rights.
            var orgs = currentUser.AllowedOrgs(RoleRights.OrgView);

            // These are the organizations the user holds a role link in but that are not in the
            // allowed list. They are loaded separately so they still appear in Orgs.
            var h = stg.GetOrgsByID(g.Where(x => !orgs.Select(o => o.ID).Contains(x.IDC)).Select(t => t.IDC).ToArray());

            // Groups come first with negative PelriMex, then allowed organizations, then the extra
            // ones.
            this.Orgs = stg.OrgGroups.ToArray().Select(p => new JUserOrgItem(-p.ID, p.Name, true, null, null, false))
                .Concat(orgs.Select(p => new JUserOrgItem(p.ID, p.Name, p.State, p.group, null, false)))
                .Concat(h.ToArray().Select(p => new JUserOrgItem(p.ID, p.Name, p.State, p.Group == null ? null : new GarraTix.Classes.NameItem(p.Group.ID, p.Group.Name), null, true))).ToArray();


            if (Item.ID == 0)
            {
                Item.IDUSER = Users.Any() ? Users[0].ID : 0;
                // The constructor never assigns Templates, so this reads it with null-safe access.
                Item.Template = Templates?.Any() == true ? Templates[0].ID : "";
            }
        }

        public int Save(DBLayer.DBStorage stg)
        {
            // A missing record, including ID 0, gives a new DBApp, so Save both creates and
            // updates.
            var dbItem = stg.Apps.Find(this.Item.ID) ?? new DBApp();

            dbItem.Name = Item.Name;

            dbItem.Template = Item.Template;

            dbItem.State = Item.State;

            dbItem.ShowMode = (DBLayer.AppShowMode)Item.ShowMode;

            dbItem.IDUSER = Item.IDUSER != 0 ? Item.IDUSER : null;

            // A null or empty icon is stored as null. Any other icon is trimmed, so a value of
            // only spaces is stored as "".
            dbItem.Icon = string.IsNullOrEmpty(Item.Icon) == true ? null : Item.Icon.Trim();

            // Settings are rebuilt rather than merged. Blank keys are dropped and duplicate keys
            // keep the first value. For example, [("a","1"), ("a","2"), ("","x")] becomes
            // {"a":"1"}.
            dbItem.Settings = new AppSettings() {
                Items = (this.Settings ?? new NameItemString[0]).Where(p => string.IsNullOrEmpty(p.ID) == false).GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First().Name),
                IncludeFont = IncludeFont,
                IncludeMapProviders = IncludeMapProviders,
            };

            // Existing links are deleted before the new set is added. AppOrgs therefore replaces
            // every link, and a null AppOrgs leaves the app with no organization or group links.
            stg.InTransaction(tr => {
                tr.AppOrgs.Where(p => p.IDAPP == dbItem.ID).DeleteByQuery();
                tr.AppOrgGroups.Where(p => p.IDAPP == dbItem.ID).DeleteByQuery();

                tr.Save(dbItem, true);

                if (AppOrgs != null)
                {
                    // Positive values are organizations and negative values are groups, negated
                    // back to group PelriMex; 0 is skipped and duplicates are merged.
                    tr.AppOrgs.AddRange(AppOrgs.Where(p => p.IDC > 0).GroupBy(p => p.IDC).Select(p => new DBLayer.DBAppOrg() { IDC = p.Key, IDAPP = dbItem.ID }));
                    // For example, entries with IDC -5, -5 and 3 give one group link with IDG 5
                    // and one organization link with IDC 3.
                    tr.AppOrgGroups.AddRange(AppOrgs.Where(p => p.IDC < 0).GroupBy(p => p.IDC).Select(p => new DBLayer.DBAppOrgGroup() { IDG = -p.Key, IDAPP = dbItem.ID }));
                }

                tr.SaveChanges();
            });

            // This returns the ID read after the transaction has run.
            return dbItem.ID;
        }
    }
}
