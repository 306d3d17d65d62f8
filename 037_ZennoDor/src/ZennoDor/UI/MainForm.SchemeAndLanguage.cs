/*
 * Reacts in the main window to scheme events and menu actions: scheme load, save, close and rename
 * hooks are passed on to the constructor window only while one is open, and menu commands are
 * enabled from the current scheme's WasModified flag. Language items are kept in helpSubMenu ahead
 * of its first group separator, each tagged with a Tuple of id and display name.
 * classicDesktopItem holds the checked item and is shared by startup selection, caption setup and
 * click handling. On closing, the form confirms discarding changes, saves shell settings through
 * AppBootstrap.PersistDesktop and offers to install downloaded update packages.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Does nothing while no constructor window is open; otherwise asks it to rebind its scheme
        /// events. The three hooks below follow the same pattern.
        /// </summary>
        internal void OnSchemeLoaded()
        {
            if (AppBootstrap.ConstructorWindow != null)
            {
                AppBootstrap.ConstructorWindow.RebindSchemeEvents();
            }
        }

        internal void OnSchemeSaved()
        {
            if (AppBootstrap.ConstructorWindow != null)
            {
                AppBootstrap.ConstructorWindow.SaveSettingsAndRefreshModules();
            }
        }

        internal void OnSchemeClosed()
        {
            if (AppBootstrap.ConstructorWindow != null)
            {
                AppBootstrap.ConstructorWindow.RefreshSchemeEditors();
            }
        }

        internal void OnSchemeRenamed()
        {
            if (AppBootstrap.ConstructorWindow != null)
            {
                AppBootstrap.ConstructorWindow.RefreshEditAndMarkDirty();
            }
        }

        /// <summary>
        /// Returns at once if the updater form is already visible, since WinForms throws when
        /// ShowDialog is called on a visible form. With showChecking true and
        /// UpdaterForm.CheckAtStartup true no dialog appears; with CheckAtStartup false, or
        /// showChecking false, it opens modally with this form as owner.
        /// </summary>
        internal void ShowUpdaterDialog(bool showChecking = false)
        {
            if (updaterForm.Visible)
            {
                return;
            }
            if (showChecking && UpdaterForm.CheckAtStartup)
            {
                return;
            }
            updaterForm.ShowDialog(this);
        }

        /// <summary>
        /// editSubMenu is enabled only for an unmodified scheme. applyItem is also enabled for a
        /// modified scheme that IsUntouchedScheme reports as untouched: WasModified true with
        /// IsUntouchedScheme true leaves editSubMenu disabled but applyItem enabled.
        /// </summary>
        internal void UpdateSchemeCommands()
        {
            editSubMenu.Enabled = !AppBootstrap.Settings.CurrentScheme.WasModified;
            applyItem.Enabled = !AppBootstrap.Settings.CurrentScheme.WasModified || AppBootstrap.Settings.IsUntouchedScheme();
        }

        /// <summary>
        /// Works opposite to the commands above: openSchemeItem is enabled only while the current
        /// scheme is modified.
        /// </summary>
        private void UpdateSaveEnabled()
        {
            openSchemeItem.Enabled = AppBootstrap.Settings.CurrentScheme.WasModified;
        }

        private void UpdateRevertEnabled()
        {
            revertItem.Enabled = !AppBootstrap.Settings.CurrentScheme.WasModified; 
        }

        /// <summary>
        /// Only raises isMenuDirty; no menu is rebuilt here.
        /// </summary>
        internal void MarkChanged()
        {
            isMenuDirty = true;
        }

        /// <summary>
        /// Opens at most one constructor window, and only after CheckAdminPermissions passes. The
        /// new window takes this form's RightToLeft.
        /// </summary>
        internal void OpenConstructor()
        {
            if (!CheckAdminPermissions() || AppBootstrap.ConstructorWindow != null)
            {
                return;
            }
            var instance = new ConstructorForm
            {
                RightToLeft = RightToLeft
            };
            var th = instance;
            // The FormClosed handler is kept in LambdaCache, so every window subscribes the same
            // delegate instance instead of a new one each time.
            var handler = LambdaCache.ClearActiveFormOnClosed;
            if (handler == null)
            {
                handler = LambdaCache.Instance.ClearActiveForm;
                LambdaCache.ClearActiveFormOnClosed = handler;
            }
            th.FormClosed += handler;
            // Translation runs before Show so the window first appears with translated captions.
            // ConstructorWindow is assigned before Show so the scheme hooks above can reach it.
            TranslateExtendersUi.TranslateForm(instance);
            AppBootstrap.ConstructorWindow = instance;
            AppBootstrap.ConstructorWindow.Show(this);
        }

        /// <summary>
        /// Requires an open constructor window, because AppBootstrap.ConstructorWindow is used
        /// without a null check.
        /// </summary>
        internal static void CloseConstructor()
        {
            AppBootstrap.ConstructorWindow.Close();
        }

        /// <summary>
        /// Looks for the language item whose Tag id equals the trimmed lang, ignoring case. The
        /// search stops at the first link marked BeginGroup, so only the language block is scanned.
        /// On a match the item becomes classicDesktopItem and both thread cultures are switched.
        /// </summary>
        internal void SelectLanguage(string lang)
        {
            lang = lang.Trim();
            foreach (LinkPersistInfo current2 in helpSubMenu.LinksPersistInfo)
            {
                if (current2.BeginGroup)
                {
                    break;
                }
                var str = ((Tuple<string, string>)current2.Item.Tag).Item1;
                if (string.Compare(lang, str, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    continue;
                }
                classicDesktopItem = (BarCheckItem)current2.Item;
                // Stores the trimmed input, not the item's id, so " DE " is stored as "DE" even
                // when the item id is "de".
                AppBootstrap.Settings.SelectedLang = lang;
                // "zh-CHS" is mapped to "zh-Hans" before the culture is created; any other id is
                // passed through unchanged.
                var specificCulture = CultureInfo.CreateSpecificCulture((lang == "zh-CHS") ? "zh-Hans" : lang);
                Thread.CurrentThread.CurrentUICulture = specificCulture;
                Thread.CurrentThread.CurrentCulture = specificCulture;
                break;
            }
            // With no match, SelectedLang is still filled when it was empty, but the thread
            // cultures stay as they were.
            if (string.IsNullOrEmpty(AppBootstrap.Settings.SelectedLang))
            {
                AppBootstrap.Settings.SelectedLang = lang;
            }
            SetLanguageCaption(lang);
        }

        /// <summary>
        /// Always shows lang as the submenu caption. The glyph is a new Bitmap built from the
        /// checked item's glyph, so the submenu holds its own image, or null when that item has
        /// none. Without a checked item, the resource wzl is used.
        /// </summary>
        private void SetLanguageCaption(string lang)
        {
            helpSubMenu.Caption = lang;
            var glyph = helpSubMenu;
            if (classicDesktopItem != null)
            {
                glyph.Glyph = classicDesktopItem.Glyph != null ? new Bitmap(classicDesktopItem.Glyph) : null;
                classicDesktopItem.Checked = true;
                return;
            }
            glyph.Glyph = Properties.Resources.wzl;
        }

        /// <summary>
        /// Creates a language check item tagged with (id, langName) and inserts it into helpSubMenu
        /// in id order.
        /// </summary>
        private BarCheckItem CreateLanguageItem(string id, string langName, string caption)
        {
            BarCheckItem result;
            result = new BarCheckItem(barManager)
            {
                Name = "mi" + id + ResourceStrings.Decrypt("", 63658),
                Caption = id
            };
            if (!string.IsNullOrWhiteSpace(caption))
            {
                // A non-blank caption is appended to the id after " (".
                result.Caption = result.Caption + " (" + caption;
            }
            result.Tag = new Tuple<string, string>(id, langName);
            result.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            // Every language item shares GroupIndex 2.
            result.GroupIndex = 2;
            result.ItemClick += OnLanguageItemClick;
            BarItemLink link = null;
            // Walks the language links and stops at a null link, at a separator, or at the first
            // item whose id compares greater than or equal to the new id. The new item is inserted
            // before the link where the walk stopped. Example: with "de" and "fr" present, "en"
            // passes "de" and stops at "fr", so it lands between them.
            foreach (LinkPersistInfo linkInfo in helpSubMenu.LinksPersistInfo)
            {
                link = linkInfo.Link;
                if (link == null || link.BeginGroup)
                {
                    break;
                }
                if (string.Compare(id, ((Tuple<string, string>)linkInfo.Item.Tag).Item1) <= 0)
                {
                    break;
                }
            }
            helpSubMenu.InsertItem(link, result);
            return result;
        }

        /// <summary>
        /// Returns null when both dates equal DateTime.MinValue. Each date that is set is appended
        /// as a new line, then its title, then the local time in the current culture's full
        /// date/time pattern, so a non-null result always begins with a line break.
        /// </summary>
        private string BuildSchemeInfo(AGScheme scheme, string createdTitle, string modifiedTitle)
        {
            string result = null;
            if (scheme.Created != DateTime.MinValue)
            {
                result += string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Environment.NewLine, createdTitle, scheme.Created.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));
            }
            if (scheme.Modified != DateTime.MinValue)
            {
                result += string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Environment.NewLine, modifiedTitle, scheme.Modified.ToLocalTime().ToString(DateTimeFormatInfo.CurrentInfo.FullDateTimePattern));
            }
            return result;
        }

        /// <summary>
        /// Removes the first link tagged with modId, searching the top-level links of
        /// languageSubMenu and one level inside each BarSubItem. A submenu left empty is removed as
        /// well. The method returns right after each removal, so the enumeration does not continue
        /// over the changed collection.
        /// </summary>
        private void RemoveRecentScheme(string modId)
        {
            foreach (BarItemLink current in languageSubMenu.ItemLinks)
            {
                if (current.Item.Tag is string && (string)current.Item.Tag == modId)
                {
                    languageSubMenu.ItemLinks.Remove(current);
                    return;
                }
                if (!(current.Item is BarSubItem))
                {
                    continue;
                }
                var barSubItem = (BarSubItem)current.Item;
                foreach (BarItemLink barItemLink in barSubItem.ItemLinks)
                {
                    if (barItemLink.Item.Tag is string && (string)barItemLink.Item.Tag == modId)
                    {
                        barSubItem.ItemLinks.Remove(barItemLink);
                        if (barSubItem.ItemLinks.Count == 0)
                        {
                            languageSubMenu.ItemLinks.Remove(current);
                        }
                        return;
                    }
                }
            }
        }

        private void OnSkinChanged(object sender, EventArgs e)
        {
            // The sender is cast directly to UserLookAndFeel, so this handler must only be
            // attached to a look-and-feel's change event.
            InstalledModuleExtenders.LoadPenColors((UserLookAndFeel)sender);
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Respects a cancel already set by an earlier handler.
            if (e.Cancel)
            {
                return;
            }

            var canClose = AppBootstrap.ConfirmDiscardChanges(AppBootstrap.Settings, SchemeLoadMode.Undefined);

            // When the user refuses to discard changes, closing is cancelled and
            // AppBootstrap.IsRestartPending is cleared.
            if (!canClose)
            {
                AppBootstrap.IsRestartPending = false;
                e.Cancel = true;
                return;
            }

            var message = "Закрывается CloseReason = ";
            var closeReason = e.CloseReason;
            global::ZennoDor.Classes.GlobalSettings.LogDebug(message + closeReason, Array.Empty<object>());
            // Called before the exit-call check, so updaterForm.erw runs for every close reason
            // that gets past the confirmation.
            updaterForm.erw();
            // For CloseReason.ApplicationExitCall the method stops here, so no settings are
            // persisted and no update install is offered.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
            {
                return;
            }
            // The constructor window and AppBootstrap.dpv save their parameters first, so their
            // current state is in place before the shell settings are built and persisted.
            if (AppBootstrap.ConstructorWindow != null)
            {
                AppBootstrap.ConstructorWindow.setParametersBeforeClosing();
            }
            if (AppBootstrap.dpv != null)
            {
                AppBootstrap.dpv.SetParametersBeforeClosing();
            }
            var shellSettingsStore = BuildShellSettings(AppBootstrap.Settings, AppBootstrap.Settings.SelectedLang, rightToLeftItem.Checked ? RightToLeft.Yes : RightToLeft.No, constructorVisibleItem.Checked, ItemTranslator.Checked, RecentlyUsedSchemes, AppBootstrap.dpw);
            AppBootstrap.PersistDesktop(AppBootstrap.Settings, shellSettingsStore);
            if (updaterForm != null && updaterForm.HasCompletedPackages())
            {
                if (XtraMessageBox.Show(LookAndFeel, str_UpdatesAreDownloaded, str_Updates, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    updaterForm.InstallPackages();
                }
            }
        }

        /// <summary>
        /// Builds the store written on close. The start-form flag and export form size are always
        /// filled. Scheme name and GUID are filled only with a current scheme, and langName only
        /// when it is not blank. RTL holds the enum name, "Yes" or "No".
        /// </summary>
        private ShellSettingsStore BuildShellSettings(GlobalSettings globalSettings, string langName, RightToLeft rtl, bool previewShowHidden, bool translatorShowHidden, List<Guid> recentlyUsedSchemes, TranslatorSettings translatorSettings)
        {
            var result = new ShellSettingsStore
            {
                ShowStartFormAtStartup = StartForm.StartForm.ShowAtStartup,
                PartialExportSchemeFormSize = PartialExportScheme.PartialExportSchemeForm.SavedSize
            };
            if (globalSettings.CurrentScheme != null)
            {
                result.schemeFileName = globalSettings.CurrentScheme.Name;
                result.schemeGUID = globalSettings.CurrentScheme.GUID;
            }
            if (!string.IsNullOrWhiteSpace(langName))
            {
                result.langName = langName;
            }
            result.RTL = rtl.ToString();
            result.schemeSettings = ModuleStoreExtensions.CreateSchemeSettingsStore();
            if (lookAndFeel != null)
            {
                result.skinName = lookAndFeel.LookAndFeel.SkinName;
            }
            System.Drawing.Size editCaptionSize;
            // Constructor settings are taken from AppBootstrap.dpr only when its Bounds are not
            // empty. Visible is then overridden with previewShowHidden, and the edit caption size
            // and view mode are set only for a non-empty size.
            if (AppBootstrap.dpr != null && !AppBootstrap.dpr.Bounds.IsEmpty)
            {
                result.ConstructorSettings = AppBootstrap.dpr;
                result.ConstructorSettings.Visible = previewShowHidden;
                editCaptionSize = AppBootstrap.dpr.EditCaptionSize;
                if (!(editCaptionSize == Size.Empty))
                {
                    result.ConstructorSettings.EditCaptionSize = AppBootstrap.dpr.EditCaptionSize;
                    result.ConstructorSettings.EditCaptionViewMode = AppBootstrap.dpr.EditCaptionViewMode;
                }
            }
            // Translator settings are stored only when their bounds are set, as a new
            // TranslatorSettings built from the passed one with Visible overridden.
            if (translatorSettings != null && !(translatorSettings.Bounds == Rectangle.Empty))
            {
                result.TranslatorSettings = new TranslatorSettings(translatorSettings)
                {
                    Visible = translatorShowHidden
                };
            }
            result.pageSettings = AppBootstrap.wuy;

            result.recentlyUsedSchemes = recentlyUsedSchemes;
            return result;
        }

        private void OnExitItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        private void OnLanguageItemClick(object? sender, ItemClickEventArgs e)
        {
            // Clicking the already checked language does nothing. Otherwise the check moves to the
            // clicked item, and its id and glyph copy go to SelectedLang and the submenu.
            if (classicDesktopItem == e.Item)
            {
                return;
            }
            classicDesktopItem.Checked = false;
            BarItem barItem = e.Item;
            classicDesktopItem = (BarCheckItem)barItem;
            classicDesktopItem.Checked = true;
            var tag = (Tuple<string, string>)classicDesktopItem.Tag;
            AppBootstrap.Settings.SelectedLang = tag.Item1;
            var instance = helpSubMenu;
            Bitmap glyph;
            if (classicDesktopItem.Glyph != null)
            {
                barItem = classicDesktopItem;
                glyph = new(barItem.Glyph);
            }
            else
            {
                glyph = null;
            }
            instance.Glyph = glyph;
            instance = helpSubMenu;
            instance.Caption = tag.Item1;
            // Unlike SelectLanguage, the thread cultures are not changed here. Instead the reboot
            // prompt is shown with the language name, Tuple.Item2.
            AppBootstrap.RebootPromptShown = true;
            AppBootstrap.ShowRebootPrompt(tag.Item2);
        }

        private void OnNewElementClick(object? sender, ItemClickEventArgs e)
        {
            // The four element handlers differ only in the ElementType and second argument passed
            // to cvm. This one passes default(Guid); the others take their value from
            // AppBootstrap.Settings.
            cvm(this, ElementType.ConstructorRegisters, default(Guid), null);
        }

        private void OnSecondElementClick(object? sender, ItemClickEventArgs e)
        {
            cvm(this, ElementType.ConstructorLOs, AppBootstrap.Settings.GetActiveGroupOrDeviceId(), null);
        }

        private void OnThirdElementClick(object? sender, ItemClickEventArgs e)
        {
            cvm(this, ElementType.ConstructorDps, AppBootstrap.Settings.ConfigureDataFolders(), null);
        }

        private void OnFourthElementClick(object? sender, ItemClickEventArgs e)
        {
            cvm(this, ElementType.ConstructorCisPairs, AppBootstrap.Settings.GetActiveDriverGroupId(), null);
        }
    }
}
