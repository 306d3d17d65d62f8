// Part 023: the monitor's journal file (SQLite, the Linux engine that 007 copies beside the tests).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using AutoGRAPHMonitor.UI;
using Tests.Common;
using Xunit;

namespace Tests.Part023
{
	public class MonitorJournalWriterTests
	{
		[Fact]
		public void AWritingSessionIsMarkedByItsStartAndStopInTheEventsTable()
		{
			var folder = Path.Combine(Path.GetTempPath(), "uic-journal-" + Guid.NewGuid().ToString("N")) + "/";
			Directory.CreateDirectory(folder + "scheme");
			try
			{
				var shell = FakeShell.Create(new Dictionary<string, Func<object[], object>>());
				var writer = typeof(DBWriter).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
					new[] { typeof(GarraTix.IZennoDor), typeof(string) }, null).Invoke(new object[] { shell, folder });
				((DBWriter)writer).Start("scheme");
				((DBWriter)writer).Stop();

				var kinds = new List<long>();
				using (var db = new SQLiteConnection("Data Source=" + folder + "scheme/Journal.eis"))
				{
					db.Open();
					using (var cmd = new SQLiteCommand("select IDT from Events order by ID", db))
					using (var reader = cmd.ExecuteReader())
						while (reader.Read())
							kinds.Add(reader.GetInt64(0));
					using (var cmd = new SQLiteCommand("select count(*) from Journal", db))
						Assert.Equal(0L, (long)cmd.ExecuteScalar());
				}
				Assert.Equal(new long[] { (int)EventType.Start, (int)EventType.Stop }, kinds);
			}
			finally
			{
				SQLiteConnection.ClearAllPools();
				Directory.Delete(folder, true);
			}
		}
	}
}
