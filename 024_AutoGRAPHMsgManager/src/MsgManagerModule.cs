using System;
using System.Collections.Generic;
using DataLoader;
using GarraTix;

namespace AutoGRAPHMsgManager
{
	/// <summary>
	/// The message manager's module class (the code holds its panel and view settings, not the class the program finds
	/// them through, which calls the panel's internal loader list): a view item gets the message panel; each server the
	/// program signs in to gets a loader of its own (version 4, through the proxy, as the panel makes one for another login)
	/// attached to the panel, and a server's disconnection takes its loader off; the panel's server list then follows
	/// (its Start, which its Load calls before any server is signed in to).
	/// </summary>
	[ModuleInfo("Message manager", "Basic", "Messages for the drivers' displays on the servers", "MsgManager", false)]
	public class MsgManagerModule : GarraTix.Modules.SimpleModule, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IBarItems
	{
		private MsgManagementPanel panel;

		public event EventHandler BarItemsChanged;

		/// <summary>A bar button that opens the message editor (MsgCreator) on the panel's server; the host shows a bar
		/// button by its glyph (a blank one here, the caption its hint).</summary>
		public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, ModuleControlsFlags flags, int maxGroupIndex)
		{
			var button = new AGBarButton("New message", new System.Drawing.Bitmap(16, 16));
			button.ItemClick += (sender, e) => panel?.ShowCreator();
			return new AGBarItem[] { button };
		}

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
			object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			if (type != SettingsType.ViewItem)
				return null;
			panel = new MsgManagementPanel(shellProvider);
			return new ModuleControl[] { panel };
		}

		IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			return type == SettingsType.ViewItem ? new IAutoGRAPHSettings[] { new ViewSettings() } : null;
		}

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
			if (panel == null || hostSetting == null)
				return;
			IDataLoader same = panel.VerifyConnection(hostSetting.Host);
			if (same != null)
			{
				if (serverLog == GarraTix.ServerLog.Disconnect)
				{
					panel.DeattachLoader(same);
					panel.Start();
				}
				return;
			}
			if (serverLog == GarraTix.ServerLog.Disconnect)
				return;
			IDataLoader loader = shellProvider.ProxyProvider.AttachProxy(
				DataLoaderFactory.Create(DataLoader.ServerVersion.V4, hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, false),
				ProxyTarget.MsgManager);
			if (loader != null)
			{
				panel.AttachLoader(loader);
				panel.Start();
			}
		}








	}
}
