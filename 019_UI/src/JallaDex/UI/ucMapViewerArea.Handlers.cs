/*
 * Event handlers for a map viewer control: mouse, keyboard and toolbar input is routed to map
 * overlays, the map source, car and track layers, and the settings objects behind the toolbar.
 * Mouse and key events go through the overlay array `mapSlots` from the highest index down. An
 * overlay that consumes an event ends its handling, and an active overlay that does not consume it
 * stops the search. Unconsumed input falls through to `MapSource` or to hit-testing.
 * State-changing paths usually call `ClearPendingSelection` and then `Invalidate`, so the next
 * paint reflects the change. Export handlers write files to a dialog path or the temp folder, and
 * temp files are then opened.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using DevExpress.Utils;
using GeoClasses;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace JallaDex.UI
{
  public partial class ucMapViewerArea : UserControl
  {
    /// <summary>
    /// Sets `isPanning` on every move. When panning is allowed, each overlay's `OnMouseDoubleClick`
    /// is offered the event, and the first overlay returning true consumes it. Otherwise
    /// `MapSource.OnMouseMove` decides whether cached bitmaps are dropped and the map repainted.
    /// </summary>
    private void HandleMapMouseMove(object sender, MouseEventArgs e)
    {
      this.isPanning = true;
      if (this.MapSource.CanPan())
      {
        // Walks slots from the last index to 0. With three slots the order is 2, 1, 0. If slot 2
        // is active and returns false, the loop breaks and slots 1 and 0 never see the event.
        for (int i = this.mapSlots.Length - 1; i > -1; i--)
        {
          MapOverlayBase slot = this.mapSlots[i];
          if (slot.OnMouseDoubleClick(e, this.MapSource))
          {
            // Same reset as the `MapSource` branch below, but map bitmaps are kept and the map
            // source never receives this event.
            this.lastMousePoint = Point.Empty;
            this.HideTooltip();
            this.isMouseWheelActive = true;
            this.ClearPendingSelection();
            base.Invalidate();
            return;
          }
          if (slot.IsActive)
            break;
        }
      }
      // A true result means the map source changed its view, so cached bitmaps are cleared before
      // repainting.
      if (this.MapSource.OnMouseMove(sender, e))
      {
        this.ClearMapBitmaps();
        this.lastMousePoint = Point.Empty;
        this.HideTooltip();
        this.isMouseWheelActive = true;
        base.Invalidate();
      }
      else if (!this.hideTimer.Enabled)
      {
        this.HideTooltip();
      }
    }

    /// <summary>
    /// First offers the press to overlays through `OnMouseMove`, with the same
    /// consume-or-stop-at-active rule. Then it hit-tests overlays and acts on a car, track or
    /// geofence hit; with no hit, it asks the map source for a tooltip. Hover tracking is stopped
    /// first so a pending hover does not fire after the press.
    /// </summary>
    private void HandleMapMouseDown(object sender, MouseEventArgs e)
    {
      this.lastMousePoint = Point.Empty;
      this.hoverTimer.Enabled = false;
      CodeHelper hit = null;
      if (this.MapSource.CanPan())
      {
        for (int i = this.mapSlots.Length - 1; i > -1; i--)
        {
          MapOverlayBase slot = this.mapSlots[i];
          if (slot.OnMouseMove(e, this.MapSource))
          {
            this.ClearPendingSelection();
            base.Invalidate();
            return;
          }
          if (slot.IsActive)
            break;
        }
        // This second pass has no stop at active slots, so any slot can produce the hit; the
        // highest index with a non-null result wins. When panning is not allowed, `hit` stays null
        // and the tooltip path runs.
        for (int i = this.mapSlots.Length - 1; i > -1; i--)
        {
          MapOverlayBase mapObject = this.mapSlots[i];
          hit = mapObject.HitTest(e.X, e.Y, this.lineScale, this.MapSource, mapObject.SecondaryStyle);
          if (hit != null)
            break;
        }
      }
      if (hit != null)
      {
        // For a car that is not the selected one, the map repaints if `IsNearPoint` is true, and
        // in `Current` draw mode the viewer switches to that car's device. Clicking the already
        // selected car instead repaints and stops when `IsNearPoint` is true. Otherwise, in
        // `Current` mode, it selects either the device's DS group or the driver, depending on
        // `IsDSGrouping`.
        if (hit.Kind == HitKind.Car)
        {
          CarInfoForMap car = (CarInfoForMap) hit.Data;
          this.HideTooltip();
          if (this.CarLayerValue.SelectedCar == null || this.CarLayerValue.SelectedCar.CarGuid != car.CarGuid)
          {
            if (this.MapSource.IsNearPoint(car.Record.Location))
              base.Invalidate();
            if (this.CarLayerValue.DrawMode == DrawModeCar.Current)
              ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetCurrentDSGroupOrDevice(car.CarGuid, SourceType.Device);
          }
          else
          {
            if (this.MapSource.IsNearPoint(car.Record.Location))
            {
              base.Invalidate();
              return;
            }
            if (this.CarLayerValue.DrawMode != DrawModeCar.Current)
              return;
            if (((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).IsDSGrouping())
              ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetDSGroupOfCurrentDevice(car.CarGuid);
            else
              ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetCurrentDSGroupOrDevice(car.DriverGuid, SourceType.Device);
          }
          // The car branch leaves `isDirty` unchanged and skips the final repaint below.
          return;
        }
        else if (hit.Kind == HitKind.Track)
        {
          // The track point is looked up at the window's end time; if no record exists there,
          // nothing happens.
          TrackWindow track = (TrackWindow) hit.Data;
          LocationRecord record = this.TrackLayerValue.GetPositionAt(track.EndTime);
          if (record == null)
            return;
          Coordinates cartographicPoint = record.Point;
          // `ModifierKeys` is read at the moment of the press, so Control must be held while
          // clicking.
          if ((ModifierKeys & Keys.Control) == Keys.Control)
          {
            // Control-click only shows point details and sets the viewer's zero entry; it does not
            // move car positions or the current entry.
            this.CarLayerValue.ShowPointInfo(cartographicPoint.latitude, cartographicPoint.longitude, record.Course, record.Altitude, record.Mileage);
            ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetZeroEntry(-1, track.EndTime, PositionType.Time);
          }
          else
          {
            // Plain click moves cars to the window's end time, shows full point details and makes
            // that time the viewer's current entry.
            this.TrackLayerValue.SetCarPositions(track.EndTime, PositionType.Index);
            this.CarLayerValue.ShowPointInfo(cartographicPoint.latitude, cartographicPoint.longitude, record.Speed, record.Course, track.EndTime, record.Satellites, record.Mileage, record.Altitude, record.Address);
            this.IsTimeInRange(false);
            ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetCurrentEntry(-1, track.EndTime, PositionType.Time);
            // `imageLayer` is an optional delegate; the near-point check runs only when it is set
            // and returns true.
            if (this.imageLayer != null && this.imageLayer())
            {
              CarPosition position = this.CarLayerValue.SelectedCar.Record;
              this.MapSource.IsNearPoint(position.Location);
            }
          }
          this.ClearPendingSelection();
          base.Invalidate();
          return;
        }
        else
        {
          // Hit kinds other than car, track and geofence are ignored. The `as` cast makes data of
          // another type end the handler quietly.
          if (hit.Kind != HitKind.GeoFence)
            return;
          MapItemRecord zone = hit.Data as MapItemRecord;
          if (zone == null)
            return;
          ((GarraTix.UI.ModuleProviders.IViewerProvider)this.shell.Viewer).SetCurrentGSGroupOrGeoFence(zone.ParentId);
          return;
        }
      }
      else
      {
        // No hit: if `TryGetTooltip` returns false the handler ends without repainting. A
        // non-empty key shows a hint at the cursor, and a null or empty key hides the tooltip.
        string key;
        if (!this.MapSource.TryGetTooltip(sender, e, out key))
          return;
        if (!string.IsNullOrEmpty(key))
        {
          this.ShowHint(null, key, this.titleMapSelectObject, e.X, e.Y);
          this.SetHintTimers(false);
        }
        else
          this.HideTooltip();
      }
      // Reached only from the tooltip path when `TryGetTooltip` returned true.
      this.isDirty = false;
      base.Invalidate();
    }

    /// <summary>
    /// Handles Alt+Enter, the keypad plus and minus keys, and otherwise passes the key to overlays
    /// with the same consume-or-stop-at-active rule used for the mouse.
    /// </summary>
    private void HandleMapKeyDown(object sender, KeyEventArgs e)
    {
      Keys keyCode = e.KeyCode;
      if (keyCode == Keys.Enter)
      {
        Keys modifiers = e.Modifiers;
        // Modifiers must equal Alt exactly, so Ctrl+Alt+Enter does not match. Plain Enter falls
        // through to the overlay loop.
        if (modifiers == Keys.Alt)
        {
          this.actionCallback?.Invoke();
          e.Handled = true;
          return;
        }
      }
      if (e.KeyCode == Keys.Add)
      {
        // `Keys.Add` and `Keys.Subtract` are the numeric keypad keys; they change the zoom level
        // by +1 and -1.
        this.SetZoomLevel(1.0);
        e.Handled = true;
        return;
      }
      if (e.KeyCode == Keys.Subtract)
      {
        this.SetZoomLevel(-1.0);
        e.Handled = true;
        return;
      }
      for (int i = this.mapSlots.Length - 1; i > -1; i--)
      {
        MapOverlayBase slot = this.mapSlots[i];
        if (slot.OnKeyDown(e, this.MapSource))
        {
          e.Handled = true;
          this.ClearPendingSelection();
          base.Invalidate();
          return;
        }
        if (slot.IsActive)
          break;
      }
    }

    /// <summary>
    /// This and the other one-line item handlers below forward the click to a single settings
    /// method, ignore any result and do not repaint the map.
    /// </summary>
    private void HandleAflItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.UpdateHandles(true);
    }

    private void HandleAfmItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.SetDirty(true);
    }

    private void HandleAfuItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.LoadLayersDeferred(true);
    }

    private void HandleAfvItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.ApplyStyles(true, true);
    }

    private void HandleAfnItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.LoadLayers(true);
    }

    private void HandleAgaItemClick(object sender, ItemClickEventArgs e)
    {
      // Takes the geo object at the car settings' selected index from the track settings and
      // renames it using the text in `nameItemSecondary`. A non-string, non-null `EditValue` makes
      // the cast throw.
      this.CarSettingsValue.RenameObject(this.TrackSettingsValue.GetGeoObjectAt(this.CarSettingsValue.SelectedIndex), (string) this.nameItemSecondary.EditValue, this.TrackSettingsValue.GetDefaultStyle(), true);
    }

    private void HandleAgcItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.SetName((string) this.nameItemPrimary.EditValue);
    }

    private void HandleTaggedItemClick(object sender, ItemClickEventArgs e)
    {
      // Both Tags must hold boxed `int` values and the clicked item must be a `BarButtonItem`. The
      // map repaints only when `UpdateLayers` reports a change.
      if (!this.TrackSettingsValue.UpdateLayers((int) this.layersSubItem.Tag, (int) (e.Item as BarButtonItem).Tag, this.MapSource))
        return;
      this.ClearPendingSelection();
      base.Invalidate();
    }

    private void HandleAmqItemClick(object sender, ItemClickEventArgs e)
    {
      this.TrackSettingsValue.StartRouting(this.MapSource);
    }

    private void HandleAghItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.ChangeSelection(true);
    }

    private void HandleGoToPointClick(object sender, ItemClickEventArgs e)
    {
      // A Tag that is null or not a `PointDouble` makes the click do nothing. Longitude is passed
      // before latitude.
      if (!(this.panToolItem.Tag is PointDouble tag))
        return;
      this.CarSettingsValue.TryCreateObject(true, this.MapSource, tag.Longitude, tag.Latitude);
    }

    private void HandleAgdItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.RebuildAll();
    }

    private void HandleAgeItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.RebuildGeometry();
    }

    private void HandleAdjEditValueChanged(object sender, EventArgs e)
    {
      // `Convert.ToInt32` turns a null `EditValue` into 0 and throws on non-numeric text; the same
      // holds for the other numeric edit handlers below.
      this.CarSettingsValue.CountVertex = Convert.ToInt32(this.carsItem.EditValue);
    }

    private void HandleAgkItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.RefreshPrimaryStyle(true);
    }

    private void HandleAlrEditValueChanged(object sender, EventArgs e)
    {
      this.TrackSettingsValue.routeWidth = Convert.ToInt32(this.opacityEditItem.EditValue);
    }

    private void HandleAgiItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.UpdatePoint(true);
    }

    private void HandleAgmItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.RefreshSecondaryStyle(true);
    }

    /// <summary>
    /// Builds latitude and longitude from the toolbar editors. In `Degrees` mode the two degree
    /// editors are used as they are. In any other mode each degree value gets its minutes editor
    /// divided by 60 added, so 59 and 30 give 59 + 30 / 60 = 59.5.
    /// </summary>
    private void HandleGeoCoordinatesEdited(object sender, EventArgs e)
    {
      ChpEditViewGeoСoordinates tag = (ChpEditViewGeoСoordinates) this.unitsSubItem.Tag;
      double lat;
      double lon;
      if (tag == ChpEditViewGeoСoordinates.Degrees)
      {
        lat = Convert.ToDouble(this.distanceEditItem.EditValue);
        lon = Convert.ToDouble(this.angleEditItem.EditValue);
      }
      else
      {
        lat = Convert.ToDouble(this.distanceEditItem.EditValue);
        double latMinutes = Convert.ToDouble(this.areaEditItem.EditValue);
        lat += latMinutes / 60.0;
        lon = Convert.ToDouble(this.angleEditItem.EditValue);
        double lonMinutes = Convert.ToDouble(this.speedEditItem.EditValue);
        lon += lonMinutes / 60.0;
      }
      // Repaints only when the point was actually added.
      if (!this.CarSettingsValue.TryAddPointAt(lat, lon))
        return;
      this.ClearPendingSelection();
      base.Invalidate();
    }

    private void HandleAgrValueChanged(object sender, EventArgs e)
    {
      int int32 = Convert.ToInt32(this.bufferEditItem.EditValue);
      this.CarSettingsValue.SetContext(int32);
    }

    private void HandleAgsValueChanged(object sender, EventArgs e)
    {
      int int32 = Convert.ToInt32(this.bookmarkEditItem.EditValue);
      this.CarSettingsValue.SetVertexCount(int32);
    }

    private void HandleAhbItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.TryExecuteCommand(true);
    }

    private void HandleAhfItemClick(object sender, ItemClickEventArgs e)
    {
      // `fullExtentItem.Tag` must hold a boxed `Guid`, or the unboxing cast throws.
      Guid gid = (Guid) this.fullExtentItem.Tag;
      this.CarSettingsValue.ShowSetupFor(gid);
    }

    private void HandleOpenFileItemClick(object sender, ItemClickEventArgs e)
    {
      // Cancelling the dialog writes nothing; otherwise the document for the selected index is
      // written to the chosen path.
      if (this.dataSaveDialog.ShowDialog() != DialogResult.OK)
        return;
      this.TrackLayerValue.SaveKmlDocument(this.dataSaveDialog.FileName, this.CarSettingsValue.SelectedIndex);
    }

    private void HandleExportTempFileClick(object sender, ItemClickEventArgs e)
    {
      // The temp file name is the current local time formatted with one looked-up string plus a
      // looked-up suffix. The file is opened only if saving succeeded, and an opening failure is
      // shown in a message box instead of propagating.
      string str2 = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(StringTable.Lookup(11086)) + StringTable.Lookup(11065));
      if (this.TrackLayerValue.SaveKmlDocument(str2, this.CarSettingsValue.SelectedIndex))
      {
        try
        {
          UrlLauncher.OpenUrl(str2);
        }
        catch (Exception ex)
        {
          XtraMessageBox.Show(ex.Message);
        }
      }
    }

    private void HandleImportFileClick(object sender, ItemClickEventArgs e)
    {
      if (this.imageSaveDialog.ShowDialog() != DialogResult.OK)
        return;
      this.TrackLayerValue.ExportTrackReport(this.imageSaveDialog.FileName);
    }

    private void HandleExportTempFileNoAdlClick(object sender, ItemClickEventArgs e)
    {
      // Same temp-file-then-open flow as the KML export above, but writing the track report.
      string str2 = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(StringTable.Lookup(11068)) + StringTable.Lookup(11055));
      if (this.TrackLayerValue.ExportTrackReport(str2))
      {
        try
        {
          UrlLauncher.OpenUrl(str2);
        }
        catch (Exception ex)
        {
          XtraMessageBox.Show(ex.Message);
        }
      }
    }

    private void HandlePanelStatusItemClick(object sender, ItemClickEventArgs e)
    {
      // When `ExecuteAndNotify` returns true nothing more happens; otherwise the popup appears
      // only if panel 0 is visible.
      if (this.CarSettingsValue.ExecuteAndNotify() || !this.shell.GetPanelVisibility(0, false))
        return;
      this.ShowObjectPopup(this.strNoChange, this.saveImageItem.Caption);
    }

    private void HandleResetViewItemClick(object sender, ItemClickEventArgs e)
    {
      this.ExecuteReport();
    }

    private void HandleAhcItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.ApplyStylesToSelection(true);
    }

    private void HandleChooseFolderAhhClick(object sender, ItemClickEventArgs e)
    {
      if (this.folderDialog.ShowDialog() != DialogResult.OK)
        return;
      this.CarSettingsValue.IsPropertyEnabled(this.folderDialog.SelectedPath);
    }

    private void HandleChooseFolderAhiClick(object sender, ItemClickEventArgs e)
    {
      if (this.folderDialog.ShowDialog() != DialogResult.OK)
        return;
      this.CarSettingsValue.ApplyFolderNodes(this.folderDialog.SelectedPath);
    }

    private void HandleValidateFileItemClick(object sender, ItemClickEventArgs e)
    {
      DialogResult result = this.dataSaveDialog.ShowDialog();
      // The error box appears only when a file was chosen and `IsStyleAvailable` returned false
      // for it.
      if (result != DialogResult.OK || this.CarSettingsValue.IsStyleAvailable(this.dataSaveDialog.FileName))
        return;
      XtraMessageBox.Show(this, this.titleError);
    }

    /// <summary>
    /// With no map load worker, this toggles auto-refresh: turning it on sets the timer interval to
    /// 300, and turning it off sets 1500. While a worker exists the toggle can only switch
    /// auto-refresh off. If it is already off, nothing changes and no repaint happens.
    /// </summary>
    private void HandleAutoRefreshToggle(object sender, EventArgs e)
    {
      if (this.mapLoadWorker == null)
      {
        if (this.CarLayerValue.AutoRefresh)
        {
          this.tooltipTimer.Interval = 1500;
          this.CarLayerValue.AutoRefresh = false;
        }
        else
        {
          this.tooltipTimer.Interval = 300;
          this.CarLayerValue.AutoRefresh = true;
        }
        this.ClearPendingSelection();
        base.Invalidate();
      }
      else
      {
        if (!this.CarLayerValue.AutoRefresh)
          return;
        this.tooltipTimer.Interval = 1500;
        this.CarLayerValue.AutoRefresh = false;
        this.ClearPendingSelection();
        base.Invalidate();
      }
    }

    private void HandleCheckGeofenceItemClick(object sender, ItemClickEventArgs e)
    {
      // The entries, or null when there is no view, go to the optional `scaleLayer` callback
      // before the success check. The callback therefore also runs for missing or failed results.
      // The no-error popup needs both success and a visible panel 0.
      Table result = this.CarSettingsValue.GetActiveView();
      Entry[] entries = result == null ? null : result.Entries;
      this.scaleLayer?.Invoke(entries);
      if (result == null || !result.Succeeded)
        return;
      if (this.shell.GetPanelVisibility(0, false))
        this.ShowObjectPopup(this.strCheckingGeofenceNoError, this.zoomToSelectionItem.Caption);
    }

    private void HandleAhmItemClick(object sender, ItemClickEventArgs e)
    {
      this.CarSettingsValue.ShowGeofences(true);
    }

    private void HandleGoToDefaultPointClick(object sender, ItemClickEventArgs e)
    {
      // Same call as `HandleGoToPointClick` but with fixed -1.0 values for both coordinates
      // instead of a point from a Tag.
      this.CarSettingsValue.TryCreateObject(true, this.MapSource, -1.0, -1.0);
    }

    private void HandleAtjCheckedChanged(object sender, ItemClickEventArgs e)
    {
      // The color picker is enabled only while the track's own color is not used, so the two
      // settings cannot both be in effect.
      this.TrackLayerValue.UseTrackColor = this.showLabelsItem.Checked;
      this.colorEditItem.Enabled = !this.TrackLayerValue.UseTrackColor;
    }

    private void HandleColorEditValueChanged(object sender, EventArgs e)
    {
      // `EditValue` must hold a `Color`, or the unboxing cast throws.
      this.TrackLayerValue.DefaultTrackColor = (Color) this.colorEditItem.EditValue;
    }
  }
}
