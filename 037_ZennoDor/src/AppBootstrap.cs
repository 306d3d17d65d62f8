/*
 * Holds the application's global state as static members: the shown windows and their settings,
 * app-wide notifications, the element tree lookup, certificate hash sets, a loaded-assembly cache
 * and an embedded configuration document. Other parts of the program read and write these members
 * directly, so nothing here enforces an order except the ConstructorWindow setter, which needs
 * MainWindow to be set first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GarraTix;
using ZennoDor;
using ZennoDor.UI;
using SmartWeakEvent;
using BrariNo.SystemConfiguration;

internal static partial class AppBootstrap
{
    internal static bool IsReady;

    internal static bool eventsEnabled;

    /// <summary>
    /// Each app-wide notification is a static SmartWeakEvent, so any code can subscribe or raise it
    /// without holding a reference to a form.
    /// </summary>
    internal static SmartWeakEvent<EventHandler> LanguageChanged;

    internal static SmartWeakEvent<EventHandler> SettingsChanged;

    internal static SmartWeakEvent<EventHandler> ExitRequested;

    internal static SmartWeakEvent<EventHandler> ThemeChanged;

    internal static SmartWeakEvent<EventHandler> ConnectionChanged;

    internal static SmartWeakEvent<EventHandler> StatusChanged;

    /// <summary>
    /// Its element type matches the event fields above, so any of those events can be stored here
    /// and taken out in first-in, first-out order.
    /// </summary>
    internal static Queue<SmartWeakEvent<EventHandler>> pendingEvents;

    internal static ShellHost shellHost;

    public static bool IsRestartPending;

    public static bool RebootPromptShown;

    internal static bool Initialized;

    public static MainForm MainWindow;

    public static FullScreenForm FullScreenWindow;

    private static ConstructorForm constructorForm;

    public static ConstructorSettings ConstructorOptions;

    public static CustomSetupForm CustomSetupWindow;

    public static ElementType CurrentElementType;

    private static OptionsFormViewSettings optionsViewSettings;

    public static TranslatorForm TranslatorWindow;

    /// <summary>
    /// Объект отвечающий за Настройки преобразователя
    /// </summary>
    public static TranslatorSettings TranslatorOptions;

    private static byte[] savedBytes;

    internal static string CurrentProfile;

    internal static Dictionary<Guid, ElementTreeViewNode> nodesById;

    internal static SplashForm SplashScreen;

    /// <summary>
    /// Static readonly fields without an initializer can be assigned only in a static constructor
    /// of this partial class; the sets and dictionary below can still have their contents changed
    /// at any time.
    /// </summary>
    private static readonly string SkinAssemblyNameFormat;

    internal static readonly List<Layout> Layouts;

    internal static ZennoDor.UI.Classes.GlobalSettings Settings;

    internal static ZennoDor.UI.Classes.GlobalSettingsConstructor UiSettingsConstructor;

    internal static SystemConfiguration SystemConfig;

    internal static DateTime StartTime;

    private static bool hasUnsavedChanges;

    private static readonly HashSet<string> TrustedCertificateHashes;

    private static readonly HashSet<string> RejectedCertificateHashes;

    /// <summary>
    /// Being readonly, every lock taken on this object locks the same instance.
    /// </summary>
    private static readonly object AssemblyLoadLock;

    private static readonly IDictionary<string, Assembly> LoadedAssemblies;

    /// <summary>
    /// A full .NET configuration document: it reads appSettings from the file named by
    /// UserConfigFileName, turns off concurrent GC, turns on server GC, allows loading from remote
    /// sources and registers two Entity Framework providers.
    /// </summary>
    private const string AppConfigXml =
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
        "<configuration>\r\n" +
        "  <configSections>\r\n" +
        "    <!-- For more information on Entity Framework configuration, visit http://go.microsoft.com/fwlink/?LinkID=237468 -->\r\n" +
        "    <section name=\"entityFramework\" type=\"System.Data.Entity.Internal.ConfigFile.EntityFrameworkSection, EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" requirePermission=\"false\" />\r\n" +
        "  </configSections>\r\n" +
        "  <appSettings configSource=\"user.config\"/>\r\n" +
        "  <runtime>\r\n" +
        "    <loadFromRemoteSources enabled=\"true\"/>\r\n" +
        "    <gcConcurrent enabled=\"false\"/>\r\n" +
        "    <gcServer enabled=\"true\"/>\r\n" +
        "  </runtime>\r\n" +
        "  <startup>\r\n" +
        "    <supportedRuntime version=\"v4.0\" sku=\".NETFramework,Version=v4.8\" />\r\n" +
        "  </startup>\r\n" +
        "  <entityFramework>\r\n" +
        "    <providers>\r\n" +
        "      <provider invariantName=\"System.Data.SqlClient\" type=\"System.Data.Entity.SqlServer.SqlProviderServices, EntityFramework.SqlServer\" />\r\n" +
        "      <provider invariantName=\"System.Data.SQLite.EF6\" type=\"System.Data.SQLite.EF6.SQLiteProviderServices, System.Data.SQLite.EF6\" />\r\n" +
        "    </providers>\r\n" +
        "  </entityFramework>\r\n" +
        "</configuration>";

    /// <summary>
    /// Must match the configSource value inside AppConfigXml, or the appSettings section points at
    /// a different file.
    /// </summary>
    private const string UserConfigFileName = "user.config";

    public static ConstructorForm ConstructorWindow
    {
        get
        {
            return constructorForm;
        }
        set
        {
            // The value is stored before the refresh so that RefreshSchemeCheckItem sees the new
            // form; MainWindow must already be assigned or this setter throws
            // NullReferenceException.
            constructorForm = value;
            MainWindow.RefreshSchemeCheckItem();
        }
    }

    public static OptionsFormViewSettings OptionsViewSettings
    {
        get
        {
            return optionsViewSettings;
        }
        set
        {
            optionsViewSettings = value;
        }
    }

    public static byte[] SavedBytes
    {
        get
        {
            return savedBytes;
        }
        set
        {
            // The array reference itself is kept and returned, so the caller and this field share
            // one buffer and changes made through either are seen by both.
            savedBytes = value;
        }
    }

    internal static bool HasUnsavedChanges
    {
        get
        {
            return hasUnsavedChanges;
        }
        set
        {
            // A plain flag with no side effects; nothing is raised or saved when it changes.
            hasUnsavedChanges = value;
        }
    }
}
