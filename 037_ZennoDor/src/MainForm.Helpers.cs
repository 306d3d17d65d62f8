using GarraTix;
using GarraTix.Classes;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Classes.Storage;
using ZennoDor.SchemeStorage;
using ZennoDor.UI;
using ZennoDor.UI.Classes.Storage;
using ZennoDor.UI.Exporters;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.Storage;
using DevExpress.XtraEditors;
using DryIoc;
using MsgPack.Serialization;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

internal static partial class AppBootstrap
{
    /// <summary>
    /// Обработчик условия загрузки сборки.
    /// Сначала ищем среди уже загруженных сборок, затем в кэше
    /// сборок, загруженных с диска, и только потом загружаем с диска.
    /// </summary>
    private static Assembly OnAssemblyResolve(Object sender, ResolveEventArgs args)
    {
        AssemblyNameMatcher matcher = new AssemblyNameMatcher();

        int commaIndex = args.Name.IndexOf(',');

        string name = commaIndex >= 0 ? args.Name.Substring(0, commaIndex) : args.Name;

        matcher.AssemblyName = name;

        Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(matcher.MatchesAssemblyName);

        if (assembly != null)
        {
            return assembly;
        }

        if (LoadedAssemblies.TryGetValue(name, out assembly))
        {
            GlobalSettings.LogDebug(ResourceStrings.Decrypt("", 58009) + name);

            return assembly;
        }

        GlobalSettings.LogDebug(ResourceStrings.Decrypt("", 61465) + name);

        lock (AssemblyLoadLock)
        {
            if (LoadedAssemblies.TryGetValue(name, out assembly))
            {
                GlobalSettings.LogDebug(ResourceStrings.Decrypt("", 58009) + name);

                return assembly;
            }

            assembly = LoadAssemblyFromDisk(name);

            if (assembly == null)
            {
                GlobalSettings.LogDebug(ResourceStrings.Decrypt("", 61809) + name);

                return null;
            }

            GlobalSettings.LogDebug(ResourceStrings.Decrypt("", 62950) + name);

            LoadedAssemblies.Add(name, assembly);
        }

        return assembly;
    }

    /// <summary>
    /// Загрузка сборки напрямую со следующих путей:
    /// [Корневая папка приложения]\[подпапка сборок]\[name]
    /// [Корневая папка приложения]\[name]
    /// </summary>
    private static Assembly LoadAssemblyFromDisk(string name)
    {
        string file = name + ResourceStrings.Decrypt("", 62921);

        string local1 = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ResourceStrings.Decrypt("", 59679)), file);
        string local2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);

        string local;

        if (File.Exists(local1))
        {
            local = local1;
        }
        else if (File.Exists(local2))
        {
            local = local2;
        }
        else
        {
            return null;
        }

        return Assembly.LoadFile(local);
    }

#if ZENNODOR037 // 037's own members: the program builds 036's RestartApplication, RegisterServices, CreateStorage (Program.Init.cs) and calls none of the others
    private static void RestartApplication()
    {
        string[] args = Environment.GetCommandLineArgs();

        string file = Environment.CommandLine.IndexOf(args[0]) is int pathIndex && pathIndex >= 0
            ? Environment.CommandLine.Remove(pathIndex, args[0].Length)
            : string.Empty;

        ProcessStartInfo info = new ProcessStartInfo(ComRegistrationHelper.GetExecutablePath(), file);

        Process.Start(info);
    }

    /// <summary>
    /// Регистрация сервисов приложения в контейнере.
    /// </summary>
    private static void RegisterServices()
    {
        IContainer container = GlobalSettings.Container;

        container.RegisterInstance(typeof(SerializationContext), new SerializationContext
        {
            SerializerOptions = { DisableRuntimeCodeGeneration = true },
            DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
            SerializationMethod = SerializationMethod.Map
        });

        container.RegisterInstance(typeof(IStorage), CreateStorage());

        container.RegisterDelegate<ILocale>(DelegateCache.Instance.CreateLocale, Reuse.Singleton);
        container.RegisterDelegate<IDataViewerFormatters>(DelegateCache.Instance.CreateDataViewerFormatters, Reuse.Singleton);
        container.RegisterDelegate<IStageHintRenderer>(DelegateCache.Instance.CreateStageHintRenderer, Reuse.Transient);
        container.RegisterDelegate<BaseMemberStorage>(DelegateCache.Instance.CreateMemberStorage, Reuse.Singleton);
        container.RegisterDelegate<ITimeZoneProvider>(DelegateCache.Instance.CreateTimeZoneProvider, Reuse.Singleton);

        container.Register<IFileTimeSpanLoader, FileTimeSpanLoader>(Reuse.Singleton);
        container.Register<IDeviceComputeCollector, DeviceComputeCollectorStub>(Reuse.Singleton);
        container.Register<IImageReportAdapter, ImageReportAdapterStub>(Reuse.Singleton);
        container.Register<FullSchemeFileNameGenerator>(Reuse.Singleton);

        container.RegisterDelegate<ISchemeItemsStorage>(DelegateCache.Instance.CreateSchemeItemsStorage, Reuse.Singleton);
        container.RegisterDelegate<MessagePackSerializer<AutoGRAPHSettings[]>>(DelegateCache.Instance.CreateSettingsSerializer, Reuse.Singleton);

        container.Register<IElementSettingsSerializer, MsgPackElementSettingsSerializer>(Reuse.Singleton);

        container.RegisterDelegate<ISchemeSerializer>(DelegateCache.Instance.CreateSchemeSerializer, Reuse.Singleton);

        container.Register<IElementSerializer, ElementSerializer>(Reuse.Singleton);

        container.RegisterDelegate<NLog.ILogger>(DelegateCache.Instance.CreatePrefixedLogger, Reuse.Singleton, serviceKey: ResourceStrings.Decrypt("", 60027));
        container.RegisterDelegate<ISchemeStorage>(DelegateCache.Instance.CreateSchemeStorage, Reuse.Singleton);

        container.Register<IMapAdapter, ZennoDor.UI.Classes.MapAdapter>(Reuse.Singleton);
        container.Register<IAreaPolygonStore, AreaPolygonStore>(Reuse.Singleton);
        container.Register<IAddressBaseLoader, ZennoDor.UI.Classes.AddressBaseLoader>(Reuse.Singleton);
        container.Register<IObjectExporterFactoryUI, ObjectExporterFactoryUI>(Reuse.Singleton);

        container.RegisterInstance(typeof(IAddressBaseCollectionAdapter), new AddressBaseCollectionAdapter((AddressBaseAga2.IAddressBaseCollection)null));

        container.Register<IAccessTokenRepository, AccessTokenRepository>(Reuse.Singleton);
        container.Register<IDataLoaderCreator, DataLoaderCreator>(Reuse.Singleton);
    }

    /// <summary>
    /// Создание хранилища схем: архив, переданный в командной строке,
    /// или папка схем на локальном диске.
    /// </summary>
    private static IStorage CreateStorage()
    {
        NLog.ILogger logger = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<NLog.ILogger>();

        string[] args = Environment.GetCommandLineArgs();

        if (!args.Any())
        {
            return null;
        }

        string schemeFile = args.FirstOrDefault(DelegateCache.Instance.IsSchemeFile);

        if (!string.IsNullOrEmpty(schemeFile))
        {
            return new ZipStorage(logger, new StorageHelper(), GlobalSettings.serializerXmlSettings, 30, schemeFile);
        }

        return new LocalDiskStorage(logger, new StorageHelper(), GlobalSettings.serializerXmlSettings, GlobalSettings.serializerBinarySettings, 30, GlobalSettings.schemesFolder);
    }

    /// <summary>
    /// Проверка сертификата сервера.
    /// Сертификат с ошибками, встреченный впервые, отклоняется и запоминается как отклонённый,
    /// отклонённые ранее сертификаты не принимаются.
    /// </summary>
    private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == SslPolicyErrors.None)
        {
            return true;
        }

        string hash = certificate.GetCertHashString();

        lock (TrustedCertificateHashes)
        {
            if (TrustedCertificateHashes.Contains(hash))
            {
                return true;
            }
        }

        lock (RejectedCertificateHashes)
        {
            if (RejectedCertificateHashes.Contains(hash))
            {
                return false;
            }
        }

        lock (RejectedCertificateHashes)
        {
            RejectedCertificateHashes.Add(hash);
        }

        GlobalSettings.LogInfo(ResourceStrings.Decrypt("", 58768) + string.Join(ResourceStrings.Decrypt("", 58069), new string[] { certificate.Issuer, certificate.Subject }));

        return false;
    }

    private static void OnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        e.SetObserved();

        GlobalSettings.LogError(ResourceStrings.Decrypt("", 62256), e.Exception, null);
    }

    /// <summary>
    /// Отображаем MessageBoxку, которая сообщает о необходимости перезагрузить приложение.
    /// Если пользователь согласен, главная форма закрывается для перезапуска.
    /// </summary>
    /// <param name="message">Дополнительный текст сообщения</param>
    public static void ShowRebootPrompt(string message = null)
    {
        if (!RebootPromptShown)
        {
            return;
        }

        RebootPromptShown = false;

        string localizedMessage = GlobalSettings.CommonFields.str_RebootShellQuestion;

        if (!string.IsNullOrWhiteSpace(message))
        {
            localizedMessage += Environment.NewLine + Environment.NewLine + message;
        }

        if (XtraMessageBox.Show(localizedMessage, Settings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question)
            != DialogResult.OK)
        {
            return;
        }

        IsRestartPending = true;

        MainWindow.Close();
    }

    /// <summary>
    /// Запуск асинхронной задачи модуля с ожиданием её завершения.
    /// </summary>
    /// <param name="moduleGuid">Идентификатор модуля</param>
    /// <param name="loadMode">Режим загрузки схемы</param>
    [Obsolete("Use async method")]
    internal static void RunModuleTaskAndWait(Guid moduleGuid, SchemeLoadMode loadMode)
    {
        AsyncModuleRegistrar temp = new AsyncModuleRegistrar();

        temp.ModuleGuid = moduleGuid;
        temp.ModuleDescriptor = loadMode;

        Task.Factory.StartNew(new Func<Task>(temp.RunAsync), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Current).Result.Wait();
    }
#endif
}
