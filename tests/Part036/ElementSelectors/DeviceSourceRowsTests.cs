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
    /// Monitoring objects makes a device's source rows when the device is expanded (its BeforeExpand handler appends them
    /// to its bound tree); the trips selector reads a device's data through the picked source row. The tree appended the
    /// rows outside its data list (the handler then filled the list's first row) and a device with no rows yet did not
    /// expand, so no source row could be picked.
    /// </summary>
    public class DeviceSourceRowsTests
    {
        [Fact]
        public void ExpandingADevice_ListsItsSourcesUnderIt()
        {
            var root = new GroupOrElementInfo(GroupNodeType.Group, "", null);
            var group = new GroupOrElementInfo(GroupNodeType.Group, "Group1", root);
            var car = new GroupOrElementInfo(GroupNodeType.Element, "Car1001", group);
            var source = new SourceInfo { fileName = "0001001-261214.bin", lastDT = DateTime.Today };
            var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetElementNodes"] = args => new[] { root, group, car },
                ["GetElementNodeInfo"] = args => new[] { root, group, car }.Single(n => n.GUID == (Guid)args[1]),
                ["get_Guid"] = args => Guid.NewGuid(),
                ["GetMySettings"] = args => new IAutoGRAPHSettings[] { new ModComSettings() },
                ["get_PropertiesRegistry"] = args => Fake<GarraTix.UI.ModuleProviders.IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>()),
                ["get_DeviceSelector"] = args => Fake<GarraTix.UI.ModuleProviders.IDeviceSelectorProvider>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["GetSourcesInfo"] = call => new[] { source },
                }),
            });
            using (var panel = new ElementSelectorPanel(ElementType.Device) { Shell = shell })
            {
                panel.GetSettings(shell, new ViewSettings(), ElementType.Device, Guid.Empty);
                panel.FireChanges(SettingsType.All, ElementType.Device, shell, null, false, false, Guid.Empty, true);
                var tree = panel.Controls.OfType<DevExpress.XtraTreeList.TreeList>().Single();
                var rows = (List<ElementTreeListNode>)tree.DataSource;
                var carNode = tree.FindNodeByDataRecord(rows.Single(r => r.Name == "Car1001"));

                carNode.Expanded = true; // what a double click or the right arrow on the row does

                var sourceNode = Assert.Single(carNode.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>());
                var sourceRow = rows[sourceNode.Id];
                Assert.Same(source, sourceRow.sourceInfo);
                Assert.Equal(GroupNodeType.SourceElement, sourceRow.Type);
                Assert.Same(sourceRow, tree.GetDataRecordByNode(sourceNode)); // the row's record is in the data list
                Assert.Single(rows, r => r.sourceInfo == source); // no other row took it
            }
        }
    }
}
