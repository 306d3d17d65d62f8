/*
 * Shows one loaded raster map inside the MapControl2 framework, converting between geographic and
 * screen coordinates through that map. The view is held as a pan offset (PlacementX/PlacementY,
 * mirrored into PanX/PanY) and a level index into the shared zoom table, from which
 * currentLevelOfDetail is derived. Zooming moves one level per call and shifts the offset so a
 * chosen anchor pixel stays put. GetOverlay snapshots the map and settings into a RasterMapState
 * that the drawing and conversion overrides then read. The static CreateRenderState draws a map
 * into a bitmap for a given centre or extent without any panel instance.
 */
using System;
using System.Drawing;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using DevExpress.XtraBars;
using GeoClasses;
using RasterMaps;
using static System.StringSplitOptions;
using static JallaDex.AGMapType;
using static JallaDex.Mathematics;
using static JallaDex.UI.ucModulMap;
using static DevExpress.XtraEditors.XtraMessageBox;
using static RasterMaps.BaseLoader;
using static RasterMaps.RasterMapsInfo;
using static System.String;
using Image = System.Drawing.Image;
using Math = System.Math;

#nullable enable
internal sealed class OverviewPanel: MapControl2
{
    /// <summary>
    /// Null means no map is loaded, and most members then return false, null, zero or an empty size
    /// instead of touching the map.
    /// </summary>
    private IRasterMap? currentMap;
    internal const string MapFileExtension = ".map";

    /// <summary>
    /// Index into zoomLevels, changed by ContainsPoint, SetZoomLevel, ProjectPoint and
    /// ApplyLayerSettings; each of these must also reset currentLevelOfDetail to
    /// zoomLevels[levelIndex] / 100.
    /// </summary>
    private int levelIndex = 3;
    /// <summary>
    /// Only IsComplete reads this; it treats the view as unchanged only when levelIndex is back at
    /// this value.
    /// </summary>
    private int defaultLevelIndex = 3;
    private double[] zoomLevels = arrayZoomRasterMaps;
    /// <summary>
    /// Table entries are divided by 100 to get the detail factor passed to the map, so an entry of
    /// 50 would give 0.5; this start value matches levelIndex 3.
    /// </summary>
    private double currentLevelOfDetail = arrayZoomRasterMaps[3] / 100;

    internal OverviewPanel(int zoom, int typeProvider) : base(zoom, typeProvider)
    {
        MapType = AGMapType.Raster;
    }

    internal OverviewPanel(MapControl2 sourceMap) : base(sourceMap)
    {
        MapType = AGMapType.Raster;
    }

    /// <summary>
    /// The state takes the current map, pan offset and detail; both abort hooks are cleared so a
    /// later render starts without a stale delegate.
    /// </summary>
    internal override object GetOverlay()
    {
        RasterMapState state;
        state = new RasterMapState
        {
            Map = currentMap!,
            Settings = new SettingsRasterMaps
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                levelOfDetail = currentLevelOfDetail,
                abortDrawEvent = null,
                ExternalAbortDelegate = null
            }
        };
        // Settings is later changed in place, for example RenderToBitmap attaches an abort
        // delegate, so a separate copy keeps the settings as they were at snapshot time.
        state.ClonedSettings = (SettingsRasterMaps)state.Settings.Clone();
        return state;
    }

    /// <summary>
    /// Anything other than a RasterMapState is ignored, and the result is null in every case.
    /// </summary>
    internal override object? RenderToBitmap(Bitmap bitmap, object? obj, ProgressWorker? worker)
    {
        if (obj is RasterMapState state)
        {
            if (worker is not null)
            {
                // Hooking the worker's poll lets a long DrawMap be interrupted through the
                // progress worker.
                state.Settings.ExternalAbortDelegate = worker.PollProgress;
            }

            state.Map.DrawMap(bitmap, state.OffsetX, state.OffsetY, state.Settings);
        }

        return null;
    }

    internal override bool IsLoaded()
    {
        return currentMap is not null;
    }

    internal override void SetMap(object obj)
    {
        currentMap = obj as IRasterMap;
    }

    /// <summary>
    /// Screen results put the y pixel in Latitude and the x pixel in Longitude, as the bounds
    /// checks elsewhere in the class compare Latitude with AreaHeight and Longitude with AreaWidth.
    /// </summary>
    internal override void DrawObject(double lat, double lon, PointDouble ptResult, object obj)
    {
        RasterMapState state = (RasterMapState)obj!;

        state.Map.GeoToScreen(lat, lon, ptResult, state.Settings);
    }

    internal override void DrawObject(IntermediateCoordinates ic, PointDouble ptResult, object obj)
    {
        RasterMapState state = (RasterMapState)obj!;

        state.Map.GeoToScreen(ic, ptResult, state.Settings);
    }

    /// <summary>
    /// Despite the name, this runs the inverse conversion: the screen point (x, y) is turned into
    /// geographic coordinates written into ptResult.
    /// </summary>
    internal override void DrawLabel(double x, double y, PointDouble ptResult, object obj)
    {
        RasterMapState state = (RasterMapState)obj!;

        state.Map.ScreenToGeo(ptResult, x, y, state.Settings);
    }

    /// <summary>
    /// Any exception from CreateMap is caught and returned as a resolver holding a null map, the
    /// message and the exception; on success the message is empty.
    /// </summary>
    internal static ByteCodeResolver? LoadMap(string mapName)
    {
        try
        {
            return new ByteCodeResolver(CreateMap(mapName), Empty, null);
        }
        catch (Exception e)
        {
            return new ByteCodeResolver(null, e.Message, e);
        }
    }

    /// <summary>
    /// The zoom anchor defaults to the centre of the area; when the car's position lies on the map
    /// and projects strictly inside the visible area, the anchor moves to the car so zooming keeps
    /// it at the same pixel.
    /// </summary>
    internal override bool ContainsPoint(double zoom, CarInfoForMap? carInfoForMap)
    {
        PointDouble pt;

        double x = AreaWidth / 2;
        double y = AreaHeight / 2;
        if (carInfoForMap is not null && carInfoForMap.Record is not null && currentMap is not null
                                       && IsOnRoute(carInfoForMap.Record.Position))
        {
            SettingsRasterMaps settingsPaint;

            settingsPaint = new SettingsRasterMaps
            {
                DeltaMouseX = PlacementX,
                DeltaMouseY = PlacementY,
                levelOfDetail = currentLevelOfDetail
            };
            currentMap.GeoToScreen(carInfoForMap.Record.Position, (pt = new PointDouble())!, settingsPaint);
            if (pt.Latitude > 0 && pt.Latitude < AreaHeight && pt.Longitude > 0 && pt.Longitude < AreaWidth)
            {
                x = pt.Longitude;
                y = pt.Latitude;
            }
        }

        return ContainsPoint(zoom, x, y);
    }

    /// <summary>
    /// Only the sign of zoom counts: positive steps one level in, negative one level out. At either
    /// end of the table, or when zoom is zero, it returns false and nothing changes.
    /// </summary>
    internal override bool ContainsPoint(double zoom, double cx, double cy, bool isMapZoom = false)
    {
        double newImageMapWidth;
        double newX;
        double newY;

        if (currentMap is null)
        {
            return false;
        }

        if (!isMapZoom)
        {
            // Scale is applied first, so its sign decides the direction together with zoom.
            zoom *= Scale;
        }

        bool levelChanged = false;

        // The width at the old level is taken before the index moves, because the anchor formula
        // needs the ratio between old and new widths.
        double imageMapWidth = currentMap.widthImage * zoomLevels[levelIndex];
        if (zoom > 0 && levelIndex < zoomLevels.Length - 1)
        {
            levelIndex++;
            levelChanged = true;
        }
        else if (zoom < 0 && levelIndex > 0)
        {
            levelIndex--;
            levelChanged = true;
        }

        if (!levelChanged)
        {
            return false;
        }

        currentLevelOfDetail = zoomLevels[levelIndex] / 100;
        newImageMapWidth = currentMap.widthImage * zoomLevels[levelIndex];
        // Keeps the anchor fixed while scaling the offset by the width ratio: for cx 400,
        // PlacementX 100 and a ratio of 2, newX = 400 - 2 * 300 = -200.
        newX = cx - newImageMapWidth / imageMapWidth * (cx - PlacementX);
        newY = cy - newImageMapWidth / imageMapWidth * (cy - PlacementY);
        // Rounds half away from zero, so -200.5 becomes -201 rather than being truncated to -200.
        PanX = (int)(newX > 0 ? newX + 0.5 : newX - 0.5);
        PanY = (int)(newY > 0 ? newY + 0.5 : newY - 0.5);
        // PanX/PanY carry the new offset, and CalculateCenteredPosition writes the final
        // PlacementX/PlacementY back by ref.
        CalculateCenteredPosition(PanX, PanY, ref PlacementX, ref PlacementY);
        return true;
    }

    /// <summary>
    /// The size is the map image scaled by the current detail and truncated; a 2000-pixel-wide
    /// image at detail 0.5 gives 1000.
    /// </summary>
    internal override Size GetMapSize()
    {
        if (currentMap is not null)
        {
            int width = (int)(currentMap.widthImage * currentLevelOfDetail);
            int heigth = (int)(currentMap.heigthImage * currentLevelOfDetail);
            return new Size(width, heigth);
        }

        return Size.Empty;
    }

    /// <summary>
    /// True only when the offset equals LastX/LastY and the level is back at its default, meaning
    /// any pan or zoom makes it false.
    /// </summary>
    internal override bool IsComplete()
    {
        int x = LastX;
        int y = PlacementX;
        if (LastY == PlacementY && x == y)
        {
            return levelIndex == defaultLevelIndex;
        }

        return false;
    }

    /// <summary>
    /// Captures the offset and level index so ApplyLayerSettings can restore the same view later.
    /// </summary>
    internal SettingsRasterMapLayer ToLayerSettings()
    {
        SettingsRasterMapLayer settingsRasterMapLayer;

        settingsRasterMapLayer = new SettingsRasterMapLayer
        {
            Dx = PlacementX,
            Dy = PlacementY,
            LevelIndex = levelIndex
        };
        return settingsRasterMapLayer;
    }

    /// <summary>
    /// A null argument leaves the view untouched. LevelIndex indexes zoomLevels directly, so it
    /// must lie within that array.
    /// </summary>
    internal void ApplyLayerSettings(SettingsRasterMapLayer? smrl)
    {
        if (smrl is null)
        {
            return;
        }

        // Placement and pan are kept equal, matching how the re-centring methods set them.
        PlacementX = PanX = smrl.Dx;
        PlacementY = PanY = smrl.Dy;
        levelIndex = smrl.LevelIndex;
        currentLevelOfDetail = zoomLevels[levelIndex] / 100;
    }

    internal override int GetItemCount(object obj)
    {
        RasterMapState? state = obj as RasterMapState;
        // Turns the detail factor back into its table percentage, truncated; detail 0.5 yields 50,
        // and anything that is not a RasterMapState yields 0.
        return state?.Settings.levelOfDetail * 100 is { } v  ? (int)v: 0;
    }

    internal override double GetMaxLatitude(object obj)
    {
        RasterMapState? state = obj as RasterMapState;
        // Returns 90 when the object is not a RasterMapState.
        return state?.Map.deviationAngleParallel ?? 90;
    }

    internal override double GetMinLatitude(object obj)
    {
        RasterMapState? state = obj as RasterMapState;
        // Returns 0 when the object is not a RasterMapState.
        return state?.Map.deviationAngleMeridian ?? 0;
    }

    /// <summary>
    /// Measures the geographic extent of a cross of arms 2 * InitialZoom pixels long centred on
    /// (x/2, y/2). The first arm is tilted by the map's meridian deviation and the second by that
    /// plus the parallel deviation, both converted from degrees to radians. Each arm's ends are
    /// turned into geographic points and half their distance is kept. The first half-distance is
    /// returned in Latitude and the second in Longitude. obj must be a RasterMapState.
    /// </summary>
    internal override PointDouble? ConvertScreenPoint(float x, float y, object? obj)
    {
        double ha, ag, r0, rx, ry;
        PointDouble geo00, geoWH;
        double geoWidth, geoHeight;
        RasterMapState? state = obj as RasterMapState;

        ha = x / 2f;
        ag = y / 2f;
        r0 = state!.Map.deviationAngleMeridian * 0.017453292519943295;
        rx = ha + InitialZoom * Math.Cos(r0);
        ry = ag - InitialZoom * Math.Sin(r0);
        state.Map.ScreenToGeo((geo00 = new PointDouble())!, rx, ry, state.Settings);
        rx = ha - InitialZoom * Math.Cos(r0);
        ry = ag + InitialZoom * Math.Sin(r0);
        state.Map.ScreenToGeo((geoWH = new PointDouble())!, rx, ry, state.Settings);
        geoWidth = GetDistance(geo00.Latitude, geo00.Longitude, geoWH.Latitude, geoWH.Longitude) / 2f;
        // The second arm's angle builds on the first, so its total tilt is the meridian plus the
        // parallel deviation.
        r0 += state.Map.deviationAngleParallel * 0.017453292519943295;
        rx = ha - InitialZoom * Math.Cos(r0);
        ry = ag + InitialZoom * Math.Sin(r0);
        state.Map.ScreenToGeo(geo00, rx, ry, state.Settings);
        rx = ha + InitialZoom * Math.Cos(r0);
        ry = ag - InitialZoom * Math.Sin(r0);
        state.Map.ScreenToGeo(geoWH, rx, ry, state.Settings);
        geoHeight = GetDistance(geo00.Latitude, geo00.Longitude, geoWH.Latitude, geoWH.Longitude) / 2f;

        return new PointDouble
        {
            Latitude = geoWidth,
            Longitude = geoHeight
        };
    }

    /// <summary>
    /// Converts the pixel at the middle of the area, with the current offset and detail, into
    /// geographic coordinates.
    /// </summary>
    internal override PointDouble? GetCenter()
    {
        if (currentMap is null)
        {
            return null;
        }

        PointDouble point = new();
        SettingsRasterMaps set = new()
        {
            DeltaMouseX = PlacementX,
            DeltaMouseY = PlacementY,
            levelOfDetail = currentLevelOfDetail
        };
        currentMap.ScreenToGeo(point, AreaWidth / 2d, AreaHeight / 2d, set);
        return point;
    }

    /// <summary>
    /// Centres the view on the point when it passes IsOnRoute, and returns false without moving
    /// otherwise.
    /// </summary>
    internal override bool IsInsideRegion(double lat, double lon)
    {
        if (currentMap is null)
        {
            return false;
        }

        if (!IsOnRoute(lat, lon))
        {
            return false;
        }

        // A zero offset gives the point's pixel within the whole map image, so the new offset is
        // just the area centre minus that pixel: AreaWidth 800 and x 1500 give PlacementX -1100.
        PointDouble ptDynamic = new();
        SettingsRasterMaps paintSet = new()
        {
            DeltaMouseX = 0, DeltaMouseY = 0, levelOfDetail = currentLevelOfDetail
        };
        currentMap.GeoToScreen(lat, lon, ptDynamic, paintSet);
        PlacementY = PanY = (int)(AreaHeight / 2d - ptDynamic.Latitude);
        PlacementX = PanX = (int)(AreaWidth / 2d - ptDynamic.Longitude);
        return true;
    }

    /// <summary>
    /// Same centring as the latitude/longitude overload, but the point is given as
    /// IntermediateCoordinates.
    /// </summary>
    internal override bool IsInsideRegion(IntermediateCoordinates ic)
    {
        if (currentMap is null)
        {
            return false;
        }

        if (!IsOnRoute(ic))
        {
            return false;
        }

        PointDouble ptDynamic = new();
        SettingsRasterMaps paintSet = new()
        {
            DeltaMouseX = 0, DeltaMouseY = 0, levelOfDetail = currentLevelOfDetail
        };
        currentMap.GeoToScreen(ic, ptDynamic, paintSet);
        PlacementY = PanY = (int)(AreaHeight / 2d - ptDynamic.Latitude);
        PlacementX = PanX = (int)(AreaWidth / 2d - ptDynamic.Longitude);
        return true;
    }

    /// <summary>
    /// Moves the view only when the point, projected with the current offset, falls outside the
    /// area; it then shifts the offset by the point's distance from the centre. Returns true only
    /// when it moved.
    /// </summary>
    internal override bool IsNearPoint(double lat, double lon)
    {
        if (currentMap is null)
        {
            return false;
        }

        if (!IsOnRoute(lat, lon))
        {
            return false;
        }

        PointDouble ptDynamic = new();
        SettingsRasterMaps paintSet = new()
        {
            DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, levelOfDetail = currentLevelOfDetail
        };

        currentMap.GeoToScreen(lat, lon, ptDynamic, paintSet);
        if (ptDynamic.Latitude < 0 || ptDynamic.Longitude < 0 || ptDynamic.Latitude > AreaHeight ||
            ptDynamic.Longitude > AreaWidth)
        {
            // With PlacementX 0, AreaWidth 800 and the point at x 1000, the new offset is 0 + 400
            // - 1000 = -600, placing the point at x 400.
            PlacementX = PanX = (int)(PlacementX + AreaWidth / 2 - ptDynamic.Longitude);
            PlacementY = PanY = (int)(PlacementY + AreaHeight / 2 - ptDynamic.Latitude);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same test and shift as the latitude/longitude overload, for a point given as
    /// IntermediateCoordinates.
    /// </summary>
    internal override bool IsNearPoint(IntermediateCoordinates ic)
    {
        if (currentMap is null)
        {
            return false;
        }

        if (!IsOnRoute(ic))
        {
            return false;
        }

        PointDouble ptDynamic = new();
        SettingsRasterMaps paintSet = new()
        {
            DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, levelOfDetail = currentLevelOfDetail
        };

        currentMap.GeoToScreen(ic, ptDynamic, paintSet);

        if (ptDynamic.Latitude < 0 || ptDynamic.Longitude < 0 || ptDynamic.Latitude > AreaHeight ||
            ptDynamic.Longitude > AreaWidth)
        {
            PlacementX = PanX = (int)(PlacementX + AreaWidth / 2 - ptDynamic.Longitude);
            PlacementY = PanY = (int)(PlacementY + AreaHeight / 2 - ptDynamic.Latitude);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Degrees per pixel at the current detail, or 0 when no map is loaded.
    /// </summary>
    internal override double GetZoomLevel()
    {
        return currentMap?.GetDegreePerPixel(new SettingsRasterMaps
        {
            levelOfDetail = currentLevelOfDetail
        }) ?? 0;
    }

    internal override double GetZoomLevel(object obj)
    {
        RasterMapState state = (RasterMapState)obj;
        return state.Map.GetDegreePerPixel(state.Settings);
    }

    /// <summary>
    /// The map turns the zoom value into a table index; the result is used without a range check.
    /// </summary>
    internal override void SetZoomLevel(double zoom)
    {
        if (currentMap is not null)
        {
            levelIndex = currentMap.ZoomConverter(zoom);
            currentLevelOfDetail = zoomLevels[levelIndex] / 100;
        }
    }

    /// <summary>
    /// Fills the status bar from the loaded map: projection name, the four bounds formatted with
    /// string 17653, uMapWp[5] and language[0]. uMapWp needs at least six entries and language must
    /// be non-null. With no map, captions stay unchanged and the result is false.
    /// </summary>
    internal override bool UpdateMenuCaptions(ucModulMap ucModulMap, string[] dein, string[] uMapWp, string[]? language,
        AGMapType typeProvider)
    {
        if (currentMap is not null)
        {
            ucModulMap.ProgressStatus.Caption = uMapWp[5];
            ucModulMap.DateStatus.Caption = GetProjectionName(currentMap.TypeFormatProjection, dein);
            ucModulMap.ScaleStatus.Caption = Format(StringTable.Lookup(17653), currentMap.MaxLng);
            ucModulMap.ZoomStatus.Caption = Format(StringTable.Lookup(17653), currentMap.MinLat);
            ucModulMap.CarCountStatus.Caption = Format(StringTable.Lookup(17653), currentMap.MaxLat);
            ucModulMap.LocationStatus.Caption = language![0];
            ucModulMap.CoordinateStatus.Caption = Format(StringTable.Lookup(17653), currentMap.MinLng);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Requires a RasterMapState; the cast result is not checked.
    /// </summary>
    internal override MapProjection GetProjection(object obj)
    {
        return (obj as RasterMapState)!.Map.TypeFormatProjection;
    }

    internal override MapProjection GetProjection()
    {
        // Falls back to the projection's default value when no map is loaded.
        return currentMap?.TypeFormatProjection ?? default;
    }

    /// <summary>
    /// Empty string for anything that is not an IRasterMap.
    /// </summary>
    internal static string GetMapName(object obj)
    {
        if (obj is IRasterMap iRasterMap)
        {
            return iRasterMap.lpMapName;
        }

        return Empty;
    }

    public static bool MatchesMapName(string name)
    {
        return name == StringTable.Lookup(17660);
    }

    /// <summary>
    /// ShowLabels picks InsideCardBorder, otherwise InsideCard. Most positioning methods call this
    /// first as a gate.
    /// </summary>
    internal override bool IsOnRoute(double cx, double cy)
    {
        if (currentMap is not null)
        {
            if (ShowLabels)
            {
                return currentMap.InsideCardBorder(cx, cy);
            }

            return currentMap.InsideCard(cx, cy);
        }

        return false;
    }

    internal override bool IsOnRoute(IntermediateCoordinates ic)
    {
        if (currentMap is not null)
        {
            if (ShowLabels)
            {
                return currentMap.InsideCardBorder(ic);
            }

            return currentMap.InsideCard(ic);
        }

        return false;
    }

    /// <summary>
    /// Compares by reference, so an equal but separate map instance does not count as selected.
    /// </summary>
    internal override bool IsSelected(object obj)
    {
        return obj is IRasterMap rasterMap && ReferenceEquals(rasterMap, currentMap);
    }

    /// <summary>
    /// Projects maxLat and minLat at the middle longitude, then converts the pixel midpoint between
    /// them back to geographic coordinates. The centre is therefore halfway in pixels, which can
    /// differ from the mean latitude. The x pixel is taken from the minLat projection.
    /// </summary>
    private static PointDouble ComputeCenterPoint(IRasterMap rasterMap, double minLat, double maxLat, double minLng,
        double maxLng, double levelOfDetail)
    {
        double ms = (minLng + maxLng) / 2;

        SettingsRasterMaps set = new() {DeltaMouseX = 0, DeltaMouseY = 0, levelOfDetail = levelOfDetail};
        PointDouble? point = new PointDouble();

        double y;

        rasterMap.GeoToScreen(maxLat, ms, point, set);
        y = point.Latitude;

        rasterMap.GeoToScreen(minLat, ms, point, set);
        double x = point.Longitude;

        rasterMap.ScreenToGeo(point, x, (point.Latitude + y) / 2, set);

        return point;
    }

    /// <summary>
    /// An axis with zero extent gives double.MaxValue so it can never be the smaller result. The
    /// smaller of the two axis values is returned, so MaxValue comes back only when both extents
    /// are zero.
    /// </summary>
    private static double ComputeLevelOfDetail(IRasterMap rasterMap, double minLat, double maxLat, double height,
        double minLng, double maxLng, double width)
    {
        double zoomLng = maxLng == minLng
            ? double.MaxValue
            : rasterMap.ZoomConverterDbl((maxLng - minLng) / width);
        double zoomLat = minLat == maxLat
            ? double.MaxValue
            : rasterMap.ZoomConverterDbl(minLat, maxLat, height, (maxLng + minLng) / 2);
        return zoomLat > zoomLng ? zoomLng : zoomLat;
    }

    /// <summary>
    /// Fits the extent to the panel: it snaps the level to the map's nearest level and returns the
    /// extent's centre. In the degenerate case it returns (maxLat, maxLng) and leaves the level
    /// unchanged.
    /// </summary>
    internal override PointDouble? ProjectPoint(double minLat, double maxLat, double height, double minLng,
        double maxLng, double width)
    {
        if (currentMap is null)
        {
            return null;
        }

        double levelOfDetail = ComputeLevelOfDetail(currentMap, minLat, maxLat, height, minLng, maxLng, width);

        if (levelOfDetail == double.MaxValue)
        {
            return new PointDouble
            {
                Latitude = maxLat,
                Longitude = maxLng
            };
        }

        levelIndex = currentMap.SearchNearestLevel(levelOfDetail);
        currentLevelOfDetail = zoomLevels[levelIndex] / 100;
        return ComputeCenterPoint(currentMap, minLat, maxLat, minLng, maxLng, currentLevelOfDetail);
    }

    /// <summary>
    /// Leaves the level unchanged. It returns the extent's centre only when the raw table entry for
    /// the current level is at or below the computed value, and null otherwise or when no map is
    /// loaded.
    /// </summary>
    internal override PointDouble? UnprojectPoint(double minLat, double maxLat, double height, double minLng,
        double maxLng, double width)
    {
        if (currentMap is not null)
        {
            double levelOfDetail = ComputeLevelOfDetail(currentMap, minLat, maxLat, height, minLng, maxLng, width);
            if (levelOfDetail == double.MaxValue)
            {
                return new PointDouble
                {
                    Latitude = maxLat,
                    Longitude = maxLng
                };
            }

            if (zoomLevels[levelIndex] <= levelOfDetail)
            {
                return ComputeCenterPoint(currentMap, minLat, maxLat, minLng, maxLng, currentLevelOfDetail);
            }
        }

        return null;
    }

    /// <summary>
    /// Read-only test: true when the point is on the map and projects strictly inside the visible
    /// area with the current offset.
    /// </summary>
    internal override bool IsWithinBounds(double lat, double lon)
    {
        if (currentMap is null)
        {
            return false;
        }

        if (!IsOnRoute(lat, lon))
        {
            return false;
        }

        PointDouble ptDynamic = new();
        SettingsRasterMaps paintSet = new()
        {
            DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, levelOfDetail = currentLevelOfDetail
        };

        currentMap.GeoToScreen(lat, lon, ptDynamic, paintSet);

        return ptDynamic.Latitude > 0 && ptDynamic.Longitude > 0 && ptDynamic.Latitude < AreaHeight &&
               ptDynamic.Longitude < AreaWidth;
    }


    /// <summary>
    /// Tests against the map passed in, not currentMap, and returns false for any other object.
    /// </summary>
    internal bool IsInsideBorder(object obj, bool isCardBorder, double cx, double cy)
    {
        if (obj is IRasterMap rasterMap)
        {
            return isCardBorder ? rasterMap.InsideCardBorder(cx, cy) : rasterMap.InsideCard(cx, cy);
        }

        return false;
    }

    internal bool IsInsideBorder(object obj, bool isCardBorder, IntermediateCoordinates ic)
    {
        if (obj is IRasterMap rasterMap)
        {
            return isCardBorder ? rasterMap.InsideCardBorder(ic) : rasterMap.InsideCard(ic);
        }

        return false;
    }

    /// <summary>
    /// The copy shares the same map instance and copies the level; defaultLevelIndex and zoomLevels
    /// keep their initial values.
    /// </summary>
    internal override MapControl2 CreateCopy()
    {
        return new OverviewPanel(this)
        {
            currentLevelOfDetail = currentLevelOfDetail,
            levelIndex = levelIndex,
            currentMap = currentMap
        };
    }

    /// <summary>
    /// Drops the map reference after the base release, so IsLoaded becomes false.
    /// </summary>
    internal override void ReleaseShell()
    {
        base.ReleaseShell();
        if (currentMap is not null)
        {
            currentMap = null;
        }
    }

    /// <summary>
    /// Chooses a detail level in one of three ways. A non-degenerate cardInfo extent is fitted to
    /// the image. With isMapZoom, levelOfDetail is mapped through ZoomConverter. Otherwise
    /// levelOfDetail is treated as a distance and turned into degrees per pixel. The map is drawn
    /// only if the detail is positive and the centre lies inside the card. mapBackColor is always
    /// black, and the result is null whenever no drawing succeeds.
    /// </summary>
    internal static object? CreateRenderState(Bitmap image,
        object? rm,
        double llat, double llon, double levelOfDetail,
        bool isMapZoom, BorderFrameMap? cardInfo,
        out Color mapBackColor, bool versionAg20)
    {
        double minLat, minLng, maxLat, maxLng;
        double mapLevelOfDetail = 0;
        Color backc = Color.Black;

        mapBackColor = backc;

        minLat = minLng = maxLat = maxLng = 0;
        if (cardInfo is not null)
        {
            minLat = cardInfo.minLat;
            minLng = cardInfo.minLng;
            maxLat = cardInfo.maxLat;
            maxLng = cardInfo.maxLng;
        }

        // && binds tighter than ||, so this runs when levelOfDetail is positive or both extents
        // are non-zero.
        if (levelOfDetail > 0 || minLat != maxLat && minLng != maxLng)
        {
            if (rm is IRasterMap irm)
            {
                PointDouble? point = new();

                if (minLat != maxLat && minLng != maxLng)
                {
                    // With versionAg20 the fit uses 95% of the image, so a 1000-pixel height
                    // becomes 950 and leaves a margin.
                    double height = versionAg20 ? image.Height - image.Height * 0.05 : image.Height;
                    double width = versionAg20 ? image.Width - image.Width * 0.05 : image.Width;
                    double zoomLevelOfDetail = ComputeLevelOfDetail(irm, minLat, maxLat, height, minLng, maxLng, width);

                    // MaxValue means the extent could not be fitted; mapLevelOfDetail then stays 0
                    // and nothing is drawn.
                    if (zoomLevelOfDetail != double.MaxValue)
                    {
                        int idx = irm.SearchNearestLevel(zoomLevelOfDetail);

                        mapLevelOfDetail = RasterMapsInfo.arrayZoomRasterMaps[idx] / 100;
                        PointDouble ptDynamic = ComputeCenterPoint(irm, minLat, maxLat, minLng, maxLng, mapLevelOfDetail);
                        llat = ptDynamic.Latitude;
                        llon = ptDynamic.Longitude;
                    }
                }
                else if (isMapZoom)
                {
                    mapLevelOfDetail = RasterMapsInfo.arrayZoomRasterMaps[irm.ZoomConverter(levelOfDetail)] / 100;
                }
                else
                {
                    // Half the distance is applied on each side of the centre, so the full
                    // distance spans the image.
                    levelOfDetail /= 2;

                    // Longitude difference between the points from GetNewGeoPoint90 and
                    // GetNewGeoPoint270 around the centre, later divided by a pixel count.
                    JallaDex.Mathematics.GetNewGeoPoint90(llat, llon, levelOfDetail, point);
                    mapLevelOfDetail = point.Longitude;

                    JallaDex.Mathematics.GetNewGeoPoint270(llat, llon, levelOfDetail, point);
                    mapLevelOfDetail -= point.Longitude;

                    double pixParallelCut = irm.GetPixParallelCutRectangle(image.Width, image.Height);

                    // A non-positive pixel count forces detail 0, which skips drawing instead of
                    // dividing by it.
                    if (pixParallelCut > 0)
                    {
                        mapLevelOfDetail /= pixParallelCut;

                        if (mapLevelOfDetail > 0)
                        {
                            mapLevelOfDetail =
                                RasterMapsInfo.arrayZoomRasterMaps[irm.ZoomConverter(mapLevelOfDetail)] / 100;
                        }
                    }
                    else
                    {
                        mapLevelOfDetail = 0;
                    }
                }

                if (mapLevelOfDetail > 0 && irm.InsideCard(llat, llon))
                {
                    SettingsRasterMaps settingsPaint = new()
                    {
                        levelOfDetail = mapLevelOfDetail, DeltaMouseX = 0, DeltaMouseY = 0
                    };

                    irm.GeoToScreen(llat, llon, point, settingsPaint);

                    // Offsets the map so the centre lands at the image middle; >> 1 halves, so
                    // width 801 gives 400.
                    settingsPaint.DeltaMouseX = (int)((image.Width >> 1) - point.Longitude);
                    settingsPaint.DeltaMouseY = (int)((image.Height >> 1) - point.Latitude);

                    // A state is returned only when DrawMap reports success.
                    if (irm.DrawMap(image, 0, 0, settingsPaint))
                    {
                        return new RasterMapState
                        {
                            Map = irm,
                            Settings = settingsPaint
                        };
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// The names are looked up once, when the type is initialised.
    /// </summary>
    internal static string[] LayerNames = {StringTable.Lookup(17639), StringTable.Lookup(17642), StringTable.Lookup(17645)};

    #region Nested type: RasterMapState

    /// <summary>
    /// Snapshot of a map and the settings to draw or convert with. ClonedSettings is filled only by
    /// GetOverlay, and OffsetX/OffsetY are the offsets RenderToBitmap passes to DrawMap.
    /// </summary>
    private class RasterMapState
    {
        internal IRasterMap Map;
        internal SettingsRasterMaps Settings;
        internal SettingsRasterMaps ClonedSettings;

        internal int OffsetX;

        internal int OffsetY;
    }

    #endregion
}
