/*
 * Holds the application's process-wide state as static members: startup and shutdown flags, weak
 * events for layout, scheme, desktop, settings and state changes, references to the open windows,
 * settings objects, a default configuration text and assembly resolution caches. Most members only
 * store a value. The ConstructorWindow setter is the exception: it also notifies the main window
 * on every assignment.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZennoDor;
using ZennoDor.UI;
using ZennoDor.UI.Classes;

internal static partial class AppBootstrap
{
    /// <summary>
    /// None of these flags has an initializer, so each starts as false.
    /// </summary>
    internal static bool IsInitialized;
    internal static bool IsLoading;
    /// <summary>
    /// None of these event fields is created here, so each stays null until it is assigned.
    /// </summary>
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> LayoutChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> SchemeSaved;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> DesktopChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> SchemeOpened;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> SettingsChanged;
    internal static SmartWeakEvent.SmartWeakEvent<EventHandler> StateChanged;
    /// <summary>
    /// Queues weak events in first-in, first-out order. It is null until assigned, so it must be
    /// created before it is used.
    /// </summary>
    internal static Queue<SmartWeakEvent.SmartWeakEvent<EventHandler>> PendingEvents;
    internal static SchemeOpeningController App;
    public static bool IsClosing;
    public static bool IsRestoring;
    internal static bool IsSaveEnabled;
    public static MainForm MainWindow;
    public static FullScreenForm FullScreenWindow;
    private static ConstructorForm constructorForm;
    public static ConstructorSettings ConstructorOptions;
    public static CustomSetupForm CustomSetupWindow;
    public static GarraTix.ElementType CurrentElementType;
    private static OptionsFormViewSettings _optionsViewSettings;
    public static TranslatorForm TranslatorWindow;
    public static TranslatorSettings TranslatorOptions;
    private static byte[] _settingsBytes;
    internal static string CurrentProjectName;
    /// <summary>
    /// Maps element Guids to tree nodes. It is null until assigned.
    /// </summary>
    internal static Dictionary<Guid, ElementTreeViewNode> ElementNodesByGuid;
    internal static SplashForm SplashWindow;

    /// <summary>
    /// Because it is static readonly and has no initializer, it can only be set in this class's
    /// static constructor.
    /// </summary>
    private static readonly string shadingDefaultPath;

    /// <summary>
    /// List of configuration items
    /// </summary>
    internal static readonly List<Layout> Layouts = new List<Layout>();

    /// <summary>
    /// Global settings
    /// </summary>
    internal static GlobalSettings AppSettings;
    internal static GlobalSettingsConstructor GlobalSettingsConstructor;

    /// <summary>
    /// System configuration
    /// </summary>
    internal static BrariNo.SystemConfiguration.SystemConfiguration SystemConfiguration;
    /// <summary>
    /// Holds DateTime.MinValue until it is assigned.
    /// </summary>
    internal static DateTime StartTime;

    private static bool _isSetupComplete;
    /// <summary>
    /// Resolved and failed assembly names are kept in separate sets, so one name can be checked
    /// against each outcome.
    /// </summary>
    private static readonly HashSet<string> ResolvedAssemblyNames = new HashSet<string>();
    private static readonly HashSet<string> FailedAssemblyNames = new HashSet<string>();
    /// <summary>
    /// A private lock object that outside code cannot lock on.
    /// </summary>
    private static readonly object AssemblyCacheLock = new object();
    /// <summary>
    /// With the default comparer, string keys in this cache are case-sensitive.
    /// </summary>
    private static readonly IDictionary<string, Assembly> AssemblyCache = new Dictionary<string, Assembly>();

    /// <summary>
    /// Configuration text that declares an Entity Framework section and reads appSettings from a
    /// separate file. It allows loading from remote sources, turns off concurrent GC and turns on
    /// server GC, and registers the SqlClient and SQLite providers.
    /// </summary>
    private const string DefaultAppConfig = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration>\r\n  <configSections>\r\n    <!-- For more information on Entity Framework configuration, visit http://go.microsoft.com/fwlink/?LinkID=237468 -->\r\n    <section name=\"entityFramework\" type=\"System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" requirePermission=\"false\" />\r\n  </configSections>\r\n  <appSettings configSource=\"user.config\"/>\r\n  <runtime>\r\n    <loadFromRemoteSources enabled=\"true\"/>\r\n    <gcConcurrent enabled=\"false\"/>\r\n    <gcServer enabled=\"true\"/>\r\n  </runtime>\r\n  <startup>\r\n    <supportedRuntime version=\"v4.0\" sku=\".NETFramework,Version=v4.8\" />\r\n  </startup>\r\n  <entityFramework>\r\n    <providers>\r\n      <provider invariantName=\"System.Data.SqlClient\" type=\"System.Data.Entity.SqlServer.SqlProviderServices, EntityFramework.SqlServer\" />\r\n      <provider invariantName=\"System.Data.SQLite.EF6\" type=\"System.Data.SQLite.EF6.SQLiteProviderServices, System.Data.SQLite.EF6\" />\r\n    </providers>\r\n  </entityFramework>\r\n</configuration>";
    /// <summary>
    /// Matches the configSource named in DefaultAppConfig, so a rename must change both.
    /// </summary>
    private const string UserConfigFileName = "user.config";

    #region Main window
    /// <summary>
    /// Constructor window
    /// </summary>
    public static ConstructorForm ConstructorWindow
    {
        get { return constructorForm; }
        // The field is stored before the notification runs. MainWindow is dereferenced here, so it
        // must be assigned before this setter is used.
        set { constructorForm = value; MainWindow.UpdateStoreCheck(); }
    }
    #endregion

    #region OptionsView
    /// <summary>
    /// Gets or sets the active options
    /// </summary>
    public static OptionsFormViewSettings OptionsViewSettings
    {
        get { return _optionsViewSettings; }
        set { _optionsViewSettings = value; }
    }
    // the same, as the editors name it (its form store keeps their autosave choice)
    internal static OptionsFormViewSettings UserSettingsStore => OptionsViewSettings;
    #endregion

    /// <summary>
    /// Returns and stores the array reference itself, so every caller shares one buffer and can
    /// change its contents.
    /// </summary>
    public static byte[] SettingsBytes
    {
        get { return _settingsBytes; }
        set { _settingsBytes = value; }
    }

    internal static bool IsSetupComplete
    {
        get { return _isSetupComplete; }
        set { _isSetupComplete = value; }
    }
}
