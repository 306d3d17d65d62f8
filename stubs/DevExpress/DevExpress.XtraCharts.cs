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
	}

	public class CrosshairOptions
	{
		public bool ShowOnlyInFocusedPane { get; set; } = true;
		public bool ShowGroupHeaders { get; set; } = true;
		public bool ShowCrosshairLabels { get; set; } = true;
		public bool ShowArgumentLine { get; set; } = true;
		public bool HighlightPoints { get; set; } = true;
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
	}

	public abstract class AxisBase
	{
		public GridLines GridLines { get; } = new GridLines();
		public int MinorCount { get; set; } = 2;
		public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
		public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
		public Range WholeRange { get; } = new Range();
		public Range VisualRange { get; } = new Range();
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
