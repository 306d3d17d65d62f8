/*
 * Exposes the stages viewer to the shell as a viewer module, building its panel and option sheets
 * and forwarding shell events to that panel. GetModuleControls creates the StagesViewerPanel from
 * common module settings, and FireChanges then routes settings changes to tab, first-stage or
 * parameter refreshes. Every panel-facing method asks the shell for its panels and acts only when
 * the first one is a StagesViewerPanel. The _shellProvider field is stored only when a scheme tab
 * opens, and UpdateTabStages later reads it, so that event must come first. UpdateParameters
 * caches the current group or device guid and source info, which GetCurrentGroupOrDevice returns
 * and which decide whether the view position can be restored.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.Events.EventsPanel;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public sealed class StagesViewer : ZennoDor.Modules.StagesViewer.StagesViewer, GarraTix.UI.IViewer
    {
        /// <summary>
        /// Server log notifications are accepted but ignored by this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor logger, GarraTix.UI.ServerLog log, HostSetting aServerConnection, Guid serverLogKey)
        {
           
        }

        /// <summary>
        /// Returns a one-element array for the common panel, and for the device individual tab
        /// sheet and common option sheet; any other type, or a non-device element for the two sheet
        /// types, reaches the final return and yields null.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.mod_com:
                    {
                        // The as cast gives null when the object is not an IAutoGRAPHSettings
                        // array, which leaves comSettings null.
                        var settings = modComSettingsObject as IAutoGRAPHSettings[];                       

                        ModComSettings comSettings = null;

                        if (settings != null)
                        {
                            // Only the first settings entry is read; an empty array also leaves
                            // comSettings null.
                            if (settings.Length >= 1)
                            {
                                comSettings = settings[0] as ModComSettings;
                            }
                        }

                        // Without common settings the panel starts with an empty preset list and,
                        // below, an empty band dictionary, so it never receives null for either.
                        List<PresetItem> bandsPresetsList = new List<PresetItem>();

                        if (comSettings != null)
                        {
                            bandsPresetsList = comSettings.bandsPresetsList;
                        }

                        var modControl = new StagesViewerPanel
                        {
                            zennoDor = shellProvider,
                            fixedBandInfos = comSettings != null ? comSettings.bandsDictionary : new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>(),

                            Presets = bandsPresetsList
                        };                      

                        return (new StagesViewerPanel[] { modControl });
                    }
                case SettingsType.mod_ind:
                    {
                        if (element == ElementType.device)
                        {
                            return new StagesViewerModIndOptTabsSheet[] { new StagesViewerModIndOptTabsSheet() { } };
                        }
                    }
                        // A mod_ind request for a non-device element drops out here and ends with
                        // the null return.
                        break;
                case SettingsType.mod_com_opt_sheet:
                    {
                        if (element == ElementType.device)
                        {
                            return (new StagesViewerModComOptSheet[] { new StagesViewerModComOptSheet() });
                        }
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// The three checks are independent, so one call with several flags set can run more than
        /// one refresh, in this order.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            if (types.HasFlag(SettingsType._open_tab_guid))
            {
                if (element == ElementType.scheme)
                {
                    // Kept so that UpdateTabStages, which gets no shell argument, can reach the
                    // panels later.
                    _shellProvider = shellProvider;

                    RefreshFirstStage(shellProvider);
                }
            }      

            if (element == ElementType.device && types.HasFlag(SettingsType.mod_com_opt_sheet))
            {
                UpdateTabStages();
            }

            // Band mask changes, or device individual settings changes, reload stage tabs with
            // fixed columns forced to be rebuilt.
            if (types.HasFlag(SettingsType.z_ind_bands_mask) || (element == ElementType.device && types.HasFlag(SettingsType.mod_ind)))
            {
                UpdateParameters(shellProvider, true);
            }
        }

        

        /// <summary>
        /// After the base close, the panel has its stage controls reset, all stages refreshed and
        /// its edit form hidden, in that order.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            var modControls = ((GarraTix.UI.IZennoDor)shellProvider)?.GetMyPanels();

            if (modControls != null)
            {
                if (modControls.Length >= 1)
                {
                    if ((modControls[0] as StagesViewerPanel) != null)
                    {
                        ((StagesViewerPanel)modControls[0]).ResetStageControls();

                        ((StagesViewerPanel)modControls[0]).RefreshAllStages();

                        ((StagesViewerPanel)modControls[0]).HideEditForm();
                    }
                }
            }
        }

        /// <summary>
        /// Passes the shell's view index, time and rebuild flag to the panel; the position type,
        /// doEvents and report span are not used.
        /// </summary>
        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int viewIndex, DateTime viewTime, PositionType posType, bool rebuild, bool doEvents, ReportTimeSpanAndType reportTimeSpanAndType)
        {
            var modControls = shellProvider.GetMyPanels();
            if (modControls != null)
            {
                if ((modControls[0] as StagesViewerPanel) != null)
                {
                    ((StagesViewerPanel)modControls[0]).UpdateStages(viewIndex, viewTime, rebuild);
                }
            }
        }

        /// <summary>
        /// Reads the cached _shellProvider rather than an argument, so it depends on an earlier
        /// scheme tab open in FireChanges.
        /// </summary>
        private void UpdateTabStages()
        {
            var modControls = ((GarraTix.UI.IZennoDor)_shellProvider).GetMyPanels();

            if (modControls != null)
            {
                if ((modControls[0] as StagesViewerPanel) != null)
                {
                    ((StagesViewerPanel)modControls[0])?.SetShell(_shellProvider);
                }
            }
        }

        private void RefreshFirstStage(GarraTix.IZennoDor shellProvider)
        {
            var modControls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();

            if (modControls != null)
            {
                if ((modControls[0] as StagesViewerPanel) != null)
                {
                    ((StagesViewerPanel)modControls[0])?.RefreshFirstStage();
                }
            }
        }   

        /// <summary>
        /// The restore check must run before the cached guid and source info are overwritten. For
        /// example, if the cached guid is A and the viewer now reports B, isNewTsGuid is true and
        /// canRestorePos is false whatever the source infos are; if both are A,
        /// SourceInfo.CanRestorePosition decides.
        /// </summary>
        public override void UpdateParameters(GarraTix.IZennoDor shellProvider, bool forceRecreateFixedColumns)
        {
            var tsOrDevGuid = ((GarraTix.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetCurrentTSGroupOrDevice(out var newSourceInfo);

            bool isNewTsGuid = _currTsDeviceGuid != tsOrDevGuid;

            bool canRestorePos = !isNewTsGuid && SourceInfo.CanRestorePosition(_currSourceInfo, newSourceInfo);

            _currTsDeviceGuid = tsOrDevGuid;

            _currSourceInfo = newSourceInfo;

            var modControls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();

            if (modControls != null)
            {
                if ((modControls[0] as StagesViewerPanel) != null)
                {
                    // Takes the first entry of the inherited device individual settings and passes
                    // its tab stage list to the panel.
                    var modIndSettings = (ModIndSettings)shellProvider.GetMySettings(SettingsType.mod_ind, ElementType.device, Guid.Empty, InheritType.inherit)[0];

                    ((StagesViewerPanel)modControls[0]).LoadStageTabs(shellProvider, modIndSettings.listParamTabStages, ((GarraTix.UI.ModuleProviders.IViewerProvider)shellProvider.Viewer).GetStartPosition(), canRestorePos, _currTsDeviceGuid, forceRecreateFixedColumns);
                }
            }            
        }

        /// <summary>
        /// Returns the guid cached by the last UpdateParameters call, not a fresh query of the
        /// viewer.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
           return _currTsDeviceGuid;
        }
        /// <summary>
        /// This module has no geofence selection, so the result is always Guid.Empty.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Zero-entry requests are accepted and ignored.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int viewIndex, DateTime viewTime, PositionType posType, bool rebuild, bool doEvents, ReportTimeSpanAndType reportTimeSpanAndType)
        {
        }
    }
}
