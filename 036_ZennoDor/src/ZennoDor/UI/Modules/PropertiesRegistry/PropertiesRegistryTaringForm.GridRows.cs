/*
 * Event handlers for the taring form's grid of tare points, which keep the grid, the chart picture
 * and the constant-line selection in step with the ChartItems list. Grid edits, deletions, focus
 * moves, approximation changes and list-change notifications all end in RefreshChart, which
 * redraws the whole chart into a new bitmap from ChartItems and the focused row. Edits that reach
 * the data also clear ResetCheck and set HasPendingChanges. Rows can be copied to and pasted from
 * the clipboard as tab-separated text in output, input, supply order.
 */
using GarraTix;
using DataLoader;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        /// <summary>
        /// Numbers indicator cells from 1 and sizes the indicator to fit the widest number, which
        /// is the item count. For 150 items it measures "150" and adds 19 pixels of padding.
        /// Changing the width refreshes the data, which can move focus, so the focused row is saved
        /// and restored around it.
        /// </summary>
        private void OnRowIndicatorDraw(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if ((!e.Info.IsRowIndicator) || (e.RowHandle < 0)) return;
            AppearanceObject indicatorAppearance = DataGrid.Appearance.GetIndicatorAppearance();
            int nRow = e.RowHandle + 1;
            Graphics gr = e.Graphics;
            int nRowCount = ChartItems.Count;
            SizeF size = gr.MeasureString(nRowCount.ToString(), indicatorAppearance.Font);
            int newWidth = (int)size.Width + 19;
            if (DataGrid.IndicatorWidth != newWidth)
            {
                DataGrid.IndicatorWidth = newWidth;
                int focusedRowHandle = DataGrid.FocusedRowHandle;
                DataGrid.RefreshData();
                DataGrid.FocusedRowHandle = focusedRowHandle;
            }
            e.Info.DisplayText = nRow.ToString();
        }

        /// <summary>
        /// Only the Delete button acts. If the deleted row was the last one, focus moves to the row
        /// that is now last, so some row stays focused and selected.
        /// </summary>
        private void OnDeleteRowButtonPressed(object sender, ButtonPressedEventArgs e) {
            ButtonPredefines panelButtonKind = e.Button.Kind;
            if (panelButtonKind != ButtonPredefines.Delete)
                return;
            int focusedRowHandle = DataGrid.FocusedRowHandle;
            DataGrid.DeleteRow(focusedRowHandle);
            if (focusedRowHandle >= DataGrid.DataRowCount)
                DataGrid.FocusedRowHandle = DataGrid.DataRowCount - 1;
            DataGrid.SelectRow(DataGrid.FocusedRowHandle);
            RefreshChart();
        }

        /// <summary>
        /// It can also be called from elsewhere, and then it only syncs the list flag, the supply
        /// column and the chart. Series visibility, ResetCheck and the calibrator are changed only
        /// when the check box itself raised the event.
        /// </summary>
        private void OnDependsOnSupplyChanged(object sender, EventArgs e)
        {
            ChartItems.DependsOnSupply = DependsOnSupplyCheck.Checked;
            SupplyColumn.Visible = DependsOnSupplyCheck.Checked;
            RefreshChart();
            if (sender != DependsOnSupplyCheck)
                return;
            SetSeriesVisibility(DependsOnSupplyCheck.Checked);
            ResetCheck.Checked = false;
            if (tareCalibrator != null)
                tareCalibrator.DependsOnSupply = DependsOnSupplyCheck.Checked;
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshChart();
        }

        // из-за чувствительности datagridview к перемещению ячейки стришься фигню
        // при клике ячейка перемещается и выделенный текст сбивается
        private void PreserveEditorSelection(object sender, EventArgs e)
        {
            var editor = DataGrid.ActiveEditor as TextEdit;
            int selectionStart = editor.SelectionStart;
            int selectionLength = editor.SelectionLength;
            DataGrid.PostEditor();
            DataGrid.ShowEditor();
            editor.SelectionStart = selectionStart;
            editor.SelectionLength = selectionLength;
        }

        /// <summary>
        /// While ListChangesPaused is set, a notification does nothing, not even a chart redraw.
        /// Adds, deletes and resets count as pending changes. An ItemChanged counts only when its
        /// property is bound to a grid column, so other property changes just redraw.
        /// </summary>
        private void OnChartItemsListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemMoved)
                return;
            if (ListChangesPaused)
                return;
            PropertyDescriptor prop = e.PropertyDescriptor;
            if (e.ListChangedType != ListChangedType.ItemChanged ||
                (prop != null && DataGrid.Columns.Any(x => x.FieldName == prop.Name)))
            {
                ResetCheck.Checked = false;
                HasPendingChanges = true;
            }

            RefreshChart();
        }

        /// <summary>
        /// The error button shows a warning icon and message only while ChartItems reports an
        /// error, and it is blanked otherwise.
        /// </summary>
        private void UpdateErrorTooltip(object sender, EventArgs e)
        {
            if (ChartItems.HasError)
            {
                ErrorButton.ToolTip = str_ErrorMessageTareTableHasSomeErrors;
                ErrorButton.ToolTipIconType = ToolTipIconType.Warning;
                ErrorButton.Image = BaseEdit.DefaultErrorIcon;
            }
            else
            {
                ErrorButton.ToolTip = string.Empty;
                ErrorButton.ToolTipIconType = ToolTipIconType.None;
                ErrorButton.Image = null;
            }
        }
        /// <summary>
        /// Grid selection handles are turned into ChartItems indexes by ToDataRowIndex.
        /// </summary>
        private int[] GetSelectedRowHandles()
        {
            int[] selectedRowHandles = DataGrid.GetSelectedRows();
            return selectedRowHandles.Select(ToDataRowIndex).ToArray();
        }

        /// <summary>
        /// Stopping SelectionTimer first keeps it from running this sync again. Selected rows with
        /// no constant line are skipped.
        /// </summary>
        private void SyncSelectedLines()
        {
            SelectionTimer.Stop();
            ClearLineSelection();
            foreach (SelectableNotifiableConstantLine line in GetSelectedRowHandles().Select(GetConstantLine).Where(x => x != null))
                line.Selected = true;
        }

        /// <summary>
        /// A null value leaves its field empty but keeps the tab, so columns stay aligned: output 5
        /// with no input gives "5", a tab, then a newline. The supply field is written only while
        /// its column is shown.
        /// </summary>
        private void CopySelectedRowsToClipboard()
        {
            int[] selectedIndexes = GetSelectedRowHandles();
            if (selectedIndexes.Length == 0)
                return;

            StringBuilder sb = new StringBuilder();
            foreach (int selectedIndex in selectedIndexes)
            {
                TareTableItem item = ChartItems[selectedIndex];

                if (item.outputVal != null)
                    sb.Append(item.outputVal.Value);
                sb.Append("\t");
                if (item.inputVal != null)
                    sb.Append(item.inputVal.Value);
                if (SupplyColumn.Visible)
                {
                    sb.Append("\t");
                    if (item.supplyVal != null)
                        sb.Append(item.supplyVal.Value);
                }
                sb.Append(Environment.NewLine);
            }

            Clipboard.SetDataObject(sb.ToString());
        }

        private void NoOp()
        {
        }

        /// <summary>
        /// Every non-blank line adds a new item, even one with no parsable cells, and cells that
        /// fail to parse leave that value unset.
        /// </summary>
        void PasteRowsFromClipboard()
        {
            DataGrid.ClearSelection();
            int maxcol = DataGrid.Columns.Count;
            string clipboard = Clipboard.GetText();
            List<ChartTareTableItem> added = new List<ChartTareTableItem>();
            string[] strOutLines = clipboard.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < strOutLines.Length; i++)
            {
                ChartTareTableItem line = new ChartTareTableItem();
                ChartItems.Add(line);
                added.Add(line);
                string[] strPoints = strOutLines[i].Split('\t');
                maxcol = Math.Min(strPoints.Length, maxcol);
                for (int j = 0; j < maxcol; j++)
                {
                    // Both '.' and ',' become the current culture's decimal separator, so "1.5"
                    // and "1,5" both parse as 1.5 in any culture.
                    if (double.TryParse(strPoints[j].Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).
                            Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out var point))
                    {
                        // The cell's position decides the field: first output, second input, third
                        // supply.
                        switch (j)
                        {
                            case 0:
                                line.outputVal = point;
                                break;
                            case 1:
                                line.inputVal = point;
                                break;
                            case 2:
                                line.supplyVal = point;
                                break;
                        }
                    }
                }
            }

            // The first pasted row gets focus and all pasted rows are selected, after the earlier
            // selection was cleared.
            if (added.Count > 0)
            {
                DataGrid.FocusedRowHandle = DataGrid.FindRow(added[0]);
                foreach (var item in added)
                {
                    DataGrid.SelectRow(DataGrid.GetRowHandle(ChartItems.IndexOf(item)));
                }
            }
        }

        private void OnApproximationPopupOpening(object sender, CancelEventArgs e)
        {
            var lu = (LookUpEdit)sender;
            lu.Properties.PopupWidth = lu.Width;
        }

        private void OnApproximationChanged(object sender, EventArgs e)
        {
            RefreshChart();
        }
        // отрисовка графика
        private void RefreshChart()
        {
            if (ApproximationLookup.EditValue == null)
                return;
            // A new bitmap the size of the picture box is drawn on each call.
            Bitmap bm = new Bitmap(ChartPictureBox.Width, ChartPictureBox.Height);
            ChartTareTableItem lineData = FocusedTareItem;
            // With supply dependence this is the focused row's input divided by its supply, so
            // input 6 and supply 12 give 0.5. It stays null when there is no row, a value is
            // missing or the supply is zero. Without supply dependence it is the raw input.
            double? oneOverK = null;
            if (DependsOnSupplyCheck.Checked)
            {
                if (lineData != null && lineData.inputVal != null && lineData.supplyVal != null && lineData.supplyVal.Value != 0)
                    oneOverK = lineData.inputVal.Value / lineData.supplyVal.Value;
            }
            else
                oneOverK = (lineData == null) ? null : lineData.inputVal;
            DrawTareChart(bm, DependsOnSupplyCheck.Checked, (ApproximationType)ApproximationLookup.EditValue,
                ChartItems, Font, AxisPen, BackgroundBrush, ForegroundBrush, PrimaryColumn.Caption, 
                SecondaryColumn.Caption, oneOverK, lineData == null ? null : lineData.inputVal,
                lineData == null ? null : lineData.outputVal, LinePen);
            ChartPictureBox.Image = bm;
        }
    }
}
