/*
 * Implements the main window's menu and lifecycle handlers: the start dialog, confirming and
 * saving state on close, switching language, opening element dialogs from menu commands, toggling
 * the constructor and translator windows, and keeping menu items in step with the current scheme.
 * Most shared state lives in static AppBootstrap members, such as AppSettings, the
 * ConstructorWindow and TranslatorWindow references and their options, which these handlers read
 * and write. On close, the scheme-close confirmation runs first, then BuildSettings takes a
 * snapshot that SaveDesktopFile writes, and only then is the user asked about downloaded updates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Classes;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using AG=GarraTix;
using UI=GarraTix.UI;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region Local Fields

        /// <summary>
        /// Display StartForm
        /// </summary>
        private DialogResult ShowStartForm()
        {
            var startupForm = new StartForm.StartForm();
            DialogResult showStartForm;
            try
            {
                // While the start dialog is modal, the updater window is owned by it so it stays
                // above that dialog; the finally block hides it and gives ownership back to the
                // main form even if ShowDialog throws.
                updaterForm.Owner = startupForm;
                TranslateExtendersUi.TranslateForm(startupForm);

                // Blocks until the start form closes; its result is what the caller receives.
                showStartForm = startupForm.ShowDialog(this);
            }
            finally
            {
                updaterForm.Hide();
                updaterForm.Owner = this;
            }

            return showStartForm;
        }

        #endregion

        #region MainForm Methods

        private void HandleMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // If an earlier handler already cancelled the close, nothing here runs, so the user is
            // not prompted again.
            var canceled = e.Cancel;
            if (canceled) { return; }

            // When the user declines to close the scheme, the closing flag is reset and the close
            // is cancelled, leaving the window open.
            if (!AppBootstrap.ConfirmSchemeClose(AppBootstrap.AppSettings, default(LoadMode)))
            {
                AppBootstrap.IsClosing = false;
                e.Cancel = true;
                return;
            }

            ZennoDor.Classes.GlobalSettings.LogDebug("OnClosing: CloseReason - " + e.CloseReason);

            // Runs for every close that got this far, before the ApplicationExitCall return, which
            // skips saving settings and the update prompt.
            updaterForm.ApplyEnabledState();
            if (e.CloseReason == CloseReason.ApplicationExitCall) { return; }

            // Open child windows store their parameters before the settings snapshot below is
            // taken.
            if (AppBootstrap.ConstructorWindow != null) { AppBootstrap.ConstructorWindow.setParametersBeforeClosing(); }
            if (AppBootstrap.TranslatorWindow != null) { AppBootstrap.TranslatorWindow.SetParametersBeforeClosing(); }

            // The RTL value comes from gridLinesCheckItem, and lockLayoutItem and profileCheckItem
            // are passed as the constructor and translator visibility flags.
            ShellSettingsStore store = BuildSettings(AppBootstrap.AppSettings, AppBootstrap.AppSettings.SelectedLang,
                gridLinesCheckItem.Checked ? RightToLeft.Yes : RightToLeft.No, lockLayoutItem.Checked,
                profileCheckItem.Checked, RecentlyUsedSchemes, AppBootstrap.TranslatorOptions);
            AppBootstrap.SaveDesktopFile(AppBootstrap.AppSettings, store);

            // The prompt appears only when update packages are pending; answering No leaves them
            // unannounced to the update service.
            if (updaterForm is object && updaterForm.HasPendingPackages())
            {
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(LookAndFeel, str_UpdatesAreDownloaded, str_Updates, MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes) { updaterForm.NotifyUpdateService(); }
            }
        }

        /// <summary>
        /// Builds the store field by field and sets each one only when its source is present, so
        /// anything missing keeps the store's default value.
        /// </summary>
        private ShellSettingsStore BuildSettings(ZennoDor.UI.Classes.GlobalSettings settings, string langName, RightToLeft rtl,
            bool constructorVisible, bool translatorVisible, List<Guid> recentlyUsedSchemes, TranslatorSettings translatorSettings)
        {
            Size editCaptionSize = default;
            ShellSettingsStore store = new ShellSettingsStore()
            {
                ShowStartFormAtStartup = StartForm.StartForm.ShowAtStartup,
                PartialExportSchemeFormSize = PartialExportScheme.PartialExportSchemeForm.SavedSize
            };

            if (settings.CurrentScheme != null)
            {
                store.schemeFileName = settings.CurrentScheme.Name;
                store.schemeGUID = settings.CurrentScheme.GUID;
            }
            // A null or whitespace language name leaves langName unset rather than storing a blank
            // value.
            if (!string.IsNullOrWhiteSpace(langName)) { store.langName = langName; }
            // Stored as the enum name, so the value is "Yes" or "No".
            store.RTL = rtl.ToString();
            store.schemeSettings = StoreExtensions.BuildSchemeSettingsStore();
            if (lookAndFeel is object) { store.skinName = lookAndFeel.LookAndFeel.SkinName; }
            // Constructor settings are saved only if options exist and their bounds are non-empty,
            // so a window that never got bounds writes nothing.
            if (AppBootstrap.ConstructorOptions is object && !AppBootstrap.ConstructorOptions.Bounds.IsEmpty)
            {
                store.ConstructorSettings = AppBootstrap.ConstructorOptions;
                store.ConstructorSettings.Visible = constructorVisible;
                editCaptionSize = AppBootstrap.ConstructorOptions.EditCaptionSize;
                // Caption size and view mode are copied together, and only when the size is
                // non-empty.
                if (!editCaptionSize.IsEmpty)
                {
                    store.ConstructorSettings.EditCaptionSize = AppBootstrap.ConstructorOptions.EditCaptionSize;
                    store.ConstructorSettings.EditCaptionViewMode = AppBootstrap.ConstructorOptions.EditCaptionViewMode;
                }
            }
            if (translatorSettings is object && !translatorSettings.Bounds.IsEmpty)
            {
                // The copy constructor makes a new object, so Visible is set on the stored copy
                // and not on the instance passed in.
                store.TranslatorSettings = new TranslatorSettings(translatorSettings)
                {
                    Visible = translatorVisible
                };
            }
            store.pageSettings = AppBootstrap.PrintPageSettings;
            store.recentlyUsedSchemes = recentlyUsedSchemes;
            return store;
        }

        private void ExitMenuClicked(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void LanguageItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the language that is already checked returns early, so no restart prompt
            // appears.
            if (languageCheckItem == e.Item) { return; }
            languageCheckItem.Checked = false;

            languageCheckItem = (BarCheckItem)e.Item;
            languageCheckItem.Checked = true;

            // The tag holds two strings: Item1 becomes the selected language and the menu caption,
            // and Item2 is passed to the restart prompt.
            var tag = (Tuple<string, string>)languageCheckItem.Tag;

            AppBootstrap.AppSettings.SelectedLang = tag.Item1;
            // The glyph is copied into a new Bitmap so the menu holds its own image; a missing
            // glyph clears the menu's image.
            languageMenu.Glyph = (languageCheckItem.Glyph == null) ? null : new Bitmap(languageCheckItem.Glyph);
            languageMenu.Caption = tag.Item1;

            // The restoring flag is set before the restart prompt is shown.
            AppBootstrap.IsRestoring = true;
            AppBootstrap.PromptRestart(tag.Item2);
        }

        private void NewElementClick(object sender, ItemClickEventArgs e)
        {
            ShowElementForm(this, ElementType.SchemeCreate, new Guid(), null);
        }

        private void ElementTwoClick(object sender, ItemClickEventArgs e)
        {
            // Each of these handlers opens the element dialog with its own element type and the
            // GUID of the matching current object from AppSettings.
            ShowElementForm(this, ElementType.SchemeSave, AppBootstrap.AppSettings.GetCurrentDeviceOrGroupGuid(), null);
        }

        private void ElementThreeClick(object sender, ItemClickEventArgs e)
        {
            ShowElementForm(this, ElementType.SchemeRename, AppBootstrap.AppSettings.GetCurrentObjectGuid(), null);
        }

        private void ElementFourClick(object sender, ItemClickEventArgs e)
        {
            ShowElementForm(this, ElementType.SchemeLoad, AppBootstrap.AppSettings.GetCurrentDriverGuid(), null);
        }

        private void ElementFiveClick(object sender, ItemClickEventArgs e)
        {
            ShowElementForm(this, ElementType.OperationDelete, AppBootstrap.AppSettings.GetCurrentImplementGuid(), null);
        }

        private void ElementSixClick(object sender, ItemClickEventArgs e)
        {
            ShowElementForm(this, ElementType.ExportProcessGroup, new Guid(), null);
        }

        private void ShowOrCreateClick(object sender, ItemClickEventArgs e)
        {
            // Acts as a toggle: it opens the constructor when none exists and closes it otherwise.
            if (AppBootstrap.ConstructorWindow == null)
            {
                OpenConstructorForm();
                return;
            }
            CloseConstructorForm();
        }

        private void AdminRequestClick(object sender, ItemClickEventArgs e)
        {
            // The login dialog opens only when the role check passes; otherwise the check has
            // already shown an error.
            if (CheckSecurityRoles())
            {
                ShowElementForm(this, ElementType.LogIn, new Guid(), null);
            }
        }

        /// <summary>
        /// With no roles, the result is false if any module, auto-added ones included, declares
        /// security levels on itself or its ModuleInfo; for example, one module with only
        /// ModuleInfo.SecurityLevels set causes the waiting-for-login error. With roles, it is
        /// false if any role counts as security-hidden.
        /// </summary>
        private bool CheckSecurityRoles()
        {
            var roles = AppBootstrap.AppSettings.getRoles();

            if (!roles.Any())
            {
                var modules = AppBootstrap.AppSettings.GetModulesIncludesAutoAdded();
                var haveSecuredModules = false;
                foreach (var module in modules)
                {
                    // A module is skipped only when both levels are null; the first secured module
                    // found ends the loop.
                    if (module.SecurityLevels == null && module.ModuleInfo.SecurityLevels == null) { continue; }
                    haveSecuredModules = true;
                    break;
                }
                if (haveSecuredModules)
                {
                    XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_WaitingForLogin, Information,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            
            if (roles.Any(BarDelegates.Instance.IsSecurityHidden))
            {
                XtraMessageBox.Show(ZennoDor.Classes.GlobalSettings.CommonFields.str_NotAllowedAdminRequest,
                    Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        private void ToggleTranslatorClick(object sender, ItemClickEventArgs e)
        {
            ToggleTranslatorForm();
        }

        internal void ToggleTranslatorForm()
        {
            if (AppBootstrap.TranslatorWindow is null)
            {
                profileCheckItem.Checked = false;
                // The new window takes the main form's RightToLeft and is translated before it is
                // shown as a non-modal window owned by this form.
                AppBootstrap.TranslatorWindow = new TranslatorForm() { RightToLeft = RightToLeft };
                TranslateExtendersUi.TranslateForm(AppBootstrap.TranslatorWindow);

                AppBootstrap.TranslatorWindow.Show(this);
            }
            else
            {
                profileCheckItem.Checked = true;
                // This branch closes the window; the AppBootstrap reference is not cleared here.
                AppBootstrap.TranslatorWindow.Close();
            }
        }

        private void OnMainFormLoad(object sender, EventArgs e)
        {
            // The current full-menus setting is kept in isLoaded and switched off;
            // RestoreFullMenus later puts the kept value back.
            isLoaded = barManager.ShowFullMenus;
            barManager.ShowFullMenus = false ;
            // Both close-scheme items are enabled only for a scheme that passes the compatibility
            // check.
            var compatible = IsSchemeCompatible(AppBootstrap.AppSettings.CurrentScheme);
            closeSchemeItem2.Enabled = compatible;
            closeSchemeItem.Enabled = compatible;
        }

        private static bool IsSchemeCompatible(AGScheme scheme)
        {
            var compatible = false;
            if (scheme != null
                && AppBootstrap.SchemeStorageService.Exists(scheme.GUID)
                && Version.TryParse(scheme.CreatedByVersion, out var version))
            {
                compatible = version <= Assembly.GetExecutingAssembly().GetName().Version;
            }
            return compatible;
        }

        private void RestoreFullMenus(object sender, EventArgs e)
        {
            barManager.ShowFullMenus = isLoaded;
        }

        private void RefreshMenuState(object sender, EventArgs e)
        {
            var expanded = classicDesktopCheckItem.Checked;
            // When the classic desktop item is checked, the desktop lookup, revert, save, switch,
            // live mode, connected, auto-hiding and auto-sync items are hidden; otherwise they are
            // shown.
            var visibility = expanded ? BarItemVisibility.Never : BarItemVisibility.Always;

            desktopLookupEdit.Visibility = visibility;
            revertItem.Visibility = visibility;
            saveSchemeItem2.Visibility = visibility;
            switchSchemeItem.Visibility = visibility;

            if (AppBootstrap.AppSettings.CurrentScheme.WasModified)
            {
                // A modified scheme locks the desktop toggle, lookup, save and switch items and
                // puts the modified notice in the lookup hint; revert stays enabled in both
                // branches.
                classicDesktopCheckItem.Enabled = false;
                desktopLookupEdit.Enabled = false;
                desktopLookupEdit.Hint = ZennoDor.Classes.GlobalSettings.CommonFields.str_SchemeIsModified;
                revertItem.Enabled = true;
                saveSchemeItem2.Enabled = false;
                switchSchemeItem.Enabled = false;
            }
            else
            {
                classicDesktopCheckItem.Enabled = true;
                desktopLookupEdit.Enabled = true;
                desktopLookupEdit.Hint = string.Empty;
                revertItem.Enabled = true;
                saveSchemeItem2.Enabled = true;
                // Switching needs more than one layout, so a single layout leaves the item
                // disabled.
                switchSchemeItem.Enabled = AppBootstrap.Layouts.Count > 1;
            }

            liveModeCheckItem.Visibility = visibility;
            connectedCheckItem.Visibility = visibility;
            autoHidingItem.Visibility = visibility;
            autoSyncCheckItem.Visibility = visibility;
        }

        private void RefreshOnRequest(object sender, EventArgs e)
        {
            // The state is reset only when needsRefresh is set; otherwise the event does nothing.
            if (needsRefresh) { ResetState(); }
        }

        #endregion
    }
}
