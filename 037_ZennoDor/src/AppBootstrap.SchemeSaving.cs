/*
 * Saves, discards and deletes the current scheme and its desktop layout, using a scheme storage, a
 * logger and a file-name generator resolved from the dependency container. ConfirmDiscardChanges
 * and SaveScheme both go through PrepareSchemeForSave, which checks the scheme version, may prompt
 * for a name, stamps the scheme and then stores it. SaveDesktop builds a desktop store from the
 * windows and writes it under the current scheme GUID, then copies the result into the matching
 * entry in Layouts. Most user prompts are marshalled onto the main window's thread, so these
 * methods can be called from a worker thread.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Forms;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.UI.SchemesSynchronization;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DryIoc;
using NLog;
using ZennoDor.UI.Extenders;
using ZennoDor.Extenders;

static partial class AppBootstrap
{
    /// <summary>
    /// Each access resolves a fresh lookup against the container's current scope; nothing is
    /// cached, so the result follows whatever scope is current at call time.
    /// </summary>
    public static ISchemeStorage SchemeStorage
    {
        get
        {
            return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ISchemeStorage>();
        }
    }

    public static ILogger Logger
    {
        get
        {
            return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILogger>();
        }
    }

    public static FullSchemeFileNameGenerator FileNameGenerator
    {
        get
        {
            return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<FullSchemeFileNameGenerator>();
        }
    }

    #region "Интерфейсные функции (вызываются как статические только для переносимости кода)"
    /// <summary>
    /// Returns true when the caller may go on and replace or close the current scheme, and false
    /// only when the user cancels. The checks run from cheapest to costliest: no scheme, unmodified
    /// scheme, then modes that skip the prompt, then an untouched scheme, and only then a dialog.
    /// </summary>
    internal static bool ConfirmDiscardChanges(ZennoDor.UI.Classes.GlobalSettings settings, SchemeLoadMode openingMode)
    {
        if ((settings.CurrentScheme is null))
            return true;
        
        if (!settings.CurrentScheme.WasModified)
        {
            // An unmodified scheme still gets its desktop layout saved, because window arrangement
            // changes do not set WasModified.
            SaveDesktop();
            return true;
        }

        if (openingMode == SchemeLoadMode.CreateNew || openingMode == SchemeLoadMode.ClosingProgram)
            return true;

        if (settings.IsUntouchedScheme())
            return true;

        bool result = true;

        DialogResult word_result;
        // Reopening the same scheme offers only OK or Cancel; OK leaves result true, so the
        // in-memory changes are dropped without saving.
        if (openingMode == SchemeLoadMode.SameScheme)
            word_result = XtraMessageBox.Show(MainWindow, GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion, Settings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        else
        {
            word_result = XtraMessageBox.Show(MainWindow, GlobalSettings.CommonFields.str_SaveCurrentSchemeQuestion, Settings.GetLocalizedApplicationName(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            // Choosing No leaves result true, so the changes are discarded; choosing Yes makes the
            // outcome depend on whether the save succeeded.
            if (word_result == DialogResult.Yes)
            {
                result = PrepareSchemeForSave(GarraTix.SchemeSaveMode.Save);
                if (result)
                    SaveDesktop();
            }
        }

        // On Cancel the main window is refreshed and marked changed again, so the scheme stays
        // open and still counts as modified.
        if (word_result == DialogResult.Cancel)
        {
            MainWindow.OnSchemeLoaded();
            MainWindow.MarkChanged();
            return false;
        }

        return result;
    }

    /// <summary>
    /// Записывает схему с интерфесом в файл.
    /// </summary>
    internal static void SaveScheme(ZennoDor.UI.Classes.GlobalSettings settings, GarraTix.SchemeSaveMode schemeSaveMode = GarraTix.SchemeSaveMode.Save)
    {
        // A false result means the version check was declined, the name prompt was cancelled or
        // storing failed; the desktop is then not saved either.
        bool result = PrepareSchemeForSave(schemeSaveMode);

        if (!result)
            return;

        SaveDesktop();

        // The GUID is read before the included schemes are reloaded, so the else branch below
        // still has it.
        var schemeGuid = settings.CurrentScheme.GUID;

        settings.ReloadIncludedSchemes();

        settings.CurrentScheme.WasModified = false;

        if (!(settings.CurrentScheme is null))
            MainWindow.Invoke(new Action(
            () =>
            {
                MainWindow.save_ObjectCounts_CheckEdit.Checked = false;
            }));
        else
            RunModuleTaskAndWait(schemeGuid, SchemeLoadMode.Normal);

        // Every settings-event raiser is notified, and only after a save that succeeded.
        foreach (var ISettingsEventRaiser in GetSettingsEventRaisers())
            ISettingsEventRaiser.RaiseSettingsSaved();
    }

    internal static void SaveDesktop()
    {
        // Before the application is initialized the windows a desktop store would be built from
        // are not ready, so the call does nothing.
        if (!Initialized)
        {
            return;
        }

        try
        {
            var desktop = CreateDesktopStore();

            SchemeStorage.Save(Settings.CurrentScheme.GUID, desktop);

            var layoutCaption = desktop.LayoutCaption;
            var newLayoutString = desktop.LayoutString;
            // Only the first layout whose caption matches is updated, and it gets cloned settings
            // and modules, so later edits to the saved desktop do not alter the layout list.
            var newLayout = Layouts.FirstOrDefault(l => l.Caption == layoutCaption);

            if (newLayout is not null)
            {
                newLayout.LayoutString = newLayoutString;
                newLayout.Settings = desktop.Settings.CloneObject();
                newLayout.Modules = desktop.Modules.CloneObject();
            }
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message,
                Settings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    internal static void DeleteScheme(AGScheme scheme)
    {
        // The backup is deleted, and the current scheme re-applied, only when storage reports that
        // it removed the scheme.
        if (SchemeStorage.Remove(scheme.GUID))
        {
            SchemeBackup.Delete(scheme);

            if (scheme == Settings.CurrentScheme)
                ApplySchemeChanges();
        }
    }
    #endregion

    #region "Функции контроллера (развертывание закрытие схемы, сохранение схемы в хранилище, штуки создания схемы заново)"

    internal static DesktopStore CreateDesktopStore()
    {
        // Invoke needs a window handle, so the root component step runs only once the full-screen
        // window has a handle, and then on that window's thread.
        bool isRootComponentCreated = FullScreenWindow.IsHandleCreated;

        if (isRootComponentCreated)
            FullScreenWindow.Invoke(new Action(() => processOnRootComponent()));

        MainWindow.saveClassicControl();

        StoreMultiCaption caption = MainWindow.CaptionStore;
        // A missing caption, or one that is only whitespace, is replaced by a new individual
        // caption holding the main window's default desktop name.
        if (caption is null || string.IsNullOrWhiteSpace(caption.IndividualCaption))
            caption = new MultiCaption { UseIndividualCaption = true, IndividualCaption = MainWindow.DefaultDesktopName }.CreateStore();

        return ModuleStoreExtensions.CreateDesktopStore(Settings, MainWindow, FullScreenWindow, caption);
    }

    private static bool PrepareSchemeForSave(SchemeSaveMode schemeSaveMode)
    {
        if (!ValidateSchemeVersion(Settings.CurrentScheme)) return false;

        // Saving a scheme that storage already holds needs no prompt; the scheme is only switched
        // to its individual caption, which falls back to the default caption when empty.
        if (schemeSaveMode == GarraTix.SchemeSaveMode.Save && SchemeStorage.Exists(Settings.CurrentScheme.GUID))
        {
            if (Settings.CurrentScheme.IsEmpty || !Settings.CurrentScheme.UseIndividualCaption)
            {
                Settings.CurrentScheme.UseIndividualCaption = true;

                if (string.IsNullOrEmpty(Settings.CurrentScheme.IndividualCaption))
                    Settings.CurrentScheme.IndividualCaption = Settings.CurrentScheme.DefaultCaption;
            }
        }
        else
        {
            // Save As, or Save of a scheme not yet in storage, asks for a name; a null reply means
            // the dialog was cancelled, and nothing is stored.
            string result = PromptSchemeName((Settings.CurrentScheme.Caption));
            if (result is null)
                return false;

            if (!Settings.CurrentScheme.WasModified)
                SaveDesktop();

            // Save As gets a new GUID, so the copy is stored as a separate scheme and the original
            // entry stays as it was.
            if (schemeSaveMode == GarraTix.SchemeSaveMode.SaveAs)
                Settings.CurrentScheme.GUID = Guid.NewGuid();

            Settings.CurrentScheme.UseIndividualCaption = true;

            Settings.CurrentScheme.Name = result;
            Settings.CurrentScheme.Caption = result;
            Settings.CurrentScheme.IndividualCaption = result;

            // The translate table is cleared because the name, caption and individual caption have
            // just been set to the one string the user typed.
            Settings.CurrentScheme.TranslateTable = null;
            Settings.CurrentScheme.UseIndividualCaption = true;
        }

        Settings.CurrentScheme.SetTimeAttributes();
        // The scheme is stamped with the running assembly's version; ValidateSchemeVersion
        // compares this value the next time the scheme is saved.
        Settings.CurrentScheme.CreatedByVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        Settings.CurrentScheme.NewFormat = true;

        return StoreCurrentScheme();
    }

    private static SchemeOpeningResult CreateOpeningResult(SchemeStore schemeStore, SecurityStore securityStore, ElementsContainerBase container)
    {
        // No desktop view is included; each element store is built from the node collection of the
        // matching container section.
        return new SchemeOpeningResult
        {
            SchemeStore = schemeStore,
            DesktopViewStore = null,
            SecurityStore = securityStore,
            DevicesStore = new ElementsStore(container.Devices.Nodes),
            GeoFencesStore = new ElementsStore(container.GeoFences.Nodes),
            DriversStore = new ElementsStore(container.Drivers.Nodes),
            ImplementsStore = new ElementsStore(container.Implements.Nodes),
            TasksStore = new ElementsStore(container.Tasks.Nodes)
        };
    }

    internal static void PersistDesktop(ZennoDor.UI.Classes.GlobalSettings settings, ShellSettingsStore shellSettingsStore)
    {
        try
        {
            // The user data folder is created on demand; if that fails the error is shown and the
            // desktop file is not written.
            var userFolder = new DirectoryInfo(GlobalSettings.userDataFolder);
            if (!userFolder.Exists)
                userFolder.Create();
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(GlobalSettings.CommonFields.str_CreateOrOpenUserDataFolderError + Environment.NewLine + ex.Message,
                Settings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        try
        {
            GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<IStorage>().Save(GlobalSettings.desktopFileName, shellSettingsStore, true, true);
        }
        catch (Exception ex)
        {
            XtraMessageBox.Show(GlobalSettings.CommonFields.str_SaveDesktopFileError + Environment.NewLine + ex.Message,
                Settings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #endregion

    #region "Функции представления, которые изменяют состояние графического интерфейса, в т.ч. меняют навешанные на него события"

    private static bool TrySaveScheme(Guid schemeGuid, SchemeOpeningResult schemeOpeningResult)
    {
        // Exceptions are logged and turned into false, so callers only ever see a bool.
        try
        {
            return SchemeStorage.Save(schemeGuid, schemeOpeningResult);
        }
        catch(Exception ex)
        {
            Logger.Error(ex, GlobalSettings.CommonFields.str_SaveSchemeError);
            return false;
        }
    }

    private static bool ValidateSchemeVersion(AGScheme scheme)
    {
        System.Version sW;
        var result = Version.TryParse(scheme.CreatedByVersion, out sW);
        // A version that cannot be parsed, or a revision no higher than the running build's,
        // passes without a prompt. For example, a scheme stamped with revision 528041 opened by a
        // build with revision 528040 asks the user, and only Yes lets the save go ahead.
        if (!result || sW.Revision <= Assembly.GetExecutingAssembly().GetName().Version.Revision)
            return true;

        var confirmed = true;

        // Invoke is synchronous, so confirmed is already set by the dialog when it is returned
        // below.
        MainWindow.Invoke(new Action(
            () =>
            {
                confirmed = XtraMessageBox.Show(MainWindow, GlobalSettings.CommonFields.str_ExistingNewVersionSchemeGenerateNewGUIDQuestion,
                    Settings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
        ));

        return confirmed;
    }

    private static string PromptSchemeName(string schemeName)
    {
        // The form is translated before it is shown, and shown on the main window's thread whether
        // or not the caller is on that thread.
        SchemeRenameForm scheme_rename_form = new SchemeRenameForm(schemeName, SchemeRenameFormTypeEnum.SaveAs);

        TranslateExtendersUi.TranslateForm(scheme_rename_form);

        if (MainWindow.InvokeRequired)
            MainWindow.Invoke(new Action(
            () =>
            {
                scheme_rename_form.ShowDialog(MainWindow);
            }));
        else
            scheme_rename_form.ShowDialog(MainWindow);

        // Any result other than OK, including closing the dialog, counts as cancellation and gives
        // null.
        if (scheme_rename_form.DialogResult != DialogResult.OK)
            return null;

        return scheme_rename_form.Caption;
    }

    internal static string GetBuildLabel(int revision)
    {
        // The cases are tested top to bottom, so each revision gets the label of the highest
        // threshold it reaches; for example 394300 fails the 394802 test and matches the 394254
        // case. Anything below 378389 falls to the default label.
        switch (revision)
        {
            case >= 528040:
                return ResourceStrings.Decrypt("", 59387);
            case >= 461808:
                return ResourceStrings.Decrypt("", 57917);
            case >= 461308:
                return ResourceStrings.Decrypt("", 58542);
            case >= 460798:
                return "Последняя актуальная версия";
            case >= 394802:
                return "2022.1.4.84";
            case >= 394254:
                return "2021.2.7.26";
            case >= 393295:
                return "2021.1.1.277";
            case >= 379893:
                return "2021.1.0.154";
            case >= 378675:
                return "2020.2.0.28";
            case >= 378389:
                return "2020.1.0.219";
            default:
                return "2020.1.0.217";
        }
    }
    #endregion
}
