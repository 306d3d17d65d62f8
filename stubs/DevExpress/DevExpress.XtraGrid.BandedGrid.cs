// Stand-in for DevExpress.XtraGrid.Views.BandedGrid (DevExpress is not served by NuGet here): a banded
// view is a grid view whose columns are also grouped under bands (captions over them); the grid shows
// its columns as a plain grid does (a hidden band hides its columns; with column headers off a column
// shows its band's caption as header). Only the members the code calls.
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
		private GridBand ownerBand;

		/// <summary>The band the column stands in; setting it moves the column into that band's columns.</summary>
		public GridBand OwnerBand
		{
			get => ownerBand;
			set
			{
				if (ownerBand == value)
					return;
				ownerBand?.Columns.Remove(this);
				ownerBand = value;
				if (value != null && !value.Columns.Contains(this))
					value.Columns.Add(this);
				View?.OnColumnsChanged();
			}
		}

		/// <summary>The number of rows the column's header spans in its band, and the row it stands in (kept).</summary>
		public int RowCount { get; set; } = 1;
		public int RowIndex { get; set; }
		public bool AutoFillDown { get; set; }

		internal static bool BandShown(GridBand band) => band == null || band.Visible && BandShown(band.ParentBand);
	}

	/// <summary>The columns of a band.</summary>
	public class GridBandColumnCollection : Collection<BandedGridColumn>
	{
		private readonly GridBand band;

		internal GridBandColumnCollection(GridBand band)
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
			base.InsertItem(index, item);
			item.OwnerBand = band;
		}
	}

	/// <summary>A band: a caption over a group of columns (and of child bands).</summary>
	public class GridBand
	{
		public GridBand()
		{
			Columns = new GridBandColumnCollection(this);
			Children = new GridBandCollection(this);
		}

		public string Name { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		private bool visible = true;

		/// <summary>Shows or hides the band's columns.</summary>
		public bool Visible
		{
			get => visible;
			set { visible = value; Columns.FirstOrDefault()?.View?.OnColumnsChanged(); }
		}

		public int VisibleIndex { get; set; }
		public GridBandColumnCollection Columns { get; }
		public GridBandCollection Children { get; }
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public object Tag { get; set; }
		public OptionsBand OptionsBand { get; } = new OptionsBand();
		public DevExpress.XtraGrid.Columns.FixedStyle Fixed { get; set; }
		public System.Drawing.StringAlignment ImageAlignment { get; set; }
		public int ImageIndex { get; set; } = -1;
		public Image Image { get; set; }
		public string ToolTip { get; set; }

		/// <summary>The band this one stands under (null at the top).</summary>
		public GridBand ParentBand { get; internal set; }

		public int MinWidth { get; set; }

		/// <summary>How deep the band stands among bands (0 at the top).</summary>
		public int BandLevel => ParentBand == null ? 0 : ParentBand.BandLevel + 1;
	}

	/// <summary>What the user may change in a banded view (kept).</summary>
	public class BandedGridOptionsCustomization : GridOptionsCustomization
	{
		public bool AllowBandMoving { get; set; } = true;
		public bool AllowChangeBandParent { get; set; }
		public bool AllowChangeColumnParent { get; set; }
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
		private readonly GridBand owner;

		/// <summary>Puts the band at that place among its siblings.</summary>
		public void MoveTo(int newIndex, GridBand band)
		{
			if (Remove(band))
				Insert(System.Math.Min(newIndex, Count), band);
		}

		public GridBandCollection()
		{
		}

		internal GridBandCollection(GridBand owner)
		{
			this.owner = owner;
		}

		public void AddRange(GridBand[] bands)
		{
			foreach (var band in bands)
				Add(band);
		}

		/// <summary>Adds a new band with the caption.</summary>
		public GridBand AddBand(string caption)
		{
			var band = new GridBand { Caption = caption };
			Add(band);
			return band;
		}

		public GridBand AddNew() => AddBand(string.Empty);

		public GridBand Add(string caption) => AddBand(caption);

		protected override void InsertItem(int index, GridBand item)
		{
			item.ParentBand = owner;
			base.InsertItem(index, item);
		}
	}

	/// <summary>The columns of a banded view (each of its bands lists its own).</summary>
	public class BandedGridColumnCollection : GridColumnCollection
	{
		internal BandedGridColumnCollection(BandedGridView view) : base(view)
		{
		}

		public new BandedGridColumn this[string fieldName] => base[fieldName] as BandedGridColumn;

		public new BandedGridColumn this[int index] => (BandedGridColumn)base[index];

		public new BandedGridColumn AddField(string fieldName) => (BandedGridColumn)base.AddField(fieldName);

		/// <summary>A new column with no field (an unbound one).</summary>
		public BandedGridColumn Add() => AddField(string.Empty);

		public new BandedGridColumn AddVisible(string fieldName) => (BandedGridColumn)base.AddVisible(fieldName);

		internal override GridColumn CreateColumn() => new BandedGridColumn();
	}

	public class BandEventArgs : System.EventArgs
	{
		public BandEventArgs(GridBand band)
		{
			Band = band;
		}

		public GridBand Band { get; }
	}

	public delegate void BandEventHandler(object sender, BandEventArgs e);

	public class BandedGridView : GridView
	{
		public GridBandCollection Bands { get; } = new GridBandCollection();

		public new BandedGridColumnCollection Columns => (BandedGridColumnCollection)base.Columns;

		internal override GridOptionsCustomization CreateOptionsCustomization() => new BandedGridOptionsCustomization();

		public new BandedGridOptionsCustomization OptionsCustomization => (BandedGridOptionsCustomization)base.OptionsCustomization;

		internal override GridOptionsView CreateOptionsView(System.Action changed) => new BandedGridOptionsView(changed);

		internal override GridColumnCollection CreateColumnCollection() => new BandedGridColumnCollection(this);

		public new BandedGridHitInfo CalcHitInfo(Point point) => new BandedGridHitInfo(base.CalcHitInfo(point));

		public event BandEventHandler BandWidthChanged;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		public event MouseEventHandler MouseDown;

		internal void RaiseBandWidthChanged(GridBand band) => BandWidthChanged?.Invoke(this, new BandEventArgs(band));

		/// <summary>Draws a column's header again.</summary>
		public void InvalidateColumnHeader(GridColumn column) => GridControl?.Invalidate();

		/// <summary>The height of a row of band headers (kept).</summary>
		public int BandPanelRowHeight { get; set; } = -1;

		public event DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler DragObjectDrop;
		public event DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler DragObjectOver;

		/// <summary>Calculates the group summaries again (no groups here).</summary>
		public void UpdateGroupSummary() { }
	}

	public class AdvBandedGridView : BandedGridView
	{
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>A banded view's display options (the grid view's; a banded view makes this kind).</summary>
	public class BandedGridOptionsView : DevExpress.XtraGrid.Views.Grid.GridOptionsView
	{
		internal BandedGridOptionsView(System.Action changed) : base(changed)
		{
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
	public enum BandedGridHitTest { None, Band, BandEdge, BandPanel, Column, ColumnEdge, ColumnButton, ColumnPanel, RowCell, Row, RowIndicator, EmptyRow }

	public class BandedGridHitInfo : GridHitInfo
	{
		internal BandedGridHitInfo(GridHitInfo info)
		{
			InColumnPanel = info.InColumnPanel;
			InRowCell = info.InRowCell;
			base.Column = info.Column;
			RowHandle = info.RowHandle;
			HitTest = info.InColumnPanel ? BandedGridHitTest.Column : info.InRowCell ? BandedGridHitTest.RowCell : BandedGridHitTest.None;
			Band = (info.Column as BandedGridColumn)?.OwnerBand;
		}

		public BandedGridHitTest HitTest { get; }
		public GridBand Band { get; }
		public new BandedGridColumn Column => base.Column as BandedGridColumn;

		public bool InBandPanel => HitTest == BandedGridHitTest.Band || HitTest == BandedGridHitTest.BandPanel;
	}
}
