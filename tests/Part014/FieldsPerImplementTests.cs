using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using AutoGRAPHFieldsProcessing.UI;
using GarraTix;
using GarraTix.ModuleProviders;
using KML;
using Xunit;

namespace Tests.Part014
{
    public class FieldsPerImplementTests
    {
        // An interface whose calls go to handlers by method name, given the call's arguments (others give defaults).
        private sealed class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object[], object>> handlers;
            private Fake(Dictionary<string, Func<object[], object>> handlers) : base(typeof(T)) => this.handlers = handlers;
            public static T Create(Dictionary<string, Func<object[], object>> handlers) => (T)new Fake<T>(handlers).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object result = handlers.TryGetValue(call.MethodName, out var handler) ? handler(call.Args)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        private const double Lat0 = 55.0, Lng0 = 37.0;
        private static readonly double LatPerM = 1 / 111132.954, LngPerM = 1 / (111319.49 * Math.Cos(Lat0 * Math.PI / 180));

        private static Coordinates At(double eastM, double northM) => new Coordinates(Lng0 + eastM * LngPerM, Lat0 + northM * LatPerM, 0);

        // 014, the panel's first divider ("Работа", per implement): the device's telemetry log attaches implement A (10 m)
        // until 08:00:10 and implement B (20 m) from then; the device crosses a 100 m field along its middle, a record
        // every 5 m and second. Each implement gets its own result, its swath its own width over the track it drew
        // (A to the record after its end, x = 0..55 m; B from there, x = 55..100 m).
        [Fact]
        public void EachImplementOfTheTelemetryLogGetsItsOwnSwathOnTheField()
        {
            Guid device = Guid.NewGuid(), field = Guid.NewGuid(), a = Guid.NewGuid(), b = Guid.NewGuid();
            var start = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            int n = 21;
            var polygon = new KMLPolygon(field, "field", null, new[] { At(0, 0), At(100, 0), At(100, 100), At(0, 100) }
                .Select(c => new KMLSinglePoint(c.latitude, c.longitude)));
            var calculation = Fake<IProcessedAreaCalculation>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetUnits"] = x => new[] { new Unit { Name = "bar", Width = (Guid)x[0] == a ? 10 : 20, Offset = 0 } },
            });
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetReportInfo"] = x =>
                {
                    var data = (DataArrays)x[4];
                    data.udt = Enumerable.Range(0, n).Select(i => start.AddSeconds(i)).ToArray();
                    data.crds = Enumerable.Range(0, n).Select(i => At(i * 5.0, 50)).ToArray();
                    data.llf = new CrdFiltration[n];
                    data.gfRaw = new Guid[1, n];
                    for (int i = 0; i < n; i++)
                        data.gfRaw[0, i] = field;
                    data.computeInfo = new InitComputeInfo { initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc } };
                    return null;
                },
            });
            var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetPropsTable"] = x =>
                {
                    var table = new PropertyTable();
                    table.addEntry(new PropertyTableItem(null, start.AddSeconds(10), a));
                    table.addEntry(new PropertyTableItem(start.AddSeconds(10), null, b));
                    ((RegistryProperty)x[3]).value = table;
                    return null;
                },
            });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Viewer"] = x => viewer,
                ["get_PropertiesRegistry"] = x => registry,
                ["GetDeviceTimeZone"] = x => TimeZoneInfo.Utc,
                ["GetElementNodeInfo"] = x => new GroupOrElementInfo(GroupNodeType.Element, (Guid)x[1], "node"),
                ["GetModulesGuidArray"] = x => new[] { Guid.NewGuid() },
                ["GetModuleInfo"] = x => new ModuleInfo { module = calculation },
                ["GetKMLObjectWithOutStyle"] = x => polygon,
            });

            var fields = new FieldsProcessing(shell).FieldsComputing(new[] { field }, new[] { device },
                new ReportTimeSpan(start.AddHours(-1), start.AddHours(1)), SourceType.Default, ElementType.Wr).ToList();

            Assert.Equal(2, fields.Count);
            var byImplement = fields.ToDictionary(f => Assert.Single(Assert.Single(f.DevicesImplements).Implements).ImplementId);
            Assert.InRange(byImplement[a].ComplSquare, 450, 650);
            Assert.InRange(byImplement[b].ComplSquare, 780, 1050);
        }
    }
}
