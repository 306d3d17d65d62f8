/*
 * Registers the application's runtime services on a DryIoc container that already holds
 * ISystemSettings and ConfigSection, because both are resolved before anything else is added. It
 * registers the container itself as IResolver, a singleton cache store, two context loggers told
 * apart by service key, a time-zone provider and the storage and compute services. It then chains
 * the feature modules, feeding the cache module the RedisHost from the resource settings. Last, it
 * copies the Convert flags into a static setting.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Multicast;
using AutoGRAPHMonitor;
using ZennoDor;
using ZennoDor.Classes;
using DBLayer;
using Map.Extensions;
using Map.Extensions.Services;
using NLog;
using Shared;
using System;
using System.Timers;
using Billing;
using PerformanceCounters;
using DryIoc;
using Config;

namespace WebMapRSNET {
  static class DependencyConfiguration {

    internal static IContainer UseDependencies(this IContainer c) {
      // Resolve throws here if ISystemSettings has not been registered yet, so the core settings
      // must be registered before this method runs.
      var systemSettings=c.Resolve<ISystemSettings>();
      // dependency injection register
      c.UseInstance<IResolver>(c);
      c.Register<ICacheStore, CacheStoreManager>(DryIoc.Reuse.Singleton);
      // Consumers must resolve this logger with the key typeof(RuleChecker). A null logger is used
      // if NLog returns none. ScopedOrSingleton gives one instance per open scope, or one per
      // container outside a scope.
      c.RegisterDelegate<IContextLogger>(r
        => new ZennoDor.ContextLoggerImpl(
            NLog.LogManager.GetLogger(A.g.bz(13767)) ?? NLog.LogManager.CreateNullLogger(),
            r.WithCurrentScope(r.CurrentScope).Prefix())
        , DryIoc.Reuse.ScopedOrSingleton, serviceKey: typeof(RuleChecker));
      // Same shape as the logger above, but it uses a different logger name and the key
      // typeof(DatabaseMonitor).
      c.RegisterDelegate<IContextLogger>(r
        => new ZennoDor.ContextLoggerImpl(
            NLog.LogManager.GetLogger(A.g.bz(13790)) ?? NLog.LogManager.CreateNullLogger(),
            r.WithCurrentScope(r.CurrentScope).Prefix())
        , DryIoc.Reuse.ScopedOrSingleton, serviceKey: typeof(DatabaseMonitor));
      // The zone is read once, at registration, and reused for the container's lifetime.
      c.UseInstance<ITimeZoneProvider>(new FixedTimeZoneProvider(TimeZoneInfo.Local));
      // the cache files' time spans the report engine reads a device's data by (as the desktop program registers it)
      c.Register<ZennoDor.Classes.Storage.IFileTimeSpanLoader, FileTimeSpanLoader>(DryIoc.Reuse.Singleton);
      c.Register<IDeviceComputeCollector, DeviceComputeCollector>(DryIoc.Reuse.Singleton);
      ConfigSection settings = c.Resolve<ConfigSection>();
      var agMultipleOptions=c.UseAGSpecific()
                             .UseMulticast()
                             .UseCache(systemSettings.ResourceSettings.RedisHost)
                             .UseMailSender()
                             .UseWebCommon()
                             .UseSettingsContainer()
                             .UsePerformanceCounters()
                             .UseBilling();
      // IGlobalSettingsRefresh resolves to a single shared SchemaSettingsFix.
      c.Register<IGlobalSettingsRefresh, SchemaSettingsFix>(DryIoc.Reuse.Singleton);

      // This is a static assignment, so it holds the Convert value of the settings instance
      // resolved at registration time.
      ServiceExtenders.ConvertFlags = systemSettings.Convert;
      return c;
    }
  }
}
