using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using Xunit;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;

namespace Tests.Part036.ElementSelectors
{
    /// <summary>
    /// An element selector (Monitoring objects, the geofences, and the ones nested in a plug-in's panel, e.g. fields
    /// processing) saves its checked elements in its view settings (checkedGuids) and reads them back at a load, but its
    /// tree rebuild checked none of them, and a rebuild dropped the checks made: the plug-in then found no device or
    /// geofence selected.
    /// </summary>
    public class SelectorCheckedRestoreTests
    {
        [Fact]
        public void SavedCheckedDevice_IsCheckedAfterTheLoad_AndAfterARebuild()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", root);
            var car1 = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
            var car2 = new GroupOrElementInfo(GroupNodeType.Element, "Car1002", group);
            var all = new[] { root, group, car1, car2 };
            var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetElementNodes"] = args => all,
                ["GetElementNodeInfo"] = args => all.Single(n => n.GUID == (Guid)args[1]),
                ["get_Guid"] = args => Guid.NewGuid(),
                ["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
                ["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
                ["get_DeviceSelector"] = args => Fake<GarraTix.UI.ModuleProviders.IDeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>()),
            });
            using (var panel = new ElementSelectorPanel(ElementType.Device) { Shell = shell })
            {
                panel.GetSettings(shell, new ViewSettings { checkedGuids = new SortedSet<Guid> { car2.GUID } }, ElementType.Device, Guid.Empty);
                panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, Guid.Empty, true);

                Assert.Equal(new[] { car2.GUID }, panel.GetElementPelrimex(false));

                panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, Guid.Empty, false);

                Assert.Equal(new[] { car2.GUID }, panel.GetElementPelrimex(false));
            }
        }

        /// <summary>The host's changes rebuild the tree (a click in it brings one): a group opened stays open.</summary>
        [Fact]
        public void OpenedGroup_StaysOpenAfterARebuild()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", root);
            var car = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
            var all = new[] { root, group, car };
            var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetElementNodes"] = args => all,
                ["GetElementNodeInfo"] = args => all.Single(n => n.GUID == (Guid)args[1]),
                ["get_Guid"] = args => Guid.NewGuid(),
                ["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
                ["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
                ["get_DeviceSelector"] = args => Fake<GarraTix.UI.ModuleProviders.IDeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>()),
            });
            using (var panel = new ElementSelectorPanel(ElementType.Device) { Shell = shell })
            {
                panel.GetSettings(shell, new ViewSettings(), ElementType.Device, Guid.Empty);
                panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, Guid.Empty, true);
                var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
                tree.Nodes[0].Expanded = true;
                tree.Nodes[0].Nodes[0].Expanded = true;

                panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, Guid.Empty, false);

                Assert.True(tree.Nodes[0].Expanded);
                Assert.True(tree.Nodes[0].Nodes[0].Expanded);
            }
        }
    }
}
