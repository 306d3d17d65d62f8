/*
 * Connects a stages viewer module to its host shell: it builds the module's panel and option
 * sheets on request, and it responds to settings changes by handing the shell to the panel,
 * activating the first stage or reloading stages. In every method that reaches the panel, the
 * first entry returned by GetMyPanels is treated as the module's StagesViewerPanel.
 * UpdateParameters remembers the last device or group guid and source info, so a reload of the
 * same source can restore the previous position. FireChanges stores the shell in _shellProvider
 * before ApplyShellToPanel reads it.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using System;
using System.Collections.Generic;

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// Stages viewer module
    /// </summary>
    public sealed class StagesViewer : global::ZennoDor.Modules.StagesViewer.StagesViewer, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer
    {
        /// <summary>
        /// Creates an instance of a StagesViewer
        /// </summary>
        public StagesViewer()
        {
        }

        /// <summary>
        /// The body is empty, so server log notifications have no effect on this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shell, GarraTix.ServerLog log, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Creates the panel and option sheets of the module
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Each settings type gets its own control set; any type not handled below returns
            // null.
            if (type == SettingsType.Panel)
            {
                // The common settings arrive as an untyped object; only the first array element is
                // read, and only if it is a ModComSettings.
                var settingsArray = modComSettingsObject as GarraTix.IAutoGRAPHSettings[];
                global::ZennoDor.Modules.StagesViewer.ModComSettings settings = null;
                var presets = new List<PresetItem>();

                // For a null or empty array, settings stays null, so the panel gets an empty band
                // dictionary and an empty preset list instead of null.
                if (settingsArray != null && settingsArray.Length >= 1)
                    settings = settingsArray[0] as global::ZennoDor.Modules.StagesViewer.ModComSettings;

                if (settings != null)
                    presets = settings.bandsPresetsList;

                // The panel is given the settings' own dictionary and preset list, not copies.
                var panel = new StagesViewerPanel
                {
                    shell = shellProvider,
                    bandInfosByGroup = settings != null
                        ? settings.bandsDictionary
                        : new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>(),
                    PresetItems = presets
                };
                return new StagesViewerPanel[] { panel };
            }

            // Option sheets are supplied only for the Application element; other elements get
            // null.
            if (type == SettingsType.ModuleCommon)
            {
                if (element != ElementType.Application) return null;
                return new StagesViewerModComOptSheet[] { new StagesViewerModComOptSheet() };
            }

            if (type == SettingsType.ModuleIndividual)
            {
                if (element != ElementType.Application) return null;
                return new global::ZennoDor.Modules.StagesViewer.StagesViewerModIndOptTabsSheet[] { new global::ZennoDor.Modules.StagesViewer.StagesViewerModIndOptTabsSheet() };
            }

            return null;
        }

        /// <summary>
        /// Applies changed settings
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // The base handling runs first, then the shell is stored for ApplyShellToPanel.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            _shellProvider = shellProvider;

            // Several flags can be set in one call, so more than one of the steps below may run,
            // in the order written.
            if (element == ElementType.Group && types.HasFlag(SettingsType.CurrentObject))
                ActivateFirstStage(shellProvider);

            if (element == ElementType.Application && types.HasFlag(SettingsType.ModuleCommon))
                ApplyShellToPanel();

            // A Parameters change on any element, or an individual-settings change at Application
            // level, reloads the stages and forces the fixed columns to be recreated.
            if (types.HasFlag(SettingsType.Parameters)
                || (element == ElementType.Application && types.HasFlag(SettingsType.ModuleIndividual)))
            {
                UpdateParameters(shellProvider, true);
            }
        }

        /// <summary>
        /// Closes the module and saves the stages
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            var panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            // If the first panel is not a StagesViewerPanel, no tab controls are released, no
            // stages are saved and no edit form is hidden.
            var panel = panels[0] as StagesViewerPanel;
            if (panel == null) return;

            panel.ReleaseTabControls();
            panel.SaveAllStages();
            panel.HideEditForm();
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shell, int entry, DateTime time, PositionType positionType, bool refresh, bool centerOnMap, ReportTimeSpanAndType reportTimeSpan)
        {
            // The entry, time and refresh flag are passed on to refresh every stage; the position
            // type, map centering and report span are not used.
            var panels = shell.GetMyPanels();
            if (panels == null) return;

            var panel = panels[0] as StagesViewerPanel;
            if (panel != null)
                panel.RefreshAllStages(entry, time, refresh);
        }

        private void ApplyShellToPanel()
        {
            var panels = ((GarraTix.UI.IZennoDor)_shellProvider).GetMyPanels();
            if (panels == null) return;

            var panel = panels[0] as StagesViewerPanel;
            if (panel != null)
                panel.SetShellForAllStages(_shellProvider);
        }

        private void ActivateFirstStage(GarraTix.IZennoDor shellProvider)
        {
            var panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (panels == null) return;

            var panel = panels[0] as StagesViewerPanel;
            if (panel != null)
                panel.ActivateFirstStage();
        }

        /// <summary>
        /// Reloads the stages for the current device or group
        /// </summary>
        public override void UpdateParameters(GarraTix.IZennoDor shellProvider, bool forceRecreateFixedColumns)
        {
            SourceInfo sourceInfo;
            // The viewer reports the current group or device and fills in its source info, which
            // feeds the restore check.
            Guid deviceGuid = ((IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out sourceInfo);

            // For example, switching from device A to device B gives false, so stages load without
            // restoring the position; reloading A gives true only if CanRestorePosition accepts
            // the old and new source info.
            bool restorePosition = _currTsDeviceGuid == deviceGuid && SourceInfo.CanRestorePosition(_currSourceInfo, sourceInfo);

            // The current source is recorded before the panel checks, so it is tracked even when
            // no panel exists.
            _currSourceInfo = sourceInfo;
            _currTsDeviceGuid = deviceGuid;

            var panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (panels == null) return;

            var panel = panels[0] as StagesViewerPanel;
            if (panel == null) return;

            // The individual Application-level settings are read without inheritance, and their
            // stage tab list is passed to LoadStages.
            var indSettings = (global::ZennoDor.Modules.StagesViewer.ModIndSettings)shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.Application, default(Guid), InheritType.NotInherited)[0];

            panel.LoadStages(shellProvider, indSettings.listParamTabStages, ((IViewerProvider)shellProvider.Viewer).GetStartPosition(), restorePosition, _currTsDeviceGuid, forceRecreateFixedColumns);
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shell)
        {
            // This returns the guid recorded by the last UpdateParameters call, or the default
            // guid if none has run.
            return _currTsDeviceGuid;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shell)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// The body is empty, so zero-entry requests do not change the panel.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shell, int entry, DateTime time, PositionType positionType, bool refresh, bool centerOnMap, ReportTimeSpanAndType reportTimeSpan)
        {
        }
    }
}
