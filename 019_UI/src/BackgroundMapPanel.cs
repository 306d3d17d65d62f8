/*
 * Renders an internet tile map as a map panel and loads missing tiles in the background.
 * GetOverlay snapshots the current view into a MapState, and RenderToBitmap draws the base map
 * plus any overlay layer types into a bitmap. RenderToBitmap also gathers the tiles the map still
 * needs into one TileJob and returns it with the tiles already drawn as a DrawResult.
 * TrySetVisible takes that result, remembers the drawn tiles for the next snapshot, and starts or
 * stops background loading. The nested classes only carry data between these stages, and all state
 * fields are shared with the other part of this partial class.
 */
using GarraTix;
using GarraTix.UI;
using JallaDex.UI;
using GeoClasses;
using InternetMaps;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

internal partial class BackgroundMapPanel : MapControl2

{
    /// <summary>
    /// Called when a hover selection finishes without a ResourceLookup. Receives the object text,
    /// whether it holds data or an error, whether the click point is on screen, and its screen X
    /// and Y.
    /// </summary>
    internal ActionHandler ObjectSelectedCallback;

    /// <summary>
    /// Receives the finished lookup started by GetCachedItem, or null when the selection produced
    /// no object.
    /// </summary>
    internal Action<ResourceLookup> ResultCallback;


    /// <summary>
    /// Both constructors call InitializeTimers, which sets the map kind, the starting zoom and the
    /// three repeating timers.
    /// </summary>
    internal BackgroundMapPanel(int width, int height) :

        base(width, height)

    {

        InitializeTimers();

    }


    internal BackgroundMapPanel(MapControl2 source) :

        base(source)

    {

        InitializeTimers();

    }


    /// <summary>
    /// The returned MapState is the opaque overlay that the other overrides cast back and read. It
    /// consumes the one-shot reload and rewrite flags, so each request to reload or rewrite reaches
    /// exactly one snapshot.
    /// </summary>
    internal override object GetOverlay()

    {

        MapState state = new MapState();


        state.Settings = new SettingsInternetMaps

        {

            DeltaMouseX = PlacementX,

            DeltaMouseY = PlacementY,

            Level = MinZoom,

            Reload = reloadTiles,

            externalArrayMapBlocks = recentBlocks.ToArray(),

            modeLoadTile = loadTileMode,

            RewriteTile = rewriteTiles,

            MapType = mapType

        };


        // The snapshot holds the same map instance as the panel, so later calls through it reach
        // the same tile source.
        state.Map = internetMaps;


        // Cleared after being copied, so only this snapshot asks DrawMap to reload. The next
        // reload comes from the traffic timer or HasData setting the flag again.
        reloadTiles = false;


        rewriteTiles = false;


        // Taken after Settings is filled but before rendering. GetItemIndex reads the level from
        // this copy even if Settings is changed during drawing.
        state.PreviousSettings = (SettingsInternetMaps)state.Settings.Clone();


        // Overlay layers are skipped when no active types exist, or when both AutoFit and
        // IsVisible are off. For example, CreateCopy turns both off, so a copy draws only the base
        // map.
        if (!(activeMapTypes == null || activeMapTypes.Length == 0 || (AutoFit == false && IsVisible == false)))

        {

            var types = new List<InternetMapType>();


            for (int i = 0; i < activeMapTypes.Length; i++)

            {

                // A type without tile reloading is added only while IsVisible is on, and its
                // presence keeps the traffic timer running. A type with reloading is added only
                // while AutoFit is on.
                if (!OnLineMapInfoArray.IsReloadTileEnabled(activeMapTypes[i]))

                {

                    if (!(IsVisible == false))

                    {

                        if (!trafficTimer.Enabled)

                        {

                            trafficTimer.Enabled = true;

                        }


                        types.Add(activeMapTypes[i]);

                    }

                }

                else if (!(AutoFit == false))

                {

                    types.Add(activeMapTypes[i]);

                }

            }


            // MapTypes stays null when no type passed the filters, and RenderToBitmap then draws
            // only the base layer.
            if (types.Count > 0)

            {

                state.MapTypes = types.ToArray();

            }

        }


        return state;

    }


    /// <summary>
    /// Draws synchronously on the caller's thread and never downloads. Tiles missing from the map's
    /// cache come back as download blocks inside the returned DrawResult's job.
    /// </summary>
    internal override object RenderToBitmap(Bitmap bitmap, object overlay, ProgressWorker worker)

    {

        TileJob job = null;


        List<MapBlocks> readyBlocks = null;


        // A non-MapState overlay yields a DrawResult with no job and no blocks, which
        // TrySetVisible treats as nothing to load.
        if (overlay is MapState state)

        {

            if (worker != null)

            {

                // Lets DrawMap poll the render worker and stop drawing early when it is cancelled.
                state.Settings.ExternalAbortDelegate = worker.PollProgress;

            }


            // The base layer is drawn first, so each overlay type is painted on top of it in array
            // order.
            ResultDrawInternetMap result = state.Map.DrawMap(bitmap, state.ScreenX, state.ScreenY, state.Settings);


            List<MapBlocks> downloadBlocks = result.downloadMapBlocks;


            // Base-layer downloads start the job, and its rewrite flag is worked out from the base
            // settings.
            if ((downloadBlocks != null) && (downloadBlocks.Count > 0))

            {

                job = new TileJob(state.Map, downloadBlocks, state.Settings);

            }


            List<MapBlocks> ready = result.readyMapBlocks;


            if ((ready != null) && (ready.Count > 0))

            {

                readyBlocks = ready;

            }


            InternetMapType[] types = state.MapTypes;


            if (types != null)

            {

                for (int i = 0; i < types.Length; i++)

                {

                    // Each layer uses a clone that differs only in MapType. The base settings are
                    // left unchanged for the next layer and for the snapshot.
                    SettingsInternetMaps layerSettings = (SettingsInternetMaps)state.Settings.Clone();


                    layerSettings.MapType = types[i];


                    ResultDrawInternetMap layerResult = state.Map.DrawMap(bitmap, state.ScreenX, state.ScreenY, layerSettings);


                    List<MapBlocks> layerDownloads = layerResult.downloadMapBlocks;


                    if ((layerDownloads != null) && (layerDownloads.Count > 0))

                    {

                        // Layer downloads join the base job when one exists, so a single job and
                        // one set of worker threads handles every layer.
                        if (job == null)

                        {

                            job = new TileJob(state.Map, layerDownloads, layerSettings);

                        }

                        else

                        {

                            job.AddBlocks(layerDownloads, layerSettings);

                        }

                    }


                    List<MapBlocks> layerReady = layerResult.readyMapBlocks;


                    if ((layerReady != null) && (layerReady.Count > 0))

                    {

                        if (readyBlocks == null)

                        {

                            readyBlocks = layerReady;

                            // readyBlocks was just set to this layer's list, so adding the same
                            // blocks again is skipped.
                            continue;

                        }


                        readyBlocks.AddRange(layerReady);

                    }

                }

            }

        }


        // The drawn blocks travel in the DownloadedBlocks slot. TrySetVisible adds them to
        // recentBlocks, which GetOverlay passes back to DrawMap.
        return new DrawResult(job, readyBlocks);

    }


    /// <summary>
    /// Returns true only when the job has blocks to fetch. That stays true even when
    /// StartTileLoading finds them all loaded and returns early.
    /// </summary>
    internal override bool TrySetVisible(object result, bool keepLoading)

    {

        DrawResult drawResult = result as DrawResult;


        TileJob job = null;


        if (drawResult != null)

        {

            List<MapBlocks> blocks = drawResult.DownloadedBlocks;


            if (blocks != null)

            {

                foreach (MapBlocks block in blocks)

                {

                    // Duplicates are skipped with List.Contains, so the match depends on how
                    // MapBlocks defines equality.
                    if (!recentBlocks.Contains(block))

                    {

                        recentBlocks.Add(block);

                    }

                }


                // recentBlocks is capped at 100 by dropping the oldest entries from the front. For
                // example, 130 entries lose the first 30.
                int excess = (recentBlocks.Count - 100);


                if (excess > 0)

                {

                    recentBlocks.RemoveRange(0, excess);

                }

            }


            job = drawResult.Job;

        }


        // A rewriting job removes its blocks from pendingBlocks before loading restarts, so those
        // tiles are not treated as already in progress.
        if (job != null && job.RewriteTiles && job.Blocks != null)

        {

            List<MapBlocks> jobBlocks = job.Blocks;


            for (int i = 0; i < jobBlocks.Count; i++)

            {

                pendingBlocks.Remove(jobBlocks[i]);

            }

        }


        bool hasBlocks = (job?.Blocks) is not null && (job.Blocks.Count > 0);


        if (hasBlocks)

        {

            // StartTileLoading stops any earlier workers, so only one job loads at a time.
            StartTileLoading(job);

        }

        else if (!keepLoading)

        {

            // With keepLoading false and nothing to fetch, any running download is stopped and its
            // queued results are thrown away.
            StopTileLoading();

        }


        return hasBlocks;

    }


    /// <summary>
    /// Never supplies tooltip text and always returns false. For map types that support object
    /// selection, it only starts a selection at the mouse position, and the result reaches
    /// ObjectSelectedCallback.
    /// </summary>
    internal override bool TryGetTooltip(object sender, MouseEventArgs args, out string text)

    {

        var selecting = OnLineMapInfoArray.IsSelectingObjects(mapType);


        if (selecting)

        {

            RequestSelection(args.X, args.Y, null);

        }


        text = string.Empty;


        return false;

    }


    /// <summary>
    /// One download outcome, queued by a worker thread and read on the UI thread by
    /// OnQueueTimerTick.
    /// </summary>
    private class TileLoadResult

    {

        /// <summary>
        /// LoadedBlock is what the map returned and may be null. ErrorBlock is a clone of the
        /// requested block, and its tileNotLoaded flag is read for error reporting.
        /// </summary>
        internal MapBlocks LoadedBlock, ErrorBlock;


        /// <summary>
        /// True when the download returned a block. Any such result in a batch makes
        /// OnQueueTimerTick invoke Theme.
        /// </summary>
        internal bool isComplete;


        internal TileLoadResult(bool complete, MapBlocks loadedBlock, MapBlocks errorBlock)

        {

            this.isComplete = complete;


            LoadedBlock = loadedBlock;


            this.ErrorBlock = errorBlock;

        }

    }


    /// <summary>
    /// Input and output of one selection run. The map, settings and screen point are fixed when the
    /// request is made, and SelectedObject is read back in OnSelectionCompleted.
    /// </summary>
    private class MapRequest

    {

        /// <summary>
        /// Null for hover selections and set for GetCachedItem selections. OnSelectionCompleted
        /// chooses its callback by this field.
        /// </summary>
        internal ResourceLookup Selection;


        internal SettingsInternetMaps Settings;


        internal IInternetMaps Map;


        internal int ScreenX, ScreenY;


        internal SelectMapObjectBase SelectedObject;

    }


    /// <summary>
    /// Input for one route worker run. Blocks is a snapshot of routeBlocks, and ResultBlocks is
    /// read back to remove finished blocks.
    /// </summary>
    private class TileBatch

    {

        internal IInternetMaps Map;


        internal MapBlocks[] Blocks;


        internal List<MapBlocks> ResultBlocks;


        internal TileBatch(IInternetMaps map, MapBlocks[] blocks)

        {

            Map = map;


            Blocks = blocks;

        }

    }


    /// <summary>
    /// Hands a render's pending download job and its already drawn blocks from RenderToBitmap to
    /// TrySetVisible.
    /// </summary>
    private class DrawResult

    {

        internal TileJob Job;


        internal List<MapBlocks> DownloadedBlocks;


        internal DrawResult(TileJob job, List<MapBlocks> downloadedBlocks)

        {

            Job = job;


            DownloadedBlocks = downloadedBlocks;

        }

    }


    /// <summary>
    /// Tiles to download for one render, with the settings and rewrite choice used for all of them.
    /// </summary>
    private class TileJob

    {

        internal IInternetMaps Map;


        internal List<MapBlocks> Blocks;


        internal SettingsInternetMaps Settings;


        /// <summary>
        /// Sticky once true. AddBlocks only ever turns it on, so a single rewriting layer makes the
        /// whole job rewrite.
        /// </summary>
        internal bool RewriteTiles;


        /// <summary>
        /// Shared abort event for a batch of worker threads. StartWorkerThreads assigns it, and
        /// DownloadTiles checks it after each tile.
        /// </summary>
        internal ManualResetEvent CompletionEvent;


        internal TileJob(IInternetMaps map, List<MapBlocks> blocks, SettingsInternetMaps settings)

        {

            Map = map;


            // The list is copied, so AddBlocks and the later split never change the caller's list.
            Blocks = new List<MapBlocks>(blocks);


            Settings = settings;


            // Rewriting is forced only when the settings ask for a reload and the map type allows
            // tile reloading. Otherwise the settings' own RewriteTile choice is used.
            if (settings.Reload == false || OnLineMapInfoArray.IsReloadTileEnabled(settings.MapType) == false)

            {

                RewriteTiles = settings.RewriteTile;

                return;

            }


            RewriteTiles = true;

        }


        /// <summary>
        /// Used by SplitIntoChunks. It keeps the parent's rewrite choice instead of working it out
        /// again from the settings.
        /// </summary>
        internal TileJob(IInternetMaps map, MapBlocks[] blocks, SettingsInternetMaps settings, bool rewriteTiles)

        {

            Map = map;


            RewriteTiles = rewriteTiles;


            Settings = settings;


            Blocks = new List<MapBlocks>(blocks);

        }


        internal void AddBlocks(List<MapBlocks> blocks, SettingsInternetMaps settings)

        {

            List<MapBlocks> target = Blocks;


            target.AddRange(blocks);


            if (!RewriteTiles)

            {

                // Same rule as the first constructor: a reload request on a reload-enabled type,
                // or an explicit rewrite, turns rewriting on.
                RewriteTiles = (settings.Reload && OnLineMapInfoArray.IsReloadTileEnabled(settings.MapType)) || settings.RewriteTile;

            }

        }


        /// <summary>
        /// Splits the blocks into at most count jobs of equal size, and the last job takes the
        /// remainder. For example, 10 blocks with count 4 give a size of 2, so the jobs hold 2, 2,
        /// 2 and 4 blocks. With 3 blocks and count 4 there are 3 jobs of one block each, and no
        /// blocks gives an empty array.
        /// </summary>
        internal TileJob[] SplitIntoChunks(int count)

        {

            int chunkSize = 1;


            if (Blocks.Count > count)

            {

                chunkSize = (Blocks.Count / count);

            }


            int chunkCount = Blocks.Count;


            if (Blocks.Count > count)

            {

                chunkCount = count;

            }


            TileJob[] jobs = new TileJob[chunkCount];


            MapBlocks[] allBlocks = Blocks.ToArray();


            for (int i = 0; i < jobs.Length; i++)

            {

                MapBlocks[] mapBlocksArray;


                // The last job's length is worked out from the total, so blocks left over by the
                // integer division are never dropped.
                if (i == (jobs.Length - 1))

                {

                    mapBlocksArray = new MapBlocks[Blocks.Count - (i * chunkSize)];

                }

                else

                {

                    mapBlocksArray = new MapBlocks[chunkSize];

                }


                Array.Copy(allBlocks, i * chunkSize, mapBlocksArray, 0, mapBlocksArray.Length);


                // Every chunk is given the parent's Settings object, so a value set on one chunk's
                // settings is seen by all of them.
                jobs[i] = new TileJob(Map, mapBlocksArray, Settings, RewriteTiles);

            }


            return jobs;

        }


        /// <summary>
        /// Called just before the threads start, so the language comes from the shell when
        /// downloading begins rather than when the job was built.
        /// </summary>
        internal void SetLanguage(MapLanguage language)

        {

            Settings.mapLanguage = language;

        }

    }


    /// <summary>
    /// The overlay snapshot of one render, holding the map instance, settings, overlay types and
    /// screen origin.
    /// </summary>
    private class MapState

    {

        internal IInternetMaps Map;


        internal InternetMapType[] MapTypes;


        /// <summary>
        /// PreviousSettings is a clone taken before rendering. GetItemIndex reads its level and
        /// GetItemCount reads the live Settings level.
        /// </summary>
        internal SettingsInternetMaps Settings, PreviousSettings;


        internal int ScreenX, ScreenY;

    }


    /// <summary>
    /// Returns null unless the current map type supports object selection. Otherwise it returns an
    /// unfinished lookup that OnSelectionCompleted fills in later and passes to ResultCallback.
    /// </summary>
    internal override ResourceLookup GetCachedItem(int x, int y)

    {

        ResourceLookup item = null;


        if (OnLineMapInfoArray.IsSelectingObjects(mapType))

        {

            // The screen point is stored in the lookup's Position and Length fields.
            item = new ResourceLookup(false) { Position = x, Length = y };


            RequestSelection(x, y, item);

        }


        return item;

    }


    /// <summary>
    /// An unfinished lookup that carries text has that text copied to the clipboard and counts as
    /// handled.
    /// </summary>
    internal override bool IsSameItem(ResourceLookup item)

    {

        if (item != null)

        {

            if (!item.IsValid)

            {

                if (!(string.IsNullOrEmpty(item.Text)))

                {

                    try

                    {

                        // A clipboard failure is swallowed, and the method falls through to return
                        // false.
                        Clipboard.SetText(item.Text);


                        return true;

                    }

                    catch { }

                }

            }

        }


        return false;

    }

}
