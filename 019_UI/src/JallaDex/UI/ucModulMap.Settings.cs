/*
 * Receives data pushed in from outside the map module and applies it to the embedded mapViewer and
 * the toolbar controls, covering map selection, zoom index names, shell and culture, common
 * settings, per-user display settings and a selected time on a car's track. InitializeShell has to
 * run before ApplyCommonSettings, because the latter reads mapViewer.shell and its UserDataFolder
 * to resolve the tile cache folder. The settings methods collect whether anything visible changed
 * and only then force a full redraw. UpdateTimeSpan moves the selected car's marker to the track
 * position at a given time and decides how much of the map to redraw.
 */
using GarraTix;
using GarraTix.UI;
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using JallaDex.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using GeoClasses;
using InternetMaps;

namespace JallaDex.UI;

public partial class ucModulMap : ModuleControl
{
    /// <summary>
    /// Any argument that is not a ClassWithGeneralInformationMap, null included, fails the pattern
    /// match and is ignored.
    /// </summary>
    internal void HandleGeneralInformation(object e)
    {
        if (e is ClassWithGeneralInformationMap info)
        {
            ApplyMapSelection(info);
        }
    }

    /// <summary>
    /// Simulates a click on displayPlatesItem, so its click handler runs exactly as it would for a
    /// user click.
    /// </summary>
    internal void PerformRefreshClick()
    {
        displayPlatesItem.PerformClick();
    }

    internal Guid GetMapId()
    {
        return mapViewer.GetCurrentCarId();
    }

    /// <summary>
    /// The array must be non-empty, since e[0] is read for the hint and a null array throws on
    /// e.Length. Maximum is the last index, so each trackbar position maps to one entry; with 5
    /// names the trackbar runs 0 to 4.
    /// </summary>
    internal void SetIndexNames(classIndexName[] e)
    {
        indexNames = e;
        zoomTrackBar.Maximum = e.Length - 1;
        hintItem.Hint = e[0].name;
    }

    internal void SetInternetServiceParams(InternetServiceMapParam[] e)
    {
        InternetServiceParams = e;
    }

    /// <summary>
    /// Acts only when a car is selected and drawn in OnTrack mode. If the track has no position at
    /// that time, the marker stays where it is. This uses the short MoveMarker overload, which
    /// passes no speed, bearing or satellite data.
    /// </summary>
    internal void UpdateCarPosition(DateTime e)
    {
        CarInfoForMap cl = mapViewer.CarLayerValue.SelectedCar;
        if (cl == null || mapViewer.CarLayerValue.DrawMode != DrawModeCar.OnTrack)
        {
            return;
        }
        LocationRecord cb = mapViewer.TrackLayerValue.GetPositionAt(e);
        if (cb == null)
        {
            return;
        }
        GarraTix.Coordinates ws = cb.Position;
        mapViewer.CarLayerValue.MoveMarker(ws.latitude, ws.longitude, cb.Timestamp, cb.Color, cb.Accuracy);
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }

    /// <summary>
    /// Uses the same guard as UpdateCarPosition. Unless keepReport is set, the report is
    /// regenerated before the position lookup, so it is rebuilt even when no position is found and
    /// the method returns early.
    /// </summary>
    internal void UpdateTimeSpan(DateTime e, bool center, bool keepReport, ReportTimeSpanAndType report)
    {
        CarInfoForMap cl = mapViewer.CarLayerValue.SelectedCar;
        if (cl == null || mapViewer.CarLayerValue.DrawMode != DrawModeCar.OnTrack)
        {
            return;
        }
        if (!keepReport)
        {
            mapViewer.GenerateReport();
        }
        LocationRecord cb = mapViewer.TrackLayerValue.GetPositionAt(e);
        if (cb == null)
        {
            return;
        }
        // Track positions are set to time e before the marker moves, so both layers show the same
        // moment.
        mapViewer.TrackLayerValue.SetCarPositions(e, PositionType.None);
        GarraTix.Coordinates position = cb.Position;
        mapViewer.CarLayerValue.MoveMarker(position.latitude, position.longitude, cb.Speed, cb.Timestamp, e, cb.Bearing, cb.Accuracy, cb.Color, cb.SatelliteCount);
        bool inRange = mapViewer.IsTimeInRange(false);
        bool fileLoaded = LoadSelectedFile();
        if (fileLoaded)
        {
            // Bitmaps are cleared right after a new file loads and before HasBitmap is read, so
            // hasBitmap reflects the state after clearing.
            mapViewer.ClearMapBitmaps();
        }
        bool hasBitmap = mapViewer.HasBitmap();
        bool keepCenter = isDoNotCenterMultitrackMode && mapViewer.TrackLayerValue.HasMultipleCarEntries();
        // The redraw branch is skipped only when nothing loaded, no bitmap exists, keepReport and
        // center are both true and the time is out of range. For example, center=true,
        // keepReport=true, no file, no bitmap and out of range goes to the else branch, which only
        // refreshes the map and closes the report.
        if (fileLoaded || hasBitmap || !keepReport || !center || inRange)
        {
            TripInfo trip = mapViewer.CarLayerValue.SelectedCar.Record.Trip;
            PointDouble corner = GetCornerPoint();
            // Passing !keepCenter means that in multitrack mode with centring disabled, the clamp
            // is asked not to recentre the view.
            bool clamped = TryClampToTrip(position, trip, corner.Longitude, corner.Latitude, !keepCenter);
            bool refresh = true;
            if (center)
            {
                mapViewer.ClearPendingSelection();
                refresh = mapViewer.ShouldRefreshMap(!displayToggled || keepCenter);
                if (keepReport)
                {
                    mapViewer.CarLayerValue.ReportOpen = false;
                }
                else if (!mapViewer.CarLayerValue.ReportOpen)
                {
                    mapViewer.ForceRedraw();
                }
            }
            else if (!mapViewer.CarLayerValue.ReportOpen)
            {
                mapViewer.ForceRedraw();
            }
            // Any of these conditions triggers a redraw request, and the pending selection is
            // cleared before invalidating.
            if (clamped || !center || !keepReport || fileLoaded || !refresh || inRange)
            {
                mapViewer.RequestRedraw();
                mapViewer.ClearPendingSelection();
                mapViewer.Invalidate();
            }
        }
        else
        {
            mapViewer.ClearPendingSelection();
            mapViewer.ShouldRefreshMap(!displayToggled || keepCenter);
            mapViewer.CarLayerValue.ReportOpen = false;
        }
        // Report details are shown only when panel 0 is visible. They use cb, so they describe the
        // position just displayed.
        if (report != null && mapViewer.shell.GetPanelVisibility(0, false))
        {
            mapViewer.DisplayReportInfo(report.type, report.span, report.zone, cb);
        }
    }

    internal void ResetView()
    {
        mapViewer.ForceRedraw();
    }

    /// <summary>
    /// Derives the culture from the shell's two-letter language. The string-table entry is used
    /// instead when the shell is null, no culture or TextInfo is found, or the lookup throws. An
    /// error is logged only when a shell exists to log it. The chosen name then becomes the address
    /// settings' data folder.
    /// </summary>
    internal void InitializeShell(IZennoDor e)
    {
        mapViewer.SetShell(e);
        addressSettings.Shell = e;
        try
        {
            CultureInfo cultureInfo = (e == null) ? null : MapControl2.FindCulture(e.TwoLetterLang);
            if (cultureInfo != null && cultureInfo.TextInfo != null)
            {
                cultureName = cultureInfo.TextInfo.CultureName;
            }
            else
            {
                cultureName = StringTable.Lookup(1655);
            }
        }
        catch (Exception ex)
        {
            cultureName = StringTable.Lookup(1655);
            if (e != null)
            {
                e.Logger.LogError(ex.Message);
            }
        }
        addressSettings.DataFolder = cultureName;
    }

    /// <summary>
    /// The settings object is stored even when null. A null object skips everything except the zoom
    /// menu checks and the dirty flag.
    /// </summary>
    internal void ApplyCommonSettings(setModuleCommon setModuleCommon, bool reload)
    {
        moduleCommon = setModuleCommon;
        if (setModuleCommon != null)
        {
            bool changed = false;
            // The cast throws if mapViewer.shell is not an IZennoDor, so the shell must be
            // set first.
            IZennoDor shell = mapViewer.shell;
            // The cache path is resolved against the user data folder. If it is empty or missing,
            // a subfolder of the user data folder is used and created if absent; creation failures
            // are swallowed. The new path is written back into the settings object as a relative
            // path.
            string cachePath = shell.GetAbsoluteFileName(shell.UserDataFolder, setModuleCommon.cachePath, true);
            if (string.IsNullOrEmpty(cachePath) || !Directory.Exists(cachePath))
            {
                cachePath = Path.Combine(shell.UserDataFolder, StringTable.Lookup(1657));
                try
                {
                    if (!Directory.Exists(cachePath))
                    {
                        Directory.CreateDirectory(cachePath);
                    }
                }
                catch
                {
                }
                setModuleCommon.cachePath = shell.GetRelativeFileName(shell.UserDataFolder, cachePath, true);
            }
            if (mapViewer.RouteMapLayer.LoadMapsForServer(cachePath))
            {
                changed = true;
            }
            mapViewer.RouteMapLayer.Precision = setModuleCommon.numberOfThreadsDownload;
            BackgroundMapPanel.WriteToCache = setModuleCommon.IsEnabledWriteToHdd;
            mapViewer.MapSource.Scale = setModuleCommon.directionMouseWheel;
            mapViewer.MapSource.ZoomLevel = setModuleCommon.stepVectorZoom;
            currentView = setModuleCommon.viewLookUp;
            // Captured before the lists reload, so a change either from or to having external
            // vector maps counts as a change.
            bool hadVectorMaps = mapViewer.HasExternalVectorMaps();
            if (LoadMapLists(setModuleCommon))
            {
                if (mapViewer.HasExternalVectorMaps() || hadVectorMaps)
                {
                    changed = true;
                }
                if (LoadSelectedFile())
                {
                    if (mapViewer.IsSelectedMapVisible() || reload)
                    {
                        changed = true;
                    }
                }
                else
                {
                    // When the selected file did not load and the edit's path is empty or not
                    // among the settings' maps, the current selection is applied instead. A known
                    // path only counts as a change on reload.
                    string fileName = mapFileEdit.EditValue as string;
                    if (string.IsNullOrEmpty(fileName) || FindMapByPath(fileName, setModuleCommon) == null)
                    {
                        if (ApplyCurrentSelection())
                        {
                            changed = true;
                        }
                    }
                    else if (reload)
                    {
                        changed = true;
                    }
                }
                // The reload menu is rebuilt only when the map types actually changed and the map
                // source is a car layer.
                if (mapViewer.RouteMapLayer.SetMapTypes(internetLayerIndices.ToArray()) && mapViewer.MapSource.IsCarLayer)
                {
                    mapViewer.RouteMapLayer.UpdateReloadMenu(this);
                    changed = true;
                }
            }
            else
            {
                // With no map lists, any loaded map is unloaded, the status is cleared and the
                // file edit is emptied.
                if (mapViewer.MapSource.IsLoaded())
                {
                    mapViewer.ApplyMapType(AGMapType.None, null, null);
                    UpdateStatusFor(null);
                    changed = true;
                }
                mapFileEdit.EditValue = null;
            }
            if (changed)
            {
                mapViewer.ForceRedraw();
                mapViewer.Invalidate();
            }
        }
        mapViewer.PoiLayer.UpdateZoomMenuChecks(barCheckItems);
        // Set on every call, including calls with null settings.
        isDirty = true;
    }

    /// <summary>
    /// A null argument is ignored. Otherwise each value is copied into the layers. The secondary
    /// bar shows only when the top bar is enabled and infoMapCheck is checked.
    /// </summary>
    internal void ApplyIndividualSettings(setModuleIndividual e)
    {
        if (e == null)
        {
            return;
        }
        isLoadingMap = e.IsPreviousViewGeoFence;
        isDoNotCenterMultitrackMode = e.IsDoNotCenterMultitrackMode;
        autoFitTrack = e.EnableAdjustScale;
        autoFitArea = e.EnableAdjustScaleVehicle;
        enableAdjustScaleGeoFence = e.EnableAdjustScaleGeoFence;
        enableAdjustScaleGeoFences = e.EnableAdjustScaleGeoFences;
        secondaryBar.Visible = e.IsVisibleTopBar && infoMapCheck.Checked;
        mainBar.Visible = e.IsVisibleTopBar;
        bottomBar.Visible = e.IsVisibleBottomBar;
        mapViewer.lineScale = e.factorCursor;
        mapViewer.CarLayerValue.CursorColor = Color.FromArgb(e.cursorColorInt);
        mapViewer.CarLayerValue.TrailCursorIndex = e.indexTrailCursor;
        mapViewer.CarLayerValue.SelectCursorIndex = e.indexSelectCursor;
        mapViewer.CarLayerValue.CaptionSize = e.iTextSizeVehicle;
        mapViewer.CarLayerValue.ShowDirection = e.bDirectionVehicle;
        mapViewer.CarLayerValue.RotateImage = e.bEnableImageRotation;
        mapViewer.CarLayerValue.SelectedImageIndex = e.indexSelectCrIm;
        mapViewer.CarLayerValue.ImageOffsetIndex = e.indexOffsetImage;
        mapViewer.CarLayerValue.ShowMoving = e.bViewMoveVehicle;
        mapViewer.CarLayerValue.ShowOnlyMoving = e.bViewOnlyMoveVehicle;
        mapViewer.CarLayerValue.MovingTime = e.tViewMoveVehicle;
        mapViewer.CarLayerValue.TrailTime = e.timeTrainVehide;
        mapViewer.CarLayerValue.ShowStatuses = e.enabledStatuses;
        mapViewer.CarLayerValue.ShowSerialNumbers = e.enableSerialNumberCar;
        RefreshMapView(e.IsEnabledVehicleFlashing);
        mapViewer.TrackLayerValue.MarkerSize = e.iThicknessTrack;
        mapViewer.TrackLayerValue.UseShadowedText = e.DrawContour;
        mapViewer.TrackLayerValue.ShowIcons = e.enableIndex;
        mapViewer.TrackLayerValue.ShowTrackCircles = e.enableDate;
        mapViewer.TrackLayerValue.ShowPhotoMarkers = e.enableDuration;
        mapViewer.TrackLayerValue.ShowPolygonAreas = e.displayDurationIndexOneLine;
        mapViewer.TrackLayerValue.MaxAlpha = e.levelBackgroundTransparence;
        mapViewer.TrackLayerValue.CanZoom();
        mapViewer.CarSettingsValue.FenceNameStatus = e.geoFenceNameStatus;
        mapViewer.CarSettingsValue.IsSelectable = e.IsChpTextTopMost;
        mapViewer.CarSettingsValue.IsLocked = e.IsDisableOptimalDrawingGfLine;
        mapViewer.CarSettingsValue.MapScale = e.chpSizeFontName;
        // With no map loaded, the background color is just stored. With a map loaded, a different
        // color forces a redraw, while the same color only clears the pending selection. The
        // viewer is invalidated in every case.
        Color background = Color.FromArgb(e.backgroundColorInt);
        if (!mapViewer.MapSource.IsLoaded())
        {
            mapViewer.SetBackgroundColor(background);
        }
        else if (mapViewer.backgroundColor2 != background)
        {
            mapViewer.SetBackgroundColor(background);
            mapViewer.ForceRedraw();
        }
        else
        {
            mapViewer.ClearPendingSelection();
        }
        mapViewer.Invalidate();
    }
}
