/*
 * Hosts the trips-selector panel and keeps its data in step with the shell by recomputing trips on
 * a background worker. Settings and source change notifications from the host (FireChanges,
 * InvalidSources) all go through recreateThread. recreateThread starts a run at once when the
 * worker is idle. When the worker is busy, it decides whether the run in flight still matches the
 * current selection and cancels it if not. The parameters of the run in flight are kept in
 * _workPrms, and those of the last applied result in _currPrms and currArrays. The many query
 * methods of the interface read only the applied state, so they answer from the last finished
 * computation and never from a run still in progress. Panel-dependent calls return null, MinValue
 * or -1 until GetModuleControls has built the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelector : global::ZennoDor.Modules.TripsSelector.TripsSelector, GarraTix.UI.ITripsSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, GarraTix.UI.IBarItems
    {
        /// <summary>
        /// Set by Close and checked by createThread, so no new run is started after the module has
        /// been closed.
        /// </summary>
        private bool closed;
        private TripsSelectorPanel tripsSelectorPanel = null;
        /// <summary>
        /// These three counters collect requests made while the worker is busy. recreateThread
        /// increments them, createThread passes them into the run parameters, and they are reset to
        /// zero once a run has been started or its result applied.
        /// </summary>
        private int updateDevicesChangedCounter;
        private int computeSettingsChangedCounter;
        private int canStartPlayingCounter;
        /// <summary>
        /// Set when recreateThread cancels a run. If the worker then completes without reporting
        /// itself cancelled, the completion handler starts a fresh run instead of applying the
        /// stale result.
        /// </summary>
        private bool cancelationRequested;
        /// <summary>
        /// When set through setNeededArrays, recreateThread matches fresh source and route lists
        /// against these by file name instead of comparing them by position with the work arrays.
        /// They are read and written only under _lockObject.
        /// </summary>
        private SourceInfo[] neededSourceInfoArray;
        private SourceInfo[] neededRouteInfoArray;
        internal AGBarButton firstBarButton;
        internal AGBarMenu barMenu;
        internal AGBarCheck gridCheckItem;
        internal AGBarCheck mapCheckItem;
        internal AGBarCheck statusCheckItem;
        internal AGBarButton refreshButton;
        protected bool schemeLoaded;
        protected DataArrays currArrays;

        public event EventHandler BarItemsChanged;

        /// <summary>
        /// Progress reporting drives the percentage shown in the panel, and cancellation support is
        /// needed by recreateThread's restart path.
        /// </summary>
        private readonly BackgroundWorkerWithToken backgroundWorkerWithToken = new BackgroundWorkerWithToken { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        /// <summary>
        /// Snapshot of the source and route lists taken when the current run started. createThread
        /// sets them, the completion handler empties them, and recreateThread compares against them
        /// to decide whether a busy run can keep going.
        /// </summary>
        private SourceInfo[] workSourceInfoArray = new SourceInfo[0];
        private SourceInfo[] workRouteInfoArray = new SourceInfo[0];
        private readonly object _lockObject = new object();
        /// <summary>
        /// Parameters of the run most recently started. recreateThread compares fresh parameters
        /// with these, including the two change counters.
        /// </summary>
        protected readonly HandlerThreadPrms _workPrms = new HandlerThreadPrms();
        /// <summary>
        /// Parameters of the last result applied to the panel. The GetCurrentGroupOrDevice,
        /// GetSourceInfo and DevPrms methods answer from these.
        /// </summary>
        protected readonly HandlerThreadPrms _currPrms = new HandlerThreadPrms();

        /// <summary>
        /// Wires the three worker handlers. Close later detaches only ProgressChanged and
        /// RunWorkerCompleted, so a run still in flight can finish without touching the panel.
        /// </summary>
        public TripsSelector()
        {
            backgroundWorkerWithToken.DoWork += dialogThread_DoWork;
            backgroundWorkerWithToken.ProgressChanged += dialogThread_ProgressChanged;
            backgroundWorkerWithToken.RunWorkerCompleted += dialogThread_RunWorkerCompleted;
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Forwards bar clicks to the panel; clicks arriving before the panel exists are dropped.
        /// </summary>
        private void onBarItemClick(object sender, AGBarEventArgs e)
        {
            if (tripsSelectorPanel != null)
                tripsSelectorPanel.OnBarButtonClick(sender, e);
        }

        /// <summary>
        /// Only the first shell provider passed in is kept in baseShellProvider; later calls do not
        /// replace it. For SettingsType.Main each call builds a new panel and makes it the one
        /// every other method uses.
        /// </summary>
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (this.baseShellProvider == null)
                this.baseShellProvider = baseShellProvider;

            switch (type)
            {
                case SettingsType.Main:
                    {
                        // Module common settings arrive as an array, and only element 0 is used.
                        // If it is missing or of another type, the panel gets an empty preset list
                        // and an empty band dictionary rather than null.
                        IAutoGRAPHSettings[] settings = modComSettingsObject as IAutoGRAPHSettings[];
                        ModComSettings modComSettings = null;
                        List<PresetItem> presets = new List<PresetItem>();

                        if (settings != null && settings.Length >= 1)
                            modComSettings = settings[0] as ModComSettings;

                        if (modComSettings != null)
                            presets = modComSettings.bandsPresetsList;

                        TripsSelectorPanel panel = new TripsSelectorPanel
                        {
                            ZennoDor = baseShellProvider,
                            RefreshCallback = recreateThread
                        };
                        panel.BandsByGroup = modComSettings != null ? modComSettings.bandsDictionary : new Dictionary<Guid, List<AGFixedBandInfo>>();
                        panel.Presets = presets;
                        tripsSelectorPanel = panel;

                        return new ModuleControl[] { panel };
                    }
                // The option sheets are offered only for the element types shown here; every other
                // combination of type and element returns null.
                case SettingsType.MdlComputeSettings:
                    if (element == ElementType.Group)
                        return new TripsSelectorGrpIndOptSheet[] { new TripsSelectorGrpIndOptSheet(baseShellProvider) };
                    return null;
                case SettingsType.MdlComSettings:
                    if (element == ElementType.Module)
                        return new ModuleControl[] { new TripsSelectorModComOptSheet(), new TripsSelectorModComOptFrmtSheet() };
                    return null;
                case SettingsType.MdlIndSettings:
                    if (element == ElementType.Module)
                        return new TripsSelectorModIndOptSheet[] { new TripsSelectorModIndOptSheet() };
                    return null;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The base close runs first; the worker is then detached and asked to cancel. Because the
        /// completion handler is detached, a run that ends after this never reaches createThread,
        /// and closed stops any other path from starting one.
        /// </summary>
        public override void Close(GarraTix.IZennoDor shellProvider)
        {
            base.Close(shellProvider);

            closed = true;
            backgroundWorkerWithToken.ProgressChanged -= dialogThread_ProgressChanged;
            backgroundWorkerWithToken.RunWorkerCompleted -= dialogThread_RunWorkerCompleted;
            backgroundWorkerWithToken.CancelAsync();

            if (tripsSelectorPanel != null)
            {
                tripsSelectorPanel.ReleaseSubscription();
                tripsSelectorPanel.HideEditForm();
            }
        }

        /// <summary>
        /// The checks below are independent, so a single notification can trigger several of them.
        /// For example, Devices on a device element after a load both refreshes the selectors and
        /// calls recreateThread more than once. Each extra call only increments counters or
        /// re-checks the running job.
        /// </summary>
        public override void FireChanges(GarraTix.IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.Device && types.HasFlag(SettingsType.AfterLink)) // the host's last step of a scheme's load (036 GlobalSettingsConstructor)
            {
                // Until this flag is set, recreateThread returns immediately, so no computation
                // starts before a scheme has finished loading.
                schemeLoaded = true;
                recreateThread(shellProvider, true, false, false);
            }

            if (element == ElementType.Group && types.HasFlag(SettingsType.TripSharers))
                ClearDictionaryFromDeletedTS();

            if (element == ElementType.Module && types.HasFlag(SettingsType.MdlComSettings))
                updateGridView(shellProvider);

            if (types.HasFlag(SettingsType.Groups) || types.HasFlag(SettingsType.Devices))
                updateSelectors(shellProvider);

            if (element == ElementType.Group && types.HasFlag(SettingsType.MdlComputeSettings))
            {
                // Without previous settings to compare against, the change is treated as real.
                // Otherwise the group compute settings of the current device are compared with
                // their previous values, and the computation is flagged as changed only if they
                // differ.
                bool computeSettingsChanged = true;

                if (previousSettings != null)
                {
                    Guid deviceGuid = baseShellProvider.TripsSelector.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out SourceInfo _);
                    IAutoGRAPHSettings[] prevSettings = previousSettings.getMyPrevSettings(SettingsType.MdlComputeSettings, element, deviceGuid, InheritType.CurrentAndBelow);
                    computeSettingsChanged = !InstalledModuleExtenders.settingsEquals(shellProvider.GetMySettings(SettingsType.MdlComputeSettings, element, deviceGuid, InheritType.CurrentAndBelow), prevSettings);
                }

                recreateThread(shellProvider, true, computeSettingsChanged, false);
            }

            if (types.HasFlag(SettingsType.Devices))
                recreateThread(shellProvider, true, false, false);
        }

        void GarraTix.UI.ITripsSelector.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, bool updateSelection, bool scrollToEntry)
        {
            if (tripsSelectorPanel != null)
                tripsSelectorPanel.ReferenceTime = udt;
        }

        /// <summary>
        /// Requires an applied result with non-empty fileID and udt arrays; otherwise the panel's
        /// selection is left as it is.
        /// </summary>
        void GarraTix.UI.ITripsSelector.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int fileID, DateTime udt, bool updateSelection, bool scrollToEntry)
        {
            if (currArrays == null)
                return;

            int[] filePelriMex = currArrays.fileID;
            if (filePelriMex == null || filePelriMex.Length == 0)
                return;

            DateTime[] udts = currArrays.udt;
            if (udts == null || udts.Length == 0)
                return;

            if (tripsSelectorPanel != null)
                tripsSelectorPanel.SyncSelectedTrip(fileID, udt, filePelriMex, udts, updateSelection, scrollToEntry);
        }

        public SharedTripInfo getSharedTripInfo()
        {
            return tripsSelectorPanel != null ? tripsSelectorPanel.FocusedSharedTrip : null;
        }

        /// <summary>
        /// Returns null when the series name does not match a parameter of the current arrays; the
        /// stage arrays may still be null when there is no panel.
        /// </summary>
        StageDataArrays GarraTix.UI.ITripsSelector.GetCurrentTripStages(string seriesName)
        {
            DevPrmInfo prmInfo = DevPrmsGroupInfo.getPrmInfoByName(seriesName, currArrays, out DevPrmsGroupInfo _);

            if (prmInfo == null)
                return null;

            StageArrays stageArrays = tripsSelectorPanel != null ? tripsSelectorPanel.GetStageArrays(seriesName) : null;

            return new StageDataArrays(prmInfo, currArrays, stageArrays);
        }

        /// <summary>
        /// Uses the panel's selected end time as the moment to sample; without a panel there is
        /// nothing selected and null is returned.
        /// </summary>
        SortedDictionary<string, object> GarraTix.UI.ITripsSelector.GetParams(GarraTix.UI.IZennoDor shellProvider, bool forFilter, IDisposable aga2Obj)
        {
            if (tripsSelectorPanel != null)
                return ((GarraTix.UI.ITripsSelector)this).GetParams(shellProvider, tripsSelectorPanel.SelectedEndTime, forFilter, aga2Obj);

            return null;
        }

        /// <summary>
        /// Reports busy only while the worker runs, not while the host is computing for
        /// StartComputing.
        /// </summary>
        bool GarraTix.UI.ITripsSelector.TripsSelectorIsBusy(GarraTix.UI.IZennoDor shellProvider)
        {
            return backgroundWorkerWithToken.IsBusy;
        }

        SortedDictionary<string, DevSwitchPrmStatusInfo> GarraTix.UI.ITripsSelector.GetStatuses(GarraTix.UI.IZennoDor shellProvider, bool forFilter, IDisposable aga2Obj)
        {
            if (tripsSelectorPanel != null)
                return ((GarraTix.UI.ITripsSelector)this).GetStatuses(shellProvider, tripsSelectorPanel.SelectedEndTime, forFilter, aga2Obj);

            return null;
        }

        SourceInfo GarraTix.UI.ITripsSelector.GetSourceInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripsSelectorPanel != null)
                return ((GarraTix.UI.ITripsSelector)this).GetSourceInfo(shellProvider, tripsSelectorPanel.SelectedEndTime);

            return null;
        }

        DateTime GarraTix.UI.ITripsSelector.GetZeroUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            return tripsSelectorPanel != null ? tripsSelectorPanel.ReferenceTime : DateTime.MinValue;
        }

        DateTime GarraTix.UI.ITripsSelector.GetCurrentUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            return tripsSelectorPanel != null ? tripsSelectorPanel.SelectedEndTime : DateTime.MinValue;
        }

        int GarraTix.UI.ITripsSelector.GetCurrentFileID(GarraTix.UI.IZennoDor shellProvider)
        {
            // Returns -1 when no panel exists, so callers can tell this apart from a real file ID.
            return tripsSelectorPanel != null ? tripsSelectorPanel.FirstFileId : -1;
        }

        /// <summary>
        /// Orders the two panel times so the span always runs from the earlier to the later. For
        /// example, a reference time of 10:00 and a selected end of 09:00 gives 09:00 to 10:00.
        /// </summary>
        ReportTimeSpan GarraTix.UI.ITripsSelector.GetSelectedUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            return tripsSelectorPanel != null ?
                tripsSelectorPanel.ReferenceTime > tripsSelectorPanel.SelectedEndTime ? new ReportTimeSpan(tripsSelectorPanel.SelectedEndTime, tripsSelectorPanel.ReferenceTime) : new ReportTimeSpan(tripsSelectorPanel.ReferenceTime, tripsSelectorPanel.SelectedEndTime)
                : ReportTimeSpan.Empty;
        }

        /// <summary>
        /// Returns Guid.Empty when there is no panel; the InvalidSources checks that compare a
        /// sender with this value then match only a sender with an empty Guid.
        /// </summary>
        public Guid mainSelectorModuleGuid()
        {
            return tripsSelectorPanel != null ? tripsSelectorPanel.SelectedModuleId : Guid.Empty;
        }

        public void updateGridView(GarraTix.IZennoDor shellProvider)
        {
            if (tripsSelectorPanel != null)
                tripsSelectorPanel.updateGridView(shellProvider);
        }

        public void ClearDictionaryFromDeletedTS()
        {
            tripsSelectorPanel?.RemoveStaleBands();
        }

        public void updateSelectors(GarraTix.IZennoDor shellProvider)
        {
            if (tripsSelectorPanel != null)
                tripsSelectorPanel.RefreshSelectorItems(shellProvider);
        }

        /// <summary>
        /// Pushes one result into the panel and then tells the host that the sources changed. The
        /// host is notified even when no panel exists. The change is ComputeSettings when compute
        /// settings changed, otherwise DevicesInitInfo, and the sender is the shell's own Guid.
        /// </summary>
        public void updateEntriesDataGrid(GarraTix.IZennoDor shellProvider, Guid currDeviceGuid, SharerInfo[] sharersInfo, bool outOfMemory, bool areaMode, AreaCalcResult areaCalcResult, DataArrays newArrays, DataArrays currArrays, bool restorePosition, bool updateDevicesChanged, bool computeSettingsChanged)
        {
            if (tripsSelectorPanel != null)
            {
                // Casting element 0 of the individual module settings assumes the host always
                // returns at least one ModIndSettings for this module.
                ModIndSettings.Position startPosition = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.MdlIndSettings, ElementType.Module, Guid.Empty, InheritType.CurrentAndBelow)[0]).startPosition;

                // With no new arrays, the panel is refreshed with nulls for all computed data and
                // the default address settings. createThread uses this to clear the grid when no
                // run can be started.
                if (newArrays != null)
                {
                    tripsSelectorPanel.RefreshPanel((GarraTix.UI.IZennoDor)shellProvider
                        , outOfMemory
                        , areaMode
                        , areaCalcResult
                        , newArrays.tripPrmsGroupInfoArray
                        , currArrays
                        , newArrays.valArrays
                        , newArrays.computeInfo?.initInfo.gfArray
                        , newArrays.computeInfo != null ? newArrays.computeInfo.addrDisplayPriority : AddressDisplayPriority.StartFinish
                        , newArrays.computeInfo != null ? newArrays.computeInfo.addDistanceToAddress : false
                        , currDeviceGuid
                        , sharersInfo
                        , newArrays.trip
                        , newArrays.totalTrip
                        , newArrays.tripsInfo
                        , newArrays.sharerIndexes
                        , newArrays.sharer
                        , newArrays.completedAreasByArea
                        , newArrays.completedAreasByDevice
                        , newArrays.loadersInfo != null ? newArrays.loadersInfo.Select(ldri => ldri.fileName).ToArray() : null
                        , restorePosition
                        , startPosition
                        , updateDevicesChanged || computeSettingsChanged
                        , true);
                }
                else
                {
                    tripsSelectorPanel.RefreshPanel((GarraTix.UI.IZennoDor)shellProvider
                        , outOfMemory
                        , areaMode
                        , areaCalcResult
                        , null
                        , currArrays
                        , null
                        , null
                        , AddressDisplayPriority.StartFinish
                        , false
                        , currDeviceGuid
                        , sharersInfo
                        , null
                        , null
                        , null
                        , null
                        , null
                        , null
                        , null
                        , null
                        , restorePosition
                        , startPosition
                        , updateDevicesChanged || computeSettingsChanged
                        , true);
                }
            }

            shellProvider.TripsSelector.InvalidSources(computeSettingsChanged ? SourceChangeType.ComputeSettings : SourceChangeType.DevicesInitInfo, shellProvider.Guid, false, false, true);
        }

        /// <summary>
        /// The progress edit item is shown only while a non-default cursor is in use. Every cursor
        /// change hides the area status panel, which ProgressChanged shows again when area progress
        /// arrives.
        /// </summary>
        public void updateMouseCursor(Cursor cursor)
        {
            if (tripsSelectorPanel != null)
            {
                tripsSelectorPanel.viewEditItem.Visibility = cursor == Cursors.Default ? BarItemVisibility.Never : BarItemVisibility.Always;
                tripsSelectorPanel.statusPanel.Visible = false;
                tripsSelectorPanel.gridControl.Cursor = cursor;
            }
        }

        #region Handler Thread Functions
        /// <summary>
        /// Builds the parameters for a run from the panel's current choices, or returns null when
        /// there is no panel, which createThread treats as nothing to compute. In area mode the
        /// splitter index becomes -1. Slave devices are gathered only in multi-trip or area mode.
        /// </summary>
        public HandlerThreadPrms createHandlerThreadPrms(GarraTix.IZennoDor baseShellProvider, GarraTix.IZennoDor shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid, MultiTripInfo currMultiTripInfo, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            if (tripsSelectorPanel != null)
            {
                Guid[] areaGuidArray = getAreaGuids(shellProvider, deviceGuid, tripsSelectorPanel.SelectedSplitterIndex, tripsSelectorPanel.CheckedStates, tripsSelectorPanel.AreaMode);

                return new HandlerThreadPrms((GarraTix.UI.IZennoDor)baseShellProvider, tripsSelectorPanel.SelectedModuleId,
                    currMultiTripInfo, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter,
                    deviceGuid, sourceInfo, reportTimeSpan,
                    tripsSelectorPanel.AreaMode ? -1 : tripsSelectorPanel.SelectedSplitterIndex,
                    tripsSelectorPanel.CheckedStates,
                    tripsSelectorPanel.MultiTrips || tripsSelectorPanel.AreaMode ? getSlaveDevices(shellProvider, deviceGuid) : null,
                    areaGuidArray,
                    tripsSelectorPanel.AreaMode);
            }

            return null;
        }

        /// <summary>
        /// Slave devices are the selected devices other than the main one; the result is null when
        /// the host has no selection.
        /// </summary>
        private static Guid[] getSlaveDevices(GarraTix.IZennoDor shellProvider, Guid deviceGuid)
        {
            Guid[] selectedDevices = shellProvider.TripsSelector.GetSelectedDSDevices();

            if (selectedDevices == null)
                return null;

            return selectedDevices.Where(dg => dg != deviceGuid).ToArray();
        }

        /// <summary>
        /// Geofences are requested only in area mode or when a chosen sharer is of type MulSource.
        /// Otherwise null is returned, and the completion handler reports mapError if an area
        /// calculation then fails.
        /// </summary>
        private static Guid[] getAreaGuids(GarraTix.IZennoDor shellProvider, Guid deviceGuid, int areaIndex, bool[] areaArray, bool areaMode)
        {
            IEnumerable<TripSharer> areasSharers = getSplitters(shellProvider, deviceGuid, areaIndex, areaArray, null, ReportTimeSpan.Empty);

            if (!areaMode && !areasSharers.Any(cts => cts.type == TripSharerType.MulSource))
                return null;

            return shellProvider.TripsSelector.GetSelectedGeoFences();
        }
        #endregion

        /// <summary>
        /// Every refresh request goes through here. Flags are turned into counter increments so
        /// that requests made while a run is busy are not lost, then a run is either started now or
        /// the running one is checked and possibly cancelled.
        /// </summary>
        public void recreateThread(GarraTix.IZennoDor shellProvider, bool updateDevicesChanged, bool computeSettingsChanged, bool canStartPlaying)
        {
            if (!schemeLoaded)
                return;

            if (updateDevicesChanged)
                ++updateDevicesChangedCounter;

            if (computeSettingsChanged)
                ++computeSettingsChangedCounter;

            if (canStartPlaying)
                ++canStartPlayingCounter;

            if (tripsSelectorPanel != null)
            {
                // The panel adjusts its splitter settings when the device has changed since the
                // last started run, or when device or compute changes are pending. This is done
                // before a run is started, so the new run's parameters read the adjusted splitter
                // state.
                Guid currDeviceGuid = baseShellProvider.TripsSelector.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out SourceInfo _);

                if (currDeviceGuid != _workPrms.deviceGuid || updateDevicesChangedCounter > 0 || computeSettingsChangedCounter > 0)
                    tripsSelectorPanel.ApplySplitterSettings(_workPrms.deviceGuid, currDeviceGuid, computeSettingsChanged);
            }

            // When the worker is idle, the pending counters go into the new run and are cleared,
            // because the run now carries them.
            if (!backgroundWorkerWithToken.IsBusy)
            {
                createThread(shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter);
                updateDevicesChangedCounter = computeSettingsChangedCounter = canStartPlayingCounter = 0;
                return;
            }

            // restart starts as true, so a busy run is cancelled unless the checks below prove it
            // still matches. This also covers the case where there are neither needed nor work
            // source lists.
            bool restart = true;

            lock (_lockObject)
            {
                if ((neededSourceInfoArray != null && neededSourceInfoArray.Length != 0) || workSourceInfoArray.Length != 0)
                {
                    Guid currDeviceGuid = shellProvider.TripsSelector.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out SourceInfo currSourceInfo);
                    ReportTimeSpan reportTimeSpan = currSourceInfo != null && currSourceInfo.binFormatType == BinFormatType.actual ? shellProvider.TripsSelector.GetTimeSpan() : ReportTimeSpan.Empty;
                    // Fresh parameters are built from the current selection exactly as
                    // createThread would build them, so they can be compared with the run in
                    // flight.
                    HandlerThreadPrms workPrms = createHandlerThreadPrms(baseShellProvider, shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, currDeviceGuid, _currPrms.currMultiTripInfo, currSourceInfo, reportTimeSpan);

                    // The run can survive only if its parameters match and no device or compute
                    // change arrived since it started. Pending counters still differ from those
                    // stored in _workPrms whenever such a change was requested.
                    if (workPrms != null && HandlerThreadPrmsCompare(_workPrms, workPrms)
                        && _workPrms.updateDevicesChangedCounter == workPrms.updateDevicesChangedCounter
                        && _workPrms.computeSettingsChangedCounter == workPrms.computeSettingsChangedCounter)
                    {
                        Tuple<SourceInfo[], SourceInfo[]> srcInfoArrays = shellProvider.TripsSelector.GetSourceInfoArray(workPrms.mainSelectorModuleGuid, workPrms.deviceGuid, new SourceInfo[] { workPrms.sourceInfo }, workPrms.reportTimeSpan);
                        SourceInfo[] sourceInfoArray = srcInfoArrays.Item1;
                        SourceInfo[] routeInfoArray = srcInfoArrays.Item2;

                        if (neededSourceInfoArray != null && neededRouteInfoArray != null)
                        {
                            // With needed arrays set, the fresh lists must be at least as long.
                            // Each needed entry of non-zero length must exist in them by file name
                            // and compare equal with SourceEquals. The first fresh source entry is
                            // exempt, presumably the one still growing. For example, if the needed
                            // list is {a, b} and the fresh list is {a, b, c}, with a being the
                            // first entry, only b is checked.
                            if (neededSourceInfoArray.Length <= sourceInfoArray.Length && neededRouteInfoArray.Length <= routeInfoArray.Length)
                            {
                                restart = false;
                                SourceInfo firstSourceInfo = sourceInfoArray[0];

                                foreach (SourceInfo neededSourceInfo in neededSourceInfoArray.Where(si => si.length > 0))
                                {
                                    SourceInfo foundSourceInfo = sourceInfoArray.FirstOrDefault(si => si.fileName == neededSourceInfo.fileName);

                                    if (ReferenceEquals(foundSourceInfo, firstSourceInfo))
                                        continue;

                                    if (foundSourceInfo == null || !foundSourceInfo.SourceEquals(neededSourceInfo))
                                    {
                                        restart = true;
                                        break;
                                    }
                                }

                                if (!restart)
                                {
                                    foreach (SourceInfo neededRouteInfo in neededRouteInfoArray.Where(si => si.length > 0))
                                    {
                                        SourceInfo foundRouteInfo = routeInfoArray.FirstOrDefault(si => si.fileName == neededRouteInfo.fileName);

                                        if (foundRouteInfo == null || !foundRouteInfo.SourceEquals(neededRouteInfo))
                                        {
                                            restart = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (workSourceInfoArray.Length == sourceInfoArray.Length && workRouteInfoArray.Length == routeInfoArray.Length)
                        {
                            restart = false;

                            for (int i = 0; i < sourceInfoArray.Length; ++i)
                            {
                                if (!workSourceInfoArray[i].SourceEquals(sourceInfoArray[i]))
                                {
                                    restart = true;
                                    break;
                                }
                            }

                            if (!restart)
                            {
                                for (int i = 0; i < routeInfoArray.Length; ++i)
                                {
                                    if (!workRouteInfoArray[i].SourceEquals(routeInfoArray[i]))
                                    {
                                        restart = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Cancellation is asynchronous. The completion handler sees cancelationRequested and
            // starts a new run with the counters collected so far.
            if (restart)
            {
                cancelationRequested = true;
                backgroundWorkerWithToken.CancelAsync();
            }
        }

        /// <summary>
        /// Starts a run, or clears everything when no parameters can be built. cancelationRequested
        /// is reset first, so a completion raised for this run is not mistaken for one that must
        /// restart.
        /// </summary>
        public void createThread(GarraTix.IZennoDor shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter)
        {
            cancelationRequested = false;

            if (closed)
                return;

            Guid currDeviceGuid = shellProvider.TripsSelector.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out SourceInfo currSourceInfo);
            ReportTimeSpan reportTimeSpan = currSourceInfo != null && currSourceInfo.binFormatType == BinFormatType.actual ? shellProvider.TripsSelector.GetTimeSpan() : ReportTimeSpan.Empty;

            HandlerThreadPrms workPrms = createHandlerThreadPrms(baseShellProvider, shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter, currDeviceGuid, _currPrms.currMultiTripInfo, currSourceInfo, reportTimeSpan);

            if (workPrms != null)
            {
                // The source and route lists are fetched at start so recreateThread can later tell
                // whether a busy run has gone stale.
                Tuple<SourceInfo[], SourceInfo[]> srcInfoArrays = shellProvider.TripsSelector.GetSourceInfoArray(workPrms.mainSelectorModuleGuid, workPrms.deviceGuid, new SourceInfo[] { workPrms.sourceInfo }, workPrms.reportTimeSpan);

                workSourceInfoArray = srcInfoArrays.Item1;
                workRouteInfoArray = srcInfoArrays.Item2;

                // CopyPrms is followed by explicit copies of the three counters. recreateThread's
                // survival check compares these counters, and _workPrms must hold the values this
                // run started with.
                HandlerThreadPrms.CopyPrms(workPrms, _workPrms);
                _workPrms.updateDevicesChangedCounter = workPrms.updateDevicesChangedCounter;
                _workPrms.computeSettingsChangedCounter = workPrms.computeSettingsChangedCounter;
                _workPrms.canStartPlayingCounter = workPrms.canStartPlayingCounter;
                // Tells the worker whether the view parameters differ from those of the last
                // applied result.
                workPrms.viewSettingsChanged = !HandlerThreadPrmsCompare(_currPrms, workPrms);
                backgroundWorkerWithToken.RunWorkerAsync(workPrms);

                // The host is told to compute only when there is a current source; otherwise its
                // data is cleared while the worker still runs.
                if (currSourceInfo != null)
                    shellProvider.TripsSelector.StartComputing(currDeviceGuid, currSourceInfo, reportTimeSpan);
                else
                    shellProvider.TripsSelector.ClearData();
            }
            else
            {
                // No panel means no parameters. The applied state is reset and the grid is emptied
                // through updateEntriesDataGrid with null arrays. The bar buttons are disabled
                // because there is no trip to act on.
                shellProvider.TripsSelector.ClearData();

                _currPrms.currMultiTripInfo = null;
                _currPrms.deviceGuid = Guid.Empty;

                lock (_lockObject)
                {
                    neededSourceInfoArray = null;
                    neededRouteInfoArray = null;
                }

                currArrays = null;

                updateEntriesDataGrid(shellProvider, _currPrms.deviceGuid, null, false, false, AreaCalcResult.ok, null, null, false, updateDevicesChangedCounter > 0, computeSettingsChangedCounter > 0);

                firstBarButton.Enabled = false;
                barMenu.Enabled = false;
                refreshButton.Enabled = false;
            }

            // The default cursor is restored only when no run is active; a running job keeps
            // whatever cursor its progress set.
            if (!backgroundWorkerWithToken.IsBusy)
                updateMouseCursor(Cursors.Default);
        }

        /// <summary>
        /// Two kinds of progress state are handled. ReportProgressInfo updates the percentage and
        /// shows the busy cursor until an operation is reported completed. AreaProgressInfo shows
        /// the area status panel, bringing it to the front once, and moves its progress bar.
        /// </summary>
        private void dialogThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ReportProgressInfo progress = e.UserState as ReportProgressInfo;

            if (progress != null)
            {
                if (tripsSelectorPanel != null)
                    tripsSelectorPanel.viewEditItem.EditValue = progress.getPercent(e.ProgressPercentage);

                if (progress.completed == ReportOperations.none)
                    updateMouseCursor(Cursors.AppStarting);

                return;
            }

            if (e.UserState is AreaProgressInfo && tripsSelectorPanel != null)
            {
                if (!tripsSelectorPanel.statusPanel.Visible)
                {
                    tripsSelectorPanel.statusPanel.Visible = true;
                    tripsSelectorPanel.statusPanel.BringToFront();
                }

                tripsSelectorPanel.progressBar.EditValue = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// A run the worker reports as cancelled changes nothing here. The counters and applied
        /// state stay as they were.
        /// </summary>
        private void dialogThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
                return;

            HandlerThreadPrms result = (HandlerThreadPrms)e.Result;
            GarraTix.IZennoDor shellProvider = result.shellProvider;

            // Changes carried by the finished run and changes requested while it ran are merged,
            // so neither set of requests is lost when the result is applied.
            bool updateDevicesChangedLocal = result.updateDevicesChangedCounter > 0 || updateDevicesChangedCounter > 0;
            bool computeSettingsChangedLocal = result.computeSettingsChangedCounter > 0 || computeSettingsChangedCounter > 0;
            bool canStartPlayingCounterLocal = result.canStartPlayingCounter > 0 || canStartPlayingCounter > 0;

            // The result was produced for a selection that has since changed, so it is dropped and
            // a new run starts with the counters gathered meanwhile.
            if (cancelationRequested)
            {
                createThread(shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter);
                return;
            }

            DataArrays arrays = result.arrays;

            if (arrays?.computeInfo != null)
            {
                // In area mode the map names come from the completed areas; otherwise they come
                // from the trips. Null names are removed, duplicates are merged, and the host is
                // updated only when there are maps to show or deleted area files to report.
                string[] currentMaps = arrays.computeInfo.areaMode ?
                    arrays.completedAreasByArea?.Select(ai => ai.MapFileName).Where(mfn => mfn != null).Distinct().ToArray() :
                    arrays.tripsInfo?.Select(si => si.areaMapFileName).Where(mfn => mfn != null).Distinct().ToArray();

                if ((currentMaps != null && currentMaps.Any()) || (arrays.deletedAreaFiles != null && arrays.deletedAreaFiles.Any()))
                    shellProvider.TripsSelector.UpdateMapList(arrays.deletedAreaFiles, currentMaps);
            }

            // The work snapshot is emptied now that the run is over, so recreateThread no longer
            // compares against it.
            workSourceInfoArray = new SourceInfo[0];
            workRouteInfoArray = new SourceInfo[0];

            // The result is applied only when the worker reports it as modified or there is no
            // multi-trip info. Otherwise the applied state stays as it was, although the cursor
            // and counters are still reset below.
            if (result.modified || result.currMultiTripInfo == null)
            {
                // This must be evaluated before CopyPrms overwrites _currPrms. Position is
                // restored only for the same device and when SourceInfo.CanRestorePosition accepts
                // the move from the old source to the new one.
                bool restorePosition = _currPrms.deviceGuid == result.deviceGuid && SourceInfo.CanRestorePosition(_currPrms.sourceInfo, result.sourceInfo);

                HandlerThreadPrms.CopyPrms(result, _currPrms);

                lock (_lockObject)
                {
                    neededSourceInfoArray = null;
                    neededRouteInfoArray = null;
                }

                currArrays = result.arrays;

                SharerInfo[] sharersInfo = result.arrays.sharersInfo;

                // When the worker gave no sharer info but a splitter index is in use, the sharers
                // are rebuilt from the group compute settings of the device. If the flag array
                // matches the sharer count, only flagged sharers are taken; otherwise all of them
                // are. For example, flags {true, false, true} over three sharers select sharers 0
                // and 2.
                if (sharersInfo == null && _currPrms.splittersIndex >= 0)
                {
                    IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.MdlComputeSettings, ElementType.Group, _currPrms.deviceGuid, InheritType.CurrentAndBelow);

                    if (settings != null && settings.Length >= 1)
                    {
                        GrpDevIndSettings grpDevIndSettings = settings[0] as GrpDevIndSettings;

                        if (grpDevIndSettings != null && grpDevIndSettings.sharers != null)
                        {
                            List<TripSharer> sharersList = new List<TripSharer>();

                            if (_currPrms.splitTripsArray != null && _currPrms.splitTripsArray.Length == grpDevIndSettings.sharers.Length)
                            {
                                for (int i = 0; i < _currPrms.splitTripsArray.Length; ++i)
                                    if (_currPrms.splitTripsArray[i])
                                        sharersList.Add(grpDevIndSettings.sharers[i]);
                            }
                            else
                                sharersList.AddRange(grpDevIndSettings.sharers);

                            sharersInfo = sharersList.Select(tsh => new SharerInfo(tsh.caption, tsh.width, tsh.color, tsh.visible)).ToArray();
                        }
                    }
                }

                bool outOfMemory = false;
                AreaCalcResult areaCalcResult = AreaCalcResult.ok;
                // The area result is derived only when the master online info reports an area
                // calculation error. The checks run in order: no area guids gives mapError, an
                // area creation error gives error, no implement gives noArea, an empty guid list
                // gives noMaps, and anything else gives ok.
                if (result.currMultiTripInfo != null && result.currMultiTripInfo.masterOnlineInfo != null)
                {
                    outOfMemory = result.currMultiTripInfo.masterOnlineInfo.outOfMemory;
                    if (result.currMultiTripInfo.masterOnlineInfo.areaCalcError)
                    {
                        if (result.areaGuidsArray == null)
                            areaCalcResult = AreaCalcResult.mapError;
                        else if (result.arrays.computeInfo.initInfo.geoFenceArrays.asAreasCreateError)
                            areaCalcResult = AreaCalcResult.error;
                        else if (result.arrays.implement == null)
                            areaCalcResult = AreaCalcResult.noArea;
                        else if (result.areaGuidsArray.Length == 0)
                            areaCalcResult = AreaCalcResult.noMaps;
                        else
                            areaCalcResult = AreaCalcResult.ok;
                    }
                }

                updateEntriesDataGrid(shellProvider, _currPrms.deviceGuid,
                    sharersInfo, outOfMemory, result.areaMode, areaCalcResult,
                    result.arrays, currArrays, restorePosition, updateDevicesChangedLocal, computeSettingsChangedLocal);

                // The bar buttons are enabled only when the applied result contains a trip.
                bool hasTrip = result.arrays.trip != null;
                firstBarButton.Enabled = hasTrip;
                barMenu.Enabled = hasTrip;
                refreshButton.Enabled = hasTrip;

                // Playback starts only when a BinFiles or SrvLoaders change asked for it, either
                // carried by this run or requested while it ran.
                if (canStartPlayingCounterLocal)
                    shellProvider.TripsSelector.PlayerStart(true);
            }

            updateMouseCursor(Cursors.Default);

            // All pending requests have now been served by this result, so the counters start
            // again from zero.
            updateDevicesChangedCounter = computeSettingsChangedCounter = canStartPlayingCounter = 0;
        }

        /// <summary>
        /// The GetCurrentGroupOrDevice overloads report the device of the last applied result, not
        /// the one a run in progress is computing.
        /// </summary>
        Guid GarraTix.UI.ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return _currPrms.deviceGuid;
        }

        Guid GarraTix.UI.ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            geoFenceInfo = currArrays != null && currArrays.computeInfo != null ? currArrays.computeInfo.groupsAndElements : null;
            visibleGFTables = currArrays != null && currArrays.computeInfo != null ? currArrays.computeInfo.checkBoxGuids : null;

            return _currPrms.deviceGuid;
        }

        Guid GarraTix.UI.ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider, out SourceInfo sourceInfo)
        {
            sourceInfo = _currPrms.sourceInfo;
            return _currPrms.deviceGuid;
        }

        /// <summary>
        /// Selected device, bin file, server loader, count graph, compute and full init changes are
        /// honoured only when they come from the module chosen in the panel. Active module and time
        /// zone changes always trigger a refresh. Bin files and loaders also request playback;
        /// other change types are ignored.
        /// </summary>
        public override void InvalidSources(GarraTix.IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            switch (changeType)
            {
                case SourceChangeType.SelectedDevice:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, false);
                    break;
                case SourceChangeType.ChangeActiveModule:
                case SourceChangeType.RefreshActiveModule:
                    recreateThread(shellProvider, false, false, false);
                    break;
                case SourceChangeType.BinFiles:
                case SourceChangeType.SrvLoaders:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, true);
                    break;
                case SourceChangeType.CountGraph:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, false);
                    break;
                case SourceChangeType.ComputeSettings:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, true, false);
                    break;
                case SourceChangeType.FullInitInfo:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, true, false, false);
                    break;
                case SourceChangeType.TimeZone:
                    recreateThread(shellProvider, false, false, false);
                    break;
            }
        }

        /// <summary>
        /// Returns two empty arrays rather than null when no result with master online info has
        /// been applied.
        /// </summary>
        Tuple<SourceInfo[], SourceInfo[]> GarraTix.UI.ITripsSelector.GetSourceInfoArray(GarraTix.UI.IZennoDor shellProvider)
        {
            if (_currPrms.currMultiTripInfo == null || _currPrms.currMultiTripInfo.masterOnlineInfo == null)
                return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);

            return new Tuple<SourceInfo[], SourceInfo[]>(_currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray, _currPrms.currMultiTripInfo.masterOnlineInfo.routeInfoArray);
        }

        DevPrmsGroupInfo[] GarraTix.UI.ITripsSelector.GetDevPrmsGroupInfoArray(GarraTix.UI.IZennoDor shellProvider, DevPrmsType devPrmsType, ImagesSize imagesSize)
        {
            return shellProvider.TripsSelector.GetDevPrmsGroupInfoArray(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, devPrmsType, imagesSize);
        }

        DevPrmsRouteInfo[] GarraTix.UI.ITripsSelector.GetDevPrmsRouteInfoArray(GarraTix.UI.IZennoDor shellProvider)
        {
            return shellProvider.TripsSelector.GetDevPrmsRouteInfoArray(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid);
        }

        void GarraTix.UI.ITripsSelector.SetDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, DevPrmsRouteInfo[] routes)
        {
            shellProvider.TripsSelector.SetDevPrmsRoutes(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, routes);
        }

        void GarraTix.UI.ITripsSelector.DeleteDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, Guid[] routeGuids)
        {
            shellProvider.TripsSelector.DeleteDevPrmsRoutes(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, routeGuids);
        }

        OnlineInfo GarraTix.UI.ITripsSelector.GetDataArrays(DataArrays arrays)
        {
            DataArrays.copy(currArrays, arrays);

            return _currPrms.currMultiTripInfo != null ? _currPrms.currMultiTripInfo.masterOnlineInfo : null;
        }

        DevPrmsGroupChartInfo[] GarraTix.UI.ITripsSelector.GetCharts()
        {
            return currArrays != null ? currArrays.tabularPrmsGroupChartInfoArray : null;
        }

        /// <summary>
        /// The full span runs from the first to the last sample. It is widened by the earliest
        /// point of the first trip's multi-trip tracks and the latest point of the last trip's
        /// tracks. For any other type, the focused trip's span is used, widened by each of its
        /// multi-trip tracks.
        /// </summary>
        ReportTimeSpanAndZone GarraTix.UI.ITripsSelector.GetCurrentTimeSpanAndZone(GarraTix.UI.IZennoDor shellProvider, TimeSpanType type)
        {
            if (currArrays == null)
                return null;

            DateTime[] udt = currArrays.udt;

            if (udt == null || udt.Length == 0)
                return null;

            if (type == TimeSpanType.full)
            {
                DateTime minUdt = udt.First();
                DateTime maxUdt = udt.Last();

                if (currArrays.tripsInfo != null)
                {
                    Dictionary<Guid, TripInfo> firstMultiTripInfo = currArrays.tripsInfo.First().multiTripInfo;

                    if (firstMultiTripInfo != null)
                    {
                        foreach (DateTime firstUdt in firstMultiTripInfo.Select(_ => _.Value.trackPoints).Where(_ => _ != null).Select(_ => _.First().udt))
                        {
                            if (minUdt > firstUdt)
                                minUdt = firstUdt;
                        }
                    }

                    Dictionary<Guid, TripInfo> lastMultiTripInfo = currArrays.tripsInfo.Last().multiTripInfo;

                    if (lastMultiTripInfo != null)
                    {
                        foreach (DateTime lastUdt in lastMultiTripInfo.Select(_ => _.Value.trackPoints).Where(_ => _ != null).Select(_ => _.Last().udt))
                        {
                            if (maxUdt < lastUdt)
                                maxUdt = lastUdt;
                        }
                    }
                }

                return new ReportTimeSpanAndZone(minUdt, maxUdt, currArrays);
            }

            SharedTripInfo sharedTripInfo = getSharedTripInfo();

            if (sharedTripInfo == null)
                return null;

            DateTime minDateTime = sharedTripInfo.timeSpan.startDateTime;
            DateTime maxDateTime = sharedTripInfo.timeSpan.endDateTime;

            if (sharedTripInfo.multiTripInfo != null)
            {
                foreach (TrackPoint[] tp in sharedTripInfo.multiTripInfo.Select(_ => _.Value.trackPoints).Where(_ => _ != null))
                {
                    DateTime firstUdt = tp.First().udt;

                    if (minDateTime > firstUdt)
                        minDateTime = firstUdt;

                    DateTime lastUdt = tp.Last().udt;

                    if (maxDateTime < lastUdt)
                        maxDateTime = lastUdt;
                }
            }

            return new ReportTimeSpanAndZone(minDateTime, maxDateTime, currArrays);
        }

        TripInfo GarraTix.UI.ITripsSelector.GetCurrentTripInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            SharedTripInfo sharedTripInfo = getSharedTripInfo();

            return sharedTripInfo != null ? sharedTripInfo.rangeInfo : null;
        }

        Dictionary<Guid, TripInfo> GarraTix.UI.ITripsSelector.GetCurrentMultiTripInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            SharedTripInfo sharedTripInfo = getSharedTripInfo();

            return sharedTripInfo != null ? sharedTripInfo.multiTripInfo : null;
        }

        /// <summary>
        /// Maps the configured start position to a PositionType. For current, the end of the last
        /// trip decides: within the last hour of UTC now gives basedOnLast, anything older gives
        /// basedOnFirst. With no trips the result is basedOnLast.
        /// </summary>
        PositionType GarraTix.UI.ITripsSelector.GetStartPosition(GarraTix.UI.IZennoDor shellProvider)
        {
            ModIndSettings.Position position = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.MdlIndSettings, ElementType.Module, Guid.Empty, InheritType.CurrentAndBelow)[0]).startPosition;

            switch (position)
            {
                case ModIndSettings.Position.start:
                    return PositionType.basedOnFirst;
                case ModIndSettings.Position.middle:
                    return PositionType.basedOnFirst;
                case ModIndSettings.Position.end:
                    return PositionType.basedOnLast;
                case ModIndSettings.Position.current:
                    {
                        if (currArrays != null && currArrays.tripsInfo != null && currArrays.tripsInfo.Length != 0)
                        {
                            // The tick count is copied into an Unspecified DateTime so
                            // TimeZoneInfo can read it as local time in the data's zone.
                            DateTime currentUDT = new DateTime(currArrays.tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks, DateTimeKind.Unspecified);

                            // A time that falls in a clock-forward gap cannot be converted, so it
                            // is moved to one second before the start of its hour. For example,
                            // 02:30 in a gap from 02:00 becomes 01:59:59.
                            if (currArrays.computeInfo.initInfo.timeZoneInfo.IsInvalidTime(currentUDT))
                            {
                                DateTime hourStart = currentUDT.Date;
                                hourStart = hourStart.AddHours(currentUDT.Hour);
                                currentUDT = hourStart.AddSeconds(-1);
                            }

                            currentUDT = TimeZoneInfo.ConvertTimeToUtc(currentUDT, currArrays.computeInfo.initInfo.timeZoneInfo);

                            DateTime utcNow = DateTime.UtcNow;
                            if (utcNow.AddHours(-1) < currentUDT)
                                return PositionType.basedOnLast;
                            else
                                return PositionType.basedOnFirst;
                        }

                        return PositionType.basedOnLast;
                    }
                default:
                    return PositionType.basedOnLast;
            }
        }

        /// <summary>
        /// Interpolates linearly between the sample found for the distance and the next sample. For
        /// example, run values 10 and 20, with 60 s between their times, give 30 s after the first
        /// time for a distance of 15. The last sample returns its own time. Two samples with equal
        /// run values give DateTime.MinValue.
        /// </summary>
        DateTime GarraTix.UI.ITripsSelector.GetDateTimeByDist(GarraTix.UI.IZennoDor shellProvider, double dist, PositionType startPosition)
        {
            if (currArrays == null || currArrays.udt == null || currArrays.run == null)
                return DateTime.MinValue;

            int index = OtherExtenders.getIndexByDist(currArrays.run, dist, PositionType.basedOnLast);
            if (index == currArrays.udt.Length - 1)
                return currArrays.udt[index];

            int nextIndex = index + 1;
            double runIncr = currArrays.run[nextIndex] - currArrays.run[index];
            if (runIncr == 0)
                return DateTime.MinValue;

            double distIncr = dist - currArrays.run[index];
            TimeSpan udtIncr = currArrays.udt[nextIndex] - currArrays.udt[index];
            double totalMilliseconds = udtIncr.TotalMilliseconds;
            double incrMilliseconds = distIncr * totalMilliseconds / runIncr;

            return currArrays.udt[index].AddMilliseconds(incrMilliseconds);
        }

        /// <summary>
        /// The reverse interpolation from time to distance. For example, 30 s into a 60 s gap
        /// between run values 10 and 20 gives 15. The last sample returns its own run value, and a
        /// zero time gap returns the run value at the found index.
        /// </summary>
        double GarraTix.UI.ITripsSelector.GetDistByDateTime(GarraTix.UI.IZennoDor shellProvider, DateTime time, PositionType startPosition)
        {
            if (currArrays == null || currArrays.udt == null || currArrays.run == null)
                return 0;

            int index = OtherExtenders.getIndexByDateTime(currArrays.udt, time, PositionType.basedOnLast);
            if (index == currArrays.run.Length - 1)
                return currArrays.run[index];

            int nextIndex = index + 1;
            TimeSpan udtIncr = currArrays.udt[nextIndex] - currArrays.udt[index];
            double totalMilliseconds = udtIncr.TotalMilliseconds;
            if (totalMilliseconds == 0)
                return currArrays.run[index];

            TimeSpan distIncr = time - currArrays.udt[index];
            double runIncr = currArrays.run[nextIndex] - currArrays.run[index];
            double incrDist = distIncr.TotalMilliseconds * runIncr / totalMilliseconds;

            return currArrays.run[index] + incrDist;
        }

        /// <summary>
        /// The tabular arrays are laid out per parameter from its creationIndex: the values at
        /// creationIndex, the update types at +1 and the stage indexes at +5. Stages are used only
        /// for variable parameters that have statuses and do not return dates.
        /// </summary>
        GraphArrays GarraTix.UI.ITripsSelector.GetCurrentTripGraph(GarraTix.UI.IZennoDor shellProvider, string seriesName, AbscissType abscissType)
        {
            if (currArrays == null || currArrays.udt == null)
                return null;

            if (!currArrays.udt.Any() || currArrays.udt[0] == DateTime.MinValue)
                return null;

            DevPrmInfo prmInfo = DevPrmsGroupInfo.getPrmInfoByName(seriesName, currArrays, out DevPrmsGroupInfo _);
            if (prmInfo == null || prmInfo.creationIndex < 0)
                return null;

            SharedTripInfo sharedTripInfo = getSharedTripInfo();

            if (sharedTripInfo == null)
                return null;

            Array[] tabular = currArrays.tabular;
            ValueUpdateType[] prmUpdTypes = tabular[prmInfo.creationIndex + 1] as ValueUpdateType[];
            int[] stageIndexes = prmInfo.hasStatuses && prmInfo.type == DeviceParameterType.variable && prmInfo.returnType != ReturnType.dateTime ? tabular[prmInfo.creationIndex + 5] as int[] : null;
            Array prmVals = tabular[prmInfo.creationIndex];
            StatusStage[] arrayStages = stageIndexes != null ? getStagesByOrdinateName(sharedTripInfo, seriesName) : null;
            string[] firstPrmVals = arrayStages != null ? new string[stageIndexes.Length] : null;

            // The abscissa is either the sample time or the run distance. Distance needs a run
            // array, and any other abscissa type returns null.
            if (abscissType == AbscissType.TimeStampProgressivo)
            {
                return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt, prmUpdTypes,
                    stageIndexes, firstPrmVals, arrayStages, prmVals, prmInfo.returnType,
                    currArrays.udt, ReturnType.dateTime, prmInfo.maxLineDur);
            }
            else if (abscissType == AbscissType.Progressive)
            {
                if (currArrays.run == null)
                    return null;
                else
                {
                    return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt, prmUpdTypes,
                        stageIndexes, firstPrmVals, arrayStages, prmVals, prmInfo.returnType,
                        currArrays.run, ReturnType.doubleFloatPoint, prmInfo.maxLineDur);
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Plots one parameter against another. Both names must resolve to parameters with a
        /// creation index. Stage colouring is taken from the abscissa parameter, which also
        /// excludes xyData returns.
        /// </summary>
        GraphArrays GarraTix.UI.ITripsSelector.GetCurrentTripGraph(GarraTix.UI.IZennoDor shellProvider, string abscissFieldName, string coordinateFieldName)
        {
            DevPrmInfo abscissPrmInfo = DevPrmsGroupInfo.getPrmInfoByName(abscissFieldName, currArrays, out DevPrmsGroupInfo prmsGroupInfo);
            if (abscissPrmInfo == null || abscissPrmInfo.creationIndex < 0)
                return null;

            DevPrmInfo ordinatesPrmInfo = DevPrmsGroupInfo.getPrmInfoByName(coordinateFieldName, currArrays, out prmsGroupInfo);
            if (ordinatesPrmInfo == null || ordinatesPrmInfo.creationIndex < 0)
                return null;

            SharedTripInfo sharedTripInfo = getSharedTripInfo();

            if (sharedTripInfo == null)
                return null;

            Array[] tabular = currArrays.tabular;
            int[] stageIndexes = abscissPrmInfo.hasStatuses && abscissPrmInfo.type == DeviceParameterType.variable && abscissPrmInfo.returnType != ReturnType.dateTime && abscissPrmInfo.returnType != ReturnType.xyData ? tabular[abscissPrmInfo.creationIndex + 5] as int[] : null;
            StatusStage[] arrayStages = stageIndexes != null ? getStagesByOrdinateName(sharedTripInfo, abscissFieldName) : null;
            string[] firstPrmVals = arrayStages != null ? new string[stageIndexes.Length] : null;

            return getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos, currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt, tabular[abscissPrmInfo.creationIndex + 1] as ValueUpdateType[],
                stageIndexes, firstPrmVals, arrayStages, tabular[abscissPrmInfo.creationIndex], abscissPrmInfo.returnType,
                tabular[ordinatesPrmInfo.creationIndex], ordinatesPrmInfo.returnType, abscissPrmInfo.maxLineDur);
        }

        /// <summary>
        /// When the caller passes no object, a temporary one is created through
        /// CreateAga2Obj(false) and disposed after the lookup; an object passed in is used as is
        /// and left open. The range and status overloads below follow the same pattern.
        /// </summary>
        SortedDictionary<string, object> GarraTix.UI.ITripsSelector.GetParams(GarraTix.UI.IZennoDor shellProvider, DateTime udt, bool forFilter, IDisposable aga2Obj)
        {
            if (aga2Obj == null)
            {
                using (IDisposable _temp = shellProvider.CreateAga2Obj(false))
                    return _GetParams(shellProvider, udt, forFilter, _temp);
            }
            else
                return _GetParams(shellProvider, udt, forFilter, aga2Obj);
        }

        SortedDictionary<string, object> GarraTix.UI.ITripsSelector.GetMultitripParams(GarraTix.UI.IZennoDor shellProvider, DateTime udt, TrackPoint[] multitripTps, bool forFilter)
        {
            return _GetMultitripParams(udt, forFilter, multitripTps);
        }

        /// <summary>
        /// Samples every tabular parameter at udt and keys each value by name plus addValueType.
        /// Parameters whose value comes back null are left out. For filtering every parameter is
        /// read as Standard kind. SortedDictionary.Add throws if two parameters produce the same
        /// key.
        /// </summary>
        private SortedDictionary<string, object> _GetParams(GarraTix.UI.IZennoDor shellProvider, DateTime udt, bool forFilter, IDisposable aga2Obj)
        {
            if (currArrays == null)
                return null;

            if (currArrays.tabularPrmsGroupInfoArray == null)
                return null;

            DateTime[] udts = currArrays.udt;
            if (udts == null || udts.Length == 0)
                return null;

            Array[] values = currArrays.tabular;
            if (values == null || values.Length == 0)
                return null;

            AddressDisplayPriority addrDisplayPriority = AddressDisplayPriority.StartFinish;
            bool addDistanceToAddress = false;

            if (currArrays != null)
            {
                if (currArrays.computeInfo != null)
                {
                    addrDisplayPriority = currArrays.computeInfo.addrDisplayPriority;
                    addDistanceToAddress = currArrays.computeInfo.addDistanceToAddress;
                }
            }

            // indexFirst is the sample found for udt. If that sample is earlier than udt and not
            // the last one, indexLast moves to the next sample, so the pair brackets udt for the
            // per-kind value logic.
            int indexFirst = OtherExtenders.getIndexByDateTime(udts, udt), indexLast = indexFirst;
            if (udts[indexLast] < udt && indexLast < udts.Length - 1)
                ++indexLast;

            var result = new SortedDictionary<string, object>();

            foreach (var prmsGroup in currArrays.tabularPrmsGroupInfoArray)
            {
                if (prmsGroup is DevPrmInfo)
                {
                    DevPrmInfo devPrmInfo = (DevPrmInfo)prmsGroup;
                    bool isStatus = false;
                    DevSwitchPrmStatusInfo[] statuses = null;
                    object prmInfoValue = _GetParamValue(shellProvider, addrDisplayPriority, addDistanceToAddress, aga2Obj, devPrmInfo, forFilter ? DeviceParameterKind.Standard : devPrmInfo.kind, values, currArrays.valArrays, currArrays.computeInfo.initInfo.gfArray, indexFirst, indexLast, udts, udt, ref isStatus, ref statuses);

                    if (prmInfoValue != null)
                        result.Add(devPrmInfo.name + "" + devPrmInfo.addValueType.ToString(), prmInfoValue);
                }
                else
                {
                    foreach (DevPrmInfo prmInfo in prmsGroup.devPrmInfoArray)
                    {
                        bool isStatus = false;
                        DevSwitchPrmStatusInfo[] statuses = null;
                        object prmInfoValue = _GetParamValue(shellProvider, addrDisplayPriority, addDistanceToAddress, aga2Obj, prmInfo, forFilter ? DeviceParameterKind.Standard : prmInfo.kind, values, currArrays.valArrays, currArrays.computeInfo.initInfo.gfArray, indexFirst, indexLast, udts, udt, ref isStatus, ref statuses);

                        if (prmInfoValue != null)
                            result.Add(prmInfo.name + "" + prmInfo.addValueType.ToString(), prmInfoValue);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same key scheme as _GetParams, but the values come from the given track points. Only the
        /// names handled by the single-point overload produce values; all other parameters are
        /// omitted.
        /// </summary>
        private SortedDictionary<string, object> _GetMultitripParams(DateTime udt, bool forFilter, TrackPoint[] multitripTps)
        {
            if (currArrays == null)
                return null;

            TrackPoint[] trackPoints = multitripTps;
            if (trackPoints == null || trackPoints.Length == 0)
                return null;

            DevPrmsGroupInfo[] tabular = currArrays.tabularPrmsGroupInfoArray;
            if (tabular == null)
                return null;

            int indexFirst = OtherExtenders.getIndexByDateTime(multitripTps, udt), indexLast = indexFirst;
            if (trackPoints[indexLast].udt < udt && indexLast < multitripTps.Length - 1)
                ++indexLast;

            var result = new SortedDictionary<string, object>();

            foreach (var prmsGroup in tabular)
            {
                if (prmsGroup is DevPrmInfo)
                {
                    DevPrmInfo devPrmInfo = (DevPrmInfo)prmsGroup;
                    object prmInfoValue = _GetMultidevParamValue(devPrmInfo, forFilter ? DeviceParameterKind.Standard : devPrmInfo.kind, trackPoints, indexFirst, indexLast, udt, currArrays.computeInfo.initInfo.timeZoneInfo);

                    if (prmInfoValue != null)
                        result.Add(devPrmInfo.name + "" + devPrmInfo.addValueType.ToString(), prmInfoValue);
                }
                else
                {
                    foreach (DevPrmInfo prmInfo in prmsGroup.devPrmInfoArray)
                    {
                        object prmInfoValue = _GetMultidevParamValue(prmInfo, forFilter ? DeviceParameterKind.Standard : prmInfo.kind, trackPoints, indexFirst, indexLast, udt, currArrays.computeInfo.initInfo.timeZoneInfo);

                        if (prmInfoValue != null)
                            result.Add(prmInfo.name + "" + prmInfo.addValueType.ToString(), prmInfoValue);
                    }
                }
            }

            return result;
        }

        Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GarraTix.UI.ITripsSelector.GetParams(GarraTix.UI.IZennoDor shellProvider, DateTime startUdt, DateTime endUdt, bool forFilter, IDisposable aga2Obj)
        {
            if (aga2Obj == null)
            {
                using (IDisposable _temp = shellProvider.CreateAga2Obj(false))
                    return _GetParamsInRange(shellProvider, startUdt, endUdt, forFilter, _temp);
            }
            else
                return _GetParamsInRange(shellProvider, startUdt, endUdt, forFilter, aga2Obj);
        }

        SortedDictionary<string, DevSwitchPrmStatusInfo> GarraTix.UI.ITripsSelector.GetStatuses(GarraTix.UI.IZennoDor shellProvider, DateTime udt, bool forFilter, IDisposable aga2Obj)
        {
            if (aga2Obj == null)
            {
                using (IDisposable _temp = shellProvider.CreateAga2Obj(false))
                    return _GetStatuses(shellProvider, udt, forFilter, _temp);
            }
            else
                return _GetStatuses(shellProvider, udt, forFilter, aga2Obj);
        }

        /// <summary>
        /// Finds the source file that the samples around udt came from. The source index is the
        /// fileID shifted right by 24 bits, minus one. For example, 0x02000005 gives index 1. When
        /// the two bracketing samples come from different sources, the answer is null.
        /// </summary>
        SourceInfo GarraTix.UI.ITripsSelector.GetSourceInfo(GarraTix.UI.IZennoDor shellProvider, DateTime udt)
        {
            if (_currPrms.currMultiTripInfo == null || _currPrms.currMultiTripInfo.masterOnlineInfo == null || _currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray == null)
                return null;

            if (currArrays == null || currArrays.tabularPrmsGroupInfoArray == null)
                return null;

            DateTime[] udts = currArrays.udt;
            if (udts == null || udts.Length == 0)
                return null;

            int[] filePelriMex = currArrays.fileID;
            if (filePelriMex == null || filePelriMex.Length == 0)
                return null;

            int indexFirst = OtherExtenders.getIndexByDateTime(udts, udt), indexLast = indexFirst;
            if (udts[indexLast] < udt && indexLast < udts.Length - 1)
                ++indexLast;

            int sourceIndex = (filePelriMex[indexFirst] >> 24) - 1;
            int lastSourceIndex = (filePelriMex[indexLast] >> 24) - 1;

            if (sourceIndex != lastSourceIndex)
                return null;

            return _currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray[sourceIndex];
        }

        Guid[] GarraTix.UI.ITripsSelector.GetSelectedGeoFences(GarraTix.UI.IZennoDor shellProvider)
        {
            return shellProvider.TripsSelector.GetSelectedGeoFences();
        }

        /// <summary>
        /// Standard, StandardOptional and Optional kinds pass the two bracketing values, with their
        /// times, to the ArrayOperations routine for the parameter's return type, using a
        /// two-element array of that type. First kinds take the earlier point, Second kinds the
        /// later one, and other kinds give null.
        /// </summary>
        private static object _GetMultidevParamValue(DevPrmInfo devPrmInfo, DeviceParameterKind prmKind, TrackPoint[] tps, int indexFirst, int indexLast, DateTime udt, TimeZoneInfo timeZoneInfo)
        {
            switch (prmKind)
            {
                case DeviceParameterKind.Standard:
                case DeviceParameterKind.StandardOptional:
                case DeviceParameterKind.Optional:
                    {
                        object startValue = _GetMultidevParamValue(devPrmInfo, tps[indexFirst], timeZoneInfo);
                        if (startValue == null)
                            return null;

                        object endValue = _GetMultidevParamValue(devPrmInfo, tps[indexLast], timeZoneInfo);
                        if (endValue == null)
                            return null;

                        int arrayReturnTypeValue = (int)devPrmInfo.returnType;
                        Array prmValues = Array.CreateInstance(DevPrmInfo.returnTypes[arrayReturnTypeValue], 2);

                        ArrayOperations.set[arrayReturnTypeValue](prmValues, startValue, 0);
                        ArrayOperations.set[arrayReturnTypeValue](prmValues, endValue, 1);

                        return ArrayOperations.smootherInProp[arrayReturnTypeValue](prmValues, 0, 1, new DateTime[] { tps[indexFirst].udt, tps[indexLast].udt }, udt);
                    }
                case DeviceParameterKind.Second:
                case DeviceParameterKind.LatitudeInSecond:
                    return _GetMultidevParamValue(devPrmInfo, tps[indexLast], timeZoneInfo);
                case DeviceParameterKind.First:
                case DeviceParameterKind.LatitudeInFirst:
                    return _GetMultidevParamValue(devPrmInfo, tps[indexFirst], timeZoneInfo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only latitude, longitude, altitude, time and speed are read from a track point. Time is
        /// converted from UTC into the data's time zone, and any other name gives null.
        /// </summary>
        private static object _GetMultidevParamValue(DevPrmInfo devPrmInfo, TrackPoint tp, TimeZoneInfo timeZoneInfo)
        {
            string seriesCaption = devPrmInfo.name;

            if (seriesCaption == GpsTags.latitude)
                return tp.coordinates.latitude;
            else if (seriesCaption == GpsTags.longitude)
                return tp.coordinates.longitude;
            else if (seriesCaption == GpsTags.altitude)
                return tp.coordinates.altitude;
            else if (seriesCaption == GpsTags.time)
                return TimeZoneInfo.ConvertTimeFromUtc(tp.udt, timeZoneInfo);
            else if (seriesCaption == GpsTags.speed)
                return tp.speed;

            return null;
        }

        /// <summary>
        /// Builds the device selector items sorted by ModuleInfo.Compare. Neighbours with the same
        /// caption, ignoring case, get " - " and the module name appended so they can be told
        /// apart. Devices without module info are skipped. currIndex becomes the position of
        /// currName in the returned list and is left unchanged when that name is absent.
        /// </summary>
        public static LookUpEditItem[] getSelectorItems(GarraTix.UI.IZennoDor shellProvider, string currName, ref int currIndex)
        {
            Guid[] devicesGuid = shellProvider.TripsSelector.GetDeviceSelectorGuidArray();

            if (devicesGuid == null)
                return new LookUpEditItem[0];

            int modulesCount = devicesGuid.Length;
            ModuleInfo[] modulesInfoArray = new ModuleInfo[modulesCount];

            for (int i = 0; i < modulesCount; ++i)
                modulesInfoArray[i] = shellProvider.GetModuleInfo(devicesGuid[i]);

            //Order by modules caption
            for (int i = 0; i < modulesCount - 1; ++i)
            {
                for (int j = i + 1; j < modulesCount; ++j)
                {
                    // The guid array is swapped together with the info array so each guid stays
                    // paired with its module info after sorting.
                    if (ModuleInfo.Compare(modulesInfoArray[i], modulesInfoArray[j]) > 0)
                    {
                        Guid tempG = devicesGuid[i];
                        ModuleInfo tempI = modulesInfoArray[i];

                        devicesGuid[i] = devicesGuid[j];
                        modulesInfoArray[i] = modulesInfoArray[j];

                        devicesGuid[j] = tempG;
                        modulesInfoArray[j] = tempI;
                    }
                }
            }

            bool[] addFilePath = new bool[modulesCount];

            //Search for neighbouring modules with alike captions
            for (int i = 0, j = 1; j < modulesCount; ++i, ++j)
                if (string.Compare(modulesInfoArray[i] != null ? modulesInfoArray[i].Caption : null, modulesInfoArray[j] != null ? modulesInfoArray[j].Caption : null, true) == 0)
                    addFilePath[j] = addFilePath[i] = true;

            List<LookUpEditItem> deviceSelectorMcTab = new List<LookUpEditItem>(modulesCount);

            //Build List according to the Info
            for (int i = 0; i < modulesCount; ++i)
            {
                ModuleInfo deviceInfo = modulesInfoArray[i];

                if (deviceInfo == null)
                    continue;

                string caption = deviceInfo.Caption;

                if (addFilePath[i])
                    caption += " - " + deviceInfo.Name;

                if (deviceInfo.Name == currName)
                    currIndex = deviceSelectorMcTab.Count;

                deviceSelectorMcTab.Add(new LookUpEditItem(devicesGuid[i], caption));
            }

            return deviceSelectorMcTab.ToArray();
        }

        /// <summary>
        /// Compares everything that defines a run except the change counters: module, device,
        /// source, time span, splitter index, the splitter flag array, slave and area guid arrays,
        /// and area mode. Flags use arraysEqual, and the guid arrays use arraysEquivalent.
        /// </summary>
        public bool HandlerThreadPrmsCompare(HandlerThreadPrms prms1, HandlerThreadPrms prms2)
        {
            if (prms1.mainSelectorModuleGuid == prms2.mainSelectorModuleGuid)
            {
                if (prms1.deviceGuid == prms2.deviceGuid)
                {
                    if (SourceInfo.Equals(prms1.sourceInfo, prms2.sourceInfo))
                    {
                        if (prms1.reportTimeSpan == prms2.reportTimeSpan &&
                            prms1.splittersIndex == prms2.splittersIndex &&
                            arraysEqual<bool>(prms1.splitTripsArray, prms2.splitTripsArray) &&
                            arraysEquivalent<Guid>(prms1.slaveGuidsArray, prms2.slaveGuidsArray)
                            && arraysEquivalent<Guid>(prms1.areaGuidsArray, prms2.areaGuidsArray))
                        {
                            return prms1.areaMode == prms2.areaMode;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Both arrays are set under the lock that recreateThread uses while reading them, so it
        /// never sees one updated without the other.
        /// </summary>
        protected void setNeededArrays(SourceInfo[] neededSourceInfoArray, SourceInfo[] neededRouteInfoArray)
        {
            lock (_lockObject)
            {
                this.neededSourceInfoArray = neededSourceInfoArray;
                this.neededRouteInfoArray = neededRouteInfoArray;
            }
        }
    }
}
