/*
 * Renders a tare calibration curve into a bitmap and wires the taring form's chart, trackbars and
 * grid to mouse and edit events. DrawTareChart scales the point list from
 * ComputeTareEntry.createList to the bitmap, then draws a curve, point markers, optional reference
 * lines and axis captions, swallowing drawing exceptions. ConfigureControls sets messages, the
 * date range, captions, the lookup source and trackbar defaults before calling
 * UpdateLayoutVisibility. The mouse handlers share anchorLocation and isLoading: MouseDown clears
 * the flag, MouseMove sets it once the pointer moves more than 6 pixels, and MouseUp and the date
 * click ignore a press that turned into a drag.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules;
using DevExpress.Utils.MVVM;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        /// <summary>
        /// Paints the whole chart into bmp: inputVal maps to X and outputVal to Y, with Y flipped
        /// so the smallest output sits at the bottom edge. Nothing is drawn when deffBrush is null,
        /// and only the background when ttItems is null.
        /// </summary>
        private static void DrawTareChart(Bitmap bmp, bool squaresApproximation, ApproximationType approx, IList<ChartTareTableItem> ttItems, Font hFont, Pen linePen, Brush graficBrush, Brush deffBrush, string captionX, string captionY, double? valueX, double? valueY, double? valueMaxY, Pen lPen)
        {
            if (deffBrush != null)
            {
                Graphics g = Graphics.FromImage(bmp);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // Filling from -1 to one pixel past each edge makes sure antialiasing leaves no
                // unpainted border.
                g.FillRectangle(deffBrush, -1, -1, bmp.Width + 1, bmp.Height + 1);
                if (ttItems != null)
                {
                    var items = ComputeTareEntry.createList(squaresApproximation, approx, ttItems, false);

                    // A null list counts as empty, so all ranges fall to zero and only the
                    // captions are drawn.
                    var count = items != null ? items.Count : 0;
                    double minDevOut;
                    double maxDevOut;
                    double minInVal;
                    double maxInVal;
                    if (count > 0)
                    {
                        // The names are crossed: minDevOut and maxDevOut hold the inputVal range
                        // (X), and minInVal and maxInVal hold the outputVal range (Y).
                        minDevOut = items.Min(item => item.inputVal);
                        minInVal = items.Min(item => item.outputVal);
                        maxDevOut = items.Max(item => item.inputVal);
                        maxInVal = items.Max(item => item.outputVal);
                    }
                    else
                    {
                        minDevOut = maxDevOut = minInVal = maxInVal = 0;
                    }

                    double devOutAreaSize = maxDevOut - minDevOut;
                    double inValAreaSize = maxInVal - minInVal;
                    // A zero span would divide by zero in the unit sizes, so a single point or
                    // all-equal values skip the curve, markers and reference lines.
                    if (devOutAreaSize > 0 && inValAreaSize > 0)
                    {
                        // Using size minus one puts the largest value on the last pixel row or
                        // column rather than one past it.
                        double width = bmp.Width - 1;
                        double height = bmp.Height - 1;
                        double unitXWidth = 0;
                        double unitYHeight = height / inValAreaSize;

                        bool someException = false;
                        // Only Step and Linear draw a curve; for any other type unitXWidth stays 0
                        // and no line is drawn.
                        switch (approx)
                        {
                            case ApproximationType.Step:
                                // Straight segments join consecutive items in list order, so
                                // createList must return them sorted by inputVal for the line to
                                // run left to right.
                                unitXWidth = width / devOutAreaSize;

                                double stepXWidthPrev = 0;
                                double stepYHeightPrev = height - (items[0].outputVal - minInVal) * unitYHeight;
                                try
                                {
                                    for (int i = 1; i < count; i++)
                                    {
                                        double stepXWidth = (items[i].inputVal - minDevOut) * unitXWidth;
                                        double stepYHeight = height - (items[i].outputVal - minInVal) * unitYHeight;

                                        g.DrawLine(linePen, (float)stepXWidthPrev, (float)stepYHeightPrev, (float)stepXWidth, (float)stepYHeight);

                                        stepXWidthPrev = stepXWidth;
                                        stepYHeightPrev = stepYHeight;
                                    }
                                }
                                catch
                                {
                                    someException = true;
                                }
                                break;
                            case ApproximationType.Linear:
                                // Integer division gives one segment per 4 pixels: a 401-pixel
                                // bitmap has width 400, so stepsCount is 100, unitXWidth is 4 and
                                // inValStep is one hundredth of the input span.
                                int stepsCount = (int)width / 4;
                                unitXWidth = width / stepsCount;
                                double inValStep = devOutAreaSize / stepsCount;
                                try
                                {
                                    double linearXWidthPrev = 0;
                                    // The curve is sampled through tareFunc at evenly spaced
                                    // inputs from minDevOut up to maxDevOut, not only at the
                                    // stored items.
                                    double linearYHeightPrev = height - (ComputeTareEntry.tareFunc(approx, minDevOut, items) - minInVal) * unitYHeight;
                                    for (int i = 1; i <= stepsCount; i++)
                                    {
                                        double linearXWidth = i * unitXWidth;
                                        double tareFuncVal = height - (ComputeTareEntry.tareFunc(approx, minDevOut + inValStep * i, items) - minInVal) * unitYHeight;
                                        g.DrawLine(linePen, (float)linearXWidthPrev, (float)linearYHeightPrev, (float)linearXWidth, (float)tareFuncVal);

                                        linearXWidthPrev = linearXWidth;
                                        linearYHeightPrev = tareFuncVal;
                                    }
                                }
                                catch
                                {
                                    someException = true;
                                }
                                // The sampling loop used pixel steps, so the scale is reset to
                                // data units here for the markers and the valueX line that follow.
                                unitXWidth = width / devOutAreaSize;
                                break;
                        }

                        if (someException)
                        {
                            // When curve drawing failed part way, the whole bitmap is repainted
                            // with the background so no half-drawn line remains.
                            g.FillRectangle(deffBrush, 0, 0, bmp.Width, bmp.Height);
                        }

                        try
                        {
                            for (int i = 0; i < count; i++)
                            {
                                float x = (float)((items[i].inputVal - minDevOut) * unitXWidth);
                                float y = (float)(height - (items[i].outputVal - minInVal) * unitYHeight);
                                // Each item gets a 6×6 dot centred on its point, hence the 3-pixel
                                // offset.
                                g.FillEllipse(graficBrush, x - 3, y - 3, 6, 6);
                            }
                        }
                        catch { }

                        if (valueX.HasValue)
                        {
                            try
                            {
                                float x = (float)((valueX.Value - minDevOut) * unitXWidth);

                                // A vertical line at valueX; valueY is the label text, and a null
                                // valueY throws inside the try, so nothing after the line is
                                // drawn.
                                g.DrawLine(lPen, x, 0, x, (float)height);
                                // After translating to the bottom edge and rotating -90°, a
                                // drawing point (u, v) lands at device (v, Height - u), so the
                                // label runs upward, starting 16 pixels above the bottom, just
                                // left of the line.
                                g.TranslateTransform(0, bmp.Height);
                                g.RotateTransform(-90);
                                g.DrawString(valueY.Value.ToString(), hFont, graficBrush, 16, x - hFont.Height);
                                // The transform is reset so the valueMaxY line below uses plain
                                // bitmap coordinates.
                                g.ResetTransform();
                            }
                            catch
                            {
                            }
                        }

                        if (valueMaxY.HasValue)
                        {
                            try
                            {
                                // A horizontal line at valueMaxY on the output scale, labelled 16
                                // pixels from the left, one font height above the line.
                                float y = (float)(height - (valueMaxY.Value - minInVal) * unitYHeight);
                                g.DrawLine(lPen, 0, y, (float)width, y);
                                g.DrawString(valueMaxY.Value.ToString(), hFont, graficBrush, 16, y - hFont.Height);
                            }
                            catch
                            {
                            }
                        }
                    }

                    var sizef = g.MeasureString(captionX, hFont);
                    // The X caption is centred along the bottom edge.
                    g.DrawString(captionX, hFont, graficBrush, (bmp.Width - sizef.Width) / 2, bmp.Height - sizef.Height);

                    // The same rotation trick about the left edge's midpoint: drawing at (-w/2, 0)
                    // centres the upward-reading Y caption vertically along the left side.
                    g.TranslateTransform(0, bmp.Height / 2f);
                    g.RotateTransform(-90);
                    var sizef2 = g.MeasureString(captionY, hFont);
                    g.DrawString(captionY, hFont, graficBrush, -sizef2.Width / 2, 0);
                }
            }
        }

        /// <summary>
        /// Sets up the form's controls once. UpdateLayoutVisibility runs last, after every value it
        /// might depend on has been assigned.
        /// </summary>
        private void ConfigureControls()
        {
            // With no calibrator the automatic layout is switched off.
            if (tareCalibrator == null)
            {
                autoLayout.Enabled = false;
            }

            ChartItems.ErrorMessageCantBeEmpty = str_ErrorMessageCantBeEmpty;
            ChartItems.ErrorMessageSameInputValue = str_ErrorMessageSameInputValue;
            ChartItems.ErrorMessageCantBeNegative = str_ErrorMessageCantBeNegative;
            ChartItems.ErrorMessageHasErrors = str_ErrorMessageHasErrors;
            ChartItems.ErrorMessageCantBeZero = str_ErrorMessageCantBeZero;

            // The range ends 30 days from now and starts one day after today's midnight minus
            // MaxIntervalLength.
            dateTimeSelector.DateTimeTo = DateTime.Now.AddDays(30);
            dateTimeSelector.DateTimeFrom = DateTime.Now.Date.Add(-dateTimeSelector.MaxIntervalLength).AddDays(1);

            deviceInputLookUp.Properties.NullValuePrompt = str_SelectInput;

            HzSeries.Name = str_SeriesVoltage;
            VoltageSeries.Name = str_SeriesDataVoltageRatio;

            ChartDiagram.AxisY.Title.Text = str_AxisYAdc;
            ChartDiagram.SecondaryAxesY[0].Title.Text = str_AxisYRatio;

            deviceInputLookUp.Properties.DataSource = GetLookUpItems().ToArray();

            durationTrackBar.EditValue = 60;
            // OnScaleEditChanged shows this value divided by 10, so 4 appears as 0.4.
            approximationTrackBar.EditValue = 4;

            UpdateLayoutVisibility();
        }

        private void OnFormRefreshRequested(object sender, EventArgs e)
        {
            // Chart data is reloaded before the automatic tare runs again on it.
            RefreshChartData();
            OnAutoTareChanged();
        }

        private void OnAutoUpdateCheckedChanged(object sender, EventArgs e)
        {
            // The automatic tare is rerun only when ResetCheck is checked; unchecking does nothing
            // here.
            if (ResetCheck.Checked)
                OnAutoTareChanged();
        }

        private void OnChartRedrawRequested(object sender, EventArgs e)
        {
            ConfirmAndStartTaring();
        }

        private void OnScaleEditChanged(object sender, EventArgs e)
        {
            // The cast needs EditValue to hold a boxed int; a value of 25 shows as 2.5.
            approximationMaxLabel.Text = ((int)approximationTrackBar.EditValue / 10.0).ToString();
            OnAutoTareChanged();
        }

        /// <summary>
        /// Snaps a trackbar to the nearest multiple of its SmallChange: with SmallChange 5, a new
        /// value of 13 becomes 15. Math.Round rounds halves to even, so with SmallChange 4 a value
        /// of 10 (2.5 steps) becomes 8.
        /// </summary>
        private void OnTrackBarChanging(object sender, ChangingEventArgs e)
        {
            TrackBarControl tbc = sender as TrackBarControl;
            if (tbc == null)
                return;
            double smallChange = tbc.Properties.SmallChange;

            int value = Convert.ToInt32(e.NewValue);
            e.NewValue = Math.Round(value / smallChange) * smallChange;
        }

        private void OnValueEditChanged(object sender, EventArgs e)
        {
            approximationMinLabel.Text = durationTrackBar.EditValue.ToString();
            OnAutoTareChanged();
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button.HasFlag(MouseButtons.Left))
            {
                // Pressing the left button starts a fresh click: the drag flag is cleared and the
                // press point stored.
                isLoading = false;
                anchorLocation = e.Location;
            }
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            var currMouseDown = e.Location;

            // The squared distance is compared with 36, so a move of more than 6 pixels from the
            // press point marks the gesture as a drag.
            if ((Math.Pow(currMouseDown.X - anchorLocation.X, 2.0) + Math.Pow(currMouseDown.Y - anchorLocation.Y, 2.0)) > 36)
            {
                isLoading = true;
            }

            // Records on every move whether the pointer is inside the chart's current X selection.
            isInitialized = lineChart.IsPointIntoSelection(e.Location);
        }

        /// <summary>
        /// Selects grid rows from a left click on the chart; drags are ignored. With Alt held, a
        /// click inside the chart selection syncs the date selector instead, and a click outside
        /// does nothing.
        /// </summary>
        private void OnChartMouseUp(object sender, EventArgs e)
        {
            MouseEventArgs mouseArgs = (MouseEventArgs)e;
            if (mouseArgs.Button != MouseButtons.Left || isLoading)
                return;

            if (IsModifierPressed(Keys.Alt))
            {
                if (lineChart.IsPointIntoSelection(mouseArgs.Location))
                    SyncDateTimeSelectorWithSelection();
                return;
            }

            // The nearest item is found by input value only, the horizontal position; the vertical
            // position of the click is not used.
            var chartMousePoint = ChartDiagram.PointToDiagram(mouseArgs.Location);
            double selectionAccuracy = lineChart.LineSelectionValueAccuracy;
            double accuracy = double.MaxValue;
            int minDistanceIndex = -1, calibParamPointsCount = 0;
            while (calibParamPointsCount < ChartItems.Count)
            {
                double? inputVal = ChartItems[calibParamPointsCount].inputVal;
                if (inputVal.HasValue)
                {
                    double value = Math.Abs(inputVal.Value - chartMousePoint.NumericalValue);
                    // Strict comparisons keep the first of two equally near items and require it
                    // within LineSelectionValueAccuracy: with accuracy 0.5, a click at 10.2 over
                    // inputs 10 and 10.5 gives distances 0.2 and 0.3 and picks the first. Items
                    // with no inputVal are skipped.
                    if (value < accuracy && value < selectionAccuracy)
                    {
                        accuracy = value;
                        minDistanceIndex = calibParamPointsCount;
                    }
                }
                calibParamPointsCount++;
            }

            if (minDistanceIndex == -1)
                return;

            // The ChartItems index is turned into a grid row handle, since sorting or grouping can
            // make the two differ.
            int index = DataGrid.GetRowHandle(minDistanceIndex);
            if (!Control.ModifierKeys.HasFlag(Keys.Control))
            {
                //Deselect the current selected row(s) and select only the row under the mouse cursor.
                DataGrid.ClearSelection();

                DataGrid.FocusedRowHandle = index;
                DataGrid.SelectRow(index);
            }
            else
            {
                // With Ctrl held, the clicked row is focused and toggled while the rest of the
                // selection is kept.
                DataGrid.FocusedRowHandle = index;
                if (DataGrid.IsRowSelected(index))
                {
                    //Deselect the row under the mouse cursor.
                    SelectGridRows(index);
                }
                else
                {
                    //Select row under mouse cursor.
                    DataGrid.SelectRow(index);
                }
            }
            DataGrid.MakeRowVisible(index);
            // After the grid selection changes, the highlighted chart lines are brought back in
            // line with it.
            SyncSelectedLines();
        }

        /// <summary>
        /// Rebuilds the selection without the given row.
        /// </summary>
        private void SelectGridRows(int index)
        {
            //Save the selected row(s) of the gridControl.
            int[] selRows = DataGrid.GetSelectedRows();
            //Clear the selection on the gridControl.
            DataGrid.ClearSelection();

            foreach (int selRowHandle in selRows)
            {
                //Select all the rows except the one under the mouse cursor.
                if (selRowHandle != index)
                {
                    DataGrid.SelectRow(selRowHandle);
                }
            }
        }

        /// <summary>
        /// A left click that was not a drag either applies the selection or picks one date. Inside
        /// the X selection, the calibrator's average step value between its start and end is
        /// applied and the selection cleared.
        /// </summary>
        private void OnChartDateClick(object sender, EventArgs e)
        {
            MouseEventArgs mouseArgs = (MouseEventArgs)e;
            if (mouseArgs.Button != MouseButtons.Left || isLoading)
                return;

            if (lineChart.IsPointIntoSelection(mouseArgs.Location))
            {
                // The casts need the selection bounds to be DateTime values, which holds for a
                // date-time argument axis.
                DateTime selectionStart = (DateTime)lineChart.SelectionStart;
                DateTime selectionEnd = (DateTime)lineChart.SelectionEnd;
                UpdateStepValue(tareCalibrator.GetStepValueAvg(selectionStart, selectionEnd));

                lineChart.ClearXSelection();
            }
            else
            {
                DiagramCoordinates diagramCoordinates = ChartDiagram.PointToDiagram(mouseArgs.Location);
                // A click outside every pane has no Pane and is ignored; otherwise the date under
                // the cursor is passed to ApplyTareGraphValue.
                if (diagramCoordinates.Pane != null)
                {
                    ApplyTareGraphValue(diagramCoordinates.DateTimeArgument);
                }
            }
        }
    }
}
