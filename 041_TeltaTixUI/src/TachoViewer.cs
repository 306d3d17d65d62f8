/*
 * Connects the tachograph viewer to the host shell. It gives the shell a MainPanel for the
 * viewer-panel settings type. Close, source-change and settings-change notices first go to the
 * base class, then to the MainPanels the shell holds for this module. Close detaches each panel's
 * client handlers, InvalidSources only traces per panel, and FireChanges visits panels only on
 * appearance changes. The log, zero-entry and current-entry members do nothing, and the selection
 * and calculation-settings queries return Guid.Empty or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarraTix;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using System.Diagnostics;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using GarraTix.UI;
using DataLoader;
using Tachograph;
using System.Security.Cryptography;

namespace TeltaTix.UI
{
    public class TachoViewer : TeltaTix.TachoViewer, GarraTix.UI.IViewer
    {
        public TachoViewer()
            : base()
        { }

        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            // The base close runs first, then RemoveClientHandlers is called on each MainPanel the
            // shell reports. A null panel array ends the method.
            base.Close(shellProvider);

            // The cast needs the shell passed in to also implement the UI shell interface;
            // otherwise it throws InvalidCastException.
            ModuleControl[] conts = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (conts == null) return;
            
            foreach (var c in conts.OfType<MainPanel>())
            {
                c.RemoveClientHandlers();
            }
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog srvLog, HostSetting settings, Guid senderGuid)
        {
        }

        IEnumerable<IAutoGRAPHSettings> GarraTix.IAutoGRAPHModule.GetAffectCalculationSettings(GarraTix.IZennoDor shellProvider, Guid senderGuid)
        {
            return null;
        }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            switch (type)
            {
                case SettingsType.ViewerPanel:
                    // A viewer-panel request gets one new MainPanel bound to the calling shell.
                    // Individual settings and every other type get null, so no controls are
                    // offered.
                    return new ModuleControl[] { new MainPanel() { Shell = baseShellProvider } };
                case SettingsType.ModuleIndividualSettings:
                    return null;
                default:
                    return null;
            }
        }
        
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, GarraTix.SourceChangeType changeType, System.Guid senderGuid)
        {
            base.InvalidSources(shellProvider, changeType, senderGuid);

            ModuleControl[] conts = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
            if (conts == null) return;

            foreach (var c in conts.OfType<MainPanel>())
            {
                // One trace line in the TraceSources category is written for each MainPanel,
                // whatever the change type.
                Trace.WriteLine("TachoViewer::InvalidSources(" + changeType.ToString(), "TraceSources");
                if (changeType == SourceChangeType.ClearElement) continue;
                if (changeType == SourceChangeType.CalculationSettingsChange) continue;
            }
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, GarraTix.SettingsType types, GarraTix.ElementType element, GarraTix.PrevSettingsDelegates previousSettings, System.Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            // HasFlag checks a single bit, so a call carrying AppearanceSettings together with
            // other flags still reaches the panel loop.
            if (types.HasFlag(SettingsType.AppearanceSettings))
            {
                ModuleControl[] conts = ((GarraTix.UI.IZennoDor)shellProvider).GetMyPanels();
                if (conts == null) return;

                foreach (var c in conts.OfType<MainPanel>())
                {
                    
                }
            }
        }

        void GarraTix.UI.IViewer.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int index, DateTime time, PositionType positionType, bool first, bool second, ReportTimeSpanAndType timeSpan)
        {
        }

        void GarraTix.UI.IViewer.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int index, DateTime time, PositionType positionType, bool first, bool second, ReportTimeSpanAndType timeSpan)
        {
        }

        /// <summary>
        /// Guid.Empty here tells the shell that no group or device is currently selected in this
        /// viewer.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Guid.Empty likewise reports no current group or geofence.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(GarraTix.UI.IZennoDor shellProvider)
        {
            return Guid.Empty;
        }
    }
}
