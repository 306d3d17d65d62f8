// Part 023: the monitor rule's week schedule editor (a window under Xvfb).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Part023
{
	public class MonitorScheduleEditorTests
	{
		private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private static object Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, Any).Invoke(target, args);

		private static T Field<T>(object target, string name) => (T)target.GetType().GetField(name, Any).GetValue(target);

		[Fact]
		public void NoScheduleGivesSevenDisabledDaysWithEveryHourSet()
		{
			var editor = new ScheduleEditorControl();
			Call(editor, "LoadSchedule", new object[] { null });
			var built = (RuleSettingSchedule)Call(editor, "BuildSchedule");

			Assert.False(built.Enabled);
			Assert.Equal(7, built.Items.Length);
			Assert.All(built.Items, i => Assert.Equal(int.MaxValue, i.Flags));
			Assert.Equal(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DayOfWeek.Monday), built.Items[0].Day);
		}

		[Fact]
		public void AClickOnTheScheduleCellTogglesTheHourUnderThePointer()
		{
			var editor = new ScheduleEditorControl();
			var items = Enumerable.Range(0, 7).Select(_ => new RuleSettingScheduleItem(true, 0)).ToArray();
			Call(editor, "LoadSchedule", new RuleSettingSchedule(true, items));
			using (var form = new Form { Width = 900, Height = 400 })
			{
				editor.Dock = DockStyle.Fill;
				form.Controls.Add(editor);
				form.Show();
				var view = Field<GridView>(editor, "gridView");
				var column = Field<GridColumn>(editor, "scheduleColumn");
				var cell = view.GetViewInfo().GetGridCellInfo(1, column);
				int hourWidth = (column.VisibleWidth - 2) / 24;
				var at = new System.Drawing.Point(cell.Bounds.Left + 2 * hourWidth + 1, cell.Bounds.Top + 2);

				Call(editor, "GridView_RowCellClick", view, new RowCellClickEventArgs(1, column, MouseButtons.Left, 1, at));
				Assert.Equal(1 << 2, items[1].Flags);
				Call(editor, "GridView_RowCellClick", view, new RowCellClickEventArgs(1, column, MouseButtons.Left, 1, at));
				Assert.Equal(0, items[1].Flags);
				Assert.Equal(0, items[0].Flags);
			}
		}
	}
}
