// The internet map layer's worker jobs and load test its code starts, which no file holds: the object lookup at a
// screen point (the map's objects are the map server's, which can't be had: none is found), the route tiles' loading
// into the cache, and whether a job's tiles are the ones already loading.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using InternetMaps;

internal partial class BackgroundMapPanel
{
    private void OnSelectionDoWork(object sender, DoWorkEventArgs args)
    {
        // The request comes back as it went: no object of the server's is found at the point.
        args.Result = args.Argument as MapRequest;
    }

    private void OnRouteWorkerDoWork(object sender, DoWorkEventArgs args)
    {
        TileBatch batch = args.Argument as TileBatch;
        batch.ResultBlocks = new List<MapBlocks>();
        ProgressWorker worker = sender as ProgressWorker;
        foreach (MapBlocks block in batch.Blocks)
        {
            if (worker != null && worker.CancelRequested)
            {
                break;
            }
            MapBlocks loaded = batch.Map.DownloadCashe(block, new SettingsInternetMaps { Level = block.Level, MapType = block.MapType });
            if (loaded != null && WriteToCache)
            {
                batch.Map.WriteCashe(loaded);
            }
            batch.ResultBlocks.Add(block);
        }
        args.Result = batch;
    }

    // The blocks are those of the load that runs now (its threads are at work).
    private bool AreBlocksLoaded(List<MapBlocks> blocks)
    {
        return workerThreads != null && blocks != null && blocks.Count == pendingBlocks.Count && blocks.All(pendingBlocks.Contains);
    }
}
