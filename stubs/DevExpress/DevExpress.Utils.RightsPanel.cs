// Stand-in members of DevExpress.Utils (DevExpress is not served by NuGet here) that 036's scheme rights panel
// (UsersSchemesRightsPanel) draws its cells with. Only the members the code calls.
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.Utils.Drawing
{
	public partial class GraphicsCache
	{
		public void DrawImage(Image image, int x, int y, int width, int height) => Graphics.DrawImage(image, x, y, width, height);

		public void FillRectangle(Color color, Rectangle r)
		{
			using (var brush = new SolidBrush(color))
				Graphics.FillRectangle(brush, r);
		}

		public void DrawLine(Point a, Point b, Color color, int width)
		{
			using (var pen = new Pen(color, width))
				Graphics.DrawLine(pen, a, b);
		}

		public void DrawRectangle(Rectangle r, Color color, int width)
		{
			using (var pen = new Pen(color, width))
				Graphics.DrawRectangle(pen, r);
		}
	}

	/// <summary>Rectangles centred in bounds.</summary>
	public static class RectangleHelper
	{
		public static Rectangle GetCenteredRectangle(Rectangle bounds, int width, int height)
			=> new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);

		public static Rectangle GetCenteredSquare(Rectangle bounds)
		{
			int side = Math.Min(bounds.Width, bounds.Height);
			return GetCenteredRectangle(bounds, side, side);
		}
	}
}

namespace DevExpress.Utils
{
	public partial class SvgImageCollection
	{
		/// <summary>The image at the index, drawn with the palette.</summary>
		public Image GetImage(int index, DevExpress.Utils.Design.ISvgPaletteProvider palette) => GetImage(images[index].Key, palette);
	}
}

namespace DevExpress.XtraTreeList.ViewInfo
{
	/// <summary>What a tool tip over a tree list's cell is about: the cell's node and column.</summary>
	public class TreeListCellToolTipInfo
	{
		public TreeListCellToolTipInfo(Nodes.TreeListNode node, Columns.TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public Nodes.TreeListNode Node { get; }

		public Columns.TreeListColumn Column { get; }
	}
}

namespace DevExpress.XtraTreeList.ViewInfo
{
	/// <summary>What a tree list shows: its rows by node.</summary>
	public class TreeListViewInfo
	{
		private readonly TreeList treeList;

		public TreeListViewInfo(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public RowsInfoCollection RowsInfo => new RowsInfoCollection(treeList);
	}

	/// <summary>The rows shown: a node's row, or null when the node is not shown.</summary>
	public class RowsInfoCollection
	{
		private readonly TreeList treeList;

		public RowsInfoCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public RowInfo this[TreeListNode node]
		{
			get
			{
				foreach (ListViewItem item in treeList.Items)
					if (item.Tag == node)
						return new RowInfo(item);
				return null;
			}
		}
	}

	/// <summary>A shown row: its bounds and its cells' bounds.</summary>
	public class RowInfo
	{
		public RowInfo(ListViewItem item)
		{
			Bounds = item.Bounds;
			Cells = new List<CellInfo>();
			foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
				Cells.Add(new CellInfo { Bounds = subItem.Bounds });
		}

		public Rectangle Bounds { get; }
		public List<CellInfo> Cells { get; }
	}

	public class CellInfo
	{
		public Rectangle Bounds { get; set; }
	}
}
