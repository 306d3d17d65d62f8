/*
 * Handles the events of the form's element tree and options tree. Files dropped onto the element
 * tree open an import form for the target node. Nodes dragged within the tree are moved under a
 * group. Ticking or clearing a check box in an options row adds or removes group-common or
 * group-individual settings on the focused element. Every options row for the same module and type
 * is then given the same settings. Both focus changes and imports first save the focused element's
 * settings, and they stop if that save fails.
 */
namespace ZennoDor.UI {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using GarraTix;
	using ZennoDor.Classes;
	using ZennoDor.Modules.PropertiesRegistry;
	using ZennoDor.Modules.ProcessedAreaCalculation;
	using GrpComSettings = ZennoDor.Modules.PropertiesRegistry.GrpComSettings;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTreeList;
	using DevExpress.XtraTreeList.Nodes;
	public partial class ElementsForm : CustomSetupForm {

		/// <summary>
		/// Copy means a file drop and Move means nodes dragged within the tree. Unless the Move
		/// case returns early, the tree filter is applied again at the end.
		/// </summary>
		private void HandleElementsDragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			switch (e.Effect) {
				case DragDropEffects.Copy:
					{
						string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
						if (files != null) {
							var targetNode = GetHitNodeOrParent((TreeList)sender, e.KeyState);
							if (targetNode != null) {
								// The import is not shown when the focused node's settings cannot
								// be saved.
								if (!SaveNodeSettings(elementTree.FocusedNode, false, false)) {
									return;
								}
								ShowFilesImportForm(files, targetNode);
							}
						}
						break;
					}
				case DragDropEffects.Move: {
						TreeListNode targetNode = GetHitNodeOrParent((TreeList)sender, e.KeyState);
						if (targetNode != null) {
							var targetData = GetElementNode(targetNode);
							// Only group nodes accept moved nodes. Dropping onto an element
							// returns here, so the effect is not cleared and the filter is not
							// applied again.
							if (targetData.Type != GroupNodeType.Group) {
								return;
							}
							// The target and all of its ancestors are collected so that no
							// selected node is moved into itself or into one of its own
							// descendants. For example, if group A is dragged onto its child B, A
							// is in B's chain and is skipped.
							List<TreeListNode> parents = new List<TreeListNode>();
							for (TreeListNode node = targetNode; node != null; node = node.ParentNode) {
								parents.Add(node);
							}
							foreach (var node in elementTree.Selection.Where(item => !parents.Contains(item))) {
								elementTree.MoveNode(node, targetNode);
								// The record's ParentID is updated so that the data matches the
								// node's new place in the tree.
								GetElementNode(node).ParentID = targetData.ID;
							}
							if (elementTree.FocusedNode != null) {
								elementTree.MakeNodeVisible(elementTree.FocusedNode);
							}
							FilterOptionsTree(true);
						}
						e.Effect = DragDropEffects.None;
						break;
					}
			}
			ApplyTreeFilter((TreeList)sender);
		}


		/// <summary>
		/// While the find text is blank, filtering is left to the control. Otherwise a node's
		/// visibility follows the default match, and each matching node's parents are expanded so
		/// the match can be seen.
		/// </summary>
		private void HandleFilterNode(object sender, FilterNodeEventArgs e) {
			TreeListNode node = e.Node;
			if (node == null) {
				return;
			}
			string filterPattern = node.TreeList.FindFilterText;
			if (string.IsNullOrWhiteSpace(filterPattern)) {
				return;
			}
			e.Handled = true;
			e.Node.Visible = e.IsFitDefaultFilter;

			if (!e.IsFitDefaultFilter) {
				return;
			}
			ExpandParents(e.Node);
		}


		private void HandleFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e) {
			PopupPending = false;
			UpdateButtonStates();
			FillPropertyNode(false, false);
		}


		private void HandleMenuOpening(object sender, CancelEventArgs e) {
			// The context menu does not open when the focused element node has Id 0 or the focused
			// options row has no settings.
			e.Cancel = elementTree.FocusedNode.Id == 0 || GetOptionsNode(optionsTree.FocusedNode).Settings == null;
		}


		private void HandleCustomCellEdit(object sender, GetCustomNodeCellEditEventArgs e) {
			if (e.Column != OptionsColumn) {
				return;
			}

			var optNode = (OptionsTreeViewNode)((TreeList)sender).GetDataRecordByNode(e.Node);
			// Rows with no Use value, or with only element settings, get the default editor. All
			// other rows get a check box.
			e.RepositoryItem = optNode.Use == null || optNode.hasElementSettingsOnly ? defaultRepositoryItem : checkEditRepository;
		}


		private void HandleCellValueChanged2(object sender, CellValueChangedEventArgs e) {
			if (e.Column != OptionsColumn) {
				return;
			}
			// The isChangePending flag makes this handler ignore one change event and clears the
			// flag.
			if (isChangePending) {
				isChangePending = false;
				return;
			}
			SaveNodeSettings(elementTree.FocusedNode, true, false);
			var data = GetElementNode(elementTree.FocusedNode);

			var editNode = GetOptionsNode(e.Node);

			var setIndex = editNode.SettingsArrayIndex;
			var iModule = editNode.iModule;
			var IndSettingsType = editNode.Type;
			switch (IndSettingsType) {
				case SettingsType.GroupCommon: {
						// A null or non-bool value counts as unchecked.
						if (e.Value as bool? ?? false) {
							if (iModule == AppBootstrap.AppSettings.propertiesRegistryModule) {
								// The properties registry module gets a new GrpComSettings instead
								// of the row's settings. For a geofence element that has a cached
								// fence, the area properties are recalculated.
								data.GrpComSettings.addSettings(iModule, new IAutoGRAPHSettings[] { new GrpComSettings() }, setIndex);
								if (SelectedElementType == ElementType.Geofences && data.Type == GroupNodeType.Element) {
									var cache = data.GeoCache;
									if (cache?.GeoFence != null) {
										ApplyAreaProperties(data);
									}
								}
							} else {
								data.GrpComSettings.addSettings(iModule, editNode.Settings, setIndex);
							}
						} else {
							if (iModule == AppBootstrap.AppSettings.propertiesRegistryModule) {
								var isGeofence = SelectedElementType == ElementType.Geofences && data.Type == GroupNodeType.Element;
								var addsett = data.GrpComSettings.Settings?[iModule.ModuleInfo]?[setIndex];
								var registrySettings = addsett as GrpComSettings;
								var notEmpty = registrySettings?.properties?.Length > 0;
								// Confirmation is asked only when the registry settings already
								// hold at least one property. Settings that are missing or empty
								// are removed silently, and Cancel keeps them.
								if (!notEmpty || XtraMessageBox.Show(
										 isGeofence ? str_WarningRemovePropsGeofenceText : str_WarningRemovePropsText,
										 str_WarningRemovePropsGeofenceTitle,
										 MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
									data.GrpComSettings.removeSettings(iModule, setIndex);
									if (isGeofence) {
										ApplyAreaProperties(data);
									}
								}
							} else {
								data.GrpComSettings.removeSettings(iModule, setIndex);
							}
						}
						break;
					}
				case SettingsType.GroupIndividual: {
						if (e.Value as bool? ?? false) {
							data.GrpIndSettings.addSettings(iModule, editNode.Settings, setIndex);
						} else {
							data.GrpIndSettings.removeSettings(iModule, setIndex);
						}
						break;
					}
			}

			data.fixModifiedSettings(IndSettingsType, iModule);
			var currentData = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;

			editNode.setSettings(nodesById, currentData, false);
			// Every options row with the same module and settings type takes the edited row's
			// settings, and its cell is redrawn.
			foreach (var setting in optionsNodes.Where(item => item.iModule == iModule && item.Type == IndSettingsType)) {
				setting.setSettings(nodesById, currentData, true);
				setting.Settings = editNode.Settings;
				setting.ElementSettings = editNode.ElementSettings;
				var editItem = optionsTree.FindNodeByKeyID(setting.ID);
				if (editItem != null) {
					optionsTree.RefreshCell(editItem, OptionsColumn);
				}
			}

			// Changes to registry settings can alter an element's number, so it is reloaded inside
			// BeginSort/EndSort, and the parent nodes are notified.
			if (iModule == AppBootstrap.AppSettings.propertiesRegistryModule) {
				elementTree.BeginSort();
				LoadElementNumber(data);
				NotifyParentsForChangesInChildCollection(data);
				elementTree.EndSort();
			}
			FillPropertyNode(false, false);
			optionsTree.CloseEditor();
			optionsTree.RefreshCell(e.Node, e.Column);
		}


		/// <summary>
		/// Calculates the geofence's area values from its KML. They are stored only when at least
		/// one of the two values is nonzero. Any exception is logged and not rethrown.
		/// </summary>
		private void ApplyAreaProperties(ElementTreeViewNode set) {
			try {
				var area = ProcessedAreaCalculationHybrid.CalculateSquarePerimeter(set.GeoCache.GetKMLObject());
				if (area.Item1 != 0 || area.Item2 != 0) {
					AppBootstrap.AppSettings.SetAreaProps(ElementType.Geofences, set.ID, ElementType.Geofences, area, true, new DateTime());
				}
			}
			catch (Exception ex) {
				GlobalSettings.LogError("ElementsForm->setElementAddProps", ex);
			}
		}


		/// <summary>
		/// In the name column, nodes without children sort before nodes with children, then by
		/// display text. In other columns, rows are ordered first by Use, where Nullable.Compare
		/// puts null before false and false before true. Ties are then broken the same way as in
		/// the name column.
		/// </summary>
		private void HandleCompareNodes(object sender, CompareNodeValuesEventArgs e) {
			var first = GetOptionsNode(e.Node1);
			var second = GetOptionsNode(e.Node2);
			int result;
			if (e.Column == nameColumn2) {
				result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
				if (result == 0) {
					result = String.Compare(e.Node1.GetDisplayText(nameColumn2), e.Node2.GetDisplayText(nameColumn2));
				}
			} else {
				result = Nullable.Compare(first.Use, second.Use);
				if (result == 0) {
					result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
					if (result == 0) {
						result = String.Compare(e.Node1.GetDisplayText(nameColumn2), e.Node2.GetDisplayText(nameColumn2));
					}
				}
			}
			e.Result = result;
		}


		private void HandleBeforeFocusNode2(object sender, BeforeFocusNodeEventArgs e) {
			// The options tree cannot change focus if the element's settings fail to save.
			e.CanFocus = SaveNodeSettings(elementTree.FocusedNode, false, false);
		}


		/// <summary>
		/// Ctrl+C and Ctrl+V click the copy and paste buttons and mark the key as handled.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.C:
					if (e.Control) {
						copyButton.PerformClick();
						e.Handled = true;
					}
					break;
				case Keys.V:
					if (e.Control) {
						pasteButton.PerformClick();
						e.Handled = true;
					}
					break;
			}
		}

	}
}
