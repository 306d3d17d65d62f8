// Stand-in (DevExpress) for 041's tachograph panel and server form: the pie view, a series' bound value and colour members,
// its point and legend label options, a point's own colour, the chart's crosshair switch (all kept; nothing is drawn);
// and a repository item's Enabled, an appearance's image, a label's HTML images, the tree's editing-editor event, a message box with a caption.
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
		/// <summary>A point spanning dates (a Gantt bar), kept as their ticks, as DateTimeValues reads them.</summary>
		public SeriesPoint(object argument, System.DateTime[] dateTimeValues) : this(argument, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(dateTimeValues, d => (double)d.Ticks)))
		{
		}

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

namespace DevExpress.Utils
{
	public partial class AppearanceObject
	{
		/// <summary>The image of ImageList shown beside the text (kept).</summary>
		public int ImageIndex { get; set; } = -1;
		public object ImageList { get; set; }
	}
}

namespace DevExpress.XtraEditors
{
	public partial class LabelControl
	{
		/// <summary>The images an HTML text may name (kept).</summary>
		public object HtmlImages { get; set; }
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>Raised as the focused cell's editor opens, after CustomNodeCellEdit, with the same arguments.</summary>
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
	}
}

namespace DevExpress.XtraEditors
{
	public static partial class XtraMessageBox
	{
		public static System.Windows.Forms.DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption) =>
			System.Windows.Forms.MessageBox.Show(text, caption);
	}
}
