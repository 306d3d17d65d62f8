namespace AutoGRAPHScheduleControl.UI
{
    using GarraTix;
    using GarraTix.UI;
    using System;
    using System.Linq;

    /// <summary>
    /// Tap Schedule Control core class
    /// </summary>
    public class ScheduleControl : AutoGRAPHScheduleControl.ScheduleControl, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        /// <summary>
        /// Explicit implementation of the UI module's server log hook; this class ignores server
        /// log entries and does nothing with them.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor baseShell, GarraTix.ServerLog log, HostSetting hc, Guid senderGuid)
        {
            return;
        }

        /// <summary>
        /// Gets the module UI controls defined by the type and element parameters
        /// </summary>
        /// <param name="baseShellProvider">The parent base shell provider</param>
        /// <param name="type">The type of settings to export</param>
        /// <param name="element">The active dialog element</param>
        /// <param name="flags">The module controls flags where to include paneles and feature controls</param>
        /// <param name="modComSettingsObject">The module settings object</param>
        /// <param name="modIndSettingsObject">The individual settings object</param>
        /// <param name="grpComSettingsObject">The group settings common object</param>
        /// <param name="elmComSettingsObject">The element settings common object</param>
        /// <returns>The module UI interface classe</returns>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Site settings yield the schedule settings sheet only for the Schedule element,
            // Layout yields one new main panel, and every other type yields null.
            switch (type)
            {
                case (SettingsType.Site):
                    if (element == ElementType.Schedule) return new ModIndSheet[] { new ModIndSheet() { shellProvider = baseShellProvider } };
                    return null;
                case (SettingsType.Layout):
                    return new MainPanel[] { new MainPanel() { shell = baseShellProvider } };
                default: return null;
            }
        }

        /// <summary>
        /// Fires change events
        /// </summary>
        /// <param name="shellProvider">The parent base shell</param>
        /// <param name="types">The settings types that were modified</param>
        /// <param name="element">The affected site element</param>
        /// <param name="previousSettings">The previous settings objects</param>
        /// <param name="senderGuid">The sender GUID</param>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            // Component, tooltip and group changes return after refreshing panels, so a combined
            // change that also sets Site never reaches the Site/Schedule reload below.
            if (types.HasFlag(SettingsType.Components) || types.HasFlag(SettingsType.Tooltips) || types.HasFlag(SettingsType.Groups))
            {
                // The cast assumes the shell passed in also implements the UI shell interface;
                // otherwise it throws InvalidCastException.
                ModuleControl[] cos = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
                // A null panel list means nothing is open to refresh.
                if (cos == null) return;
                // Only Selection and Sites elements refresh panels here; any other element leaves
                // open panels untouched.
                switch (element)
                {
                    case ElementType.Selection:
                        foreach (var dmo in cos.OfType<MainPanel>())
                        {
                            // Settings are reloaded before the node list so the device or group
                            // nodes are built from the current settings.
                            dmo.LoadSettings();
                            dmo.LoadDeviceNodes();
                        }
                        break;
                    case ElementType.Sites:
                        foreach (var dmo in cos.OfType<MainPanel>())
                        {
                            dmo.LoadSettings();
                            dmo.LoadGroupNodes();
                        }
                        break;
                }
                return;
            }

            // Besides the list refresh above, only site settings for the Schedule element trigger
            // a reload, and only of settings, not of nodes.
            if (!types.HasFlag(SettingsType.Site)) return;
            if (element != ElementType.Schedule) return;
            ModuleControl[] panels = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (panels == null) return;
            foreach (var dmo in panels.OfType<MainPanel>())
            {
                dmo.LoadSettings();
            }
        }

        /// <summary>
        /// Executed when closing
        /// </summary>
        /// <param name="shellProvider">The parent base shell</param>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // The base close runs first, then every open main panel has its checker stopped; other
            // panel types are skipped by OfType.
            base.Close(shellProvider);
            ModuleControl[] cos = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (cos == null) return;
            foreach (var dmo in cos.OfType<MainPanel>())
            {
                dmo.StopChecker();
            }
        }
    }
}
