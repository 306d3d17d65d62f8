/*
 * Provides a photo viewer module that hands the host shell a PhotoViewerPanel and keeps that panel
 * in step with the shell's notifications. The panel is created by GetModuleControls when Viewer
 * settings are requested. Later calls do not keep a reference to it; they fetch it again through
 * the shell's GetMyPanels and act only if the first entry is a PhotoViewerPanel. Source changes
 * reload the panel's photos and session, and entry-time changes move its reference time.
 */
using GarraTix;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarraTix.UI;
using AutoGRAPHPhotoViewer;
using AutoGRAPHPhotoViewer.UI;

internal sealed class PhotoViewerModule : PhotoViewer, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule
{
  void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, GarraTix.ServerLog log, HostSetting hostSetting, Guid moduleGuid)
  {
    
  }

  /// <summary>
  /// Only the Viewer settings type produces a control, a new PhotoViewerPanel tied to the shell;
  /// every other settings type returns null, and the element type, flags and extra arguments are
  /// not consulted.
  /// </summary>
  public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shell, SettingsType settingsType,
    ElementType elementType, ModuleControlsFlags flags, object arg1, object arg2, object arg3, object arg4)
  {
    if (settingsType == SettingsType.Viewer)
    {
      PhotoViewerPanel peek;
      peek = new PhotoViewerPanel();
      peek.Shell = shell;
      return new ModuleControl[] { peek };
    }
    return null;
  }

  public override void InvalidSources(GarraTix.IZennoDor shell, SourceChangeType type, Guid moduleGuid)
  {
    base.InvalidSources(shell, type, moduleGuid);
    // The listed change types trigger a reload; any other type gets only the base handling.
    switch (type)
    {
      case SourceChangeType.CollapsedUDT:
      case SourceChangeType.DataSourceTableChanged:
      case SourceChangeType.NewDataReceived:
      case SourceChangeType.NewHistoricalDataReceived:
      case SourceChangeType.ProcessTableChanged:
      case SourceChangeType.SourceChangeByUser:
      case SourceChangeType.ViewerSourceHaveChanged:
        ModuleControl[] panels;
        panels = ((GarraTix.UI.IZennoDor)shell).GetMyPanels();
        if (panels != null)
        {
          // The reload runs in this order: load the photo folder, refresh the frames, then set the
          // session id from the viewer's current data-source group or device.
          if (panels[0] is PhotoViewerPanel)
          {
            ((PhotoViewerPanel)panels[0]).LoadPhotoFolder();
            ((PhotoViewerPanel)panels[0]).RefreshFrames();
            ((PhotoViewerPanel)panels[0]).SetSessionId(((GarraTix.UI.ModuleProviders.IViewerProvider)shell.Viewer).GetCurrentDSGroupOrDevice());
          }
        }
        break;
    }
  }


  /// <summary>
  /// The index, position type, flags and time span are ignored; only the time is passed on.
  /// </summary>
  void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shell, int index, DateTime time, PositionType positionType,
    bool flag1, bool flag2, ReportTimeSpanAndType timeSpan)
  {
    ModuleControl[] panels;
    panels = shell.GetMyPanels();
    if (panels != null && panels[0] is PhotoViewerPanel)
    {
      ((PhotoViewerPanel)panels[0]).SetReferenceTime(time);
    }
  }


  /// <summary>
  /// This does the same as SetZeroEntry: both the zero entry and the current entry set the panel's
  /// reference time to the given time.
  /// </summary>
  void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shell, int index, DateTime time, PositionType positionType,
    bool flag1, bool flag2, ReportTimeSpanAndType timeSpan)
  {
    ModuleControl[] panels;
    panels = shell.GetMyPanels();
    if (panels != null && panels[0] is PhotoViewerPanel)
    {
      ((PhotoViewerPanel)panels[0]).SetReferenceTime(time);
    }
  }


  /// <summary>
  /// Both group queries return Guid.Empty whatever the shell holds.
  /// </summary>
  Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shell)
  {
    return Guid.Empty;
  }


  Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shell)
  {
    return Guid.Empty;
  }
}
