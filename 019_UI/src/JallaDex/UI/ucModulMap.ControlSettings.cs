/*
 * Copies map module state between a setModulMap settings object and the module's menu items, edit
 * controls and the map viewer's layers. LoadSettings pushes each stored value into both the
 * matching UI item and the viewer, applies per-layer settings, loads the map lists and picks a map
 * file. It redraws the map only when a step reports a change. SaveSettings writes the state back,
 * reading some values from menu items and others from viewer or layer properties. Both handlers do
 * nothing unless the event carries a setModulMap.
 */
using System.Drawing;
using System.Linq;

using GarraTix;
using GarraTix.UI;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        /// <summary>
        /// The `as` cast gives null for any other settings type, so such events are ignored.
        /// </summary>
        private void LoadSettings(object sender, ControlSettingsEventArgs args) {
            setModulMap settings = args.SettingsObject as setModulMap;
            if (settings == null) {
                return;
            }
            bool needsRedraw = false;

            // The edit shows the complement of the stored alpha while the viewer gets the raw
            // value; a stored 55 shows as 200.
            alphaEdit.EditValue = 255 - settings.alphaExternalVectorMap;
            mapViewer.externalVectorOpacity = settings.alphaExternalVectorMap;
            // One stored flag drives both the item and follow mode. SaveSettings rebuilds it from
            // the car layer's label flag, negated, not from this item.
            autoLoadItem.Checked = settings.IsHideVehicleCaption;
            SetFollowMode(settings.IsHideVehicleCaption);
            addressSettings.Provider = settings.addressMode;
            // The enum's integer value is used directly as the item index.
            addressModeItems[(int)settings.addressMode].Checked = true;
            // The chained assignment gives displayToggled and the check box the same value.
            displayToggled = alwaysCenterCheck.Checked = settings.IsVehicleAlwaysCenter;

            ModeViewVehicle vehicleMode = settings.modeViewVehicle;
            SetVehicleMode(vehicleMode, false);
            alertEmailItem.Checked = settings.IsShowTaskGroupVehicle;
            // Subscribers get the restored check state; with no subscriber the call is skipped.
            if (CheckChanged != null) {
                CheckChanged(alertEmailItem.Checked);
            }
            pointCheckItems[(int)vehicleMode].Checked = true;

            ModeViewGeoFence geoFenceMode = settings.modeViewGeoFence;
            SetGeoFenceMode(geoFenceMode, false);
            displayCheckItems[(int)geoFenceMode].Checked = true;

            RouteMode routeMode = settings.routeMode;
            mapViewer.TrackSettingsValue.RouteMode = routeMode;
            // A mode past the end of the item array still reaches the viewer but leaves no route
            // item checked.
            if ((int)routeMode < routeModeItems.Length) {
                routeModeItems[(int)routeMode].Checked = true;
            }

            // Form positions and sizes are only held in fields here; SaveSettings writes these
            // fields back.
            convertFormLocation = new Point(settings.xConvertVectorMapForm, settings.yConvertVectorMapForm);
            downloadFormLocation = new Point(settings.xDownloadMapForm, settings.yDownloadMapForm);
            downloadFormHeight = settings.HeightDownloadMapForm;
            downloadFormWidth = settings.WidthDownloadMapForm;
            activeIndex = settings.LastTabPageIdxDownload;

            mapViewer.CarSettingsValue.ApplyState(settings.settingsChpLayer);
            mapViewer.CarSettingsValue.AllowEditing = alertPopupItem.Checked = settings.IsEnabledImageChp;
            mapViewer.CarSettingsValue.IsVisible = chpVisibleCheck.Checked = settings.visibleChp;
            mapViewer.TrackSettingsValue.ApplyState(settings.settingsRouteLayer);
            visibilityStore.SetVisibilitySettingStore(settings.arrayPointsTrackInfo);
            // Runs after the visibility store has been filled from settings.
            BuildMenuItems();

            infoMapCheck.Checked = settings.bInfoMap;
            // The secondary bar follows the info map check only while the main bar is shown.
            if (mainBar.Visible) {
                secondaryBar.Visible = infoMapCheck.Checked;
            }

            mapViewer.TrackLayerValue.IsVisible = !settings.bHideTrack;
            hideTrackCheck.Checked = settings.bHideTrack;
            mapViewer.isShellAttached = gridCheck.Checked = settings.SetGrid;
            mapViewer.isAntialiased = rulerCheck.Checked = settings.bDrawRuler;
            mapViewer.TrackLayerValue.ShowCarTrail = showScaleItem.Checked = settings.showTrackPoint;
            mapViewer.TrackLayerValue.ShowStatusMarkers = showRouteItem.Checked = settings.showTrackDirection;
            mapViewer.TrackLayerValue.ShowCarMarker = showLegendItem.Checked = settings.enableDrawTrackStatuses;
            mapViewer.TrackLayerValue.ShowTrackLine = autoRefreshItem.Checked = settings.showTrackStopRadius;
            mapViewer.TrackLayerValue.ShowArrows = autoSaveItem.Checked = settings.IsColorMultiTrack;
            mapViewer.TrackLayerValue.ShowPhotoFrames = autoCenterItem2.Checked = settings.IsDrawPhotoInfo;
            mapViewer.TrackLayerValue.UseTrackColor = settings.UseSystemTrackColor;
            mapViewer.TrackLayerValue.DefaultTrackColor = Color.FromArgb(settings.ValueExtTrackColor);
            mapViewer.TrackLayerValue.UseCustomOpacity = fourthFlagItem.Checked = settings.IsTrackLayerTransparency;
            mapViewer.TrackLayerValue.CustomOpacity = settings.TrackLayerOpacity;
            // Stored opacity becomes a transparency percentage: an opacity of 0.75 gives 0.25,
            // shown as 25. The int cast truncates.
            float transparency = 1f - mapViewer.TrackLayerValue.CustomOpacity;
            opacityEdit.EditValue = (int)(transparency * 100f);

            // The chained assignment sets the viewer's detail limit and the hint edit to the same
            // stored level.
            hintItem.EditValue = mapViewer.levelOfDetailLimit = settings.levelOfDetailsMap;
            GetClassHint(settings.levelOfDetailsMap);
            mapViewer.isFilterEnabled = autoCenterItem.Checked = settings.OnOffSelectionMaps;
            SyncMapTypeChecks(settings.arrayUseTypeMaps);
            ShowLayerItem.Checked = settings.EnableDiseble3D;
            // An out-of-range stored index leaves every 3D type item unchecked.
            if (settings.array3dtypeIndex < geoCheckItems.Length) {
                geoCheckItems[settings.array3dtypeIndex].Checked = true;
            }
            MeasureItem.Checked = settings.hideVmPOI;

            mapViewer.UpdateEditValues();
            // Each layer gets its own stored block: internet settings go to RouteMapLayer, vector
            // settings to PoiLayer and raster settings to TrackMapLayer.
            mapViewer.RouteMapLayer.ApplyLayerSettings(settings.settingsInternetMapLayer);
            mapViewer.PoiLayer.ApplyLayerSettings(settings.settingsVectorMapLayer);
            mapViewer.TrackMapLayer.ApplyLayerSettings(settings.settingsRasterMapLayer);

            // Map types and file selection are tried only when the lists load. The stored file
            // name is tried first and the current selection second. Either success marks a redraw.
            if (LoadMapLists(moduleCommon)) {
                mapViewer.RouteMapLayer.SetMapTypes(internetLayerIndices.ToArray());
                if (TrySelectMapFile(settings.LastMapFileName, moduleCommon)) {
                    needsRedraw = true;
                } else if (ApplyCurrentSelection()) {
                    needsRedraw = true;
                }
            }

            ImportMapItem.Checked = mapViewer.RouteMapLayer.AutoFit;
            ImportRouteItem.Checked = mapViewer.RouteMapLayer.IsVisible;
            // The layer's tile load mode is used directly as the item index.
            mapTypeItems[mapViewer.RouteMapLayer.GetLoadTileMode()].Checked = true;

            // The interval is in milliseconds, so 300000 becomes 5 minutes. The first item is
            // checked as a default, then any item whose Tag equals the minutes is checked. Each
            // Tag must hold a boxed int for the cast.
            int minutes = mapViewer.RouteMapLayer.GetTrafficInterval() / 60000;
            intervalItems[0].Checked = true;
            for (int i = 0; i < intervalItems.Length; i++) {
                if (minutes == (int)intervalItems[i].Tag) {
                    intervalItems[i].Checked = true;
                }
            }

            // If the POI layer does not set the zoom checks itself, only the stored level index is
            // checked and every item is disabled.
            if (!mapViewer.PoiLayer.UpdateZoomMenuChecks(barCheckItems)) {
                for (int i = 0; i < barCheckItems.Length; i++) {
                    barCheckItems[i].Checked = settings.arraylevelIndex == i;
                    barCheckItems[i].Enabled = false;
                }
            }

            // Selecting the 3D type mode can itself require a redraw.
            if (mapViewer.PoiLayer.SelectTypeMode3D(geoCheckItems, ShowLayerItem)) {
                needsRedraw = true;
            }

            // ForceRedraw runs before Invalidate, and only when a step above reported a change.
            if (needsRedraw) {
                mapViewer.ForceRedraw();
                mapViewer.Invalidate();
            }
        }

        /// <summary>
        /// Mirrors LoadSettings. Fields it never writes keep whatever values the settings object
        /// already had.
        /// </summary>
        private void SaveSettings(object sender, ControlSettingsEventArgs args) {
            setModulMap settings = args.SettingsObject as setModulMap;
            if (settings == null) {
                return;
            }

            settings.IsShowTaskGroupVehicle = alertEmailItem.Checked;
            settings.xConvertVectorMapForm = convertFormLocation.X;
            settings.yConvertVectorMapForm = convertFormLocation.Y;
            settings.xDownloadMapForm = downloadFormLocation.X;
            settings.yDownloadMapForm = downloadFormLocation.Y;
            settings.WidthDownloadMapForm = downloadFormWidth;
            settings.HeightDownloadMapForm = downloadFormHeight;
            settings.LastTabPageIdxDownload = activeIndex;
            // Unboxing cast: a null edit value stores null.
            settings.LastMapFileName = (string)mapFileEdit.EditValue;
            settings.SetGrid = gridCheck.Checked;
            settings.bInfoMap = infoMapCheck.Checked;
            settings.EnableDiseble3D = ShowLayerItem.Checked;

            // Only the first checked 3D item is stored. If none is checked, array3dtypeIndex keeps
            // its previous value.
            for (int i = 0; i < geoCheckItems.Length; i++) {
                if (geoCheckItems[i].Checked) {
                    settings.array3dtypeIndex = i;
                    break;
                }
            }

            // Same rule as above for the zoom level items.
            for (int i = 0; i < barCheckItems.Length; i++) {
                if (barCheckItems[i].Checked) {
                    settings.arraylevelIndex = i;
                    break;
                }
            }

            settings.hideVmPOI = MeasureItem.Checked;
            settings.settingsVectorMapLayer = mapViewer.PoiLayer.CreateLayerSettings();
            settings.settingsInternetMapLayer = mapViewer.RouteMapLayer.ToLayerSettings();
            settings.settingsRasterMapLayer = mapViewer.TrackMapLayer.ToLayerSettings();
            settings.AgMapType = mapViewer.MapSource.MapType;
            settings.showTrackPoint = showScaleItem.Checked;
            settings.showTrackDirection = showRouteItem.Checked;
            settings.showTrackStopRadius = autoRefreshItem.Checked;
            settings.bHideTrack = hideTrackCheck.Checked;
            settings.bDrawRuler = rulerCheck.Checked;
            settings.arrayPointsTrackInfo = visibilityStore.GetVisibilitySettingStore();
            settings.enableDrawTrackStatuses = showLegendItem.Checked;
            // The edit value must hold a boxed int or this cast throws.
            settings.levelOfDetailsMap = (int)hintItem.EditValue;
            settings.OnOffSelectionMaps = autoCenterItem.Checked;
            settings.arrayUseTypeMaps = mapViewer.enabledMapTypes.ToArray();
            settings.settingsChpLayer = mapViewer.CarSettingsValue.GetTag();
            settings.settingsRouteLayer = mapViewer.TrackSettingsValue.GetTag();
            settings.visibleChp = mapViewer.CarSettingsValue.IsVisible;
            settings.IsEnabledImageChp = mapViewer.CarSettingsValue.AllowEditing;
            settings.routeMode = mapViewer.TrackSettingsValue.RouteMode;
            settings.IsVehicleAlwaysCenter = alwaysCenterCheck.Checked;
            settings.modeViewVehicle = mapViewer.CarLayerValue.viewMode;
            settings.modeViewGeoFence = mapViewer.CarSettingsValue.ViewMode;
            settings.addressMode = addressSettings.Provider;
            // Stored as a hide flag, so the layer's show flag is negated.
            settings.IsHideVehicleCaption = !mapViewer.CarLayerValue.showLabels;
            settings.alphaExternalVectorMap = mapViewer.externalVectorOpacity;
            settings.IsColorMultiTrack = mapViewer.TrackLayerValue.ShowArrows;
            settings.IsDrawPhotoInfo = mapViewer.TrackLayerValue.ShowPhotoFrames;
            settings.UseSystemTrackColor = mapViewer.TrackLayerValue.UseTrackColor;
            // ToArgb packs the color back into the int that LoadSettings reads with
            // Color.FromArgb.
            settings.ValueExtTrackColor = mapViewer.TrackLayerValue.DefaultTrackColor.ToArgb();
            settings.IsTrackLayerTransparency = mapViewer.TrackLayerValue.UseCustomOpacity;
            settings.TrackLayerOpacity = mapViewer.TrackLayerValue.CustomOpacity;
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base control
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
