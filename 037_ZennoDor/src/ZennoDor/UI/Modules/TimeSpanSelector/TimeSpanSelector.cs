/*
 * Creates a time-span panel only when asked for device-group settings controls, keeps it in a
 * field, and routes time-span reads and writes to it. Without a panel, GetTimeSpan returns
 * ReportTimeSpan.Empty and SetTimeSpan does nothing. Close runs the base close first and then
 * stops the panel's refresh timer.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TimeSpanSelector;
using System;

namespace ZennoDor.UI.Modules.TimeSpanSelector;

public sealed class TimeSpanSelector : global::ZennoDor.Modules.TimeSpanSelector.TimeSpanSelector, ITimeSpanSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
{
	private TimeSpanSelectorPanel panel;

	void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog type, HostSetting hostSetting, Guid elementGuid)
	{
	}

	public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
	{
		if (type == SettingsType.DeviceGroup)
		{
			// Each call replaces the stored panel, so later get, set and close calls act on the
			// most recently created one.
			panel = new TimeSpanSelectorPanel();
			panel.ZennoDor = shellProvider;
			return new ModuleControl[1] { panel };
		}
		return null;
	}

	public override void Close(GarraTix.IZennoDor shellProvider)
	{
		base.Close(shellProvider);
		panel?.StopRefreshTimer();
	}

	public ReportTimeSpan GetTimeSpan(GarraTix.UI.IZennoDor shellProvider)
	{
		if (panel != null)
		{
			return panel.SelectedTimeSpan;
		}
		return ReportTimeSpan.Empty;
	}

	public void SetTimeSpan(GarraTix.UI.IZennoDor shellProvider, ReportTimeSpan timeSpan)
	{
		if (panel != null)
		{
			panel.SelectedTimeSpan = timeSpan;
		}
	}
}
