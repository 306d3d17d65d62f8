/*
 * Shows a Skywave panel and keeps it bound to the selected device node and its command settings.
 * GetModuleControls gives the host a SkywavePanel for Show and a GrpComSheet for device common
 * settings. FireChanges and InvalidSources then call RefreshSettings. RefreshSettings finds the
 * panel, looks up the node, its GetSerialNumber result and its first GrpComSettings, and binds
 * them. If any step fails, it binds nulls and 0 instead. The IViewer members do nothing or return
 * Guid.Empty.
 */
using GarraTix;
using GarraTix.UI;
using AutoGRAPHSkywave;
using AutoGRAPHSkywave.UI;
using DevExpress.XtraLayout;

using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

internal sealed class SkywaveModuleViewer
    : PropertyCard
    , GarraTix.UI.IViewer //need to implement, can return Guid.Empty / do nothing
    , GarraTix.UI.IAutoGRAPHModule
{
    #region IAutoGRAPHModule

    /// <summary>
    /// Server log messages are ignored by this module.
    /// </summary>
    void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, ServerLog message, HostSetting settingsType, Guid guid) { }

    public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shell, SettingsType settingsType, ElementType elementType, ModuleControlsFlags flags, object flag_1, object flag_2, object flag_3, object flag_4)
    {
        switch (settingsType)
        {
            case SettingsType.Show:
                // A new panel is created on each call, so the host owns every instance it
                // receives.
                return new[] { new AutoGRAPHSkywave.UI.SkywavePanel() };
            case SettingsType.CommonSettings:
                // The command settings sheet is offered only for the device list's group settings;
                // other element types get no controls.
                return elementType == ElementType.Device ? new[] { new AutoGRAPHSkywave.UI.GrpComSheet() } : null;
        }

        // Any other settings type gets no controls.
        return null;
    }

    public override void FireChanges(GarraTix.IZennoDor shell, SettingsType settingsType, ElementType elementType, PrevSettingsDelegates previousDelegates, Guid guid)
    {
        // Base handling always runs first; changes of other lists stop after it.
        base.FireChanges(shell, settingsType, elementType, previousDelegates, guid);
        if (elementType != ElementType.Device) return;
        // HasFlag also matches combined flag values, so a change that carries either flag
        // refreshes the panel.
        if (settingsType.HasFlag(SettingsType.CommonSettings) || settingsType.HasFlag(SettingsType.GrpComGroup))
            RefreshSettings(shell);
    }

    public override void InvalidSources(GarraTix.IZennoDor shell, SourceChangeType sourceChangeType, Guid guid)
    {
        base.InvalidSources(shell, sourceChangeType, guid);
        if (sourceChangeType == SourceChangeType.DeviceSelectionChanged)
            RefreshSettings(shell);
    }

    internal void RefreshSettings(GarraTix.IZennoDor shell)
    {
        GroupOrElementInfo node = null;

        var myPanels = ((GarraTix.UI.IZennoDor)shell).GetMyPanels();

        // The panel must be first in the shell's list; otherwise the method returns without
        // binding or clearing anything.
        if (myPanels == null || myPanels.Length == 0 || myPanels[0] is not AutoGRAPHSkywave.UI.SkywavePanel panel)
            return;

        var currentGroupGuid = shell.Viewer.GetCurrentDSGroupOrDevice();
        // The search is recursive over all device nodes, and the first node with a matching GUID
        // wins.
        node = shell.GetElementNodes(ElementType.Device, recursive: true).FirstOrDefault(d => d.GUID == currentGroupGuid);

        // Only Perspective nodes are bound; a missing node or any other node type clears the
        // panel.
        if (node == null || node.Type != GroupNodeType.Perspective)
        {
            panel.BindElement(shell, null, 0, null);
            return;
        }

        var sn = shell.GetSerialNumber(node.GUID);

        if (sn == null)
        {
            panel.BindElement(shell, null, 0, null);
            return;
        }

        var settings = shell.GetMySettings(SettingsType.CommonSettings, ElementType.Device, currentGroupGuid);

        // Only the first returned setting is used, and a value of another type counts as absent.
        var seting = settings == null || settings.Length < 1
            ? null
            : settings[0] as GrpComSettings;

        // A settings object with no messages clears the panel just like missing settings.
        if (seting == null || seting.Messages == null || !seting.Messages.Any())
        {
            panel.BindElement(shell, null, 0, null);
            return;
        }

        panel.BindElement(shell, node, sn.Value, seting);
    }

    Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shell)
        => Guid.Empty;


    void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shell, int sn, DateTime time, PositionType type, bool zoomTo, bool fTP, ReportTimeSpanAndType spanType) { }
    void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shell, int sn, DateTime time, PositionType type, bool zoomTo, bool fTP, ReportTimeSpanAndType spanType) { }
    Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shell) { return Guid.Empty; }

    #endregion IAutoGRAPHModule
}
