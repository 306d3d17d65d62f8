/*
 * Supports editing of device parameters in a tree sheet. LoadMemberLists fills an autocomplete
 * menu for ExpressionEditor, and three semicolon-joined declaration texts, one each for fields,
 * properties and methods. ChooseCellEditor gives DeviceParameter nodes editable editors and other
 * nodes a read-only one. RebuildParameterNodes creates, positions and focuses a new parameter
 * node, with focus and edit handlers detached while it does so. EditNamedParameters edits a copy
 * of the named parameters in a dialog. HandleShortcutKeys maps keystrokes to the same buttons and
 * menu items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
	{
		private void LoadMemberLists()
		{
			// A non-null menu means the lists were already built, so everything below runs at most
			// once per instance.
			if (autocompleteMenu != null)
			{
				return;
			}
			ExpressionEditor.members = AppShell.GetBaseMembers(DevPrmsType.AllExceptGroup, true, MemberTypes.Field | MemberTypes.Method | MemberTypes.Property | MemberTypes.Custom, AGInfoGroupType.All);
			List<FastColoredTextBoxNS.AutocompleteItem> snippets = new List<FastColoredTextBoxNS.AutocompleteItem>();
			// Snippets are sorted by their Text so the menu lists members alphabetically.
			snippets.AddRange(ExpressionEditor.members.Select(member => new DeclarationSnippet(member)).OrderBy(snippet => snippet.Text).ToList());
			// AllowTabKey lets Tab accept the highlighted item as well as Enter.
			autocompleteMenu = new FastColoredTextBoxNS.AutocompleteMenu(ExpressionEditor, 0, 0) { SearchPattern = @"\w\d", AllowTabKey = true };
			autocompleteMenu.Items.SetAutocompleteItems(snippets);
			autocompleteMenu.ForeColor = ExpressionEditor.ForeColor;
			autocompleteMenu.BackColor = ExpressionEditor.BackColor;
			autocompleteMenu.SelectedColor = ExpressionEditor.SelectionColor;
			// Aggregate has no seed, so it joins snippets "a" and "b" into "a;\r\nb" and throws
			// InvalidOperationException when no members of that kind exist.
			fieldNamesText = AppShell.GetBaseMembers(DevPrmsType.AllExceptGroup, true, MemberTypes.Field, AGInfoGroupType.All).Select(member => member.declarationSnippet).Aggregate((acumulate, value) => acumulate + ";\r\n" + value);
			propertyNamesText = AppShell.GetBaseMembers(DevPrmsType.AllExceptGroup, true, MemberTypes.Property, AGInfoGroupType.All).Select(member => member.declarationSnippet).Aggregate((acumulate, value) => acumulate + ";\r\n" + value);
			methodNamesText = AppShell.GetBaseMembers(DevPrmsType.AllExceptGroup, true, MemberTypes.Method, AGInfoGroupType.All).Select(member => member.declarationSnippet).Aggregate((acumulate, value) => acumulate + ";\r\n" + value);
		}
		private void HandleAutocompleteKeyDown(Object sender, KeyEventArgs e)
		{
			// Ctrl+K and Ctrl+Space both force the menu open, even when no word fragment has been
			// typed.
			if (e.KeyData == (Keys.Control | Keys.K) || e.KeyData == (Keys.Control | Keys.Space))
			{
				autocompleteMenu.Show(true);
				e.Handled = true;
			}
		}
		/// <summary>
		/// Columns not matched below keep the tree's default editor.
		/// </summary>
		private void ChooseCellEditor(Object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
		{
			if (e.Column == expressionColumn)
			{
				// Only DeviceParameter nodes get the popup expression editor; any other tag gets
				// readOnlyEditor.
				e.RepositoryItem = ((e.Node.Tag is DeviceParameter) ? (popupContainerEdit) : (readOnlyEditor));
				return;
			}
			if (e.Column == nameColumn)
			{
				e.RepositoryItem = ((e.Node.Tag is DeviceParameter) ? (expressionTextEdit) : (readOnlyEditor));
				return;
			}
			if (e.Column == typeColumn)
			{
				e.RepositoryItem = ((e.Node.Tag is DeviceParameter) ? (typeEdit) : (readOnlyEditor));
				return;
			}
			if (e.Column == listColumn)
			{
				e.RepositoryItem = ((e.Node.Tag is DeviceParameter) ? (listLookUpEdit) : (readOnlyEditor));
				return;
			}
			if (e.Column == aliasColumn)
			{
				e.RepositoryItem = ((e.Node.Tag is DeviceParameter) ? (aliasTextEdit) : (readOnlyEditor));
				return;
			}
		}
		private DevPrmsType GetSelectedDevPrmsType()
		{
			// The checks run in order, so groupCheck wins when several are checked. With none
			// checked, the result is IntegerParameter, the same as for groupCheck.
			if (groupCheck.Checked)
			{
				return DevPrmsType.IntegerParameter;
			}
			else if (expressionCheck.Checked)
			{
				return DevPrmsType.RealParameter;
			}
			else if (listCheck.Checked)
			{
				return DevPrmsType.NumericGroupParameter;
			}
			return DevPrmsType.IntegerParameter;
		}
		private void RebuildParameterNodes(Object sender, System.EventArgs e)
		{
			// Detached so the focus changes made while building the node do not reach
			// OnFocusedNodeChanged; it is reattached below once the node is complete.
			parametersTree.FocusedNodeChanged -= OnFocusedNodeChanged;
			parametersTree.BeginUpdate();
			DeviceParameter parameter = new DeviceParameter();
			parameter.validateSettings();
			parameter.name = FindNodeTextRecursive();
			parameter.list = GetSelectedDevPrmsType();
			// The node becomes a sibling of the focused node, or a root node when nothing is
			// focused.
			TreeListNode node = parametersTree.AppendNode(parameter, ((parametersTree.FocusedNode == null) ? null : (parametersTree.FocusedNode.ParentNode)));
			// For the insert button, the new node takes the focused node's index, which places it
			// before that node instead of at the end.
			if (sender == insertButton)
				if (parametersTree.FocusedNode != null)
					parametersTree.SetNodeIndex(node, parametersTree.GetNodeIndex(parametersTree.FocusedNode));
			node.Tag = parameter;
			node.SetValue(captionColumn, parameter.caption);
			node.SetValue(nameColumn, parameter.name);
			node.SetValue(expressionColumn, parameter.expression);
			node.SetValue(typeColumn, parameter.type);
			node.SetValue(listColumn, parameter.list);
			node.SetValue(aliasColumn, parameter.alias);
			parametersTree.Selection.Clear();
			parametersTree.EndUpdate();
			// The handler is removed while the text is cleared, so the reset does not count as a
			// user edit.
			clipboardEdit.EditValueChanged -= OnEditValueChanged;
			clipboardEdit.Text = string.Empty;
			clipboardEdit.EditValueChanged += OnEditValueChanged;
			if (parameter.list == DevPrmsType.IntegerParameter)
			{
				// The check box is synced silently to match a type of IntegerParameter, which also
				// covers the case where no box was checked.
				if (!groupCheck.Checked) { groupCheck.CheckedChanged -= OnEditValueChanged; groupCheck.Checked = true; groupCheck.CheckedChanged += OnEditValueChanged; }
			}
			parametersTree.FocusedNode = node;
			parametersTree.FocusedColumn = captionColumn;
			UpdateControlsState(false);
			parametersTree.FocusedNodeChanged += OnFocusedNodeChanged;
			// Called directly because OnFocusedNodeChanged was detached when the focus moved.
			RefreshPropertySheet();
			// Opens the editor at once on the caption cell of the new node.
			parametersTree.ShowEditor();
		}
		private void EditNamedParameters(Object sender, System.EventArgs e)
		{
			IAutoGRAPHSettings[] settings = AppShell.GetMySettings(SettingsType.ViewSettings, ElementType.ModuleForm, Guid.Empty, InheritType.Inherit);
			ViewSettings viewSettings = null;
			if (settings != null && settings.Length > 0)
			{
				// Only the first returned settings object is used; a missing or non-ViewSettings
				// value falls back to a new instance.
				viewSettings = settings[0] as ViewSettings;
			}
			if (viewSettings == null) viewSettings = new ViewSettings();
			DeviceDataHandlerNamesPrmsForm namesForm = new DeviceDataHandlerNamesPrmsForm();
			if (viewSettings.namedPrmsFormSize != Size.Empty) namesForm.Size = viewSettings.namedPrmsFormSize;
			namesForm.RightToLeft = this.RightToLeft;
			((GarraTix.UI.IZennoDor)AppShell).TranslateForm(namesForm);
			namesForm.BaseParameterNames = AppShell.GetReservedNames();
			// The dialog works on a clone, so Cancel leaves synchronizer.namedPrms untouched.
			namesForm.parametersSource.DataSource = synchronizer.namedPrms.CloneObject();
			if (namesForm.ShowDialog(this) == DialogResult.OK)
			{
				// The as-cast yields null if the data source is not a List<DeviceNamedParameter>.
				synchronizer.namedPrms = namesForm.parametersSource.DataSource as List<DeviceNamedParameter>;
			}
			// The size is kept whether the dialog was confirmed or cancelled.
			viewSettings.namedPrmsFormSize = namesForm.Size;
		}
		private void HandleShortcutKeys(Object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			// This relies on Keys ordering. Letters (G = 71) lie above Delete (46), while Insert
			// (45) and Delete fall in the range 41–46 checked next.
			if (key > Keys.Delete)
			{
				switch (key)
				{
					case Keys.G:
						if (e.Control)
						{
							addGroupButton.PerformClick();
							e.Handled = true;
						}
						break;
					case Keys.N:
						if (e.Control)
						{
							addButton.PerformClick();
							e.Handled = true;
						}
						break;
					case Keys.C:
						if (e.Control)
						{
							copyItem.PerformClick();
							e.Handled = true;
						}
						break;
					case Keys.X:
						if (e.Control)
						{
							cutItem.PerformClick();
							e.Handled = true;
						}
						break;
					case Keys.V:
						if (e.Control)
						{
							if (e.Shift)
							{
								// Ctrl+Shift+V selects paste special; plain Ctrl+V is a normal
								// paste.
								pasteSpecialItem.PerformClick();
							}
							else
							{
								pasteItem.PerformClick();
							}
							e.Handled = true;
						}
						break;
				}
				return;
			}
			if (key > Keys.Down)
			{
				switch (key)
				{
					case Keys.Insert:
						if (e.Control)
						{
							// Ctrl+Insert calls InsertParameter directly with a null sender,
							// bypassing insertButton.
							InsertParameter(null, EventArgs.Empty);
						}
						else
						{
							insertButton.PerformClick();
						}
						// Insert is marked handled with or without Ctrl; Delete needs no modifier.
						e.Handled = true;
						break;
					case Keys.Delete:
						deleteItem.PerformClick();
						e.Handled = true;
						break;
				}
				return;
			}
			if (key == Keys.Up)
			{
				// Up and Down are consumed only with Alt, so plain arrows still navigate the tree.
				if (e.Alt)
				{
					MoveNodeUp();
					e.Handled = true;
				}
				return;
			}
			if (key == Keys.Down)
			{
				if (e.Alt)
				{
					MoveNodeDown();
					e.Handled = true;
				}
			}
		}
	}
}
