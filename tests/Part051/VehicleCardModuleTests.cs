// Part 051: the vehicle card module gives a device's own common settings (listed in the elements form) the card sheet, which shows the device's registry
// properties: its own values editable, inherited ones read-only; the viewer's card shows the viewed device; a field's drop-down on the sheet offers what
// fits the field (a local value for an inherited field, inherit and clear for a local one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHVehicleCard.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GarraTix;
using Xunit;

namespace Tests.Part051
{
	public class VehicleCardModuleTests
	{
		static object Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

		static T Field<T>(object target, string name) =>
			(T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

		[Fact]
		public void DeviceSettingsSheetShowsTheDevicesPropertiesWithInheritedOnesReadOnly()
		{
			var device = Guid.NewGuid();
			Guid? asked = null;
			var registry = Fake<GarraTix.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = a =>
				{
					if (!(a[3] is RegistryProperty[] props))
						return null;
					asked = (Guid)a[1];
					foreach (var p in props)
					{
						if (p.name == "s23716") { p.value = "AB 123"; p.inherited = false; }
						if (p.name == "s23546") { p.value = "4711"; p.inherited = true; }
					}
					return null;
				},
			});
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_PropertiesRegistry"] = _ => registry });
			GarraTix.UI.IAutoGRAPHModule module = new VehicleCardModule();
			// as the elements form lists a device's own options (CommonOptionSettings) and asks their page (FileSettingsElementOptions)
			var sheet = (VehicleCardElmDevComOptCertSheet)module.GetModuleControls(shell, SettingsType.FileSettingsElementOptions, ElementType.Device, default, null, null, null, null).Single();
			var settings = module.GetSettingsObject(shell, SettingsType.CommonOptionSettings, ElementType.Device).Single();
			Assert.NotEmpty(settings.Descriptions);
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(shell, settings, ElementType.Device, device);

				T Field<T>(string name) => (T)typeof(VehicleCardElmDevComOptCertSheet).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				Assert.Equal(device, asked);
				Assert.Equal("AB 123", Field<BaseEdit>("licencePlate_But").EditValue);
				Assert.False(Field<BaseEdit>("licencePlate_But").Properties.ReadOnly);
				Assert.Equal("4711", Field<BaseEdit>("deviceCode_Edit").EditValue);
				Assert.True(Field<BaseEdit>("deviceCode_Edit").Properties.ReadOnly);
			}
		}

		[Fact]
		public void ViewerCardShowsTheViewedDeviceReadOnlyAfterTheSourcesChange()
		{
			var device = Guid.NewGuid();
			Guid? asked = null;
			var registry = Fake<GarraTix.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = a =>
				{
					asked = (Guid)a[1];
					foreach (var p in (RegistryProperty[])a[3])
						if (p.name == "s23716") p.value = "AB 123";
					return null;
				},
			});
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetCurrentDSGroupOrDevice"] = _ => device });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = _ => registry,
				["get_Viewer"] = _ => viewer,
			});
			GarraTix.UI.IAutoGRAPHModule module = new VehicleCardModule();
			var sheet = (VehicleCardElmDevComOptCertSheet)module.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				// the host gives each panel its view settings once, before it shows it (036 GetPanels, 035 SomeAction_Panels)
				sheet.GetSettings(shell, null, ElementType.Scheme, Guid.Empty);
				form.Show();
				((GarraTix.IViewer)module).InvalidSources(shell, default, Guid.Empty);

				var plate = (BaseEdit)typeof(VehicleCardElmDevComOptCertSheet).GetField("licencePlate_But", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				Assert.Equal(device, asked);
				Assert.Equal("AB 123", plate.EditValue);
				Assert.True(plate.Properties.ReadOnly);
			}
		}

		/// <summary>051: a key typed into an inherited field makes it a local value; after the next key, typing goes on.</summary>
		[Fact]
		public void Typing_goes_on_after_a_key_made_an_inherited_field_local()
		{
			var registry = Fake<GarraTix.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = a =>
				{
					if (a[3] is RegistryProperty[] props)
						foreach (var p in props.Where(p => p.name == "s23546"))
						{
							p.value = "4711";
							p.inherited = true;
						}
					return null;
				},
			});
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_PropertiesRegistry"] = _ => registry });
			GarraTix.UI.IAutoGRAPHModule module = new VehicleCardModule();
			var sheet = (VehicleCardElmDevComOptCertSheet)module.GetModuleControls(shell, SettingsType.FileSettingsElementOptions, ElementType.Device, default, null, null, null, null).Single();
			var settings = module.GetSettingsObject(shell, SettingsType.CommonOptionSettings, ElementType.Device).Single();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				sheet.GetSettings(shell, settings, ElementType.Device, Guid.NewGuid());
				var code = Field<BaseEdit>(sheet, "deviceCode_Edit");
				var keys = "abc".Select(c => new KeyPressEventArgs(c)).ToArray();
				foreach (var key in keys)
					Call(sheet, "control_KeyPress", code, key);

				Assert.False(code.Properties.ReadOnly);
				Assert.False(keys.Last().Handled);
			}
		}

		/// <summary>051: a field's drop-down offers a local value for an inherited field, inherit and clear for a local one.</summary>
		[Fact]
		public void The_vehicle_card_field_menu_offers_what_fits_the_field()
		{
			using (var form = new Form())
			{
				var sheet = new AutoGRAPHVehicleCard.UI.VehicleCardElmDevComOptCertSheet();
				form.Controls.Add(sheet);
				form.Show();
				var field = Field<ButtonEdit>(sheet, "licencePlate_But");
				var menu = new[] { "selectAll", "copy", "paste" };

				field.Properties.ReadOnly = true;
				Call(sheet, "control_ButtonPressed", field, new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Combo)));
				Assert.Equal(new[] { false, true, false }, menu.Select(m => Field<BarButtonItem>(sheet, m).Enabled));

				field.Properties.ReadOnly = false;
				Call(sheet, "control_ButtonPressed", field, new ButtonPressedEventArgs(new EditorButton(ButtonPredefines.Combo)));
				Assert.Equal(new[] { true, false, true }, menu.Select(m => Field<BarButtonItem>(sheet, m).Enabled));
			}
		}
	}
}
