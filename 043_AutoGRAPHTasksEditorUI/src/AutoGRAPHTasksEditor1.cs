/*
 * Plugs a task editor into a host shell as a viewer and module. For AGDocument settings it creates
 * a ucMainForm bound to the shell, and when a user changes sources from another sender it asks
 * that form to rebuild its entries. The explicit interface members either do nothing or return
 * Guid.Empty.
 */
using System;
using GarraTix.UI;
using GarraTix;

namespace AutoGRAPHTasksEditor.UI
{
    public class AutoGRAPHTasksEditor1 : AutoGRAPHTasksEditor, GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.IViewer
    {
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor n, GarraTix.ServerLog serverLog, HostSetting setting, Guid id)
        { }

        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            // The base handling of the change runs before any rebuild here.
            base.InvalidSources(shellProvider, changeType, senderGuid);

            // Non-user changes and changes sent by this shell itself are ignored, so the form
            // rebuilds only for edits made elsewhere.
            if (changeType == SourceChangeType.User && senderGuid != shellProvider.Guid)
            {
                var providerControls = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();

                if (providerControls != null)
                {
                    // Only the first panel is checked; if it is not a ucMainForm, nothing is
                    // rebuilt.
                    if (providerControls[0] is ucMainForm myControl)
                    {
                        myControl.RebuildEntries(shellProvider);
                    }
                }
            }
        }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.AGDocument)
            {
                var OLSystemUserControl = new ucMainForm();
                // The control keeps the shell it was created for.
                OLSystemUserControl.Shell = baseShellProvider;

                return new ModuleControl[] { OLSystemUserControl };
            }
            // Any other settings type gets null rather than an empty array.
            return null;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor myIZennoDor)
        {
            // No current group or device is ever reported.
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor myIZennoDor)
        {
            return Guid.Empty;
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor myIZennoDor, int num, DateTime time, PositionType type, bool unmapped, bool changed, ReportTimeSpanAndType rtst)
        { }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor myIZennoDor, int num, DateTime time, PositionType type, bool unmapped, bool changed, ReportTimeSpanAndType rtst)
        { }
    }
}
