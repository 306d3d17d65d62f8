// Part 041: the rows the tachograph panel lists for a driver card file (its file row and its day rows).
using System;
using System.Linq;
using System.Text;
using Tachograph;
using TeltaTix.UI;
using Xunit;

namespace Tests.Part041
{
	public class TachoFileRowsTests
	{
		private static byte[] U(long value, int count) =>
			Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i)))).ToArray();

		private static byte[] Ef(int fid, byte[] data) => U(fid, 2).Concat(new byte[] { 0 }).Concat(U(data.Length, 2)).Concat(data).ToArray();

		private static byte[] Name(string s) => new byte[] { 1 }.Concat(Encoding.ASCII.GetBytes(s.PadRight(35))).ToArray();

		/// <summary>A card file of the holder and card given, with daily records (date, distance, activity changes) in a row.</summary>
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
	}
}
