/*
 * Administers a PostgreSQL database: it creates or recreates the database, runs migrations, resets
 * the admin account and backs up with pg_dump. Creation and dropping run from the postgres
 * maintenance database, and existence is judged by whether a connection to the target opens.
 * Create ends by calling Init, which runs migrations and reports a shortened migration stack trace
 * on failure. Upgrade runs migrations and then the checker chain, whose ring and duplicate checks
 * do nothing for this engine.
 */
using Dapper;
using DryIoc;
using EntityFramework.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using Shared;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DBLayer
{
    internal class AdapterPostgresAdmin : AdminAdapterBase
    {
        public AdapterPostgresAdmin(IResolver resolver, AdminOperationFlags flags, Interfaces.ISerializationConverterFactory serializationConverterFactory) : base(resolver, flags, serializationConverterFactory) { }

        /// <summary>
        /// Wraps the name in double quotes and doubles any embedded quote, so a"b becomes "a""b"
        /// and null becomes "". Identifiers cannot be bound as parameters in create or drop
        /// database.
        /// </summary>
        private static string quoteIdent(string name) => "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";

        #region AdminAdapterBase
        public override void Upgrade(string backupFileName, Action<string> onProgress)
        {
            // When processUpgrade returns false, the format checks are skipped.
            if (!processUpgrade("Postgres", () => { }, onProgress))
                return;

            onProgress("Checking store format...");
            using (var db = resolver.GetService<DBStorage>())
                new PostgresChecker(db, flags, logger)
                    .CheckSettings(onProgress)
                    .CheckRings()
                    .CheckDuplicates();
        }
        #endregion

        /// <summary>
        /// Проверить есть ли на сервере БД
        /// </summary>
        /// <returns></returns>
        private bool isDatabaseExists()
        {
            // Any exception while opening, whatever its cause, is treated as the database not
            // existing.
            try
            {
                using (var cnn = new NpgsqlConnection(new ConnectionStringBuilder(connectionString).ToString()))
                {
                    cnn.Open();
                    cnn.Close();
                    // the pooled session would stay open on the database and block a drop of it
                    NpgsqlConnection.ClearPool(cnn);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private void createDB(string databaseName)
        {
            // Connects to the postgres maintenance database, because a database cannot be created
            // from a session on itself.
            var sb = new ConnectionStringBuilder(connectionString);
            sb.Database = "postgres";
            using (var cnn = new NpgsqlConnection(sb.ToString()))
            {
                cnn.Open();
                cnn.Execute("create database " + quoteIdent(databaseName));
                cnn.ChangeDatabase(databaseName);
                cnn.Close();
            }
        }

        #region IDatabaseAdmin
        public override void Create(bool recreate, Action<string> onProgress)
        {
            // Unlike the SQL Server adapter, an existing database is kept when recreate is false,
            // and only Init runs on it.
            var sb = new ConnectionStringBuilder(connectionString);

            //check db exists
            if (!isDatabaseExists())
                createDB(sb.Database);
            else if (recreate)
            {
                var sb2 = new ConnectionStringBuilder(connectionString);
                sb2.Database = "postgres";
                using (var cnn = new NpgsqlConnection(sb2.ToString()))
                {
                    cnn.Open();
                    // The drop succeeds only when no other sessions are on the database.
                    // isDatabaseExists has already cleared this process's pool for it.
                    cnn.Execute("drop database " + quoteIdent(sb.Database));
                    cnn.Close();
                }
                createDB(sb.Database);
            }

            Init(onProgress);
        }

        public override void ClearAdminPassword()
        {
            using (var cnn = new NpgsqlConnection(new ConnectionStringBuilder(connectionString).ToString()))
            {
                cnn.Open();
                // A DO block takes no parameters, so the login and the hex-encoded hash are passed
                // in through set_config, read back with current_setting and decoded to bytes. The
                // user is upserted on Login, and the global role is upserted on IsGlobal with its
                // permission list reset.
                cnn.Execute(@"
select set_config('reset.login', @LOGIN, true), set_config('reset.hash', encode(@HASH, 'hex'), true);
do $$
declare id int;
begin
    insert into ""Users"" (""Login"", ""State"", ""FIO"", ""PeriodOn"", ""InterfaceTheme"", ""UTCOffset"", ""_Updated"", ""_Created"", ""UID"", ""PassHash"", ""SortType"")
	values (current_setting('reset.login'), true, 'automatically', false, 'default', 0, now(), now(), uuid_generate_v4(), decode(current_setting('reset.hash'), 'hex'), 0)
	on conflict (""Login"")
    do  update
        set     ""PassHash"" =decode(current_setting('reset.hash'), 'hex'),
                ""State""    =true,
                ""PeriodOn"" =false,
                ""InterfaceTheme""='default',
                ""InterfaceType"" =0,
                ""Enable2FA""     =0,
                ""PassLifeDays""  =0,
                ""ConfirmData""   =null,
                ""PassChanged""   =now()
        where   ""Login"" = current_setting('reset.login');

    select ""ID"" into id from ""Users"" where ""Login""=current_setting('reset.login');

    insert into ""Roles"" (""Name"", ""Data"", ""IsGlobal"", ""_Created"", ""Color"")
    values ('Global admin', '300,301,302,350,800,803,801,802', 1, now(), 'ffffff')
    on conflict (""IsGlobal"")
    do  update
        set     ""Data""  ='300,301,302,350,800,803,801,802';

    insert into ""OrgRole"" (""IDROLE"", ""IDUSER"", ""IDC"", ""_Created"")
    select  ""IDROLE"", ""IDUSER"", ""IDC"", ""_Created""
    from    ""Roles""
    where   ""IsGlobal""
    on conflict do nothing;
end $$;", new { LOGIN = "admin", HASH = Converters.PassHash("12345678", "admin") });
            }
        }

        /// <summary>
        /// Make a backup of database
        /// </summary>
        /// <param name="toFile">Path to backup file</param>
        public override void Backup(string toFile)
        {
            // pg_dump writes a custom-format archive at compression level 9, and the password goes
            // through PGPASSWORD instead of the command line.
            var sb = new ConnectionStringBuilder(connectionString);
            logger.Info("Make backup to {0}", toFile);
            using (var process = new Process())
            {
                process.StartInfo = new ProcessStartInfo("pg_dump", $"--file=\"{toFile}\" --format=c --compress=9 --dbname={sb.Database} --host={sb.Host} --username={sb.UserName}")
                {
                    EnvironmentVariables = { ["PGPASSWORD"] = sb.Password }
                };
                // Waits for pg_dump to finish, so the size check below sees the complete file.
                process.Start();
                process.WaitForExit();
                // A nonzero exit code throws, so a failed dump is never logged as completed.
                if (process.ExitCode != 0)
                    throw new InvalidOperationException($"pg_dump exited with code {process.ExitCode}");
            }
            if (File.Exists(toFile))
                logger.Info("Make backup to {0}: completed ({1} MB)", toFile, new FileInfo(toFile).Length / (1024 * 1024));
        }
        #endregion

        /// <summary>
        /// Returns true when no table named VersionInfo appears in information_schema, in any
        /// schema.
        /// </summary>
        public override bool IsEmptyDatabase()
        {
            using (var cnn = new NpgsqlConnection(connectionString))
                return cnn.ExecuteScalar<int>(@"select cast(count(1) as int) from ""information_schema"".""tables"" where ""table_name""='VersionInfo'") == 0;
        }

        public override void Init(Action<string> onProgress)
        {
            // If migration fails, the stack trace is cut to the first line starting with "at
            // DBDomain.Migrate" plus the three lines after it, and appended to the message. For
            // example, if that frame is the third of ten lines, lines three to six are kept. With
            // no such frame, the original exception is rethrown unchanged.
            try
            {
                processUpgrade("Postgres", () => { }, onProgress);
            }
            catch (Exception ex)
            {
                //ex.StackTrace:
                //   at DBDomain.Migrate.FileNameConvention.BaseTimestampYYMMDDHHMMFromFileName(String assemblyFileName) ...
                //   at System.Linq.Enumerable.WhereSelectArrayIterator`2.MoveNext()
                //   at DBDomain.Migrate.MigrationRunner.RunUpMigrations(Int32 oldVersion, Int32 dbVersion, Boolean baseline) ...
                var sx = string.Join(Environment.NewLine, ex.StackTrace.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                        .SkipWhile(p => !p.TrimStart(Array.Empty<char>()).StartsWith("at DBDomain.Migrate"))
                        .Take(4)
                        .ToArray());
                if (String.IsNullOrEmpty(sx))
                    throw;
                throw new InvalidOperationException(ex.Message + Environment.NewLine + sx);
            }
        }
    }
}
