/*
 * Adds the user-interface side to the fields-processing module: a tab panel, an element-level
 * options sheet, one toolbar button and empty viewer members. The fields mis and fpp are shared
 * between calls: GetModuleControls builds the panel from the current settings, and FireChanges
 * rereads the element settings and pushes them into the first panel the shell holds. The toolbar
 * button shows that panel only after fpp has been set by one of these paths. On Close the base
 * module shuts down first, then the first panel is asked to remove stale files.
 */
using System;
using System.Drawing;

using GarraTix;
using GarraTix.UI;
using AutoGRAPHFieldsProcessing.UI.Properties;

namespace AutoGRAPHFieldsProcessing.UI
{
    public class FieldsProcessingModule : AutoGRAPHFieldsProcessing.FieldsProcessingModule, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, IBarItems, GarraTix.UI.IViewer, GarraTix.IViewer
    {
        public event EventHandler BarItemsChanged;

        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hostSetting, Guid senderGuid)
        {

        }

        /// <summary>
        /// Last element-level settings seen; stays null until they are supplied or reread.
        /// </summary>
        ModIndSettings mis;
        FieldsProcessingPanel fpp;
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, 
                        ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.ModuleTabs:
                    // The object is expected to be an array whose first item is ModIndSettings;
                    // when it is null, the previous mis, possibly null, is passed on.
                    if (modIndSettingsObject != null)
                        mis = (ModIndSettings)((IAutoGRAPHSettings[])modIndSettingsObject)[0];

                    // Each call builds a new panel and replaces the reference the toolbar button
                    // checks.
                    fpp = new FieldsProcessingPanel(baseShellProvider, mis);
                    return new ModuleControl[]
                    {
                        fpp,
                    };

                case SettingsType.ModuleIndividual:
                    // The options sheet is offered only at element level; other levels get null.
                    if (element == ElementType.Element)
                        return new ModuleControl[]
                        {
                            new FieldsProcessingModIndOptSheet()
                        };

                    return null;
            }

            // Any other settings type gets no controls.
            return null;
        }
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (types.HasFlag(SettingsType.ModuleIndividual))
            {
                var s = shellProvider.GetMySettings(SettingsType.ModuleIndividual, ElementType.Element);
                // An empty result, or a first item of another type, ends the method here, and
                // base.FireChanges is then skipped as well.
                mis = s == null || s.Length < 1 ? null : s[0] as ModIndSettings;
                if (mis == null)
                    return;

                // The panel is taken from the shell rather than from fpp, so it is the one
                // actually shown that receives the settings.
                var pnls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
                if (pnls == null || (pnls.Length < 1))
                    return;

                // The first panel must be a FieldsProcessingPanel, or this cast throws.
                fpp = (FieldsProcessingPanel)pnls[0];
                fpp.ApplySettings(mis);
            }

            // The base module runs after the panel update, for whatever settings types were
            // raised.
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
        }
        #region Opdrachtknoppen voor de werkbalk

        AGBarButton li;
        public AGBarItem[] GetModuleBarItems(GarraTix.UI.IZennoDor baseShellProvider, ModuleControlsFlags flags, int maxGroupIndex)
        {
            // A new button is created on each call, and only this newest one is wired to the click
            // handler.
            li = new AGBarButton("FieldsProcessing", Resources.AlternateImage, new Size(32, 32), true, true, false);
            li.ItemClick += Li_ItemClick;
            return new AGBarItem[] {li};
        }
        private void Li_ItemClick(object sender, AGBarEventArgs e)
        {
            // The panel is shown only after one has been created or linked. Until then, clicks do
            // nothing.
            if (fpp != null)
                ((GarraTix.UI.IZennoDor)e.ShellProvider).SetPanelVisibility(0, true);
        }

        #endregion

        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // Base shutdown runs before the panel cleanup.
            base.Close(shellProvider);

            var pnls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (pnls == null || (pnls.Length < 1))
                return;

            // When the shell holds no panel, no cleanup is done.
            fpp = (FieldsProcessingPanel)pnls[0];
            fpp.RemoveStaleFiles();
        }
        #region IViewer

        public Guid GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            // No group or device is ever reported as current.
            return Guid.Empty;
        }
        public Guid GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Position entries are ignored; this viewer keeps no playback state.
        /// </summary>
        public void SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {

        }

        public void SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, PositionType type, bool playerSync, bool canPassUpdates, ReportTimeSpanAndType skipTSandType)
        {

        }

        #endregion
    }
}
