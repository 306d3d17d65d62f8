/*
 * Handles events for the form's element tree and options tree: name validation, dragging nodes or
 * files onto group nodes, find-filter visibility, copy/paste shortcuts, option editors and
 * sorting, and switching module settings on or off for the focused element. Before a focus change
 * or file import, ApplyNodeSettings runs on the current node, and a false result stops the change.
 * Switching an option updates the element's common or individual settings. The result is then
 * copied to every other option node of the same module and type. For the properties registry
 * module, the geofence area and feature visibility are also recalculated.
 */
using ZennoDor.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AG = GarraTix;
using ProcArea = ZennoDor.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationHybrid;

namespace ZennoDor.UI
{
	public partial class ElementsForm : CustomSetupForm
	{
		#region User actions

		/// <summary>
		/// Only the name column is checked; empty or whitespace-only names are rejected and other
		/// columns are not checked.
		/// </summary>
		private void ValidateNameCell(object sender, BaseContainerValidateEditorEventArgs e) {
			if ((sender as TreeList).FocusedColumn != nameColumn) {
				return;
			}

			var name = e.Value as string;
			if (string.IsNullOrWhiteSpace(name)) {
				e.Valid = false;
				e.ErrorText = str_EmptyNameError;
			}
		}

		private void HandleTreeStateChanged(object _, EventArgs e) {
			ApplyFindFilter((TreeList)_);
		}

		/// <summary>
		/// Drops are accepted only on group nodes. Tree nodes get Link, which moves them, and shell
		/// files get Copy, which imports them; anything else stays None.
		/// </summary>
		private void HandleDragOver(object _, DragEventArgs e) {
			e.Effect = DragDropEffects.None;

			var targetNode = GetHitNode((TreeList)_, e.KeyState);
			if (targetNode == null) {
				return;
			}
			if (GetElementNode(targetNode).Type != AG.GroupNodeType.GROUP) {
				return;
			}

			if (e.Data.GetDataPresent(typeof(TreeListNode))) {
				e.Effect = DragDropEffects.Link;
			} else if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void HandleDragDrop(object _, DragEventArgs e) {
			TreeListNode targetNode;
			var effect = e.Effect;
			// For a file drop, pending edits on the focused element are applied first; if that
			// fails, the handler returns before importing and before reapplying the find filter.
			if (effect == DragDropEffects.Copy) {
				var fileNames = e.Data.GetData(DataFormats.FileDrop) as string[];
				if (fileNames != null) {
					targetNode = GetHitNode((TreeList)_, e.KeyState);
					if (targetNode != null) {
						if (!ApplyNodeSettings(elementTree.FocusedNode, false, false)) {
							return;
						}
						ShowImportDialogs(fileNames, targetNode);
					}
				}
			}
			if (e.Effect == DragDropEffects.Link) {
				var targetNode1 = GetHitNode((TreeList)_, e.KeyState);
				if (targetNode1 != null) {
					var parent = GetElementNode(targetNode1);
					if (parent.Type != AG.GroupNodeType.GROUP) {
						return;
					}
					// Collects the target and all its ancestors so that no selected node is moved
					// into itself or a descendant; dragging group A onto its child B leaves A in
					// place.
					var targetPath = new List<TreeListNode>();
					for (var pathNode = targetNode1; pathNode != null; pathNode = pathNode.ParentNode) {
						targetPath.Add(pathNode);
					}
					foreach (var node in elementTree.Selection.Where(n => !targetPath.Contains(n))) {
						elementTree.MoveNode(node, targetNode1);
						// Keeps the element's ParentID matching its new position in the tree.
						GetElementNode(node).ParentID = parent.ID;
					}
					if (elementTree.FocusedNode != null) {
						elementTree.MakeNodeVisible(elementTree.FocusedNode);
					}
					FindMatchingNode(true);
				}
				e.Effect = DragDropEffects.None;
			}
			// Reapplies the find filter so it covers nodes that were moved or imported.
			ApplyFindFilter((TreeList)_);
		}

		private void HandleFilterNode(object sender, FilterNodeEventArgs e) {
			var node = e.Node;
			var findFilterText = node == null ? (string)null : node.TreeList.FindFilterText;
			if (string.IsNullOrWhiteSpace(findFilterText)) {
				return;
			}
			// Takes over filtering only while find text is present; matching nodes have their
			// parents expanded so each hit can be seen.
			e.Handled = true;
			e.Node.Visible = e.IsFitDefaultFilter;
			if (e.IsFitDefaultFilter) {
				ExpandParentNodes(e.Node);
			}
		}

		private void HandleFocusedNodeChanged(object _, FocusedNodeChangedEventArgs e) {
			focusSyncing = false;
			UpdateToolbarState();
			fillElementState(false, false);
		}

		/// <summary>
		/// Ctrl+C and Ctrl+V click the toolbar buttons, so the shortcuts run the same code as the
		/// buttons; Handled stops the tree's own key handling.
		/// </summary>
		private void HandleKeyDown(object _, KeyEventArgs e) {
			var keyEvent = e.KeyCode;
			switch (keyEvent) {
				case Keys.C: {
						if (e.Control) {
							copyButton.PerformClick();
							e.Handled = true;
						}
					}
					break;
				case Keys.V: {
						if (e.Control) {
							pasteButton.PerformClick();
							e.Handled = true;
						}
					}
					break;
			}
		}

		private void HandleMenuOpening(object _, CancelEventArgs e) {
			// The context menu is cancelled when the focused element node has Id 0 or the focused
			// option has no Settings.
			e.Cancel = elementTree.FocusedNode.Id == 0 || GetOptionsNode(optionsTree.FocusedNode).Settings == null;
		}

		private void HandleCustomCellEdit(object _, GetCustomNodeCellEditEventArgs e) {
			if (e.Column != optionValueColumn) {
				return;
			}

			var option = (OptionsTreeViewNode)((TreeList)_).GetDataRecordByNode(e.Node);

			// Options with no Use value, or with element-only settings, get the default editor;
			// all other options get a checkbox.
			if (option.Use == null || option.hasElementSettingsOnly) {
				e.RepositoryItem = DefaultEditor;
			} else {
				e.RepositoryItem = checkEditRepository;
			}
		}

		private void HandleCellValueChanged(object _, DevExpress.XtraTreeList.CellValueChangedEventArgs e) {
			if (e.Column != optionValueColumn) {
				return;
			}
			// ignoreCellChange skips exactly one change event and is then cleared.
			if (ignoreCellChange) {
				ignoreCellChange = false;
				return;
			}
			// Pending settings on the focused element are applied before the toggle. The new value
			// is read as bool?, so null is treated as false and removes the settings.
			ApplyNodeSettings(elementTree.FocusedNode, true, false);
			var element = GetElementNode(elementTree.FocusedNode);
			var option = GetOptionsNode(e.Node);
			var module = option.iModule;
			var settingsType = option.Type;
			var settingsIndex = option.SettingsArrayIndex;
			var isUsing = (bool?)e.Value;
			if (settingsType == AG.SettingsType.COMMON) {
				if (isUsing.GetValueOrDefault()) {
					// For the properties registry, a new empty GrpComSettings is added instead of
					// option.Settings. For an element-type node that has a geofence, the area is
					// recalculated.
					if (module == global::AppBootstrap.Settings.propertiesRegistryModule) {
						element.GrpComSettings.addSettings(module, new AG.IAutoGRAPHSettings[] { new ZennoDor.Modules.PropertiesRegistry.GrpComSettings() }, settingsIndex);
						if (ElementType == AG.ElementType.ELEMENT && element.Type == AG.GroupNodeType.ELEMENT) {
							AG.AgGeoFence geoFence;
							var geoCache = element.GeoCache;
							if (geoCache == null) {
								geoFence = null;
							} else {
								geoFence = geoCache.GeoFence;
							}
							if (geoFence != null) {
								UpdateAreaProperties(element);
							}
						}
					} else {
						element.GrpComSettings.addSettings(module, option.Settings, settingsIndex);
					}
				} else if (module == global::AppBootstrap.Settings.propertiesRegistryModule) {
					var isGeofence = ElementType == AG.ElementType.ELEMENT && element.Type == AG.GroupNodeType.ELEMENT;
					var comSettings = element.GrpComSettings.Settings;
					var moduleSettings = comSettings == null ? null : comSettings[module.ModuleInfo];
					var registrySettings = (moduleSettings == null ? null : moduleSettings[settingsIndex]) as ZennoDor.Modules.PropertiesRegistry.GrpComSettings;
					var propertyCount = registrySettings?.properties?.Length;
					// A confirmation appears only when the registry settings hold at least one
					// property, using the geofence wording for element nodes. With no properties
					// the settings are removed without asking; Cancel keeps them.
					if (propertyCount.GetValueOrDefault() == 0 || XtraMessageBox.Show(isGeofence ? str_WarningRemovePropsGeofenceText : str_WarningRemovePropsText, str_WarningRemovePropsGeofenceTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK) {
						element.GrpComSettings.removeSettings(module, settingsIndex);
						if (isGeofence) {
							UpdateAreaProperties(element);
						}
					}
				} else {
					element.GrpComSettings.removeSettings(module, settingsIndex);
				}
			} else if (settingsType == AG.SettingsType.IND) {
				if (isUsing.GetValueOrDefault()) {
					element.GrpIndSettings.addSettings(module, option.Settings, settingsIndex);
				} else {
					element.GrpIndSettings.removeSettings(module, settingsIndex);
				}
			}
			element.fixModifiedSettings(settingsType, module);
			var elementTreeViewNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeViewNode;
			option.setSettings(nodesById, elementTreeViewNode, false);
			// Other option nodes for the same module and settings type share the new settings and
			// element settings, and their value cells are redrawn.
			foreach (var followingSetting in optionNodes.Where(n => n != option && n.iModule == module && n.Type == settingsType)) {
				followingSetting.setSettings(nodesById, elementTreeViewNode, true);
				followingSetting.Settings = option.Settings;
				followingSetting.ElementSettings = option.ElementSettings;
				var treeListNode = optionsTree.FindNodeByKeyID(followingSetting.ID);
				if (treeListNode != null) {
					optionsTree.RefreshCell(treeListNode, optionValueColumn);
				}
			}
			if (module == global::AppBootstrap.Settings.propertiesRegistryModule) {
				// BeginSort and EndSort wrap the visibility refresh so the tree sorts only once.
				elementTree.BeginSort();
				refreshAllFeatureVisibility(element);
				refreshAllFeatureMapVisibility(element);
				elementTree.EndSort();
			}
			fillElementState(false, false);
			// Closes the editor and redraws the edited cell so it shows the final stored value.
			optionsTree.CloseEditor();
			optionsTree.RefreshCell(e.Node, e.Column);
		}

		private void HandleCompareNodeValues(object _, CompareNodeValuesEventArgs e) {
			var option1 = this.GetOptionsNode(e.Node1);
			var option2 = this.GetOptionsNode(e.Node2);

			int diff;
			// Name column: nodes without children come before parents (false sorts before true),
			// then nodes are ordered by display text. Other columns sort by Use first;
			// Nullable.Compare puts null before false before true, and ties fall back to the name
			// ordering.
			if (e.Column == optionNameColumn) {
				diff = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
				if (diff == 0) {
					diff = string.Compare(e.Node1.GetDisplayText(optionNameColumn), e.Node2.GetDisplayText(optionNameColumn));
				}
			} else {
				diff = Nullable.Compare(option1.Use, option2.Use);
				if (diff != 0) {
				} else {
					diff = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
					if (diff != 0) {
					} else {
						diff = string.Compare(e.Node1.GetDisplayText(optionNameColumn), e.Node2.GetDisplayText(optionNameColumn));
					}
				}
			}
			e.Result = diff;
		}

		private void HandleBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e) {
			// Focus cannot move while the current element's settings fail to apply.
			e.CanFocus = ApplyNodeSettings(this.elementTree.FocusedNode, false, false);
		}
		#endregion

		#region Helpers
		private void UpdateAreaProperties(ElementTreeViewNode element) {
			try {
				// The two values from CalculateSquarePerimeter are saved only if at least one is
				// non-zero. Any exception is logged under "setElementArea" instead of being
				// thrown.
				Tuple<double, double> mp = ProcArea.CalculateSquarePerimeter(element.GeoCache.GetKMLObject());
				if (mp.Item1 != 0 || mp.Item2 != 0)
					global::AppBootstrap.Settings.SetAreaProps(
						AG.ElementType.ELEMENT,
						element.ID,
						AG.ElementType.ELEMENT,
						mp,
						true);
			} catch (Exception ex) {
				GlobalSettings.LogError("setElementArea", ex);
			}
		}
		#endregion
	}
}
