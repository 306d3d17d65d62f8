// Stand-in for DevExpress.XtraGrid.Views.BandedGrid (DevExpress is not served by NuGet here): a banded
// view is a grid view whose columns are also grouped under bands (captions over them); the grid shows
// its columns as a plain grid does. Only the members the code calls.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridColumn : GridColumn
	{
		public GridBand OwnerBand { get; internal set; }
	}

	public class BandedGridColumnCollection : Collection<BandedGridColumn>
	{
		private readonly GridBand band;

		internal BandedGridColumnCollection(GridBand band)
		{
			this.band = band;
		}

		public void AddRange(BandedGridColumn[] columns)
		{
			foreach (var column in columns)
				Add(column);
		}

		protected override void InsertItem(int index, BandedGridColumn item)
		{
			item.OwnerBand = band;
			base.InsertItem(index, item);
		}
	}

	/// <summary>A band: a caption over a group of columns (and of child bands).</summary>
	public class GridBand
	{
		public GridBand()
		{
			Columns = new BandedGridColumnCollection(this);
		}

		public string Name { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; } = true;
		public int VisibleIndex { get; set; }
		public BandedGridColumnCollection Columns { get; }
		public GridBandCollection Children { get; } = new GridBandCollection();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public object Tag { get; set; }
		public OptionsBand OptionsBand { get; } = new OptionsBand();
	}

	public class OptionsBand
	{
		public bool FixedWidth { get; set; }
		public bool AllowMove { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public bool AllowPress { get; set; } = true;
	}

	public class GridBandCollection : Collection<GridBand>
	{
		public void AddRange(GridBand[] bands)
		{
			foreach (var band in bands)
				Add(band);
		}
	}

	public class BandedGridView : GridView
	{
		public GridBandCollection Bands { get; } = new GridBandCollection();

		public new BandedGridHitInfo CalcHitInfo(Point point) => new BandedGridHitInfo(base.CalcHitInfo(point));
	}

	public class AdvBandedGridView : BandedGridView
	{
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
	public class BandedGridHitInfo : GridHitInfo
	{
		internal BandedGridHitInfo(GridHitInfo info)
		{
			InColumnPanel = info.InColumnPanel;
			InRowCell = info.InRowCell;
			Column = info.Column;
			RowHandle = info.RowHandle;
		}
	}
}
