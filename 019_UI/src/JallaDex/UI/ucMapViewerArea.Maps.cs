/*
 * Handles the map viewer's context-menu copy of object details, switching between map sources, and
 * picking the most detailed map under the selected car. UpdateCopyDetailsItem stores the item
 * under the cursor in the menu item's Tag, and OnCopyDetailsClick later reads that Tag back.
 * ApplyMapType captures the center and zoom from the old MapSource before replacing it, then
 * restores them on the new one. FindBestMapCandidate scores candidates by level of detail, and it
 * sends a better grid map through gridLayer rather than returning it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GarraTix;
using GeoClasses;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        #region Копирование сведений об объекте

        /// <summary>
        /// Событие вызова контекстного меню копирования сведений об объекте
        /// </summary>
        /// <param name="sender">Представление запроса</param>
        /// <param name="e">Параметры запроса</param>
        private void OnCopyDetailsClick(object sender, ItemClickEventArgs e)
        {
            // Tag is set by UpdateCopyDetailsItem; the as-cast gives null when the Tag was
            // cleared, so the no-data branch below handles it.
            ResourceLookup item = copyDetailsItem2.Tag as ResourceLookup;
            // When MapSource reports the item as the same one, nothing is copied and no popup
            // appears.
            if (MapSource.IsSameItem(item))
                return;

            string text;
            // A null item, an item without details, or empty details text all fall back to
            // titleNoData, so the popup still shows something.
            if (item == null || !item.HasDetails || string.IsNullOrEmpty(item.DetailsText))
                text = titleNoData;
            else
                text = item.DetailsText;

            Clipboard.SetText(text);
            ShowObjectPopup(text, titleMapSelectObject);
        }

        /// <summary>
        /// Обновление пункта контекстного меню для объекта под курсором
        /// </summary>
        /// <param name="sender">Представление запроса</param>
        /// <param name="e">Параметры запроса</param>
        private void UpdateCopyDetailsItem(object sender, EventArgs e)
        {
            // Cursor.Position is in screen coordinates; for example, a control at screen (100,50)
            // with the cursor at (130,70) gives the client point (30,20) used for the lookup.
            Point point = PointToClient(Cursor.Position);
            ResourceLookup item = MapSource.GetCachedItem(point.X, point.Y);

            // With nothing cached at that point, the Tag is cleared so a later click sees null.
            if (item == null)
            {
                copyDetailsItem2.Caption = titleCopyObjectDetailsNotSupported;
                copyDetailsItem2.Tag = null;
                copyDetailsItem2.Enabled = false;
                return;
            }

            if (item.IsReady)
            {
                copyDetailsItem2.Caption = titleCopyObjectDetails;
                copyDetailsItem2.Tag = item;
                copyDetailsItem2.Enabled = true;
            }
            else
            {
                // The item is kept in the Tag while still loading, but the entry stays disabled
                // until this method runs again and finds it ready.
                copyDetailsItem2.Caption = titleCopyObjectDetailsLoading;
                copyDetailsItem2.Tag = item;
                copyDetailsItem2.Enabled = false;
            }
        }

        /// <summary>
        /// Метод вывода сообщения о копировании объекта на карте
        /// </summary>
        /// <param name="message">Сообщение объекта</param>
        /// <param name="title">Тема сообщения</param>
        internal void ShowObjectPopup(string message, string title)
        {
            // Any existing tooltip is hidden first; when MapSource is not loaded, the method stops
            // after hiding it and shows nothing.
            HideTooltip();
            if (!MapSource.IsLoaded())
                return;

            // The hint is anchored at Width - 10 and Height, near the control's bottom-right
            // corner.
            ShowHint(null, message, title, Width - 10, Height);
            SetHintTimers(true);
        }
        #endregion

        #region Наборы карт

        /// <summary>
        /// Инициализация источников карт
        /// </summary>
        internal void ApplyMapType(AGMapType mapType, object storeMaps, ClassWithGeneralInformationMap mapInfo)
        {
            // These calls act on the old source, before the switch below replaces it.
            MapSource.EndDrag();
            MapSource.ResetView();
            if (MapSource.HasData())
                isDirty = false;

            ClearMapBitmaps();

            if (MapSource.IsLoaded())
            {
                // Center and zoom are read from the old source so they can be reapplied after the
                // switch; if it is not loaded, the previous field values are kept.
                centerPoint = MapSource.GetCenter();
                currentZoom = MapSource.GetZoomLevel();
            }

            // The old source's area size is copied to both layers before either may become the new
            // MapSource.
            PoiLayer.AreaWidth = RouteMapLayer.AreaWidth = MapSource.AreaWidth;
            PoiLayer.AreaHeight = RouteMapLayer.AreaHeight = MapSource.AreaHeight;

            // The progress panel is visible only when the requested type is none.
            progressPanel.Visible = mapType == AGMapType.none;

            switch (mapType)
            {
                case AGMapType.Vector:
                    MapSource = PoiLayer;
                    break;
                case AGMapType.Internet:
                    MapSource = RouteMapLayer;
                    break;
                case AGMapType.Raster:
                    MapSource = TrackMapLayer;
                    break;
                default:
                    // Any other type wraps the current source in a new MapControl2 instead of
                    // choosing one of the three layers.
                    MapSource = new MapControl2(MapSource);
                    break;
            }

            // Инициализация текущего семейства карт
            MapSource.SetMap(storeMaps);
            ExternalMapInfo = mapInfo;
            backgroundColor = MapSource.GetBackColor();
            HideTooltip();

            // The zoom is restored only when it is positive, so an unset zero zoom is never
            // applied.
            if (currentZoom > 0d)
                MapSource.SetZoomLevel(currentZoom);
            if (centerPoint != null)
                MapSource.IsInsideRegion(centerPoint.Latitude, centerPoint.Longitude);

            MapSource.CanPan();
            isToolActive = true;
        }

        internal void SetShell(GarraTix.IZennoDor zennoDor)
        {
            // The cast throws InvalidCastException if zennoDor does not also implement
            // GarraTix.UI.IZennoDor.
            shell = (GarraTix.UI.IZennoDor)zennoDor;

            RouteMapLayer.Shell = zennoDor;
            PoiLayer.Shell = zennoDor;
            for (int i = 0; i < mapSlots.Length; i++)
                mapSlots[i].AppShell = (GarraTix.UI.IZennoDor)zennoDor;
        }

        internal void ClearMapSlots()
        {
            // All three layers and every slot release the shell before the field is cleared.
            PoiLayer.ReleaseShell();
            RouteMapLayer.ReleaseShell();
            TrackMapLayer.ReleaseShell();
            for (int i = 0; i < mapSlots.Length; i++)
                mapSlots[i].ReleaseShell();

            shell = null;
        }

        /// <summary>
        /// Уничтожить поток загрузки карт
        /// </summary>
        internal void StopMapLoading()
        {
            MapSource.ResetView();
            // The busy flag is set before cancelling and stays set here; only unshown code could
            // reset it.
            isBackgroundBusy = true;

            if (mapLoadWorker != null)
            {
                // The handlers are removed before cancelling, so a cancelled worker's progress and
                // completion no longer reach this control. Removing with a new delegate works
                // because delegates compare by target and method.
                mapLoadWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(OnRenderCompleted);
                mapLoadWorker.ProgressChanged -= new ProgressChangedEventHandler(OnRenderProgress);
                mapLoadWorker.RequestCancel();
            }

            HideTooltip();
        }
        #endregion

        #region Отображение

        /// <summary>
        /// Изменить масштаб просмотра
        /// </summary>
        /// <param name="zoom">Новый масштаб</param>
        internal void SetZoomLevel(double zoom)
        {
            // When ContainsPoint returns false, the bitmaps, flag and display are left unchanged.
            if (!MapSource.ContainsPoint(zoom, CarLayerValue.selectedCar))
                return;

            // Cached bitmaps are dropped so the next paint, queued by Invalidate, rebuilds them.
            ClearMapBitmaps();
            isMouseWheelActive = true;
            HideTooltip();
            Invalidate();
        }

        internal bool HasBitmap()
        {
            return gridBitmap != null;
        }

        internal bool IsMapReady()
        {
            return MapSource.HasStyles();
        }

        internal void RequestRedraw()
        {
            // Only sets the flag; unlike SetZoomLevel, it does not invalidate the control.
            isMouseWheelActive = true;
        }

        internal void GenerateReport()
        {
            reportGenerator.ClearTimeZone();
        }

        /// <summary>
        /// Вывод сведений о временном интервале отчета в точке на карте
        /// </summary>
        internal void DisplayReportInfo(ReportTimeSpanType spanType, ReportTimeSpan span, TimeZoneInfo timeZone, LocationRecord location)
        {
            // When the generator accepts the new settings, no hint is shown.
            if (reportGenerator.TryUpdateSettings(spanType, span, timeZone, location))
                return;

            HideTooltip();
            if (!MapSource.IsLoaded())
                return;

            PointDouble screenPoint = new PointDouble();
            // DrawObject fills screenPoint, and its Longitude and Latitude are then read as the
            // screen x and y.
            MapSource.DrawObject(location.GeoPosition.latitude, location.GeoPosition.longitude, screenPoint, MapSource.GetOverlay());
            float x = (float)screenPoint.Longitude;
            float y = (float)screenPoint.Latitude;

            string spanTitle = string.Empty;
            // Span types other than these three leave the title empty.
            switch (spanType)
            {
                case ReportTimeSpanType.NoTrip:
                    spanTitle = strSpanTypeNoTrip;
                    break;
                case ReportTimeSpanType.Blind:
                    spanTitle = strSpanTypeBlind;
                    break;
                case ReportTimeSpanType.Park:
                    spanTitle = strSpanTypePark;
                    break;
            }

            // ConvertTimeFromUtc throws ArgumentException when the DateTime's Kind is Local, so
            // the span is expected to hold UTC or unspecified times.
            DateTime begin = TimeZoneInfo.ConvertTimeFromUtc(span.startDateTime, timeZone);
            DateTime end = TimeZoneInfo.ConvertTimeFromUtc(span.endDateTime, timeZone);
            // Start and end are shown on two lines in the same format string.
            string text = begin.ToString(StringTable.Lookup(11026)) + Environment.NewLine + end.ToString(StringTable.Lookup(11026));

            ShowHint(null, text, spanTitle, x, y);
            SetHintTimers(true);
        }

        internal void ClearPendingSelection()
        {
            hasPendingSelection = false;
        }
        #endregion

        #region Выбор карты

        /// <summary>
        /// Поиск наиболее подробной карты, на которой находится выбранный объект
        /// </summary>
        internal MapCandidate FindBestMapCandidate(setModuleCommon modules, List<MapCandidate> candidates)
        {
            MapCandidate bestCandidate = null;
            ClassWithGeneralInformationMap bestMap = null;
            object bestMapObject = null;

            CarInfoForMap car = CarLayerValue.selectedCar;
            CarPosition position = car != null ? car.Record : null;

            // If any of these checks fails, the loop is skipped and bestMapObject stays null for
            // the final IsSelected check.
            if (modules != null && enabledMapTypes.Count > 0 && isFilterEnabled && position != null && candidates.Count > 0)
            {
                ClassWithGeneralInformationMap bestGridMap = null;
                bool noExternalMap = true;
                IntermediateCoordinates coordinates = position.Coordinates;
                bool isOnRoute = !MapSource.IsCarLayer && MapSource.IsOnRoute(coordinates);
                bool vectorEnabled = enabledMapTypes.Contains(AGMapType.Vector);
                bool internetEnabled = enabledMapTypes.Contains(AGMapType.Internet) && !MapSource.IsCarLayer;
                bool rasterEnabled = enabledMapTypes.Contains(AGMapType.Raster);

                for (int i = 0; i < candidates.Count; i++)
                {
                    MapCandidate candidate = candidates[i];
                    // Only the map at each candidate's CurrentIndex is considered.
                    ClassWithGeneralInformationMap mapInfo = candidate.MapInfos[candidate.CurrentIndex];
                    if (mapInfo.LevelOfDetail > levelOfDetailLimit)
                        continue;

                    object mapObject;
                    switch (mapInfo.typeMapFile)
                    {
                        case AGMapType.none:
                            // A successful import of a none-type file does not make a candidate;
                            // it only marks that an external map exists, which later suppresses
                            // the grid map.
                            if (MapControl2.ImportIntermediate(candidate.AbsFileName, coordinates, AutoSelectMaps))
                                noExternalMap = false;
                            continue;
                        case AGMapType.Grid:
                            // The grid map with the highest level of detail wins, and on a tie the
                            // earlier one is kept. Grid maps never become the return value.
                            if (MapControl2.ImportIntermediate(candidate.AbsFileName, coordinates, AutoSelectMaps)
                                && (bestGridMap == null || bestGridMap.LevelOfDetail < mapInfo.LevelOfDetail))
                                bestGridMap = mapInfo;
                            continue;
                        case AGMapType.Vector:
                            mapObject = modules.arrayVectorMaps[mapInfo.IndexArrayHandle].objectMap;
                            if (!vectorEnabled || !PoiLayer.IsIntermediateInMap(mapObject, mapInfo.IndexBorderMap == 2, coordinates))
                                continue;
                            break;
                        case AGMapType.Internet:
                            mapObject = modules.arrayInternetMaps[mapInfo.IndexArrayHandle].objectMap;
                            // Internet maps are checked against the route layer by coordinates
                            // only; the map object is not consulted.
                            if (!internetEnabled || !RouteMapLayer.IsOnRoute(coordinates))
                                continue;
                            break;
                        case AGMapType.Raster:
                            mapObject = modules.arrayRasterMaps[mapInfo.IndexArrayHandle].objectMap;
                            if (!rasterEnabled || !TrackMapLayer.IsInsideBorder(mapObject, mapInfo.IndexBorderMap == 2, coordinates))
                                continue;
                            break;
                        default:
                            continue;
                    }

                    if (bestCandidate != null)
                    {
                        // A later map replaces the best one if it is more detailed or if the best
                        // one is an Internet map. For example, with a vector map at level 3 as
                        // best, a raster map at level 5 replaces it; with an Internet map at level
                        // 7 as best, a vector map at level 2 still replaces it.
                        if (bestMap.LevelOfDetail < mapInfo.LevelOfDetail || bestMap.typeMapFile == AGMapType.Internet)
                        {
                            bestCandidate = candidate;
                            bestMap = mapInfo;
                            bestMapObject = mapObject;
                        }
                    }
                    else
                    {
                        // Only the first accepted map must beat the external map's level of detail
                        // when the position is on the route; later replacements skip this check.
                        if (isOnRoute && ExternalMapInfo != null && ExternalMapInfo.LevelOfDetail >= mapInfo.LevelOfDetail)
                            continue;

                        bestCandidate = candidate;
                        bestMap = mapInfo;
                        bestMapObject = mapObject;
                    }
                }

                // The non-short-circuit & evaluates both sides; the result is the same as with &&.
                if (bestGridMap != null & noExternalMap)
                {
                    if (bestCandidate != null)
                    {
                        // A grid map is passed to gridLayer when it is more detailed than the
                        // chosen map, or when the chosen map is an Internet map. The return value
                        // does not change.
                        if ((bestMap.LevelOfDetail < bestGridMap.LevelOfDetail || bestMap.typeMapFile == AGMapType.Internet)
                            && gridLayer != null)
                            gridLayer.Invoke(bestGridMap);
                    }
                    else if (!(isOnRoute && ExternalMapInfo != null && ExternalMapInfo.LevelOfDetail >= bestGridMap.LevelOfDetail)
                        && gridLayer != null)
                    {
                        gridLayer.Invoke(bestGridMap);
                    }
                }
            }

            // Null is returned both when nothing qualified and when MapSource reports the best map
            // object as already selected.
            if (MapSource.IsSelected(bestMapObject))
                return null;
            return bestCandidate;
        }

        internal bool IsSelectedMapVisible()
        {
            CarInfoForMap car = CarLayerValue.selectedCar;
            CarPosition position = car != null ? car.Record : null;
            // Returns false when there is no selected car or it has no record.
            return position != null && MapSource.IsNearPoint(position.Coordinates);
        }
        #endregion
    }
}
