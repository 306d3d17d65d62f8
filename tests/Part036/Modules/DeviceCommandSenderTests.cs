using System;
using System.Collections.Generic;
using GarraTix;
using GarraTix.UI;
using Xunit;
using ZennoDor.Modules.DeviceCommandSender.Settings;
using UiDeviceCommandSender = ZennoDor.UI.Modules.DeviceCommandSender.DeviceCommandSender;

namespace Tests.Part036.Modules
{
	public class DeviceCommandSenderTests
	{
		private static UiDeviceCommandSender Open(GroupNodeType nodeType, DeviceCommandsSettings settings)
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodeInfo"] = args => new GroupOrElementInfo { GUID = (Guid)args[1], Type = nodeType },
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { settings },
			});
			var module = new UiDeviceCommandSender();
			module.Initialize(shell);
			return module;
		}

		// a channel's menu lists the configured commands under the module's menu, each submenu holding its own commands
		[Fact]
		public void ChannelMenuHoldsTheConfiguredCommandsInTheirMenus()
		{
			var service = new ContextBarMenu("Service", false);
			var reboot = new ContextBarButton { Caption = "Reboot", ParentId = service.Id, Commands = "REBOOT" };
			var ping = new ContextBarButton { Caption = "Ping", Commands = "PING" };
			var module = Open(GroupNodeType.Element, new DeviceCommandsSettings { ContextBarItems = new IContextBarItem[] { service, reboot, ping } });

			var root = Assert.IsType<AgContextBarMenu>(Assert.Single(module.GetBarItems(Guid.NewGuid())));

			Assert.Equal(2, root.Items.Count);
			var menu = Assert.IsType<AgContextBarMenu>(root.Items[0]);
			Assert.Equal("Service", menu.Caption);
			Assert.Equal("Reboot", Assert.IsType<AgContextBarButton>(Assert.Single(menu.Items)).Caption);
			Assert.Equal("Ping", Assert.IsType<AgContextBarButton>(root.Items[1]).Caption);
		}
	}
}
