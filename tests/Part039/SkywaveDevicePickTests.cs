// Part 039: the panel binds a device picked inside a group (the module looks for the picked node among all the
// device list's nodes; the top nodes alone hold only the root group).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHSkywave;
using GarraTix;
using Xunit;

namespace Tests.Part039
{
	public class SkywaveDevicePickTests
	{
		[Fact]
		public void ADeviceInTheRootGroupIsBound()
		{
			var module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(typeof(AutoGRAPHSkywave.UI.SkywavePanel).Assembly.GetType("SkywaveModuleViewer"), true);
			var panel = (AutoGRAPHSkywave.UI.SkywavePanel)module.GetModuleControls(null, SettingsType.Show, ElementType.Device, default, null, null, null, null).Single();
			var root = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "");
			var device = new GroupOrElementInfo(GroupNodeType.Perspective, Guid.NewGuid(), "Car1001");
			var viewer = Fake<GarraTix.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["GetCurrentDSGroupOrDevice"] = a => device.GUID });
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMyPanels"] = a => new ModuleControl[] { panel },
				["get_Viewer"] = a => viewer,
				// the top nodes, or all of them when asked recursively
				["GetElementNodes"] = a => (bool)a[2] ? new[] { root, device } : new[] { root },
				["GetSerialNumber"] = a => (int?)1001,
				["GetMySettings"] = a => new IAutoGRAPHSettings[] { new GrpComSettings { Messages = new[] { new MessageItem { ID = Guid.NewGuid(), Name = "Alarm" } } } },
			});
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				((AutoGRAPHSkywave.PropertyCard)module).InvalidSources(shell, SourceChangeType.DeviceSelectionChanged, Guid.Empty);
				Assert.Equal(device.FullName, panel.Controls.Find("TargetDeviceShowTextEdit", true).Single().Text);
			}
		}
	}
}
