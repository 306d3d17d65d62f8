using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace AutoGRAPHMonitor.UI
{
    // The journal's reload names this and no file holds it: the start and stop marks that DBWriter writes into Events.
    public partial class UC_EventGrid
    {
        /// <summary>The monitoring's start and stop marks of the period (UTC in the file), as event rows.</summary>
        private List<JournalBaseItem> LoadEventItems(IDbConnection connection, DateTime from, DateTime to)
        {
            var command = new SQLiteCommand("select ID, DT, IDT from Events where DT >= :from and DT <= :to", connection as SQLiteConnection);
            command.Parameters.AddRange(new[]
            {
                new SQLiteParameter(":from", from.ToUniversalTime()),
                new SQLiteParameter(":to", to.ToUniversalTime())
            });
            var items = new List<JournalBaseItem>();
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    items.Add(new JournalEventItem
                    {
                        ID = (long)reader["ID"],
                        DT = new DateTime(((DateTime)reader["DT"]).Ticks, DateTimeKind.Local),
                        DeviceName = Convert.ToInt32(reader["IDT"]) == (int)EventType.Start ? str_MonitoringStarted : str_MonitoringStopped
                    });
            return items;
        }
    }
}
