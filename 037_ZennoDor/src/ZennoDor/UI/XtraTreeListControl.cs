/*
 * Hosts a tree list as a report dialog control whose rows are copied from a report data source
 * into a list each time the data source is set. The grid layout is stored in the report as a
 * Base64 string and restored on load. Check marks flow down to every descendant and up to
 * ancestors, and the keys of checked nodes live in one static set shared by all instances, so
 * checks are reapplied after nodes reload or the binding context changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FastReport;
using FastReport.Data;
using FastReport.Utils;
using FastReport.Dialog;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using System.Windows.Forms;
using ZennoDor;
using System.IO;
using System.ComponentModel;
using DevExpress.XtraGrid;
using System.Drawing.Drawing2D;
using GarraTix.Extenders;
using FastReport.Design;

namespace ZennoDor.UI
	{
	public partial class XtraTreeListControl : DialogControl
		{

		private readonly TreeList treeList;
		[global::System.ComponentModel.Browsable(false)]
		public TreeList TreeList 
			{
			get
				{
				// Both branches yield the field's value.
				return treeList == null ? null : treeList;
				}
			}
		public TreeListColumnCollection Columns 
			{
			get
				{
				return TreeList.Columns;
				}
			}
		public DataSourceBase _DataSource;

		public DataSourceBase DataSource
			{
			get
				{
				return _DataSource;
				}
			set
				{
				_DataSource = value;
				// Setting the source rebuilds the tree's rows at once.
				InitializeControl();
				}
			}
		public XtraTreeListControl()
			{
			Control = treeList = new TreeList();

			treeList.CompareNodeValues += OnCompareNodeValues;
			treeList.NodesReloaded += OnNodesReloaded;
			treeList.BindingContextChanged += OnBindingContextChanged;
			treeList.AfterCheckNode += OnAfterCheckNode;
			treeList.BeforeCheckNode += OnBeforeCheckNode;
			treeList.NodeChanged += OnNodeChanged;
			treeList.ColumnChanged += OnColumnChanged;
			}
	
		public override void InitializeControl()
			{
			base.InitializeControl();
			if (DataSource != null)
				{
				DataSource.Init();
				DataSource.First();
				// The rows are copied into a list from the first row to the last, so the tree
				// shows what the source held at this moment, not later changes.
				List<object> lst = new List<object>();
				while (DataSource.HasMoreRows)
					{
					object row = DataSource.CurrentRow;
					lst.Add(row);
					DataSource.Next();
					}
				TreeList.DataSource = lst;
				// All nodes start expanded.
				treeList.ExpandAll();
				}
			}

		public string KeyFieldName
			{
			get { return TreeList.KeyFieldName; }
			set { TreeList.KeyFieldName = value; }
			}
		public string ParentFieldName
			{
			get { return TreeList.ParentFieldName; }
			set { TreeList.ParentFieldName = value; }
			}
		public TreeListOptionsView OptionsView
			{
			get
				{
				return TreeList.OptionsView;
				}
			}
		public TreeListOptionsBehavior OptionsBehavior
			{
			get { return TreeList.OptionsBehavior; }
			}
		public TreeListOptionsSelection OptionsSelection
			{
			get { return TreeList.OptionsSelection; }
			}
		public TreeListOptionsMenu OptionsMenu
			{
			get { return TreeList.OptionsMenu; }
			}
		public TreeListOptionsFilter OptionsFilter
			{
			get { return TreeList.OptionsFilter; }
			}
		
		public override void Serialize(FRWriter writer)
			{
			base.Serialize(writer);
			using MemoryStream layoutStream = new MemoryStream();
			XtraTreeListControl diffControl = writer.DiffObject as XtraTreeListControl;
			// The full layout (columns, options, sort) is written as Base64 under "LayoutData",
			// which Deserialize reads back.
			TreeList.SaveLayoutToStream(layoutStream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
			writer.WriteStr("LayoutData", Convert.ToBase64String(layoutStream.ToArray()));
			// The data source is written as a reference only when it differs from the diff
			// object's.
			if (DataSource != diffControl.DataSource)
				writer.WriteRef(nameof(DataSource), DataSource);
			}
		public override void Deserialize(FRReader reader)
			{
			String val = reader.ReadStr("LayoutData");
			if (!String.IsNullOrEmpty(val))
				{
				// The layout is restored before the base properties are read.
				TreeList.RestoreLayoutFromStream(new MemoryStream(Convert.FromBase64String(val)));
				TreeList.PerformLayout();
				}
			base.Deserialize(reader);
			}


		/// <summary>
		/// Static, so checked keys are shared across every instance and outlive any one control;
		/// node keys must be Guid values.
		/// </summary>
		private static HashSet<Guid> checkedKeys = new HashSet<Guid>();
		private void OnNodesReloaded(object sender, EventArgs e)
			{
			foreach (Guid key in checkedKeys)
				{
				TreeListNode node = treeList.FindNodeByKeyID(key);
				if (node != null)
					node.Checked = true;
				}
			int count = 0;
			int index = 0;
			TraverseNodes(treeList.Nodes, ref count, ref index);
			}
		private void OnBindingContextChanged(object sender, EventArgs e)
			{
			foreach (Guid key in checkedKeys)
				{
				TreeListNode node = treeList.FindNodeByKeyID(key);
				if (node != null)
					node.Checked = true;
				}
			}
		private void OnBeforeCheckNode(object sender, CheckNodeEventArgs e)
			{
			// The click only toggles between Checked and Unchecked, so an Indeterminate node
			// becomes Checked.
			e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
			}
		private void OnNodeChanged(object sender, NodeChangedEventArgs e)
			{
			if (e.ChangeType != NodeChangeTypeEnum.CheckedState)
				return;
			// Only check-state changes update the set, keyed by the node's KeyFieldName value.
			if (e.Node.Checked)
				checkedKeys.Add((Guid)e.Node[treeList.KeyFieldName]);
			else
				checkedKeys.Remove((Guid)e.Node[treeList.KeyFieldName]);
			}

		private void OnAfterCheckNode(object sender, NodeEventArgs e)
			{
			// Descendants are set first, then ancestors are recomputed from their children.
			SetChildrenCheckState(e.Node, e.Node.CheckState);
			UpdateParentCheckState(e.Node, e.Node.CheckState);
			}

		private static void SetChildrenCheckState(TreeListNode node, CheckState state)
			{
			for (Int32 index = 0; index < node.Nodes.Count; index++)
				{
				node.Nodes[index].CheckState = state;
				SetChildrenCheckState(node.Nodes[index], state);
				}
			}
		private static void UpdateParentCheckState(TreeListNode node, CheckState state)
			{
			TreeListNode parent = node.ParentNode;
			if (parent == null)
				return;
			bool mixed = false;
			for (Int32 index = 0; index < parent.Nodes.Count; index++)
				{
				// For example, if one child is Checked and a sibling Unchecked, the parent becomes
				// Indeterminate.
				if (!state.Equals(parent.Nodes[index].CheckState))
					{
					mixed = true;
					break;
					}
				}
			parent.CheckState = mixed == true ? CheckState.Indeterminate : state;
			// The clicked node's state, not the parent's new state, is passed upward, so every
			// higher ancestor also turns Indeterminate once any level is mixed.
			UpdateParentCheckState(parent, state);
			}
		private void OnCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
			{
			ElementsInfo first;
			ElementsInfo second;
			int result;
			bool isGroup;
			// Custom sorting applies only when the tree's DataSource is a List<ElementsInfo>,
			// whose indexes must match node Ids.
			List<ElementsInfo> list = treeList.DataSource as List<ElementsInfo>;
			if (list == null)
				return;
			first = list[e.Node1.Id];
			second = list[e.Node2.Id];
			isGroup = second.IsGroup;
			// Comparing second to first puts groups first: a group versus a non-group gives
			// false.CompareTo(true), which is -1.
			result = isGroup.CompareTo(first.IsGroup);
			if (result == 0)
				result = first.Name.NumCompare(second.Name);
			e.Result = result;
			}

		private void OnColumnChanged(object sender, ColumnChangedEventArgs e)
			{
			Int32 number = 0;
			foreach (TreeListColumn column in TreeList.Columns)
				{
				// Columns are renamed Column0, Column1 and so on in collection order, each set to
				// custom ascending sorting, which routes sorting through OnCompareNodeValues.
				column.Name = "Column" + number++.ToString();
				column.SortMode = ColumnSortMode.Custom;
				System.Windows.Forms.SortOrder order = System.Windows.Forms.SortOrder.Ascending;
				column.SortOrder = order;
				}
			if (Report != null)
				{
				if (Report.Designer != null)
					Report.Designer.SetModified();
				}
			}
		}
	}
