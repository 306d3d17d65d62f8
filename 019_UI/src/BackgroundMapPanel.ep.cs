/*
 * Holds the loading machinery and view mathematics behind the map panel. Tile downloads run on raw
 * threads started 500 ms after a job is split, and they push results into a concurrent queue that
 * a Windows Forms timer drains on the UI thread. The queue timer updates progress, error legends
 * and the recent and route block lists, and it invokes Theme when tiles arrive. Object selection
 * and route loading use ProgressWorker instances that restart themselves when superseded or when
 * work remains. The rest converts between geographic and screen coordinates for zooming, centring
 * and framing the view, manages map-type lists and key or URL files, and renders standalone
 * images.
 */
using GarraTix;
using JallaDex.UI;
using GeoClasses;
using InternetMaps;
using Ionic.Zip;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

partial class BackgroundMapPanel
{

    /// <summary>
    /// Signalled to stop every thread of the current download batch. StartWorkerThreads replaces it
    /// with a fresh event for each new batch.
    /// </summary>
    private ManualResetEvent abortEvent = null;

    /// <summary>
    /// startTimer delays thread start, trafficTimer triggers periodic reloads, progressTimer
    /// reports progress and queueTimer drains loadedTiles. All four are Windows Forms timers, so
    /// their Tick handlers run on the UI thread.
    /// </summary>
    private System.Windows.Forms.Timer startTimer = null, trafficTimer = null, progressTimer = null, queueTimer = null;

    /// <summary>
    /// Progress counters for the current job. totalTileCount is set when loading starts, and
    /// loadedTileCount counts each dequeued result, whether it succeeded or failed.
    /// </summary>
    private int totalTileCount = 0, loadedTileCount = 0;

    /// <summary>
    /// Records that a progress value was shown, so OnProgressTimerTick hides the indicator only
    /// once after loading ends.
    /// </summary>
    private bool progressVisible = false;

    private Thread[] workerThreads = null;

    private ProgressWorker routeWorker = null, selectionWorker = null;

    private ModeLoadTile loadTileMode;

    private MapRequest pendingRequest;

    private IInternetMaps internetMaps;

    private InternetMapType[] mapTypes;

    private InternetMapType[] activeMapTypes;

    private bool rewriteTiles;

    /// <summary>
    /// Filled by worker threads and emptied by the UI-thread queue timer, which is why a concurrent
    /// queue is used.
    /// </summary>
    private ConcurrentQueue<TileLoadResult> loadedTiles = new ConcurrentQueue<TileLoadResult>();

    /// <summary>
    /// The last loaded count passed to Palette. The value -1 never equals a real count, so the
    /// first tick after a reset always reports.
    /// </summary>
    private int reportedTileCount = -1;

    /// <summary>
    /// Clones of the blocks in the running job. TrySetVisible removes the blocks of a rewriting job
    /// from it.
    /// </summary>
    private List<MapBlocks> pendingBlocks = new List<MapBlocks>();

    /// <summary>
    /// The most recently drawn or loaded blocks, newest last and capped at 100. GetOverlay passes
    /// them to DrawMap as externalArrayMapBlocks.
    /// </summary>
    private List<MapBlocks> recentBlocks = new List<MapBlocks>(200);

    /// <summary>
    /// Loaded blocks waiting for the route worker, newest last and capped at 100.
    /// </summary>
    private List<MapBlocks> routeBlocks = new List<MapBlocks>(100);

    private string serverName = string.Empty;

    private InternetMapType mapType = InternetMapType.roadmap;

    /// <summary>
    /// The map type stored by SaveLastPosition and compared by IsComplete.
    /// </summary>
    private InternetMapType lastMapType = InternetMapType.roadmap;

    /// <summary>
    /// Starts true, so the first snapshot asks for a reload. After that only the traffic timer and
    /// HasData set it again.
    /// </summary>
    private bool reloadTiles = true;


    /// <summary>
    /// Runs on the UI thread when a selection worker ends. A cancelled worker means a newer request
    /// replaced it, so a new worker starts with the latest pendingRequest. CancelSelection detaches
    /// this handler, so a selection it cancels does not restart.
    /// </summary>
    private void OnSelectionCompleted(object sender, RunWorkerCompletedEventArgs args)

    {

        bool cancelled = (sender as ProgressWorker).CancelRequested;


        if (cancelled)

        {

            selectionWorker = new ProgressWorker();


            selectionWorker.WorkerSupportsCancellation = true;


            selectionWorker.DoWork += OnSelectionDoWork;


            selectionWorker.RunWorkerCompleted += OnSelectionCompleted;


            selectionWorker.StartWork(pendingRequest, 0);


            return;

        }


        selectionWorker = null;


        MapRequest request = args.Result as MapRequest;


        if (request == null)

        {

            if (ResultCallback != null)

            {

                ResultCallback.Invoke(null);

            }


            return;

        }


        SelectMapObjectBase selected = request.SelectedObject;


        if (selected == null)

        {

            if (ResultCallback != null)

            {

                ResultCallback.Invoke(null);

            }


            return;

        }


        // The clicked geographic point is converted to screen coordinates with the current view. A
        // point outside the panel is reported as not on screen, but its coordinates are still
        // passed on.
        PointDouble clickPoint = selected.pointClick;


        PointDouble screenPoint = new PointDouble();


        if (clickPoint != null)

        {

            SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


            internetMaps.GeoToScreen(clickPoint.Latitude, clickPoint.Longitude, screenPoint, settings);


            if (screenPoint.Longitude < 0d || screenPoint.Longitude > AreaWidth || screenPoint.Latitude < 0d || screenPoint.Latitude > AreaHeight)

            {

                clickPoint = null;

            }

        }


        ResourceLookup item = request.Selection;


        // Hover selections made without a lookup report through ObjectSelectedCallback. Only data
        // or error objects send their text and a true flag.
        if (item == null)

        {

            if (ObjectSelectedCallback == null)

            {

                return;

            }


            if (selected.isData || selected.isError)

            {

                ObjectSelectedCallback.Invoke(selected.ToString(), true, clickPoint != null, screenPoint.Longitude, screenPoint.Latitude);

            }

            else

            {

                ObjectSelectedCallback.Invoke(string.Empty, false, clickPoint != null, screenPoint.Longitude, screenPoint.Latitude);

            }


            return;

        }


        // A data object fills in the text but leaves IsValid false, so IsSameItem later copies
        // that text to the clipboard.
        if (selected.isData)

        {

            item.Text = selected.ToString();


            if (ResultCallback != null)

            {

                ResultCallback.Invoke(item);

            }


            return;

        }


        // Other objects mark the lookup valid and carry text only when they are errors.
        item.IsValid = true;


        item.Text = selected.isError ? selected.ToString() : string.Empty;


        if (ResultCallback != null)

        {

            ResultCallback.Invoke(item);

        }

    }


    /// <summary>
    /// Only one selection worker runs at a time. A request made while one is busy just replaces
    /// pendingRequest and cancels that worker, and OnSelectionCompleted then starts the newest
    /// request. Requests that are replaced in between are never run.
    /// </summary>
    private void RequestSelection(int x, int y, ResourceLookup item)

    {

        MapRequest request = new MapRequest { Selection = item, Map = internetMaps, ScreenX = x, ScreenY = y };


        // The settings copy the current offset, zoom and type, so the selection uses the view as
        // it was when requested.
        request.Settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        pendingRequest = request;


        if (selectionWorker != null)

        {

            selectionWorker.RequestCancel();


            return;

        }


        selectionWorker = new ProgressWorker();


        selectionWorker.WorkerSupportsCancellation = true;


        selectionWorker.DoWork += OnSelectionDoWork;


        selectionWorker.RunWorkerCompleted += OnSelectionCompleted;


        selectionWorker.StartWork(pendingRequest, 0);

    }


    /// <summary>
    /// The completion handler is detached before the reference is cleared, so the cancelled worker
    /// neither restarts nor calls back.
    /// </summary>
    private void CancelSelection()

    {

        if (selectionWorker != null)

        {

            selectionWorker.RequestCancel();


            selectionWorker.RunWorkerCompleted -= OnSelectionCompleted;


            selectionWorker = null;

        }

    }


    /// <summary>
    /// Replaces any running download with this job. The order matters: a start timer not yet fired
    /// is disabled so its threads never run, old threads are signalled through the old abort event,
    /// and old results are cleared before the new threads get a fresh event. The number of chunks
    /// comes from Precision.
    /// </summary>
    private void StartTileLoading(TileJob job)

    {

        // A job whose blocks are all loaded is ignored, and any current download is left running.
        if (AreBlocksLoaded(job.Blocks))

        {

            return;

        }


        if (startTimer != null)

        {

            startTimer.Enabled = false;


            startTimer = null;

        }


        SetPendingBlocks(job.Blocks);


        loadedTileCount = 0;


        totalTileCount = job.Blocks.Count;


        StartProgressTimer();


        ClearLegend();


        if (workerThreads != null)

        {

            // Signals every old thread at once, because all threads of a batch share this event.
            abortEvent.Set();

        }


        ClearLoadedQueue();


        queueTimer.Enabled = true;


        workerThreads = StartWorkerThreads(job.SplitIntoChunks(Precision));

    }


    /// <summary>
    /// Stores clones, so later changes to the job's blocks do not change the pending list. Null
    /// only clears it.
    /// </summary>
    private void SetPendingBlocks(List<MapBlocks> blocks)

    {

        pendingBlocks.Clear();


        if (blocks != null)

        {

            for (int i = 0; i < blocks.Count; i++)

            {

                pendingBlocks.Add((MapBlocks)blocks[i].Clone());

            }

        }

    }


    /// <summary>
    /// Stops loading and discards queued results. Timers and progress are reset only when threads
    /// exist, but pending blocks and the legend are always cleared.
    /// </summary>
    private void StopTileLoading()

    {

        SetPendingBlocks(null);


        ClearLegend();


        if (startTimer != null)

        {

            startTimer.Enabled = false;


            startTimer = null;

        }


        if (workerThreads == null)

        {

            return;

        }


        ResetProgress();


        abortEvent.Set();


        abortEvent = null;


        workerThreads = null;


        queueTimer.Enabled = false;


        ClearLoadedQueue();

    }


    private void ClearLoadedQueue()

    {

        while (!loadedTiles.IsEmpty)

        {

            loadedTiles.TryDequeue(out TileLoadResult result);

        }

    }


    /// <summary>
    /// Creates one unstarted thread per job, all sharing one new abort event. The threads start on
    /// the first tick of a 500 ms one-shot timer, which sets the map language and then disables
    /// itself. Disabling startTimer before that tick means the threads never start.
    /// </summary>
    private Thread[] StartWorkerThreads(TileJob[] jobs)

    {

        abortEvent = new ManualResetEvent(false);


        Thread[] threads = new Thread[jobs.Length];


        for (int i = 0; i < jobs.Length; i++)

        {

            jobs[i].CompletionEvent = abortEvent;


            threads[i] = CreateWorkerThread(i);

        }


        startTimer = new System.Windows.Forms.Timer();


        startTimer.Interval = 500;


        startTimer.Tick += (sender, args) =>

        {

            // The language is Native when the shell's two-letter language equals a table string,
            // and International otherwise.
            MapLanguage language = Shell.TwoLetterLang == StringTable.Lookup(17667) ? MapLanguage.Native : MapLanguage.International;


            for (int i = 0; i < jobs.Length; i++)

            {

                jobs[i].SetLanguage(language);


                threads[i].Start(jobs[i]);

            }


            Trace.WriteLine(StringTable.Lookup(17664) + DateTime.Now.ToString());


            startTimer.Enabled = false;


            startTimer = null;

        };


        startTimer.Enabled = true;


        return threads;

    }


    /// <summary>
    /// Each thread runs DownloadTiles and receives its TileJob through Thread.Start.
    /// </summary>
    private Thread CreateWorkerThread(int index)

    {

        return new Thread(DownloadTiles);

    }


    /// <summary>
    /// Runs on a worker thread. Blocks are fetched in ascending centrDist order and each outcome is
    /// queued for the UI thread. The abort event is checked only after each download returns, so a
    /// result that finishes after the signal is dropped rather than queued.
    /// </summary>
    private void DownloadTiles(object state)

    {

        TileJob job = state as TileJob;


        if (job == null)

        {

            return;

        }


        List<MapBlocks> blocks = job.Blocks;


        if (blocks == null)

        {

            return;

        }


        blocks = blocks.OrderBy(block => block.centrDist).ToList();


        // The render worker's poll delegate is cleared, because that worker belongs to the UI
        // render and not to this thread. Downloads are stopped through the abort event instead.
        job.Settings.ExternalAbortDelegate = null;


        ManualResetEvent abort = job.CompletionEvent;


        job.Settings.abortDrawEvent = abort;


        // Tile HTTP requests are built by CreateRequest, which goes through the shell's proxy
        // provider.
        job.Settings.ExternalGetHttpWebRequestDelegate = CreateRequest;


        for (int i = 0; i < blocks.Count; i++)

        {

            MapBlocks loaded = job.Map.DownloadCashe(blocks[i], job.Settings);


            if (abort.WaitOne(0, false))

            {

                break;

            }


            // The queued clone of the requested block lets OnQueueTimerTick read its error flag
            // and message even when the download returned null.
            loadedTiles.Enqueue(new TileLoadResult(loaded != null, loaded, (MapBlocks)blocks[i].Clone()));

        }

    }


    /// <summary>
    /// Does nothing when routes are hidden or tiles come only from the cache. Otherwise it runs the
    /// route worker on a snapshot array of routeBlocks.
    /// </summary>
    private void StartRouteWorker()

    {

        if (!ShowRoutes)

        {

            return;

        }


        if (loadTileMode == ModeLoadTile.Cache)

        {

            return;

        }


        routeWorker = new ProgressWorker();


        routeWorker.WorkerSupportsCancellation = true;


        routeWorker.DoWork += OnRouteWorkerDoWork;


        routeWorker.RunWorkerCompleted += OnRouteWorkerCompleted;


        routeWorker.StartWork(new TileBatch(internetMaps, routeBlocks.ToArray()), 0);

    }


    /// <summary>
    /// Detaching the completion handler stops the cancelled worker from trimming routeBlocks or
    /// restarting itself.
    /// </summary>
    private void CancelRouteWorker()

    {

        if (routeWorker != null)

        {

            routeWorker.RequestCancel();


            routeWorker.RunWorkerCompleted -= OnRouteWorkerCompleted;


            routeWorker = null;

        }

    }


    /// <summary>
    /// Removes each finished block from routeBlocks only when the match found is the same instance.
    /// Blocks that are merely equal stay in the list, and the worker restarts while any blocks
    /// remain.
    /// </summary>
    private void OnRouteWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)

    {

        routeWorker = null;


        List<MapBlocks> blocks = (args.Result as TileBatch).ResultBlocks;


        for (int i = 0; i < blocks.Count; i++)

        {

            MapBlocks block = blocks[i];


            int index = routeBlocks.IndexOf(block);


            if (index != -1 && ReferenceEquals(routeBlocks[index], block))

            {

                routeBlocks.RemoveAt(index);

            }

        }


        if (routeBlocks.Count > 0)

        {

            StartRouteWorker();

        }

    }


    internal override bool IsLoaded()

    {

        return internetMaps != null;

    }


    /// <summary>
    /// Packs the view and layer options into the persisted layer settings. AutoFit is stored as the
    /// additional-layers flag and IsVisible as the traffic flag.
    /// </summary>
    internal JallaDex.SettingsInternetMapLayer ToLayerSettings()

    {

        return new JallaDex.SettingsInternetMapLayer { Dx = PlacementX, Dy = PlacementY, Level = MinZoom, modeLoadTile = loadTileMode, ReloadTrafficInterval = trafficTimer.Interval, IsShowAdditionalLayers = AutoFit, IsShowTraffic = IsVisible, iTypeMap = (int)mapType };

    }


    /// <summary>
    /// Reverses ToLayerSettings. A traffic interval of zero or less keeps the current one.
    /// </summary>
    internal void ApplyLayerSettings(JallaDex.SettingsInternetMapLayer settings)

    {

        if (settings == null)

        {

            return;

        }


        PanX = PlacementX = settings.Dx;


        PanY = PlacementY = settings.Dy;


        MinZoom = settings.Level;


        loadTileMode = settings.modeLoadTile;


        if (settings.ReloadTrafficInterval > 0)

        {

            trafficTimer.Interval = settings.ReloadTrafficInterval;

        }


        AutoFit = settings.IsShowAdditionalLayers;


        IsVisible = settings.IsShowTraffic;


        // A numeric type of 0 falls back to the settings' TypeMap. Any other value is accepted
        // only when it is not larger than the type of the last entry in the map table, and
        // otherwise the current type is kept.
        if (settings.iTypeMap == 0)

        {

            mapType = settings.TypeMap;


            return;

        }


        InternetMapInfo[] infos = OnLineMapInfoArray.onLineMapInfo;


        if (settings.iTypeMap <= (int)infos.Last().publicMapType)

        {

            mapType = (InternetMapType)settings.iTypeMap;

        }

    }


    internal override int GetItemIndex(object overlay)

    {

        return (overlay as MapState).PreviousSettings.Level;

    }


    internal override int GetItemCount(object overlay)

    {

        return (overlay as MapState).Settings.Level;

    }


    /// <summary>
    /// Stores the rendered view in the base class's LastX, LastY, LastIndex, MaxZoom and TileSize
    /// fields. MaxZoom holds the area width and TileSize the area height, and IsComplete compares
    /// against these values.
    /// </summary>
    internal override void SaveLastPosition()

    {

        LastX = PlacementX;


        LastY = PlacementY;


        LastIndex = MinZoom;


        MaxZoom = AreaWidth;


        TileSize = AreaHeight;


        lastMapType = mapType;

    }


    internal override bool IsComplete()

    {

        // True only while the view is the one SaveLastPosition recorded for the last render.
        return LastX == PlacementX && LastY == PlacementY && LastIndex == MinZoom && MaxZoom == AreaWidth && TileSize == AreaHeight && lastMapType == mapType;

    }


    /// <summary>
    /// The square world size in pixels at the current level is 256 · 2^(level − 1). For example,
    /// level 1 gives 256 and level 3 gives 1024.
    /// </summary>
    internal override Size GetMapSize()

    {

        if (internetMaps != null)

        {

            int size = 256 * (1 << (MinZoom - 1));


            return new Size(size, size);

        }


        return Size.Empty;

    }


    internal static string GetMapName(InternetMapType type)

    {

        return OnLineMapInfoArray.GetMap(type).publicNameMap;

    }


    internal override void SetMap(object type)

    {

        mapType = (InternetMapType)type;


        UpdateActiveMapTypes();

    }


    /// <summary>
    /// Any InternetMapType value counts as selectable. Other types, and null, do not.
    /// </summary>
    internal override bool IsSelected(object value)

    {

        return value is InternetMapType;

    }


    /// <summary>
    /// Converts degrees per pixel into a level through the map. Nothing happens before a map is
    /// loaded.
    /// </summary>
    internal override void SetZoomLevel(double degreesPerPixel)

    {

        if (internetMaps != null)

        {

            MinZoom = internetMaps.ZoomConverter(degreesPerPixel);

        }

    }


    internal override double GetZoomLevel()

    {

        if (internetMaps != null)

        {

            return internetMaps.GetDegreePerPixel(new SettingsInternetMaps { Level = MinZoom });

        }


        return 0d;

    }


    internal override double GetZoomLevel(object overlay)

    {

        MapState state = overlay as MapState;


        return state.Map.GetDegreePerPixel(state.Settings);

    }


    /// <summary>
    /// Converts the panel's middle pixel to geographic coordinates with the current offset. Returns
    /// null when no map is loaded.
    /// </summary>
    internal override PointDouble GetCenter()

    {

        if (internetMaps == null)

        {

            return null;

        }


        PointDouble center = new PointDouble();


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        internetMaps.ScreenToGeo(center, AreaWidth / 2d, AreaHeight / 2d, settings);


        return center;

    }


    /// <summary>
    /// Recentres the view on the point when it lies inside the map bounds. The point is projected
    /// with zero offset, and the offset becomes half the area minus the projected pixel. The
    /// returned PointDouble holds screen Y in Latitude and X in Longitude. For example, with an
    /// 800×600 area and a projection of (1000, 700), PlacementX is −600 and PlacementY is −400.
    /// </summary>
    internal override bool IsInsideRegion(double latitude, double longitude)

    {

        if (internetMaps == null || !internetMaps.InsideCard(latitude, longitude))

        {

            return false;

        }


        PointDouble point = new PointDouble();


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = 0, DeltaMouseY = 0, Level = MinZoom, MapType = mapType };


        internetMaps.GeoToScreen(latitude, longitude, point, settings);


        PanY = PlacementY = (int)(AreaHeight / 2d - point.Latitude);


        PanX = PlacementX = (int)(AreaWidth / 2d - point.Longitude);


        return true;

    }


    internal override bool IsInsideRegion(IntermediateCoordinates coordinates)

    {

        if (internetMaps == null || !internetMaps.InsideCard(coordinates))

        {

            return false;

        }


        PointDouble point = new PointDouble();


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = 0, DeltaMouseY = 0, Level = MinZoom, MapType = mapType };


        internetMaps.GeoToScreen(coordinates, point, settings);


        PanY = PlacementY = (int)(AreaHeight / 2d - point.Latitude);


        PanX = PlacementX = (int)(AreaWidth / 2d - point.Longitude);


        return true;

    }


    /// <summary>
    /// Zooms one level in for positive delta or out for negative, within levels 1 to 22, keeping
    /// screen point (x, y) fixed. Zero delta changes nothing. The new offset is x − ratio·(x −
    /// old). For example, zooming from level 3 to 4 gives a ratio of 2, so x = 400 with an old
    /// offset of −600 becomes 400 − 2·1000 = −1600. Returns whether the level changed.
    /// </summary>
    internal override bool ContainsPoint(double delta, double x, double y, bool scaled)

    {

        bool changed = false;


        if (scaled)

        {

            delta = delta * Scale;

        }


        double oldSize = 256 * (1 << (MinZoom - 1));


        if (delta > 0d)

        {

            if (MinZoom < 22)

            {

                MinZoom++;


                changed = true;

            }

        }

        else if (delta < 0d && MinZoom > 1)

        {

            MinZoom--;


            changed = true;

        }


        if (changed)

        {

            double newSize = 256 * (1 << (MinZoom - 1));


            double left = PlacementX;


            double top = PlacementY;


            left = x - newSize / oldSize * (x - left);


            top = y - newSize / oldSize * (y - top);


            // Rounds half away from zero, so −1600.5 becomes −1601 and 2.5 becomes 3.
            PanX = (int)(left > 0d ? left + 0.5 : left - 0.5);


            PanY = (int)(top > 0d ? top + 0.5 : top - 0.5);


            // Pan holds the raw new offset, and Placement is derived from it here.
            CalculateCenteredPosition(PanX, PanY, ref PlacementX, ref PlacementY);

        }


        return changed;

    }


    /// <summary>
    /// Returns false without touching the status bar when no map is loaded. Otherwise the captions
    /// show the map's bounds formatted with one table format string, plus its projection name.
    /// </summary>
    internal override bool UpdateMenuCaptions(ucModulMap module, string[] projectionNames, string[] captions, string[] locations, JallaDex.AGMapType type)

    {

        if (internetMaps == null)

        {

            return false;

        }


        module.ProgressStatus.Caption = captions[4];


        module.LocationStatus.Caption = locations[0];


        module.CoordinateStatus.Caption = string.Format(StringTable.Lookup(17982), internetMaps.MinLng);


        module.ZoomStatus.Caption = string.Format(StringTable.Lookup(17982), internetMaps.MinLat);


        module.ScaleStatus.Caption = string.Format(StringTable.Lookup(17982), internetMaps.MaxLng);


        module.CarCountStatus.Caption = string.Format(StringTable.Lookup(17982), internetMaps.MaxLat);


        module.DateStatus.Caption = GetProjectionName(internetMaps.GetProjection(new SettingsInternetMaps { MapType = mapType }), projectionNames);


        return true;

    }


    /// <summary>
    /// The overlay version asks the map with the snapshot settings. The parameterless version reads
    /// the static table for the current type.
    /// </summary>
    internal override MapProjection GetProjection(object overlay)

    {

        MapState state = overlay as MapState;


        return state.Map.GetProjection(state.Settings);

    }


    internal override MapProjection GetProjection()

    {

        return OnLineMapInfoArray.GetMap(mapType).publicMapProjection;

    }


    /// <summary>
    /// Pans only when the point is inside the map bounds but outside the visible area, moving it to
    /// the middle of the panel. Returns true only when it pans. The half area uses integer
    /// division, so a width of 801 gives 400.
    /// </summary>
    internal override bool IsNearPoint(double latitude, double longitude)

    {

        if (internetMaps == null || !internetMaps.InsideCard(latitude, longitude))

        {

            return false;

        }


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        PointDouble point = new PointDouble();


        internetMaps.GeoToScreen(latitude, longitude, point, settings);


        if (point.Latitude < 0d || point.Longitude < 0d || point.Latitude > AreaHeight || point.Longitude > AreaWidth)

        {

            PanX = PlacementX = (int)(PlacementX + AreaWidth / 2 - point.Longitude);


            PanY = PlacementY = (int)(PlacementY + AreaHeight / 2 - point.Latitude);


            return true;

        }


        return false;

    }


    internal override bool IsNearPoint(IntermediateCoordinates coordinates)

    {

        if (internetMaps == null || !internetMaps.InsideCard(coordinates))

        {

            return false;

        }


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        PointDouble point = new PointDouble();


        internetMaps.GeoToScreen(coordinates, point, settings);


        if (point.Longitude < 0d || point.Latitude < 0d || point.Latitude > AreaHeight || point.Longitude > AreaWidth)

        {

            PanX = PlacementX = (int)(PlacementX + AreaWidth / 2 - point.Longitude);


            PanY = PlacementY = (int)(PlacementY + AreaHeight / 2 - point.Latitude);


            return true;

        }


        return false;

    }


    /// <summary>
    /// Converts a screen pixel to geographic coordinates with the snapshot's settings and writes
    /// the result into point.
    /// </summary>
    internal override void DrawLabel(double x, double y, PointDouble point, object overlay)

    {

        MapState state = overlay as MapState;


        state.Map.ScreenToGeo(point, x, y, state.Settings);

    }


    internal override void DrawObject(double latitude, double longitude, PointDouble point, object overlay)

    {

        MapState state = overlay as MapState;


        state.Map.GeoToScreen(latitude, longitude, point, state.Settings);

    }


    internal override void DrawObject(IntermediateCoordinates coordinates, PointDouble point, object overlay)

    {

        MapState state = overlay as MapState;


        state.Map.GeoToScreen(coordinates, point, state.Settings);

    }


    /// <summary>
    /// Zooms around the car's screen position when it lies strictly inside the panel, and around
    /// the panel's middle otherwise. Delta is passed on unscaled.
    /// </summary>
    internal override bool ContainsPoint(double delta, CarInfoForMap car)

    {

        double x = AreaWidth >> 1;


        double y = AreaHeight >> 1;


        if (car != null && car.Record != null && internetMaps != null && internetMaps.InsideCard(car.Record.Position))

        {

            SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


            PointDouble point = new PointDouble();


            internetMaps.GeoToScreen(car.Record.Position, point, settings);


            if (point.Latitude > 0d && point.Longitude > 0d && point.Latitude < AreaHeight && point.Longitude < AreaWidth)

            {

                x = point.Longitude;


                y = point.Latitude;

            }

        }


        return ContainsPoint(delta, x, y, false);

    }


    /// <summary>
    /// Loads a new map source only when the server name differs ignoring case. Returns whether it
    /// changed.
    /// </summary>
    internal bool LoadMapsForServer(string name)

    {

        if (serverName.ToLower() != name.ToLower())

        {

            internetMaps = BaseLoader.GetInternetMaps(name);


            serverName = name;


            return true;

        }


        return false;

    }


    internal override BorderFrameMap CreateBorderFrame(float width, float height)

    {

        if (internetMaps == null)

        {

            return null;

        }


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        return ComputeBorderFrame(internetMaps, settings, width, height);

    }


    internal override BorderFrameMap CreateBorderFrame(float width, float height, object overlay)

    {

        MapState state = overlay as MapState;


        return ComputeBorderFrame(state.Map, state.Settings, width, height);

    }


    /// <summary>
    /// Works out the geographic frame of a width×height view from the map bounds projected to
    /// screen pixels. On each axis where the view is smaller than the map, the view edges are
    /// converted back to coordinates. On an axis where it is not, the map's own limits are used.
    /// Screen Y grows downwards, so the lower-left corner has the larger Y.
    /// </summary>
    private BorderFrameMap ComputeBorderFrame(IInternetMaps maps, SettingsInternetMaps settings, float width, float height)

    {

        if (maps == null || settings == null)

        {

            return null;

        }


        PointDouble lowerLeft = new PointDouble();


        PointDouble upperRight = new PointDouble();


        maps.GeoToScreen(maps.MinLat, maps.MinLng, lowerLeft, settings);


        maps.GeoToScreen(maps.MaxLat, maps.MaxLng, upperRight, settings);


        double mapWidth = upperRight.Longitude - lowerLeft.Longitude;


        double mapHeight = lowerLeft.Latitude - upperRight.Latitude;


        // With the view smaller on both axes, the frame is the view's bottom-left pixel (0,
        // height) and top-right pixel (width, 0).
        if (width < mapWidth && height < mapHeight)

        {

            maps.ScreenToGeo(lowerLeft, 0d, height, settings);


            maps.ScreenToGeo(upperRight, width, 0d, settings);


            return new BorderFrameMap(lowerLeft.Latitude, lowerLeft.Longitude, upperRight.Latitude, upperRight.Longitude);

        }


        // With only the height smaller, the latitudes come from the view's top and bottom at the
        // map's middle column, and the full longitude range is kept.
        if (height < mapHeight)

        {

            double middle = (upperRight.Longitude + lowerLeft.Longitude) / 2d;


            maps.ScreenToGeo(upperRight, middle, 0d, settings);


            maps.ScreenToGeo(lowerLeft, middle, height, settings);


            return new BorderFrameMap(lowerLeft.Latitude, maps.MinLng, upperRight.Latitude, maps.MaxLng);

        }


        if (width < mapWidth)

        {

            double middle = (upperRight.Latitude + lowerLeft.Latitude) / 2d;


            maps.ScreenToGeo(lowerLeft, 0d, middle, settings);


            maps.ScreenToGeo(upperRight, width, middle, settings);


            return new BorderFrameMap(maps.MinLat, lowerLeft.Longitude, maps.MaxLat, upperRight.Longitude);

        }


        return new BorderFrameMap(maps.MinLat, maps.MinLng, maps.MaxLat, maps.MaxLng);

    }


    internal override Color GetBackColor()

    {

        if (internetMaps != null)

        {

            return internetMaps.GetColorLabels(new SettingsInternetMaps { MapType = mapType });

        }


        return Color.Black;

    }


    /// <summary>
    /// Finds the level that fits the box from the horizontal degrees per pixel and from the
    /// latitude span over height. A degenerate span counts as int.MaxValue, and the smaller level
    /// wins. For example, 12 by width and 10 by height give 10. When both spans are degenerate the
    /// result is int.MaxValue, which callers treat as no fit.
    /// </summary>
    private static int CalculateZoom(IInternetMaps maps, InternetMapType type, double minLat, double maxLat, double height, double minLng, double maxLng, double width)

    {

        int byWidth = (maxLng != minLng) ? maps.ZoomConverter((maxLng - minLng) / width) : int.MaxValue;


        int byHeight = (minLat != maxLat) ? maps.ZoomConverter(minLat, maxLat, height, new SettingsInternetMaps { MapType = type }) : int.MaxValue;


        if (byHeight <= byWidth)

        {

            return byHeight;

        }


        return byWidth;

    }


    /// <summary>
    /// The centre latitude is the midpoint of the top and bottom edges in screen pixels at the
    /// given level, converted back. It is not the average of the two latitudes. The longitude is
    /// the average of the two longitudes.
    /// </summary>
    private static PointDouble CalculateCenter(IInternetMaps maps, InternetMapType type, double minLat, double maxLat, double minLng, double maxLng, int level)

    {

        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = 0, DeltaMouseY = 0, Level = level, MapType = type };


        double middleLng = (minLng + maxLng) / 2d;


        PointDouble point = new PointDouble();


        maps.GeoToScreen(maxLat, middleLng, point, settings);


        double top = point.Latitude;


        maps.GeoToScreen(minLat, middleLng, point, settings);


        double bottom = point.Latitude;


        double x = point.Longitude;


        maps.ScreenToGeo(point, x, (bottom + top) / 2d, settings);


        return point;

    }


    /// <summary>
    /// Changes MinZoom so the box fits and returns its centre. A degenerate box leaves the zoom
    /// alone and returns its max corner.
    /// </summary>
    internal override PointDouble ProjectPoint(double minLat, double maxLat, double height, double minLng, double maxLng, double width)

    {

        if (internetMaps == null)

        {

            return null;

        }


        int level = CalculateZoom(internetMaps, mapType, minLat, maxLat, height, minLng, maxLng, width);


        if (level == int.MaxValue)

        {

            return new PointDouble { Latitude = maxLat, Longitude = maxLng };

        }


        MinZoom = level;


        return CalculateCenter(internetMaps, mapType, minLat, maxLat, minLng, maxLng, MinZoom);

    }


    /// <summary>
    /// Like ProjectPoint, but it never changes the zoom. The centre is returned only when the
    /// current level is no higher than the fitting level, and null otherwise.
    /// </summary>
    internal override PointDouble UnprojectPoint(double minLat, double maxLat, double height, double minLng, double maxLng, double width)

    {

        if (internetMaps == null)

        {

            return null;

        }


        int level = CalculateZoom(internetMaps, mapType, minLat, maxLat, height, minLng, maxLng, width);


        if (level == int.MaxValue)

        {

            return new PointDouble { Latitude = maxLat, Longitude = maxLng };

        }


        if (MinZoom <= level)

        {

            return CalculateCenter(internetMaps, mapType, minLat, maxLat, minLng, maxLng, MinZoom);

        }


        return null;

    }


    internal override bool IsOnRoute(double latitude, double longitude)

    {

        return internetMaps != null && internetMaps.InsideCard(latitude, longitude);

    }


    internal override bool IsOnRoute(IntermediateCoordinates coordinates)

    {

        return internetMaps != null && internetMaps.InsideCard(coordinates);

    }


    /// <summary>
    /// True only when the point is inside the map bounds and projects strictly inside the panel.
    /// The edges do not count.
    /// </summary>
    internal override bool IsWithinBounds(double latitude, double longitude)

    {

        if (internetMaps == null || !internetMaps.InsideCard(latitude, longitude))

        {

            return false;

        }


        SettingsInternetMaps settings = new SettingsInternetMaps { DeltaMouseX = PlacementX, DeltaMouseY = PlacementY, Level = MinZoom, MapType = mapType };


        PointDouble point = new PointDouble();


        internetMaps.GeoToScreen(latitude, longitude, point, settings);


        return point.Longitude > 0d && point.Latitude > 0d && point.Latitude < AreaHeight && point.Longitude < AreaWidth;

    }


    /// <summary>
    /// The map bounds in screen pixels, with the top-left corner clamped to at least 0 and the
    /// bottom-right to at most width and height. Margins receives top, left, bottom and right in
    /// that order.
    /// </summary>
    internal override Margins CreateRectangle(float width, float height, object overlay)

    {

        MapState state = overlay as MapState;


        IInternetMaps maps = state.Map;


        PointDouble topLeft = new PointDouble();


        PointDouble bottomRight = new PointDouble();


        maps.GeoToScreen(maps.MaxLat, maps.MinLng, topLeft, state.Settings);


        maps.GeoToScreen(maps.MinLat, maps.MaxLng, bottomRight, state.Settings);


        if (topLeft.Longitude < 0d)

        {

            topLeft.Longitude = 0d;

        }


        if (topLeft.Latitude < 0d)

        {

            topLeft.Latitude = 0d;

        }


        if (bottomRight.Longitude > width)

        {

            bottomRight.Longitude = width;

        }


        if (bottomRight.Latitude > height)

        {

            bottomRight.Latitude = height;

        }


        return new Margins(topLeft.Latitude, topLeft.Longitude, bottomRight.Latitude, bottomRight.Longitude);

    }


    /// <summary>
    /// Measures ground distance per InitialZoom pixels around the view centre. The horizontal value
    /// is half the distance between points InitialZoom pixels left and right of centre. The
    /// vertical value is the distance across a vertical run of span pixels, scaled by InitialZoom /
    /// span, where span is the horizontal width of the visible rectangle. Latitude returns the
    /// vertical value and Longitude the horizontal one.
    /// </summary>
    internal override PointDouble ConvertScreenPoint(float width, float height, object overlay)

    {

        PointDouble first = new PointDouble();


        MapState state = overlay as MapState;


        PointDouble second = new PointDouble();


        double centerX = width / 2f;


        double centerY = height / 2f;


        Margins margins = CreateRectangle(width, height, overlay);


        IInternetMaps maps = state.Map;


        double offset = InitialZoom;


        double span = margins.Right - margins.Left;


        maps.ScreenToGeo(first, centerX - offset, centerY, state.Settings);


        maps.ScreenToGeo(second, centerX + offset, centerY, state.Settings);


        double horizontal = JallaDex.Mathematics.GetDistance(first.Latitude, first.Longitude, second.Latitude, second.Longitude) / 2d;


        maps.ScreenToGeo(first, centerX, centerY + span / 2d, state.Settings);


        maps.ScreenToGeo(second, centerX, centerY - span / 2d, state.Settings);


        double vertical = JallaDex.Mathematics.GetDistance(second.Latitude, second.Longitude, first.Latitude, first.Longitude) * InitialZoom / span;


        second.Latitude = vertical;


        second.Longitude = horizontal;


        return second;

    }


    internal static bool IsParentMapType(int type)

    {

        return OnLineMapInfoArray.IsParent((InternetMapType)type);

    }


    /// <summary>
    /// An empty array clears the configured types. Returns whether the active overlay set changed.
    /// </summary>
    internal bool SetMapTypes(int[] types)

    {

        if (types.Length != 0)

        {

            mapTypes = new InternetMapType[types.Length];


            for (int i = 0; i < types.Length; i++)

            {

                mapTypes[i] = (InternetMapType)types[i];

            }

        }

        else

        {

            mapTypes = null;

        }


        return UpdateActiveMapTypes();

    }


    /// <summary>
    /// The active set is the configured types that the table marks as children of the current map
    /// type, kept in configured order. The method returns true only when the result differs in
    /// length or at any position, or when it switches between null and non-null. An empty result is
    /// stored as null.
    /// </summary>
    private bool UpdateActiveMapTypes()

    {

        if (mapTypes == null)

        {

            if (activeMapTypes != null)

            {

                activeMapTypes = null;


                return true;

            }


            return false;

        }


        List<InternetMapType> types = new List<InternetMapType>();


        for (int i = 0; i < mapTypes.Length; i++)

        {

            InternetMapType type = mapTypes[i];


            if (OnLineMapInfoArray.IsParentAndChild(mapType, type))

            {

                types.Add(type);

            }

        }


        if (types.Count > 0)

        {

            InternetMapType[] newTypes = types.ToArray();


            if (activeMapTypes != null)

            {

                if (activeMapTypes.Length != newTypes.Length)

                {

                    activeMapTypes = newTypes;


                    return true;

                }


                for (int i = 0; i < newTypes.Length; i++)

                {

                    if (activeMapTypes[i] != newTypes[i])

                    {

                        activeMapTypes = newTypes;


                        return true;

                    }

                }


                return false;

            }


            activeMapTypes = newTypes;


            return true;

        }


        if (activeMapTypes != null)

        {

            activeMapTypes = null;


            return true;

        }


        return false;

    }


    internal override void EnableToolbarItems(ucModulMap module)

    {

        module.ShowLayerItem.Enabled = false;


        module.MeasureItem.Enabled = false;


        module.ViewMenu.Enabled = false;


        module.LayersMenu.Enabled = false;


        module.ExportMenu.Enabled = true;


        module.ImportMenu.Enabled = true;


        module.SettingsMenu.Enabled = module.AllMapRows.Count > 0;


        UpdateReloadMenu(module);

    }


    /// <summary>
    /// Reload-enabled active types switch on the route import item, and the others switch on the
    /// map import item.
    /// </summary>
    internal void UpdateReloadMenu(ucModulMap module)

    {

        bool hasLayers = false;


        bool hasReloadable = false;


        if (activeMapTypes != null)

        {

            for (int i = 0; i < activeMapTypes.Length; i++)

            {

                if (OnLineMapInfoArray.IsReloadTileEnabled(activeMapTypes[i]))

                {

                    hasReloadable = true;

                }

                else

                {

                    hasLayers = true;

                }

            }

        }


        module.ImportMapItem.Enabled = hasLayers;


        module.ImportRouteItem.Enabled = hasReloadable;

    }


    /// <summary>
    /// Copies only bUseMap. Each source entry goes to the first target with the same type, and a
    /// source of type 0 matches a target whose type equals its Reserved value. Nothing happens when
    /// either list is null.
    /// </summary>
    internal static void CopyMapSettings(List<JallaDex.ClassWithGeneralInformationMap> source, List<JallaDex.ClassWithGeneralInformationMap> target)

    {

        if (source == null || target == null)

        {

            return;

        }


        for (int i = 0; i < source.Count; i++)

        {

            JallaDex.ClassWithGeneralInformationMap map = source[i];


            for (int j = 0; j < target.Count; j++)

            {

                int type = target[j].TypeOnLineMap;


                if (map.TypeOnLineMap == type || (map.TypeOnLineMap == 0 && map.Reserved == type))

                {

                    target[j].bUseMap = map.bUseMap;


                    break;

                }

            }

        }

    }


    /// <summary>
    /// Rebuilds the list from the map table when its count, last type, or any entry's type or file
    /// name no longer matches. The user's bUseMap choices are carried over. Otherwise it refreshes
    /// names, images, sites and licences in place and returns the same list.
    /// </summary>
    internal static List<JallaDex.ClassWithGeneralInformationMap> BuildMapInfoList(List<JallaDex.ClassWithGeneralInformationMap> maps, string language)

    {

        InternetMapInfo[] infos = OnLineMapInfoArray.onLineMapInfo;


        int lastType = (maps != null && maps.Count > 0) ? maps.Last().TypeOnLineMap : -1;


        if (maps == null || maps.Count != infos.Length || lastType != (int)infos.Last().publicMapType)

        {

            List<JallaDex.ClassWithGeneralInformationMap> created = CreateMapInfoList(infos, language);


            CopyMapSettings(maps, created);


            return created;

        }


        bool native = language == StringTable.Lookup(17957);


        for (int i = 0; i < infos.Length; i++)

        {

            InternetMapInfo info = infos[i];


            JallaDex.ClassWithGeneralInformationMap map = maps[i];


            if ((int)info.publicMapType != map.TypeOnLineMap || info.publicNameMap != map.FileName)

            {

                List<JallaDex.ClassWithGeneralInformationMap> rebuilt = CreateMapInfoList(infos, language);


                CopyMapSettings(maps, rebuilt);


                return rebuilt;

            }


            // Native names are used when language equals a table string, and English names
            // otherwise.
            map.MasterName = native ? info.publicNameCompany : info.publicNameCompanyEngl;


            map.UnSerializationFileName = native ? info.publicNameMap : info.publicNameMapEngl;


            map.imageMap = (Image)info.publicImageMap;


            map.companySite = info.companySite;


            map.strLicense = info.publicEnabledEditLicense ? info.publicApiKey : info.strLicense;

        }


        return maps;

    }


    private static List<JallaDex.ClassWithGeneralInformationMap> CreateMapInfoList(InternetMapInfo[] infos, string language)

    {

        List<JallaDex.ClassWithGeneralInformationMap> maps = new List<JallaDex.ClassWithGeneralInformationMap>();


        bool native = language == StringTable.Lookup(17962);


        for (int i = 0; i < infos.Length; i++)

        {

            InternetMapInfo info = infos[i];


            // Only osm, osmCycle and osmTransport are enabled by default. The licence is the API
            // key for entries that allow editing, and the fixed licence text otherwise.
            JallaDex.ClassWithGeneralInformationMap map = new JallaDex.ClassWithGeneralInformationMap

            {

                TypeOnLineMap = (int)info.publicMapType,

                bUseMap = info.publicMapType == InternetMapType.osmCycle || info.publicMapType == InternetMapType.osmTransport || info.publicMapType == InternetMapType.osm,

                FileName = info.publicNameMap,

                AbsFileName = info.publicNameMap,

                MasterName = native ? info.publicNameCompany : info.publicNameCompanyEngl,

                imageMap = (Image)info.publicImageMap,

                companySite = info.companySite,

                UnSerializationFileName = native ? info.publicNameMap : info.publicNameMapEngl,

                strLicense = info.publicEnabledEditLicense ? info.publicApiKey : info.strLicense

            };


            maps.Add(map);

        }


        return maps;

    }


    /// <summary>
    /// Writes user-edited API keys back into the map table. Only editable entries are written, and
    /// only when the list has the same length and the type matches at that position.
    /// </summary>
    internal static void CopyApiKeys(List<JallaDex.ClassWithGeneralInformationMap> maps)

    {

        InternetMapInfo[] infos = OnLineMapInfoArray.onLineMapInfo;


        if (maps == null || maps.Count != infos.Length)

        {

            return;

        }


        for (int i = 0; i < infos.Length; i++)

        {

            if (infos[i].publicEnabledEditLicense && (int)infos[i].publicMapType == maps[i].TypeOnLineMap)

            {

                infos[i].publicApiKey = maps[i].strLicense;

            }

        }

    }


    /// <summary>
    /// Success returns true. Only an Error status is logged, and any other status returns false
    /// without logging.
    /// </summary>
    internal static bool TrySaveApiKeyFile(string folder, GarraTix.IZennoDor shell)

    {

        ResultMapsUrlsOperation result = OnLineMapInfoArray.SaveFileApiKey(Path.Combine(folder, StringTable.Lookup(17967)));


        if (result.Status == StatusMapsUrlsOperation.Success)

        {

            return true;

        }


        if (result.Status == StatusMapsUrlsOperation.Error)

        {

            shell.Logger.LogError(result.ErrorMessage);

        }


        return false;

    }


    /// <summary>
    /// A key file in the user folder is used in preference to the one in the default folder.
    /// Exceptions are logged and reported as false.
    /// </summary>
    internal static bool TryLoadApiKeyFile(string defaultFolder, string userFolder, GarraTix.IZennoDor shell)

    {

        try

        {

            string userFile = Path.Combine(userFolder, StringTable.Lookup(17920));


            ResultMapsUrlsOperation result;


            if (File.Exists(userFile))

            {

                result = OnLineMapInfoArray.LoadFileApiKey(userFile);

            }

            else

            {

                result = OnLineMapInfoArray.LoadFileApiKey(Path.Combine(defaultFolder, StringTable.Lookup(17920)));

            }


            if (result.Status == StatusMapsUrlsOperation.Success)

            {

                return true;

            }


            if (result.Status == StatusMapsUrlsOperation.Error)

            {

                shell.Logger.LogError(result.ErrorMessage);

            }


            return false;

        }

        catch (Exception ex)

        {

            shell.Logger.LogError(ex.Message);


            return false;

        }

    }


    /// <summary>
    /// Zeroing the total makes the next progress tick hide the indicator.
    /// </summary>
    private void ResetProgress()

    {

        totalTileCount = loadedTileCount = 0;


        reportedTileCount = -1;

    }


    private void StartProgressTimer()

    {

        if (!progressTimer.Enabled)

        {

            progressTimer.Enabled = true;

        }

    }


    private void ClearLegend()

    {

        if (Legend != null)

        {

            Legend.Invoke(string.Empty, false, true);

        }

    }


    private void ShowLegendError(string message)

    {

        if (Legend != null)

        {

            Legend.Invoke(message, true, false);

        }

    }


    /// <summary>
    /// Sets the map kind, starting level 3 and three timers that start disabled: 60 000 ms for
    /// traffic, 150 ms for progress and 200 ms for the result queue.
    /// </summary>
    private void InitializeTimers()

    {

        MapType = JallaDex.AGMapType.Internet;


        MinZoom = 3;


        trafficTimer = new System.Windows.Forms.Timer();


        trafficTimer.Interval = 60000;


        trafficTimer.Enabled = false;


        trafficTimer.Tick += OnTrafficTimerTick;


        progressTimer = new System.Windows.Forms.Timer();


        progressTimer.Interval = 150;


        progressTimer.Enabled = false;


        progressTimer.Tick += OnProgressTimerTick;


        queueTimer = new System.Windows.Forms.Timer();


        queueTimer.Interval = 200;


        queueTimer.Enabled = false;


        queueTimer.Tick += OnQueueTimerTick;

    }


    /// <summary>
    /// Drains only the number of results present when the tick began, so later arrivals wait for
    /// the next tick. Each loaded block is moved to the end of recentBlocks, and of routeBlocks
    /// when route loading applies, before the lists are trimmed to 100 from the front. The timer
    /// stops only on a tick that finds the queue empty and no threads present.
    /// </summary>
    private void OnQueueTimerTick(object sender, EventArgs args)

    {

        bool completed = false;


        int count = loadedTiles.Count;


        if (count > 0)

        {

            StartProgressTimer();


            for (int i = 0; i < count; i++)

            {

                if (!loadedTiles.TryDequeue(out TileLoadResult result))

                {

                    break;

                }


                if (result != null)

                {

                    loadedTileCount++;


                    MapBlocks block = result.ErrorBlock;


                    // The error flag is read from the clone of the requested block, so failures
                    // are reported even when nothing loaded.
                    if (block.tileNotLoaded)

                    {

                        ShowLegendError(block.tileErrorMessage);

                    }


                    block = result.LoadedBlock;


                    if (block != null)

                    {

                        if (ShowRoutes && loadTileMode != ModeLoadTile.Cache)

                        {

                            routeBlocks.Remove(block);


                            routeBlocks.Add(block);

                        }


                        // Removing before adding keeps one copy and moves it to the newest end, so
                        // the trim below drops the least recently seen blocks.
                        recentBlocks.Remove(block);


                        recentBlocks.Add(block);


                        if (routeWorker == null)

                        {

                            StartRouteWorker();

                        }

                    }


                    if (result.isComplete)

                    {

                        completed = true;

                    }

                }

            }


            int excess = recentBlocks.Count - 100;


            if (excess > 0)

            {

                recentBlocks.RemoveRange(0, excess);

            }


            excess = routeBlocks.Count - 100;


            if (excess > 0)

            {

                routeBlocks.RemoveRange(0, excess);

            }


            if (completed && Theme != null)

            {

                Theme.Invoke();

            }


            // When every tile of the job has been counted, the counters are reset and the progress
            // indicator then hides.
            if (loadedTileCount >= totalTileCount)

            {

                ResetProgress();

            }


            return;

        }


        if (workerThreads == null)

        {

            queueTimer.Enabled = false;

        }

    }


    /// <summary>
    /// While a job runs, it reports the whole-number percentage only when the count changed. For
    /// example, 7 of 20 reports 35. After loading ends it hides the indicator once and stops
    /// itself.
    /// </summary>
    private void OnProgressTimerTick(object sender, EventArgs args)

    {

        if (totalTileCount > 0)

        {

            if (reportedTileCount == loadedTileCount)

            {

                return;

            }


            progressVisible = true;


            if (Palette != null)

            {

                Palette.Invoke(100 * loadedTileCount / totalTileCount, true);

            }


            reportedTileCount = loadedTileCount;


            return;

        }


        if (!progressVisible)

        {

            return;

        }


        progressVisible = false;


        if (Palette != null)

        {

            Palette.Invoke(0, false);

        }


        progressTimer.Enabled = false;

    }


    /// <summary>
    /// Does nothing while the timer is off, so RaiseTrafficReload has no effect then. Setting the
    /// reload flag makes the next snapshot reload tiles. Turning the timer off and on restarts its
    /// interval count.
    /// </summary>
    private void OnTrafficTimerTick(object sender, EventArgs args)

    {

        if (!trafficTimer.Enabled)

        {

            return;

        }


        trafficTimer.Enabled = false;


        reloadTiles = true;


        if (Theme != null)

        {

            Theme.Invoke();

        }


        trafficTimer.Enabled = true;

    }


    /// <summary>
    /// Requests a reload and stops the traffic timer, returning whether the timer was running.
    /// GetOverlay turns the timer on again when a visible layer needs it.
    /// </summary>
    internal override bool HasData()

    {

        var wasEnabled = trafficTimer.Enabled;


        reloadTiles = true;


        trafficTimer.Enabled = false;


        return wasEnabled;

    }


    internal void SetTrafficInterval(int interval)

    {

        trafficTimer.Interval = interval;

    }


    internal int GetTrafficInterval()

    {

        return trafficTimer.Interval;

    }


    internal void RaiseTrafficReload()

    {

        OnTrafficTimerTick(null, EventArgs.Empty);

    }


    /// <summary>
    /// Cancels the route worker because route loading depends on the tile mode, and cache-only mode
    /// skips it entirely.
    /// </summary>
    internal void SetLoadTileMode(int mode)

    {

        loadTileMode = (ModeLoadTile)mode;


        CancelRouteWorker();

    }


    internal int GetLoadTileMode()

    {

        return (int)loadTileMode;

    }


    /// <summary>
    /// Sets the one-shot rewrite flag for the next snapshot and always returns true.
    /// </summary>
    internal override bool IsEditable()

    {

        rewriteTiles = true;


        return true;

    }


    /// <summary>
    /// The copy shares the type arrays and map instance. AutoFit and IsVisible are off, so it
    /// renders only the base map.
    /// </summary>
    internal override MapControl2 CreateCopy()

    {

        return new BackgroundMapPanel(this) { ObjectSelectedCallback = ObjectSelectedCallback, AutoFit = false, IsVisible = false, mapTypes = mapTypes, activeMapTypes = activeMapTypes, mapType = mapType, internetMaps = internetMaps };

    }


    private HttpWebRequest CreateRequest(string url)

    {

        return CreateWebRequest(url, Shell);

    }


    /// <summary>
    /// Uses the shell's proxy provider for map requests and falls back to a plain WebRequest when
    /// that throws or returns null.
    /// </summary>
    private static HttpWebRequest CreateWebRequest(string url, GarraTix.IZennoDor shell)

    {

        HttpWebRequest request = null;


        try

        {

            request = ((GarraTix.UI.IZennoDor)shell).ProxyProvider.CreateWebRequest(ProxyTarget.InternetMaps, url);

        }

        catch (Exception ex)

        {

            request = null;


            Trace.WriteLine(StringTable.Lookup(17913) + ex.Message);

        }


        if (request == null)

        {

            return (WebRequest.Create(url) as HttpWebRequest);

        }


        return request;

    }


    /// <summary>
    /// Renders an image synchronously, independent of any panel, downloading missing tiles on the
    /// calling thread. The level comes from the frame box when it has area, otherwise from scale as
    /// degrees per pixel, otherwise from scale treated as a distance across the bitmap. Returns
    /// null when no level can be found or the centre is outside the map.
    /// </summary>
    internal static object RenderMapImage(Bitmap bitmap, object mapTypeValue, object[] layerTypes, string mapServer, double latitude, double longitude, double scale, bool isDegreesPerPixel, BorderFrameMap frame, out Color labelColor, bool withMargin)

    {

        labelColor = Color.Black;


        double minLat = 0d, maxLat = 0d, minLng = 0d, maxLng = 0d;


        int level;


        if (frame != null)

        {

            minLat = frame.minLat;


            minLng = frame.minLng;


            maxLat = frame.maxLat;


            maxLng = frame.maxLng;

        }


        if (!(scale > 0d) && (minLat == maxLat || minLng == maxLng))

        {

            return null;

        }


        IInternetMaps maps = BaseLoader.GetInternetMaps(mapServer);


        if (maps == null)

        {

            return null;

        }


        PointDouble point = new PointDouble();


        InternetMapType type = (InternetMapType)mapTypeValue;


        if (minLat != maxLat && minLng != maxLng)

        {

            double height, width;


            if (withMargin)

            {

                // The optional margin fits the box into 95 % of the bitmap. For example, a width
                // of 1000 pixels becomes 950.
                height = bitmap.Height - bitmap.Height * 0.05;


                width = bitmap.Width - bitmap.Width * 0.05;

            }

            else

            {

                height = bitmap.Height;


                width = bitmap.Width;

            }


            level = CalculateZoom(maps, type, minLat, maxLat, height, minLng, maxLng, width);


            if (level == int.MaxValue)

            {

                level = -1;

            }

            else

            {

                PointDouble center = CalculateCenter(maps, type, minLat, maxLat, minLng, maxLng, level);


                latitude = center.Latitude;


                longitude = center.Longitude;

            }

        }

        else if (isDegreesPerPixel)

        {

            level = maps.ZoomConverter(scale);

        }

        else

        {

            // The distance is halved, and the longitude difference between the two helper points
            // is divided by the bitmap width to give degrees per pixel.
            scale /= 2d;


            JallaDex.Mathematics.GetNewGeoPoint90(latitude, longitude, scale, point);


            double degrees = point.Longitude;


            JallaDex.Mathematics.GetNewGeoPoint270(latitude, longitude, scale, point);


            degrees -= point.Longitude;


            degrees /= bitmap.Width;


            level = degrees > 0d ? maps.ZoomConverter(degrees) : -1;

        }


        if (level <= -1)

        {

            return null;

        }


        if (!maps.InsideCard(latitude, longitude))

        {

            return null;

        }


        SettingsInternetMaps settings = new SettingsInternetMaps { modeLoadTile = ModeLoadTile.Internet, MapType = type, Level = level, Reload = true, DeltaMouseX = 0, DeltaMouseY = 0 };


        labelColor = maps.GetColorLabels(settings);


        maps.GeoToScreen(latitude, longitude, point, settings);


        // The offset puts the centre at the bitmap's middle. For example, an 800-pixel width with
        // the centre projected at x = 5000 gives DeltaMouseX = 400 − 5000 = −4600.
        settings.DeltaMouseX = (int)((bitmap.Width >> 1) - point.Longitude);


        settings.DeltaMouseY = (int)((bitmap.Height >> 1) - point.Latitude);


        // The first pass for the base and each layer only collects the tiles that are still
        // missing. The bitmap is drawn again below once those are downloaded.
        List<MapBlocks> downloadBlocks = maps.DrawMap(bitmap, 0, 0, settings).downloadMapBlocks;


        if (layerTypes != null)

        {

            for (int i = 0; i < layerTypes.Length; i++)

            {

                SettingsInternetMaps layerSettings = (SettingsInternetMaps)settings.Clone();


                layerSettings.MapType = (InternetMapType)layerTypes[i];


                List<MapBlocks> layerBlocks = maps.DrawMap(bitmap, 0, 0, layerSettings).downloadMapBlocks;


                if (layerBlocks != null && layerBlocks.Count > 0)

                {

                    if (downloadBlocks != null)

                    {

                        downloadBlocks.AddRange(layerBlocks);

                    }

                    else

                    {

                        downloadBlocks = layerBlocks;

                    }

                }

            }

        }


        if (downloadBlocks != null && downloadBlocks.Count > 0)

        {

            List<MapBlocks> loadedBlocks = new List<MapBlocks>();


            for (int i = 0; i < downloadBlocks.Count; i++)

            {

                MapBlocks block = maps.DownloadCashe(downloadBlocks[i], settings);


                if (block != null && !block.tileNotLoaded)

                {

                    loadedBlocks.Add(block);

                }

            }


            if (loadedBlocks.Count > 0)

            {

                // The downloaded tiles are passed straight to DrawMap, so the second pass can draw
                // them without fetching them again.
                settings.externalArrayMapBlocks = loadedBlocks.ToArray();


                maps.DrawMap(bitmap, 0, 0, settings);


                if (layerTypes != null)

                {

                    for (int i = 0; i < layerTypes.Length; i++)

                    {

                        SettingsInternetMaps layerSettings = (SettingsInternetMaps)settings.Clone();


                        layerSettings.MapType = (InternetMapType)layerTypes[i];


                        maps.DrawMap(bitmap, 0, 0, layerSettings);

                    }

                }


                for (int i = 0; i < loadedBlocks.Count; i++)

                {

                    if (WriteToCache)
                        maps.WriteCashe(loadedBlocks[i]);

                }

            }

        }


        return new MapState { Map = maps, Settings = settings };

    }


    internal static bool TryLoadMapsUrls(string folder, GarraTix.IZennoDor shell)

    {

        ResultMapsUrlsOperation result = OnLineMapInfoArray.LoadMapsUrls(Path.Combine(folder, StringTable.Lookup(17899)));


        if (result.Status == StatusMapsUrlsOperation.Success)

        {

            return true;

        }


        if (result.Status == StatusMapsUrlsOperation.Error)

        {

            shell.Logger.LogError(result.ErrorMessage);

        }


        return false;

    }


    internal static bool TryLoadServerMapsUrls(string folder, GarraTix.IZennoDor shell)

    {

        ResultMapsUrlsOperation result = OnLineMapInfoArray.LoadFileServerMapsUrls(Path.Combine(folder, StringTable.Lookup(17878)));


        if (result.Status == StatusMapsUrlsOperation.Success)

        {

            return true;

        }


        if (result.Status == StatusMapsUrlsOperation.Error)

        {

            shell.Logger.LogError(result.ErrorMessage);

        }


        return false;

    }


    /// <summary>
    /// Extracts the downloaded archive into args.Name, reading entry names with code page 866.
    /// Entries that resolve outside the folder are skipped. Each extracted file's creation time is
    /// set to args.StartedAt, which DownloadFileIfNewer compares later. Errors are stored in
    /// args.Log with IsActive set.
    /// </summary>
    internal static bool TryUnzipArchive(MapWorkArgs args)

    {

        try

        {

            if (args.DataStream == null)

            {

                return false;

            }


            string folder = args.Name;


            using (ZipFile zip = ZipFile.Read(args.DataStream, new ReadOptions { Encoding = Encoding.GetEncoding(866) }))

            {

                foreach (ZipEntry entry in zip)

                {

                    if (!IsInsideFolder(folder, entry.FileName))

                    {

                        continue;

                    }


                    // A sibling file named after the entry plus a table suffix is deleted before
                    // the entry is overwritten.
                    string cacheFile = Path.Combine(folder, entry.FileName + StringTable.Lookup(17867));


                    if (File.Exists(cacheFile))

                    {

                        File.Delete(cacheFile);

                    }


                    entry.Extract(folder, ExtractExistingFileAction.OverwriteSilently);


                    File.SetCreationTime(Path.Combine(folder, entry.FileName), args.StartedAt);

                }

            }


            args.DataStream.Close();


            return true;

        }

        catch (Exception ex)

        {

            if (args != null)

            {

                args.Log = StringTable.Lookup(17870) + ex.Message;


                args.IsActive = true;

            }

        }


        return false;

    }


    /// <summary>
    /// The trailing separator makes a folder such as maps refuse maps2 paths. An empty folder means
    /// the current directory, and the prefix test ignores case.
    /// </summary>
    private static bool IsInsideFolder(string folder, string fileName)

    {

        string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Directory.GetCurrentDirectory() : folder);


        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))

        {

            basePath += Path.DirectorySeparatorChar;

        }


        string target = Path.GetFullPath(Path.Combine(basePath, fileName));


        return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);

    }


    /// <summary>
    /// Downloads the file only when its server date header differs from the local file's creation
    /// time. The body is buffered in 1024-byte chunks and the worker is polled after each chunk.
    /// Cancelling discards the buffer. On success the rewound buffer and date are handed to args
    /// for TryUnzipArchive.
    /// </summary>
    internal static void DownloadFileIfNewer(MapWorkArgs args, ProgressWorker worker)

    {

        try

        {

            using (WebResponse response = CreateWebRequest(StringTable.Lookup(17828) + Path.ChangeExtension(StringTable.Lookup(17802), StringTable.Lookup(17791)), args.Shell).GetResponse())

            {

                if (response.ContentLength > -1L)

                {

                    bool download = true;


                    string header = response.Headers[StringTable.Lookup(17762)];


                    CultureInfo culture = CultureInfo.GetCultureInfo(StringTable.Lookup(17772));


                    DateTime modified = DateTime.Parse(header, culture, DateTimeStyles.AssumeLocal);


                    string localFile = Path.Combine(args.Name, StringTable.Lookup(17802));


                    if (File.Exists(localFile))

                    {

                        if (modified == File.GetCreationTime(localFile))

                        {

                            download = false;

                        }

                    }


                    if (download)

                    {

                        MemoryStream buffer = new MemoryStream();


                        using (Stream stream = response.GetResponseStream())

                        {

                            byte[] chunk = new byte[1024];


                            int read;


                            while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)

                            {

                                if (worker.PollProgress())

                                {

                                    buffer.Close();


                                    buffer = null;


                                    break;

                                }


                                buffer.Write(chunk, 0, read);

                            }

                        }


                        if (buffer != null)

                        {

                            buffer.Position = 0L;


                            args.StartedAt = modified;


                            args.DataStream = buffer;

                        }

                    }

                }

                else

                {

                    // A response without a known content length is logged as an error through args
                    // instead of being read.
                    args.Log = StringTable.Lookup(17750);


                    args.IsActive = true;

                }

            }

        }

        catch (Exception ex)

        {

            if (args != null)

            {

                args.Log = StringTable.Lookup(17696) + ex.Message;


                args.IsActive = true;

            }

        }

    }


    internal override bool HasStyles()

    {

        return internetMaps != null;

    }


    /// <summary>
    /// Same filter as GetOverlay's layer selection, but with the flags reversed: reload-enabled
    /// types need IsVisible and the others need AutoFit. Returns null when nothing qualifies.
    /// </summary>
    internal object[] GetActiveMapTypes()

    {

        if (activeMapTypes == null || activeMapTypes.Length == 0)

        {

            return null;

        }


        if (!AutoFit && !IsVisible)

        {

            return null;

        }


        List<object> types = new List<object>();


        for (int i = 0; i < activeMapTypes.Length; i++)

        {

            if (OnLineMapInfoArray.IsReloadTileEnabled(activeMapTypes[i]))

            {

                if (IsVisible)

                {

                    types.Add(activeMapTypes[i]);

                }

            }

            else if (AutoFit)

            {

                types.Add(activeMapTypes[i]);

            }

        }


        if (types.Count > 0)

        {

            return types.ToArray();

        }


        return null;

    }

}
