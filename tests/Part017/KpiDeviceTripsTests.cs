// Part 017 and 010 on a picked device's downloaded day, with the program's modules in one host's settings (036
// GlobalSettings, linked by the host's getPossibleLinks) and the root group's parameters that
// tests/Part036/Trips/set-trip-parameters.csx writes: the KPI run asks the trips selector's provider for the device's trips
// over the period (source Original on the data base, as 017 MainPanel.RestartCalculationsInternal asks) and the data
// handler computes them from the day files; the KPI bar chart lists the device's trip parameters as its panel's binding
// reads them (the shell's GetDeviceDataHandlersDevPrmInfo, kind Speed) and totals each checked one's trip column (its
// creation index); the dashboard's speed gauge shows the device's final "Speed Last" of that run. The handler's trip list
// gave Speed, whose last value goes to the final only, a trip row: the KPI listed Speed, and the rows after it pointed one
// column on (Dist's at TotalDistance's, TotalDistance's past the arrays). A device's two days are both read: the report
// engine takes its sources newest first (035 GetNeededSourceInfoArray gave them oldest first, and the data base's sources had no
// time to order them by: the folder's listing order decided which days a device kept).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BINParser;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part017
{
	public class KpiDeviceTripsTests : Tests.Common.ComputedParameters, IDisposable
	{
		private readonly string data = Path.Combine(Path.GetTempPath(), "kpitrips_" + Guid.NewGuid().ToString("N"));
		private readonly ZennoDor.UI.Classes.GlobalSettings previous = AppBootstrap.AppSettings;

		public new void Dispose()
		{
			AppBootstrap.AppSettings = previous;
			base.Dispose();
			Directory.Delete(data, true);
		}

		private static readonly DateTime Day = new DateTime(2024, 3, 14, 0, 0, 0, DateTimeKind.Utc);

		// a sample day (as stubs/TrackingServer/sample_days.py writes it): 12 records from 01:00 every 5 minutes, each
		// 0.001 degrees north and east of the one before; the device's days written newest first, each file's time its day's
		private static (double lat, double lon)[] WriteDays(string folder, int serial, double lat, double lon, int days)
		{
			(double lat, double lon)[] fixes = null;
			for (int day = days - 1; day >= 0; day--)
				fixes = WriteDay(folder, serial, lat, lon, Day.AddDays(day));
			return fixes;
		}

		private static (double lat, double lon)[] WriteDay(string folder, int serial, double lat, double lon, DateTime day)
		{
			var dir = Path.Combine(folder, serial.ToString("D7"));
			Directory.CreateDirectory(dir);
			var fixes = Enumerable.Range(0, 12).Select(i => (lat + i / 1000.0, lon + i / 1000.0)).ToArray();
			using (var fs = File.Create(Path.Combine(dir, serial.ToString("D7") + "-" + day.ToString("yyMMdd") + ".bin")))
				for (int i = 0; i < fixes.Length; i++)
					new DeviceRecord { TypeId = RecordType.Main, DT = day.AddHours(1).AddMinutes(5 * i), DATA_1 = (long)Math.Round(fixes[i].Item1 * 1e6), DATA_2 = (long)Math.Round(fixes[i].Item2 * 1e6) }.WriteEntireRecord(fs);
			File.SetLastWriteTimeUtc(Path.Combine(dir, serial.ToString("D7") + "-" + day.ToString("yyMMdd") + ".bin"), day.AddDays(1));
			return fixes;
		}

		private static double Metres((double lat, double lon) a, (double lat, double lon) b)
		{
			double rad = Math.PI / 180, h = Math.Pow(Math.Sin((b.lat - a.lat) * rad / 2), 2) + Math.Cos(a.lat * rad) * Math.Cos(b.lat * rad) * Math.Pow(Math.Sin((b.lon - a.lon) * rad / 2), 2);
			return 2 * 6371000 * Math.Asin(Math.Sqrt(h));
		}

		[Fact]
		public void ThePickedDevicesDays_GiveTheKpiBarItsDistanceAndTheDashboardItsLastSpeed()
		{
			var fixes = WriteDays(data, 1001, 55.75, 37.61, 4);
			WriteDays(data, 1002, 59.93, 30.31, 4);
			// the scheme: a root group with devices 1001 and 1002, the program's modules and the KPI charts
			var scheme = new Tests.Common.TwoDeviceScheme(data, new AutoGRAPHKPI.ChartsViewer());
			var (root, cars, dataBase, handler, selector, trips, kpi) = (scheme.Root, scheme.Cars, scheme.DataBase, scheme.Handler, scheme.Selector, scheme.Trips, scheme.Viewer);
			// the root group's parameters as the script writes them, compiled as the scheme's load compiles them
			DeviceParameter Prm(string name, DevPrmsType list, string expression)
			{
				var p = new DeviceParameter { name = name, list = list, returnType = ReturnType.Double, expression = expression, format = "F1", forceToDB = true, groupName = "Main", totalValueType = TotalValueType.tripBased };
				p.validateSettings();
				return p;
			}
			var speed = Prm("Speed", DevPrmsType.crdDependTabPrm, "NextSpeed");
			var dist = Prm("Dist", DevPrmsType.crdDependTabPrm, "Distance");
			speed.settings.usingInTotal = dist.settings.usingInTotal = true;
			speed.settings.addToFinal = AddToTotal.LastVal;
			dist.settings.addToTrip = AddToTotal.DiffVal;
			var calc = root.GrpComSettings.Settings.Values.SelectMany(s => s).OfType<CalcPrmsSettings>().Single();
			calc.parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "Main" }, speed, dist, Prm("TotalDistance", DevPrmsType.indepTripPrm, "Distance") };
			calc.createValuators(new System.Runtime.Loader.AssemblyLoadContext("KpiTrips"), null, new CorrByPrmsSettings(), true, new List<string>());

			// the KPI run for the picked device 1001 over its four days
			var kpiShell = (GarraTix.UI.IZennoDor)kpi.ShellProvider;
			var device = kpiShell.GetElementNodes(ElementType.Device, Guid.Empty, true).First(n => n.GUID == cars[0].GUID);
			var arrays = new DataArrays();
			var run = trips.ShellProvider.TripsSelector.GetReportInfo(selector.GUID, device.GUID, null, true, arrays,
				new SourceInfo { sourceType = SourceType.Original, dataBaseGuid = dataBase.GUID }, new ReportTimeSpan(Day, Day.AddDays(4)), -1, null,
				h => new[] { new ImplementTimeSpan(Day, Day.AddDays(4)) }, ImagesSize.Px24, ImagesSize.Px24, null, null, null, null, null, null, false, null, false);

			// the chart's list, as the panel's binding loads it, and its bars for both ticked: each one's trip column
			var bar = new AutoGRAPHKPI.ParameterBarElements();
			bar.LoadParameterGroups(kpiShell.GetDeviceDataHandlersDevPrmInfo(device.GUID, DevPrmsType.Speed, ImagesSize.Px24).First().Value,
				kpiShell.GetDeviceDataHandlersDevPrmInfo(device.GUID, DevPrmsType.NKD, ImagesSize.Px24).First().Value);
			var flags = BindingFlags.NonPublic | BindingFlags.Instance;
			var list = (CheckedComboBoxEdit)typeof(AutoGRAPHKPI.ParameterBarElements).GetField("comboParm", flags).GetValue(bar);
			Assert.Equal(new[] { "Dist", "TotalDistance" }, ((LookUpEditItem[])list.Properties.DataSource).Select(i => i.Value));
			list.EditValue = "Dist, TotalDistance";
			bar.ShowData(new Dictionary<GroupOrElementInfo, DataArrays> { [device] = arrays }, AutoGRAPHKPI.ByType.ByDevice);
			var series = ((ChartControl)typeof(AutoGRAPHKPI.ParameterBarElements).GetField("chartControl", flags).GetValue(bar)).Series;
			Assert.Equal(new[] { "Dist", "TotalDistance" }, series.Select(s => s.Name));
			// the distance of the four days, one trip over the period's one span (the haversine on a 6371 km sphere): each
			// day's, and the way back to the start between days
			double distance = 4 * Enumerable.Range(1, fixes.Length - 1).Sum(i => Metres(fixes[i - 1], fixes[i])) + 3 * Metres(fixes[11], fixes[0]);
			Assert.All(series, s =>
			{
				var point = Assert.Single(s.Points);
				Assert.Equal("Car1001", point.Argument);
				Assert.InRange(point.Values[0], distance - 0.5, distance + 0.5);
			});

			// the dashboard with the device current in the device list: its speed gauge shows the device's final "Speed Last"
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentDSGroupOrDevice"] = _ => device.GUID,
				["GetDevPrmsGroupInfoArray"] = a => ((IDeviceDataHandler)handler.Module).GetDevPrmsGroupInfoArray(handler.ShellProvider, (Guid)a[0], (DevPrmsType)a[1], (ImagesSize)a[2]),
				["GetOnlineInfoArray"] = a => (Guid)a[0] == device.GUID ? new[] { run.masterOnlineInfo } : null,
			});
			GarraTix.UI.IAutoGRAPHModule dashboard = new AutoGRAPHDashboard.UI.DashboardModule();
			// the device inherits the dashboard the host gives the devices' root (its first one: the speed gauge)
			var rootDashboard = ((GarraTix.IAutoGRAPHModule)dashboard).GetSettingsObject(null, SettingsType.CommonSettings, ElementType.Devices);
			var dashboardShell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				["GetMySettings"] = _ => rootDashboard,
			});
			using (var panel = (AutoGRAPHDashboard.UI.DashboardPanel)dashboard.GetModuleControls(dashboardShell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single())
			{
				((GarraTix.IViewer)dashboard).InvalidSources(dashboardShell, SourceChangeType.DevicesInitInfo, Guid.Empty);
				var gauge = (DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge)All(panel).OfType<GaugeControl>().Single().Gauges.Single();
				Assert.Equal(Metres(fixes[10], fixes[11]) / 300 * 3.6, gauge.Scales[0].Value, 2);
			}
		}

		private static IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) =>
			control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(All(c)));
	}
}
