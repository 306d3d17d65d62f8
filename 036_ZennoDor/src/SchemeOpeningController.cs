/*
 * Opens a scheme at startup and sets up the main window around it. ApplyShellSettings sets the
 * language, locale, version text, view settings and skin from the shell settings store.
 * ResolveSchemeGuid picks the GUID to open. LoadSchemeInternalAsync then runs LoadScheme, which
 * loads storage, prepares the desktop store, fills the layout list and sets module security
 * levels. It follows with FinishSchemeLoadingAsync, which builds the dock or classic interface and
 * creates or repairs the current scheme. OpeningResult, MainViewSettings and OptionsViewSettings
 * carry state from the earlier steps to the later ones, so LoadScheme has to run before the
 * building step that reads OpeningResult.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars.Docking;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI.Extenders;
using DryIoc;
using BrariNo.SystemConfiguration;
using CoreGlobalSettings = ZennoDor.Classes.GlobalSettings;
using CoreGlobalSettingsConstructor = ZennoDor.Classes.GlobalSettingsConstructor;
using static ZennoDor.Classes.GlobalSettings;

internal partial class SchemeOpeningController
{
    /// <summary>
    /// The six collaborators below are assigned only in the constructor and never replaced; the
    /// attributes only silence a field-ordering style rule.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly SystemConfiguration systemConfiguration;

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly GlobalSettings globalSettings;

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly GlobalSettingsConstructor globalSettingsConstructor;

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly ILoggerProvider loggerProvider;

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly MainForm mainForm;

    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1214:Readonly fields must appear before non-readonly fields", Justification = "Порядок переменных верный")]
    private readonly FullScreenForm fullScreenForm;

    /// <summary>
    /// Filled by LoadScheme from scheme storage and replaced by an empty result if storage returns
    /// null, so FinishSchemeLoadingAsync can dereference it without checks.
    /// </summary>
    private SchemeOpeningResult openingResult;
    /// <summary>
    /// Set first from the shell store in ApplyShellSettings, then replaced from the scheme's
    /// desktop store in ApplyDesktopViewSettings; stays null if neither store is present, in which
    /// case ApplyMainViewSettings does nothing.
    /// </summary>
    private MainFormViewSettings mainViewSettings;
    /// <summary>
    /// Follows the same two sources as the main view settings: the shell store first, then the
    /// scheme desktop store when one is loaded.
    /// </summary>
    private OptionsFormViewSettings optionsViewSettings;

    /// <summary>
    /// Результат открытия схемы
    /// </summary>
    /// <seealso cref="ZennoDor.SchemeOpeningResult"/>
    public SchemeOpeningResult OpeningResult { get => openingResult; protected set => openingResult = value; }

    /// <summary>
    /// Временные настройки окна формы
    /// </summary>
    /// <seealso cref="ZennoDor.MainFormViewSettings"/>
    protected MainFormViewSettings MainViewSettings { get => mainViewSettings; set => mainViewSettings = value; }

    /// <summary>
    /// Временные настройки окна настроек
    /// </summary>
    /// <seealso cref="ZennoDor.OptionsFormViewSettings"/>
    public OptionsFormViewSettings OptionsViewSettings { get => optionsViewSettings; set => optionsViewSettings = value; }

    /// <summary>
    /// <para>Конструктор. </para>
    /// </summary>
    /// <param name="newSystemConfiguration">Объект системной конфигурации ПО</param>
    /// <param name="newGlobalSettings">Глобальные настройки</param>
    /// <param name="newGlobalSettingsConstructor">Конструктор глобальных настроек</param>
    /// <param name="newLoggerProvider">Провайдер логгирования</param>
    /// <param name="newMainForm">Главное окно</param>
    /// <param name="newFullScreenForm">Окно статистики в полноэкранном режиме</param>
    /// <remarks>
    /// Только инициализация полей.
    /// </remarks>
    public SchemeOpeningController(SystemConfiguration newSystemConfiguration, GlobalSettings newGlobalSettings,
        GlobalSettingsConstructor newGlobalSettingsConstructor, ILoggerProvider newLoggerProvider,
        MainForm newMainForm, FullScreenForm newFullScreenForm)
    {
        // Only stores references; no argument is checked, so a null collaborator fails later at
        // first use.
        systemConfiguration = newSystemConfiguration;
        globalSettings = newGlobalSettings;
        globalSettingsConstructor = newGlobalSettingsConstructor;
        loggerProvider = newLoggerProvider;
        mainForm = newMainForm;
        fullScreenForm = newFullScreenForm;
    }

    /// <summary>
    /// Предварительная подготовка к инициализации глобальных настроек
    /// </summary>
    public void ApplyShellSettings(ShellSettingsStore? newShellSettingsStore)
    {
        LocaleImpl newLocale;
        Version? currentVersion;
        bool forceDesignerBackCompatible;

        // The language comes from the shell store, or else from the UI culture's two-letter code
        // in upper case, so a "ru" culture yields "RU".
        mainForm.ApplyLanguage((newShellSettingsStore != null ? newShellSettingsStore.langName : null)
            ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper());

        // Создаём контейнер локализации

        newLocale = new LocaleImpl(globalSettings.SelectedLang, mainForm, CoreGlobalSettingsConstructor.availableModules);

        // Replace lets a repeated call swap the registered locale instead of failing on a
        // duplicate registration; the locale is built from globalSettings.SelectedLang after
        // ApplyLanguage has run.
        CoreGlobalSettings.Container.RegisterInstance(typeof(ILocale), newLocale, IfAlreadyRegistered.Replace);

        // Загрузка локализации

        ((LocalizationStorage)(object)newLocale.LocalizationStorage).LoadDictionary();

        // Сортируем доступные модули

        CoreGlobalSettingsConstructor.availableModules.Sort();

        currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
        AppBootstrap.VersionText = string.Format(CommonFields.str_Version,
            currentVersion!.Major, currentVersion.Minor, currentVersion.Build, currentVersion.Revision);

        // A missing store or skin name ends up as an empty string, which is what SetSkinStyle then
        // receives.
        var skinName = newShellSettingsStore is { } ? newShellSettingsStore.skinName : null;

        if (skinName is null)
        {
            skinName = string.Empty;
        }

        // Without a store the view settings keep their earlier values, which are null on a first
        // call, and ApplyMainViewSettings below then returns without touching the form.
        if (newShellSettingsStore != null)
        {
            MainViewSettings = CreateMainViewSettings(newShellSettingsStore.schemeSettings);

            OptionsViewSettings = new OptionsFormViewSettings(newShellSettingsStore.schemeSettings);
        }

        ApplyMainViewSettings(MainViewSettings);

        // Сохраняем значение системной настройки

        forceDesignerBackCompatible = mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme;

        // Устанавливаем скин

        mainForm.lookAndFeel.LookAndFeel.SetSkinStyle(skinName);
        // The XP-theme flag is read before SetSkinStyle and written back after it, so the flag in
        // force before the skin change is the one the form keeps.
        mainForm.lookAndFeel.LookAndFeel.UseWindowsXPTheme = forceDesignerBackCompatible;
    }

    /// <summary>
    /// Определение GUID открываемой схемы
    /// </summary>
    public void ResolveSchemeGuid(ShellSettingsStore? newShellSettingsStore, out Guid newGUID)
    {
        // A fresh random GUID is the default; it matches no stored scheme, so LoadScheme finds no
        // current scheme and FinishSchemeLoadingAsync creates a new one.
        var guid = Guid.NewGuid();

        newGUID = guid;

        // Проверка параметров командной строки для получения GUID схемы

        if (!string.IsNullOrEmpty(GlobalSettings.CommandLineSchema))
        {
            // Any exception while resolving the command-line value is swallowed, and resolution
            // falls through to the saved GUID.
            try
            {
                var schemeStorage = CoreGlobalSettings.Container.Resolve<ISchemeStorage>();

                // Пробуем найти как GUID
                if (Guid.TryParse(GlobalSettings.CommandLineSchema, out Guid schemeGUID))
                {
                    // A value that parses as a GUID is used only if storage has it; otherwise the
                    // method does not try it as a name and goes straight to the saved settings.
                    if (schemeStorage.Exists(schemeGUID))
                    {
                        newGUID = schemeGUID;
                        return;
                    }
                }
                else
                {
                    // Пробуем найти как имя схемы
                    List<AGScheme> schemesList = schemeStorage.GetSchemes().ToList();

                    // An exact ordinal match is tried before a case-insensitive one. With schemes
                    // "Main" and "main", the argument "main" picks "main"; with only "Main", the
                    // second pass finds it.
                    if (TryFindSchemeByName(schemesList, GlobalSettings.CommandLineSchema, StringComparison.Ordinal,
                        out newGUID))
                    {
                        return;
                    }

                    // When both name lookups fail, the out parameter has been overwritten with
                    // Guid.Empty, so without a non-empty saved GUID the method returns Guid.Empty
                    // rather than the random default.
                    if (TryFindSchemeByName(schemesList, GlobalSettings.CommandLineSchema, StringComparison.OrdinalIgnoreCase,
                        out newGUID))
                    {
                        return;
                    }
                }
            }
            catch
            {
            }
        }

        // Используем GUID из сохранённых настроек

        if (newShellSettingsStore != null)
        {
            // The saved GUID wins only when it is non-empty, and it applies only after the
            // command-line path has not returned.
            if (newShellSettingsStore.schemeGUID != Guid.Empty)
            {
                newGUID = newShellSettingsStore.schemeGUID;
            }
        }
    }

    /// <summary>
    /// The scheme of the list whose name is the given one (compared as asked), as the command line names it
    /// </summary>
    private static bool TryFindSchemeByName(List<AGScheme> schemes, string name, StringComparison comparison, out Guid schemeGuid)
    {
        // Returns the first match in list order; string.Equals with a comparison treats a null
        // scheme name as unequal to a non-null argument.
        AGScheme found = schemes.FirstOrDefault(scheme => string.Equals(scheme.Name, name, comparison));
        // On no match the out value is Guid.Empty and the method returns false.
        schemeGuid = found?.GUID ?? Guid.Empty;
        return found != null;
    }

    /// <summary>
    /// Асинхронный метод загрузки схемы
    /// </summary>
    public async Task<SchemeLoadingResult> LoadSchemeInternalAsync(Guid targetGuid, bool forceCompability)
    {
        // The timing covers both storage loading and the awaited window building, so the logged
        // and posted elapsed time is the full opening time.
        var stopwatch = new Stopwatch();

        stopwatch.Start();

        // Загружаем схему

        var loadingResult = LoadScheme(targetGuid, forceCompability);

        // Собираем рабочее окно

        var buildingResult = await FinishSchemeLoadingAsync();

        stopwatch.Stop();

        // Logs the elapsed time together with the element counts that globalSettings reports for
        // the log.
        loggerProvider.LogInfo(ResourceStrings.DecryptString("", 61167), stopwatch.Elapsed,
            globalSettings.GetElementsCountsForLogger());

        // Posts a load event with the scheme name (or empty), device and geofence counts (0 if
        // there are no geofence nodes), the elapsed time and installed modules grouped by name.
        // Modules A, A, B become (A, 2) and (B, 1), and a null module list gives an empty array.
        systemConfiguration.Post(new SCEventSchemaLoad(
            globalSettings.CurrentScheme?.Name ?? string.Empty,
            globalSettings.Devices.Nodes.Length,
            globalSettings.GeoFences.Nodes?.Length ?? 0,
            stopwatch.Elapsed,
            globalSettings.installedModules?
                .GroupBy(e => e.Name)
                .Select(e => new SCModuleInfo(e.Key, e.Count()))
                .ToArray()
            ?? new SCModuleInfo[0]));

        // Both stage results are merged with the type's | operator, so a flag raised by either
        // stage appears in the returned value.
        return loadingResult | buildingResult;
    }

    /// <summary>
    /// <para>Загрузка схемы. </para>
    /// </summary>
    private SchemeLoadingResult LoadScheme(Guid targetGUID, bool forceCompability)
    {
        DesktopStore? desktopViewStore;
        AGScheme? currentScheme;
        CustomSecurityStoreModuleClass[]? securityStoreModuleClasses;

        // Открываем схему

        try
        {
            // A storage failure is rethrown wrapped, so LoadSchemeInternalAsync fails before any
            // interface building takes place.
            OpeningResult = AppBootstrap.SchemeStorageService.Load(targetGUID);
        }
        catch (Exception ex)
        {
            throw new WrappedException(ex);
        }

        // Обработка ошибок открытия

        if (OpeningResult is null)
        {
            // A null result becomes an empty one so every later step can read OpeningResult's
            // stores without null checks on the result itself.
            OpeningResult = new();
        }

        // Обновление списка схем

        globalSettings.RefreshSchemes();

        // Выставление текущей выбранной схемы

        currentScheme = globalSettings.includedSchemes.FirstOrDefault(e => e.GUID == targetGUID);

        // The scheme list is refreshed before the lookup; a GUID absent from it, such as a random
        // default, leaves CurrentScheme null.
        globalSettings.CurrentScheme = currentScheme;

        // Отображение загрузки

        globalSettings.progressBar!.Text = CommonFields.str_Loading;

        // Подготовка хранилища рабочего стола

        desktopViewStore = OpeningResult.DesktopViewStore;

        // PrepareDesktopStore may create or fill the view store through the ref argument, so the
        // possibly new instance is written back into OpeningResult on the next line.
        OpeningResult.DesktopStore = PrepareDesktopStore(forceCompability, OpeningResult.SchemeStore,
            ref desktopViewStore);

        OpeningResult.DesktopViewStore = desktopViewStore;

        // Settings from the scheme's desktop store replace the shell-level ones, and
        // ApplyMainViewSettings then pushes them onto the form.
        ApplyDesktopViewSettings(OpeningResult.DesktopStore);

        // Применение настроек окна и панелей

        ApplyMainViewSettings(MainViewSettings);

        // Заполнение списка макетов

        LoadLayouts(OpeningResult.SchemeStore, OpeningResult.DesktopStore);

        // Применение уровней доступа к модулям

        var securityStore = OpeningResult.SecurityStore;

        // Without a security store, every available module ends up with null security levels.
        securityStoreModuleClasses = securityStore is { } ? securityStore.ClassesSettings : null;

        // Each module is matched on both file name and full type name. An unmatched module gets
        // null, so no levels carry over from a previously opened scheme. The returned Recompiling
        // flag is true only for an existing scheme that is not in the new format.
        foreach (ModuleClassInfo rt in CoreGlobalSettingsConstructor.availableModules)
        {
            var securityStoreModuleClass = securityStoreModuleClasses is { }
                ? securityStoreModuleClasses.FirstOrDefault(e =>
                    e.FileName == rt.FileName && e.ClassName == rt.TypeFullName)
                : null;

            rt.SecurityLevels = securityStoreModuleClass is { }
                ? securityStoreModuleClass.SecurityLevels : null;
        }

        // Формируем результат

        return new()
        {
            Recompiling = currentScheme != null && !currentScheme.NewFormat
        };
    }

    /// <summary>
    /// Асинхронный метод сборки рабочего окна
    /// </summary>
    private async Task<SchemeLoadingResult> FinishSchemeLoadingAsync()
    {
        SchemeLoadingResult loadingResult;

        // Captions are set here from a scheme that may still be null and are refreshed again after
        // a new scheme has possibly been created.
        mainForm.UpdateCaptions(globalSettings.CurrentScheme);

        if (globalSettings.CurrentScheme is { })
        {
            // The opening log line is written only for an existing scheme; the last part is added
            // only for old-format schemes.
            loggerProvider.LogInfo(ResourceStrings.DecryptString("", 59811) + globalSettings.CurrentScheme.Name +
                ResourceStrings.DecryptString("", 60331) + globalSettings.CurrentScheme.GUID +
                ResourceStrings.DecryptString("", 60835) + (globalSettings.CurrentScheme.NewFormat
                    ? string.Empty : ResourceStrings.DecryptString("", 59928)));
        }

        // Инициализируем макет интерфейса из настроек приложения

        ApplyDesktopStore(OpeningResult.DesktopStore);

        // Saving was switched off in LoadLayouts and is switched back on here only when
        // LoadSchemeAsync reports that the opening was not aborted.
        loadingResult = await globalSettingsConstructor.LoadSchemeAsync(globalSettings, OpeningResult);

        if (!loadingResult.OpeningAborted)
        {
            AppBootstrap.IsSaveEnabled = true;
        }

        // With no current scheme, a new one is created with a generated unused name and a new
        // GUID. It is marked modified and added to includedSchemes, so the next generated name
        // skips it.
        if (globalSettings.CurrentScheme is null)
        {
            // Создание новой схемы

            var newScheme = new AGScheme(GenerateSchemeName(), Guid.NewGuid());

            globalSettings.CurrentScheme = newScheme;

            loggerProvider.LogInfo(ResourceStrings.DecryptString("", 61793) + globalSettings.CurrentScheme.Name +
                ResourceStrings.DecryptString("", 60331) + newScheme.GUID +
                ResourceStrings.DecryptString("", 60835));

            globalSettings.CurrentScheme.WasModified = true;
            globalSettings.includedSchemes.Add(globalSettings.CurrentScheme);
        }
        else
        {
            // An existing scheme with an empty GUID gets a new one and sets Recompiling, which
            // then marks the scheme as modified further down.
            if (globalSettings.CurrentScheme.GUID == Guid.Empty)
            {
                globalSettings.CurrentScheme.GUID = Guid.NewGuid();
                loadingResult.Recompiling = true;
                loggerProvider.LogWarn(ResourceStrings.DecryptString("", 59058));
            }

            // A scheme with no creator version is stamped with the running assembly version and is
            // likewise flagged for recompiling.
            if (globalSettings.CurrentScheme.CreatedByVersion is null)
            {
                globalSettings.CurrentScheme.CreatedByVersion =
                    Assembly.GetExecutingAssembly().GetName().Version!.ToString();
                loadingResult.Recompiling = true;
                loggerProvider.LogWarn(ResourceStrings.DecryptString("", 60573));
            }

            if (OpeningResult.SchemeStore is { })
            {
                // ForceUpdate is copied from the scheme store only when there is one; otherwise
                // the scheme keeps its own value.
                globalSettings.CurrentScheme.ForceUpdate = OpeningResult.SchemeStore.ForceUpdate;
            }

            if (loadingResult.Recompiling)
            {
                globalSettings.CurrentScheme.WasModified = true;
            }
        }

        // Схема создана более старой версией ПО

        if (!globalSettings.CurrentScheme.WasModified &&
            Version.TryParse(globalSettings.CurrentScheme.CreatedByVersion, out var createdVersion) &&
            createdVersion < Assembly.GetExecutingAssembly().GetName().Version)
        {
            globalSettings.CurrentScheme.WasModified = true;
        }

        // Module bars are built only after the scheme is final, and captions are refreshed with
        // the possibly new scheme.
        mainForm.BuildModuleBars();
        mainForm.UpdateCaptions(globalSettings.CurrentScheme);
        mainForm.ResetState();

        // Empty panels are removed after module bars exist, so a panel that holds a module is
        // kept.
        RemoveEmptyPanels();

        // Full screen is restored only with more than one screen, with the classic desktop on and
        // with stored classic settings present.
        if (Screen.AllScreens.Length > 1 && mainForm.ClassicDesktopIsOn &&
            OpeningResult.DesktopViewStore?.ClassicDesktop is { })
        {
            mainForm.FullScreen = OpeningResult.DesktopViewStore.ClassicDesktop.isFullScreen;
        }

        AppBootstrap.ActivateDockPanel(mainForm.dockManager.ActivePanel, true);

        // The lifted comparison is false when there is no active panel or container, so focus is
        // given only to an existing first control.
        if (mainForm.dockManager.ActivePanel?.ControlContainer?.Controls.Count > 0)
        {
            mainForm.dockManager.ActivePanel.ControlContainer.Controls[0].Focus();
        }

        mainForm.ApplyCurrentSchemeUpdate();

        return loadingResult;
    }

    /// <summary>
    /// <para>Применение настроек вида рабочего стола. </para>
    /// </summary>
    private void ApplyDesktopViewSettings(DesktopStore? desktopStore)
    {
        // Without a current scheme, the control bar layout is cleared and the shell-level view
        // settings stay in force.
        AGScheme? currentScheme;

        currentScheme = globalSettings.CurrentScheme;

        if (currentScheme is null)
        {
            mainForm.ControlBarLayout = null;

            return;
        }

        // With a scheme but no desktop store, neither the view settings nor the control bar layout
        // change.
        if (desktopStore is { })
        {
            // Инициализация значений настроек формы в соответствии c настройками схемы

            MainViewSettings = CreateMainViewSettings(desktopStore.Settings);

            mainForm.ControlBarLayout = MainViewSettings.ControlBarStore;

            // Инициализация настроек окна настроек

            OptionsViewSettings = new(desktopStore.Settings);
        }
    }

    /// <summary>
    /// <para>Инициализация Store и обновление схемы. </para>
    /// </summary>
    private DesktopStore? PrepareDesktopStore(bool forceCompability, SchemeStore? schemeStorage, ref DesktopStore? desktopViewStore)
    {
        // An existing view store is returned unchanged unless compatibility is forced; otherwise
        // the compatibility routine may create or fill it through the ref argument.
        var desktopStore = desktopViewStore;

        if (forceCompability || desktopStore is null)
        {
            // Обновление хранилища рабочего стола для совместимости

            UpdateDesktopStoreCompatibility(forceCompability, schemeStorage, ref desktopViewStore);

            desktopStore = desktopViewStore;
        }

        return desktopStore;
    }

    /// <summary>
    /// <para>Обновление схемы для обратной совместимости и форсирования. </para>
    /// </summary>
    private void UpdateDesktopStoreCompatibility(bool forceCompability, SchemeStore? schemeStorage, ref DesktopStore? desktopViewStore)
    {
        StoreMultiCaption? currentLayout;
        Layout? desktopLayout;

        // Without a scheme store there is nothing to take layouts from, so the view store is left
        // as given, possibly null.
        if (schemeStorage is null)
        {
            return;
        }

        // A store without a layout list only receives a default caption, named after the form's
        // default desktop, and only when its caption is missing; the view store is not touched.
        if (schemeStorage.LayoutList is null)
        {
            // Выставление имени макета по умолчанию

            if (schemeStorage.LayoutCaption is null)
            {
                var multiCaption = new MultiCaption
                {
                    UseIndividualCaption = true,
                    IndividualCaption = mainForm.DefaultDesktopName
                };

                schemeStorage.LayoutCaption = multiCaption.CreateStore();
            }

            return;
        }

        // Выставление текущего UI

        currentLayout = mainForm.CurrentDesktopName;

        // Picks the layout whose individual caption equals the current desktop name, otherwise the
        // first layout, or null if the list is empty.
        desktopLayout = (currentLayout is not null
                ? schemeStorage.LayoutList.FirstOrDefault(e =>
                    e.LayoutCaption.IndividualCaption.Equals(currentLayout.IndividualCaption))
                : null)
            ?? schemeStorage.LayoutList.FirstOrDefault();

        if (desktopLayout is { })
        {
            // The chosen layout's caption and layout strings are also copied onto the scheme
            // store's own top-level fields.
            schemeStorage.LayoutCaption = desktopLayout.LayoutCaption;
            schemeStorage.LayoutString = desktopLayout.LayoutString;
            schemeStorage.MaximizeLayoutString = desktopLayout.MaximizeLayoutString;
        }

        // Обработка рабочих параметров интерфейса из схемы

        if (!forceCompability && desktopViewStore is { } &&
            desktopViewStore.LayoutCaption.IndividualCaption == mainForm.CurrentDesktopName!.IndividualCaption)
        {
            // When not forced, an existing view store whose caption already names the current
            // desktop is kept as it is.
            return;
        }

        if (desktopViewStore is null)
        {
            // A missing view store is created here, so with an empty layout list the caller
            // receives an empty store rather than null.
            desktopViewStore = new();
        }

        if (desktopLayout is null)
        {
            return;
        }

        // Logs the caption of the layout being copied into the view store.
        CoreGlobalSettings.LogInfo($"Target {nameof(DesktopStore.LayoutCaption)}=\"{desktopLayout.LayoutCaption}\"");
        desktopViewStore.LayoutCaption = desktopLayout.LayoutCaption;
        // Settings and modules are passed through CloneObject, while the caption and layout
        // strings are assigned as they are.
        desktopViewStore.Settings = desktopLayout.Settings.CloneObject<SchemeSettingsStore>();
        desktopViewStore.Modules = desktopLayout.Modules.CloneObject<CustomStoreModule[]>();
        desktopViewStore.LayoutString = desktopLayout.LayoutString;
        desktopViewStore.MaximizeLayoutString = desktopLayout.MaximizeLayoutString;
    }

    /// <summary>
    /// <para>Формирует имя новой схемы. </para>
    /// </summary>
    private string GenerateSchemeName()
    {
        // The existing names are captured once before the search.
        string[] schemesNames = globalSettings.includedSchemes.Select(e => e.Name).ToArray(globalSettings.includedSchemes.Count);

        // Tries the prefix with 1 to 999 appended. With names ending in 1 and 2 already taken, the
        // result ends in 3; if all 999 are taken, the bare prefix is returned.
        for (Int32 i = 1; i < 1000; i++)
        {
            var defaultSchemeName = CommonFields.str_Scheme + i.ToString();

            if (!schemesNames.Contains(defaultSchemeName))
            {
                return (defaultSchemeName);
            }
        }

        return CommonFields.str_Scheme;
    }

    /// <summary>
    /// <para>Создание настроек главного окна и панелей. </para>
    /// </summary>
    private MainFormViewSettings CreateMainViewSettings(SchemeSettingsStore? schemeSettingsStore)
    {
        Rectangle bounds;

        // With a store, empty bounds stay default so the form keeps its own bounds; other bounds
        // go through getCorrectedBounds for location and size, and the stored state is cast to a
        // window state.
        if (schemeSettingsStore is { })
        {
            bounds = schemeSettingsStore.mainBounds;

            return new(bounds.IsEmpty
                ? default
                : schemeSettingsStore.mainBounds.getCorrectedBounds(BoundsSpecified.Location |
                BoundsSpecified.Size), (System.Windows.Forms.FormWindowState)schemeSettingsStore.mainState, schemeSettingsStore.bar,
                schemeSettingsStore.panelsSettings);
        }
        else
        {
            bounds = default;

            // Without a store, the current window state and panel settings are used, with an empty
            // bar store and default bounds.
            return new(bounds, mainForm.WindowState, new BarStore(), mainForm.PanelSettings);
        }
    }

    /// <summary>
    /// <para>Заполнение списка макетов рабочего стола. </para>
    /// </summary>
    private void LoadLayouts(SchemeStore? schemeStore, DesktopStore? desktopStore)
    {
        // Saving stays off from here until FinishSchemeLoadingAsync re-enables it after a
        // successful load.
        AppBootstrap.IsSaveEnabled = false;

        // Сброс списка лэйаутов

        AppBootstrap.Layouts.Clear();

        // A non-empty layout list is copied as is, and in that case the current desktop name is
        // not set here.
        if (schemeStore?.LayoutList?.Any() == true)
        {
            AppBootstrap.Layouts.AddRange(schemeStore.LayoutList);

            return;
        }

        // Otherwise one default layout is built from the desktop store's strings; blank or missing
        // values stay empty.
        string str_LayoutString = string.Empty;
        var str_MaximizeCaption = string.Empty;
        var str_MaximizeActiveDocumentCaption = string.Empty;

        if (desktopStore is { })
        {
            if (!string.IsNullOrWhiteSpace(desktopStore.LayoutString))
            {
                str_LayoutString = desktopStore.LayoutString;
            }

            if (!string.IsNullOrWhiteSpace(desktopStore.MaximizeLayoutString))
            {
                str_MaximizeCaption = desktopStore.MaximizeLayoutString;
            }

            if (!string.IsNullOrWhiteSpace(desktopStore.MaximizeActiveDocumentCaption))
            {
                str_MaximizeActiveDocumentCaption = desktopStore.MaximizeActiveDocumentCaption;
            }
        }

        // Добавляем макет по умолчанию
        var individualCaption = new MultiCaption
        {
            UseIndividualCaption = true,
            IndividualCaption = mainForm.DefaultDesktopName
        };

        AppBootstrap.Layouts.Add(new Layout(individualCaption.CreateStore(), str_LayoutString, str_MaximizeCaption,
            str_MaximizeActiveDocumentCaption));

        // Выставление текущего UI
        var layout = AppBootstrap.Layouts.FirstOrDefault();

        // The list was just cleared and given one entry, so this is the default layout, and its
        // caption becomes both the displayed and the current desktop name.
        if (layout is { })
        {
            StoreMultiCaption caption;

            mainForm.DesktopCaption = caption = layout.LayoutCaption;

            mainForm.CurrentDesktopName = caption;
        }
    }

    /// <summary>
    /// <para>Инициализация интерфейса приложения и управляющих элементов приложения. </para>
    /// </summary>
    private void ApplyDesktopStore(DesktopStore? desktopStore)
    {
        StoreMultiCaption? localeCaption;

        // Перенос настроек классического интерфейса

        if (desktopStore is { })
        {
            // Without stored classic settings, sizes are derived from the form with integer
            // division: a 1200×900 form gives a 300-pixel trip list, a 600-pixel tab control and a
            // 300-pixel map.
            mainForm.ClassicDesktopIsOn = desktopStore.ClassicDesktopIsOn;

            if (desktopStore.ClassicDesktop is { })
            {
                mainForm.ClassicControlState = desktopStore.ClassicDesktop;
            }
            else
            {
                // Размеры элементов управления по умолчанию
                mainForm.ClassicControlState.tripsListHeight = mainForm.Height / 3;
                mainForm.ClassicControlState.tabControlWidth = mainForm.Width / 2;
                mainForm.ClassicControlState.mapControlHeight = mainForm.Height / 3;
            }

            // The layout strings are kept in the form's buffers alongside the restored layouts.
            mainForm.DesktopNameBuffer = desktopStore.LayoutString;
            mainForm.SchemeNameBuffer = desktopStore.MaximizeLayoutString;
        }

        // Изменение лэйаута
        mainForm.SuspendLayout();

        // The full-screen form is sized to the screen that holds the main window.
        var screen = Screen.FromRectangle(mainForm.Bounds);

        fullScreenForm.Bounds = screen.Bounds;

        try
        {
            // Classic mode detaches both dock managers and adds a full-fill classic host at child
            // index 0; the other branch removes the host, reattaches the managers and restores
            // only the layouts that have non-empty strings.
            if (mainForm.ClassicDesktopIsOn)
            {
                mainForm.dockManager.Form = null;
                fullScreenForm.dockManager.Form = null;

                if (mainForm.ClassicControlHost is null)
                {
                    mainForm.ClassicControlHost = new ClassicControl();
                    TranslateExtendersUi.TranslateForm(mainForm.ClassicControlHost);
                    mainForm.Controls.Add(mainForm.ClassicControlHost);
                    mainForm.Controls.SetChildIndex(mainForm.ClassicControlHost, 0);
                    mainForm.ClassicControlHost.Dock = DockStyle.Fill;
                }
            }
            else
            {
                if (mainForm.ClassicControlHost is { })
                {
                    mainForm.Controls.Remove(mainForm.ClassicControlHost);
                    mainForm.ClassicControlHost = null;
                }

                mainForm.dockManager.Form = mainForm;
                fullScreenForm.dockManager.Form = fullScreenForm;

                if (desktopStore is { })
                {
                    if (!string.IsNullOrEmpty(desktopStore.LayoutString))
                    {
                        RestoreLayout(mainForm.dockManager, mainForm.tabbedView, desktopStore.LayoutString);
                    }
                    if (!string.IsNullOrEmpty(desktopStore.MaximizeLayoutString))
                    {
                        RestoreLayout(fullScreenForm.dockManager, null, desktopStore.MaximizeLayoutString);
                        fullScreenForm.MaximizeActiveDocumentCaption = desktopStore.MaximizeActiveDocumentCaption;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A restore failure is logged rather than rethrown, so captions, refreshes and
            // ResumeLayout still run afterwards.
            loggerProvider.LogError(ResourceStrings.DecryptString("", 63479), ex);
        }

        // The store's caption overrides the default name that LoadLayouts may have set.
        localeCaption = desktopStore is { } ? desktopStore.LayoutCaption : null;

        if (localeCaption is { })
        {
            mainForm.CurrentDesktopName = localeCaption;
            mainForm.DesktopCaption = localeCaption;
        }

        if (mainForm.ClassicDesktopIsOn)
        {
            loggerProvider.LogInfo(ResourceStrings.DecryptString("", 57592));
        }
        else
        {
            loggerProvider.LogInfo(ResourceStrings.DecryptString("", 63151) + mainForm.CurrentDesktopName);
        }

        // The refreshes run while layout is suspended; restoring the classic control comes only
        // after ResumeLayout.
        mainForm.refreshShowCaptionsDragAndDrop();
        mainForm.refreshAutoHiding();
        mainForm.refreshHiding();
        mainForm.refreshShowControlBars();
        mainForm.refreshDragControlBars();
        mainForm.refreshShowStatusBar();
        mainForm.ResumeLayout();
        mainForm.restoreClassicControl();
    }

    /// <summary>
    /// <para>Восстанавливает макет элементов управления из строки. </para>
    /// </summary>
    private static void RestoreLayout(ISupportXtraSerializer defaultControl, ISupportXtraSerializer? gridControl,
        string layoutStream)
    {
        bool isPlainLayout;

        // The string is Base64 of gzip data. The first decompressed byte is read on a separate
        // pass because a GZipStream cannot rewind, and the data is then decoded again from the
        // start.
        using (var memoryStream = new MemoryStream(Convert.FromBase64String(layoutStream)))
        using (var gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress))
        {
            isPlainLayout = gZipStream.ReadByte() != 0;
        }

        using var ms = new MemoryStream(Convert.FromBase64String(layoutStream));
        using var st = new GZipStream(ms, CompressionMode.Decompress);

        // A non-zero first byte means the whole decompressed stream is one layout and goes
        // straight to the default control.
        if (isPlainLayout)
        {
            defaultControl.RestoreLayoutFromStream(st);

            return;
        }

        // For a zero first byte the marker is skipped, then an 8-byte length (native byte order)
        // is followed by that many layout bytes. For example, 00, then a length of 16, then 16
        // bytes restores the dock layout from those 16 bytes.
        st.ReadByte();
        byte[] buffer1 = new byte[8];
        byte[] buffer2;

        ReadBlock(st, buffer1);
        buffer2 = new byte[BitConverter.ToInt64(buffer1, 0)];
        ReadBlock(st, buffer2);

        using (var ms1 = new MemoryStream(buffer2))
        {
            defaultControl.RestoreLayoutFromStream(ms1);
        }

        // A second length and block follow for the grid only when a grid control is passed; the
        // full-screen restore passes null, so that block is not read.
        if (gridControl is { })
        {
            ReadBlock(st, buffer1);
            buffer2 = new byte[BitConverter.ToInt64(buffer1, 0)];
            ReadBlock(st, buffer2);

            using (var ms1 = new MemoryStream(buffer2))
            {
                gridControl.RestoreLayoutFromStream(ms1);
            }
        }
    }

    /// <summary>
    /// <para>Читает из потока блок данных до заполнения буфера или конца потока. </para>
    /// </summary>
    private static void ReadBlock(Stream stream, byte[] buffer)
    {
        // Stream.Read may return fewer bytes than asked, so reading repeats until the buffer is
        // full or the stream ends. An 8-byte buffer with 5 bytes left gets 5 filled and keeps
        // whatever the rest held.
        int offset = 0;

        while (offset < buffer.Length)
        {
            int read = stream.Read(buffer, offset, buffer.Length - offset);

            if (read <= 0)
            {
                break;
            }

            offset += read;
        }
    }

    /// <summary>
    /// <para>Удаляет пустые панели, не связанные с модулями. </para>
    /// </summary>
    private void RemoveEmptyPanels()
    {
        // Walks the panels from last to first, so a removal does not shift the indexes that are
        // still to be visited.
        int i, j;

        var controlContainer = mainForm.dockManager.Panels;

        for (i = controlContainer.Count - 1; i >= 0; i--)
        {
            // Writes the index and current count to the trace output under a fixed category.
            Trace.WriteLine(i.ToString() + ResourceStrings.DecryptString("", 61201) + controlContainer.Count.ToString(),
                ResourceStrings.DecryptString("", 59872));

            var panel = controlContainer[i];

            // A panel is removed only if it has no child panels and no module is bound to it.
            if (panel.Count == 0 && globalSettings.FindModuleByPanel(panel) is null)
            {
                // The count is taken before removal, and the index is lowered by the number of
                // panels removed minus one. With the loop decrement, removing 3 panels at index 5
                // moves on to index 2.
                j = controlContainer.Count;

                mainForm.dockManager.RemovePanel(panel);

                // В случае удаления вложенных панелей
                i -= j - controlContainer.Count - 1;
            }
        }
    }

    /// <summary>
    /// <para>Применение настроек главного окна и панелей. </para>
    /// </summary>
    private void ApplyMainViewSettings(MainFormViewSettings? mainFormViewSettings)
    {
        // A null argument leaves the form untouched; empty bounds keep the form's bounds, while
        // the window state and panel settings are always applied.
        if (mainFormViewSettings is null)
        {
            return;
        }

        var bounds = mainFormViewSettings.Bounds;

        if (!bounds.IsEmpty)
        {
            mainForm.Bounds = mainFormViewSettings.Bounds;
        }
        mainForm.WindowState = mainFormViewSettings.WindowState;
        mainForm.PanelSettings = mainFormViewSettings.PanelsSettings;
    }
}
