/*
 * Prepares application startup: it builds the NLog configuration from the level in GlobalSettings,
 * registers the program's services in the shared DryIoc container held by
 * GlobalSettings.Container, picks a storage back end from the command line, and can relaunch the
 * executable. RegisterServices and CreateStorage both work on that one container, so storage
 * creation resolves its logger from the same place the other services are registered. Most
 * registrations are delegates or type mappings, so DryIoc builds them on first resolve. The
 * storage instance is the exception: it is built while RegisterServices is still running.
 */
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.Exporters;
using ZennoDor.Classes.Storage;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Exporters;
using ZennoDor.UI.Storage;
using DryIoc;
using MsgPack.Serialization;
using System;
using System.Linq;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Logger;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Classes.Storage;
using ZennoDor.UI.SchemesSynchronization;
using NLog;
using NLog.LayoutRenderers;
using NLog.Layouts;
using NLog.Targets;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using AddressBaseAga2;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;
using StorageHelper = ZennoDor.UI.Classes.Storage.StorageHelper;

internal static partial class AppBootstrap
{
    /// <summary>
    /// Инициализация логирования
    /// </summary>
    public static void ConfigureLogging()
    {
        // Registers the custom renderer under its class name so layouts can refer to it by that
        // name.
        LayoutRenderer.Register(nameof(MessageExceptionLayoutRenderer), typeof(MessageExceptionLayoutRenderer));

        // The in-memory target uses a layout without date or level, unlike the three file targets
        // below, which differ only in file name.
        InMemoryTarget memoryTarget = new InMemoryTarget();
        memoryTarget.Name = LoggerNames.Memory;
        memoryTarget.Layout = "${message} ${exception:format=toString,StackTrace:separator=\r\n:maxInnerExceptionLevel=10}";

        FileTarget fileTargetInfo = new FileTarget(LoggerNames.FileInfo)
        {
            FileName = GlobalSettings.logFolder + GlobalSettings.DSC + "info.log",
            Layout = "${longdate} ${level}: ${message} ${exception:format=toString,StackTrace:separator=\r\n:maxInnerExceptionLevel=10}"
        };

        FileTarget fileTargetError = new FileTarget(LoggerNames.FileError)
        {
            FileName = GlobalSettings.logFolder + GlobalSettings.DSC + "error.log",
            Layout = "${longdate} ${level}: ${message} ${exception:format=toString,StackTrace:separator=\r\n:maxInnerExceptionLevel=10}"
        };

        FileTarget fileTargetWarn = new FileTarget(LoggerNames.FileWarn)
        {
            FileName = GlobalSettings.logFolder + GlobalSettings.DSC + "warn.log",
            Layout = "${longdate} ${level}: ${message} ${exception:format=toString,StackTrace:separator=\r\n:maxInnerExceptionLevel=10}"
        };

        // Maps the application's own level enum onto NLog levels one to one; any unlisted value
        // falls back to Trace, the most verbose level.
        var logLevelGeneral = GlobalSettings.logLevel;
        LogLevel logLevel;
        switch (logLevelGeneral)
        {
            case AGLogLevel.Trace:
                logLevel = LogLevel.Trace;
                break;

            case AGLogLevel.Debug:
                logLevel = LogLevel.Debug;
                break;

            case AGLogLevel.Info:
                logLevel = LogLevel.Info;
                break;

            case AGLogLevel.Warn:
                logLevel = LogLevel.Warn;
                break;

            case AGLogLevel.Error:
                logLevel = LogLevel.Error;
                break;

            case AGLogLevel.Fatal:
                logLevel = LogLevel.Fatal;
                break;

            case AGLogLevel.Off:
                logLevel = LogLevel.Off;
                break;

            default:
                logLevel = LogLevel.Trace;
                break;
        }

        NLog.Config.LoggingConfiguration config = new NLog.Config.LoggingConfiguration();
        // Each rule passes events from the chosen level up to Fatal, and the logger name pattern
        // equals the target name, so a target only receives events from the logger of the same
        // name. For example, with Warn selected, the info target gets Warn, Error and Fatal events
        // from the logger with that name.
        config.AddRule(logLevel, LogLevel.Fatal, fileTargetInfo, LoggerNames.FileInfo);
        config.AddRule(logLevel, LogLevel.Fatal, fileTargetWarn, LoggerNames.FileWarn);
        config.AddRule(logLevel, LogLevel.Fatal, fileTargetError, LoggerNames.FileError);
        config.AddRule(logLevel, LogLevel.Fatal, memoryTarget, LoggerNames.Memory);
        // Assigning the configuration activates it in NLog; the startup messages below are written
        // only after this point.
        LogManager.Configuration = config;

        // A Warn threshold filters out Info events, so at that level the startup lines are written
        // as warnings.
        if (GlobalSettings.logLevel == AGLogLevel.Warn)
        {
            GlobalSettings.LogWarn("Current log folder: " + GlobalSettings.logFolder);
            GlobalSettings.LogWarn("Logging level: " + GlobalSettings.logLevel);
        }
        else
        {
            GlobalSettings.LogInfo("Current log folder: " + GlobalSettings.logFolder);
            GlobalSettings.LogInfo("Logging level: " + GlobalSettings.logLevel);
        }
    }

    /// <summary>
    /// Перезапуск программы
    /// </summary>
    private static void RestartApplication()
    {
        string[] args = Environment.GetCommandLineArgs();
        // Strips the executable path from the raw command line so only the arguments are passed
        // on. For example, "app.exe -a x" with args[0] "app.exe" gives index 0 and leaves " -a x".
        // If args[0] does not appear literally, for example because of quoting, the arguments
        // become empty.
        int index = Environment.CommandLine.IndexOf(args[0]);
        string commandLine = index < 0 ? string.Empty : Environment.CommandLine.Remove(index, args[0].Length);
        // Starts a new process of the current executable; this method does not end the running
        // one.
        System.Diagnostics.Process.Start(ComRegistrationHelper.GetCurrentExecutablePath(), commandLine);
    }

    private static void RegisterServices()
    {
        IContainer container = GlobalSettings.Container;

        #region Регистрация
        // Registers one shared MessagePack context with runtime code generation disabled, native
        // DateTime handling and map-style serialization.
        container.RegisterInstance(new SerializationContext {SerializerOptions = {DisableRuntimeCodeGeneration = true}, DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native, SerializationMethod = SerializationMethod.Map});

        // CreateStorage runs now, during registration, and its result (possibly null) is
        // registered as a fixed instance.
        container.RegisterInstance<IStorage>(CreateStorage());
        container.RegisterDelegate<ILocale>(DelegateFactories.DelegateSource.CreateLocale, Reuse.Singleton);
        container.RegisterDelegate<IDataViewerFormatters>(DelegateFactories.DelegateSource.CreateDataViewerFormatters, Reuse.Singleton);
        // Transient, so each resolve gets a new renderer, unlike the singletons around it.
        container.RegisterDelegate<IStageHintRenderer>(DelegateFactories.DelegateSource.CreateStageHintRenderer, Reuse.Transient);
        container.RegisterDelegate<BaseMemberStorage>(DelegateFactories.DelegateSource.CreateMemberStorage, Reuse.Singleton);
        container.RegisterDelegate<ITimeZoneProvider>(DelegateFactories.DelegateSource.CreateTimeZoneProvider, Reuse.Singleton);

        container.Register<IFileTimeSpanLoader, FileTimeSpanLoader>(Reuse.Singleton);
        container.Register<IDeviceComputeCollector, DeviceComputeCollectorStub>(Reuse.Singleton);
        container.Register<IImageReportAdapter, ImageReportAdapterStub>(Reuse.Singleton);

        container.Register<FullSchemeFileNameGenerator>(Reuse.Singleton);
        container.RegisterDelegate<ISchemeItemsStorage>(DelegateFactories.DelegateSource.CreateSchemeItemsStorage, Reuse.Singleton);

        // The settings-array serializer builds its own context with the same options instead of
        // resolving the instance registered above.
        container.RegisterDelegate(rs => MsgPack.Serialization.MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext {SerializerOptions = {DisableRuntimeCodeGeneration = true}, DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native, SerializationMethod = SerializationMethod.Map})
            , Reuse.Singleton);
        container.Register<IElementSettingsSerializer, MsgPackElementSettingsSerializer>(Reuse.Singleton);
        container.RegisterDelegate<ISchemeSerializer>(DelegateFactories.DelegateSource.CreateSchemeSerializer, Reuse.Singleton);
        container.Register<IElementSerializer, ElementSerializer>(Reuse.Singleton);

        // Keyed registration: this logger is resolved only when the service key "Program" is
        // requested.
        container.RegisterDelegate<ILogger>(r => LogManager.GetLogger("Program"), Reuse.Singleton, serviceKey: "Program");
        container.RegisterDelegate<ISchemeStorage>(DelegateFactories.DelegateSource.CreateSchemeStorage, Reuse.Singleton);
        container.Register<IMapAdapter, MapAdapter>(Reuse.Singleton);

        container.Register<IAreaPolygonStore, AreaPolygonStore>(Reuse.Singleton);

        container.Register<IAddressBaseLoader, AddressBaseLoader>(Reuse.Singleton);
        container.Register<IObjectExporterFactoryUI, ObjectExporterFactoryUI>(Reuse.Singleton);

        #region Address base

        // A single fixed adapter instance, built with a null argument.
        container.RegisterInstance<IAddressBaseCollectionAdapter>(new AddressBaseCollectionAdapter(null));

        #endregion

        #region WCF AGServices

        container.Register<IAccessTokenRepository, AccessTokenRepository>(Reuse.Singleton);
        container.Register<IDataLoaderCreator, DataLoaderCreator>(Reuse.Singleton);

        #endregion

        #endregion
    }

    private static IStorage CreateStorage()
    {
        // Resolves the logger from the same container that RegisterServices is filling.
        ILogger logger = GlobalSettings.Container.Resolve<ILogger>();

        // With no command-line arguments at all, no storage is created and null is returned.
        if (System.Environment.GetCommandLineArgs().Any() == false)
            return null;

        // Takes the first argument that is null or empty; when none is found or the result is
        // empty, the local disk branch is used.
        var pathArg = Environment.GetCommandLineArgs().FirstOrDefault(string.IsNullOrEmpty);
        if (string.IsNullOrEmpty(pathArg))
            return new LocalDiskStorage(
                logger: logger
                , storageHelper: new StorageHelper()
                , xmlSettings: GlobalSettings.serializerXmlSettings
                , GlobalSettings.serializerBinarySettings
                , kmlDefaultPointRadius: 30, schemaDirectory: GlobalSettings.schemesFolder);
        else
            return new ZipStorage(
                logger: logger
                , storageHelper: new StorageHelper()
                , settings: GlobalSettings.serializerXmlSettings
                , kmlParameter: 30, archivePath: pathArg);
    }
}
