// Stand-in for DevExpress (not served by NuGet here), added by s4-screens for 036's setup screens: a tree list's view
// info (the bounds of a row's cells, from the row the list shows for the node), a tree list's row filter arguments,
// a tool tip controller's before-show arguments, a tree list's selection event and ClearSelection, an empty node added, an image combo box's items typed (its column filter
// event is never raised: no column filters here), and the drawing namespace the rights panel imports.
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

		/// <summary>Raised when the selected rows change (the list's own selection event).</summary>
		public event EventHandler SelectionChanged
		{
			add => SelectedIndexChanged += value;
			remove => SelectedIndexChanged -= value;
		}

		/// <summary>Raised when a column's filter changes; the stand-in has no column filters, so it is never raised.</summary>
		public event EventHandler ColumnFilterChanged;

		/// <summary>Adds a node under the node of the id (-1: at the root) with its check state.</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId, CheckState checkState)
		{
			var node = AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
			node.CheckState = checkState;
			return node;
		}

		/// <summary>Unselects every node.</summary>
		public void ClearSelection() => Selection.Clear();
	}

	public partial class TreeListSelection
	{
		public void UnselectNode(TreeListNode node) => Remove(node);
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

namespace DevExpress.XtraTab
{
	public partial class XtraTabControl
	{
		/// <summary>The control's padding (a WinForms tab control's own Padding is the tabs' spacing, a point).</summary>
		public new Padding Padding
		{
			get => ((Control)this).Padding;
			set => ((Control)this).Padding = value;
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public partial class TreeListNodes
	{
		/// <summary>Adds an empty node (its values set afterwards).</summary>
		public TreeListNode Add() => Add((object[])null);
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public partial class ImageComboBoxItemCollection
	{
		/// <summary>The item at the index, as the image combo box's item it is.</summary>
		public new ImageComboBoxItem this[int index]
		{
			get => (ImageComboBoxItem)base[index];
			set => base[index] = value;
		}
	}
}

namespace DevExpress.Utils
{
	/// <summary>The tool tip about to show: its text and the bounds of the object it is for.</summary>
	public partial class ToolTipControllerShowEventArgs : EventArgs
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
