// Stand-in for DevExpress (not served by NuGet here), added by s4-screens for 036's setup screens: a tree list's view
// info (the bounds of a row's cells, from the row the list shows for the node), a tree list's row filter arguments,
// a tool tip controller's before-show arguments, and the drawing namespace the rights panel imports.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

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

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>What the list shows (its rows' bounds).</summary>
		public DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo ViewInfo => new DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo(this);
	}

	/// <summary>Asks whether a node's row shows: Visible with Handled set decides it.</summary>
	public class CustomRowFilterEventArgs : EventArgs
	{
		public CustomRowFilterEventArgs(TreeListNode node, object row)
		{
			Node = node;
			Row = row;
			Visible = true;
		}

		public TreeListNode Node { get; }
		public object Row { get; }
		public bool Visible { get; set; }
		public bool Handled { get; set; }
	}
}

namespace DevExpress.Utils
{
	/// <summary>The tool tip about to show: its text and the bounds of the object it is for.</summary>
	public class ToolTipControllerShowEventArgs : EventArgs
	{
		public string ToolTip { get; set; }
		public string Title { get; set; }
		public Rectangle ObjectBounds { get; set; }
		public object SelectedObject { get; set; }
		public SuperToolTip SuperTip { get; set; }
	}
}

namespace DevExpress.Drawing.Native
{
	/// <summary>The drawing helpers (named by the code's usings only).</summary>
	public static class DXNativeDrawing
	{
	}
}
