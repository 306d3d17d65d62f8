using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraBars;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;
using DeviceSelectorProvider = GarraTix.UI.ModuleProviders.IDeviceSelectorProvider;

namespace Tests.Part036.ElementSelectors
{
	// The device selector's columns: its fixed columns are dropped, the status columns stand in their place.
	public class DeviceColumnsTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public DeviceColumnsTests()
		{
			// a status column's caption is read in the program's language, which the program's start registers
			IContainer container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		// the panel made as the host makes it shows the module's status columns; the column editor it opens from its bar
		// sets them by its presets: "Empty" leaves none, "Default" brings the three default columns back
		[Fact]
		public void ColumnEditorPresetsSetThePanelsStatusColumns()
		{
			var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
			var car = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", root);
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodes"] = args => new[] { root, car },
				["GetElementNodeInfo"] = args => new[] { root, car }.Single(n => n.GUID == (Guid)args[1]),
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
				["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
				["get_DeviceSelector"] = args => Fake<DeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>()),
			});
			var module = new ZennoDor.UI.Modules.ElementSelector.DeviceSelector();
			var common = ((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(shell, SettingsType.Common, ElementType.Module);
			var individual = ((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(shell, SettingsType.Individual, ElementType.Module);
			var panel = (ElementSelectorPanel)((GarraTix.UI.IAutoGRAPHModule)module)
				.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, common, individual, null, null).Single();
			panel.GetSettings(shell, new ViewDevSettings(), ElementType.Device, Guid.Empty);
			var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
			string[] StatusColumns() => tree.Columns.Select(c => (c.Tag as AGFixedColumnInfo)?.name).Where(n => n != null).ToArray();
			var defaults = new[] { "Motion", "Speed", "CurrLocation" };
			Assert.Equal(defaults, StatusColumns());

			var editItem = (BarCheckItem)typeof(ElementSelectorPanel).GetField("ColumnsEditItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
			editItem.Checked = true;
			void Preset(string item) => ((BarButtonItem)typeof(ESColumnsEditForm).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel.ColumnsEditForm)).PerformClick();
			Preset("btPresetEmpty");
			Assert.Empty(StatusColumns());
			Preset("btPresetFixedColumns");
			Assert.Equal(defaults, StatusColumns());

			editItem.Checked = false;
			panel.Dispose();
		}

		// the panel saves its column layout (gui) and reads its view options (ModuleSettingsIndividual) at no element: the
		// host takes both names for the module's individual settings, kept with the scheme (gui gave the common ones, so an
		// added column was lost)
		[Fact]
		public void PanelsColumnLayoutIsTheModulesIndividualSettings()
		{
			var type = typeof(ZennoDor.UI.Modules.ElementSelector.DeviceSelector);
			var info = new ModuleClassInfo(type.GetCustomAttribute<ModuleInfoAttribute>(), ModuleType.Normal, type, type.Assembly, type.Assembly);
			var host = new ZennoDor.Classes.GlobalSettings();
			var module = new InstalledModule("Monitoring objects", Guid.NewGuid(), new ZennoDor.UI.Modules.ElementSelector.DeviceSelector(), info, null, null, host)
			{
				CommonSettings = new IAutoGRAPHSettings[] { new ModDevComSettings() },
				IndividualSettings = new IAutoGRAPHSettings[] { new ModDevIndSettings() },
			};
			var layout = new IAutoGRAPHSettings[] { new ModDevIndSettings { bands = new List<AGStatusColumnInfo>() } };

			host.SetMySettings(layout, SettingsType.gui, ElementType.element, Guid.Empty, module);

			Assert.Same(layout, module.IndividualSettings);
			Assert.Same(layout, host.GetMySettings(SettingsType.gui, ElementType.element, Guid.Empty, InheritType.inherit, module));
			Assert.Same(layout, host.GetMySettings(SettingsType.ModuleSettingsIndividual, ElementType.Module, Guid.Empty, InheritType.inherit, module));
		}
	}
}
