/*
 * Lets the user choose which columns a separate source TreeList shows, by ticking parameter rows
 * in a tree whose rows come from a list of DevPrmTreeListNode items. The owner calls ChangeColumns
 * to hand over the source tree, the node list, the parameter catalogue and the image collection,
 * and UpdateColumnsAndChecked then adds a group row for source columns no row describes and
 * rebinds the tree. Ticking a row builds a tagged column and adds it to the source tree; unticking
 * removes the column whose tag matches the row. Focus changes, the add-column dialog, presets and
 * saving are reported to the owner through events, and the window hides itself instead of closing
 * when the user closes it.
 */
using GarraTix;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Utils;
using UnboundColumnType = DevExpress.Data.UnboundColumnType;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZennoDor.Modules.ElementSelector;
namespace ZennoDor.UI.Modules.ElementSelector
{
	/// <summary>
	/// Column editor window; one instance is kept and hidden on close, so the node list and source
	/// tree it holds persist between showings.
	/// </summary>
	public class ESColumnsEditForm : XtraForm
	{
		/// <summary>
		/// Host interface, used only to translate the add-column dialog before it is shown.
		/// </summary>
		internal GarraTix.IZennoDor ZennoDor;
		/// <summary>
		/// Tree whose columns are being edited; columns are added to and removed from it directly.
		/// </summary>
		internal TreeList SourceTreeList;
		private DevExpress.Utils.ImageCollection imageList;
		/// <summary>
		/// Rows bound to trlColumns; a list built in ChangeColumns from the caller's array, so rows
		/// added here do not change that array.
		/// </summary>
		private List<DevPrmTreeListNode> m_NodeList;
		/// <summary>
		/// Parameter catalogue searched by name or alias to fill in type, width, caption and
		/// alignment of new columns.
		/// </summary>
		private DevPrmsGroupInfo[] m_finalPrmsInfo;
		/// <summary>
		/// Row painted with a red tint by trlColumns_CustomDrawNodeCell; set by HighlightColumn,
		/// null for no highlight.
		/// </summary>
		private TreeListNode nodeForSelect;
		private IContainer components;
		private TreeList trlColumns;
		private TreeListColumn tlcEmptyColumns;
		private TreeListColumn tlcColumns;
		private TreeListColumn tlcAdditColumns;
		private PanelControl pnlDn;
		private SimpleButton btOk;
		private BarManager dmMain;
		private Bar barMain;
		private BarButtonItem btAddNew;
		private BarSubItem btColumnSettings;
		private BarButtonItem btPresetFixedColumns;
		private BarDockControl dockControlTop;
		private BarDockControl dockControlBottom;
		private BarDockControl dockControlLeft;
		private BarDockControl dockControlRight;
		private DevExpress.Utils.ImageCollection ilColumns;
		private DropDownButton ddbPresets;
		private BarButtonItem btPresetEmpty;
		public event OnChangePresetsDelegate OnChangePresets;
		public event OnSaveDelegate OnSave;
		public event OnHighlightDelegate OnHighlight;
		public event OnChangeColumnDelegate OnChangeColumn;
		/// <summary>
		/// Text shown beside a parameter, picked by casting its addValueType to int, so that value
		/// must lie in 0..3; entry 0 is empty.
		/// </summary>
		[TranslatableAttribute]
		public string[] arr_columnNameAdd = new string[]
		{
			string.Empty,
			ResourceStrings.DecryptString("", 62026),
			ResourceStrings.DecryptString("", 60101),
			ResourceStrings.DecryptString("", 58786)
		};
		/// <summary>
		/// Name and caption of the group row that collects source columns without a matching row.
		/// </summary>
		[TranslatableAttribute]
		public string str_UnknownParameters = ResourceStrings.DecryptString("", 57518);
		public ESColumnsEditForm()
		{
			InitializeComponent();
		}
		private void ESColumnsEditForm_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Stores all inputs before rebuilding, because UpdateColumnsAndChecked reads every one of
		/// them; a null array leaves the tree with no rows.
		/// </summary>
		public void ChangeColumns(TreeList treeList, DevPrmTreeListNode[] columnsArray, DevPrmsGroupInfo[] finalPrmsInfo, DevExpress.Utils.ImageCollection imageCollection)
		{
			imageList = imageCollection;
			m_NodeList = ((columnsArray != null) ? columnsArray.ToList<DevPrmTreeListNode>() : null);
			SourceTreeList = treeList;
			m_finalPrmsInfo = finalPrmsInfo;
			UpdateColumnsAndChecked();
		}
		/// <summary>
		/// Rebuilds the rows while keeping what the user sees: the focused row is remembered by
		/// name (or caption) and the collapsed top-level rows by caption, and both are restored
		/// after the tree is rebound and expanded.
		/// </summary>
		public void UpdateColumnsAndChecked()
		{
			string expandedCaption = null;
			DevPrmTreeListNode curNode = this.trlColumns.GetFocusedRow() as DevPrmTreeListNode;
			if (curNode != null)
			{
				expandedCaption = curNode.name ?? curNode.simpleCaption;
			}
			// Only root nodes are inspected, so collapse state of deeper levels is not restored.
			HashSet<string> collapsedCaptions = this.trlColumns.Nodes.Where(delegate(TreeListNode n)
			{
				bool expanded = n.Expanded;
				return !expanded;
			}).Select(delegate(TreeListNode n)
			{
				DevPrmTreeListNode devPrmTreeListNode = this.trlColumns.GetDataRecordByNode(n) as DevPrmTreeListNode;
				if (devPrmTreeListNode == null)
				{
					return null;
				}
				return devPrmTreeListNode.simpleCaption;
			}).ToHashSet<string>();
			if (this.SourceTreeList != null)
			{
				List<DevPrmTreeListNode> curGroupParameters = new List<DevPrmTreeListNode>();
				// Reuses the group row with ID 10000 if an earlier call already created it, so
				// repeated calls do not add a second group.
				DevPrmTreeListNode groupNode = (this.m_NodeList != null) ? this.m_NodeList.FirstOrDefault((DevPrmTreeListNode n) => n.ID == 10000) : null;
				foreach (TreeListColumn column in this.SourceTreeList.Columns)
				{
					// Nothing is added when m_NodeList is null, since the new rows would have no
					// list to join.
					if (this.m_NodeList != null && column.Tag is AGStatusColumnInfo)
					{
						// A row matches a column by its decorated alias when the row is
						// alias-based, otherwise by plain name; the same rule is used in
						// LoadCheckedColumns.
						DevPrmTreeListNode existingNode = this.m_NodeList.FirstOrDefault(delegate(DevPrmTreeListNode n)
						{
							if (n.IsGroup)
							{
								return false;
							}
							AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)column.Tag;
							if (n.ByAlias)
							{
								return n.simpleName == ResourceStrings.DecryptString("", 61044) + columnInfo.alias + ResourceStrings.DecryptString("", 60989);
							}
							return n.simpleName == columnInfo.name;
						});
						if (existingNode != null)
						{
							continue;
						}
						if (groupNode == null)
						{
							groupNode = new DevPrmTreeListNode
							{
								ID = 10000,
								ParentID = 0,
								grpOrPrmInfo = new DevPrmsGroupInfo
								{
									name = this.str_UnknownParameters,
									caption = this.str_UnknownParameters
								}
							};
							curGroupParameters.Add(groupNode);
						}
						AGStatusColumnInfo info = (AGStatusColumnInfo)column.Tag;
						if (info.description != null)
						{
							// Tells the caption builder to keep the column's own caption instead
							// of rebuilding it from the catalogue.
							info.description.UseIndividualCaption = true;
						}
						DevPrmInfo newPrmInfo = new DevPrmInfo
						{
							addValueType = info.addValueType
						};
						newPrmInfo.description = info.description;
						newPrmInfo.columnWidth = info.width;
						newPrmInfo.hAlignment = info.HorzAlignment;
						newPrmInfo.image = info.Image;
						newPrmInfo.name = info.name;
						newPrmInfo.alias = info.alias;
						newPrmInfo.caption = info.caption;
						// Picks the first free ID above the group's; e.g. with the group at 10000
						// and 10001 and 10002 taken, the new row gets 10003, checking both
						// existing rows and ones added in this call.
						int nID = groupNode.ID + 1;
						while ((this.m_NodeList != null && this.m_NodeList.FirstOrDefault((DevPrmTreeListNode n) => n.ID == nID) != null) || curGroupParameters.FirstOrDefault((DevPrmTreeListNode n) => n.ID == nID) != null)
						{
							nID++;
						}
						curGroupParameters.Add(new DevPrmTreeListNode(newPrmInfo, newPrmInfo.addValueType, this.arr_columnNameAdd[(int)newPrmInfo.addValueType], nID, groupNode.ID));
					}
				}
				if (this.m_NodeList != null)
				{
					this.m_NodeList.AddRange(curGroupParameters);
				}
			}
			// Detaches the list before rebinding the same instance and refreshing, so rows added
			// above appear; BeginUpdate holds repainting until the expand, collapse and focus
			// steps are done.
			this.trlColumns.DataSource = null;
			this.trlColumns.BeginUpdate();
			this.trlColumns.DataSource = this.m_NodeList;
			this.trlColumns.RefreshDataSource();
			this.trlColumns.ExpandAll();
			foreach (string val in collapsedCaptions)
			{
				DevPrmTreeListNode devPrmTreeListNode = (this.m_NodeList != null) ? this.m_NodeList.FirstOrDefault((DevPrmTreeListNode n) => n.simpleCaption == val) : null;
				if (devPrmTreeListNode != null)
				{
					TreeListNode treeListNode = this.trlColumns.FindNodeByKeyID(devPrmTreeListNode.ID);
					if (treeListNode != null)
					{
						treeListNode.Expanded = false;
					}
				}
			}
			if (expandedCaption != null)
			{
				DevPrmTreeListNode dataNode = (this.m_NodeList != null) ? this.m_NodeList.FirstOrDefault((DevPrmTreeListNode n) => ((n != null) ? (n.name ?? n.simpleCaption) : null) == expandedCaption) : null;
				if (dataNode != null)
				{
					TreeListNode treeListNode2 = this.trlColumns.FindNodeByKeyID(dataNode.ID);
					if (treeListNode2 != null)
					{
						this.trlColumns.FocusedNode = treeListNode2;
					}
				}
			}
			this.trlColumns.EndUpdate();
			// Raised by hand with no old node so the owner highlights the column of the restored
			// focused row, even if the focus did not change.
			this.trlColumns_FocusedNodeChanged(this.trlColumns, new FocusedNodeChangedEventArgs(null, this.trlColumns.FocusedNode));
		}
		/// <summary>
		/// Runs on NodesReloaded, so checkmarks are reapplied each time the rows are rebound.
		/// </summary>
		private void EDDlgBase_Shown(object sender, EventArgs e)
		{
			this.LoadCheckedColumns();
		}
		/// <summary>
		/// Ticks every row whose column is in the source tree; rows are only ticked, never unticked
		/// here.
		/// </summary>
		private void LoadCheckedColumns()
		{
			if (this.SourceTreeList != null)
			{
				// The handler is detached while ticking so these checks do not add a second copy
				// of each existing column.
				this.trlColumns.AfterCheckNode -= this.trlColumns_AfterCheckNode;
				foreach (TreeListColumn treeListColumn in this.SourceTreeList.Columns)
				{
					if (this.m_NodeList != null && treeListColumn.Tag is AGStatusColumnInfo)
					{
						DevPrmTreeListNode node = this.m_NodeList.FirstOrDefault(delegate(DevPrmTreeListNode n)
						{
							if (n.IsGroup)
							{
								return false;
							}
							AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)treeListColumn.Tag;
							if (n.ByAlias)
							{
								return n.simpleName == ResourceStrings.DecryptString("", 57969) + columnInfo.alias + ResourceStrings.DecryptString("", 59460);
							}
							return n.simpleName == columnInfo.name;
						});
						if (node != null)
						{
							TreeListNode treeListNode = this.trlColumns.FindNodeByKeyID(node.ID);
							if (treeListNode != null)
							{
								treeListNode.Checked = true;
							}
						}
					}
				}
				this.trlColumns.AfterCheckNode += this.trlColumns_AfterCheckNode;
			}
		}
		/// <summary>
		/// Shows the add-column dialog and, on OK, builds a tagged column from the entered name or
		/// alias, adds it to the source tree and then ticks its row.
		/// </summary>
		private void btAddNew_ItemClick(object sender, ItemClickEventArgs e)
		{
			ESAddNewColumn dlg = new ESAddNewColumn(this.imageList, false, string.Empty);
			((GarraTix.UI.IZennoDor)this.ZennoDor).TranslateForm(dlg);
			dlg.ShowDialog();
			if (!dlg.IsOK)
			{
				return;
			}
			TreeListColumn newColumn = new TreeListColumn();
			newColumn.Caption = dlg.columnText;
			string columnName = dlg.columnText;
			// For aliases the entered text is trimmed: one leading marker character is dropped and
			// everything from the first closing marker on is cut off.
			if (dlg.byAlias)
			{
				if (columnName.StartsWith(ResourceStrings.DecryptString("", 60709)))
				{
					columnName = columnName.Remove(0, 1);
				}
				if (columnName.IndexOf(ResourceStrings.DecryptString("", 60360)) != -1)
				{
					columnName = columnName.Remove(columnName.IndexOf(ResourceStrings.DecryptString("", 60360)));
				}
			}
			DevPrmsGroupInfo unknownGroupInfo;
			// Looks the parameter up as a full-function value first and falls back to a checkbox
			// value; if both fail, type stays null and the column is treated as a checkbox.
			DevPrmInfo realInfo = dlg.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnName, AddValueType.FullFunctionAddValue, this.m_finalPrmsInfo, out unknownGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnName, AddValueType.FullFunctionAddValue, this.m_finalPrmsInfo, out unknownGroupInfo);
			if (realInfo == null)
			{
				realInfo = (dlg.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, columnName, AddValueType.QA_CheckBox, this.m_finalPrmsInfo, out unknownGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, columnName, AddValueType.QA_CheckBox, this.m_finalPrmsInfo, out unknownGroupInfo));
			}
			DevPrmInfo type = realInfo;
			AGStatusColumnInfo info = new AGStatusColumnInfo();
			info.alias = (dlg.byAlias ? columnName : null);
			info.name = (dlg.byAlias ? null : columnName);
			info.prmInfo = type;
			info.ByImage = dlg.ByImage;
			info.Image = dlg.Image;
			info.description = ((!dlg.MultiCaption.IsEmpty()) ? dlg.MultiCaption : null);
			if (type != null)
			{
				info.addValueType = type.addValueType;
				info.width = type.columnWidth;
			}
			else
			{
				info.addValueType = AddValueType.QA_CheckBox;
			}
			info.HorzAlignment = dlg.AlignmentType;
			newColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
			newColumn.AppearanceHeader.Options.UseTextOptions = true;
			newColumn.Tag = info;
			TreeListColumn col = newColumn;
			string caption;
			// An individual caption keeps info.caption; otherwise the caption comes from the
			// catalogue entry via BuildColumnCaption.
			if (info.description != null && info.description.UseIndividualCaption)
			{
				caption = info.caption;
			}
			else
			{
				caption = this.BuildColumnCaption(newColumn, type, (info.description != null) ? info.description.UseDefaultSubCaption : false);
			}
			col.Caption = caption;
			if (info.ByImage)
			{
				if (this.imageList != null)
				{
					// IndexOf yields -1 when the image key is absent, which shows no image.
					newColumn.ImageIndex = this.imageList.Images.Keys.IndexOf(info.Image);
				}
				newColumn.ImageAlignment = StringAlignment.Center;
			}
			else
			{
				newColumn.ImageIndex = -1;
			}
			// HAlignNone derives alignment from the value type: checkboxes or an unknown type
			// centre, strings, text and formats wrapped in square brackets (e.g. "[x]") go left,
			// everything else goes right.
			switch (dlg.AlignmentType)
			{
				case HAlignment.HAlignNone:
					newColumn.AppearanceCell.TextOptions.HAlignment = (type == null || type.returnType == ReturnType.rtCheck) ? HorzAlignment.Center : ((type.returnType == ReturnType.rtString || type.returnType == ReturnType.rtText || (!string.IsNullOrEmpty(type.format) && type.format.First<char>() == '[' && type.format.Last<char>() == ']')) ? HorzAlignment.Near : HorzAlignment.Far);
					break;
				case HAlignment.HAlignLeft:
					newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
					break;
				case HAlignment.HAlignCenter:
					newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
					break;
				case HAlignment.HAlignRight:
					newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
					break;
			}
			newColumn.AppearanceCell.Options.UseTextOptions = true;
			// A fresh GUID gives each added column a field name no other column shares.
			newColumn.FieldName = Guid.NewGuid().ToString().Replace(ResourceStrings.DecryptString("", 60592), "");
			this.SourceTreeList.Columns.Add(newColumn);
			newColumn.UnboundType = UnboundColumnType.Bound;
			newColumn.Visible = true;
			// Turns off auto width so the added column keeps its own width instead of squeezing
			// the others.
			this.SourceTreeList.OptionsView.AutoWidth = false;
			// Ticks the new column's row without raising AfterCheckNode, which would add the
			// column a second time.
			this.LoadCheckedColumns();
			if (this.OnChangeColumn != null)
			{
				this.OnChangeColumn();
			}
		}
		/// <summary>
		/// Ticking a parameter row adds a column for it to the source tree, unticking removes the
		/// column found by the row's name; group rows and unbound rows are ignored.
		/// </summary>
		private void trlColumns_AfterCheckNode(object sender, NodeEventArgs e)
		{
			bool add = e.Node.Checked;
			DevPrmTreeListNode node = this.trlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (node == null || node.IsGroup)
			{
				return;
			}
			if (add)
			{
				TreeListColumn newColumn = new TreeListColumn();
				newColumn.Caption = node.simpleCaption;
				DevPrmInfo nodeInfo = node.grpOrPrmInfo as DevPrmInfo;
				// New columns keep the width stored for the parameter instead of being resized.
				newColumn.OptionsColumn.FixedWidth = true;
				newColumn.Width = nodeInfo.columnWidth;
				DevPrmsGroupInfo unknownGroupInfo;
				DevPrmInfo realInfo = node.ByAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, nodeInfo.alias, nodeInfo.addValueType, this.m_finalPrmsInfo, out unknownGroupInfo) : DevPrmsGroupInfo.getPrmInfoByName(string.Empty, nodeInfo.name, nodeInfo.addValueType, this.m_finalPrmsInfo, out unknownGroupInfo);
				AGStatusColumnInfo info = new AGStatusColumnInfo();
				info.alias = (node.ByAlias ? nodeInfo.alias : null);
				info.name = (node.ByAlias ? null : nodeInfo.name);
				info.prmInfo = realInfo;
				// Without a catalogue entry the column keeps default alignment and gets no
				// description, type or width in its tag.
				if (realInfo != null)
				{
					if (realInfo.description != null)
					{
						// Uses the catalogue's caption set when present, otherwise wraps the plain
						// caption so every found column carries a description.
						info.description = new StoreMultiCaption(realInfo.description);
					}
					else
					{
						MultiCaption multiCaption = new MultiCaption(null, realInfo.caption, null);
						info.description = multiCaption.CreateStore();
					}
					info.addValueType = realInfo.addValueType;
					info.width = realInfo.columnWidth;
					switch (realInfo.hAlignment)
					{
						case HAlignment.HAlignNone:
							newColumn.AppearanceCell.TextOptions.HAlignment = (realInfo.returnType == ReturnType.rtCheck) ? HorzAlignment.Center : ((realInfo.returnType == ReturnType.rtString || realInfo.returnType == ReturnType.rtText || (!string.IsNullOrEmpty(realInfo.format) && realInfo.format.First<char>() == '[' && realInfo.format.Last<char>() == ']')) ? HorzAlignment.Near : HorzAlignment.Far);
							break;
						case HAlignment.HAlignLeft:
							newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
							break;
						case HAlignment.HAlignCenter:
							newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
							break;
						case HAlignment.HAlignRight:
							newColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
							break;
					}
				}
				// Stores the alignment just applied in the tag so it can be written back later;
				// the two enums are cast directly.
				info.HorzAlignment = (GarraTix.HAlignment)newColumn.AppearanceCell.TextOptions.HAlignment;
				newColumn.AppearanceCell.Options.UseTextOptions = true;
				newColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				newColumn.AppearanceHeader.Options.UseTextOptions = true;
				newColumn.Tag = info;
				newColumn.FieldName = Guid.NewGuid().ToString().Replace(ResourceStrings.DecryptString("", 58325), "");
				this.SourceTreeList.Columns.Add(newColumn);
				newColumn.UnboundType = UnboundColumnType.Bound;
				newColumn.Visible = true;
				this.SourceTreeList.OptionsView.AutoWidth = false;
			}
			else
			{
				TreeListColumn removedColumn = this.trlColumns_GetColumn(node.simpleName);
				if (removedColumn != null)
				{
					this.SourceTreeList.Columns.Remove(removedColumn);
					// Auto width is turned back on only when every remaining column's Tag equals
					// the fixed marker string (or none remain).
					this.SourceTreeList.OptionsView.AutoWidth = (this.IsEmptyColumnsInEnd() ? false : true);
				}
			}
			if (this.OnChangeColumn != null)
			{
				this.OnChangeColumn();
			}
		}
		/// <summary>
		/// Returns true as soon as a column's Tag, read as a string or as empty when not a string,
		/// differs from a fixed marker string; false when all match or there are no columns.
		/// </summary>
		private bool IsEmptyColumnsInEnd()
		{
			foreach (TreeListColumn c in this.SourceTreeList.Columns)
			{
				string text = c.Tag as string;
				if (((text != null) ? text : string.Empty) != ResourceStrings.DecryptString("", 57752))
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Finds the source column whose tag matches a row's simpleName, either by plain name or by
		/// the decorated alias; null when none matches or no column has a tag.
		/// </summary>
		private TreeListColumn trlColumns_GetColumn(string caption)
		{
			return this.SourceTreeList.Columns.FirstOrDefault(delegate(TreeListColumn c)
			{
				AGStatusColumnInfo info = c.Tag as AGStatusColumnInfo;
				if (info == null)
				{
					return false;
				}
				if (info.name == caption)
				{
					return true;
				}
				return ResourceStrings.DecryptString("", 59113) + info.alias + ResourceStrings.DecryptString("", 60677) == caption;
			});
		}
		/// <summary>
		/// Called by the owner to mark the row of a given column; null, or a column with no
		/// matching row, clears the mark, and Refresh repaints so the tint appears or vanishes.
		/// </summary>
		public void HighlightColumn(TreeListColumn column)
		{
			this.nodeForSelect = null;
			if (column != null)
			{
				AGStatusColumnInfo info = column.Tag as AGStatusColumnInfo;
				if (info == null)
				{
					return;
				}
				// Builds the same key rows use: the decorated alias when an alias is set,
				// otherwise the plain name.
				string grpName = string.IsNullOrEmpty(info.alias) ? info.name : (ResourceStrings.DecryptString("", 61143) + info.alias + ResourceStrings.DecryptString("", 60983));
				if (this.m_NodeList != null)
				{
					DevPrmTreeListNode node = this.m_NodeList.FirstOrDefault((DevPrmTreeListNode e) => !e.IsGroup && e.simpleName == grpName);
					if (node != null)
					{
						TreeListNode treeListNode = this.trlColumns.FindNodeByKeyID(node.ID);
						if (treeListNode != null)
						{
							this.nodeForSelect = treeListNode;
						}
					}
				}
			}
			this.trlColumns.Refresh();
		}
		/// <summary>
		/// Draws group rows in bold and tints the row marked by HighlightColumn with translucent
		/// red (alpha 50).
		/// </summary>
		private void trlColumns_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			DevPrmTreeListNode node = this.trlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (node != null && node.IsGroup)
			{
				e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
				e.Appearance.Options.UseFont = true;
			}
			if (this.nodeForSelect != null && e.Node == this.nodeForSelect)
			{
				e.Appearance.BackColor = Color.FromArgb(50, Color.Red);
			}
		}
		/// <summary>
		/// Reports the previously focused row's column with true and the newly focused row's column
		/// with false; the column passed can be null when no source column matches.
		/// </summary>
		private void trlColumns_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (e.OldNode != null)
			{
				DevPrmTreeListNode oldNode = this.trlColumns.GetDataRecordByNode(e.OldNode) as DevPrmTreeListNode;
				if (oldNode != null && !oldNode.IsGroup)
				{
					TreeListColumn column = this.trlColumns_GetColumn(oldNode.simpleName);
					if (this.OnHighlight != null)
					{
						this.OnHighlight(column, true);
					}
				}
			}
			DevPrmTreeListNode newNode = this.trlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (newNode != null && !newNode.IsGroup)
			{
				TreeListColumn column2 = this.trlColumns_GetColumn(newNode.simpleName);
				if (this.OnHighlight != null)
				{
					this.OnHighlight(column2, false);
				}
			}
		}
		private void btCancel_Click(object sender, EventArgs e)
		{
			base.Hide();
		}
		/// <summary>
		/// Marking the event handled skips drawing, so group rows and rows without data show no
		/// checkbox.
		/// </summary>
		private void trlColumns_CustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
		{
			DevPrmTreeListNode node = this.trlColumns.GetDataRecordByNode(e.Node) as DevPrmTreeListNode;
			if (node == null || node.IsGroup)
			{
				e.Handled = true;
			}
		}
		private void btPresetFixedColumns_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.OnChangePresets != null)
			{
				this.OnChangePresets(ColumnsPresets.FixedColumns);
			}
		}
		private void btPresetEmpty_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (this.OnChangePresets != null)
			{
				this.OnChangePresets(ColumnsPresets.Empty);
			}
		}
		private void btOk_Click(object sender, EventArgs e)
		{
			if (this.OnSave != null)
			{
				this.OnSave();
			}
		}
		/// <summary>
		/// Only a user close is turned into hiding, so the same instance can be shown again; closes
		/// for other reasons go ahead.
		/// </summary>
		private void ESColumnsEditForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			CloseReason closeReason = e.CloseReason;
			if (closeReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				base.Hide();
			}
		}
		/// <summary>
		/// With useDefaultSubCaption the parameter's own caption is used, otherwise its parent
		/// group's caption (or its own when it has no group); empty or missing values fall back to
		/// a fixed resource string. E.g. a parameter captioned "Width" in group "Size" yields
		/// "Width" or "Size".
		/// </summary>
		internal string BuildColumnCaption(TreeListColumn col, DevPrmInfo prmInfo, bool useDefaultSubCaption)
		{
			string firstCaption = null;
			string secondCaption = null;
			if (prmInfo != null)
			{
				secondCaption = prmInfo.caption;
				firstCaption = (prmInfo.parentGroup != null) ? prmInfo.parentGroup.caption : secondCaption;
			}
			if (useDefaultSubCaption)
			{
				if (string.IsNullOrEmpty(secondCaption))
				{
					return ResourceStrings.DecryptString("", 59230);
				}
				return secondCaption;
			}
			if (string.IsNullOrEmpty(firstCaption))
			{
				return ResourceStrings.DecryptString("", 59230);
			}
			return firstCaption;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the editor tree with its three columns, the toolbar with the add button and
		/// preset submenu, and the bottom panel, and wires the event handlers used above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ESColumnsEditForm));
			this.trlColumns = new TreeList();
			this.tlcEmptyColumns = new TreeListColumn();
			this.tlcColumns = new TreeListColumn();
			this.tlcAdditColumns = new TreeListColumn();
			this.pnlDn = new PanelControl();
			this.ddbPresets = new DropDownButton();
			this.dmMain = new BarManager(this.components);
			this.barMain = new Bar();
			this.btAddNew = new BarButtonItem();
			this.btColumnSettings = new BarSubItem();
			this.btPresetFixedColumns = new BarButtonItem();
			this.btPresetEmpty = new BarButtonItem();
			this.dockControlTop = new BarDockControl();
			this.dockControlBottom = new BarDockControl();
			this.dockControlLeft = new BarDockControl();
			this.dockControlRight = new BarDockControl();
			this.ilColumns = new DevExpress.Utils.ImageCollection(this.components);
			this.btOk = new SimpleButton();
			((ISupportInitialize)this.trlColumns).BeginInit();
			((ISupportInitialize)this.pnlDn).BeginInit();
			this.pnlDn.SuspendLayout();
			((ISupportInitialize)this.dmMain).BeginInit();
			((ISupportInitialize)this.ilColumns).BeginInit();
			base.SuspendLayout();
			this.trlColumns.Columns.AddRange(new TreeListColumn[]
			{
				this.tlcEmptyColumns,
				this.tlcColumns,
				this.tlcAdditColumns
			});
			this.trlColumns.Dock = DockStyle.Fill;
			this.trlColumns.Location = new System.Drawing.Point(0, 24);
			this.trlColumns.Name = "trlColumns";
			this.trlColumns.OptionsCustomization.AllowQuickHideColumns = false;
			this.trlColumns.OptionsLayout.AddNewColumns = false;
			this.trlColumns.OptionsMenu.EnableColumnMenu = false;
			this.trlColumns.OptionsMenu.EnableFooterMenu = false;
			this.trlColumns.OptionsMenu.ShowAutoFilterRowItem = false;
			this.trlColumns.OptionsMenu.ShowExpandCollapseItems = false;
			this.trlColumns.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.trlColumns.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
			this.trlColumns.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
			this.trlColumns.OptionsView.ShowHorzLines = false;
			this.trlColumns.OptionsView.ShowIndicator = false;
			this.trlColumns.OptionsView.ShowVertLines = false;
			this.trlColumns.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
			this.trlColumns.Size = new System.Drawing.Size(308, 287);
			this.trlColumns.TabIndex = 15;
			this.trlColumns.AfterCheckNode += new NodeEventHandler(this.trlColumns_AfterCheckNode);
			this.trlColumns.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.trlColumns_FocusedNodeChanged);
			this.trlColumns.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(this.trlColumns_CustomDrawNodeCell);
			this.trlColumns.CustomDrawNodeCheckBox += new CustomDrawNodeCheckBoxEventHandler(this.trlColumns_CustomDrawNodeCheckBox);
			this.trlColumns.NodesReloaded += new System.EventHandler(this.EDDlgBase_Shown);
			this.tlcEmptyColumns.Caption = "col_hidden";
			this.tlcEmptyColumns.FieldName = "Hidedden";
			this.tlcEmptyColumns.Name = "tlcEmptyColumns";
			this.tlcEmptyColumns.OptionsColumn.AllowEdit = false;
			this.tlcEmptyColumns.OptionsColumn.AllowMove = false;
			this.tlcEmptyColumns.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcEmptyColumns.OptionsColumn.AllowSort = false;
			this.tlcColumns.Caption = "ColumnName";
			this.tlcColumns.FieldName = "Name";
			this.tlcColumns.MinWidth = 32;
			this.tlcColumns.Name = "tlcColumns";
			this.tlcColumns.OptionsColumn.AllowEdit = false;
			this.tlcColumns.OptionsColumn.AllowMove = false;
			this.tlcColumns.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcColumns.OptionsColumn.AllowSort = false;
			this.tlcColumns.Visible = true;
			this.tlcColumns.VisibleIndex = 0;
			this.tlcColumns.Width = 137;
			this.tlcAdditColumns.Caption = "OtherColumn(s)";
			this.tlcAdditColumns.FieldName = "OtherColumn(s)";
			this.tlcAdditColumns.Name = "tlcAdditColumns";
			this.tlcAdditColumns.OptionsColumn.AllowEdit = false;
			this.tlcAdditColumns.OptionsColumn.AllowMove = false;
			this.tlcAdditColumns.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcAdditColumns.OptionsColumn.AllowSort = false;
			this.tlcAdditColumns.Visible = true;
			this.tlcAdditColumns.VisibleIndex = 1;
			this.pnlDn.Controls.Add(this.ddbPresets);
			this.pnlDn.Controls.Add(this.btOk);
			this.pnlDn.Dock = DockStyle.Bottom;
			this.pnlDn.Location = new System.Drawing.Point(0, 311);
			this.pnlDn.Name = "pnlDn";
			this.pnlDn.Size = new System.Drawing.Size(308, 35);
			this.pnlDn.TabIndex = 17;
			this.ddbPresets.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.ddbPresets.DropDownArrowStyle = DropDownArrowStyle.Show;
			this.ddbPresets.Location = new System.Drawing.Point(84, 5);
			this.ddbPresets.MenuManager = this.dmMain;
			this.ddbPresets.Name = "ddbPresets";
			this.ddbPresets.Size = new System.Drawing.Size(125, 23);
			this.ddbPresets.TabIndex = 2;
			this.ddbPresets.Text = "  Пресеты";
			this.ddbPresets.Click += new System.EventHandler(this.btOk_Click);
			this.btOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btOk.DialogResult = DialogResult.Cancel;
			this.btOk.Location = new System.Drawing.Point(215, 6);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(85, 23);
			this.btOk.TabIndex = 1;
			this.btOk.Text = "OK";
			this.btOk.Click += new System.EventHandler(this.btCancel_Click);
			this.dmMain.AllowMoveBarOnToolbar = false;
			this.dmMain.AllowQuickCustomization = false;
			this.dmMain.Bars.AddRange(new Bar[]
			{
				this.barMain
			});
			this.dmMain.DockControls.Add(this.dockControlTop);
			this.dmMain.DockControls.Add(this.dockControlBottom);
			this.dmMain.DockControls.Add(this.dockControlLeft);
			this.dmMain.DockControls.Add(this.dockControlRight);
			this.dmMain.Form = this;
			this.dmMain.Images = this.ilColumns;
			this.dmMain.Items.AddRange(new BarItem[]
			{
				this.btAddNew,
				this.btColumnSettings,
				this.btPresetFixedColumns,
				this.btPresetEmpty
			});
			this.dmMain.MaxItemId = 11;
			this.dmMain.ShowFullMenusAfterDelay = false;
			this.dmMain.ShowShortcutInScreenTips = false;
			this.barMain.BarName = "Tools";
			this.barMain.DockCol = 0;
			this.barMain.DockRow = 0;
			this.barMain.DockStyle = BarDockStyle.Top;
			this.barMain.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.btAddNew),
				new LinkPersistInfo(this.btColumnSettings)
			});
			this.barMain.OptionsBar.AllowQuickCustomization = false;
			this.barMain.OptionsBar.DrawDragBorder = false;
			this.barMain.OptionsBar.UseWholeRow = true;
			this.barMain.Text = "Tools";
			this.btAddNew.Hint = "Rest of the columns";
			this.btAddNew.Id = 1;
			this.btAddNew.ImageOptions.ImageIndex = 1;
			this.btAddNew.Name = "btAddNew";
			this.btAddNew.ItemClick += new ItemClickEventHandler(this.btAddNew_ItemClick);
			this.btColumnSettings.Hint = "Standard presets";
			this.btColumnSettings.Id = 2;
			this.btColumnSettings.ImageOptions.ImageIndex = 2;
			this.btColumnSettings.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.btPresetFixedColumns),
				new LinkPersistInfo(this.btPresetEmpty)
			});
			this.btColumnSettings.Name = "btColumnSettings";
			this.btColumnSettings.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.btPresetFixedColumns.Caption = "Default";
			this.btPresetFixedColumns.Id = 3;
			this.btPresetFixedColumns.Name = "btPresetFixedColumns";
			this.btPresetFixedColumns.ItemClick += new ItemClickEventHandler(this.btPresetFixedColumns_ItemClick);
			this.btPresetEmpty.Caption = "Empty";
			this.btPresetEmpty.Id = 8;
			this.btPresetEmpty.Name = "btPresetEmpty";
			this.btPresetEmpty.ItemClick += new ItemClickEventHandler(this.btPresetEmpty_ItemClick);
			this.dockControlTop.CausesValidation = false;
			this.dockControlTop.Dock = DockStyle.Top;
			this.dockControlTop.Location = new System.Drawing.Point(0, 0);
			this.dockControlTop.Manager = this.dmMain;
			this.dockControlTop.Size = new System.Drawing.Size(308, 24);
			this.dockControlBottom.CausesValidation = false;
			this.dockControlBottom.Dock = DockStyle.Bottom;
			this.dockControlBottom.Location = new System.Drawing.Point(0, 346);
			this.dockControlBottom.Manager = this.dmMain;
			this.dockControlBottom.Size = new System.Drawing.Size(308, 0);
			this.dockControlLeft.CausesValidation = false;
			this.dockControlLeft.Dock = DockStyle.Left;
			this.dockControlLeft.Location = new System.Drawing.Point(0, 24);
			this.dockControlLeft.Manager = this.dmMain;
			this.dockControlLeft.Size = new System.Drawing.Size(0, 322);
			this.dockControlRight.CausesValidation = false;
			this.dockControlRight.Dock = DockStyle.Right;
			this.dockControlRight.Location = new System.Drawing.Point(308, 24);
			this.dockControlRight.Manager = this.dmMain;
			this.dockControlRight.Size = new System.Drawing.Size(0, 322);
			this.ilColumns.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("ilColumns.ImageStream");
			this.ilColumns.Images.SetKeyName(0, "add_16.svg");
			this.ilColumns.Images.SetKeyName(1, "column_16.png");
			this.ilColumns.Images.SetKeyName(2, "Category_16x16.svg");
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			base.CancelButton = this.btOk;
			base.ClientSize = new System.Drawing.Size(308, 346);
			base.ControlBox = false;
			base.Controls.Add(this.trlColumns);
			base.Controls.Add(this.pnlDn);
			base.Controls.Add(this.dockControlLeft);
			base.Controls.Add(this.dockControlRight);
			base.Controls.Add(this.dockControlBottom);
			base.Controls.Add(this.dockControlTop);
			base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			base.IconOptions.ShowIcon = false;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ESColumnsEditForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "Editing the Columns";
			base.TopMost = true;
			base.FormClosing += this.ESColumnsEditForm_FormClosing;
			base.Load += this.ESColumnsEditForm_Load;
			((ISupportInitialize)this.trlColumns).EndInit();
			((ISupportInitialize)this.pnlDn).EndInit();
			this.pnlDn.ResumeLayout(false);
			((ISupportInitialize)this.dmMain).EndInit();
			((ISupportInitialize)this.ilColumns).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
