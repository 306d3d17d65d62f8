using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules;
using ZennoDor.Modules.DataViewer;
using IZennoDor = GarraTix.UI.IZennoDor;
using IViewerProvider = GarraTix.UI.ModuleProviders.IViewerProvider;

namespace ZennoDor.UI.Modules.DataViewer
{
    /// <summary>
    /// The records list's computing thread (in no file; written after its 037 twin's thrEntryPoint): StartWorker runs it
    /// with the parameters it built, Worker_ProgressChanged and Worker_RunWorkerCompleted take its reports and result.
    /// </summary>
    public sealed partial class DataViewer : GarraTix.IAutoGRAPHModule
    {
        /// <summary>
        /// The module's settings under the host's kinds as its first (035's base answers its own names: ModuleBase and
        /// Indication at Site, which the host never asks): common and individual at Module, the panel's view settings.
        /// </summary>
        IAutoGRAPHSettings[] GarraTix.IAutoGRAPHModule.GetSettingsObject(GarraTix.IZennoDor shellProvider, SettingsType type, ElementType element) =>
            type == SettingsType.ViewTabular ? new IAutoGRAPHSettings[] { new ViewSettings() }
            : type == SettingsType.Common && element == ElementType.Module ? new IAutoGRAPHSettings[] { new ModComSettings() }
            : type == SettingsType.Individual && element == ElementType.Module ? new IAutoGRAPHSettings[] { new ModIndSettings() } : null;

        public DataViewer()
        {
            worker = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += Worker_DoWork;
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var prms = (HandlerThreadPrms)e.Argument;
            var thread = (BackgroundWorkerWithToken)sender;
            // a short pause for a data base load lets a burst of requests cancel this run before the read starts
            if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.DataBase)
                Thread.Sleep(200);

            if (!thread.CancellationToken.IsCancellationRequested)
            {
                var viewer = (IViewerProvider)prms.shellProvider.Viewer;
                // the per-device reads of 035's viewer provider (the host's viewer; its interface holds the single-device forms)
                var devices = viewer as ZennoDor.Classes.ModuleProviders.ViewerProvider;
                OnlineInfo onlineInfo = null;
                if (prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                    onlineInfo = viewer.GetDataArrays(prms.arrays);
                else
                {
                    var onlineInfos = new Dictionary<System.Guid, OnlineInfo> { { prms.dsDeviceGuid, prms.currOnlineInfo } };
                    var arrays = new Dictionary<System.Guid, DataArrays> { { prms.dsDeviceGuid, prms.arrays } };
                    devices?.GetOnlineInfo(prms.sourceModuleInfo.guid, prms.sourceType, onlineInfos, arrays,
                        prms.viewSettingsChanged || prms.computeSettingsChanged, prms.entriesLimit, ImagesSize.Small, ImagesSize.Small,
                        null, thread.CancellationToken, (percent, state) => thread.ReportProgress(percent, state), false)?.TryGetValue(prms.dsDeviceGuid, out onlineInfo);
                    // with no entries limit and a period that holds the last record, the period's report replaces the online result
                    if (onlineInfo != null && prms.entriesLimit == 0 && prms.reportTimeSpan != ReportTimeSpan.Empty
                        && onlineInfo.finalFields.LastDT >= prms.reportTimeSpan.startDateTime && onlineInfo.finalFields.LastDT <= prms.reportTimeSpan.endDateTime)
                    {
                        var reportArrays = new DataArrays();
                        devices.GetReportInfo(prms.sourceModuleInfo.guid, prms.sourceType, onlineInfos,
                            new Dictionary<System.Guid, DataArrays> { { prms.dsDeviceGuid, reportArrays } }, prms.viewSettingsChanged || prms.computeSettingsChanged,
                            prms.reportTimeSpan, ImagesSize.Small, ImagesSize.Small, null, null, null, null, thread.CancellationToken,
                            (percent, state) => thread.ReportProgress(percent, state), false, false)?.TryGetValue(prms.dsDeviceGuid, out onlineInfo);
                        prms.arrays = reportArrays;
                    }
                }
                // a new object from the viewer is new data, which the completion shows
                if (!ReferenceEquals(prms.currOnlineInfo, onlineInfo))
                {
                    prms.currOnlineInfo = onlineInfo;
                    prms.modified = true;
                }
            }
            // a cancel is reported only when the module closes; a restart's cancel still hands its result on
            if (thread.CancellationToken.IsCancellationRequested && isExit)
                e.Cancel = true;
            e.Result = prms;
        }
    }
}
