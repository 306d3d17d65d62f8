/*
 * Handles the trips grid and tree list events of the panel: it paints group row text, shows
 * context menus, reacts to clicks and keys, and switches view options. CustomDrawGroupRow builds
 * each group caption from the format chosen by the format check items. It colours the caption with
 * values that ApplyColumnSkinColors stores on each column's SharerSelection tag, so those colours
 * are only current after that method has run. A shared HasFailed flag stops formatting after the
 * first exception, and every later group row shows the error text until ResetGroupSummary clears
 * it. Clicks and Enter presses set the entry position and, without Ctrl, make the focused trip's
 * area map current. Several handlers rebuild the grid through ApplyTripState with the same
 * argument list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.Data;

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Classes;

using FixedStyle = DevExpress.XtraGrid.Columns.FixedStyle;

namespace ZennoDor.UI.Modules.TripsSelector
{
  public partial class TripsSelectorPanel : ModuleControl
  {
    #region "Methods"

    /// <summary>
    /// Derives two colours for each sharer column by mixing the sharer's colour with a skin colour
    /// at weight 40. The skin highlight-text colour gives PrimaryIndex and the grid row fore colour
    /// gives SecondaryIndex, both stored as ARGB ints. Columns whose Tag is not a SharerSelection
    /// are skipped.
    /// </summary>
    void ApplyColumnSkinColors(BandedGridView xTripsGridView)
    {
      GridControl xTripsGrid = xTripsGridView.GridControl;

      // Without a grid control there is no look-and-feel to read the skins from, so no column is
      // changed.
      if (xTripsGrid == null)
        return;

      UserLookAndFeel gridUserLookAndFeel = xTripsGrid.LookAndFeel;

      Skin skin = CommonSkins.GetSkin(gridUserLookAndFeel);
      Color gridGroupRowBackColor = skin.Colors[CommonColors.HighlightText];

      Color gridGroupRowForeColor = GridSkins.GetSkin(gridUserLookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;

      // A white row fore colour is replaced by the skin window-text colour before it is mixed.
      if (gridGroupRowForeColor == Color.White)
        gridGroupRowForeColor = skin.Colors[CommonColors.WindowText];

      foreach (BandedGridColumn xColumn in xTripsGridView.Columns)
      {
        if (xColumn.Tag is SharerSelection sharerSelection)
        {
          Color groupColorForData = Color.FromArgb(sharerSelection.Sharer.color);
          sharerSelection.PrimaryIndex = ColorExtenders.mixedColor(gridGroupRowBackColor, groupColorForData, 40).ToArgb();
          sharerSelection.SecondaryIndex = ColorExtenders.mixedColor(gridGroupRowForeColor, groupColorForData, 40).ToArgb();
        }
      }
    }

    /// <summary>
    /// Clears the failure flag latched by CustomDrawGroupRow and has the view recompute group
    /// summaries, so group rows are formatted again instead of showing the error text.
    /// </summary>
    void ResetGroupSummary(object sender, ItemClickEventArgs e)
    {
      HasFailed = false;
      BandedView.UpdateGroupSummary();
    }

    void CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
    {
      GridView xGridView = (GridView)sender;
      GridGroupRowInfo xRowInfo = (GridGroupRowInfo)e.Info;

      // After one group row has failed, formatting is not retried; the error text is shown
      // directly.
      if (HasFailed == false)
      {
        try
        {
          // The cast throws if the grouped column's Tag is not a SharerSelection, and the catch
          // below then latches HasFailed.
          SharerSelection sharerData = (SharerSelection)xRowInfo.Column.Tag;

          int groupRowHandle = xRowInfo.RowHandle;

          int creationIndex = sharerData.Sharer.creationIndex;

          //we must loop the group tree till end level groups
          while (xGridView.IsGroupRow(groupRowHandle))
            groupRowHandle = xGridView.GetChildRowHandle(groupRowHandle, 0);

          // Descends through the last child at each level, while the loop above takes the first
          // child, so the two handles end at the first and last data rows of the group; children
          // 3, 4 and 5 give 3 and 5.
          int end_levelgroupRowHandle = xRowInfo.RowHandle;

          while (xGridView.IsGroupRow(end_levelgroupRowHandle))
            end_levelgroupRowHandle = xGridView.GetChildRowHandle(end_levelgroupRowHandle, xGridView.GetChildRowCount(end_levelgroupRowHandle) - 1);

          // A selected row gets the PrimaryIndex colour, any other row the SecondaryIndex colour.
          bool activeRow = xGridView.IsRowSelected(e.RowHandle);

          string tripFormatToUse = String.Empty;

          // If none of the three format checks is checked, the format stays empty and the group
          // text becomes empty.
          ModComSettings myModParams = (ModComSettings)Shell.GetMySettings(SettingsType.DefaultProfile, ElementType.TripsSelector, default(Guid), InheritType.Update)[0];

          if (ShortFormatCheck.Checked)
            tripFormatToUse = myModParams.shortViewFormat;
          else if (NormalFormatCheck.Checked)
            tripFormatToUse = myModParams.normalViewFormat;
          else if (DetailFormatCheck.Checked)
            tripFormatToUse = myModParams.detailViewFormat;

          // Data row handles index SharedTrips directly and also serve as the column index of
          // GridCells, so both arrays must follow the grid's data row order.
          SharedTripInfo tripInfo = SharedTrips[groupRowHandle];
          SharedTripInfo endTripInfo = SharedTrips[end_levelgroupRowHandle];
          {
            // Format arguments: {0} column caption, {1} group value, {2} coloured sharer cell,
            // {3}/{4} local start and end times, {5}/{6} file names, {7}/{8} the file ID low
            // parts, {9} coloured child row count, and {10}/{11} sharer times without local
            // conversion. A file ID's top byte minus one selects the FileNames entry and its low
            // 24 bits are passed as a number, so 0x02000010 gives FileNames[1] and 16.
            xRowInfo.GroupText = string.Format(tripFormatToUse, 
              new object[]
              {
                xRowInfo.Column.Caption,
                xRowInfo.GroupValueText,
                "#" + ((activeRow) ? sharerData.PrimaryIndex : sharerData.SecondaryIndex).ToString("X6") + ResourceStrings.Decrypt("", 62671) + GridCells[creationIndex, groupRowHandle] + "</color>",
                tripInfo.timeSpan.startDateTime.ToLocalTime().ToString(myModParams.dateTimeFormat),
                endTripInfo.timeSpan.endDateTime.ToLocalTime().ToString(myModParams.dateTimeFormat),
                FileNames[(tripInfo.startFileID >> 24) - 1],
                FileNames[(endTripInfo.endFileID >> 24) - 1],
                (tripInfo.startFileID & (0xffffff)),
                (endTripInfo.endFileID & (0xffffff)),
                "#" + (SystemColors.GrayText).ToArgb().ToString("X6") + ResourceStrings.Decrypt("", 62671) + xGridView.GetChildRowCount(xRowInfo.RowHandle).ToString() + "</color>",
                tripInfo.timeSpanBySharer.startDateTime.ToString(myModParams.dateTimeFormat),
                endTripInfo.timeSpanBySharer.endDateTime.ToString(myModParams.dateTimeFormat)
              } );
          }
        }
        catch
        {
          // Any exception here, including a bad index or a format mismatch, latches the flag so
          // later group rows skip formatting.
          HasFailed = true;
          xRowInfo.GroupText = str_Error;
        }
      }
      else
        xRowInfo.GroupText = str_Error;
    }

    /// <summary>
    /// Handles right clicks. While EditFormCheckItem is unchecked, a band panel hit opens
    /// treeContextMenu for the top-level band and any other spot opens gridContextMenu. While it is
    /// checked, a column or band header of the view under the cursor opens bandMenu and any other
    /// spot opens gridContextMenu.
    /// </summary>
    void ShowBandedGridContextMenu(object sender, MouseEventArgs e)
    {
      MouseButtons xButtonPressed = e.Button;

      if (xButtonPressed == MouseButtons.Right)
      {
        // Cleared first so that bandMenu actions only see the column or band picked by this click.
        selectedBand = null;
        selectedColumn = null;

        if (EditFormCheckItem.Checked == false)
        {
          BandedGridHitInfo xBandHitInfo = BandedView.CalcHitInfo(e.Location);
          if (xBandHitInfo != null && xBandHitInfo.InBandPanel && xBandHitInfo.Band != null)
          {
            GridBand xMenuGridBand = xBandHitInfo.Band;
            // Climbs to the root band, because the fixed state and hidden names are judged at the
            // top level.
            while (xMenuGridBand.BandLevel > 0)
              xMenuGridBand = xMenuGridBand.ParentBand;

            // Hidden or unnamed root bands get no menu at all.
            if (HiddenBandNames.Contains(xMenuGridBand.Caption) || string.IsNullOrWhiteSpace(xMenuGridBand.Caption))
              return;

            GridControl xtTripsGrid = (GridControl)sender;

            int tripSubrayerIndex = 0;

            // Each item gets the root band in its Tag, and the item whose position equals the
            // band's Fixed value as an int is checked; Fixed value 1 checks the second item. The
            // cast requires every item to be a BarCheckItem.
            foreach (BarItemLink xBarItemLink in treeContextMenu.ItemLinks)
            {
              xBarItemLink.Item.Tag = xMenuGridBand;

              if ((int)xMenuGridBand.Fixed == tripSubrayerIndex)
                ((BarCheckItem)xBarItemLink.Item).Checked = true;

              tripSubrayerIndex++;
            }

            treeContextMenu.ShowPopup(xtTripsGrid.PointToScreen(e.Location));
            return;
          }

          gridContextMenu.ShowPopup(Grid.PointToScreen(e.Location));
          return;
        }

        AdvBandedGridView xTripColumnsView = Grid.GetViewAt(e.Location) as AdvBandedGridView;
        if (xTripColumnsView != null)
        {
          BandedGridHitInfo xHittedElement = xTripColumnsView.CalcHitInfo(e.Location);
          if (xHittedElement != null)
          {
            BandedGridHitTest xHitPlace = xHittedElement.HitTest;

            switch (xHitPlace)
            {
              case BandedGridHitTest.Column:
                {
                  // Columns inside left-fixed bands get no edit menu.
                  if (xHittedElement.Column.OwnerBand.Fixed == FixedStyle.Left)
                    break;

                  // The captions are swapped so that the same bandMenu serves both columns and
                  // bands, and selectedColumn or selectedBand tells its actions which one was hit.
                  deleteColumnItem.Caption = str_EditColumn;
                  deleteBandItem.Caption = str_DeleteColumn;
                  selectedColumn = xHittedElement.Column;
                  bandMenu.ShowPopup(Grid.PointToScreen(e.Location));

                  break;
                }
              case BandedGridHitTest.Band:
                {
                  if (IsBandExcluded(xHittedElement.Band))
                    break;

                  deleteColumnItem.Caption = str_EditBand;
                  deleteBandItem.Caption = str_DeleteBand;
                  selectedBand = xHittedElement.Band;
                  bandMenu.ShowPopup(Grid.PointToScreen(e.Location));

                  break;
                }
              default:
                {
                  gridContextMenu.ShowPopup(Grid.PointToScreen(e.Location));
                  break;
                }
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns true when the band or any of its ancestors has a caption listed in HiddenBandNames.
    /// It checks each level while walking up through ParentBand, then checks the root band itself.
    /// </summary>
    bool IsBandExcluded(GridBand xBand)
    {
      GridBand xBandRef = xBand;

      while (xBandRef.BandLevel > 0)
      {
        if (HiddenBandNames.Contains(xBandRef.Caption))
          return true;

        xBandRef = xBandRef.ParentBand;
      }
      
      if (HiddenBandNames.Contains(xBandRef.Caption))
        return true;

      return false;
    }

    /// <summary>
    /// Opens gridContextMenu on a right click only while the tree list is in its regular state and
    /// the hit is on empty space, a cell, a row or a row preview; any other hit area opens nothing.
    /// </summary>
    void ShowTreeListContextMenu(object sender, MouseEventArgs e)
    {
      TreeList xDataControl = (TreeList)sender;

      MouseButtons xButtonPressed = e.Button;

      if (xButtonPressed == MouseButtons.Right)
      {
        TreeListState xCurrentGridState = xDataControl.State;
        if (xCurrentGridState == TreeListState.Regular)
        {
          TreeListHitInfo xTreeListHitInfo = xDataControl.CalcHitInfo(e.Location);
          switch (xTreeListHitInfo.HitInfoType)
          {
            case HitInfoType.Empty:
            case HitInfoType.Cell:
            case HitInfoType.Row:
            case HitInfoType.RowPreview:
              break;
            default:
              return;
          }

          gridContextMenu.ShowPopup(xDataControl.PointToScreen(e.Location));
        }
      }
    }

    /// <summary>
    /// Sets the area grouping band caption to the display text of the first combo item that matches
    /// FilterByAreaSelected, or to null if none matches, then rebuilds the trip state.
    /// </summary>
    void ApplyAreaGroupCaption(object sender, EventArgs e)
    {
      TreeListBand xTreeListBandToClear = areaGroupingBand;

      LookUpEditItem chosenItem = repositoryAreaGroupByComboBoxItems.FirstOrDefault(FilterByAreaSelected);
      xTreeListBandToClear.Caption = chosenItem?.Display;

      ApplyTripState(
        Shell, IsBusy, IsInitialized, areaCalcResult, devPrmsGroups, dataArrays, statusesByGroup,
        DefaultStatuses, AddressPriority, IsLoaded, CurrentSharerId, Sharers,
        ArrayBuffers, ArrayBuffer, SharedTrips, TripArray, GridCells,
        Implements, ImplementSelection, FileNames,
        true, ModIndSettings.Position.HorizontalFixed, true, false);
    }

    /// <summary>
    /// Rebuilds the trip state with the same arguments as the area grouping change.
    /// </summary>
    void RefreshTripsGrid(object sender, ItemClickEventArgs e)
    {
      ApplyTripState(
        Shell, IsBusy, IsInitialized, areaCalcResult, devPrmsGroups, dataArrays, statusesByGroup,
        DefaultStatuses, AddressPriority, IsLoaded, CurrentSharerId, Sharers,
        ArrayBuffers, ArrayBuffer, SharedTrips, TripArray, GridCells,
        Implements, ImplementSelection, FileNames,
        true, ModIndSettings.Position.HorizontalFixed, true, false);
    }

    /// <summary>
    /// The last argument tells ApplySharerColumns whether the click came from CurrentOnlyCheck
    /// rather than from ViewModeCheck.
    /// </summary>
    void ApplyFocusedRowOptions(object sender, ItemClickEventArgs e)
    {
      ApplySharerColumns(BandedView, new FocusedRowChangedEventHandler(OnFocusedRowChanged), CurrentOnlyCheck.Checked,
                         ViewModeCheck.Checked, Sharers, e.Item == CurrentOnlyCheck);
    }

    /// <summary>
    /// The root band is visible and left-fixed exactly when showBandHeadersItem is checked, and
    /// hidden and unfixed otherwise.
    /// </summary>
    void ApplyBandFixedState(object sender, ItemClickEventArgs e)
    {
      GridBand xTripsGridBand = rootBand;
      xTripsGridBand.Visible = showBandHeadersItem.Checked;
      rootBand.Fixed = (showBandHeadersItem.Checked) ? FixedStyle.Left : FixedStyle.None;

      //move band back to first position of the grid
      BandedView.Bands.MoveTo(0, rootBand);
    }

    void SetFooterVisible(object sender, ItemClickEventArgs e)
    {
      BandedView.OptionsView.ShowFooter = ((BarCheckItem)e.Item).Checked;
    }

    /// <summary>
    /// Enter sets the entry position to Add with Ctrl and to Replace without it, and only plain
    /// Enter also updates the current map. Ctrl+C clicks editColumnItem, and both keys are marked
    /// handled so the grid does not process them further.
    /// </summary>
    void HandleGridKeyDown(object sender, KeyEventArgs e)
    {
      Keys keyPressed = e.KeyCode;

      switch (keyPressed)
      {
        case Keys.Enter:
          {
            SetEntryPosition((GridControl)sender, e.Control ? PositionType.Add : PositionType.Replace);

            if (e.Control == false)
              UpdateCurrentMapFromSelection((GridControl)sender);
            e.Handled = true;

            break;
          }
        case Keys.C:
          {
            if (e.Modifiers.HasFlag(Keys.Control))
            {
              editColumnItem.PerformClick();
              e.Handled = true;
            }

            break;
          }
      }
    }

    /// <summary>
    /// Mouse counterpart of the Enter handling; Control.ModifierKeys is read at click time, so Ctrl
    /// held during the click means Add and no map change.
    /// </summary>
    void HandleGridClick(object sender, EventArgs e)
    {
      GridControl xDataControl = (GridControl)sender;

      if ((Control.ModifierKeys & Keys.Control) != 0)
        SetEntryPosition(xDataControl, PositionType.Add);
      else
        SetEntryPosition(xDataControl, PositionType.Replace);

      if ((Control.ModifierKeys & Keys.Control) == 0)
        UpdateCurrentMapFromSelection((GridControl)sender);
    }

    /// <summary>
    /// Only Enter is marked handled; other keys return early and keep their default tree list
    /// handling. Ctrl+Enter is handled but does nothing.
    /// </summary>
    void HandleTreeListKeyDown(object sender, KeyEventArgs e)
    {
      Keys keyPressed = e.KeyCode;

      switch (keyPressed)
      {
        case Keys.Enter:
          {
            if (e.Control == false)
              ApplyFocusedTrip((TreeList)sender);

            break;
          }
        default:
          return;
      }

      e.Handled = true;
    }

    void HandleTreeListClick(object sender, EventArgs e)
    {
      // A click without Ctrl applies the focused trip, and a click with Ctrl is ignored here.
      if ((Control.ModifierKeys & Keys.Control) == 0)
        ApplyFocusedTrip((TreeList)sender);
    }

    /// <summary>
    /// Makes the focused data row's area map current and then shows the current vehicle. Group
    /// rows, a missing trips array, a null entry or an empty map file name all leave the map
    /// unchanged.
    /// </summary>
    void UpdateCurrentMapFromSelection(GridControl dataControl)
    {
      // The cast requires the focused view to be a GridView, and its focused row handle is then
      // used as an index into SharedTrips.
      GridView xGridView = (GridView)dataControl.FocusedView;
      int focusedRowHandle = xGridView.FocusedRowHandle;

      bool isDataRow = xGridView.IsDataRow(focusedRowHandle);

      if (!isDataRow)
        return;

      SharedTripInfo[] trips = SharedTrips;

      //sanity check
      if (trips == null || SharedTrips[focusedRowHandle] == null)
        return;

      if (string.IsNullOrEmpty(this.SharedTrips[focusedRowHandle].areaMapFileName))
        return;

      ((ITripsSelectorProvider)Shell.TripsSelector).SetCurrentMap(this.SharedTrips[focusedRowHandle].areaMapFileName);
      ((ITripsSelectorProvider)Shell.TripsSelector).MakeCurrentVehicleVisible();
    }
    #endregion
  }
}
