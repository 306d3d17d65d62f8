/*
 * Draws a static tare chart into a bitmap and handles the form's setup, track bars and chart mouse
 * events. The drawing maps tare entries onto the bitmap with the origin at the bottom left. It
 * joins the points with straight segments or samples a polynomial curve, then adds point dots,
 * optional marker lines and the axis titles. The mouse handlers share dragStarted and
 * mouseDownLocation. MouseDown resets them, MouseMove sets the drag flag, and MouseUp and
 * MouseClick ignore a press that turned into a drag. A click either selects grid rows near the
 * clicked input value or adds tare items from the clicked time or the selected time span.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
	public partial class PropertiesRegistryTaringForm : XtraForm
	{
		private static void DrawTareChartImage(Bitmap bitmap, bool option, ApproximationType approximation, IList<ChartTareTableItem> items, Font font, Pen curvePen, Brush foreBrush, Brush backBrush, string titleX, string titleY, double? markerX, double? markerXLabel, double? markerY, Pen markerPen)
		{
			// Without a background brush the bitmap is left untouched.
			if (backBrush == null)
			{
				return;
			}
			Graphics graphics = Graphics.FromImage(bitmap);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// The fill reaches one pixel past every edge, so no border pixel stays undrawn.
			graphics.FillRectangle(backBrush, -1, -1, bitmap.Width + 1, bitmap.Height + 1);
			// With null items only the background is drawn, not even the axis titles.
			if (items == null)
			{
				return;
			}
			List<ComputeTareEntry> entries = ComputeTareEntry.createList(option, approximation, items, false);
			// A null list from createList counts as empty, so all the bounds become zero.
			int count = entries != null ? entries.Count : 0;
			double minOutput;
			double minInput;
			double maxOutput;
			double maxInput;
			if (count > 0)
			{
				minOutput = entries.Min(entry => entry.outputVal);
				minInput = entries.Min(entry => entry.inputVal);
				maxOutput = entries.Max(entry => entry.outputVal);
				maxInput = entries.Max(entry => entry.inputVal);
			}
			else
			{
				minOutput = 0.0;
				minInput = 0.0;
				maxOutput = 0.0;
				maxInput = 0.0;
			}
			double outputRange = maxOutput - minOutput;
			double inputRange = maxInput - minInput;
			// Both ranges must be positive, which also keeps the scale divisions away from zero. A
			// single entry or equal values skip the curve, dots and markers, but the titles are
			// still drawn.
			if (outputRange > 0.0 && inputRange > 0.0)
			{
				// Using size minus one maps the maximum onto the last pixel. For example, a
				// 201-pixel-wide bitmap with an input range of 10 gives scaleX 20, so maxInput
				// lands at x = 200.
				double width = bitmap.Width - 1;
				double height = bitmap.Height - 1;
				double scaleX = 0.0;
				double scaleY = height / outputRange;
				bool failed = false;
				if (approximation == ApproximationType.Linear)
				{
					scaleX = width / inputRange;
					double prevX = 0.0;
					// The Y axis is flipped, so minOutput sits at the bottom row and maxOutput at
					// row 0.
					double prevY = height - (entries[0].outputVal - minOutput) * scaleY;
					try
					{
						// Segments join the entries in list order.
						for (int i = 1; i < count; i++)
						{
							double x = (entries[i].inputVal - minInput) * scaleX;
							double y = height - (entries[i].outputVal - minOutput) * scaleY;
							graphics.DrawLine(curvePen, (float)prevX, (float)prevY, (float)x, (float)y);
							prevX = x;
							prevY = y;
						}
					}
					catch
					{
						failed = true;
					}
				}
				else if (approximation == ApproximationType.Polynomial)
				{
					// The curve is sampled about every 4 pixels: a width of 400 gives 100 steps of
					// 4 pixels each. Widths under 4 give zero steps, so no curve is drawn.
					int steps = (int)width / 4;
					scaleX = width / steps;
					double inputStep = inputRange / steps;
					try
					{
						double prevX = 0.0;
						double prevY = height - (ComputeTareEntry.tareFunc(approximation, minInput, entries) - minOutput) * scaleY;
						for (int i = 1; i <= steps; i++)
						{
							double x = i * scaleX;
							double y = height - (ComputeTareEntry.tareFunc(approximation, minInput + inputStep * i, entries) - minOutput) * scaleY;
							graphics.DrawLine(curvePen, (float)prevX, (float)prevY, (float)x, (float)y);
							prevX = x;
							prevY = y;
						}
					}
					catch
					{
						failed = true;
					}
					// Dots and markers place input values, so scaleX goes back from pixels per
					// step to pixels per input unit.
					scaleX = width / inputRange;
				}
				// Any exception while drawing the curve wipes the plot with the background. The
				// dots below are still drawn.
				if (failed)
				{
					graphics.FillRectangle(backBrush, 0, 0, bitmap.Width, bitmap.Height);
				}
				try
				{
					for (int i = 0; i < count; i++)
					{
						float pointX = (float)((entries[i].inputVal - minInput) * scaleX);
						float pointY = (float)(height - (entries[i].outputVal - minOutput) * scaleY);
						// Each dot is a 6-pixel circle centred on its point.
						graphics.FillEllipse(foreBrush, pointX - 3f, pointY - 3f, 6f, 6f);
					}
				}
				catch
				{
				}
				if (markerX.HasValue)
				{
					try
					{
						// The line is placed by markerX, but its label shows markerXLabel.
						float lineX = (float)((markerX.Value - minInput) * scaleX);
						graphics.DrawLine(markerPen, lineX, 0f, lineX, (float)height);
						// After moving to the bottom left and turning -90 degrees, the first
						// coordinate runs upward and the second runs right. The label therefore
						// starts 16 pixels above the bottom, reads upward and lies one font height
						// left of the line.
						graphics.TranslateTransform(0f, bitmap.Height);
						graphics.RotateTransform(-90f);
						graphics.DrawString(markerXLabel.Value.ToString(), font, foreBrush, 16f, lineX - font.Height);
						graphics.ResetTransform();
					}
					catch
					{
					}
				}
				if (markerY.HasValue)
				{
					try
					{
						float lineY = (float)(height - (markerY.Value - minOutput) * scaleY);
						graphics.DrawLine(markerPen, 0f, lineY, (float)width, lineY);
						// The label sits 16 pixels from the left edge, just above the line.
						graphics.DrawString(markerY.Value.ToString(), font, foreBrush, 16f, lineY - font.Height);
					}
					catch
					{
					}
				}
			}
			SizeF titleXSize = graphics.MeasureString(titleX, font);
			graphics.DrawString(titleX, font, foreBrush, (bitmap.Width - titleXSize.Width) / 2f, bitmap.Height - titleXSize.Height);
			SizeF titleYSize = graphics.MeasureString(titleY, font);
			// Turning at mid-height and offsetting by half the text width centres the Y title
			// vertically along the left edge.
			graphics.TranslateTransform(0f, bitmap.Height / 2f);
			graphics.RotateTransform(-90f);
			graphics.DrawString(titleY, font, foreBrush, -titleYSize.Width / 2f, 0f);
		}

		private void InitializeControls()
		{
			// Without a calibrator the whole layout is disabled, but the rest still runs.
			if (calibrator == null)
			{
				layoutControl.Enabled = false;
			}
			ChartItems.ErrorMessageCantBeEmpty = str_ErrorMessageCantBeEmpty;
			ChartItems.ErrorMessageCantBeNegative = str_ErrorMessageCantBeNegative;
			ChartItems.ErrorMessageCantBeZero = str_ErrorMessageCantBeZero;
			ChartItems.ErrorMessageSameInputValue = str_ErrorMessageSameInputValue;
			ChartItems.ErrorMessageHasErrors = str_ErrorMessageHasErrors;
			unitLookUp.Properties.NullValuePrompt = str_SelectInput;
			unitLookUp.Properties.DataSource = EnumerateLookUpItems().ToArray();
			// The range ends 30 days from now. It starts MaxIntervalLength before today's
			// midnight, plus one day.
			dateIntervalSelector.DateTimeTo = DateTime.Now.AddDays(30.0);
			dateIntervalSelector.DateTimeFrom = DateTime.Now.Date.Add(-dateIntervalSelector.MaxIntervalLength)
				.AddDays(1.0);
			// A count of 4 is shown as 0.4 by OnCountTrackChanged.
			countTrackBar.EditValue = 4;
			durationTrackBar.EditValue = 60;
			xySeriesAdc.Name = str_SeriesVoltage;
			xySeriesVoltagetoInputs.Name = str_SeriesDataVoltageRatio;
			((Axis2D)xyDiagram.AxisY).Title.Text = str_AxisYAdc;
			((Axis2D)xyDiagram.SecondaryAxesY[0]).Title.Text = str_AxisYRatio;
			UpdateOutputVisibility();
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// The chart is filled before the first automatic tare runs.
			RefreshChart();
			OnAutoTareChanged();
		}

		private void OnAutoUpdateChanged(object sender, EventArgs e)
		{
			// Changes trigger a re-tare only while SelectAllCheck is checked.
			if (SelectAllCheck.Checked)
			{
				OnAutoTareChanged();
			}
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			StartTaringIfConfirmed();
		}

		private void OnCountTrackChanged(object sender, EventArgs e)
		{
			// The label shows the track value divided by ten.
			countLabel.Text = ((double)(int)countTrackBar.EditValue / 10.0).ToString(global::ResourceStrings.Decrypt("έϷؒڔݕѤ", 62898));
			OnAutoTareChanged();
		}

		private void OnDurationTrackChanging(object sender, ChangingEventArgs e)
		{
			if (!(sender is TrackBarControl trackBarControl))
			{
				return;
			}
			double smallChange = trackBarControl.Properties.SmallChange;
			int num = Convert.ToInt32(e.NewValue);
			// Snaps the value to a multiple of SmallChange. With SmallChange 5, a value of 62
			// gives 12.4, which rounds to 12, so 60.
			e.NewValue = Math.Round(num / smallChange) * smallChange;
		}

		private void OnDurationTrackChanged(object sender, EventArgs e)
		{
			durationLabel.Text = durationTrackBar.EditValue.ToString();
			OnAutoTareChanged();
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				dragStarted = false;
				mouseDownLocation = e.Location;
			}
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			Point location = e.Location;
			// Moving more than 6 pixels from the press point counts as a drag. An offset of (4, 5)
			// gives 16 + 25 = 41, which is over 36.
			if (Math.Pow(location.X - mouseDownLocation.X, 2.0) + Math.Pow(location.Y - mouseDownLocation.Y, 2.0) > 36.0)
			{
				dragStarted = true;
			}
			hasSelection = chartControl.IsPointIntoSelection(e.Location);
		}

		private void OnChartMouseUp(object sender, EventArgs e)
		{
			MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
			if (mouseEventArgs.Button != MouseButtons.Left)
			{
				return;
			}
			if (dragStarted)
			{
				return;
			}
			// With Alt held, a click inside the selection sets the time range, and a click
			// anywhere else does nothing.
			if (IsModifierKeyDown(Keys.Alt))
			{
				if (chartControl.IsPointIntoSelection(mouseEventArgs.Location))
				{
					UpdateTimeRangeFromSelection();
				}
				return;
			}
			// Finds the item whose input value is nearest the clicked value and within
			// LineSelectionValueAccuracy. Items without an input are skipped, and on a tie the
			// earlier item wins.
			DiagramCoordinates diagramCoordinates = ((XYDiagram2D)xyDiagram).PointToDiagram(mouseEventArgs.Location);
			double accuracy = chartControl.LineSelectionValueAccuracy;
			double num = double.MaxValue;
			int index = -1;
			for (int i = 0; i < ChartItems.Count; i++)
			{
				ChartTareTableItem chartTareTableItem = ChartItems[i];
				double? result = chartTareTableItem.inputVal;
				if (!result.HasValue)
				{
					continue;
				}
				double num2 = Math.Abs(chartTareTableItem.inputVal.Value - diagramCoordinates.NumericalValue);
				if (num2 < accuracy && num2 < num)
				{
					num = num2;
					index = i;
				}
			}
			if (index == -1)
			{
				return;
			}
			// The item's position in ChartItems is turned into a grid row handle.
			int rowHandle = gridView.GetRowHandle(index);
			// A plain click selects only this row. A Ctrl click toggles it: a selected row is
			// dropped and an unselected one is added.
			if ((ModifierKeys & Keys.Control) != Keys.Control)
			{
				gridView.ClearSelection();
				gridView.FocusedRowHandle = rowHandle;
				gridView.SelectRow(rowHandle);
				gridView.MakeRowVisible(rowHandle);
			}
			else
			{
				gridView.FocusedRowHandle = rowHandle;
				if (gridView.IsRowSelected(rowHandle))
				{
					SelectRelatedRows(rowHandle);
				}
				else
				{
					gridView.SelectRow(rowHandle);
				}
				gridView.MakeRowVisible(rowHandle);
			}
			UpdateSelectedLines();
		}

		private void SelectRelatedRows(int rowHandle)
		{
			// Rows can't be deselected one by one here, so the selection is cleared and every
			// other row is selected again.
			int[] selectedRows = gridView.GetSelectedRows();
			gridView.ClearSelection();
			for (int num = 0; num < selectedRows.Length; num++)
			{
				if (selectedRows[num] != rowHandle)
				{
					gridView.SelectRow(selectedRows[num]);
				}
			}
		}

		private void OnChartMouseClick(object sender, EventArgs e)
		{
			MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
			if (mouseEventArgs.Button != MouseButtons.Left)
			{
				return;
			}
			if (dragStarted)
			{
				return;
			}
			// A click inside the selection adds the averaged step value over its time span and
			// then clears the selection.
			if (chartControl.IsPointIntoSelection(mouseEventArgs.Location))
			{
				DateTime dateTime = (DateTime)chartControl.SelectionStart;
				DateTime dateTime2 = (DateTime)chartControl.SelectionEnd;
				AddOrUpdateTareItem(calibrator.GetStepValueAvg(dateTime, dateTime2));
				chartControl.ClearXSelection();
				return;
			}
			DiagramCoordinates diagramCoordinates = ((XYDiagram2D)xyDiagram).PointToDiagram(mouseEventArgs.Location);
			// Outside any pane there is no argument time, so nothing is added.
			if (diagramCoordinates.Pane != null)
			{
				AddTareItemAt(diagramCoordinates.DateTimeArgument);
			}
		}

		private void OnChartMouseWheel(object sender, MouseEventArgs e)
		{
			// Each wheel turn reapplies the axis zoom settings.
			ApplyAxisZoomSettings();
		}
	}
}
