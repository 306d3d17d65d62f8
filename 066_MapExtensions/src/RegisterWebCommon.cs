using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Service;
using AutoGRAPH.Extensions.Storage;
using CacheDataStore;
using DBLayer;
using DBLayer.Interfaces;
using DryIoc;
using ImportExport.SourceConverters;
using Map.Extensions.Services;
using BrariNo;

namespace Map.Extensions
{
    public static class RegisterWebCommon
    {
        /// <summary>
        /// Settings are resolved once here, so they must be registered before this runs; later
        /// changes to them are not picked up by these registrations.
        /// </summary>
        public static IContainer UseWebCommon(this IContainer c)
        {
            var systemSettings = c.Resolve<ISystemSettings>();
            // Transient storage gives a new connection object per resolve; the scoped versions are
            // shared within one scope.
            c.RegisterDelegate(r => new DBStorage(systemSettings.Database.ConnectionString, systemSettings.Database.DBType), Reuse.Transient);
            c.RegisterDelegate(r => new DBStorageReadonly(systemSettings.Database.ConnectionString, systemSettings.Database.DBType), Reuse.Transient);
            c.RegisterDelegate(r => new DBStorageScoped(systemSettings.Database.ConnectionString, systemSettings.Database.DBType), Reuse.Scoped);
            c.RegisterDelegate(r => new DBStorageReadonlyScoped(systemSettings.Database.ConnectionString, systemSettings.Database.DBType), Reuse.Scoped);
            c.Register<Map.Extensions.IPartnerInfoService, Map.Extensions.Services.PartnerInfoService>(Reuse.Singleton);
            c.RegisterDelegate<TileMapStore>(r => new TileMapStore(WebConsts.MAP_NAMES), Reuse.Singleton);
            c.Register<IRequestRateLimiter, Map.Extensions.Services.RequestRateLimiter>(Reuse.Singleton);
            c.Register<IExternalSourcesFactory, Map.Extensions.Services.ExternalSourcesFactory>(Reuse.Singleton);
#if DDD_FILES_SERVICE // the tachograph files service stays out (066 README entry): its card analyses are in no file and nothing calls it
            c.Register<IDDDFilesService, Map.Extensions.Services.DDDFilesService>(Reuse.Singleton);
#endif
            // Order matters only where a later registration depends on one made above; each Use
            // call returns the same container for chaining.
            c.UseDeviceCommandManager().UseEncryptor().UseBillingMailRenderer().UseAboutInfo().UseReportFactory();
            c.Register<IMessageBus, MultiQueueMessageBus>(Reuse.Singleton);
            c.UseAllowedOrgStore();
            c.Register<IGeoRouter, GeoRouterImp>(Reuse.Singleton);
            c.Register<VirtualPropBuilderFactory, VirtualPropBuilderFactory>(Reuse.Singleton);
            c.Register<ICustomStageConverter, CustomStageConverter>(Reuse.Singleton);
            c.UseWebStorage();
            c.UseCacheDataStore(systemSettings);
            c.UseServiceAPIWrapper();
            c.Register<IMRuleTemplateService, MRuleTemplateService>(Reuse.Singleton);

            return c;
        }
    }
}
