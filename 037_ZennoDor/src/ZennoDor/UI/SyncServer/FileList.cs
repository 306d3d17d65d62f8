/*
 * Shows an array of SyncFileItem rows in a banded grid whose first column is a check box bound to
 * IsChecked. Rows come in through SyncFiles, which binds them to the BindingSource. Cell drawing
 * bolds whichever update time is newer. The check column's header is painted as a master check box
 * that looks checked only when every row is checked. A left click on that header checks or clears
 * all rows. Both a single check change and a header click raise FileListCheckBoxClick.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.SyncServer
{
	public partial class FileList : UserControl
	{
		/// <summary>
		/// Separate repository item used only to build the view info and painter for the header
		/// check box, not for cell editing.
		/// </summary>
		private readonly RepositoryItemCheckEdit _checkEdit = new();

		public FileList()
		{
			InitializeComponent();
		}

		private void gridView_FileList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			var file = gridView_FileList.GetRow(e.RowHandle) as SyncFileItem;
			if (file == null)
				return;

			// Both times must be present. For example, server 10:05 and local 10:00 bolds only the
			// server cell.
			if (e.Column == gcSRV_UPDATED && file.ServerDT != null && file.LocalDT != null && file.ServerDT > file.LocalDT)
			{
				e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
			}

			if (e.Column == gcLOCAL_UPDATED && file.ServerDT != null && file.LocalDT != null && file.LocalDT > file.ServerDT)
			{
				e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
			}

		}

		private void gridView_FileList_CellValueChanging(object? sender, CellValueChangedEventArgs e)
		{
			if (e.Column != is_ChecklistItem)
			{
				return;
			}
			FileListCheckBoxClick?.Invoke(this, e);
		}

		private void gridView_FileList_CustomDrawColumnHeader(object? sender, ColumnHeaderCustomDrawEventArgs e)
		{
			var view = (GridView)sender!;
			if (e.Column != is_ChecklistItem)
			{
				return;
			}
			// Clears the header's inner elements and paints only the header background, so the
			// check box drawn next stands alone.
			e.Info.InnerElements.Clear();
			e.Painter.DrawObject(e.Info);
			if (view.DataRowCount == 0)
			{
				return;
			}
			// The header looks checked only if all rows are checked; with 3 of 4 checked it is
			// drawn unchecked.
			DrawCheckBox(e.Graphics, e.Bounds, GetCheckedRecordsCount(view) == view.DataRowCount);
			e.Handled = true;
		}

		protected void DrawCheckBox(Graphics g, Rectangle r, bool Checked)
		{
			// The one-argument overload sets the black fore colour and passes null through when
			// the view info is not a CheckEditViewInfo.
			if (CalcCheckRect(_checkEdit.CreateViewInfo() as CheckEditViewInfo) is not { } viewInfo)
				return;

			viewInfo.EditValue = Checked;
			CalcCheckRect(viewInfo, g, r);
			DrawCheckBoxPainter(viewInfo, g);
		}

		private static CheckEditViewInfo? CalcCheckRect(CheckEditViewInfo? component)
		{
			if (component == null)
				return null;

			component.PaintAppearance.ForeColor = Color.Black;
			return component;
		}

		private void CalcCheckRect(CheckEditViewInfo viewInfo, Graphics graphics, Rectangle bounds)
		{
			viewInfo.Bounds = bounds;
			viewInfo.CalcViewInfo(graphics);
		}

		private void DrawCheckBoxPainter(CheckEditViewInfo viewInfo, Graphics graphics)
		{
			if (_checkEdit.CreatePainter() is not CheckEditPainter painter)
				return;

			var controlGraphicsInfoArgs =
				new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(graphics), viewInfo.Bounds);

			painter.Draw(controlGraphicsInfoArgs);
			// The GraphicsCache is created for each paint, so it is disposed right after drawing.
			controlGraphicsInfoArgs.Cache.Dispose();
		}

		private int GetCheckedRecordsCount(ColumnView view)
		{
			var res = 0;
			for (var i = 0; i < view.DataRowCount; i++)
			{
				// Casts each cell straight to bool and counts the rows whose IsChecked is true.
				if (!(bool)view.GetRowCellValue(i, is_ChecklistItem!)) continue;
				res++;
			}
			return res;
		}

		private void SetCheckedState(bool Checked, ColumnView view)
		{
			for (var i = 0; i < view.DataRowCount; i++)
			{
				view.SetRowCellValue(i, is_ChecklistItem!, Checked);
			}
		}

		private void gridView_FileList_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			var view = (GridView)sender;
			var pt = gridControl_FileList.PointToClient(MousePosition);
			var hi = view.CalcHitInfo(pt);
			if (!hi.InColumn)
			{
				return;
			}
			if (hi.Column.FieldName != is_ChecklistItem!.FieldName)
			{
				return;
			}

			// Clears every row when all are checked and checks every row otherwise, so 2 of 5
			// checked becomes all 5 checked.
			var b = !(GetCheckedRecordsCount(view) == view.DataRowCount);
			SetCheckedState(b, view);
			FileListCheckBoxClick?.Invoke(this, new CellValueChangedEventArgs(hi.RowHandle, hi.Column, b));
		}

		private void b_SelectAllFiles_Click(object sender, EventArgs e)
		{
			// Repaints the header so it matches the new check state; PostEditor then writes the
			// in-place editor's value into the row.
			gridView_FileList.InvalidateColumnHeader(is_ChecklistItem!);
			gridView_FileList.PostEditor();
		}
		internal SyncFileItem[]? SyncFiles
		{
			get => VM_FileList.DataSource as SyncFileItem[];
			set
			{
				VM_FileList.DataSource = value;
				// A null or empty array leaves the grid disabled.
				gridControl_FileList.Enabled = value != null && value.Any();
			}
		}
		// the sync form's name of the files listed
		internal SyncFileItem[]? FileItems
		{
			get => SyncFiles;
			set => SyncFiles = value;
		}
		public event EventHandler<CellValueChangedEventArgs>? FileListCheckBoxClick;
	}
}
