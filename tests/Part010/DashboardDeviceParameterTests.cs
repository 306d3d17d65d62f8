// Part 010: with a device current in the device list, a gauge added to the dashboard is linked to one of that device's
// parameters in the customization form (the data handler lists them) and shows the device's last value of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHDashboard.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraLayout;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part010
{
	public class DashboardDeviceParameterTests : IDisposable
	{
		private readonly IContainer before = GlobalSettings.Container;

		public DashboardDeviceParameterTests()
		{
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			GlobalSettings.Container = container;
		}

		public void Dispose() => GlobalSettings.Container = before;

		[Fact]
		public void A_gauge_linked_to_a_parameter_of_the_current_device_shows_the_devices_value()
		{
			// the parameters sheet's spd = NextSpeed, with its last value in the final (the totals tab)
			var spd = new DeviceParameter { name = "spd", list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = "NextSpeed", order = "1" };
			spd.validateSettings();
			spd.settings.usingInTotal = true;
			spd.settings.addToFinal = AddToTotal.LastVal;
			var calc = new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { spd } };
			var handler = new DeviceDataHandler();

			// the device's final values, as the handler sets them from its records
			var none = new DeviceParameter[0];
			var tabular = new Array[spd.length];
			tabular[0] = new[] { 12.5, 40, 36 };
			tabular[1] = new[] { ValueUpdateType.IsValue, ValueUpdateType.IsValue, ValueUpdateType.IsValue };
			var arrays = new DataArrays
			{
				udt = Enumerable.Range(0, 3).Select(i => new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc).AddSeconds(30 * i)).ToArray(),
				tabular = tabular, tabularValLists = new ValInfoLists { u = { 0 } }, tabularUpdLists = new ValInfoLists { u = { 1 } },
				computeInfo = new InitComputeInfo
				{
					initInfo = new ExpressionBaseInitInfo { timeZoneInfo = TimeZoneInfo.Utc },
					prmsInfo = new DevPrmInfoExpData(null, null, null, null, null, null, null, null)
					{
						tabularCrdIndParameters = none, tabularCrdDepParameters = new[] { spd }, tabularTskDepParameters = none,
						finalParameters = none, calcPrmsSettings = calc,
					},
				},
			};
			var online = new OnlineInfo(null, null, TimeZoneInfo.Utc, DateTime.MinValue, default(InspectionCalcStatus), default(InspectionNotification), null, false);
			handler.SetFinalValues(null, arrays, new HandlerArrays(3) { firstIndex = 0, lastIndex = 2 }, online, null, null, false, CancellationToken.None, null, true);

			// the viewer asks the device list's data handler for the device's parameters and online info
			var device = Guid.NewGuid();
			var handlerShell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = a => (Guid)a[2] == device ? new IAutoGRAPHSettings[] { calc, calc } : new IAutoGRAPHSettings[] { new ModComSettings() },
			});
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentDSGroupOrDevice"] = _ => device,
				["GetDevPrmsGroupInfoArray"] = a => a.Length == 3 ? ((IDeviceDataHandler)handler).GetDevPrmsGroupInfoArray(handlerShell, (Guid)a[0], (DevPrmsType)a[1], (ImagesSize)a[2]) : null,
				["GetOnlineInfoArray"] = a => (Guid)a[0] == device ? new[] { online } : null,
			});
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = _ => viewer });

			GarraTix.UI.IAutoGRAPHModule module = new DashboardModule();
			var panel = (DashboardPanel)module.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				((GarraTix.IViewer)module).InvalidSources(shell, default, Guid.Empty);

				// a gauge added as the panel's button adds it opens the customization form with the gauge selected
				var gauge = new GaugeControl();
				var circular = gauge.AddCircularGauge();
				circular.AddDefaultElements();
				typeof(DashboardPanel).GetMethod("AddGaugeControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { gauge });
				var layout = panel.Controls.OfType<LayoutControl>().Single();
				var customization = (CustomizationForm)layout.CustomizationForm;
				var item = layout.Items.OfType<LayoutControlItem>().Single(i => i.Control == gauge);
				typeof(CustomizationForm).GetMethod("SelectItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(customization, new object[] { item });

				// the user picks spd in the form's parameter list
				var parameter = (LookUpEdit)typeof(CustomizationForm).GetField("leParameter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(customization);
				parameter.ItemIndex = parameter.Properties.GetDataSourceRowIndex("name", "spd");

				Assert.Equal("spd", ((AutoGRAPHDashboard.GaugeTag)gauge.Tag).Parameter);
				Assert.Equal(36f, circular.Scales[0].Value);
				customization.Close();
			}
		}
	}
}
