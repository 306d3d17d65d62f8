/*
 * A DevExpress chart control that lets the user drag with the right mouse button across a
 * date-time X axis to select an interval, then shades the visible plot outside it. Mouse down
 * clamps the pointer's date to the axis whole range and stores it as the anchor and as both
 * bounds. Mouse move reorders the anchor and the current date into start and end. Release ends the
 * drag and may discard a zero-width result. Custom paint draws the shading and dashed boundary
 * lines, and a change of the axis whole range clears the selection.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using DevExpress.Skins;
	using DevExpress.XtraCharts;

	using Range = DevExpress.XtraCharts.Range;

	public class SelectionChartControl : ChartControl
	{
		/// <summary>
		/// Only the right button drives selection; IsButtonPressed checks this flag within the
		/// mask, so other buttons held at the same time still count.
		/// </summary>
		private const MouseButtons SelectionButton = MouseButtons.Right;

		private readonly SolidBrush selectionBrush;
		private readonly Pen selectionPen;
		/// <summary>
		/// Both lines are null when there is no selection and are created together on mouse down;
		/// their AxisValue holds the DateTime bounds, with start never later than end after a move.
		/// </summary>
		private ConstantLine selectionStartLine;
		private ConstantLine selectionEndLine;
		/// <summary>
		/// Date where the drag began, clamped to the axis whole range; dragging left of it makes it
		/// the end bound instead of the start.
		/// </summary>
		private DateTime anchorDate;
		/// <summary>
		/// True only from a right-button press until release, or until a move arrives without the
		/// button, and gates the move and up handlers.
		/// </summary>
		private bool isSelecting;
		private bool allowEmptySelection;

		public event EventHandler SelectionChanged;

		public object SelectionStart
		{
			get
			{
				var selectionMarker = selectionStartLine;

				return selectionMarker != null ? selectionMarker.AxisValue : default;
			}
		}

		public object SelectionEnd
		{
			get
			{
				var selectionMarker = selectionEndLine;

				return selectionMarker != null ? selectionMarker.AxisValue : default;
			}
		}

		private bool IsSelectionActive => selectionStartLine != null || selectionEndLine != null;

		public bool AllowEmptySelection
		{
			get => allowEmptySelection;

			set => allowEmptySelection = value;
		}

		/// <summary>
		/// Both bounds are set or cleared together, so this is true for any existing selection,
		/// including a zero-width one.
		/// </summary>
		public bool IntervalSelected => SelectionStart != null && SelectionEnd != null;

		/// <summary>
		/// Return true if selection is undefined (line) or empty ( interval)
		/// </summary>
		public bool IsSelectionEmpty
        {
            get
            {
            	return SelectionStart.Equals(SelectionEnd);
            }
        }

		public SelectionChartControl()
		{
			selectionBrush = new SolidBrush(Color.Gray);
			selectionPen = new Pen(Color.Black, 2) { DashStyle = DashStyle.Dash };

			if (DesignMode == false)
			{
				EndLoading += HandleEndLoading;

				MouseDown += HandleMouseDown;
				MouseMove += HandleMouseMove;
				CustomPaint += HandleCustomPaint;
				MouseUp += HandleMouseUp;
				AxisWholeRangeChanged += HandleAxisWholeRangeChanged;
			}
		}

		private void HandleEndLoading(object sender, EventArgs e)
		{
			var skin = CommonSkins.GetSkin(LookAndFeel);

			// Shading takes the skin's disabled-text color at alpha 70 of 255 so the series stays
			// visible beneath it, and the pen takes the opaque control-text color, replacing the
			// constructor defaults once the skin is known.
			selectionBrush.Color = Color.FromArgb(70, skin.Colors[CommonColors.DisabledText]);
			selectionPen.Color = Color.FromArgb(255, skin.Colors[CommonColors.ControlText]);
		}

		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			var diagram = Diagram;

			if (diagram is XYDiagram)
			{
				var xyDiagram = (XYDiagram)Diagram;

				if (IsButtonPressed(e.Button))
				{
					// If new selection needs to be started then any existed constant lines are to be removed
					if (IsSelectionActive)
					{
						// ClearXSelection raises SelectionChanged, so a new press over an existing
						// selection first reports the clear.
						ClearXSelection();
					}

					var coords = xyDiagram.PointToDiagram(e.Location);

					anchorDate = GetDateConstrainedByRange(coords.DateTimeArgument, xyDiagram.AxisX.WholeRange);
					selectionStartLine = new ConstantLine(string.Empty)
					{
						AxisValue = anchorDate
					};
					selectionEndLine = new ConstantLine(string.Empty) { AxisValue = anchorDate };
					isSelecting = true;

					// Refresh repaints immediately, so the zero-width marker appears at once.
					this.Refresh();
				}
			}
		}

		private void HandleMouseMove(object sender, MouseEventArgs e)
		{
			var diagram = Diagram;

			if (diagram is XYDiagram)
			{
				var xyDiagram = (XYDiagram)Diagram;

				if (isSelecting)
				{
					// A move without the right button means the release was not seen here; the
					// drag ends, keeping the current bounds, and subscribers are notified.
					if (IsButtonPressed(e.Button) == false)
					{
						Reset();

						return;
					}
					else
					{
						var coords = xyDiagram.PointToDiagram(e.Location);
						var valueInRange = GetDateConstrainedByRange(coords.DateTimeArgument, xyDiagram.AxisX.WholeRange);

						// Anchor 10:00 and pointer 09:30 give start 09:30 and end 10:00; pointer
						// 10:30 gives start 10:00 and end 10:30; an equal value takes the else
						// branch, giving start and end both at the anchor.
						if (valueInRange > anchorDate)
						{
							selectionEndLine.AxisValue = valueInRange;
							selectionStartLine.AxisValue = anchorDate;
						}
						else
						{
							selectionStartLine.AxisValue = valueInRange;
							selectionEndLine.AxisValue = anchorDate;
						}
					}

					this.Refresh();
				}
			}
		}

		private void HandleCustomPaint(object sender, CustomPaintEventArgs e)
		{
			var diagram = Diagram;

			if (diagram is XYDiagram)
			{
				var xyDiagram = (XYDiagram)Diagram;

				// Draw selection
				if (IsSelectionActive)
				{
					// The visible X range as dates and the Y range as doubles give the plot
					// corners: startPoint top-left (min date, max value), endPoint bottom-right.
					var minDate = (DateTime)xyDiagram.AxisX.GetScaleValueFromInternal(xyDiagram.AxisX.VisualRange.MinValueInternal);
					var maxDate = (DateTime)xyDiagram.AxisX.GetScaleValueFromInternal(xyDiagram.AxisX.VisualRange.MaxValueInternal);
					var minValue = (double)xyDiagram.AxisY.VisualRange.MinValueInternal;
					var maxValue = (double)xyDiagram.AxisY.VisualRange.MaxValueInternal;
					var start = (DateTime)selectionStartLine.AxisValue;
					var end = (DateTime)selectionEndLine.AxisValue;

					var startPoint = xyDiagram.DiagramToPoint(minDate, maxValue).Point;
					var endPoint = xyDiagram.DiagramToPoint(maxDate, minValue).Point;

					// Keep the shading inside the diagram borders
					startPoint.X += 1;
					startPoint.Y += 1;
					endPoint.X -= 1;
					endPoint.Y -= 1;

					// Shade the part before the selection
					if (start >= minDate)
					{
						// If start lies right of the visible range, everything up to the
						// bottom-right corner is shaded; otherwise the shading stops at start's x,
						// where the boundary line is drawn only while start is visible.
						var secondPoint = (start > maxDate)
							? endPoint
							: xyDiagram.DiagramToPoint(start, minValue).Point;

						// A zero-width selection shades nothing and shows only its boundary line.
						if (start != end)
						{
							e.Graphics.FillRectangle(selectionBrush, startPoint.X, startPoint.Y, secondPoint.X - startPoint.X, secondPoint.Y - startPoint.Y);
						}

						if (start <= maxDate)
						{
							e.Graphics.DrawLine(selectionPen, secondPoint.X, startPoint.Y, secondPoint.X, secondPoint.Y);
						}
					}

					// Shade the part after the selection
					if (end <= maxDate)
					{
						// Mirror of the left side: if end lies left of the visible range, shading
						// starts at the top-left corner and covers the whole plot.
						var thirdPoint = (end < minDate)
							? startPoint
							: xyDiagram.DiagramToPoint(end, maxValue).Point;

						if (start != end)
						{
							e.Graphics.FillRectangle(selectionBrush, thirdPoint.X, thirdPoint.Y, endPoint.X - thirdPoint.X, endPoint.Y - thirdPoint.Y);
						}

						if (end >= minDate)
						{
							e.Graphics.DrawLine(selectionPen, thirdPoint.X, startPoint.Y, thirdPoint.X, endPoint.Y);
						}
					}
				}
			}
		}

		private void HandleMouseUp(object sender, MouseEventArgs e)
		{
			var diagram = Diagram;

			if (diagram is XYDiagram)
			{
				if (isSelecting && IsButtonPressed(e.Button))
				{
					// Unless AllowEmptySelection is set, a zero-width drag is cleared on release;
					// ClearXSelection then raises SelectionChanged, and Reset raises it again.
					if (IsSelectionDitched())
					{
						ClearXSelection();
					}

					Reset();
				}
			}
		}

		private bool IsSelectionDitched()
		{
			var selectionStart = SelectionStart;

			var result = AllowEmptySelection == false
				&& selectionStart != null
				&& selectionStart.Equals(SelectionEnd);

			return result;
		}

		private void HandleAxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs e)
		{
			((XYDiagram)Diagram).ResetZoom(null);

			// A selection made against the old range is dropped after the zoom is reset.
			ClearXSelection();
		}

		/// <summary>
		/// Ends the drag and notifies subscribers but keeps the bounds; ClearXSelection also nulls
		/// them.
		/// </summary>
		private void Reset()
		{
			isSelecting = false;
			OnSelectionChanged();
		}

		public void ClearXSelection()
		{
			selectionStartLine = selectionEndLine = null;
			Reset();
		}

		protected virtual void OnSelectionChanged()
		{
			var eventHandler = SelectionChanged;
			
			if (eventHandler == null)
			{
				return;
			}

			eventHandler(this, EventArgs.Empty);
		}

		/// <summary>
		/// IsPointIntoSelection
		/// </summary>
		/// <param name="point"></param>
		/// <returns>True if point is into current selection</returns>
		public bool IsPointIntoSelection(Point point)
		{
			// The point is converted to a date and compared inclusively against both bounds; with
			// no selection or a zero-width one, the result is false.
			if (IntervalSelected)
			{
				if (IsSelectionEmpty == false)
				{
					var selStart = (DateTime)SelectionStart;
					var selEnd = (DateTime)SelectionEnd;
					var diagCoord = ((XYDiagram)Diagram).PointToDiagram(point);
					
					if((selStart <= diagCoord.DateTimeArgument) 
						&&(diagCoord.DateTimeArgument <= selEnd))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Clamps to the range ends, which are cast to DateTime. With a range of 08:00–18:00, 07:00
		/// becomes 08:00, 19:00 becomes 18:00 and 12:00 is unchanged.
		/// </summary>
		private static DateTime GetDateConstrainedByRange(DateTime date, Range range)
		{
			if (date < (DateTime)range.MinValue)
			{
				date = (DateTime)range.MinValue;
			}
			else if (date > (DateTime)range.MaxValue)
			{
				date = (DateTime)range.MaxValue;
			}
			return date;
		}

		/// <summary>
		/// Determines is button pressed
		/// Uses bit mask 0x200000
		/// </summary>
		/// <param name="buttons">Buttons variable to test</param>
		/// <returns>True if RIGHT mouse button is pressed</returns>
		private static bool IsButtonPressed(MouseButtons buttons) => (buttons & SelectionButton) == SelectionButton;
	}
}
