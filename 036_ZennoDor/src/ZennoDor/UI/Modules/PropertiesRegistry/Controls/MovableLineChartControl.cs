/*
 * Lets the user drag the chart's horizontal Y-axis constant lines with the mouse while Ctrl alone
 * is held. A Ctrl+mouse down picks the nearest constant line within a pixel tolerance, converted
 * to axis units. Each later mouse move sets that line's AxisValue, keeping the cursor's original
 * offset from the line, and mouse up releases it. The tolerance is recalculated from the visible Y
 * range and its pixel height on handle creation, zoom and axis range changes. Pressing or
 * releasing Ctrl replays a mouse move, so the split cursor updates without the mouse moving.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.Charts.Native;
using DevExpress.Utils;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    public class MovableLineChartControl : ZennoDor.UI.Modules.PropertiesRegistry.Controls.SelectionChartControl
    {
        private bool _IsMouseButtonDown;
        private DevExpress.XtraCharts.ConstantLine _SelectedLine;
        /// <summary>
        /// Offset between the click and the chosen line, stored in whole pixels and converted back
        /// to axis units on each drag step.
        /// </summary>
        private int _DeltaYpx;
        /// <summary>
        /// Press position, kept only until the pointer has moved at least
        /// LineSelectionValueAccuracy, so small jitter right after the click does not shift the
        /// line.
        /// </summary>
        private DevExpress.XtraCharts.DiagramCoordinates _DownPoint;
        private int _LineSelectionPixelAccuracy;
        private bool _ManageCursors;
        /// <summary>
        /// Cursor is reassigned only when the flag actually changes, so repeated mouse moves do not
        /// keep setting it.
        /// </summary>
        protected bool HSplitCursor
        {
            get => _ManageCursors;
            set
            {
                if (_ManageCursors == value)
                    return;
                _ManageCursors = value;
                Cursor = (value ? Cursors.HSplit : Cursors.Default);
            }
        }
        public int LineSelectionPixelAccuracy
        {
            get => _LineSelectionPixelAccuracy;
            set
            {
                _LineSelectionPixelAccuracy = value;
                CalcSelectionAccuracies();
            }
        }
        public double LineSelectionValueAccuracy { get; private set; }
        public double LineSelectionValueAccuracyPerPixel { get; private set; }
        private DevExpress.XtraCharts.XYDiagram diagram => Diagram as DevExpress.XtraCharts.XYDiagram;
        /// <summary>
        /// Mouse scrolling of the diagram is switched off while a line is held, so the drag does
        /// not also pan the chart.
        /// </summary>
        private bool IsMouseButtonDown
        {
            get => _IsMouseButtonDown;
            set
            {
                _IsMouseButtonDown = value;
                if (diagram != null)
                    diagram.ScrollingOptions.UseMouse = (!value);
            }
        }

        public MovableLineChartControl()
        {
            // Nothing is computed here because the handle does not exist yet; the real values
            // arrive through the HandleCreated handler.
            LineSelectionPixelAccuracy = 7;
            if (DesignMode) /* Event handlers are not attached at design time: they crash the designer on property change */
                return;
            HandleCreated+= CalcSelectionAccuracies;
            Zoom+= CalcSelectionAccuracies;
            QueryCursor+= _QueryCursor;
            AxisWholeRangeChanged+= CalcSelectionAccuracies;
            MouseMove += m_MouseMove;
            MouseDown += _MouseDown;
            MouseUp += _MouseUp;
            KeyDown += _KeyDown;
            KeyUp += _KeyUp;
        }
        private void CalcSelectionAccuracies(object _, EventArgs __)
        {
            CalcSelectionAccuracies();
        }
        private void CalcSelectionAccuracies(object _, ChartZoomEventArgs __)
        {
            CalcSelectionAccuracies();
        }
        private void CalcSelectionAccuracies(object _, AxisRangeChangedEventArgs __)
        {
            CalcSelectionAccuracies();
        }

        private void _MouseDown(object _, MouseEventArgs args)
        {
            // IsRunKeyCombination needs Ctrl with no other modifier, so Ctrl+Shift does not start
            // a drag.
            if( !IsRunKeyCombination( Keys.Control) || diagram == null )
                return;
            var p = diagram.PointToDiagram(args.Location);
            if( p.IsEmpty )
                return;
            _SelectedLine = null;
            var lowestDiff = double.MaxValue;
            // Keeps the line closest to the click and selects it only if it lies within the value
            // tolerance. If even the nearest line is farther away, nothing is selected.
            foreach (ConstantLine i in diagram.AxisY.ConstantLines)
            {
                var yDiff = p.NumericalValue - (double)i.AxisValue;
                var absDiff = Math.Abs( yDiff );
                if (absDiff < lowestDiff)
                {
                    lowestDiff = absDiff;
                    if ( absDiff <= LineSelectionValueAccuracy )
                    {
                        // Example: click at 10.3, line at 10.0, 0.1 units per pixel gives yDiff
                        // 0.3 and a stored 3 px. The line later follows at the pointer value minus
                        // 0.3.
                        _DeltaYpx = (int)(yDiff / LineSelectionValueAccuracyPerPixel);
                        _SelectedLine = i;
                    }
                }
            }
            if ( _SelectedLine == null )
                return;
            _DownPoint = p;
            IsMouseButtonDown = true;
            // Capturing the mouse keeps move and up events coming when the pointer leaves the
            // control mid-drag.
            Capture = true;
            HSplitCursor = true;
        }
        private void m_MouseMove(object _, MouseEventArgs args)
        {
            if( diagram == null )
                return;

            if( IsMouseButtonDown )
            {
                // Ends the drag if the left button was released without a MouseUp reaching this
                // control.
                if ((args.Button & MouseButtons.Left) == 0)
                {
                    IsMouseButtonDown = false;
                    Capture = false;
                }
            }
            var hitP = diagram.PointToDiagram(args.Location);
            if (hitP.IsEmpty)
            {
                HSplitCursor = false;
                return;
            }
            if (IsMouseButtonDown)
            {
                if (_DownPoint == null ||
                    Math.Abs(hitP.NumericalValue - _DownPoint.NumericalValue) >= LineSelectionValueAccuracy)
                {
                    _DownPoint = null;
                    if (_SelectedLine != null)
                        _SelectedLine.AxisValue = (double)hitP.NumericalValue - (_DeltaYpx * LineSelectionValueAccuracyPerPixel);
                }
            }

            //Change cursor
            if (IsMouseButtonDown)
            {
                HSplitCursor = true;
                return;
            }

            //Change cursor if mouse hover some constant line
            if (IsRunKeyCombination(Keys.Control))
            {
                // Hovering within tolerance of any constant line with Ctrl held shows the split
                // cursor, hinting that the line can be grabbed.
                if (diagram.AxisY.ConstantLines.FirstOrDefault((IConstantLine l)
                    => Math.Abs(hitP.NumericalValue - ((IAxisValueContainer)l).Value) <= LineSelectionValueAccuracy) != null)
                {
                    HSplitCursor = true;
                    return;
                }
                HSplitCursor = false;
                return;
            }

            HSplitCursor = false;
            OnParentCursorChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Runs for any button and clears the selection whether or not a drag was in progress.
        /// </summary>
        private void _MouseUp(object _, MouseEventArgs __)
        {
            IsMouseButtonDown = false;
            _SelectedLine = null;
            Capture = false;
        }

        private void _QueryCursor(object _, QueryCursorEventArgs args)
        {
            // The chart's own cursor request is overridden only while the split cursor is active.
            if (HSplitCursor)
                args.Cursor = Cursors.HSplit;
        }

        private void _KeyDown(object _, KeyEventArgs args)
        {
            // Only a key press that leaves Ctrl down re-runs the hover check at the current
            // pointer position.
            if (!args.Control)
                return;

            var _P = PointToClient(MousePosition);
            OnMouseMove(new MouseEventArgs(MouseButtons, 0, _P.X, _P.Y, 0));
        }
        private void _KeyUp(object _, KeyEventArgs args)
        {
            // Runs only after Ctrl is released, so the hover check clears the split cursor.
            if (args.Control)
                return;

            var _P = PointToClient(MousePosition);
            OnMouseMove(new MouseEventArgs(MouseButtons, 0, _P.X, _P.Y, 0));
        }

        private void CalcSelectionAccuracies()
        {
            // Without a handle, the diagram cannot map values to pixels, so the previous
            // accuracies are kept.
            if (diagram == null || !IsHandleCreated)
                return;
            // Both points use the left end of the X range, which is cast to DateTime, so an X axis
            // of another scale type makes the cast throw. Example: a Y range of 0 to 100 over 400
            // px gives 0.25 units per pixel, and a 7 px tolerance gives 1.75.
            double yDiagramSize = diagram.AxisY.VisualRange.MaxValueInternal - diagram.AxisY.VisualRange.MinValueInternal;
            DevExpress.XtraCharts.ControlCoordinates c = diagram.DiagramToPoint((DateTime)diagram.AxisX.VisualRange.MinValue, (double)diagram.AxisY.VisualRange.MinValue);
            DevExpress.XtraCharts.ControlCoordinates d = diagram.DiagramToPoint((DateTime)diagram.AxisX.VisualRange.MinValue, (double)diagram.AxisY.VisualRange.MaxValue);
            System.Drawing.Point p1 = c.Point;
            System.Drawing.Point p2 = d.Point;
            int ypx = p1.Y - p2.Y;
            LineSelectionValueAccuracyPerPixel = yDiagramSize / ypx;
            LineSelectionValueAccuracy = LineSelectionValueAccuracyPerPixel * LineSelectionPixelAccuracy;
        }
        private static bool IsRunKeyCombination( Keys k)
        {
            return Control.ModifierKeys == k;
        }
    }
}
