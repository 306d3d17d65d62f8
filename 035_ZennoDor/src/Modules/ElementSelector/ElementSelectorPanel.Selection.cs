/*
 * Restores the element selector panel's saved view state and tracks which element, source and
 * group is currently selected. OnControlSettingsLoaded creates the columns and group editors and
 * applies stored filter text, column widths, alignments, sort order and view mode. It also seeds
 * the selection fields from the saved file id, path and source details. When the tree's focus
 * changes, UpdateFocusedNode resolves the bound ElementTreeListNode and fills the
 * current-selection fields. It raises a group change when the group differs, then notifies Devices
 * or Scripts through NotifySourceChanged. SelectElement and SelectElementParent move focus by
 * setting the tree's FocusedNode, and ApplyModuleSettings hides columns and view buttons according
 * to module settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using NLog;
using NLog.Targets;
using AGD = GarraTix.Legacy.AutoGRAPHInterfaces;
using GarraTix;
using ZennoDor.Utilities;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : GarraTix.ModuleControl
    {
        /// <summary>
        /// e.Settings is cast separately to ViewSettings and ViewDevSettings, so either block, both
        /// or neither may run. The editors are created first because later steps set their bounds
        /// whether or not settings exist.
        /// </summary>
        private void OnControlSettingsLoaded(object sender, ControlSettingsEventArgs e)
        {
            abvg = new ESColumnsEditForm { ablp = e.Shell };
            e.Shell.SetOwner(abvg);
            abvg.Font = AppearanceObject.DefaultFont;

            abvh = new GroupListEditorControl { abmv = e.Shell };
            e.Shell.SetOwner(abvh);
            abvh.Font = AppearanceObject.DefaultFont;

            ViewSettings viewSettings = e.Settings as ViewSettings;
            if (viewSettings != null)
            {
                abww.EditValue = viewSettings.FilterText;
                abwz.Checked = viewSettings.ShowInactive;

                // A width of zero or less counts as not saved and keeps the designer width.
                if (viewSettings.NameColumnWidth > 0)
                    abwq.Width = viewSettings.NameColumnWidth;
                if (viewSettings.SerialColumnWidth > 0)
                    abwr.Width = viewSettings.SerialColumnWidth;
                if (viewSettings.GroupColumnWidth > 0)
                    abxm.Width = viewSettings.GroupColumnWidth;
                if (viewSettings.CommentColumnWidth > 0)
                    abya.Width = viewSettings.CommentColumnWidth;
                if (viewSettings.DescriptionColumnWidth > 0)
                    abyb.Width = viewSettings.DescriptionColumnWidth;

                // HAlignment.Default keeps the current alignment. Any other value is cast
                // numerically to HorzAlignment, so the two enums' values have to line up.
                if (viewSettings.NameColumnAlignment != HAlignment.Default)
                    abwq.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.NameColumnAlignment;
                if (viewSettings.SerialColumnAlignment != HAlignment.Default)
                    abwr.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.SerialColumnAlignment;
                if (viewSettings.StatusColumnAlignment != HAlignment.Default)
                    abws.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.StatusColumnAlignment;
                if (viewSettings.LastDataColumnAlignment != HAlignment.Default)
                    abxb.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.LastDataColumnAlignment;
                if (viewSettings.OnlineColumnAlignment != HAlignment.Default)
                    abxc.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.OnlineColumnAlignment;
                if (viewSettings.GroupColumnAlignment != HAlignment.Default)
                    abxm.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.GroupColumnAlignment;
                if (viewSettings.CommentColumnAlignment != HAlignment.Default)
                    abya.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.CommentColumnAlignment;
                if (viewSettings.DescriptionColumnAlignment != HAlignment.Default)
                    abyb.AppearanceCell.TextOptions.HAlignment = (HorzAlignment)viewSettings.DescriptionColumnAlignment;

                // abud and abul share one HashSet instance, so a change made through one is seen
                // through the other. A null SelectionPath gives an empty set.
                abtx = abuf = abun = viewSettings.FileId;
                abud = abul = viewSettings.SelectionPath == null
                    ? new HashSet<Guid>()
                    : new HashSet<Guid>(viewSettings.SelectionPath);

                // PerformClick raises the button's click handling instead of only flipping
                // Checked. It runs only when the saved state differs, so the toggle ends up
                // matching the settings.
                if (viewSettings.ShowSubElements != abxe.Checked)
                    abxe.PerformClick();

                // A zero ColumnsEditorWidth means no saved geometry. Tag is set to true only when
                // the bounds were restored.
                if (viewSettings.ColumnsEditorWidth != 0)
                {
                    abvg.Left = viewSettings.ColumnsEditorLeft;
                    abvg.Top = viewSettings.ColumnsEditorTop;
                    abvg.Width = viewSettings.ColumnsEditorWidth;
                    abvg.Height = viewSettings.ColumnsEditorHeight;
                    abvg.Tag = true;
                }

                // Only the group editor's size is restored, not its position.
                if (viewSettings.GroupEditorWidth != 0)
                {
                    abvh.Width = viewSettings.GroupEditorWidth;
                    abvh.Height = viewSettings.GroupEditorHeight;
                    abvh.Tag = true;
                }
            }

            // Both editors' locations go through ScreenUtilities.FitBounds against the working
            // area of the screen that holds this panel, whether or not saved bounds were applied.
            abvg.Bounds = ScreenUtilities.FitBounds(abvg.Bounds, BoundsSpecified.Location, Screen.GetWorkingArea(this));
            abvh.Bounds = ScreenUtilities.FitBounds(abvh.Bounds, BoundsSpecified.Location, Screen.GetWorkingArea(this));

            // abvj is taken as a new list from abvi before cfpn() runs. Saved sort settings are
            // applied only after cfpn().
            abvj = abvi.ToList();
            cfpn();

            if (viewSettings != null)
            {
                int[] sortOrders = viewSettings.ColumnSortOrders;
                if (sortOrders != null)
                {
                    // Saved sort values are matched to columns by position, and Math.Min caps the
                    // loop. For example, 5 saved values and 8 columns set columns 0 to 4 and leave
                    // the rest unchanged.
                    int count = Math.Min(sortOrders.Length, abwp.Columns.Count);
                    for (int i = 0; i < count; i++)
                        abwp.Columns[i].SortOrder = (SortOrder)sortOrders[i];
                }

                int[] sortIndexes = viewSettings.ColumnSortIndexes;
                if (sortIndexes != null)
                {
                    int count = Math.Min(sortIndexes.Length, abwp.Columns.Count);
                    for (int i = 0; i < count; i++)
                        abwp.Columns[i].SortIndex = sortIndexes[i];
                }
            }

            ViewDevSettings devSettings = e.Settings as ViewDevSettings;
            if (devSettings != null)
            {
                // Views other than Files and TimeSpan leave the view buttons as they are.
                switch (devSettings.View)
                {
                    case View.Files:
                        abwm.PerformClick();
                        break;
                    case View.TimeSpan:
                        abwn.PerformClick();
                        break;
                }

                abxo.Checked = devSettings.Grouping == Grouping.ByParameters;

                // Each saved dev value is written to three fields at once, the same way FileId is
                // above.
                abty = abug = abuo = devSettings.FilePath;
                abtz = abuh = abup = devSettings.Path;
                abvo = devSettings.ViewId;
                abua = abui = abuq = devSettings.DateTime;
                abub = abuj = abur = devSettings.SourceType;
                abuc = abuk = abus = devSettings.BinFormatType;
            }

            cfpo(false);
            abyc(abwp.FocusedNode);
        }

        /// <summary>
        /// abum is reset to 0 before the selection is rebuilt, using the session id currently held
        /// by abts.
        /// </summary>
        private void OnTreeListFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            abum = 0;
            UpdateFocusedNode(e.Node, abts.SessionId);
        }

        /// <summary>
        /// Any open cell editor is closed first. If DataSource is not a
        /// List&lt;ElementTreeListNode&gt;, the method returns without touching the selection
        /// fields or raising anything.
        /// </summary>
        private void UpdateFocusedNode(TreeListNode node, Guid sessionId)
        {
            abwp.CloseEditor();
            List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return;

            string groupPath = null;
            List<Guid> groupElementPelrimex = null;

            if (node != null && node.Id >= 0)
            {
                // node.Id is used as an index into the bound list, so the tree's node pelrimex must
                // match positions in DataSource; a source node's parent is assumed to exist,
                // because it is read without a null check.
                ElementTreeListNode element = nodes[node.Id];
                GarraTix.SourceInfo sourceInfo = element.sourceInfo;
                if (sourceInfo != null)
                {
                    // Source nodes hang below their element node.
                    node = node.ParentNode;
                    element = nodes[node.Id];
                    // Only a source node carries date, source type and format. An element node
                    // resets them to defaults, and abtu ends up holding the sourceInfo or null.
                    abua = sourceInfo.dateTime;
                    abub = sourceInfo.sourceType;
                    abuc = sourceInfo.binFormatType;
                }
                else
                {
                    abua = DateTime.MinValue;
                    abub = default(SourceType);
                    abuc = default(BinFormatType);
                }

                abtx = element.ElementId;
                abtz = element.path;
                abtu = sourceInfo;

                // With grouping on, the group node is the focused node if it is itself a group,
                // otherwise its parent. A source node has already been replaced by its element,
                // and a top-level element has no group.
                if (abxo.Checked)
                {
                    TreeListNode groupNode = null;
                    if (element.Type == GroupNodeType.Group)
                        groupNode = node;
                    else if (node.ParentNode != null)
                        groupNode = node.ParentNode;

                    if (groupNode != null)
                    {
                        groupPath = nodes[groupNode.Id].path;
                        // Member pelrimex are collected only for a non-empty group path. Otherwise
                        // the list stays null.
                        if (!string.IsNullOrEmpty(groupPath))
                            abyc(nodes, groupNode.Nodes, groupElementPelrimex = new List<Guid>());
                    }
                }
            }
            else
            {
                // No focused node, or a negative Id, clears every selection field.
                abua = DateTime.MinValue;
                abub = default(SourceType);
                abuc = default(BinFormatType);
                abtx = Guid.Empty;
                abtz = null;
                abtu = null;
            }

            // The group change is raised only when the group path, its member pelrimex or the value
            // from abye() actually differs, so refocusing inside the same group does not fire
            // GroupChanged again.
            if (abvr != groupPath || !enumerableEquals(abvs, groupElementPelrimex) || abvp != abye())
            {
                abvp = abye();
                abts.Devices.RaiseSourceChanged(SourceChangeType.GroupChanged, sessionId);
            }

            // abvr and abvs are stored after the comparison, so the next focus change compares
            // against this one.
            abty = abvr = groupPath;
            abvs = groupElementPelrimex;

            // abtt is an optional callback that receives abts and the new element id.
            if (abtt != null)
                abtt(abts, abtx);

            // Selection events are raised with reselected false, after the group check. abyf(),
            // abyd() and the columns editor refresh follow.
            NotifySourceChanged(sessionId, false);
            abyf();
            abyd();
            abvg.RefreshColumns();
        }

        private TreeListNode GetNodeByIndex(int index)
        {
            return null;
        }

        /// <summary>
        /// Both null or the same instance gives true, and exactly one null gives false. Otherwise
        /// SequenceEqual compares element by element in order, so [a,b] against [b,a] gives false.
        /// </summary>
        public bool enumerableEquals<T>(IEnumerable<T> e1, IEnumerable<T> e2)
        {
            if (ReferenceEquals(e1, e2))
                return true;
            if (e1 == null || e2 == null)
                return false;
            return e1.SequenceEqual(e2);
        }

        /// <summary>
        /// abtw selects the Devices or Scripts channel, and other element types raise nothing. abut
        /// is a one-shot flag: while it is set, the next notification is a Refresh instead of
        /// Selected or Reselected, and the flag is cleared.
        /// </summary>
        private void NotifySourceChanged(Guid sessionId, bool reselected = false)
        {
            switch (abtw)
            {
                case ElementType.Device:
                    if (abut)
                    {
                        abts.Devices.RaiseSourceChanged(SourceChangeType.DeviceRefresh, sessionId);
                        abut = false;
                        return;
                    }
                    abts.Devices.RaiseSourceChanged(reselected ? SourceChangeType.DeviceReselected : SourceChangeType.DeviceSelected, sessionId);
                    return;

                case ElementType.Script:
                    if (abut)
                    {
                        abts.Scripts.RaiseSourceChanged(SourceChangeType.ScriptRefresh, sessionId);
                        abut = false;
                        return;
                    }
                    abts.Scripts.RaiseSourceChanged(reselected ? SourceChangeType.ScriptReselected : SourceChangeType.ScriptSelected, sessionId);
                    return;
            }
        }

        /// <summary>
        /// Returns false for an empty id, an unbound list, an id not in the list, or a Key with no
        /// tree node. The first list entry with a matching ElementId is used.
        /// </summary>
        internal bool SelectElement(Guid elementId, SourceType sourceType = default(SourceType))
        {
            if (elementId == Guid.Empty)
                return false;

            List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return false;

            ElementTreeListNode element = nodes.FirstOrDefault(n => n.ElementId == elementId);
            if (element == null)
                return false;

            TreeListNode node = abwp.FindNodeByKeyID(element.Key);
            if (node == null)
                return false;

            // For a device element with a specific source type, the button clicked for
            // View.TimeSpan above is clicked if unchecked and the node is expanded. Focus then
            // moves to the first child whose sourceInfo has that type, or stays on the element if
            // none matches.
            if (abtw == ElementType.Device && sourceType != default(SourceType) && element.Type == GroupNodeType.Element)
            {
                if (!abwn.Checked)
                    abwn.PerformClick();
                if (!node.Expanded)
                    node.Expand();

                node = node.Nodes.FirstOrDefault(child =>
                    nodes[child.Id].sourceInfo != null && nodes[child.Id].sourceInfo.sourceType == sourceType) ?? node;
            }

            // FocusedNode is assigned only when it differs. The method still returns true when the
            // node was already focused.
            if (abwp.FocusedNode != node)
                abwp.FocusedNode = node;
            return true;
        }

        /// <summary>
        /// Uses the same lookup as SelectElement but focuses the parent. A top-level element or any
        /// failed lookup returns silently.
        /// </summary>
        internal void SelectElementParent(Guid elementId)
        {
            if (elementId == Guid.Empty)
                return;

            List<ElementTreeListNode> nodes = abwp.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return;

            ElementTreeListNode element = nodes.FirstOrDefault(n => n.ElementId == elementId);
            if (element == null)
                return;

            TreeListNode node = abwp.FindNodeByKeyID(element.Key);
            if (node == null)
                return;

            node = node.ParentNode;
            if (node == null)
                return;

            if (abwp.FocusedNode != node)
                abwp.FocusedNode = node;
        }

        /// <summary>
        /// Only ModDevIndSettings supplies the device flags. Any other settings, including null,
        /// hide status, last data, online, the view selector and the time-span view, and turn off
        /// editing.
        /// </summary>
        internal void ApplyModuleSettings(ModIndSettings settings)
        {
            ModDevIndSettings devSettings = settings as ModDevIndSettings;
            bool hideStatus, hideLastData, hideOnline, hideViewSelector;
            if (devSettings != null)
            {
                hideStatus = devSettings.HideStatusColumn;
                hideLastData = devSettings.HideLastDataColumn;
                hideOnline = devSettings.HideOnlineColumn;
                hideViewSelector = devSettings.HideViewSelector;
                abuu = devSettings.HideTimeSpanView;
                abuy = devSettings.AllowEditing;
            }
            else
            {
                hideViewSelector = hideOnline = hideLastData = hideStatus = abuu = true;
                abuy = false;
            }

            // With null settings, column and button visibility are left unchanged.
            if (settings != null)
            {
                // The four view buttons are hidden if either the view selector or the time-span
                // view is hidden.
                BarItemVisibility visibility = hideViewSelector || abuu ? BarItemVisibility.Never : BarItemVisibility.Always;
                abwn.Visibility = visibility;
                abwm.Visibility = visibility;
                abwk.Visibility = visibility;
                abwj.Visibility = visibility;

                abwr.Visible = !settings.HideSerialColumn;
                abxm.Visible = !settings.HideGroupColumn;
                abws.Visible = !hideStatus;
                abxb.Visible = !hideLastData;
                abxc.Visible = !hideOnline;
                abya.Visible = !settings.HideCommentColumn;
                abyb.Visible = !settings.HideDescriptionColumn;
                abwp.OptionsView.ShowColumns = !settings.HideColumnHeaders;
            }

            // abxd follows the online column's visibility and is updated even when settings is
            // null.
            abxd.Enabled = abxc.Visible;
        }
    }
}
