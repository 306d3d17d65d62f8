using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoGRAPHFieldsProcessing;
using AutoGRAPHFieldsProcessing.UI;
using GarraTix;
using GarraTix.ModuleProviders;
using KML;
using Xunit;

namespace Tests.Part014
{
    /// <summary>
    /// 014: the fields processing panel's computation (FieldsProcessing.FieldsComputing) over a device's track across a
    /// field, through the host's viewer, registry and module providers: the field's processed area per divider and per
    /// implement; and the panel's refusal with no device selected.
    /// </summary>
    public class FieldsProcessingJobTests
    {
        private const double Lat0 = 55.0, Lng0 = 37.0;
        private static readonly double LatPerM = 1 / 111132.954, LngPerM = 1 / (111319.49 * Math.Cos(Lat0 * Math.PI / 180));

        private static Coordinates At(double eastM, double northM) => new Coordinates(Lng0 + eastM * LngPerM, Lat0 + northM * LatPerM, 0);

        // the host's viewer: the device's n records, a second apart, every 5 m along y = 50 from x = 0, all in the field
        private static IViewerProvider TrackViewer(DateTime start, int n, Guid field) => Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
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
            var viewer = TrackViewer(start, n, field);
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

        // 014: the module's toolbar button shows the panel the module made, before any settings change reached it.
        [Fact]
        public void TheToolbarButtonShowsTheModulesPanel()
        {
            var shown = new List<int>();
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_CommonDataFolder"] = a => System.IO.Path.GetTempPath(),
                ["SetPanelVisibility"] = a => { shown.Add((int)a[0]); return null; },
            });
            var module = new AutoGRAPHFieldsProcessing.UI.FieldsProcessingModule();
            module.GetModuleControls(shell, SettingsType.ModuleTabs, ElementType.Element, default, null, new IAutoGRAPHSettings[] { new ModIndSettings() }, null, null);
            var button = (AGBarButton)Assert.Single(module.GetModuleBarItems(shell, default, 0));
            button.ShellProvider = shell;

            button.OnItemClick();

            Assert.Equal(new[] { 0 }, shown);
        }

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
            var viewer = TrackViewer(start, n, field);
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

        // 014, per implement: a telemetry log entry with no implement (one detached from 08:00:10 to 08:00:20) is passed
        // over; the implements before and after it keep their own spans.
        [Fact]
        public void AnEntryWithoutAnImplementInTheTelemetryLogIsPassedOver()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            var start = new DateTime(2026, 5, 1, 8, 0, 0, DateTimeKind.Utc);
            var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetPropsTable"] = x =>
                {
                    var table = new PropertyTable();
                    table.addEntry(new PropertyTableItem(null, start.AddSeconds(10), a));
                    table.addEntry(new PropertyTableItem(start.AddSeconds(10), start.AddSeconds(20), null));
                    table.addEntry(new PropertyTableItem(start.AddSeconds(20), null, b));
                    ((RegistryProperty)x[3]).value = table;
                    return null;
                },
            });
            var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_PropertiesRegistry"] = x => registry,
                ["GetDeviceTimeZone"] = x => TimeZoneInfo.Utc,
            });

            var map = (Dictionary<Guid, List<ReportTimeSpan>>)typeof(FieldsProcessing).GetMethod("BuildTimeSpanMap", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { shell, Guid.NewGuid(), new ReportTimeSpan(start.AddHours(-1), start.AddHours(1)) });

            Assert.Equal(new[] { a, b }.OrderBy(g => g), map.Keys.OrderBy(g => g));
            Assert.Equal((start.AddHours(-1), start.AddSeconds(10)), (map[a][0].startDateTime, map[a][0].endDateTime));
            Assert.Equal((start.AddSeconds(20), start.AddHours(1)), (Assert.Single(map[b]).startDateTime, map[b][0].endDateTime));
        }
    }
}
