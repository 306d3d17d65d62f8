using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHDashboard.UI
{
	/// <summary>
	/// The dashboard's module class (the code holds the panel and its settings, not the class the program
	/// finds them through): a viewer whose panel shows the gauges of the current device. A change of the
	/// sources makes the panel read the parameters again (and the group's dashboard when the group changed);
	/// a new current entry shows the values at that entry. Its settings are the group's dashboard.
	/// </summary>
	[ModuleInfo("Dashboard", "Basic", "Gauges showing the current values of the parameters", "Dashboard", false)]
	public class DashboardModule : GarraTix.Modules.SimpleModule, GarraTix.UI.IViewer
	{
		private DashboardPanel panel;

		public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
			object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			if (type != SettingsType.Viewer)
				return null;
			// Each request makes a new panel; later notifications go to the newest one.
			panel = new DashboardPanel(shellProvider);
			return new ModuleControl[] { panel };
		}

		IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element)
		{
			// The panel keeps a group's dashboard as the group's module independent settings, which the host reads from the
			// group settings it fills for the devices' root (CommonSettings at Device): a new root gets the first dashboard.
			return type == SettingsType.ModuleIndependent && element == ElementType.Group || type == SettingsType.CommonSettings && element == ElementType.Device
				? new IAutoGRAPHSettings[] { new ModIndSettings() } : null;
		}

		void GarraTix.IViewer.InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			OnPanel(() =>
			{
				panel.RefreshParameters();
				panel.UpdateGaugeParameters();
			});
		}

		void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType)
		{
			OnPanel(() => panel.UpdateGaugeParameters());
		}

		void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates,
			ReportTimeSpanAndType skipTSandType)
		{
			OnPanel(() => panel.UpdateGaugeParameters());
		}

		/// <summary>Runs the action on the panel's thread, if a panel is shown.</summary>
		private void OnPanel(Action action)
		{
			DashboardPanel shown = panel;
			if (shown == null || shown.IsDisposed)
				return;
			if (shown.InvokeRequired)
				shown.BeginInvoke(action);
			else
				action();
		}

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider) => Guid.Empty;

		Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) => Guid.Empty;

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
		}








	}
}
