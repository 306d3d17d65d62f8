using System;
using System.Linq;
using System.Text;
using Tachograph;
using Xunit;

namespace Tests.Part040
{
    public class DddFileTests
    {
        private static byte[] Ef(int fid, byte[] data) =>
            new byte[] { (byte)(fid >> 8), (byte)fid, 0, (byte)(data.Length >> 8), (byte)data.Length }.Concat(data).ToArray();

        private static byte[] U(long value, int count) =>
            Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i)))).ToArray();

        private static byte[] Text(string s, int count) => Encoding.ASCII.GetBytes(s.PadRight(count));

        private static long Seconds(DateTime utc) => (long)(utc - new DateTime(1970, 1, 1)).TotalSeconds;

        private static byte[] Day(DateTime date, int previousLength, int distance, params (int activity, int minute)[] changes) =>
            U(previousLength, 2).Concat(U(12 + 2 * changes.Length, 2)).Concat(U(Seconds(date), 4)).Concat(new byte[] { 0x01, 0x23 })
                .Concat(U(distance, 2)).Concat(changes.SelectMany(c => U((c.activity << 11) | c.minute, 2))).ToArray();

        /// <summary>040: a driver card file gives its download time and reads the daily records from the oldest
        /// through the cyclic buffer's end to the newest (the card, holder and day totals: Part041/TachoFileRowsTests).</summary>
        [Fact]
        public void A_driver_card_file_gives_its_download_time_and_the_days_through_the_cyclic_buffer()
        {
            var day1 = Day(new DateTime(2024, 3, 1), 0, 250, (0, 0), (3, 480), (2, 600), (0, 1200));
            var day2 = Day(new DateTime(2024, 3, 2), day1.Length, 0, (1, 0));
            // Buffer of 40 bytes: day 1 at 12, day 2 (14 bytes) starts at 32 and wraps after 8 bytes.
            var buffer = new byte[40];
            Array.Copy(day1, 0, buffer, 12, day1.Length);
            for (int i = 0; i < day2.Length; i++)
                buffer[(32 + i) % 40] = day2[i];

            var identification = new byte[] { 0x2B }.Concat(Text("RUD0000012345600", 16)).Concat(new byte[48])
                .Concat(new byte[] { 1 }).Concat(Text("Petrov", 35)).Concat(new byte[] { 1 }).Concat(Text("Ivan", 35)).Concat(new byte[6]).ToArray();
            var file = Ef(0x0520, identification)
                .Concat(Ef(0x050E, U(Seconds(new DateTime(2024, 3, 5, 10, 0, 0)), 4)))
                .Concat(Ef(0x0504, U(12, 2).Concat(U(32, 2)).Concat(buffer).ToArray())).ToArray();

            var ddd = new DDDFile(file, "card.ddd");

            Assert.Equal(new DateTime(2024, 3, 5, 10, 0, 0, DateTimeKind.Utc), ddd.FileDate);
            Assert.Equal(new DateTime?[] { new DateTime(2024, 3, 1), new DateTime(2024, 3, 2) }, ddd.CardDriverActivities.Items.Select(r => r.Date));

            var days = ddd.CalculateActivities();
            Assert.Equal(new DateTime(2024, 3, 1, 8, 0, 0), days[0].Items[1].DT);
            Assert.Equal(TimeSpan.FromDays(1), days[1].Items.Single().Duration);
        }
    }
}
