// Parts 028/029: a field put on the card in its design sheet shows the registry value of the device picked in Monitoring
// objects; the pick comes as DeviceSelectionChanged (036 ElementSelectorPanel), the name the card refreshes on is DevicesChanged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;

namespace Tests.Part029
{
	public class PropertyCardPickTests
	{
		[Fact]
		public void APickedDeviceShowsItsValueInTheCardsField()
		{
			var card = new BeldaNo.UI.PropertyCard();
			var settings = ((IAutoGRAPHModule)card).GetSettingsObject(null, SettingsType.Common, ElementType.Module);
			var device = Guid.NewGuid();
			var current = Guid.Empty;
			BeldaNo.UI.PropertyCardPanel panel = null;
			var registry = Fake<GarraTix.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				// the registry holds "VIN123" under the field's property for the device
				["GetPropsTable"] = a =>
				{
					if ((Guid)a[1] == device && a[3] is RegistryProperty[] props)
						foreach (var prop in props)
							prop.value = "VIN123";
					return null;
				},
			});
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
				{ ["GetCurrentDSGroupOrDevice"] = _ => current });
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = _ => settings,
				["get_PropertiesRegistry"] = _ => registry,
				["get_Viewer"] = _ => viewer,
				["GetMyPanels"] = _ => new ModuleControl[] { panel },
			});

			using (var form = new Form())
			{
				// the design sheet, as the options window shows it: a text field added from its bar, then OK
				var page = (BeldaNo.UI.UCProps)((GarraTix.UI.IAutoGRAPHModule)card).GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Detectors, default, settings, null, null, null).Single();
				form.Controls.Add(page);
				form.Show();
				page.GetSettings(shell, settings[0], ElementType.Detectors, Guid.Empty);
				var bar = (DevExpress.XtraBars.BarSubItem)typeof(BeldaNo.UI.UCProps).GetField("barPropsContainer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
				((DevExpress.XtraBars.BarItemLink)bar.ItemLinks[0]).Item.PerformClick();
				page.SetSettings(shell, settings[0], ElementType.Detectors, Guid.Empty);
				Assert.Single(((BeldaNo.PropertyControls)settings[0]).Controls);

				// the main window's panel, given its settings as the host does after making it
				panel = (BeldaNo.UI.PropertyCardPanel)((GarraTix.UI.IAutoGRAPHModule)card).GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, settings, null, null, null).Single();
				form.Controls.Add(panel);
				panel.GetSettings(shell, null, ElementType.Scheme, Guid.Empty);

				current = device;
				card.InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.Empty);

				var field = Descendants(panel).OfType<TextEdit>().Single(e => e.Tag as string == "TextEdit");
				Assert.Equal("VIN123", field.EditValue);
			}
		}

		private static IEnumerable<Control> Descendants(Control control) =>
			control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}
}
