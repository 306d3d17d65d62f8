using System;
using System.Linq;
using CacheDataStore.MSSQL;
using DBLayer;
using DryIoc;
using GarraTix;
using NLog;
using Tests.Common;
using Xunit;

namespace Tests.Part053
{
    [Collection("PostgreSQL")]
    public class CacheLoadTests
    {
        private static DBStorage storage() => new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres);

        [PostgresFact]
        public void Find_GivesBackTheCarsStagesOfTheAskedStatusWithTheTripValuesKeptForThem()
        {
            MigratedDatabase.EnsureDatabase();
            var depot = Guid.NewGuid();
            var sd = new DateTime(2024, 3, 4, 10, 0, 0, DateTimeKind.Utc);
            var parms = new[]
            {
                new DevPrmInfo { name = "Speed", returnType = ReturnType.Double, creationIndex = 0 },
                new DevPrmInfo { name = "Driver", returnType = ReturnType.String, creationIndex = 1 }
            };
            DBOrg org;
            DBCar car;
            using (var db = storage())
            {
                db.Save(org = new DBOrg { Name = "cache", MobileColumns = MobileColumns.Default });
                db.Save(car = new DBCar { Name = "Truck", IDC = org.ID, IDDEV = 4711 });
                var trip = new DBCacheTrip
                {
                    IDCAR = car.ID, SD = sd, ED = sd.AddHours(2), Data = new byte[0], _Created = DateTime.UtcNow,
                    Params = parms.Select(p => new CacheParam { Name = p.name, AddValueType = p.addValueType }).ToArray()
                };
                db.Save(trip);
                var stage = new DBCacheStage { IDTRIP = trip.ID, Name = "GeoFences", Data = new byte[0] };
                db.Save(stage);
                // the stage the trip keeps (values as CDSTrips stores them), and one of another status
                db.Save(new DBCacheStageItem
                {
                    IDSTAGE = stage.ID, SD = sd.AddMinutes(10), ED = sd.AddMinutes(40), Status = 1, ID1 = depot, Caption = "Depot",
                    PStartLat = 55.75, PStartLng = 37.62, PEndLat = 55.76, PEndLng = 37.63,
                    Data = new CDSParameterConverter().ValuesSerialize(new Array[] { new[] { 61.5 }, new[] { "Ivanov" } }, parms, 0)
                });
                db.Save(new DBCacheStageItem { IDSTAGE = stage.ID, SD = sd.AddMinutes(50), ED = sd.AddMinutes(60), Status = 2, ID1 = Guid.NewGuid(), Caption = "Yard", Data = new byte[0] });
            }

            var c = new Container();
            c.RegisterDelegate(r => new DBStorageReadonly(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres));
            var found = new CDSLoad(c, LogManager.GetLogger("test"))
                .Find(org.ID, sd, sd.AddHours(2), "GeoFences", new Guid[0], new int[0], new[] { depot }, true);

            var cars = Assert.Single(found);
            Assert.Equal(car.UID, cars.Key);
            Assert.Equal(4711, cars.Value.Serial);
            var item = Assert.Single(cars.Value.Items);
            Assert.Equal(depot.ToString(), item.Status);
            Assert.Equal("Depot", item.Caption);
            Assert.Equal(sd.AddMinutes(10), item.SD);
            Assert.Equal(55.76, item.EndPoint.Lat, 6);
            Assert.Equal(61.5, item.Values["Speed" + AddValueType.None]);
            Assert.Equal("Ivanov", item.Values["Driver" + AddValueType.None]);
        }
    }
}
