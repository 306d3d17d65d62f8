using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using DBLayer.Interfaces;
using Map.Extensions.Models;
using Newtonsoft.Json;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// The user editor's posted form saved to the migrated PostgreSQL database by an administrator.
    /// </summary>
    [Collection("PostgreSQL")]
    public class UserEditTests
    {
        [PostgresFact]
        public void A_new_password_ends_the_users_sign_in_tokens()
        {
            MigratedDatabase.EnsureDatabase();
            var user = new DBUser { Login = "ue-" + Guid.NewGuid().ToString("N"), FIO = "Driver", State = true, InterfaceTheme = "", Action = new UserActionItems() };
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                db.Save(user);
                db.Save(new DBUserToken { UID = Guid.NewGuid(), Token = Guid.NewGuid().ToString("N"), IDUSER = user.ID, DeviceUID = "", UserAgent = "", LastAddress = "" });
            }
            var admin = Fake<IUserInfo>.Create(new Dictionary<string, Func<object[], object>> { ["HasGlobalRight"] = a => true, ["HasRight"] = a => true });
            var form = JsonConvert.DeserializeObject<UserEditModel>(JsonConvert.SerializeObject(new
            {
                User = new { user.ID, user.Login, Pass = "new secret", FIO = "Driver", State = true, InterfaceTheme = "", Action = new { Items = new { } } },
                OrgRoles = new object[0],
                timeShowPopup = 5,
            }));

            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                form.Save(db, new JOrgProperty[0], admin, Fake<Shared.ICacheStore>.Create(new Dictionary<string, Func<object[], object>>()), null);

            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                Assert.False(db.UserTokens.Any(p => p.IDUSER == user.ID));
        }
    }
}
