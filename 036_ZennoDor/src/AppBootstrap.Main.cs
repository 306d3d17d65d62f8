/*
 * Main starts the desktop application in a fixed order. It repairs the configuration file and may
 * stop early, applies file access to a folder next to the executable, and runs the UAC helper
 * mode, which exits the process before any UI starts. It then sets process-wide networking,
 * encoding, logging and assembly-resolution hooks, builds the DryIoc container kept in
 * Classes.GlobalSettings, and creates settings, services, forms and the SchemeOpeningController.
 * After Application.Run returns it stops the background worker, posts an exit event, detaches
 * handlers and restarts when IsClosing is set. Each stage is timed with Environment.TickCount, and
 * startTicks is reset after each log so each figure covers only its own stage.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.FastReportsExtFunctions;
using ZennoDor.UI;
using ZennoDor.UI.FastReportsExtFunctions;
using ZennoDor.UI.Properties;
using DevExpress.Skins;
using DryIoc;
using FastReport.Data;
using FastReport.Utils;
using NLog.Config;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrariNo.SystemConfiguration;
using Classes = ZennoDor.Classes;
using UI = ZennoDor.UI;

internal static partial class AppBootstrap
{
    [STAThread]
    private static void Main()
    {
        // SetCompatibleTextRenderingDefault must be called before any window is created, so it
        // comes first.
        Application.SetCompatibleTextRenderingDefault(false);

        // When RepairConfigFile sets mustExit, Main returns before any folder, handler or form is
        // touched.
        RepairConfigFile(out bool mustExit);
        if (mustExit)
            return;

        ProcessModule? mainModule = Process.GetCurrentProcess().MainModule;
        string? exePath = mainModule?.FileName;
        // The folder sits beside the running executable; exePath comes from MainModule and may be
        // null, and the null-forgiving operator assumes GetDirectoryName still yields a directory.
        string targetFolder = Path.Combine(Path.GetDirectoryName(exePath)!, ResourceStrings.DecryptString("", 58766));
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 57739)), 48L, IntPtr.Zero);
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 57601)), 48L, IntPtr.Zero);
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 60374)), 48L, IntPtr.Zero);
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 62427)), 48L, IntPtr.Zero);
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 57530)), 48L, IntPtr.Zero);
        FilePermissions.ApplyAccess(Path.Combine(targetFolder, ResourceStrings.DecryptString("", 61661)), 48L, IntPtr.Zero);

        // The executable path is stored first so the UAC operations can use it.
        UACOperations.AG_EXE_FILE = exePath;
        // When the command line carries UAC arguments, only those operations run, and their result
        // becomes the process exit code, so none of the later setup happens in that mode.
        string[] uacArguments = UACOperations.GetUACCommandLineArguments(Environment.GetCommandLineArgs());
        if (uacArguments != null)
            Environment.Exit((int)UACOperations.DoOperations(uacArguments));

        int startTicks = Environment.TickCount;

        {
            // WebRequest global handler
            ServicePointManager.ServerCertificateValidationCallback += ValidateCertificate;
            // The |= keeps any protocols already enabled and adds TLS 1.0 through 1.3.
            ServicePointManager.SecurityProtocol |=
                SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            // ServicePointManager connections are capped at 20 concurrent connections per
            // endpoint.
            ServicePointManager.DefaultConnectionLimit = 20;
        }

        // The "InMemory" target is registered before logging is configured, so a configuration can
        // refer to it by that name.
        ConfigurationItemFactory.Default.Targets.RegisterDefinition("InMemory", typeof(Classes.InMemoryTarget));

        // The code-pages provider makes legacy code pages available through Encoding.GetEncoding.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        // The "ZennoDor" subfolder is added to assembly probing, and OnAssemblyResolve is asked
        // for any assembly still not found.
        AppDomain.CurrentDomain.AppendPrivatePath("ZennoDor");
        AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;

        // With transient default reuse, each resolve creates a new instance unless a registration
        // states otherwise, as FastReportsContainer does with Reuse.Singleton.
        Container container = new Container(rules => rules.WithDefaultReuse(Reuse.Transient), new ThreadScopeContext());
        Classes.GlobalSettings.Container = container;

        // Every request for NLog.ILogger gets this one "sys" logger instance.
        Registrator.RegisterInstance(container, typeof(NLog.ILogger), NLog.LogManager.GetLogger("sys"));

        // These calls run before any LogInfo below, so the folder paths logged next are already
        // set.
        UI.Classes.GlobalSettings.ConfigureDataFolders(null, null);
        UI.Classes.GlobalSettings.ReadCommandLineArgs();
        UI.Classes.GlobalSettings.CreateUserDataFolder();
        UI.Classes.GlobalSettings.ConfigureLogging();
        ConfigureLogging();

        Classes.GlobalSettings.LogInfo("SettingsBase.CommonDataFolder: " + Classes.GlobalSettings.commonDataFolder);
        Classes.GlobalSettings.LogInfo("SettingsBase.UserDataFolder: " + Classes.GlobalSettings.userDataFolder);
        Classes.GlobalSettings.LogInfo($"Time of SettingsBase.Init1: {Environment.TickCount - startTicks}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        Classes.GlobalSettings.LogInfo($"Environment.IsProcess64Bit: {(Environment.Is64BitProcess ? "True" : "False")}; " +
                                       $"Environment.Is64BitOperatingSystem: {(Environment.Is64BitOperatingSystem ? "True" : "False")}");
        Classes.GlobalSettings.LogInfo($"ZennoDor version: {Assembly.GetExecutingAssembly().GetName().Version}");
        Classes.GlobalSettings.LogInfo(ResourceStrings.DecryptString("", 58325) + GetRegistryVersion());
        Classes.GlobalSettings.LogInfo($"Server GC: {GCSettings.IsServerGC}");

        // The configuration reads the file named by the "SystemConfiguration.xml_file" app setting
        // together with the executing assembly's version; it later receives the exit event.
        SystemConfiguration = new BrariNo.SystemConfiguration.SystemConfiguration(ConfigurationManager.AppSettings["SystemConfiguration.xml_file"], Assembly.GetExecutingAssembly().GetName().Version);

        Classes.GlobalSettings.LogInfo($"Time of SettingsBase.Init2: {Environment.TickCount - startTicks}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        // AppSettings must exist before the FastReports delegates below, which bind its instance
        // methods.
        AppSettings = new UI.Classes.GlobalSettings();
        UI.Classes.GlobalSettings.LoadKmlImportOptions();
        GlobalSettingsConstructor = (UI.Classes.GlobalSettingsConstructor)Classes.GlobalSettingsConstructor.GetInstance<UI.Classes.GlobalSettingsConstructor>();

        RegisterServices();

        Classes.GlobalSettings.LogInfo($"TIME AFTER GlobalSettings.ReadGlobalDataFromFile(): {(Environment.TickCount - startTicks):D}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        MainWindow = new MainForm();
        RegisteredObjects.AddConnection(typeof(SQLiteDataConnection), "");
        FastReportsContainer.CurrentSettings = AppSettings;
        // These delegates let FastReportsContainer call back into AppSettings for settings, serial
        // numbers, properties, property tables and device time zones; the serial-number lambda
        // forwards both arguments unchanged.
        FastReportsContainer.GetMySettingsDelegate = new GetMySettingsDelegate(AppSettings.GetMySettings);
        FastReportsContainer.GetSerialNumberDelegate = (id, elementType) => AppSettings.GetSerialNumber(id, elementType);
        FastReportsContainer.GetPropsDelegate = new GetPropsDelegate(AppSettings.GetProps);
        FastReportsContainer.GetPropsTableDelegate = new GetPropsTableDelegate(AppSettings.GetPropsTable);
        FastReportsContainer.GetTimeZoneDeviceDelegate = new GetTimeZoneDeviceDelegate(AppSettings.GetDeviceTimeZone);
        // As a singleton, every IFastReportsContainer resolve shares one instance.
        container.Register<IFastReportsContainer, FastReportsContainer>(Reuse.Singleton);

        FastReportsExtFunctions.RegisterFastReportsFunctions();
        // The tree list control is registered with FastReport under the given resource keys and
        // the Resources.tree image.
        FastReport.Utils.RegisteredObjects.Add(typeof(UI.XtraTreeListControl), "fastReport.RegisteredObjects.XtraTreeListControl.name", Resources.tree, "fastReport.RegisteredObjects.XtraTreeListControl.text", 0, false);

        Classes.GlobalSettings.LogInfo($"Time of MainForm: {Environment.TickCount - startTicks}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        {
            // IoC instances registration
            DryIoc.Registrator.RegisterInstance(Classes.GlobalSettings.Container, typeof(IStorage), CreateStorage(), ifAlreadyRegistered: IfAlreadyRegistered.Replace);
            Classes.GlobalSettings.LogInfo($"TIME AFTER IoC REDEFINE COMPLETE: {(Environment.TickCount - startTicks):D}{ResourceStrings.DecryptString("", 60284)}");
            startTicks = Environment.TickCount;
        }

        // These three handlers are attached here and detached again after Application.Run returns.
        AppDomain.CurrentDomain.AssemblyResolve += AppSettings.ResolveAssembly;
        AppDomain.CurrentDomain.UnhandledException += AppSettings.OnUnhandledException;
        System.Windows.Forms.Application.ThreadException += AppSettings.OnThreadException;

        Application.EnableVisualStyles();
        Classes.GlobalSettings.LogInfo($"Time of {nameof(Application)}.{nameof(Application.EnableVisualStyles)}: {Environment.TickCount - startTicks:D}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        // Task exceptions that no code observes are routed to HandleUnobservedTaskException.
        TaskScheduler.UnobservedTaskException += HandleUnobservedTaskException;

        SplashWindow = new SplashForm();
        Classes.GlobalSettings.LogInfo($"{ResourceStrings.DecryptString("", 62165)}{Environment.TickCount - startTicks:D}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        // The skins file name is built from SkinFolderNameFormat with the SkinManager assembly's
        // major and minor version; for version 21.2 the format receives 21 and 2.
        Version skinsVersion = typeof(SkinManager).Assembly.GetName().Version!;
        string skinsPath = Path.Combine(Classes.GlobalSettings.shellFolder, string.Format(SkinFolderNameFormat, skinsVersion.Major, skinsVersion.Minor));
        // A missing file is skipped, and a load failure is only logged as a warning; form skins
        // are enabled in either case.
        if (File.Exists(skinsPath))
            try
            {
                SkinManager.Default.RegisterAssembly(Assembly.LoadFile(skinsPath));
            }
            catch (System.Exception e)
            {
                Classes.GlobalSettings.LogWarn($"Error loading \"{skinsPath}\":\n{e.Message}");
            }
        SkinManager.EnableFormSkins();
        SkinManager.EnableMdiFormSkins();
        Classes.GlobalSettings.LogInfo($"TIME AFTER SkinManager: {(Environment.TickCount - startTicks):D}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        // Making MainWindow the owner keeps the splash form above the main window.
        SplashWindow.Owner = MainWindow;

        MainWindow.HandleDestroyed += MainForm_HandleDestroyed;

        // The background worker starts only when OLE is not disabled; the same check after
        // Application.Run raises DesktopChanged and cancels the worker.
        if (!Classes.GlobalSettings.IsOleDisabled)
            MainWindow.Worker.RunWorkerAsync();

        FullScreenWindow = new FullScreenForm();
        Classes.GlobalSettings.LogInfo($"TIME AFTER Form constructors: {(Environment.TickCount - startTicks):D}{ResourceStrings.DecryptString("", 60284)}");
        startTicks = Environment.TickCount;

        App = new SchemeOpeningController(SystemConfiguration, AppSettings, GlobalSettingsConstructor, new LoggerProvider(null!), MainWindow, FullScreenWindow);

        // A missing setting becomes an empty string, so the split yields an empty array; empty
        // entries between splitters are dropped.
        string? includeAssembliesFiles = ConfigurationManager.AppSettings["IncludeAssembliesFiles"];
        AssemblyCompiler.AdditionalAssemblyFilesNames = (includeAssembliesFiles ?? string.Empty).Split(
            AssemblyCompiler.AdditionalAssemblesSplitters, StringSplitOptions.RemoveEmptyEntries);

        // Application.Run blocks until the main window closes, and everything below is shutdown
        // work.
        Application.Run(MainWindow);

        if (!Classes.GlobalSettings.IsOleDisabled)
        {
            DesktopChanged.Raise(null, EventArgs.Empty);
            MainWindow.Worker.CancelAsync();
        }

        // The exit event carries the time elapsed since StartTime.
        SystemConfiguration.Post(new SCEventExit(DateTime.Now.Subtract(StartTime)));

        MainWindow.HandleDestroyed -= MainForm_HandleDestroyed;

        AppDomain.CurrentDomain.AssemblyResolve -= AppSettings.ResolveAssembly;
        AppDomain.CurrentDomain.UnhandledException -= AppSettings.OnUnhandledException;
        System.Windows.Forms.Application.ThreadException -= AppSettings.OnThreadException;

        // When IsClosing is set, RestartApplication runs and the log notes that resources were not
        // destroyed.
        if (IsClosing)
        {
            RestartApplication();
            Classes.GlobalSettings.LogInfo("Exit without destroy resources.");
        }
        else
            Classes.GlobalSettings.LogInfo("Normal exit.");
    }

    /// <summary>
    /// The assembly file is looked up first in the "dll" subfolder of the base directory, then in
    /// the base directory itself, with null when neither exists; for "Foo" it tries
    /// BaseDirectory\dll\Foo.dll, then BaseDirectory\Foo.dll, loading from that exact path.
    /// </summary>
    private static Assembly? LoadAssemblyFromBaseDirectory(string assemblyName)
    {
        string fileName = assemblyName + ".dll";
        string assemblyPath = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dll"), fileName);
        if (File.Exists(assemblyPath))
            return Assembly.LoadFile(assemblyPath);

        assemblyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        return File.Exists(assemblyPath) ? Assembly.LoadFile(assemblyPath) : null;
    }
}
