// Part 041: the tachograph panel shows the card file the user selects: its day rows and the chosen day's activity bars.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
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
	}
}
