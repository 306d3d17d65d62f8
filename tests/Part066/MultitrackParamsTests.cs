using System;
using System.Collections.Generic;
using System.Linq;
using Billing;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using Map.Extensions.Models;
using Map.Extensions.Params;
using Shared;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// The multi-track's cars, read from the migrated PostgreSQL database, for a user with track rights in some
    /// organisations: each car's organisation is checked, as the one-car track checks its car's.
    /// </summary>
    [Collection("PostgreSQL")]
    public class MultitrackParamsTests
    {
        static DBOrg org(DBStorage db, string name)
        {
            var o = new DBOrg { Name = name, State = true, MobileColumns = new MobileColumns(), GridColumns = new GridColumns(),
                StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            db.Save(o);
            return o;
        }

        static DBCar car(DBStorage db, DBOrg o, int serial)
        {
            var c = new DBCar { Name = "Truck " + serial, IDC = o.ID, IDDEV = serial, Type = GarraTix.GroupNodeType.Element };
            db.Save(c);
            return c;
        }

        /// <summary>
        /// A user of the database with a role that may track cars in the given organisations, as the web checks it.
        /// </summary>
        static IUserInfo user(params DBOrg[] orgs)
        {
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                var role = new DBRole { Name = "multitrack viewers", Color = "00ff00", Rights = new[] { RoleRights.CarView, RoleRights.CarTrackView } };
                db.Save(role);
                var u = new DBUser { Login = "mt-" + Guid.NewGuid().ToString("N"), FIO = "Dispatcher", State = true, InterfaceTheme = "", Action = new UserActionItems() };
                db.Save(u);
                foreach (var o in orgs)
                    db.Save(new DBOrgRole { IDC = o.ID, IDROLE = role.ID, IDUSER = u.ID, _Created = DateTime.UtcNow });
                var store = Fake<IAllowedOrgStore>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["Get"] = a => orgs.Where(p => ((int[])a[0]).Contains(p.ID)).Select(p => new AllowedOrgItem(p, null, new OrgUserItem[0], new Dictionary<string, string>())).ToArray(),
                });
                return new UserInfo(db, store, null, u, false, null);
            }
        }

        static MultitrackParams multitrack(IUserInfo user, params DBCar[] cars)
        {
            var resolver = new Container();
            resolver.RegisterDelegate(r => new DBStorageReadonly(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));
            resolver.RegisterInstance(Fake<ISystemParams>.Create(new Dictionary<string, Func<object[], object>>()));
            resolver.RegisterInstance(Fake<IBillingManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetOrgState"] = a => BObjectState.Active,
                ["GetDeviceState"] = a => BObjectState.Active,
            }));
            return new MultitrackParams(resolver, user, null, null, new ViewPeriod(DateTime.UtcNow.AddDays(-1), DateTime.UtcNow), cars.Select(p => p.ID).ToArray(), false, null);
        }

        [PostgresFact]
        public void Cars_of_each_organisation_the_user_may_track_are_all_taken()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg first, second;
            DBCar a, b;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                first = org(db, "multitrack first org");
                second = org(db, "multitrack second org");
                a = car(db, first, 4721);
                b = car(db, second, 4722);
            }

            var result = multitrack(user(first, second), a, b);

            Assert.Equal(new[] { a.ID, b.ID }.OrderBy(p => p), result.Cars.Select(p => p.ID).OrderBy(p => p));
        }

        [PostgresFact]
        public void A_car_of_an_organisation_the_user_may_not_track_is_refused()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg mine, theirs;
            DBCar a, b;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                mine = org(db, "multitrack my org");
                theirs = org(db, "multitrack their org");
                a = car(db, mine, 4723);
                b = car(db, theirs, 4724);
            }

            Assert.Throws<WebAccessException>(() => multitrack(user(mine), a, b));
        }
    }
}
