/*
 * Shared base for forward-only migrations. It exposes per-run settings taken from the runner's
 * service provider, and a helper that writes one system parameter row on either SQL Server or
 * PostgreSQL. MigrationOptions carries the template folder, tile maps, converter factory, progress
 * callback and a database type derived from the runner's processor name. The provider is captured
 * only when the runner asks for the up expressions, so Options works from Up onwards.
 */
using Dapper;
using FluentMigrator;
using FluentMigrator.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;

namespace DBDomain.Migrate
{
    using SysParamType = DBLayer.SysParamType;

    /// <summary>
    /// Handed to migrations through the runner's services, so every migration reads the
    /// same template folder, tile maps, converters and target database.
    /// </summary>
    public sealed class MigrationOptions
    {
        public readonly string TemplateDirectory;
        public readonly DBLayer.Interfaces.ISerializationConverterFactory ConverterFactory;
        public readonly Action<string> Progress;
        public readonly Dictionary<string, string> TileMaps;
        public readonly DBLayer.SupportedDBType DBType;

        internal MigrationOptions(string templateDirectory, 
                                 string migratorDatabaseType, 
                                 Dictionary<string, string> tileMaps, 
                                 DBLayer.Interfaces.ISerializationConverterFactory converterFactory, 
                                 Action<string> progress)
        {
            TemplateDirectory = templateDirectory;
            ConverterFactory = converterFactory;
            Progress = progress;
            TileMaps = tileMaps;
            DBType = convertDBType(migratorDatabaseType);
        }

        private DBLayer.SupportedDBType convertDBType(string databaseType)
        {
            switch (databaseType)
            {
                case MigrationAbstract.MSSQL: return DBLayer.SupportedDBType.MSSQL;
                case MigrationAbstract.POSTGRES: return DBLayer.SupportedDBType.Postgres;
                // Any other name, null included, falls back to SQL Server: "Postgres" gives
                // Postgres, while "SQLite" gives MSSQL.
                default: return DBLayer.SupportedDBType.MSSQL;
            }
        }
    }

    public abstract partial class MigrationAbstract : ForwardOnlyMigration
    {
        public const string MSSQL = "SqlServer2012";
        public const string POSTGRES = "Postgres";

        private IServiceProvider services;

        /// <summary>
        /// Throws if the runner's services hold no MigrationOptions.
        /// </summary>
        protected MigrationOptions Options => services.GetRequiredService<MigrationOptions>();

        public override void GetUpExpressions(IMigrationContext context)
        {
            // Stored before calling the base, which runs Up; Options reads this field, so reading
            // it before this point fails on a null provider.
            services = context.ServiceProvider;
            base.GetUpExpressions(context);
        }

        /// <summary>
        /// A real boolean for both databases: each generator writes it in its own form (1/0 for a
        /// bit column on SQL Server, true/false for a boolean column on PostgreSQL, which takes no
        /// integer there).
        /// </summary>
        protected object BOOL_TRUE => true;
        protected object BOOL_FALSE => false;

        protected void sysParamAdd(SysParamType parm, string value)
        {
            // Both blocks are registered, but IfDatabase keeps only the one matching the running
            // processor, so the parameter is written once.
            IfDatabase(MSSQL).Execute.WithConnection((db, tr) =>
            {
                // Updates first and inserts only when no row matched, so repeated runs overwrite
                // the row instead of adding another.
                var sql = 
                    @"update SysParam set Value = @Value, LastUpdated = @DT where ID = @ID 
                      if @@rowcount=0 insert into SysParam(ID, Value, LastUpdated) values (@ID, @Value, @DT)";

                // A null value is stored as an empty string, and the UTC timestamp is taken when
                // the delegate runs, not when it is registered.
                db.Execute(sql, new { ID = (int)parm, Value = value ?? "", DT = DateTime.UtcNow }, tr);
            });

            IfDatabase(POSTGRES).Execute.WithConnection((db, tr) =>
            {
                // Identifiers are quoted to keep their mixed case in PostgreSQL, and on conflict
                // needs a unique or primary key on ID to act as an upsert.
                var sql =
                    @"insert into ""SysParam""(""ID"", ""Value"", ""LastUpdated"") 
                      values (@ID, @Value, @DT) on conflict (""ID"") 
                      do update set ""Value"" = @Value, ""LastUpdated"" = @DT";

                db.Execute(sql, new { ID = (int)parm, Value = value ?? "", DT = DateTime.UtcNow }, tr);
            });
        }            
    }
}
