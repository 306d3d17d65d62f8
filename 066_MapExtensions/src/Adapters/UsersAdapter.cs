/*
 * Maps stored users, with their role links and car restrictions, to RUser objects and writes
 * edited RUser objects back. Enum and EnumAll load users with their roles in advance, then
 * buildRUser maps each one and queries car links only when PeriodOn is set. Update saves the user
 * first so that it has a database ID. It then replaces the organization role links, the global
 * role links and the car links in one transaction, and finally removes a cache entry. Delete
 * removes the matching users in a transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHService;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Microsoft.EntityFrameworkCore;
using Shared;


namespace Map.Extensions.Adapters
{
    public class UsersAdapter : BaseAdapter
    {
        /// <summary>
        /// Used only by Update, to drop a cached entry after user data changes.
        /// </summary>
        readonly ICacheStore cacheStore;

        public UsersAdapter(DBStorage db, ICacheStore cacheStore) : base(db)
        {
            this.cacheStore = cacheStore;
        }

        public RUser[] Enum(int orgID)
        {
            // Roles are included because buildRUser reads OrgRoles and Role; the first ToArray
            // ends the query, so the mapping runs in memory and can issue its own queries.
            return db.GetUsers(orgID).Include(p => p.OrgRoles).ThenInclude(p => p.Role).ToArray().Select(p => buildRUser(p)).ToArray();
        }

        public RUser[] EnumAll(IUserInfoService user)
        {
            // Callers without the global UserView right get an empty array, not an error.
            if (!user.HasGlobalRight(RoleRights.UserView))
                return new RUser[0];

            return db.Users.Include(p => p.OrgRoles).ThenInclude(p => p.Role).ToArray().Select(p => buildRUser(p)).ToArray();
        }

        private RUser buildRUser(DBUser p)
        {
            RUserRestriction restrictions = null;
            // Restrictions stay null unless PeriodOn is true.
            if (p.PeriodOn == true)
            {
                var objs = db.UserCars.Where(c => c.IDUSER == p.ID).ToArray();
                DBCar[] objsList = new DBCar[0];
                // With no links, no Cars query is run and objsList stays empty, so both UID lists
                // come out empty.
                if (objs.Any())
                {
                    var pelrimex = objs.Select(c => c.IDOBJECT).ToArray();
                    objsList = db.Cars.Where(c => pelrimex.Contains(c.ID)).ToArray();
                }
                var (cgroups, cars) = objsList.SplitByType();
                restrictions = new RUserRestriction()
                {
                    EnabledFrom = p.SDUTC,
                    EnabledTo = p.EDUTC,
                    CanViewFrom = p.VSDUTC,
                    CanViewTo = p.VEDUTC,
                    AllowedCars = cars.ToUIDs(),
                    AllowedCarGroups = cgroups.ToUIDs()
                };
            }

            // a is indexed by notification type; ICQ and Facebook are always blank, and Mail comes
            // from p.Mail.
            var a = p.Action;
            return new RUser()
            {
                ID = p.UID,
                State = p.State,
                Login = p.Login,
                Mail = p.Mail,
                ICQ = "",
                Jabber = a[NotifyType.Jabber],
                Phone = a[NotifyType.SMS],
                Skype = a[NotifyType.Skype],
                Telegram = a[NotifyType.Telegram],
                Facebook = "",
                Whatsapp = a[NotifyType.Whatsapp],
                Viber = a[NotifyType.Viber],
                IDRoles = p.OrgRoles.Where(r => r.IDC.HasValue).Select(r => r.Role.UID).Distinct().ToArray(),
                IDGlobalRoles = p.OrgRoles.Where(r => !r.IDC.HasValue).Select(r => r.Role.UID).Distinct().ToArray(),
                Restrictions = restrictions
            };
        }

        public Guid[] Delete(Guid[] userPelriMex)
        {
            // Identifiers that match no user are skipped, yet the input array is returned
            // unchanged.
            db.InTransaction(tr =>
            {
                foreach (var u in tr.Users.Where(p => userPelriMex.Contains(p.UID)).ToArray())
                {
                    tr.UserDelete(u.ID);
                }
            });
            return userPelriMex;
        }

        public RUser Update(int idorg, RUser item, string password)
        {
            // An unknown ID yields a new user with defaults and a fresh UID, so the caller's ID is
            // not kept.
            DBUser dbuser = db.Users.FirstOrDefault(p => p.UID == item.ID) ?? new DBUser()
            {
                InterfaceTheme = "default",
                AuthType = UserAuthType.Normal,
                FIO = item.Login,
                UID = Guid.NewGuid()
            };


            var exists = db.Users.FirstOrDefault(p => p.Login == item.Login);
            // Only a different user holding the same login is rejected; a user who keeps its own
            // login passes because exists.UID equals item.ID.
            if (exists != null && exists.UID != item.ID)
                throw new WebDataException("User already exists: Login=" + item.Login);

            dbuser.State = item.State;
            dbuser.Mail = item.Mail;
            // The whole contact map is replaced, and null contact fields become empty strings.
            dbuser.Action = new UserActionItems()
            {
                Items = new Dictionary<NotifyType, string>()
                {
                    [NotifyType.Mail] = item.Mail ?? "",
                    [NotifyType.Jabber] = item.Jabber ?? "",
                    [NotifyType.SMS] = item.Phone ?? "",
                    [NotifyType.Skype] = item.Skype ?? "",
                    [NotifyType.Telegram] = item.Telegram ?? "",
                    [NotifyType.Viber] = item.Viber ?? "",
                    [NotifyType.Whatsapp] = item.Whatsapp ?? "",
                }
            };

            dbuser.Login = item.Login;
            dbuser.Mail = item.Mail;
            // A null password leaves the hash and PassChanged untouched; the hash uses the login
            // set just above.
            if (password != null)
            {
                dbuser.PassHash = Converters.PassHash(password, dbuser.Login);
                dbuser.PassChanged = DateTime.UtcNow;
            }

            db.InTransaction(tr =>
            {
                // Saving first gives a new user the database ID that the link rows need.
                tr.Save(dbuser);

                Dictionary<Guid, DBRole> roles = tr.Roles.ToArray().ToDictionary(p => p.UID);

                // A null IDRoles leaves the organization links alone; any non-null list, even an
                // empty one, deletes them and recreates them. Intersect keeps only known
                // non-global role UIDs, so roles[idrole] always finds its entry.
                if (item.IDRoles != null)
                {
                    tr.OrgRoles.Where(p => (p.IDC == idorg && p.IDUSER == dbuser.ID)).DeleteByQuery();

                    tr.Save(item.IDRoles.Intersect(roles.Where(p => p.Value.IsGlobal == false).Select(p => p.Value.UID).ToArray())
                                        .Select(idrole => new DBOrgRole() { IDC = idorg, IDROLE = roles[idrole].ID, IDUSER = dbuser.ID, _Created = DateTime.UtcNow }),
                                        true);
                }

                // Same pattern for global links, which are those with a null IDC; only roles
                // marked IsGlobal survive the intersect.
                if (item.IDGlobalRoles != null)
                {
                    tr.OrgRoles.Where(p => (p.IDC == null && p.IDUSER == dbuser.ID))
                        .DeleteByQuery();

                    tr.Save(item.IDGlobalRoles.Intersect(roles.Where(p => p.Value.IsGlobal == true).Select(p => p.Value.UID).ToArray()).
                                              Select(idrole => new DBOrgRole() { IDROLE = roles[idrole].ID, IDUSER = dbuser.ID, _Created = DateTime.UtcNow })
                                              , true);
                }
                updateUserRestrictions(dbuser, item, tr, idorg);
            });

            // Returns the stored UID so the caller learns a new user's identifier.
            item.ID = dbuser.UID;


            cacheStore.Remove("USER");
            return item;
        }

        /// <summary>
        /// Deletes every car link of the user, whatever its organization, then rebuilds the links
        /// from item.Restrictions.
        /// </summary>
        private void updateUserRestrictions(DBUser dbuser, RUser item, DBStorage tr, int orgID)
        {
            tr.UserCars
                .Where(p => p.IDUSER == dbuser.ID)
                .DeleteByQuery();

            // With null Restrictions the period dates keep their old values and only PeriodOn is
            // cleared.
            if (item.Restrictions != null)
            {
                dbuser.SDUTC = item.Restrictions.EnabledFrom;
                dbuser.EDUTC = item.Restrictions.EnabledTo;
                dbuser.VSDUTC = item.Restrictions.CanViewFrom;
                dbuser.VEDUTC = item.Restrictions.CanViewTo;

                if (item.Restrictions.AllowedCars != null)
                {
                    var items = item.Restrictions.AllowedCars.ToArray();
                    // Only cars of orgID are matched; grouping by UID keeps one link per UID.
                    var list = tr.Cars
                        .Where(p => items.Contains(p.UID) && p.IDC == orgID)
                        .ToArray()
                        .Select(p => new { p.ID, p.UID })
                        .GroupBy(p => p.UID)
                        .ToDictionary(p => p.Key, p => p.First().ID);
                    tr.Save(list.Select(p => new DBUserCar() { IDUSER = dbuser.ID, IDOBJECT = p.Value }));
                }

                if (item.Restrictions.AllowedCarGroups != null)
                {
                    var items = item.Restrictions.AllowedCarGroups.ToArray();
                    // Group UIDs are resolved against the same Cars set and the same organization
                    // filter.
                    var list = tr.Cars
                        .Where(p => items.Contains(p.UID) && p.IDC == orgID)
                        .ToArray()
                        .Select(p => new { p.ID, p.UID })
                        .GroupBy(p => p.UID)
                        .ToDictionary(p => p.Key, p => p.First().ID);                    tr.Save(list.Select(p => new DBUserCar() { IDUSER = dbuser.ID, IDOBJECT = p.Value }));
                }
                // True only if some UID was supplied, even if none matched; dates with empty lists
                // give false, so buildRUser returns null Restrictions.
                dbuser.PeriodOn = (item.Restrictions.AllowedCars != null && item.Restrictions.AllowedCars.Any()) ||
                                  (item.Restrictions.AllowedCarGroups != null && item.Restrictions.AllowedCarGroups.Any());
            }
            else
                dbuser.PeriodOn = false;
            // Saved again to persist the period fields and PeriodOn in the same transaction.
            tr.Save(dbuser);
        }
    }
}
