/*
 * Keeps a tare-table grid and its chart in step on this form: grid events such as row indicator
 * painting, row deletion from the editor button, focus changes and list edits mostly end in
 * RedrawChart, which draws the table into a new bitmap for the picture box. ChartItems is read by
 * the indicator sizing, the clipboard export and the chart. The isLoading flag stops list edits
 * from being treated as user changes, and hasCustomChanges records them. Selection helpers turn
 * grid row handles into list indices before reading items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTaringForm : DevExpress.XtraEditors.XtraForm
	{
		private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
		{
			if (e.Info.IsRowIndicator && e.RowHandle >= 0)
			{
				var appearance = gridView.Appearance.GetIndicatorAppearance();
				var textSize = new SizeF(0, 0);
				int IndicatorWidth = 0;

				// The width comes from the item count, so the indicator fits the largest row
				// number; with 120 items it measures "120" and adds 19 pixels of padding.
				textSize = e.Graphics.MeasureString((ChartItems.Count).ToString(), appearance.Font);
				IndicatorWidth = (int)(textSize.Width + 19);

				int sFocusedRowHandle;
				// The grid is resized only when the width changes. RefreshData can move focus, so
				// the focused row is saved before and restored after.
				if (gridView.IndicatorWidth != IndicatorWidth)
				{
					gridView.IndicatorWidth = IndicatorWidth;
					sFocusedRowHandle = gridView.FocusedRowHandle;
					gridView.RefreshData();
					{
						gridView.FocusedRowHandle = sFocusedRowHandle;
					}
				}


				// Row handles start at zero, so the number shown starts at one.
				e.Info.DisplayText = (e.RowHandle + 1).ToString();
			}
		}

		private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Right)
			{
				var rowHandle = gridView.FocusedRowHandle;
				gridView.DeleteRow(rowHandle);
				// Deleting the last row leaves focus past the end, so focus moves to the new last
				// row; an empty grid gives -1.
				if (rowHandle >= gridView.DataRowCount)
				{
					gridView.FocusedRowHandle = gridView.DataRowCount - 1;
				}

				gridView.SelectRow(gridView.FocusedRowHandle);

				RedrawChart();
			}
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RedrawChart();
		}

		private void RefreshEditorSelection(object sender, EventArgs e)
		{
			var editor = gridView.ActiveEditor as TextEdit;

			// PostEditor and ShowEditor rebuild the editing state, which resets the caret, so the
			// text selection is saved first and put back after.
			var sSelectionStart = editor.SelectionStart;
			var sSelectionLength = editor.SelectionLength;
			gridView.PostEditor();
			gridView.ShowEditor();
			editor.SelectionStart = sSelectionStart;
			editor.SelectionLength = sSelectionLength;
		}

		private void OnChartListChanged(object sender, ListChangedEventArgs e)
		{
			// Moved items change neither the flags nor the chart.
			if (e.ListChangedType == ListChangedType.ItemMoved)
			{
				return;
			}

			if (isLoading)
			{
				return;
			}

			var propertyDescriptor = e.PropertyDescriptor;
			// Adds, deletions and resets count as user edits. Item changes count only when the
			// changed property is shown as a grid column; other item changes just redraw.
			if (e.ListChangedType != ListChangedType.ItemChanged
				|| (propertyDescriptor != null && gridView.Columns.Any(x => x.FieldName == propertyDescriptor.Name)))
			{
				SelectAllCheck.Checked = false;
				hasCustomChanges = true;
			}

			RedrawChart();
		}

		private void UpdateErrorIndicator(object sender, EventArgs e)
		{
			var hasError = ChartItems.HasError;
			if (hasError)
			{
				ErrorButton.ToolTip = str_ErrorMessageTareTableHasSomeErrors;
				ErrorButton.ToolTipIconType = ToolTipIconType.WindLogo;
				ErrorButton.Image = DevExpress.XtraEditors.BaseEdit.DefaultErrorIcon;
			}
			else
			{
				ErrorButton.ToolTip = string.Empty;
				ErrorButton.ToolTipIconType = ToolTipIconType.Asterisk;
				ErrorButton.Image = null;
			}
		}

		private int[] GetSelectedRowHandles()
		{
			return gridView.GetSelectedRows().Select(ResolveRowHandle).ToArray();
		}

		private void UpdateSelectedLines()
		{
			RefreshTimer.Stop();

			SelectMatchingLines();

			// Rows with no matching line are skipped.
			var lines = GetSelectedRowHandles().Select(GetLineAtRow).Where(x => x != null);
			foreach (var item in lines)
			{
				item.Selected = true;
			}
		}

		private void CopySelectedRowsToClipboard()
		{
			var selectedRows = GetSelectedRowHandles();
			if (selectedRows == null)
			{
				return;
			}

			if (selectedRows.Length == 0)
			{
				return;
			}

			var sb = new StringBuilder();
			for (var i = 0; i < selectedRows.Length; ++i)
			{
				var index = selectedRows[i];

				var item = ChartItems[index];

				if (item.outputVal != null)
				{
					sb.Append(item.outputVal.Value);
				}

				// Each row becomes output, input and, when the supply column is visible, supply,
				// separated by tabs with one row per line.
				sb.Append("	");

				if (item.inputVal != null)
				{
					sb.Append(item.inputVal.Value);
				}

				if (SupplyColumn.Visible)
				{
					sb.Append("	");
					if (item.supplyVal != null)
					{
						sb.Append(item.supplyVal.Value);
					}
				}

				sb.Append(Environment.NewLine);
			}

			Clipboard.SetDataObject(sb.ToString());
		}

		private void OnEmptyHandler()
		{
		}

		private void OnLookUpPopup(object sender, CancelEventArgs e)
		{
			var lookUp = (DevExpress.XtraEditors.LookUpEdit) sender;
			// The popup is made as wide as the editor.
			lookUp.Properties.PopupWidth = lookUp.Width;
		}

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			RedrawChart();
		}

		private void RedrawChart()
		{
			// With no approximation type chosen, nothing is drawn and the old image stays.
			if (ApproximationLookUp.EditValue == null)
			{
				return;
			}

			var image = new Bitmap(ChartPictureBox.Width, ChartPictureBox.Height);

			ChartTareTableItem sf_Selected = firstItemsSelected;
			double? outputValue = null;
			// With approximation on, the marker value is input divided by supply, so input 50 and
			// supply 2 give 25. The value is left null when supply is zero or missing.
			if (UseApproximationCheck.Checked)
			{
				if (sf_Selected != null && sf_Selected.inputVal != null && sf_Selected.supplyVal != null && sf_Selected.supplyVal.Value != 0f)
				{
					outputValue = sf_Selected.inputVal.Value / sf_Selected.supplyVal.Value;
				}
			}
			else
			{
				outputValue = sf_Selected?.inputVal;
			}

			DrawTareChartImage(image,
				UseApproximationCheck.Checked,
				(ApproximationType)ApproximationLookUp.EditValue,
				ChartItems,
				Font,
				LinePen,
				FillBrush,
				AltFillBrush,
				FirstColumn.Caption,
				SecondColumn.Caption,
				outputValue,
				sf_Selected?.inputVal,
				sf_Selected?.outputVal,
				AltLinePen);

			ChartPictureBox.Image = image;
		}
	}
}
