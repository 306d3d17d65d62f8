/*
 * Adapts a loaded vector map object to the map control base class. It keeps the view state (zoom,
 * pixel offsets, level of detail, 3D mode, selection) and turns it into SettingsVectorMaps for
 * each call into the map. Interactive members read the live fields. GetOverlay freezes them into a
 * private MapState snapshot that the rendering, projection, frame and route members taking an
 * Object receive back. SetMap must supply an IVectorMap first; until then most members return
 * false, null or defaults. Static helpers load, test, save and export map files, keep stored
 * palettes in step with the built-in ones, list palette items, extract objects as KML, and run
 * routing and track matching with cancellation adapters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using GeoClasses;
using KML;
using Maler;
using Maler.SQLite;

internal sealed partial class CheckedItemHelper : MapControl2
{
    /// <summary>
    /// Default projection kept on the instance. LoadMap opens files with the same MERC_1SHORT
    /// value, while GetProjection reports WGS84 when no map is set.
    /// </summary>
    internal MapProjection Projection = MapProjection.MERC_1SHORT;
    internal const String MapExtension = ".mp";
    internal const String AgvExtension = ".agv";
    internal const String AgvPaletteExtension = ".agvp";
    internal const String ShapeExtension = ".shp";
    internal const String MifExtension = ".mif";
    internal Boolean EnableLabels = true;
    internal Boolean EnableGrid = true;
    internal Boolean IsDirty;
    internal TypeSaveMap SaveFormat;
    /// <summary>
    /// Scale handed to the map as MeterPerCentimeter. Refresh recomputes it from the map's length
    /// in meters and its projected pixel width whenever zoom has changed.
    /// </summary>
    private Double meterPerCentimeter = 1;
    /// <summary>
    /// Internal zoom factor put into every SettingsVectorMaps. ContainsPoint multiplies it, while
    /// SetZoomLevel, ProjectPoint and ApplyLayerSettings replace it. It starts different from
    /// lastZoom, so the first Refresh computes meterPerCentimeter.
    /// </summary>
    private Double zoom = 0.01;
    /// <summary>
    /// Zoom recorded by SaveLastPosition; IsComplete and Refresh compare the live zoom against it.
    /// </summary>
    private Double lastZoom = 0.0010;
    /// <summary>
    /// Map currently shown. It is null until SetMap receives an IVectorMap and again after
    /// ReleaseShell, and most members test it first.
    /// </summary>
    private IVectorMap vectorMap;
    /// <summary>
    /// Current 3D display mode, set by SelectTypeMode3D or ApplyLayerSettings; lastMode3D holds the
    /// value SaveLastPosition recorded.
    /// </summary>
    private Maler.TypeMode3D mode3D;
    private Maler.TypeMode3D lastMode3D;
    /// <summary>
    /// Selection state passed into each object pick. TryGetTooltip replaces it with the state the
    /// map returns after a successful pick, so a selection carries over to later picks and into
    /// GetOverlay snapshots.
    /// </summary>
    private Maler.SettingsSelect settingsSelect = new Maler.SettingsSelect();

    /// <summary>
    /// Both constructors mark the control as a vector map and set MinZoom to -1, the value
    /// UpdateZoomMenuChecks leaves alone and shows as the first menu item.
    /// </summary>
    internal CheckedItemHelper(Int32 width, Int32 height) : base(width, height)
    {
        base.MapType = AGMapType.Vector;
        base.MinZoom = -1;
    }
    /// <summary>
    /// Used by CreateCopy, which then copies the private view fields that the base constructor
    /// cannot reach.
    /// </summary>
    internal CheckedItemHelper(MapControl2 pd) : base(pd)
    {
        base.MapType = AGMapType.Vector;
        base.MinZoom = -1;
    }
    #region realization abstract

    /// <summary>
    /// Freezes the live view into a MapState that RenderToBitmap, DrawObject, CreateBorderFrame and
    /// the other Object-taking members receive back. Unlike TryGetTooltip, these settings carry the
    /// 3D mode but no language or external database.
    /// </summary>
    internal override Object GetOverlay()
    {
        MapState local = new MapState();
        local.Settings = new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            typeMode3D = this.mode3D,
            MeterPerCentimeter = this.meterPerCentimeter,
            Zoom = this.zoom,
            levelOfDetail = this.MinZoom,
            abortDrawEvent = null,
            EnableDisableMalerPoi = this.ShowGrid,
            ExternalAbortDelegate = null
        };
        local.Map = this.vectorMap;
        // Settings may be changed later by RenderToBitmap and CalculateRoute. GetItemIndex reads
        // levelOfDetail from this clone, while GetItemCount reads it from Settings.
        local.CachedSettings = (SettingsVectorMaps)local.Settings.Clone();
        // The map is configured with the snapshot settings before the state is returned, so it
        // matches the view that will be rendered.
        local.Map.SetParameters(local.Settings);
        local.Settings.SetSettingsSelect(this.settingsSelect);
        return local;
    }

    /// <summary>
    /// Функция рисования карты.
    /// </summary>
    internal override Object RenderToBitmap(Bitmap param0, Object param1, ProgressWorker param2)
    {
        // Anything that is not a MapState is ignored. Every path returns null; the drawing itself
        // goes into param0.
        MapState local = param1 as MapState;
        if (local == null)
        {
            return null;
        }
        if (param2 != null)
        {
            // Binding the worker's PollProgress lets DrawMap check for abort during a long draw.
            // Without a worker the snapshot's delegate stays as it was.
            local.Settings.ExternalAbortDelegate = new AbortDelegate(param2.PollProgress);
        }
        // The snapshot's OffsetX and OffsetY are the draw origin; the pan offsets travel
        // separately inside Settings as DeltaMouseX and DeltaMouseY.
        local.Map.DrawMap(param0, local.OffsetX, local.OffsetY, local.Settings);
        return null;
    }

    /// <summary>
    /// Функция выбора объектов по координатам.
    /// </summary>
    /// <param name="e">параметр необходимый для выбора</param>
    /// <param name="historyInfoOut">историю по объекту</param>
    /// <returns></returns>
    internal override Boolean TryGetTooltip(Object param0, MouseEventArgs e, out String historyInfoOut)
    {
        historyInfoOut = String.Empty;
        if (vectorMap != null)
        {
            // Object descriptions are requested in the local language only when the shell's
            // two-letter code equals the table string; otherwise English is used.
            Boolean illum = Shell.TwoLetterLang == StringTable.Lookup(17616);
            MapLanguage mapLanguage = illum != false ? MapLanguage.LocalLanguage : MapLanguage.English;
            // Built from the live view rather than a snapshot, with an external database from
            // LoaderSQLite supplying description text.
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                MeterPerCentimeter = meterPerCentimeter,
                Zoom = zoom,
                levelOfDetail = MinZoom,
                EnableDisableMalerPoi = ShowGrid,
                mapLanguage = mapLanguage,
                MapExternalDb = LoaderSQLite.CreateDb(),
                abortDrawEvent = null
            };
            settings.SetSettingsSelect(settingsSelect);

            vectorMap.SetParameters(settings);
            // On a miss the out text is cleared and the previous selection in settingsSelect is
            // kept.
            if (!vectorMap.FunctionSelectingObjects(AreaWidth, AreaHeight, e.X, e.Y, out historyInfoOut, settings))
            {
                historyInfoOut = String.Empty;
                return false;
            }
            // Only a successful pick stores the selection back, so the next pick starts from it.
            settingsSelect = settings.GetSettingsSelect();
            return true;
        }
        historyInfoOut = String.Empty;
        return false;
    }

    /// <summary>
    /// Получить координаты по координатам на экране.
    /// </summary>
    /// <returns>координаты в географической системе координат</returns>
    internal override PointDouble GetCenter()
    {
        // Converts the middle pixel of the control area into a geographic point, using the current
        // pan offsets and zoom. Returns null when no map is set.
        if (vectorMap != null)
        {
            PointDouble screen = new PointDouble();
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                Zoom = zoom
            };
            vectorMap.ScreenToGeo(screen, AreaWidth / 2, AreaHeight / 2, settings);
            return screen;
        }
        return null;
    }

    /// <summary>
    /// Масштабировать карту.
    /// </summary>
    /// <param name="delta">коэффициент масштабирования.</param>
    /// <param name="x">координата по x, вокруг которой производится масштабирование.</param>
    /// <param name="y">координата по y, вокруг которой производится масштабирование.</param>
    /// <param name="interval">флаг, обрабатывать ли параметр delta как интервал масштабирования</param>
    /// <returns>результат выполнения операции</returns>
    internal override Boolean ContainsPoint(Double delta, Double x, Double y, Boolean interval)
    {
        // Scales zoom by (1 + ZoomLevel/100) raised to delta and keeps the map point under pixel
        // (x, y) fixed. With ZoomLevel 10 and delta 2 the factor is 1.1 squared, 1.21.
        if (vectorMap == null)
        {
            return false;
        }
        if (interval)
        {
            // With interval set, delta counts in units of the base Scale, so delta 1 with Scale 3
            // applies the factor three times.
            delta *= Scale;
        }
        double num = zoom;
        zoom *= Math.Pow(1 + ZoomLevel / 100d, delta);
        // Lower bound on zoom; any smaller result is raised to 0.00005.
        if (zoom < 0.000050)
        {
            zoom = 0.000050;
        }
        // A zoom is accepted only below the map's MaxZoomNonPositiveOffset. In that case the pan
        // is rebuilt so that (x, y) stays over the same map point.
        if (zoom < vectorMap.MaxZoomNonPositiveOffset)
        {
            double num2 = zoom;
            // Each offset moves along the line to the pivot by the zoom ratio. With x = 400,
            // PlacementX = 100 and zoom doubled, the result is 400 - 2 × 300 = -200.
            double num3 = x - num2 / num * (x - PlacementX);
            double num4 = y - num2 / num * (y - PlacementY);
            // Rounds half away from zero before truncating, so -199.5 becomes -200 and 199.5
            // becomes 200.
            PanX = (Int32)(num3 > 0 ? num3 + 0.5 : num3 - 0.5);
            PanY = (Int32)(num4 > 0 ? num4 + 0.5 : num4 - 0.5);
            CalculateCenteredPosition(PanX, PanY, ref PlacementX, ref PlacementY);
            return true;
        }
        // At or above the limit an increase is undone. A decrease that still stays at or above the
        // limit keeps the new zoom. Both cases return false and leave the pan unchanged.
        if (zoom > num)
        {
            zoom = num;
        }
        return false;
    }

    internal override void Refresh()
    {
        // Recomputes meterPerCentimeter only when zoom differs from the value SaveLastPosition
        // stored.
        if (vectorMap != null && zoom != lastZoom)
        {
            PointDouble localPoint = new PointDouble();
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };
            // Projecting (MinLat, MaxLng) with zero offsets gives localPoint.Longitude, which is
            // taken as the map's pixel width at this zoom. Meters over that width, times the base
            // InitialZoom, is the new scale: a 50 000 m map 2 000 pixels wide with InitialZoom 1
            // gives 25.
            vectorMap.GeoToScreen(vectorMap.MinLat, vectorMap.MaxLng, localPoint, settings);
            meterPerCentimeter = vectorMap.MapLengthInMeters / localPoint.Longitude * base.InitialZoom;
        }
    }

    /// <summary>
    /// Определяет попадает ли точка на данную карту.
    /// </summary>
    /// <param name="x">координата по x в географической системе координат.</param>
    /// <param name="y">координата по y в географической системе координат.</param>
    /// <returns>вложена ли, на данный участок карты, указанная точка.</returns>
    internal override Boolean IsOnRoute(Double x, Double y)
    {
        if (vectorMap != null)
        {
            // Without ShowLabels the plain containment test decides. Otherwise the settings-aware
            // test runs on the live view: result 1 means inside, 2 defers to the plain test, and
            // any other value means outside.
            if (!ShowLabels)
            {
                return vectorMap.InsideCard(x, y);
            }
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                Zoom = zoom,
                MeterPerCentimeter = meterPerCentimeter,
                levelOfDetail = MinZoom
            };
            vectorMap.SetParameters(settings);
            int num = vectorMap.InsideCard(x, y, settings);
            if (num == 2)
            {
                return vectorMap.InsideCard(x, y);
            }
            return (num == 1);
        }
        return false;
    }

    /// <summary>
    /// Определяет попадает ли точка на данную карту.
    /// </summary>
    /// <param name="coord">координаты точки в формате метасимвольной записи.</param>
    /// <returns>вложена ли, на данный участок карты, указанная точка.</returns>
    internal override Boolean IsOnRoute(IntermediateCoordinates coord)
    {
        // Same three-way decision as the latitude/longitude overload, for a coordinate in
        // IntermediateCoordinates form.
        if (vectorMap != null)
        {
            if (!ShowLabels)
            {
                return vectorMap.InsideCard(coord);
            }
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                Zoom = zoom,
                MeterPerCentimeter = meterPerCentimeter,
                levelOfDetail = MinZoom
            };
            vectorMap.SetParameters(settings);
            int num = vectorMap.InsideCard(coord, settings);
            if (num == 2)
            {
                return vectorMap.InsideCard(coord);
            }
            return (num == 1);
        }
        return false;
    }

    /// <summary>
    /// Определяет попадает ли точка на данную карту.
    /// </summary>
    /// <param name="mapObj">карта</param>
    /// <param name="checkBorder">учитывать ли границы при проверки на попадания</param>
    /// <param name="x">координата по x в географической системе координат</param>
    /// <param name="y">координата по y в географической системе координат</param>
    /// <returns>вложена ли, на данный участок карты, указанная точка</returns>
    internal Boolean IsPointInMap(Object mapObj, Boolean checkBorder, double x, double y)
    {
        // Tests whichever map object is given, not the current one. The bordered check uses a
        // fixed view: zero offsets, zoom 1 and the map's MinMpZoom as level of detail. Results 1
        // and 2 are read as in IsOnRoute.
        IVectorMap vectorMapObj = mapObj as IVectorMap;
        if (vectorMapObj == null)
            return false;
        if (!checkBorder)
            return vectorMapObj.InsideCard(x, y);
        int flag = vectorMapObj.InsideCard(x, y, new SettingsVectorMaps()
        {
            DeltaMouseX = 0,
            DeltaMouseY = 0,
            Zoom = 1d,
            levelOfDetail = vectorMapObj.MinMpZoom
        });
        if (flag == 2)
            return vectorMapObj.InsideCard(x, y);
        return flag == 1;
    }

    /// <summary>
    /// Определяет попадает ли точка на данную карту.
    /// </summary>
    /// <param name="mapObj">карта</param>
    /// <param name="checkBorder">учитывать ли границы при проверки на попадания</param>
    /// <param name="coord">координаты точки в формате метасимвольной записи</param>
    /// <returns>вложена ли, на данный участок карты, указанная точка</returns>
    internal Boolean IsIntermediateInMap(Object mapObj, Boolean checkBorder, IntermediateCoordinates coord)
    {
        // Coordinate-form twin of IsPointInMap, with the same fixed settings.
        IVectorMap vectorMapObj = mapObj as IVectorMap;
        if (vectorMapObj == null)
            return false;
        if (!checkBorder)
            return vectorMapObj.InsideCard(coord);
        int flag = vectorMapObj.InsideCard(coord, new SettingsVectorMaps()
        {
            DeltaMouseX = 0,
            DeltaMouseY = 0,
            Zoom = 1d,
            levelOfDetail = vectorMapObj.MinMpZoom
        });
        if (flag == 2)
            return vectorMapObj.InsideCard(coord);
        return flag == 1;
    }

    internal override Boolean IsInsideRegion(Double latitude, Double longitude)
    {
        // Centres the view on the point when it lies on the map; returns false without a map or
        // for a point off the map.
        if (vectorMap == null) return false;
        if (!IsOnRoute(latitude, longitude)) return false;
        PointDouble point = new PointDouble();
        // The point is projected with zero offsets, so the centring offset is half the area minus
        // its pixel position. AreaWidth 800 and x = 1 000 give PanX = -600.
        vectorMap.GeoToScreen(latitude, longitude, point, new SettingsVectorMaps()
        {
            DeltaMouseX = 0,
            DeltaMouseY = 0,
            Zoom = zoom
        });
        // Pan and placement are set together so drawing and later zoom pivots use the same offset.
        PanX = (Int32)(AreaWidth / 2d - point.Longitude);
        PlacementX = PanX;
        PanY = (Int32)(AreaHeight / 2d - point.Latitude);
        PlacementY = PanY;
        return true;
    }

    /// <summary>
    /// Coordinate-form twin of IsInsideRegion.
    /// </summary>
    internal override Boolean IsInsideRegion(IntermediateCoordinates cord)
    {
        if (vectorMap == null) return false;
        if (!IsOnRoute(cord)) return false;

        PointDouble point = new PointDouble();
        vectorMap.GeoToScreen(cord, point, new SettingsVectorMaps()
        {
            DeltaMouseX = 0,
            DeltaMouseY = 0,
            Zoom = zoom
        });
        PanX = (Int32)(AreaWidth / 2d - point.Longitude);
        PlacementX = PanX;
        PanY = (Int32)(AreaHeight / 2d - point.Latitude);
        PlacementY = PanY;
        return true;
    }

    /// <summary>
    /// Scrolls only when needed. The point is projected with the current offsets; if it already
    /// falls inside the control area, edges included, nothing changes and false is returned.
    /// </summary>
    internal override Boolean IsNearPoint(Double latitude, Double longitude)
    {
        if (vectorMap == null) return false;
        if (!IsOnRoute(latitude, longitude)) return false;
        PointDouble point = new PointDouble();
        vectorMap.GeoToScreen(latitude, longitude, point, new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            Zoom = zoom
        });
        if ((point.Longitude >= 0) &&
            (point.Latitude >= 0) &&
            (point.Latitude <= AreaHeight) &&
            (point.Longitude <= AreaWidth))
        {
            return false;
        }
        // Otherwise the offset moves by the distance from the point to the area centre. PlacementX
        // 100, AreaWidth 800 and x = 1 000 give 100 + 400 - 1 000 = -500. AreaWidth / 2 is integer
        // division here.
        PanX = (Int32)(PlacementX + AreaWidth / 2 - point.Longitude);
        PlacementX = PanX;
        PanY = (Int32)(PlacementY + AreaHeight / 2 - point.Latitude);
        PlacementY = PanY;
        return true;
    }

    /// <summary>
    /// Coordinate-form twin of IsNearPoint.
    /// </summary>
    internal override Boolean IsNearPoint(IntermediateCoordinates cord)
    {
        if (vectorMap == null) return false;
        if (!IsOnRoute(cord)) return false;

        PointDouble point = new PointDouble();
        vectorMap.GeoToScreen(cord, point, new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            Zoom = zoom
        });
        if ((point.Longitude >= 0) &&
            (point.Latitude >= 0) &&
            (point.Latitude <= AreaHeight) &&
            (point.Longitude <= AreaWidth))
        {
            return false;
        }
        PanX = (Int32)(PlacementX + AreaWidth / 2 - point.Longitude);
        PlacementX = PanX;
        PanY = (Int32)(PlacementY + AreaHeight / 2 - point.Latitude);
        PlacementY = PanY;
        return true;
    }

    internal override Size GetMapSize()
    {
        // Uses the same (MinLat, MaxLng) projection as Refresh, with zero offsets, and truncates
        // its x and y into a Size. Returns Size.Empty without a map.
        if (vectorMap != null)
        {
            PointDouble localPoint = new PointDouble();
            SettingsVectorMaps settings = new SettingsVectorMaps()
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };
            vectorMap.GeoToScreen(vectorMap.MinLat, vectorMap.MaxLng, localPoint, settings);
            return new Size((Int32)localPoint.Longitude, (Int32)localPoint.Latitude);
        }
        return Size.Empty;
    }

    internal override void SaveLastPosition()
    {
        // Records every value that IsComplete compares. Base fields serve as storage: TileSize
        // keeps AreaHeight, MaxZoom keeps AreaWidth, IsReady keeps ShowGrid and LastIndex keeps
        // MinZoom.
        LastX = PlacementX;
        LastY = PlacementY;
        TileSize = AreaHeight;
        MaxZoom = AreaWidth;
        IsReady = ShowGrid;
        lastZoom = zoom;
        lastMode3D = mode3D;
        LastIndex = MinZoom;
    }

    internal override Boolean IsComplete()
    {
        // True only while the view is the one SaveLastPosition recorded for the last render.
        return LastX == PlacementX && LastY == PlacementY && TileSize == AreaHeight && MaxZoom == AreaWidth && IsReady == ShowGrid && lastZoom == zoom && lastMode3D == mode3D && LastIndex == MinZoom;
    }

    internal override void SetMap(Object param0)
    {
        // Anything that does not implement IVectorMap clears the map and leaves the control
        // unloaded.
        vectorMap = param0 as IVectorMap;
    }


    internal override Boolean IsSelected(Object obj)
    {
        // Reference comparison with the current map; false when no map is set.
        IVectorMap vectorMapObj = obj as IVectorMap;
        return vectorMapObj != null && vectorMapObj == vectorMap;
    }
    internal override void SetZoomLevel(Double num)
    {
        // ZoomConverter turns the external value into the internal zoom. Without a map, zoom is
        // unchanged.
        if (vectorMap == null) return;
        zoom = vectorMap.ZoomConverter(num);
    }
    internal override Double GetZoomLevel()
    {
        // Reports the scale as GetDegreePerPixel at the current zoom, or 0 without a map.
        if (vectorMap == null) return 0d;
        return vectorMap.GetDegreePerPixel(new SettingsVectorMaps { Zoom = zoom });
    }

    internal override Double GetZoomLevel(Object param0)
    {
        // Same measure taken from a snapshot; param0 must be a MapState.
        MapState param = param0 as MapState;
        return param.Map.GetDegreePerPixel(param.Settings);
    }

    internal override Boolean ContainsPoint(Double delta, CarInfoForMap param1)
    {
        // The control's centre is the default pivot. If the car's recorded position is on the map
        // and strictly inside the visible area, its pixel position becomes the pivot instead. The
        // call passes interval false, so delta is used unscaled.
        double param = (AreaWidth >> 1);
        double param2 = (AreaHeight >> 1);
        SettingsVectorMaps settings = new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            Zoom = zoom
        };
        if (param1 != null && param1.Record != null && this.vectorMap != null
            && IsOnRoute(param1.Record.Position))
        {
            PointDouble point = new PointDouble();
            vectorMap.GeoToScreen(param1.Record.Position, point, settings);

            if ((point.Latitude > 0) &&
                (point.Longitude > 0) &&
                (point.Latitude < AreaHeight) &&
                (point.Longitude < AreaWidth))
            {
                param = point.Longitude;
                param2 = point.Latitude;
            }
        }
        return ContainsPoint(delta, param, param2, false);
    }

    internal override Boolean IsLoaded()
    {
        return this.vectorMap != null;
    }

    internal override Int32 GetItemIndex(Object aVectorMapObj)
    {
        // Reads the level of detail from the clone taken in GetOverlay; the argument must be a
        // MapState that has one.
        return (aVectorMapObj as MapState).CachedSettings.levelOfDetail;
    }

    internal override Int32 GetItemCount(Object param0)
    {
        // Reads the level of detail from the snapshot's working Settings; the argument must be a
        // MapState.
        return (param0 as MapState).Settings.levelOfDetail;
    }

    internal override Boolean TrySetIndex(Int32 num)
    {
        // Always accepted without a range check; UpdateZoomMenuChecks later resets a value outside
        // the map's range.
        base.MinZoom = num;
        return true;
    }
    internal Boolean UpdateZoomMenuChecks(BarCheckItem[] barItems)
    {
        if (vectorMap != null)
        {
            Int32 minZoom = vectorMap.MinMpZoom;
            Int32 maxZoom = vectorMap.MaxMpZoom;
            // Menu item i stands for level i - 1, so item 0 is level -1. A MinZoom outside the
            // map's range, other than -1, is reset to the map's MaxMpZoom.
            if (MinZoom != -1 && (MinZoom < minZoom || MinZoom > maxZoom))
            {
                MinZoom = maxZoom;
            }
            // After the shift, items minZoom+1 to maxZoom+1 are enabled, together with item 0.
            // With levels 2 to 5, items 0 and 3 to 6 are enabled, and MinZoom 4 checks item 5.
            ++minZoom;
            ++maxZoom;
            for (Int32 index = 0; index < barItems.Length; ++index)
            {
                barItems[index].Enabled = index == 0 || (index >= minZoom && index <= maxZoom);
                barItems[index].Checked = false;
            }
            // barItems must hold at least MinZoom + 2 entries; MinZoom -1 checks item 0.
            barItems[MinZoom + 1].Checked = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// получить установленные параметры слоя
    /// </summary>
    /// <returns></returns>
    internal SettingsVectorMapLayer CreateLayerSettings()
    {
        // Packs the view into a layer settings object that ApplyLayerSettings reads back field for
        // field.
        return new SettingsVectorMapLayer()
        {
            Dx = PlacementX,
            Dy = PlacementY,
            Zoom = zoom,
            Level = MinZoom,
            Type3D = mode3D,
            enabledPointers = ShowGrid,
            MnaSm = meterPerCentimeter
        };
    }

    /// <summary>
    /// установить параметры слоя
    /// </summary>
    internal void ApplyLayerSettings(SettingsVectorMapLayer settings)
    {
        if (settings == null) return;
        // Pan and placement are restored together so both drawing and zoom pivots use the saved
        // offset. A null argument changes nothing.
        PlacementX = this.PanX = settings.Dx;
        PlacementY = this.PanY = settings.Dy;
        zoom = settings.Zoom;
        MinZoom = settings.Level;
        mode3D = settings.Type3D;
        ShowGrid = settings.enabledPointers;
        meterPerCentimeter = settings.MnaSm;
    }

    // info: вызывается при смене режимов отображения 3Д объектов
    internal Boolean SelectTypeMode3D(BarCheckItem[] barModes3d, BarCheckItem selectedModeItem)
    {
        // When the chosen item is checked, the first checked item in barModes3d sets the mode. Its
        // Tag must hold a boxed Int32 of a TypeMode3D value, and if none is checked the mode stays
        // as it was. An unchecked choice drops back to 2D. The result is always true.
        if (selectedModeItem.Checked)
        {
            for (Int32 index = 0; index < barModes3d.Length; index++)
            {
                if (barModes3d[index].Checked)
                {
                    this.mode3D = (Maler.TypeMode3D)(Int32)barModes3d[index].Tag;
                    break;
                }
            }
        }
        else
        {
            this.mode3D = Maler.TypeMode3D.Mode2D;
        }
        return true;
    }

    internal override Boolean UpdateMenuCaptions(ucModulMap param0, String[] param1, String[] param2, String[] param3, AGMapType param4)
    {
        if (vectorMap != null)
        {
            // Each bound uses the same table format string: ScaleStatus gets MaxLng,
            // CarCountStatus MaxLat, CoordinateStatus MinLng and ZoomStatus MinLat. ProgressStatus
            // takes param2[3], and DateStatus takes the projection name found via param1.
            param0.ProgressStatus.Caption = param2[3];
            param0.ScaleStatus.Caption = String.Format(StringTable.Lookup(17621), (Object)vectorMap.MaxLng);
            param0.CarCountStatus.Caption = String.Format(StringTable.Lookup(17621), (Object)vectorMap.MaxLat);
            param0.DateStatus.Caption = GetProjectionName(vectorMap.TypeFormatProjection, param1);
            param0.CoordinateStatus.Caption = String.Format(StringTable.Lookup(17621), (Object)vectorMap.MinLng);
            param0.ZoomStatus.Caption = String.Format(StringTable.Lookup(17621), (Object)vectorMap.MinLat);
            // param3 names the routing state: [0] when the map has no graph, [1] for a time-based
            // graph, [2] for any other graph mode.
            param0.LocationStatus.Caption = vectorMap.InsideMapGraph != null ? (vectorMap.InsideMapGraph.FlagTimePath == GetRoutingMode.TimeByRoute ? param3[1] : param3[2]) : param3[0];
            return true;
        }
        return false;
    }

    internal static Object CreateGraphFromMap(Object param0, Boolean param1, ProgressWorker param2)
    {
        // Builds the routing graph at level of detail 0; param1 true asks for a time-based graph,
        // false for a path-based one. param2 must not be null, since its PollProgress is bound
        // directly. Returns null for anything that is not a map.
        IVectorMap vectorMap = param0 as IVectorMap;
        if (vectorMap != null)
        {
            SettingsVectorMaps settingsVectorMaps = new SettingsVectorMaps()
            {
                levelOfDetail = 0
            };
            settingsVectorMaps.ExternalAbortDelegate = new AbortDelegate(param2.PollProgress);
            return vectorMap.CreateGraphFromMap(settingsVectorMaps, param1 ? GetRoutingMode.TimeByRoute : GetRoutingMode.PathByRoute);
        }
        return null;
    }

    internal override MapProjection GetProjection(Object param0)
    {
        return (param0 as MapState).Map.TypeFormatProjection;
    }

    internal override MapProjection GetProjection()
    {
        if (this.vectorMap == null)
            return MapProjection.WGS84;
        return this.vectorMap.TypeFormatProjection;
    }

    #endregion

    #region realization functions

    internal Boolean TryChangeProjection(Object param0, MapProjection param1)
    {
        // Returns false without calling the map when the object is not a map or already uses
        // param1; otherwise returns the map's own result.
        IVectorMap vectorMap = param0 as IVectorMap;
        if (vectorMap != null && vectorMap.TypeFormatProjection != param1)
            return vectorMap.ChangeProjection(param1);
        return false;
    }

    internal static Boolean TryChangePriority(Object param0)
    {
        IVectorMap vectorMap = param0 as IVectorMap;
        // False when param0 is not a map; otherwise the result of ChangePriority.
        return vectorMap != null && vectorMap.ChangePriority();
    }

    /// <summary>
    /// Функция открытия векторной карты.
    /// </summary>
    /// <param name="mapName">имя файла карты</param>
    internal static ByteCodeResolver LoadMap(String mapName)
    {
        // Opens with MERC_1SHORT, the same default as the Projection field.
        return LoadMapWithProjection(mapName, MapProjection.MERC_1SHORT);
    }

    /// <summary>
    /// Функция открытия векторной карты.
    /// </summary>
    /// <param name="mapName">имя файла карты</param>
    /// <param name="mapProjection">требуемая для открытия проекция</param>
    internal static ByteCodeResolver LoadMapWithProjection(String mapName, MapProjection mapProjection)
    {
        ByteCodeResolver result;
        try
        {
            // The loader is chosen from the file name. When none matches, the result carries no
            // map and a message made from the file name and a table string. The projection is set
            // on the loader before CreateMap, and any exception is returned inside the result
            // rather than thrown.
            BaseLoader baseLoader = BaseLoader.LoaderByFileName(mapName);
            if (baseLoader == null)
            {
                result = new ByteCodeResolver(null, Path.GetFileName(mapName) + StringTable.Lookup(17628), null);
            }
            else
            {
                baseLoader.ProjectionVectorMap = mapProjection;
                result = new ByteCodeResolver(baseLoader.CreateMap(mapName, true), String.Empty, null);
            }
        }
        catch (Exception ex)
        {
            result = new ByteCodeResolver(null, ex.Message, ex);
        }
        return result;
    }

    /// <summary>
    /// Определяет попадает ли точка на данную карту.
    /// </summary>
    /// <param name="mapName">имя файла карты</param>
    /// <param name="latitude">координата по y в географической системе координат</param>
    /// <param name="longitude">координата по x в географической системе координат</param>
    /// <param name="errorEvent">получает сообщение об ошибке</param>
    /// <returns>вложена ли, на данный участок карты, указанная точка</returns>
    internal static Boolean FileContainsPoint(String mapName, Double latitude, Double longitude, Action<String> errorEvent)
    {
        try
        {
            // Tests the file through its loader without keeping a map object. An unknown file type
            // returns false silently; an exception returns false after its message goes to
            // errorEvent, when one is given.
            BaseLoader baseLoader = BaseLoader.LoaderByFileName(mapName);
            if (baseLoader != null)
            {
                return baseLoader.InsideCard(mapName, latitude, longitude);
            }
        }
        catch (Exception ex)
        {
            if (errorEvent != null)
            {
                errorEvent(ex.Message);
            }
        }
        return false;
    }

    internal static Boolean FileContainsCoordinates(String mapName, IntermediateCoordinates coord, Action<String> errorEvent)
    {
        // Coordinate-form twin of FileContainsPoint, with the same error handling.
        try
        {
            BaseLoader baseLoader = BaseLoader.LoaderByFileName(mapName);
            if (baseLoader != null)
            {
                return baseLoader.InsideCard(mapName, coord);
            }
        }
        catch (Exception ex)
        {
            if (errorEvent != null)
            {
                errorEvent(ex.Message);
            }
        }
        return false;
    }

    public static Boolean IsSupportedMapFormat(String param0)
    {
        // True when param0 equals any of five table strings. The comparison is ordinal and
        // case-sensitive, so a value differing only in case does not match.
        if (param0 != StringTable.Lookup(17615) && param0 != StringTable.Lookup(17587) && (param0 != StringTable.Lookup(17590) && param0 != StringTable.Lookup(17592)))
            return param0 == StringTable.Lookup(17571);
        return true;
    }

    public static Boolean IsBinaryMapExtension(String param0)
    {
        // True when param0 equals either of two table strings, compared the same way.
        if (param0 != StringTable.Lookup(17574))
            return param0 == StringTable.Lookup(17577);
        return true;
    }

    /// <summary>
    /// Функция сохранения векторной карты.
    /// </summary>
    /// <returns>карта успешно сохранена</returns>
    internal static Boolean SaveMapToFile(String param0, Object param1, Object param2, String param3, Boolean param4)
    {
        // param2 reaches SaveMap as a Graph, or as null when it is anything else. A param1 that is
        // not a map gives false, and so does any exception from SaveMap, which is swallowed.
        IVectorMap vectorMap = param1 as IVectorMap;
        if (null != vectorMap)
        {
            try
            {
                return new BaseLoader().SaveMap(vectorMap, param0, param2 as Graph, param3, param4);
            }
            catch
            {
            }
        }
        return false;
    }

    internal static void EnsurePaletteDefaults(setModuleCommon settings)
    {
        // Each built-in palette is compared with the stored one through PalettesMatch, which also
        // copies stored values into the built-in entries while the types agree. A stored palette
        // that does not match is replaced by an empty array. The settings string is re-serialized
        // only when at least one palette was replaced.
        AllPaletteVectorMaps allPalVectorMaps = AllPaletteVectorMaps.DeserializeObject(settings.paletteVectorMaps);
        Boolean existsChanges = false;

        if (!PalettesMatch(PaletteInfoArray.PolygonePalItems, allPalVectorMaps.paletteVMPolygone))
        {
            allPalVectorMaps.paletteVMPolygone = new classPaletteVectorMaps[0];
            existsChanges = true;
        }

        if (!PalettesMatch(PaletteInfoArray.PolylinePalItems, allPalVectorMaps.paletteVMPolyline))
        {
            allPalVectorMaps.paletteVMPolyline = new classPaletteVectorMaps[0];
            existsChanges = true;
        }

        if (!PalettesMatch(PaletteInfoArray.PointPalItems, allPalVectorMaps.paletteVMPointers))
        {
            allPalVectorMaps.paletteVMPointers = new classPaletteVectorMaps[0];
            existsChanges = true;
        }

        if (existsChanges)
        {
            settings.paletteVectorMaps = AllPaletteVectorMaps.SerializeObject(allPalVectorMaps);
        }
    }
    internal static String GetMapName(Object mapObj)
    {
        // Returns the map's lpMapName, or an empty string for anything that is not a map.
        IVectorMap vectorMapObj = mapObj as IVectorMap;
        if (null != vectorMapObj)
            return vectorMapObj.lpMapName;
        return String.Empty;
    }

    internal static Boolean PalettesMatch(PaletteInfo[] pallete1, classPaletteVectorMaps[] pallete2)
    {
        // Both arrays must have equal length and the same objectTypeInt at each index; two empty
        // arrays match. Matching entries are copied from pallete2 into pallete1 as the loop goes,
        // so a mismatch at index 3 returns false after entries 0 to 2 were already overwritten.
        Int32 len1 = pallete1.Length;
        Int32 len2 = pallete2.Length;

        if (len1 == len2)
        {
            for (Int32 num = 0; num < pallete1.Length && num < pallete2.Length; )
            {
                PaletteInfo pi1 = pallete1[num];
                classPaletteVectorMaps cpv2 = pallete2[num];

                if (pi1.objectTypeInt != cpv2.oTypeInt)
                    return false;

                pi1.objectColor = cpv2.oColor;
                pi1.objectTwoColor = cpv2.oTwoColor;
                pi1.objectWidth = cpv2.oWidth;
                pi1.objectTwoWidth = cpv2.oTwoWidth;
                pi1.objectFontColor = cpv2.oFontColor;
                pi1.objectLayerPriority = cpv2.oLayerPriority;
                pi1.objectlfWeight = cpv2.olfWeight;
                pi1.objectlfItalic = cpv2.olfItalic;
                pi1.objectlfUnderline = cpv2.olfUnderline;
                pi1.objectlfTypeFont = cpv2.olfTypeFont;
                pi1.objectTextSize = cpv2.oTextSize;
                pi1.objectTypeLine = cpv2.oTypeLine;
                pi1.objectTwoTypeLine = cpv2.oTwoTypeLine;
                pi1.objectYesNo = cpv2.oYesNo;
                pi1.objectZoomType = cpv2.oZoomType;
                pi1.objectVisibly = cpv2.oVisibly;
                ++num;
                continue;
            }
            return true;
        }
        return false;
    }

    internal static void CopyPaletteValues(classPaletteVectorMaps[] target, PaletteInfo[] source)
    {
        // Copies in the opposite direction to PalettesMatch, every field including the type, by
        // index. The loop runs over target, so source must be at least as long.
        for (Int32 num = 0; num < target.Length; )
        {
            classPaletteVectorMaps classPalVectorMaps = target[num];
            PaletteInfo paletteInfo = source[num];
            classPalVectorMaps.oTypeInt = paletteInfo.objectTypeInt;
            classPalVectorMaps.oColor = paletteInfo.objectColor;
            classPalVectorMaps.oTwoColor = paletteInfo.objectTwoColor;
            classPalVectorMaps.oWidth = paletteInfo.objectWidth;
            classPalVectorMaps.oTwoWidth = paletteInfo.objectTwoWidth;
            classPalVectorMaps.oFontColor = paletteInfo.objectFontColor;
            classPalVectorMaps.oLayerPriority = paletteInfo.objectLayerPriority;
            classPalVectorMaps.olfWeight = paletteInfo.objectlfWeight;
            classPalVectorMaps.olfItalic = paletteInfo.objectlfItalic;
            classPalVectorMaps.olfUnderline = paletteInfo.objectlfUnderline;
            classPalVectorMaps.olfTypeFont = paletteInfo.objectlfTypeFont;
            classPalVectorMaps.oTextSize = paletteInfo.objectTextSize;
            classPalVectorMaps.oTypeLine = paletteInfo.objectTypeLine;
            classPalVectorMaps.oTwoTypeLine = paletteInfo.objectTwoTypeLine;
            classPalVectorMaps.oYesNo = paletteInfo.objectYesNo;
            classPalVectorMaps.oZoomType = paletteInfo.objectZoomType;
            classPalVectorMaps.oVisibly = paletteInfo.objectVisibly;
            ++num;
        }
    }

    #endregion

    #region realization interface 2d

    internal override void DrawObject(Double latitude, Double longitude, PointDouble point, Object param3)
    {
        // Converts a geographic point to a pixel position with the snapshot's settings, so it
        // agrees with what RenderToBitmap drew for that MapState.
        MapState local = param3 as MapState;
        local.Map.GeoToScreen(latitude, longitude, point, local.Settings);
    }

    internal override void DrawObject(IntermediateCoordinates coord, PointDouble point, Object param2)
    {
        MapState local = param2 as MapState;
        local.Map.GeoToScreen(coord, point, local.Settings);
    }

    internal override void DrawLabel(Double x, Double y, PointDouble point, Object param3)
    {
        // Converts pixel (x, y) into a geographic point written into point, using the snapshot's
        // settings.
        MapState local = param3 as MapState;
        local.Map.ScreenToGeo(point, x, y, local.Settings);
    }

    internal override BorderFrameMap CreateBorderFrame(Single width, Single height)
    {
        // Frame for the live view; the overload below does the same for a snapshot. Returns null
        // without a map.
        if (vectorMap == null)
            return null;
        SettingsVectorMaps settings = new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            Zoom = zoom
        };
        return CalculateBorderFrame(vectorMap, settings, width, height);
    }

    internal override BorderFrameMap CreateBorderFrame(Single width, Single height, Object param2)
    {
        MapState local = param2 as MapState;
        return CalculateBorderFrame(local.Map, local.Settings, width, height);
    }

    /// <summary>
    /// Функция возвращает видимые границы карты.
    /// </summary>
    private BorderFrameMap CalculateBorderFrame(IVectorMap map, SettingsVectorMaps settings, Single width, Single height)
    {
        if (map == null || settings == null)
            return null;
        PointDouble minPoint = new PointDouble();
        PointDouble maxPoint = new PointDouble();
        // mapHeight is the min-latitude pixel row minus the max-latitude one. The view's bottom
        // row (height) is later converted into minPoint, so screen rows count down from the top.
        map.GeoToScreen(map.MinLat, map.MinLng, minPoint, settings);
        map.GeoToScreen(map.MaxLat, map.MaxLng, maxPoint, settings);
        Double mapWidth = maxPoint.Longitude - minPoint.Longitude;
        Double mapHeight = minPoint.Latitude - maxPoint.Latitude;
        // When the map is larger than the view both ways, the frame is the view itself, from
        // bottom-left pixel (0, height) to top-right (width, 0).
        if (height < mapHeight && width < mapWidth)
        {
            map.ScreenToGeo(minPoint, 0d, height, settings);
            map.ScreenToGeo(maxPoint, width, 0d, settings);
            return new BorderFrameMap(minPoint.Latitude, minPoint.Longitude, maxPoint.Latitude, maxPoint.Longitude);
        }
        // When the map is only taller, latitudes come from the view, probed at the map's
        // horizontal centre, and longitudes are the map's full range.
        if (height < mapHeight)
        {
            Double center = (maxPoint.Longitude + minPoint.Longitude) / 2d;
            map.ScreenToGeo(minPoint, center, height, settings);
            map.ScreenToGeo(maxPoint, center, 0d, settings);
            return new BorderFrameMap(minPoint.Latitude, map.MinLng, maxPoint.Latitude, map.MaxLng);
        }
        // Mirror case for a wider map. An 800 × 600 view over a map 2 000 × 400 pixels lands here:
        // the map's latitude range is kept and longitudes come from the view's left and right
        // edges.
        if (width < mapWidth)
        {
            Double center = (maxPoint.Latitude + minPoint.Latitude) / 2d;
            map.ScreenToGeo(minPoint, 0d, center, settings);
            map.ScreenToGeo(maxPoint, width, center, settings);
            return new BorderFrameMap(map.MinLat, minPoint.Longitude, map.MaxLat, maxPoint.Longitude);
        }
        // The whole map fits, so its own bounds are the frame.
        return new BorderFrameMap(map.MinLat, map.MinLng, map.MaxLat, map.MaxLng);
    }

    internal override void EnableToolbarItems(ucModulMap param0)
    {
        param0.ShowLayerItem.Enabled = true;
        param0.ExportMenu.Enabled = false;
        param0.MeasureItem.Enabled = true;
        param0.SettingsMenu.Enabled = false;
        param0.LayersMenu.Enabled = true;
        param0.ImportRouteItem.Enabled = false;
        param0.ImportMenu.Enabled = false;
        param0.ImportMapItem.Enabled = false;
        param0.ViewMenu.Enabled = true;
    }

    /// <summary>
    /// Функция использование подсистемы маршрутизации и создание маршрута
    /// по картографии.
    /// </summary>
    /// <returns>возвращает массив точек маршрута,
    /// либо пустую ссылку в случаи неудачного выполнения</returns>
    internal override RoutingPointDouble[] CalculateRoute(Object param0, Double param1, Double param2, Double param3, Double param4, ProgressWorker param5)
    {
        // Routes on the snapshot's map with its settings and a default SettingsGetRoute. param5
        // must not be null, since its PollProgress is bound as the abort delegate.
        MapState local = param0 as MapState;
        if (local == null)
        {
            return null;
        }
        local.Settings.ExternalAbortDelegate = new AbortDelegate(param5.PollProgress);
        // Coordinates go in as two pairs, each swapped: param2 before param1, and param4 before
        // param3. GetRoutingPoints does the same.
        return local.Map.GetRoutingFromGraphMap(local.Settings, param2, param1, param4, param3, new SettingsGetRoute());
    }

    /// <summary>
    /// Есть ли подсистема маршрутизации.
    /// </summary>
    ///<returns>есть ли подсистема маршрутизации</returns>
    internal override Boolean IsBusy()
    {
        // True exactly when a map is set and has a routing graph attached.
        return vectorMap != null && this.vectorMap.InsideMapGraph != null;
    }

    /// <summary>
    /// Получить копию данного объекта.
    /// </summary>
    /// <returns>копия данного объекта</returns>
    internal override MapControl2 CreateCopy()
    {
        // Copies zoom, scale, 3D mode and the map reference, so both controls share one map
        // object. In the copy, settingsSelect, lastZoom and lastMode3D start from their field
        // defaults.
        return new CheckedItemHelper(this)
        {
            meterPerCentimeter = meterPerCentimeter,
            zoom = zoom,
            mode3D = mode3D,
            vectorMap = vectorMap
        };
    }

    internal static Object ExportMapImage(Bitmap btmImage, Object objMap, Double dblLatitude, Double dblLongitude, Double dblZoom, Boolean blnZoomLevel, BorderFrameMap param6, out Color colorImage, Boolean blnIndent, float fltDPI, Boolean blnEnableDisableMalerPoi)
    {
        // Renders a map into btmImage, either fitted to param6's frame or around a centre at a
        // given zoom. Returns a MapState for the drawn image, or null when nothing was drawn.
        // colorImage is always black.
        Double minLat, minLng, maxLat, maxLng;
        Double zoomMap = 0d;
        colorImage = Color.Black;
        // Without a frame all four bounds are 0, which the next test treats as having no frame.
        if (param6 != null)
        {
            minLat = param6.minLat;
            minLng = param6.minLng;
            maxLat = param6.maxLat;
            maxLng = param6.maxLng;
        }
        else
        {
            minLat = 0d;
            minLng = 0d;
            maxLat = 0d;
            maxLng = 0d;
        }
        // Work starts only for a map object with either a positive dblZoom or a frame of non-zero
        // extent on both axes.
        if ((((dblZoom > 0) || ((minLat != maxLat) && (minLng != maxLng)))) && (objMap is IVectorMap vectorMapObj))
        {
            PointDouble screen = new PointDouble();
            if ((minLat != maxLat) && (minLng != maxLng))
            {
                Double x; // Height * 0.95;
                Double y; // Width * 0.95;
                // With blnIndent the fit area is 95 % of the image on each side, so a 1 000 × 800
                // bitmap is fitted into 950 × 760. x carries the height and y the width, matching
                // CalculateFitZoom's parameter order.
                if (blnIndent)
                {
                    x = btmImage.Height - btmImage.Height * 0.05;
                    y = btmImage.Width - btmImage.Width * 0.05;
                }
                else
                {
                    x = btmImage.Height;
                    y = btmImage.Width;
                }
                zoomMap = CalculateFitZoom(vectorMapObj, minLat, maxLat, x, minLng, maxLng, y);
                // The MaxValue sentinel means neither axis gave a zoom; zoomMap 0 then skips
                // drawing. Otherwise the centre is replaced by the frame's centre at the fitted
                // zoom.
                if (zoomMap == double.MaxValue)
                {
                    zoomMap = 0d;
                }
                else
                {
                    PointDouble point = CalculateCenter(vectorMapObj, minLat, maxLat, minLng, maxLng, zoomMap);
                    dblLatitude = point.Latitude;
                    dblLongitude = point.Longitude;
                }
            }
            else
            {
                if (blnZoomLevel)
                {
                    // With no frame and blnZoomLevel set, dblZoom is already a value for
                    // ZoomConverter.
                    zoomMap = vectorMapObj.ZoomConverter(dblZoom);
                }
                else
                {
                    // Otherwise dblZoom is a span. Half of it goes to GetNewGeoPoint90 and
                    // GetNewGeoPoint270 around the centre. The longitude difference of the two
                    // results, divided by the image width, gives longitude per pixel for
                    // ZoomConverter. A non-positive difference leaves zoomMap non-positive, and
                    // nothing is drawn.
                    dblZoom /= 2d;
                    Mathematics.GetNewGeoPoint90(dblLatitude, dblLongitude, dblZoom, screen);
                    zoomMap = screen.Longitude;
                    Mathematics.GetNewGeoPoint270(dblLatitude, dblLongitude, dblZoom, screen);
                    zoomMap -= screen.Longitude;
                    zoomMap /= btmImage.Width;
                    if (zoomMap > 0)
                    {
                        zoomMap = vectorMapObj.ZoomConverter(zoomMap);
                    }
                }
            }
            // Drawing also requires the centre to lie inside the map.
            if ((zoomMap > 0) && (vectorMapObj.InsideCard(dblLatitude, dblLongitude)))
            {
                Single resHor = -1;
                Single resVer = btmImage.HorizontalResolution;
                Single resVert = btmImage.VerticalResolution;
                // When the requested DPI exceeds the bitmap's horizontal resolution, the bitmap is
                // raised to it for the draw, and the map gets the ratio as multiplier: 300 over 96
                // gives 3.125. Otherwise the multiplier stays -1.
                if (fltDPI > resVer)
                {
                    resHor = fltDPI / resVer;
                    btmImage.SetResolution(fltDPI, fltDPI);
                }

                Maler.SettingsVectorMaps settings = new Maler.SettingsVectorMaps()
                {
                    EnableDisableMalerPoi = blnEnableDisableMalerPoi,
                    CommonMultiplierMap = resHor,
                    levelOfDetail = -1,
                    Zoom = zoomMap,
                    DeltaMouseX = 0,
                    DeltaMouseY = 0
                };

                vectorMapObj.GeoToScreen(vectorMapObj.MinLat, vectorMapObj.MaxLng, screen, settings);
                // Scale from the map's pixel width as in Refresh, with a fixed factor of 38.4
                // where Refresh uses InitialZoom.
                double num5 = vectorMapObj.MapLengthInMeters / screen.Longitude * 38.4;
                settings.MeterPerCentimeter = num5;
                vectorMapObj.GeoToScreen(dblLatitude, dblLongitude, screen, settings);
                // The offsets move the centre to the image middle. Width 1 000 and centre x 1 700
                // give DeltaMouseX = 500 - 1 700 = -1 200.
                settings.DeltaMouseX = (Int32)((btmImage.Width >> 1) - screen.Longitude);
                settings.DeltaMouseY = (Int32)((btmImage.Height >> 1) - screen.Latitude);
                vectorMapObj.SetParameters(settings);

                Boolean drawn = vectorMapObj.DrawMap(btmImage, 0, 0, settings);
                // The original resolutions are restored whether or not drawing succeeded.
                if (fltDPI > resVer)
                {
                    btmImage.SetResolution(resVer, resVert);
                }
                if (drawn)
                {
                    return new MapState() { Map = vectorMapObj, Settings = settings };
                }
            }
        }
        return null;
    }

    internal static Boolean DrawMapLayer(Bitmap btmImage, Int32 alpha, Object objMap, Double dblLatitude, Double dblLongitude, Double dblZoom, MapProjection projection, ProgressWorker worker)
    {
        // Rejects a zoom that is not positive, NaN included, and a map whose projection differs
        // from the requested one.
        if (!(dblZoom > 0d))
            return false;
        IVectorMap vectorMapObj = objMap as IVectorMap;
        if (vectorMapObj == null || projection != vectorMapObj.TypeFormatProjection)
            return false;
        // Alpha applies to both shapes and text; the level of detail is -1, as in ExportMapImage.
        SettingsVectorMaps settings = new SettingsVectorMaps()
        {
            AlphaMap = alpha,
            AlphaMapText = alpha,
            levelOfDetail = -1,
            Zoom = vectorMapObj.ZoomConverter(dblZoom),
            DeltaMouseX = 0,
            DeltaMouseY = 0
        };
        PointDouble point = new PointDouble();
        vectorMapObj.GeoToScreen(vectorMapObj.MinLat, vectorMapObj.MaxLng, point, settings);
        Double mapWidth = point.Longitude;
        Double mapHeight = point.Latitude;
        // The offset is the negated pixel position of the given coordinate, so that coordinate
        // lands on the bitmap's origin.
        vectorMapObj.GeoToScreen(dblLatitude, dblLongitude, point, settings);
        Double deltaX = 0d - point.Longitude;
        Double deltaY = 0d - point.Latitude;
        // Nothing is drawn unless the map's pixel rectangle overlaps the bitmap. With deltaX = -3
        // 000 and mapWidth 2 500 the map ends at -500, left of the bitmap, so false is returned.
        if (!(deltaX < btmImage.Width) || !(deltaX + mapWidth > 0d) || !(deltaY < btmImage.Height) || !(deltaY + mapHeight > 0d))
            return false;
        // Scale as in ExportMapImage, from the width measured above.
        settings.MeterPerCentimeter = vectorMapObj.MapLengthInMeters / mapWidth * 38.4;
        settings.DeltaMouseX = (Int32)deltaX;
        settings.DeltaMouseY = (Int32)deltaY;
        // A null worker leaves the abort delegate unset.
        if (worker != null)
        {
            settings.ExternalAbortDelegate = new AbortDelegate(worker.PollProgress);
        }
        vectorMapObj.SetParameters(settings);
        return vectorMapObj.DrawMap(btmImage, 0, 0, settings);
    }

    internal static MapProjection GetProjectionFromMap(Object param0)
    {
        // WGS84 for anything that is not a map, matching the instance GetProjection when no map is
        // set.
        IVectorMap vectorMap = param0 as IVectorMap;
        if (vectorMap == null)
            return MapProjection.WGS84;
        return vectorMap.TypeFormatProjection;
    }

    /// <summary>
    /// The centre of the frame at the zoom: both latitudes are projected at the middle longitude and averaged on the
    /// screen before converting back (as the raster overview's ComputeCenterPoint does).
    /// </summary>
    private static PointDouble CalculateCenter(IVectorMap map, Double minLat, Double maxLat, Double minLng, Double maxLng, Double zoom)
    {
        Double middleLng = (minLng + maxLng) / 2;
        SettingsVectorMaps settings = new SettingsVectorMaps { Zoom = zoom, DeltaMouseX = 0, DeltaMouseY = 0 };
        PointDouble point = new PointDouble();
        map.GeoToScreen(maxLat, middleLng, point, settings);
        Double top = point.Latitude;
        map.GeoToScreen(minLat, middleLng, point, settings);
        // point is reused here. After the second projection it holds the middle longitude's column
        // and the minLat row; ScreenToGeo then overwrites it with the geographic result.
        map.ScreenToGeo(point, point.Longitude, (point.Latitude + top) / 2, settings);
        return point;
    }

    private static Double CalculateFitZoom(IVectorMap objMap, Double minLat, Double maxLat, Double height, Double minLng, Double maxLng, Double width)
    {
        // Each axis gives a zoom from its span and the area size, or MaxValue when its span is
        // zero. The smaller value is returned, so MaxValue comes back only when both spans are
        // zero: lngZoom 0.002 and latZoom 0.003 return 0.002.
        Double lngZoom = minLng != maxLng ? objMap.ZoomConverter((maxLng - minLng) / width) : Double.MaxValue;
        Double latZoom = minLat != maxLat ? objMap.ZoomConverter(minLat, maxLat, height) : Double.MaxValue;
        if (latZoom > lngZoom)
            return lngZoom;
        return latZoom;
    }

    /// <summary>
    /// Функция возвращает геопозицию, при заданном zoom, в которой должен находиться объект.
    /// </summary>
    /// <param name="minLat">видимая минимальная широта</param>
    /// <param name="maxLat">видимая максимальная широта</param>
    /// <param name="height">высота области</param>
    /// <param name="minLng">видимая минимальная долгота</param>
    /// <param name="maxLng">видимая максимальная долгота</param>
    /// <param name="width">ширина области</param>
    internal override PointDouble ProjectPoint(Double minLat, Double maxLat, Double height, Double minLng, Double maxLng, Double width)
    {
        // Fits the view to the frame by setting zoom, then returns the frame's centre at that
        // zoom. A frame of zero size on both axes leaves zoom unchanged and returns its (maxLat,
        // minLng) corner. Returns null without a map.
        if (vectorMap == null)
        {
            return null;
        }
        Double mpZoom = CalculateFitZoom(vectorMap, minLat, maxLat, height, minLng, maxLng, width);
        if (mpZoom == double.MaxValue)
        {
            return new PointDouble() { Latitude = maxLat, Longitude = minLng };
        }
        zoom = mpZoom;
        return CalculateCenter(vectorMap, minLat, maxLat, minLng, maxLng, zoom);
    }

    internal override PointDouble UnprojectPoint(Double minLat, Double maxLat, Double height, Double minLng, Double maxLng, Double width)
    {
        if (vectorMap == null)
        {
            return null;
        }
        // Same fit, but zoom is left unchanged. The centre is returned only while the current zoom
        // is at or below the fitted one; otherwise the result is null. The zero-size case returns
        // the corner, as in ProjectPoint.
        Double mpZoom = CalculateFitZoom(vectorMap, minLat, maxLat, height, minLng, maxLng, width);
        if (mpZoom == double.MaxValue)
        {
            return new PointDouble() { Latitude = maxLat, Longitude = minLng };
        }
        if (zoom <= mpZoom)
        {
            return CalculateCenter(vectorMap, minLat, maxLat, minLng, maxLng, zoom);
        }
        return null;
    }

    /// <summary>
    /// Функция определяет находится ли точка на видимой части карты.
    /// </summary>
    /// <param name="latitude">координата по Y</param>
    /// <param name="longitude">координата по X</param>
    /// <returns>находится ли точка на карте</returns>
    internal override Boolean IsWithinBounds(Double latitude, Double longitude)
    {
        // Bounds are strict here, so a point on the area's edge counts as outside, unlike the
        // inclusive test in IsNearPoint.
        if (vectorMap == null || false == IsOnRoute(latitude, longitude))
            return false;
        SettingsVectorMaps settings = new SettingsVectorMaps()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            Zoom = zoom
        };
        PointDouble point = new PointDouble();
        vectorMap.GeoToScreen(latitude, longitude, point, settings);
        if ((point.Latitude > 0) && (point.Longitude > 0) && (point.Latitude < AreaHeight))
            return point.Longitude < AreaWidth;
        return false;
    }

    internal override Margins CreateRectangle(Single param0, Single param1, Object param2)
    {
        MapState local = param2 as MapState;
        IVectorMap vectorMap = local.Map;
        PointDouble pointDouble1 = new PointDouble();
        PointDouble pointDouble2 = new PointDouble();
        // Projects the (MaxLat, MinLng) and (MinLat, MaxLng) corners with the snapshot settings;
        // param2 must be a MapState.
        vectorMap.GeoToScreen(vectorMap.MaxLat, vectorMap.MinLng, pointDouble1, local.Settings);
        vectorMap.GeoToScreen(vectorMap.MinLat, vectorMap.MaxLng, pointDouble2, local.Settings);
        // When the pixels per longitude degree across the map stay below a fixed threshold, the
        // corners are clipped to 0..param0 by 0..param1. Above it they are returned unclipped.
        if ((pointDouble2.Longitude - pointDouble1.Longitude) / (vectorMap.MaxLng - vectorMap.MinLng) < 2.0E7)
        {
            if (pointDouble1.Longitude < 0.0)
            {
                pointDouble1.Longitude = 0.0;
            }
            if (pointDouble1.Latitude < 0.0)
            {
                pointDouble1.Latitude = 0.0;
            }
            if (pointDouble2.Longitude > (Double)param0)
            {
                pointDouble2.Longitude = param0;
            }
            if (pointDouble2.Latitude > (Double)param1)
            {
                pointDouble2.Latitude = param1;
            }
        }
        return new Margins(pointDouble1.Latitude, pointDouble1.Longitude, pointDouble2.Latitude, pointDouble2.Longitude);
    }

    internal override PointDouble ConvertScreenPoint(Single param0, Single param1, Object param2)
    {
        // Measures ground distance per pixel through the centre of the param0 × param1 area for a
        // snapshot. The horizontal probe spans num1 pixels around the centre; the distance between
        // its ends, times InitialZoom over num1, becomes Longitude. The vertical probe over num2
        // gives Latitude.
        PointDouble ret = new PointDouble();
        MapState local = param2 as MapState;
        Margins margins = CreateRectangle(param0, param1, param2);
        Single offsetX = param0 / 2f;
        Single offsetY = param1 / 2f;
        PointDouble ret2 = new PointDouble();

        Maler.SettingsVectorMaps settingsVectorMaps = local.Settings;
        IVectorMap map = local.Map;

        Double num1 = margins.Bottom - margins.Top;
        Double num2 = margins.Right - margins.Left;

        map.ScreenToGeo(ret, offsetX - num1 / 2.0, offsetY, settingsVectorMaps);
        map.ScreenToGeo(ret2, offsetX + num1 / 2.0, offsetY, settingsVectorMaps);

        // For num1 = 400, a distance of 8 000 between the probe ends and InitialZoom 1, the result
        // is 20.
        Double num3 = Mathematics.GetDistance(ret.Latitude, ret.Longitude, ret2.Latitude, ret2.Longitude) * InitialZoom / num1;

        map.ScreenToGeo(ret, offsetX, offsetY + num2 / 2.0, settingsVectorMaps);
        map.ScreenToGeo(ret2, offsetX, offsetY - num2 / 2.0, settingsVectorMaps);

        double num4 = Mathematics.GetDistance(ret2.Latitude, ret2.Longitude, ret.Latitude, ret.Longitude) * InitialZoom / num2;
        ret2.Longitude = num3;
        ret2.Latitude = num4;
        return ret2;
    }

    /// <summary>
    /// Функция возвращает объекты карты указанного типа вместе со стилями отображения.
    /// </summary>
    internal override KMLGeoObjectKMLStyle[] CreateStyles(ParamNewMode param, Int32[] param1, Int32 param2, Int32 param3)
    {
        // Extracts map objects of the types in param1 at level of detail param3 and wraps each as
        // a KML object with a fixed style. The result is null without a map, for an unhandled
        // mode, or when no usable object is found.
        if (vectorMap == null)
            return null;

        switch (param)
        {
            case ParamNewMode.Polyline:
                {
                    Maler.SettingsVectorMaps setVM = new Maler.SettingsVectorMaps();
                    // param3 sets the level of detail for extraction, and param1 lists the type
                    // pelrimex as GetSelectedTypePelrimex returns them.
                    setVM.levelOfDetail = param3;
                    Maler.ExtractGeoObject[] internalGeoObjects = vectorMap.ExtractGeoObjectByType(Maler.TypeGeoObject.Polyline, param1, setVM);
                    if (internalGeoObjects != null && internalGeoObjects.Length > 0)
                    {
                        List<KMLGeoObjectKMLStyle> geoObjects = new List<KMLGeoObjectKMLStyle>(internalGeoObjects.Length);
                        for (Int32 index = 0; index < internalGeoObjects.Length; index++)
                        {
                            Maler.ExtractGeoObject objGeoObject = internalGeoObjects[index];
                            // A polyline needs at least two points; shorter ones are skipped.
                            if (objGeoObject.points.Length > 1)
                            {
                                KMLPolyline kmlGeoObject = new KMLPolyline();
                                {
                                    kmlGeoObject.Name = objGeoObject.name;

                                    KMLSinglePoint[] points;
                                    kmlGeoObject.Points = new List<KMLSinglePoint>();
                                    points = new KMLSinglePoint[objGeoObject.points.Length];
                                    for (Int32 index3 = 0; index3 < objGeoObject.points.Length; index3++)
                                    {
                                        GeoClasses.PointDouble point = objGeoObject.points[index3];
                                        points[index3] = new KMLSinglePoint(point.Latitude, point.Longitude, 0d);
                                    }
                                    kmlGeoObject.Points.AddRange(points);
                                    kmlGeoObject.Exterior = param2;
                                }
                                // Every object gets the same fixed colours; lines and points use
                                // width 2, polygons width 1.
                                KMLStyle lineStyle = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 2d);

                                geoObjects.Add(new KMLGeoObjectKMLStyle(kmlGeoObject, lineStyle));
                            }
                        }
                        if (geoObjects.Count > 0)
                            return geoObjects.ToArray();
                    }
                    else
                    {
                        return null;
                    }
                    break;
                }
            case ParamNewMode.Polygone:
                {
                    Maler.SettingsVectorMaps setVM = new Maler.SettingsVectorMaps();
                    setVM.levelOfDetail = param3;
                    Maler.ExtractGeoObject[] internalGeoObjects = vectorMap.ExtractGeoObjectByType(Maler.TypeGeoObject.Polygone, param1, setVM);
                    if (internalGeoObjects != null && internalGeoObjects.Length > 0)
                    {
                        List<KMLGeoObjectKMLStyle> geoObjects = new List<KMLGeoObjectKMLStyle>(internalGeoObjects.Length);
                        for (Int32 index = 0; index < internalGeoObjects.Length; index++)
                        {
                            Maler.ExtractGeoObject objExtractGeoObject = internalGeoObjects[index];
                            // A polygon outline needs at least three points. Each inner ring in
                            // internalGeoObject with at least three points becomes a hole; null or
                            // shorter rings are dropped.
                            if (objExtractGeoObject.points.Length > 2)
                            {
                                KMLPolygon externalKMLRectangleObject = new KMLPolygon();
                                {
                                    externalKMLRectangleObject.Points = new List<KMLSinglePoint>();
                                    externalKMLRectangleObject.Name = objExtractGeoObject.name;
                                    KMLSinglePoint[] points = new KMLSinglePoint[objExtractGeoObject.points.Length];
                                    for (Int32 index2 = 0; index2 < objExtractGeoObject.points.Length; index2++)
                                    {
                                        GeoClasses.PointDouble point = objExtractGeoObject.points[index2];
                                        points[index2] = new KMLSinglePoint(point.Latitude, point.Longitude, 0d);
                                    }
                                    externalKMLRectangleObject.Points.AddRange(points);
                                    for (Int32 index2 = 0; index2 < objExtractGeoObject.internalGeoObject.Count; index2++)
                                    {
                                        GeoClasses.PointDouble[] intPoints = objExtractGeoObject.internalGeoObject[index2];
                                        if (null != intPoints && intPoints.Length > 2)
                                        {
                                            points = new KMLSinglePoint[intPoints.Length];
                                            for (Int32 index3 = 0; index3 < intPoints.Length; index3++)
                                            {
                                                GeoClasses.PointDouble point = intPoints[index3];
                                                points[index3] = new KMLSinglePoint(point.Latitude, point.Longitude, 0d);
                                            }
                                            externalKMLRectangleObject.Holes.Add(new List<KMLSinglePoint>(points));
                                        }
                                    }
                                }
                                KMLStyle lineStyle = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 1d);

                                geoObjects.Add(new KMLGeoObjectKMLStyle(externalKMLRectangleObject, lineStyle));

                            }
                        }
                        if (geoObjects.Count > 0)
                            return geoObjects.ToArray();
                    }
                    break;
                }
            case ParamNewMode.Point:
                {
                    Maler.SettingsVectorMaps setVM = new Maler.SettingsVectorMaps();
                    setVM.levelOfDetail = param3;
                    Maler.ExtractGeoObject[] internalGeoObjects = vectorMap.ExtractGeoObjectByType(Maler.TypeGeoObject.Pointer, param1, setVM);
                    if (internalGeoObjects != null && internalGeoObjects.Length > 0)
                    {
                        // Each point object takes its first point as position and param2 as
                        // radius. No object is skipped, so every extracted point object must carry
                        // at least one point.
                        KMLGeoObjectKMLStyle[] geoObjects = new KMLGeoObjectKMLStyle[internalGeoObjects.Length];
                        for (Int32 index = 0; index < internalGeoObjects.Length; index++)
                        {
                            Maler.ExtractGeoObject obj = internalGeoObjects[index];
                            KMLPoint kmlPoint = new KMLPoint();
                            kmlPoint.Lat = obj.points[0].Latitude;
                            kmlPoint.Lng = obj.points[0].Longitude;
                            kmlPoint.Name = obj.name;
                            kmlPoint.Radius = param2;
                            KMLStyle lineStyle = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 2d);
                            geoObjects[index] = new KMLGeoObjectKMLStyle(kmlPoint, lineStyle);
                        }
                        return geoObjects;
                    }
                    break;
                }
        }
        return null;
    }

    internal static CheckedListBoxItem[] GetPolygonPaletteItems(GarraTix.IZennoDor param0)
    {
        return CreatePaletteItems(param0, Maler.PaletteInfoArray.PolygonePalItems);
    }

    internal static CheckedListBoxItem[] GetPolylinePaletteItems(GarraTix.IZennoDor param0)
    {
        return CreatePaletteItems(param0, Maler.PaletteInfoArray.PolylinePalItems);
    }

    internal static CheckedListBoxItem[] GetPointPaletteItems(GarraTix.IZennoDor param0)
    {
        return CreatePaletteItems(param0, Maler.PaletteInfoArray.PointPalItems);
    }

    private static CheckedListBoxItem[] CreatePaletteItems(GarraTix.IZennoDor param, Maler.PaletteInfo[] param1)
    {
        // Builds one unchecked item per palette entry, with the PaletteInfo as value for
        // GetSelectedTypePelrimex to read back. The caption is the object type, a table separator,
        // then the local name when the language code equals the table string, or the English name
        // otherwise.
        CheckedListBoxItem[] checkedListBoxItemArray = new CheckedListBoxItem[param1.Length];
        String lang = param.TwoLetterLang;
        for (Int32 index1 = 0; index1 < param1.Length; index1++)
        {
            Maler.PaletteInfo itemData = param1[index1];
            String str = itemData.objectType + StringTable.Lookup(17580) + ((lang == StringTable.Lookup(17554)) ? itemData.objectString : itemData.objectStringEngl);
            checkedListBoxItemArray[index1] = new CheckedListBoxItem(itemData, str, CheckState.Unchecked);
        }
        return checkedListBoxItemArray;
    }

    /// <summary>
    /// Функция получения типов означаемых объектов.
    /// </summary>
    /// <param name="param">список коллекций отображаемых объектов на карте</param>
    /// <returns>типы означаемых объектов</returns>
    internal static Int32[] GetSelectedTypePelrimex(CheckedListBoxItemCollection param)
    {
        // Collects objectTypeInt from checked items in list order; items in the indeterminate
        // state are left out. An empty selection gives null rather than an empty array.
        List<Int32> intList = new List<Int32>();
        for (Int32 index = 0; index < param.Count; index++)
        {
            if (CheckState.Checked == param[index].CheckState)
                intList.Add(((param[index].Value as Maler.PaletteInfo).objectTypeInt));
        }
        if (intList.Count > 0)
            return intList.ToArray();
        return null;
    }

    /// <summary>
    /// Функция возвращает поток содержащий информацию о векторной карте.
    /// </summary>
    /// <param name="param">поток содержащий информацию о карте</param>
    /// <returns>поток содержащий информацию о карте</returns>
    internal static Stream DecryptMapStream(Stream param)
    {
        // Passes the stream straight to BaseLoader.DecryptAga.
        return BaseLoader.DecryptAga(param);
    }

    internal static GarraTix.VectorMapStreets WrapVectorMap(Object param)
    {
        // Wraps only IVectorMap objects, keeping the map as HandleVectorMap; returns null
        // otherwise.
        if (param is IVectorMap)
        {
            return new GarraTix.VectorMapStreets()
            {
                HandleVectorMap = param
            };
        }
        return null;
    }

    /// <summary>
    /// Функция получения улиц, по которым проходил трек.
    /// </summary>
    internal static void MatchStreetsToTrack(Object param, TrackPointDouble[] param1, Double param2, Double param3, Double param4, Double param5, Double param6, List<GarraTix.ReportStreetsMap> param7, CancellationPending param8)
    {
        // The cancel state adapts param8 to the map's AbortDelegate, and a null param8 never
        // cancels. param2 to param5 form the matching settings; param6 goes to the algorithm
        // separately. Nothing happens for a non-map or an empty track.
        var _loc_10 = new MatchCancelState();
        _loc_10.CancelCheck = param8;
        if (param is IVectorMap && param1 != null && param1.Length != 0)
        {
            Maler.AbortDelegate abortDelegate = _loc_10.IsCancelRequested;
            SettingsVectorMaps sVectorMaps = new SettingsVectorMaps()
            {
                levelOfDetail = 0,
                ExternalAbortDelegate = abortDelegate
            };
            SettingsMapMatching mapMatching = new SettingsMapMatching(param2,
                param3, param4, param5);
            List<ReportStreets> streets = ((IVectorMap)param).ReportStreetsAlgorithm(param1,
                param6, sVectorMaps, mapMatching);
            // Results are appended to param7 without clearing it, each street with its start and
            // end index into the track.
            if (streets != null && streets.Count > 0)
            {
                foreach (ReportStreets repStreets in streets)
                {
                    param7.Add(new GarraTix.ReportStreetsMap(repStreets.Street, repStreets.StartIndex, repStreets.EndIndex));
                }
            }
        }
    }

    /// <summary>
    /// Функция соотносит указанные треки с дорогами на карте.
    /// </summary>
    internal static void MapMatchTrack(Object param, TrackPointDouble[] param1, Double param2, Double param3, Double param4, Double param5, Double param6, CancellationPending param7)
    {
        // Same setup as MatchStreetsToTrack, but it runs MapMatchingAlgorithm on the track and
        // collects no street list. A non-map or an empty track does nothing.
        var _loc_8 = new ReportCancelState();
        _loc_8.CancelCheck = param7;
        if (param is IVectorMap && param1 != null && param1.Length != 0)
        {
            IVectorMap vectorMapObj = param as IVectorMap;
            Maler.AbortDelegate abortDelegate = new Maler.AbortDelegate(_loc_8.IsCancelRequested);
            SettingsMapMatching mapMatching = new SettingsMapMatching(param2, param3, param4, param5);
            SettingsVectorMaps vectorMaps = new SettingsVectorMaps()
            {
                levelOfDetail = 0,
                ExternalAbortDelegate = abortDelegate
            };
            vectorMapObj.MapMatchingAlgorithm(param1, param6, vectorMaps, mapMatching);
        }
    }

    /// <summary>
    /// Функция получения ключа пользователя.
    /// </summary>
    /// <returns>ключ пользователя</returns>
    internal static String GetMapKey()
    {
        return Maler.BaseLoader.GetKeyMap();
    }

    /// <summary>
    /// Функция проверки корректности ключа.
    /// </summary>
    /// <returns>корректен ли указанный ключ</returns>
    internal static Boolean IsValidMapKey(String param)
    {
        return Maler.BaseLoader.IsValidKeyMap(param);
    }

    /// <summary>
    /// Функция использование подсистемы маршрутизации и создание маршрута
    /// по картографии.
    /// </summary>
    /// <returns> возвращает массив точек маршрута, 
    /// либо пустую ссылку в случаи неудачного выполнения</returns>
    internal static RoutingPointDouble[] GetRoutingPoints(Object param0, Double param1, Double param2, Double param3, Double param4, GarraTix.SettingsRouteVectorMap param5, CancellationPending param6)
    {
        var _loc7 = new RouteCancelState();
        _loc7.CancelCheck = param6;

        // Routes on any given map object with its own settings rather than a snapshot.
        // Cancellation is adapted from param6, as in track matching. param5 must not be null.
        IVectorMap vectorMapObj = param0 as IVectorMap;
        if (vectorMapObj != null)
        {
            Maler.AbortDelegate abortDelegate = new Maler.AbortDelegate(_loc7.IsCancelRequested);
            SettingsVectorMaps vectorMaps = new SettingsVectorMaps()
            {
                ExternalAbortDelegate = abortDelegate
            };

            GarraTix.TypeModeRouteVectorMap mode = param5.typeModeRouteVectorMap;

            SettingsGetRoute setGetRoute = new SettingsGetRoute()
            {
                IsEnabledOneNode = param5.IsEnabledOneNode
            };

            // Only the way and time modes are mapped; any other mode leaves typeModeGetRoute at
            // SettingsGetRoute's default.
            if (mode == GarraTix.TypeModeRouteVectorMap.RouteForWay)
            {
                setGetRoute.typeModeGetRoute = Maler.TypeModeGetRoute.RouteForWay;
            }
            else
            {
                if (mode == GarraTix.TypeModeRouteVectorMap.RouteForTime)
                {
                    setGetRoute.typeModeGetRoute = Maler.TypeModeGetRoute.RouteForTime;
                }
            }

            // Coordinates are passed in swapped pairs, as in CalculateRoute.
            return vectorMapObj.GetRoutingFromGraphMap(vectorMaps, param2, param1, param4, param3, setGetRoute);
        }
        return null;
    }

    #endregion



    internal override Boolean HasStyles()
    {
        return vectorMap != null;
    }
    internal override ResourceLookup GetCachedItem(Int32 num, Int32 mapObj)
    {
        // Packs a screen position into a ResourceLookup, num as Position and mapObj as Length;
        // IsSameItem reads them back as x and y. Returns null without a map.
        if (vectorMap != null)
        {
            return new ResourceLookup(true)
            {
                Position = num,
                Length = mapObj
            };
        }
        return null;
    }

    internal override Boolean IsSameItem(ResourceLookup param0)
    {
        // Runs the same object pick as TryGetTooltip at the stored position and puts the
        // description on the clipboard. A failed clipboard write is swallowed and gives false.
        // Unlike TryGetTooltip, the resulting selection is not stored.
        if (vectorMap != null && param0 != null)
        {
            String clipbrdText;
            Boolean illum = Shell.TwoLetterLang == StringTable.Lookup(17559);
            MapLanguage mapLanguage = illum ? MapLanguage.LocalLanguage : MapLanguage.English;
            SettingsVectorMaps setting = new SettingsVectorMaps
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                MeterPerCentimeter = meterPerCentimeter,
                Zoom = zoom,
                levelOfDetail = MinZoom,
                EnableDisableMalerPoi = ShowGrid,
                mapLanguage = mapLanguage,
                MapExternalDb = LoaderSQLite.CreateDb(),
                abortDrawEvent = null
            };
            vectorMap.SetParameters(setting);
            if (vectorMap.FunctionSelectingObjects(AreaWidth, AreaHeight, param0.Position, param0.Length, out clipbrdText, setting))
            {
                try
                {
                    Clipboard.SetText(clipbrdText);
                    return true;
                }
                catch
                {
                }
            }
        }
        return false;
    }

    internal override void ReleaseShell()
    {
        // The base release runs first. Dropping the map afterwards makes IsLoaded false, and most
        // members then return their no-map defaults.
        base.ReleaseShell();
        if (vectorMap != null)
        {
            vectorMap = null;
        }
    }

    /// <summary>
    /// Frozen view handed out as Object by GetOverlay and ExportMapImage, and cast back by the
    /// members that take one.
    /// </summary>
    private class MapState
    {
        internal IVectorMap Map;
        internal SettingsVectorMaps Settings;
        internal SettingsVectorMaps CachedSettings;
        /// <summary>
        /// Passed to DrawMap as the draw origin in RenderToBitmap.
        /// </summary>
        internal Int32 OffsetX;
        internal Int32 OffsetY;
    }

    /// <summary>
    /// Turns a possibly null CancellationPending into a parameterless check that an AbortDelegate
    /// can bind; null means never cancelled. Used by GetRoutingPoints.
    /// </summary>
    private sealed class RouteCancelState
    {
        public CancellationPending CancelCheck;

        internal Boolean IsCancelRequested()
        {
            return CancelCheck != null && CancelCheck();
        }
    }

    /// <summary>
    /// Same adapter, used by MatchStreetsToTrack.
    /// </summary>
    private sealed class MatchCancelState
    {
        public CancellationPending CancelCheck;

        internal Boolean IsCancelRequested()
        {
            return CancelCheck != null && CancelCheck();
        }
    }

    /// <summary>
    /// Same adapter, used by MapMatchTrack.
    /// </summary>
    private sealed class ReportCancelState
    {
        public CancellationPending CancelCheck;

        internal Boolean IsCancelRequested()
        {
            return CancelCheck != null && CancelCheck();
        }
    }
}
