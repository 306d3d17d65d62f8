using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using GarraTix;
using KML;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ProcessedAreaCalculation;

namespace Tests.Part035
{
    // The processed-area calculation of a field: an implement's passes over a square polygon are laid on the
    // polygon's grid; the ground a pass covers counts as covered, ground passed over again as overlap, and
    // what lies outside the polygon not at all.
    public class ProcessedAreaTests
    {
        // the shell answers the polygon's element and the implement's units, as the program's shell does
        private sealed class Shell : RealProxy
        {
            private readonly ElementNode polygon;
            private readonly Unit unit;

            public Shell(ElementNode polygon, Unit unit) : base(typeof(IZennoDor))
            {
                this.polygon = polygon;
                this.unit = unit;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = call.MethodName == nameof(IZennoDor.GetElementNodeInfo) ? polygon
                    : call.MethodName == nameof(IZennoDor.GetMySettings) ? new IAutoGRAPHSettings[] { new GrpComSettings { Units = new[] { unit } } }
                    : (object)null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private const double Lat0 = 55, Lng0 = 37, Side = 0.01;
        private static readonly DateTime T0 = new DateTime(2024, 5, 1, 8, 0, 0);
        private static readonly Guid FieldId = Guid.NewGuid(), ImplementId = Guid.NewGuid();

        private static Area Calculate(params ImplementTrack[] passes)
        {
            var outline = new[] { new KMLSinglePoint(Lat0, Lng0), new KMLSinglePoint(Lat0, Lng0 + Side), new KMLSinglePoint(Lat0 + Side, Lng0 + Side), new KMLSinglePoint(Lat0 + Side, Lng0) };
            var geoFence = new AgGeoFence();
            geoFence.GeoObjects.Add(new AgGeoObjectPolygon(new KMLPolygon(Guid.NewGuid(), "Field", null, outline)));
            var field = new ElementNode("Field") { geoCache = new GeoCache { GeoFence = geoFence } };
            var shell = (IZennoDor)new Shell(field, new Unit { Name = "Sprayer", Width = 20 }).GetTransparentProxy();
            var device = new DeviceTrack(Guid.NewGuid(), passes);
            return new ProcessedAreaCalculationHybrid(shell).CalculateArea(FieldId, new[] { device }, false).CommomArea;
        }

        // a pass from west to east (or back) along the middle of the field, starting and ending outside it
        private static ImplementTrack Pass(int minutes, bool back)
        {
            var points = Enumerable.Range(0, 15).Select(i => new TrackPoint
            {
                udt = T0.AddMinutes(minutes).AddSeconds(10 * i),
                coordinates = new Coordinates(Lng0 - 0.002 + 0.001 * (back ? 14 - i : i), Lat0 + Side / 2, 0),
                implements = 1
            }).ToArray();
            return new ImplementTrack(ImplementId, FieldId, points, true);
        }

        [Fact]
        public void OnePass_CoversItsWidthAcrossTheField_AndASecondPassOverlapsIt()
        {
            // the field: 0.01° square at 55°N, about 639 m east-west by 1113 m north-south
            double fieldWidth = 0.01 * Math.PI / 180 * 6378137 * Math.Cos(Lat0 * Math.PI / 180);

            Area once = Calculate(Pass(0, false));
            Assert.InRange(once.Total, 0.95 * fieldWidth * 1113, 1.05 * fieldWidth * 1113);
            // 20 m over the field's width: the parts of the pass outside the field don't count
            Assert.InRange(once.Complete, 0.9 * 20 * fieldWidth, 1.1 * 20 * fieldWidth);
            Assert.Equal(0, once.Overlap);

            Area twice = Calculate(Pass(0, false), Pass(10, true));
            Assert.InRange(twice.Complete, 0.95 * once.Complete, 1.05 * once.Complete);
            Assert.InRange(twice.Overlap, 0.9 * once.Complete, 1.1 * once.Complete);
            Assert.Equal(2, twice.MaxOverlapDepth);
        }
    }

    // The designer's check of a parameter's new name: the message of the first rule it breaks (non-Latin letters,
    // then the identifier's syntax, then reserved words, then another parameter's name); the parameter being
    // renamed is no duplicate of itself.
    public class ParameterNameCheckTests
    {
        private static DeviceDataHandlerSynchronizer Synchronizer()
        {
            var handler = new DeviceDataHandler
            {
                str_NameASCIISymbolsWarning = "ascii",
                str_InvalidParameterNameError = "syntax",
                str_SameParameterNameError = "duplicate",
                areaReservedNamesWarinig = "reserved {0}"
            };
            var sync = new DeviceDataHandlerSynchronizer(handler);
            sync.grpsAndPrms.Add(new DeviceParametersGroup { name = "Fuel" });
            sync.grpsAndPrms.Add(new DeviceParameter { name = "FuelLevel" });
            sync.grpsAndPrms.Add(new DeviceParameter { name = "Speed2" });
            return sync;
        }

        [Fact]
        public void NewName_GetsTheMessageOfTheFirstRuleItBreaks()
        {
            var sync = Synchronizer();
            string reserved = new DeviceDataHandler().reservedTitles[0];
            Assert.Equal("ascii", sync.checkParameterName("Speed2", "Уровень 1", ParamGroupType.Tank));
            Assert.Equal("syntax", sync.checkParameterName("Speed2", "1Level", ParamGroupType.Tank));
            Assert.Equal("reserved " + reserved, sync.checkParameterName("Speed2", reserved, ParamGroupType.Tank));
            Assert.Equal("duplicate", sync.checkParameterName("Speed2", "FuelLevel", ParamGroupType.Tank));
            Assert.Equal("", sync.checkParameterName("Speed2", "Level_2", ParamGroupType.Tank));
        }

        [Fact]
        public void RenamedParameter_IsNoDuplicateOfItself_ButAGroupNameIsNoParameter()
        {
            var sync = Synchronizer();
            Assert.Equal("", sync.checkParameterName("FuelLevel", "FuelLevel", ParamGroupType.Tank));
            // a new parameter (no old name) with a taken name is a duplicate; a group's name is free
            Assert.Equal("duplicate", sync.checkParameterName("", "Speed2", ParamGroupType.Tank));
            Assert.Equal("", sync.checkParameterName("", "Fuel", ParamGroupType.Tank));
        }
    }
}
