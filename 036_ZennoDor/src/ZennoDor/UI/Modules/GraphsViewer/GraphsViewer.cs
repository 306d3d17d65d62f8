/*
 * Plugs the graphs viewer into the UI shell by giving it exactly one panel control and redrawing
 * that panel on refresh. The other interface members do nothing or return Guid.Empty, so no group,
 * device or geofence selection is reported, and server logs and entry changes are ignored. A
 * redraw only happens if the shell's first panel for this module is the GraphsViewerPanel made in
 * GetModuleControls.
 */
using GarraTix;
using GarraTix.UI;
using System;

#nullable disable
namespace ZennoDor.UI.Modules.GraphsViewer
{
  public sealed class GraphsViewer : ZennoDor.Modules.GraphsViewer.GraphsViewer, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer
  {
    void GarraTix.UI.IAutoGRAPHModule.ServerLog(
      GarraTix.UI.IZennoDor shellProvider,
      GarraTix.ServerLog log,
      HostSetting hostSetting,
      Guid connectionId)
    {
    }

    public ModuleControl[] GetModuleControls(
      GarraTix.UI.IZennoDor shellProvider,
      SettingsType type,
      GarraTix.ElementType element,
      ModuleControlsFlags flags,
      object modComSettingsObject,
      object modIndSettingsObject,
      object grpComSettingsObject,
      object elmComSettingsObject)
    {
      // Only the Panel settings type gets a control, a single GraphsViewerPanel bound to the
      // calling shell; every other type yields null.
      return type == SettingsType.Panel ? new GraphsViewerPanel[1]
      {
        new GraphsViewerPanel() { Shell = shellProvider }
      } : null;
    }

    public override void refresh(GarraTix.IZennoDor shellProvider)
    {
      // refresh is handed the non-UI shell interface, so it is cast to the UI one to fetch this
      // module's panels.
      ModuleControl[] panels = ((GarraTix.UI.IZennoDor) shellProvider).GetMyPanels();
      // Only the first panel is checked; if it is not a GraphsViewerPanel, nothing is redrawn.
      if (panels[0] is GraphsViewerPanel panel)
        panel.RedrawPanel(shellProvider);
    }

    /// <summary>
    /// Both selection queries return Guid.Empty, meaning no current selection.
    /// </summary>
    Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider) => Guid.Empty;

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) => Guid.Empty;

    void GarraTix.UI.IViewer.SetZeroEntry(
      GarraTix.UI.IZennoDor shellProvider,
      int schemeID,
      DateTime timeToShow,
      PositionType positionToShow,
      bool showOnlyLocation,
      bool recalculateTableData,
      ReportTimeSpanAndType timeSpanAndType)
    {
    }

    void GarraTix.UI.IViewer.SetCurrentEntry(
      GarraTix.UI.IZennoDor shellProvider,
      int schemeID,
      DateTime timeToShow,
      PositionType positionToShow,
      bool showOnlyLocation,
      bool recalculateTableData,
      ReportTimeSpanAndType timeSpanAndType)
    {
    }
  }
}
