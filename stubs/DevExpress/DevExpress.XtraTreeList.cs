// Stand-in for DevExpress.XtraTreeList (DevExpress is not served by NuGet here): a tree list is a
// ListView in details view that lists the nodes under expanded parents, indented by level, with a
// value per column. No skins or painting; only the members the code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
	public class TreeList : ListView, ISupportInitialize
	{
		private int nextId;
		private int updateLevel;

		public TreeList()
		{
			View = View.Details;
			FullRowSelect = true;
			Columns = new TreeListColumnCollection(this);
			Nodes = new TreeListNodes(this, null);
		}

		public new TreeListColumnCollection Columns { get; }

		public TreeListNodes Nodes { get; }

		/// <summary>Adds a node under parentNode (or at the root); an object[] gives its values column by column.</summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			var node = new TreeListNode(nextId++, this);
			if (nodeData is object[] values)
				for (int i = 0; i < values.Length && i < Columns.Count; i++)
					node.SetValue(Columns[i], values[i]);
			(parentNode?.Nodes ?? Nodes).Add(node);
			return node;
		}

		public void BeginUpdate() => updateLevel++;

		public void EndUpdate()
		{
			if (updateLevel > 0)
				updateLevel--;
			RefreshRows();
		}

		public void ClearNodes() => Nodes.Clear();

		void ISupportInitialize.BeginInit() => BeginUpdate();

		void ISupportInitialize.EndInit() => EndUpdate();

		/// <summary>Lists again the columns and the nodes under expanded parents.</summary>
		internal void RefreshRows()
		{
			if (updateLevel > 0)
				return;
			var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			base.BeginUpdate();
			base.Columns.Clear();
			foreach (var column in columns)
				base.Columns.Add(column.Caption, column.Width);
			Items.Clear();
			AddRows(Nodes, columns);
			base.EndUpdate();
		}

		private void AddRows(TreeListNodes nodes, List<TreeListColumn> columns)
		{
			foreach (var node in nodes)
			{
				var texts = columns.Select(c => node.GetDisplayText(c)).DefaultIfEmpty(string.Empty).ToArray();
				Items.Add(new ListViewItem(texts) { IndentCount = node.Level, Tag = node });
				if (node.Expanded)
					AddRows(node.Nodes, columns);
			}
		}

		public event GetStateImageEventHandler GetStateImage;
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CheckNodeEventHandler BeforeCheckNode;
		public event NodeEventHandler AfterCheckNode;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
	}

	public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
	public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	/// <summary>Before a node's check state changes; State is the new state (a handler may change it).</summary>
	public class CheckNodeEventArgs : NodeEventArgs
	{
		public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node)
		{
			PrevState = prevState;
			State = state;
		}

		public CheckState PrevState { get; }
		public CheckState State { get; set; }
		public bool CanCheck { get; set; } = true;
	}

	public class GetStateImageEventArgs : NodeEventArgs
	{
		public GetStateImageEventArgs(TreeListNode node) : base(node)
		{
		}

		public int NodeImageIndex { get; set; } = -1;
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; }
	}

	/// <summary>Compares two rows' data objects for a column's sort; Result is their order.</summary>
	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(TreeListColumn column, object rowObject1, object rowObject2)
		{
			Column = column;
			RowObject1 = rowObject1;
			RowObject2 = rowObject2;
		}

		public TreeListColumn Column { get; }
		public object RowObject1 { get; }
		public object RowObject2 { get; }
		public int Result { get; set; }
	}

	public class CustomDrawNodeCellEventArgs : NodeEventArgs
	{
		public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column) : base(node)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public bool Handled { get; set; }
	}

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }
		public object Value { get; }
	}

	/// <summary>Asks for the editor of a node's cell; RepositoryItem is the column's unless a handler sets another.</summary>
	public class GetCustomNodeCellEditEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem) : base(node)
		{
			Column = column;
			RepositoryItem = repositoryItem;
		}

		public TreeListColumn Column { get; }
		public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public class TreeListColumn
	{
		private int visibleIndex = -1;

		public TreeList TreeList { get; internal set; }
		public string Name { get; set; }
		public string FieldName { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public int Width { get; set; } = 75;
		public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;

		public bool Visible
		{
			get => visibleIndex >= 0;
			set
			{
				if (value != Visible)
					VisibleIndex = value ? (TreeList?.Columns.Count(c => c.Visible) ?? 0) : -1;
			}
		}

		public int VisibleIndex
		{
			get => visibleIndex;
			set { visibleIndex = value < 0 ? -1 : value; TreeList?.RefreshRows(); }
		}
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private readonly TreeList treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

		public TreeListColumn Add()
		{
			var column = new TreeListColumn();
			Add(column);
			return column;
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (var column in columns)
				Add(column);
		}

		protected override void InsertItem(int index, TreeListColumn item)
		{
			item.TreeList = treeList;
			base.InsertItem(index, item);
			treeList.RefreshRows();
		}

		protected override void RemoveItem(int index)
		{
			this[index].TreeList = null;
			base.RemoveItem(index);
			treeList.RefreshRows();
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	/// <summary>A node with its values by column and its child nodes.</summary>
	public class TreeListNode
	{
		private readonly Dictionary<TreeListColumn, object> values = new Dictionary<TreeListColumn, object>();
		private bool expanded;

		public TreeListNode(int id, TreeList treeList)
		{
			Id = id;
			TreeList = treeList;
			Nodes = new TreeListNodes(treeList, this);
		}

		public int Id { get; }
		public TreeList TreeList { get; }
		public TreeListNodes Nodes { get; }
		public TreeListNode ParentNode { get; internal set; }
		internal TreeListNodes Owner { get; set; }
		public object Tag { get; set; }

		public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

		public bool HasChildren => Nodes.Count > 0;

		public bool Expanded
		{
			get => expanded;
			set { expanded = value; TreeList?.RefreshRows(); }
		}

		public TreeListNode FirstNode => Nodes.Count > 0 ? Nodes[0] : null;

		public TreeListNode LastNode => Nodes.Count > 0 ? Nodes[Nodes.Count - 1] : null;

		public TreeListNode PrevNode
		{
			get
			{
				int index = Owner?.IndexOf(this) ?? -1;
				return index > 0 ? Owner[index - 1] : null;
			}
		}

		public TreeListNode NextNode
		{
			get
			{
				int index = Owner?.IndexOf(this) ?? -1;
				return index >= 0 && index + 1 < Owner.Count ? Owner[index + 1] : null;
			}
		}

		public object GetValue(TreeListColumn column) => column != null && values.TryGetValue(column, out var value) ? value : null;

		public void SetValue(TreeListColumn column, object value)
		{
			values[column] = value;
			TreeList?.RefreshRows();
		}

		public string GetDisplayText(TreeListColumn column) => GetValue(column)?.ToString() ?? string.Empty;

		/// <summary>The value by column, column index or field name.</summary>
		public object this[object column]
		{
			get => GetValue(ColumnOf(column));
			set => SetValue(ColumnOf(column), value);
		}

		private TreeListColumn ColumnOf(object column)
		{
			switch (column)
			{
				case TreeListColumn c: return c;
				case int index: return TreeList.Columns[index];
				case string fieldName: return TreeList.Columns[fieldName];
				default: return null;
			}
		}

		public void Expand() => Expanded = true;

		public void Collapse() => Expanded = false;
	}

	public class TreeListNodes : Collection<TreeListNode>
	{
		private readonly TreeList treeList;
		private readonly TreeListNode parent;

		public TreeListNodes(TreeList treeList, TreeListNode parent)
		{
			this.treeList = treeList;
			this.parent = parent;
		}

		public TreeListNode ParentNode => parent;

		protected override void InsertItem(int index, TreeListNode item)
		{
			item.ParentNode = parent;
			item.Owner = this;
			base.InsertItem(index, item);
			treeList?.RefreshRows();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Owner = null;
			this[index].ParentNode = null;
			base.RemoveItem(index);
			treeList?.RefreshRows();
		}

		protected override void ClearItems()
		{
			foreach (var node in this)
			{
				node.Owner = null;
				node.ParentNode = null;
			}
			base.ClearItems();
			treeList?.RefreshRows();
		}
	}
}
