using System;
using System.Linq;
using DevExpress.XtraBars;
using GarraTix.UI;

namespace ZennoDor.UI.Classes
{
    public partial class GlobalSettingsConstructor
    {
        // a module's bar items changed (IBarItems.BarItemsChanged, subscribed in CreateBarItems): its bar gets the items it gives now
        private void BarItemsChanged(object sender, EventArgs e)
        {
            // (a scheme's module raises it from FireChanges while it loads, before it is in the installed modules: its bar knows it)
            var iModule = AppBootstrap.AppSettings?.installedModules.OfType<InstalledModule>().FirstOrDefault(m => m.Module == sender)
                ?? AppBootstrap.MainWindow.barManager.Bars.Select(b => b.Tag).OfType<InstalledModule>().FirstOrDefault(m => m.Module == sender);
            if (iModule?.ModuleBar == null || !(sender is IBarItems barItems)) return;
            var items = barItems.GetModuleBarItems((IZennoDor)iModule.ShellProvider, GlobalSettings.moduleControlsFlags,
                AppBootstrap.MainWindow.barManager.Items.OfType<BarBaseButtonItem>().Select(b => b.GroupIndex).DefaultIfEmpty().Max());
            iModule.ModuleBar.ItemLinks.Clear();
            AppBootstrap.MainWindow.BuildMenuItems(iModule, items);
        }
    }
}
