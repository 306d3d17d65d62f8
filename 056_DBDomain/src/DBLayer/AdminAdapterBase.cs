/*
 * Provides the base for database administration adapters: derived classes implement create,
 * upgrade, backup and init for a concrete engine, and this class supplies shared services and a
 * FluentMigrator upgrade routine. The constructor resolves the logger and system paths from the
 * resolver. WithConnectionString must be called before processUpgrade, because the migration
 * runner reads the connectionString field. processUpgrade builds a short-lived service provider
 * that scans the DBStorage assembly for migrations and selects the processor named by
 * migratorDatabaseType. The provider and runner are disposed when the method returns.
 */
using FluentMigrator.Runner;
using FluentMigrator.Runner.Processors;

using BrariNo;
using System;
using System.Reflection;

using GarraTix;
using DryIoc;
using System.Net.Sockets;
using System.Threading;
using NLog;
using Microsoft.Extensions.DependencyInjection;

using DBLayer.Interfaces;
using DBDomain.Migrate;

namespace DBLayer
{
    internal abstract class AdminAdapterBase: IDatabaseAdapterAdmin, IDisposable
    {
        protected const string AGUSER_LOGIN = "aguser2";
        protected const string AGUSER_PASSWORD = "<db-user-password>";
        protected string connectionString;

        protected readonly ILogger logger;
        protected readonly ISystemPaths paths;
        protected readonly ISerializationConverterFactory serializationConverterFactory;
        protected readonly IResolver resolver;
        protected readonly AdminOperationFlags flags;

        public abstract void Upgrade(string backupFileName, Action<string> onProgress);
        public abstract void Create(bool recreate, Action<string> onProgress);
        public abstract void ClearAdminPassword();
        public abstract void Backup(string toFile);
        public abstract bool IsEmptyDatabase();
        public abstract void Init(Action<string> onProgress);

        protected AdminAdapterBase(
            IResolver resolver,
            AdminOperationFlags flags,
            ISerializationConverterFactory serializationConverterFactory       
        )
        {
            this.resolver = resolver;
            this.serializationConverterFactory = serializationConverterFactory;
            this.flags  = flags;
            logger      = resolver.Resolve<ILogger>();
            paths       = resolver.Resolve<ISystemPaths>();
        }

        /// <summary>
        /// Fluent setter that returns this same instance; each call replaces the previous
        /// connection string.
        /// </summary>
        public IDatabaseAdapterAdmin WithConnectionString(string _connectionString)
        {
            connectionString = _connectionString;
            return this;
        }

        /// <summary>
        /// Returns false without calling onBeforeUpgrade when no migration is pending. Otherwise it
        /// runs onBeforeUpgrade, applies all pending migrations, and returns true. Commands may run
        /// for up to 600 seconds each.
        /// </summary>
        protected bool processUpgrade(string migratorDatabaseType, Action onBeforeUpgrade, Action<string> onProgress) 
        {
            // No logger is added, so all runner text is discarded; progress reaches the caller
            // only through onProgress in MigrationOptions.
            using (var services = new ServiceCollection()
                .AddFluentMigratorCore()
                .ConfigureRunner(r => r.AddPostgres().AddSqlServer2012()
                    .WithGlobalConnectionString(connectionString)
                    .WithGlobalCommandTimeout(TimeSpan.FromSeconds(600))
                    .ScanIn(typeof(DBStorage).Assembly).For.Migrations())
                .Configure<SelectingProcessorAccessorOptions>(o => o.ProcessorId = migratorDatabaseType)
                .AddSingleton(new MigrationOptions(
                    paths.Reports,
                    migratorDatabaseType,
                    resolver.GetService<TileMapStore>().Maps,
                    serializationConverterFactory,
                    onProgress
                ))
                .BuildServiceProvider())
            {
                var runner = services.GetRequiredService<IMigrationRunner>();
                // Checking first means callers can skip their pre-upgrade step entirely on an
                // up-to-date database.
                if (!runner.HasMigrationsToApplyUp())
                    return false;

                onBeforeUpgrade();
                runner.MigrateUp();
                return true;
            }
        }

        /// <summary>
        /// Does nothing here; derived adapters that hold resources override it.
        /// </summary>
        public virtual void Dispose() { }
    }
}
