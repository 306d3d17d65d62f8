/*
 * Hosts the data-viewing module in the shell and drives the background computation that fills its
 * panel. Settings changes and source-change notifications go to RecreateThread. When the worker is
 * idle, RecreateThread starts it through StartWorker. When the worker is busy and the request is
 * stale, it cancels the run and sets newResult, and the completion handler then restarts the
 * worker instead of showing the result. Two sets of fields are kept: one describes the request
 * last started and is compared while the worker runs; the "RestorePos" set describes the result
 * last loaded into the panel. Every panel access checks that the first control from GetMyPanels is
 * a DataViewerPanel, so without that panel the calls do nothing or return defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules;
using ZennoDor.Modules.DataViewer;
using BINParser;
using IZennoDor = GarraTix.UI.IZennoDor;

namespace ZennoDor.UI.Modules.DataViewer
{
    /// <summary>
    /// Модуль "Просмотр данных"
    /// </summary>
    public sealed partial class DataViewer : ZennoDor.Modules.DataViewer.DataViewer,
        GarraTix.UI.IViewer, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Pending flag for a restart with changed compute settings. RecreateThread sets it and
        /// never clears it while the worker is busy, so a request made during a run is carried into
        /// the next start. It is cleared after a direct start or after a completed, non-stale run.
        /// </summary>
        private bool computeSettingsChanged;
        /// <summary>
        /// Pending flag for replacing headers, with the same lifecycle as computeSettingsChanged.
        /// FireChanges raises it when the autoheight header setting changes.
        /// </summary>
        private bool needUpdateHeaders;
        /// <summary>
        /// Set when RecreateThread cancels a busy worker as stale. The completion handler then
        /// discards the result and calls StartWorker, which clears the flag on entry.
        /// </summary>
        private bool newResult;
        /// <summary>
        /// Set by Close; once true, StartWorker returns before starting anything.
        /// </summary>
        private bool isExit;
        /// <summary>
        /// The single background worker, so only one computation runs at a time; IsBusy decides
        /// between starting and cancelling.
        /// </summary>
        private readonly BackgroundWorkerWithToken worker;
        /// <summary>
        /// Source array fetched for the request last started. While the worker runs, RecreateThread
        /// compares it element by element. It is emptied when a result is displayed, and an empty
        /// array forces RecreateThread to treat a busy run as stale.
        /// </summary>
        private SourceInfo[] sources = new SourceInfo[0];
        /// <summary>
        /// Sharer array of the request last started, compared and emptied together with sources.
        /// </summary>
        private SourceInfo[] sharersInfo = new SourceInfo[0];
        /// <summary>
        /// Source module of the request last started. Only StartWorker writes it; RecreateThread
        /// reads it to detect a different module.
        /// </summary>
        private SourceModuleInfo srcModInfolastSource;
        /// <summary>
        /// Device GUIDs of the request last started. DataBase requests compare dsDeviceGuid and
        /// TripsSelector requests compare tsDeviceGuid.
        /// </summary>
        private Guid tsDeviceGuid, dsDeviceGuid;
        /// <summary>
        /// Entries limit of the request last started, compared only for DataBase sources.
        /// </summary>
        private int entriesLimit;
        /// <summary>
        /// Interval of the request last started; RecreateThread treats a start or end shift of 10
        /// seconds or more as a change.
        /// </summary>
        private ReportTimeSpan reportTimeSpan;
        /// <summary>
        /// Online info from the last loaded result. Each new request receives it, and StartWorker
        /// resets it to null when no panel is found.
        /// </summary>
        private OnlineInfo currOnlineInfo;
        /// <summary>
        /// Start of the "RestorePos" group, which describes the result last loaded into the panel.
        /// Only the completion handler writes these fields, and only when it reloads the panel.
        /// StartWorker compares against them to set viewSettingsChanged, and the next completion
        /// compares against them to decide whether the row position can be restored.
        /// </summary>
        private SourceModuleInfo srcModInfoRestorePos;
        private Guid tsDeviceGuidRestorePos, dsDeviceGuidRestorePos;
        /// <summary>
        /// Source info of the last loaded TripsSelector result; it is passed to
        /// SourceInfo.CanRestorePosition.
        /// </summary>
        private SourceInfo tsSourceInfoRestorePos;
        private int entriesLimitRestorePos;
        private ReportTimeSpan reportTimeSpanRestorePos;

        /// <summary>
        /// Server log events are accepted and ignored by this module.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(
            IZennoDor shellProvider, GarraTix.ServerLog log, HostSetting hostSetting, Guid hostGUID) { }

        /// <summary>
        /// Returns the controls the shell should host for a settings page or panel request, or null
        /// when this module supplies none.
        /// </summary>
        public ModuleControl[] GetModuleControls(IZennoDor baseShellProvider,
            SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject,
            object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
        {
            // Only the first provider received is kept. StartWorker and RecreateThread later pass
            // it as the parent provider to CreateHandlerThreadPrms.
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;

            switch (type)
            {
                // Each request creates a new panel wired to RecreateThread, so the panel itself
                // can ask for a recompute.
                case SettingsType.MyPanel:
                    return new ModuleControl[] {
                        new DataViewerPanel() { Shell = baseShellProvider,
                            recreateThread = this.RecreateThread }
                    };
                case SettingsType.CommonSettings: // the options window's request for the same page
                case SettingsType.ModComSet:
                    // The common options page is offered only for this module's own element; other
                    // elements fall through to null.
                    if (element == ElementType.MySelf)
                        return new ModuleControl[] {new DataViewerModComOptSheet()};
                    break;
            }

            return null;
        }

        /// <summary>
        /// Applies settings changes. The base class always runs first; everything after it reacts
        /// only to changes for this module's own element.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, 
            ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);

            if (element != ElementType.MySelf)
                return;

            IZennoDor shell = (IZennoDor)shellProvider;

            // On a module common-settings change, the panel's sources are refreshed first. The
            // previous and new first settings objects are then compared. A different
            // autoheightHeaders value restarts the worker with headers replaced but compute
            // settings unchanged. If either settings array is null or empty, no restart happens.
            if (types.HasFlag(SettingsType.ModComSet))
            {
                RefreshSources(shell);

                IAutoGRAPHSettings[] prevSettings =
                    previousSettings.getMyPrevSettings(SettingsType.ModComSet, ElementType.MySelf, Guid.Empty, InheritType.NoInherit),
                    newSettings = shellProvider.GetMySettings(SettingsType.ModComSet, ElementType.MySelf, Guid.Empty, InheritType.NoInherit);

                if (prevSettings != null && 
                    prevSettings.Length > 0 && newSettings != null && newSettings.Length > 0 && 
                    ((ModComSettings)prevSettings[0]).autoheightHeaders != ((ModComSettings)newSettings[0]).autoheightHeaders)
                {
                    this.RecreateThread(shell, false, true);
                }
            }

            // A module change reloads the panel's files before the source lookup is repopulated; a
            // source-only change repopulates the lookup only.
            if (types.HasFlag(SettingsType.MyModule))
                ReloadFiles(shell);

            if (types.HasFlag(SettingsType.MyModule) || types.HasFlag(SettingsType.Source))
                PopulateSourceLookUp(shell);
        }

        /// <summary>
        /// Returns the device chosen when a result was last displayed, or Guid.Empty after
        /// StartWorker found no panel.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrDevice(IZennoDor shellProvider)
        {
            return this.currDeviceGuid;
        }

        /// <summary>
        /// This viewer has no group or geofence selection, so it always reports Guid.Empty.
        /// </summary>
        Guid GarraTix.UI.IViewer.GetCurrentGroupOrGeoFence(IZennoDor shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Zero-entry requests are ignored by this module.
        /// </summary>
        void GarraTix.UI.IViewer.SetZeroEntry(IZennoDor shellProvider, 
            int fileID, DateTime dateTime, PositionType positionType, bool mathRoundEnabled,
            bool searchAddrFinal, ReportTimeSpanAndType reportTimeSpanAndType)
        {
            
        }

        /// <summary>
        /// Moves the panel's selection to the given file, time and position. Only mathRoundEnabled
        /// is forwarded among the options, and nothing happens if the shell returns no panels or
        /// the first one is another type.
        /// </summary>
        void GarraTix.UI.IViewer.SetCurrentEntry(IZennoDor shellProvider, 
            int fileID, DateTime dateTime, PositionType positionType, bool mathRoundEnabled,
            bool searchAddrFinal, ReportTimeSpanAndType reportTimeSpanAndType)
        {
            DataViewerPanel _panel = 
                shellProvider.GetMyPanels()?[0] as DataViewerPanel; // панель "Просмотр данных"
            if (_panel != null)
            {
                _panel.SelectRowAt(fileID, dateTime, positionType, mathRoundEnabled);
            }
        }

        /// <summary>
        /// Shuts the module down. Setting isExit makes any later StartWorker call return at once.
        /// The handlers are detached before cancelling, so a run that still finishes neither
        /// restarts nor touches the panel. The panel's handle is released last.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            isExit = true;
            worker.ProgressChanged -= this.Worker_ProgressChanged;
            worker.RunWorkerCompleted -= this.Worker_RunWorkerCompleted;
            worker.CancelAsync();

            ModuleControl[] panels = ((IZennoDor)shellProvider).GetMyPanels();
            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).DisposeAga2Handle();
            }
        }

        /// <summary>
        /// Converts shell source notifications into restarts. Change types not listed here are
        /// ignored.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider,
            SourceChangeType changeType, Guid senderGuid)
        {
            IZennoDor shell = (IZennoDor)shellProvider;
            switch (changeType)
            {
                case SourceChangeType.Connect:
                case SourceChangeType.NewData:
                case SourceChangeType.RefreshHeaders:
                case SourceChangeType.SelectedDevice:
                    // New data, header refreshes and a pick in the selector keep the compute settings. Interval and reset
                    // changes mark them changed, which bypasses the skip check in RecreateThread.
                    RecreateThread(shell, false); break;
                // Interval and reset changes force a new computation even if a comparable run is
                // already in progress.
                case SourceChangeType.Interval:
                case SourceChangeType.Reset:
                    RecreateThread(shell, true); break;
                // A group change only rebuilds the panel's source lookup and starts no
                // computation.
                case SourceChangeType.GroupChange:
                    PopulateSourceLookUp(shell); break;
                // These changes restart only when the panel's current source has a non-zero
                // entries limit. GetCurrentEntriesLimit also returns 0 when no panel exists, so in
                // that case nothing happens.
                case SourceChangeType.CurrentSource:
                case SourceChangeType.SharerInfo:
                    if (GetCurrentEntriesLimit(shell) != 0)
                        RecreateThread(shell, false);
                    break;
            }
        }

        /// <summary> Перезапуск фонового расчёта
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        /// <param name="computeSettingsChanged">Изменились настройки расчёта</param>
        /// <param name="needUpdateHeaders">Заменить заголовки?</param>
        private void RecreateThread(IZennoDor shellProvider, bool computeSettingsChanged, bool needUpdateHeaders = false)
        {
            // Flags are only ever raised here, never lowered, so several requests made during one
            // run combine. For example, a headers request followed by a plain request still
            // carries headers = true.
            if (computeSettingsChanged)
                this.computeSettingsChanged = true;
            if (needUpdateHeaders)
                this.needUpdateHeaders = true;

            // Idle worker: start at once with all pending flags, then clear them because this
            // start consumed them.
            if (!worker.IsBusy)
            {
                StartWorker(shellProvider, this.computeSettingsChanged, this.needUpdateHeaders);
                this.computeSettingsChanged = false;
                this.needUpdateHeaders = false;
                return;
            }

            // Busy worker: the run is treated as stale unless nothing is pending, an earlier fetch
            // exists and the request below matches it exactly.
            bool update = true;
            if (!this.computeSettingsChanged && !this.needUpdateHeaders && sources.Length > 0)
            {
                IViewerProvider viewer = (IViewerProvider)shellProvider.Viewer;
                Guid deviceGuid = viewer.GetCurrentTSGroupOrDevice(out SourceInfo currentSourceInfo);
                Guid dsGuid = viewer.GetCurrentDSGroupOrDevice();
                // Parameters are built here only for comparison and are not run. When no panel
                // exists they are null, and update stays true.
                HandlerThreadPrms prms = CreateHandlerThreadPrms((IZennoDor)baseShellProvider, shellProvider, currOnlineInfo,
                    this.computeSettingsChanged, this.needUpdateHeaders, deviceGuid, currentSourceInfo, dsGuid);
                if (prms != null)
                {
                    // Source types other than DataBase and TripsSelector leave update true, so
                    // their runs are always cancelled.
                    switch (prms.sourceModuleInfo.type)
                    {
                        case SourceModuleInfo.Type.DataBase:
                            // Fetches what a new DataBase run would use, including the interval
                            // that replaces the one in prms.
                            Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> sinfoArrayTimespTuple = 
                                viewer.GetSourceInfoArray(prms.sourceModuleInfo.guid, 
                                prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);
                            prms.reportTimeSpan = sinfoArrayTimespTuple.Item3;

                            // Any difference in module, device or limit, or an interval shifted by
                            // 10 seconds or more, leaves update true. Only a near-identical
                            // request falls through to the element-wise comparison. The
                            // difference is taken in either direction.
                            if (srcModInfolastSource.type == prms.sourceModuleInfo.type 
                                && srcModInfolastSource.guid == prms.sourceModuleInfo.guid
                                && dsDeviceGuid == prms.dsDeviceGuid 
                                && entriesLimit == prms.entriesLimit 
                                && Math.Abs((prms.reportTimeSpan.startDateTime - reportTimeSpan.startDateTime).TotalSeconds) < 10 
                                && Math.Abs((prms.reportTimeSpan.endDateTime - reportTimeSpan.endDateTime).TotalSeconds) < 10
                                && sources.Length == sinfoArrayTimespTuple.Item1.Length
                                && sharersInfo.Length == sinfoArrayTimespTuple.Item2.Length)
                            {
                                // The arrays are compared only after their lengths match. The loop
                                // condition stops at the first mismatch, and the second loop does
                                // not start once update is true. For example, with three sources
                                // where index 1 differs, the loop stops at i = 1 and the sharers
                                // are not checked.
                                update = false;
                                for (int i = 0, len = sinfoArrayTimespTuple.Item1.Length; i < len && !update; i++)
                                {
                                    if (!sources[i].SourceEquals(sinfoArrayTimespTuple.Item1[i]))
                                        update = true;
                                }

                                for (int i = 0, len = sinfoArrayTimespTuple.Item2.Length; i < len && !update; i++)
                                {
                                    if (!sharersInfo[i].SourceEquals(sinfoArrayTimespTuple.Item2[i]))
                                        update = true;
                                }
                            }
                            break;

                        // TripsSelector requests are compared by module, tsDeviceGuid and the two
                        // arrays only; the limit and interval play no part here.
                        case SourceModuleInfo.Type.TripsSelector:
                            Tuple<SourceInfo[], SourceInfo[]> infoArrayTimespTuple = viewer.GetSourceInfoArray();

                            if (srcModInfolastSource.type == prms.sourceModuleInfo.type
                                && srcModInfolastSource.guid == prms.sourceModuleInfo.guid
                                && tsDeviceGuid == prms.tsDeviceGuid
                                && sources.Length == infoArrayTimespTuple.Item1.Length
                                && sharersInfo.Length == infoArrayTimespTuple.Item2.Length)
                            {
                                update = false;
                                for (int i = 0, len = infoArrayTimespTuple.Item1.Length; i < len && !update; i++)
                                {
                                    if (!sources[i].SourceEquals(infoArrayTimespTuple.Item1[i]))
                                        update = true;
                                }

                                for (int i = 0, len = infoArrayTimespTuple.Item2.Length; i < len && !update; i++)
                                {
                                    if (!sharersInfo[i].SourceEquals(infoArrayTimespTuple.Item2[i]))
                                        update = true;
                                }
                            }
                            break;
                    }
                }
            }

            // A stale run is cancelled, and newResult makes the completion handler start again
            // rather than display. When update is false, the running computation continues
            // untouched.
            if (update)
            {
                newResult = true;
                worker.CancelAsync();
            }
        }

        /// <summary> Запуск фонового расчёта
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        /// <param name="computeSettingsChanged">Изменились настройки расчёта</param>
        /// <param name="needUpdateHeaders">Заменить заголовки?</param>
        private void StartWorker(IZennoDor shellProvider, bool computeSettingsChanged, bool needUpdateHeaders)
        {
            // newResult is cleared before the exit check, so a restart request is dropped even
            // when nothing starts.
            newResult = false;
            if (isExit)
                return;

            // The current selections are read from the viewer on every start, not taken from
            // cached fields.
            IViewerProvider viewer = (IViewerProvider)shellProvider.Viewer;
            Guid tsGuid = viewer.GetCurrentTSGroupOrDevice(out SourceInfo tsSourceInfo);
            Guid dsGuid = viewer.GetCurrentDSGroupOrDevice();
            HandlerThreadPrms prms = CreateHandlerThreadPrms((IZennoDor)baseShellProvider, shellProvider, currOnlineInfo,
                computeSettingsChanged, needUpdateHeaders, tsGuid, tsSourceInfo, dsGuid);
            if (prms == null) //тогда всё не обновляем
            {
                // With no panel, the online info and the current device are cleared, and
                // LoadDataViewer receives an empty state. That state has position range 0 to
                // int.MaxValue and an unbounded interval.
                currOnlineInfo = null;
                this.currDeviceGuid = Guid.Empty;
                LoadDataViewer(shellProvider, this.currDeviceGuid,
                    null, null, AddressDisplayPriority.None, false,
                    null, null, null,
                    null, null, null,
                    null, null, null,
                    null, -1,
                    null, null, false, null, null, false,
                    null, null, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue),
                    null, null, null, false);

            }
            else
            {
                // The fetched arrays are stored so that RecreateThread can compare against them
                // while this run is busy.
                switch (prms.sourceModuleInfo.type)
                {
                    case SourceModuleInfo.Type.DataBase:
                        Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> sinfoArrayTimespTuple =
                            viewer.GetSourceInfoArray(prms.sourceModuleInfo.guid,
                            prms.dsDeviceGuid, prms.sourceType, prms.entriesLimit);
                        // The viewer returns the interval that will actually be queried, and it
                        // overwrites the one in prms.
                        prms.reportTimeSpan = sinfoArrayTimespTuple.Item3;
                        sources = sinfoArrayTimespTuple.Item1;
                        sharersInfo = sinfoArrayTimespTuple.Item2;

                        // viewSettingsChanged is set when the request differs from the last
                        // displayed state. That covers a different module or device, a different
                        // limit, or an interval whose start or end moved 10 seconds or more.
                        // For example, an end that moved from 12:00:00 to 12:00:12 differs by 12
                        // seconds, which is at least 10, so it counts as changed.
                        if (srcModInfoRestorePos.type != prms.sourceModuleInfo.type
                            || srcModInfoRestorePos.guid != prms.sourceModuleInfo.guid
                            || dsDeviceGuidRestorePos != prms.dsDeviceGuid 
                            || entriesLimitRestorePos != prms.entriesLimit
                            || Math.Abs((prms.reportTimeSpan.startDateTime - reportTimeSpanRestorePos.startDateTime).TotalSeconds) >= 10 
                            || Math.Abs((prms.reportTimeSpan.endDateTime - reportTimeSpanRestorePos.endDateTime).TotalSeconds) >= 10)
                        {
                            prms.viewSettingsChanged = true;
                        }
                        break;

                    case SourceModuleInfo.Type.TripsSelector:
                        Tuple<SourceInfo[], SourceInfo[]> infoArrayTimespTuple = viewer.GetSourceInfoArray();
                        sources = infoArrayTimespTuple.Item1;
                        sharersInfo = infoArrayTimespTuple.Item2;

                        // For TripsSelector the view counts as changed when the module or
                        // tsDeviceGuid differs from the last displayed result. Before the first
                        // display, the RestorePos fields still hold their defaults.
                        if (srcModInfoRestorePos.type != prms.sourceModuleInfo.type
                            || srcModInfoRestorePos.guid != prms.sourceModuleInfo.guid
                            || tsDeviceGuidRestorePos != prms.tsDeviceGuid)
                        {
                            prms.viewSettingsChanged = true;
                        }
                        break;
                }

                // Records the request being started; RecreateThread compares against these fields
                // while the run is busy.
                srcModInfolastSource = prms.sourceModuleInfo;
                tsDeviceGuid = prms.tsDeviceGuid;
                dsDeviceGuid = prms.dsDeviceGuid;
                entriesLimit = prms.entriesLimit;
                reportTimeSpan = prms.reportTimeSpan;

                // prms goes to the worker; the completion handler expects it back as e.Result.
                worker.RunWorkerAsync(prms);
            }

            // The progress indicator is hidden only when no run started, for example when no panel
            // exists. After RunWorkerAsync, IsBusy is true and the indicator stays.
            if (!worker.IsBusy)
                SetCursor(shellProvider, Cursors.Default);
        }

        /// <summary> Обработка передачи информации о ходе выполнения операции worker'ом
        /// </summary>
        /// <param name="sender">Инициатор события</param>
        /// <param name="e">Аргументы события</param>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is cast to ReportProgressInfo without a check, and the shell to update is
            // taken from it.
            ReportProgressInfo progress = (ReportProgressInfo)e.UserState;
            IZennoDor shellProvider = (IZennoDor)progress.shellProvider;

            { //граница прогрессбара
                ModuleControl[] panels = shellProvider.GetMyPanels(); 
                if (panels?[0] is DataViewerPanel dataViewerPanel)
                    dataViewerPanel.StatusItem.EditValue = progress.getPercent(e.ProgressPercentage); //для бегунка в статусбаре
            }

            // While the operation reports it is not complete, the busy cursor is set, and
            // SetCursor also makes the status item visible.
            if (progress.completed == ReportOperations.No)
                SetCursor(shellProvider, Cursors.AppStarting);
        }

        /// <summary> Обработка финального ответа фонового потока
        /// </summary>
        /// <param name="sender">Инициатор события</param>
        /// <param name="e">Аргументы события</param>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run neither displays nor restarts, and any pending flags remain for the
            // next RecreateThread call.
            if (e.Cancelled)
                return;

            HandlerThreadPrms prms = (HandlerThreadPrms)e.Result;
            IZennoDor shellProvider = prms.shellProvider;
            // Stale result: restart with the union of the flags this run carried and those raised
            // since. Nothing is displayed and the pending flags are not cleared here.
            if (newResult)
            {
                StartWorker(shellProvider, prms.computeSettingsChanged || this.computeSettingsChanged,
                    prms.needUpdateHeaders || this.needUpdateHeaders);
                return;
            }

            // The comparison arrays are cleared once a run completes for display. A RecreateThread
            // call that finds the worker busy before StartWorker fills them again therefore treats
            // that run as stale.
            sources = new SourceInfo[0];
            sharersInfo = new SourceInfo[0];

            // The panel is reloaded only when the result was modified, headers must be replaced,
            // or the run produced no online info; otherwise only the cursor and flags are reset.
            if (prms.modified || prms.needUpdateHeaders || prms.currOnlineInfo == null)
            {
                // The last displayed device depends on the source type of that display: the
                // tsDeviceGuid and its source info for TripsSelector, otherwise dsDeviceGuid with
                // no source info.
                Guid lastDeviceGuid; 
                SourceInfo lastTsSourceInfo;
                if(srcModInfoRestorePos.type == SourceModuleInfo.Type.TripsSelector)
                {
                    lastDeviceGuid = tsDeviceGuidRestorePos;
                    lastTsSourceInfo = tsSourceInfoRestorePos;
                }
                else
                {
                    lastDeviceGuid = dsDeviceGuidRestorePos;
                    lastTsSourceInfo = null;
                }

                // The current device is chosen the same way from this result. The value set here
                // is what GetCurrentGroupOrDevice then reports.
                SourceInfo currentSourceInfoRestorePos;
                if(prms.sourceModuleInfo.type == SourceModuleInfo.Type.TripsSelector)
                {
                    this.currDeviceGuid = prms.tsDeviceGuid;
                    currentSourceInfoRestorePos = prms.tsSourceInfo;
                }
                else
                {
                    this.currDeviceGuid = prms.dsDeviceGuid;
                    currentSourceInfoRestorePos = null;
                }

                // The row position is kept only when the device is unchanged and
                // SourceInfo.CanRestorePosition accepts the old and new source info.
                bool canRestorePos = lastDeviceGuid == currDeviceGuid &&
                    SourceInfo.CanRestorePosition(lastTsSourceInfo, currentSourceInfoRestorePos);

                // массивы
                TripRange[] tripRanges = prms.arrays.tripRanges;
                TripRange tripRange;
                int posFrom;
                int posTo;
                ReportTimeSpan timeSpan;

                // With trips, the range runs from the first trip's start to the last trip's end,
                // and the interval is taken from the first trip. For example, trips 100–250 and
                // 300–480 give posFrom 100 and posTo 480.
                tripRange = tripRanges == null || tripRanges.Length == 0 ? null : tripRanges[0];

                if (tripRange != null)
                {
                    posFrom = tripRange.startPos;
                    posTo = tripRanges[tripRanges.Length - 1].endPos;
                    timeSpan = tripRange.timeSpanBySharer;
                }
                else
                {
                    // Without trips, the full range 0 to int.MaxValue and the widest DateTime
                    // interval are used.
                    posFrom = 0;
                    posTo = int.MaxValue;
                    timeSpan = new ReportTimeSpan()
                    {
                        startDateTime = DateTime.MinValue,
                        endDateTime = DateTime.MaxValue
                    };
                }

                // The displayed state is recorded before loading, so the next StartWorker compares
                // against this result.
                currOnlineInfo = prms.currOnlineInfo;

                srcModInfoRestorePos = prms.sourceModuleInfo;

                tsDeviceGuidRestorePos = prms.tsDeviceGuid;
                tsSourceInfoRestorePos = prms.tsSourceInfo;
                dsDeviceGuidRestorePos = prms.dsDeviceGuid;

                entriesLimitRestorePos = prms.entriesLimit;
                reportTimeSpanRestorePos = prms.reportTimeSpan;

                // If computeInfo is missing, the address priority falls back to None and
                // distance-to-address to false. Address search is on when either tabular or final
                // search is on.
                LoadDataViewer(shellProvider, this.currDeviceGuid,
                    prms.arrays.udt, prms.arrays.computeInfo?.initInfo.timeZoneInfo,
                    prms.arrays.computeInfo?.addrDisplayPriority ?? AddressDisplayPriority.None,
                    prms.arrays.computeInfo?.addDistanceToAddress ?? false, prms.arrays.typeID,
                    prms.arrays.intermedArray, prms.currOnlineInfo?.finalFields.TypifiedEntriesNumArray,
                    prms.currOnlineInfo?.finalFields.TypifiedIntermedEntriesNumArray,
                    prms.arrays.fileID, prms.arrays.oddTripID, prms.arrays.evenTripID,
                    prms.arrays.records, prms.arrays.trackColor, prms.arrays.cursorColor,
                    prms.arrays.colorStartPos, prms.arrays.cursorImgs, prms.arrays.computeInfo?.cursorImaging,
                    prms.arrays.searchAddrTabular || prms.arrays.searchAddrFinal, prms.arrays.valArrays,
                    prms.arrays.computeInfo?.initInfo.gfArray, prms.currOnlineInfo?.outOfMemory ?? false,
                    prms.arrays.tabularPrmsGroupInfoArray, prms.arrays.tabular, posFrom, posTo, timeSpan,
                    prms.arrays.finalPrmsGroupInfoArray, prms.arrays.final, prms.arrays.loadersInfo,
                    canRestorePos);
            }

            // The cursor reset and flag clearing run whether or not the panel was reloaded.
            SetCursor(shellProvider, Cursors.Default);

            this.computeSettingsChanged = false;
            this.needUpdateHeaders = false;
        }

        /// <summary> Получение информации об источнике от панели "Просмотр данных"  
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        /// <returns>Лимит записей выбранного источника</returns>
        private static int GetCurrentEntriesLimit(IZennoDor shellProvider)
        {
            // Without a panel the limit stays 0. Callers treat 0 as a reason not to restart.
            int _return = 0;
            ModuleControl[] panels = shellProvider.GetMyPanels(); // панель "Просмотр данных"
            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).GetCurrentSource(shellProvider, out SourceModuleInfo sourceModuleInfo, 
                    out SourceType sourceType, out _return);
            }
            return _return;
        }

        /// <summary>
        /// Forwards to the panel's own source refresh when the first panel is a DataViewerPanel.
        /// </summary>
        private static void RefreshSources(IZennoDor shellProvider)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels();
            if (panels == null)
                return;

            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).RefreshSources(shellProvider);
            }
        }

        /// <summary> Перезагрузка файлов на панели "Просмотр данных"
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        private static void ReloadFiles(IZennoDor shellProvider)
        {
            // Forwards the file reload to the panel, and does nothing without it.
            ModuleControl[] panels = shellProvider.GetMyPanels(); // панель "Просмотр данных"
            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).ReloadFiles(shellProvider);
            }
        }

        private static void PopulateSourceLookUp(IZennoDor shellProvider)
        {
            // Forwards the lookup rebuild to the panel, and does nothing without it.
            ModuleControl[] panels = shellProvider.GetMyPanels(); // панель "Просмотр данных"
            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).PopulateSourceLookUp(shellProvider);
            }
        }

        /// <summary> Обновление графиков на панели "Просмотр данных"
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        /// <param name="currDeviceGuid">GUID типового устройства</param>
        /// <param name="fields">Массив UDT полей</param>
        /// <param name="timeZoneInfo">Информация о часовом поясе</param>
        /// <param name="addrDisplayPriority">Приоритет отображения адреса</param>
        /// <param name="addDistanceToAddress">Дополнять адрес удалением</param>
        /// <param name="typeID">Массив типов переменных</param>
        /// <param name="intermedArray">Массив промежуточных результатов по полям</param>
        /// <param name="typifiedEntriesNumArray">Массив количества типизированных точек</param>
        /// <param name="typifiedIntermedEntriesNumArray">Массив количества типизированных промежуточных значений</param>
        /// <param name="FILE_ID">Массив идентификаторов файлов</param>
        /// <param name="oddTripID">Массив нечетных номеров рейсов</param>
        /// <param name="evenTripID">Массив четных номеров рейсов</param>
        /// <param name="records">Массив записей</param>
        /// <param name="trackColor">Цвет трека</param>
        /// <param name="cursorColor">Цвет курсора</param>
        /// <param name="colorStartPos">Начало изменения цвета курсора</param>
        /// <param name="cursorImgs">Массив изображений курсоров</param>
        /// <param name="cursorImaging">Настройки изображения курсора</param>
        /// <param name="searchAddr">Алгоритм вычисления: 
        /// true - поиск адреса / false - по GPS</param>
        /// <param name="valArrays">Массивы значений</param>
        /// <param name="gfArray">Массив информации об геозонах</param>
        /// <param name="outOfMemory">Завершено вследствии ошибки "Недостаточно памяти"</param>
        /// <param name="tabularPrmsGroupInfoArray">Табличная информация по типизированным параметрам </param>
        /// <param name="tabular">Табличные параметры</param>
        /// <param name="posFrom">Начало массива</param>
        /// <param name="posTo"> Конец массива</param>
        /// <param name="timeSpan">Временной интервал запроса</param>
        /// <param name="finalPrmsGroupInfoArray">Результативная информация по типизированным параметрам </param>
        /// <param name="final">Результативные параметры</param>
        /// <param name="loadersInfo"> Массив информации об Загрузчиках</param>
        /// <param name="canRestorePos">Можно восстановить позицию</param>
        private static void LoadDataViewer(
            IZennoDor shellProvider, Guid currDeviceGuid,
            DateTime[] fields, TimeZoneInfo timeZoneInfo, AddressDisplayPriority addrDisplayPriority,
            bool addDistanceToAddress,
            byte[] typeID, BitArray intermedArray,
            int[] typifiedEntriesNumArray, int[] typifiedIntermedEntriesNumArray,
            int[] FILE_ID, int[] oddTripID, int[] evenTripID, DeviceRecord[] records,
            Color[] trackColor, Color[] cursorColor, int colorStartPos,
            int[] cursorImgs, ImagingSettings cursorImaging, bool searchAddr,
            SortedDictionary<string, DevSwitchPrmStatusInfo[]> valArrays, DevSwitchPrmStatusInfo[] gfArray,
            bool outOfMemory, DevPrmsGroupInfo[] tabularPrmsGroupInfoArray,
            Array[] tabular, int posFrom, int posTo, ReportTimeSpan timeSpan,
            DevPrmsGroupInfo[] finalPrmsGroupInfoArray, Array[] final, LoaderInfo[] loadersInfo, bool canRestorePos)
        {
            // The start position is read from the viewer before the panel check and is passed to
            // the panel along with the data.
            ModuleControl[] panels = shellProvider.GetMyPanels(); // панель "Просмотр данных"
            PositionType position = ((IViewerProvider)shellProvider.Viewer).GetStartPosition();
            if (panels?[0] is DataViewerPanel)
            {
                ((DataViewerPanel)panels[0]).LoadDataViewer(
                    shellProvider, currDeviceGuid,
                    fields, timeZoneInfo, addrDisplayPriority, addDistanceToAddress, typeID,
                    intermedArray, typifiedEntriesNumArray, typifiedIntermedEntriesNumArray,
                    FILE_ID, oddTripID, evenTripID, records,
                    trackColor, cursorColor, colorStartPos,
                    cursorImgs, cursorImaging, searchAddr, valArrays,
                    gfArray, outOfMemory, tabularPrmsGroupInfoArray, tabular,
                    posFrom, posTo, timeSpan, finalPrmsGroupInfoArray,
                    final, loadersInfo, canRestorePos, position);
            }
        }

        /// <summary> Активация/деактивация курсора
        /// </summary>
        /// <param name="shellProvider">Объект базовой оболочки</param>
        /// <param name="cursor">курсор для установки (Default - индикатор хода скрывается)</param>
        private static void SetCursor(IZennoDor shellProvider, Cursor cursor)
        {
            ModuleControl[] panels = shellProvider.GetMyPanels(); // панель "Просмотр данных"
            if (panels?[0] is DataViewerPanel dataViewer)
            {
                // The Default cursor hides the status progress item, and any other cursor shows
                // it. The splitter cursor changes in both cases.
                dataViewer.StatusItem.Visibility = cursor == Cursors.Default ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
                dataViewer.MainSplitter.Cursor = cursor;
            }
        }

        /// <summary>
        /// Builds the worker parameters from the panel's current source, module, type and entries
        /// limit. It returns null when the first panel is missing or is another type, and both
        /// callers treat null as "no panel". Only baseShellProvider is used to find the panel;
        /// parentBaseShellProvider is passed into the parameters.
        /// </summary>
        private static HandlerThreadPrms CreateHandlerThreadPrms(
            IZennoDor parentBaseShellProvider,
            IZennoDor baseShellProvider, OnlineInfo currOnlineInfo,
            bool computeSettingsChanged, bool needUpdateHeaders, Guid tsDeviceGuid,
            SourceInfo currTsSourceInfo, Guid dsDeviceGuid)
        {
            ModuleControl[] panels = baseShellProvider.GetMyPanels(); // панель "Просмотр данных"
            if (panels?[0] is DataViewerPanel dataPanel)
            {
                dataPanel.GetCurrentSource(
                    baseShellProvider,
                    out SourceModuleInfo sourceModuleInfo,
                    out SourceType sourceType,
                    out int entriesLimit);

                return new HandlerThreadPrms(parentBaseShellProvider, sourceModuleInfo, 
                    currOnlineInfo, computeSettingsChanged, needUpdateHeaders, 
                    tsDeviceGuid, currTsSourceInfo, dsDeviceGuid,
                    sourceType, entriesLimit);
            }
            else
                return null;
        }
    }
}
