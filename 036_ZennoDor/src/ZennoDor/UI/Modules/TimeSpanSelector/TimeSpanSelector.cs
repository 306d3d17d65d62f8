/*
 * Exposes a panel-backed time span selector as a host module. When the host requests
 * document-level controls, it creates a TimeSpanSelectorPanel and keeps it in a field. Later get
 * and set calls read or write that panel's TimeSpan. Until a panel exists, the UI getter returns
 * ReportTimeSpan.Empty, the core override defers to the base class, and the setter does nothing.
 * Close runs the base close first, then stops the panel's refresh timer.
 */
using System;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TimeSpanSelector;
using ITimeSpanSelector = GarraTix.UI.ITimeSpanSelector;

namespace ZennoDor.UI.Modules.TimeSpanSelector
{
	public sealed class TimeSpanSelector : global::ZennoDor.Modules.TimeSpanSelector.TimeSpanSelector, ITimeSpanSelector, GarraTix.UI.IAutoGRAPHModule
	{
		/// <summary>
		/// Set only by GetModuleControls, and replaced by a new panel on each AGDocument request.
		/// </summary>
		private TimeSpanSelectorPanel panel;

		void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid id)
		{

		}

		public ModuleControl[] GetModuleControls(
			GarraTix.UI.IZennoDor shellProvider,
			SettingsType type,
			ElementType element,
			ModuleControlsFlags flags,
			object modComSettingsObject,
			object modIndSettingsObject,
			object grpComSettingsObject,
			object elmComSettingsObject)
		{
            // Return null for module level settings. We don't use them.
            switch (type)
            {
                case SettingsType.AGDocument:
                    // Keeping the panel here is what lets GetTimeSpan, SetTimeSpan and Close reach
                    // it later.
                    panel = new TimeSpanSelectorPanel() { ShellHost=shellProvider };
                    return new ModuleControl[] { panel };
            }
            return null;
		}

        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            // The null check covers a Close that happens before any document controls were
            // requested.
            panel?.StopRefreshTimer();
        }

		public ReportTimeSpan GetTimeSpan(GarraTix.UI.IZennoDor shellProvider)
		{
			if (panel != null)
			{
				return panel.TimeSpan;
			}

			return ReportTimeSpan.Empty;
		}

		// the core interface's request (017's run asks GarraTix.ITimeSpanSelector) reads the panel's period as the host's does
		public override ReportTimeSpan GetTimeSpan(GarraTix.IZennoDor shellProvider) => panel != null ? panel.TimeSpan : base.GetTimeSpan(shellProvider);

		/// <summary>
		/// Without a panel, the value passed in is dropped.
		/// </summary>
		public void SetTimeSpan(GarraTix.UI.IZennoDor shellProvider, ReportTimeSpan timeSpan)
		{
			if (panel != null)
			{
				panel.TimeSpan = timeSpan;
			}
		}
	}
}
