using System;
using System.Linq;
using DBLayer;
using GarraTix;
using Map.Extensions.Models;
using Newtonsoft.Json;
using Tests.Common;
using Xunit;

namespace Tests.Part066
{
    /// <summary>
    /// The app editor's posted form saved to the migrated PostgreSQL database, then listed as the app list shows it.
    /// </summary>
    [Collection("PostgreSQL")]
    public class AppEditTests
    {
        sealed class Urls : AutoGRAPH.Extensions.IUrlFactory
        {
            public string ImageLoading => "";
            public string StatusIcons => "";
            public string ImplementIcons => "";
            public string DriverIcons => "";
            public string GeofenceIcons => "";
            public string TaskIcons => "";
            public string GetImage(ElementType elementType, MainImageProps mip, int opacity = 100) => "";
            public string Action(string action, string controller, object values = null) => "/" + controller + "/" + action;
        }

        [PostgresFact]
        public void A_saved_app_keeps_its_settings_and_links_its_organisation_and_group()
        {
            MigratedDatabase.EnsureDatabase();
            var org = new DBOrg { Name = "apps org", State = true, MobileColumns = new MobileColumns(),
                GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0] };
            var group = new DBOrgGroup { Name = "apps group" };
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                db.Save(org);
                db.Save(group);
            }
            // the form as posted: an organisation link, a group link (its ID negated), a blank key that is dropped
            var form = JsonConvert.DeserializeObject<AppEditModel>(JsonConvert.SerializeObject(new
            {
                Item = new { ID = 0, Name = "Fleet board", Template = "board", IDUSER = 0, State = true, ShowMode = 1, Icon = " bus " },
                Settings = new[] { new { ID = "zoom", Name = "12" }, new { ID = "", Name = "x" } },
                IncludeFont = true,
                AppOrgs = new[] { new { IDC = org.ID, ID = 0 }, new { IDC = -group.ID, ID = 0 } },
            }));

            int id;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
                id = form.Save(db);

            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                Assert.Equal(new[] { org.ID }, db.AppOrgs.Where(p => p.IDAPP == id).Select(p => p.IDC).ToArray());
                Assert.Equal(new[] { group.ID }, db.AppOrgGroups.Where(p => p.IDAPP == id).Select(p => p.IDG).ToArray());
                var item = JAppItemModel.Load(db, org.ID, new Urls()).Single(p => p.ID == id);
                Assert.Equal("zoom", Assert.Single(item.Props).ID);
                Assert.True(item.IncludeFont);
                Assert.False(item.IncludeMapProviders);
                Assert.Equal("bus", item.Icon);
                Assert.False(item.NoAccess);
            }
        }
    }
}
