/*
 * Stores journal items in a per-schema SQLite file through one background thread. Start builds the
 * file path, creates the Journal and Events tables when the file is missing or empty, and
 * otherwise opens the existing file; it then creates the queue and starts the worker. EnqueueItem
 * only adds to that queue, and the worker turns each dequeued item into one parameterised insert.
 * Stop halts the queue, waits for the worker and then closes the connection; the connection and
 * queue fields are shared by all three.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using GarraTix;
using BrariNo;

namespace AutoGRAPHMonitor.UI
{
    public partial class DBWriter
    {
        /// <summary>
        /// Opened by Start or MigrateUp, used by the worker thread, and closed and cleared by Stop.
        /// </summary>
        IDbConnection dbCnn;
        /// <summary>
        /// Null until Start reaches its end and again after Stop, so items enqueued outside that
        /// window are dropped.
        /// </summary>
        BlockingQueue<JournalItem> dbQueue;
        Thread thread;
        readonly string dbDir;
        readonly IZennoDor shell;
        string _schemaUID;

        /// <summary>
        /// GUID columns are paired with BinaryGUID = true in Start; the four indexes cover the DT,
        /// DTEvent, DeviceID and RuleID columns.
        /// </summary>
        const string tableFormat =
@"
create table Journal (
    ID integer primary key AUTOINCREMENT NOT NULL,
    DT datetime not null,
    DeviceID guid not null,

    ValueText nvarchar(200) not null,
    ValueUID guid null,
    ValuePrevText nvarchar(200) not null,
    ValuePrevUID guid null,
    Value varbinary(2147483647) null,
    ValuePrev varbinary(2147483647) null,

    ParamCaption nvarchar(80) null,
    ParamName nvarchar(80) null,

    RuleID guid not null,
    RuleType int not null,
    Severity int not null,

    DTEvent datetime not null,
    Counter int not null,

    Lat numeric(18,6) null,
    Lng numeric(18,6) null,

    CustomData varbinary(2147483647) not null,
    CustomDataCompressed int not null
);

create index IX_Journal_DT on Journal (DT asc);
create index IX_Journal_DTEvent on Journal (DTEvent asc);
create index IX_Journal_DeviceID on Journal (DeviceID asc);
create index IX_Journal_RuleID on Journal (RuleID asc);
";

        internal DBWriter(IZennoDor _shell, string _dbDir)
        {
            dbDir = _dbDir;
            shell = _shell;
        }

        internal void EnqueueItem(JournalItem item)
        {
            // Reads the field into a local once, so a Stop that clears it between the null check
            // and Enqueue cannot cause a null dereference.
            var dbQueue = this.dbQueue;
            if (dbQueue != null)
                dbQueue.Enqueue(item);
        }


        private void thread_Worker()
        {
            var ct = Thread.CurrentThread;
            ct.Name = "DBWriter {69631A3A-D6D3-48DC-B939-FE289FD36215}";

            // Reopens through OpenDatabase if Start left no open connection, and ends the thread
            // without touching the queue if that fails.
            if (dbCnn == null || dbCnn.State != ConnectionState.Open)
            {
                if (!this.OpenDatabase())
                    return;
            }

            this.InjectOperation(EventType.Start);

            // The loop ends only when Dequeue returns null; until then it blocks the worker, which
            // is what Stop's Join waits on.
            for (JournalItem item = dbQueue.Dequeue(); item != null; item = dbQueue.Dequeue())
            {
                // A new command is built per item, so no parameter values carry over from the
                // previous row.
                var cmd = new SQLiteCommand("insert into Journal (DT, DeviceID, ValueText, ValueUID, ValuePrevText, ValuePrevUID, Value, ValuePrev, ParamCaption, ParamName, RuleID, RuleType, Severity, DTEvent, Counter, Lat, Lng, CustomData, CustomDataCompressed) values (:DT, :DeviceID, :ValueText, :ValueUID, :ValuePrevText, :ValuePrevUID, :Value, :ValuePrev, :ParamCaption, :ParamName, :RuleID, :RuleType, :Severity, :DTEvent, :Counter, :Lat, :Lng, :CustomData, :CustomDataCompressed)");
                cmd.Connection = (SQLiteConnection)dbCnn;
                cmd.Parameters.AddRange(new SQLiteParameter[]{
                    new SQLiteParameter(":DT", item.DT),
                    new SQLiteParameter(":DeviceID", item.DeviceID),

                    new SQLiteParameter(":ValueText", item.ValueText),
                    new SQLiteParameter(":ValueUID", item.ValueUID),
                    new SQLiteParameter(":ValuePrevText", item.ValuePrevText),
                    new SQLiteParameter(":ValuePrevUID", item.ValuePrevUID),
                    new SQLiteParameter(":Value", ShellExtensions.SerializeToBytes(item.Value, false)),
                    new SQLiteParameter(":ValuePrev", ShellExtensions.SerializeToBytes(item.ValuePrev, false)),

                    new SQLiteParameter(":ParamCaption", item.ParamCaption),
                    new SQLiteParameter(":ParamName", item.ParamName),

                    new SQLiteParameter(":RuleID", item.RuleID),
                    new SQLiteParameter(":RuleType", item.RuleType),
                    new SQLiteParameter(":Severity", item.Severity),

                    new SQLiteParameter(":DTEvent", item.EventDTUTC),
                    new SQLiteParameter(":Counter", item.Counter),

                    new SQLiteParameter(":Lat", item.Location != GarraTix.Coordinates.Empty ? item.Location.latitude : (double?)null),
                    new SQLiteParameter(":Lng", item.Location != GarraTix.Coordinates.Empty ? item.Location.longitude : (double?)null),

                    new SQLiteParameter(":CustomData", ShellExtensions.SerializeToBytes(item.CustomData, true)),
                    new SQLiteParameter(":CustomDataCompressed", 1)
                });
                // A failed insert is logged, with the inner exception's message if there is one,
                // and the loop continues, so one bad row does not stop later writes.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    shell.Logger.LogWarn(
                        "Journal.Write failed with an error: {message}.",
                        (ex.InnerException ?? ex).Message);
                }
            }

            this.InjectOperation(EventType.Stop);
        }


        public void Start(string _schemaUID)
        {
            this._schemaUID = _schemaUID;
            // Plain concatenation, so dbDir must end with a separator: dbDir "C:\data\" and schema
            // "abc" give "C:\data\abc/Journal.eis".
            string dbFullPath =
                this.dbDir +
                this._schemaUID +
                "/Journal.eis";

            dbCnn = new SQLiteConnection(new SQLiteConnectionStringBuilder() { DataSource = dbFullPath, BinaryGUID = true }.ToString(), true);

            Directory.CreateDirectory(Path.GetDirectoryName(dbFullPath));
            // A zero-length file is treated as new and gets its schema created rather than being
            // opened as it is.
            if (!File.Exists(dbFullPath) || new FileInfo(dbFullPath).Length == 0)
            {
                SQLiteConnection.CreateFile(dbFullPath);
                // On a failed migration the queue and thread are never created, so EnqueueItem
                // silently discards items.
                if (!this.MigrateUp())
                    return;
            }
            else
                dbCnn.Open();

            dbQueue = new BlockingQueue<JournalItem>(false);
            thread = new Thread(thread_Worker) { IsBackground = true };
            thread.Start();
        }

        /// <summary>
        /// Events rows hold a timestamp and an integer IDT.
        /// </summary>
        const string tableStates =
@"
create table Events (
    ID integer primary key AUTOINCREMENT NOT NULL,
    DT datetime not null,
    IDT int not null
);

create index IX_Events_DT on Events (DT asc);
";

        bool MigrateUp()
        {
            try
            {
                // CreateFile only creates the file, so the connection may still be closed here.
                if (dbCnn.State != ConnectionState.Open)
                    dbCnn.Open();

                {
                    var c = dbCnn.CreateCommand();
                    c.CommandText = tableFormat;
                    c.ExecuteNonQuery();
                }

                {
                    var c = dbCnn.CreateCommand();
                    c.CommandText = tableStates;
                    c.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                shell.Logger.LogError(
                    "Error creating DB {dbName}: {message}.",
                    dbCnn.Database,
                    ex.Message);
                // Returning false lets Start skip creating the queue and thread.
                return false;
            }
        }

        public void Stop()
        {
            var dbQueue = this.dbQueue;
            if (dbQueue != null)
            {

                dbQueue.Stop();
                // The connection is closed only after Join returns, so it is not closed while the
                // worker may still be inserting.
                this.thread.Join();
                this.dbQueue = null;
            }
            if (dbCnn != null)
            {
                dbCnn.Close();
                dbCnn = null;
            }
        }
    }
}
