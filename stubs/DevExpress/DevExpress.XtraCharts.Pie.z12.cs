// Stand-in (DevExpress.XtraCharts) for 041's tachograph panel: the pie view, a series' bound value and colour members,
// its point and legend label options, a point's own colour, the chart's crosshair switch (all kept; nothing is drawn);
// and a repository item's Enabled.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraCharts
{
	public enum NumericFormat { General, Number, Currency, Percent, Scientific, FixedPoint }

	public enum PointView { Values, Argument, ArgumentAndValues, SeriesName, Undefined }

	public class PieSeriesView : SeriesViewBase, System.ComponentModel.ISupportInitialize
	{
		public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();

		public void BeginInit() { }

		public void EndInit() { }
	}

	public class NumericOptions
	{
		public NumericFormat Format { get; set; }
		public int Precision { get; set; } = 2;
	}

	public class PointOptions
	{
		public PointView PointView { get; set; }
		public NumericOptions ValueNumericOptions { get; } = new NumericOptions();
	}

	public class ValueDataMemberCollection : List<string>
	{
	}

	public partial class Series
	{
		public ValueDataMemberCollection ValueDataMembers { get; } = new ValueDataMemberCollection();
		public string ColorDataMember { get; set; }
		public PointOptions PointOptions { get; } = new PointOptions();
		public PointOptions LegendPointOptions { get; } = new PointOptions();
	}

	public partial class SeriesPoint
	{
		public Color Color { get; set; }
	}

	public partial class ChartControl
	{
		public DevExpress.Utils.DefaultBoolean CrosshairEnabled { get; set; }
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public bool Enabled { get; set; } = true;
	}
}
