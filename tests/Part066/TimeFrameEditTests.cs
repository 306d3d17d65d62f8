using System;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Map.Extensions.Models;
using Shared;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// The time frame editor opened on a user of the migrated PostgreSQL database: a user with a global admin role may not be
    /// edited; another user's period is shown in the editor's time and its inverted restrictions from its flags.
    /// </summary>
    [Collection("PostgreSQL")]
    public class TimeFrameEditTests
    {
        static DBUser user(DBStorage db, UserFlags flags)
        {
            var u = new DBUser { Login = "tf-" + Guid.NewGuid().ToString("N"), FIO = "Dispatcher", State = true, InterfaceTheme = "",
                Action = new UserActionItems(), Flags = flags, PeriodOn = true, SDUTC = new DateTime(2026, 3, 1, 6, 0, 0, DateTimeKind.Utc) };
            db.Save(u);
            return u;
        }

        [PostgresFact]
        public void A_global_admin_is_refused_and_another_user_shows_its_period_and_inverted_restrictions()
        {
            MigratedDatabase.EnsureDatabase();
            int admin, dispatcher;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var role = new DBRole { Name = "tf admins", Color = "ff0000", IsGlobal = true, Rights = new[] { RoleRights.SystemAdmin_port } };
                db.Save(role);
                admin = user(db, 0).ID;
                db.Save(new DBOrgRole { IDUSER = admin, IDROLE = role.ID, _Created = DateTime.UtcNow });
                dispatcher = user(db, UserFlags.RestrictionCarInverse).ID;
            }

            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                Assert.Throws<WebAccessException>(() => new TimeFrameEditModel(db, admin, 0, null, null, null, null, null, TimeSpan.FromHours(3)));

                var model = new TimeFrameEditModel(db, dispatcher, 0, null, null, null, null, null, TimeSpan.FromHours(3));
                Assert.Equal(new DateTime(2026, 3, 1, 9, 0, 0).ToShortDateTimeString(), model.SD);
                Assert.Equal("", model.ED);
                Assert.True(model.InvertedCars);
                Assert.False(model.InvertedGeos);
            }
        }
    }
}
