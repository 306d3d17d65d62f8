/*
 * Places device parameters and parameter groups into parametersTree and handles the input and
 * toolbar events of the parameter sheet. AddParameterNodes first passes the tree to
 * Synchronizer.LoadGroupsFromTree. It then checks names against Synchronizer.grpsAndPrms and
 * aliases against the existing nodes, renaming or clearing them on a clash. It recurses so each
 * child sits under its group. The remaining handlers limit name input to letters, digits and
 * underscores, clear the value filter, toggle expansion and bracket display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl {
		/// <summary>
		/// Returns the nodes it placed. A DeviceParameter gives exactly one node, and its children
		/// argument is ignored. Any other group gets a root node, found or appended, and each child
		/// is then added beneath it by a recursive call with adding set to true.
		/// </summary>
		private List<TreeListNode> AddParameterNodes(TreeListNode parentNode, DeviceParametersGroup group, List<DeviceParameter> children, bool adding, bool isEditor) {
			Synchronizer.LoadGroupsFromTree(parametersTree);
			var nodesList = new List<TreeListNode>();

			DeviceParameter foundedExistPrm = group as DeviceParameter;
			if(foundedExistPrm != null) {
				foundedExistPrm.validateSettings();

				TreeListNode foundNode = null;
				// Scans node IDs from 0 to AllNodesCount, skipping IDs with no node. The first
				// node whose parameter matches by both name and list wins.
				for(int i = 0; i < parametersTree.AllNodesCount; ++i) {
					var node = parametersTree.FindNodeByID(i);
					if(node == null) {
						continue;
					}

					var foundedNodeParam = node.Tag as DeviceParameter;
					if(foundedNodeParam != null
						&& foundedNodeParam.name == group.name
						&& foundedNodeParam.list == foundedExistPrm.list) {
						foundNode = node;
						break;
					}
				}

				if(isEditor) {
					// With no existing node, any alias already used in the tree is cleared to an
					// empty string before the parameter is appended under parentNode.
					if(foundNode == null) {
						foundedExistPrm.byDesigner = false;
						for(int i = 0; i < parametersTree.AllNodesCount; ++i) {
							var node = parametersTree.FindNodeByID(i);
							if(node == null) {
								continue;
							}

							var foundedNodeParam = node.Tag as DeviceParameter;
							if(foundedNodeParam != null) {
								if(foundedNodeParam.alias == foundedExistPrm.alias) {
									foundedExistPrm.alias = string.Empty;
								}
							}
						}

						parentNode = parametersTree.AppendNode(group, parentNode);
					}
					else {
						var nodeParam = foundNode.Tag as DeviceParameter;
						for(int i = 0; i < parametersTree.AllNodesCount; ++i) {
							var node = parametersTree.FindNodeByID(i);
							if(node == null) {
								continue;
							}

							var foundedNodeParam = node.Tag as DeviceParameter;
							if(foundedNodeParam != null) {
								// The matched node is excluded so that the parameter's own entry
								// does not count as an alias clash.
								if(foundedNodeParam != nodeParam) {
									if(foundedNodeParam.alias == foundedExistPrm.alias) {
										foundedExistPrm.alias = string.Empty;
									}
								}
							}
						}

						parentNode = foundNode;
					}
				}
				else {
					foundedExistPrm.byDesigner = false;
					// Outside the editor the parameter is treated as new. A non-empty result from
					// checkParameterName forces a rename below.
					string originalName = Synchronizer.checkParameterName(string.Empty, group.name, ParamGroupType.Variables, foundedExistPrm.list);
					DevPrmsType paramsListType = foundedExistPrm.list;
					DevPrmsType type;
					// Maps the parameter's list to the list checked for name clashes. For example,
					// Peripheral and ExtProt map to ReadingsValue, and Scripts maps to
					// ScriptsContent.
					if(paramsListType == DevPrmsType.Peripheral || paramsListType == DevPrmsType.ExtProt) {
						type = DevPrmsType.ReadingsValue;
					}
					else if(paramsListType == DevPrmsType.CalibrationCoeffs) {
						type = DevPrmsType.PlaceCalibrationCoeffs;
					}
					else if(paramsListType == DevPrmsType.Scripts) {
						type = DevPrmsType.ScriptsContent;
					}
					else {
						type = DevPrmsType.InternalValues;
					}

					if(Synchronizer.grpsAndPrms.FirstOrDefault(pairParams => pairParams.name == group.name && pairParams.list == type) != null
						|| !string.IsNullOrEmpty(originalName)) {
						// The name is replaced when Synchronizer already holds that name in the
						// mapped list, or when checkParameterName returned a message.
						group.name = FindUniqueNameInTree();
					}

					for(int i = 0; i < parametersTree.AllNodesCount; ++i) {
						var node = parametersTree.FindNodeByID(i);
						if(node == null) {
							continue;
						}

						var foundedNodeParam = node.Tag as DeviceParameter;
						if(foundedNodeParam != null) {
							if(foundedNodeParam.alias == foundedExistPrm.alias) {
								foundedExistPrm.alias = string.Empty;
							}
						}
					}

					parentNode = parametersTree.AppendNode(group, parentNode);
				}

				// Runs for both reused and appended nodes, so a reused node is refreshed with the
				// parameter's current values.
				parentNode.Tag = group;
				parentNode.SetValue(captionColumn, group.caption);
				parentNode.SetValue(nameColumn, group.name);
				parentNode.SetValue(expressionColumn, foundedExistPrm.expression);
				parentNode.SetValue(typeColumn, foundedExistPrm.type);
				parentNode.SetValue(listColumn, foundedExistPrm.list);
				parentNode.SetValue(aliasColumn, foundedExistPrm.alias);
				nodesList.Add(parentNode);
				return nodesList;
			}

			if(adding && !isEditor) {
				// When adding outside the editor, a root node is always appended. A taken name is
				// swapped for FindUniqueNodeName first.
				if(Synchronizer.grpsAndPrms.FirstOrDefault(p => p.name == group.name) != null) {
					group.name = FindUniqueNodeName();
				}

				parentNode = parametersTree.AppendNode(group, null);
				parentNode.Tag = group;
				parentNode.SetValue(nameColumn, group.name);
				parentNode.SetValue(captionColumn, group.caption);
				nodesList.Add(parentNode);
			}
			else {
				if(Synchronizer.grpsAndPrms.FirstOrDefault(p => p.name == group.name) == null) {
					parentNode = parametersTree.AppendNode(group, null);
					parentNode.Tag = group;
					parentNode.SetValue(nameColumn, group.name);
					parentNode.SetValue(captionColumn, group.caption);
				}
				else {
					// Only root nodes are searched, matching by reference to the same group
					// object. In this branch the group node is not added to the returned list.
					var foundedNode = parametersTree.Nodes.FirstOrDefault(p => p.Tag == group);
					if(foundedNode != null) {
						parentNode = foundedNode;
					}
					else {
						parentNode = parametersTree.AppendNode(group, null);
						parentNode.Tag = group;
						parentNode.SetValue(nameColumn, group.name);
						parentNode.SetValue(captionColumn, group.caption);
					}
				}
			}

			// Child results are flattened into one list after any group node.
			foreach(var child in children) {
				nodesList.AddRange(AddParameterNodes(parentNode, child, null, true, isEditor));
			}

			return nodesList;
		}

		private void OnAddGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			RefreshParameterTree(null, EventArgs.Empty);
		}

		private void OnGroupEditButtonPressed(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
			// Only the Close button opens the group property editor, using the combo text as the
			// property name. Other buttons do nothing.
			if(e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Close) {
				return;
			}

			RegistryProperty registryProperty = new RegistryProperty((((ComboBoxEdit)sender).EditValue as string)) {
				type = PropType.Device
			};
			((IPropertiesRegistryProvider)ShellHost.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Device, ElementId, registryProperty, false, false);
		}

		private void OnNameComboTextChanged(object sender, EventArgs e) {
			ComboBoxEdit combo = (ComboBoxEdit)sender;
			string editVal = combo.EditValue as string;
			// The second button is enabled only while checkPropertyName accepts the current text.
			combo.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(editVal);
		}

		private void OnNameKeyPress(object sender, KeyPressEventArgs e) {
			// Swallows any keystroke that is not a control key, letter, digit or underscore.
			// Backspace and similar keys still work.
			e.Handled = !Char.IsControl(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
		}

		private void OnNameChanging(object sender, ChangingEventArgs e) {
			string text = e.NewValue as string;
			// Empty or whitespace values are allowed so the field can be cleared.
			if(String.IsNullOrWhiteSpace(text)) {
				e.Cancel = false;
				return;
			}

			// "_a1" is accepted. "1a" is rejected because of its first character, and "a-b" is
			// rejected because of the hyphen.
			e.Cancel = !text.All(c => Char.IsLetterOrDigit(c) || c == '_') || (!Char.IsLetter(text[0]) && text[0] != '_');
		}

		private void OnEditButtonPressed(object sender, ButtonPressedEventArgs e) {
			// The handler is detached while clearing, so OnFilterToggled does not fire. The filter
			// is then removed once through FilterTree(false).
			ValueEdit.EditValueChanged -= OnFilterToggled;
			ValueEdit.Text = string.Empty;
			ValueEdit.EditValueChanged += OnFilterToggled;
			FilterTree(false);
		}

		private void OnPropertiesEndEdit(object sender, EventArgs e) {
			// Commits the pending edit on bindingSource.
			bindingSource.EndEdit();
		}

		private void OnValueKeyDown(object sender, KeyEventArgs e) {
			// Delete resets the value to a new, empty ValueOrReestrParam.
			if(e.KeyCode == Keys.Delete) {
				((ValueOrReestrPopupContainer)sender).EditValue = new ValueOrReestrParam();
			}
		}

		private void OnToggleExpandClick(object sender, EventArgs e) {
			// Only root nodes are checked: if any is expanded, the whole tree collapses, otherwise
			// everything expands.
			if(parametersTree.Nodes.Any(node => node.Expanded)) {
				parametersTree.CollapseAll();
			}
			else {
				parametersTree.ExpandAll();
			}
		}

		private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
			// Null or empty values keep their default text. "abc" is shown as "[abc]".
			if(string.IsNullOrEmpty(e.Value as string)) {
				return;
			}

			e.DisplayText = "[" + (string)e.Value + "]";
		}

		protected override void Dispose(bool disposing) {
			// Designer components are released only on explicit disposal, not during finalization.
			if(disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
