/*
 * Loads data for the device or group currently selected in the viewer on a background worker, then
 * hands the resulting arrays to the first shell panel when it is a DataViewerPanel. Settings and
 * source-change notifications funnel into thrReinit: it starts a load at once when the worker is
 * idle, or compares the new request with the running one and cancels and restarts only when they
 * differ. thrRecreate takes a snapshot of the request, thrEntryPoint queries the viewer provider
 * off the UI thread, and thrRunWorkerCompletedHandler either restarts or applies the result. Two
 * sets of fields are shared between these steps: the curr* fields describe the load in flight, and
 * the currHdr* fields describe the last result shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules;
using ZennoDor.Modules.DataViewer;
using BINParser;
using Cursor = System.Windows.Forms.Cursor;
using IZennoDor = GarraTix.UI.IZennoDor;
using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
using IViewer = GarraTix.UI.IViewer;
using IViewerProvider = GarraTix.UI.ModuleProviders.IViewerProvider;
// ReSharper disable AssignNullToNotNullAttribute

namespace ZennoDor.UI.Modules.DataViewer
{
    public sealed class DataViewer : ZennoDor.Modules.DataViewer.DataViewer, IViewer, IAutoGRAPHModule
    {
        /// <summary>
        /// Pending flags. computeSettingsChanged and needUpdateHeaders build up between loads and
        /// are cleared once a load starts from idle or a result is applied. needRestart asks the
        /// completion handler to start a new load instead of applying the result. isBeingDeleted
        /// makes a cancelled run end as Cancelled.
        /// </summary>
        private bool computeSettingsChanged, needUpdateHeaders, needRestart, isBeingDeleted;
        /// <summary>
        /// Set by thrRecreate just before RunWorkerAsync to describe the request now loading. A
        /// busy thrReinit compares against these values to decide whether the running load is
        /// stale.
        /// </summary>
        private SourceModuleInfo currTsSourceModuleInfo;
        private Guid currTsDeviceGuid, currDsDeviceGuid;
        private int currEntriesLimit;
        private ReportTimeSpan currReportTimeSpan;
        private OnlineInfo currOnlineInfo;

        /// <summary>
        /// Progress reporting drives the panel's progress item, and cancellation support is needed
        /// for the cancel-and-restart path in thrReinit and for Close.
        /// </summary>
        private readonly BackgroundWorkerWithToken backgroundWorkerWithToken = new BackgroundWorkerWithToken
        {
            WorkerReportsProgress = true,
            WorkerSupportsCancellation = true
        };

        /// <summary>
        /// Describe the last result passed to the panel. They are written only when the completion
        /// handler applies a result. thrRecreate compares against them to set viewSettingsChanged,
        /// and the completion handler compares against them to decide whether the panel may keep
        /// its position.
        /// </summary>
        private SourceModuleInfo currHdrTsSourceModuleInfo;
        private Guid currHdrTsDeviceGuid, currHdrDsDeviceGuid;
        private SourceInfo currHdrTsSourceInfo;
        private int currHdrEntriesLimit;
        private ReportTimeSpan currHdrReportTimeSpan;
        /// <summary>
        /// Source lists captured when a load starts. An empty array means there is nothing to
        /// compare against, so a busy thrReinit then treats any request as different and restarts.
        /// </summary>
        private SourceInfo[] currTsSrcInfosArray = new SourceInfo[0];
        private SourceInfo[] currDsSrcInfosArray = new SourceInfo[0];

        /// <summary>
        /// Worker events are wired once here. Close later detaches the progress and completion
        /// handlers but leaves DoWork attached.
        /// </summary>
        public DataViewer()
        {
            backgroundWorkerWithToken.DoWork += thrEntryPoint;
            backgroundWorkerWithToken.ProgressChanged += thrProgressChangedHandler;
            backgroundWorkerWithToken.RunWorkerCompleted += thrRunWorkerCompletedHandler;
        }

        void IAutoGRAPHModule.ServerLog(IZennoDor shellProvider, GarraTix.UI.ServerLog type, HostSetting hostInitPrm, Guid calcGuid) { }

        /// <summary>
        /// The first shell provider passed in is kept as baseShellProvider and later used to build
        /// worker parameters. A Group request gets a panel whose recreateThread delegate points at
        /// thrReinit, so the panel can request reloads itself. Common settings for the Module
        /// element get the options sheet. Any other combination returns null.
        /// </summary>
        public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
            object devComSettingsObject)
        {
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;

            switch (type)
            {
                case SettingsType.Group: return new[] { new DataViewerPanel { Shell = baseShellProvider, recreateThread = thrReinit } };
                case SettingsType.Common when element == ElementType.Module: return new[] { new DataViewerModComOptSheet() };
            }

            return null;
        }

        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element,
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            // Only module-level changes are handled; changes for groups or devices are ignored
            // after the base call.
            if (element != ElementType.Module)
                return;

            // On a Common change the GUI is refreshed first. A full reload with header update is
            // then forced only when autoheightHeaders differs between the first previous and first
            // current ModComSettings. Both arrays must be non-null and non-empty, otherwise no
            // comparison is made.
            if (types.HasFlag(SettingsType.Common))
            {
                thrUpdateGuiForNewSettings((IZennoDor)shellProvider);

                var pSCom = previousSettings.getMyPrevSettings(SettingsType.Common, ElementType.Module, Guid.Empty, InheritType.None);
                var cSCom = shellProvider.GetMySettings(SettingsType.Common, ElementType.Module, Guid.Empty, InheritType.None);

                if (pSCom is not null && pSCom.Length is not 0 && cSCom is not null && cSCom.Length is not 0 &&
                    ((ModComSettings)pSCom[0]).autoheightHeaders != ((ModComSettings)cSCom[0]).autoheightHeaders)
                    thrReinit((IZennoDor)shellProvider, false, true);
            }

            // Any change set without the Trend flag reloads files, including a pure Common change.
            // Trend or TrendList changes reload the source items.
            if (!types.HasFlag(SettingsType.Trend))
                thrReloadFiles((IZennoDor)shellProvider);

            if (types.HasFlag(SettingsType.Trend) || types.HasFlag(SettingsType.TrendList))
                thrLoadSourceItems((IZennoDor)shellProvider);
        }

        Guid IViewer.GetCurrentGroupOrDevice(IZennoDor shellProvider)
        {
            // currDeviceGuid is updated only when a result is applied or when no panel exists, so
            // while a load runs this still returns the previously shown device.
            return currDeviceGuid;
        }

        Guid IViewer.GetCurrentGroupOrGeoFence(IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        void IViewer.SetZeroEntry(IZennoDor shellProvider, int fileID, DateTime dt, PositionType type, bool applyWithoutRestrictions,
            bool selectWithoutTransit, ReportTimeSpanAndType timeSpanAndTypeByACSRequestReceipt) { }

        /// <summary>
        /// isBeingDeleted is set before CancelAsync so that a DoWork still running sees both
        /// conditions and reports Cancelled. The progress and completion handlers are detached so a
        /// late result does not reach the UI after close.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            isBeingDeleted = true;
            backgroundWorkerWithToken.ProgressChanged -= thrProgressChangedHandler;
            backgroundWorkerWithToken.RunWorkerCompleted -= thrRunWorkerCompletedHandler;
            backgroundWorkerWithToken.CancelAsync();

            var panels = ((IZennoDor)shellProvider).GetMyPanels();
            if (panels != null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).ReleaseAga2Session();
        }

        /// <summary>
        /// Source list setup and server connect or disconnect reload without forcing recomputation.
        /// Time zone and address variant changes pass computeSettingsChanged = true, which reaches
        /// GetOnlineInfo and GetReportInfo as the recompute flag. Channel changes only reload the
        /// source items.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            switch (changeType)
            {
                case SourceChangeType.SourceListSetup:
                case SourceChangeType.ServerConnection:
                case SourceChangeType.ServerDisconnection:
                    thrReinit((IZennoDor)shellProvider, false);
                    break;
                case SourceChangeType.TimeZone:
                case SourceChangeType.AddressVariants:
                    thrReinit((IZennoDor)shellProvider, true);
                    break;
                case SourceChangeType.Channels:
                    thrLoadSourceItems((IZennoDor)shellProvider);
                    break;
                // Trip changes matter only when the selected source has a non-zero entries limit.
                // With limit 0 the load is driven by the report time span instead.
                case SourceChangeType.TripChange:
                case SourceChangeType.TripAdjusting:
                    if (selectedEntriesLimit((IZennoDor)shellProvider) != 0)
                        thrReinit((IZennoDor)shellProvider, false);
                    break;
            }
        }

        /// <summary>
        /// Forwards the selection to the panel. Nothing happens when the first panel is not a
        /// DataViewerPanel.
        /// </summary>
        void IViewer.SetCurrentEntry(IZennoDor shellProvider, int fileID, DateTime dt, PositionType type, bool applyWithoutRestrictions,
            bool selectWithoutTransit, ReportTimeSpanAndType reportTimeSpanAndTypeByACSRequestReceipt)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels != null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).SelectEntryAt(fileID, dt, type, applyWithoutRestrictions);
        }

        /// <summary>
        /// Request flags are OR'ed into the pending fields so that a request which only asks for a
        /// recompute is not lost if another call arrives before a load starts. From idle, the
        /// pending flags are used and cleared at once.
        /// </summary>
        private void thrReinit(IZennoDor shellProvider, bool computeSettingsChanged, bool needUpdateHeaders = false)
        {
            if (computeSettingsChanged)
                this.computeSettingsChanged = true;
            if (needUpdateHeaders)
                this.needUpdateHeaders = true;

            if (!backgroundWorkerWithToken.IsBusy)
            {
                thrRecreate(shellProvider, this.computeSettingsChanged, this.needUpdateHeaders);
                this.computeSettingsChanged = false;
                this.needUpdateHeaders = false;
                return;
            }

            // Defaults to "different", so a restart happens whenever the comparison cannot be
            // made: flags are pending, no load snapshot exists, there is no panel, or the source
            // type is neither DataBase nor TripsSelector.
            bool different = true;

            if (!this.computeSettingsChanged && !this.needUpdateHeaders && currTsSrcInfosArray.Length is not 0)
            {
                var viewer = (IViewerProvider)((GarraTix.IZennoDor)shellProvider).Viewer;
                var tsDeviceGuid = viewer.GetCurrentTSGroupOrDevice(out var tsDeviceSourceInfo);
                var dsDeviceGuid = viewer.GetCurrentDSGroupOrDevice();

                var thrPrms = createHandlerThreadPrms((IZennoDor)baseShellProvider, shellProvider, currOnlineInfo, this.computeSettingsChanged,
                    this.needUpdateHeaders, tsDeviceGuid, tsDeviceSourceInfo, dsDeviceGuid);

                if (thrPrms is not null)
                    switch (thrPrms.sourceModuleInfo.type)
                    {
                        // For a database source the new request counts as the same only when
                        // module type and guid, data-source device, entries limit, the report span
                        // (each end within 10 seconds) and every source entry match. A break from
                        // the first test leaves different = true.
                        case SourceModuleInfo.Type.DataBase:
                        {
                            var (tsSrcInfosArray, dsSrcInfosArray, reportTimeSpan) = viewer.GetSourceInfoArray(thrPrms.sourceModuleInfo.guid,
                                thrPrms.dsDeviceGuid, thrPrms.sourceType, thrPrms.entriesLimit);

                            thrPrms.reportTimeSpan = reportTimeSpan;

                            // Report span differences under 10 seconds count as equal, so a span
                            // that shifts slightly on each query does not cancel a load that is
                            // still valid. The difference is taken in either direction.
                            if (currTsSourceModuleInfo.type != thrPrms.sourceModuleInfo.type ||
                                currTsSourceModuleInfo.guid != thrPrms.sourceModuleInfo.guid || currDsDeviceGuid != thrPrms.dsDeviceGuid ||
                                currEntriesLimit != thrPrms.entriesLimit ||
                                !(Math.Abs((thrPrms.reportTimeSpan.startDateTime - currReportTimeSpan.startDateTime).TotalSeconds) < 10) ||
                                !(Math.Abs((thrPrms.reportTimeSpan.endDateTime - currReportTimeSpan.endDateTime).TotalSeconds) < 10) ||
                                currTsSrcInfosArray.Length != tsSrcInfosArray.Length ||
                                currDsSrcInfosArray.Length != dsSrcInfosArray.Length)
                                break;

                            different = false;
                            // Element checks need equal lengths, which the test above guarantees.
                            // A break here leaves only the loop, and the result is checked just
                            // after.
                            for (int i = 0, len = tsSrcInfosArray.Length; i < len; i++)
                                if (!currTsSrcInfosArray[i].SourceEquals(tsSrcInfosArray[i]))
                                {
                                    different = true;
                                    break;
                                }

                            if (different)
                                break;

                            for (int i = 0, len = dsSrcInfosArray.Length; i < len; i++)
                                if (!currDsSrcInfosArray[i].SourceEquals(dsSrcInfosArray[i]))
                                {
                                    different = true;
                                    break;
                                }

                            break;
                        }
                        // Trip-selector sources compare the time-series device instead of the
                        // data-source device, and they have no span or entries limit to compare.
                        case SourceModuleInfo.Type.TripsSelector:
                        {
                            var (tsSrcInfosArray, dsSrcInfosArray) = viewer.GetSourceInfoArray();

                            if (currTsSourceModuleInfo.type != thrPrms.sourceModuleInfo.type || currTsSourceModuleInfo.guid != thrPrms.sourceModuleInfo.guid ||
                                currTsDeviceGuid != thrPrms.tsDeviceGuid || currTsSrcInfosArray.Length != tsSrcInfosArray.Length ||
                                currDsSrcInfosArray.Length != dsSrcInfosArray.Length)
                                break;

                            different = false;
                            for (int i = 0, len = tsSrcInfosArray.Length; i < len; i++)
                                if (!currTsSrcInfosArray[i].SourceEquals(tsSrcInfosArray[i]))
                                {
                                    different = true;
                                    break;
                                }

                            if (different)
                                break;

                            for (int i = 0, len = dsSrcInfosArray.Length; i < len; i++)
                                if (!currDsSrcInfosArray[i].SourceEquals(dsSrcInfosArray[i]))
                                {
                                    different = true;
                                    break;
                                }

                            break;
                        }
                    }
            }

            // The restart is deferred: the completion handler sees needRestart and calls
            // thrRecreate instead of applying the stale result.
            if (different)
            {
                needRestart = true;
                backgroundWorkerWithToken.CancelAsync();
            }
        }

        /// <summary>
        /// needRestart is cleared first so a load started here is not restarted by its own
        /// completion. On deletion no new load starts.
        /// </summary>
        private void thrRecreate(IZennoDor shellProvider, bool computeSettingsChanged, bool needUpdateHeaders)
        {
            needRestart = false;

            if (isBeingDeleted)
                return;

            var viewer = (IViewerProvider)((GarraTix.IZennoDor)shellProvider).Viewer;
            var tsDeviceGuid = viewer.GetCurrentTSGroupOrDevice(out var tsDeviceSourceInfo);
            var dsDeviceGuid = viewer.GetCurrentDSGroupOrDevice();

            var thrPrms = createHandlerThreadPrms((IZennoDor)baseShellProvider, shellProvider, currOnlineInfo, computeSettingsChanged,
                needUpdateHeaders, tsDeviceGuid, tsDeviceSourceInfo, dsDeviceGuid);

            if (thrPrms is not null)
            {
                switch (thrPrms.sourceModuleInfo.type)
                {
                    // The source lists are stored so later thrReinit calls can compare against
                    // them. viewSettingsChanged is raised when the request differs from what is on
                    // screen, using the same 10-second span tolerance. It asks GetOnlineInfo and
                    // GetReportInfo to recompute.
                    case SourceModuleInfo.Type.DataBase:
                    {
                        var (tsSrcInfosArray, dsSrcInfosArray, reportTimeSpan) = viewer.GetSourceInfoArray(thrPrms.sourceModuleInfo.guid,
                            thrPrms.dsDeviceGuid, thrPrms.sourceType, thrPrms.entriesLimit);

                        thrPrms.reportTimeSpan = reportTimeSpan;
                        currTsSrcInfosArray = tsSrcInfosArray;
                        currDsSrcInfosArray = dsSrcInfosArray;

                        if (currHdrTsSourceModuleInfo.type != thrPrms.sourceModuleInfo.type || currHdrTsSourceModuleInfo.guid != thrPrms.sourceModuleInfo.guid ||
                            currHdrDsDeviceGuid != thrPrms.dsDeviceGuid || currHdrEntriesLimit != thrPrms.entriesLimit ||
                            Math.Abs((thrPrms.reportTimeSpan.startDateTime - currHdrReportTimeSpan.startDateTime).TotalSeconds) >= 10 ||
                            Math.Abs((thrPrms.reportTimeSpan.endDateTime - currHdrReportTimeSpan.endDateTime).TotalSeconds) >= 10)
                            thrPrms.viewSettingsChanged = true;
                        break;
                    }
                    // For trip selectors, only module type, module guid and the time-series device
                    // decide whether the view settings changed.
                    case SourceModuleInfo.Type.TripsSelector:
                    {
                        var (tsSrcInfosArray, dsSrcInfosArray) = viewer.GetSourceInfoArray();

                        currTsSrcInfosArray = tsSrcInfosArray;
                        currDsSrcInfosArray = dsSrcInfosArray;

                        if (currHdrTsSourceModuleInfo.type != thrPrms.sourceModuleInfo.type || currHdrTsSourceModuleInfo.guid != thrPrms.sourceModuleInfo.guid ||
                            currHdrTsDeviceGuid != thrPrms.tsDeviceGuid)
                            thrPrms.viewSettingsChanged = true;
                        break;
                    }
                }

                // These fields are recorded only when a load is actually started. A busy thrReinit
                // then compares new requests with this snapshot.
                currTsSourceModuleInfo = thrPrms.sourceModuleInfo;
                currTsDeviceGuid = thrPrms.tsDeviceGuid;
                currDsDeviceGuid = thrPrms.dsDeviceGuid;
                currEntriesLimit = thrPrms.entriesLimit;
                currReportTimeSpan = thrPrms.reportTimeSpan;
                backgroundWorkerWithToken.RunWorkerAsync(thrPrms);
            }
            else
            {
                // Without parameters, no load starts. The current data and device are cleared, and
                // an empty context is pushed: positions 0 to int.MaxValue and an unbounded report
                // span.
                currOnlineInfo = null;
                currDeviceGuid = Guid.Empty;
                thrSetNewInfo(shellProvider, currDeviceGuid, null, null, AddressDisplayPriority.FormattedAddress, false, null, null, null, null, null, null,
                    null, null, null, null, -1, null, null, false, null, null, false, null, null, 0, int.MaxValue,
                    new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), null, null, null, false);
            }

            // After RunWorkerAsync the worker is busy, so this resets the cursor only on the path
            // where no load was started.
            if (!backgroundWorkerWithToken.IsBusy)
                thrSetNewCursor(shellProvider, Cursors.Default);
        }

        /// <summary>
        /// Runs on the worker thread. The parameter object is returned as the result whether or not
        /// work was done, so the completion handler always has a HandlerThreadPrms to read.
        /// </summary>
        private void thrEntryPoint(object sender, DoWorkEventArgs e)
        {
            var thrPrms = (HandlerThreadPrms)e.Argument;
            var worker = (BackgroundWorkerWithToken)sender;
            // Database loads wait 200 ms before the cancellation check. A cancel request that
            // arrives in that window skips the query completely.
            if (thrPrms.sourceModuleInfo.type is SourceModuleInfo.Type.DataBase)
                Thread.Sleep(200);

            if (!worker.CancellationToken.IsCancellationRequested)
            {
                OnlineInfo onlineInfo = null;
                // Trip selectors fill thrPrms.arrays directly through GetDataArrays. Database
                // sources go through GetOnlineInfo with single-entry dictionaries keyed by the
                // data-source device, reporting progress back through the worker.
                if (thrPrms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    onlineInfo = ((IViewerProvider)((GarraTix.IZennoDor)thrPrms.shellProvider).Viewer).GetDataArrays(thrPrms.arrays);
                } else {
                    var onlineInfoDict = new Dictionary<Guid, OnlineInfo> { { thrPrms.dsDeviceGuid, thrPrms.currOnlineInfo } };
                    var arraysDict = new Dictionary<Guid, DataArrays> { { thrPrms.dsDeviceGuid, thrPrms.arrays } };

                    var onlineInfoDict2 = ((IViewerProvider)((GarraTix.IZennoDor)thrPrms.shellProvider).Viewer).GetOnlineInfo(
                        thrPrms.sourceModuleInfo.guid, thrPrms.sourceType, onlineInfoDict, arraysDict,
                        thrPrms.viewSettingsChanged || thrPrms.computeSettingsChanged, thrPrms.entriesLimit, ImagesSize.SixteenPix, ImagesSize.SixteenPix,
                        null, worker.CancellationToken, (percent, state) => worker.ReportProgress(percent, state), false);

                    onlineInfoDict2?.TryGetValue(thrPrms.dsDeviceGuid, out onlineInfo);
                    // With entries limit 0, a non-empty report span and a last timestamp inside
                    // that span, the data is reloaded as a report. Fresh DataArrays replace
                    // thrPrms.arrays, and the report result replaces onlineInfo when found under
                    // the device key.
                    if (onlineInfo is not null && thrPrms.entriesLimit is 0 && thrPrms.reportTimeSpan != ReportTimeSpan.Empty && onlineInfo.finalFields.LastDT >= thrPrms.reportTimeSpan.startDateTime &&
                        onlineInfo.finalFields.LastDT <= thrPrms.reportTimeSpan.endDateTime)
                    {
                        var dataArrays = new DataArrays();

                        var dictToCreateReportInfo = new Dictionary<Guid, DataArrays> { { thrPrms.dsDeviceGuid, dataArrays } };

                        var reportInfoDict = ((GarraTix.IZennoDor)thrPrms.shellProvider).Viewer.GetReportInfo(thrPrms.sourceModuleInfo.guid,
                            thrPrms.sourceType, onlineInfoDict, dictToCreateReportInfo, thrPrms.viewSettingsChanged || thrPrms.computeSettingsChanged,
                            thrPrms.reportTimeSpan, ImagesSize.SixteenPix, ImagesSize.SixteenPix, null, null, null, null, worker.CancellationToken,
                            (percent, state) => worker.ReportProgress(percent, state), false, false, null);

                        reportInfoDict?.TryGetValue(thrPrms.dsDeviceGuid, out onlineInfo);
                        thrPrms.arrays = dataArrays;
                    }
                }

                // A reference comparison is enough: a new object from the provider marks the
                // result as modified, and the completion handler then pushes it to the panel. If
                // the work was skipped, onlineInfo stays null. That differs from a non-null
                // current info and so counts as a change.
                if (!ReferenceEquals(thrPrms.currOnlineInfo, onlineInfo))
                {
                    thrPrms.currOnlineInfo = onlineInfo;
                    thrPrms.modified = true;
                }
            }

            // Only a cancel during deletion is reported as Cancelled. A cancel for a restart still
            // returns a result so that the completion handler can reach its needRestart branch.
            if (worker.CancellationToken.IsCancellationRequested && isBeingDeleted)
                e.Cancel = true;

            e.Result = thrPrms;
        }

        /// <summary>
        /// Shows the scaled percentage on the panel's progress item. While the reported operation
        /// has no completed stage, the busy cursor is kept on.
        /// </summary>
        private void thrProgressChangedHandler(object sender, ProgressChangedEventArgs e)
        {
            var info = (ReportProgressInfo)e.UserState;

            var panels = ((IZennoDor)info.shellProvider).GetMyPanels();
            if (panels is not null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).ViewEditItem.EditValue = info.getPercent(e.ProgressPercentage);

            if (info.completed is ReportOperations.None)
                thrSetNewCursor((IZennoDor)info.shellProvider, Cursors.AppStarting);
        }

        /// <summary>
        /// A Cancelled run ends with nothing else to do. A stale run starts a new load, with the
        /// result's flags OR'ed with any flags requested meanwhile. In that case the cursor and
        /// pending flags are left as they are, because a new load is running.
        /// </summary>
        private void thrRunWorkerCompletedHandler(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            var ret = (HandlerThreadPrms)e.Result;
            var shellProvider = ret.shellProvider;

            if (needRestart)
            {
                thrRecreate(shellProvider, ret.computeSettingsChanged || computeSettingsChanged, ret.needUpdateHeaders || needUpdateHeaders);
                return;
            }

            // Emptying the snapshots means a later busy thrReinit cannot match against a finished
            // load and will always restart.
            currTsSrcInfosArray = new SourceInfo[0];
            currDsSrcInfosArray = new SourceInfo[0];

            // The panel is updated only for a changed result, a header update request, or a
            // missing result. A null result pushes empty data into the panel.
            if (ret.modified || ret.needUpdateHeaders || ret.currOnlineInfo is null)
            {
                Guid currGuid;
                SourceInfo srcInfo;

                // The previously shown device comes from the header fields before they are
                // overwritten below. Trip selectors use the time-series device and its source
                // info; database sources use the data-source device with no source info.
                if (currHdrTsSourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    currGuid = currHdrTsDeviceGuid;
                    srcInfo = currHdrTsSourceInfo;
                }
                else
                {
                    currGuid = currHdrDsDeviceGuid;
                    srcInfo = null;
                }

                SourceInfo tsSourceInfo;
                if (ret.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    currDeviceGuid = ret.tsDeviceGuid;
                    tsSourceInfo = ret.tsSourceInfo;
                }
                else
                {
                    currDeviceGuid = ret.dsDeviceGuid;
                    tsSourceInfo = null;
                }

                // The panel restores its position only when the same device is shown again and
                // SourceInfo.CanRestorePosition accepts the old and new source info.
                var needSetPosition = currGuid == currDeviceGuid && SourceInfo.CanRestorePosition(srcInfo, tsSourceInfo);

                var tripRanges = ret.arrays.tripRanges;
                var tripRange = tripRanges is null || tripRanges.Length is 0 ? null : tripRanges[0];

                int startPos, endPos;
                ReportTimeSpan reportTimeSpan;
                // Trip ranges span from the first range's start to the last range's end, using the
                // first range's span. Example: ranges (10..50) and (60..90) give startPos 10,
                // endPos 90. With no ranges, the whole data set from 0 to int.MaxValue is used.
                if (tripRange is not null)
                {
                    startPos = tripRange.startPos;
                    endPos = tripRanges[tripRanges.Length - 1].endPos;
                    reportTimeSpan = tripRange.timeSpanBySharer;
                }
                else
                {
                    startPos = 0;
                    endPos = int.MaxValue;
                    reportTimeSpan = new ReportTimeSpan { startDateTime = DateTime.MinValue, endDateTime = DateTime.MaxValue };
                }

                // Recorded after needSetPosition is computed, so that check compares the old
                // header state with the new one. These values also become the baseline for
                // viewSettingsChanged in the next thrRecreate.
                currOnlineInfo = ret.currOnlineInfo;
                currHdrTsSourceModuleInfo = ret.sourceModuleInfo;
                currHdrTsDeviceGuid = ret.tsDeviceGuid;
                currHdrTsSourceInfo = ret.tsSourceInfo;
                currHdrDsDeviceGuid = ret.dsDeviceGuid;
                currHdrEntriesLimit = ret.entriesLimit;
                currHdrReportTimeSpan = ret.reportTimeSpan;

                // Fields from computeInfo and currOnlineInfo fall back to null, FormattedAddress
                // or false when either object is missing. The cursor image reload flag is true
                // when either address search flag is set.
                thrSetNewInfo(shellProvider, currDeviceGuid, ret.arrays.udt,
                    ret.arrays.computeInfo is not null ? ret.arrays.computeInfo.initInfo.timeZoneInfo : null,
                    ret.arrays.computeInfo is not null ? ret.arrays.computeInfo.addrDisplayPriority : AddressDisplayPriority.FormattedAddress,
                    ret.arrays.computeInfo is not null && ret.arrays.computeInfo.addDistanceToAddress, ret.arrays.typeID,
                    ret.arrays.intermedArray, ret.currOnlineInfo is not null ? ret.currOnlineInfo.finalFields.TypifiedEntriesNumArray : null,
                    ret.currOnlineInfo is not null ? ret.currOnlineInfo.finalFields.TypifiedIntermedEntriesNumArray : null,
                    ret.arrays.fileID, ret.arrays.oddTripID, ret.arrays.evenTripID, ret.arrays.records, ret.arrays.trackColor,
                    ret.arrays.cursorColor, ret.arrays.colorStartPos, ret.arrays.cursorImgs,
                    ret.arrays.computeInfo is not null ? ret.arrays.computeInfo.cursorImaging : null,
                    (ret.arrays.searchAddrTabular || ret.arrays.searchAddrFinal), ret.arrays.valArrays,
                    ret.arrays.computeInfo is not null ? ret.arrays.computeInfo.initInfo.gfArray : null,
                    ret.currOnlineInfo is not null ? ret.currOnlineInfo.outOfMemory : false, ret.arrays.tabularPrmsGroupInfoArray, ret.arrays.tabular,
                    startPos, endPos, reportTimeSpan, ret.arrays.finalPrmsGroupInfoArray, ret.arrays.final, ret.arrays.loadersInfo,
                    needSetPosition);
            }

            // Reached only when no restart is pending, so the busy cursor ends and the pending
            // flags are cleared together.
            thrSetNewCursor(shellProvider, Cursors.Default);
            computeSettingsChanged = false;
            needUpdateHeaders = false;
        }

        /// <summary>
        /// Returns the entries limit reported by the panel's findSourceModule. It is 0 when there
        /// is no DataViewerPanel.
        /// </summary>
        private static int selectedEntriesLimit(IZennoDor shellProvider)
        {
            int idx = 0;
            var panels = shellProvider.GetMyPanels();
            if (panels != null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).findSourceModule(shellProvider, out _, out _, out idx);

            return idx;
        }

        private static void thrUpdateGuiForNewSettings(IZennoDor shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels == null)
                return;

            if (panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).thrUpdateGuiForNewSettings(shellProvider);
        }

        private static void thrReloadFiles(IZennoDor shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels != null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).ReloadFiles(shellProvider);
        }

        private static void thrLoadSourceItems(IZennoDor shellProvider)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels != null && panels[0] is DataViewerPanel)
                ((DataViewerPanel)panels[0]).LoadSourceItems(shellProvider);
        }

        /// <summary>
        /// Start position is read from the viewer provider before the panel check and passed as
        /// lastMaxPosition, so the panel receives it with the new context.
        /// </summary>
        private static void thrSetNewInfo(IZennoDor shellProvider, Guid groupID, DateTime[] udt, TimeZoneInfo timeZoneInfo,
            AddressDisplayPriority addrDisplayPriority, bool addDistance, byte[] typeID, BitArray intermedArray, int[] recNum, int[] intrRecNum,
            int[] fileID, int[] oddTripID, int[] evenTripID, DeviceRecord[] records, Color[] trackColor, Color[] cursorColor, int colorStartPos, int[] cursorImageIndices,
            ImagingSettings cursorImaging, bool cursorImageReload, SortedDictionary<string, DevSwitchPrmStatusInfo[]> writableInfo,
            DevSwitchPrmStatusInfo[] writableStatus, bool writableInfoChanged, DevPrmsGroupInfo[] tabularPrmsGroupInfoArray, Array[] tabularMessageArrays,
            int startPos, int endPos, ReportTimeSpan reportTimeSpan, DevPrmsGroupInfo[] finalPrmsGroupInfoArray,
            Array[] finalMessageArrays, LoaderInfo[] loadersInfo, bool zeroEntryChanged)
        {
            var panels = shellProvider.GetMyPanels();
            var lastMaxPosition = ((IViewerProvider)((GarraTix.IZennoDor)shellProvider).Viewer).GetStartPosition();

            if (panels != null && panels[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).ApplyDeviceContext(shellProvider, groupID, udt, timeZoneInfo, addrDisplayPriority, addDistance, typeID, intermedArray, recNum,
                    intrRecNum, fileID, oddTripID, evenTripID, records, trackColor, cursorColor, colorStartPos, cursorImageIndices, cursorImaging,
                    cursorImageReload, writableInfo, writableStatus, writableInfoChanged, tabularPrmsGroupInfoArray, tabularMessageArrays, startPos,
                    endPos, reportTimeSpan, finalPrmsGroupInfoArray, finalMessageArrays, loadersInfo, zeroEntryChanged, lastMaxPosition);
            }
        }

        /// <summary>
        /// The progress item is hidden only for the default cursor and is shown for any other
        /// cursor. The test compares against Cursors.Default with ==.
        /// </summary>
        private static void thrSetNewCursor(IZennoDor shellProvider, Cursor c)
        {
            var panels = shellProvider.GetMyPanels();
            var p = panels is not null ? panels[0] : null;

            var dataViewerPanel = p as DataViewerPanel;

            if (dataViewerPanel is not null)
            {
                dataViewerPanel.ViewEditItem.Visibility = c == Cursors.Default ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                dataViewerPanel.MainSplitContainer.Cursor = c;
            }
        }

        /// <summary>
        /// Source module, source type and entries limit come from the panel's findSourceModule.
        /// Null is returned, and no load runs, when the first panel is not a DataViewerPanel.
        /// </summary>
        private static HandlerThreadPrms createHandlerThreadPrms(IZennoDor baseShellProvider, IZennoDor shellProvider, OnlineInfo currOnlineInfo,
            bool computeSettingsChanged, bool needUpdateHeaders, Guid tsDeviceGuid, SourceInfo tsSourceInfo, Guid dsDeviceGuid)
        {
            var panels = shellProvider.GetMyPanels();
            if (panels is not null && panels[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).findSourceModule(shellProvider, out var sourceModuleInfo, out var sourceType, out int entriesLimit);

                return new HandlerThreadPrms(baseShellProvider, sourceModuleInfo, currOnlineInfo, computeSettingsChanged, needUpdateHeaders, tsDeviceGuid,
                    tsSourceInfo, dsDeviceGuid, sourceType, entriesLimit);
            }

            return null;
        }
    }
}
