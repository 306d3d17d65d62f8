/*
 * Builds the expression editor's autocomplete menu and keyword highlighting, and handles adding
 * groups and parameters to the parameter tree. LoadCompletionItems fills CompletionMenu and the
 * three name patterns that OnExpressionTextChanged later turns into highlighting regexes, so it
 * must run before either the key or text handlers fire. Both add methods follow the same sequence:
 * detach OnFocusedNodeChanged, build nodes inside BeginUpdate/EndUpdate, reset ValueEdit and
 * EnableCheck with their handlers detached, focus the new node, filter, reattach, then bind
 * settings and open the editor.
 */
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using FastColoredTextBoxNS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {
        /// <summary>
        /// Builds the menu only once: later calls return as soon as CompletionMenu is set.
        /// Completion items are sorted by their snippet text.
        /// </summary>
        private void LoadCompletionItems()
        {
            AutocompleteMenu autocompleteMenu = CompletionMenu;
            if (autocompleteMenu != null)
            {
                return;
            }
            DevPrmsType devPrmsType = DevPrmsType.All;
            ExpressionBox.members = ShellHost.GetBaseMembers(devPrmsType, inclusion: true, MemberTypes.Field | MemberTypes.Method | MemberTypes.Property | MemberTypes.Custom);
            List<AutocompleteItem> list = new List<AutocompleteItem>();
            list.AddRange(ExpressionBox.members.Select((AGBaseMember member) => new DeclarationSnippet(member)).OrderBy((DeclarationSnippet snippet) => snippet.Text).ToList());
            CompletionMenu = new AutocompleteMenu(ExpressionBox)
            {
                SearchPattern = "[\\w\\.:=!<>]",
                AllowTabKey = true
            };
            CompletionMenu.Items.SetAutocompleteItems(list);
            CompletionMenu.ForeColor = ExpressionBox.ForeColor;
            CompletionMenu.BackColor = ExpressionBox.BackColor;
            CompletionMenu.SelectedColor = ExpressionBox.SelectionColor;
            // Joins member names into a regex alternation, e.g. names "a", "b", "c" give "a|b|c".
            // Each member kind must yield at least one name, because Aggregate without a seed
            // throws on an empty sequence.
            FieldPattern = ShellHost.GetBaseMembers(devPrmsType, inclusion: true, MemberTypes.Field).Select((AGBaseMember member) => member.name).Aggregate((string left, string right) => left + "|" + right);
            PropertyPattern = ShellHost.GetBaseMembers(devPrmsType, inclusion: true, MemberTypes.Property).Select((AGBaseMember member) => member.name).Aggregate((string left, string right) => left + "|" + right);
            MethodPattern = ShellHost.GetBaseMembers(devPrmsType, inclusion: true, MemberTypes.Method).Select((AGBaseMember member) => member.name).Aggregate((string left, string right) => left + "|" + right);
        }

        /// <summary>
        /// Ctrl+K or Ctrl+Space opens the completion menu on demand. Handled stops the keystroke
        /// from reaching the text box. CompletionMenu must already be built by LoadCompletionItems.
        /// </summary>
        private void OnExpressionKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.K) || e.KeyData == (Keys.Control | Keys.Space))
            {
                CompletionMenu.Show(true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Re-highlights the whole text on every change. The old styles are cleared first so that
        /// words edited away from a member name lose their colour.
        /// </summary>
        private void OnExpressionTextChanged(object sender, FastColoredTextBoxNS.TextChangedEventArgs e)
        {
            ExpressionBox.Range.ClearStyle(new Style[1] { FieldStyle });
            ExpressionBox.Range.ClearStyle(new Style[1] { PropertyStyle });
            ExpressionBox.Range.ClearStyle(new Style[1] { MethodStyle });
            // The \b anchors match whole words only: with FieldPattern "a|b", the "a" in "a+1" is
            // styled but the "a" inside "ab" is not.
            ExpressionBox.Range.SetStyle(FieldStyle, "\\b(" + FieldPattern + ")\\b", RegexOptions.Singleline);
            ExpressionBox.Range.SetStyle(PropertyStyle, "\\b(" + PropertyPattern + ")\\b", RegexOptions.Singleline);
            ExpressionBox.Range.SetStyle(MethodStyle, "\\b(" + MethodPattern + ")\\b", RegexOptions.Singleline);
        }

        /// <summary>
        /// Parameter rows get column-specific editors and every other row, such as a group, gets
        /// DefaultEditor. Columns not listed here, like the caption column, keep their own editor.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == expressionColumn)
            {
                e.RepositoryItem = (e.Node.Tag is DeviceParameter) ? ExpressionEditor : DefaultEditor;
                return;
            }
            if (e.Column == nameColumn)
            {
                e.RepositoryItem = (e.Node.Tag is DeviceParameter) ? NameEditor : DefaultEditor;
                return;
            }
            if (e.Column == typeColumn)
            {
                e.RepositoryItem = (e.Node.Tag is DeviceParameter) ? TypeEditor : DefaultEditor;
                return;
            }
            if (e.Column == listColumn)
            {
                e.RepositoryItem = (e.Node.Tag is DeviceParameter) ? ListEditor : DefaultEditor;
                return;
            }
            if (e.Column == aliasColumn)
            {
                e.RepositoryItem = (e.Node.Tag is DeviceParameter) ? AliasEditor : DefaultEditor;
            }
        }

        /// <summary>
        /// Checkboxes are tested in priority order, so if SingleValueCheck and MultiValueCheck are
        /// both checked the result is STRING. With none checked it falls back to NUMERIC.
        /// </summary>
        private DevPrmsType GetDeviceType()
        {
            if (EnableCheck.Checked)
            {
                return DevPrmsType.NUMERIC;
            }
            if (SingleValueCheck.Checked)
            {
                return DevPrmsType.STRING;
            }
            if (MultiValueCheck.Checked)
            {
                return DevPrmsType.DIGITAL;
            }
            return DevPrmsType.NUMERIC;
        }

        /// <summary>
        /// Adds a new group node holding one new parameter. The focus handler is detached so the
        /// focus moves made while building do not fire it; it is reattached only after filtering.
        /// </summary>
        private void RefreshParameterTree(object sender, EventArgs e)
        {
            parametersTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            parametersTree.BeginUpdate();
            DeviceParametersGroup group = new DeviceParametersGroup();
            group.name = FindUniqueNodeName();
            TreeListNode groupNode = parametersTree.AppendNode(group, null);
            // With a null sender and a focused node, the group is moved from the end to the index
            // of the focused node's parent, or of the focused node itself when it has no parent.
            if (sender == null && parametersTree.FocusedNode != null)
            {
                TreeListNode anchorNode = parametersTree.FocusedNode.ParentNode ?? parametersTree.FocusedNode;
                parametersTree.SetNodeIndex(groupNode, parametersTree.GetNodeIndex(anchorNode));
            }
            groupNode.Tag = group;
            groupNode.SetValue(captionColumn, group.caption);
            groupNode.SetValue(nameColumn, group.name);
            DeviceParameter deviceParameter = new DeviceParameter();
            deviceParameter.validateSettings();
            deviceParameter.name = FindUniqueNameInTree();
            deviceParameter.list = GetDeviceType();
            TreeListNode parameterNode = parametersTree.AppendNode(deviceParameter, groupNode);
            parameterNode.Tag = deviceParameter;
            parameterNode.SetValue(captionColumn, deviceParameter.caption);
            parameterNode.SetValue(nameColumn, deviceParameter.name);
            parameterNode.SetValue(expressionColumn, deviceParameter.expression);
            parameterNode.SetValue(typeColumn, deviceParameter.type);
            parameterNode.SetValue(listColumn, deviceParameter.list);
            parametersTree.Selection.Clear();
            parametersTree.EndUpdate();
            // Clearing the filter text with OnFilterToggled detached avoids a filter pass per
            // change; FilterTree is called once explicitly below.
            ValueEdit.EditValueChanged -= new EventHandler(OnFilterToggled);
            ValueEdit.Text = string.Empty;
            ValueEdit.EditValueChanged += new EventHandler(OnFilterToggled);
            // Only reached when no checkbox was checked, because GetDeviceType returns NUMERIC in
            // that case. Ticking EnableCheck then makes the checkboxes agree with GetDeviceType's
            // result.
            if (deviceParameter.list == DevPrmsType.NUMERIC && !EnableCheck.Checked)
            {
                EnableCheck.CheckedChanged -= new EventHandler(OnFilterToggled);
                EnableCheck.Checked = true;
                EnableCheck.CheckedChanged += new EventHandler(OnFilterToggled);
            }
            parametersTree.FocusedNode = parameterNode;
            parametersTree.FocusedColumn = captionColumn;
            FilterTree(false);
            parametersTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            BindNodeSettings();
            // Opens the in-place editor on the caption cell focused above, so the user can type
            // the caption at once.
            parametersTree.ShowEditor();
        }

        /// <summary>
        /// Adds one parameter as a sibling of the focused node, under the same parent. A top-level
        /// focused node has a null ParentNode, so the parameter is added at root level; with no
        /// focused node it goes to the root as well.
        /// </summary>
        private void AddParameterNode(object sender, EventArgs e)
        {
            parametersTree.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            TreeList treeList = parametersTree;
            treeList.BeginUpdate();
            DeviceParameter deviceParameter = new DeviceParameter();
            deviceParameter.validateSettings();
            deviceParameter.name = FindUniqueNameInTree();
            deviceParameter.list = GetDeviceType();
            TreeListNode treeListNode = parametersTree.AppendNode(deviceParameter, (parametersTree.FocusedNode == null) ? null : parametersTree.FocusedNode.ParentNode);
            // Only the AddButton inserts at the focused node's index; any other sender leaves the
            // new node at the end of its sibling list.
            if (sender == AddButton && parametersTree.FocusedNode != null)
            {
                parametersTree.SetNodeIndex(treeListNode, parametersTree.GetNodeIndex(parametersTree.FocusedNode));
            }
            treeListNode.Tag = deviceParameter;
            treeListNode.SetValue(captionColumn, deviceParameter.caption);
            treeListNode.SetValue(nameColumn, deviceParameter.name);
            treeListNode.SetValue(expressionColumn, deviceParameter.expression);
            treeListNode.SetValue(typeColumn, deviceParameter.type);
            treeListNode.SetValue(listColumn, deviceParameter.list);
            treeListNode.SetValue(aliasColumn, deviceParameter.alias);
            parametersTree.Selection.Clear();
            parametersTree.EndUpdate();
            ValueEdit.EditValueChanged -= new EventHandler(OnFilterToggled);
            ValueEdit.Text = string.Empty;
            ValueEdit.EditValueChanged += new EventHandler(OnFilterToggled);
            if (deviceParameter.list == DevPrmsType.NUMERIC && !EnableCheck.Checked)
            {
                EnableCheck.CheckedChanged -= new EventHandler(OnFilterToggled);
                EnableCheck.Checked = true;
                EnableCheck.CheckedChanged += new EventHandler(OnFilterToggled);
            }
            parametersTree.FocusedNode = treeListNode;
            parametersTree.FocusedColumn = captionColumn;
            FilterTree(false);
            parametersTree.FocusedNodeChanged += new FocusedNodeChangedEventHandler(OnFocusedNodeChanged);
            BindNodeSettings();
            parametersTree.ShowEditor();
        }
    }
}
