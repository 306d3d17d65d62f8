using System;
using System.Collections.Generic;
using System.Linq;
using DBLayer;
using EntityFramework.Extensions;
using GarraTix;
using Tests.Common;
using Xunit;

namespace Tests.Part056
{
    [Collection("PostgreSQL")]
    public class StorageTests
    {
        private static DBStorage storage()
        {
            MigratedDatabase.EnsureDatabase();
            return new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres);
        }

        private static DBESGeo geo(string service, string name) =>
            new DBESGeo { Service = service, Name = name, _Updated = DateTime.UtcNow };

        [PostgresFact]
        public void Save_StoresAnEntityThroughItsValueConversionsAndReadsItBack()
        {
            var updated = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            var item = new DBESGeo
            {
                Service = "save", Name = "Depot", Lat = 55.7512345, Lng = 37.6178901, _Updated = updated,
                Props = new Dictionary<string, object> { ["kind"] = "depot" }
            };
            using (var db = storage())
                db.Save(item);

            using (var db = storage())
            {
                var back = db.ESGeos.Single(p => p.ID == item.ID);
                Assert.NotEqual(Guid.Empty, back.UID);
                Assert.Equal(item.UID, back.UID);
                Assert.Equal(55.7512345, back.Lat, 7);
                Assert.Equal(37.6178901, back.Lng, 7);
                Assert.Equal(updated, back._Updated);
                Assert.Equal(DateTimeKind.Utc, back._Updated.Kind);
                Assert.Equal("depot", back.Props["kind"]);
                Assert.StartsWith("{\"Value\":", db.Query<string>("select \"Props\" from \"ESGeo\" where \"ID\" = @ID", new { item.ID }).Single());
            }
        }

        [PostgresFact]
        public void DeleteByQuery_DeletesTheQueuedQueriesRowsOnlyOnExecute()
        {
            int[] kept;
            using (var db = storage())
            {
                db.Save(new[] { geo("del-a", "1"), geo("del-a", "2"), geo("del-b", "x"), geo("del-b", "y"), geo("del-c", "x") });
                kept = db.ESGeos.Where(p => p.Service == "del-b" && p.Name == "y" || p.Service == "del-c").Select(p => p.ID).ToArray();

                var service = "del-a";
                var batch = db.DeleteByQuery(db.ESGeos.Where(p => p.Service == service))
                    .Then(db.ESGeos.Where(p => p.Service == "del-b" && p.Name == "x"));
                Assert.Equal(5, db.ESGeos.Count(p => p.Service.StartsWith("del-")));

                Assert.Equal(3, batch.Execute());
            }
            using (var db = storage())
                Assert.Equal(kept.OrderBy(p => p), db.ESGeos.Where(p => p.Service.StartsWith("del-")).Select(p => p.ID).OrderBy(p => p).ToArray());
        }

        [PostgresFact]
        public void GetCars_TakesTheCarOfTheVirtualTreeNodeTheListNames()
        {
            DBCar car;
            DBCarList list;
            using (var db = storage())
            {
                var org = new DBOrg { Name = "car list", MobileColumns = MobileColumns.Default };
                db.Save(org);
                db.Save(car = new DBCar { Name = "Truck", IDC = org.ID, IDDEV = 4714, Type = GroupNodeType.Element });
                var tree = new DBVirtualTreeCar { Name = "Fleet", IDC = org.ID };
                db.Save(tree);
                var root = new DBVirtualTreeCarItem { IDTREE = tree.ID, Name = "All" };
                db.Save(root);
                var node = new DBVirtualTreeCarItem { IDTREE = tree.ID, IDP = root.ID, IDITEM = car.ID, Name = "Truck" };
                db.Save(node);
                db.Save(list = new DBCarList { Name = "Weekly", IDC = org.ID });
                db.Save(new DBCarListVItem { IDCL = list.ID, IDOBJECT = node.ID });
            }

            using (var db = storage())
                Assert.Equal(new[] { car.ID }, db.CarLists.Find(list.ID).GetCars(db).All.Select(p => p.ID));
        }
    }
}
