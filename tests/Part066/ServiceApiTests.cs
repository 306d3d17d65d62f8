using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHService;
using DBLayer;
using Map.Extensions.Adapters;
using Shared;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// Rules and users as the service API's adapters save them to the migrated PostgreSQL database and list them back.
    /// </summary>
    [Collection("PostgreSQL")]
    public class ServiceApiTests
    {
        static DBOrg org(DBStorage db, string name)
        {
            var o = new DBOrg { Name = name, State = true, MobileColumns = new MobileColumns(), GridColumns = new GridColumns(),
                StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            db.Save(o);
            return o;
        }

        static RMonitoringRule rule() => new RMonitoringRule { ID = Guid.NewGuid(), Parameter = "Speed", Condition = RMonitoringRuleCondition.MoreThan,
            Value = "60", ValueType = typeof(double).FullName, State = true, Templates = new Dictionary<string, string> { ["default"] = "{Speed}" },
            NotifyUsers = new Dictionary<int, RMonitoringNotifyType>() };

        [PostgresFact]
        public void New_rules_are_listed_in_their_organisation_with_their_state_change_link()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg o;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                o = org(db, "api rules org");
            var first = rule();
            var second = rule();
            first.ChangeStateRuleID = second.ID;
            first.ChangeStateRuleTo = false;

            using (var adapter = new MRulesAdapter(new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres)))
                adapter.Update(o.ID, new[] { first, second });

            using (var adapter = new MRulesAdapter(new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres)))
            {
                var back = adapter.Enum(o.ID);
                Assert.Equal(new[] { first.ID, second.ID }.OrderBy(p => p), back.Select(p => p.ID).OrderBy(p => p));
                var linked = back.Single(p => p.ID == first.ID);
                Assert.Equal(second.ID, linked.ChangeStateRuleID);
                Assert.Equal(false, linked.ChangeStateRuleTo);
            }
        }

        [PostgresFact]
        public void A_user_updated_in_one_organisation_keeps_its_role_in_another_and_its_allowed_cars()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg here, other;
            DBRole role;
            DBCar car;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                here = org(db, "api users org");
                other = org(db, "api users other org");
                db.Save(role = new DBRole { Name = "api dispatchers", Color = "00ff00", Rights = new[] { RoleRights.CarView } });
                db.Save(car = new DBCar { Name = "Truck", IDC = here.ID, IDDEV = 4713, Type = GarraTix.GroupNodeType.Element });
            }
            var cache = Fake<ICacheStore>.Create(new Dictionary<string, Func<object[], object>>());
            var user = new RUser { Login = "api-" + Guid.NewGuid().ToString("N"), State = true, Mail = "", IDRoles = new[] { role.UID } };
            using (var adapter = new UsersAdapter(new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres), cache))
                user = adapter.Update(here.ID, user, "secret");
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                db.Save(new DBOrgRole { IDC = other.ID, IDROLE = role.ID, IDUSER = db.Users.Single(p => p.UID == user.ID).ID, _Created = DateTime.UtcNow });

            user.Restrictions = new RUserRestriction { AllowedCars = new[] { car.UID } };
            using (var adapter = new UsersAdapter(new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres), cache))
            {
                adapter.Update(here.ID, user, null);
                Assert.Equal(new[] { car.UID }, adapter.Enum(here.ID).Single(p => p.ID == user.ID).Restrictions?.AllowedCars);
            }
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                Assert.Equal(new int?[] { here.ID, other.ID }.OrderBy(p => p),
                    db.OrgRoles.Where(p => p.Role.UID == role.UID).Select(p => p.IDC).ToArray().OrderBy(p => p));
        }
    }
}
