using System;
using System.Collections.Generic;
using System.Linq;
using DBHandler;
using GarraTix;
using SelriMex;
using Xunit;

namespace Tests.Part020
{
    public class SyncRouteTests
    {
        [Fact]
        public void A_vehicles_routes_fill_its_tables_skipping_blank_texts_and_reporting_unknown_routes()
        {
            var route = new TELSAFENRoute("R7", 7) { node = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "R7") };
            var vehicle = new TELSAFENVehicle("Truck", 1, 4711, "A001", "", "");
            var day = new DateTime(2024, 5, 1);
            var errors = new List<string>();

            vehicle.CreateRoutes(new[]
            {
                new DBRouteTableItem { RouteListID = 7, Grafik = " ", Smena = "night", DTBegin = day, DTEnd = day.AddDays(1) },
                new DBRouteTableItem { RouteListID = 0, Grafik = "x", Smena = "x" },
                new DBRouteTableItem { RouteListID = 9, Grafik = "x", Smena = "x" },
            }, new Dictionary<int, TELSAFENRoute> { { 7, route } }, "no route {0}", errors);

            Assert.Equal(route.node.GUID, Assert.Single(vehicle.routeTable.Entries).value);
            Assert.Empty(vehicle.graphicTable.Entries);
            Assert.Equal("night", Assert.Single(vehicle.shiftTable.Entries).value);
            Assert.Equal(new[] { "no route 9" }, errors);
        }
    }
}
