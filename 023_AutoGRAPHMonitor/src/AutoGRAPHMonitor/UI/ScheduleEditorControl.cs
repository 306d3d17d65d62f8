/*
 * A weekly schedule editor: the grid has one row per day, starting with Monday, and each row's
 * Flags holds one bit per hour, bit 0 for hour 0 through bit 23 for hour 23. LoadSchedule binds a
 * RuleSettingSchedule's item array to the grid, and BuildSchedule wraps that same array again. The
 * cell handlers change bits in place: a click toggles an hour, and a left-button drag sets hours
 * with Shift held or clears them with Control held. The schedule column is painted by
 * DrawSchedule, and hovering over it shows the hour number as a hint.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

namespace AutoGRAPHMonitor.UI {
	public partial class ScheduleEditorControl : UserControl {
		const int HourCount = 24;
		private readonly DayOfWeek[] days = {
			DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday
		};
		private readonly SolidBrush activeHalfHour = new SolidBrush(Color.LightGray);

		public ScheduleEditorControl() {
			InitializeComponent();
		}
		internal void LoadSchedule(RuleSettingSchedule schedule) {
			if (schedule == null) {
				// The default has one item per day with Flags of Int32.MaxValue, which sets bits 0
				// to 30, so all 24 hours draw as active while the schedule is disabled.
				schedule = new RuleSettingSchedule(false, Enumerable.Range(0, days.Length).Select(c => new RuleSettingScheduleItem(false, Int32.MaxValue)).ToArray());
			}
			for (int i = 0; i < schedule.Items.Length; i++) {
				// Items are matched to days by position, so item 0 gets the current culture's name
				// for Monday.
				schedule.Items[i].Day = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(days[i]);
			}
			gridControl1.Enabled = this.checkEdit.Checked = schedule.Enabled;
			gridControl1.DataSource = schedule.Items;
		} 
		internal RuleSettingSchedule BuildSchedule() {
			// Edits made in the grid change these item objects directly, so the returned schedule
			// includes them.
			return new RuleSettingSchedule(this.checkEdit.Checked, this.gridControl1.DataSource as RuleSettingScheduleItem[]);
		}

		private void checkEdit_CheckedChanged(object sender, EventArgs e) {
			this.gridControl1.Enabled = this.checkEdit.Checked;
		}

		private void GridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			if (e.Column != this.scheduleColumn) {
				return;
			}
			if (e.RowHandle < 0) {
				return;
			}
			RuleSettingScheduleItem value = this.gridView.GetRow(e.RowHandle) as RuleSettingScheduleItem;
			if (value == null) {
				return;
			}
			DrawSchedule(value, e.Graphics, e.Bounds);
			e.Handled = true;
		}
		private void DrawSchedule(RuleSettingScheduleItem row, Graphics graphics, Rectangle bounds) {
			// Integer division leaves a strip on the right unpainted; for example, a 477 px cell
			// gives 19 px per hour and fills 456 px.
			int widthPerHour = bounds.Width / HourCount;
			LinearGradientBrush activeGradient = new LinearGradientBrush(bounds.Location, new Point(bounds.Left, bounds.Bottom), Color.LightGreen, Color.DarkGreen);
			int left = bounds.Left;
			for (int i = 0; i < HourCount; i++) {
				// A set bit i draws hour i with the green gradient; a clear bit draws it light
				// gray.
				Brush brush = ((row.Flags & (1 << i)) != 0) ? activeGradient : this.activeHalfHour;
				graphics.FillRectangle(brush, left + 1, bounds.Top + 1, widthPerHour - 1, bounds.Height - 2);
				left += widthPerHour;
			}
		}

		private int GetHourFromPoint(int rowHandle, Point location) {
			GridCellInfo ginfo = this.gridView.GetViewInfo().GetGridCellInfo(rowHandle, scheduleColumn);
			int rela = location.X - ginfo.Bounds.Left;
			// The slot width is worked out from the column width minus 2. For example, (477 - 2) /
			// 24 = 19, so a point 100 px into the cell gives hour 5.
			int w = (ginfo.Column.VisibleWidth - 2) / HourCount;
			return rela / w;
		}
		private void GridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e) {
			DevExpress.XtraGrid.Columns.GridColumn column = e.Column;
			if (column != this.scheduleColumn) {
				return;
			}
			if (e.RowHandle < 0) {
				return;
			}
			RuleSettingScheduleItem value = this.gridView.GetRow(e.RowHandle) as RuleSettingScheduleItem;
			int halfIndex = this.GetHourFromPoint(e.RowHandle, e.Location);
			// XOR flips only the clicked hour's bit.
			value.Flags = value.Flags ^ (1 << halfIndex);
			//refresh
			this.gridView.RefreshRowCell(e.RowHandle, this.scheduleColumn);
		}

		private void GridView_MouseMove(object sender, MouseEventArgs e) {
			GridHitInfo prev = this.gridView.CalcHitInfo(e.Location);
			if (prev.InRowCell == false) {
				toolTipController.HideHint();
				return;
			}
			if (prev.Column != this.scheduleColumn) {
				toolTipController.HideHint();
				return;
			}
			if (prev.RowHandle < 0) {
				toolTipController.HideHint();
				return;
			}
			int halfIndex = this.GetHourFromPoint(prev.RowHandle, e.Location);
			// With the left button held, moving across slots applies the same operation to each
			// slot passed, which makes drag-painting possible.
			if (e.Button.HasFlag( MouseButtons.Left ) == true) {
				RuleSettingScheduleItem value = this.gridView.GetRow(prev.RowHandle) as RuleSettingScheduleItem;
				//set true or false
				if (ModifierKeys.HasFlag(Keys.Shift) == true) {
					value.Flags |= (1 << halfIndex);
				} else if (ModifierKeys.HasFlag(Keys.Control) == true) {
					value.Flags &= ~(1 << halfIndex);
				}
				//refresh
				this.gridView.RefreshRowCell(prev.RowHandle, scheduleColumn);
			} else {
				string msg = string.Format("hour {0}", halfIndex);
				toolTipController.ShowHint(msg, this.gridControl1.PointToScreen(e.Location));
				return;
			}
		}
	}
}
