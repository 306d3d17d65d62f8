/*
 * Handles mouse, menu and timer events for a stage grid and for a popup tree of switch nodes. A
 * right-click on the grid opens a general menu, or in customization mode a band/column menu, and
 * stores the band or column that was hit in selectedBand or selectedColumn for the menu commands.
 * Row menu commands move the viewer to the start or end of the focused stage through
 * stagePosition. LoadStageNodes rebuilds the tree only when its node list changes, and saves
 * groupKey and parameterKey so that SelectCurrentNode can focus the same node again. Refresh
 * requests are debounced by a 200 ms timer, which calls UpdateColumnsState once after a burst of
 * requests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Modules.StagesViewer;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.UI.Classes;

namespace ZennoDor.UI.Modules.StagesViewer
{
  // Control to show all groups of tables
  public partial class StagesViewerControl : UserControl
  {
    #region Event handlers

    #region CustomiseTask handlers

    // Single handler to customisation of the stage and test data tables
    void OnGridMouseDown(object sender, MouseEventArgs e)
    {
      // The sender must be a GridControl; any other sender throws an InvalidCastException here.
      GridControl e1 = (GridControl)sender;
      // The stored selections are cleared on every mouse-down, with any button, so band menu
      // commands only see the item hit by the current right-click.
      selectedBand = null;
      selectedColumn = null;
      if (e.Button != MouseButtons.Right)
      {
        return;
      }

      // DBF export is offered only when stages are not grouped.
      exportDbfButton.Enabled = !GroupStages;

      // Outside customization mode, every right-click shows the general menu, whatever was hit.
      if (!CustomizeItem.Checked)
      {
        contextMenu.ShowPopup(e1.PointToScreen(e.Location));
        return;
      }
      // extract grid view
      AdvBandedGridView eView = e1.GetViewAt(e.Location) as AdvBandedGridView;
      // A click outside any advanced banded view opens no menu at all.
      if (eView == null)
      {
        return;
      }
      BandedGridHitInfo hitInfo = eView.CalcHitInfo(e.Location);
      if (hitInfo == null)
      {
        return;
      }
      BandedGridHitTest hitTest = hitInfo.HitTest;
      switch (hitTest)
      {
        case BandedGridHitTest.Band:
          // Bands fixed to the left cannot be edited, so a click on them opens no menu.
          if (hitInfo.Band.Fixed == FixedStyle.Left)
          {
            return;
          }

          // Band and column clicks share bandContextMenu; only the captions change, and only one
          // of selectedBand or selectedColumn is set.
          editCaptionItem.Caption = str_EditBand;
          deleteCaptionItem.Caption = str_DeleteBand;
          selectedBand = hitInfo.Band;
          bandContextMenu.ShowPopup(e1.PointToScreen(e.Location));
          break;
        case BandedGridHitTest.Column:
          // A column is judged by its owner band, so columns in a left-fixed band are protected
          // too.
          if (hitInfo.Column.OwnerBand.Fixed == FixedStyle.Left)
          {
            return;
          }

          editCaptionItem.Caption = str_EditColumn;
          deleteCaptionItem.Caption = str_DeleteColumn;
          selectedColumn = hitInfo.Column;
          bandContextMenu.ShowPopup(e1.PointToScreen(e.Location));
          break;
        default:
          // Rows, empty space and other grid areas get the general menu.
          contextMenu.ShowPopup(e1.PointToScreen(e.Location));
          break;
      }
    }

    #endregion

    #region Menu handlers
    #region Customisation menu
    private void OnGroupItemClick(object sender, ItemClickEventArgs e)
    {
      // Runs the same column update that the debounce timer runs, but at once.
      UpdateColumnsState(DeviceGroups, true, PositionType.POSITION_BEFORE, true);
    }

    private void OnRefocusClick(object sender, ItemClickEventArgs e)
    {
      RefreshGroupingView(bandedGridView, new FocusedRowChangedEventHandler(OnFocusedRowChanged));
    }

    private void OnLeftBandToggled(object sender, ItemClickEventArgs e)
    {
      RootBand.Visible = leftBandToggle.Checked;
    }

    private void OnRightBandToggled(object sender, ItemClickEventArgs e)
    {
      descriptionBand.Visible = rightBandToggle.Checked;
    }

    private void OnShowFooterToggled(object sender, ItemClickEventArgs e)
    {
      bandedGridView.OptionsView.ShowFooter = showFooterItem.Checked;
    }
    #endregion Customisation menu

    #region Table row menu
    // generalized handler for table-based menu opening
    private void OnControlModifierChanged(object sender, EventArgs e)
    {
      // With Ctrl held the viewer jumps to the end of the stage; otherwise it jumps to the start.
      ApplySelectedStage((GridControl)sender,
        ModifierKeys.HasFlag(Keys.Control) ? PositionType.POSITION_AFTER : PositionType.POSITION_BEFORE);
    }

    // generalized handler for stage-based menu item of selecting before/after borders
    private void OnCurrentPositionClick(object sender, ItemClickEventArgs e)
    {
      // Only deleteRowItem selects the stage end; every other item selects the start.
      ApplySelectedStage(gridControl, e.Item == deleteRowItem ? PositionType.POSITION_AFTER : PositionType.POSITION_BEFORE);
    }

    // Moves the viewer to the start or the end of the focused stage
    private void ApplySelectedStage(GridControl tgc, PositionType after)
    {
      // Any data source that is not a StatusStage array, null included, ends the call with nothing
      // changed.
      StatusStage[] pdatas = tgc.DataSource as StatusStage[];
      if (pdatas == null)
      {
        return;
      }

      GridView grView = (GridView)tgc.FocusedView;
      // Group rows and other non-data rows are rejected here.
      if (!grView.IsDataRow(grView.FocusedRowHandle))
      {
        return;
      }

      // The focused handle is mapped to an array index through bandedGridView; a negative index
      // means there is no source row.
      Int32 i = bandedGridView.GetDataSourceRowIndex(grView.FocusedRowHandle);
      if (i < 0)
      {
        return;
      }

      // For example, POSITION_BEFORE copies startFileID and startDateTime of pdatas[i]; the viewer
      // then receives the copied values.
      if (after == PositionType.POSITION_BEFORE)
      {
        stagePosition.Set(pdatas[i].startFileID, pdatas[i].startDateTime);
      }
      else
      {
        stagePosition.Set(pdatas[i].endFileID, pdatas[i].endDateTime);
      }

      ((IViewerProvider)ZennoDor.Viewer).SetCurrentEntry(stagePosition.FileId, stagePosition.DateTime, after);
    }
    #endregion Table row menu

    #region Styled grid menu
    // Handler for Stage/Tabel menu opening event
    void UpdateMenuState(object sender, EventArgs e)
    {
      bool hasView;
      // FocusedView is cast to GridView, so a view of another type would throw here.
      GridView pView = (GridView)gridControl.FocusedView;

      // Expand and display options apply only to grouped stages.
      ExpandToggle.Enabled = GroupStages;
      displayMenu.Enabled = GroupStages;

      // Edit and delete need a focused data row; a group row does not count.
      hasView = pView.IsDataRow(pView.FocusedRowHandle);
      editColumnItem.Enabled = hasView;
      deleteRowItem.Enabled = hasView;

      // to be active when at least one line selected in grid
      moveUpItem.Enabled = pView.SelectedRowsCount > 0;
      filtersMenu.Enabled = pView.SelectedRowsCount > 0;

      // Add and move-down depend only on stageData holding a non-null stage array, not on the grid
      // selection.
      Array[] pArr;
      if (stageData == null)
      {
        pArr = null;
      }
      else
      {
        pArr = stageData.stage;
      }

      addMenu.Enabled = pArr != null;
      moveDownItem.Enabled = pArr != null;
    }

    // Regroups the grid and keeps the focused row visible
    void RefreshGridView(object sender, ItemClickEventArgs e)
    {
      // The handle is saved before collapsing, because collapsing can hide the row. The focus is
      // then restored and scrolled into view, and Begin/EndUpdate batches the repaint.
      int rh = bandedGridView.FocusedRowHandle;
      bandedGridView.BeginUpdate();
      bandedGridView.CollapseAllGroups();
      bandedGridView.FocusedRowHandle = rh;
      bandedGridView.MakeRowVisible(rh);
      bandedGridView.EndUpdate();
    }
    #endregion Styled grid menu
    #endregion Menu handlers

    #region Switches handlers
    // Handler for device selection change
    private void LoadStageNodes(ParamTabStages stages, DevPrmsGroupInfo[] groups)
    {
      // check if new elements are currently really changed
      List<SwitchTreeListNode> liNew = new List<SwitchTreeListNode>();
      // The index starts at 1 and is passed by ref so the fill can number nodes across groups;
      // with null groups, liNew stays empty.
      int index = 1;
      if (groups != null)
      {
        FillSwitchListForGroups(stages, groups, liNew, ref index, 0);
      }

      // nodeList is the list last captured by SelectCurrentNode; an equal list leaves the tree and
      // its focus untouched.
      if (CustomTreeListNode.sameList(liNew, nodeList))
      {
        return;
      }

      // The focused node's group and name are saved before clearing, so SelectCurrentNode can find
      // the node again in the new list.
      SwitchTreeListNode aChange = (SwitchTreeListNode) nodeTree.GetDataRecordByNode(
        nodeTree.FocusedNode);
      if (aChange != null)
      {
        groupKey = aChange.groupName;
        parameterKey = aChange.name;
      }

      try
      {
        // Any exception thrown while clearing the nodes is ignored.
        nodeTree.Nodes.Clear();
      }
      catch
      {
      }

      // The list is filled before, and it is applied after
      // not in the middle of something.
      nodeTree.DataSource = liNew;
      nodeTree.ExpandAll();
    }

    // On view opened the previously selected node is focused again,
    // otherwise its group or the first plain node
    void SelectCurrentNode(object sender, EventArgs e)
    {
      SwitchTreeListNode aChange = null;
      // The current data source becomes the baseline that the next LoadStageNodes call compares
      // against.
      nodeList = nodeTree.DataSource as List<SwitchTreeListNode>;
      if (nodeList == null)
      {
        return;
      }

      // The first try is an exact match on group and name.
      if (parameterKey != null)
        aChange = nodeList.FirstOrDefault(q => q.groupName == groupKey && q.name == parameterKey);
      // Fallback: the group node named groupKey, then its first child. For example, if parameter
      // "X" of group "A" is gone, focus goes to the first plain node whose groupName is "A"; a
      // group with no children gives null and falls through to the next step.
      if (aChange == null && groupKey != null)
      {
        aChange = nodeList.FirstOrDefault(q => q.isGroup && q.name == groupKey);
        if (aChange != null)
          aChange = nodeList.FirstOrDefault(q => !q.isGroup && q.groupName == aChange.name);
      }
      if (aChange == null)
      {
        aChange = nodeList.FirstOrDefault(q => !q.isGroup);
      }

      // Nodes are looked up by their ID key; if none is found, the focus stays as it is.
      TreeListNode nod = aChange == null ? null : nodeTree.FindNodeByKeyID(aChange.ID);
      if (nod != null)
      {
        nodeTree.FocusedNode = nod;
      }
    }

    // All active nodes are shown in special editor string
    void OnTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
    {
      // The editor's value is the data record itself; OnNodeDisplayText turns it into text.
      TreeSelector.EditValue = ((TreeList) sender).GetDataRecordByNode(e.Node);
    }

    // All active nodes are shown in special editor string.
    void OnNodeDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
    {
      SwitchTreeListNode te = e.Value as SwitchTreeListNode;
      if (te == null)
      {
        return;
      }
      // A group with Description "Power" shows "Power :". A node with a blank groupName shows only
      // its Description. Any other node shows "groupDescription: Description".
      e.DisplayText =
        te.isGroup ? te.Description + " :" :
        String.IsNullOrWhiteSpace(te.groupName) ? te.Description :
        te.groupDescription + ": " + te.Description;
    }

    // Group footers display mode
    void UpdateGroupFooter(object sender, ItemClickEventArgs e)
    {
      // Checks run in priority order: hidden first, then summary, then detail. If none is checked,
      // the mode stays unchanged.
      if (groupFooterToggle.Checked)
      {
        bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
        return;
      }

      if (footersSummaryItem.Checked)
      {
        bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleIfExpanded;
        return;
      }

      if (footersDetailItem.Checked)
      {
        bandedGridView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
      }
    }

    // Closes the tree popup when a node is clicked
    void OnTreeMouseUp(object sender, MouseEventArgs e)
    {
      TreeList tree = (TreeList)sender;
      // The popup closes only when the mouse-up ends a press on a node; in other tree states it
      // stays open.
      if (tree.State == TreeListState.NodePressed)
      {
        ((PopupContainerControl)tree.Parent).OwnerEdit.ClosePopup();
      }
    }

    // Closes the tree popup on Enter
    void OnTreeKeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        ((PopupContainerControl)((TreeList)sender).Parent).OwnerEdit.ClosePopup();
        // Marking the key as handled stops Enter from being processed further.
        e.Handled = true;
      }
    }

    void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      SyncPositionToFocusedRow();
    }
    #endregion Switches handlers

    #region Grid switches updating
    // At first we start the timer
    void OnRestartTimerRequested(object sender, EventArgs e)
    {
      RestartRefreshTimer();
    }

    // Then we wait
    void RestartRefreshTimer()
    {
      // The first request creates the timer and starts it.
      if (refreshTimer == null)
      {
        refreshTimer = new Timer();
        refreshTimer.Interval = 200;
        refreshTimer.Tick += new EventHandler(OnRefreshTimerTick);
        refreshTimer.Start();
        return;
      }

      // Stop and Start restart the 200 ms countdown. For example, requests at 0, 150 and 300 ms
      // give a single tick at 500 ms.
      refreshTimer.Stop();
      refreshTimer.Start();
    }

    // Then we stop timer events
    internal void StopRefreshTimer()
    {
      // The call does nothing when no timer exists.
      if (refreshTimer == null)
      {
        return;
      }

      refreshTimer.Stop();
      refreshTimer.Tick -= new EventHandler(OnRefreshTimerTick);
      refreshTimer.Dispose();
      refreshTimer = null;
    }
    // After that we really fill switches and for all opened datasources.
    void OnRefreshTimerTick(object sender, EventArgs e)
    {
      // The timer is stopped and disposed before the update, so each burst gives exactly one
      // update, and the next request creates a new timer.
      StopRefreshTimer();
      UpdateColumnsState(DeviceGroups, true, PositionType.POSITION_BEFORE, true);
    }
    #endregion
    #endregion Event handlers
  }
}
