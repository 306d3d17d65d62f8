/*
 * Holds the click and popup handlers for the map module's bar items. Each handler reads the
 * clicked item's check state or Tag, changes settings on mapViewer, then redraws it with
 * ClearPendingSelection and Invalidate, or with IsSelectedMapVisible and Invalidate after a file
 * load. The download and convert tool windows open as owned, non-modal forms when their check item
 * is turned on and close when it is turned off. Their FormClosing handlers can cancel the close
 * after a Yes/No prompt. Otherwise they save the window state into fields for the next open,
 * dispose the form and clear the field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GarraTix;
using GarraTix.Classes;
using GarraTix.UI;
using GarraTix.UI.Extenders;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace JallaDex.UI;

public partial class ucModulMap : ModuleControl
{
    /// <summary>
    /// The item's Tag must hold an AGMapType. Checking the item adds that type, skipping
    /// duplicates, and turns autoCenterItem and filtering on. Unchecking removes the type, and once
    /// the list is empty all three are turned off. For example, with two types enabled, unchecking
    /// one leaves Count at 1 and filtering stays on, while unchecking the last gives Count 0. The
    /// view is redrawn only when LoadSelectedFile returns true.
    /// </summary>
    private void OnMapTypeClicked(object e, ItemClickEventArgs args)
    {
        var item = (BarCheckItem)args.Item;
        AGMapType mapType = (AGMapType)item.Tag;
        // This is a reference to the viewer's own list, so the Add and Remove below change the
        // viewer's enabled types directly.
        List<AGMapType> mapTypes = mapViewer.enabledMapTypes;
        bool isChecked = item.Checked;
        if (isChecked == true)
        {
            if (autoCenterItem.Enabled == false)
            {
                autoCenterItem.Enabled = true;
            }
            if (autoCenterItem.Checked == false)
            {
                // The chained assignment sets the check item and the viewer's filter flag to the
                // same value, true.
                mapViewer.isFilterEnabled = autoCenterItem.Checked = true;
            }
            if ((mapTypes.Contains(mapType) == false))
            {
                mapTypes.Add(mapType);
            }
        }
        else
        {
            // Removing a type that is not in the list does nothing, but the empty check below
            // still runs.
            mapTypes.Remove(mapType);
            if (mapTypes.Count == 0)
            {
                // The assignment runs right to left: Enabled, then Checked, then isFilterEnabled
                // all become false.
                mapViewer.isFilterEnabled = autoCenterItem.Checked = autoCenterItem.Enabled = false;
            }
        }
        if ((LoadSelectedFile() == true))
        {
            mapViewer.IsSelectedMapVisible();
            mapViewer.Invalidate();
        }
    }
    /// <summary>
    /// Copies autoCenterItem's check state into the viewer's filter flag and marks a tool active.
    /// It then redraws the same way as OnMapTypeClicked, only if LoadSelectedFile succeeds.
    /// </summary>
    private void OnShowLabelsClicked(object e, ItemClickEventArgs args)
    {
        ucMapViewerArea viewer = mapViewer;
        bool showSymbols = autoCenterItem.Checked;
        viewer.isFilterEnabled = showSymbols;
        mapViewer.isToolActive = true;
        if ((LoadSelectedFile() == true))
        {
            mapViewer.IsSelectedMapVisible();
            mapViewer.Invalidate();
        }
    }
    /// <summary>
    /// Mirrors chpVisibleCheck onto the car layer's visibility and always redraws.
    /// </summary>
    private void OnDrawModeClicked(object e, ItemClickEventArgs args)
    {
        mapViewer.CarSettingsValue.IsVisible = chpVisibleCheck.Checked;
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }
    private void OnDownloadMapClicked(object e, ItemClickEventArgs args)
    {
        bool isChecked = ((BarCheckItem)args.Item).Checked;
        if (isChecked == true)
        {
            // A new instance is built on every open, because OnDownloadFormClosing disposes the
            // previous one and sets the field to null.
            downloadMapForm = new DownloadMapForm();
            mapViewer.shell.TranslateForm(downloadMapForm);
            downloadMapForm.AttachShell(mapViewer.shell);
            downloadMapForm.SetSelectedTabIndex(activeIndex);
            downloadMapForm.FormClosing += OnDownloadFormClosing;
            // Point.IsEmpty means X and Y are both 0, so a form last closed exactly at (0,0) is
            // also centered.
            if ((downloadFormLocation.IsEmpty == true))
            {
                downloadMapForm.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                downloadMapForm.StartPosition = FormStartPosition.Manual;
                downloadMapForm.Location = downloadFormLocation;
            }
            // The saved size is applied only when neither dimension is -1.
            if (((downloadFormWidth != -1) && (downloadFormHeight != -1)))
            {
                downloadMapForm.Width = downloadFormWidth;
                downloadMapForm.Height = downloadFormHeight;
            }
            // The bounds go through getCorrectedBounds with BoundsSpecified.Location and the
            // bounds of the screen that shows this control.
            downloadMapForm.Bounds = downloadMapForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
            downloadMapForm.Show(this);
        }
        else
        {
            // Close raises FormClosing, so OnDownloadFormClosing runs and may cancel the close.
            downloadMapForm.Close();
        }
    }
    private void OnDownloadFormClosing(object e, FormClosingEventArgs args)
    {
        // Closing with no prompt happens only when CanDownload returns true. Otherwise the user is
        // asked, and any answer except No calls ResetWorkers and goes on closing.
        bool canDownload = downloadMapForm.CanDownload();
        if (canDownload == false)
        {
            var result = XtraMessageBox.Show(changesDownloadMap, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != System.Windows.Forms.DialogResult.No)
            {
                downloadMapForm.ResetWorkers();
            }
            else
            {
                // On No, the close is cancelled and the method returns early, so the form and the
                // saved state stay as they are and alertSoundItem is set back to checked.
                alertSoundItem.Checked = true;
                args.Cancel = true;
                return;
            }
        }
        // The tab index, size and location are captured before Dispose so that the next
        // OnDownloadMapClicked can restore them.
        activeIndex = downloadMapForm.GetSelectedTabIndex();
        downloadFormWidth = downloadMapForm.Width;
        downloadFormHeight = downloadMapForm.Height;
        downloadFormLocation = downloadMapForm.Location;
        alertSoundItem.Checked = false;
        downloadMapForm.Dispose();
        downloadMapForm = null;
    }
    private void OnConvertMapClicked(object e, ItemClickEventArgs args)
    {
        bool isChecked = ((BarCheckItem)args.Item).Checked;
        if (isChecked == true)
        {
            // Unlike the download form, only the location is restored here, not the size. The form
            // gets the current map name, shell, POI layer, class index names and culture before it
            // is shown.
            convertVectorMapForm = new ConvertVectorMapForm();
            mapViewer.shell.TranslateForm(convertVectorMapForm);
            convertVectorMapForm.DefaultKey = CurrentMapName;
            convertVectorMapForm.AppShell = mapViewer.shell;
            convertVectorMapForm.MapConverter = mapViewer.PoiLayer;
            convertVectorMapForm.ClassIndexNames = ClassIndexEntries;
            convertVectorMapForm.DefaultCultureName = cultureName;
            convertVectorMapForm.FormClosing += OnConvertFormClosing;
            if ((convertFormLocation.IsEmpty == true))
            {
                convertVectorMapForm.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                convertVectorMapForm.StartPosition = FormStartPosition.Manual;
                convertVectorMapForm.Location = convertFormLocation;
            }
            convertVectorMapForm.Bounds = convertVectorMapForm.Bounds.getCorrectedBounds(BoundsSpecified.Location, Screen.GetBounds(this));
            convertVectorMapForm.Show(this);
        }
        else
        {
            convertVectorMapForm.Close();
        }
    }
    private void OnConvertFormClosing(object e, FormClosingEventArgs args)
    {
        // If a conversion is still running, the user is asked. No cancels the close and re-checks
        // convertFormItem; any other answer detaches the worker events and lets the close go on.
        bool isIdle = convertVectorMapForm.IsConversionIdle();
        if (isIdle == false)
        {
            var result = XtraMessageBox.Show(changesConvertingMap, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != System.Windows.Forms.DialogResult.No)
            {
                convertVectorMapForm.DetachWorkerEvents();
            }
            else
            {
                convertFormItem.Checked = true;
                args.Cancel = true;
                return;
            }
        }
        convertFormLocation = convertVectorMapForm.Location;
        // DefaultKey is read back so that a key changed in the form becomes CurrentMapName for the
        // next open.
        CurrentMapName = convertVectorMapForm.DefaultKey;
        convertFormItem.Checked = false;
        convertVectorMapForm.Dispose();
        convertVectorMapForm = null;
    }
    private void OnRouteEditClicked(object e, ItemClickEventArgs args)
    {
        bool isChecked = routeEditItem.Checked;
        RouteLayer routeLayer = mapViewer.TrackSettingsValue;
        // The route layer's visibility and active flag both follow routeEditItem's check state.
        routeLayer.IsVisible = mapViewer.TrackSettingsValue.IsActive = isChecked;
        if ((isChecked == true))
        {
            if ((this.mapViewer.IsEditingBlocked(mapViewer.TrackSettingsValue) == true))
            {
                // The popup only informs the user; the history and distance items are still shown
                // below even when editing is blocked.
                ShowPopupText(strRouteEditingUnavailable, args.Link);
            }
            historyMenu.Visibility = BarItemVisibility.Always;
            distanceStatus.Visibility = BarItemVisibility.Always;
            distanceStatus.Caption = RouteLayer.ResourceKey;
            mapViewer.UpdateNameItemSecondary();
            if ((mapViewer.TrackSettingsValue.CanPan() == true))
            {
                mapViewer.ClearPendingSelection();
                mapViewer.Invalidate();
            }
        }
        else
        {
            // Turning editing off hides progressEditItem as well, which the checked branch never
            // shows.
            progressEditItem.Visibility = historyMenu.Visibility = distanceStatus.Visibility = BarItemVisibility.Never;
            if ((mapViewer.TrackSettingsValue.IsEditable() == true))
            {
                mapViewer.ClearPendingSelection();
                mapViewer.Invalidate();
            }
        }
    }
    /// <summary>
    /// The item's Tag must hold a RouteMode, and the view is redrawn only when SetRouteMode reports
    /// a change.
    /// </summary>
    private void OnRouteModeClicked(object e, ItemClickEventArgs args)
    {
        var item = (BarCheckItem)args.Item;
        RouteMode routeMode = (RouteMode)(item.Tag);
        if (this.mapViewer.TrackSettingsValue.SetRouteMode(routeMode, mapViewer.MapSource) == true)
        {
            mapViewer.ClearPendingSelection();
            mapViewer.Invalidate();
        }
    }
    /// <summary>
    /// The item's Tag must hold an EditMode, and the view is redrawn only when SetMode returns
    /// true.
    /// </summary>
    private void OnRouteFilterClicked(object e, ItemClickEventArgs args)
    {
        var item = (BarCheckItem)args.Item;
        EditMode editMode = (EditMode)(item.Tag);
        if (this.mapViewer.RouteSettingsValue.SetMode(editMode) == true)
        {
            mapViewer.ClearPendingSelection();
            mapViewer.Invalidate();
        }
    }
    /// <summary>
    /// Only stores alwaysCenterCheck's state in displayToggled and triggers no redraw.
    /// </summary>
    private void OnDisplayToggled(object e, ItemClickEventArgs args)
    {
        displayToggled = alwaysCenterCheck.Checked;
    }
    /// <summary>
    /// Choosing a geofence view first forces the car layer visible. If the mode is unchanged, the
    /// view is redrawn only when that visibility was just switched on; otherwise SetGeoFenceMode
    /// handles the change.
    /// </summary>
    private void OnGeoFenceClicked(object e, ItemClickEventArgs args)
    {
        bool needsRedraw = false;
        if (chpVisibleCheck.Checked == false)
        {
            mapViewer.CarSettingsValue.IsVisible = chpVisibleCheck.Checked = true;
            needsRedraw = true;
        }
        var mode = (ModeViewGeoFence)(((BarCheckItem)args.Item).Tag);
        if (mapViewer.CarSettingsValue.ViewMode == mode)
        {
            if ((needsRedraw == true))
            {
                mapViewer.ClearPendingSelection();
                mapViewer.Invalidate();
            }
        }
        else
        {
            SetGeoFenceMode(mode, true);
        }
    }
    private void OnVehicleModeClicked(object e, ItemClickEventArgs args)
    {
        var item = (BarCheckItem)args.Item;
        ModeViewVehicle modeViewVehicle = (ModeViewVehicle)(item.Tag);
        SetVehicleMode(modeViewVehicle, true);
    }
    /// <summary>
    /// Runs each time the menu opens, so the enabled states follow the viewer's current state.
    /// </summary>
    private void OnMenuPopup(object e, EventArgs args)
    {
        downloadMenuItem.Enabled = mapViewer.HasBitmap();
        // Conversion stays disabled while backgroundWorker is non-null, whatever IsMapReady
        // returns.
        if ((backgroundWorker == null) == true)
        {
            convertMenuItem.Enabled = mapViewer.IsMapReady();
        }
        else
        {
            convertMenuItem.Enabled = false;
        }
        SecurityLevel commonVectorSecurity = mapViewer.shell.GetMinimumSecurityLevel(ElementType.Module, SettingsType.Copy | SettingsType.Modify, typeof(ucModuleCommonVecMaps));
        SecurityLevel commonInternetSecurity = mapViewer.shell.GetMinimumSecurityLevel(ElementType.Module, SettingsType.Copy | SettingsType.Modify, typeof(ucModuleCommonInternetMaps));
        // The item is enabled when either of the two module types has a minimum Copy or Modify
        // security level other than None.
        internetButtonItem.Enabled = ((commonVectorSecurity != SecurityLevel.None) || (commonInternetSecurity != SecurityLevel.None));
    }
    private void OnRefreshClicked(object e, ItemClickEventArgs args)
    {
        mapViewer.CopyMapToClipboard();
    }
    private void OnOpenFileClicked(object e, ItemClickEventArgs args)
    {
        // The image is saved only when the dialog returns OK; cancelling does nothing.
        if ((this.saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK))
        {
            mapViewer.SaveMapImage(this.saveDialog.FileName);
        }
    }
    private void OnIntervalClicked(object e, ItemClickEventArgs args)
    {
        // Tag must be a boxed int or the cast throws. The value is multiplied by 60000, so a Tag
        // of 5 passes 300000.
        mapViewer.SetRouteMapValue((int)args.Item.Tag * 60000);
    }
    private void OnResetClicked(object e, ItemClickEventArgs args)
    {
        mapViewer.ResetRouteMap();
    }
    private void OnZoomLevelClicked(object e, ItemClickEventArgs args)
    {
        // Tag must be a boxed int, which is passed through unchanged.
        mapViewer.UpdateRouteMapSetting((int)args.Item.Tag);
    }
    private void OnElevationToggled(object e, ItemClickEventArgs args)
    {
        mapViewer.SetElevationVisible(ImportRouteItem.Checked);
    }
    private void OnTrackToggled(object e, ItemClickEventArgs args)
    {
        mapViewer.SetTrackVisible(ImportMapItem.Checked);
    }
    private void OnRouteNameChanging(object e, ChangingEventArgs args)
    {
        // Null or non-string new values are ignored. The change itself is never cancelled here.
        var value = args.NewValue as string;
        if (value != null)
        {
            addressSettings.BeginLoad(value);
        }
    }
    private void OnCommandClicked(object e, ItemClickEventArgs args)
    {
        ApplySelectedMap();
    }
}
