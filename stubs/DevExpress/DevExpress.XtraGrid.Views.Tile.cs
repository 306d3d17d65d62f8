// Stand-in for DevExpress.XtraGrid.Views.Tile (DevExpress is not served by NuGet here): the tile view
// lists its rows as the grid view does (a row a tile) and keeps its tile options, tile template, tile
// table and context buttons (none are drawn); a double click on a row focuses it and raises ItemDoubleClick. Also the
// tile view's column (DevExpress.XtraGrid.Columns) and hit info (Tile.ViewInfo). Only the members the code calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.TableLayout;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Tile.ViewInfo;

namespace DevExpress.XtraGrid.Views.Tile
{
	public enum TileViewLayoutMode { Default, List, Kanban }

	public class TileView : DevExpress.XtraGrid.Views.Grid.GridView
	{
		private TileViewItemClickEventHandler itemDoubleClick;
		private bool hooked;

		public TileView()
		{
		}

		public TileView(GridControl ownerGrid) : base(ownerGrid)
		{
		}

		/// <summary>The columns that play a part in each tile (kept).</summary>
		public TileViewColumnSet ColumnSet { get; } = new TileViewColumnSet();
		public TileViewOptionsTiles OptionsTiles { get; } = new TileViewOptionsTiles();
		public TableColumnDefinitionCollection TileColumns { get; } = new TableColumnDefinitionCollection();
		public TableRowDefinitionCollection TileRows { get; } = new TableRowDefinitionCollection();
		public TileViewItemElementCollection TileTemplate { get; } = new TileViewItemElementCollection();
		public ContextItemCollection ContextButtons { get; } = new ContextItemCollection();

		/// <summary>Raised when a context button of a tile is clicked (none are drawn here).</summary>
		public event ContextItemClickEventHandler ContextButtonClick;

		/// <summary>Raised when a row (tile) of the grid is double-clicked.</summary>
		public event TileViewItemClickEventHandler ItemDoubleClick
		{
			add
			{
				Hook();
				itemDoubleClick += value;
			}
			remove => itemDoubleClick -= value;
		}

		private void Hook()
		{
			if (hooked || GridControl == null)
				return;
			hooked = true;
			GridControl.MouseDoubleClick += (s, e) =>
			{
				var hit = CalcHitInfo(e.Location);
				if (!hit.InItem)
					return;
				FocusedRowHandle = hit.RowHandle;
				itemDoubleClick?.Invoke(this, new TileViewItemClickEventArgs(new TileViewItem(hit.RowHandle)));
			};
		}

		/// <summary>The tile (row) under the point of the grid.</summary>
		public new TileViewHitInfo CalcHitInfo(Point point) => new TileViewHitInfo(base.CalcHitInfo(point).RowHandle);
	}

	public class TileViewColumnSet
	{
		public GridColumn GroupColumn { get; set; }
	}

	/// <summary>How the tiles are sized and laid out (kept; the rows are listed as a grid's).</summary>
	public class TileViewOptionsTiles
	{
		public bool AllowItemHover { get; set; }
		public int ColumnCount { get; set; }
		public Padding GroupTextPadding { get; set; }
		public bool HighlightFocusedTileOnGridLoad { get; set; }
		public int IndentBetweenGroups { get; set; }
		public int IndentBetweenItems { get; set; }
		public Padding ItemPadding { get; set; }
		public Size ItemSize { get; set; }
		public TileViewLayoutMode LayoutMode { get; set; }
		public Orientation Orientation { get; set; }
		public Padding Padding { get; set; }
	}

	/// <summary>An element of the tile template: a column's value placed in the tile (kept).</summary>
	public class TileViewItemElement
	{
		public TileItemElementAppearances Appearance { get; } = new TileItemElementAppearances();
		public GridColumn Column { get; set; }
		public TileItemElementImageOptions ImageOptions { get; } = new TileItemElementImageOptions();
		public bool StretchHorizontal { get; set; }
		public string Text { get; set; }
		public TileItemContentAlignment TextAlignment { get; set; }
		public AnchorAlignment AnchorAlignment { get; set; }
		public int AnchorElementIndex { get; set; } = -1;
	}

	public class TileViewItemElementCollection : Collection<TileViewItemElement>
	{
	}

	/// <summary>A tile: the row it shows.</summary>
	public class TileViewItem
	{
		public TileViewItem(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
	}

	public class TileViewItemClickEventArgs : EventArgs
	{
		public TileViewItemClickEventArgs(TileViewItem item)
		{
			Item = item;
		}

		public TileViewItem Item { get; }
	}

	public delegate void TileViewItemClickEventHandler(object sender, TileViewItemClickEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Tile.ViewInfo
{
	public class TileViewHitInfo
	{
		public TileViewHitInfo(int rowHandle)
		{
			RowHandle = rowHandle;
		}

		public int RowHandle { get; }
		public bool InItem => RowHandle >= 0;
	}
}

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>A column of a tile view.</summary>
	public class TileViewColumn : GridColumn
	{
	}
}
