using DevExpress.XtraBars;

namespace JallaDex.UI;

public partial class ucModulMap
{
    // The designer's component the code begins and ends the initialization of; nothing binds to it.
    private System.Windows.Forms.BindingSource bindingSource = new System.Windows.Forms.BindingSource();

    /// <summary>
    /// The code reads the bar items under descriptive names while InitializeComponent creates them
    /// under numbered ones (the items' Ids, in the same order); each name is given its item.
    /// </summary>
    private void JoinDesignerItems()
    {
        mainBar = barTop; bottomBar = barBottom; secondaryBar = barStatusBar;
        dockTop = barDockControlTop; dockBottom = barDockControlBottom; dockLeft = barDockControlLeft; dockRight = barDockControlRight;
        mapFileEdit = cmbAreasList; mapLookUp = cmbAreasListItemList;
        ShowLayerItem = chk4; gridCheck = chk5; LayersMenu = sub8; showLabelsItem = chk9; showNamesItem = chk10;
        zoomInItem = btn13; zoomOutItem = btn14; ViewMenu = sub16;
        showTrafficItem = chk17; showSatelliteItem = chk18; showRoadsItem = chk19; showTerrainItem = chk20; showBorderItem = chk21;
        showCitiesItem = chk22; showRailItem = chk23; showWaterItem = chk24; showForestItem = chk25; showAirportsItem = chk26; showCarsItem = chk27;
        chpVisibleCheck = chk28; hideTrackCheck = chk30; showScaleItem = chk31; printMapItem = btn33; showLegendItem = chk34; displayMenu = sub35;
        refreshTimer = timerSlow; animationTimer = timerFast; infoMapCheck = chk47;
        CoordinateStatus = lbl54; ScaleStatus = lbl56; ZoomStatus = lbl57; CarCountStatus = lbl58; DateStatus = lbl59; timeStatus = lbl60;
        speedStatus = lbl61; routeStatus = lbl62; geofenceStatus = lbl63; mapNameStatus = lbl64; ProgressStatus = lbl65;
        showRouteItem = chk68; rulerCheck = chk69; routeIndexEdit = edt74; progressRepository = repo74; mapViewer = ucMapViewerArea1;
        geoFenceSubItem = sub175; cursorStatus = lbl76; geoFenceEnableItem = chk79; mapListItem = lst80; MeasureItem = chk81;
        hintItem = edt82; zoomTrackBar = repo82; autoCenterItem = chk83; optionsMenu = sub84;
        mapTypeRoadItem = chk85; mapTypeSatelliteItem = chk86; mapTypeHybridItem = chk87; convertFormItem = chk88;
        lastUpdateStatus = lbl90; LocationStatus = lbl91; routeEditItem = chk92; distanceStatus = lbl93; historyMenu = sub96;
        sortNameItem = chk97; sortIdItem = chk98; sortTimeItem = chk99; sortSpeedItem = chk100; alwaysCenterCheck = chk101;
        geoFenceSelectorItem = sub103; addPointItem = chk104; displayPlatesItem = chk105; displayIconsItem = chk106;
        routesMenu = sub107; downloadMenuItem = sub108; exportItem = btn109; importItem = btn110; saveDialog = openImageCache;
        ImportMenu = sub111; unitKmItem = chk112; unitMileItem = chk113; unitMeterItem = chk114; unitFootItem = chk115; resetViewItem = btn116;
        ExportMenu = sub117; exportPdfItem = chk118; exportXlsItem = chk119; exportCsvItem = chk120; ImportMapItem = chk121; ImportRouteItem = chk122;
        addressEditItem = edt124; addressCombo = repo124; aboutItem = btn125; helpMenu = sub126;
        helpContentsItem = chk127; helpIndexItem = chk128; helpSearchItem = chk129; helpUpdateItem = chk130; progressItem = lbl131;
        mapMenu = sub132; serviceStartItem = chk133; serviceStopItem = chk134; serviceRestartItem = chk135; followItem = btn136;
        alertSoundItem = chk137; alertPopupItem = chk139; alertEmailItem = chk140; alertLogItem = chk141;
        flyoutPanel = FlyOutPanel; flyoutContainer = FlyoutPanelControl; flyoutLabel = lblHTML; flyoutStatus = lbl142;
        brightnessEditItem = edt143; checkedListEdit = repo143; internetButtonItem = btn144; showDepotItem = chk145; convertMenuItem = sub146;
        addDepotItem = btn147; editDepotItem = btn148; deleteDepotItem = btn149; copyRouteItem = btn150; pasteRouteItem = btn151;
        clearRoutesItem = btn152; refreshMapItem = btn153; centerMapItem = btn154; fitAllItem = btn155; printPreviewItem = btn156;
        showTrucksItem = chk157; showBusesItem = chk158; progressEditItem = edt159; loadProgressRepository = repo159; autoLoadItem = chk160;
        SettingsMenu = sub161; alphaEdit = edt162; opacityTrackRepository = repo162;
        saveSettingsItem = btn163; loadSettingsItem = btn164; resetSettingsItem = btn165; restoreItem = btn166; applyItem = btn167;
        autoRefreshItem = chk168; autoSaveItem = chk169; autoCenterItem2 = chk170; exportItem2 = edt171; marqueeRepository = repo171;
        fourthFlagItem = chk172; reportsMenu = btnToolbarZoomToolCap; opacityEdit = btnToolbarZoomTool; reportDateRepository = trbToolbarZoomTool;
    }

    // Zoom in while the button is held, as OnZoomOutStart zooms out.
    private void btn13_ItemPress(object sender, ItemClickEventArgs e)
    {
        mapViewer.SetZoomLevel(1);
        refreshTimer.Interval = System.Windows.Forms.SystemInformation.KeyboardDelay * 250 + 250;
        refreshTimer.Enabled = true;
    }

    private void RedrawTrack()
    {
        mapViewer.TrackLayerValue.CanZoom();
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }

    // The track layer's options the settings restore and save with these items (LoadSettings).
    private void chk31_CheckedChanged(object sender, ItemClickEventArgs e)
    {
        mapViewer.TrackLayerValue.ShowCarTrail = showScaleItem.Checked;
        RedrawTrack();
    }

    private void chk68_CheckedChanged(object sender, ItemClickEventArgs e)
    {
        mapViewer.TrackLayerValue.ShowStatusMarkers = showRouteItem.Checked;
        RedrawTrack();
    }

    private void chk34_ItemClick(object sender, ItemClickEventArgs e)
    {
        mapViewer.TrackLayerValue.ShowCarMarker = showLegendItem.Checked;
        RedrawTrack();
    }

    private void btnToolbarZoomTool_EditValueChanged(object sender, System.EventArgs e)
    {
        // The edit shows the transparency in percent (LoadSettings).
        mapViewer.TrackLayerValue.CustomOpacity = 1f - (int)opacityEdit.EditValue / 100f;
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }

    private void chk69_CheckedChanged(object sender, ItemClickEventArgs e)
    {
        mapViewer.isAntialiased = rulerCheck.Checked;
        mapViewer.Invalidate();
    }

    private void chk139_ItemClick(object sender, ItemClickEventArgs e)
    {
        mapViewer.CarSettingsValue.AllowEditing = alertPopupItem.Checked;
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }

    private void chk160_ItemClick(object sender, ItemClickEventArgs e)
    {
        SetFollowMode(autoLoadItem.Checked);
        mapViewer.ClearPendingSelection();
        mapViewer.Invalidate();
    }
}
