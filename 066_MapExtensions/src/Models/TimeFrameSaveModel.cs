/*
 * Applies an edited access time frame to a user. It checks rights, converts local dates and the
 * schedule to UTC, and updates the restriction flags. It then rebuilds the user's car and geo
 * links for organization IDC inside a transaction and saves the user, leaving links in other
 * organizations untouched.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using DBLayer.Interfaces;
using EntityFramework.Extensions;
using Shared;
using System;
using System.Linq;

namespace Map.Extensions.Models
{
    public class TimeFrameSaveModel
    {
        /// <summary>
        /// All four date strings must match this format exactly, or ParseExact throws.
        /// </summary>
        const string DT_FORMAT = "yyyyMMdd HH:mm";
        public int ID { get; set; }
        public string SD { get; set; }
        public string ED { get; set; }
        public string VSD { get; set; }
        public string VED { get; set; }
        public bool State { get; set; }
        public int? IDCARSerial { get; set; }
        public int EnabledType { get; set; }
        public DailyScheduleItem[] Schedule { get; set; }
        public int IDC { get; set; }
        public int[] IDCAR { get; set; }
        public int[] IDGEO { get; set; }

        public bool RCarInverse { get; set; }
        public bool RGFInverse { get; set; }

        public bool DeleteExpired { get; set; }
        public bool NotifyAboutDeletion { get; set; }

        public DBUser Save(DBStorage stg, IUserInfo CurrentUser, TimeSpan UTCOffset)
        {
            // Null lists become empty, so omitting them removes all of the user's car and geo
            // links in IDC.
            IDCAR ??= new int[0];
            IDGEO ??= new int[0];
            var tu = stg.Users.Find(ID).ThrowIfNull(Localizer.Common.CantFindObject);
            // The extra check runs when the caller lacks UserChange on IDC, or edits their own
            // account without the global View right.
            if (!CurrentUser.HasRight(RoleRights.UserChange, IDC) || ID == CurrentUser.ID && !CurrentUser.HasGlobalRight(RoleRights.View))
                throwIfCantModified(stg, CurrentUser, tu, RoleRights.UserChange);

            var user = tu;
            // An empty string or the literal "null" clears the date; any other value is local time
            // minus UTCOffset, so 10:00 with a +3 hour offset is stored as 07:00.
            user.SDUTC = !string.IsNullOrEmpty(SD) && SD != "null" ? DateTime.ParseExact(SD, DT_FORMAT, System.Globalization.CultureInfo.InvariantCulture).Subtract(UTCOffset) : null;
            user.EDUTC = !string.IsNullOrEmpty(ED) && ED != "null" ? DateTime.ParseExact(ED, DT_FORMAT, System.Globalization.CultureInfo.InvariantCulture).Subtract(UTCOffset) : null;
            user.VSDUTC = !string.IsNullOrEmpty(VSD) && VSD != "null" ? DateTime.ParseExact(VSD, DT_FORMAT, System.Globalization.CultureInfo.InvariantCulture).Subtract(UTCOffset) : null;
            user.VEDUTC = !string.IsNullOrEmpty(VED) && VED != "null" ? DateTime.ParseExact(VED, DT_FORMAT, System.Globalization.CultureInfo.InvariantCulture).Subtract(UTCOffset) : null;
            user.PeriodOn = State;
            user.EnabledType = (UserEnableType)EnabledType;
            // Shifts the schedule by the negative hour part of the offset, so an offset of +3
            // hours shifts it by -3.
            user.EnabledSchedule = Schedule != null ? Schedule.Shift(-UTCOffset.Hours) : ((DailyScheduleItem[])null).OrDefault();
            // Both inverse bits are cleared first and then set from the two booleans, and all
            // other flag bits are kept.
            user.Flags = (user.Flags & ~(UserFlags.RestrictionCarInverse | UserFlags.RestrictionGFInverse))
                                        | (RCarInverse ? UserFlags.RestrictionCarInverse : 0)
                                        | (RGFInverse ? UserFlags.RestrictionGFInverse : 0);
            user.NotifyAboutDeletion = NotifyAboutDeletion;
            user.DeleteExpired = DeleteExpired;
            stg.InTransaction(tr =>
            {
                // Cars
                {
                    // Existing links are removed only where the car or geo belongs to IDC, before
                    // the new ones are inserted.
                    tr.UserCars.Where(p => p.IDUSER == ID && p.Car.IDC == IDC).DeleteByQuery().Then(
                        tr.UserGeos.Where(p => p.IDUSER == ID && p.Geo.IDC == IDC).DeleteByQuery()
                    ).Execute();
                    // In serial mode, positive entries are device serials matched to car IDs
                    // within IDC, unmatched serials are dropped, and negative entries pass
                    // through; [1001, -7] with 1001 on car 42 becomes [42, -7].
                    if (IDCARSerial.HasValue && IDCARSerial == 1)
                    {
                        var carSerials = IDCAR.Where(p => p > 0).ToArray();
                        IDCAR = tr.Cars.Where(p => carSerials.Contains(p.IDDEV) && p.IDC == IDC).Select(p => p.ID).ToArray()
                                                    .Concat(IDCAR.Where(p => p < 0))
                                                    .ToArray();

                    }
                    // Math.Abs stores negative entries as positive IDs, so -7 links object 7.
                    tr.Save(IDCAR.Select(p => new DBUserCar
                    {
                        IDOBJECT = Math.Abs (p),
                        IDUSER = ID
                    })
                    , false)
                        .Save(IDGEO.Select(p => new DBUserGeo
                        {
                            IDOBJECT = Math.Abs(p),
                            IDUSER = ID
                        })
                       , false);
                    tr.SaveChanges();
                };
            });

            stg.Save(user);
            return user;
        }

        /// <summary>
        /// Lets through callers with the global View right. Otherwise it requires that some
        /// organization where the target holds a role is among those where the caller has
        /// rightsCheck, and throws WebAccessException if not.
        /// </summary>
        private void throwIfCantModified(DBStorage stg, IUserInfo CurrentUser, DBUser targetUser, RoleRights rightsCheck)
        {
            targetUser.ThrowIfNull(Localizer.Account.UserNotFound);
            if (CurrentUser.HasGlobalRight(RoleRights.View))
                return;

            var tocs = stg.OrgRoles.Where(p => p.IDUSER == targetUser.ID && p.IDC != null).Select(p => p.IDC.Value).Distinct().ToArray();
            var allowedOrgs = CurrentUser.AllowedOrgs(rightsCheck).ToPelriMex();

            if (!tocs.Intersect(allowedOrgs).Any())
                throw new WebAccessException(Localizer.Common.AccessDenied);
        }
    }
}
