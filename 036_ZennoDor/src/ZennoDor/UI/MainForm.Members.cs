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

        /// <summary>Shows the wait cursor while the constructor modifies or refreshes the scheme; the end enables the
        /// panels it added (as a scheme's load ends).</summary>
        internal void BeginWaiting() => UseWaitCursor = true;

        internal void EndWaiting() => EnableDockPanels();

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

        /// <summary>The program's settings (data folders, checks at start, calculation threads); after them the scheme is
        /// opened again if a data folder changed (SchemeCheckStateMachine). True when the scheme could stay as it was.</summary>
        internal System.Threading.Tasks.Task<bool> ShowShellSettingsAsync()
        {
            var stateMachine = new SchemeCheckStateMachine { Form = this, Builder = System.Runtime.CompilerServices.AsyncTaskMethodBuilder<bool>.Create(), State = -1 };
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }

        /// <summary>Shows the program's settings; false when a changed data folder needs the scheme opened again.</summary>
        private bool CheckSchemeState()
        {
            using (var shellSettings = new ShellSettingsForm())
            {
                Extenders.TranslateExtendersUi.TranslateForm(shellSettings);
                shellSettings.ShowDialog(this);
                return !shellSettings.NeedSchemeReopen;
            }
        }

        /// <summary>
        /// Imports the scheme archives the user picks (a scheme's backup, .zip/.agzip, as SchemeBackup reads it) into the
        /// schemes' storage, and reads the list of schemes again; a file that does not import is reported. Returns the ids
        /// of the imported schemes (the start form and the import item offer to open a single one).
        /// </summary>
        internal System.Collections.Generic.IList<System.Guid> ImportSchemeAsync()
        {
            var imported = new System.Collections.Generic.List<System.Guid>();
            using (var dialog = new System.Windows.Forms.OpenFileDialog { Filter = ArchiveOpenFilter, Multiselect = true })
            {
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return imported;
                foreach (string file in dialog.FileNames)
                {
                    SchemeOpeningResult scheme = null;
                    try
                    {
                        scheme = SchemeRecovery.SchemeBackup.Load(file);
                    }
                    catch (System.Exception e)
                    {
                        ZennoDor.Classes.GlobalSettings.LogError(str_ImportError + ": " + file, e);
                    }
                    if (scheme?.SchemeStore == null || !AppBootstrap.SchemeStorageService.Save(scheme.SchemeStore.GUID, scheme))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, str_ImportError + ": " + file, str_Import,
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        continue;
                    }
                    imported.Add(scheme.SchemeStore.GUID);
                }
            }
            if (imported.Count > 0)
                AppBootstrap.AppSettings.RefreshLocalSchemesList();
            return imported;
        }

        /// <summary>The scheme menu's export item (designer: mergeItem): the current scheme is saved as an archive the user
        /// names (SaveSchemeToFile, the scheme's backup archive); a failure is reported.</summary>
        private void OnMergeItemClick(object sender, ItemClickEventArgs e)
        {
            AGScheme scheme = AppBootstrap.AppSettings.CurrentScheme;
            if (scheme == null)
                return;
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = ZipOpenFilter, FileName = scheme.Name })
            {
                if (dialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && !SaveSchemeToFile(scheme.GUID, dialog.FileName))
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, str_ExportError, strError,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>The texts the main window reads by name (their reader is in no file): each is the placeholder made from
        /// its name, as the other missing string readers give.</summary>
        private static class Localization
        {
            internal static string Get(string id) => "s" + id;
        }

        /// <summary>The partial export's choice (PartialExportSchemeForm.Export): the current scheme with only the chosen
        /// elements (AppBootstrap.BackupScheme) is saved as an archive the user names; a failure is reported.</summary>
        private void OnPartialExport(object sender, PartialExportScheme.PartialExportEventArgs e)
        {
            AGScheme scheme = AppBootstrap.AppSettings.CurrentScheme;
            if (scheme == null)
                return;
            var owner = sender as System.Windows.Forms.IWin32Window ?? this;
            using (var dialog = new System.Windows.Forms.SaveFileDialog { Filter = ZipOpenFilter, FileName = scheme.Name })
            {
                if (dialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK)
                    return;
                bool saved = false;
                try
                {
                    using (System.IO.MemoryStream archive = AppBootstrap.BackupScheme(scheme.GUID, new ExportSelection(e.Devices, e.Geofences, e.Drivers, e.Implements, e.Tasks)))
                    {
                        if (archive != null)
                        {
                            using (System.IO.FileStream file = System.IO.File.Create(dialog.FileName))
                                archive.CopyTo(file);
                            saved = true;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ZennoDor.Classes.GlobalSettings.LogError(str_ExportError, ex);
                }
                if (!saved)
                    DevExpress.XtraEditors.XtraMessageBox.Show(owner, str_ExportError, strError,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>The scheme's save items: the item's Tag picks the mode (0 save, 1 save under a new name, 2 save as a copy with a new GUID).</summary>
        private void OnSchemeFileItemClick(object sender, ItemClickEventArgs e)
        {
            SchemeSaveMode[] modes = { SchemeSaveMode.Save, SchemeSaveMode.Normal, SchemeSaveMode.SaveAndChangeGUID };
            global::AppBootstrap.SaveCurrentScheme(global::AppBootstrap.AppSettings, modes[(int)e.Item.Tag]);
        }
    }
}
