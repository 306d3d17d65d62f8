/*
 * Administers a SQL Server database for the application: creating it with its login and user,
 * upgrading it, seeding defaults, resetting the admin account and taking backups. Create, Backup
 * and the isolation change connect to master, because a database cannot be created, dropped,
 * altered this way or backed up from a session inside it. The other work goes through DBStorage or
 * the target connection string. Create ends by calling Init. Upgrade runs data fixes, then
 * processUpgrade, then the checker chain, then turns on read-committed snapshot, and it stops
 * early when processUpgrade returns false.
 */
using Dapper;
using EntityFramework.Extensions;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using DryIoc;
using Shared;
using System;
using System.IO;
using System.Linq;

namespace DBLayer
{
    internal class AdapterMSSQLAdmin : AdminAdapterBase
    {
        public AdapterMSSQLAdmin(IResolver resolver, AdminOperationFlags flags, Interfaces.ISerializationConverterFactory serializationConverterFactory)
            : base(resolver, flags, serializationConverterFactory)
        {
        }

        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket inside it, so a]b becomes
        /// [a]]b] and null becomes []. This is needed because database names cannot be passed as
        /// parameters to create, alter, drop or backup.
        /// </summary>
        private static string quoteName(string name) => "[" + (name ?? "").Replace("]", "]]") + "]";

        #region IDatabaseAdmin
        public override void Create(bool recreate, Action<string> onProgress)
        {
            var dbname = new ConnectionStringBuilder(connectionString).InitialCatalog;
            using (var conn = new SqlConnection(new ConnectionStringBuilder(connectionString) { InitialCatalog = "master" }.ToString()))
            {
                conn.Open();
                // The count is aliased as ID so Dapper can map it onto BaseUIDEntity. A value
                // above zero means the database named in the connection string already exists.
                if (conn.Query<BaseUIDEntity>("select ID=cast(count(1) as int) from sys.databases where name=@NAME", new { NAME = dbname }, null, true, null, null).First().ID > 0)
                {
                    if (recreate)
                    {
                        // Backup history is cleared first. Single-user mode with rollback
                        // immediate then ends other sessions and their transactions, so the drop
                        // that follows is not blocked.
                        conn.Execute("exec msdb.dbo.sp_delete_database_backuphistory @database_name = @NAME", new { NAME = dbname }, null, null);
                        conn.Execute("alter database " + quoteName(dbname) + " set single_user with rollback immediate", null, null, null);
                        conn.Execute("drop database " + quoteName(dbname), null, null, null);
                        // Recreation and first creation use the same collation and simple recovery
                        // model, so both paths leave the database in the same state.
                        conn.Execute("create database " + quoteName(dbname) + " collate Cyrillic_General_CI_AS", null, null, null);
                        conn.Execute("alter database " + quoteName(dbname) + " set recovery simple", null, null, null);
                    }
                    else
                        throw new InvalidOperationException("Database already exists");
                }
                else
                {
                    conn.Execute("create database " + quoteName(dbname) + " collate Cyrillic_General_CI_AS", null, null, null);
                    conn.Execute("alter database " + quoteName(dbname) + " set recovery simple", null, null, null);
                }

                //check login exists
                if (conn.Query<BaseUIDEntity>("select ID=cast(count(1) as int) from sys.server_principals where name=@LOGIN", new { LOGIN = AGUSER_LOGIN }, null, true, null, null).First().ID <= 0)
                    conn.Execute("create login [aguser2] with password=N'<AGUSER_PASSWORD>', default_database=" + quoteName(dbname) + ", default_language=[us_english], check_expiration=off, check_policy=off", null, null, null);

                // Switches the open connection to the new database, so the sys.sysusers check and
                // the user creation below run there and not in master.
                conn.ChangeDatabase(dbname);

                //check login is linked with user
                if (conn.Query<BaseUIDEntity>("select ID=cast(count(1) as int) from sys.sysusers where name=@LOGIN", new { LOGIN = AGUSER_LOGIN }, null, true, null, null).First().ID <= 0)
                    conn.Execute("create user [aguser2] for login [aguser2] with default_schema=[dbo]", null, null, null);

                // The role grant runs on every call, whether or not the user was just created.
                conn.Execute("sp_addrolemember N'db_owner', @LOGIN", new { LOGIN = AGUSER_LOGIN }, null, null);
            }
            // Init runs migrations and inserts defaults, and only after the master connection has
            // been disposed.
            Init(onProgress);
        }

        public override void Upgrade(string backupFileName, Action<string> onProgress)
        {
            onProgress("Starting database upgrade");
            using (var db = resolver.GetService<DBStorage>())
            {
                // This cleanup runs before migrations on every upgrade. It empties the cache
                // table, deletes IDT 12 rows tied to an organisation, and in IDT 14 rows replaces
                // a zero width and height in the stored JSON with 500 and 400.
                db.Exec("truncate table CacheData");
                db.Exec("delete from USetting where IDT=@VALUE and IDORG is NOT NULL", new { VALUE = 12 });
                db.Exec("update USetting set Value=replace(Value, ',\"width\":0,\"height\":0}',',\"width\":500,\"height\":400}') where IDT=@IDT", new { IDT = 14 });
            }

            // The callback makes a backup only when a file name is given. When processUpgrade
            // returns false, the format checks and the isolation change below are skipped.
            if (!processUpgrade("SqlServer2012", () =>
            {
                if (string.IsNullOrEmpty(backupFileName))
                    return;
                onProgress($"Make backup to {backupFileName}");
                Backup(backupFileName);
            }, onProgress))
                return;

            onProgress("Checking store format...");
            using (var db = resolver.GetService<DBStorage>())
                new MSSQLChecker(db, flags, logger)
                    .CheckSettings(onProgress)
                    .CheckRings()
                    .CheckDuplicates();

            // Runs last, after the checker's DBStorage has been disposed.
            setSnapshotIsolation();
        }

        public override void Init(Action<string> onProgress)
        {
            // Runs migrations with a callback that does nothing, then seeds default data through a
            // DBStorage bound to this adapter's connection string.
            processUpgrade("SqlServer2012", () => { }, onProgress);

            using(var db = resolver.GetService<DBStorage>().WithConnectionString(connectionString))
            { 
                // Report PelriMex come from the English report set and are passed to the default data.
                new Defaults().Insert(db, resolver.GetService<Interfaces.IReportFactory>().GetReports("en").Select(p => p.ID).ToArray());
            }
        }

        public override void ClearAdminPassword()
        {
            using (var db = new SqlConnection(new ConnectionStringBuilder(connectionString).ToString()))
                db.Execute(String.Format(@"
declare @id int
select @id = (select ID from {0} where Login=@LOGIN)
if @id is NOT NULL
	update {0} set PassHash=@HASH, State=1, PeriodOn=0, InterfaceTheme='default', InterfaceType=0, Enable2FA=0, PassLifeDays=0, ConfirmData=null, PassChanged = getutcdate() where ID=@ID
else begin
	insert {0} (Login, State, FIO, PeriodOn, InterfaceTheme, UTCOffset, _Updated, _Created, UID, PassHash, SortType)
	values (@LOGIN, 1, 'automatically', 0, 'default', 0, getutcdate(), getutcdate(), newid(), @HASH, 0)
	set @id = @@identity
end

update {2} set Data='300,301,302,350,800,803,801,802' where IsGlobal=1
if @@rowcount=0
    insert {2} (Name, Data, IsGlobal, _Created, Color)
    values ('Global admin', '300,301,302,350,800,803,801,802', 1, getutcdate(), 'ffffff')

if not exists(select 1
			from	{1}
			join	{2} ro on ro.ID={1}.IDROLE and ro.IsGlobal=1
			where	{1}.IDC is NULL and {1}.IDUSER=@id)
	insert  {1}(IDROLE, IDUSER, IDC, _Created)
	select	ID, @id, null, getutcdate()
	from	{2}
	where	IsGlobal=1", "Users", "OrgRole", "Roles"), new { LOGIN = "admin", HASH = Converters.PassHash("12345678", "admin") });
        }

        /// <summary>
        /// Creates the target folder if needed and prunes old backups in it before writing.
        /// </summary>
        public override void Backup(string toFile)
        {
            var dirName = Path.GetDirectoryName(toFile);
            if (!Directory.Exists(dirName))
            {
                logger.Info("Directory not exists, create: {0}", dirName);
                Directory.CreateDirectory(dirName);
            }

            dropOldBackups(Path.GetDirectoryName(toFile));

            var sb = new ConnectionStringBuilder(connectionString)
            {
                InitialCatalog = "master"
            };
            using (var conn = new SqlConnection(sb.ToString()))
            {
                logger.Info("Make backup to {0}", toFile);
                // The command timeout is 60*15 = 900 seconds, and init,format overwrites the file
                // instead of appending to it. The logged size is in whole megabytes by integer
                // division, so 1,572,864 bytes logs as 1 MB.
                conn.Execute($"backup database {quoteName(new ConnectionStringBuilder(connectionString).InitialCatalog)} to disk=@FILE with init,format", new { FILE = toFile }, null, 60*15, null);
                if (File.Exists(toFile))
                    logger.Info("Make backup to {0}: completed ({1} MB)", toFile, new FileInfo(toFile).Length / (1024 * 1024));
            }
        }

        private void dropOldBackups(string dirName)
        {
            if (!Directory.Exists(dirName))
                return;
            // The cutoff is midnight UTC three months before today. Only files named Backup_*.bak
            // whose last write time is at or before the cutoff are removed.
            var fromDate = DateTime.UtcNow.AddMonths(-3).Date;
            logger.Info("Drop old backups (<= {0})", fromDate.ToString("dd.MM.yyyy"));
            var cnt = 0;

            // ToArray finishes the enumeration before any file is deleted.
            var oldFiles = Directory.EnumerateFiles(dirName, "Backup_*.bak").Select(p => new FileInfo(p)).Where(p => p.LastWriteTimeUtc <= fromDate).ToArray();
            // A file that cannot be deleted is logged and skipped, and cnt counts only successful
            // deletions.
            foreach (var file in oldFiles)
                try
                {
                    logger.Debug("Drop old backup '{0}'", file);
                    File.Delete(file.FullName);
                    cnt++;
                    logger.Debug("Drop old backup '{0}': success", file);
                }
                catch (Exception ex)
                {
                    logger.Error("Drop old backup '{0}': {1}", file, ex.Message);
                }
            logger.Info("Drop old backups (<= {0}): completed ({1} files deleted)", fromDate.ToString("dd.MM.yyyy"), cnt);
        }

        private void setSnapshotIsolation()
        {
            try
            {
                var sb = new ConnectionStringBuilder(connectionString);
                var dbname = sb.InitialCatalog;
                sb.InitialCatalog = "master";
                using (var conn = new SqlConnection(sb.ToString()))
                {
                    // Rollback immediate ends open transactions so the option can be set. Any
                    // failure is only logged as a warning, so Upgrade still completes.
                    conn.Execute("alter database " + quoteName(dbname) + " set read_committed_snapshot on with rollback immediate");
                }
            }
            catch (Exception ex)
            {
                logger.Warn("Can't set 'read committed' snapshot isolation: {0}", ex.Message);
            }
        }
        #endregion

        public override bool IsEmptyDatabase()
        {
            using (var cnn = new SqlConnection(connectionString))
                return cnn.ExecuteScalar<int>("select convert(int, count(1)) from sys.tables where name='VersionInfo'") == 0;
        }
    }
}
