/*
 * Renders the tracks of one or more vehicles as a map overlay, answers hit tests on them,
 * interpolates positions along a track over time, and exports tracks to KML and to a text report.
 * LoadCarData fills carTracks with the other cars first and the current car in the last slot.
 * SetStatusSelection or ApplyVisibility then pick status groups into selectedStatuses, and
 * FinalizeStatusLists copies them onto each track. ResolveValue or ResolveDefaultValue take a
 * RenderOptions snapshot of the display flags; DrawHighlight uses it to draw into a cached bitmap
 * and composite that bitmap, and CreateMarker uses it to draw directly. New data or a zoom clears
 * cacheUsable, so the next pass redraws instead of reusing the cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Text;
using GarraTix;
using JallaDex.UI;
using GeoClasses;
using KML;

internal sealed partial class PanTool : MapOverlayBase
{
    /// <summary>
    /// Extra width added to the marker size for the dark outline pen drawn under each track
    /// segment. With MarkerSize 8 the outline is 10 pixels wide.
    /// </summary>
    private const float OutlinePenExtra = 2f;
    private const string DateTimeFormat = "dd.MM.yy HH:mm:ss";
    private const int LongSegmentLength = 100000;
    /// <summary>
    /// Screen distance in pixels, per axis, within which BuildSegments merges a new point into the
    /// last drawn point. A move of 2 pixels in x and 1 in y is still merged.
    /// </summary>
    private const int PixelTolerance = 2;
    /// <summary>
    /// Pixel step between stacked status icons: each further image sits 2 pixels right of and 2
    /// pixels above the one in front of it.
    /// </summary>
    private const int IconShift = 2;
    /// <summary>
    /// Spacing in pixels between direction arrows along a track. The distance left over from one
    /// segment carries into the next, so arrows stay evenly spaced across point boundaries.
    /// </summary>
    private const int ArrowStep = 150;
    private const float LineWidth = 2f;
    /// <summary>
    /// Smallest on-screen width or height, in pixels, at which circles and polygon areas are drawn.
    /// Shapes at or below this size in both directions are skipped.
    /// </summary>
    private const int MinShapeSize = 5;

    /// <summary>
    /// Graphics bound to cacheBitmap. It is recreated together with the bitmap whenever the map
    /// area size changes, keeping the same anti-aliasing and ClearType text settings.
    /// </summary>
    private Graphics cacheGraphics;
    /// <summary>
    /// True once a full draw into cacheBitmap has finished without cancellation, which lets
    /// DrawHighlight blit the bitmap instead of redrawing.
    /// </summary>
    private bool cacheValid;
    /// <summary>
    /// ResolveValue sets this after each snapshot, and LoadCarData, FinalizeStatusLists and CanZoom
    /// clear it. A pass may reuse the cache only if this was already true before its snapshot was
    /// taken.
    /// </summary>
    private bool cacheUsable;
    /// <summary>
    /// One status dictionary per entry of carTracks, in the same order. SetStatusSelection looks
    /// groups up in it by status name.
    /// </summary>
    private SortedDictionary<string, TrackStatusesInfo>[] statusDictionaries;
    /// <summary>
    /// Per-track lists of chosen status groups, parallel to carTracks. They reach drawing only
    /// after FinalizeStatusLists copies them into CarTrackData.Statuses.
    /// </summary>
    private List<TrackStatusesInfo>[] selectedStatuses;
    /// <summary>
    /// Tracks to draw. When other cars are loaded they fill the leading slots, and the current car
    /// is the last entry, which the single-track helpers read.
    /// </summary>
    private CarTrackData[] carTracks;
    private SourceInfo sourceInfo;
    private Image photoIcon;
    private Color routeLineColor = Color.Red;
    /// <summary>
    /// Starts as a 1x1 placeholder. DrawHighlight replaces it with a bitmap the size of the map
    /// area on the first pass whose size differs.
    /// </summary>
    private Bitmap cacheBitmap = new Bitmap(1, 1);
    private Rectangle cacheRect = new Rectangle(0, 0, 1, 1);
    /// <summary>
    /// Reused color matrix. Its Matrix33 (the alpha scale) is set to the opacity before the cached
    /// bitmap is drawn with imageAttributes.
    /// </summary>
    private ColorMatrix colorMatrix = new ColorMatrix();
    private ImageAttributes imageAttributes = new ImageAttributes();
    /// <summary>
    /// Whether the last full draw put any track onto the cache. When false, a pass that reuses the
    /// cache draws nothing.
    /// </summary>
    private bool hasDrawn = true;
    /// <summary>
    /// Alignment fractions, indexed by the integer value of Alignment2D, alongside alignmentX. Each
    /// fraction is multiplied by the icon size and subtracted from the anchor point: 1 puts the
    /// icon's right or bottom edge on the point, 0.5 centers the icon, and 0 puts its left or top
    /// edge there.
    /// </summary>
    private float[] alignmentY = new float[] { 1f, 1f, 1f, 0.5f, 0.5f, 0.5f, 0f, 0f, 0f };
    private float[] alignmentX = new float[] { 1f, 0.5f, 0f, 1f, 0.5f, 0f, 1f, 0.5f, 0f };

    /// <summary>
    /// Label prefixes for status start time, end time and duration, read from the string table once
    /// per instance.
    /// </summary>
    internal string StartTimeLabel = StringTable.Lookup(16503);
    internal string EndTimeLabel = StringTable.Lookup(16506);
    internal string DurationLabel = StringTable.Lookup(16509);
    /// <summary>
    /// Display switches copied into each RenderOptions snapshot. Several take other roles there:
    /// for example, ShowTrackCircles and ShowPhotoMarkers decide whether status labels show times
    /// and durations.
    /// </summary>
    internal bool ShowIcons = true;
    internal bool ShowTrackCircles;
    internal bool ShowPhotoMarkers;
    internal bool ShowPolygonAreas;
    /// <summary>
    /// Alpha of the background rectangle behind status labels. 255 keeps the status color opaque,
    /// and 0 suppresses the rectangle.
    /// </summary>
    internal int MaxAlpha = 255;
    internal bool ShowStatusMarkers;
    internal bool ShowCarTrail;
    internal int MarkerSize = 8;
    /// <summary>
    /// Copied into RenderOptions.ShowTrailLabels, which turns on the black outline pass drawn
    /// beneath the track segments.
    /// </summary>
    internal bool UseShadowedText = true;
    internal bool ShowCarMarker;
    internal JallaDex.DrawModeCar CarDrawMode = JallaDex.DrawModeCar.Icon;
    internal bool ShowTrackLine = true;
    /// <summary>
    /// When more than one track is loaded, this becomes the draw context's ClosedPath. Every
    /// segment of a track is then stroked in that track's single color instead of per-point colors.
    /// </summary>
    internal bool ShowArrows;
    internal bool ShowPhotoFrames = true;
    /// <summary>
    /// When set, CustomOpacity becomes RenderOptions.Scale, and the finished track image is
    /// composited with that alpha scale. Otherwise the scale is 1 and the image is drawn as is.
    /// </summary>
    internal bool UseCustomOpacity;
    internal float CustomOpacity = 1f;
    /// <summary>
    /// When false, KML export and the text report use DefaultTrackColor for every track instead of
    /// each track's own color.
    /// </summary>
    internal bool UseTrackColor = true;
    internal Color DefaultTrackColor = Color.FromArgb(255, 226, 0, 127);

    /// <summary>
    /// Loads the photo icon and sets up the placeholder cache graphics with the smoothing and text
    /// settings that are restored whenever the cache bitmap is resized.
    /// </summary>
    internal PanTool()
    {
        photoIcon = JallaDex.UI.Properties.Resources.ResourceBitmap14;
        cacheGraphics = Graphics.FromImage(cacheBitmap);
        cacheGraphics.SmoothingMode = SmoothingMode.AntiAlias;
        cacheGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
        SecondaryStyle = HitKind.Track;
    }

    /// <summary>
    /// Builds the render snapshot for an interactive map pass from the current display fields and
    /// the loaded tracks.
    /// </summary>
    internal override object ResolveValue(MapControl2 map, object tag, float scale, bool rebuild)
    {
        RenderOptions options = new RenderOptions
        {
            ProjectionValue = map,
            TagValue = tag,
            CarsToRender = carTracks,
            MarkerSize = MarkerSize,
            ShowTrailLabels = UseShadowedText,
            ShowTrail = ShowCarTrail,
            ShowStatusMarkers = ShowStatusMarkers,
            ShowTrackLine = ShowTrackLine,
            ShowPhotoFrames = ShowPhotoFrames,
            ShowArrows = ShowArrows,
            IsVisible = IsVisible,
            ShowCarMarker = ShowCarMarker,
            ShowIcons = ShowIcons,
            ShowTrackCircles = ShowTrackCircles,
            ShowPhotoMarkers = ShowPhotoMarkers,
            ShowPolygonAreas = ShowPolygonAreas,
            AlphaLimit = MaxAlpha
        };
        // Scale carries the opacity used when compositing the finished image; 1 means no alpha
        // blending.
        options.Scale = UseCustomOpacity ? CustomOpacity : 1f;
        // The cache may be reused only if the caller asks for it and no data change or zoom has
        // cleared cacheUsable since the previous snapshot. Setting cacheUsable to true afterwards
        // lets the following pass reuse the image drawn now.
        options.IsRebuild = cacheUsable & rebuild;
        cacheUsable = true;
        return options;
    }

    /// <summary>
    /// Builds a snapshot that has no live map or tag. It draws either the loaded tracks or, in
    /// route mode, an external track supplied by the settings.
    /// </summary>
    internal override object ResolveDefaultValue(float scale, MapSettings settings)
    {
        CarTrackData[] tracks = null;
        // Outside route mode the loaded tracks are drawn. In route mode they are ignored, and only
        // the external track array, if present, is wrapped as a track.
        if (!settings.IsDrawRoute)
        {
            tracks = carTracks;
        }
        else if (settings.ExternalTrackArray != null)
        {
            // Wraps the external points in a red track with no car, circles, photos, polygons or
            // lines. The external statuses are attached directly, without going through the
            // selection lists.
            tracks = new CarTrackData[] { new CarTrackData(null, settings.ExternalTrackArray, null, null, null, Color.Red, null) };
            tracks[0].Statuses = settings.ExternalTrackStatuses;
        }
        // Route mode turns the trail markers off and the status drawing on, and lets
        // IsShowDirectionTrack decide whether segment arrows are drawn.
        return new RenderOptions
        {
            ProjectionValue = null,
            TagValue = null,
            CarsToRender = tracks,
            MarkerSize = MarkerSize,
            ShowTrailLabels = UseShadowedText,
            ShowTrail = !settings.IsDrawRoute && ShowCarTrail,
            ShowStatusMarkers = settings.IsDrawRoute ? settings.IsShowDirectionTrack : ShowStatusMarkers,
            ShowTrackLine = ShowTrackLine,
            ShowPhotoFrames = ShowPhotoFrames,
            ShowArrows = ShowArrows,
            IsVisible = IsVisible,
            ShowCarMarker = settings.IsDrawRoute || ShowCarMarker,
            ShowIcons = ShowIcons,
            ShowTrackCircles = ShowTrackCircles,
            ShowPhotoMarkers = ShowPhotoMarkers,
            ShowPolygonAreas = ShowPolygonAreas,
            AlphaLimit = MaxAlpha,
            Scale = UseCustomOpacity ? CustomOpacity : 1f
        };
    }

    /// <summary>
    /// Replaces all loaded track data. If the current car has no track points, everything is
    /// cleared, even when other cars are given. Otherwise one CarTrackData is built per other car
    /// from its trip, followed by the current car in the last slot, and each slot gets a status
    /// dictionary and an empty selection list.
    /// </summary>
    internal void LoadCarData(CarInfoForMap car, TrackPoint[] trackPoints, Circles[] circles, PhotoInfo[] photos, IUnitPolygon[] polygons, Color trackColor, Coordinates[] lines, SortedDictionary<string, TrackStatusesInfo> statuses, SourceInfo source, CarInfoForMap[] otherCars)
    {
        sourceInfo = source;
        if (trackPoints == null || trackPoints.Length == 0)
        {
            carTracks = null;
            statusDictionaries = null;
            selectedStatuses = null;
        }
        else
        {
            CarTrackData current = new CarTrackData(car, trackPoints, circles, photos, polygons, trackColor, lines);
            if (otherCars != null && otherCars.Length != 0)
            {
                // All three arrays get one slot per other car plus one for the current car, so
                // their indices line up.
                statusDictionaries = new SortedDictionary<string, TrackStatusesInfo>[otherCars.Length + 1];
                carTracks = new CarTrackData[otherCars.Length + 1];
                selectedStatuses = new List<TrackStatusesInfo>[otherCars.Length + 1];
                for (int i = 0; i < selectedStatuses.Length; i++)
                    selectedStatuses[i] = new List<TrackStatusesInfo>();
                for (int i = 0; i < otherCars.Length; i++)
                {
                    CarInfoForMap other = otherCars[i];
                    // A null entry in otherCars leaves null slots, which drawing, hit testing and
                    // selection skip.
                    if (other != null)
                    {
                        TripInfo trip = other.Record.Trip;
                        carTracks[i] = new CarTrackData(other, trip.trackPoints, trip.circles, trip.photoPoints, trip.trackPolygonsForArea, trip.defaultTrackColor, trip.lines);
                        statusDictionaries[i] = trip.trackStatuses;
                    }
                    else
                    {
                        carTracks[i] = null;
                        statusDictionaries[i] = null;
                    }
                }
                // The current car goes last, so it is drawn on top. It is also the track used by
                // GetPositionAt, GetLastTrackPointCount, GetGeoObjectAt and ExportTrackReport.
                carTracks[carTracks.Length - 1] = current;
                statusDictionaries[statusDictionaries.Length - 1] = statuses;
            }
            else
            {
                carTracks = new CarTrackData[] { current };
                selectedStatuses = new List<TrackStatusesInfo>[] { new List<TrackStatusesInfo>() };
                statusDictionaries = new SortedDictionary<string, TrackStatusesInfo>[] { statuses };
            }
        }
        // New data makes the cached image stale, so the next ResolveValue snapshot forces a full
        // redraw.
        cacheUsable = false;
    }

    /// <summary>
    /// Copies each track's selected status groups into CarTrackData.Statuses, which drawing, hit
    /// testing and KML export read. Call it after the selection has changed.
    /// </summary>
    internal void FinalizeStatusLists()
    {
        if (carTracks == null)
            return;
        for (int i = 0; i < carTracks.Length; i++)
        {
            CarTrackData track = carTracks[i];
            if (track != null)
                track.Statuses = selectedStatuses[i].ToArray();
        }
        cacheUsable = false;
    }

    /// <summary>
    /// Either blits the cache, when it is valid and the snapshot allows reuse, or draws all tracks
    /// and status labels into the cached bitmap and composites that onto g. The worker is polled
    /// throughout. A cancelled pass leaves the cache marked invalid, so the next pass redraws.
    /// </summary>
    internal override void DrawHighlight(Graphics g, object value, Color color, ProgressWorker worker)
    {
        RenderOptions options = value as RenderOptions;
        // A hidden overlay draws nothing. Unless the snapshot allowed reuse, the cache is also
        // invalidated so the next visible pass redraws.
        if (!options.IsVisible)
        {
            if (cacheValid && !options.IsRebuild)
                cacheValid = false;
            return;
        }
        MapControl2 map = options.ProjectionValue;
        object tag = options.TagValue;
        float opacity = options.Scale;
        // The cache must match the map area exactly. On a size change, the bitmap and its graphics
        // are recreated with the same render settings and the cache becomes invalid.
        if (cacheBitmap.Width != map.AreaWidth || cacheBitmap.Height != map.AreaHeight)
        {
            cacheBitmap.Dispose();
            cacheBitmap = new Bitmap(map.AreaWidth, map.AreaHeight);
            cacheRect = new Rectangle(0, 0, map.AreaWidth, map.AreaHeight);
            cacheGraphics = Graphics.FromImage(cacheBitmap);
            cacheGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            cacheGraphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            cacheValid = false;
        }
        // Reuse path: the existing image is drawn again without touching the tracks.
        if (cacheValid && options.IsRebuild)
        {
            if (!hasDrawn)
                return;
            // Opacity below 1 is applied by scaling alpha through the color matrix; at 1 a plain
            // draw is used.
            if (opacity < 1f)
            {
                colorMatrix.Matrix33 = opacity;
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(cacheBitmap, cacheRect, 0, 0, cacheRect.Width, cacheRect.Height, GraphicsUnit.Pixel, imageAttributes);
                return;
            }
            g.DrawImage(cacheBitmap, 0, 0);
            return;
        }
        CarTrackData[] tracks = options.CarsToRender;
        // Reset before drawing; it becomes true only if at least one track is actually drawn.
        hasDrawn = false;
        if (tracks != null && tracks.Length != 0)
        {
            int width = map.AreaWidth;
            int height = map.AreaHeight;
            DrawContext context = new DrawContext(cacheGraphics, 0, 0, width, height, options.MarkerSize);
            context.Projection = map;
            context.CarTag = tag;
            context.ShowLine = options.ShowTrackLine;
            // Single-color mode applies only when arrows are shown and more than one track is
            // loaded.
            context.ClosedPath = options.ShowArrows && tracks.Length > 1;
            context.ShowFrames = options.ShowPhotoFrames;
            // Only the first track with two or more points is drawn with the clear flag. Later
            // tracks paint over the bitmap instead of erasing it.
            bool first = true;
            for (int i = 0; i < tracks.Length; i++)
            {
                // Polls for cancellation before each track. Breaking here leaves the cache invalid
                // through the final check.
                if (worker.PollProgress())
                    break;
                CircleLayer[] circleLayers = null;
                Coordinates[] lines = null;
                TrackPoint[] points = null;
                IntermediateCoordinates[] intermediatePoints = null;
                SegmentPainter[] segments = null;
                PhotoInfo[] photos = null;
                PolygonArea[] polygonAreas = null;
                Color trackColor = Color.Red;
                CarTrackData track = tracks[i];
                if (track != null)
                {
                    points = track.TrackPoints;
                    intermediatePoints = track.IntermediatePoints;
                    circleLayers = track.CircleLayers;
                    lines = track.Lines;
                    segments = track.DrawSegments;
                    photos = track.Photos;
                    polygonAreas = track.PolygonAreas;
                    trackColor = track.TrackColor;
                }
                // A track needs at least two points to form a segment. Shorter or null tracks are
                // skipped and do not use up the clear flag.
                if (points != null && points.Length > 1)
                {
                    if (DrawCarTrack(points, intermediatePoints, circleLayers, lines, photos, polygonAreas, segments, trackColor, context, options, worker, first))
                        hasDrawn = true;
                    first = false;
                }
            }
            // Status icons and labels are drawn after all tracks, so they sit above every track
            // line.
            if (hasDrawn && options.ShowCarMarker)
            {
                for (int i = 0; i < tracks.Length; i++)
                {
                    if (worker.PollProgress())
                        break;
                    CarTrackData track = tracks[i];
                    if (track != null)
                        DrawStatuses(track.Statuses, track.CarInfo, worker, options, context);
                }
            }
            // The cache is composited onto g only if something was drawn.
            if (hasDrawn)
            {
                if (opacity < 1f)
                {
                    colorMatrix.Matrix33 = opacity;
                    imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    g.DrawImage(cacheBitmap, cacheRect, 0, 0, cacheRect.Width, cacheRect.Height, GraphicsUnit.Pixel, imageAttributes);
                }
                else
                {
                    g.DrawImage(cacheBitmap, 0, 0);
                }
            }
        }
        // The cache counts as valid only when the worker reports no cancellation at the end of the
        // pass.
        cacheValid = !worker.PollProgress();
    }

    /// <summary>
    /// Draws the tracks and statuses straight onto g for the given size, map and tag, without
    /// touching the cached bitmap, and returns null. When opacity is below 1, everything is first
    /// drawn into a temporary bitmap, which is then composited with scaled alpha and disposed.
    /// </summary>
    internal override object CreateMarker(Graphics g, object value, int width, int height, MapControl2 map, object tag, Color color)
    {
        RenderOptions options = value as RenderOptions;
        if (options == null || !options.IsVisible)
            return null;
        CarTrackData[] tracks = options.CarsToRender;
        if (tracks == null || tracks.Length == 0)
            return null;
        float opacity = options.Scale;
        Bitmap buffer;
        Graphics target;
        if (opacity < 1f)
        {
            buffer = new Bitmap(width, height);
            target = Graphics.FromImage(buffer);
        }
        else
        {
            buffer = null;
            target = g;
        }
        DrawContext context = new DrawContext(target, 0, 0, width, height, options.MarkerSize);
        context.Projection = map;
        context.CarTag = tag;
        context.ShowLine = options.ShowTrackLine;
        context.ClosedPath = options.ShowArrows && tracks.Length > 1;
        context.ShowFrames = options.ShowPhotoFrames;
        for (int i = 0; i < tracks.Length; i++)
        {
            CircleLayer[] circleLayers = null;
            Coordinates[] lines = null;
            TrackPoint[] points = null;
            IntermediateCoordinates[] intermediatePoints = null;
            PhotoInfo[] photos = null;
            PolygonArea[] polygonAreas = null;
            Color trackColor = Color.Red;
            CarTrackData track = tracks[i];
            if (track != null)
            {
                points = track.TrackPoints;
                intermediatePoints = track.IntermediatePoints;
                lines = track.Lines;
                photos = track.Photos;
                circleLayers = track.CircleLayers;
                polygonAreas = track.PolygonAreas;
                trackColor = track.TrackColor;
            }
            if (points != null && points.Length > 1)
            {
                // A fresh segment array keeps the track's cached DrawSegments untouched. The null
                // worker disables cancellation, and false keeps the target from being cleared.
                SegmentPainter[] segments = new SegmentPainter[points.Length];
                DrawCarTrack(points, intermediatePoints, circleLayers, lines, photos, polygonAreas, segments, trackColor, context, options, null, false);
            }
        }
        if (options.ShowCarMarker)
        {
            for (int i = 0; i < tracks.Length; i++)
            {
                CarTrackData track = tracks[i];
                if (track != null)
                    DrawStatuses(track.Statuses, track.CarInfo, null, options, context);
            }
        }
        if (buffer != null)
        {
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = opacity;
            ImageAttributes attributes = new ImageAttributes();
            attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            Rectangle rect = new Rectangle(0, 0, width, height);
            g.DrawImage(buffer, rect, 0, 0, rect.Width, rect.Height, GraphicsUnit.Pixel, attributes);
            buffer.Dispose();
        }
        return null;
    }

    /// <summary>
    /// Returns the first hit under the screen point, checking tracks from last to first so the
    /// track drawn on top wins. Within a track, photos are checked first, then status icons, then
    /// the track line.
    /// </summary>
    internal override CodeHelper HitTest(double x, double y, float scale, MapControl2 map, HitKind kind)
    {
        if (!IsVisible)
            return null;
        if (carTracks == null)
            return null;
        for (int i = carTracks.Length - 1; i > -1; i--)
        {
            CarTrackData track = carTracks[i];
            if (track == null)
                continue;
            CarInfoForMap car = track.CarInfo;
            TrackPoint[] points = track.TrackPoints;
            TrackStatusesInfo[] statuses = track.Statuses;
            PhotoInfo[] photos = track.Photos;
            IntermediateCoordinates[] intermediatePoints = track.IntermediatePoints;
            CodeHelper result = HitTestPhotos(car, x, y, photos, map, kind, ShowPhotoFrames);
            if (result != null)
                return result;
            // Status icons can be hit only while ShowCarMarker is on, which is also the condition
            // under which DrawHighlight draws them.
            result = HitTestStatuses(car, points, x, y, ShowCarMarker, statuses, map, kind);
            if (result != null)
                return result;
            result = HitTestTrack(car, x, y, points, intermediatePoints, map, kind);
            if (result != null)
                return result;
        }
        return null;
    }

    /// <summary>
    /// Returns the current car's interpolated position at the given time, or null when its track
    /// has fewer than two points.
    /// </summary>
    internal LocationRecord GetPositionAt(DateTime time)
    {
        CarTrackData track = carTracks != null && carTracks.Length != 0 ? carTracks[carTracks.Length - 1] : null;
        TrackPoint[] points = track != null ? track.TrackPoints : null;
        return InterpolatePosition(time, points);
    }

    /// <summary>
    /// Moves every other car (all tracks except the last) to its interpolated position at the given
    /// time and refreshes its color scheme and marker. The current car in the last slot is left
    /// alone, and nothing happens when only one track is loaded.
    /// </summary>
    internal void SetCarPositions(DateTime time, PositionType positionType)
    {
        if (carTracks == null)
            return;
        if (carTracks.Length <= 1)
            return;
        for (int i = 0; i < carTracks.Length - 1; i++)
        {
            CarTrackData track = carTracks[i];
            if (track == null)
                continue;
            TrackPoint[] points = track.TrackPoints;
            if (points == null || points.Length == 0)
                continue;
            LocationRecord location = InterpolatePosition(time, points);
            CarInfoForMap car = track.CarInfo;
            // Interpolation succeeded: the new record is built from the interpolated location's
            // position, speed, time, bearing and accuracy, and the previous record is passed along
            // to it.
            if (location != null)
            {
                Coordinates position = location.Position;
                car.Record = new CarPosition(position.latitude, position.longitude, location.Speed, location.Timestamp, location.Bearing, location.Accuracy, car.Record);
                car.ApplyColorScheme(location.Color, location.SatelliteCount);
                car.UpdatePosition();
                continue;
            }
            // Interpolation fails for a track with a single point. In that case the first or last
            // point, chosen by positionType, is used as is.
            TrackPoint point = positionType == PositionType.First ? points[0] : points[points.Length - 1];
            Coordinates coordinates = point.coordinates;
            car.Record = new CarPosition(coordinates.latitude, coordinates.longitude, 0d, point.udt, point.speed, point.run, car.Record);
            car.ApplyColorScheme(point.cursorColor, point.cursorImgs);
            car.UpdatePosition();
        }
    }

    /// <summary>
    /// Any zoom invalidates the cached image, so the next snapshot forces a redraw. Zooming is
    /// always allowed.
    /// </summary>
    internal override bool CanZoom()
    {
        cacheUsable = false;
        return true;
    }

    /// <summary>
    /// True when the current car has at least two points, the minimum needed for drawing and
    /// export.
    /// </summary>
    internal bool HasMultipleTrackPoints()
    {
        return GetLastTrackPointCount() > 1;
    }

    /// <summary>
    /// Point count of the current car's track; 0 when nothing is loaded.
    /// </summary>
    internal int GetLastTrackPointCount()
    {
        CarTrackData track = carTracks != null && carTracks.Length != 0 ? carTracks[carTracks.Length - 1] : null;
        TrackPoint[] points = track != null ? track.TrackPoints : null;
        if (points == null)
            return 0;
        return points.Length;
    }

    /// <summary>
    /// Builds a polyline of the current car's track. The index argument is passed through as the
    /// polyline's Exterior value.
    /// </summary>
    internal override KMLGeoObject GetGeoObjectAt(int index)
    {
        CarTrackData track = carTracks != null && carTracks.Length != 0 ? carTracks[carTracks.Length - 1] : null;
        TrackPoint[] points = track != null ? track.TrackPoints : null;
        return CreateTrackPolyline(points, index);
    }

    /// <summary>
    /// Writes one KML folder per track, holding its polyline, a line style and the status
    /// placemarks. The file object is created only once some track yields a polyline, so nothing is
    /// saved and false is returned when no track has two or more points. Any exception is shown in
    /// a message box and also yields false.
    /// </summary>
    internal bool SaveKmlDocument(string fileName, int exterior)
    {
        if (carTracks == null || carTracks.Length == 0)
            return false;
        // An empty color means each track keeps its own color; otherwise DefaultTrackColor
        // overrides them all.
        Color styleColor = UseTrackColor ? Color.Empty : DefaultTrackColor;
        try
        {
            KMLFile file = null;
            for (int i = 0; i < carTracks.Length; i++)
            {
                CarTrackData track = carTracks[i];
                if (track == null)
                    continue;
                KMLGeoObject geoObject = CreateTrackPolyline(track.TrackPoints, exterior);
                if (geoObject == null)
                    continue;
                // Each track gets its own style, registered under its ID, with a line width of 3.
                KMLStyle style = new KMLStyle(Color.Green, styleColor.IsEmpty ? track.TrackColor : styleColor, 3d);
                geoObject.StyleID = style.ID;
                if (file == null)
                    file = new KMLFile(fileName, Array.Empty<KMLBaseObject>());
                KMLFolder folder = new KMLFolder();
                folder.Name = track.CarInfo.GetDisplayText(false);
                folder.Items.Add(geoObject);
                file.Items.Add(folder);
                file.Styles.Add(style.ID, style);
                // Status placemarks go into the same folder as the track's polyline.
                AddStatusesToKml(track.Statuses, track.CarInfo, file, folder);
            }
            if (file != null)
            {
                file.CleanupStyles();
                file.ToXDocument().Save(fileName);
                return true;
            }
        }
        catch (Exception ex)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
        }
        return false;
    }

    /// <summary>
    /// Writes the text report for the current car. It uses the car's track color, or
    /// DefaultTrackColor when UseTrackColor is off.
    /// </summary>
    internal bool ExportTrackReport(string fileName)
    {
        Color customColor = UseTrackColor ? Color.Empty : DefaultTrackColor;
        CarTrackData track = carTracks == null || carTracks.Length == 0 ? null : carTracks[carTracks.Length - 1];
        TrackPoint[] points = track != null ? track.TrackPoints : null;
        Color trackColor = track != null ? track.TrackColor : Color.FromArgb(226, 0, 127);
        trackColor = customColor.IsEmpty ? trackColor : customColor;
        return WriteTrackReport(fileName, points, trackColor);
    }

    /// <summary>
    /// Adds or removes the named status group in the selection of every track whose dictionary
    /// contains that name. Adding the same name twice yields two list entries, and removing takes
    /// out one occurrence. Takes effect only after FinalizeStatusLists.
    /// </summary>
    internal void SetStatusSelection(string name, bool selected)
    {
        if (carTracks == null)
            return;
        for (int i = 0; i < statusDictionaries.Length; i++)
        {
            SortedDictionary<string, TrackStatusesInfo> dictionary = statusDictionaries[i];
            if (dictionary == null)
                continue;
            TrackStatusesInfo info;
            if (!dictionary.TryGetValue(name, out info) || info == null)
                continue;
            if (selected)
                selectedStatuses[i].Add(info);
            else
                selectedStatuses[i].Remove(info);
        }
    }

    /// <summary>
    /// Rebuilds the selection from scratch: all lists are cleared, then each item is selected only
    /// if it is both checked and enabled.
    /// </summary>
    internal void ApplyVisibility(List<VisibilityInfo> items)
    {
        if (carTracks == null)
            return;
        for (int i = 0; i < selectedStatuses.Length; i++)
            selectedStatuses[i].Clear();
        for (int i = 0; i < items.Count; i++)
        {
            VisibilityInfo item = items[i];
            SetStatusSelection(item.name, item.check && item.enabled);
        }
    }

    /// <summary>
    /// True when other cars are loaded besides the current one.
    /// </summary>
    internal bool HasMultipleCarEntries()
    {
        return carTracks != null && carTracks.Length > 1;
    }

    /// <summary>
    /// Writes a plain text report: six header lines, then one line per track point. Each point line
    /// holds latitude, longitude, an interpolation flag, the OLE Automation date and two formatted
    /// times. Fewer than two points, or any exception, yields false.
    /// </summary>
    private bool WriteTrackReport(string fileName, TrackPoint[] points, Color trackColor)
    {
        if (points == null || points.Length <= 1)
            return false;
        try
        {
            IDataViewerFormatters formatters = AppShell.GetFormatters();
            string[] lines = new string[points.Length + 6];
            lines[0] = StringTable.Lookup(16480);
            lines[1] = StringTable.Lookup(16436);
            lines[2] = StringTable.Lookup(16445);
            lines[3] = StringTable.Lookup(16463);
            // Packs the color in blue-green-red byte order. For example, R 226, G 0, B 127 gives
            // 127 << 16 | 226 = 8323298.
            int bgr = trackColor.B << 16 | trackColor.G << 8 | trackColor.R;
            lines[4] = StringTable.Lookup(16401) + bgr.ToString() + StringTable.Lookup(16404) + GetWindowTitle() + StringTable.Lookup(16392);
            lines[5] = points.Length.ToString();
            for (int i = 0; i < points.Length; i++)
            {
                TrackPoint point = points[i];
                DateTime time = point.udt;
                double oaDate = time.ToOADate();
                string flag = point.attrs.HasFlag(TrackPointAttrs.Interpolated) ? StringTable.Lookup(18421) : StringTable.Lookup(18423);
                // The invariant culture keeps the numbers' decimal separators independent of the
                // user's locale.
                lines[6 + i] = string.Format(CultureInfo.InvariantCulture, StringTable.Lookup(18427), point.coordinates.latitude, point.coordinates.longitude, flag, oaDate, formatters.ToCustomString(time, StringTable.Lookup(18373)), formatters.ToCustomString(time, StringTable.Lookup(18355)));
            }
            // The lines are written with code page 1251 rather than the default UTF-8.
            File.WriteAllLines(fileName, lines, Encoding.GetEncoding(1251));
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Builds the index text for one status point. For onState statuses it is the bare number.
    /// Otherwise: a single point in a single group gets a fixed text; the first point of the first
    /// group is formatted with number + 1; the last point of the last group with number; and every
    /// other point with both number and number + 1, each through a string-table format.
    /// </summary>
    private string FormatStatusIndex(int index, int groupIndex, bool onState, int number, int firstIndex, int lastIndex, int count)
    {
        if (onState)
            return number.ToString();
        if (count == 1 && groupIndex == firstIndex && groupIndex == lastIndex)
            return StringTable.Lookup(18362);
        if (index == 0 && groupIndex == firstIndex)
            return string.Format(StringTable.Lookup(18366), number + 1);
        if (index == count - 1 && groupIndex == lastIndex)
            return string.Format(StringTable.Lookup(18347), number);
        return string.Format(StringTable.Lookup(18320), number, number + 1);
    }

    /// <summary>
    /// Finds the track segment around the given time and interpolates position, altitude, speed and
    /// run linearly, taking color and cursor images from the earlier point. Times outside the track
    /// are clamped to its first or last timestamp. Returns null for fewer than two points, or if
    /// the search ends without finding a segment that brackets the time.
    /// </summary>
    private LocationRecord InterpolatePosition(DateTime time, TrackPoint[] points)
    {
        if (points == null || points.Length <= 1)
            return null;
        // Clamping: a time before the first point becomes the first timestamp, so the result lies
        // on the first point.
        if (time < points[0].udt)
            time = points[0].udt;
        int index = points.Length - 1;
        if (time > points[index].udt)
            time = points[index].udt;
        // The search first tests the last segment, then bisects between low and high. The step
        // loop caps the search at one step per point.
        int low = 0;
        int high = index;
        for (int step = 0; step < points.Length; step++)
        {
            TrackPoint next = points[index];
            TrackPoint previous = index > 0 ? points[index - 1] : next;
            // The segment from previous to next brackets the time when the time lies between their
            // two timestamps, inclusive.
            if (next.udt >= time && time >= previous.udt)
            {
                Coordinates from = previous.coordinates;
                Coordinates to = next.coordinates;
                double speed = previous.speed;
                double nextSpeed = next.speed;
                double run = previous.run;
                double nextRun = next.run;
                Color cursorColor = previous.cursorColor;
                int cursorImages = previous.cursorImgs;
                double ratio;
                // Equal timestamps or identical positions give ratio 0, which avoids a division by
                // zero and yields the earlier point. A time 30 s into a 120 s segment gives a
                // ratio of 0.25.
                if (next.udt != previous.udt && !Coordinates.Equals2D(from, to))
                    ratio = (time - previous.udt).TotalSeconds / (next.udt - previous.udt).TotalSeconds;
                else
                    ratio = 0d;
                double longitude = from.longitude;
                double latitude = from.latitude;
                double altitude = from.altitude;
                longitude = (to.longitude - longitude) * ratio + longitude;
                latitude = (to.latitude - latitude) * ratio + latitude;
                altitude = (to.altitude - altitude) * ratio + altitude;
                speed = (nextSpeed - speed) * ratio + speed;
                run = (nextRun - run) * ratio + run;
                double azimuth = 0d;
                // Strictly inside the segment, the heading is simply the azimuth from the
                // segment's start to its end.
                if (ratio != 0d && ratio != 1d)
                {
                    azimuth = JallaDex.Mathematics.GetAzimuth(from.latitude, from.longitude, to.latitude, to.longitude);
                    return new LocationRecord(latitude, longitude, altitude, azimuth, time, cursorColor, speed, run, cursorImages);
                }
                // At a segment endpoint the heading cannot be taken from the segment itself. The
                // code therefore walks backward and forward from the point at that exact time to
                // find neighbors at different positions, and derives the heading from them.
                Coordinates anchor = ratio == 0d ? from : to;
                if (ratio == 0d)
                {
                    for (int k = index - 2; k > -1; k--)
                    {
                        from = points[k].coordinates;
                        if (!Coordinates.Equals2D(from, anchor))
                            break;
                    }
                }
                else
                {
                    for (int k = index - 2; k > -1; k--)
                    {
                        if (!Coordinates.Equals2D(from, anchor))
                            break;
                        from = points[k].coordinates;
                    }
                }
                if (ratio == 0d)
                {
                    for (int k = index + 1; k < points.Length; k++)
                    {
                        if (!Coordinates.Equals2D(anchor, to))
                            break;
                        to = points[k].coordinates;
                    }
                }
                else
                {
                    for (int k = index + 1; k < points.Length; k++)
                    {
                        to = points[k].coordinates;
                        if (!Coordinates.Equals2D(anchor, to))
                            break;
                    }
                }
                // If no distinct neighbors are found, from and to coincide and the heading stays
                // 0.
                if (!Coordinates.Equals2D(from, to))
                {
                    // When the anchor lies between two distinct neighbors, the forward point is
                    // replaced by a point in the forward neighbor's direction, at the same
                    // distance from the anchor as the backward neighbor. The heading is then
                    // measured across that symmetric pair around the anchor.
                    if (!Coordinates.Equals2D(anchor, from) && !Coordinates.Equals2D(anchor, to))
                    {
                        double distance = JallaDex.Mathematics.GetDistance(from.latitude, from.longitude, anchor.latitude, anchor.longitude);
                        azimuth = JallaDex.Mathematics.GetAzimuth(anchor.latitude, anchor.longitude, to.latitude, to.longitude);
                        PointDouble newPoint = new PointDouble();
                        JallaDex.Mathematics.GetNewGeoPoint(anchor.latitude, anchor.longitude, distance, azimuth, newPoint);
                        to.latitude = newPoint.Latitude;
                        to.longitude = newPoint.Longitude;
                    }
                    azimuth = JallaDex.Mathematics.GetAzimuth(from.latitude, from.longitude, to.latitude, to.longitude);
                }
                return new LocationRecord(latitude, longitude, altitude, azimuth, time, cursorColor, speed, run, cursorImages);
            }
            // Not bracketed: bisect on the timestamps and, on the next step, test the segment
            // ending at the new index.
            index = (high + low) / 2;
            if (points[index].udt > time)
                high = index;
            else
                low = index;
        }
        return null;
    }

    /// <summary>
    /// Converts track points to a ground-clamped KML polyline with an empty name, or returns null
    /// for fewer than two points.
    /// </summary>
    private KMLGeoObject CreateTrackPolyline(TrackPoint[] points, int exterior)
    {
        if (points == null || points.Length <= 1)
            return null;
        KMLPolyline polyline = new KMLPolyline();
        polyline.Exterior = exterior;
        polyline.Name = string.Empty;
        polyline.Points = new List<KMLSinglePoint>();
        KMLSinglePoint[] singlePoints = new KMLSinglePoint[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            TrackPoint point = points[i];
            singlePoints[i] = new KMLSinglePoint(point.coordinates.latitude, point.coordinates.longitude, point.coordinates.altitude);
        }
        polyline.Points.AddRange(singlePoints);
        polyline.AltitudeMode = KMLAltitudeMode.clampToGround;
        if (polyline.Points.Count <= 1)
            return null;
        return polyline;
    }

    /// <summary>
    /// Adds one subfolder per status group to the car's folder, with a placemark for every status
    /// point. Each placemark name is built from the index, the start and end times and the
    /// duration, as the ShowIcons, ShowTrackCircles and ShowPhotoMarkers flags allow. Groups and
    /// points are walked from last to first, and each TrackStatuses with an image gets its own icon
    /// style.
    /// </summary>
    private void AddStatusesToKml(TrackStatusesInfo[] statusInfos, CarInfoForMap car, KMLFile file, KMLFolder folder)
    {
        if (statusInfos == null)
            return;
        bool showIcons = ShowIcons;
        bool showTimes = ShowTrackCircles;
        bool showDuration = ShowPhotoMarkers;
        for (int i = statusInfos.Length - 1; i > -1; i--)
        {
            TrackStatusesInfo info = statusInfos[i];
            int firstIndex = info.firstStatusIndex;
            int lastIndex = info.lastStatusIndex;
            string description = info.description;
            TrackStatuses[] trackStatuses = info.trackStatuses;
            if (trackStatuses == null)
                continue;
            KMLFolder statusFolder = new KMLFolder();
            statusFolder.Name = description;
            for (int j = trackStatuses.Length - 1; j > -1; j--)
            {
                TrackStatuses statuses = trackStatuses[j];
                if (statuses == null)
                    continue;
                string[] imageNames = statuses.imageNames;
                string imageName = imageNames == null || imageNames.Length == 0 ? null : imageNames[0];
                StatusPoint[] statusPoints = statuses.statuses;
                // Statuses without a first image name or without points are skipped, so they get
                // neither a style nor placemarks.
                if (string.IsNullOrEmpty(imageName) || statusPoints == null)
                    continue;
                KMLStyle style = new KMLStyle(Color.Green, Color.Red, 1d);
                style.Icon = new KMLStyleIcon(StringTable.Lookup(18306) + imageName);
                bool onState = statuses.onState;
                for (int k = statusPoints.Length - 1; k > -1; k--)
                {
                    StatusPoint statusPoint = statusPoints[k];
                    Coordinates coordinates = statusPoint.coordinates;
                    KMLPoint point = new KMLPoint();
                    point.Lat = coordinates.latitude;
                    point.Lng = coordinates.longitude;
                    point.Radius = 30;
                    int number = statusPoint.index;
                    string indexText = showIcons ? FormatStatusIndex(k, j, onState, number, firstIndex, lastIndex, statusPoints.Length) : string.Empty;
                    string startText;
                    string endText;
                    if (showTimes)
                    {
                        if (car != null)
                        {
                            // Times are converted from UTC to the car's time zone, or to the
                            // machine's local time when there is no car.
                            startText = StartTimeLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.start, car.TimeZone).ToString(StringTable.Lookup(18259));
                            endText = EndTimeLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.end, car.TimeZone).ToString(StringTable.Lookup(18259));
                        }
                        else
                        {
                            startText = StartTimeLabel + statusPoint.start.ToLocalTime().ToString(StringTable.Lookup(18259));
                            endText = EndTimeLabel + statusPoint.end.ToLocalTime().ToString(StringTable.Lookup(18259));
                        }
                    }
                    else
                    {
                        startText = endText = string.Empty;
                    }
                    string durationText = showDuration ? DurationLabel + (statusPoint.end - statusPoint.start).ToString() : string.Empty;
                    // Parts are joined with one string-table separator, which is added only
                    // between non-empty parts.
                    string name = indexText;
                    if (startText.Length > 0)
                    {
                        if (name.Length > 0)
                            name += StringTable.Lookup(18241);
                        name = name + startText + StringTable.Lookup(18241) + endText;
                    }
                    if (durationText.Length > 0)
                    {
                        if (name.Length > 0)
                            name += StringTable.Lookup(18241);
                        name += durationText;
                    }
                    point.Name = name;
                    point.StyleID = style.ID;
                    statusFolder.Items.Add(point);
                }
                file.Styles.Add(style.ID, style);
            }
            folder.Items.Add(statusFolder);
        }
    }

    /// <summary>
    /// Returns a status hit when the point lies inside the drawn icon of a status point. Icons are
    /// placed with the alignment tables, the same way DrawStatuses places the first image. Groups
    /// and points are walked in reverse, so later-drawn icons win.
    /// </summary>
    private CodeHelper HitTestStatuses(CarInfoForMap car, TrackPoint[] points, double x, double y, bool enabled, TrackStatusesInfo[] statusInfos, MapControl2 map, HitKind kind)
    {
        if (!enabled)
            return null;
        if (statusInfos == null)
            return null;
        // HitKind.None accepts any kind; otherwise only status hits are looked for.
        if (kind != HitKind.None && kind != HitKind.Status)
            return null;
        object overlay = map.GetOverlay();
        PointDouble screenPoint = new PointDouble();
        // The visible area is widened by half the marker size on every side. With MarkerSize 8 and
        // an 800 pixel wide area, x must lie strictly between -4 and 804.
        int half = MarkerSize >> 1;
        int left = 0 - half;
        int top = 0 - half;
        int right = map.AreaWidth + half;
        int bottom = map.AreaHeight + half;
        for (int i = statusInfos.Length - 1; i > -1; i--)
        {
            TrackStatusesInfo info = statusInfos[i];
            int firstIndex = info.firstStatusIndex;
            int lastIndex = info.lastStatusIndex;
            string description = info.description;
            TrackStatuses[] trackStatuses = info.trackStatuses;
            if (trackStatuses == null)
                continue;
            for (int j = trackStatuses.Length - 1; j > -1; j--)
            {
                GarraTix.TrackStatuses uiStatuses = trackStatuses[j] as GarraTix.TrackStatuses;
                if (uiStatuses == null)
                    continue;
                Image[] images = uiStatuses.images;
                Image image = images == null || images.Length == 0 ? null : images[0];
                StatusPoint[] statusPoints = uiStatuses.statuses;
                if (image == null || statusPoints == null)
                    continue;
                bool onState = uiStatuses.onState;
                int imageWidth;
                int imageHeight;
                // The image size is read while holding a lock on the image, the same object
                // DrawStatuses locks while drawing it.
                lock (image)
                {
                    imageWidth = image.Width;
                    imageHeight = image.Height;
                }
                // The anchor's offset within the icon comes from the alignment tables; a centered
                // alignment of a 16 by 16 icon gives offsets of 8.
                Alignment2D alignment = uiStatuses.imageAlignment;
                float offsetX = alignmentX[(int)alignment] * imageWidth;
                float offsetY = alignmentY[(int)alignment] * imageHeight;
                for (int k = statusPoints.Length - 1; k > -1; k--)
                {
                    StatusPoint statusPoint = statusPoints[k];
                    Coordinates coordinates = statusPoint.coordinates;
                    map.DrawObject(coordinates.latitude, coordinates.longitude, screenPoint, overlay);
                    float screenX = (float)screenPoint.Longitude;
                    float screenY = (float)screenPoint.Latitude;
                    if (!(left < screenX) || !(screenX < right) || !(top < screenY) || !(screenY < bottom))
                        continue;
                    int iconLeft = (int)(screenX - offsetX);
                    int iconTop = (int)(screenY - offsetY);
                    int iconRight = iconLeft + imageWidth;
                    int iconBottom = iconTop + imageHeight;
                    // The bounds are exclusive, so a point exactly on the icon edge misses.
                    if (!(iconLeft < x) || !(x < iconRight) || !(iconTop < y) || !(y < iconBottom))
                        continue;
                    int number = statusPoint.index;
                    string indexText = StringTable.Lookup(18247);
                    indexText += FormatStatusIndex(k, j, onState, number, firstIndex, lastIndex, statusPoints.Length);
                    // The reported hit location is the icon center, computed with integer halving.
                    return new CodeHelper(new CarStatusRecord(car, points, description + StringTable.Lookup(18245) + uiStatuses.description + indexText, info.name, statusPoint), new PointF((float)((iconLeft + iconRight) >> 1), (float)((iconTop + iconBottom) >> 1)), HitKind.Status);
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the first track segment that passes within a few pixels of the screen point. Returns
    /// the nearer endpoint together with a time estimated along the segment. Requires exactly one
    /// projected point per track point.
    /// </summary>
    private CodeHelper HitTestTrack(CarInfoForMap car, double x, double y, TrackPoint[] points, IntermediateCoordinates[] intermediatePoints, MapControl2 map, HitKind kind)
    {
        if (points == null || points.Length == 0)
            return null;
        if (intermediatePoints == null || intermediatePoints.Length != points.Length)
            return null;
        if (kind != HitKind.None && kind != HitKind.Track)
            return null;
        PointDouble screenPoint = new PointDouble();
        object overlay = map.GetOverlay();
        int left = 0;
        int top = 0;
        int right = map.AreaWidth;
        int bottom = map.AreaHeight;
        // The tolerance is half the marker size plus 6 pixels, squared before the comparison:
        // MarkerSize 8 gives 10, so 100.
        double threshold = (MarkerSize >> 1) + 6;
        threshold *= threshold;
        map.DrawObject(intermediatePoints[0], screenPoint, overlay);
        double previousX = screenPoint.Longitude;
        double previousY = screenPoint.Latitude;
        int previousCode = 0;
        // Outcode bits: 1 left of the area, 4 right of it, 2 above, 8 below; 0 means inside.
        if (previousX < left)
            previousCode |= 1;
        else if (previousX >= right)
            previousCode |= 4;
        if (previousY < top)
            previousCode |= 2;
        else if (previousY >= bottom)
            previousCode |= 8;
        for (int i = 1; i < points.Length; i++)
        {
            TrackPoint current = points[i];
            map.DrawObject(intermediatePoints[i], screenPoint, overlay);
            double currentX = screenPoint.Longitude;
            double currentY = screenPoint.Latitude;
            int code = 0;
            if (currentX < left)
                code |= 1;
            else if (currentX >= right)
                code |= 4;
            if (currentY < top)
                code |= 2;
            else if (currentY >= bottom)
                code |= 8;
            bool atStart;
            bool atEnd;
            // A segment whose two endpoints share an outcode bit lies wholly beyond one edge, so
            // it is skipped without measuring the distance.
            if ((previousCode & code) == 0 && JallaDex.Mathematics.DistanceFromPointToLineSegment(previousX, previousY, currentX, currentY, x, y, out atStart, out atEnd) < threshold)
            {
                double previousDx = previousX - x;
                double previousDy = previousY - y;
                double currentDx = currentX - x;
                double currentDy = currentY - y;
                TrackPoint previous = points[i - 1];
                // The segment is clipped to the visible area. The reported location is the clipped
                // end on the side of the nearer endpoint.
                PointF[] trimmed = JallaDex.Mathematics.TrimmingSegmentBoundaries(left, top, right, bottom, previousX, previousY, currentX, currentY);
                TrackPoint nearest;
                PointF location;
                if (previousDx * previousDx + previousDy * previousDy < currentDx * currentDx + currentDy * currentDy)
                {
                    nearest = previous;
                    location = trimmed[0];
                }
                else
                {
                    nearest = current;
                    location = trimmed[1];
                }
                DateTime time;
                // If the segment has length and its closest point is not an endpoint, the time is
                // interpolated. The time between the two points is scaled by the square root of
                // the squared offset of the projected point from the start, divided by the length
                // returned by GetPointOnSegment, and added to the earlier timestamp. Otherwise the
                // nearer point's time is used.
                if ((previousX != currentX || previousY != currentY) && !atStart && !atEnd)
                {
                    double length = JallaDex.Mathematics.GetPointOnSegment(previousX, previousY, currentX, currentY, x, y, screenPoint);
                    double dx = previousX - screenPoint.Longitude;
                    double dy = screenPoint.Latitude - previousY;
                    TimeSpan span = current.udt - previous.udt;
                    span = TimeSpan.FromSeconds(Math.Sqrt((dx * dx + dy * dy) / length) * span.TotalSeconds);
                    time = previous.udt + span;
                }
                else
                {
                    time = nearest.udt;
                }
                return new CodeHelper(new TrackWindow(car, points, nearest.udt, time), location, HitKind.Track);
            }
            previousCode = code;
            previousX = currentX;
            previousY = currentY;
        }
        return null;
    }

    /// <summary>
    /// Returns a photo hit when the point falls inside the 16 by 16 pixel icon centered on a
    /// visible photo location, checking photos in order. Active only with ShowPhotoFrames on and a
    /// matching hit kind.
    /// </summary>
    private CodeHelper HitTestPhotos(CarInfoForMap car, double x, double y, PhotoInfo[] photos, MapControl2 map, HitKind kind, bool enabled)
    {
        bool matches;
        if (photos == null || photos.Length == 0)
            matches = false;
        else
            matches = kind == HitKind.None || kind == HitKind.Photo;
        if (!(matches & enabled))
            return null;
        object overlay = map.GetOverlay();
        int left = 0;
        int top = 0;
        int right = map.AreaWidth;
        int bottom = map.AreaHeight;
        PointDouble screenPoint = new PointDouble();
        for (int i = 0; i < photos.Length; i++)
        {
            PhotoInfo photo = photos[i];
            Coordinates coordinates = photo.Crds;
            map.DrawObject(coordinates.latitude, coordinates.longitude, screenPoint, overlay);
            int screenX = (int)screenPoint.Longitude;
            int screenY = (int)screenPoint.Latitude;
            if (left >= screenX || screenX >= right || top >= screenY || screenY >= bottom)
                continue;
            int iconLeft = screenX - 8;
            int iconTop = screenY - 8;
            int iconRight = iconLeft + 16;
            int iconBottom = iconTop + 16;
            if (!(iconLeft < x) || !(x < iconRight) || !(iconTop < y) || !(y < iconBottom))
                continue;
            return new CodeHelper(new CarPhotoLink(car, photo), new PointF(screenX, screenY), HitKind.Photo);
        }
        return null;
    }

    /// <summary>
    /// Draws one track onto the context. It projects and merges points into segments, then paints
    /// polygon areas, circles and extra lines beneath the track, an optional dark outline pass, the
    /// colored segments with arrows, optional trail markers, and photo icons on top. Returns false
    /// without drawing anything if BuildSegments is cancelled.
    /// </summary>
    private bool DrawCarTrack(TrackPoint[] points, IntermediateCoordinates[] intermediatePoints, CircleLayer[] circleLayers, Coordinates[] lines, PhotoInfo[] photos, PolygonArea[] polygonAreas, SegmentPainter[] segments, Color trackColor, DrawContext context, RenderOptions options, ProgressWorker worker, bool clear)
    {
        segments = BuildSegments(points, intermediatePoints, segments, worker, context);
        if (segments == null)
            return false;
        Graphics graphics = context.Graphics;
        // Only the first track of a cached pass clears the bitmap to transparent.
        if (clear)
            graphics.Clear(Color.Transparent);
        DrawPolygonAreas(polygonAreas, worker, context);
        DrawCircles(circleLayers, worker, context);
        DrawLines(lines, worker, context);
        bool showMarkers = options.ShowStatusMarkers;
        // The marker size doubles as the track pen width.
        float width = options.MarkerSize;
        Pen thinPen = new Pen(Color.Black, 1f);
        // The outline pen is wider than the track pen and has round caps, so a dark edge shows on
        // both sides of the track and at its joints.
        Pen widePen = new Pen(Color.Black, width + OutlinePenExtra);
        widePen.StartCap = widePen.EndCap = LineCap.Round;
        context.Canvas.ShapeSpacing = (width + 14f) / 2f;
        context.Canvas.ShapeOffset = (width + 8f) / 2f;
        // Outline pass: every stroked segment is first drawn in black, with the 1 pixel pen after
        // a highlighted point and the wide pen otherwise. Arrows are also drawn in black where
        // status markers are on. The colored pass then lies inside this dark edge.
        if (options.ShowTrailLabels)
        {
            for (int i = 1; i < segments.Length; i++)
            {
                // Cancellation is polled only on every tenth segment.
                if (i % 10 == 0 && worker != null && worker.PollProgress())
                    break;
                SegmentPainter segment = segments[i];
                if (segment.IsHidden)
                {
                    Pen pen = segment.IsHighlighted ? thinPen : widePen;
                    if (segment.IsDashed)
                        DrawDashedLine(pen, context, segment.EndPoint, segment.StartPoint);
                    else
                        graphics.DrawLine(pen, segment.EndPoint, segment.StartPoint);
                }
                if (showMarkers && segment.HasCursor)
                    DrawSegmentArrows(segment, Color.Black, context);
            }
        }
        context.Canvas.ReduceScale();
        // For the colored pass, the wide pen shrinks to the marker width and the thin pen becomes
        // dashed, 6 pixels on and 6 off; the thin pen is used for highlighted segments.
        widePen.Width = width;
        thinPen.DashPattern = new float[] { 6f, 6f };
        thinPen.DashStyle = DashStyle.Custom;
        // In single-color mode, every segment and its arrows use trackColor. Otherwise each
        // segment uses the color stored with it, taken from the point where it starts.
        if (context.ClosedPath)
        {
            thinPen.Color = trackColor;
            widePen.Color = trackColor;
            for (int i = 1; i < segments.Length; i++)
            {
                if (i % 10 == 0 && worker != null && worker.PollProgress())
                    break;
                SegmentPainter segment = segments[i];
                if (segment.IsHidden)
                {
                    Pen pen = segment.IsHighlighted ? thinPen : widePen;
                    if (segment.IsDashed)
                        DrawDashedLine(pen, context, segment.EndPoint, segment.StartPoint);
                    else
                        graphics.DrawLine(pen, segment.EndPoint, segment.StartPoint);
                }
                if (showMarkers && segment.HasCursor)
                    DrawSegmentArrows(segment, trackColor, context);
            }
        }
        else
        {
            for (int i = 1; i < segments.Length; i++)
            {
                if (i % 10 == 0 && worker != null && worker.PollProgress())
                    break;
                SegmentPainter segment = segments[i];
                if (segment.IsHidden)
                {
                    Pen pen = segment.IsHighlighted ? thinPen : widePen;
                    pen.Color = segment.StrokeColor;
                    if (segment.IsDashed)
                        DrawDashedLine(pen, context, segment.EndPoint, segment.StartPoint);
                    else
                        graphics.DrawLine(pen, segment.EndPoint, segment.StartPoint);
                }
                if (showMarkers && segment.HasCursor)
                    DrawSegmentArrows(segment, segment.StrokeColor, context);
            }
        }
        // Trail markers are 6 by 6 white squares with a 1 pixel black border, centered on each
        // segment start flagged HasMarker.
        if (options.ShowTrail)
        {
            SolidBrush brush = context.FillBrush;
            brush.Color = Color.White;
            widePen.Width = 1f;
            widePen.Color = Color.Black;
            float markerWidth = 6f;
            float markerHeight = 6f;
            for (int i = 0; i < points.Length; i++)
            {
                if (i % 10 == 0 && worker != null && worker.PollProgress())
                    break;
                SegmentPainter segment = segments[i];
                if (segment.HasMarker)
                {
                    float markerLeft = segment.StartPoint.X - 3f;
                    float markerTop = segment.StartPoint.Y - 3f;
                    graphics.FillRectangle(brush, markerLeft, markerTop, markerWidth, markerHeight);
                    graphics.DrawRectangle(widePen, markerLeft, markerTop, markerWidth, markerHeight);
                }
            }
        }
        DrawPhotos(photos, worker, context);
        return true;
    }

    /// <summary>
    /// Places the arrows that fall within this segment. PendingLength is the distance already
    /// covered since the last arrow, so the first arrow sits ArrowStep minus that distance along
    /// the segment. With PendingLength 100 and a 250 pixel segment, arrows land at 50 and 200
    /// pixels, ratios 0.2 and 0.8.
    /// </summary>
    private void DrawSegmentArrows(SegmentPainter segment, Color color, DrawContext context)
    {
        float distance = ArrowStep - segment.PendingLength;
        for (int i = 0; i < segment.SegmentCount; i++)
        {
            float ratio = distance / segment.SegmentLength;
            float arrowX = ratio * segment.DeltaX + segment.OriginX;
            float arrowY = ratio * segment.DeltaY + segment.OriginY;
            // Arrows are drawn only strictly inside the unpadded drawing area.
            if (context.Width < arrowX && arrowX < context.StepX && context.Height < arrowY && arrowY < context.StepY)
                context.Canvas.DrawArrowHead(arrowX, arrowY, segment.UnitX, segment.UnitY, color);
            distance += ArrowStep;
        }
    }

    /// <summary>
    /// Projects every track point to the screen and fills the parallel segments array, one entry
    /// per point. While inside the area, points within PixelTolerance of the last drawn position
    /// are merged into it. Segments wholly outside the area are recorded but not stroked, and the
    /// arrow spacing is carried through all entries. Returns null if cancelled.
    /// </summary>
    private SegmentPainter[] BuildSegments(TrackPoint[] points, IntermediateCoordinates[] intermediatePoints, SegmentPainter[] segments, ProgressWorker worker, DrawContext context)
    {
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        bool closedPath = context.ClosedPath;
        int left = context.Left;
        int top = context.Top;
        int right = context.Right;
        int bottom = context.Bottom;
        PointDouble screenPoint = context.BasePoint;
        TrackPoint trackPoint = points[0];
        // The first point seeds both the last drawn position and the previous position.
        map.DrawObject(intermediatePoints[0], screenPoint, tag);
        float drawnX = (float)screenPoint.Longitude;
        float drawnY = (float)screenPoint.Latitude;
        float previousX = drawnX;
        float previousY = drawnY;
        float pending = 0f;
        int previousCode = 0;
        if (drawnX < left)
            previousCode |= 1;
        else if (drawnX >= right)
            previousCode |= 4;
        if (drawnY < top)
            previousCode |= 2;
        else if (drawnY >= bottom)
            previousCode |= 8;
        bool previousVisible = true;
        bool previousMarked = trackPoint.attrs.HasFlag(TrackPointAttrs.Marked);
        bool previousInterpolated = trackPoint.attrs.HasFlag(TrackPointAttrs.Interpolated);
        Color previousColor = trackPoint.trackColor;
        // Zero alpha in a point's track color marks the following segment as not stroked, except
        // in single-color mode.
        bool previousTransparent = !closedPath && previousColor.A == 0;
        // The first entry only records the start position. It has no length, and it gets a marker
        // when the point is inside the area and marked.
        pending = segments[0].AppendPointFlagged(drawnX, drawnY, drawnX, drawnY, pending, previousCode == 0 & previousMarked, false, Color.Transparent);
        for (int i = 1; i < points.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollProgress())
                return null;
            trackPoint = points[i];
            bool marked = trackPoint.attrs.HasFlag(TrackPointAttrs.Marked);
            bool interpolated = trackPoint.attrs.HasFlag(TrackPointAttrs.Interpolated);
            Color pointColor = trackPoint.trackColor;
            bool transparent = !closedPath && pointColor.A == 0;
            map.DrawObject(intermediatePoints[i], screenPoint, tag);
            float x = (float)screenPoint.Longitude;
            float y = (float)screenPoint.Latitude;
            int code = 0;
            if (x < left)
                code |= 1;
            else if (x >= right)
                code |= 4;
            if (y < top)
                code |= 2;
            else if (y >= bottom)
                code |= 8;
            // Every point except the last is handled here; the last point always ends the drawn
            // segment below.
            if (i < points.Length - 1)
            {
                if ((previousCode & code) == 0)
                {
                    bool inside = code == 0;
                    bool transparencyChanged = previousTransparent != transparent;
                    bool significant;
                    // While inside the area, a point within 2 pixels of the last drawn point on
                    // both axes is merged, unless the previous point was outside. For example, a
                    // move from (100,100) to (102,101) is merged, but one to (103,101) is not.
                    if ((int)Math.Abs(x - drawnX) <= PixelTolerance && (int)Math.Abs(y - drawnY) <= PixelTolerance && inside)
                        significant = !previousVisible;
                    else
                        significant = true;
                    // A change in transparency always starts a new segment, so the stroke turns on
                    // or off exactly at that point.
                    if (significant | transparencyChanged)
                    {
                        // Starts a new drawn segment from the last drawn position to this point,
                        // colored and styled by the previous point; the drawn position then moves
                        // here.
                        pending = segments[i].AppendPointStyled(x, y, drawnX, drawnY, previousX, previousY, pending, inside & marked, !previousTransparent, previousColor, previousInterpolated);
                        drawnX = x;
                        drawnY = y;
                    }
                    else
                    {
                        // Merged point: the drawn position stays where it was. A marker is
                        // requested only when this point is marked and the previous one was not.
                        pending = segments[i].AppendPointFlagged(x, y, previousX, previousY, pending, marked && !previousMarked, !previousTransparent, previousColor);
                    }
                    previousVisible = true;
                }
                else
                {
                    // Both ends lie beyond the same edge: the entry is recorded without a stroke,
                    // and the next drawn segment starts from this point.
                    pending = segments[i].AppendPoint(x, y, previousX, previousY, pending);
                    drawnX = x;
                    drawnY = y;
                    previousVisible = false;
                }
                previousX = x;
                previousY = y;
                previousCode = code;
                previousMarked = marked;
                previousInterpolated = interpolated;
                previousColor = pointColor;
                previousTransparent = transparent;
                continue;
            }
            if ((previousCode & code) == 0)
            {
                // The last point always ends a drawn segment. If it coincides with the last drawn
                // position, x is moved by one pixel so the segment has some length.
                if (x == drawnX && y == drawnY)
                    x++;
                segments[i].AppendPointStyled(x, y, drawnX, drawnY, previousX, previousY, pending, code == 0 & marked, !previousTransparent, previousColor, previousInterpolated);
                return segments;
            }
            segments[i].AppendPoint(x, y, previousX, previousY, pending);
            return segments;
        }
        return segments;
    }

    /// <summary>
    /// Draws each circle as an ellipse whose radii are the screen distances from its projected
    /// center to its two projected edge points. The ellipse is filled at alpha 30 and outlined at
    /// alpha 100 in the layer's color. Runs only when ShowLine is on.
    /// </summary>
    private void DrawCircles(CircleLayer[] layers, ProgressWorker worker, DrawContext context)
    {
        if (layers == null || layers.Length == 0)
            return;
        if (!context.ShowLine)
            return;
        Graphics graphics = context.Graphics;
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        int minX = context.Width;
        int minY = context.Height;
        int maxX = context.StepX;
        int maxY = context.StepY;
        PointDouble horizontalPoint = context.BasePoint;
        PointDouble centerPoint = context.CursorPoint;
        PointDouble verticalPoint = context.LabelPoint;
        SolidBrush brush = context.FillBrush;
        brush.Color = Color.FromArgb(30, Color.Blue);
        Pen pen = new Pen(Color.FromArgb(100, Color.Blue));
        for (int i = 0; i < layers.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollProgress())
                return;
            CircleGeometry[] shapes = layers[i].CircleShapes;
            if (shapes == null || shapes.Length == 0)
                continue;
            Color circleColor = layers[i].CircleColor;
            brush.Color = Color.FromArgb(30, circleColor);
            pen.Color = Color.FromArgb(100, circleColor);
            for (int j = 0; j < shapes.Length; j++)
            {
                if (j % 10 == 0 && worker != null && worker.PollProgress())
                    return;
                CircleGeometry shape = shapes[j];
                map.DrawObject(shape.HorizontalEdge, horizontalPoint, tag);
                map.DrawObject(shape.Center, centerPoint, tag);
                map.DrawObject(shape.VerticalEdge, verticalPoint, tag);
                double centerX = centerPoint.Longitude;
                double centerY = centerPoint.Latitude;
                double dx = horizontalPoint.Longitude - centerX;
                double dy = horizontalPoint.Latitude - centerY;
                double radiusY = Math.Sqrt(dx * dx + dy * dy);
                dx = verticalPoint.Longitude - centerX;
                dy = verticalPoint.Latitude - centerY;
                double radiusX = Math.Sqrt(dx * dx + dy * dy);
                double ellipseTop = centerY - radiusY;
                double ellipseRight = centerX + radiusX;
                double ellipseLeft = centerX - radiusX;
                double ellipseWidth = radiusX * 2d;
                double ellipseHeight = radiusY * 2d;
                // Ellipses whose bounding box misses the area are skipped, and so are those no
                // larger than MinShapeSize in both directions.
                if (!(ellipseLeft < maxX) || !(ellipseRight > minX) || !(maxY > ellipseTop) || !(minY < ellipseTop + ellipseHeight))
                    continue;
                if (ellipseWidth > MinShapeSize || ellipseHeight > MinShapeSize)
                {
                    graphics.FillEllipse(brush, (float)ellipseLeft, (float)ellipseTop, (float)ellipseWidth, (float)ellipseHeight);
                    graphics.DrawEllipse(pen, (float)ellipseLeft, (float)ellipseTop, (float)ellipseWidth, (float)ellipseHeight);
                }
            }
        }
    }

    /// <summary>
    /// Draws extra straight lines from consecutive coordinate pairs in the route line color.
    /// CarTrackData keeps only even-length arrays, so every start has an end.
    /// </summary>
    private void DrawLines(Coordinates[] lines, ProgressWorker worker, DrawContext context)
    {
        if (lines == null)
            return;
        Graphics graphics = context.Graphics;
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        int minX = context.Width;
        int minY = context.Height;
        int maxX = context.StepX;
        int maxY = context.StepY;
        PointDouble screenPoint = context.BasePoint;
        Pen pen = new Pen(routeLineColor, LineWidth);
        for (int i = 0; i < lines.Length; i += 2)
        {
            if (i % 10 == 0 && worker != null && worker.PollProgress())
                return;
            Coordinates start = lines[i];
            Coordinates end = lines[i + 1];
            map.DrawObject(start.latitude, start.longitude, screenPoint, tag);
            float startX = (float)screenPoint.Longitude;
            float startY = (float)screenPoint.Latitude;
            map.DrawObject(end.latitude, end.longitude, screenPoint, tag);
            float endX = (float)screenPoint.Longitude;
            float endY = (float)screenPoint.Latitude;
            int startCode = 0;
            if (startX < minX)
                startCode |= 1;
            else if (startX >= maxX)
                startCode |= 4;
            if (startY < minY)
                startCode |= 2;
            else if (startY >= maxY)
                startCode |= 8;
            int endCode = 0;
            if (endX < minX)
                endCode |= 1;
            else if (endX >= maxX)
                endCode |= 4;
            if (endY < minY)
                endCode |= 2;
            else if (endY >= maxY)
                endCode |= 8;
            // A line is skipped only when both ends lie beyond the same edge; partly visible lines
            // are drawn.
            if ((startCode & endCode) == 0)
                graphics.DrawLine(pen, startX, startY, endX, endY);
        }
    }

    /// <summary>
    /// Draws every visible status point as a stack of its images, with a label box toward the lower
    /// right. The box shows the title or index, the start and end times, and the duration, each on
    /// its own line. Cancellation is polled on every second group, status and point.
    /// </summary>
    private void DrawStatuses(TrackStatusesInfo[] statusInfos, CarInfoForMap car, ProgressWorker worker, RenderOptions options, DrawContext context)
    {
        if (statusInfos == null)
            return;
        Graphics graphics = context.Graphics;
        SolidBrush brush = context.FillBrush;
        brush.Color = Color.White;
        PointDouble screenPoint = context.BasePoint;
        Rectangle iconRect = default(Rectangle);
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        int left = context.Left;
        int top = context.Top;
        int right = context.Right;
        int bottom = context.Bottom;
        bool showIcons = options.ShowIcons;
        bool showTimes = options.ShowTrackCircles;
        bool showDuration = options.ShowPhotoMarkers;
        bool showCombined = options.ShowPolygonAreas;
        int alpha = options.AlphaLimit;
        Font font = new Font(StringTable.Lookup(18250), 8f);
        float opacity = 1f;
        ColorMatrix matrix = new ColorMatrix();
        matrix.Matrix33 = opacity;
        ImageAttributes attributes = new ImageAttributes();
        attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
        for (int i = 0; i < statusInfos.Length; i++)
        {
            if (i % 2 == 0 && worker != null && worker.PollProgress())
                return;
            TrackStatusesInfo info = statusInfos[i];
            int firstIndex = info.firstStatusIndex;
            int lastIndex = info.lastStatusIndex;
            TrackStatuses[] trackStatuses = info.trackStatuses;
            if (trackStatuses == null)
                continue;
            for (int j = 0; j < trackStatuses.Length; j++)
            {
                if (j % 2 == 0 && worker != null && worker.PollProgress())
                    return;
                GarraTix.TrackStatuses uiStatuses = trackStatuses[j] as GarraTix.TrackStatuses;
                if (uiStatuses == null)
                    continue;
                Image[] images = uiStatuses.images;
                Image[] icons = images == null || images.Length == 0 ? null : images;
                StatusPoint[] statusPoints = uiStatuses.statuses;
                if (icons == null || statusPoints == null)
                    continue;
                bool onState = uiStatuses.onState;
                Image icon = icons[0];
                int iconWidth;
                int iconHeight;
                lock (icon)
                {
                    iconWidth = icon.Width;
                    iconHeight = icon.Height;
                    iconRect.Size = icon.Size;
                }
                Alignment2D alignment = uiStatuses.imageAlignment;
                float offsetX = alignmentX[(int)alignment] * iconWidth;
                float offsetY = alignmentY[(int)alignment] * iconHeight;
                // After the anchor offsets are computed, iconWidth is halved, so labels start at
                // the icon's horizontal middle, just below the icon.
                iconWidth >>= 1;
                Color backColor = uiStatuses.color;
                // The text color follows the background's weighted brightness. The weights sum to
                // 100, so the 12800 threshold equals an average of 128. Yellow (255,255,0) scores
                // 22695 and gets black text; dark blue (0,0,128) scores 1408 and gets white text.
                Color textColor = 30 * backColor.R + 59 * backColor.G + 11 * backColor.B > 12800 ? Color.Black : Color.White;
                for (int k = 0; k < statusPoints.Length; k++)
                {
                    if (k % 2 == 0 && worker != null && worker.PollProgress())
                        return;
                    StatusPoint statusPoint = statusPoints[k];
                    Coordinates coordinates = statusPoint.coordinates;
                    map.DrawObject(coordinates.latitude, coordinates.longitude, screenPoint, tag);
                    float screenX = (float)screenPoint.Longitude;
                    float screenY = (float)screenPoint.Latitude;
                    if (!(left < screenX && screenX < right && top < screenY && screenY < bottom))
                        continue;
                    // Multiple images are stacked. Drawing starts with the last image, offset up
                    // and right, and each further image moves IconShift pixels back, so the first
                    // image lands on the anchor position, on top. With three images the offsets
                    // are (+4,-4), (+2,-2) and (0,0).
                    int shift = (icons.Length - 1) * IconShift;
                    int iconX = (int)(screenX - offsetX) + shift;
                    int iconY = (int)(screenY - offsetY) - shift;
                    for (int n = icons.Length - 1; n > -1; n--)
                    {
                        icon = icons[n];
                        iconRect.X = iconX;
                        iconRect.Y = iconY;
                        if (opacity != 1f)
                        {
                            lock (icon)
                            {
                                graphics.DrawImage(icon, iconRect, 0, 0, iconRect.Width, iconRect.Height, GraphicsUnit.Pixel, attributes);
                            }
                        }
                        else
                        {
                            lock (icon)
                            {
                                graphics.DrawImageUnscaledAndClipped(icon, iconRect);
                            }
                        }
                        iconX -= IconShift;
                        iconY += IconShift;
                    }
                    int number = statusPoint.index;
                    string titleText;
                    string startText;
                    string endText;
                    string durationText;
                    // Combined mode applies when ShowPolygonAreas, ShowIcons and ShowPhotoMarkers
                    // are all on. It folds the duration and the index into one title line and
                    // drops the separate duration line.
                    if (showCombined & showIcons & showDuration)
                    {
                        durationText = string.Empty;
                        TimeSpan span = statusPoint.end - statusPoint.start;
                        titleText = span.ToString();
                        string indexText = FormatStatusIndex(k, j, onState, number, firstIndex, lastIndex, statusPoints.Length);
                        titleText = titleText + StringTable.Lookup(18227) + indexText + StringTable.Lookup(18224);
                    }
                    else
                    {
                        titleText = showIcons ? FormatStatusIndex(k, j, onState, number, firstIndex, lastIndex, statusPoints.Length) : string.Empty;
                        durationText = showDuration ? DurationLabel + (statusPoint.end - statusPoint.start).ToString() : string.Empty;
                    }
                    if (showTimes)
                    {
                        if (car != null)
                        {
                            startText = StartTimeLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.start, car.TimeZone).ToString(StringTable.Lookup(18230));
                            endText = EndTimeLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.end, car.TimeZone).ToString(StringTable.Lookup(18230));
                        }
                        else
                        {
                            startText = StartTimeLabel + statusPoint.start.ToLocalTime().ToString(StringTable.Lookup(18230));
                            endText = EndTimeLabel + statusPoint.end.ToLocalTime().ToString(StringTable.Lookup(18230));
                        }
                    }
                    else
                    {
                        startText = endText = string.Empty;
                    }
                    string caption = statusPoint.caption;
                    // A caption goes before the title: on its own line when times or durations
                    // follow, otherwise joined through a string-table format. Without ShowIcons
                    // the caption replaces the title.
                    if (!string.IsNullOrEmpty(caption))
                    {
                        if (showIcons)
                        {
                            if (showDuration | showTimes)
                                titleText = caption + Environment.NewLine + titleText;
                            else
                                titleText = caption + string.Format(StringTable.Lookup(18212), titleText);
                        }
                        else
                        {
                            titleText = caption;
                        }
                    }
                    SizeF titleSize = string.IsNullOrEmpty(titleText) ? SizeF.Empty : graphics.MeasureString(titleText, font);
                    SizeF startSize = string.IsNullOrEmpty(startText) ? SizeF.Empty : graphics.MeasureString(startText, font);
                    SizeF endSize = string.IsNullOrEmpty(endText) ? SizeF.Empty : graphics.MeasureString(endText, font);
                    SizeF durationSize = string.IsNullOrEmpty(durationText) ? SizeF.Empty : graphics.MeasureString(durationText, font);
                    // The box width is that of the widest of the up to four lines. If all lines
                    // are empty, no box or text is drawn.
                    float textWidth = titleSize.Width > startSize.Width ? titleSize.Width : startSize.Width;
                    textWidth = textWidth > endSize.Width ? textWidth : endSize.Width;
                    textWidth = textWidth > durationSize.Width ? textWidth : durationSize.Width;
                    if (textWidth > 0f)
                    {
                        float textX = iconRect.X + iconWidth;
                        float textY = iconRect.Y + iconHeight;
                        // AlphaLimit below 255 makes the box translucent. At 0 or less the box is
                        // not filled, leaving only the text.
                        if (alpha < 255)
                            brush.Color = Color.FromArgb(alpha, backColor);
                        else
                            brush.Color = backColor;
                        if (alpha > 0)
                            graphics.FillRectangle(brush, textX, textY, textWidth, titleSize.Height + startSize.Height + endSize.Height + durationSize.Height);
                        brush.Color = textColor;
                        if (!titleSize.IsEmpty)
                        {
                            graphics.DrawString(titleText, font, brush, textX, textY);
                            textY += titleSize.Height;
                        }
                        if (!startSize.IsEmpty)
                        {
                            graphics.DrawString(startText, font, brush, textX, textY);
                            textY += startSize.Height;
                        }
                        if (!endSize.IsEmpty)
                        {
                            graphics.DrawString(endText, font, brush, textX, textY);
                            textY += endSize.Height;
                        }
                        if (!durationSize.IsEmpty)
                            graphics.DrawString(durationText, font, brush, textX, textY);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the photo icon unscaled in a 16 by 16 rectangle centered on each photo that lies
    /// strictly inside the area; HitTestPhotos tests the same rectangle. Runs only with ShowFrames
    /// on.
    /// </summary>
    private void DrawPhotos(PhotoInfo[] photos, ProgressWorker worker, DrawContext context)
    {
        if (photos == null || photos.Length == 0)
            return;
        if (!context.ShowFrames)
            return;
        Graphics graphics = context.Graphics;
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        int minX = context.Width;
        int minY = context.Height;
        int maxX = context.StepX;
        int maxY = context.StepY;
        PointDouble screenPoint = context.BasePoint;
        Rectangle iconRect = new Rectangle(0, 0, 16, 16);
        for (int i = 0; i < photos.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollProgress())
                return;
            Coordinates coordinates = photos[i].Crds;
            map.DrawObject(coordinates.latitude, coordinates.longitude, screenPoint, tag);
            int screenX = (int)screenPoint.Longitude;
            int screenY = (int)screenPoint.Latitude;
            if (minX >= screenX || screenX >= maxX || minY >= screenY || screenY >= maxY)
                continue;
            iconRect.X = screenX - 8;
            iconRect.Y = screenY - 8;
            Image icon = photoIcon;
            // The shared icon is locked while it is drawn.
            lock (icon)
            {
                graphics.DrawImageUnscaledAndClipped(photoIcon, iconRect);
            }
        }
    }

    /// <summary>
    /// Fills, in the polygon's fill color, each polygon area whose projected bounding box overlaps
    /// the drawing area and is wider or taller than MinShapeSize.
    /// </summary>
    private void DrawPolygonAreas(PolygonArea[] areas, ProgressWorker worker, DrawContext context)
    {
        if (areas == null || areas.Length == 0)
            return;
        Graphics graphics = context.Graphics;
        MapControl2 map = context.Projection;
        object tag = context.CarTag;
        int minX = context.Width;
        int minY = context.Height;
        int maxX = context.StepX;
        int maxY = context.StepY;
        PointDouble minPoint = context.BasePoint;
        PointDouble maxPoint = context.CursorPoint;
        SolidBrush brush = context.FillBrush;
        for (int i = 0; i < areas.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollProgress())
                return;
            PolygonArea area = areas[i];
            if (area == null)
                continue;
            map.DrawObject(area.MinCorner, minPoint, tag);
            map.DrawObject(area.MaxCorner, maxPoint, tag);
            if (!(minX < maxPoint.Longitude) || !(minPoint.Longitude < maxX) || !(minY < minPoint.Latitude) || !(maxPoint.Latitude < maxY))
                continue;
            double areaWidth = maxPoint.Longitude - minPoint.Longitude;
            double areaHeight = minPoint.Latitude - maxPoint.Latitude;
            if (!(areaWidth > MinShapeSize) && !(areaHeight > MinShapeSize))
                continue;
            IntermediateCoordinates[] boundary = area.Boundary;
            // Cached passes reuse the area's own point buffer. Marker drawing, which has no
            // worker, uses a fresh array, so the buffer is not written from both paths.
            PointF[] screenPoints = worker != null ? area.ScreenPoints : new PointF[boundary.Length];
            for (int j = 0; j < screenPoints.Length; j++)
            {
                if (j % 10 == 0 && worker != null && worker.PollProgress())
                    return;
                map.DrawObject(boundary[j], minPoint, tag);
                screenPoints[j].X = (float)minPoint.Longitude;
                screenPoints[j].Y = (float)minPoint.Latitude;
            }
            brush.Color = area.FillColor;
            graphics.FillPolygon(brush, screenPoints);
        }
    }

    /// <summary>
    /// Drawing state for one pass: target graphics, bounds, projection, flags, a shared brush and
    /// reusable projection points. Width and Height hold the origin, StepX and StepY the area size,
    /// and Left to Bottom the area widened by half the marker size on every side.
    /// </summary>
    private class DrawContext
    {
        internal GraphicsHelper Canvas;
        internal Graphics Graphics;
        internal int Width;
        internal int Height;
        internal int StepX;
        internal int StepY;
        internal int Left;
        internal int Top;
        internal int Right;
        internal int Bottom;
        internal MapControl2 Projection;
        internal object CarTag;
        internal bool ShowLine;
        internal bool ClosedPath;
        internal bool ShowFrames;
        internal SolidBrush FillBrush = new SolidBrush(Color.White);
        /// <summary>
        /// Scratch points reused by the projection calls of every draw method; each use overwrites
        /// them.
        /// </summary>
        internal PointDouble BasePoint = new PointDouble();
        internal PointDouble CursorPoint = new PointDouble();
        internal PointDouble LabelPoint = new PointDouble();

        internal DrawContext(Graphics graphics, int x, int y, int width, int height, int markerSize)
        {
            Graphics = graphics;
            Width = x;
            Height = y;
            StepX = width;
            StepY = height;
            // With origin (0,0), an 800 by 600 area and marker size 8, Left and Top become -4,
            // Right becomes 804 and Bottom 604.
            int half = markerSize >> 1;
            Left = x - half;
            Top = y - half;
            Right = width + half;
            Bottom = height + half;
            Canvas = new GraphicsHelper(graphics);
        }
    }

    /// <summary>
    /// Precomputed geographic points for one circle: its center, a point at the radius toward
    /// azimuth 0 or 180, and a point at the radius toward azimuth 90. DrawCircles uses their
    /// projected distances from the center as the vertical and horizontal radii.
    /// </summary>
    private struct CircleGeometry
    {
        internal IntermediateCoordinates Center;
        internal double Radius;
        internal IntermediateCoordinates HorizontalEdge;
        internal IntermediateCoordinates VerticalEdge;

        internal void SetFromCircle(Circle circle)
        {
            Center.SetIntermediateCoordinates(circle.centr.latitude, circle.centr.longitude);
            Radius = circle.radius;
            if (Center.Latitude < 0d)
                JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 180d, ref HorizontalEdge);
            else
                JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 0d, ref HorizontalEdge);
            JallaDex.Mathematics.GetNewGeoPoint(Center.Latitude, Center.Longitude, Radius, 90d, ref VerticalEdge);
        }
    }

    /// <summary>
    /// Circles of one color. CircleShapes stays null when the source has no circles, and
    /// DrawCircles skips such layers.
    /// </summary>
    private class CircleLayer
    {
        internal CircleGeometry[] CircleShapes;
        internal Color CircleColor;

        internal CircleLayer(Circles circles)
        {
            CircleColor = circles.color;
            Circle[] items = circles.circles;
            if (items != null && items.Length != 0)
            {
                CircleShapes = new CircleGeometry[items.Length];
                for (int i = 0; i < CircleShapes.Length; i++)
                    CircleShapes[i].SetFromCircle(items[i]);
                return;
            }
            CircleShapes = null;
        }
    }

    /// <summary>
    /// Projection-ready form of one polygon: its boundary points, a preallocated screen-point
    /// buffer, and the corners of its latitude and longitude bounding box for quick visibility
    /// tests.
    /// </summary>
    private class PolygonArea
    {
        internal IntermediateCoordinates MinCorner;
        internal IntermediateCoordinates MaxCorner;
        internal PointF[] ScreenPoints;
        internal IntermediateCoordinates[] Boundary;
        internal Color FillColor;

        internal PolygonArea(IUnitPolygon polygon)
        {
            List<AreaPoint> areaPoints = polygon.AreaPoints;
            Boundary = new IntermediateCoordinates[areaPoints.Count];
            FillColor = polygon.FillColor;
            ScreenPoints = new PointF[Boundary.Length];
            // With no area points, the minimum values stay at double.MaxValue and the maximum
            // values at double.MinValue.
            double minLatitude = double.MaxValue;
            double minLongitude = double.MaxValue;
            double maxLatitude = double.MinValue;
            double maxLongitude = double.MinValue;
            for (int i = 0; i < Boundary.Length; i++)
            {
                Coordinates coordinates = areaPoints[i].Coordinates;
                Boundary[i].SetIntermediateCoordinates(coordinates.latitude, coordinates.longitude);
                if (minLatitude > coordinates.latitude)
                    minLatitude = coordinates.latitude;
                if (maxLatitude < coordinates.latitude)
                    maxLatitude = coordinates.latitude;
                if (minLongitude > coordinates.longitude)
                    minLongitude = coordinates.longitude;
                if (maxLongitude < coordinates.longitude)
                    maxLongitude = coordinates.longitude;
            }
            MinCorner.SetIntermediateCoordinates(minLatitude, minLongitude);
            MaxCorner.SetIntermediateCoordinates(maxLatitude, maxLongitude);
        }
    }

    /// <summary>
    /// Snapshot of the display settings for one render pass. It travels as an object through the
    /// overlay base and is cast back in DrawHighlight and CreateMarker. IsRebuild being true lets
    /// DrawHighlight reuse its cached image.
    /// </summary>
    private class RenderOptions
    {
        internal CarTrackData[] CarsToRender;
        internal int MarkerSize;
        internal bool ShowTrailLabels;
        internal object TagValue;
        internal MapControl2 ProjectionValue;
        internal bool ShowTrail;
        internal bool ShowStatusMarkers;
        internal bool ShowCarMarker;
        internal bool ShowTrackCircles;
        internal bool ShowPhotoMarkers;
        internal bool ShowPolygonAreas;
        internal bool IsRebuild;
        internal bool ShowTrackLine;
        internal bool ShowArrows;
        internal bool ShowPhotoFrames;
        internal bool IsVisible = true;
        internal bool ShowIcons = true;
        internal int AlphaLimit = 255;
        internal float Scale = 1f;
    }

    private partial struct SegmentPainter
    {
        /// <summary>
        /// StartPoint is this entry's projected point; EndPoint is the last drawn position the
        /// stroke runs from.
        /// </summary>
        internal PointF StartPoint;
        internal PointF EndPoint;
        internal float SegmentLength;
        /// <summary>
        /// The segment is stroked only when this is true. AppendPointStyled sets it from its
        /// visible argument, and AppendPoint clears it.
        /// </summary>
        internal bool IsHidden;
        internal bool IsHighlighted;
        internal Color StrokeColor;
        internal bool HasCursor;
        internal bool HasMarker;
        internal bool IsDashed;
        internal float DeltaX;
        internal float DeltaY;
        internal float UnitX;
        internal float UnitY;
        internal float OriginX;
        internal float OriginY;
        /// <summary>
        /// Arrow bookkeeping: PendingLength is the distance since the last arrow at this segment's
        /// start, and SegmentCount is the number of arrows that fall within the segment.
        /// </summary>
        internal float PendingLength;
        internal int SegmentCount;

        /// <summary>
        /// Records a point whose segment is not stroked and has no marker or arrows. It still
        /// advances the arrow distance, unless the point did not move.
        /// </summary>
        internal float AppendPoint(float x, float y, float previousX, float previousY, float pending)
        {
            StartPoint.X = x;
            StartPoint.Y = y;
            IsHidden = false;
            HasMarker = false;
            HasCursor = false;
            if (x == previousX && y == previousY)
                return pending;
            return ComputeSegment(x, y, previousX, previousY, pending);
        }

        /// <summary>
        /// Records the segment from (endX,endY) to (x,y) with its color and its stroke, marker and
        /// highlight flags. Arrows are allowed only when the segment is stroked and the point
        /// moved.
        /// </summary>
        internal float AppendPointStyled(float x, float y, float endX, float endY, float previousX, float previousY, float pending, bool marker, bool visible, Color color, bool highlighted)
        {
            StartPoint.X = x;
            StartPoint.Y = y;
            EndPoint.X = endX;
            EndPoint.Y = endY;
            IsHidden = visible;
            StrokeColor = color;
            IsHighlighted = highlighted;
            IsDashed = SegmentLength > LongSegmentLength;
            HasMarker = marker;
            if (x == previousX && y == previousY)
            {
                HasCursor = false;
                return pending;
            }
            HasCursor = visible;
            return ComputeSegment(x, y, previousX, previousY, pending);
        }

        /// <summary>
        /// Stores the direction and length from the previous point and updates the arrow carry.
        /// With 100 pixels pending and a 250 pixel segment, PendingLength becomes 100, the total of
        /// 350 gives SegmentCount 2, and 50 is returned as the new carry.
        /// </summary>
        private float ComputeSegment(float x, float y, float previousX, float previousY, float pending)
        {
            DeltaX = x - previousX;
            DeltaY = y - previousY;
            SegmentLength = (float)Math.Sqrt((double)(DeltaX * DeltaX + DeltaY * DeltaY));
            UnitX = DeltaX / SegmentLength;
            UnitY = -DeltaY / SegmentLength;
            OriginX = previousX;
            OriginY = previousY;
            PendingLength = pending;
            pending += SegmentLength;
            SegmentCount = (int)(pending / ArrowStep);
            return pending - SegmentCount * ArrowStep;
        }
    }

    /// <summary>
    /// All data for one car's track: the raw points, their projection-ready coordinates and a
    /// reusable segment array of the same length, plus circles, photos, polygon areas, extra lines
    /// and the selected statuses.
    /// </summary>
    private class CarTrackData
    {
        internal TrackPoint[] TrackPoints;
        internal IntermediateCoordinates[] IntermediatePoints;
        internal SegmentPainter[] DrawSegments;
        internal CircleLayer[] CircleLayers;
        internal PhotoInfo[] Photos;
        internal PolygonArea[] PolygonAreas;
        internal Guid CarId;
        internal CarInfoForMap CarInfo;
        internal TrackStatusesInfo[] Statuses;
        internal Color TrackColor;
        internal Coordinates[] Lines;

        /// <summary>
        /// trackPoints must not be null, because the arrays are sized from it. Extra lines are
        /// copied only when they come as a non-empty, even-length array; otherwise Lines is null.
        /// </summary>
        internal CarTrackData(CarInfoForMap car, TrackPoint[] trackPoints, Circles[] circles, PhotoInfo[] photos, IUnitPolygon[] polygons, Color trackColor, Coordinates[] lines)
        {
            CarInfo = car;
            TrackColor = trackColor;
            CarId = car != null ? car.CarGuid : Guid.Empty;
            TrackPoints = trackPoints;
            DrawSegments = new SegmentPainter[trackPoints.Length];
            IntermediatePoints = new IntermediateCoordinates[trackPoints.Length];
            for (int i = 0; i < trackPoints.Length; i++)
            {
                Coordinates coordinates = trackPoints[i].coordinates;
                IntermediatePoints[i].SetIntermediateCoordinates(coordinates.latitude, coordinates.longitude);
            }
            if (circles != null && circles.Length != 0)
            {
                CircleLayers = new CircleLayer[circles.Length];
                for (int i = 0; i < CircleLayers.Length; i++)
                    CircleLayers[i] = new CircleLayer(circles[i]);
            }
            else
            {
                CircleLayers = null;
            }
            Photos = photos;
            if (polygons != null)
            {
                PolygonAreas = new PolygonArea[polygons.Length];
                for (int i = 0; i < PolygonAreas.Length; i++)
                {
                    IUnitPolygon polygon = polygons[i];
                    // Polygons that are null or have no point list become null entries, which
                    // DrawPolygonAreas skips.
                    PolygonAreas[i] = polygon == null || polygon.AreaPoints == null ? null : new PolygonArea(polygon);
                }
            }
            else
            {
                PolygonAreas = null;
            }
            if (lines != null && lines.Length != 0 && lines.Length % 2 == 0)
            {
                Lines = new Coordinates[lines.Length];
                Array.Copy(lines, Lines, lines.Length);
                return;
            }
            Lines = null;
        }
    }
}
