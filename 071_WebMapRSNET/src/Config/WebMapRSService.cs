using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Config;

namespace WebMapRS
{
  using Config;
  using DryIoc;
  using NLog;
  using System.Configuration;
    using System.Diagnostics;
  using System.IO;
  using System.Reflection;
    using System.ServiceProcess;
    using System.Threading;
    using BrariNo;
    using WebMapRSNET;

    public class WebMapRSService : ServiceBase
    {
        internal const string SERVICE_NAME = "WebMapRS";
        private FileWatcher fileWatcher;
        private RuleChecker ruleChecker;
        private EventNotifier eventNotifier;
        private DatabaseMonitor dbMonitor;
        private Mutex mutex;
        internal ConfigSection settings;

        public WebMapRSService()
        {
          // This literal matches SERVICE_NAME.
          this.ServiceName = "WebMapRS";
          this.CanShutdown = true;
          // CanStop must be true for a stop command to reach OnStop.
          this.CanStop = true;
        }

        /// <summary>
        /// Order matters. The database check runs before any component is built, and every
        /// component is registered before any of them is started.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Created as initially owned by the calling thread under Program.MUTEX_NAME. The
            // handle is disposed first thing in OnStop.
            mutex = new Mutex(true, Program.MUTEX_NAME);

            // This reads the section afresh from configuration, while the components below use
            // this.settings. That field must already be assigned, or the next lines throw.
            if (!Program.checkDatabaseAccessibility(
                 (Config.ConfigSection)ConfigurationManager.GetSection("WebMapRS")
                 , NLog.LogManager.GetLogger("program")))
                throw new InvalidOperationException("Не могу подключиться к базе данных!");

            // The exception thrown above makes the service fail to start, and none of these fields
            // is assigned in that case.
            this.dbMonitor = new DatabaseMonitor(Program.container, this.settings.General, this.settings.Web);
            this.fileWatcher = new FileWatcher(Program.container, this.settings);
            this.ruleChecker = new RuleChecker(Program.container, this.settings.General, Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            this.eventNotifier = new EventNotifier(Program.container, this.settings);
            // Each delegate returns the instance created just above, so resolving any of these
            // interfaces yields the same object this service starts and stops.
            Program.container.RegisterDelegate<IEventNotifier>(r => eventNotifier, Reuse.Singleton);
            Program.container.RegisterDelegate<IDatabaseMonitor>(r => dbMonitor, Reuse.Singleton);
            Program.container.RegisterDelegate<IRuleChecker>(r => ruleChecker, Reuse.Singleton);
            Program.container.RegisterDelegate<IFileWatcher>(r => fileWatcher, Reuse.Singleton);

            // Components start in this order, and the message broadcaster starts only after all
            // four.
            dbMonitor.Start();
            ruleChecker.Start();
            eventNotifier.Start();
            fileWatcher.Start();

            // Resolved from the container, so IMessageBroadcaster must be registered there before
            // the service starts.
            Program.container.Resolve<IMessageBroadcaster>().Start();
        }

        /// <summary>
        /// Shutdown runs in reverse: the broadcaster stops first, then the components in the
        /// opposite order to their start.
        /// </summary>
        protected override void OnStop()
        {
            mutex?.Dispose();

            Program.container.Resolve<IMessageBroadcaster>().Stop();
            // The null-conditional calls cover a start that threw before these fields were
            // assigned.
            this.fileWatcher?.Stop();
        this.eventNotifier?.Stop();
        this.ruleChecker?.Stop();
        this.dbMonitor?.Stop();
      }
    }
}
