// Stand-in for DevExpress.XtraCharts (DevExpress is not served by NuGet here): a chart control is a
// panel that keeps its series, titles, diagram and options and raises its events; it paints its series plainly.
// Only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public enum NumericGridAlignment { Ones, Tens, Hundreds, Thousands, Millions, Billions, Custom, CustomInterval = Custom }

	public enum DateTimeGridAlignment { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

	public enum DateTimeMeasureUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

	public enum AggregateFunction { None, Average, Sum, Minimum, Maximum, Count, Histogram, Financial, Custom }

	public enum SeriesAggregateFunction { Default, None, Average, Sum, Minimum, Maximum, Count, Histogram, Financial, Custom }

	public enum ScaleType { Auto, Qualitative, Numerical, DateTime, TimeSpan }

	public enum CrosshairValueSelectionMode { Auto, Hover }

	public enum SeriesSelectionMode { Series, Point, Argument }

	/// <summary>A line across the chart at an axis value (kept; nothing is drawn).</summary>
	public partial class ConstantLine : DevExpress.Charts.Native.IConstantLine, DevExpress.Charts.Native.IAxisValueContainer
	{
		/// <summary>The axis value as a number (a date as its ticks).</summary>
		double DevExpress.Charts.Native.IAxisValueContainer.Value => Range.ToInternal(AxisValue);

		public ConstantLine()
		{
		}

		public ConstantLine(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
		public object AxisValue { get; set; }
		public Color Color { get; set; }
		public bool Visible { get; set; } = true;
	}

	public partial class ConstantLineCollection : Collection<ConstantLine>
	{
		public void AddRange(ConstantLine[] lines)
		{
			foreach (var line in lines)
				Add(line);
		}
	}

	public partial class AxisLabel
	{
		public string TextPattern { get; set; }
		public Font Font { get; set; }
		public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
	}

	public partial class AxisTitle
	{
		public string Text { get; set; }
		public DefaultBoolean Visibility { get; set; }
	}

	public partial class ScrollingOptions
	{
		public bool UseMouse { get; set; } = true;
	}

	/// <summary>A second Y axis of a diagram.</summary>
	public class SecondaryAxisY : AxisY
	{
		public string Name { get; set; }
		public int AxisID { get; set; }
	}

	public class SecondaryAxisYCollection : Collection<SecondaryAxisY>
	{
		public void AddRange(SecondaryAxisY[] axes)
		{
			foreach (var axis in axes)
				Add(axis);
		}
	}

	/// <summary>How a series is drawn: the chart paints a bar view as bars, any other as a line.</summary>
	public abstract class SeriesViewBase
	{
		public Color Color { get; set; }
	}

	/// <summary>Bars side by side: a series' view until another is set.</summary>
	public class SideBySideBarSeriesView : SeriesViewBase
	{
	}

	public class MarkerOptions
	{
		public int Size { get; set; } = 8;
	}

	public partial class LineStyle
	{
		public System.Drawing.Drawing2D.LineJoin LineJoin { get; set; }
		public int Thickness { get; set; } = 2;
	}

	/// <summary>The animation of a series' points (kept).</summary>
	public abstract class SeriesAnimationBase
	{
	}

	public class XYMarkerWidenAnimation : SeriesAnimationBase
	{
		public EasingFunctionBase EasingFunction { get; set; }
	}

	public abstract class EasingFunctionBase
	{
	}

	public class LinearEasingFunction : EasingFunctionBase
	{
	}

	public partial class LineSeriesView : SeriesViewBase
	{
		public SeriesAggregateFunction AggregateFunction { get; set; }
		public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
		public LineStyle LineStyle { get; } = new LineStyle();
		public DefaultBoolean MarkerVisibility { get; set; }
		public SeriesAnimationBase SeriesPointAnimation { get; set; }
		public string AxisYName { get; set; }
	}

	public partial class SeriesPoint : DevExpress.Charts.Native.IDataPoint
	{
		public SeriesPoint()
		{
		}

		public SeriesPoint(object argument, params double[] values)
		{
			Argument = argument?.ToString();
			ArgumentValue = argument;
			Values = values;
		}

		public string Argument { get; set; }
		public double[] Values { get; set; }
		public object Tag { get; set; }
	}

	public class SeriesPointCollection : Collection<SeriesPoint>
	{
		public void AddRange(SeriesPoint[] points)
		{
			foreach (var point in points)
				Add(point);
		}
	}

	public partial class Series
	{
		public Series()
		{
		}

		public Series(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
		public SeriesPointCollection Points { get; } = new SeriesPointCollection();

		public string ArgumentDataMember { get; set; }
		public ScaleType ArgumentScaleType { get; set; }
		public string LegendName { get; set; }
		public string ValueDataMembersSerializable { get; set; }
		public SeriesViewBase View { get; set; } = new SideBySideBarSeriesView();
		public bool Visible { get; set; } = true;
	}

	public partial class SeriesCollection : Collection<Series>
	{
		public void AddRange(Series[] series)
		{
			foreach (var s in series)
				Add(s);
		}
	}

	public class ChartTitle
	{
		public string Text { get; set; }
		public Font Font { get; set; }
		public int Indent { get; set; }
	}

	public class ChartTitleCollection : Collection<ChartTitle>
	{
		public void AddRange(ChartTitle[] titles)
		{
			foreach (var title in titles)
				Add(title);
		}
	}

	public class Legend
	{
		public DefaultBoolean Visibility { get; set; } = DefaultBoolean.Default;

		public string Name { get; set; }
	}

	public class CrosshairOptions
	{
		public bool ShowOnlyInFocusedPane { get; set; } = true;
		public bool ShowGroupHeaders { get; set; } = true;
		public bool ShowCrosshairLabels { get; set; } = true;
		public bool ShowArgumentLine { get; set; } = true;
		public bool HighlightPoints { get; set; } = true;

		public string GroupHeaderPattern { get; set; }
		public CrosshairValueSelectionMode ValueSelectionMode { get; set; }
	}

	public class ToolTipOptions
	{
		public bool ShowForPoints { get; set; } = true;
	}

	public class EmptyChartText
	{
		public string Text { get; set; }
	}

	public partial class GridLines
	{
		public bool Visible { get; set; }
		public bool MinorVisible { get; set; }
	}

	public partial class NumericScaleOptions
	{
		public bool AutoGrid { get; set; } = true;
		public NumericGridAlignment GridAlignment { get; set; }
		public double CustomGridAlignment { get; set; }
		public double GridSpacing { get; set; } = 1;
	}

	public partial class DateTimeScaleOptions
	{
		public bool AutoGrid { get; set; } = true;
		public DateTimeGridAlignment GridAlignment { get; set; }

		public AggregateFunction AggregateFunction { get; set; }
		public DateTimeMeasureUnit MeasureUnit { get; set; }
	}

	/// <summary>A range of an axis: its bounds, as set.</summary>
	public partial class Range
	{
		public object MinValue { get; set; }
		public object MaxValue { get; set; }
		public double SideMarginsValue { get; set; }
		public bool AutoSideMargins { get; set; } = true;

		public void SetMinMaxValues(object minValue, object maxValue)
		{
			MinValue = minValue;
			MaxValue = maxValue;
		}

		/// <summary>The bounds as numbers (a date as its ticks).</summary>
		public double MinValueInternal => ToInternal(MinValue);
		public double MaxValueInternal => ToInternal(MaxValue);
		public bool AlwaysShowZeroLevel { get; set; } = true;

		internal static double ToInternal(object value) => value is DateTime d ? d.Ticks : value == null ? 0 : Convert.ToDouble(value);
	}

	public abstract partial class AxisBase
	{
		public GridLines GridLines { get; } = new GridLines();
		public int MinorCount { get; set; } = 2;
		public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
		public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
		public Range WholeRange { get; } = new Range();
		public Range VisualRange { get; } = new Range();

		public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
		public AxisLabel Label { get; } = new AxisLabel();
		public AxisTitle Title { get; } = new AxisTitle();
		public DefaultBoolean Visibility { get; set; }
		public string VisibleInPanesSerializable { get; set; }

		/// <summary>The axis value of an internal number (a date axis counts ticks).</summary>
		public object GetScaleValueFromInternal(double value) => WholeRange.MinValue is DateTime || VisualRange.MinValue is DateTime ? (object)new DateTime((long)value) : value;
	}

	public class AxisX : Axis2D
	{
	}

	public class AxisY : Axis2D
	{
	}

	public class RectangleIndents
	{
		public int All { get; set; }
	}

	public class Diagram
	{
	}

	public partial class XYDiagram : XYDiagram2D
	{
		public AxisX AxisX { get; protected set; } = new AxisX();
		public AxisY AxisY { get; protected set; } = new AxisY();
		public bool Rotated { get; set; }
		public bool EnableAxisXScrolling { get; set; }
		public bool EnableAxisXZooming { get; set; }
		public bool EnableAxisYScrolling { get; set; }
		public bool EnableAxisYZooming { get; set; }
		public RectangleIndents Margins { get; } = new RectangleIndents();

		public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();
		public ScrollingOptions ScrollingOptions { get; } = new ScrollingOptions();

		/// <summary>Shows the whole range again.</summary>
		public void ResetZoom()
		{
			AxisX.VisualRange.SetMinMaxValues(AxisX.WholeRange.MinValue, AxisX.WholeRange.MaxValue);
			AxisY.VisualRange.SetMinMaxValues(AxisY.WholeRange.MinValue, AxisY.WholeRange.MaxValue);
		}

		/// <summary>Shows the whole range again (the stand-in has one pane).</summary>
		public void ResetZoom(object pane) => ResetZoom();

		/// <summary>The chart that shows the diagram: its client area is the diagram's plot area.</summary>
		internal ChartControl Chart { get; set; }

		private Rectangle PlotBounds => Chart?.ClientRectangle ?? Rectangle.Empty;

		/// <summary>The axis values at a point of the chart (empty outside the plot area), by the visual ranges.</summary>
		public override DiagramCoordinates PointToDiagram(Point point)
		{
			var bounds = PlotBounds;
			if (bounds.Width <= 0 || bounds.Height <= 0 || !bounds.Contains(point))
				return new DiagramCoordinates();
			double xMin = AxisX.VisualRange.MinValueInternal, xMax = AxisX.VisualRange.MaxValueInternal;
			double yMin = AxisY.VisualRange.MinValueInternal, yMax = AxisY.VisualRange.MaxValueInternal;
			double x = xMin + (point.X - bounds.Left) * (xMax - xMin) / bounds.Width;
			double y = yMax - (point.Y - bounds.Top) * (yMax - yMin) / bounds.Height;
			return new DiagramCoordinates(AxisX.GetScaleValueFromInternal(x), y) { AxisX = AxisX, Pane = DefaultPane };
		}

		/// <summary>The point of the chart that shows the argument and value, by the visual ranges.</summary>
		public ControlCoordinates DiagramToPoint(DateTime argument, double value)
		{
			var bounds = PlotBounds;
			double xMin = AxisX.VisualRange.MinValueInternal, xMax = AxisX.VisualRange.MaxValueInternal;
			double yMin = AxisY.VisualRange.MinValueInternal, yMax = AxisY.VisualRange.MaxValueInternal;
			double x = xMax == xMin ? bounds.Left : bounds.Left + (argument.Ticks - xMin) * bounds.Width / (xMax - xMin);
			double y = yMax == yMin ? bounds.Bottom : bounds.Top + (yMax - value) * bounds.Height / (yMax - yMin);
			return new ControlCoordinates(new Point((int)Math.Round(x), (int)Math.Round(y)));
		}
	}

	/// <summary>Axis values at a point of a diagram (empty when the point is outside it).</summary>
	public partial class DiagramCoordinates
	{
		public DiagramCoordinates()
		{
			IsEmpty = true;
		}

		public DiagramCoordinates(object argument, double value)
		{
			Argument = argument;
			NumericalValue = value;
		}

		public bool IsEmpty { get; }
		public object Argument { get; }
		public DateTime DateTimeArgument => Argument is DateTime d ? d : DateTime.MinValue;
		public double NumericalValue { get; }
	}

	/// <summary>A point of the chart control.</summary>
	public partial class ControlCoordinates
	{
		public ControlCoordinates(Point point)
		{
			Point = point;
		}

		public Point Point { get; }
	}

	public class ChartZoomEventArgs : EventArgs
	{
	}

	public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);

	public class AxisRangeChangedEventArgs : EventArgs
	{
	}

	public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);

	/// <summary>Asks which cursor the chart shows; a handler may set another.</summary>
	public class QueryCursorEventArgs : EventArgs
	{
		public QueryCursorEventArgs(Cursor cursor)
		{
			Cursor = cursor;
		}

		public Cursor Cursor { get; set; }
	}

	public delegate void QueryCursorEventHandler(object sender, QueryCursorEventArgs e);

	/// <summary>The graphics the chart is painted on, for a handler to draw over it.</summary>
	public class CustomPaintEventArgs : EventArgs
	{
		public CustomPaintEventArgs(Graphics graphics)
		{
			Graphics = graphics;
		}

		public Graphics Graphics { get; }
	}

	public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);

	public class GanttDiagram : XYDiagram
	{
	}

	public class ChartHitInfo
	{
		public ChartHitInfo(Point hitPoint, SeriesPoint seriesPoint)
		{
			HitPoint = hitPoint;
			SeriesPoint = seriesPoint;
		}

		public Point HitPoint { get; }
		public SeriesPoint SeriesPoint { get; }
		public bool InSeries => SeriesPoint != null;
	}

	public class HotTrackEventArgs : EventArgs
	{
		public HotTrackEventArgs(ChartHitInfo hitInfo)
		{
			HitInfo = hitInfo;
		}

		public ChartHitInfo HitInfo { get; }
		public bool Cancel { get; set; }
	}

	public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);

	/// <summary>A label of an axis: the value it marks and its text, which a handler may change.</summary>
	public class AxisLabelItem : AxisLabelItemBase
	{
		public AxisLabelItem(AxisBase axis, object axisValue, string text)
		{
			Axis = axis;
			AxisValue = axisValue;
			Text = text;
		}
	}

	public class CustomDrawAxisLabelEventArgs : EventArgs
	{
		public CustomDrawAxisLabelEventArgs(AxisLabelItem item)
		{
			Item = item;
		}

		public AxisLabelItem Item { get; }
	}

	public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);

	/// <summary>
	/// A chart: keeps its series, titles, diagram and options. Moving the mouse raises ObjectHotTracked
	/// (with no series point: the plain paint is not hit-tested); a label's text is asked of CustomDrawAxisLabel
	/// through GetAxisLabelText.
	/// </summary>
	public partial class ChartControl : Panel, System.ComponentModel.ISupportInitialize
	{
		private static readonly string[] paletteNames = { "Default", "Office", "Grayscale", "Nature Colors", "Pastel Kit" };

		public SeriesCollection Series { get; } = new SeriesCollection();

		public Series[] SeriesSerializable
		{
			get
			{
				var all = new Series[Series.Count];
				Series.CopyTo(all, 0);
				return all;
			}
			set
			{
				Series.Clear();
				Series.AddRange(value ?? new Series[0]);
			}
		}

		public ChartTitleCollection Titles { get; } = new ChartTitleCollection();
		public Legend Legend { get; } = new Legend();
		public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
		public ToolTipOptions ToolTipOptions { get; } = new ToolTipOptions();
		public EmptyChartText EmptyChartText { get; } = new EmptyChartText();
		public DefaultBoolean ToolTipEnabled { get; set; } = DefaultBoolean.Default;
		public string PaletteName { get; set; } = paletteNames[0];
		private Diagram diagram;

		public ChartControl()
		{
			Diagram = new XYDiagram();
			Series.Owner = this;
			ResizeRedraw = true;
		}

		public Diagram Diagram
		{
			get => diagram;
			set
			{
				diagram = value;
				if (value is XYDiagram xy)
					xy.Chart = this;
			}
		}

		/// <summary>Raised when the diagram is zoomed (the stand-in does not zoom).</summary>
		public event ChartZoomEventHandler Zoom;

		/// <summary>Raised when an axis's whole range changes (the stand-in's ranges change only as set).</summary>
		public event AxisRangeChangedEventHandler AxisWholeRangeChanged;

		/// <summary>Raised as the mouse moves over the chart: the cursor a handler chooses is shown.</summary>
		public event QueryCursorEventHandler QueryCursor;

		/// <summary>Raised after the chart is painted, for handlers to draw over it.</summary>
		public event CustomPaintEventHandler CustomPaint;

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintSeries(e.Graphics);
			CustomPaint?.Invoke(this, new CustomPaintEventArgs(e.Graphics));
		}

		/// <summary>The names PaletteName takes.</summary>
		public string[] GetPaletteNames() => (string[])paletteNames.Clone();

		public event HotTrackEventHandler ObjectHotTracked;

		public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;

		/// <summary>The text a label of the axis shows for the value: its own, or what a CustomDrawAxisLabel handler sets.</summary>
		public string GetAxisLabelText(AxisBase axis, object value)
		{
			var e = new CustomDrawAxisLabelEventArgs(new AxisLabelItem(axis, value, Convert.ToString(value)));
			CustomDrawAxisLabel?.Invoke(this, e);
			return e.Item.Text;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (QueryCursor != null)
			{
				var query = new QueryCursorEventArgs(Cursors.Default);
				QueryCursor(this, query);
				Cursor = query.Cursor;
			}
			ObjectHotTracked?.Invoke(this, new HotTrackEventArgs(new ChartHitInfo(e.Location, null)));
		}

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

		/// <summary>Raised when the chart has been initialized (EndInit).</summary>
		public event EventHandler EndLoading;

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			EndLoading?.Invoke(this, EventArgs.Empty);
		}
	}
}

// For 006's chart managers and diagram controller: the swift plot series view (its axis and pane), a series made for a view, its legend text, an
// axis' tick marks, alignment and the panes it shows in, a pane's size mode and pixel size, and label overlap options
// (all kept; a swift plot series is painted as a line).
namespace DevExpress.XtraCharts
{
	public enum ViewType { Line, SwiftPlot, Pie }

	public enum AxisAlignment { Near, Far, Zero }

	public enum PaneSizeMode { UseWeight, UseSizeInPixels }

	public class ResolveOverlappingOptions
	{
		public bool AllowHide { get; set; } = true;
		public bool AllowRotate { get; set; } = true;
		public bool AllowStagger { get; set; } = true;
	}

	public class Tickmarks
	{
		public bool Visible { get; set; } = true;
		public bool MinorVisible { get; set; } = true;
	}

	public class SwiftPlotSeriesView : SeriesViewBase
	{
		public SwiftPlotDiagramAxisYBase AxisY { get; set; }
		public XYDiagramPaneBase Pane { get; set; }
		public LineStyle LineStyle { get; } = new LineStyle();
		public bool Antialiasing { get; set; }
	}

	public partial class Series
	{
		public Series(string name, ViewType viewType) : this(name)
		{
			if (viewType == ViewType.Line)
				View = new LineSeriesView();
			else if (viewType == ViewType.SwiftPlot)
				View = new SwiftPlotSeriesView();
			else if (viewType == ViewType.Pie)
				View = new PieSeriesView();
		}

		public string LegendText { get; set; }
		public ScaleType ValueScaleType { get; set; }

		public void Dispose() => Points.Clear();
	}

	public abstract partial class Axis2D
	{
		private readonly System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool> paneVisibility = new System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool>();

		public Tickmarks Tickmarks { get; } = new Tickmarks();
		public AxisAlignment Alignment { get; set; }
		public System.Drawing.Color Color { get; set; }
		public StripCollection Strips { get; } = new StripCollection();

		/// <summary>Whether the axis shows in a pane (in every pane until set).</summary>
		public bool GetVisibilityInPane(XYDiagramPaneBase pane) => pane == null || !paneVisibility.TryGetValue(pane, out var visible) || visible;

		public void SetVisibilityInPane(bool visible, XYDiagramPaneBase pane)
		{
			if (pane != null)
				paneVisibility[pane] = visible;
		}
	}

	public partial class XYDiagramPane
	{
		public PaneSizeMode SizeMode { get; set; }
		public int SizeInPixels { get; set; }
	}
}

namespace DevExpress.XtraCharts
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Linq;

	public enum FillMode { Empty, Solid, Gradient, Hatch }

	public class FillOptionsBase
	{
	}

	public class SolidFillOptions : FillOptionsBase
	{
	}

	public class HatchFillOptions : FillOptionsBase
	{
		public System.Drawing.Drawing2D.HatchStyle HatchStyle { get; set; }
		public Color Color2 { get; set; }
	}

	/// <summary>How an area is filled: its mode and the options of that mode (kept).</summary>
	public class RectangleFillStyle
	{
		private FillMode fillMode;

		public FillMode FillMode
		{
			get => fillMode;
			set
			{
				fillMode = value;
				Options = value == FillMode.Hatch ? new HatchFillOptions() : value == FillMode.Solid ? new SolidFillOptions() : new FillOptionsBase();
			}
		}

		public FillOptionsBase Options { get; private set; } = new FillOptionsBase();
	}

	/// <summary>A band of an axis between two values.</summary>
	public class Strip
	{
		public Strip(string name, object minValue, object maxValue)
		{
			Name = name;
			MinLimit = minValue;
			MaxLimit = maxValue;
		}

		public string Name { get; set; }
		public object MinLimit { get; set; }
		public object MaxLimit { get; set; }
		public Color Color { get; set; }
		public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
	}

	public class StripCollection : Collection<Strip>
	{
	}

	public partial class SeriesPoint
	{
		/// <summary>A point with one value of any kind (a date is kept as its ticks, as DateTimeValues reads it).</summary>
		public SeriesPoint(object argument, object value) : this(argument, value is DateTime d ? d.Ticks : Convert.ToDouble(value))
		{
		}
	}

	public partial class ConstantLine
	{
		public ConstantLine(string name, object axisValue) : this(name)
		{
			AxisValue = axisValue;
		}
	}

	public partial class AxisLabel
	{
		public Color TextColor { get; set; }
	}

	public partial class AxisTitle
	{
		public Color TextColor { get; set; }
		public DevExpress.Utils.DefaultBoolean EnableAntialiasing { get; set; }
	}

	public partial class GridLines
	{
		public Color Color { get; set; }
	}

	public partial class ScrollingOptions
	{
		public bool UseTouchDevice { get; set; } = true;
		public bool UseKeyboard { get; set; } = true;
		public bool UseScrollBars { get; set; } = true;
	}

	public partial class NumericScaleOptions
	{
		public double GridOffset { get; set; }
	}

	public partial class DateTimeScaleOptions
	{
		public double GridSpacing { get; set; } = 1;
		public double GridOffset { get; set; }
	}

	public partial class Range
	{
		/// <summary>Whether the range follows the data (kept).</summary>
		public bool Auto { get; set; } = true;
	}

	public partial class SeriesCollection
	{
		/// <summary>Lets the series go (the stand-in's series hold nothing to free).</summary>
		public void Dispose() => Clear();

		/// <summary>The chart that shows the series: painted again when a series comes or all go.</summary>
		internal System.Windows.Forms.Control Owner;

		protected override void InsertItem(int index, Series item)
		{
			base.InsertItem(index, item);
			Owner?.Invalidate();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			Owner?.Invalidate();
		}
	}

	public class ScrollBarOptions
	{
		public bool XAxisScrollBarVisible { get; set; } = true;
		public bool YAxisScrollBarVisible { get; set; }
	}

	public partial class XYDiagramPaneBase
	{
		public ScrollBarOptions ScrollBarOptions { get; } = new ScrollBarOptions();
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
	}

	public class SwiftPlotDiagramSecondaryAxisX : SwiftPlotDiagramAxisX
	{
	}

	public class SwiftPlotDiagramSecondaryAxisXCollection : Collection<SwiftPlotDiagramSecondaryAxisX>
	{
	}

	public partial class SwiftPlotDiagram
	{
		public SwiftPlotDiagramSecondaryAxisXCollection SecondaryAxesX { get; } = new SwiftPlotDiagramSecondaryAxisXCollection();
		/// <summary>The pixels between panes (kept).</summary>
		public int PaneDistance { get; set; } = 10;

		public List<Axis2D> GetAllAxesX() => new Axis2D[] { AxisX }.Concat(SecondaryAxesX).ToList();
		public XYDiagramPane FindPaneByName(string name) => Panes.GetPaneByName(name);
		public SwiftPlotDiagramAxisYBase FindAxisYByName(string name) => AxisY.Name == name ? AxisY : SecondaryAxesY.GetAxisByName(name);
	}

	/// <summary>A crosshair label of a series (the stand-in draws no crosshair; its elements are kept).</summary>
	public partial class CrosshairElement
	{
		public bool Visible { get; set; } = true;
	}

	public class CrosshairGroupHeaderElement
	{
		public bool Visible { get; set; } = true;
	}

	public class CrosshairElementGroup
	{
		public CrosshairGroupHeaderElement HeaderElement { get; } = new CrosshairGroupHeaderElement();
		public List<CrosshairElement> CrosshairElements { get; } = new List<CrosshairElement>();
	}

	public partial class CustomDrawCrosshairEventArgs
	{
		public List<CrosshairElementGroup> CrosshairElementGroups { get; } = new List<CrosshairElementGroup>();
	}

	public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);

	public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);

	/// <summary>A colour of the chart's palette.</summary>
	public class PaletteEntry
	{
		public PaletteEntry(Color color)
		{
			Color = color;
		}

		public PaletteEntry(Color color, Color color2) : this(color)
		{
			Color2 = color2;
		}

		public Color Color { get; }

		/// <summary>The gradient's second colour.</summary>
		public Color Color2 { get; }
	}

	public partial class ChartControl
	{
		private static readonly Color[] paletteColors = { Color.FromArgb(79, 129, 189), Color.FromArgb(192, 80, 77), Color.FromArgb(155, 187, 89), Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 150, 70) };

		/// <summary>The hints shown over the chart.</summary>
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; } = new DevExpress.Utils.ToolTipController();

		public Series GetSeriesByName(string name) => Series.FirstOrDefault(s => s.Name == name);

		/// <summary>
		/// Paints the visible series plainly: each argument a slot across the client area, values scaled from the least
		/// (zero at most) to the greatest (zero at least); a bar view's points as bars side by side with their values over
		/// them (from the first value to the last), any other view's as a line; the series' names along the top and the
		/// arguments below. With no points the empty chart's text is shown.
		/// </summary>
		private void PaintSeries(Graphics g)
		{
			var shown = Series.Where(s => s.Visible && s.Points.Any(p => p.Values?.Length > 0)).ToList();
			var arguments = shown.SelectMany(s => s.Points).Select(p => p.Argument).Distinct().ToList();
			if (shown.Count == 0)
			{
				g.DrawString(EmptyChartText.Text, Font, Brushes.Gray, 4, 4);
				return;
			}
			var values = shown.SelectMany(s => s.Points).Where(p => p.Values?.Length > 0).SelectMany(p => p.Values).ToList();
			double min = Math.Min(0, values.Min()), max = Math.Max(0, values.Max());
			var area = Rectangle.FromLTRB(4, 4 + 2 * Font.Height, ClientSize.Width - 4, ClientSize.Height - 4 - Font.Height);
			float Y(double v) => max == min ? area.Bottom : (float)(area.Bottom - (v - min) * area.Height / (max - min));
			float slot = (float)area.Width / arguments.Count, legendX = 4;
			var bars = shown.Where(s => s.View is SideBySideBarSeriesView).ToList();
			for (int i = 0; i < arguments.Count; i++)
				g.DrawString(arguments[i], Font, Brushes.Black, area.Left + slot * i, area.Bottom + 2);
			for (int i = 0; i < shown.Count; i++)
			{
				var color = shown[i].View?.Color.IsEmpty == false ? shown[i].View.Color : paletteColors[i % paletteColors.Length];
				using (var brush = new SolidBrush(color))
				using (var pen = new Pen(color, 2))
				{
					g.DrawString(shown[i].Name, Font, brush, legendX, 4);
					legendX += g.MeasureString(shown[i].Name + "  ", Font).Width;
					var points = shown[i].Points.Where(p => p.Values?.Length > 0).ToList();
					float bar = slot * 0.8f / Math.Max(bars.Count, 1), x0 = slot * 0.1f + bars.IndexOf(shown[i]) * bar;
					if (!bars.Contains(shown[i]))
					{
						if (points.Count > 1)
							g.DrawLines(pen, points.Select(p => new PointF(area.Left + slot * (arguments.IndexOf(p.Argument) + 0.5f), Y(p.Values[0]))).ToArray());
						continue;
					}
					foreach (var p in points)
					{
						float x = area.Left + slot * arguments.IndexOf(p.Argument) + x0, from = Y(p.Values.Length > 1 ? p.Values[0] : 0), to = Y(p.Values[p.Values.Length - 1]);
						g.FillRectangle(brush, x, Math.Min(from, to), bar, Math.Abs(from - to));
						g.DrawString(p.Values[p.Values.Length - 1].ToString("0.##"), Font, Brushes.Black, x, Math.Min(from, to) - Font.Height);
					}
				}
			}
		}

		/// <summary>The first colours of the palette (one set whatever PaletteName is).</summary>
		public PaletteEntry[] GetPaletteEntries(int count) => Enumerable.Range(0, count).Select(i => new PaletteEntry(paletteColors[i % paletteColors.Length])).ToArray();

		/// <summary>Asked before the crosshair is drawn (never: the stand-in draws none).</summary>
		public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;

		/// <summary>Raised when the diagram is scrolled (the stand-in scrolls by code: never raised).</summary>
		public new event ChartScrollEventHandler Scroll;
	}
}

namespace DevExpress.XtraCharts
{
	public class BorderOptions
	{
		public DevExpress.Utils.DefaultBoolean Visibility { get; set; }
	}

	public partial class ChartControl
	{
		public bool AutoLayout { get; set; } = true;
		public BorderOptions BorderOptions { get; } = new BorderOptions();
		public bool CacheToMemory { get; set; }
	}
}

// for 036's taring form: a chart's data source (its series' points made from the source's items by their argument and
// value members), its series template and selection mode (kept), a line view's Y axis, a crosshair label's footer, the
// pane a diagram point is in, a grid's row indicator (its text), an editor's error icon, a layout item's print options
namespace DevExpress.XtraCharts
{
	public partial class ChartControl
	{
		private object dataSource;

		/// <summary>The items the series show: each series with an argument member gets a point an item (its value members' values).</summary>
		public object DataSource
		{
			get => dataSource;
			set
			{
				dataSource = value;
				foreach (Series series in Series)
				{
					if (string.IsNullOrEmpty(series.ArgumentDataMember) || string.IsNullOrEmpty(series.ValueDataMembersSerializable))
						continue;
					series.Points.Clear();
					if (!(value is System.Collections.IEnumerable items))
						continue;
					string[] valueMembers = series.ValueDataMembersSerializable.Split(';');
					foreach (object item in items)
					{
						object argument = item?.GetType().GetProperty(series.ArgumentDataMember)?.GetValue(item);
						var values = new double[valueMembers.Length];
						bool complete = argument != null;
						for (int i = 0; i < valueMembers.Length && complete; i++)
						{
							object v = item.GetType().GetProperty(valueMembers[i])?.GetValue(item);
							complete = v != null;
							if (complete)
								values[i] = System.Convert.ToDouble(v);
						}
						if (complete)
							series.Points.Add(new SeriesPoint(argument, values));
					}
				}
				Invalidate();
			}
		}

		public SeriesSelectionMode SeriesSelectionMode { get; set; }
		public Series SeriesTemplate { get; } = new Series();
	}

	public partial class LineSeriesView
	{
		/// <summary>The Y axis the view is drawn against (kept; AxisYName names it in the diagram).</summary>
		public Axis2D AxisY { get; set; } = new SecondaryAxisY();
	}

	public class CrosshairLabelElement
	{
		public string HeaderText { get; set; }
		public string FooterText { get; set; }
	}

	public partial class CrosshairElement
	{
		public CrosshairLabelElement LabelElement { get; } = new CrosshairLabelElement();
	}

	public partial class DiagramCoordinates
	{
		/// <summary>The pane the point is in (null outside the diagram).</summary>
		public XYDiagramPaneBase Pane { get; internal set; }
	}
}

namespace DevExpress.XtraCharts
{
	/// <summary>A chart supports a look and feel (its own; its children have none of their own to take it).</summary>
	public partial class ChartControl : DevExpress.LookAndFeel.ISupportLookAndFeel
	{
		bool DevExpress.LookAndFeel.ISupportLookAndFeel.IgnoreChildren => false;
	}
}

// the chart parts and editors the taring form's designer initializes (DevExpress's are ISupportInitialize; nothing to do
// between BeginInit and EndInit here)
namespace DevExpress.XtraCharts
{
	public partial class XYDiagram : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public abstract partial class AxisBase : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public partial class Series : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}

	public partial class LineSeriesView : System.ComponentModel.ISupportInitialize
	{
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }
	}
}

namespace DevExpress.Charts.Native
{
	/// <summary>A constant line of an axis.</summary>
	public interface IConstantLine
	{
	}

	/// <summary>Something that holds an axis value, as a number.</summary>
	public interface IAxisValueContainer
	{
		double Value { get; }
	}
}
