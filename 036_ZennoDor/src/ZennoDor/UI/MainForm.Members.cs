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
            if (InvokeRequired)
            {
                Invoke(new System.Action(new ValueClosure { Owner = this, Enabled = enable }.ApplyEnabled));
                return;
            }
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

        /// <summary>Shows a popup alert: the first text is its caption, the second its text; the tag marks it for CloseSearchUpdatesPopup.</summary>
        internal override void ShowPopup(string message, string caption, System.Drawing.Image image = null, object tag = null)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(new PopupClosure { Owner = this, Caption = message, Description = caption, Icon = image, Tag = tag }.ShowPopup2));
                return;
            }
            alertControl.Show(this, message, caption, string.Empty, image, tag);
        }

        /// <summary>Closes the popup alerts shown with the tag (the scheme updates' "checking" popup).</summary>
        private void CloseSearchUpdatesPopup(object tag)
        {
            if (tag == null)
                return;
            if (InvokeRequired)
            {
                Invoke(new System.Action(new RefreshClosure { Owner = this, Argument = tag }.RefreshOwner));
                return;
            }
            foreach (DevExpress.XtraBars.Alerter.AlertForm form in alertControl.AlertFormList)
            {
                if (tag.Equals(form.Info?.Tag))
                    form.Close();
            }
        }

        /// <summary>Offers the scheme's update from the server (download, synchronize, or synchronize and load: DownloadClosure).</summary>
        private void SynchronizeScheme(SchemesSynchronization.SchemesSynchronizer synchronizer, ServerProtocol.Universal.ISchemeLoader schemeLoader)
        {
            var context = new DownloadClosure { Owner = this, Synchronizer = synchronizer, Loader = schemeLoader };
            ShowInfoMessage(AppBootstrap.AppSettings.CurrentScheme.Name, strWantToDownload, context.SynchronizeOrDownload);
        }

        /// <summary>The desktop that was shown when a scheme began to load (Program.LoadSchemeAsync).</summary>
        internal GarraTix.StoreMultiCaption loadingDesktop;

        /// <summary>The scheme items' state after the scheme changed or was saved (the same three as the captions' refresh).</summary>
        internal void UpdateSchemeState()
        {
            UpdateSchemeItemsState();
            UpdateSaveItemState();
            UpdateOpenItemState();
        }

        /// <summary>A scheme made by a newer version is opened without its save items (Program: the user chose to open it so).</summary>
        internal void SetNewerSchemeMode(bool newer)
        {
            openSchemeItem.Enabled = saveSchemeItem.Enabled = closeSchemeItem2.Enabled = !newer;
        }

        /// <summary>After a scheme loaded: the scheme updates' source is read again for it.</summary>
        internal void UpdateAfterSchemeLoaded() => UpdateSchemeUpdatesMenuState(true);

        /// <summary>Opens the translator window when the settings say it was open (Program) and it is not open yet.</summary>
        internal void ShowTranslators()
        {
            if (AppBootstrap.TranslatorWindow is null)
                ToggleTranslatorForm();
        }

        /// <summary>The scheme's save items: the item's Tag picks the mode (0 save, 1 save under a new name, 2 save as a copy with a new GUID).</summary>
        private void OnSchemeFileItemClick(object sender, ItemClickEventArgs e)
        {
            SchemeSaveMode[] modes = { SchemeSaveMode.Save, SchemeSaveMode.Normal, SchemeSaveMode.SaveAndChangeGUID };
            global::AppBootstrap.SaveCurrentScheme(global::AppBootstrap.AppSettings, modes[(int)e.Item.Tag]);
        }
    }
}
