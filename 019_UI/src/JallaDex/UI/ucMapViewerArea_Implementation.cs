/*
 * Turns state objects from the map viewer into enabled flags, captions, tags and values on the
 * DevExpress bar items, and shows error and info popups. ApplyMenuState and ApplyViewState take an
 * untyped state object, cast it, and copy its flags onto menu items. ApplyMenuState can clear the
 * layers submenu with ClearLinkContainer and refill it with RebuildItemButtons. The edit fields
 * are filled with their change handlers detached, so setting them from code never raises the
 * user-edit handlers. ExecuteReport builds a local-time span for one car and sends it, then
 * SelectDevice, to the shell modules that accept them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GarraTix;
using GarraTix.UI;

using JallaDex;

using DevExpress.XtraBars;

using GeoClasses;


namespace JallaDex.UI
{
  public partial class ucMapViewerArea : UserControl
  {
    #region Initiation
    private void ApplyMenuState(Object objToolList)
    {
      // The argument must be a ScanState; any other type gives null here and the next line throws.
      ScanState tl = objToolList as ScanState;

      copyDetailsItem.Enabled = tl.IsEnabled;
      nameItemSecondary.Enabled = tl.IsVisible;
      opacityEditItem.Enabled = tl.IsVisible;
      layersSubItem.Enabled = tl.IsLocked;
      showImageItem.Enabled = tl.IsDirty;

      int[] slots = tl.Slots;

      // A null Slots array leaves the current submenu as it is, while any non-null array, even an
      // empty one, clears it and builds one button per slot.
      if (slots != null)
      {
        ClearLinkContainer();
        RebuildItemButtons(slots, tl.CurrentIndex);
      }
    }
    #endregion Initiation

    #region Interface
    //Установка активности кнопки прерывания создания маршрута
    private void SetAbortButtonState(bool bAbort)
    {
      // The primary name item is disabled while a line can be aborted, and the grid item's caption
      // switches between the abort and convert titles, the same pair ApplyViewState sets from
      // IsReadOnly.
      nameItemPrimary.Enabled = !bAbort;
      showGridItem.Caption = bAbort ? titleAbortLine : titleConvertLine;
    }

    //Обработка активности элементов управления, связанных с работой редактора
    private void ApplyViewState(Object obj)
    {
      // As with ApplyMenuState, a wrong argument type gives null and the first property read
      // throws.
      PointEditState state = obj as PointEditState;

      zoomInItem.Enabled = state.IsVisible;
      zoomOutItem.Enabled = state.IsEnabled;
      fitToViewItem.Enabled = state.IsSelected;
      resetViewItem.Enabled = state.IsLocked;
      closePolygonItem.Enabled = state.IsModified;
      viewSubItem.Enabled = state.IsHidden;
      nameItemPrimary.Enabled = !state.IsReadOnly;
      showGridItem.Caption = state.IsReadOnly ? titleAbortLine : titleConvertLine;

      clearItem.Enabled = selectToolItem.Enabled = state.IsExpanded;
      panToolItem.Enabled = state.IsEditing;
      moveItem.Enabled = state.IsEditing;
      measureSubItem.Enabled = state.IsDragging;
      zoomToLayerItem.Enabled = state.IsCurrent;
      printItem.Enabled = state.IsValid;
      undoItem.Enabled = state.HasGeometry;
      centerOnObjectItem.Enabled = state.HasPoint;
      saveDataItem.Enabled = state.HasLabel;
      saveImageItem.Enabled = state.IsClosed;
      renameItem.Enabled = state.IsTemporary;
      deleteItem.Enabled = state.IsHighlighted;
      chooseFolderItem.Enabled = state.IsFiltered;

      editSubItem.Enabled = state.IsFiltered || state.IsHighlighted;
      // An empty Guid means no key, so the item is disabled, but the Tag is still set to the empty
      // Guid.
      fullExtentItem.Enabled = state.Key != Guid.Empty;
      fullExtentItem.Tag = state.Key;
      panToolItem.Tag = state.Origin;
      zoomToSelectionItem.Enabled = state.IsAnchored;

      if (state.Destination != null)
      {
        unitsSubItem.Enabled = true;
        unitsSubItem.Tag = state.Location;

        double dLatitude = state.Destination.Latitude,
          dLongitude = state.Destination.Longitude;

        // For Sk42, each coordinate is split into whole degrees and decimal minutes across two
        // editors. For 55.5, floor gives 55 and (0.5) * 60 gives 30. For -55.5, floor gives -56
        // and the minutes are again 30, so minutes always fall in [0, 60).
        if (state.Location == ChpEditViewGeoСoordinates.Sk42)
        {
          // Each handler is removed before the value is set and added back after, so filling the
          // editor from state does not look like a user edit.
          distanceEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          distanceRepository.IsFloatValue = false;
          distanceEditItem.EditValue = Math.Floor(dLatitude);
          distanceEditItem.EditValueChanged += HandleGeoCoordinatesEdited;

          areaEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          areaEditItem.EditValue = Math.Round(
            (dLatitude - Math.Floor(dLatitude)) * 60, 6);
          areaEditItem.EditValueChanged += HandleGeoCoordinatesEdited;
          areaEditItem.Visibility = BarItemVisibility.Always;

          angleEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          angleRepository.IsFloatValue = false;
          angleEditItem.EditValue = Math.Floor(dLongitude);
          angleEditItem.EditValueChanged += HandleGeoCoordinatesEdited;

          speedEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          speedEditItem.EditValue = Math.Round(
            (dLongitude - Math.Floor(dLongitude)) * 60, 6);
          speedEditItem.EditValueChanged += HandleGeoCoordinatesEdited;
          speedEditItem.Visibility = BarItemVisibility.Always;
        }
        else
        {
          // In other coordinate modes the editors hold decimal degrees rounded to six places, and
          // the minute editors are hidden.
          distanceEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          distanceRepository.IsFloatValue = true;
          distanceEditItem.EditValue = Math.Round(dLatitude, 6);
          distanceEditItem.EditValueChanged += HandleGeoCoordinatesEdited;

          areaEditItem.Visibility = BarItemVisibility.Never;

          angleEditItem.EditValueChanged -= HandleGeoCoordinatesEdited;
          angleRepository.IsFloatValue = true;
          angleEditItem.EditValue = Math.Round(dLongitude, 6);
          angleEditItem.EditValueChanged += HandleGeoCoordinatesEdited;

          speedEditItem.Visibility = BarItemVisibility.Never;
        }
      }
      else
        unitsSubItem.Enabled = false;

      // -1 or less means no index, which disables the whole submenu and leaves the editor's old
      // value in place.
      if (state.Index > -1)
      {
        geometrySubItem.Enabled = true;
        bufferEditItem.EditValueChanged -= HandleAgrValueChanged;
        bufferEditItem.EditValue = state.Index;
        bufferEditItem.EditValueChanged += HandleAgrValueChanged;
      }
      else
        geometrySubItem.Enabled = false;

      if (state.Ordinal > -1)
      {
        bookmarksSubItem.Enabled = true;
        bookmarkEditItem.EditValueChanged -= HandleAgsValueChanged;
        bookmarkEditItem.EditValue = state.Ordinal;
        bookmarkEditItem.EditValueChanged += HandleAgsValueChanged;
      }
      else
        bookmarksSubItem.Enabled = false;
    }

    private void SetWaitCursor(Cursor cursorNew)
    {
      // isScaleVisible records that the default cursor is already applied. Repeated calls with the
      // default cursor return early, while any other cursor clears the flag and is always applied.
      bool bDefaultSelected = cursorNew == Cursors.Default;

      if (bDefaultSelected)
      {
        if (isScaleVisible)
          return;

        Cursor = cursorNew;
        isScaleVisible = true;

        return;
      }

      isScaleVisible = false;

      Cursor = cursorNew;

    }

    private void ClearLinkContainer()
    {
      // Index 0 is read on every pass, so the loop ends only if removing the item from barManager
      // also drops its link from the container.
      while (((BarLinkContainerItem)layersSubItem)
        .LinksPersistInfo.Count > 0)
      {
        BarItem barItemForRemove = ((BarLinkContainerItem)layersSubItem)
        .LinksPersistInfo[0].Item;

        // The click handler is detached before the item leaves the manager, matching the
        // subscription made in RebuildItemButtons.
        barItemForRemove.ItemClick
          -= new ItemClickEventHandler(HandleTaggedItemClick);

        barManager.Items.Remove(barItemForRemove);

      }
    }


    /// <summary>
    /// The caption shows the count and the slot value, and the value goes in Tag for
    /// HandleTaggedItemClick. For slots {3, 7} and count 2 this gives two buttons tagged 3 and 7,
    /// both with 2 in their captions.
    /// </summary>
    private void RebuildItemButtons(int[] _routePelrimex, int _siblingCount)
    {

      BarItem[] _barItemTemp = new BarItem[_routePelrimex.Length];

      string strSiblings = string.Format("{0}", _siblingCount);

      for (int i = 0; i < _routePelrimex.Length; i++)
      {
        int indexImage = _routePelrimex[i];
        BarButtonItem barButtonTemp =
            new BarButtonItem(barManager,
                  string.Format("    Путь <<{0}>>, [ {1} ]    ", strSiblings,
                     indexImage));

        barButtonTemp.Tag = indexImage;

        _barItemTemp[i] = barButtonTemp;

        barButtonTemp.ItemClick += new ItemClickEventHandler(HandleTaggedItemClick);

      }
      ((BarLinkContainerItem)layersSubItem)
           .AddItems(_barItemTemp);

      // The count passed in, which ApplyMenuState takes from CurrentIndex, is kept on the
      // submenu's Tag.
      layersSubItem.Tag = _siblingCount;

    }



    //Управление отображением сообщений... (по - Типу ошибки, .. )
    private void ShowConstructionError(eErrorConstructionPolygon eEconstructionPolygon,
      string strTextError)
    {
      // DivPix and LessTwoPolygonPoint show fixed titles and ignore strTextError. Only DivTile
      // shows the given text, and any other value shows nothing.
      switch (eEconstructionPolygon)
      {

        case eErrorConstructionPolygon.DivPix:
          ShowObjectPopup(titleErrorWidthPen, titleErrorConstructionPolygon);
          break;

        case eErrorConstructionPolygon.LessTwoPolygonPoint:
          ShowObjectPopup(titleErrorPointsLine, titleErrorConstructionPolygon);
          break;

        case eErrorConstructionPolygon.DivTile:
          ShowObjectPopup(strTextError, titleErrorConstructionPolygon);
          break;
      }
    }

    private void ExecuteReport()
    {
      // A report is only built in single-car mode and needs both Record and Marker; otherwise the
      // method returns silently.
      DrawModeCar drawMode = CarLayerValue.DrawMode;

      if (drawMode != DrawModeCar.OneCar)
        return;

      CarInfoForMap carInfoForMap = CarLayerValue.CarInfo;

      if (carInfoForMap == null || carInfoForMap.Marker == null || carInfoForMap.Record == null)
        return;

      ReportRequest request = new ReportRequest();

      {
        // Both timestamps are converted from UTC to the car's time zone, then put in order so the
        // span's start is never after its end, whichever timestamp is earlier.
        DateTime tFirst = carInfoForMap.Record.Timestamp;
        tFirst = TimeZoneInfo.ConvertTimeFromUtc(tFirst, carInfoForMap.TimeZone);

        DateTime tLast = carInfoForMap.Marker.Timestamp;
        tLast = TimeZoneInfo.ConvertTimeFromUtc(tLast, carInfoForMap.TimeZone);

        request.SelectedTimeSpan = (tFirst > tLast) ? new ReportTimeSpan(tLast, tFirst) : new ReportTimeSpan(tFirst, tLast);
      }


      // Every module that is a time-span selector gets the span first. The device selectors then
      // get SelectDevice.
      Guid[] vs = shell.GetModulesGuidArray(imo => imo is GarraTix.ITimeSpanSelector);

      for (int j = 0; j < vs.Length; j++)
      {
        shell.ExecuteByAnotherProvider
          (request.SetTimeSpan2, vs[j]);
      }

      vs = shell.GetModulesGuidArray(imo => imo is GarraTix.IDeviceSelector);

      for (int j = 0; j < vs.Length; j++)
      {
        shell.ExecuteByAnotherProvider
          (SelectDevice, vs[j]);
      }
    }
    private static void DrawProjectedPoints(object[] points, int nPoints, Bitmap map, MapControl2 mapControl, object mapState, ProgressWorker progressWorker)
    {

      // pointTemp is passed to DrawLabel with zero coordinates, and its Latitude and Longitude
      // after that call serve as the reference for every point.
      GeoClasses.PointDouble pointTemp = new GeoClasses.PointDouble();
      mapControl.DrawLabel(0d, 0d, pointTemp, mapState);

      // Zoom and projection are read once and shared by all points. nPoints is passed through
      // unchanged, while the loop runs over points.Length.
      double zoomLevel = mapControl.GetZoomLevel(mapState);

      MapProjection mapProjection = mapControl.GetProjection(mapState);

      for (int i = 0; i < points.Length; i++)
      {
        object obPoint = points[i];

        CheckedItemHelper.DrawPoint(map, nPoints, obPoint,
            pointTemp.Latitude, pointTemp.Longitude,
            zoomLevel, mapProjection, progressWorker);
      }
    }
    private void ShowMapSelectInfo(string text, bool visible, bool userActive, double latitude, double longitude)
    {
      bool bCon = visible;

      // When visible is false, the text is replaced by the no-data title.
      string strMessage = (bCon) ? text : titleNoData;

      if (userActive)
      {
        // For a user-started selection, the message is a hint at the coordinates, narrowed to
        // float, with its timers switched off. Other selections use a popup.
        ShowHint(null, strMessage, titleMapSelectObject, (float)latitude, (float)longitude);
        SetHintTimers(false);
        return;
      }

      ShowObjectPopup(strMessage, titleMapSelectObject);
    }
    private void AutoSelectMaps(string strError)
    {
      // Once an error is reported, isToolActive is false, so later calls do nothing while it stays
      // false.
      if (!isToolActive)
        return;

      isToolActive = false;
      LogError(strError);
      ShowObjectPopup(strError, titleErrorAutoSelectMaps);
    }
        #endregion Interface
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
