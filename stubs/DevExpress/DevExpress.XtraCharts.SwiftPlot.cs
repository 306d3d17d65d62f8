// Stand-in for the SwiftPlot chart surface of DevExpress.XtraCharts (not served by NuGet here): the diagram,
// its panes and axes keep what is set on them and compute coordinates from their visual ranges; nothing is drawn.
// Only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraCharts
{
	public enum ConstantLineTitleAlignment { Near, Far }

	public enum ControlCoordinatesVisibility { Visible, Hidden, Undefined }

	public partial class LineStyle
	{
		/// <summary>The dash of the line (GDI+'s, so that code importing both namespaces names one DashStyle).</summary>
		public System.Drawing.Drawing2D.DashStyle DashStyle { get; set; }
	}

	/// <summary>The caption of a constant line (kept).</summary>
	public class ConstantLineTitle
	{
		public string Text { get; set; }
		public Font Font { get; set; }
		public bool Visible { get; set; }
		public ConstantLineTitleAlignment Alignment { get; set; }
		public Color TextColor { get; set; }
	}

	public partial class ConstantLine
	{
		public ConstantLineTitle Title { get; } = new ConstantLineTitle();
		public LineStyle LineStyle { get; } = new LineStyle();
	}

	public partial class ConstantLineCollection
	{
		public ConstantLine GetConstantLineByName(string name) => this.FirstOrDefault(l => l.Name == name);
	}

	public partial class SeriesPoint
	{
		/// <summary>The argument as given (a date or a number).</summary>
		public object ArgumentValue { get; set; }
		/// <summary>A point without values is empty (a gap in the series).</summary>
		public bool IsEmpty => Values == null || Values.Length == 0;
		public DateTime DateTimeArgument { get => ArgumentValue is DateTime d ? d : DateTime.MinValue; set => ArgumentValue = value; }
		public double NumericalArgument { get => Range.ToInternal(ArgumentValue); set => ArgumentValue = value; }
		public DateTime[] DateTimeValues => (Values ?? new double[0]).Select(v => new DateTime((long)v)).ToArray();
		public string ToolTipHint { get; set; }
	}

	public partial class Series
	{
		/// <summary>The scale of the arguments: as set, or (Auto) a date scale when the first point's argument is a date.</summary>
		public ScaleType ActualArgumentScaleType => ArgumentScaleType != ScaleType.Auto ? ArgumentScaleType
			: Points.Count > 0 && Points[0].ArgumentValue is DateTime ? ScaleType.DateTime : ScaleType.Numerical;
	}

	public abstract partial class AxisBase
	{
		public string Name { get; set; }
		public object Tag { get; set; }
	}

	public partial class DiagramCoordinates
	{
		public AxisBase AxisX { get; internal set; }
		public ScaleType ArgumentScaleType => Argument is DateTime ? ScaleType.DateTime : ScaleType.Numerical;
		public double NumericalArgument => Range.ToInternal(Argument);
	}

	public partial class ControlCoordinates
	{
		public ControlCoordinatesVisibility Visibility { get; internal set; } = ControlCoordinatesVisibility.Visible;
	}

	/// <summary>A two-dimensional diagram: its panes and axes.</summary>
	public abstract class XYDiagram2D : Diagram
	{
		public abstract List<XYDiagramPaneBase> GetAllPanes();
		public abstract IEnumerable<Axis2D> GetAllAxesY();
		public abstract DiagramCoordinates PointToDiagram(Point point);
	}

	public partial class XYDiagram
	{
		public override List<XYDiagramPaneBase> GetAllPanes() => new XYDiagramPaneBase[] { DefaultPane }.Concat(Panes).ToList();
		public override IEnumerable<Axis2D> GetAllAxesY() => new Axis2D[] { AxisY }.Concat(SecondaryAxesY);
		public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();
		public XYDiagramPaneCollection Panes { get; } = new XYDiagramPaneCollection();

		public ControlCoordinates DiagramToPoint(double argument, double value) => ToPoint(argument, value, AxisX, AxisY);
		public ControlCoordinates DiagramToPoint(DateTime argument, DateTime value) => ToPoint(argument.Ticks, value.Ticks, AxisX, AxisY);
		public ControlCoordinates DiagramToPoint(double argument, DateTime value) => ToPoint(argument, value.Ticks, AxisX, AxisY);
		public ControlCoordinates DiagramToPoint(DateTime argument, double value, AxisBase axisX, AxisBase axisY, XYDiagramPaneBase pane) => ToPoint(argument.Ticks, value, axisX ?? AxisX, axisY ?? AxisY);
		public ControlCoordinates DiagramToPoint(double argument, double value, AxisBase axisX, AxisBase axisY, XYDiagramPaneBase pane) => ToPoint(argument, value, axisX ?? AxisX, axisY ?? AxisY);
		public ControlCoordinates DiagramToPoint(DateTime argument, DateTime value, AxisBase axisX, AxisBase axisY, XYDiagramPaneBase pane) => ToPoint(argument.Ticks, value.Ticks, axisX ?? AxisX, axisY ?? AxisY);
		public ControlCoordinates DiagramToPoint(double argument, DateTime value, AxisBase axisX, AxisBase axisY, XYDiagramPaneBase pane) => ToPoint(argument, value.Ticks, axisX ?? AxisX, axisY ?? AxisY);

		/// <summary>The point of the plot area that shows the values on the axes' visual ranges; hidden when outside it.</summary>
		private ControlCoordinates ToPoint(double argument, double value, AxisBase axisX, AxisBase axisY)
		{
			var bounds = PlotBounds;
			double xMin = axisX.VisualRange.MinValueInternal, xMax = axisX.VisualRange.MaxValueInternal;
			double yMin = axisY.VisualRange.MinValueInternal, yMax = axisY.VisualRange.MaxValueInternal;
			double x = xMax == xMin ? bounds.Left : bounds.Left + (argument - xMin) * bounds.Width / (xMax - xMin);
			double y = yMax == yMin ? bounds.Bottom : bounds.Top + (yMax - value) * bounds.Height / (yMax - yMin);
			var point = new Point((int)Math.Round(x), (int)Math.Round(y));
			return new ControlCoordinates(point) { Visibility = bounds.Contains(point) ? ControlCoordinatesVisibility.Visible : ControlCoordinatesVisibility.Hidden };
		}
	}

	/// <summary>An axis of a two-dimensional diagram.</summary>
	public abstract partial class Axis2D : AxisBase
	{
	}

	public class SwiftPlotDiagramAxisX : AxisX
	{
	}

	public abstract class SwiftPlotDiagramAxisYBase : AxisY
	{
	}

	public class SwiftPlotDiagramAxisY : SwiftPlotDiagramAxisYBase
	{
	}

	public class SwiftPlotDiagramSecondaryAxisY : SwiftPlotDiagramAxisYBase
	{
		public SwiftPlotDiagramSecondaryAxisY()
		{
		}

		public SwiftPlotDiagramSecondaryAxisY(string name)
		{
			Name = name;
		}
	}

	public class SwiftPlotDiagramSecondaryAxisYCollection : Collection<SwiftPlotDiagramSecondaryAxisY>
	{
		public SwiftPlotDiagramSecondaryAxisY GetAxisByName(string name) => this.FirstOrDefault(a => a.Name == name);
	}

	/// <summary>A pane of a diagram: where series are shown.</summary>
	public abstract partial class XYDiagramPaneBase
	{
		public string Name { get; set; }
		public bool Visible { get; set; } = true;
	}

	public partial class XYDiagramPane : XYDiagramPaneBase
	{
		public XYDiagramPane()
		{
		}

		public XYDiagramPane(string name)
		{
			Name = name;
		}
	}

	public partial class XYDiagramPaneCollection : Collection<XYDiagramPane>
	{
		public XYDiagramPane GetPaneByName(string name) => this.FirstOrDefault(p => p.Name == name);
	}

	/// <summary>The diagram of swift plot series: its axes, secondary axes and panes.</summary>
	public partial class SwiftPlotDiagram : XYDiagram
	{
		public SwiftPlotDiagram()
		{
			base.AxisX = new SwiftPlotDiagramAxisX();
			base.AxisY = new SwiftPlotDiagramAxisY();
		}

		public new SwiftPlotDiagramAxisX AxisX => (SwiftPlotDiagramAxisX)base.AxisX;
		public new SwiftPlotDiagramAxisY AxisY => (SwiftPlotDiagramAxisY)base.AxisY;
		public new SwiftPlotDiagramSecondaryAxisYCollection SecondaryAxesY { get; } = new SwiftPlotDiagramSecondaryAxisYCollection();
		public override IEnumerable<Axis2D> GetAllAxesY() => new Axis2D[] { AxisY }.Concat(SecondaryAxesY);
	}

	/// <summary>A label of an axis, as a handler draws it.</summary>
	public class AxisLabelItemBase
	{
		public AxisBase Axis { get; protected set; }
		public object AxisValue { get; protected set; }
		/// <summary>The value as a number (a date as its ticks).</summary>
		public double AxisValueInternal => Range.ToInternal(AxisValue);
		public string Text { get; set; }
		public Color TextColor { get; set; }
	}

	public partial class CustomDrawCrosshairEventArgs : EventArgs
	{
	}

	public class ChartScrollEventArgs : EventArgs
	{
	}
}

namespace DevExpress.Charts.Native
{
	/// <summary>A point of a series.</summary>
	public interface IDataPoint
	{
	}
}

namespace DevExpress.XtraBars
{
	/// <summary>A panel where a bar docks outside the form's edges (the charts panel's tree bar).</summary>
	public class StandaloneBarDockControl : BarDockControl
	{
	}

	public partial class Bar
	{
		public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
	}
}
