/*
 * Lets the user pick a date interval on an XY chart by dragging with the right mouse button, and
 * shades the chart outside that interval. A right-button press anchors the drag, mouse moves
 * stretch the interval from that anchor, and the release (or a move that arrives without the right
 * button) ends it and raises SelectionChanged. Each mouse position is clamped to the X axis whole
 * range before use. Custom painting reads the two bound values on every repaint. Any change of the
 * X axis whole range resets zoom and drops the selection.
 */
namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using DevExpress.XtraCharts;

    public partial class SelectionChartControl : ChartControl
    {
        /// <summary>
        /// Used only by the custom paint handler: the brush shades the unselected parts and the
        /// dashed pen marks each bound.
        /// </summary>
        private readonly SolidBrush fillBrush;
        private readonly Pen borderPen;

        /// <summary>
        /// Painting and the public bound properties read only AxisValue from these lines. Null
        /// means no selection.
        /// </summary>
        private ConstantLine selectionStart;
        private ConstantLine selectionEnd;
        /// <summary>
        /// Clamped date where the current drag began; every move orders the interval around it.
        /// </summary>
        private DateTime lastXValue;
        /// <summary>
        /// True from a right-button press until EndSelection, so moves and releases outside a drag
        /// are ignored.
        /// </summary>
        private bool rightMouseButtonPressed;

        public event EventHandler SelectionChanged;

        public object SelectionStart => this.selectionStart?.AxisValue;
        public object SelectionEnd => this.selectionEnd?.AxisValue;
        private bool AnyXSelection => this.selectionStart != null || this.selectionEnd != null;
        public bool AllowEmptySelection { get; set; }
        public bool IntervalSelected => this.SelectionStart != null && this.SelectionEnd != null;
        /// <summary>
        /// Both bounds must be set before reading this, since it calls Equals on SelectionStart.
        /// </summary>
        public bool IsSelectionEmpty => this.SelectionStart.Equals(this.SelectionEnd);

        public SelectionChartControl()
        {
            this.fillBrush = new SolidBrush(Color.Gray);
            this.borderPen = new Pen(Color.Black, 2)
            {
                DashStyle = DashStyle.Dash,
            };

            if (!this.DesignMode)
            {
                this.EndLoading += this.ChartControlOnEndLoading;
                this.MouseDown += this.SelectionChartControl_MouseDown;
                this.MouseMove += this.SelectionChartControl_MouseMove;
                this.MouseUp += this.SelectionChartControl_MouseUp;
                this.CustomPaint += this.SelectionChartControlOnCustomPaint;

                this.AxisWholeRangeChanged += this.OnAxisWholeRangeChanged;
            }
        }

        private const MouseButtons RightMouseButton = MouseButtons.Right;

        private void SelectionChartControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (!(this.Diagram is XYDiagram diagram)) return;
            if (!IsRightMouseButtonPressed(e.Button)) return;
            // Starting a new drag discards the previous interval, which raises SelectionChanged
            // once before the new one exists.
            if (this.AnyXSelection) this.ClearXSelection();

            var clickPoint = diagram.PointToDiagram(e.Location);
            this.rightMouseButtonPressed = true;
            this.lastXValue = AdjustWithinRange(clickPoint.DateTimeArgument, ((XYDiagram)diagram).AxisX.WholeRange);
            // Both bounds start at the anchor, so the selection is zero-width until the mouse
            // moves.
            this.selectionStart = new ConstantLine(string.Empty)
            {
                AxisValue = this.lastXValue
            };
            this.selectionEnd = new ConstantLine(string.Empty)
            {
                AxisValue = this.lastXValue
            };

            this.Refresh();
        }

        private void SelectionChartControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!(this.Diagram is XYDiagram diagram)) return;
            if (this.rightMouseButtonPressed == false) return;

            // The right button was released without a MouseUp reaching this control, so the drag
            // ends with the bounds it already has.
            if (!IsRightMouseButtonPressed(e.Button))
            {
                this.EndSelection();
                return;
            }

            XYDiagram actualDiagram = (XYDiagram)this.Diagram;
            var mousePoint = actualDiagram.PointToDiagram(e.Location);
            var xValue = AdjustWithinRange(mousePoint.DateTimeArgument, ((XYDiagram)actualDiagram).AxisX.WholeRange);
            // Keeps start <= end whichever way the user drags: anchor 10:00 and mouse 09:00 give
            // 09:00–10:00, mouse 11:00 gives 10:00–11:00. When the two are equal, both blocks give
            // the same result.
            if (xValue <= this.lastXValue)
            {
                this.selectionStart.AxisValue = xValue;
                this.selectionEnd.AxisValue = this.lastXValue;
            }

            if (xValue >= this.lastXValue)
            {
                this.selectionStart.AxisValue = this.lastXValue;
                this.selectionEnd.AxisValue = xValue;
            }

            this.Refresh();
        }

        private void SelectionChartControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (!(this.Diagram is XYDiagram diagram)) return;
            if (this.rightMouseButtonPressed == false) return;
            if (!IsRightMouseButtonPressed(e.Button)) return;

            // A click without dragging leaves equal bounds. Unless empty selections are allowed,
            // they are cleared, and SelectionChanged then fires from the clear and again from
            // EndSelection.
            if (!this.AllowEmptySelection && this.SelectionStart?.Equals(this.SelectionEnd) == true)
            {
                this.ClearXSelection();
            }

            this.EndSelection();
        }

        private void SelectionChartControlOnCustomPaint(object sender, CustomPaintEventArgs e)
        {
            if (!(this.Diagram is XYDiagram diagram)) return;

            // Shades the plot left of the start and right of the end, leaving the chosen interval
            // unshaded.
            if (AnyXSelection)
            {
                var xAxis = ((XYDiagram)diagram).AxisX;
                var fromVisibleDate = (DateTime)xAxis.GetScaleValueFromInternal(xAxis.VisualRange.MinValueInternal);
                var toVisibleDate = (DateTime)xAxis.GetScaleValueFromInternal(xAxis.VisualRange.MaxValueInternal);
                var yVisibleFrom = (double)((XYDiagram)diagram).AxisY.VisualRange.MinValueInternal;
                var yVisibleTo = (double)((XYDiagram)diagram).AxisY.VisualRange.MaxValueInternal;
                // Corners of the visible plot area, each moved one pixel inward.
                var topLeft = ((XYDiagram)diagram).DiagramToPoint(fromVisibleDate, yVisibleTo).Point;
                topLeft.X += 1;
                topLeft.Y += 1;
                var bottomRight = ((XYDiagram)diagram).DiagramToPoint(toVisibleDate, yVisibleFrom).Point;
                bottomRight.X -= 1;
                bottomRight.Y -= 1;
                var selectionBegins = (DateTime)this.selectionStart.AxisValue;
                var selectionEnds = (DateTime)this.selectionEnd.AxisValue;

                // The left shade runs from the left edge to the start. If the start lies right of
                // the view, it covers the whole width and no start line is drawn.
                if (selectionBegins >= fromVisibleDate)
                {
                    var rightPoint = selectionBegins > toVisibleDate ? bottomRight : ((XYDiagram)diagram).DiagramToPoint(selectionBegins, yVisibleFrom).Point;
                    // A zero-width selection gets only its dashed line, with no shading.
                    if (selectionEnds != selectionBegins)
                    {
                        e.Graphics.FillRectangle(this.fillBrush, topLeft.X, topLeft.Y, rightPoint.X - topLeft.X, rightPoint.Y - topLeft.Y);
                    }

                    if (selectionBegins <= toVisibleDate)
                    {
                        e.Graphics.DrawLine(this.borderPen, rightPoint.X, topLeft.Y, rightPoint.X, rightPoint.Y);
                    }
                }

                // Mirrors the start case: the shade runs from the end to the right edge, or covers
                // the whole width when the end lies left of the view.
                if (selectionEnds <= toVisibleDate)
                {
                    var leftPoint = selectionEnds < fromVisibleDate ? topLeft : ((XYDiagram)diagram).DiagramToPoint(selectionEnds, yVisibleTo).Point;
                    if (selectionEnds != selectionBegins)
                    {
                        e.Graphics.FillRectangle(this.fillBrush, leftPoint.X, leftPoint.Y, bottomRight.X - leftPoint.X, bottomRight.Y - leftPoint.Y);
                    }

                    if (selectionEnds >= fromVisibleDate)
                    {
                        e.Graphics.DrawLine(this.borderPen, leftPoint.X, topLeft.Y, leftPoint.X, bottomRight.Y);
                    }
                }
            }
        }

        private void EndSelection()
        {
            this.rightMouseButtonPressed = false;
            this.OnSelectionChanged();
        }

        public void ClearXSelection()
        {
            // With both bounds null, AnyXSelection is false and the paint handler draws nothing.
            selectionStart = selectionEnd = null;
            this.EndSelection();
        }

        protected virtual void OnSelectionChanged()
        {
            this.SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool IsPointIntoSelection(Point point)
        {
            // Bounds are inclusive. An empty or half-set selection contains no point.
            return this.IntervalSelected &&
                   !this.IsSelectionEmpty &&
                   (DateTime)this.SelectionStart <= ((XYDiagram)this.Diagram).PointToDiagram(point).DateTimeArgument &&
                   ((XYDiagram)this.Diagram).PointToDiagram(point).DateTimeArgument <= (DateTime)this.SelectionEnd;
        }

        /// <summary>
        /// Clamps a date to the axis range: a value before MinValue becomes MinValue, one after
        /// MaxValue becomes MaxValue, and others pass through unchanged.
        /// </summary>
        private static DateTime AdjustWithinRange(DateTime value, DevExpress.XtraCharts.Range range)
        {
            if (value < (DateTime)range.MinValue)
            {
                value = (DateTime)range.MinValue;
            }
            else if (value > (DateTime)range.MaxValue)
            {
                value = (DateTime)range.MaxValue;
            }
            return value;
        }

        /// <summary>
        /// Tests a flag, so a press with both left and right buttons held still counts.
        /// </summary>
        private static bool IsRightMouseButtonPressed(MouseButtons buttons) => (buttons & RightMouseButton) == RightMouseButton;

        private void OnAxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            ((XYDiagram)this.Diagram).ResetZoom();
            // The old bounds may lie outside the new range, so the selection is cleared and
            // listeners are told.
            this.ClearXSelection();
        }
    }
}
