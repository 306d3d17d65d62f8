/*
 * Dumps a fixed list of database tables into one zip archive of MessagePack entries. Export starts
 * one export task per table, and each task opens its own database context, serializes its rows and
 * adds entries to the shared ZipFile under a lock. Tables larger than BATCH rows are paged by ID
 * into numbered entries, and smaller ones go into a single entry. Export waits for every task and
 * only then saves the archive to fileName, so one failing table means no file is written.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using DBLayer;
using Ionic.Zip;
using MsgPack;
using Microsoft.EntityFrameworkCore;
using Shared;

namespace ImportExport
{
    public class DBExport : DBImportExportBase
    {
        /// <summary>
        /// Rows per archive entry when a table is split.
        /// </summary>
        const int BATCH = 50000;

        public DBExport(string connectionString, DBLayer.SupportedDBType dbType, NLog.ILogger logger, string toFileName) : base(connectionString, dbType, logger, toFileName) { }

        /// <summary>
        /// Builds the name of a batch entry: ("Users", 7) gives "Users.007" followed by EXT. D3
        /// pads to three digits, so counter 1000 gives four.
        /// </summary>
        string modifyFileName(string tableName, int counter) => tableName + "." + counter.ToString("D3") + EXT;

        /// <summary>
        /// Strips the password from the connection string that goes into the archive comment.
        /// DbConnectionStringBuilder matches keys case-insensitively, so "Password" and "PWD" are
        /// removed too.
        /// </summary>
        private static string withoutPassword(string cs)
        {
            var b = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = cs };
            foreach (var key in new[] { "password", "pwd", "psw" })
                if (b.ContainsKey(key)) b.Remove(key);
            // The rebuilt string can be formatted differently from the input, for example in
            // quoting or spacing.
            return b.ConnectionString;
        }

        /// <summary>
        /// Exports one table. getDBSet picks the DbSet from the task's own context, since EF Core
        /// contexts must not be shared across concurrent tasks.
        /// </summary>
        async Task export<T>(ZipFile zf, Func<DBStorage, DbSet<T>> getDBSet) where T : DBLayer.BaseEntity
        {
            var tableName = getTableName<T>();
            var sw = Stopwatch.StartNew();
            try
            {
                using var db = getDB();
                logger.Info("[{0}] Select", tableName);
                var tab = getDBSet(db);
                // The count is read once and sets both the choice of layout and the number of
                // pages.
                var cnt = tab.Count();
                var size = 0;
                // A table of exactly BATCH rows still goes into one unsplit entry.
                if (cnt > BATCH)
                {
                    // The loop runs cnt / BATCH + 1 times. For 120000 rows that is 3 pages at
                    // skips 0, 50000 and 100000, and the last one holds 20000 rows. For 100000
                    // rows the third page is empty and the Any check skips it.
                    for (var counter = 0; counter < (cnt / BATCH) + 1; counter++)
                    {
                        var skip = counter * BATCH;
                        //ID start from 1
                        var src = tab.OrderBy(p => p.ID).Skip(skip).Take(BATCH).ToArray();
                        if (src.Any())
                        {
                            //pack each barch separately
                            var packed = await getSerializer<T>().PackSingleObjectAsync(src);
                            lock (zf) // lock to prevent collection was modified
                                zf.AddEntry(modifyFileName(tableName, counter), packed);
                            // size adds up packed bytes for the timing log, not rows.
                            size += packed.Length;
                        }
                    }

                }
                else
                {
                    // The single-entry case uses a fixed ".msgpack" suffix and no counter, unlike
                    // modifyFileName.
                    var packed = await getSerializer<T>().PackSingleObjectAsync(tab.ToArray());
                    lock (zf)
                        zf.AddEntry(tableName + ".msgpack", packed);
                    size += packed.Length;
                }
                // The last figure is packed bytes divided by elapsed seconds. It prints "?" when
                // under one millisecond has passed, to avoid dividing by zero.
                logger.Info("[{0}] Completed: {1} ms, {2} MB (~{3} rps)", tableName, sw.ElapsedMilliseconds, (size / (1024.0 * 1024.0)).ToString("F3", CultureInfo.InvariantCulture), sw.ElapsedMilliseconds > 0 ? (size / (sw.ElapsedMilliseconds / 1000.0)).ToString("F0", CultureInfo.InvariantCulture) : "?");
            }
            catch (Exception e)
            {
                // Walks to the innermost exception so the log shows the root message. The throw
                // below still rethrows the original exception.
                for (; e.InnerException != null; e = e.InnerException) ;
                logger.Error("[{0}] Can't process: {1}", tableName, e.Message);
                // Rethrowing faults this task, which makes Task.WaitAll in Export throw and skip
                // saving.
                throw;
            }
            finally
            {
                sw.Stop();
            }


        }

        /// <summary>
        /// Blocks until all tables are exported and the archive is written.
        /// </summary>
        public void Export()
        {
            var sw = Stopwatch.StartNew();
            {
                try
                {
                    // Encoding.Default is the encoding given to ZipFile for entry names and the
                    // comment.
                    using var zf = new ZipFile(System.Text.Encoding.Default);
                    // The archive comment records the UTC time, machine, user, DB type and the
                    // connection string without its password.
                    zf.Comment = string.Format("Exported {0:u} UTC at '{1}' by '{2}'. DBType={3}, ConnectionString={4}",
                        DateTime.UtcNow, Environment.GetEnvironmentVariable("COMPUTERNAME"), Environment.GetEnvironmentVariable("USERNAME"),
                        dbType, withoutPassword(connectionString));

                    // Each export call runs synchronously until its first await that does not
                    // complete at once. So building this array already starts every table's query,
                    // and the rest of their work overlaps.
                    var tasks = new[] {    export(zf, (db) => db.OrgProperties),
                                           export(zf, (db) => db.Orgs),
                                           export(zf, (db) => db.OrgGroups),
                                           export(zf, (db) => db.Properties),
                                           export(zf, (db) => db.OrgMessages),
                                           export(zf, (db) => db.Users),
                                           export(zf, (db) => db.UserCars),
                                           export(zf, (db) => db.UserGeos),
                                           export(zf, (db) => db.USettings),
                                           export(zf, (db) => db.UserTokens),
                                           export(zf, (db) => db.OrgRoles),
                                           export(zf, (db) => db.OrgGroupRoles),
                                           export(zf, (db) => db.Roles),
                                           export(zf, (db) => db.OrgRoleUIs),
                                           export(zf, (db) => db.Cars),
                                           export(zf, (db) => db.Geos),
                                           export(zf, (db) => db.Drivers),
                                           export(zf, (db) => db.Implements),
                                           export(zf, (db) => db.Tasks),
                                           export(zf, (db) => db.MapLayers),
                                           export(zf, (db) => db.CarLists),
                                           export(zf, (db) => db.CarListItems),
                                           export(zf, (db) => db.CarListVItems),
                                           export(zf, (db) => db.VirtualTreeCars),
                                           export(zf, (db) => db.VirtualTreeCarItems),
                                           export(zf, (db) => db.VirtualTreeGFs),
                                           export(zf, (db) => db.VirtualTreeGFItems),
                                           export(zf, (db) => db.Notes),
                                           export(zf, (db) => db.MapNotes),
                                           export(zf, (db) => db.MRules),
                                           export(zf, (db) => db.MRuleLogs),
                                           export(zf, (db) => db.MRuleLinks),
                                           export(zf, (db) => db.MRuleLogDetails),
                                           export(zf, (db) => db.ESDatas),
                                           export(zf, (db) => db.ESGeos),
                                           export(zf, (db) => db.ActiveDevices),
                                           export(zf, (db) => db.BillingPayments),
                                           export(zf, (db) => db.BillingDeviceAccesses),
                                           export(zf, (db) => db.BillingPlans),
                                           export(zf, (db) => db.DeviceCommands),
                                           export(zf, (db) => db.ExtSources),
                                           export(zf, (db) => db.ExtSourceOrgs),
                                           export(zf, (db) => db.ExtSourceOrgGroups),
                                           export(zf, (db) => db.SysParams),
                                           export(zf, (db) => db.Tokens),
                                           export(zf, (db) => db.ReportLogs),
                                           export(zf, (db) => db.ReportSchedules),
                                           export(zf, (db) => db.ReportScheduleGroups),
                                           export(zf, (db) => db.UInterfaces),
                                           export(zf, (db) => db.Apps),
                                           export(zf, (db) => db.AppOrgs),
                                           export(zf, (db) => db.AppOrgGroups),
                                           export(zf, (db) => db.RequestLogs)
                                       };
                    // If any task fails, WaitAll throws an AggregateException after all tasks
                    // finish. The archive is then disposed without being saved.
                    Task.WaitAll(tasks);
                    zf.Save(fileName);
                }
                finally
                {
                    // Runs on failure too. Integer division truncates, so 2999 ms is logged as 2
                    // seconds.
                    logger.Info("Completed, {0} seconds", (sw.ElapsedMilliseconds / 1000));
                    sw.Stop();
                }
            }
        }

    }
}
