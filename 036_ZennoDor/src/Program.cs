/*
 * Opens a scheme: it registers new storage, asks whether the current scheme may close, and loads
 * the requested scheme, falling back to an empty Guid if loading throws WrappedException.
 * OpenScheme keeps the main and constructor windows busy during the load, then passes its result
 * to LoadSchemeAsync. LoadSchemeAsync applies panel, constructor, translator and right-to-left
 * settings, and can call OpenScheme again in Reload mode when the user agrees to restore the
 * desktop. The progress bar is reset to Ready at the end.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors;
using DryIoc;
using System;
using System.Configuration;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ZennoDor.Classes.GlobalSettings;

internal static partial class AppBootstrap
{
    internal static async Task OpenScheme(Guid schemeId, LoadMode loadMode, ShellSettingsStore settingsStore)
    {
        ZennoDor.UI.Classes.GlobalSettings.InitializeDataFolders();
        // Replace lets a repeated open swap the earlier storage instance instead of failing on a
        // duplicate registration.
        ZennoDor.Classes.GlobalSettings.Container.RegisterInstance(typeof(IStorage), CreateStorage(), IfAlreadyRegistered.Replace);

        // Only Reload counts as a new scheme. This flag becomes hasResult in LoadSchemeAsync, so
        // Reload takes the save-desktop branch and every other mode takes the dock-options branch.
        bool isNewScheme = loadMode == LoadMode.Reload;
        // Returning here happens before the try, so the windows never enter or leave the loading
        // state.
        if (!ConfirmSchemeClose(AppSettings, loadMode))
            return;
        // The nested Reload call from the restore prompt does not touch the recently used list.
        if (loadMode == LoadMode.Normal)
            MainWindow.AddSchemeToRecentlyUsedSchemes(schemeId);

        try
        {
            MainWindow.BeginLoading();
            ConstructorWindow?.BeginBusy();

            await StartAsyncOperation();

            ClearElementContainers();
            MainWindow.loadingDesktop = MainWindow.CurrentDesktopName;
            MainWindow.Reset();

            ZennoDor.Classes.GlobalSettings.LogInfo("Program.StartUpProcedure.XmlScheme.LoadScheme: {0}", schemeId.ToString());

            SchemeLoadingResult result;
            try
            {
                result = await App.LoadSchemeInternalAsync(schemeId, isNewScheme);
            }
            catch (WrappedException e)
            {
                ZennoDor.Classes.GlobalSettings.LogFatal("Program.StartUpProcedure.MainForm.LoadScheme: {0}", e, null);
                // The retry loads the empty Guid as a non-new scheme. A second exception
                // propagates, but the finally still ends the loading state.
                schemeId = Guid.Empty;
                isNewScheme = false;
                result = await App.LoadSchemeInternalAsync(schemeId, isNewScheme);
            }

            ApplyOpeningResult(App.OpeningResult, App.OptionsViewSettings);
            MainWindow.UpdateAfterSchemeLoaded();

            await LoadSchemeAsync(schemeId, settingsStore, isNewScheme, result);
        }
        finally
        {
            // Runs on success and on exceptions, so the busy state is always cleared.
            MainWindow.EndLoading();
            ConstructorWindow?.EndBusy();
        }
    }

    internal static async Task LoadSchemeAsync(Guid schemeGuid, ShellSettingsStore settingsStore, bool hasResult, SchemeLoadingResult loadResult)
    {
        if (hasResult)
        {
            if (AppSettings.CurrentScheme != null && !AppSettings.CurrentScheme.WasModified)
                SaveDesktop();
        }
        else
        {
            LoadDockManagerOptions(MainWindow.dockManager, AppSettings.installedModules.Cast<ZennoDor.UI.Classes.InstalledModule>().ToList(), MainWindow.PanelSettings.showCaptions, false);

            if (loadResult.AnyPanelAdded)
            {
                // If the config value is missing or does not parse, askRestore stays false and no
                // question is shown.
                if (bool.TryParse(ConfigurationManager.AppSettings[Consts.APP_ENABLE_POKAYOKE_GUI], out bool askRestore) & askRestore &&
                    XtraMessageBox.Show(CommonFields.str_RestoreDesktopQuestion,
                        AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Passing a null store means the nested call uses default constructor and
                    // translator settings.
                    await OpenScheme(schemeGuid, LoadMode.Reload, null);

                    // Clearing Recompiling keeps the save question below from appearing after a
                    // restore.
                    loadResult.Recompiling = false;
                }
            }
        }

        // With no store, new default settings objects are used.
        ZennoDor.ConstructorSettings constructorSettings = settingsStore?.ConstructorSettings ?? new ZennoDor.ConstructorSettings();
        ZennoDor.TranslatorSettings translatorSettings = settingsStore?.TranslatorSettings ?? new ZennoDor.TranslatorSettings();

        ConstructorOptions = constructorSettings;
        if (ConstructorOptions.Visible)
            MainWindow.OpenConstructorForm();

        TranslatorOptions = translatorSettings;
        if (TranslatorOptions.Visible)
            MainWindow.ShowTranslators();

        RightToLeft rightToLeft = MainWindow.RightToLeft;
        // The translation's direction is applied first, and a non-blank RTL value in the store
        // overrides it.
        AppSettings.TryGetRightToLeftFromTranslation(AppSettings.Lang, ref rightToLeft);
        if (settingsStore != null && !string.IsNullOrWhiteSpace(settingsStore.RTL))
            Enum.TryParse(settingsStore.RTL, true, out rightToLeft);

        // Inherit is never assigned to the window.
        if (rightToLeft != MainWindow.RightToLeft && rightToLeft != RightToLeft.Inherit)
            MainWindow.RightToLeft = rightToLeft;

        bool openAsNewer = false;
        // A scheme from a newer version disables saving and skips the recompile save question.
        if (IsSchemeFromNewerVersion())
        {
            loadResult.Recompiling = false;
            IsSaveEnabled = false;
            openAsNewer = ConfirmOpenNewerScheme();
        }

        if (loadResult.Recompiling)
        {
            if (bool.TryParse(ConfigurationManager.AppSettings[Consts.APP_ENABLE_POKAYOKE_GUI], out bool askSave) & askSave)
            {
                if (XtraMessageBox.Show(CommonFields.str_SaveModifiedSchemeQuestion, AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    AppSettings.progressBar.Max = 0;

                    AppSettings.progressBar.Text = CommonFields.str_Saving;
                    SaveCurrentScheme(AppSettings, default(SchemeSaveMode));
                }
                MainWindow.UpdateSchemeState();
            }
        }

        AppSettings.progressBar.Max = 0;

        AppSettings.progressBar.Text = CommonFields.str_Ready;

        if (openAsNewer)
            MainWindow.SetNewerSchemeMode(true);
    }

    /// <summary>
    /// Being async void, this returns to its caller at the first await and cannot be awaited.
    /// </summary>
    private static async void CloseModules()
    {
        await AppSettings.CloseInstalledModules();
    }
}
