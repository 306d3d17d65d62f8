/*
 * Connects the graphs viewer module to the shell. For client settings it hands the shell a single
 * graphs panel bound to that shell. On refresh it redraws that panel if it is the first of the
 * shell's panels. The viewer and server-log interface members do nothing or return Guid.Empty, so
 * no current group, device or geofence is ever reported.
 */
namespace ZennoDor.UI.Modules.GraphsViewer
{
    using GarraTix;
    using GarraTix.UI;
    using System;

    /// <summary>
    /// Модуль Средства отображения графиков (общая часть)
    /// </summary>
    public sealed class GraphsViewer : global::ZennoDor.Modules.GraphsViewer.GraphsViewer, GarraTix.UI.IViewer
    {
        public ModuleControl[] GetModuleControls
        (
            GarraTix.UI.IZennoDor shellProvider,
            SettingsType type,
            ElementType element,
            ModuleControlsFlags flags,
            object modComSettingsObject,
            object modIndSettingsObject,
            object grpComSettingsObject,
            object elmComSettingsObject
        )
        {
            // Only the Client settings type gets a panel; every other type gets null, which
            // callers must accept.
            if( type == SettingsType.Client )
                return new GraphsViewerPanel[]
                        {
                            new GraphsViewerPanel
                            {
                                zennoDor = shellProvider
                            }
                        };
            return null;
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog( GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid ) { }

        public override void refresh( GarraTix.IZennoDor shellProvider )
        {
            ModuleControl[] panels = ( ( GarraTix.UI.IZennoDor ) shellProvider ).GetMyPanels();
            // Only index zero is checked, so a graphs panel placed elsewhere in the array is not
            // redrawn.
            if( panels[0] is GraphsViewerPanel )
                ( ( GraphsViewerPanel ) panels[0] ).Redraw( shellProvider );
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice( GarraTix.UI.IZennoDor shellProvider )
        {
            return Guid.Empty;
        }

        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence( GarraTix.UI.IZennoDor shellProvider )
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Both entry setters ignore all their arguments, so time and position selections sent
        /// through the viewer interface have no effect here.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry( GarraTix.UI.IZennoDor shellProvider, int tabIsNotZero, DateTime absTime, PositionType posType, bool all, bool photos, ReportTimeSpanAndType reportTimeSpanAndType ) { }
        void GarraTix.UI.IViewer.SetCurrentEntry( GarraTix.UI.IZennoDor shellProvider, int tabIsNotZero, DateTime absTime, PositionType posType, bool all, bool photos, ReportTimeSpanAndType reportTimeSpanAndType ) { }
    }
}
