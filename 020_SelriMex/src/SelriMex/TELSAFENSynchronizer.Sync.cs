using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using GarraTix;
using DBHandler;

namespace SelriMex;

/// <summary>
/// The synchronization the panel starts and stops: a worker loads what the module's settings ask for from the
/// TELSAFEN database into a LoadFromDBResult, then the scheme's geofences and vehicles are pulled from it
/// (Synchronizer.GeofencesPull, then DevicesPull with the route groups it made); each step is logged on the panel.
/// With a sync period above zero the next run starts that many seconds after one ends.
/// </summary>
public partial class TELSAFENSynchronizer
{
    private SynchronizerPanel panel;
    private IZennoDor panelShell;
    private BackgroundWorker worker;
    private System.Windows.Forms.Timer periodTimer;

    /// <summary>Makes the module's panel and hands it the start and stop of the synchronization.</summary>
    protected SynchronizerPanel CreatePanel(IZennoDor shellProvider)
    {
        panelShell = shellProvider;
        panel = new SynchronizerPanel();
        panel.startSync = StartSync;
        panel.stopSync = StopSync;
        return panel;
    }

    private void StartSync()
    {
        periodTimer?.Stop();
        if (worker != null && worker.IsBusy)
            return;
        var settings = panelShell.GetMySettings(SettingsType.Common, ElementType.Module)?.OfType<ModComSettings>().FirstOrDefault() ?? new ModComSettings();
        worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        worker.DoWork += (s, e) =>
        {
            var prms = (HandlerThreadPrms)e.Argument;
            e.Result = LoadFromDB(prms.modComSettings, (BackgroundWorker)s);
            e.Cancel = ((BackgroundWorker)s).CancellationPending;
        };
        worker.ProgressChanged += (s, e) => panel.reportProgress(e.ProgressPercentage, (SyncProgressInfo)e.UserState);
        worker.RunWorkerCompleted += (s, e) =>
        {
            if (e.Error != null)
                panel.reportProgress(100, new SyncProgressInfo(str_Exception + e.Error.Message, Color.Red));
            else if (e.Cancelled)
                panel.reportProgress(100, new SyncProgressInfo(str_SyncCanceled, Color.Yellow));
            else
            {
                try
                {
                    panel.reportProgress(100, new SyncProgressInfo(Pull(panelShell, (LoadFromDBResult)e.Result, settings)));
                    panel.reportProgress(100, new SyncProgressInfo(str_SyncFinished, Color.Green));
                }
                catch (Exception ex)
                {
                    panel.reportProgress(100, new SyncProgressInfo(str_Exception + ex.Message, Color.Red));
                }
            }
            panel.updateState(false);
            if (settings.SyncPeriod > 0 && !e.Cancelled && !panel.IsDisposed)
            {
                periodTimer ??= new System.Windows.Forms.Timer();
                periodTimer.Tick -= PeriodElapsed;
                periodTimer.Tick += PeriodElapsed;
                periodTimer.Interval = settings.SyncPeriod * 1000;
                periodTimer.Start();
            }
        };
        panel.updateState(true);
        panel.reportProgress(0, new SyncProgressInfo(str_SyncStart));
        worker.RunWorkerAsync(new HandlerThreadPrms(settings));
    }

    private void PeriodElapsed(object sender, EventArgs e)
    {
        StartSync();
    }

    private void StopSync()
    {
        periodTimer?.Stop();
        worker?.CancelAsync();
    }

    /// <summary>
    /// Reads from the TELSAFEN database what the settings ask for (route lists with their segments' points, stops,
    /// vehicles with their route assignments); a part not asked for stays null. Null when the worker is cancelled.
    /// </summary>
    internal LoadFromDBResult LoadFromDB(ModComSettings s, BackgroundWorker progress)
    {
        var result = new LoadFromDBResult();
        void Report(int percents, string message) => progress?.ReportProgress(percents, new SyncProgressInfo(message));
        bool Cancelled() => progress != null && progress.CancellationPending;

        using (var repo = new DBRepository(s.ConnectionString, s.Login, s.Password))
        {
            if (s.SyncRoutes)
            {
                Report(10, str_GetRoutesListFromTELSAFEN);
                result.RouteList = repo.GetRoutesList();
                Report(20, str_RoutesReceived + result.RouteList.Length);
            }
            if (Cancelled())
                return null;
            if (s.SyncSegments)
            {
                Report(30, str_GetSegmentsAndStopsFromTELSAFEN);
                var points = repo.GetRoutePoints();
                result.Segments = points.GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.ToArray());
                Report(40, str_PointsReceived + points.Length);
            }
            if (Cancelled())
                return null;
            if (s.SyncStops)
            {
                Report(50, str_GetCheckPointsFromTELSAFEN);
                result.MapEvents = repo.GetMapEvents();
                Report(60, str_PointsGroupedInCheckPoints + result.MapEvents.Length);
            }
            if (Cancelled())
                return null;
            if (s.SyncVehicles)
            {
                Report(70, str_GetVehiclesFromTELSAFEN);
                // The terminal join may give a vehicle more than one row: its first is taken.
                result.Vehicles = repo.GetVehicles().GroupBy(p => p.ID).ToDictionary(p => p.Key, p => p.First());
                Report(80, str_VehiclesReceived + result.Vehicles.Count);
                Report(85, str_GetVehicleRoutesFromTELSAFEN);
                result.Routes = repo.GetRoutesTable();
                Report(90, str_VehicleRoutesReceived + result.Routes.Length);
            }
        }
        return Cancelled() ? null : result;
    }

    /// <summary>
    /// Pulls the loaded data into the scheme: the geofences when routes or stops were loaded, then the vehicles with
    /// the route groups just made. Returns the log lines of what changed.
    /// </summary>
    internal string[] Pull(IZennoDor shellProvider, LoadFromDBResult from, ModComSettings s)
    {
        var lines = new List<string>();
        var synchronizer = new Synchronizer(shellProvider);
        var routeGroups = new Dictionary<int, GroupOrElementInfo>();
        if (from.RouteList != null || from.MapEvents != null)
        {
            var gf = synchronizer.GeofencesPull(from, s.SyncStops);
            routeGroups = gf.Elements;
            lines.Add(str_RoutesUpdatedAdded + gf.Groups);
            lines.Add(str_CheckPointsUpdatedAdded + gf.Items);
            lines.Add(str_NodesDeleted + gf.Deleted);
        }
        if (from.Vehicles != null)
        {
            var devices = synchronizer.DevicesPull(from, routeGroups);
            lines.Add(str_VehiclesUpdatedAdded + devices.Groups);
            lines.Add(str_AllVehicles + devices.Items);
            lines.Add(str_NodesDeleted + devices.Deleted);
        }
        return lines.ToArray();
    }
}
