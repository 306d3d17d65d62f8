/*
 * Turns the base repository's element lookup editors into multi-select pickers. Device, geofence,
 * driver and implement tree lists get checkboxes, while the task tree list gets focus handlers
 * instead. When a popup opens, the stored List<Guid> edit value is turned into checked nodes or a
 * focused node. When it closes, the checked GUIDs, or the focused row's GUID, are written back to
 * the edit value. Checking a node spreads the state down to every descendant and then recomputes
 * each ancestor as Checked or Indeterminate. GetName turns stored values into display text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.ElementSelector;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Input;

namespace ZennoDor.UI.Classes;

public partial class RegistryMultiValuePersistentRepository : RegistryValuePersistentRepository
{
    /// <summary>
    /// Marked obsolete with error set to true, so any compiled call to it is rejected; instances
    /// must use the parameterized constructor.
    /// </summary>
    [Obsolete("Use constructor with parameters", true)]
    public RegistryMultiValuePersistentRepository()
    {
    }

    public RegistryMultiValuePersistentRepository(IZennoDor shellProvider,
        UserLookAndFeel lookAndFeel, PropType[] types,
        Action<object, ButtonPressedEventArgs>? valueColumnButtonClick, bool createTableButton = false,
        bool createDeleteButton = false, bool showTypeImages = true)
        : base(shellProvider, lookAndFeel, types, true, valueColumnButtonClick, createTableButton, createDeleteButton,
            showTypeImages)
    {
    }

    /// <summary>
    /// Base initialization runs first because it creates the repository items whose tree lists are
    /// wired here.
    /// </summary>
    protected override void InitializeComponent()
    {
        base.InitializeComponent();
        DeviceRepositoryItem.TreeList.BeforeCheckNode += TreeList_BeforeCheckNode;
        DeviceRepositoryItem.TreeList.AfterCheckNode += TreeList_AfterCheckNode;
        DeviceRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;
        GeofenceRepositoryItem.TreeList.BeforeCheckNode += TreeList_BeforeCheckNode;
        GeofenceRepositoryItem.TreeList.AfterCheckNode += TreeList_AfterCheckNode;
        GeofenceRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;
        DriverRepositoryItem.TreeList.BeforeCheckNode += TreeList_BeforeCheckNode;
        DriverRepositoryItem.TreeList.AfterCheckNode += TreeList_AfterCheckNode;
        DriverRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;
        ImplementRepositoryItem.TreeList.BeforeCheckNode += TreeList_BeforeCheckNode;
        ImplementRepositoryItem.TreeList.AfterCheckNode += TreeList_AfterCheckNode;
        ImplementRepositoryItem.TreeList.OptionsView.ShowCheckBoxes = true;
        TaskRepositoryItem.TreeList.FocusedNodeChanged += TaskTreeList_FocusedNodeChanged;
        TaskRepositoryItem.TreeList.BeforeFocusNode += TaskTreeList_BeforeFocusNode;
    }

    protected override void repositoryItemTreeListLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
    {
        var repositoryItemTreeListLookUpEdit = (TreeListLookUpEdit)sender;
        // An accepted close on a tree without checkboxes returns at once and keeps the editor's
        // own value.
        if (e.AcceptValue)
        {
            if (!repositoryItemTreeListLookUpEdit.Properties.TreeList.OptionsView.ShowCheckBoxes)
            {
                return;
            }
        }
        else
        {
            repositoryItemTreeListLookUpEdit.SelectedText = string.Empty;
        }

        // Acceptance is decided again from the keyboard. Any close other than holding Escape
        // accepts, even one the editor reported as cancelled, such as clicking outside the popup.
        e.AcceptValue = !Keyboard.IsKeyDown(Key.Escape);
        if (!e.AcceptValue)
        {
            return;
        }

        repositoryItemTreeListLookUpEdit.SelectedText = string.Empty;

        List<Guid> guids;
        if (repositoryItemTreeListLookUpEdit.Properties.TreeList.OptionsView.ShowCheckBoxes)
        {
            guids = GetCheckedGuids(repositoryItemTreeListLookUpEdit.Properties.TreeList);
        }
        else
        {
            guids = new List<Guid>();
            // Single-selection path: it stores at most one GUID, that of the focused row. It is
            // reached only when the close was first reported as not accepted and the tree has no
            // checkboxes.
            if (repositoryItemTreeListLookUpEdit.Properties.TreeList.GetFocusedRow() is ElementTreeListNode
                tableRecord)
            {
                guids.Add(tableRecord.GUID);
            }
        }

        // An existing list is refilled in place, so any other holder of that list sees the new
        // selection. Otherwise a new list becomes the value.
        if (e.Value is List<Guid> values)
        {
            values.Clear();
            values.AddRange(guids);
        }
        else
        {
            e.Value = guids;
        }

        // Refreshing redisplays the value, so the new selection shows up as display text.
        repositoryItemTreeListLookUpEdit.RefreshEditValue();
    }

    protected override string GetName(PropType type, object value)
    {
        // A null value gives an empty string. Tree-list types expect a List<Guid>, and any other
        // type reaches the helper as null. A Color value is a packed ARGB int shown as "R,G,B", so
        // 0xFF102030 gives "16,32,48". For Bool, any value that is not a true bool shows the false
        // text.
        return value == null
            ? string.Empty
            : type switch
            {
                PropType.DeviceSelectTreeList => GetCheckedDisplayValue(value as List<Guid>, _devicesTreeViewNodes),
                PropType.GeofenceSelectTreeList => GetCheckedDisplayValue(value as List<Guid>,
                    _geoFencesTreeViewNodes),
                PropType.DriversSelectTreeList => GetCheckedDisplayValue(value as List<Guid>,
                    _driversTreeViewNodes),
                PropType.ImplementsSelectTreeList => GetCheckedDisplayValue(value as List<Guid>,
                    _implementTreeViewNodes),
                PropType.TasksSelectTreeList => GetCheckedDisplayValue(value as List<Guid>, _taskTreeViewNodes),
                PropType.Date => ((DateTime) value).ToString(ZennoDor.Classes.GlobalSettings.CommonFields.long_date_format),
                PropType.DateTime => ((DateTime) value).ToString(ZennoDor.Classes.GlobalSettings.CommonFields.time_format),
                PropType.Color => $"{Color.FromArgb((int) value).R},{Color.FromArgb((int) value).G},{Color.FromArgb((int) value).B}",
                PropType.Bool => value is bool b && b ? ZennoDor.Classes.GlobalSettings.CommonFields.str_true : ZennoDor.Classes.GlobalSettings.CommonFields.str_false,
                PropType.EnumBitsTreeList => getAbbreviatedDayNames((int) value),
                _ => value.ToString() ?? string.Empty
            };
    }

    protected override void repositoryItemTreeListLookUpEdit_Popup(object sender, EventArgs e)
    {
        var repositoryItemTreeListLookUpEdit = (TreeListLookUpEdit)sender;
        // Restoring is skipped while search text is typed, so the search results are not
        // overridden.
        if (string.IsNullOrEmpty(repositoryItemTreeListLookUpEdit.AutoSearchText))
        {
            var selectedValue = repositoryItemTreeListLookUpEdit.EditValue;
            if (selectedValue is List<Guid> guids)
            {
                var trl = repositoryItemTreeListLookUpEdit.Properties.TreeList;
                if (trl.OptionsView.ShowCheckBoxes)
                {
                    SetCheckedNodes(trl, guids);
                }
                else if (guids.Any())
                {
                    // Only the first GUID is used when the tree shows no checkboxes.
                    var node = GetNodeByGuid(guids.First(),
                        (IEnumerable<ElementTreeListNode>)
                        repositoryItemTreeListLookUpEdit.Properties.DataSource);
                    if (node != null)
                    {
                        repositoryItemTreeListLookUpEdit.Properties.TreeList.SetFocusedNode(
                            repositoryItemTreeListLookUpEdit.Properties.TreeList.FindNodeByKeyID(node
                                .ID));

                        repositoryItemTreeListLookUpEdit.Properties.TreeList.MakeNodeVisible(
                            repositoryItemTreeListLookUpEdit.Properties.TreeList.FocusedNode);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks every node whose record GUID is in the list, with a nested scan over GUIDs and nodes.
    /// Only the first match is scrolled into view. The check handlers are called directly so that
    /// each match also updates its children and ancestors.
    /// </summary>
    public static void SetCheckedNodes([NotNull] TreeList treeList, List<Guid>? guidsList)
    {
        if (guidsList == null)
        {
            return;
        }

        var visible = false;
        var nodes = treeList.GetNodeList();

        foreach (var guid in guidsList)
        {
            foreach (var node in nodes)
            {
                ElementTreeListNode record = treeList.GetDataRecordByNode(node) as ElementTreeListNode;
                if (record != null)
                {
                    if (record.GUID == guid)
                    {
                        node.Checked = true;
                        if (!visible)
                        {
                            treeList.MakeNodeVisible(node);
                            visible = true;
                        }
                        TreeList_BeforeCheckNode(treeList,
                            new CheckNodeEventArgs(node, CheckState.Unchecked, CheckState.Checked));
                        TreeList_AfterCheckNode(treeList, new NodeEventArgs(node));
                    }
                }
            }
        }
    }

    private static void TreeList_BeforeCheckNode(object? sender, CheckNodeEventArgs e)
    {
        // The new state is a toggle of the previous one. An Indeterminate node therefore becomes
        // Checked on click and never stays grey.
        e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
    }

    private static void TreeList_AfterCheckNode(object? sender, NodeEventArgs e)
    {
        // Descendants are updated first, then ancestors are recomputed from their children's
        // states.
        CheckNode(e.Node, e.Node.CheckState);
        CheckParent(e.Node, e.Node.CheckState);
    }

    /// <summary>
    /// Recursively sets every descendant, depth first, to the same state.
    /// </summary>
    private static void CheckNode(TreeListNode root, CheckState check)
    {
        var i = 0;
        while (i < root.Nodes.Count)
        {
            root.Nodes[i].CheckState = check;
            CheckNode(root.Nodes[i], check);
            i++;
        }
    }

    /// <summary>
    /// A parent takes the given state when every child matches it, and Indeterminate otherwise. For
    /// example, a parent whose children are Checked and Unchecked becomes Checked once the second
    /// child is checked. Recursion compares each level with the original state, so an Indeterminate
    /// parent makes its own parent Indeterminate too.
    /// </summary>
    private static void CheckParent(TreeListNode root, CheckState check)
    {
        if (root.ParentNode == null)
        {
            return;
        }

        var i = 0;
        var hasNotSame = false;
        CheckState checkState;
        while (i < root.ParentNode.Nodes.Count)
        {
            checkState = root.ParentNode.Nodes[i].CheckState;
            // The scan stops at the first child whose state differs.
            if (!check.Equals(checkState) && !hasNotSame)
            {
                hasNotSame = true;
            }

            if (hasNotSame)
            {
                break;
            }

            i++;
        }

        root.ParentNode.CheckState = hasNotSame ? CheckState.Indeterminate : check;
        CheckParent(root.ParentNode, check);
    }
}
