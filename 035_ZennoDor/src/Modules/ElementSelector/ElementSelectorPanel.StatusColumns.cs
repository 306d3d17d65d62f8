/*
 * Rebuilds or refreshes the panel's element tree list (abwp) and its status columns from the
 * shell's settings. UpdateElements reads the individual and common device settings and uses the
 * flags to decide whether to rebuild the structure, the names or the images. A rebuild creates new
 * nodes and carries over expanded groups, the top row and the focus from the old data source
 * before binding the new list. CreateStatusColumns replaces the user columns with one column per
 * entry in abvj, and RestoreStatusColumns recomputes captions and alignment on the existing status
 * columns. OnStateChanged refreshes the selection info, buttons and status text.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.ElementSelector {
	public partial class ElementSelectorPanel : ModuleControl {
		/// <summary>
		/// Keys of expanded nodes. A rebuild copies and clears this list, then re-expands the
		/// parent groups of the copied keys after binding.
		/// </summary>
		private readonly List<ElementKey> expandedKeys;
		private readonly List<ElementTreeListNode> elementNodes;
		/// <summary>
		/// Source list for abvj. CreateStatusColumns copies it each time unless the abwb flag is
		/// set.
		/// </summary>
		internal List<AGStatusColumnInfo> statusColumns;
		/// <summary>
		/// Passed to ElementTreeListNode.CreateNodes whenever nodes are built.
		/// </summary>
		private readonly List<GroupingInfo> groupingInfos;

		#region Методы
		/// <summary>
		/// With checkChanges set, the method first compares freshly built nodes with the bound ones
		/// and stops early if the ids and paths match. restoreSaved and restoreInfo choose which
		/// saved field sets replace abtx..abud before focus is picked. elementGuid goes to
		/// ApplyFocusedNode or SelectElement.
		/// </summary>
		internal void UpdateElements(SettingsType settingsType, ElementType elementType, IZennoDor shell, bool restoreSaved, bool restoreInfo, Guid elementGuid, bool checkChanges = false) {
			GetElementProps getProps = new GetElementProps(shell.Elements.GetProps);
			GetElementNodeInfo getNodeInfo = new GetElementNodeInfo(shell.GetElementNodeInfo);
			GetImageProps getImageProps = new GetImageProps(shell.GetImageProps);
			GetSerialNo getSerialNo = new GetSerialNo(shell.GetSerialNumber);
			// Structure is rebuilt for Device with Individual, for the shown type (abtw) with
			// Elements, or for AllElements. For example, elementType Device with Individual gives
			// true whatever abtw is.
			bool updateStructure = (elementType == ElementType.Device && settingsType.HasFlag(SettingsType.Individual)) || (elementType == this.abtw && settingsType.HasFlag(SettingsType.Elements)) || settingsType.HasFlag(SettingsType.AllElements);
			bool updateNames = (elementType == this.abtw && (settingsType.HasFlag(SettingsType.Names) || settingsType.HasFlag(SettingsType.Properties))) || settingsType.HasFlag(SettingsType.AllNames);
			bool updateImages = (elementType == ElementType.Device && (settingsType.HasFlag(SettingsType.Common) || settingsType.HasFlag(SettingsType.Properties))) || settingsType.HasFlag(SettingsType.AllImages) || (elementType == this.abtw && (settingsType.HasFlag(SettingsType.States) || settingsType.HasFlag(SettingsType.Images)));
			// ProcessIndSettings runs before any flag below reads the individual settings.
			ModIndSettings indSettings = shell.GetSettings(SettingsType.Individual, ElementType.Device, Guid.Empty, InheritType.Inherited)[0] as ModIndSettings;
			ProcessIndSettings(indSettings);
			// Image collections are reloaded only in the Group view, and only when the structure
			// or images change. abxk then becomes the column image list and is used for column
			// icons in CreateStatusColumns.
			if (this.abtw == ElementType.Group && (updateStructure || updateImages)) {
				this.abwd.Images = shell.DataProvider.GetImages(ImagesSize.Size16) as ImageCollection;
				this.abxk = shell.DataProvider.GetImages(ImagesSize.Size24) as ImageCollection;
			}

			this.abwp.ColumnsImageList = this.abxk;

			ModComSettings comSettings = (ModComSettings)shell.GetSettings(SettingsType.Common, ElementType.Device, Guid.Empty, InheritType.Inherited)[0];
			ModDevComSettings devComSettings = comSettings as ModDevComSettings;
			// Connection strings and source parameters are refreshed only when the common settings
			// are device settings. Otherwise abvb, abvc and abvd keep their previous values.
			if (devComSettings != null) {
				abvb = FormatProvider.GenFixComputerConnectionString(devComSettings);
				abvc = FormatProvider.GenPortableComputerConnectionString(devComSettings);
				abvd = devComSettings.SourcePrms.Values.ToArray();
			}

			ModDevIndSettings devIndSettings = indSettings as ModDevIndSettings;
			bool hideStates, showAllSettingsItems, hideNoSources;
			if (devIndSettings != null) {
				hideStates = devIndSettings.HideStates;
				showAllSettingsItems = devIndSettings.ShowAllSettingsItems;
				hideNoSources = devIndSettings.HideNoSources;
				this.abuv = devIndSettings.KeepSelection;
				this.abuw = devIndSettings.GroupingState;
				this.abux = devIndSettings.SortingOrder;
			} else {
				hideStates = true;
				showAllSettingsItems = false;
				hideNoSources = true;
			}

			// CreateNodes updates this counter through ref, and AddNoSourcesGroup later reads it.
			int sourcesCount = 1;
			List<ElementTreeListNode> nodes = null;
			GroupOrElementInfo[] elementsInfo = null;

			// The change check only runs when abxo is checked. The nodes and elementsInfo it
			// builds are reused by the rebuild below, so they are not built twice. Without
			// checkChanges, the columns are recreated and their layout restored first.
			if (checkChanges) {
				if (this.abxo.Checked) {
					elementsInfo = showAllSettingsItems ? shell.GetElementNodeInfoFromSettings() : shell.GetElementNodeInfo(this.abtw, Guid.Empty, true);
					nodes = ElementTreeListNode.CreateNodes(elementsInfo, indSettings.GroupingState, this.abxo.Checked, ref sourcesCount, MainForm.Instance.Strings.str_All, str_Unknown, str_Error, shell, this.groupingInfos, this.abvl == 0);

					List<ElementTreeListNode> oldNodes = this.abwp.DataSource as List<ElementTreeListNode>;
					if (oldNodes != null) {
						bool unchanged = true;
						// Compares old and new nodes in order by Id and path, up to the longer
						// list. The first Source node ends the check, so changes in source nodes
						// alone never force a rebuild. A node missing from one list counts as a
						// change.
						for (int count = Math.Max(oldNodes.Count, nodes.Count), k = 0; k < count; k++) {
							ElementTreeListNode newNode = k < nodes.Count ? nodes[k] : null;
							if (newNode != null && newNode.Type == GroupNodeType.Source)
								break;
							ElementTreeListNode oldNode = k < oldNodes.Count ? oldNodes[k] : null;
							// newNode is null only when k is past the end of the new list, so
							// oldNode exists here.
							if (newNode == null && oldNode.Type == GroupNodeType.Source)
								break;
							if (newNode == null || oldNode == null || newNode.Id != oldNode.Id || newNode.path != oldNode.path) {
								unchanged = false;
								break;
							}
						}
						if (unchanged) {
							this.UpdateSelectionInfo(shell);
							return;
						}
					}
				}
			} else {
				CreateStatusColumns();
				RestoreColumnsLayout();
			}
			// Returning here also skips the selection, button and status updates at the end.
			if (!updateStructure && !updateNames && !updateImages) return;
			// abut set here later makes the non-structural branch call SelectElement.
			if (!restoreInfo)
				this.abut = true;
			ImageCollection stateImages = hideStates ? null : comSettings.mediumStateImages;
			ImageCollection typeImages = shell.GetTypeSettings(this.abtw)[1] as ImageCollection;
			this.abvu = comSettings.mediumAddStateImages;
			if (updateStructure) {
				ElementKey topKey = null;
				List<ElementTreeListNode> oldNodes = this.abwp.DataSource as List<ElementTreeListNode>;
				// The keys are copied before clearing because they are needed after the new list
				// is bound.
				List<ElementKey> savedKeys = this.expandedKeys.ToList();
				this.expandedKeys.Clear();
				this.elementNodes.Clear();

				if (elementsInfo == null)
					elementsInfo = showAllSettingsItems ? shell.GetElementNodeInfoFromSettings() : shell.GetElementNodeInfo(this.abtw, Guid.Empty, true);

				// An empty result leaves abvt unchanged.
				if (elementsInfo.Length != 0)
					this.abvt = elementsInfo[0].GUID;

				if (nodes == null)
					nodes = ElementTreeListNode.CreateNodes(elementsInfo, indSettings.GroupingState, this.abxo.Checked, ref sourcesCount, MainForm.Instance.Strings.str_All, str_Unknown, str_Error, shell, this.groupingInfos, this.abvl == 0);

				if (!hideNoSources)
					nodes.AddNoSourcesGroup(str_NoSources, sourcesCount);
				// Restores the abuf..abul snapshot while abue is set. Otherwise abud is filled
				// only if it is null, so a pending set is not overwritten.
				if (restoreSaved && this.abue) {
					this.abtx = this.abuf;
					this.abty = this.abug;
					this.abtz = this.abuh;
					this.abua = this.abui;
					this.abub = this.abuj;
					this.abuc = this.abuk;
					this.abud = this.abul;
				} else if (this.abud == null) {
					this.abud = this.GetSupportedDevices(false) as HashSet<Guid>;
				}
				// While abum is positive, the abun..abus set replaces abtx..abuc. This happens
				// after the block above, so it takes precedence; abud is not part of this set.
				if (restoreInfo && this.abum > 0) {
					this.abtx = this.abun;
					this.abty = this.abuo;
					this.abtz = this.abup;
					this.abua = this.abuq;
					this.abub = this.abur;
					this.abuc = this.abus;
				}
				// The old top visible node is matched by its key, because tree node Ids index the
				// old list.
				if (oldNodes != null) {
					TreeListNode topNode = this.abwp.GetNodeByVisibleIndex(this.abwp.TopVisibleNodeIndex);
					if (topNode != null)
						topKey = new ElementKey(oldNodes[topNode.Id]);
				}
				ElementTreeListNode focusNode = null;
				// In byCurrent mode, focus goes to a selectable node sharing the current element's
				// key, or else to the last selectable node. Otherwise it goes to the first target
				// node.
				bool byCurrent = this.abxo.Checked && this.abvl == 1 && this.abtz == null;
				if (oldNodes != null) {
					if (byCurrent) {
						ElementTreeListNode current = oldNodes.FirstOrDefault(IsCurrentInOld);
						if (current != null) {
							var key = current.Key;
							focusNode = oldNodes.FirstOrDefault(a => a.Key.Equals(key) && IsSelectableInOld(a));
							if (focusNode == null)
								focusNode = oldNodes.LastOrDefault(IsSelectableInOld);
						}
					} else {
						focusNode = oldNodes.FirstOrDefault(IsTargetInOld);
					}
				}

				// Looked up while the old list is still bound, so the tree node refers to old
				// positions.
				TreeListNode oldTreeNode = focusNode != null ? this.abwp.FindNodeByKeyID(focusNode.Key) : null;
				TreeListNode treeNode = oldTreeNode;

				if (byCurrent) {
					ElementTreeListNode newCurrent = nodes.FirstOrDefault(IsCurrent);
					if (newCurrent != null) {
						var newKey = newCurrent.Key;
						focusNode = nodes.FirstOrDefault(a => a.Key.Equals(newKey) && IsSelectable(a));
						if (focusNode == null)
							focusNode = nodes.LastOrDefault(IsSelectable);
					}
				} else {
					focusNode = nodes.FirstOrDefault(IsTarget);
				}

				// When the new list has no focus candidate, the old focus's ancestors are tried
				// from the nearest upward. oldTreeNode climbs in step, so it ends as the child of
				// the matched ancestor on that path. Example: old focus C, whose parent P is gone
				// but whose grandparent G remains, makes G the focus and leaves oldTreeNode at P.
				if (focusNode == null) {
					List<Guid> parentPelrimex = new List<Guid>();
					if (treeNode != null) {
						while (true) {
							treeNode = treeNode.ParentNode;
							if (treeNode == null)
								break;
							parentPelrimex.Add(oldNodes[treeNode.Id].Id);
						}
					}
					foreach (Guid parentId in parentPelrimex) {
						focusNode = nodes.FirstOrDefault(a => a.Id == parentId);
						if (focusNode != null)
							break;
						oldTreeNode = oldTreeNode.ParentNode;
					}
					// Prefers a sibling of that path node that still exists. Earlier siblings are
					// tried from the nearest back, then later siblings from the nearest forward;
					// if none exists, the ancestor stays focused.
					if (focusNode != null) {
						treeNode = this.abwp.FindNodeByKeyID(focusNode.Key);
						ElementTreeListNode sibling = null;
						treeNode = oldTreeNode;
						while (treeNode.PrevNode != null) {
							treeNode = treeNode.PrevNode;
							Guid prevId = oldNodes[treeNode.Id].Id;
							sibling = nodes.FirstOrDefault(a => a.Id == prevId);
							if (sibling != null)
								break;
						}
						if (sibling == null) {
							treeNode = oldTreeNode;
							while (treeNode.NextNode != null) {
								treeNode = treeNode.NextNode;
								Guid nextId = oldNodes[treeNode.Id].Id;
								sibling = nodes.FirstOrDefault(a => a.Id == nextId);
								if (sibling != null)
									break;
							}
						}
						if (sibling != null)
							focusNode = sibling;
					}
					// abum drops each time restoreInfo finds no focus and is cleared once focus is
					// found, so the override above applies only while it stays positive.
					if (restoreInfo)
						this.abum--;
				} else if (restoreInfo) {
					this.abum = 0;
				}
				try {
					// The handler is attached only for this rebuild and is always detached in
					// finally, even if binding throws.
					this.abwp.FocusedNodeChanged += this.OnFocusedNodeChanged;
					this.abwp.BeginUpdate();

					this.abwp.StateImageList = stateImages;
					this.abwp.SelectImageList = typeImages;

					// Names and images are assigned before binding, so the first layout of the new
					// data already has them.
					nodes.SetupNames(this.abtw, getProps, getSerialNo, getNodeInfo);
					nodes.AssignImagesInfo(this.abtw, getImageProps, typeImages);

					// Clearing DataSource first forces a full rebind even if the same list
					// instance were assigned.
					this.abwp.DataSource = null;
					this.abwp.DataSource = nodes;

					if (nodes != null) {
						if (savedKeys != null) {
							if (savedKeys.Any()) {
								List<TreeListNode> parentNodes = new List<TreeListNode>();
								GetParentGroups(nodes, this.abwp.FocusedColumn, parentNodes, savedKeys);
								foreach (TreeListNode node in parentNodes)
									node.Expanded = true;
							}
							savedKeys = null;
						}
						// The pending supported-device set is applied once and then cleared.
						if (this.abud != null) {
							UpdateSupportedDevices(this.abud);
							this.abud = null;
						}
						treeNode = focusNode != null ? this.abwp.FindNodeByKeyID(focusNode.Key) : null;
						if (treeNode != null) {
							bool sourceChecked = false;
							// When a source type is set and focus is on an element, the element is
							// expanded and focus moves to the first child whose source matches
							// abua, abub and abuc. When restoreSaved is set, abue is cleared in
							// either outcome.
							if (this.abub != SourceType.Unknown && nodes[treeNode.Id].Type == GroupNodeType.Element) {
								sourceChecked = true;
								treeNode.ExpandAll();
								foreach (TreeListNode child in treeNode.Nodes) {
									SourceInfo sourceInfo = nodes[child.Id].sourceInfo;
									if (sourceInfo != null && sourceInfo.IsSameSource(this.abua, this.abub, this.abuc)) {
										treeNode = child;
										if (restoreSaved)
											this.abue = false;
										break;
									}
								}
							}
							if (!sourceChecked && restoreSaved)
								this.abue = false;
						}
						if (this.abwo.Checked)
							treeNode = this.ResolveFocusNode(treeNode);

						// Scrolls back so that the node with the old top row's key is first, if it
						// still exists.
						if (topKey != null) {
							ElementTreeListNode topElement = nodes.FirstOrDefault(a => topKey.Equals(new ElementKey(a)));
							if (topElement != null) {
								TreeListNode topTreeNode = this.abwp.FindNodeByKeyID(topElement.Key);
								if (topTreeNode != null)
									this.abwp.TopVisibleNodeIndex = this.abwp.GetVisibleIndexByNode(topTreeNode);
							}
						}
					}
				} finally {
					// Focus is set both before and after EndUpdate, using the node resolved above.
					if (treeNode != null)
						this.abwp.SetFocusedNode(treeNode);
					this.abwp.EndUpdate();
					if (treeNode != null)
						this.abwp.SetFocusedNode(treeNode);
					this.abwp.FocusedNodeChanged -= this.OnFocusedNodeChanged;
				}
				this.ApplyFocusedNode(this.abwp.FocusedNode, elementGuid);
			} else {
				this.SaveState(shell);
				if (updateNames)
					(this.abwp.DataSource as List<ElementTreeListNode>).SetupNames(this.abtw, getProps, getSerialNo, getNodeInfo);
				if (updateImages) {
					this.abwp.StateImageList = stateImages;
					this.abwp.SelectImageList = typeImages;
					(this.abwp.DataSource as List<ElementTreeListNode>).AssignImagesInfo(this.abtw, getImageProps, typeImages);
					// State images are updated separately only when names were not rebuilt as
					// well.
					if (!updateNames)
						UpdateStateImages(shell);
				}
				this.abwp.FocusedNodeChanged += this.OnFocusedNodeChanged;
				this.abwp.BeforeExpand += this.OnBeforeExpand;
				this.abwp.RefreshDataSource();
				this.abwp.BeforeExpand -= this.OnBeforeExpand;
				this.abwp.FocusedNodeChanged -= this.OnFocusedNodeChanged;
				if (this.abut)
					this.SelectElement(elementGuid, false);
			}
			this.UpdateSelectionInfo(shell);
			this.UpdateButtons(shell);
			this.UpdateStatusText(shell);
		}
		#endregion

		/// <summary>
		/// Replaces every column except those tagged "_inf_" with one read-only column per abvj
		/// entry, inside one update batch. Sort order and visible index are restored for entries
		/// whose Name and ArrayName key matches a removed fixed column.
		/// </summary>
		private void CreateStatusColumns() {
			DevPrmsGroupInfo groupInfo = default(DevPrmsGroupInfo);
			this.abwp.BeginUpdate();
			Dictionary<string, Tuple<System.Windows.Forms.SortOrder, int>> oldCols = new Dictionary<string, Tuple<System.Windows.Forms.SortOrder, int>>();
			List<TreeListColumn> userCols = new List<TreeListColumn>();
			bool allowCustomization;
			// Columns are collected first and removed afterwards, because the collection is being
			// enumerated.
			foreach (TreeListColumn c in this.abwp.Columns) {
				string n = c.Tag is string ? (string)c.Tag : String.Empty;
				if (n != "_inf_") {
					if (c.Tag is AGFixedColumnInfo) {
						AGFixedColumnInfo ci = (AGFixedColumnInfo)c.Tag;
						oldCols[ci.Name + SysUtils.KeySeparator + ci.ArrayName] = new Tuple<System.Windows.Forms.SortOrder, int>(c.SortOrder, c.VisibleIndex);
					}
					userCols.Add(c);
				}
			}
			foreach (TreeListColumn c in userCols)
				this.abwp.Columns.Remove(c);
			// abwb is a one-shot flag: when set, it is cleared and the current abvj is kept
			// instead of being recopied from statusColumns.
			if (this.abwb)
				this.abwb = false;
			else
				this.abvj = new List<AGStatusColumnInfo>(this.statusColumns);
			allowCustomization = this.abvg.AllowCustomization;
			foreach (AGStatusColumnInfo ci in this.abvj) {
				TreeListColumn column = new TreeListColumn();
				DevPrmsGroupInfo[] items = this.abts.DataProvider.GetSupportedItems(this.abtx, DevPrmsType.Device, ImagesSize.Size24);
				// An array name is cut to the text between a leading "[" and the first "]". For
				// example, "[Fan]1" becomes "Fan".
				bool isArray = !string.IsNullOrWhiteSpace(ci.ArrayName);
				string itemName = isArray ? ci.ArrayName : ci.Name;
				if (isArray) {
					if (itemName.StartsWith("[")) itemName = itemName.Remove(0, 1);
					if (itemName.IndexOf("]") != -1)
						itemName = itemName.Remove(itemName.IndexOf("]"));
				}
				// The Value lookup comes first, with the Text lookup as a fallback. si may still
				// be null, which the caption and alignment code accept.
				DevPrmInfo si = isArray ?
					SysUtils.GetDevicePrmsInfo(String.Empty, itemName, AddValueType.Value, items, ref groupInfo) :
					SysUtils.GetDevicePrmInfo(String.Empty, itemName, AddValueType.Value, items, ref groupInfo);
				if (si == null)
					si = isArray ?
						SysUtils.GetDevicePrmsInfo(String.Empty, itemName, AddValueType.Text, items, ref groupInfo) :
						SysUtils.GetDevicePrmInfo(String.Empty, itemName, AddValueType.Text, items, ref groupInfo);
				column.Caption = ci.Settings != null && ci.Settings.UseCaption ? ci.UserCaption : this.SetupCurrentTag(column, si, ci.Settings != null ? ci.Settings.IsFixed : false);
				if (ci.HasImage) {
					if (this.abxk != null) {
						column.ImageIndex = this.abxk.Images.Keys.IndexOf(ci.ImageKey);
						column.ImageAlignment = StringAlignment.Center;
					}
				} else {
					column.ImageIndex = -1;
				}
				column.OptionsColumn.ReadOnly = true;
				column.OptionsColumn.AllowMove = allowCustomization;
				column.OptionsColumn.AllowSize = allowCustomization;
				column.Width = ci.Width;
				column.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
				column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
				column.AppearanceHeader.Options.UseTextOptions = true;
				// Auto alignment centers unknown or date-time values. It aligns left strings,
				// binary values and formats wrapped in square brackets, and aligns everything else
				// right.
				switch (ci.HAlignment) {
					case HAlignment.Auto:
						HorzAlignment alignment;
						if (si == null || si.returnType == ReturnType.Datetime)
							alignment = HorzAlignment.Center;
						else if (si.returnType == ReturnType.String || si.returnType == ReturnType.Binary || (!string.IsNullOrWhiteSpace(si.format) && si.format.First() == '[' && si.format.Last() == ']'))
							alignment = HorzAlignment.Near;
						else
							alignment = HorzAlignment.Far;
						column.AppearanceCell.TextOptions.HAlignment = alignment;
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
				column.AppearanceCell.Options.UseTextOptions = true;
				column.Tag = ci;
				column.Visible = true;
				// Each column gets a unique field name built from a new Guid.
				column.FieldName = Guid.NewGuid().ToString().Replace("<unreadable>", "");
				this.abwp.Columns.Add(column);
				column.UnboundType = UnboundColumnType.Bound;
				string key = ci.Name + SysUtils.KeySeparator + ci.ArrayName;
				if (oldCols.ContainsKey(key)) {
					var t1 = oldCols[key];
					column.SortOrder = t1.Item1;
					column.VisibleIndex = t1.Item2;
				}
			}
			// Auto width is on only when there are no status columns.
			this.abwp.OptionsView.AutoWidth = !this.abvj.Any();
			this.abwp.EndUpdate();
		}

		/// <summary>
		/// Recomputes caption and cell alignment for existing columns tagged with
		/// AGStatusColumnInfo, using the same lookup and rules as CreateStatusColumns. Width,
		/// image, order and visibility stay as they are, and other columns are skipped.
		/// </summary>
		private void RestoreStatusColumns() {
			DevPrmsGroupInfo groupInfo = default(DevPrmsGroupInfo);
			foreach (TreeListColumn c in this.abwp.Columns) {
				AGStatusColumnInfo ci = c.Tag as AGStatusColumnInfo;
				if (ci != null) {
					DevPrmsGroupInfo[] items = this.abts.DataProvider.GetSupportedItems(this.abtx, DevPrmsType.Device, ImagesSize.Size24);
					bool isArray = !string.IsNullOrWhiteSpace(ci.ArrayName);
					string itemName = isArray ? ci.ArrayName : ci.Name;
					if (isArray) {
						if (itemName.StartsWith("[")) itemName = itemName.Remove(0, 1);
						if (itemName.IndexOf("]") != -1)
							itemName = itemName.Remove(itemName.IndexOf("]"));
					}
					DevPrmInfo si = isArray ?
						SysUtils.GetDevicePrmsInfo(String.Empty, itemName, AddValueType.Value, items, ref groupInfo) :
						SysUtils.GetDevicePrmInfo(String.Empty, itemName, AddValueType.Value, items, ref groupInfo);
					if (si == null)
						si = isArray ?
							SysUtils.GetDevicePrmsInfo(String.Empty, itemName, AddValueType.Text, items, ref groupInfo) :
							SysUtils.GetDevicePrmInfo(String.Empty, itemName, AddValueType.Text, items, ref groupInfo);
					c.Caption = ci.Settings != null && ci.Settings.UseCaption ? ci.UserCaption : this.SetupCurrentTag(c, si, ci.Settings != null ? ci.Settings.IsFixed : false);
					switch (ci.HAlignment) {
						case HAlignment.Auto:
							HorzAlignment alignment;
							if (si == null || si.returnType == ReturnType.Datetime)
								alignment = HorzAlignment.Center;
							else if (si.returnType == ReturnType.String || si.returnType == ReturnType.Binary || (!string.IsNullOrWhiteSpace(si.format) && si.format.First() == '[' && si.format.Last() == ']'))
								alignment = HorzAlignment.Near;
							else
								alignment = HorzAlignment.Far;
							c.AppearanceCell.TextOptions.HAlignment = alignment;
							break;
						case HAlignment.Left:
							c.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
							break;
						case HAlignment.Center:
							c.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
							break;
						case HAlignment.Right:
							c.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the stored shell (abts) for the same three refreshes that end UpdateElements.
		/// </summary>
		private void OnStateChanged(object sender, EventArgs e) {
			this.UpdateSelectionInfo(this.abts);
			this.UpdateButtons(this.abts);
			this.UpdateStatusText(this.abts);
		}
	}
}
