#nullable enable

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
	#region Using

	using DevExpress.Charts.Native;
	using DevExpress.XtraCharts;
	using System;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	#endregion

	/// <summary>
	/// <see cref="SelectionChartControl"/> that supports <see cref="ConstantLine"/>s selection/draging
	/// </summary>
	public class MovableLineChartControl : SelectionChartControl
	{
		#region Private Fields

		private Boolean isHSplitCursor = false;
		private Boolean isAnyObjectDragging;
		private ConstantLine? selectedConstantLine;
		private DiagramCoordinates? constantLineSelectionStartPoint;
		private Int32 deltaYPosition;
		private Int32 lineSelectionPixelAccuracy = 7;

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if the cursor within a separator
		/// </summary>
		protected Boolean HSplitCursor
		{
			get => this.isHSplitCursor;
			set
			{
				if (this.isHSplitCursor == value)
					return;

				this.isHSplitCursor = value;
				this.Cursor = this.isHSplitCursor ? Cursors.HSplit : Cursors.Default;
			}
		}

		/// <summary>
		/// Pixel accuracy to select lines
		/// </summary>
		public Int32 LineSelectionPixelAccuracy
		{
			get => this.lineSelectionPixelAccuracy;
			set
			{
				this.lineSelectionPixelAccuracy = value;
				this.UpdateLineValueAccuracy();
			}
		}

		/// <summary>
		/// Value accuracy within which to select line
		/// </summary>
		public Double LineSelectionValueAccuracy { get; private set; }

		/// <summary>
		/// Value accuracy that corresponds to one pixel in diagram space (constant)
		/// </summary>
		public Double LineSelectionValueAccuracyPerPixel { get; private set; }

		/// <summary>
		/// Diagram to operate with
		/// </summary>
		private XYDiagram? XYDiagram2D => this.Diagram as XYDiagram;

		/// <summary>
		/// Indicates if any object is dragging
		/// </summary>
		private Boolean IsAnyObjectDragging
		{
			get => this.isAnyObjectDragging;
			set
			{
				this.isAnyObjectDragging = value;
				// Mouse scrolling can only be toggled when an XYDiagram is present.
				var diagram = this.XYDiagram2D;
				if (diagram is not null)
					diagram.ScrollingOptions.UseMouse = !value; // Disable mouse scrolling while dragging
			}
		}

		#endregion

		#region Construction

		/// <summary>
		/// Creates new instance with required options to operate properly by default
		/// </summary>
		public MovableLineChartControl()
		{
			// Going through the property setter also runs UpdateLineValueAccuracy. Here that
			// returns early because there is no handle yet, so the values stay zero until
			// HandleCreated.
			this.LineSelectionPixelAccuracy = 7;

			// In the designer no handlers are attached, so the control never reacts to the mouse
			// or keys there.
			if (this.DesignMode)
				return;

			this.HandleCreated += this.OnHandleCreated;
			this.MouseDown += this.OnMouseDown;
			this.MouseUp += this.OnMouseUp;
			this.MouseMove += this.OnMouseMove;
			this.AxisWholeRangeChanged += this.OnAxisRangeChanged;
			this.QueryCursor += this.OnQueryCursor;
			this.Zoom += this.OnZoom;
			this.KeyDown += this.OnControlPressed;
			this.KeyUp += this.OnControlUnpressed;
		}

		#endregion

		#region Event Handling

		private void OnHandleCreated(Object? sender, EventArgs e) => this.UpdateLineValueAccuracy();
		private void OnZoom(Object sender, ChartZoomEventArgs e) => this.UpdateLineValueAccuracy();
		private void OnAxisRangeChanged(Object sender, AxisRangeChangedEventArgs e) => this.UpdateLineValueAccuracy();

		private void OnMouseDown(Object? sender, MouseEventArgs e)
		{
			if (IsControlKeyPressed())
				return;

			var diagram = this.XYDiagram2D;

			if (diagram is null) // Happens durring serialization
				return;

			var mouseDiagramPosition = diagram.PointToDiagram(e.Location);
			if (mouseDiagramPosition.IsEmpty)
				return;

			// Search for ConstantLine
			this.selectedConstantLine = null;
			var delta = Double.MaxValue;
			foreach (ConstantLine constantLine in diagram.AxisY.ConstantLines)
			{
				var deltaPosition = mouseDiagramPosition.NumericalValue - (Double)constantLine.AxisValue;
				var currentDelta = Math.Abs(deltaPosition);
				// The closest line within the accuracy wins. On a tie the first line found is
				// kept, because the comparison with delta is strict.
				if (currentDelta <= this.LineSelectionValueAccuracy && currentDelta < delta)
				{
					delta = currentDelta;
					// The grab offset is kept in pixels rather than value units, so the line does
					// not jump to the cursor when the drag starts and stays at the same offset
					// after a zoom changes units per pixel.
					this.deltaYPosition = (Int32)(deltaPosition / this.LineSelectionValueAccuracyPerPixel);
					this.selectedConstantLine = constantLine;
				}
			}

			if (this.selectedConstantLine is null)
				return;

			this.constantLineSelectionStartPoint = mouseDiagramPosition;
			this.IsAnyObjectDragging = true;
			this.Capture = true;
			this.HSplitCursor = true;
		}

		private void OnMouseMove(Object? sender, MouseEventArgs e)
		{
			// The position is read before the null check. It stays null when there is no diagram,
			// and the later IsEmpty pattern treats null the same way.
			var mouseDiagramPosition = this.XYDiagram2D?.PointToDiagram(e.Location);

			if (this.XYDiagram2D is null)
				return;

			if (this.IsAnyObjectDragging)
				if ((e.Button & MouseButtons.Left) is 0) // LButton may be released outside - we have to reFix it here
				{
					this.IsAnyObjectDragging = false;
					// Also release captured mouse
					this.Capture = false;
				}

			if (mouseDiagramPosition is not { IsEmpty: false })
			{
				this.HSplitCursor = false;
				return;
			}

			if (this.IsAnyObjectDragging)
			{
				// Start moving the line only after the cursor has left the selection accuracy range
				if (this.constantLineSelectionStartPoint is null || Math.Abs(mouseDiagramPosition.NumericalValue - this.constantLineSelectionStartPoint.NumericalValue) >= this.LineSelectionValueAccuracy)
				{
					this.constantLineSelectionStartPoint = null;
					if (this.selectedConstantLine is not null)
						this.selectedConstantLine.AxisValue = mouseDiagramPosition.NumericalValue - (this.deltaYPosition * this.LineSelectionValueAccuracyPerPixel);
				}
			}

			if (this.IsAnyObjectDragging)
			{
				this.HSplitCursor = true;
				return;
			}

			// Default hints
			if (IsControlKeyPressed())
			{
				this.HSplitCursor = false;
				// This hands the cursor back to the parent's cursor handling once no line is
				// hovered.
				this.OnParentCursorChanged(EventArgs.Empty);
				return;
			}

			// This hover test uses the same value band as MouseDown, so the cursor only shows
			// where a drag could start.
			if (this.XYDiagram2D.AxisY.ConstantLines.FirstOrDefault(isCursorWithinLine) is null)
				this.HSplitCursor = false;
			else
				this.HSplitCursor = true;

			Boolean isCursorWithinLine(IConstantLine e) => Math.Abs(mouseDiagramPosition.NumericalValue - e.Value) <= this.LineSelectionValueAccuracy;
		}

		private void OnMouseUp(Object? sender, MouseEventArgs e)
		{
			this.IsAnyObjectDragging = false;
			// The start point and cursor are only reset if a drag or hover had set the split
			// cursor.
			if (!this.HSplitCursor)
				return;

			this.constantLineSelectionStartPoint = null;
			this.HSplitCursor = false;
		}

		private void OnQueryCursor(Object? sender, QueryCursorEventArgs e)
		{
			if (this.HSplitCursor)
				e.Cursor = Cursors.HSplit;
		}

		private void OnControlPressed(Object? sender, KeyEventArgs e)
		{
			if (!e.Control)
				return;

			var mousePos = this.PointToClient(Control.MousePosition);
			// The cursor has not moved, so a mouse move is raised by hand to update the split
			// cursor at once when the modifier changes.
			this.OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, mousePos.X, mousePos.Y, 0));

		}

		private void OnControlUnpressed(Object? sender, KeyEventArgs e)
		{
			if (e.Control)
				return;

			var mousePos = this.PointToClient(Control.MousePosition);
			this.OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, mousePos.X, mousePos.Y, 0));
		}

		#endregion Event Handling

		#region Not Event Handling Methods

		/// <summary>
		/// Refreshes the <see cref="LineSelectionValueAccuracy"/> and <see cref="LineSelectionValueAccuracyPerPixel"/>
		/// <para/>
		/// Must be called every time when the <see cref="Diagram"/> value axis changes size (which happens on Chart's handle creating or on diagram zooming)
		/// </summary>
		private void UpdateLineValueAccuracy()
		{
			var diagram = this.XYDiagram2D;
			if (diagram is null)  // Happens durring serialization
				return;

			if (!this.IsHandleCreated)
				return;

			// Calculate LineSelectionValueAccuracyPerPixel and LineSelectionValueAccuracy
			var diagramAbsHeight = diagram.AxisY.VisualRange.MaxValueInternal - diagram.AxisY.VisualRange.MinValueInternal;

			// The casts require a DateTime X axis and a numeric Y axis. Other scale types throw
			// here.
			var pointAbsLeftDown = diagram.DiagramToPoint((DateTime)diagram.AxisX.VisualRange.MinValue,
														  (Double)diagram.AxisY.VisualRange.MinValue).Point;

			var pointAbsLeftUp = diagram.DiagramToPoint((DateTime)diagram.AxisX.VisualRange.MinValue, (Double)diagram.AxisY.VisualRange.MaxValue)
									  .Point;
			var pointsAbsHeightInPixels = pointAbsLeftDown.Y - pointAbsLeftUp.Y;
			// Diagram units per screen pixel. Example: a visible Y range of 0..100 drawn 200
			// pixels tall gives 0.5 units per pixel, so the default 7-pixel accuracy gives 3.5
			// units. The result is only right until the range or the size changes, which is why
			// handle creation, zoom and axis range changes all call this.
			this.LineSelectionValueAccuracyPerPixel = diagramAbsHeight / pointsAbsHeightInPixels;
			this.LineSelectionValueAccuracy = this.LineSelectionValueAccuracyPerPixel * this.LineSelectionPixelAccuracy;
		}

		/// <summary>
		/// Indicates if only the Control key is currently pressed
		/// </summary>
		private static Boolean IsControlKeyPressed()
		{
			return Control.ModifierKeys == Keys.Control;
		}
		#endregion Not Event Handling Methods
	}
}
