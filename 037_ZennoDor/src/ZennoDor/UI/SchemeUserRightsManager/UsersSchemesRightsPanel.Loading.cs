/*
 * Loads the rights panel for one user. LoadPanel runs on the UI thread, clears the previous
 * dynamic columns and stores the sections and objects it is given. From the inherited rights it
 * works out full-access, edit and rights-management state, then builds one band of three right
 * columns per section and binds both tree lists. Timer ticks later turn the focused row of each
 * tree into the selected scheme or object. The name column uses a custom sort, and one expand item
 * is hidden from node menus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.DataLoaders;
using ServerProtocol.Universal.Version5.SchemeItems;
using System.Data;
using System.Xml.Linq;
using BrariNo.Collections;

using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.Classes;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Modules.OnlineDeviceProvider.Components;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        internal void LoadPanel(string userName, InheritedUserRight[] rights, List<PendingRightChange> sections, List<TreeMivotixObjectAdvBase> objects, Version serverVersion)
        {
            // When called from another thread, the same call is replayed synchronously on the
            // control's thread through Invoke, and the return stops the body from also running on
            // the calling thread.
            if (base.InvokeRequired)
            {
                base.Invoke(new Action(delegate  {
                    LoadPanel(userName, rights, sections, objects, serverVersion);
                }));
                return;
            }

            // Must come first because it unbinds both trees and removes the previous load's
            // section columns, otherwise bands from earlier calls would accumulate.
            this.ClearColumns();

            this.pendingChanges = sections;
            this.changedNodes = objects;
            // currentNode is the first object whose holder has ReadWriteRightsHolder access and
            // whose HASPSerialNum equals the UserCode of any signature returned for this user, or
            // null if none match; the signature query sits inside the lambda, so it is evaluated
            // again for each candidate.
            this.currentNode = this.changedNodes.FirstOrDefault(p => p.RightsHolderBase.Access == AccessMode.ReadWriteRightsHolder && (from h in HASPContainer2Assistant.GetSignatures(HASPContainer2Assistant.xwj(userName))
                                                                                                                                where string.Compare(p.RightsHolderBase.HASPSerialNum, h.UserCode) == 0
                                                                                                                                     select h).Any());

            // A null rights array becomes empty so every May call below gets a non-null input.
            this.inheritedRights = rights ?? new InheritedUserRight[0];
            // The mask test counts full access only when all the bits of YesWithTreeScope are set
            // in the result; a state carrying just part of those bits gives false.
            this.hasFullAccess = (SchemeItemRightsHolderImplements.May(this.inheritedRights, RightType.FullAccess) & RightStateAdvanced.YesWithTreeScope) == RightStateAdvanced.YesWithTreeScope;
            // Full access implies edit rights, so May is only consulted for Editing when full
            // access is absent.
            this.hasEditRights = this.hasFullAccess || (SchemeItemRightsHolderImplements.May(this.inheritedRights, RightType.Editing) & RightStateAdvanced.YesWithTreeScope) == RightStateAdvanced.YesWithTreeScope;
            // Full access overrides the computed state with AllRights; otherwise the raw
            // RightsManagement state from May is kept.
            this.effectiveRightState = (this.hasFullAccess ? RightStateAdvanced.AllRights : SchemeItemRightsHolderImplements.May(this.inheritedRights, RightType.RightsManagement));

            // Both trees stay in update mode while columns and data sources change, so each
            // redraws once at the matching EndUpdate calls at the end.
            this.SchemeTreeList.BeginUpdate();
            this.schemeTree.BeginUpdate();
            this.RightsBand.Visible = this.hasEditRights;
            // The flag is true when the server is at least KeyRevRightServerversion; it shows
            // ExtraColumn here and the editing column of every section band.
            bool flag = serverVersion >= ServerVersionInfos.KeyRevRightServerversion;
            this.ExtraColumn.Visible = flag;
            this.BuildRightColumns(this.pendingChanges, flag);

            // With no sections, schemes stays null and binding null leaves the scheme tree empty.
            List<TreelikeSchemeExpBase> schemes = null;
            if (this.pendingChanges != null)
            {
                // Each section is joined with the nodes of its branch, and Union drops repeats, so
                // a node shared by several branches appears once.
                schemes = this.pendingChanges.Select(s => (TreelikeSchemeExpBase)s).Union(
                    this.pendingChanges.SelectMany(sect => sect.GetNodeBranch())).ToList();
            }

            this.SchemeTreeList.DataSource = schemes;
            this.schemeTree.DataSource = this.changedNodes;
            this.SchemeTreeList.FocusedNode = this.SchemeTreeList.GetNodeByVisibleIndex(0);
            this.schemeTree.FocusedNode = this.schemeTree.GetNodeByVisibleIndex(0);
            this.SchemeTreeList.EndUpdate();
            this.schemeTree.EndUpdate();
        }

        /// <summary>
        /// Добавляем в таблицу колонки, формируемые динамически
        /// </summary>
        private void BuildRightColumns(IEnumerable<PendingRightChange> schemeSections, bool flag)
        {
            // A null sequence returns before the placeholder check, so no placeholder column is
            // added in that case, unlike an empty one.
            if (schemeSections == null)
            {
                return;
            }
            // Each section gets one band of three 30-pixel columns: editing, viewing and the
            // Version5 doc-flow right, in that order.
            foreach (PendingRightChange current in schemeSections)
            {
                DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
                DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
                DevExpress.XtraTreeList.Columns.TreeListBand treeListBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
                this.schemeTree.Columns.Add(treeListColumn);
                this.schemeTree.Columns.Add(treeListColumn2);
                this.schemeTree.Columns.Add(treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn());
                // FieldName is the section Id followed by the enum name, so for Id 7 the viewing
                // column binds to "7Viewing"; the data rows must expose fields named this way.
                treeListColumn.FieldName = current.Id.ToString() + RightType.EditingSchemeItem;
                treeListColumn2.FieldName = current.Id.ToString() + RightType.Viewing;
                treeListColumn3.FieldName = current.Id.ToString() + RightType.Version5CommonViewingSchemeDocFlowExec;
                // The editing column is set visible here but is overridden by the version flag
                // further down.
                treeListColumn.Visible = (treeListColumn2.Visible = (treeListColumn3.Visible = true));
                // Bound makes all three columns read their values from the data source fields
                // named above.
                treeListColumn3.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
                treeListColumn.UnboundType = treeListColumn2.UnboundType = treeListColumn3.UnboundType;
                treeListColumn.OptionsColumn.AllowSort = (treeListColumn2.OptionsColumn.AllowSort = (treeListColumn3.OptionsColumn.AllowSort = false));
                treeListColumn.OptionsFilter.AllowAutoFilter = (treeListColumn2.OptionsFilter.AllowAutoFilter = (treeListColumn3.OptionsFilter.AllowAutoFilter = false));
                treeListColumn.OptionsFilter.AllowFilter = (treeListColumn2.OptionsFilter.AllowFilter = (treeListColumn3.OptionsFilter.AllowFilter = false));
                treeListColumn.MinWidth = (treeListColumn.MaxWidth = (treeListColumn.Width = (treeListColumn2.MinWidth = (treeListColumn2.MaxWidth = (treeListColumn2.Width = 30))))); //Ширина колонок 30 
                treeListColumn3.MinWidth = (treeListColumn3.MaxWidth = (treeListColumn3.Width = 30));
                // Tag holds the same RightType as the FieldName suffix, so a column's right can be
                // read without parsing the name.
                treeListColumn3.Tag = RightType.Version5CommonViewingSchemeDocFlowExec;
                treeListColumn2.Tag = RightType.Viewing;
                treeListColumn.Tag = RightType.EditingSchemeItem;
                // All three column captions are the section Id, while the band caption shows the
                // section title.
                treeListColumn.Caption = current.Id.ToString();
                treeListColumn2.Caption = current.Id.ToString();
                treeListColumn3.Caption = current.Id.ToString();
                
                treeListBand.Caption = current.Title;
                treeListBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                treeListBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // The band has a fixed width and cannot be resized, which keeps the three 30-pixel
                // columns at their set width.
                treeListBand.OptionsBand.FixedWidth = true;
                treeListBand.OptionsBand.AllowSize = false;
                treeListColumn.Visible = flag;

                treeListBand.Columns.Add(treeListColumn);
                treeListBand.Columns.Add(treeListColumn2);
                treeListBand.Columns.Add(treeListColumn3);
                this.directBand.Bands.Add(treeListBand);
            }
            // If the sequence was empty, a blank, non-sortable column is added so directBand still
            // holds at least one column.
            if (!this.directBand.Bands.Any<DevExpress.XtraTreeList.Columns.TreeListBand>())
            {
                var buf = new TreeListColumn{ Visible = true, FieldName = string.Empty, Caption = string.Empty };
                buf.OptionsColumn.AllowSort = false;
                buf.OptionsFilter.AllowFilter = false;

                this.directBand.Columns.Add(buf);
            }
        }

        /// <summary>
        /// Reverses BuildRightColumns and the bindings: it unbinds both trees, removes every
        /// section column from the tree, drops the sub-bands and directBand's own columns, and
        /// resets both selections.
        /// </summary>
        internal void ClearColumns()
        {
            this.changedNodes = null;
            this.schemeTree.DataSource = null;
            this.SchemeTreeList.DataSource = null;
            // The columns are copied to a list first so removing them from the tree cannot change
            // the sequence being looped over.
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in (from c in this.directBand.Bands.SelectMany((DevExpress.XtraTreeList.Columns.TreeListBand p) => p.Columns)
                                                                               select c).ToList<DevExpress.XtraTreeList.Columns.TreeListColumn>())
            {
                this.schemeTree.Columns.Remove(column);
            }
            this.directBand.Bands.Clear();
            this.directBand.Columns.Clear();
            this.SelectedMivotixObject = null;
            this.SelectedScheme = null;
        }

        /// <summary>
        /// An unknown key leaves the tree untouched; otherwise every node is collapsed and only the
        /// found node is focused and expanded.
        /// </summary>
        private void SelectSchemeNode(string key)
        {
            TreeListNode nodeByKeyID = this.SchemeTreeList.FindNodeByKeyID(key);
            TreeListNode treeListNode = nodeByKeyID;
            if (treeListNode == null)
            {
                return;
            }
            this.SchemeTreeList.CollapseAll();
            this.SchemeTreeList.FocusedNode = treeListNode;
            this.SchemeTreeList.FocusedNode.Expand();
        }

        private TreeMivotixObjectAdvBase GetRowObject(TreeListNode node)
        {
            // Returns null when the row is not a TreeMivotixObjectAdvBase.
            return this.schemeTree.GetRow(node.Id) as TreeMivotixObjectAdvBase;
        }

        private void OnSchemeSelectionTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped first so each start yields one tick, and nothing is read once
            // the control is being disposed or already disposed.
            Timer timer = this.refreshTimer;
            timer.Stop();
            if (!this.Disposing)
            {
                if (!this.IsDisposed)
                {
                    TreeListNode focusedScheme = this.SchemeTreeList.FocusedNode;
                    // With no focused node the selected scheme becomes null; otherwise the row
                    // behind the node is cast directly to ITreelikeSchemeExp.
                    this.SelectedScheme = focusedScheme == null ? null : (ITreelikeSchemeExp)(this.SchemeTreeList.GetRow(focusedScheme.Id));
                }
            }
        }

        private void OnObjectSelectionTimerTick(object sender, EventArgs e)
        {
            // Mirrors the scheme tick for the object tree, using filterTimer and publishing
            // SelectedMivotixObject.
            Timer timer = this.filterTimer;
            timer.Stop();
            if (!this.Disposing)
            {
                if (!this.IsDisposed)
                {
                    TreeListNode focusedObject = schemeTree.FocusedNode;
                    this.SelectedMivotixObject = focusedObject == null ? null : (TreeMivotixObjectAdvBase)(schemeTree.GetRow(focusedObject.Id));
                }
            }
        }

        private void OnPopupMenuShowing(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
        {
            // Only node menus are changed, and the item is found by its exact English caption; if
            // no item has that caption, the menu is left unchanged.
            if (e.Menu.MenuType == DevExpress.XtraTreeList.Menu.TreeListMenuType.Node)
            {
                var menuItem = e.Menu.Items.FirstOrDefault(mi => mi.Caption == "Expand all levels");
                if (menuItem != null)
                    menuItem.Visible = false;
            }
        }
        

        private void OnCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // Other columns keep the default sort, since no result is set for them.
            if (e.Column != this.NameColumn)
            {
                return;
            }
            TreeMivotixObjectAdvBase first = e.RowObject1 as TreeMivotixObjectAdvBase;
            TreeMivotixObjectAdvBase second = e.RowObject2 as TreeMivotixObjectAdvBase;
            // Rows are ordered by type first, and names are compared only when SortByType leaves
            // the result at zero.
            UserSchemeRightsPanelBase.SortByType(e, first, second);
            if (e.Result != 0)
            {
                return;
            }
            if (e.Column != this.NameColumn)
            {
                return;
            }
            // If either name value is null, the result stays at the tie SortByType produced.
            if (e.NodeValue1 != null && e.NodeValue2 != null)
            {
                e.Result = UserSchemeRightsPanelBase.NaturalStringComparer.Compare(e.NodeValue1.ToString(), e.NodeValue2.ToString());
            }
        }

    }
}
