/*
 * Validates and saves one user's account from an edit form: login and password, two-factor
 * settings, global and per-organization roles, properties and display settings. Save runs every
 * check before anything is written, reloading the stored user or starting a new one, then saves
 * the user row so that new users get an ID. It then deletes and reinserts all of the user's role
 * rows in one transaction and writes the display settings last. The private validators throw
 * WebAccessException to reject the whole save. OrgRoles must be non-null, because Save reads its
 * length without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using Shared;
using EntityFramework.Extensions;
using Newtonsoft.Json;
using AutoGRAPH.Extensions;
using GarraTix.Classes;
using Map.Extensions.Extenders;

namespace Map.Extensions.Models
{
    public class UserEditModel
    {
        public DBUser User { get; set; }
        public int IDC { get; set; }
        public NameItem[] GlobalRoles { get; set; }
        public UserRoleModel[] OrgRoles { get; set; }
        public bool trackBorder { get; set; }
        public int markerType { get; set; }
        public int cursorSize { get; set; }
        public bool showLabel { get; set; }
        public string AllowedIP { get; set; }
        public int Enable2FA { get; set; }
        
        public bool UseOrgSelect { get; set; }
        public bool ExtUser { get; set; }

        public JOrgProperty[] Props { get; set; }
        public string TwoFAOptions { get; set; }

        public int timeShowPopup { get; set; }

        /// <summary>
        /// Every check and every throw happens before db.Save, so a rejected request leaves the
        /// stored user unchanged. Role rows are replaced as a whole, so the OrgRoles and
        /// GlobalRoles passed in become the user's complete role set.
        /// </summary>
        public void Save(DBStorage db, JOrgProperty[] props, DBLayer.Interfaces.IUserInfo currentUser, ICacheStore cache, ISystemParams systemParams)
        {
            validateTwoFA();
            if (String.IsNullOrEmpty(User.Login))
                throw new WebAccessException(Localizer.Account.InvalidLogin);
            if (props.Any(p => !p.IsValid()))
                throw new WebAccessException(Localizer.Common.PropertyNameInvalid);            
            bool needToClearTokens = false;
            bool editSelf = currentUser.ID == User.ID;

            // A missing or zero User.ID gives a fresh unsaved user whose ID is 0, and the later
            // checks treat that as a create.
            var item = db.Users.Find(User.ID) ?? new DBUser()
            {
                State = true,
                UID = Guid.NewGuid(),
                PassChanged = DateTime.UtcNow
            };
            // The ternary binds looser than ||, so with IDC > 0 the caller needs UserCreate (new
            // user) or UserChange (existing user) in IDC, or must be editing themselves. With IDC
            // <= 0, only the global UserChange right passes, even for self-edits.
            Validators.ThrowIfNot(IDC > 0 ? (item.ID == 0 && currentUser.HasRight(RoleRights.UserCreate, IDC) ||
                item.ID > 0 && currentUser.HasRight(RoleRights.UserChange, IDC)) || editSelf : currentUser.HasGlobalRight(RoleRights.UserChange), Localizer.Common.AccessDenied);

            // The transaction below deletes all of the user's role rows and reinserts only
            // OrgRoles. An empty list from a self-edit is therefore rebuilt from the database
            // first, so the user keeps their roles. Group roles come back with IDC set to minus
            // the group ID, and global roles are left out because GlobalRoles carries them.
            if (OrgRoles.Length == 0 && editSelf)
            {
                var allRoles = db.Roles.ToArray();
                OrgRoles = db.OrgGroupRoles.Where(p => p.IDUSER == item.ID)
                    .ToArray()
                    .Select(p => new UserRoleModel(p.IDROLE, -p.IDG, 0, p.ID))
                    .ToArray()
                    .Concat(db.OrgRoles.Where(p => p.IDUSER == item.ID && p.IDC != null)
                    .ToArray()
                    .Where(p => !allRoles.Any(c => c.ID == p.IDROLE && c.IsGlobal))
                    .Select(p => new UserRoleModel(p.IDROLE, p.IDC.Value, p.IDVTC.GetValueOrDefault(), p.ID))).ToArray()
                    ;
     }

            validateChangePassword(item, editSelf, cache, currentUser);
            validateAddGlobalRoles(db, item, currentUser);
            // The return value is only true when the login or password hash changed, and it makes
            // the transaction delete the user's tokens.
            if (updateLoginPass(db, item, systemParams))
                needToClearTokens = true;                        
            // Role rights are checked after the OrgRoles rebuild above, so a self-edit with no
            // roles compares the stored roles against themselves.
            validateChangeRoles(db, item, currentUser);
            if (User.ID > 0)
            {
                // For an existing user who is being saved with no global roles, this refuses to
                // remove the last global role held by anyone.
                if (GlobalRoles == null || !GlobalRoles.Any()) throwIfLastGlobalRoleOff(db, User.ID);
            }
            item.AllowedIP = UserAllowedIP.Parse(AllowedIP);
            // External users never keep two-factor options and ignore PassLifeDays from the form,
            // even though validateTwoFA has already checked them.
            if (!ExtUser)
            {
                item.Enable2FA = (TwoFA)Enable2FA;
                item.Options2FA = TwoFAOptions;            
                item.PassLifeDays = User.PassLifeDays;     
            }
            else
            {
                item.Options2FA = null;
                item.Enable2FA = 0;
            }
            // Assigning Flags replaces every flag bit, not just the org-select one.
            item.Flags = UseOrgSelect ? UserFlags.UseOrgSelectPage : 0;
            User.CopyTo(item);
            db.Save(item, true);
            // This copies the generated ID back so that updateUserSettings and the settings calls
            // below can address a newly created user.
            User.ID = item.ID;
            updateUserSettings(db);

            // UI links are deleted before the org roles they point to, and all role rows are
            // removed before any are reinserted. The delete and reinsert therefore commit or fail
            // together.
            db.InTransaction(tr =>
            {
                var allRoles = tr.OrgRoles.Where(p => p.IDUSER == item.ID);
                var orgPelriMex = allRoles.Where(p => p.IDC.HasValue).Select(p => p.IDC.Value).ToList();
                var orgRolePelriMex = allRoles.ToPelriMex();
                // remove all reference to org role (because DAL.Save don't synch full lists)
                tr.DeleteByQuery(tr.OrgRoleUIs.Where(p => orgRolePelriMex.Contains(p.IDORGROLE))).Then(
                    tr.OrgRoles.Where(p => orgRolePelriMex.Contains(p.ID))).Then(
                    tr.OrgGroupRoles.Where(p => p.IDUSER == item.ID)).Execute();
                if (OrgRoles != null)
                {
                    updateOrgRoles(tr, OrgRoles, item.ID);
                    orgPelriMex.AddRange(OrgRoles.Where(p => p.IDC > 0).Select(p => p.IDC));
                }
                // remove all roles from DB and insert new
                
                if (GlobalRoles != null)
                {
                    // Global roles are stored with no IDC, which is what makes them global for
                    // throwIfLastGlobalRoleOff and validateChangeRoles.
                    foreach (var role in GlobalRoles)
                    {
                        tr.Save(new DBOrgRole()
                        {
                            IDROLE = role.ID,
                            IDUSER = item.ID,
                            _Created = DateTime.UtcNow
                        }, false);
                    }
                    tr.SaveChanges();                    
                }                

                tr.UpdateProps(item.UID, props);
                // Tokens are removed in the same transaction, so a changed password and its
                // sign-out are applied together.
                if (needToClearTokens)
                {
                    tr.DeleteByQuery(tr.UserTokens.Where(p => p.IDUSER == item.ID)).Execute();
                }
            });
            ExtendersDB.SettingSave(db, currentUser, null, item.ID, SettingType.MarkerType, null, markerType.ToString());
            ExtendersDB.SettingSave(db, currentUser, null, item.ID, SettingType.HasBorderTrack, null, trackBorder ? "1" : "0");
            // A cursorSize of 0 is stored as "32", and any other value is stored as given.
            ExtendersDB.SettingSave(db, currentUser, null, item.ID, SettingType.CursorSize, null, cursorSize == 0 ? "32" : cursorSize.ToString());
            // The setting hides labels, so the stored value is inverted: showLabel false stores
            // "1".
            ExtendersDB.SettingSave(db, currentUser, null, item.ID, SettingType.HideCarLabel, null, showLabel  == false ? "1" : "0");
        }

        /// <summary>
        /// SMS and Mail need the matching contact in User.Action.Items. The push variants need
        /// TwoFAOptions. Any other value passes without a check.
        /// </summary>
        private void validateTwoFA()
        {
            switch ((TwoFA)Enable2FA)
            {
                case TwoFA.SMS:
                    if (String.IsNullOrEmpty(User.Action.Items[NotifyType.SMS]))
                        throw new WebAccessException(Localizer.Common.TwoFAFieldEmpty);
                    break;

                case TwoFA.Mail:
                    if (String.IsNullOrEmpty(User.Action.Items[NotifyType.Mail]))
                        throw new WebAccessException(Localizer.Common.TwoFAFieldEmpty);
                    break;

                case TwoFA.SMSORPush:
                case TwoFA.SMSandPush:
                    if (String.IsNullOrEmpty(TwoFAOptions))
                        throw new WebAccessException(Localizer.Common.TwoFAFieldEmpty);
                    break;
            }
        }


        /// <summary>
        /// Runs only when a new password was sent. With IDC &lt;= 0 only the global UserChange
        /// right counts. Otherwise create or change rights in IDC count, or editing yourself with
        /// UserPassChange in IDC.
        /// </summary>
        private void validateChangePassword(DBUser item, bool editSelf, ICacheStore cache, DBLayer.Interfaces.IUserInfo currentUser)
        {
            if (String.IsNullOrEmpty(User.Pass)) return;
            bool haveRight = IDC <= 0 ? currentUser.HasGlobalRight(RoleRights.UserChange) :
                    (item.ID == 0 && (currentUser.HasGlobalRight(RoleRights.UserChange) || currentUser.HasRight(RoleRights.UserCreate, IDC)) ||
                    item.ID > 0 && currentUser.HasRight(RoleRights.UserChange, IDC)) ||
                    editSelf && currentUser.HasRight(RoleRights.UserPassChange, IDC);
            // The cached entry under the "USER" key for this ID is dropped.
            cache.Remove(new[] { CacheStoreExtenders.CreateKey("USER", item.ID) });
            Validators.ThrowIfNot(haveRight, Localizer.Common.AccessDenied);
        }

        /// <summary>
        /// Callers without GlobalRoleChange may only resend or drop global roles the user already
        /// holds, never add one. An IDC that appears twice in OrgRoles is also refused, for example
        /// [3,3,4] gives 2 distinct values against a count of 3.
        /// </summary>
        private void validateAddGlobalRoles(DBStorage db, DBUser item, DBLayer.Interfaces.IUserInfo currentUser)
        {
            if (currentUser.HasGlobalRight(RoleRights.GlobalRoleChange)) return;
            var userRolePelriMex = db.OrgRoles.Where(p => p.IDUSER == item.ID).ToArray();
            var currentGlobalRolePelriMex = userRolePelriMex.Where(p => db.Roles.Find(p.IDROLE).IsGlobal).Select(p => p.IDROLE).ToArray();
            if (GlobalRoles != null && GlobalRoles.Any(r => !currentGlobalRolePelriMex.Contains(r.ID))) throw new WebAccessException(Localizer.Common.AccessDenied);
            // if duplicated org PelriMex
            if (OrgRoles.Select(p => p.IDC).Distinct().Count() < OrgRoles.Select(p => p.IDC).Count())
                throw new WebAccessException(Localizer.Common.AccessDenied);
        }

        /// <summary>
        /// Callers with global UserChange skip every check. For a new user, every listed IDC needs
        /// UserCreate.
        /// </summary>
        private void validateChangeRoles(DBStorage db, DBUser item, DBLayer.Interfaces.IUserInfo currentUser)
        {
            if (currentUser.HasGlobalRight(RoleRights.UserChange) || OrgRoles == null) return;
            if (item.ID == 0)
            {
                Validators.ThrowIfNot(OrgRoles.All(p => currentUser.HasRight(RoleRights.UserCreate, p.IDC)), Localizer.Common.AccessDenied);
            }
            else if (item.ID > 0)
            {
                var oldOrgRoles = db.OrgGroupRoles.Where(p => p.IDUSER == item.ID)
                    .ToArray()
                    .Select(p => new UserRoleModel(p.IDROLE, -p.IDG, 0, p.ID))
                    .Concat(db.OrgRoles.Where(p => p.IDUSER == item.ID && p.IDC.HasValue && !p.Role.IsGlobal)
                    .ToArray()
                    .Select(p => new UserRoleModel(p.IDROLE, p.IDC.Value, p.IDVTC.GetValueOrDefault(), p.ID))).ToArray();

                // An organization the user leaves needs UserDelete. For example, old IDCs {5,7}
                // and new {7,9} mean 5 needs UserDelete.
                Validators.ThrowIfNot(oldOrgRoles.Where(p => !OrgRoles.Select(c => c.IDC).Contains(p.IDC))
                    .All(p => currentUser.HasRight(RoleRights.UserDelete, p.IDC)), Localizer.Common.AccessDenied);
                // An organization the user joins needs UserCreate, so 9 in the same example needs
                // it.
                Validators.ThrowIfNot(OrgRoles.Where(p => !oldOrgRoles.Select(c => c.IDC).Contains(p.IDC))
                    .All(p => currentUser.HasRight(RoleRights.UserCreate, p.IDC)), Localizer.Common.AccessDenied);

                // A kept organization needs UserChange only if its (IDC, IDROLE, IDVT) tuple
                // changed, so 7 passes if its role and IDVT match.
                Validators.ThrowIfNot(oldOrgRoles.Where(p => OrgRoles.Select(c => c.IDC).Contains(p.IDC) && !OrgRoles.Select(c => (c.IDC, c.IDROLE, c.IDVT)).Contains((p.IDC, p.IDROLE, p.IDVT)))
                    .All(p => currentUser.HasRight(RoleRights.UserChange, p.IDC)), Localizer.Common.AccessDenied);

                // Fails if the user holds any role with no IDC, that is a global role. Callers
                // without global UserChange therefore cannot edit such users.
                Validators.ThrowIfNot(db.OrgRoles.Where(p => p.IDUSER == item.ID).All(c => c.IDC.HasValue), Localizer.Common.AccessDenied);
            }
        }

        /// <summary>
        /// timeShowPopup is in seconds and is stored in milliseconds. A value of 5 is the default
        /// and keeps no row, so an existing row is removed. A value of 7 adds or updates a row
        /// holding "7000".
        /// </summary>
        private void updateUserSettings(DBStorage db)
        {
            var setting = db.USettings.FirstOrDefault(p => p.IDUSER == User.ID && p.IDT == SettingType.TimeShowPopup);
            if(setting == null)
            {
                if(timeShowPopup * 1000 != 5000)
                {
                    db.USettings.Add(new DBUSetting()
                    {
                        IDUSER = User.ID,
                        IDT = SettingType.TimeShowPopup,
                        Value = (timeShowPopup * 1000).ToString()
                    });
                }
            }
            else
            {
                if(timeShowPopup * 1000 == 5000)
                {
                    db.USettings.Remove(setting);
                }
                else 
                {
                    setting.Value = (timeShowPopup * 1000).ToString();
                    db.USettings.Update(setting);
                }
            }
        }

        /// <summary>
        /// Returns true when the stored credentials change, so old tokens must be dropped.
        /// </summary>
        private bool updateLoginPass(DBStorage stg, DBUser item, ISystemParams systemParams)
        {
            bool needToClearTokens = false;
            if (!ExtUser)
            {
                if (String.IsNullOrEmpty(User.Login))
                {
                    needToClearTokens = !String.IsNullOrEmpty(item.Login);
                    item.Login = null;
                    item.PassHash = null;
                    item.PassChanged = DateTime.UtcNow;
                }
                else
                {
                    // Logins are unique across users. The user's own row is excluded, so resaving
                    // the same login passes.
                    if (stg.Users.Any(p => p.Login == User.Login && p.ID != User.ID))
                        throw new WebAccessException(Localizer.Account.AlreadyExist);
                    // The hash is computed from the password and the login, so a new login can
                    // only be set together with a new password.
                    if (item.Login != User.Login && String.IsNullOrEmpty(User.Pass))
                        throw new WebAccessException(Localizer.Account.OnlyWithPassword);
                    if (!String.IsNullOrEmpty(User.Pass))
                    {
                        item.Login = User.Login;
                        item.PassHash = Converters.PassHash(User.Pass, item.Login);
                        item.PassChanged = DateTime.UtcNow;
                        needToClearTokens = true;
                    }
                }
                item.AuthType = 0;
            }
            else
            {
                // External users take the login as sent. A new external user gets a hash of an
                // empty password, keyed on the login or on the current tick count when the login
                // is null.
                item.Login = User.Login;
                // first time create
                if (item.ID == 0)
                {
                    item.PassHash = Converters.PassHash("", User.Login ?? DateTime.Now.Ticks.ToString());
                    item.PassChanged = DateTime.UtcNow;
                }

                // An unlisted billing type throws NotSupportedException, which aborts the save
                // before anything is written.
                item.AuthType = systemParams.Billing.Type switch
                {
                    BillingType.Windows => UserAuthType.Facebook,
                    BillingType.AGServerHttp => UserAuthType.AGServer,
                    BillingType.Disabled => 0,
                    BillingType.Builtin => 0,
                    _ => throw new NotSupportedException("Billing type " + systemParams.Billing.Type.ToString() + " not supported")
                };
            }
            return needToClearTokens;
        }

        /// <summary>
        /// Looks at every role row without IDC across all users. It throws only when this user
        /// holds such a row and no other user does.
        /// </summary>
        private void throwIfLastGlobalRoleOff(DBStorage stg, int iduser)
        {
            // all roles with IDC = null are global (don't include vt roles because any user must have all vt)
            var gaRoles = stg.OrgRoles.Where(p => !p.IDC.HasValue).ToArray();
            var delRoles = gaRoles.Where(p => p.IDUSER == iduser);
            var otherRoles = gaRoles.Where(p => p.IDUSER != iduser);
            if (delRoles.Any() && !otherRoles.Any())
            {
                throw new WebAccessException(Localizer.Users.CantDeleteLastGA);
            }
        }
        /// <summary>
        /// Several roles can share one IDC. Rows are made unique by the "IDC-IDROLE" key, for
        /// example "12-4", and when two entries differ only in IDVT the first one is kept.
        /// </summary>
        private void updateOrgRoles(DBStorage tr, UserRoleModel[] orgRoles, int iduser)
        {
            // on multi-world systems it can have ~4K rows, so we select unique records (to avoid db error)
            foreach (var item in orgRoles.GroupBy(p => p.IDC + "-" + p.IDROLE).Select(p => p.First()))
            {
                // A positive IDC becomes an org role, where an IDVT of 0 is stored as null. Any
                // other IDC becomes a group role with IDG = -IDC, so -3 gives group 3.
                if (item.IDC > 0)
                    tr.Save(new DBOrgRole()
                    {
                        IDC = item.IDC,
                        IDROLE = item.IDROLE,
                        IDUSER = iduser,                        
                        IDVTC = item.IDVT == 0 ? null : item.IDVT,
                        _Created = DateTime.UtcNow
                    }, false);
                else tr.Save(new DBOrgGroupRole()
                {
                    IDG = -item.IDC,
                    IDROLE = item.IDROLE,
                    IDUSER = iduser,                    
                    _Created = DateTime.UtcNow
                }, false);
            }
            // A single SaveChanges after the loop writes all the rows saved above together.
            tr.SaveChanges();
        }
    }
}
