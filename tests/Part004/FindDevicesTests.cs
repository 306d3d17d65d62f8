using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Service;
using DBLayer;
using DBLayer.Interfaces;
using Tests.Common;
using Xunit;

namespace Tests.Part004
{
    [Collection("PostgreSQL")]
    public class FindDevicesTests
    {
        [PostgresFact]
        public void The_devices_found_are_the_first_matches_however_far_down_the_list_they_are()
        {
            MigratedDatabase.EnsureDatabase();
            DBOrg org;
            using (var db = new DBStorage(PostgresFactAttribute.ConnectionString, SupportedDBType.Postgres))
            {
                db.Save(org = new DBOrg { Name = "find devices org", State = true, MobileColumns = new MobileColumns(), GridColumns = new GridColumns(),
                    StatusColumns = new StatusColumns(), ShowProperties = new string[0] });
                foreach (var serial in new[] { 5101, 5102, 5103, 5104, 5105, 5106 })
                    db.Save(new DBCar { Name = "Truck " + serial, IDC = org.ID, IDDEV = serial, Type = GarraTix.GroupNodeType.Element });
            }

            // the organisation's settings and an unrestricted user, as the service hands them to the wrapper
            var handler = (ZennoDor.InstalledModule)FormatterServices.GetUninitializedObject(typeof(ZennoDor.InstalledModule));
            handler.ShellProvider = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>());
            var settings = Fake<IGlobalSettings>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_ID"] = _ => org.ID,
                ["get_UID"] = _ => org.UID,
                ["get_CurrentDataHandler"] = _ => handler,
                ["GetTripSelectorSettings"] = _ => new Dictionary<Guid, GarraTix.Classes.NameItem[]>(),
            });
            var user = Fake<IUserInfo>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Restrictions"] = _ => new UserRestrictions(new DBUser()),
                ["get_VirtualTreePelriMex"] = _ => new Dictionary<int, int>(),
            });
            var before = ZennoDor.Classes.GlobalSettings.Container;
            ZennoDor.Classes.GlobalSettings.Container = MigratedDatabase.Resolver();
            try
            {
                var api = new ServiceAPIWrapper(Fake<Billing.IBillingManager>.Create(new Dictionary<string, Func<object[], object>>()), null, null,
                    Fake<PerformanceCounters.IPerformanceCounters>.Create(new Dictionary<string, Func<object[], object>>()), NLog.LogManager.GetLogger("test"))
                    .With(settings, user, TimeZoneInfo.Utc);

                // the two last devices of six, two asked for
                var found = api.FindDevices(null, new[] { 5105, 5106 }, null, 2);
                Assert.Equal(new[] { 5105, 5106 }, found.Select(p => p.Item.Serial).OrderBy(p => p));
                Assert.Single(api.FindDevices(null, new[] { 5105, 5106 }, null, 1));
            }
            finally
            {
                ZennoDor.Classes.GlobalSettings.Container = before;
            }
        }
    }
}
