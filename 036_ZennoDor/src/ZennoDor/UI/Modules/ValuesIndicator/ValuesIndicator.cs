/*
 * Adds a viewer module that passes shell notifications on to one ValuesIndicatorPanel. The panel
 * is created only when GetModuleControls is asked for SERIAL_DATA. Each notification method first
 * checks whether the panel exists, so before that call only the base class handling runs. Close
 * cancels panel loading, and tablet-related setting changes refresh the panel's source items.
 * Source changes either reload or refresh the panel, depending on their kind.
 */
#pragma warning disable CS8604, RCS1036
namespace ZennoDor.UI.Modules.ValuesIndicator {
    using System;

    using GarraTix;
    using GarraTix.UI;
    using BrariNo;
    using BrariNo.SystemConfiguration;
    using DataLoader;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Registrator;

    public sealed class ValuesIndicator:global::ZennoDor.Modules.ValuesIndicator.ValuesIndicator,GarraTix.UI.IViewer,GarraTix.UI.IAutoGRAPHModule,GarraTix.IAutoGRAPHModule,GarraTix.IViewer {

        /// <summary>
        /// Stays null until GetModuleControls creates the panel; null! only quiets the compiler, so
        /// every member below still tests it for null.
        /// </summary>
        private ValuesIndicatorPanel valuesIndicatorPanel = null!;   

        public override void Close(GarraTix.IZennoDor shellProvider) {
            // The base module closes first, and then any loading still running in the panel is
            // cancelled.
            base.Close(shellProvider);
            if(this.valuesIndicatorPanel == null) return;
            this.valuesIndicatorPanel.CancelLoading();
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
            // SettingsType is tested as flags, so either tablet flag alone triggers the refresh,
            // even when it comes with other flags.
            if(types.HasFlag(SettingsType.AVAILABLE_DESIGNER_TABLET) || types.HasFlag(SettingsType.SELECTED_DESIGNER_TABLET)) {
                if((this.valuesIndicatorPanel == null)) return;
                this.valuesIndicatorPanel.RefreshSourceItems(shellProvider, types);
            }
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider) {
            // Returns Guid.Empty while no panel exists; otherwise it returns the group or device
            // the panel currently shows.
            return(this.valuesIndicatorPanel != null) ? valuesIndicatorPanel.currentGroupId : Guid.Empty;
        }

        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid) {
            base.InvalidSources(shellProvider, changeType, senderGuid);
            switch(changeType) {
                case SourceChangeType.TEMPERATURE:
                case SourceChangeType.CURRENT_VALUES:
                case SourceChangeType.ACTIVE_CURRENT_VALUES:
                case SourceChangeType.ACTIVE_TEMPERATURE:
                case SourceChangeType.DEVICE_INFO:
                case SourceChangeType.DATE_AND_TIME:
                    if((this.valuesIndicatorPanel == null)) return;
                    this.valuesIndicatorPanel.ReloadForSourceChange(shellProvider, changeType);
                    break;
                // Passes default(SettingsType), meaning no flags, so this refresh comes from the
                // trended-settings change and not from any tablet flag.
                case SourceChangeType.TRENDED_VALUES_SETTINGS:
                    if((this.valuesIndicatorPanel == null)) return;
                    this.valuesIndicatorPanel.RefreshSourceItems(shellProvider, default(SettingsType));
                    break;
                // These trended kinds break out and all other kinds return; in both cases only the
                // base handling has happened.
                case SourceChangeType.CURRENT_TRENDED_VALUES:
                case SourceChangeType.TEMPERATURE_TRENDED_VALUES:
                case SourceChangeType.TRENDED_VALUES:
                case SourceChangeType.ACTIVE_TRENDED_VALUES:
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// The time span, timestamp and redraw arguments are ignored; this only reloads the panel
        /// as if current values had changed.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, Int32 timeSpan, DateTime timeStamp, PositionType fluid, Boolean forceRedraw, Boolean callImdogi, ReportTimeSpanAndType timeSpanAndType) {
            if(this.valuesIndicatorPanel == null)
                return;
            this.valuesIndicatorPanel.ReloadForSourceChange(shellProvider, SourceChangeType.CURRENT_VALUES);
        }

        /// <summary>
        /// Same as SetZeroEntry: this reloads current values and ignores every timing argument.
        /// </summary>
        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, Int32 timeSpan, DateTime timeStamp, PositionType fluid, Boolean forceRedraw, Boolean callImdogi, ReportTimeSpanAndType timeSpanAndType) {
            if(this.valuesIndicatorPanel == null)
                return;
            this.valuesIndicatorPanel.ReloadForSourceChange(shellProvider, SourceChangeType.CURRENT_VALUES);
        }
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider) {
            // Always Guid.Empty, because this module tracks no group or geofence.
            return Guid.Empty;
        }
        #region IAutoGRAPHModule
        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog log, HostSetting hostSetting, Guid guid) { }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject) {
            switch(type) {
                // Each SERIAL_DATA request builds a new panel bound to the shell and replaces the
                // stored one, so later notifications reach only the newest panel.
                case SettingsType.SERIAL_DATA: {
                        return new[] {
                            this.valuesIndicatorPanel = new ValuesIndicatorPanel() {
                                Shell = shellProvider
                            }
                        };
                    }
                default: break;
            }
            // Returns null for every other settings type, despite the null-forgiving operator.
            return null!;
        }
        #endregion
    }
}
#pragma warning restore CS8604, RCS1036
