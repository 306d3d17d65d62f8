using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI
{
    // MainForm's members that its designer and callers name and no file declared.
    public partial class MainForm
    {
        private BarButtonItem updatesItem;
        private BarButtonItem supportItem;
        private RepositoryItemTextEdit statusTextRepository;

        /// <summary>Disables the window and its panels while a scheme loads (Program.LoadSchemeAsync).</summary>
        internal void BeginLoading() => DisableDockPanels();

        internal void EndLoading() => EnableDockPanels();

        /// <summary>Shows the wait cursor while the constructor modifies or refreshes the scheme.</summary>
        internal void BeginWaiting() => UseWaitCursor = true;

        internal void EndWaiting() => UseWaitCursor = false;

        /// <summary>Enables or disables the window and its panels (around a scheme update check or sync).</summary>
        internal void EnableMainForm(bool enable)
        {
            if (enable)
                EnableDockPanels();
            else
                DisableDockPanels();
        }

        /// <summary>The panel that has the focus (the dock manager's).</summary>
        internal DockPanel ActivePanel => dockManager.ActivePanel;

        internal void ResetActivePanel() => dockManager.ActivePanel = null;

        /// <summary>
        /// A language's item in the language menu: its caption, and in its tag the locale and the question asked before
        /// the restart that applies it (read by LanguageItemClick and the language lists).
        /// </summary>
        private BarCheckItem CreateLanguageItem(string locale, string restartQuestion, string caption)
        {
            var item = new BarCheckItem(barManager) { Caption = caption, Tag = System.Tuple.Create(locale, restartQuestion) };
            item.ItemClick += LanguageItemClick;
            languageMenu.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(item) });
            return item;
        }

        /// <summary>The scheme's save items: the item's Tag picks the mode (0 save, 1 save under a new name, 2 save as a copy with a new GUID).</summary>
        private void OnSchemeFileItemClick(object sender, ItemClickEventArgs e)
        {
            SchemeSaveMode[] modes = { SchemeSaveMode.Save, SchemeSaveMode.Normal, SchemeSaveMode.SaveAndChangeGUID };
            global::AppBootstrap.SaveCurrentScheme(global::AppBootstrap.AppSettings, modes[(int)e.Item.Tag]);
        }
    }
}
