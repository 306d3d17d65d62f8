/*
 * Lets the user choose which columns a second TreeList (m_dlgTreeView) shows, using this form's
 * own checkbox tree of parameter nodes. ChangeColumns must be called first to supply that target
 * tree, the node list and the parameter catalogue. After that, InitData ticks the nodes whose
 * columns already exist. Ticking a node builds a TreeListColumn tagged with an AGStatusColumnInfo
 * and adds it to the target, unticking removes it, and the toolbar can add a column through
 * ESAddNewColumn. Column changes, focus highlights, preset choices and OK are reported to the
 * owner through events rather than applied here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;
using GarraTix.ModuleProviders;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace ZennoDor.Modules.ElementSelector {
	public class ESColumnsEditForm : XtraForm {
		/// <summary>
		/// Handler lists behind the four public events; each is invoked only after a null check, so
		/// raising one with no subscribers does nothing.
		/// </summary>
		OnChangePresetsDelegate m_OnChangePresets;
		OnSaveDelegate m_OnSave;
		OnHighlightDelegate m_OnHighlight;
		OnChangeColumnDelegate m_OnChangeColumn;
		internal IZennoDor shell;
		/// <summary>
		/// The tree whose Columns collection is edited; InitData, UpdateColumnsAndChecked,
		/// HighlightColumn and both column-adding paths depend on it.
		/// </summary>
		internal TreeList m_dlgTreeView;
		/// <summary>
		/// Data source of this form's treeList; FindNodeByKeyID maps its records' ID values back to
		/// tree nodes.
		/// </summary>
		List<DevPrmTreeListNode> m_columnNodesList;
		/// <summary>
		/// Parameter catalogue passed to every UtilParameters lookup that resolves a name or alias
		/// to a DevPrmInfo.
		/// </summary>
		DevPrmsGroupInfo[] m_finalPrmsInfo;
		/// <summary>
		/// Node tinted by treeList_CustomDrawNodeCell; null means nothing is highlighted.
		/// </summary>
		TreeListNode m_highlightNode;

		IContainer components;
		TreeList treeList;
		TreeListColumn clmName;
		TreeListColumn clmExpColumnName;
		TreeListColumn clmType;
		PanelControl panelControl;
		SimpleButton cancelButton;
		BarManager barManager;
		Bar bar;
		BarButtonItem addColumnsButton;
		BarSubItem presetsSubItem;
		BarButtonItem defaultButton;
		BarDockControl barDockControlTop;
		BarDockControl barDockControlBottom;
		BarDockControl barDockControlLeft;
		BarDockControl barDockControlRight;
		ImageCollection imageCollection;
		DropDownButton okButton;
		BarButtonItem removeColumnsButton;

		/// <summary>
		/// Indexed by (int)AddValueType when unknown nodes are built, so the entry order must
		/// follow the AddValueType values.
		/// </summary>
		[Translatable]
		public string[] arr_columnNameAdd =
			{"", "AddFromList", "AddExpression" , "AddManually" };

		[Translatable]
		public string str_UnknownParameters = @"UnknownParameters";

		public event OnChangePresetsDelegate OnChangePresets {
			add { m_OnChangePresets += value; }
			remove { m_OnChangePresets -= value; }
		}

		public event OnSaveDelegate OnSave {
			add { m_OnSave += value; }
			remove { m_OnSave -= value; }
		}

		public event OnHighlightDelegate OnHighlight {
			add { m_OnHighlight += value; }
			remove { m_OnHighlight -= value; }
		}

		public event OnChangeColumnDelegate OnChangeColumn {
			add { m_OnChangeColumn += value; }
			remove { m_OnChangeColumn -= value; }
		}

		public ESColumnsEditForm() {
			InitializeComponent();
		}

		void ESColumnsEditForm_Shown(object sender, EventArgs e) {
		}

		/// <summary>
		/// The array is copied into a new list, so the nodes UpdateColumnsAndChecked appends later
		/// never reach the caller's array; a null array leaves the list null.
		/// </summary>
		public void ChangeColumns(TreeList treeList, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] finalPrmsInfo) {
			m_columnNodesList =
				columnsArray != null ? columnsArray.ToList() : null;
			m_dlgTreeView = treeList;
			m_finalPrmsInfo = finalPrmsInfo;
			InitData();
		}

		/// <summary>
		/// Rebinds the tree to the node list while keeping the user's unticked nodes and focused
		/// node, matched by name because the bound records are rebuilt.
		/// </summary>
		public void UpdateColumnsAndChecked() {
			var currentSelectedTreeListNode = treeList.GetDataRecordByNode(treeList.FocusedNode) as DevPrmTreeListNode;
			string nameFocusedNode = currentSelectedTreeListNode?.grpOrPrmInfo.name ?? currentSelectedTreeListNode?.NodeName;

			// Names of unticked nodes are captured before rebinding, since the tick states live on
			// the current TreeListNode objects.
			HashSet<string> hashColsNameHidden = new HashSet<string>(treeList.GetNodeList().Where(node => !node.Checked).Select(node => (treeList.GetDataRecordByNode(node) as DevPrmTreeListNode)?.NodeName));

			if (m_dlgTreeView != null) {
				var listForRemove = new List<DevPrmTreeListNode>();
				DevPrmTreeListNode isUnknownRootNode = null;
				int index = 1;
				// Each target column tagged AGStatusColumnInfo whose Name matches no listed node
				// gets a node under one shared root, created only when the first such column is
				// met.
				foreach (TreeListColumn column in m_dlgTreeView.Columns) {
					if (m_columnNodesList != null && column.Tag is AGStatusColumnInfo colInfo && m_columnNodesList.FirstOrDefault(node => node.Name == colInfo.Name) == null) {
						if (isUnknownRootNode == null) {
							//добавление магических корневых узлов для обозначения столбцов которых нет в дереве
							isUnknownRootNode = new DevPrmTreeListNode {
								ID = 10000,
								ParentID = 0,
								grpOrPrmInfo = new DevPrmsGroupInfo {
									name = str_UnknownParameters,
									caption = str_UnknownParameters,
								},
							};
							listForRemove.Add(isUnknownRootNode);
						}
						var parameterInfo = new DevPrmInfo {
							addValueType = colInfo.AddValueType,
							description = colInfo.FullName,
							columnWidth = colInfo.ColumnWidth,
							hAlignment = colInfo.HAlignment,
							image = colInfo.Image,
							name = colInfo.Name,
							alias = colInfo.Alias,
							caption = colInfo.ShortName,
						};
						// Unknown nodes get PelriMex 10001, 10002, … under the root with ID 10000, in
						// the order their columns appear in the device list. Every ID must stay
						// unique among the tree's data records, or FindNodeByKeyID will return the
						// wrong node. The caption comes from arr_columnNameAdd, indexed by the
						// AddValueType cast to int.
						listForRemove.Add(new DevPrmTreeListNode(parameterInfo, parameterInfo.addValueType, arr_columnNameAdd[(int)parameterInfo.addValueType], isUnknownRootNode.ID+index++, isUnknownRootNode.ID));
					}
				}
				// New nodes go to the end of the list; with a null list nothing is added and the
				// tree binds to null.
				m_columnNodesList?.AddRange(listForRemove);
			}

			// The reload raises NodesReloaded, so CheckEvent runs InitData and ticks every node
			// that has a matching column, before the saved unticks are reapplied below.
			treeList.DataSource = null;
			treeList.BeginUpdate();
			treeList.DataSource = m_columnNodesList;
			treeList.EndUpdate();
			treeList.RefreshDataSource();
			// Re-unticks nodes the user had cleared, looked up by NodeName and then by key ID in
			// the new tree.
			foreach (var treeListNode in hashColsNameHidden) {
				var node = m_columnNodesList?.FirstOrDefault(nodeFi => nodeFi.NodeName == treeListNode);
				if (node != null) {
					var listNode = treeList.FindNodeByKeyID(node.ID);
					if (listNode != null) {
						listNode.Checked = false;
					}
				}
			}

			// Focus is restored by grpOrPrmInfo.name, falling back to NodeName, the same key used
			// when it was captured.
			if (nameFocusedNode != null) {
				var nodeForSelect = m_columnNodesList?.FirstOrDefault(nodeFi => (nodeFi.grpOrPrmInfo.name ?? nodeFi.NodeName) == nameFocusedNode);
				if (nodeForSelect != null) {
					var listNode = treeList.FindNodeByKeyID(nodeForSelect.ID);
					if (listNode != null) {
						treeList.SetFocusedNode(listNode);
					}
				}
			}

			treeList.ExpandAll();
			// Called by hand with no old node so the owner gets an OnHighlight for the focused
			// node after the rebind.
			treeList_FocusedNodeChanged(treeList, new FocusedNodeChangedEventArgs(null, treeList.FocusedNode));
		}

		/// <summary>
		/// Bound to NodesReloaded, so tick marks are re-synced with the target columns after every
		/// reload.
		/// </summary>
		void CheckEvent(object sender, EventArgs e) {
			InitData();
		}

		/// <summary>
		/// Shows ESAddNewColumn and, if confirmed, adds a column to the target directly, without a
		/// node in this tree, then re-syncs ticks and raises OnChangeColumn.
		/// </summary>
		private void addColumnsButton_ItemClick(object sender, ItemClickEventArgs e) {
			var imageCollection = shell.GetPluginProvider<IDeviceSelectorProvider>().GetIcons(ImagesSize.s16x16);

			//Отображение формы добавления нового столбца
			var dlgNewColumnName = new ESAddNewColumn(imageCollection as ImageCollection, false, string.Empty);
			shell.OpenDialog(dlgNewColumnName);
			dlgNewColumnName.Dispose();

			if (!dlgNewColumnName.IsOK) return;
			else {
				//создание колонки
				var column = new TreeListColumn();
				column.Caption = dlgNewColumnName.ColumnName;
				var newColumnName = dlgNewColumnName.ColumnName;
				// For an alias the lookup key drops a leading underscore and everything from the
				// next one: "_Temp_" becomes "Temp_" and then "Temp".
				if (dlgNewColumnName.NewColumn) {
					if (newColumnName.StartsWith("_")) {
						newColumnName = newColumnName.Remove(0, 1);
					}
					if (newColumnName.IndexOf("_") != -1) {
						newColumnName = newColumnName.Remove(newColumnName.IndexOf("_"));
					}
				}
				DevPrmsGroupInfo group = null;
				DevPrmInfo initialParameter;
				// An existing parameter is resolved by nominal name; a new column is resolved by
				// alias.
				if (!dlgNewColumnName.NewColumn) {
					initialParameter = UtilParameters.GetParameterForNominalName(string.Empty, newColumnName,
							AddValueType.DBParameter, m_finalPrmsInfo, ref group);
				} else {
					initialParameter = UtilParameters.GetParameterForAlias(string.Empty, newColumnName,
							AddValueType.DBParameter, m_finalPrmsInfo, ref group);
				}

				var tag = new AGStatusColumnInfo();
				// The tag keeps the full entered text, underscores included; exactly one of Alias
				// and Name is set, which the removal and highlight lookups rely on.
				tag.Alias = dlgNewColumnName.NewColumn ? dlgNewColumnName.ColumnName : null;
				tag.Name = dlgNewColumnName.NewColumn ? null : dlgNewColumnName.ColumnName;
				tag.PRM = initialParameter;
				if (initialParameter != null)
					tag.ColumnWidth = initialParameter.columnWidth;
				tag.AddValueType = AddValueType.DBParameter;
				tag.HAlignment = dlgNewColumnName.HorizontalAlignment;
				column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				column.AppearanceHeader.Options.UseTextOptions = true;
				column.AppearanceCell.TextOptions.HAlignment = dlgNewColumnName.HorizontalAlignment;
				column.AppearanceCell.Options.UseTextOptions = true;
				column.Tag = tag;
				// A GUID without hyphens (32 hex digits) gives each added column a distinct Name.
				Guid guid = Guid.NewGuid();
				column.Name = guid.ToString().Replace("-", "");
				m_dlgTreeView.Columns.Add(column);
				column.UnboundType = UnboundColumnType.Bound;
				column.Visible = true;

				m_dlgTreeView.OptionsView.ShowHorzLines = false;
			}

			InitData();
			if (m_OnChangeColumn != null)
				m_OnChangeColumn();
		}

		/// <summary>
		/// Runs when a node's tick changes: a tick adds a column to the target built from the
		/// node's DevPrmInfo, an untick removes the matching column, and either way OnChangeColumn
		/// is raised.
		/// </summary>
		void nodeChecking_CheckedChanged(object sender, NodeEventArgs e) {
			DevPrmsGroupInfo group = null;
			bool nodeIsChecked = e.Node.Checked;
			var node = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			// Nodes without a record and nodes for columns missing from the list are ignored, so
			// their ticks never add or remove columns.
			if (node == null || node.IsUnknownParameter) {
				return;
			}
			if (nodeIsChecked) {
				var column = new TreeListColumn();
				column.Caption = node.NodeName;

				DevPrmInfo prmInfo = node.grpOrPrmInfo as DevPrmInfo;
				if (prmInfo == null) {
					return;
				}

				column.OptionsColumn.AllowMove = true;

				// Only nodes carrying a DevPrmInfo reach this point; group nodes add no column.
				column.Width = prmInfo.columnWidth;

				DevPrmInfo valueParam;
				// Default (non-alias) nodes resolve by nominal name, alias nodes by alias; the tag
				// below stores only the matching key.
				if (IsColumnDefault(node)) {
					valueParam = UtilParameters.GetParameterForNominalName(string.Empty,
							prmInfo.name, prmInfo.addValueType, m_finalPrmsInfo, ref group);
				} else {
					valueParam = UtilParameters.GetParameterForAlias(string.Empty,
					prmInfo.alias, prmInfo.addValueType,
					m_finalPrmsInfo, ref group);
				}

				var tagColumn = new AGStatusColumnInfo();
				tagColumn.Alias = IsColumnDefault(node) ? null : prmInfo.alias;
				tagColumn.Name = IsColumnDefault(node) ? prmInfo.name : null;
				tagColumn.PRM = valueParam;
				if (valueParam != null) {
					if (valueParam.description != null)
						tagColumn.FullName = valueParam.description;
					else {
						MultiCaption multiCaption = new MultiCaption(null, valueParam.caption, null);
						tagColumn.FullName = multiCaption.Store();
					}
					tagColumn.AddValueType = valueParam.addValueType;
					tagColumn.ColumnWidth = valueParam.columnWidth;

					// With Default alignment, bool values are centred, while text, vector or a
					// format wrapped in brackets such as "[x]" align left (Near), and everything
					// else aligns right (Far).
					switch (valueParam.hAlignment) {
						case HAlignment.Default:
							column.AppearanceCell.TextOptions.HAlignment =
								valueParam.returnType == ReturnType.rtBool
								? HorzAlignment.Center
								: valueParam.returnType == ReturnType.rtText ||
								valueParam.returnType == ReturnType.Vector ||
								(!string.IsNullOrEmpty(valueParam.format) && valueParam.format.First() == '[' && valueParam.format.Last() == ']')
								? HorzAlignment.Near : HorzAlignment.Far;
							break;
						case HAlignment.Left:
							column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
							break;
						case HAlignment.Center:
							column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
							break;
						case HAlignment.Right:
							column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
							break;
					}
				}
				// Copied after the switch, so the tag records whatever alignment the cell ended
				// with, including the column's own default when valueParam is null.
				tagColumn.HAlignment = column.AppearanceCell.TextOptions.HAlignment;

				column.AppearanceCell.Options.UseTextOptions = true;
				column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				column.AppearanceHeader.Options.UseTextOptions = true;

				column.Tag = tagColumn;
				Guid guid = Guid.NewGuid();
				column.Name = guid.ToString().Replace("-", "");
				m_dlgTreeView.Columns.Add(column);
				column.UnboundType = UnboundColumnType.Bound;
				column.Visible = true;

				m_dlgTreeView.OptionsView.ShowHorzLines = false;
			} else {
				TreeListColumn column;
				// Named columns are matched on the tag's Name; alias columns (whose tag has a null
				// Name) are matched on the tag's Alias.
				DevPrmInfo removedPrm = node.grpOrPrmInfo as DevPrmInfo;
				column = IsColumnDefault(node) || removedPrm == null
					? GetColumnByName(node.Name)
					: m_dlgTreeView.Columns.FirstOrDefault(col => col.Tag is AGStatusColumnInfo colInfo && colInfo.Name == null && colInfo.Alias == removedPrm.alias);

				if (column != null) {
					m_dlgTreeView.Columns.Remove(column);
					// Horizontal lines come back only when no remaining column carries the
					// "__p2__" string tag.
					m_dlgTreeView.OptionsView.ShowHorzLines = !HasP2();
				}
			}
			if (m_OnChangeColumn != null)
				m_OnChangeColumn();
		}

		static bool IsColumnDefault(DevPrmTreeListNode node) {
			return !node.IsColumnAlias;
		}

		/// <summary>
		/// Only columns whose Tag is a string can match; AGStatusColumnInfo tags are treated as an
		/// empty name.
		/// </summary>
		private bool HasP2() {
			foreach (TreeListColumn column in m_dlgTreeView.Columns) {
				var name = column.Tag as string ?? string.Empty;

				if (name.Equals("__p2__"))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first column whose AGStatusColumnInfo tag has this Name, or null.
		/// </summary>
		TreeListColumn GetColumnByName(string name) {
			return m_dlgTreeView.Columns.FirstOrDefault(col => col.Tag is AGStatusColumnInfo && (col.Tag as AGStatusColumnInfo).Name == name);
		}

		/// <summary>
		/// Marks the node for a target column so treeList paints it tinted; a null column, or one
		/// with no matching node, clears the mark.
		/// </summary>
		public void HighlightColumn(TreeListColumn column) {
			if (m_highlightNode != null) {
				m_highlightNode = null;
			}
			if (column != null) {
				var infColumn = column.Tag as AGStatusColumnInfo;
				if (infColumn == null)
					return;
				// Alias columns are keyed as the alias wrapped in underscores, so alias "Temp"
				// looks for a node named "_Temp_"; other columns use Name.
				var nameColumn = string.IsNullOrEmpty(infColumn.Alias) ? infColumn.Name : string.Concat("_", infColumn.Alias, "_");
				if (m_columnNodesList != null) {
					var node = m_columnNodesList.FirstOrDefault(columnForNode => columnForNode.Name == nameColumn);
					if (node != null) {
						var treeNode = treeList.FindNodeByKeyID(node.ID);
						if (treeNode != null) {
							m_highlightNode = treeNode;
						}
					}
				}
			}
			// Repaint so CustomDrawNodeCell applies or drops the tint.
			treeList.Refresh();
		}

		private void treeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e) {
			if ((m_highlightNode == null) || (e.Node != m_highlightNode)) {
				return;
			}
			// Alpha 50 keeps the cell text readable over the system highlight colour.
			e.Appearance.BackColor = Color.FromArgb(50, SystemColors.Highlight);
		}

		/// <summary>
		/// Raises OnHighlight with true for the node losing focus and false for the one gaining it;
		/// the column passed is null when that node has no column shown.
		/// </summary>
		private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
			if (e.OldNode != null) {
				var node = treeList.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
				if (node != null && !node.IsUnknownParameter) {
					var column = GetColumnByName(node.Name);

					if (m_OnHighlight != null) {
						m_OnHighlight(column, true);
					}
				}
			}
			var currentNode = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (currentNode != null) {
				if (currentNode.IsUnknownParameter) {
					return;
				}
				var column = GetColumnByName(currentNode.Name);
				if (m_OnHighlight != null) {
					m_OnHighlight(column, false);
				}
			}
		}

		void cancelButton_Click(object sender, EventArgs e) {
			this.ShowFadeOut();
		}

		/// <summary>
		/// Setting Handled skips default painting, so unknown-parameter nodes and nodes without a
		/// record show no checkbox.
		/// </summary>
		void treeList_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e) {
			var currentNode = treeList.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (currentNode == null || currentNode.IsUnknownParameter) {
				e.Handled = true;
			}
		}

		/// <summary>
		/// Presets only notify the owner; the columns are changed by whoever handles
		/// OnChangePresets.
		/// </summary>
		private void default_Click(object sender, ItemClickEventArgs e) {
			if (m_OnChangePresets != null)
				m_OnChangePresets(ColumnsPresets.FixedColumns);
		}

		private void removeColumns_Click(object sender, ItemClickEventArgs e) {
			if (m_OnChangePresets != null)
				m_OnChangePresets(ColumnsPresets.Empty);
		}

		/// <summary>
		/// OK only raises OnSave; the form stays open.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e) {
			if (m_OnSave != null)
				m_OnSave();
		}

		/// <summary>
		/// A user close is cancelled and turned into ShowFadeOut, so the form instance and its
		/// state survive to be shown again.
		/// </summary>
		void preferencesForm_FormClosing(object sender, FormClosingEventArgs e) {
			if (e.CloseReason == CloseReason.UserClosing) {
				e.Cancel = true;
				this.ShowFadeOut();
			}
		}

		/// <summary>
		/// Ticks each node whose NodeName equals a target column's Caption; nodes without a column
		/// are left as they are, never unticked here.
		/// </summary>
		private void InitData() {
			if (m_dlgTreeView == null) {
				return;
			}

			// Detaching the handler keeps nodeChecking_CheckedChanged, which adds a column per
			// ticked node, from reacting to these assignments.
			treeList.AfterCheckNode -= nodeChecking_CheckedChanged;
			foreach (TreeListColumn column in m_dlgTreeView.Columns) {
				if (m_columnNodesList != null && column.Tag is AGStatusColumnInfo) {
					var node = m_columnNodesList.FirstOrDefault(nodeList => nodeList.NodeName == column.Caption);
					if (node != null) {
						var treeNode = treeList.FindNodeByKeyID(node.ID);
						if (treeNode != null) {
							treeNode.Checked = true;
						}
					}
				}
			}
			treeList.AfterCheckNode += nodeChecking_CheckedChanged;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a read-only checkbox tree with hidden headers, a toolbar with Add
		/// column and a Presets submenu, and OK and Cancel buttons; it also wires the tree events
		/// that drive column sync and highlighting.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ESColumnsEditForm));
			this.treeList = new TreeList();
			this.clmName = new TreeListColumn();
			this.clmExpColumnName = new TreeListColumn();
			this.clmType = new TreeListColumn();
			this.panelControl = new PanelControl();
			this.okButton = new DropDownButton();
			this.barManager = new BarManager(this.components);
			this.bar = new Bar();
			this.addColumnsButton = new BarButtonItem();
			this.presetsSubItem = new BarSubItem();
			this.defaultButton = new BarButtonItem();
			this.removeColumnsButton = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.imageCollection = new ImageCollection(this.components);
			this.cancelButton = new SimpleButton();
			((ISupportInitialize)(this.treeList)).BeginInit();
			((ISupportInitialize)(this.panelControl)).BeginInit();
			this.panelControl.SuspendLayout();
			((ISupportInitialize)(this.barManager)).BeginInit();
			((ISupportInitialize)(this.imageCollection)).BeginInit();
			this.SuspendLayout();
			// 
			// treeList
			// 
			this.treeList.Columns.AddRange(new TreeListColumn[] {
				this.clmName,
				this.clmExpColumnName,
				this.clmType});
			this.treeList.Cursor = Cursors.Default;
			this.treeList.DataSource = null;
			this.treeList.Dock = DockStyle.Fill;
			this.treeList.Location = new Point(0, 31);
			this.treeList.Name = "treeList";
			this.treeList.OptionsBehavior.Editable = false;
			this.treeList.OptionsCustomization.AllowFilter = false;
			this.treeList.OptionsMenu.EnableColumnMenu = false;
			this.treeList.OptionsMenu.EnableFooterMenu = false;
			this.treeList.OptionsMenu.ShowAutoFilterItem = false;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			this.treeList.OptionsView.ShowCheckBoxes = true;
			this.treeList.OptionsView.ShowColumns = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.OptionsView.ShowVertLines = false;
			this.treeList.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.treeList.Size = new Size(308, 280);
			this.treeList.TabIndex = 15;
			this.treeList.AfterCheckNode += new NodeEventHandler(this.nodeChecking_CheckedChanged);
			this.treeList.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
			this.treeList.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.treeList_CustomDrawNodeCell);
			this.treeList.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(this.treeList_CustomDrawNodeCheckBox);
			this.treeList.NodesReloaded += new EventHandler(this.CheckEvent);
			// 
			// clmName
			// 
			this.clmName.Caption = "clmName";
			this.clmName.Name = "clmName";
			this.clmName.FieldName = "Name";
			this.clmName.OptionsColumn.AllowEdit = false;
			this.clmName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.clmName.OptionsColumn.AllowSort = false;
			this.clmName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// clmExpColumnName
			// 
			this.clmExpColumnName.Caption = "Column";
			this.clmExpColumnName.Name = "clmExpColumnName";
			this.clmExpColumnName.MinWidth = 32;
			this.clmExpColumnName.FieldName = "NodeName";
			this.clmExpColumnName.OptionsColumn.AllowEdit = false;
			this.clmExpColumnName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.clmExpColumnName.OptionsColumn.AllowSort = false;
			this.clmExpColumnName.OptionsColumn.ShowInCustomizationForm = false;
			this.clmExpColumnName.Visible = true;
			this.clmExpColumnName.VisibleIndex = 0;
			this.clmExpColumnName.Width = 137;
			// 
			// clmType
			// 
			this.clmType.Caption = "Type";
			this.clmType.Name = "clmType";
			this.clmType.FieldName = "TypeName";
			this.clmType.OptionsColumn.AllowEdit = false;
			this.clmType.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.clmType.OptionsColumn.AllowSort = false;
			this.clmType.OptionsColumn.ShowInCustomizationForm = false;
			this.clmType.Visible = true;
			this.clmType.VisibleIndex = 1;
			// 
			// panelControl
			// 
			this.panelControl.Controls.Add(this.okButton);
			this.panelControl.Controls.Add(this.cancelButton);
			this.panelControl.Dock = DockStyle.Bottom;
			this.panelControl.Location = new Point(0, 311);
			this.panelControl.Name = "panelControl";
			this.panelControl.Size = new Size(308, 35);
			this.panelControl.TabIndex = 17;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DropDownArrowStyle = DropDownArrowStyle.Show;
			this.okButton.Location = new Point(84, 5);
			this.okButton.MenuManager = this.barManager;
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(125, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new Bar[] {
				this.bar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Images = this.imageCollection;
			this.barManager.Items.AddRange(new BarItem[] {
				this.addColumnsButton,
				this.presetsSubItem,
				this.defaultButton,
				this.removeColumnsButton});
			this.barManager.MaxItemId = 11;
			this.barManager.ShowFullMenusAfterDelay = false;
			this.barManager.ShowScreenTipsInToolbars = false;
			// 
			// bar
			// 
			this.bar.BarName = "Tools";
			this.bar.DockCol = 0;
			this.bar.DockRow = 0;
			this.bar.DockStyle = BarDockStyle.Top;
			this.bar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.addColumnsButton),
				new LinkPersistInfo(this.presetsSubItem)});
			this.bar.OptionsBar.AllowQuickCustomization = false;
			this.bar.OptionsBar.DrawDragBorder = false;
			this.bar.OptionsBar.UseWholeRow = true;
			this.bar.Text = "Tools";
			// 
			// addColumnsButton
			// 
			this.addColumnsButton.Caption = "Add column";
			this.addColumnsButton.Id = 1;
			this.addColumnsButton.ImageOptions.ImageIndex = 1;
			this.addColumnsButton.Name = "addColumnsButton";
			this.addColumnsButton.ItemClick += new ItemClickEventHandler(this.addColumnsButton_ItemClick);
			// 
			// presetsSubItem
			// 
			this.presetsSubItem.Caption = "Presets";
			this.presetsSubItem.Id = 2;
			this.presetsSubItem.ImageOptions.ImageIndex = 2;
			this.presetsSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
				new LinkPersistInfo(this.defaultButton),
				new LinkPersistInfo(this.removeColumnsButton)});
			this.presetsSubItem.Name = "presetsSubItem";
			this.presetsSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			// 
			// defaultButton
			// 
			this.defaultButton.Caption = "Default columns";
			this.defaultButton.Id = 3;
			this.defaultButton.Name = "defaultButton";
			this.defaultButton.ItemClick += new ItemClickEventHandler(this.default_Click);
			// 
			// removeColumnsButton
			// 
			this.removeColumnsButton.Caption = "Remove all columns";
			this.removeColumnsButton.Id = 8;
			this.removeColumnsButton.Name = "removeColumnsButton";
			this.removeColumnsButton.ItemClick += new ItemClickEventHandler(this.removeColumns_Click);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new Size(308, 31);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new Point(0, 346);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new Size(308, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new Point(0, 31);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new Size(0, 315);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new Point(308, 31);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new Size(0, 315);
			// 
			// imageCollection
			// 
			this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
			this.imageCollection.Images.SetKeyName(0, "image0.png");
			this.imageCollection.Images.SetKeyName(1, "image1.png");
			this.imageCollection.Images.SetKeyName(2, "image2.png");
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(215, 6);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(85, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			// 
			// ESColumnsEditForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(308, 346);
			this.ControlBox = false;
			this.Controls.Add(this.treeList);
			this.Controls.Add(this.panelControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ESColumnsEditForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Columns";
			this.TopMost = true;
			this.FormClosing += new FormClosingEventHandler(this.preferencesForm_FormClosing);
			this.Shown += new EventHandler(this.ESColumnsEditForm_Shown);
			((ISupportInitialize)(this.treeList)).EndInit();
			((ISupportInitialize)(this.panelControl)).EndInit();
			this.panelControl.ResumeLayout(false);
			((ISupportInitialize)(this.barManager)).EndInit();
			((ISupportInitialize)(this.imageCollection)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
