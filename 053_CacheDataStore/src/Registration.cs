/*
 * Registers the cache data services in a DryIoc container from system settings and returns the
 * same container so calls can be chained. The cache connection string falls back to the main
 * database's when none is set. Its server, user and password are registered as a
 * CacheDataStoreSettings instance.
 */
using DryIoc;
using DBLayer;
using AutoGRAPH.Extensions;

namespace CacheDataStore
{
    public static class Registration
    {
        public static IContainer UseCacheDataStore(this IContainer c, ISystemSettings systemSettings)
        {
            var cs = new ConnectionStringBuilder(systemSettings.CacheData.ConnectionString ?? systemSettings.Database.ConnectionString);
            c.UseInstance(new CacheDataStoreSettings(cs.DataSource, cs.UserID, cs.Password));
            // DBType picks the store and load pair; any value not listed falls back to the MSSQL
            // pair.
            switch (systemSettings.CacheData.DBType) 
            {
                case SupportCacheFormat.MSSQL:
                    c.Register<ICacheDataStore, MSSQL.CDSStore>();
                    c.Register<ICacheDataLoad, MSSQL.CDSLoad>();
                    break;
                case SupportCacheFormat.MSSQLv2:
                    c.Register<ICacheDataStore, MSSQLv2.CDSStore>();
                    c.Register<ICacheDataLoad, MSSQLv2.CDSLoad>();
                    break;
                case SupportCacheFormat.Clickhouse:
                    c.Register<ICacheDataStore, Clickhouse.CDSStore>();
                    c.Register<ICacheDataLoad, Clickhouse.CDSLoad>();
                    break;
                default:
                    c.Register<ICacheDataStore, MSSQL.CDSStore>();
                    c.Register<ICacheDataLoad, MSSQL.CDSLoad>();
                    break;
            }
            // The processor is registered whatever format was chosen.
            c.Register<ICacheDataProcessor, CDSProcessor>();
            return c;
        }
    }
}
