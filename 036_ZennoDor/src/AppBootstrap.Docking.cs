using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using GarraTix;
using InstalledModule = ZennoDor.UI.Classes.InstalledModule;

internal static partial class AppBootstrap
{
    /// <summary>
    /// Docks the loaded modules' panels when none of them is docked yet (a scheme without a saved desktop, Program; the
    /// full-screen form's panels, FullScreenForm): data viewers at the bottom, element selectors on the left, the time span
    /// and trips selectors at the top, the player at the bottom, the stages viewers on the left, each group's panels as
    /// tabs of its first; the other modules' visible panels become tabbed documents. With fullScreenPanels the modules'
    /// full-screen panels are taken (PanelControl), else their main window ones (HostControl).
    /// </summary>
    internal static void LoadDockManagerOptions(ZennoDor.UI.CustomDockManager dockManager, List<InstalledModule> loadedModules, bool isNewScheme, bool fullScreenPanels = false)
    {
        var dockPanels = new List<DockPanel>();
        foreach (InstalledModule module in loadedModules)
        {
            if (module.CaptionItems != null)
                dockPanels.AddRange(module.CaptionItems.Select(m => fullScreenPanels ? m.PanelControl : m.HostControl).OfType<DockPanel>());
        }
        if (dockPanels.Any(d => d.DockManager != null))
            return;

        var selectors = new List<InstalledModule>();
        var timeSpans = new List<InstalledModule>();
        var trips = new List<InstalledModule>();
        var players = new List<InstalledModule>();
        var stages = new List<InstalledModule>();
        var data = new List<InstalledModule>();
        var documents = new List<InstalledModule>();
        foreach (InstalledModule module in loadedModules)
        {
            if (module.Module == null)
                continue;
            if (module.Module is IDeviceSelector || module.Module is IGeoFenceSelector)
                selectors.Add(module);
            else if (module.Module is ITimeSpanSelector)
                timeSpans.Add(module);
            else if (module.Module is ITripsSelector)
                trips.Add(module);
            else if (module.Module is IViewersPlayer)
                players.Add(module);
            else if (module.Module is ZennoDor.Modules.StagesViewer.StagesViewer)
                stages.Add(module);
            else if (module.Module is ZennoDor.Modules.DataViewer.DataViewer)
                data.Add(module);
            else
                documents.Add(module);
        }

        DockModulePanels(dockManager, data, DockingStyle.Bottom, isNewScheme, -1, -1, fullScreenPanels);
        DockModulePanels(dockManager, selectors, DockingStyle.Left, isNewScheme, -1, -1, fullScreenPanels);
        DockModulePanels(dockManager, timeSpans, DockingStyle.Top, isNewScheme, -1, 90, fullScreenPanels);
        DockModulePanels(dockManager, trips, DockingStyle.Top, isNewScheme, -1, -1, fullScreenPanels);
        DockModulePanels(dockManager, players, DockingStyle.Bottom, isNewScheme, -1, 80, fullScreenPanels);
        DockModulePanels(dockManager, stages, DockingStyle.Left, isNewScheme, 400, -1, fullScreenPanels);
        foreach (InstalledModule module in documents)
        {
            if (module.CaptionItems == null)
                continue;
            foreach (ModuleCaption caption in module.CaptionItems)
            {
                var panel = (fullScreenPanels ? caption.PanelControl : caption.HostControl) as DockPanel;
                if (panel == null || panel.Visibility == DockVisibility.Hidden)
                    continue;
                panel.Options.AllowDockAsTabbedDocument = true;
                panel.DockedAsTabbedDocument = true;
                panel.Visible = caption.ModuleView.DefaultVisible;
            }
        }
    }

    private static void DockModulePanels(ZennoDor.UI.CustomDockManager dockManager, IEnumerable<InstalledModule> modules, DockingStyle dockingStyle,
        bool isNewScheme, int width, int height, bool fullScreenPanels)
    {
        DockPanel first = null;
        foreach (InstalledModule module in modules)
        {
            if (module.CaptionItems == null)
                continue;
            foreach (DockPanel panel in module.CaptionItems.Select(m => fullScreenPanels ? m.PanelControl : m.HostControl).OfType<DockPanel>()
                         .Where(d => d.Visibility != DockVisibility.Hidden))
            {
                if (first == null)
                {
                    first = panel;
                    dockManager.AddPanel(dockingStyle, panel);
                    if (height != -1)
                        panel.Height = isNewScheme ? height : height - 30;
                    if (width != -1)
                        panel.Width = width;
                }
                else
                {
                    panel.DockAsTab(first);
                }
            }
        }
    }
}
