using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;
using DeviceSelectorProvider = GarraTix.UI.ModuleProviders.IDeviceSelectorProvider;

namespace Tests.Mods2
{
	// The built-in modules' jobs (issue 15), each through the module's own classes as the program joins them.
	public class ModuleJobsTests
	{
		// the device selector lists the scheme's group and its devices, and a device picked in its tree is the selection
		// the other panels are told of (the device selector's sources change)
		[Fact]
		public void DeviceSelectorListsTheSchemeAndTellsTheSelection()
		{
			var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
			var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", root);
			var car1 = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
			var car2 = new GroupOrElementInfo(GroupNodeType.Element, "Car1002", group);
			var changes = new List<Tuple<SourceChangeType, Guid>>();
			var moduleGuid = Guid.NewGuid();
			var shell = PluginUI.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodes"] = args => new[] { root, group, car1, car2 },
				["GetElementNodeInfo"] = args => new[] { root, group, car1, car2 }.Single(n => n.GUID == (Guid)args[1]),
				["get_Guid"] = args => moduleGuid,
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
				["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
				["get_DeviceSelector"] = args => Fake<DeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
				{
					["InvalidSources"] = call => { changes.Add(Tuple.Create((SourceChangeType)call[0], (Guid)call[1])); return null; },
				}),
			});
			using (var panel = new ElementSelectorPanel(ElementType.Device) { Shell = shell })
			{
				panel.GetSettings(shell, new ViewSettings(), ElementType.Device, Guid.Empty);
				panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, car2.GUID, true);

				var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
				var rows = (List<ElementTreeListNode>)tree.DataSource;
				Assert.Equal(new[] { "Group1", "Car1001", "Car1002" }, rows.Skip(1).Take(3).Select(r => r.Name));
				Assert.Equal(rows[1].ID, rows[3].ParentID);
				Assert.Equal(car2.GUID, panel.GetActiveElementId());
				Assert.Contains(Tuple.Create(SourceChangeType.DeviceSelectionChanged, moduleGuid), changes);
			}
		}
	}
}
