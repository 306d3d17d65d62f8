using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using AutoGRAPHFieldsProcessing;
using AutoGRAPHFieldsProcessing.UI;
using GarraTix;
using GarraTix.ModuleProviders;
using KML;
using Xunit;

namespace Tests.Part014
{
    public class FieldsProcessingJobTests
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

        // 014: a field (100 m square) crossed once by a device whose 10 m implement works along a straight track through
        // its middle: the whole field's area is the field's, the processed part is the implement's swath within it; so for
        // the panel's whole-field divider and for its per-device one.
        [Theory]
        [InlineData(ElementType.Re)]
        [InlineData(ElementType.Dg)]
        public void FieldsProcessedAreaIsTheImplementsSwathWithinTheField(ElementType divider)
        {
            Guid device = Guid.NewGuid(), field = Guid.NewGuid(), implement = Guid.NewGuid();
            var start = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            int n = 21; // a record every 5 m from x = 0 to x = 100, along y = 50
            var polygon = new KMLPolygon(field, "field", null, new[] { At(0, 0), At(100, 0), At(100, 100), At(0, 100) }
                .Select(c => new KMLSinglePoint(c.latitude, c.longitude)));

            var calculation = Fake<IProcessedAreaCalculation>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetUnits"] = a => new[] { new Unit { Name = "bar", Width = 10, Offset = 0 } },
            });
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetReportInfo"] = a =>
                {
                    var data = (DataArrays)a[4];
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
                // the device's telemetry log: the implement is attached all along
                ["GetPropsTable"] = a =>
                {
                    var table = new PropertyTable();
                    table.addEntry(new PropertyTableItem(null, null, implement));
                    ((RegistryProperty)a[3]).value = table;
                    return null;
                },
            });
            var moduleGuid = Guid.NewGuid();
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Viewer"] = a => viewer,
                ["get_PropertiesRegistry"] = a => registry,
                ["GetDeviceTimeZone"] = a => TimeZoneInfo.Utc,
                ["GetElementNodeInfo"] = a => new GroupOrElementInfo(GroupNodeType.Element, (Guid)a[1], "node"),
                ["GetModulesGuidArray"] = a => new[] { moduleGuid },
                ["GetModuleInfo"] = a => new ModuleInfo { module = calculation },
                ["GetKMLObjectWithOutStyle"] = a => polygon,
            });

            var fields = new FieldsProcessing(shell).FieldsComputing(new[] { field }, new[] { device },
                new ReportTimeSpan(start.AddHours(-1), start.AddHours(1)), SourceType.Default, divider).ToList();

            var result = Assert.Single(fields);
            Assert.InRange(result.TotalSquare, 9500, 10500);
            Assert.InRange(result.ComplSquare, 850, 1150);
            Assert.Equal(device, Assert.Single(result.DevicesImplements).Guid);
        }

        // 014: a calculation asked for with no device selected is refused, and the panel says so where its user sees it
        // (the status item on the panel's bar).
        [Fact]
        public void CalculationWithNoDeviceSelectedIsRefusedOnThePanelsBar()
        {
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetSelectedDSDevices"] = a => new Guid[0],
            });
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_Viewer"] = a => viewer,
                ["get_CommonDataFolder"] = a => System.IO.Path.GetTempPath(),
            });
            using var panel = new FieldsProcessingPanel(shell, new ModIndSettings());
            const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            object worker = typeof(FieldsProcessingPanel).GetField("calculationWorker", Private).GetValue(panel);

            typeof(FieldsProcessingPanel).GetMethod("CalculationThreadWork", Private)
                .Invoke(panel, new[] { worker, new System.ComponentModel.DoWorkEventArgs(null) });

            var status = (DevExpress.XtraBars.BarStaticItem)typeof(FieldsProcessingPanel).GetField("barStaticItem", Private).GetValue(panel);
            var bar = (DevExpress.XtraBars.Bar)typeof(FieldsProcessingPanel).GetField("toolBar", Private).GetValue(panel);
            Assert.Equal(panel.StrDevicesNotSelected, status.Caption);
            Assert.Contains(status, bar.Items.Cast<object>());
        }
    }
}
