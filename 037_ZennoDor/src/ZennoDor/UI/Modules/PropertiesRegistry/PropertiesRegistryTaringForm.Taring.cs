/*
 * Ties an interactive time-series chart to a grid of tare steps so that users can build the taring
 * table by hand or have it filled automatically. RefreshChart reloads the calibrator's data for
 * the selected device input and date range and binds it to the chart. RunTaring rebuilds the table
 * from the calibrator's computed steps, guarded by ConfirmTaringOverwrite when hand edits or
 * output values would be lost. Chart picks go through FindClosestTareItem and AddOrUpdateTareItem
 * into the grid, and keyboard handlers apply or cancel an X-axis selection or delete grid rows.
 * The isLoading and hasCustomChanges flags are shared state that RunTaring sets and resets.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.PropertiesRegistry.Controls;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
  public partial class PropertiesRegistryTaringForm : XtraForm
  {
    private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      // Enter and Escape are handled only while an X interval is selected and no modifier is held.
      // Setting IsInputKey makes the control receive them as ordinary input rather than having the
      // form treat them as dialog keys.
      if (chartControl.IntervalSelected)
      {
        if (e.Modifiers != Keys.None)
          return;

        if (e.KeyCode == Keys.Enter)
        {
          UpdateTimeRangeFromSelection();
          e.IsInputKey = true;
        }
        else if (e.KeyCode == Keys.Escape)
        {
          chartControl.ClearXSelection();
          e.IsInputKey = true;
        }
      }
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
      {
        // Rows are removed from the highest index down so that each removal leaves the remaining
        // indices valid. For selected rows 1 and 3, row 3 goes first and row 1 still points at the
        // same item.
        foreach (int num in GetSelectedRowHandles().OrderByDescending((Func<int, int>) (x => x)))
          ChartItems.RemoveAt(num);
        // Reselects whatever row took focus after the removals, then refreshes the highlighted
        // lines.
        gridView.SelectRow(gridView.FocusedRowHandle);
        UpdateSelectedLines();
      }
    }

    private void OnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
    {
      // The hint is appended to the footer of the last element in the first group. If there is no
      // group or no element, nothing is drawn.
      CrosshairElementGroup elementGroup = e.CrosshairElementGroups.FirstOrDefault();
      CrosshairElement labelElement = elementGroup != null
          ? elementGroup.CrosshairElements.LastOrDefault()
          : null;
      if (labelElement == null)
        return;
      labelElement.LabelElement.FooterText += $"{Environment.NewLine}{(hasSelection ? (chartControl.Focused ? str_CombinationsInsideSelectionFocused : str_CombinationsInsideSelection) : str_CombinationsOutsideSelection)}";
    }

    private void ApplyAxisZoomSettings()
    {
      // Holding Ctrl switches the wheel from zooming the X axis to zooming the Y axis, so only one
      // axis zooms at a time.
      bool flag = IsModifierKeyDown(Keys.Control);
      ChartDiagram.EnableAxisXZooming = !flag;
      ChartDiagram.EnableAxisYZooming = flag;
    }

    private void ResetAxisRanges()
    {
      ChartDiagram.AxisX.VisualRange.MinValue = ChartDiagram.AxisX.WholeRange.MinValue;
      ChartDiagram.AxisX.VisualRange.MaxValue = ChartDiagram.AxisX.WholeRange.MaxValue;
      ChartDiagram.AxisY.VisualRange.MinValue = ChartDiagram.AxisY.WholeRange.MinValue;
      ChartDiagram.AxisY.VisualRange.MaxValue = ChartDiagram.AxisY.WholeRange.MaxValue;
    }

    private void UpdateTimeRangeFromSelection()
    {
      // The casts require a DateTime argument axis. The selection is cleared only after its bounds
      // are copied into the date selector.
      DateTime selectionStart = (DateTime) chartControl.SelectionStart;
      DateTime selectionEnd = (DateTime) chartControl.SelectionEnd;
      dateIntervalSelector.DateTimeFrom = selectionStart;
      dateIntervalSelector.DateTimeTo = selectionEnd;
      chartControl.ClearXSelection();
    }

    private void AddTareItemAt(DateTime dateTime)
    {
      TareGraphItem item = FindClosestTareItem(dateTime);
      AddOrUpdateTareItem(item.Value);
    }

    private void AddOrUpdateTareItem(TareGraphValue value)
    {
      AdcValueMatcher matcher = new AdcValueMatcher();
      matcher.graphValue = value;
      // Reuses the first existing row that the matcher accepts for this value and adds a new row
      // only when none matches. In both cases the row is focused with its editor open in
      // SecondColumn.
      ChartTareTableItem chartTareTableItem = ChartItems.FirstOrDefault(matcher.MatchesAdcValue);
      if (chartTareTableItem == null)
        ChartItems.Add(chartTareTableItem = new ChartTareTableItem(matcher.graphValue));
      FocusTareItem(chartTareTableItem, SecondColumn);
    }

    private TareGraphItem FindClosestTareItem(DateTime selectionStart)
    {
      // Seeds the search with the first item, so DataItems must hold at least one entry. Because
      // the comparison is strict, a tie keeps the earlier item. For items at 10:00 and 10:05 and a
      // target of 10:03, the distances are 3 and 2 minutes, so 10:05 wins.
      TareGraphItem item = calibrator.DataItems[0];
      TimeSpan timeSpan1 = item.DateTime - selectionStart;
      double num1 = Math.Abs(timeSpan1.TotalMilliseconds);
      foreach (TareGraphItem dataItem in calibrator.DataItems.Skip<TareGraphItem>(1))
      {
        TimeSpan timeSpan2 = dataItem.DateTime - selectionStart;
        double num2 = Math.Abs(timeSpan2.TotalMilliseconds);
        if (num2 < num1)
        {
          num1 = num2;
          item = dataItem;
        }
      }
      return item;
    }

    private void FocusTareItem(ChartTareTableItem dataItem, GridColumn gridColumn)
    {
      gridControl.Focus();
      gridView.ClearSelection();
      // Maps the item's list index to a grid row handle, so the focused row follows any sorting or
      // grouping the view applies.
      gridView.FocusedRowHandle = gridView.GetRowHandle(ChartItems.IndexOf(dataItem));
      gridView.SelectRow(gridView.FocusedRowHandle);
      gridView.MakeRowVisible(gridView.FocusedRowHandle);
      gridView.FocusedColumn = gridColumn;
      gridView.ShowEditor();
    }

    private void OnAutoTareChanged()
    {
      if (SelectAllCheck.Checked)
        StartTaringIfConfirmed();
    }

    private void StartTaringIfConfirmed()
    {
      if (!ConfirmTaringOverwrite())
      {
        // Unchecking here, when the user declines, keeps the check box from showing an automatic
        // taring that never ran.
        SelectAllCheck.Checked = false;
      }
      else
      {
        RunTaring();
      }
    }

    private bool ConfirmTaringOverwrite()
    {
      bool flag = ChartItems.Any(ChartItemSelectors.Instance.HasOutputFlag);
      // Returns true without asking when there are neither hand edits nor output values. Otherwise
      // the message lists whichever of the two applies, and only a No answer cancels.
      if (!hasCustomChanges && !flag || 
          DevExpress.XtraEditors.XtraMessageBox.Show(this, (hasCustomChanges 
              ? (str_CustomChangesDetected + Environment.NewLine) 
              : string.Empty) + (flag 
                  ? (str_ColumnOutputIsNotEmpty + Environment.NewLine) 
                  : string.Empty) + str_TaringTableWillBeRefilledQuestion,
              str_TaringTableWillBeRefilled, MessageBoxButtons.YesNo) != DialogResult.No)
        return true;

      return false;
    }

    private void RunTaring()
    {
      // isLoading is raised while the table is cleared and refilled.
      isLoading = true;
      ChartDiagram.AxisX.ConstantLines.Clear();
      ChartItems.Clear();
      TimeSpan noDataInterval = TimeSpan.FromSeconds(durationTrackBar.Value);
      // The count track bar is read in tenths. A position of 25 passes 2.5 to Taring, while the
      // duration bar is used directly as seconds.
      double num = countTrackBar.Value / 10.0;
      if (calibrator != null && calibrator.DataItems.Any())
      {
        TareStep[] collection = calibrator.Taring(num, noDataInterval);
        for (int i = 0; i < collection.Length; ++i)
          ChartItems.Add(new ChartTareTableItem(collection[i].Value));
      }
      // The table now matches the computed result, so no hand edits remain to warn about.
      hasCustomChanges = false;
      isLoading = false;
    }

    private void RefreshChart()
    {
      try
      {
        // Old data is cleared and the chart detached before the early return. With no calibrator
        // or no DeviceInput selected, the chart stays empty.
        calibrator?.Clear();
        chartControl.DataSource = null;
        ChartDiagram.AxisX.ConstantLines.Clear();
        if (calibrator == null || !(SelectedDeviceInput is DeviceInput deviceInput))
          return;
        DataSeries.Name = IsWithinDeviceRange(deviceInput) ? str_SeriesDataHz : str_SeriesDataAdc;
        ChartDiagram.AxisY.Title.Text = IsWithinDeviceRange(deviceInput) ? str_AxisYHz : str_AxisYAdc;
        // The range is passed in UTC, and both axis ranges are reset to the whole new data range
        // once it is bound.
        calibrator.UpdateDataItems(deviceInput, dateIntervalSelector.DateTimeFromUtc, dateIntervalSelector.DateTimeToUtc);
        chartControl.DataSource = calibrator.DataItems;
        ResetAxisRanges();
        UpdateOutputVisibility();
      }
      catch (Exception ex)
      {
        // Errors are logged only when a shell is available. Otherwise they are silently dropped.
        if (shell == null)
          return;
        shell.Logger.LogError(ResourceStrings.Decrypt("", 60533) + 
            ex.Message, ex);
      }
    }

    private void UpdateOutputVisibility()
    {
      // Exactly one of the two layout items is visible: the output panel when an output column
      // exists, and the notice otherwise.
      outputLayoutItem.Visibility = HasOutputColumn ? LayoutVisibility.Always : LayoutVisibility.Never;
      noticeLabelItem.Visibility = HasOutputColumn ? LayoutVisibility.Never : LayoutVisibility.Always;
    }
  }
}
