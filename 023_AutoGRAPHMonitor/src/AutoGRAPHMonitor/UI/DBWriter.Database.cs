using System;
using System.Data;
using System.Data.SQLite;

namespace AutoGRAPHMonitor.UI
{
    // The rest of DBWriter (not in the code): opening the journal file and marking a writing session.
    public partial class DBWriter
    {
        /// <summary>
        /// Opens the journal file; a failure is logged and the worker ends (the queue's items are then dropped).
        /// </summary>
        bool OpenDatabase()
        {
            try
            {
                if (dbCnn.State != ConnectionState.Open)
                    dbCnn.Open();
                return true;
            }
            catch (Exception ex)
            {
                shell.Logger.LogError(
                    "Error opening DB {dbName}: {message}.",
                    dbCnn.Database,
                    ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the start or the stop of a writing session into the Events table (its UTC time and kind).
        /// </summary>
        void InjectOperation(EventType operation)
        {
            var cmd = new SQLiteCommand("insert into Events (DT, IDT) values (:DT, :IDT)");
            cmd.Connection = (SQLiteConnection)dbCnn;
            cmd.Parameters.AddRange(new SQLiteParameter[]{
                new SQLiteParameter(":DT", DateTime.UtcNow),
                new SQLiteParameter(":IDT", (int)operation)
            });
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
    }
}
