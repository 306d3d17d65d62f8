/*
 * Drives the taring form's chart and grid and fills the taring table. With an X interval selected
 * on the chart, Enter copies that range into the date-time selector and Escape drops it.
 * RefreshChartData reloads the calibrator's data items for the chosen input and UTC range and
 * binds them to the chart. RunTaring rebuilds ChartItems from calibrator steps, using the trackbar
 * settings, once ConfirmOverwrite allows discarding pending edits or output values.
 * ListChangesPaused and HasPendingChanges are shared state that the rebuild sets and resets.
 */
using GarraTix;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        private void OnChartMouseDown2(
            object sender,
            MouseEventArgs args)
        {
            // The mouse arguments are not inspected; all handling is left to HandleChartClick.
            HandleChartClick();
        }

        private void OnChartPreviewKeyDown(
            object sender,
            PreviewKeyDownEventArgs args)
        {
            // Keys act only while an X interval is selected and no modifier is held. Setting
            // IsInputKey makes the chart receive the key as input instead of the form treating it
            // as a dialog key.
            if (lineChart.IntervalSelected)
            {
                if (args.Modifiers == Keys.None)
                {
                    if (args.KeyData.HasFlag(Keys.Enter))
                    {
                        SyncDateTimeSelectorWithSelection();

                        args.IsInputKey = true;
                    }
                    else if (args.KeyData.HasFlag(Keys.Escape))
                    {
                        lineChart.ClearXSelection();

                        args.IsInputKey = true;
                    }
                }
            }
        }

        private void OnGridKeyDown2(
            object sender,
            KeyEventArgs args)
        {
            switch (args.KeyCode)
            {
                case Keys.Delete:
                    // Handles are removed highest first so earlier removals do not shift the rest.
                    // With rows 2 and 5 selected, removing 2 first would move the old row 5 to
                    // index 4. Row handles are used directly as ChartItems positions.
                    foreach (
                        var rowIndex
                        in GetSelectedRowHandles().OrderByDescending(index => index))
                    {
                        ChartItems.RemoveAt(rowIndex);
                    }

                    // After removal, whatever row the grid now focuses is reselected, and the
                    // chart lines are then synced with it.
                    DataGrid.SelectRow(
                        DataGrid.FocusedRowHandle);

                    SyncSelectedLines();

                    break;
            }
        }

        private void OnCustomDrawCrosshair(
            object sender,
            CustomDrawCrosshairEventArgs args)
        {
            // Only the last element of the first crosshair group gets the extra footer, and
            // nothing is added when there is no group or element.
            var element
                = args.CrosshairElementGroups.FirstOrDefault()
                ?.CrosshairElements.LastOrDefault();

            if (element == null)
                return;

            var label = element.LabelElement;

            // Before initialization the outside-selection hint is shown. After it, the focused
            // variant is shown while the chart has focus.
            label.FooterText +=
                Environment.NewLine
                + (isInitialized
                    ? lineChart.Focused
                        ? str_CombinationsInsideSelectionFocused
                        : str_CombinationsInsideSelection
                    : str_CombinationsOutsideSelection);
        }

        /// <summary>
        /// Undoes any zoom or scroll by setting both axes' visible range back to their full range.
        /// </summary>
        private void ResetAxisVisualRanges()
        {
            ChartDiagram.AxisX.VisualRange
                .MinValue = ChartDiagram.AxisX.WholeRange.MinValue;

            ChartDiagram.AxisX.VisualRange
                .MaxValue = ChartDiagram.AxisX.WholeRange.MaxValue;

            ChartDiagram.AxisY.VisualRange
                .MinValue = ChartDiagram.AxisY.WholeRange.MinValue;

            ChartDiagram.AxisY.VisualRange
                .MaxValue = ChartDiagram.AxisY.WholeRange.MaxValue;
        }

        private void SyncDateTimeSelectorWithSelection()
        {
            // The null-forgiving casts require an existing selection, which the key handler checks
            // through IntervalSelected. Clearing the selection afterwards means one Enter applies
            // it once.
            var start = (DateTime)lineChart.SelectionStart!;
            var end = (DateTime)lineChart.SelectionEnd!;

            dateTimeSelector.DateTimeFrom = start;

            dateTimeSelector.DateTimeTo = end;

            lineChart.ClearXSelection();
        }

        private void ApplyTareGraphValue(
            DateTime time)
        {
            // The graph item is looked up by time, and only its Value is applied.
            var item
                = FindTareGraphItem(
                    time);

            ApplyTareValue(
                item.Value);
        }

        private void FocusTareItem(
            ChartTareTableItem item,
            GridColumn column)
        {
            dataGrid.Focus();

            DataGrid.ClearSelection();
            // The item's list index is turned into a grid row handle, so the item must be in
            // ChartItems. The row is then made the only selection, scrolled into view and opened
            // for editing in the given column.
            DataGrid.FocusedRowHandle
                = DataGrid.GetRowHandle(
                    ChartItems.IndexOf(
                        item));
            DataGrid.SelectRow(
                DataGrid.FocusedRowHandle);

            DataGrid.MakeRowVisible(
                DataGrid.FocusedRowHandle);

            DataGrid.FocusedColumn = column;

            DataGrid.ShowEditor();
        }

        private void OnAutoTareChanged()
        {
            // Only turning the check on starts taring. If the user declines the confirmation, the
            // check is cleared again.
            if (ResetCheck.Checked)
                ConfirmAndStartTaring();
        }

        private void ConfirmAndStartTaring()
        {
            if (!ConfirmOverwrite())
            {
                ResetCheck.Checked = false;

                return;
            }

            RunTaring();
        }

        private bool ConfirmOverwrite()
        {
            // Confirmation is skipped when there are no pending changes and no output values,
            // since nothing would be lost.
            var hasOutput = ChartItems.Any(item => item.OutputValue != null);

            if (
                HasPendingChanges == false
                && hasOutput == false)
            {
                return true;
            }

            // The message joins a line for each condition that holds, followed by the question.
            // With both conditions true it shows two lines, then the question. Answering No keeps
            // the table.
            if (
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    (
                        HasPendingChanges
                        ? str_CustomChangesDetected + Environment.NewLine
                            : string.Empty)
                    +
                    (
                        hasOutput
                            ? str_ColumnOutputIsNotEmpty + Environment.NewLine
                            : string.Empty)
                        + str_TaringTableWillBeRefilledQuestion,
                    str_TaringTableWillBeRefilled,
                    MessageBoxButtons.YesNo)
                == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        private void RunTaring()
        {
            double approximation;
            TimeSpan duration;

            // Change notifications stay paused while the table is cleared and refilled. The old
            // constant lines belong to the removed items, so they are cleared as well.
            ListChangesPaused = true;

            ChartDiagram.AxisX.ConstantLines.Clear();

            ChartItems.Clear();

            // The approximation trackbar counts tenths, so 25 becomes 2.5. The duration trackbar
            // counts seconds, so 30 becomes a 30-second span.
            approximation = approximationTrackBar.Value / 10.0;
            duration = TimeSpan.FromSeconds(durationTrackBar.Value);

            // With no calibrator or no data items the table stays empty, but HasPendingChanges is
            // still reset below.
            if (tareCalibrator != null
                && tareCalibrator.DataItems.Any())
            {
                TareStep[] steps;
                int i;

                steps = tareCalibrator.Taring(
                    approximation, duration);

                for (i = 0; i < steps.Length; ++i)
                {
                    var step = steps[i];

                    // Each step adds one row, and only its Value is used.
                    ChartItems.Add(new ChartTareTableItem(step.Value));
                }
            }

            HasPendingChanges = false;

            ListChangesPaused = false;
        }

        private void RefreshChartData()
        {
            try
            {
                // Old data and lines are cleared before the null checks, so the chart is empty
                // even when no calibrator or input is available.
                tareCalibrator?.Clear();

                lineChart.DataSource = null;

                ChartDiagram.AxisX.ConstantLines.Clear();

                if (tareCalibrator is null)
                    return;

                if (SelectedDeviceInput is null)
                    return;

                var input = SelectedDeviceInput.Value;

                // Frequency inputs get the Hz series name and axis title, and all other inputs get
                // the ADC ones.
                AdcSeries.Name = IsFrequencyInput(input)
                    ? str_SeriesDataHz
                    : str_SeriesDataAdc;

                ChartDiagram.AxisY.Title.Text = IsFrequencyInput(input)
                    ? str_AxisYHz
                    : str_AxisYAdc;

                // The calibrator is queried with the selector's UTC bounds, not its local ones.
                tareCalibrator.UpdateDataItems(
                    input,
                    dateTimeSelector.DateTimeFromUtc,
                    dateTimeSelector.DateTimeToUtc);

                lineChart.DataSource = tareCalibrator.DataItems;

                ResetAxisVisualRanges();

                UpdateLayoutVisibility();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the chart may be left without a data
                // source.
                zennoDor?.Logger.LogError(nameof(RefreshChartData) + ex.Message, ex);
            }
        }

        private void UpdateLayoutVisibility()
        {
            // The auto-taring group and the chart title swap visibility: one shows exactly when
            // the other is hidden, depending on HasTareItems.
            autoGroupItem.Visibility
                = HasTareItems
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            chartTitleItem.Visibility
                = HasTareItems
                    ? DevExpress.XtraLayout.Utils.LayoutVisibility.Never
                    : DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        private void SetSeriesVisibility(
            bool visible)
        {
            // The Hz and voltage series, and the voltage series' own Y axis, are shown or hidden
            // together.
            var axisVisibility
                = visible
                    ? DevExpress.Utils.DefaultBoolean.True
                    : DevExpress.Utils.DefaultBoolean.False;

            HzSeries.Visible = visible;

            ((LineSeriesView)VoltageSeries.View).AxisY.Visibility = axisVisibility;

            VoltageSeries.Visible = visible;
        }

        private void ClearLineSelection()
        {
            IEnumerable<SelectableNotifiableConstantLine> lines;

            // Items without a constant line are skipped, and every existing line is deselected.
            lines
                = ChartItems
                .Where(item => item.ConstantLine != null)
                .Select(item => item.ConstantLine);

            foreach (var line in lines)
            {
                line.Selected = false;
            }
        }

        private static bool IsModifierPressed(
            Keys modifier)
        {
            // The check uses exact equality, so Ctrl+Shift does not count as Ctrl.
            return Control.ModifierKeys == modifier;
        }

        private static bool IsFrequencyInput(
            DeviceInput input)
        {
            // Inputs whose underlying value is 8 to 15 inclusive count as frequency inputs. For
            // example, 8 and 15 qualify, while 7 and 16 do not.
            return (int)input >= 8 && (int)input <= 15;
        }

        protected override void Dispose(
            bool disposing)
        {
            // Components are disposed only on an explicit dispose, not during finalization.
            if (disposing
                && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(
                disposing);
        }
    }
}
