/*
 * Drives the stages grid's menus and the stages tree: it draws status group rows, picks a context
 * menu on right click, handles the menu items, enables or disables them, and jumps the shared
 * viewer to the start or end of the focused stage. OnGridMouseDown records the clicked band or
 * column in currentBand or activeColumn for the band menu's later actions. RefreshTree rebuilds
 * the tree only when its node list changes, after saving the focused node's group and name in
 * selectedGroup and filterText. SelectTreeNode reads those two fields to put the focus back, and
 * it stores the bound list in treeNodes for the next comparison.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Modules.StagesViewer;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;

namespace ZennoDor.UI.Modules.StagesViewer
{
    /// <summary>
    /// Отображает список стадий в виде таблицы.
    /// </summary>
    public partial class StagesViewerControl
        : UserControl
    {
        /// <summary>
        /// Captions each status group row. The group value is a 1-based status number: for example,
        /// 2 takes onStatusesInfo[1] and uses lineColors[1] when the row is selected or
        /// bandColors[1] when it is not. Zero or a negative value is the "off" status. Once
        /// HasDisplayError is set, every later group row shows str_Error without trying again.
        /// </summary>
        private void OnStatusRowCustomDraw(object sender, RowObjectCustomDrawEventArgs e) {
            GridView gridView = (GridView)sender;
            GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
            if (!this.HasDisplayError)
            {
                try {
                    bool flag = gridView.IsRowSelected(e.RowHandle);

                    int num;
                    string text = null;

                    // This cast throws if EditValue is not a boxed int, and the catch below then
                    // turns on error mode.
                    num = (int)info.EditValue;
                    if (num > 0)
                    {
                        // A status number above the array length leaves text null, so the row
                        // falls back to the caption that shows only the child count.
                        if (this.stageData.onStatusesInfo != null && num <= this.stageData.onStatusesInfo.Length)
                        {
                            text = this.stageData.onStatusesInfo[num - 1].description;
                            e.Appearance.ForeColor = flag ? this.lineColors[num - 1] : this.bandColors[num - 1];
                        }
                    }
                    else
                    // Если состояние "off"
                    if (this.ShowOffStatus)
                        if (this.stageData.offStatusInfo != null)
                        {
                            text = this.stageData.offStatusInfo[0].description;
                            e.Appearance.ForeColor = flag ? this.footerColors[0] : this.offColors[0];
                        }
                    // With no description, the caption carries only the number of child rows;
                    // otherwise it carries the description and the count.
                    info.GroupText = string.IsNullOrEmpty(text) ?
                        string.Format(ResourceStrings.DecryptString("", 61790), gridView.GetChildRowCount(info.RowHandle)) :
                        string.Format(ResourceStrings.DecryptString("", 60782), text, gridView.GetChildRowCount(info.RowHandle));
                }
                catch (Exception exc)
                {
                    this.HasDisplayError = true;
                    info.GroupText = str_Error;
                }
            }
            else info.GroupText = str_Error;
        }


        /// <summary>
        /// Both targets are cleared on every mouse down, so the band menu only ever acts on the
        /// band or column of the latest right click. Without the columns form toggle, or off any
        /// header, the general context menu appears.
        /// </summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e) {
            GridControl gridControl = (GridControl)sender;
            this.currentBand = null;
            this.activeColumn = null;
            if (e.Button != MouseButtons.Right)
                return;
            this.alignLeftItem.Enabled = !this.GroupStages;
            if (!this.ColumnsFormToggle.Checked)
            {
                this.contextMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                return;
            }
            AdvBandedGridView viewAt = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            if (viewAt == null)
                return;
            BandedGridHitInfo bandedGridHitInfo = viewAt.CalcHitInfo(e.Location);
            if (bandedGridHitInfo == null)
                return;
            switch (bandedGridHitInfo.HitTest)
            {
                case BandedGridHitTest.Column:
                    // Columns in left-fixed bands get no menu at all, because the break skips
                    // every popup.
                    if (bandedGridHitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
                        break;
                    // One bandMenu serves both columns and bands; the captions change, and exactly
                    // one of activeColumn or currentBand is set so later handlers know which was
                    // clicked.
                    this.editBandItem.Caption = this.str_EditColumn;
                    this.deleteBandItem.Caption = this.str_DeleteColumn;
                    this.activeColumn = bandedGridHitInfo.Column;
                    this.bandMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                    break;

                case BandedGridHitTest.Band:
                    if (bandedGridHitInfo.Band.Fixed == FixedStyle.Left)
                        break;
                    this.editBandItem.Caption = this.str_EditBand;
                    this.deleteBandItem.Caption = this.str_DeleteBand;
                    this.currentBand = bandedGridHitInfo.Band;
                    this.bandMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                    break;

                // Rows, empty space and any other hit area show the general context menu.
                default:
                    this.contextMenu.ShowPopup(gridControl.PointToScreen(e.Location));
                    break;
            }
        }

        private void OnDefaultClick(object sender, ItemClickEventArgs e)
        {
            this.RefreshColumns(this.groupInfos, true, PositionType.Start, true);
        }

        private void OnFocusedRowChangedClick(object sender, ItemClickEventArgs e)
        {
            this.RebuildGridGrouping(this.bandedGridView, new FocusedRowChangedEventHandler(this.OnFocusedRowChanged));
        }

        private void OnShowFirstBandClick(object sender, ItemClickEventArgs e)
        {
            this.firstBand.Visible = this.showFirstBandItem.Checked;
        }

        private void OnShowSecondBandClick(object sender, ItemClickEventArgs e)
        {
            this.descriptionBand.Visible = this.showDescriptionItem.Checked;
        }

        private void OnShowFooterClick(object sender, ItemClickEventArgs e)
        {
            this.bandedGridView.OptionsView.ShowFooter = this.showFooterItem.Checked;
        }

        private void OnViewerItemClick(object sender, EventArgs e)
        {
            // Holding Ctrl while clicking the grid jumps to the stage's end instead of its start.
            this.ApplyCurrentEntry((GridControl)sender, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.End : PositionType.Start);
        }

        private void OnPositionItemClick(object sender, ItemClickEventArgs e)
        {
            // addBandItem moves to the stage end; every other item bound here moves to the start.
            this.ApplyCurrentEntry(this.gridControl, e.Item == this.addBandItem ? PositionType.End : PositionType.Start);
        }

        /// <summary>
        /// Does nothing unless the grid is bound to a StatusStage array and the focused row is a
        /// data row, not a group row. The row handle is turned into a data source index so that
        /// sorting or grouping does not change which stage is read. stagePosition then holds the
        /// chosen file ID and time, which are passed to the viewer.
        /// </summary>
        private void ApplyCurrentEntry(GridControl grid, PositionType positionType)
        {
            StatusStage[] dataSource = grid.DataSource as StatusStage[];
            if (dataSource == null)
                return;
            GridView focusedView = (GridView)grid.FocusedView;
            if (!focusedView.IsDataRow(focusedView.FocusedRowHandle))
                return;
            int dataSourceRowIndex = this.bandedGridView.GetDataSourceRowIndex(focusedView.FocusedRowHandle);
            if (dataSourceRowIndex < 0)
                return;
            if (positionType == PositionType.Start)
                this.stagePosition.Set(dataSource[dataSourceRowIndex].startFileID, dataSource[dataSourceRowIndex].startDateTime);
            else
                this.stagePosition.Set(dataSource[dataSourceRowIndex].endFileID, dataSource[dataSourceRowIndex].endDateTime);
            
            ((IViewerProvider)this.Shell.Viewer).SetCurrentEntry(this.stagePosition.FileId, this.stagePosition.DateTime, positionType);
        }

        /// <summary>
        /// Grouping items need GroupStages, the add items need a focused data row, and move and
        /// filter need at least one selected row. The band items need stage data, and they stay
        /// disabled when stageData itself is null.
        /// </summary>
        private void UpdateMenuState(object sender, EventArgs e)
        {
            GridView t0 = (GridView)this.gridControl.FocusedView;
            this.expandGroupsItem.Enabled = this.GroupStages;
            this.refreshItem.Enabled = this.GroupStages;
            bool d = t0.IsDataRow(t0.FocusedRowHandle);
            this.addColumnItem.Enabled = d;
            this.addBandItem.Enabled = d;
            this.moveUpItem.Enabled = t0.SelectedRowsCount > 0;
            this.filterMenu.Enabled = t0.SelectedRowsCount > 0;
            Array[] stages = this.stageData != null ? this.stageData.stage : null;
            this.bandSubItem.Enabled = stages != null;
            this.bandMenuItem.Enabled = stages != null;
        }

        /// <summary>
        /// Node IDs are numbered from 1 through nextRef. A null runningDevInfos gives an empty
        /// list, which still replaces a non-empty tree. Rebinding only when the list differs keeps
        /// the focus and expansion across refreshes that change nothing.
        /// </summary>
        private void RefreshTree(ParamTabStages paramTabStages, DevPrmsGroupInfo[] runningDevInfos)
        {
            List<SwitchTreeListNode> switchTreeListNodeList = new List<SwitchTreeListNode>();
            int nextRef = 1;
            if (runningDevInfos != null)
                this.CollectTreeNodes(paramTabStages, runningDevInfos, switchTreeListNodeList, ref nextRef, 0);
            if (!CustomTreeListNode.sameList<SwitchTreeListNode>(switchTreeListNodeList, this.treeNodes))
            {
                // The focused node is saved before the rebind wipes it, so that SelectTreeNode can
                // restore it afterwards.
                SwitchTreeListNode node = (SwitchTreeListNode)this.stagesTree.GetDataRecordByNode(this.stagesTree.FocusedNode);
                if (node != null)
                {
                    this.selectedGroup = node.groupName;
                    this.filterText = node.name;
                }
                try
                {
                    // Any exception from clearing the old nodes is ignored, and the new list is
                    // bound anyway.
                    this.stagesTree.Nodes.Clear();
                }
                catch
                {
                }
                this.stagesTree.DataSource = switchTreeListNodeList;
                
                this.stagesTree.ExpandAll();
            }
        }

        /// <summary>
        /// Восстановить состояние налитого TreeListNode.
        /// </summary>
        private void SelectTreeNode(object sender, EventArgs e)
        {
            // The cached list is what RefreshTree compares against next time. Focus is restored in
            // this order: first the node whose name matches filterText, then the first child of
            // the group named selectedGroup, then the first node that is not a group.
            this.treeNodes = this.stagesTree.DataSource as List<SwitchTreeListNode>;
            if (this.treeNodes == null)
                return;

            TreeListNode treeListNode = null;

            SwitchTreeListNode switchTreeListNode1 = null;
            if (this.filterText != null)
                switchTreeListNode1 = this.treeNodes.FirstOrDefault<SwitchTreeListNode>(t => t.name == this.filterText);
            if (switchTreeListNode1 == null && this.selectedGroup != null)
            {
                SwitchTreeListNode switchTreeListNode2 = this.treeNodes.FirstOrDefault<SwitchTreeListNode>(t => t.groupName == this.selectedGroup);
                switchTreeListNode1 = switchTreeListNode2;
                // For example, if the saved name is gone but its group still exists, focus goes to
                // that group's first child; if the group has no children, the search falls through
                // to the first non-group node.
                if (switchTreeListNode2 != null)
                    switchTreeListNode1 = this.treeNodes.FirstOrDefault<SwitchTreeListNode>(t => t.ParentID == switchTreeListNode2.ID);
            }
            if (switchTreeListNode1 == null)
                switchTreeListNode1 = this.treeNodes.FirstOrDefault<SwitchTreeListNode>(t => !t.isGroup);
            if (switchTreeListNode1 != null)
            {
                // The node is looked up by its key ID; if no node matches, the current focus is
                // left as it is.
                treeListNode = this.stagesTree.FindNodeByKeyID(switchTreeListNode1.ID);
                if (treeListNode != null)
                    this.stagesTree.FocusedNode = treeListNode;
            }
        }
    }
}
