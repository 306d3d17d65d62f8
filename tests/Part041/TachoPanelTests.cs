// Part 041: the tachograph panel and the card files it shows: the rows it lists for a driver card file (its file row and
// its day rows); the card file the user selects gives its day rows and the chosen day's activity bars; its Load sets up the
// designer's controls, and the activity chart then names each activity after the day grid's column of that activity; it
// lists the card files it is given and refuses, with a warning, a file that is no card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using Tachograph;
using TeltaTix.UI;
using Xunit;

namespace Tests.Part041
{
	public class TachoPanelTests
	{
		private static byte[] U(long value, int count) =>
			Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i)))).ToArray();

		private static byte[] Ef(int fid, byte[] data) => U(fid, 2).Concat(new byte[] { 0 }).Concat(U(data.Length, 2)).Concat(data).ToArray();

		private static byte[] Name(string s) => new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes(s.PadRight(35))).ToArray();

		/// <summary>A card file with daily records (date, distance, activity changes) in a row.</summary>
		private static DDDFile Card(params (DateTime date, int distance, (int activity, int minute)[] changes)[] days)
		{
			var records = new byte[0];
			int previous = 0, newest = 0;
			foreach (var day in days)
			{
				var record = U(previous, 2).Concat(U(12 + 2 * day.changes.Length, 2)).Concat(U((long)(day.date - new DateTime(1970, 1, 1)).TotalSeconds, 4))
					.Concat(new byte[2]).Concat(U(day.distance, 2)).Concat(day.changes.SelectMany(c => U((c.activity << 11) | c.minute, 2))).ToArray();
				newest = records.Length;
				previous = record.Length;
				records = records.Concat(record).ToArray();
			}
			var identification = new byte[] { 0x2B }.Concat(Encoding.ASCII.GetBytes("RUD0000012345600")).Concat(new byte[48])
				.Concat(Name("Petrov")).Concat(Name("Ivan")).Concat(new byte[6]).ToArray();
			return new DDDFile(Ef(0x0520, identification).Concat(Ef(0x0504, U(0, 2).Concat(U(newest, 2)).Concat(records).ToArray())).ToArray(), "card.ddd");
		}

		private static T Field<T>(object owner, string name) =>
			(T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

		[Fact]
		public void Selecting_a_card_file_lists_its_days_and_draws_the_focused_days_activities()
		{
			var ddd = Card((new DateTime(2024, 3, 1), 250, new[] { (0, 0), (3, 480), (2, 600), (0, 1200) }),
				(new DateTime(2024, 3, 2), 0, new[] { (1, 0) }));
			using var panel = new MainPanel();

			Field<BarEditItem>(panel, "FileSelectorItem").EditValue = new DFileInfo(ddd, "no activity");

			var days = Assert.IsType<DFileItemDay[]>(Field<GridControl>(panel, "DayGrid").DataSource);
			Assert.Equal(new int?[] { 250, null }, days.Select(d => d.DayDistance));
			var series = Field<ChartControl>(panel, "GanttChart").Series;
			Assert.Equal(4, series.Count);
			var driving = series.Cast<Series>().Single(s => s.Points.Count == 1 && ((CalculatedDriverActivityItemTag(s.Points[0])).Activity == TA_ActivityType.Driving));
			Assert.Equal(TimeSpan.FromHours(2), CalculatedDriverActivityItemTag(driving.Points[0]).Duration);
		}

		private static Tacho.CalculatedDriverActivityItem CalculatedDriverActivityItemTag(SeriesPoint point) => (Tacho.CalculatedDriverActivityItem)point.Tag;

		[Fact]
		public void After_Load_the_chart_names_each_activity_after_its_day_grid_column()
		{
			var changes = new[] { (0, 0), (3, 480), (2, 600), (1, 900) };
			var day = U(0, 2).Concat(U(12 + 2 * changes.Length, 2)).Concat(U((long)(new DateTime(2024, 3, 1) - new DateTime(1970, 1, 1)).TotalSeconds, 4))
				.Concat(new byte[2]).Concat(U(100, 2)).Concat(changes.SelectMany(c => U((c.Item1 << 11) | c.Item2, 2))).ToArray();
			var ddd = new DDDFile(Ef(0x0504, U(0, 2).Concat(U(0, 2)).Concat(day).ToArray()), "card.ddd");
			var folder = Path.Combine(Path.GetTempPath(), "tacho-" + Guid.NewGuid().ToString("N"));
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_UserDataFolder"] = _ => folder });
			using var panel = new MainPanel();
			typeof(MainPanel).GetField("Shell", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, shell);

			// the open dialog refuses the filter the stand-in string reader gives (placeholders, no '|'); all before it has run
			var error = Record.Exception(() => typeof(MainPanel).GetMethod("OnPanelLoad", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { null, EventArgs.Empty }));
			Assert.True(error == null || error.InnerException is ArgumentException, error?.ToString());

			Field<BarEditItem>(panel, "FileSelectorItem").EditValue = new DFileInfo(ddd, "no activity");

			var captions = new[] { "gridColumnTime", "gridColumnCount", "gridColumnSumm", "gridColumnError" }
				.Select(name => Field<BandedGridColumn>(panel, name).Caption).OrderBy(c => c);
			var series = Field<ChartControl>(panel, "GanttChart").Series.Cast<Series>();
			Assert.Equal(captions, series.Select(s => s.Name).OrderBy(n => n));
		}

		/// <summary>
		/// The file row names the driver with the card and spans the first to the last dated day; a day row totals
		/// each activity over the day.
		/// </summary>
		[Fact]
		public void A_card_file_gives_a_file_row_over_its_days_and_a_row_per_day_with_the_activity_totals()
		{
			var ddd = Card((new DateTime(2024, 3, 1), 250, new[] { (0, 0), (3, 480), (2, 600), (0, 1200) }),
				(new DateTime(2024, 3, 2), 0, new[] { (1, 0) }));

			var file = new DFileInfo(ddd, "no activity");
			var day = new DFileItemDay(ddd.CalculateActivities()[0]);

			Assert.Equal("Petrov Ivan (RUD0000012345600)", file.Name);
			Assert.Equal(new DateTime(2024, 3, 1).ToLocalTime().ToString("yyyy-MM-dd") + " - " + new DateTime(2024, 3, 2).ToLocalTime().ToString("yyyy-MM-dd"), file.Activity);
			Assert.Equal(250, day.DayDistance);
			Assert.Equal(TimeSpan.FromMinutes(120), day.StateDriving);
			Assert.Equal(TimeSpan.FromMinutes(600), day.StateWork);
			Assert.Equal(TimeSpan.FromMinutes(720), day.StateRest);
			Assert.Null(day.StateAvail);
			Assert.Equal(TimeSpan.FromDays(1), day.StateTotal);
		}

		/// <summary>A card with no activity records shows the text given for no activity.</summary>
		[Fact]
		public void A_card_file_without_days_shows_no_activity()
		{
			Assert.Equal("no activity", new DFileInfo(Card(), "no activity").Activity);
		}

		[Fact]
		public void A_file_that_is_no_card_is_dropped_with_a_warning_and_the_card_beside_it_is_listed()
		{
			var folder = Path.Combine(Path.GetTempPath(), "tachofile-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				var day = U(0, 2).Concat(U(14, 2)).Concat(U((long)(new DateTime(2024, 3, 1) - new DateTime(1970, 1, 1)).TotalSeconds, 4))
					.Concat(new byte[2]).Concat(U(100, 2)).Concat(U((3 << 11) | 480, 2)).ToArray();
				var card = Path.Combine(folder, "card.ddd");
				File.WriteAllBytes(card, Ef(0x0504, U(0, 2).Concat(U(0, 2)).Concat(day).ToArray()));
				var broken = Path.Combine(folder, "broken.ddd");
				File.WriteAllText(broken, "this is not a card file");
				var warnings = new List<object[]>();
				var logger = Fake<GarraTix.ILoggerProvider>.Create(new Dictionary<string, Func<object[], object>> { ["LogWarn"] = a => { warnings.Add(a); return null; } });
				var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_Logger"] = _ => logger });
				using var panel = new MainPanel();
				typeof(MainPanel).GetField("Shell", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, shell);

				var outcome = typeof(MainPanel).GetMethod("loadDDDFiles", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { new[] { broken, card }, null });

				var files = (DFileInfo[])outcome.GetType().GetField("Files", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(outcome);
				Assert.Equal(new[] { card }, files.Select(f => f.From.FileName));
				var warning = Assert.Single(warnings);
				Assert.Contains(broken, ((object[])warning[1]).Cast<object>());
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
