/*
 * Runs the whole desktop application's startup and shutdown in one pass on the STA thread. It
 * first handles settings restoration and elevated-operation command lines, either of which can end
 * the process early. It then configures networking, logging, the DryIoc container, system
 * configuration, settings, FastReport hooks, storage, exception handlers, splash screen and skins,
 * logging the elapsed milliseconds after each phase. Control stays in Application.Run until the
 * main form closes. Afterwards it stops the background worker, posts an exit event, unhooks
 * handlers, and either restarts the application or logs the close.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor;
using ZennoDor.FastReportsExtFunctions;
using ZennoDor.UI;
using DevExpress.Skins;
using DryIoc;
using FastReport.Data;
using FastReport.Utils;
using NLog.Config;
using BrariNo.SystemConfiguration;

/// <summary>
/// Главный класс приложения.
/// </summary>
internal static partial class AppBootstrap
{
    #region Public and internal methods.

    /// <summary>
    /// The application entry point.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        const bool useCompatibleTextRenderingDefault = false;

        // Must run before any window is created, because WinForms only accepts this setting while
        // no control exists yet.
        Application.SetCompatibleTextRenderingDefault(useCompatibleTextRenderingDefault);
        // Runs before any other setup; when it reports that the process should return, Main exits
        // with nothing else initialised.
        TryRestoreSettings(out bool processNeedToReturn);
        if (processNeedToReturn)
        {
            return;
        }

        // MainModule can be null, so the path falls back to null here; the path is then used both
        // for the 3rdparty folder and as the executable for elevated operations.
        ProcessModule processModule = Process.GetCurrentProcess().MainModule;
        string processFile;
        if (processModule == null)
        {
            processFile = null;
        }
        else
        {
            processFile = processModule.FileName;
        }
        string currentDirectory = Path.Combine(Path.GetDirectoryName(processFile), "3rdparty");
        // Preloads the C/C++ runtime DLLs from the bundled 3rdparty folder so that later native
        // loads can find them; return values are not checked, so a missing file does not stop
        // startup.
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "msvcp120.dll"), 48L, IntPtr.Zero);
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "msvcr120.dll"), 48L, IntPtr.Zero);
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "msvcp140.dll"), 48L, IntPtr.Zero);
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "vcomp100.dll"), 48L, IntPtr.Zero);
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "vcomp140.dll"), 48L, IntPtr.Zero);
        WindowNative.LoadLibraryEx(Path.Combine(currentDirectory, "vcruntime140.dll"), 48L, IntPtr.Zero);
        // Records the executable path before the command line is inspected, so that elevated
        // operations can refer to this same file.
        ZennoDor.Classes.UACOperations.AG_EXE_FILE = processFile;
        // A non-null result means the process was started only to perform elevated operations;
        // their result becomes the exit code and Environment.Exit ends the process, so none of the
        // UI setup below runs.
        string[] uacCommandLineArguments = ZennoDor.Classes.UACOperations.GetUACCommandLineArguments(Environment.GetCommandLineArgs());
        if (uacCommandLineArguments != null)
        {
            Environment.Exit((int)ZennoDor.Classes.UACOperations.DoOperations(uacCommandLineArguments));
        }
        // tickCount works as a phase stopwatch: each timing log subtracts it from the current tick
        // count and it is then reset, so every logged figure covers only the phase just finished.
        int tickCount = Environment.TickCount;
        ServicePointManager.ServerCertificateValidationCallback =
            (RemoteCertificateValidationCallback)Delegate.Combine(ServicePointManager.ServerCertificateValidationCallback, new RemoteCertificateValidationCallback(ValidateServerCertificate));
        ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
        ServicePointManager.DefaultConnectionLimit = 20;
        // Registers the target name so that NLog configuration can refer to "InMemory" targets of
        // this type.
        ConfigurationItemFactory.Default.Targets.RegisterDefinition("InMemory", typeof(ZennoDor.Classes.InMemoryTarget));
        // Makes legacy code-page encodings available through Encoding.GetEncoding, which .NET Core
        // and later do not provide by default.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        AppDomain.CurrentDomain.AppendPrivatePath("Fonts");
        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        // The container is published through GlobalSettings before anything is registered, so code
        // that reads the global container during the following calls sees this instance.
        Container container = new Container(PassThroughRules, new ThreadScopeContext());
        ZennoDor.Classes.GlobalSettings.Container = container;
        container.RegisterInstance<NLog.ILogger>(NLog.LogManager.GetLogger("MainClass"), (IfAlreadyRegistered?)null, null, null);
        // Data folders are configured first, command-line arguments are parsed next, and the
        // overrides are applied last, so values given on the command line win over the defaults;
        // the folders are logged only after this sequence.
        ZennoDor.UI.Classes.GlobalSettings.ConfigureDataFolders(null, null);
        ZennoDor.UI.Classes.GlobalSettings.ParseCommandLineArgs();
        ZennoDor.UI.Classes.GlobalSettings.ApplyCommandLineOverrides();
        ZennoDor.Classes.GlobalSettings.LogInfo("commonDataFolder: " + ZennoDor.Classes.GlobalSettings.commonDataFolder, Array.Empty<object>());
        ZennoDor.Classes.GlobalSettings.LogInfo("userDataFolder: " + ZennoDor.Classes.GlobalSettings.userDataFolder, Array.Empty<object>());
        ZennoDor.Classes.GlobalSettings.LogInfo(string.Format("Общая инициализация настроек: {0} мс.", Environment.TickCount - tickCount), Array.Empty<object>());
        tickCount = Environment.TickCount;
        ZennoDor.Classes.GlobalSettings.LogInfo(string.Format("Is {0} process. OS is {1}", Environment.Is64BitProcess ? "x64" : "x86", Environment.Is64BitOperatingSystem ? "x64" : "x86"), Array.Empty<object>());
        ZennoDor.Classes.GlobalSettings.LogInfo("FiscalPrinterShell version: " + Assembly.GetExecutingAssembly().GetName().Version, Array.Empty<object>());
        ZennoDor.Classes.GlobalSettings.LogInfo("CLR version: " + ReadRegistryVersion(), Array.Empty<object>());
        ZennoDor.Classes.GlobalSettings.LogInfo("Server GC: " + System.Runtime.GCSettings.IsServerGC, Array.Empty<object>());

        // Built from the NOSCS app setting together with the executing assembly's version, and
        // used again at shutdown to post the exit event.
        SystemConfig = new BrariNo.SystemConfiguration.SystemConfiguration(ConfigurationManager.AppSettings["NOSCS"], Assembly.GetExecutingAssembly().GetName().Version);
        ZennoDor.Classes.GlobalSettings.LogInfo("SystemConfiguration loaded: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;

        Settings = new ZennoDor.UI.Classes.GlobalSettings();
        ZennoDor.UI.Classes.GlobalSettings.ReadKmlImportOptions();
        // RegisterServices follows directly, once Settings and the UI settings constructor exist.
        UiSettingsConstructor = (ZennoDor.UI.Classes.GlobalSettingsConstructor)ZennoDor.Classes.GlobalSettingsConstructor.GetInstance<ZennoDor.UI.Classes.GlobalSettingsConstructor>();
        RegisterServices();
        ZennoDor.Classes.GlobalSettings.LogInfo(string.Format("Общие настройки: {0} мс.", Environment.TickCount - tickCount), Array.Empty<object>());
        tickCount = Environment.TickCount;
        // The main form is created before the FastReport and splash setup because the splash
        // screen is later owned by it and its HandleDestroyed event is subscribed.
        MainWindow = new MainForm();
        FastReport.Utils.RegisteredObjects.AddConnection(typeof(SQLiteDataConnection), "");
        // FastReport callbacks are bound to the Settings instance's methods, so report functions
        // read live settings rather than copies captured here.
        FastReportsContainer.CurrentSettings = Settings;
        FastReportsContainer.GetMySettingsDelegate = new GetMySettingsDelegate(Settings.GetMySettings);
        FastReportsContainer.GetSerialNumberDelegate = new GetSerialNumber(GetElementSerialNumber);
        FastReportsContainer.GetPropsDelegate = new GetPropsDelegate(Settings.GetProps);
        FastReportsContainer.GetPropsTableDelegate = new GetPropsTableDelegate(Settings.GetPropsTable);
        FastReportsContainer.GetTimeZoneDeviceDelegate = new GetTimeZoneDeviceDelegate(Settings.GetDeviceTimeZone);
        container.Register<IFastReportsContainer, FastReportsContainer>(Reuse.Singleton, null, null, null, null);
        ZennoDor.UI.FastReportsExtFunctions.FastReportsExtFunctions.RegisterFastReportsFunctions();
        FastReport.Utils.RegisteredObjects.Add(typeof(XtraTreeListControl), "XtraTreeListControl", ZennoDor.UI.Properties.Resources.iconTreeList, "", 0, false);
        ZennoDor.Classes.GlobalSettings.LogInfo("Установка параметров FastReport: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        // Replace overwrites any IStorage registered earlier, so the instance from CreateStorage
        // is the one resolved from here on.
        ZennoDor.Classes.GlobalSettings.Container.RegisterInstance(typeof(IStorage), CreateStorage(), IfAlreadyRegistered.Replace);
        ZennoDor.Classes.GlobalSettings.LogInfo("Установка защиты от копирования: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        // These handlers belong to the Settings instance and are removed again after
        // Application.Run returns.
        AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Settings.ResolveAssembly);
        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Settings.OnUnhandledException);
        Application.ThreadException += new ThreadExceptionEventHandler(Settings.OnThreadException);
        Application.EnableVisualStyles();
        ZennoDor.Classes.GlobalSettings.LogInfo("Применение перехватчиков исключений: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        TaskScheduler.UnobservedTaskException += OnUnobservedTaskException;
        SplashScreen = new SplashForm();
        ZennoDor.Classes.GlobalSettings.LogInfo("Создание заставки: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        Version skinsVersion = typeof(SkinManager).Assembly.GetName().Version;
        // The skin assembly name is built from the SkinManager assembly version; for version 21.2
        // the format receives 21 and 2, and the file is looked up in the shell folder.
        string skinsAssemblyPath = Path.Combine(ZennoDor.Classes.GlobalSettings.shellFolder, string.Format(SkinAssemblyNameFormat, skinsVersion.Major, skinsVersion.Minor));
        if (File.Exists(skinsAssemblyPath))
        {
            try
            {
                SkinManager.Default.RegisterAssembly(Assembly.LoadFile(skinsAssemblyPath));
            }
            catch (Exception ex)
            {
                // A failed load only logs a warning, and form skinning is still enabled below with
                // the built-in skins.
                ZennoDor.Classes.GlobalSettings.LogWarn("Установка кастомной SKIN" + skinsAssemblyPath + "завершена ошибкой:" + ex.Message, Array.Empty<object>());
            }
        }
        SkinManager.EnableFormSkins();
        SkinManager.EnableMdiFormSkins();
        ZennoDor.Classes.GlobalSettings.LogInfo("Установка Skin: " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        SplashScreen.Owner = MainWindow;
        MainWindow.HandleDestroyed += MainHandleDestroyed;
        // The background worker starts only when OLE is not disabled; the same check after
        // Application.Run decides whether it is cancelled.
        if (!ZennoDor.Classes.GlobalSettings.IsOleDisabled)
        {
            MainWindow.Worker.RunWorkerAsync();
        }
        FullScreenWindow = new FullScreenForm();
        ZennoDor.Classes.GlobalSettings.LogInfo("Инициализация мастера синхронизации топологий завершилась за " + (Environment.TickCount - tickCount) + " мс.", Array.Empty<object>());
        tickCount = Environment.TickCount;
        shellHost = new ShellHost(SystemConfig, Settings, UiSettingsConstructor, new LoggerProvider((InstalledModule)null), MainWindow, FullScreenWindow);
        // A missing setting becomes an empty string, and RemoveEmptyEntries then yields an empty
        // array instead of an array holding one empty name.
        string assemblyFilesNamesValue = ConfigurationManager.AppSettings["AdditionalAssemblyFilesNames"] ?? string.Empty;
        ZennoDor.Classes.AssemblyCompiler.AdditionalAssemblyFilesNames = assemblyFilesNamesValue.Split(ZennoDor.Classes.AssemblyCompiler.AdditionalAssemblesSplitters, StringSplitOptions.RemoveEmptyEntries);
        // Blocks until the main form closes; everything below is shutdown work.
        Application.Run(MainWindow);
        if (!ZennoDor.Classes.GlobalSettings.IsOleDisabled)
        {
            // ExitRequested is raised before the worker is asked to cancel, so listeners learn of
            // the exit first; CancelAsync only requests cancellation and does not wait for the
            // worker.
            ExitRequested.Raise(null, EventArgs.Empty);
            MainWindow.Worker.CancelAsync();
        }
        // The session length is the current time minus StartTime.
        SystemConfig.Post(new SCEventExit(DateTime.Now.Subtract(StartTime)));
        MainWindow.HandleDestroyed -= MainHandleDestroyed;
        // Removal works even though new delegate objects are built here, because delegate equality
        // compares target and method.
        AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Settings.ResolveAssembly);
        AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(Settings.OnUnhandledException);
        Application.ThreadException -= new ThreadExceptionEventHandler(Settings.OnThreadException);
        // On a pending restart, Main returns right after RestartApplication, so "Application
        // closed." is written only on a normal exit.
        if (IsRestartPending)
        {
            RestartApplication();
            ZennoDor.Classes.GlobalSettings.LogInfo("All processes are disposed", Array.Empty<object>());
            return;
        }

        ZennoDor.Classes.GlobalSettings.LogInfo("Application closed.", Array.Empty<object>());
    }
    #endregion
}
