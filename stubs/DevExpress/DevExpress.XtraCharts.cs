// Stand-in for DevExpress.XtraCharts (DevExpress is not served by NuGet here): a chart control is a
// panel that keeps its series, titles, diagram and options and raises its events; it draws nothing.
// Only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
	public enum NumericGridAlignment { Ones, Tens, Hundreds, Thousands, Millions, Billions, Custom }

	public enum DateTimeGridAlignment { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

	public enum DateTimeMeasureUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

	public enum AggregateFunction { None, Average, Sum, Minimum, Maximum, Count, Histogram, Financial, Custom }

	public enum SeriesAggregateFunction { Default, None, Average, Sum, Minimum, Maximum, Count, Histogram, Financial, Custom }

	public enum ScaleType { Auto, Qualitative, Numerical, DateTime, TimeSpan }

	public enum CrosshairValueSelectionMode { Auto, Hover }

	public enum SeriesSelectionMode { Series, Point, Argument }

	/// <summary>A line across the chart at an axis value (kept; nothing is drawn).</summary>
	public class ConstantLine
	{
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

	public class ConstantLineCollection : Collection<ConstantLine>
	{
		public void AddRange(ConstantLine[] lines)
		{
			foreach (var line in lines)
				Add(line);
		}
	}

	public class AxisLabel
	{
		public string TextPattern { get; set; }
	}

	public class AxisTitle
	{
		public string Text { get; set; }
		public DefaultBoolean Visibility { get; set; }
	}

	public class ScrollingOptions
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

	/// <summary>How a series is drawn (kept; nothing is drawn).</summary>
	public abstract class SeriesViewBase
	{
		public Color Color { get; set; }
	}

	public class MarkerOptions
	{
		public int Size { get; set; } = 8;
	}

	public class LineStyle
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

	public class LineSeriesView : SeriesViewBase
	{
		public SeriesAggregateFunction AggregateFunction { get; set; }
		public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();
		public LineStyle LineStyle { get; } = new LineStyle();
		public DefaultBoolean MarkerVisibility { get; set; }
		public SeriesAnimationBase SeriesPointAnimation { get; set; }
		public string AxisYName { get; set; }
	}

	public class SeriesPoint
	{
		public SeriesPoint()
		{
		}

		public SeriesPoint(object argument, params double[] values)
		{
			Argument = argument?.ToString();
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

	public class Series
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
		public SeriesViewBase View { get; set; } = new LineSeriesView();
		public bool Visible { get; set; } = true;
	}

	public class SeriesCollection : Collection<Series>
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

	public class GridLines
	{
		public bool Visible { get; set; }
		public bool MinorVisible { get; set; }
	}

	public class NumericScaleOptions
	{
		public bool AutoGrid { get; set; } = true;
		public NumericGridAlignment GridAlignment { get; set; }
		public double CustomGridAlignment { get; set; }
		public int GridSpacing { get; set; } = 1;
	}

	public class DateTimeScaleOptions
	{
		public bool AutoGrid { get; set; } = true;
		public DateTimeGridAlignment GridAlignment { get; set; }

		public AggregateFunction AggregateFunction { get; set; }
		public DateTimeMeasureUnit MeasureUnit { get; set; }
	}

	/// <summary>A range of an axis: its bounds, as set.</summary>
	public class Range
	{
		public object MinValue { get; private set; }
		public object MaxValue { get; private set; }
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

	public abstract class AxisBase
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

	public class AxisX : AxisBase
	{
	}

	public class AxisY : AxisBase
	{
	}

	public class RectangleIndents
	{
		public int All { get; set; }
	}

	public class Diagram
	{
	}

	public class XYDiagram : Diagram
	{
		public AxisX AxisX { get; } = new AxisX();
		public AxisY AxisY { get; } = new AxisY();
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
	}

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
	public class AxisLabelItem
	{
		public AxisLabelItem(AxisBase axis, object axisValue, string text)
		{
			Axis = axis;
			AxisValue = axisValue;
			Text = text;
		}

		public AxisBase Axis { get; }
		public object AxisValue { get; }
		public string Text { get; set; }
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
	/// (with no series point: nothing is drawn to hit); a label's text is asked of CustomDrawAxisLabel
	/// through GetAxisLabelText.
	/// </summary>
	public class ChartControl : Panel, System.ComponentModel.ISupportInitialize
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
		public Diagram Diagram { get; set; } = new XYDiagram();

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
			ObjectHotTracked?.Invoke(this, new HotTrackEventArgs(new ChartHitInfo(e.Location, null)));
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
