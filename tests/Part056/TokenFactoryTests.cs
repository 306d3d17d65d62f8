using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using DBLayer.Interfaces;
using Shared;
using Tests.Common;
using Xunit;

namespace Tests.Part056
{
    /// <summary>
    /// One-time links saved to the migrated PostgreSQL database by a user with link rights in one organisation: the
    /// link's user and the link edited are those of that organisation.
    /// </summary>
    [Collection("PostgreSQL")]
    public class TokenFactoryTests
    {
        private static DBStorage storage()
        {
            MigratedDatabase.EnsureDatabase();
            return new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres);
        }

        /// <summary>
        /// An organisation and a user with a role in it (a user the one-time link form lists for it).
        /// </summary>
        private static (DBOrg org, DBUser user) orgWithUser(DBStorage db, string name)
        {
            var org = new DBOrg { Name = name, State = true, MobileColumns = new MobileColumns(), GridColumns = new GridColumns(),
                StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            db.Save(org);
            var role = new DBRole { Name = name + " viewers", Color = "00ff00", Rights = new[] { RoleRights.CarView } };
            db.Save(role);
            var user = new DBUser { Login = "tk-" + Guid.NewGuid().ToString("N"), FIO = "Viewer", State = true, InterfaceTheme = "", Action = new UserActionItems() };
            db.Save(user);
            db.Save(new DBOrgRole { IDC = org.ID, IDROLE = role.ID, IDUSER = user.ID, _Created = DateTime.UtcNow });
            return (org, user);
        }

        /// <summary>
        /// A user with link rights in the given organisation only (AllowedOrg as 066's UserInfo answers it).
        /// </summary>
        private static IUserInfo linksIn(DBOrg org) => Fake<IUserInfo>.Create(new Dictionary<string, Func<object[], object>>
        {
            ["AllowedOrg"] = a =>
            {
                var allowed = (int)a[1] == org.ID;
                Validators.ThrowIfNot(allowed || !(bool)a[2], "Access denied");
                return allowed ? new AllowedOrgItem(org, null, new OrgUserItem[0], new Dictionary<string, string>()) : null;
            },
        });

        private static MakeTokenModelEx link(DBOrg org, DBUser user, int tokenId = 0) =>
            new MakeTokenModelEx { id = org.ID.ToString(), iduser = user.ID, tokenId = tokenId, carPelriMex = new int[0] };

        [PostgresFact]
        public void A_link_for_a_user_of_the_organisation_carries_that_users_login()
        {
            DBOrg org;
            DBUser user;
            using (var db = storage())
                (org, user) = orgWithUser(db, "links org");

            Guid uid;
            using (var db = storage())
                uid = TokenFactory.Update(db, linksIn(org), TimeSpan.Zero, link(org, user));

            using (var db = storage())
            {
                var token = db.Tokens.Single(p => p.UID == uid);
                Assert.Equal(user.ID, token.IDUSER);
                Assert.Equal(user.Login, token.Value.Login);
                Assert.Equal(org.ID, token.Value.IDORG);
            }
        }

        [PostgresFact]
        public void A_link_for_a_user_of_another_organisation_is_refused()
        {
            DBOrg mine, theirs;
            DBUser stranger;
            using (var db = storage())
            {
                (mine, _) = orgWithUser(db, "links my org");
                (theirs, stranger) = orgWithUser(db, "links their org");
            }

            using (var db = storage())
                Assert.ThrowsAny<Exception>(() => TokenFactory.Update(db, linksIn(mine), TimeSpan.Zero, link(mine, stranger)));
            using (var db = storage())
                Assert.False(db.Tokens.Any(p => p.IDUSER == stranger.ID));
        }

        [PostgresFact]
        public void Another_organisations_link_is_not_rewritten()
        {
            DBOrg mine, theirs;
            DBUser me, them;
            using (var db = storage())
            {
                (mine, me) = orgWithUser(db, "links my second org");
                (theirs, them) = orgWithUser(db, "links their second org");
            }
            int theirToken;
            using (var db = storage())
            {
                TokenFactory.Update(db, linksIn(theirs), TimeSpan.Zero, link(theirs, them));
                theirToken = db.Tokens.Single(p => p.IDUSER == them.ID).ID;
            }

            using (var db = storage())
                Assert.ThrowsAny<Exception>(() => TokenFactory.Update(db, linksIn(mine), TimeSpan.Zero, link(mine, me, theirToken)));
            using (var db = storage())
            {
                var token = db.Tokens.Single(p => p.ID == theirToken);
                Assert.Equal(them.ID, token.IDUSER);
                Assert.Equal(theirs.ID, token.Value.IDORG);
            }
        }
    }
}
