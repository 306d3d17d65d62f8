// Part 041: the tachograph panel lists the card files it is given and refuses, with a warning, a file that is no card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using TeltaTix.UI;
using Xunit;

namespace Tests.Part041
{
	public class TachoFileRefusalTests
	{
		private static byte[] U(long value, int count) =>
			Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i)))).ToArray();

		private static byte[] Ef(int fid, byte[] data) => U(fid, 2).Concat(new byte[] { 0 }).Concat(U(data.Length, 2)).Concat(data).ToArray();

		[Fact]
		public void A_file_that_is_no_card_is_dropped_with_a_warning_and_the_card_beside_it_is_listed()
		{
			var folder = Path.Combine(Path.GetTempPath(), "plugs58-" + Guid.NewGuid().ToString("N"));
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
