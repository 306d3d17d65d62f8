// Part 041: the tachograph panel's Load sets up the designer's controls; the activity chart then names each
// activity after the day grid's column of that activity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.BandedGrid;
using Tachograph;
using TeltaTix.UI;
using Xunit;

namespace Tests.Part041
{
	public class TachoPanelLoadTests
	{
		private static byte[] U(long value, int count) =>
			Enumerable.Range(0, count).Select(i => (byte)(value >> (8 * (count - 1 - i)))).ToArray();

		private static byte[] Ef(int fid, byte[] data) => U(fid, 2).Concat(new byte[] { 0 }).Concat(U(data.Length, 2)).Concat(data).ToArray();

		private static T Field<T>(object owner, string name) =>
			(T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

		[Fact]
		public void After_Load_the_chart_names_each_activity_after_its_day_grid_column()
		{
			var changes = new[] { (0, 0), (3, 480), (2, 600), (1, 900) };
			var day = U(0, 2).Concat(U(12 + 2 * changes.Length, 2)).Concat(U((long)(new DateTime(2024, 3, 1) - new DateTime(1970, 1, 1)).TotalSeconds, 4))
				.Concat(new byte[2]).Concat(U(100, 2)).Concat(changes.SelectMany(c => U((c.Item1 << 11) | c.Item2, 2))).ToArray();
			var ddd = new DDDFile(Ef(0x0504, U(0, 2).Concat(U(0, 2)).Concat(day).ToArray()), "card.ddd");
			var folder = Path.Combine(Path.GetTempPath(), "plugs041-" + Guid.NewGuid().ToString("N"));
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
	}
}
