// Parts 046/047 (user manager): a device row decodes the server's device id (the top bit is the online flag), and
// the UI module's global-settings panel takes a refreshed server only when it is a user server (windows under Xvfb).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using GarraTix;
using Xunit;

namespace Tests.Part047
{
	public class UserManagerTests
	{
		[Fact]
		public void DeviceRowTakesTheOnlineFlagOffTheIdAndNamesItsElement()
		{
			var truck = new GroupOrElementInfo(GroupNodeType.Perspective, Guid.NewGuid(), "Truck 7") { Parent = new GroupOrElementInfo(GroupNodeType.Group, Guid.NewGuid(), "Fleet") };
			var items = new Dictionary<int, GroupOrElementInfo> { [5] = truck };
			var online = new AlnoVik.DeviceItem(unchecked((int)0x80000005), items);
			var offline = new AlnoVik.DeviceItem(6, items);
			Assert.Equal((5, true, "Truck 7", "Fleet"), (online.ID, online.State, online.Name, online.Group));
			Assert.Equal((6, false, "", ""), (offline.ID, offline.State, offline.Name, offline.Group));
		}

		[Fact]
		public void GlobalPanelGetsNoTabForAServerThatIsNoUserServer()
		{
			var module = new AlnoVik.UI.BugReporterModule();
			Assert.Null(module.GetModuleControls(null, SettingsType.Global, ElementType.Module, default, null, null, null, null));
			var panel = module.GetModuleControls(null, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null).Single();
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["GetMyPanels"] = a => new[] { panel } });
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				module.ServerLog(shell, ServerLog.Refresh, new HostSetting { Host = "127.0.0.1", Port = 2231, Version = ServerVersion.Version2 }, Guid.Empty);
				Assert.Empty(panel.Controls.OfType<XtraTabControl>().Single().TabPages);
			}
		}
	}
}
