/*
 * Runs the main window's startup sequence and rebuilds the menu items that let the user show
 * module views. OnFormLoad reads the stored shell settings into SettingsStore, picks the splash
 * language from them or from the UI culture, and shows the splash. It then refreshes the scheme
 * list, applies the settings, and wires the event log and updater forms to this window.
 * BuildModuleBars reads the installed modules from AppBootstrap.AppSettings and sets each module
 * caption's ComponentHolder, grouping the items by control type when ClassicControlHost is
 * present.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.EventLog;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeUserRightsManager;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.StartForm;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;
using DryIoc;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using BrariNo.SystemConfiguration;

namespace ZennoDor.UI
{
	using InstalledModule = global::ZennoDor.UI.Classes.InstalledModule;
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private void OnFormLoad(object sender, EventArgs e)
        {
            // In the designer none of the startup work below runs, so no settings file is read and
            // no splash is shown.
            if (DesignMode)
            {
                return;
            }

            // При создании формы применяем нужные настройки
            AppBootstrap.AppSettings.progressBar = this;

            LoadLanguageItems();

            try
            {
                // If loading throws, the catch only logs it, and the later null checks on
                // SettingsStore skip the stored values.
                SettingsStore = GlobalSettings.Container.Resolve<IStorage>().Load<ShellSettingsStore>(null, GlobalSettings.desktopFileName, true);
                if (SettingsStore.recentlyUsedSchemes != null)
                {
                    // Читаем список последних открываемых базы, если он есть. Ограничиваем максимальное
                    // количество до 5 штук.
                    RecentlyUsedSchemes.Clear();
                    // Clearing first means a second load replaces the list instead of appending to
                    // it; a stored list shorter than recentLimit is kept whole.
                    RecentlyUsedSchemes.AddRange(SettingsStore.recentlyUsedSchemes.Take(recentLimit));
                }
            }
            catch (Exception ex)
            {
                // The message is the localized text, then the file name, then the exception
                // message.
                GlobalSettings.LogError(Localization.Get("LDS_CanNotLoadSettingsFromFile") + GlobalSettings.desktopFileName + ": " + ex.Message);
            }

            // The start form flag and the saved export form size are static, so the stored values
            // apply to every later instance of those forms.
            if (SettingsStore != null)
            {
                // Параметры, относящиеся к Shell
                StartForm.StartForm.ShowAtStartup = SettingsStore.ShowStartFormAtStartup;
                PartialExportScheme.PartialExportSchemeForm.SavedSize = SettingsStore.PartialExportSchemeFormSize;
            }

            bool langIsEng = false;
            bool langOverrided = false;

            // For example, a de-DE UI culture gives "DE", which is replaced only when the store
            // holds a language name.
            string lng = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();

            if (SettingsStore != null && SettingsStore.langName != null)
            {
                lng = SettingsStore.langName;
            }

            // The checks ignore case, so a stored "ru" sets langOverrided, "en" sets langIsEng,
            // and any other code leaves both false.
            if (string.Compare(lng, "EN", true) == 0)
            {
                langIsEng = true;
            }

            if (string.Compare(lng, "RU", true) == 0)
            {
                langOverrided = true;
            }

            // The splash is rendered only after the language is known, because the two flags are
            // passed to RenderSplash.
            AppBootstrap.SplashWindow.RenderSplash(langIsEng, langOverrided);

            AppBootstrap.SplashWindow.Show();
            AppBootstrap.SplashWindow.Refresh();

            // Обновляем список доступных схем.
            AppBootstrap.AppSettings.RefreshLocalSchemesList();
            // Shell settings are applied after the local scheme list is refreshed; SettingsStore
            // may be null here if loading failed.
            AppBootstrap.App.ApplyShellSettings(SettingsStore);

            // Делваем возможным отображение внешнего вида для всплывающего меню
            SkinHelper.InitSkinPopupMenu(moduleMenu);

            // The fixed list of names is resolved through ResourceStrings on every load before it
            // is passed to RemoveLanguageEntries.
            RemoveLanguageEntries(new string[]
            {
                ResourceStrings.DecryptString("", 60897), ResourceStrings.DecryptString("", 60114), ResourceStrings.DecryptString("", 62518), ResourceStrings.DecryptString("", 61251),
                ResourceStrings.DecryptString("", 61819), ResourceStrings.DecryptString("", 57740), ResourceStrings.DecryptString("", 60732), ResourceStrings.DecryptString("", 59190),
                ResourceStrings.DecryptString("", 63070), ResourceStrings.DecryptString("", 60661), ResourceStrings.DecryptString("", 60125), ResourceStrings.DecryptString("", 57384),
                ResourceStrings.DecryptString("", 61637), ResourceStrings.DecryptString("", 60987), ResourceStrings.DecryptString("", 58430), ResourceStrings.DecryptString("", 60260),
                ResourceStrings.DecryptString("", 58259), ResourceStrings.DecryptString("", 63537), ResourceStrings.DecryptString("", 63432), ResourceStrings.DecryptString("", 60303),
                ResourceStrings.DecryptString("", 58899), ResourceStrings.DecryptString("", 59137), ResourceStrings.DecryptString("", 61952), ResourceStrings.DecryptString("", 57344),
                ResourceStrings.DecryptString("", 60197), ResourceStrings.DecryptString("", 60712), ResourceStrings.DecryptString("", 62058), ResourceStrings.DecryptString("", 58743),
                ResourceStrings.DecryptString("", 57927), ResourceStrings.DecryptString("", 60431), ResourceStrings.DecryptString("", 58945), ResourceStrings.DecryptString("", 60340),
                ResourceStrings.DecryptString("", 63641), ResourceStrings.DecryptString("", 63415), ResourceStrings.DecryptString("", 60638), ResourceStrings.DecryptString("", 63016),
                ResourceStrings.DecryptString("", 58125), ResourceStrings.DecryptString("", 61044), ResourceStrings.DecryptString("", 63444), ResourceStrings.DecryptString("", 62084)
            });

            InstalledModuleExtenders.InitializePens(LookAndFeel);
            // The pens are created once here, and the StyleChanged handler is attached after that,
            // so a skin change can go through OnLookAndFeelChanged.
            LookAndFeel.StyleChanged += new EventHandler(OnLookAndFeelChanged);

            customizeItem.Visibility = BarItemVisibility.Never;
            // The posted value is the time elapsed since AppBootstrap.StartTime; for example, a
            // start at 10:00:00 and a load at 10:00:03 post three seconds.
            AppBootstrap.SystemConfiguration.Post(new SCEventStart(DateTime.Now.Subtract(AppBootstrap.StartTime)));

            eventLogForm.Closing += new System.ComponentModel.CancelEventHandler(this.OnEventLogFormClosing);
            updaterForm.Closing += new System.ComponentModel.CancelEventHandler(this.OnUpdaterFormClosing);

            // Both forms get this window as owner and are translated before use, and their Closing
            // events are routed to handlers on this form.
            eventLogForm.Owner = this;
            TranslateExtendersUi.TranslateForm(eventLogForm);

            updaterForm.Owner = this;
            ShellUpdater updater = new ShellUpdater(new Classes.ShellProvider());

            // Форма обновления модулей
            updaterForm.SetUpdateService(updater);
            TranslateExtendersUi.TranslateForm(updaterForm);

            DisableDockPanels();
            Text = AppBootstrap.AppSettings.GetLocalizedApplicationName();

            // The synchronizer's static message strings are copied from this form's localized
            // fields.
            SchemesSynchronizer.str_SyncUnavailableByVersion = str_SyncUnavailableByVersion;
            SchemesSynchronizer.str_SyncUnavailableByOlderVersion = str_SyncUnavailableByOlderVersion;
            SchemesSynchronizer.str_SyncUnavailableByKeyRev = str_SyncUnavailableByKeyRev;
            SchemesSynchronizer.str_SyncUnavailableByBackup = str_SyncUnavailableByBackup;

            // The startup download runs last, after the update service has been set on the form.
            if (UpdaterForm.CheckAtStartup)
            {
                updaterForm.StartDownload();
            }
        }

        internal void BuildModuleBars()
        {
            // Existing links are detached first, so each build starts from a clean set of menu
            // links.
            DetachLinkItems();

            if (ClassicControlHost == null)
            {
                foreach (ModuleCaption ind in AppBootstrap.AppSettings.installedModules.Cast<InstalledModule>().Where(BarDelegates.Instance.HasCaptionItems).SelectMany(BarDelegates.Instance.SelectModuleItems).Where(BarDelegates.Instance.IsEntryPresent))
                {
                    // Without a classic host, every caption with an entry present gets a menu item
                    // in group 0 if its host control is a DockPanel, and null otherwise.
                    ind.ComponentHolder = ind.HostControl is DockPanel ? CreatePanelMenuItem(ind, 0) : null;
                }
                return;
            }

            // There is one bucket for each ControlType value, and each bucket is indexed by the
            // enum's integer value.
            int index = Enum.GetValues(typeof(ControlType)).Length;
            List<ModuleCaption>[] lists = new List<ModuleCaption>[index];

            for (int l = 0; l < index; l++)
            {
                lists[l] = new List<ModuleCaption>();
            }

            foreach (ModuleCaption ind in AppBootstrap.AppSettings.installedModules.Cast<InstalledModule>().Where(BarDelegates.Instance.HasModuleItems).SelectMany(BarDelegates.Instance.SelectModuleEntries).Where(BarDelegates.Instance.IsEntryNonNull))
            {
                lists[(int)ClassicControlHost.GetControlType(ind.ModuleView)].Add(ind);
            }

            int groupIndex = 2;
            // Bucket 0 is never turned into menu items, and groupIndex stays one above i; with
            // four control types, buckets 1 to 3 use groups 2 to 4.
            for (int i = 1; i < index; i++, groupIndex++)
            {
                List<ModuleCaption> agmenuItemlist = lists[i];
                // Buckets with fewer than two captions are skipped, so their ComponentHolder is
                // left as it was.
                if (agmenuItemlist.Count >= 2)
                {
                    int groupStartIndex = 0;
                    foreach (ModuleCaption x in agmenuItemlist)
                    {
                        x.ComponentHolder = CreatePanelMenuItem(x, groupIndex);
                        // Only the first caption in a bucket starts a visual group, and only when
                        // its item is a BarCheckItem; the separator goes on that item's first
                        // link.
                        if (groupStartIndex++ == 0)
                        {
                            if (x.ComponentHolder is BarCheckItem)
                                ((BarCheckItem)x.ComponentHolder).Links[0].BeginGroup = true;
                        }
                    }
                }
            }
        }
    }
}
