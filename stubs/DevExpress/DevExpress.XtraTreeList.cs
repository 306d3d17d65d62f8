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
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraEditors.Popup;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTreeList
{
	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch, Matches }

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; }
	}

	public class BeforeFocusNodeEventArgs : FocusedNodeChangedEventArgs
	{
		public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node) : base(oldNode, node)
		{
		}

		public bool CanFocus { get; set; } = true;
	}

	public class BeforeCollapseEventArgs : NodeEventArgs
	{
		public BeforeCollapseEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanCollapse { get; set; } = true;
	}

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }
		public object Value { get; set; }
	}

	public class GetNodeDisplayValueEventArgs : NodeEventArgs
	{
		public GetNodeDisplayValueEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }
		public object Value { get; set; }
	}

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

	public partial class CustomDrawNodeCellEventArgs : NodeEventArgs
	{
		public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column) : base(node)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public bool Handled { get; set; }

		public System.Drawing.Rectangle Bounds { get; set; }
		public System.Drawing.Graphics Graphics { get; set; }
		public object CellValue => Node?.GetValue(Column);
		public string CellText { get; set; }

		public DevExpress.Utils.Drawing.GraphicsCache Cache => Graphics == null ? null : new DevExpress.Utils.Drawing.GraphicsCache(Graphics);

		/// <summary>Lets the cell draw as it would without the handler (nothing more is drawn here).</summary>
		public void DefaultDraw()
		{
		}
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
	public delegate void BeforeFocusNodeEventHandler(object sender, BeforeFocusNodeEventArgs e);
	public delegate void BeforeCollapseEventHandler(object sender, BeforeCollapseEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void GetNodeDisplayValueEventHandler(object sender, GetNodeDisplayValueEventArgs e);
	public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);
	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

	public class TreeListOptionsView
	{
		public bool ShowVertLines { get; set; } = true;
		public bool ShowHorzLines { get; set; } = true;
		public bool ShowRoot { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowAutoFilterRow { get; set; }
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		public bool ShowColumns { get; set; } = true;
		public bool ShowIndentAsRowStyle { get; set; }
		public bool ShowCheckBoxes { get; set; }

		public bool AutoWidth { get; set; } = true;
		public bool EnableAppearanceEvenRow { get; set; }
		public bool ShowButtons { get; set; } = true;
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		public DefaultNodeCheckBoxStyle CheckBoxStyle { get; set; }
		public DevExpress.Utils.DefaultBoolean ColumnHeaderAutoHeight { get; set; }
		public bool ShowFirstLines { get; set; } = true;
		public bool ShowSummaryFooter { get; set; }
	}

	public class TreeListOptionsMenu
	{
		public bool ShowExpandCollapseItems { get; set; } = true;
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;

		public bool ShowAutoFilterItem { get; set; } = true;
	}

	public class TreeListOptionsFilter
	{
		public FilterMode FilterMode { get; set; }

		public bool AllowFilterEditor { get; set; } = true;

		public bool ExpandNodesOnFiltering { get; set; }
	}

	public partial class TreeListOptionsBehavior
	{
		public bool AutoChangeParent { get; set; } = true;
		public bool AutoPopulateColumns { get; set; } = true;
		public bool Editable { get; set; } = true;
		public TreeListEditorShowMode EditorShowMode { get; set; }
		public bool ReadOnly { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public bool EnableFiltering { get; set; }

		public bool AllowExpandOnDblClick { get; set; } = true;
		public bool AllowIndeterminateCheckState { get; set; }
		public bool DragNodes { get; set; }
		public bool ImmediateEditor { get; set; } = true;

		public bool AutoNodeHeight { get; set; } = true;

		public bool AllowRecursiveNodeChecking { get; set; }
	}

	public class TreeListAppearanceCollection
	{
		public DevExpress.Utils.AppearanceObject SelectedRow { get; } = new DevExpress.Utils.AppearanceObject();

		public DevExpress.Utils.AppearanceObject HeaderPanel { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject FocusedRow { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject Row { get; } = new DevExpress.Utils.AppearanceObject();

		public DevExpress.Utils.AppearanceObject FooterPanel { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column, object value)
		{
			Node = node;
			Column = column;
			Value = value;
			DisplayText = value?.ToString() ?? string.Empty;
		}

		public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
		public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public partial class TreeList : ListView, ISupportInitialize
	{
		private int nextId;
		private int updateLevel;

		public TreeList()
		{
			View = View.Details;
			FullRowSelect = true;
			HideSelection = false; // the focused row stays marked when the tree has no focus, as DevExpress draws it
			Columns = new TreeListColumnCollection(this);
			Nodes = new TreeListNodes(this, null);
		}

		public new TreeListColumnCollection Columns { get; }

		public TreeListNodes Nodes { get; }

		/// <summary>Adds a node under parentNode (or at the root); an object[] gives its values column by column.</summary>
		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			if (dataSource is IList boundRecords && boundRecords.GetType().IsGenericType && !boundRecords.IsFixedSize)
				return AppendRecord(boundRecords, nodeData, parentNode);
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
			CheckBoxes = OptionsView.ShowCheckBoxes;
			HeaderStyle = OptionsView.ShowColumns ? ColumnHeaderStyle.Clickable : ColumnHeaderStyle.None;
			base.Columns.Clear();
			var widths = FitColumnWidths(columns);
			for (int i = 0; i < columns.Count; i++)
				base.Columns.Add(columns[i].Caption, widths[i]);
			Items.Clear();
			AddRows(Nodes, columns);
			base.EndUpdate();
			KeepFocusedItem();
			ShowCellButtons();
		}

		private void AddRows(TreeListNodes nodes, List<TreeListColumn> columns)
		{
			foreach (var node in nodes)
			{
				if (!node.Visible)
					continue; // a node the code hides (a filter) is not shown, nor its children
				var texts = columns.Select(c => node.GetDisplayText(c)).DefaultIfEmpty(string.Empty).ToArray();
				if (OptionsView.ShowButtons && node.HasChildren)
					texts[0] = (node.Expanded ? "- " : "+ ") + texts[0]; // the node's expand button: a collapsed node with children shows "+"
				Items.Add(new ListViewItem(texts) { IndentCount = node.Level, Tag = node, Checked = node.Checked, Selected = node == focusedNode });
				if (node.Expanded)
					AddRows(node.Nodes, columns);
			}
		}
	
		/// <summary>Lets handlers give the text shown for a cell.</summary>
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

		internal string DisplayText(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column, object value)
		{
			var e = new CustomColumnDisplayTextEventArgs(node, column, value);
			CustomColumnDisplayText?.Invoke(this, e);
			return e.DisplayText;
		}

		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
		public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
		public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
		public DevExpress.XtraEditors.Repository.RepositoryItemCollection RepositoryItems { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCollection();
		public object SelectImageList { get; set; }
		public object ColumnsImageList { get; set; }
		public string KeyFieldName { get; set; } = "ID";
		public string ParentFieldName { get; set; } = "ParentID";
		public string ImageIndexFieldName { get; set; }

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event BeforeFocusNodeEventHandler BeforeFocusNode;
		public event BeforeCollapseEventHandler BeforeCollapse;
		public event CellValueChangedEventHandler CellValueChanging;
		public event GetNodeDisplayValueEventHandler GetNodeDisplayValue;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

		private object dataSource;
		private TreeListNode focusedNode;

		/// <summary>A list whose records become the nodes (a node's Id is its record's index), nested by KeyFieldName/ParentFieldName;
		/// a binding list's added, removed or moved records make the nodes again.</summary>
		public object DataSource
		{
			get => dataSource;
			set
			{
				if (dataSource is IBindingList oldList)
					oldList.ListChanged -= OnDataSourceListChanged;
				dataSource = value;
				if (dataSource is IBindingList list)
					list.ListChanged += OnDataSourceListChanged;
				RefreshDataSource();
			}
		}

		private void OnDataSourceListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType != ListChangedType.ItemChanged)
				RefreshDataSource();
			else
				RefreshRows(); // a record's changed value is shown
		}

		/// <summary>Makes the nodes again from the data source's records.</summary>
		public void RefreshDataSource()
		{
			int focusedId = focusedNode?.Id ?? -1;
			BeginUpdate();
			Nodes.Clear();
			if (dataSource is IList records)
			{
				var nodes = new TreeListNode[records.Count];
				var byKey = new Dictionary<object, TreeListNode>();
				for (int i = 0; i < records.Count; i++)
				{
					nodes[i] = new TreeListNode(i, this) { DataRecord = records[i] };
					var key = ReadField(records[i], KeyFieldName);
					if (key != null && !byKey.ContainsKey(key))
						byKey[key] = nodes[i];
				}
				for (int i = 0; i < records.Count; i++)
				{
					var parentKey = ReadField(records[i], ParentFieldName);
					var parent = parentKey != null && byKey.TryGetValue(parentKey, out var p) && p != nodes[i] ? p : null;
					(parent?.Nodes ?? Nodes).Add(nodes[i]);
				}
			}
			EndUpdate();
			focusedNode = null;
			SetFocusedNode(FindNodeByID(focusedId) ?? (Nodes.Count > 0 ? Nodes[0] : null));
			NodesReloaded?.Invoke(this, EventArgs.Empty);
		}

		internal object ReadField(object record, string fieldName)
		{
			if (record == null || string.IsNullOrEmpty(fieldName))
				return null;
			return TypeDescriptor.GetProperties(record).Find(fieldName, false)?.GetValue(record);
		}

		public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;

		public List<TreeListNode> GetAllCheckedNodes() => AllNodes(Nodes).Where(n => n.Checked).ToList();

		/// <summary>A row's check box checks its node: BeforeCheckNode may change the state it takes, AfterCheckNode follows.</summary>
		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			base.OnItemChecked(e);
			if (!(e.Item.Tag is TreeListNode node))
				return;
			var state = e.Item.Checked ? CheckState.Checked : CheckState.Unchecked;
			if (node.CheckState == state)
				return; // a row listed as its node stands
			var args = new CheckNodeEventArgs(node, node.CheckState, state);
			BeforeCheckNode?.Invoke(this, args);
			node.CheckState = args.State;
			AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
		}

		/// <summary>The focused node; a tree that holds nodes keeps one focused (no node given keeps the focused one).</summary>
		public TreeListNode FocusedNode
		{
			get => focusedNode;
			set => SetFocusedNode(value ?? (Nodes.Count > 0 ? focusedNode : null));
		}

		/// <summary>Focuses the node (if BeforeFocusNode allows), selects its row and raises FocusedNodeChanged.</summary>
		public void SetFocusedNode(TreeListNode node)
		{
			if (node == focusedNode)
				return;
			// the handlers are asked about a node to focus, not about no node (the focus then only leaves the old one)
			var before = new BeforeFocusNodeEventArgs(focusedNode, node);
			if (node != null)
				BeforeFocusNode?.Invoke(this, before);
			if (!before.CanFocus)
				return;
			var old = focusedNode;
			focusedNode = node;
			// a focused node is shown: its parents are expanded
			for (var parent = node?.ParentNode; parent != null; parent = parent.ParentNode)
				if (!parent.Expanded)
					parent.Expanded = true;
			foreach (ListViewItem item in Items)
				item.Selected = item.Tag == node;
			FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
			ShowCellButtons();
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedItems.Count > 0 && SelectedItems[0].Tag is TreeListNode node)
				SetFocusedNode(node);
		}

		private IEnumerable<TreeListNode> AllNodes(TreeListNodes nodes)
		{
			foreach (var node in nodes)
			{
				yield return node;
				foreach (var child in AllNodes(node.Nodes))
					yield return child;
			}
		}

		public TreeListNode FindNodeByID(int nodeId) => AllNodes(Nodes).FirstOrDefault(n => n.Id == nodeId);

		public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue) =>
			AllNodes(Nodes).FirstOrDefault(n => Equals(Columns[fieldName] != null ? n.GetValue(Columns[fieldName]) : ReadField(n.DataRecord, fieldName), cellValue));

		public void ExpandAll()
		{
			BeginUpdate();
			foreach (var node in AllNodes(Nodes))
				node.Expanded = true;
			EndUpdate();
		}

		internal bool CanCollapse(TreeListNode node)
		{
			var e = new BeforeCollapseEventArgs(node);
			BeforeCollapse?.Invoke(this, e);
			return e.CanCollapse;
		}

		internal object DisplayValue(TreeListNode node, TreeListColumn column, object value)
		{
			var e = new GetNodeDisplayValueEventArgs(node, column, value);
			GetNodeDisplayValue?.Invoke(this, e);
			return e.Value;
		}

		public event GetStateImageEventHandler GetStateImage;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CheckNodeEventHandler BeforeCheckNode;
		public event NodeEventHandler AfterCheckNode;

		public new object StateImageList { get; set; }
		public int MinWidth { get; set; }
		public int TreeLevelWidth { get; set; } = 18;
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
		public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}

		/// <summary>The number of nodes at all levels.</summary>
		public int AllNodesCount => AllNodes(Nodes).Count();

		/// <summary>The node whose record has the key (KeyFieldName) given.</summary>
		public TreeListNode FindNodeByKeyID(object keyID) => AllNodes(Nodes).FirstOrDefault(n => Equals(ReadField(n.DataRecord, KeyFieldName), keyID));

		/// <summary>The node at a row of the visible (expanded) rows.</summary>
		public TreeListNode GetNodeByVisibleIndex(int rowIndex) => rowIndex >= 0 && rowIndex < Items.Count ? Items[rowIndex].Tag as TreeListNode : null;

		/// <summary>The selected nodes (the focused one and any others selected).</summary>
		public TreeListSelection Selection => new TreeListSelection(AllNodes(Nodes).Where(n => n.Selected || n == focusedNode).ToList());

		/// <summary>No cell is edited in place: nothing to post.</summary>
		public void PostEditor()
		{
		}

		/// <summary>The cell editor open in place: none, as nodes are not edited in place.</summary>
		public DevExpress.XtraEditors.BaseEdit ActiveEditor => null;
		public string ActiveFilterString { get; set; } = string.Empty;
		public string FindFilterText { get; set; } = string.Empty;
		public string PreviewFieldName { get; set; }
		public object RootValue { get; set; }
		public int TopVisibleNodeIndex { get; set; }
		public TreeListState State { get; internal set; } = TreeListState.Regular;
		public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
		public DevExpress.Utils.Menu.IDXMenuManager MenuManager { get; set; }
		public DevExpress.XtraTreeList.ScrollVisibility VertScrollVisibility { get; set; }
		public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

		/// <summary>Whether the find panel is shown (kept; the tree shows no find box).</summary>
		public bool FindPanelVisible { get; private set; }

		public void ShowFindPanel() => FindPanelVisible = true;

		public void HideFindPanel() => FindPanelVisible = false;
		public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
		public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
		public DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get; } = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection();
		public TreeListDragNodesMode DragNodesMode { get; set; }
		public TreeListNodesIterator NodesIterator => new TreeListNodesIterator(this);

		private TreeListColumn focusedColumn;

		public TreeListColumn FocusedColumn
		{
			get => focusedColumn;
			set
			{
				if (focusedColumn == value)
					return;
				var old = focusedColumn;
				focusedColumn = value;
				FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, value));
				ShowCellButtons();
			}
		}

		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		public event BeforeDragNodeEventHandler BeforeDragNode;
		public event CompareNodeValuesEventHandler CompareNodeValues;
		public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
		public event CustomDrawFooterCellEventHandler CustomDrawFooterCell;
		public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;
		public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
		public event FilterNodeEventHandler FilterNode;
		public event GetSelectImageEventHandler GetSelectImage;
		public event ColumnChangedEventHandler ColumnChanged;
		public event EventHandler DataSourceChanged;
		public event EventHandler NodesReloaded;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;
		public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

		/// <summary>Nodes added between these two calls are listed once, at the end.</summary>
		public void BeginUnboundLoad() => BeginUpdate();
		public void EndUnboundLoad()
		{
			EndUpdate();
			NodesReloaded?.Invoke(this, EventArgs.Empty);
		}

		public void BestFitColumns()
		{
			foreach (ColumnHeader header in base.Columns)
				header.Width = -2;
		}

		public void BestFit() => BestFitColumns();
		public void ForceInitialize() => RefreshRows();
		public void RefreshNode(TreeListNode node) => RefreshRows();
		public void RefreshCell(TreeListNode node, TreeListColumn column) => RefreshRows();

		public void CollapseAll()
		{
			BeginUpdate();
			foreach (var node in AllNodes(Nodes))
				node.Expanded = false;
			EndUpdate();
		}

		/// <summary>Removes a node (with its children) from its parent.</summary>
		public void DeleteNode(TreeListNode node)
		{
			if (node == null)
				return;
			if (node == focusedNode || node.HasAsParent(focusedNode) == false && focusedNode != null && focusedNode.HasAsParent(node))
				SetFocusedNode(null);
			node.Owner?.Remove(node);
		}

		public void DeleteSelectedNodes()
		{
			foreach (var node in Selection.ToList())
				DeleteNode(node);
		}

		public TreeListNode FindNodeByDataRecord(object record) => AllNodes(Nodes).FirstOrDefault(n => Equals(n.DataRecord, record));

		public object GetFocusedRow() => focusedNode?.DataRecord;

		/// <summary>The index of a node among its siblings.</summary>
		public int GetNodeIndex(TreeListNode node) => node?.Owner?.IndexOf(node) ?? -1;

		/// <summary>Moves a node to another place among its siblings.</summary>
		public void SetNodeIndex(TreeListNode node, int index)
		{
			var owner = node?.Owner;
			if (owner == null)
				return;
			owner.Remove(node);
			owner.Insert(Math.Max(0, Math.Min(index, owner.Count)), node);
		}

		/// <summary>All nodes, parents before their children.</summary>
		public List<TreeListNode> GetNodeList() => AllNodes(Nodes).ToList();

		public int GetVisibleIndexByNode(TreeListNode node)
		{
			for (int i = 0; i < Items.Count; i++)
				if (Items[i].Tag == node)
					return i;
			return -1;
		}

		/// <summary>Expands the node's parents and scrolls its row into view.</summary>
		public int MakeNodeVisible(TreeListNode node)
		{
			for (var parent = node?.ParentNode; parent != null; parent = parent.ParentNode)
				parent.Expanded = true;
			int index = GetVisibleIndexByNode(node);
			if (index >= 0)
				Items[index].EnsureVisible();
			return index;
		}

		public void MoveFirst() => SetFocusedNode(Nodes.Count > 0 ? Nodes[0] : null);

		/// <summary>What is at a point of the tree: the node of the row and the column of the cell there.</summary>
		public TreeListHitInfo CalcHitInfo(System.Drawing.Point point)
		{
			var info = new TreeListHitInfo { MousePoint = point };
			var hit = HitTest(point);
			if (hit.Item?.Tag is TreeListNode node)
			{
				info.Node = node;
				info.HitInfoType = HitInfoType.Cell;
				if (hit.SubItem != null)
				{
					int index = hit.Item.SubItems.IndexOf(hit.SubItem);
					info.Column = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ElementAtOrDefault(index);
				}
			}
			else
				info.HitInfoType = HitInfoType.Empty;
			return info;
		}

		/// <summary>Writes the columns' order, width and visibility.</summary>
		public void SaveLayoutToStream(System.IO.Stream stream)
		{
			var writer = new System.IO.StreamWriter(stream);
			foreach (var column in Columns)
				writer.WriteLine(string.Join("\t", column.FieldName, column.VisibleIndex, column.Width));
			writer.Flush();
		}

		public void SaveLayoutToStream(System.IO.Stream stream, DevExpress.Utils.OptionsLayoutBase options) => SaveLayoutToStream(stream);

		/// <summary>Reads back what SaveLayoutToStream wrote.</summary>
		public void RestoreLayoutFromStream(System.IO.Stream stream)
		{
			var reader = new System.IO.StreamReader(stream);
			BeginUpdate();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				var parts = line.Split('\t');
				var column = parts.Length == 3 ? Columns[parts[0]] : null;
				if (column == null)
					continue;
				column.VisibleIndex = int.Parse(parts[1]);
				column.Width = int.Parse(parts[2]);
			}
			EndUpdate();
		}

		internal IEnumerable<TreeListNode> AllNodesInOrder() => AllNodes(Nodes);

		internal int CompareValues(TreeListNode node1, TreeListNode node2, TreeListColumn column)
		{
			var e = new CompareNodeValuesEventArgs(node1, node2, node1?.GetValue(column), node2?.GetValue(column), column);
			CompareNodeValues?.Invoke(this, e);
			return e.Result;
		}

		/// <summary>Lets handlers give a node's row height.</summary>
		public event CalcNodeHeightEventHandler CalcNodeHeight;

		/// <summary>The row height set (the list view keeps its own).</summary>
		public int RowHeight { get; set; }

		/// <summary>Lays the rows out again.</summary>
		public void LayoutChanged() => RefreshRows();

		public event BeforeExpandEventHandler BeforeExpand;
		public event NodeEventHandler AfterExpand;
		public event NodeEventHandler AfterCollapse;
		public event EventHandler Load;
		public DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }
		public DevExpress.XtraTreeList.Columns.TreeListBandCollection Bands { get; } = new DevExpress.XtraTreeList.Columns.TreeListBandCollection();

		/// <summary>The number of rows shown (nodes under expanded parents).</summary>
		public int VisibleNodesCount => Items.Count;

		/// <summary>The record a node shows: its data source record, else its values by column.</summary>
		public object GetRow(int nodeId)
		{
			var node = FindNodeByID(nodeId);
			return node?.DataRecord ?? node?.Tag;
		}

		public object GetRowCellValue(TreeListNode node, TreeListColumn column) => node?.GetValue(column);

		public string GetRowCellDisplayText(TreeListNode node, TreeListColumn column) => node?.GetDisplayText(column);

		/// <summary>Checks or unchecks every node.</summary>
		public void CheckAll() => SetAllChecked(true);

		public void UncheckAll() => SetAllChecked(false);

		private void SetAllChecked(bool isChecked)
		{
			BeginUpdate();
			foreach (var node in AllNodes(Nodes))
				node.Checked = isChecked;
			EndUpdate();
		}

		/// <summary>Selects every node.</summary>
		public void SelectAll()
		{
			foreach (var node in AllNodes(Nodes))
				node.Selected = true;
			RefreshRows();
		}

		/// <summary>Selects the node (keeping the others selected).</summary>
		public void SelectNode(TreeListNode node)
		{
			if (node == null)
				return;
			node.Selected = true;
			RefreshRows();
		}

		/// <summary>Expands the nodes above the given level and collapses the others.</summary>
		public void ExpandToLevel(int level)
		{
			BeginUpdate();
			foreach (var node in AllNodes(Nodes))
				node.Expanded = node.Level < level;
			EndUpdate();
		}

		/// <summary>Moves a node under another parent (null: to the root), at the end of its children.</summary>
		public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
		{
			if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode)))
				return false;
			sourceNode.Owner?.Remove(sourceNode);
			(destinationNode?.Nodes ?? Nodes).Add(sourceNode);
			return true;
		}

		public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource) => MoveNode(sourceNode, destinationNode);

		/// <summary>Draws the nodes again.</summary>
		public void InvalidateNodes() => Invalidate();

		public void InvalidateSummaryFooterPanel() => Invalidate();

		/// <summary>Copies the selected nodes' texts (a line per node, cells by tabs) to the clipboard.</summary>
		public void CopyToClipboard()
		{
			var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
			var lines = Selection.Select(n => string.Join("\t", columns.Select(c => n.GetDisplayText(c))));
			var text = string.Join(Environment.NewLine, lines);
			if (text.Length > 0)
				Clipboard.SetText(text);
		}

		internal bool RaiseBeforeExpand(TreeListNode node)
		{
			var e = new BeforeExpandEventArgs(node);
			BeforeExpand?.Invoke(this, e);
			return e.CanExpand;
		}

		internal void RaiseExpandedChanged(TreeListNode node, bool expanded) => (expanded ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));

		/// <summary>Asks the value of a node's cell in an unbound column (the tree shows what a handler sets).</summary>
		public event CustomColumnDataEventHandler CustomUnboundColumnData;

		internal object RaiseCustomUnboundColumnData(TreeListNode node, TreeListColumn column, object value, bool isGetData)
		{
			var e = new TreeListCustomColumnDataEventArgs(node, column, value, isGetData);
			CustomUnboundColumnData?.Invoke(this, e);
			return e.Value;
		}

		public void BeginSort() => BeginUpdate();
		public void EndSort() => EndUpdate();

		/// <summary>Shows the nodes again (the tree has no filter of its own).</summary>
		public void FilterNodes() => RefreshRows();

		public event NodeChangedEventHandler NodeChanged;
		public event AfterDragNodeEventHandler AfterDragNode;
		public event CustomDrawRowEventHandler CustomDrawRow;

		internal void RaiseNodeChanged(NodeChangedEventArgs e) => NodeChanged?.Invoke(this, e);
	}

	public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);
	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
	public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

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
	}

	public class GetStateImageEventArgs : NodeEventArgs
	{
		public GetStateImageEventArgs(TreeListNode node) : base(node)
		{
		}

		public int NodeImageIndex { get; set; } = -1;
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

		public TreeListNode Node1 { get; set; }
		public TreeListNode Node2 { get; set; }
		public object NodeValue1 => Node1?.GetValue(Column);
		public object NodeValue2 => Node2?.GetValue(Column);
		public SortOrder SortOrder => Column?.SortOrder ?? SortOrder.None;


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
	
		public int MinWidth { get; set; }
		public DevExpress.Utils.FormatInfo Format { get; } = new DevExpress.Utils.FormatInfo();
		public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
		public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
		public DevExpress.Utils.AppearanceObject AppearanceCell { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.XtraEditors.Repository.RepositoryItem ColumnEdit { get; set; }
		public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
		public SortOrder SortOrder { get; set; }

		public DevExpress.XtraGrid.ColumnFilterMode FilterMode { get; set; }
		public DevExpress.XtraTreeList.Columns.FixedStyle Fixed { get; set; }
		public System.Drawing.StringAlignment ImageAlignment { get; set; }
		public int ImageIndex { get; set; } = -1;
		public int MaxWidth { get; set; }
		public DevExpress.XtraTreeList.ShowButtonModeEnum ShowButtonMode { get; set; }
		public int SortIndex { get; set; } = -1;
		public DevExpress.XtraTreeList.SummaryItemType SummaryFooter { get; set; }
		public string SummaryFooterStrFormat { get; set; }
		public object Tag { get; set; }
		public string ToolTip { get; set; }
		public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
		public TreeListBand ParentBand { get; set; }

		public DevExpress.XtraGrid.Columns.GridColumnImageOptions ImageOptions { get; } = new DevExpress.XtraGrid.Columns.GridColumnImageOptions();
}

	public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool AllowFocus { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool FixedWidth { get; set; }
		public bool ReadOnly { get; set; }
		public bool AllowSize { get; set; } = true;

		public bool AllowIncrementalSearch { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool AllowMoveToCustomizationForm { get; set; } = true;
		public bool ShowInColumnChooser { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
	}

	public class TreeListOptionsColumnFilter
	{
		public bool AllowAutoFilter { get; set; } = true;
		public bool AllowFilter { get; set; } = true;
		public AutoFilterCondition AutoFilterCondition { get; set; }
	}

	public class TreeListColumnCollection : Collection<TreeListColumn>
	{
		private readonly TreeList treeList;

		internal TreeListColumnCollection(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public TreeListColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

		public TreeListColumn ColumnByFieldName(string fieldName) => this[fieldName];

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
			if (treeList == null)
			{
				base.InsertItem(index, item);
				return;
			}
			item.TreeList = treeList;
			base.InsertItem(index, item);
			treeList.RefreshRows();
		}

		protected override void RemoveItem(int index)
		{
			if (treeList == null)
			{
				base.RemoveItem(index);
				return;
			}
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
			set
			{
				if (!value && expanded && TreeList != null && !TreeList.CanCollapse(this))
					return;
				if (value && !expanded && TreeList != null && !TreeList.RaiseBeforeExpand(this))
					return;
				bool changed = expanded != value;
				expanded = value;
				TreeList?.RefreshRows();
				if (changed)
					TreeList?.RaiseExpandedChanged(this, value);
			}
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

		public object GetValue(TreeListColumn column)
		{
			if (column != null && values.TryGetValue(column, out var value))
				return value;
			if (column != null && column.UnboundType != DevExpress.Data.UnboundColumnType.Bound && TreeList != null)
				return TreeList.RaiseCustomUnboundColumnData(this, column, null, true);
			return TreeList?.ReadField(DataRecord, column?.FieldName);
		}

		public void SetValue(TreeListColumn column, object value)
		{
			values[column] = value;
			TreeList?.RefreshRows();
		}

		public string GetDisplayText(TreeListColumn column) => TreeList?.DisplayText(this, column, TreeList.DisplayValue(this, column, GetValue(column))) ?? GetValue(column)?.ToString() ?? string.Empty;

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
	
		/// <summary>The data source's record this node shows.</summary>
		internal object DataRecord { get; set; }

		public bool Focused => TreeList?.FocusedNode == this;

		private CheckState checkState;

		/// <summary>The node's check; the tree hears of each change (NodeChanged).</summary>
		public CheckState CheckState
		{
			get => checkState;
			set
			{
				if (checkState == value)
					return;
				var prev = checkState;
				checkState = value;
				TreeList?.RaiseNodeChanged(new NodeChangedEventArgs(this, NodeChangeTypeEnum.CheckedState, prev, value));
			}
		}

		public bool Checked
		{
			get => CheckState == CheckState.Checked;
			set => CheckState = value ? CheckState.Checked : CheckState.Unchecked;
		}

		public bool Selected { get; set; }
		public bool Visible { get; set; } = true;

		/// <summary>The node's value of the tree's KeyFieldName.</summary>
		public string GetKeyField() => TreeList?.ReadField(DataRecord, TreeList.KeyFieldName)?.ToString();

		public int AbsoluteIndex => TreeList?.AllNodesInOrder().ToList().IndexOf(this) ?? -1;
		public int ImageIndex { get; set; } = -1;
		public int SelectImageIndex { get; set; } = -1;
		public int StateImageIndex { get; set; } = -1;

		/// <summary>Whether the given node is among this node's parents.</summary>
		public bool HasAsParent(TreeListNode node)
		{
			for (var parent = ParentNode; parent != null; parent = parent.ParentNode)
				if (parent == node)
					return true;
			return false;
		}

		public void ExpandAll()
		{
			Expanded = true;
			foreach (var child in Nodes)
				child.ExpandAll();
		}

		/// <summary>Checks this node and all under it.</summary>
		public void CheckAll()
		{
			Checked = true;
			foreach (var child in Nodes)
				child.CheckAll();
		}

		/// <summary>The node of the next row shown (under expanded parents).</summary>
		public TreeListNode NextVisibleNode
		{
			get
			{
				int index = TreeList?.GetVisibleIndexByNode(this) ?? -1;
				return index >= 0 ? TreeList.GetNodeByVisibleIndex(index + 1) : null;
			}
		}

		/// <summary>The node of the row shown before this one.</summary>
		public TreeListNode PrevVisibleNode
		{
			get
			{
				int index = TreeList?.GetVisibleIndexByNode(this) ?? -1;
				return index > 0 ? TreeList.GetNodeByVisibleIndex(index - 1) : null;
			}
		}

		/// <summary>Takes the node out of its parent.</summary>
		public void Remove() => Owner?.Remove(this);
}

	public partial class TreeListNodes : Collection<TreeListNode>
	{
		private readonly TreeList treeList;
		private readonly TreeListNode parent;

		public TreeListNodes(TreeList treeList, TreeListNode parent)
		{
			this.treeList = treeList;
			this.parent = parent;
		}

		public TreeListNode ParentNode => parent;

		/// <summary>Adds a node with the values column by column.</summary>
		public TreeListNode Add(object[] nodeData) => treeList.AppendNode(nodeData, parent);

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

		public TreeListNode FirstNode => Count > 0 ? this[0] : null;
		public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;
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

namespace DevExpress.XtraTreeList.Nodes
{
	public partial class TreeListNodes
	{
		/// <summary>Adds a node from one data object (its values, when it is an array of them); a node is added as it is.</summary>
		public TreeListNode Add(object nodeData)
		{
			if (nodeData is TreeListNode node)
			{
				base.Add(node);
				return node;
			}
			return Add(nodeData as object[] ?? new[] { nodeData });
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
	public enum TreeListEditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused, DoubleClick }

	public class TreeListOptionsCustomization
	{
		public bool AllowBandMoving { get; set; } = true;
		public bool AllowBandResizing { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool AllowColumnResizing { get; set; } = true;
		public bool AllowQuickHideColumns { get; set; } = true;
		public bool ShowBandsInCustomizationForm { get; set; } = true;

		public bool AllowFilter { get; set; } = true;
	}

	public class TreeListOptionsLayout
	{
		public bool AddNewColumns { get; set; } = true;
	}

	public class TreeListOptionsSelection
	{
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool MultiSelect { get; set; }

		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool InvertSelection { get; set; }
		public bool UseIndicatorForSelection { get; set; }
	}

	/// <summary>The selected nodes of a tree list, as they were when asked for; Add and Clear select and unselect.</summary>
	public partial class TreeListSelection : System.Collections.ObjectModel.ReadOnlyCollection<DevExpress.XtraTreeList.Nodes.TreeListNode>
	{
		public TreeListSelection(System.Collections.Generic.IList<DevExpress.XtraTreeList.Nodes.TreeListNode> nodes) : base(nodes)
		{
		}

		public void Add(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			if (node != null)
				node.Selected = true;
		}

		public void Clear()
		{
			foreach (var node in this)
				node.Selected = false;
		}

		public void Remove(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			if (node != null)
				node.Selected = false;
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public delegate void CalcNodeHeightEventHandler(object sender, CalcNodeHeightEventArgs e);

	/// <summary>Lets handlers give a node's row height.</summary>
	public class CalcNodeHeightEventArgs : NodeEventArgs
	{
		public CalcNodeHeightEventArgs(TreeListNode node, int nodeHeight) : base(node)
		{
			NodeHeight = nodeHeight;
		}

		public int NodeHeight { get; set; }
	}

	public enum DefaultNodeCheckBoxStyle { Default, Check, Radio }

	public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, CheckedState, ImageIndex, SelectImageIndex, StateImageIndex, Tag, HasChildren, User1, User2, User3 }

	/// <summary>A node changed: how (for a check, its states before and after).</summary>
	public class NodeChangedEventArgs : NodeEventArgs
	{
		public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType, CheckState prevState, CheckState state) : base(node)
		{
			ChangeType = changeType;
			PrevState = prevState;
			State = state;
		}

		public NodeChangeTypeEnum ChangeType { get; }
		public CheckState PrevState { get; }
		public CheckState State { get; }
	}

	public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

	public class AfterDragNodeEventArgs : NodeEventArgs
	{
		public AfterDragNodeEventArgs(TreeListNode node) : base(node)
		{
		}
	}

	public delegate void AfterDragNodeEventHandler(object sender, AfterDragNodeEventArgs e);

	/// <summary>A row being drawn: its node, bounds and appearance.</summary>
	public partial class CustomDrawRowEventArgs : CustomDrawEventArgs
	{
		public CustomDrawRowEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	public delegate void CustomDrawRowEventHandler(object sender, CustomDrawRowEventArgs e);

	/// <summary>Asks or gives the value of a node's cell in an unbound column.</summary>
	public class TreeListCustomColumnDataEventArgs : DevExpress.Data.UnboundColumnDataEventArgs
	{
		public TreeListCustomColumnDataEventArgs(TreeListNode node, TreeListColumn column, object value, bool isGetData) : base(value, isGetData)
		{
			Node = node;
			Column = column;
		}

		public TreeListNode Node { get; }
		public TreeListColumn Column { get; }
		public object Row => Node?.DataRecord;
	}

	public delegate void CustomColumnDataEventHandler(object sender, TreeListCustomColumnDataEventArgs e);

	public enum TreeListState { Regular, Editing, NodePressed, ColumnDragging, ColumnSizing, NodeDragging, IncrementalSearch, Design }

	public enum DragNodesMode { None, Single, Multiple, Standard, Advanced }

	public enum DropNodesMode { Default, Standard, Advanced }

	public enum TreeListDragNodesMode { None, Single, Multiple, Standard, Advanced }

	public enum ShowFilterPanelMode { Default, ShowAlways, Never }

	public enum SummaryItemType { None, Sum, Min, Max, Count, Average, Custom }

	public enum FindMode { Default, Always, FindClick }

	public enum ScrollVisibility { Never, Always, Auto }

	// callers take a row's kinds by number (036/037 ElementsForm, ConstructorForm: 12, 13, 15 and Empty 1 open the node's menu): a row,
	// its cell and the node's image there, so those take the numbers 12, 13 and 15
	public enum HitInfoType { None, Empty, Column, ColumnEdge, ColumnFilterButton, Band, BandEdge, RowIndicator, RowIndent, RowPreview, Button, SummaryFooter, Row, Cell, StateImage, SelectImage, ColumnButton, Check }

	/// <summary>What is at a point of a tree list.</summary>
	public partial class TreeListHitInfo
	{
		public HitInfoType HitInfoType { get; set; }
		public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; set; }
		public TreeListColumn Column { get; set; }
		public Columns.TreeListBand Band { get; set; }
		public bool InRow => Node != null;
		public bool InRowCell => Node != null && Column != null;

		/// <summary>The point the hit was looked up at.</summary>
		public System.Drawing.Point MousePoint { get; set; }
	}

	public class TreeListOptionsFind
	{
		public bool AllowFindPanel { get; set; } = true;
		public bool AlwaysVisible { get; set; }
		public int FindDelay { get; set; } = 1000;
		public FindMode FindMode { get; set; }
		public bool ShowFindButton { get; set; } = true;
		public bool ShowClearButton { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public bool HighlightFindResults { get; set; } = true;
	}

	public class TreeListOptionsDragAndDrop
	{
		public DragNodesMode DragNodesMode { get; set; }
		public DropNodesMode DropNodesMode { get; set; }
	}

	public class TreeListOptionsPrint
	{
		public bool AutoWidth { get; set; } = true;
		public bool PrintVertLines { get; set; } = true;
		public bool PrintHorzLines { get; set; } = true;
	}

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(TreeListColumn oldColumn, TreeListColumn column)
		{
			OldColumn = oldColumn;
			Column = column;
		}

		public TreeListColumn OldColumn { get; }
		public TreeListColumn Column { get; }
	}

	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	public class ColumnChangedEventArgs : EventArgs
	{
		public ColumnChangedEventArgs(TreeListColumn column)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
	}

	public delegate void ColumnChangedEventHandler(object sender, ColumnChangedEventArgs e);

	public class BeforeDragNodeEventArgs : NodeEventArgs
	{
		public BeforeDragNodeEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanDrag { get; set; } = true;
	}

	public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node) : base(node)
		{
		}

		public bool CanExpand { get; set; } = true;
	}

	public delegate void BeforeExpandEventHandler(object sender, BeforeExpandEventArgs e);

	/// <summary>Compares two nodes' values of a column for its sort; Result is their order.</summary>
	public class CompareNodeValuesEventArgs : EventArgs
	{
		public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2, TreeListColumn column)
		{
			Node1 = node1;
			Node2 = node2;
			NodeValue1 = nodeValue1;
			NodeValue2 = nodeValue2;
			Column = column;
		}

		public TreeListNode Node1 { get; }
		public TreeListNode Node2 { get; }
		public object NodeValue1 { get; }
		public object NodeValue2 { get; }
		public TreeListColumn Column { get; }
		public SortOrder SortOrder => Column?.SortOrder ?? SortOrder.None;
		public int Result { get; set; }
	}

	public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

	/// <summary>Lets a handler show or hide a node while the tree is filtered.</summary>
	public class FilterNodeEventArgs : NodeEventArgs
	{
		public FilterNodeEventArgs(TreeListNode node, bool isFitDefaultFilter) : base(node)
		{
			IsFitDefaultFilter = isFitDefaultFilter;
		}

		public bool Handled { get; set; }

		/// <summary>Whether the node meets the tree's own filter.</summary>
		public bool IsFitDefaultFilter { get; }

		/// <summary>Whether the node matches the find text (the tree's own filter here).</summary>
		public bool Match => IsFitDefaultFilter;
	}

	public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

	public class GetSelectImageEventArgs : NodeEventArgs
	{
		public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node)
		{
			FocusedNode = focusedNode;
		}

		public bool FocusedNode { get; }
		public int NodeImageIndex { get; set; } = -1;
	}

	public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

	public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column) : base(node)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
	}

	public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

	/// <summary>The base of the custom-draw events: where and with what to draw, and whether the handler drew it.</summary>
	public class CustomDrawEventArgs : EventArgs
	{
		public System.Drawing.Graphics Graphics { get; set; }
		public System.Drawing.Rectangle Bounds { get; set; }
		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
		public DevExpress.Utils.Drawing.GraphicsCache Cache => Graphics == null ? null : new DevExpress.Utils.Drawing.GraphicsCache(Graphics);
		public bool Handled { get; set; }
	}

	public class CustomDrawColumnHeaderEventArgs : CustomDrawEventArgs
	{
		public CustomDrawColumnHeaderEventArgs(TreeListColumn column)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
		public string Caption => Column?.Caption;
	}

	public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);

	public class CustomDrawFooterCellEventArgs : CustomDrawEventArgs
	{
		public CustomDrawFooterCellEventArgs(TreeListColumn column, TreeListNode node, string text)
		{
			Column = column;
			Node = node;
			Text = text;
		}

		public TreeListColumn Column { get; }
		public TreeListNode Node { get; }
		public string Text { get; set; }
		public SummaryItemType ItemType => Column?.SummaryFooter ?? SummaryItemType.None;
		public FooterCellInfo Info { get; } = new FooterCellInfo();
	}

	/// <summary>The text of a footer cell being drawn.</summary>
	public class FooterCellInfo
	{
		public string DisplayText { get; set; }
	}

	public delegate void CustomDrawFooterCellEventHandler(object sender, CustomDrawFooterCellEventArgs e);

	public class CustomDrawNodeCheckBoxEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeCheckBoxEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

	public class CustomDrawNodeImagesEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeImagesEventArgs(TreeListNode node)
		{
			Node = node;
			SelectImageIndex = node?.SelectImageIndex ?? -1;
			StateImageIndex = node?.StateImageIndex ?? -1;
		}

		public TreeListNode Node { get; }
		public int SelectImageIndex { get; set; }
		public int StateImageIndex { get; set; }
		public System.Drawing.Point SelectImageLocation { get; set; }
		public System.Drawing.Point StateImageLocation { get; set; }
		public System.Drawing.Rectangle StateRect { get; set; }
	}

	public delegate void CustomDrawNodeImagesEventHandler(object sender, CustomDrawNodeImagesEventArgs e);
}

namespace DevExpress.XtraTreeList
{
	public partial class CustomDrawRowEventArgs
	{
		/// <summary>The row being drawn (its node).</summary>
		public RowInfo RowInfo => new RowInfo(Node);

		/// <summary>Draws the row as the tree would (the list draws its rows itself here).</summary>
		public void DefaultDraw()
		{
		}
	}

	/// <summary>A drawn row of the tree list.</summary>
	public class RowInfo
	{
		public RowInfo(Nodes.TreeListNode node) => Node = node;

		public Nodes.TreeListNode Node { get; }

		/// <summary>Whether the row's node is selected.</summary>
		public bool Selected => Node.Selected;
	}

	public partial class TreeListSelection
	{
		public void Add(System.Collections.Generic.IEnumerable<Nodes.TreeListNode> nodes)
		{
			foreach (var node in nodes)
				Add(node);
		}
	}

	/// <summary>Where a dragged node would go: before, after or into the node under the mouse.</summary>
	public enum DragInsertPosition
	{
		None,
		AsChild,
		Before,
		After
	}

	/// <summary>A drag over the tree: the node under the mouse and where the dragged node would go.</summary>
	public class DXDragEventArgs : System.EventArgs
	{
		public DXDragEventArgs(Nodes.TreeListNode targetNode, DragInsertPosition position)
		{
			TargetNode = targetNode;
			DragInsertPosition = position;
		}

		public Nodes.TreeListNode TargetNode { get; }

		public DragInsertPosition DragInsertPosition { get; }
	}

	public partial class TreeList
	{
		/// <summary>The node under the mouse of the drag and the place the dragged node would take there (into it, in
		/// the middle of its row; before or after it, near the row's top or bottom).</summary>
		public DXDragEventArgs GetDXDragEventArgs(System.Windows.Forms.DragEventArgs e)
		{
			var point = PointToClient(new System.Drawing.Point(e.X, e.Y));
			var item = GetItemAt(point.X, point.Y);
			var node = item?.Tag as Nodes.TreeListNode;
			if (node == null)
				return new DXDragEventArgs(null, DragInsertPosition.None);
			int offset = point.Y - item.Bounds.Top, height = System.Math.Max(1, item.Bounds.Height);
			var position = offset < height / 4 ? DragInsertPosition.Before : offset > height * 3 / 4 ? DragInsertPosition.After : DragInsertPosition.AsChild;
			return new DXDragEventArgs(node, position);
		}
	}
}

// A tree list's per-cell style event (036 DisableRowTreeList greys its disabled rows): the stand-in paints no cells, so
// it is never raised.
namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A parent id below 0 appends at the root.</summary>
		public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, parentNodeId < 0 ? null : FindNodeByID(parentNodeId));
	}

	public partial class CustomDrawNodeCellEventArgs
	{
		/// <summary>The cell's editor view info: its bounds are the cell's.</summary>
		public BaseEditViewInfo EditViewInfo => new BaseEditViewInfo(null) { Bounds = Bounds };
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

namespace DevExpress.XtraTreeList
{
	/// <summary>A tree list's context menu about to show at a point; a handler may fill or cancel it.</summary>
	public class PopupMenuShowingEventArgs : System.EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.XtraTreeList.Menu.TreeListMenu menu, System.Drawing.Point point)
		{
			Menu = menu;
			Point = point;
		}

		public DevExpress.XtraTreeList.Menu.TreeListMenu Menu { get; }
		public System.Drawing.Point Point { get; }
		public bool Allow { get; set; } = true;
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeListOptionsBehavior
	{
		/// <summary>Whether columns are made for the data's service fields (kept: the stand-in makes none).</summary>
		public bool PopulateServiceColumns { get; set; }
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>A double click on a node expands or collapses it (the tree's expand button); a node with no children yet too, as a BeforeExpand handler may make them.</summary>
		protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
		{
			if (GetItemAt(e.X, e.Y)?.Tag is DevExpress.XtraTreeList.Nodes.TreeListNode node)
				node.Expanded = !node.Expanded;
			base.OnMouseDoubleClick(e);
		}

		/// <summary>A click gives the tree the keyboard, as the real tree takes it (Mono's list view left it on the float window).</summary>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (!Focused)
				Focus();
			base.OnMouseDown(e);
		}

		/// <summary>Right (or +) expands the focused node, Left (or -) collapses it.</summary>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			var node = FocusedNode;
			if (node != null)
			{
				if (e.KeyCode == System.Windows.Forms.Keys.Right || e.KeyCode == System.Windows.Forms.Keys.Add)
					node.Expanded = true;
				else if (e.KeyCode == System.Windows.Forms.Keys.Left || e.KeyCode == System.Windows.Forms.Keys.Subtract)
					node.Expanded = false;
			}
			base.OnKeyDown(e);
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		/// <summary>Gives a column an error text of the focused node (the stand-in shows no column errors).</summary>
		public void SetColumnError(Columns.TreeListColumn column, string errorText, ErrorType errorType = ErrorType.Default)
		{
		}
	}
}

namespace DevExpress.XtraTreeList
{
	public partial class TreeList
	{
		private Control cellEditor;
		private TreeListNode editedNode;
		private TreeListColumn editedColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItem editedItem;

		private TreeListNode clickedNode;

		/// <summary>A click on a cell focuses its column; a second click on the same node's cell edits it.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left)
				return;
			var hit = CalcHitInfo(e.Location);
			if (hit.Node == null || hit.Column == null)
				return;
			FocusedColumn = hit.Column;
			if (hit.Node == FocusedNode && ToggleCheckCell(hit.Node, hit.Column))
				return;
			if (hit.Node == clickedNode && hit.Node == FocusedNode)
				ShowEditor();
			clickedNode = hit.Node;
		}

		/// <summary>Opens the focused cell's editor, unless the tree, the column or the cell's editor is read-only.</summary>
		public void ShowEditor()
		{
			HideEditor();
			TreeListNode node = FocusedNode;
			TreeListColumn column = FocusedColumn;
			if (node == null || column == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly)
				return;
			var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, args);
			CustomNodeCellEditForEditing?.Invoke(this, args);
			int row = GetVisibleIndexByNode(node);
			int cell = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList().IndexOf(column);
			if (args.RepositoryItem?.ReadOnly == true || row < 0 || cell < 0 || cell >= Items[row].SubItems.Count)
				return;
			var showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel)
				return;
			editedNode = node;
			editedColumn = column;
			editedItem = args.RepositoryItem;
			// a look-up cell lists its item's rows (their display texts) and takes the picked row's value; another cell is typed in
			if (args.RepositoryItem is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUp && ListBindingHelper.GetList(lookUp.DataSource) is IList rows)
			{
				var combo = new ComboBox { Bounds = Items[row].SubItems[cell].Bounds, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = lookUp.DisplayMember };
				foreach (object item in rows)
					combo.Items.Add(item);
				for (int i = 0; i < rows.Count; i++)
					if (Equals(lookUp.GetDataSourceValue(lookUp.ValueMember, i), node.GetValue(column)))
						combo.SelectedIndex = i;
				cellEditor = combo;
			}
			else
				cellEditor = new TextBox { Bounds = Items[row].SubItems[cell].Bounds, Text = node.GetValue(column)?.ToString() ?? string.Empty };
			cellEditor.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
					CloseEditor();
				else if (e.KeyCode == Keys.Escape)
					HideEditor();
			};
			cellEditor.LostFocus += (s, e) => CloseEditor();
			Controls.Add(cellEditor);
			cellEditor.Focus();
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Ends the edit with its value: a valid value is written to the node's record (an unbound node keeps it as its
		/// cell's value) and CellValueChanged raised.</summary>
		public void CloseEditor()
		{
			if (cellEditor == null)
				return;
			string text = cellEditor.Text;
			object value = text;
			if (editedItem is DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit)
				value = decimal.TryParse(text, out decimal number) ? number : (object)null;
			if (cellEditor is ComboBox combo && editedItem is DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUp)
			{
				// the item's handlers may refuse a new value (the cell keeps its own); the editor is closed to them meanwhile
				value = lookUp.GetDataSourceValue(lookUp.ValueMember, combo.SelectedIndex);
				object old = editedNode.GetValue(editedColumn);
				cellEditor = null;
				bool taken = Equals(value, old) || lookUp.RaiseEditValueChanging(combo, new DevExpress.XtraEditors.Controls.ChangingEventArgs(old, value));
				cellEditor = combo;
				if (!taken)
				{
					HideEditor();
					return;
				}
			}
			var validate = new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs(value);
			ValidatingEditor?.Invoke(this, validate);
			if (!validate.Valid)
			{
				cellEditor.Focus();
				return;
			}
			TreeListNode node = editedNode;
			TreeListColumn column = editedColumn;
			HideEditor();
			if (node.DataRecord == null)
				node.SetValue(column, validate.Value);
			WriteField(node.DataRecord, column.FieldName, validate.Value);
			RefreshRows();
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(node, column, validate.Value));
		}

		/// <summary>Ends the edit and drops its value.</summary>
		public void HideEditor()
		{
			if (cellEditor == null)
				return;
			Control editor = cellEditor;
			cellEditor = null;
			editedNode = null;
			editedColumn = null;
			Controls.Remove(editor);
			editor.Dispose();
		}

		private static void WriteField(object record, string fieldName, object value)
		{
			PropertyDescriptor property = record == null || string.IsNullOrEmpty(fieldName) ? null : TypeDescriptor.GetProperties(record).Find(fieldName, false);
			if (property == null || property.IsReadOnly)
				return;
			Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
			property.SetValue(record, value == null ? null : Convert.ChangeType(value, type));
		}
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public enum FixedStyle { None, Left, Right }

	/// <summary>A band: a caption over a group of columns (kept).</summary>
	public class TreeListBand
	{
		public string Name { get; set; }
		public string Caption { get; set; } = string.Empty;
		public int Width { get; set; } = 75;
		public bool Visible { get; set; } = true;
		public int VisibleIndex { get; set; }
		public FixedStyle Fixed { get; set; }
		public object Tag { get; set; }
		public string ToolTip { get; set; }
		public TreeListBand ParentBand { get; internal set; }
		public TreeListBandCollection Bands { get; }
		/// <summary>The band's columns (they stay the tree's columns).</summary>
		public TreeListColumnCollection Columns { get; } = new TreeListColumnCollection(null);
		public DevExpress.Utils.AppearanceObject AppearanceHeader { get; } = new DevExpress.Utils.AppearanceObject();

		public TreeListBand()
		{
			Bands = new TreeListBandCollection(this);
		}

		public DevExpress.XtraGrid.Views.BandedGrid.OptionsBand OptionsBand { get; } = new DevExpress.XtraGrid.Views.BandedGrid.OptionsBand();
	}

	public class TreeListBandCollection : Collection<TreeListBand>
	{
		private readonly TreeListBand owner;

		public TreeListBandCollection(TreeListBand owner = null)
		{
			this.owner = owner;
		}

		public TreeListBand Add()
		{
			var band = new TreeListBand();
			Add(band);
			return band;
		}

		public void AddRange(TreeListBand[] bands)
		{
			foreach (var band in bands)
				Add(band);
		}

		protected override void InsertItem(int index, TreeListBand item)
		{
			item.ParentBand = owner;
			base.InsertItem(index, item);
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	/// <summary>An operation run on each node by TreeListNodesIterator.</summary>
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);

		public virtual bool NeedsVisitChildren(TreeListNode node) => true;

		public virtual bool CanContinueIteration(TreeListNode node) => true;
	}

	/// <summary>Runs an operation on every node of a tree, parents before their children.</summary>
	public partial class TreeListNodesIterator
	{
		private readonly TreeList treeList;

		public TreeListNodesIterator(TreeList treeList)
		{
			this.treeList = treeList;
		}

		public void DoOperation(TreeListOperation operation) => DoOperation(treeList.Nodes, operation);

		public void DoOperation(TreeListNodes nodes, TreeListOperation operation)
		{
			Visit(nodes, operation);
			treeList.RefreshRows();
		}

		public void DoOperation(Action<TreeListNode> operation)
		{
			foreach (var node in treeList.AllNodesInOrder().ToList())
				operation(node);
			treeList.RefreshRows();
		}

		private bool Visit(TreeListNodes nodes, TreeListOperation operation)
		{
			foreach (var node in nodes.ToList())
			{
				if (!operation.CanContinueIteration(node))
					return false;
				operation.Execute(node);
				if (operation.NeedsVisitChildren(node) && !Visit(node.Nodes, operation))
					return false;
			}
			return true;
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public partial class TreeListNodesIterator
	{
		/// <summary>Every node of the tree, each before its children.</summary>
		public System.Collections.Generic.IEnumerable<TreeListNode> All => Walk(treeList.Nodes);

		private static System.Collections.Generic.IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				yield return node;
				foreach (var child in Walk(node.Nodes))
					yield return child;
			}
		}
	}
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
	/// <summary>A condition on a column's value and the appearance of the cells that meet it (kept).</summary>
	public class StyleFormatCondition : DevExpress.XtraGrid.StyleFormatCondition
	{
		public new TreeListColumn Column { get; set; }
	}

	public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
	{
		public void AddRange(StyleFormatCondition[] conditions)
		{
			foreach (var condition in conditions)
				Add(condition);
		}
	}
}

namespace DevExpress.XtraTreeList.Menu
{
	/// <summary>The kinds of a tree list's context menus.</summary>
	public enum TreeListMenuType { Column, Summary, Node, User }
}

namespace DevExpress.XtraTreeList.Menu
{
	/// <summary>A tree list's context menu and the kind of it.</summary>
	public class TreeListMenu : DevExpress.Utils.Menu.DXPopupMenu
	{
		public TreeListMenuType MenuType { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Data
{
	/// <summary>The data a tree list shows (named by the code's usings only).</summary>
	public class TreeListData
	{
	}
}

namespace DevExpress.XtraTreeList.Localization
{
	/// <summary>The ids of the tree list's own texts (its menu items are tagged with them).</summary>
	public enum TreeListStringId { MenuFooterSum, MenuFooterMin, MenuFooterMax, MenuFooterCount, MenuFooterAverage, MenuFooterNone, MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnColumnCustomization, MenuColumnBestFit, MenuColumnBestFitAllColumns }
}
