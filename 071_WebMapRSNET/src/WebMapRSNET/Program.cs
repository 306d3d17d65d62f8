/*
 * Main starts the program and decides how it runs. It reads the WebMapRS config section, sets up
 * HTTP defaults and the DryIoc container, and refuses to start if a named mutex for the same
 * install folder already exists. In an interactive session it checks the database, builds and
 * starts four components and the message broadcaster, waits for Enter, then stops everything in
 * reverse order. Otherwise it hands over to the Windows service host. SchemaSettingsFix runs after
 * a settings refresh and clears three table-parameter flags on every device, logging a warning for
 * each flag that was set.
 */
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using Config;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using NLog;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using WebMapRS;
using ElementTypes = DBLayer.Extenders.ElementTypes;

namespace WebMapRSNET
{
    internal class Program
    {
        #region Constants

        private const string LOG_CANT_LOAD_ADDRBASES = "Can't load addressBases: {0}";
        private const string LOG_CONNECTING_DB = "Connecting to DB: {0}";

        #endregion Constants

        #region Static Fields

        internal static IContainer container;
        internal static string MUTEX_NAME;

        #endregion Static Fields
    

        #region Methods

        private static void Main(string[] args)
        {
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Makes relative paths resolve against the executable's folder rather than the folder
            // the process was launched from.
            Directory.SetCurrentDirectory(path);

            var logger = LogManager.GetLogger("Program");

            var settings = (ConfigSection)ConfigurationManager.GetSection("WebMapRS");

            // Request bodies are sent without waiting for a 100-Continue reply, and TCP keep-alive
            // is turned off for outgoing connections.
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.SetTcpKeepAlive(false, 1, 1);

            // A server certificate is accepted only when validation reports no SSL policy errors
            // at all.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
              (sender, certificate, chain, errors) =>
              {
                  return errors == SslPolicyErrors.None;
              });

            // Properties are injected when they can be resolved and are left at their defaults
            // otherwise, instead of failing resolution. Scopes follow the async execution flow.
            container = new Container(r => r.With(propertiesAndFields: PropertiesAndFields.Properties(ifUnresolved: IfUnresolved.ReturnDefault)), scopeContext: new AsyncExecutionFlowScopeContext());

            // Later resolutions that need configuration receive this same settings object.
            container.UseInstance(settings);

            logger.Info("WebMapRS v{0} (PID={1})", Assembly.GetExecutingAssembly().GetName().Version, Process.GetCurrentProcess().Id);

            // Worker and I/O thread limits are both 8 per configured processor, so a
            // ProcessorCount of 4 gives 32 of each.
            ThreadPool.SetMaxThreads(settings.General.ProcessorCount * 8,
                                     settings.General.ProcessorCount * 8);

            var options = new SystemSettings();
         
            // This runs before anything below resolves services from the container, including the
            // DBStorageReadonly used by checkDatabaseAccessibility.
            DependencyConfiguration.UseDependencies(RegisterCoreSettings.UseCoreSettings(container, path, options, logger, settings));


            // The name is "WebMapRS_" plus 32 hex digits of the MD5 hash of the lowercased base
            // directory. Copies in different folders get different names, while paths that differ
            // only in case share one.
            MUTEX_NAME = "WebMapRS_" + string.Join("", MD5.Create().ComputeHash(Encoding.Default.GetBytes(AppDomain.CurrentDomain.BaseDirectory.ToLower())).Select(p => p.ToString("X2")));
            Mutex mutex;
            if (Mutex.TryOpenExisting(MUTEX_NAME, out mutex))
            {
                // Process for the current assembly is already running, exit.
                logger.Error("Already running in {0}", AppDomain.CurrentDomain.BaseDirectory);
                return;
            }

            // A console run hosts the components directly. Any other run falls through to the
            // service host at the end.
            if (Environment.UserInteractive)
            {
                // The mutex is created already owned and lives until this block exits. A second
                // instance started meanwhile finds it and quits.
                using (new Mutex(true, MUTEX_NAME))
                {
                    try
                    {
                        if (!checkDatabaseAccessibility(settings, logger))
                        {
                            logger.Fatal("Database is not accessible");
                            return;
                        }

                        // The components are built first and then registered as singleton
                        // delegates, so later resolutions return these exact instances.
                        var dbMonitor = new DatabaseMonitor(container, settings.General, settings.Web);
                        var fileWatcher = new FileWatcher(container, settings);
                        var ruleChecker = new RuleChecker(container, settings.General, path);
                        var eventNotifier = new EventNotifier(container, settings);

                   
                        container.RegisterDelegate<IEventNotifier>(r => eventNotifier, Reuse.Singleton);
                        container.RegisterDelegate<IDatabaseMonitor>(r => dbMonitor, Reuse.Singleton);
                        container.RegisterDelegate<IFileWatcher>(r => fileWatcher, Reuse.Singleton);
                        container.RegisterDelegate<IRuleChecker>(r => ruleChecker, Reuse.Singleton);
                 
                        dbMonitor.Start();
                        ruleChecker.Start();
                        eventNotifier.Start();
                        fileWatcher.Start();

                        container.Resolve<BrariNo.IMessageBroadcaster>().Start();
                   
                        // Blocks until a line is entered or standard input closes.
                        Console.ReadLine();

                        // Shutdown runs in the reverse of the start order, so the broadcaster
                        // stops first and the database monitor stops last.
                        container.Resolve<BrariNo.IMessageBroadcaster>().Stop();

                        fileWatcher.Stop();
                        eventNotifier.Stop();
                        ruleChecker.Stop();
                        dbMonitor.Stop();

                        logger.Info("WebMapRS (PID={0}): Stopped", Process.GetCurrentProcess().Id);
                        return;
                    }
                    catch (Exception e)
                    {
                        // Only one level of inner exception is unwrapped for the log.
                        logger.Error((e.InnerException ?? e).Message);
                        logger.Error((e.InnerException ?? e).StackTrace);
                        return;
                    }
                }
            }

            // ServiceBase.Run blocks until the service host stops the service.
            var wmrsService = new WebMapRSService { settings = settings };
            ServiceBase.Run(wmrsService);
        }

        /// <summary>
        /// Tries at most three times and sleeps 3 seconds after each failure. A database that never
        /// answers returns false after about 9 seconds of waiting.
        /// </summary>
        internal static bool checkDatabaseAccessibility(ConfigSection settings, ILogger logger)
        {
            var i = 3;
            while (i > 0)
            {
                try
                {
                    logger.Info("Connecting to DB...");
                    using (var storage = container.Resolve<DBStorageReadonly>())
                    {
                        // ToArray forces the query to run against the database while reading at
                        // most one row.
                        storage.Orgs.Take(1).ToArray();
                    }
                    logger.Info("Program: {0}", "Connected to DB");
                    return true;
                }
                catch (Exception e)
                {
                    logger.Error("Program: {0}", (e.InnerException ?? e).Message);
                    logger.Debug("Program: {0}", (e.InnerException ?? e).StackTrace);
                    Thread.Sleep(3000);
                    i--;
                }
            }
            return false;
        }

        #endregion Methods
    }

    /// <summary>
    /// Код для автоматической перезаписи настроек в базе заявителей
    /// </summary>
    public class SchemaSettingsFix : IGlobalSettingsRefresh
    {
        /// <summary>
        /// For each device, looks up schema settings inherited from above and takes the first
        /// CalcPrmsSettings, then the settings of its table expression. A missing link anywhere in
        /// that chain skips the device. Always returns true.
        /// </summary>
        public bool OnAfterRefresh(GlobalSettingsService settings, ElementTypes elementTypes = ElementTypes.Station | ElementTypes.Line)
        {
            // The logger is taken from the static Program.container, so the container must already
            // be built when a refresh triggers this.
            var log = Program.container.Resolve<ILogger>();
            foreach (var dev in settings.Devices.Nodes)
            {
                var calcPrms = settings.CurrentDataHandler.ShellProvider.GetMySettings(GarraTix.SettingsType.Schema, GarraTix.ElementType.Device, dev.GUID, GarraTix.InheritType.FromTop)?.OfType<CalcPrmsSettings>().FirstOrDefault();
                var tableParamSettings = calcPrms?.designerParamsList.GetCommonExpressionByChildType(GarraTix.CommonChildType.Table)?.Settings as TableParamsSettings;
                if (tableParamSettings != null)
                {
                    if (tableParamSettings.EnableStreets)
                    {
                        log.Warn("SchemaFix: Disabled 'Get Streets or Houses' in device ID={0}, Scheme={1}, GUID={2}, Name='{3}'", settings.ID, settings.CurrentScheme?.Name,
                            dev.GUID, dev.Name);
                    }
                    if (tableParamSettings.EnablePlaton)
                    {
                        log.Warn("SchemaFix: Disabled 'Get Platons' in device ID={0}, Scheme={1}, GUID={2}, Name='{3}'", settings.ID, settings.CurrentScheme?.Name,
                            dev.GUID, dev.Name);
                    }
                    if (tableParamSettings.DetectMCHP)
                    {
                        log.Warn("SchemaFix: Disabled 'Switch-off MV' in device TKNodeID={0}, Scheme={1}, GUID={2}, Name='{3}'", settings.ID, settings.CurrentScheme?.Name,
                            dev.GUID, dev.Name);
                    }
                    // All three flags are cleared whether or not any warning was logged, so a
                    // device whose flags are already off stays unchanged.
                    tableParamSettings.EnablePlaton = tableParamSettings.EnableStreets = tableParamSettings.DetectMCHP = false;
                }
            }
            return true;
        }
    }
}
