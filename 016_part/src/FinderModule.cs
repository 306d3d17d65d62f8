/*
 * Supplies a single ucFinderViewer panel when asked for shell settings, and releases that panel's
 * workers when the module closes. The viewer and server-log members do nothing and return empty
 * values.
 */
using GarraTix;
using System;
using GarraTix.UI;
using AutoGRAPHFinder;

internal class FinderModule : Finder, GarraTix.UI.IViewer
{
    public override void Close(GarraTix.IZennoDor iAGShell)
    {
        // The base close runs first, and then the panel is looked up so its workers can be
        // released.
        base.Close(iAGShell);
        ucFinderViewer theUI = GetUc_Panel(iAGShell);
        // theUI is null when the shell has no panels or the first panel is not a ucFinderViewer.
        if (theUI != null)
            theUI.ReleaseWorkers();
    }
    private ucFinderViewer GetUc_Panel(GarraTix.IZennoDor ilog)
    {
        // Only the first panel is checked, and the cast throws if the given shell does not
        // implement the UI interface.
        ModuleControl[] mcs = ((GarraTix.UI.IZennoDor)ilog).GetMyPanels();
        if (mcs == null || mcs.Length == 0)
            return null;
        return ((ModuleControl)(mcs[0])) as ucFinderViewer;
    }

    void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor _ilog, int zero, DateTime refDate, PositionType pos, bool checkForContinuity, bool rinteractive, ReportTimeSpanAndType rspan)
    {
        return;
    }

    void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor _ilog, int curr, DateTime refDate, PositionType pos, bool checkForContinuity, bool rinteractive, ReportTimeSpanAndType rspan)
    {
        return;
    }

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor _ilog)
    {
        return Guid.Empty;
    }

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor _ilog)
    {
        return Guid.Empty;
    }

    void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor _ilog, GarraTix.ServerLog slog, HostSetting _setting, Guid accessingUser)
    {
        return;
    }
    public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor _ilog, SettingsType type, ElementType eltype, ModuleControlsFlags flags, object eltitem, object mainobj, object host, object GroupOrFence)
    {
        switch (type)
        {
            case SettingsType.iAGShell:
                // Each call builds a new viewer bound to the shell that was passed in.
                ucFinderViewer theUI = new ucFinderViewer();
                theUI.Shell = _ilog;
                return new ModuleControl[] { theUI };
            case SettingsType.iAGShellPanels:
                // These settings types, and any unlisted ones, fall through to return null.
                break;
            case SettingsType.iAGEditor:
                break;
            case SettingsType.iAGDrillDown:
                break;
        }
        return null;
    }
}
