/*
 * Drives a trip-list panel from a background report computation. Settings, source and selection
 * events all go through recreateThread, which either starts a job through createThread or checks
 * whether the running job still matches the request and cancels it for a restart. Bw_DoWork asks
 * the shell's trips selector for report info. Bw_RunWorkerCompleted commits the result into
 * _currPrms and currArrays and pushes it to the panel through updateEntriesDataGrid. The
 * ITripsSelector members then answer queries from that committed state: parameter values at a
 * time, graphs, time spans and distance-to-time conversions. Most members need tripSelectorPanel,
 * which exists only after GetModuleControls is asked for COMMON_SETTINGS; before that they return
 * null, MinValue, -1 or empty defaults.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Modules.SchemeSelector;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IZennoDor = GarraTix.IZennoDor;
using ITripsSelector = GarraTix.UI.ITripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelector : ZennoDor.Modules.TripsSelector.TripsSelector, ITripsSelector,
        GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule, IBarItems
    {
        #region module props

        public event EventHandler BarItemsChanged;

        /// <summary>
        /// Set once Close runs. After that createThread starts no new job, and Bw_DoWork marks a
        /// cancelled job as Cancelled only while this flag is true.
        /// </summary>
        private bool closingSaved;
        /// <summary>
        /// Runs the report job. Its IsBusy state decides whether recreateThread starts a job or
        /// checks the running one. Bw_DoWork reads its CancellationToken, and Close detaches the
        /// progress and completion handlers from it.
        /// </summary>
        private readonly BackgroundWorkerWithToken bw;
        private TripsSelectorPanel tripSelectorPanel;
        /// <summary>
        /// Source and route arrays captured by createThread when a job starts. recreateThread
        /// compares them item by item with fresh arrays to tell whether the running job is stale,
        /// and Bw_RunWorkerCompleted resets both to empty arrays.
        /// </summary>
        private SourceInfo[] currSourceInfoArray;
        private SourceInfo[] currRouteInfoArray;
        /// <summary>
        /// Pending-change counters. recreateThread increments them once per request, createThread
        /// copies them into the job parameters, and they go back to zero after a job starts or its
        /// completion is handled. A value above zero means at least one such change arrived since
        /// the last reset.
        /// </summary>
        private int updateDevicesChangedCounter;
        private int computeSettingsChangedCounter;
        private int canStartPlayingCounter;
        /// <summary>
        /// Set by recreateThread just before it cancels a running job. Bw_RunWorkerCompleted then
        /// starts a new job instead of committing the result, and createThread clears the flag
        /// again.
        /// </summary>
        private bool restartRequested;
        /// <summary>
        /// Sources and routes the running report says it needs, delivered through the
        /// setNeededArrays callback. recreateThread reads them and the commit path clears them,
        /// always under neededArraysLock so the pair is replaced and read as a unit.
        /// </summary>
        private SourceInfo[] neededSourceInfoArray;
        private SourceInfo[] neededRouteInfoArray;
        private readonly object neededArraysLock;
        /// <summary>
        /// Bar items created in GetModuleBarItems. createThread disables them when there is nothing
        /// to show, and Bw_RunWorkerCompleted enables them only when a trip was produced.
        /// </summary>
        internal AGBarButton mainButton;
        internal AGBarMenu optionsMenu;
        internal AGBarCheck firstBarCheck;
        internal AGBarCheck secondBarCheck;
        internal AGBarCheck thirdBarCheck;
        internal AGBarButton extraButton;
        /// <summary>
        /// _workPrms describes the job last started, while _currPrms describes the result last
        /// committed to the panel. Most query members read _currPrms. createThread compares a new
        /// job with _currPrms to set viewSettingsChanged.
        /// </summary>
        protected readonly HandlerThreadPrms _workPrms;
        protected readonly HandlerThreadPrms _currPrms;
        /// <summary>
        /// Stays false until FireChanges sees SCHEME_LOADED on the directory; until then
        /// recreateThread ignores every request.
        /// </summary>
        protected bool schemeLoaded;
        /// <summary>
        /// The committed data arrays that every lookup by time, distance or parameter name reads.
        /// createThread sets it to null when no job parameters can be built.
        /// </summary>
        protected DataArrays currArrays;

        /// <summary>
        /// Server log notifications are accepted and ignored.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider,
            GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// The order matters. The flag is raised before cancelling, so a job ending now is reported
        /// as Cancelled and no new job is started. The completion and progress handlers are
        /// detached so a late result never touches a panel that is being closed.
        /// </summary>
        public override void Close(IZennoDor shellProvider)
        {
            base.Close(shellProvider);
            closingSaved = true;
            bw.ProgressChanged -= Bw_ProgressChanged;
            bw.RunWorkerCompleted -= Bw_RunWorkerCompleted;
            bw.CancelAsync();
            if (tripSelectorPanel == null) return;
            tripSelectorPanel.ReleaseSubscription();
            tripSelectorPanel.HideEditForm();
        }

        public void updateGridView(IZennoDor shellProvider)
        {
            if (tripSelectorPanel == null) return;
            tripSelectorPanel.updateGridView(shellProvider);
        }

        /// <summary>
        /// Asks the panel to remove stale groups. FireChanges calls this when a device change
        /// carries DELETED_NOTHING_SELECTED.
        /// </summary>
        public void ClearDictionaryFromDeletedTS()
        {
            if (tripSelectorPanel == null) return;
            tripSelectorPanel.RemoveStaleGroups();
        }

        public void updateSelectors(IZennoDor shellProvider)
        {
            if (tripSelectorPanel == null) return;
            tripSelectorPanel.RefreshSelector(shellProvider);
        }
        #endregion

        #region Module props
        /// <summary>
        /// Maps settings notifications to panel refreshes and job requests. Several branches can
        /// run for one call. For example, a RESTORE notification both refreshes the selectors and
        /// requests a new job with the devices flag set.
        /// </summary>
        public override void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            if (element == ElementType.DIRECTORY && types.HasFlag(SettingsType.SCHEME_LOADED))
            {
                schemeLoaded = true;
                recreateThread(shellProvider, true, false, false);
            }
            if (element == ElementType.DEVICE && types.HasFlag(SettingsType.DELETED_NOTHING_SELECTED))
                ClearDictionaryFromDeletedTS();
            if (element == ElementType.DIRECTORY && types.HasFlag(SettingsType.OPTIONS_SHEET))
                updateGridView(shellProvider);
            if (types.HasFlag(SettingsType.DEVICE_SELECTOR) || types.HasFlag(SettingsType.RESTORE))
                updateSelectors(shellProvider);
            if (element == ElementType.DEVICE && types.HasFlag(SettingsType.COMPUTE))
            {
                // A compute change on a device counts as a real compute change only when the
                // device's current COMPUTE settings differ from the previous ones. Without
                // previous settings it is taken as changed. Either way a job is requested with the
                // devices flag raised.
                var computeSettingsChanged = true;
                if (previousSettings != null)
                {
                    // Previous settings are looked up for the device the provider reports as
                    // current for this module's selector GUID.
                    var deviceGuid = ((ITripsSelectorProvider)baseShellProvider.TripsSelector)
                        .GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out var sourceInfo);
                    var prevSettings = previousSettings.getMyPrevSettings(SettingsType.COMPUTE, element, deviceGuid, InheritType.NONE);
                    computeSettingsChanged = !InstalledModuleExtenders.settingsEquals(
                        shellProvider.GetMySettings(SettingsType.COMPUTE, element, deviceGuid, InheritType.NONE),
                        prevSettings);
                }
                recreateThread(shellProvider, true, computeSettingsChanged, false);
            }
            if (types.HasFlag(SettingsType.RESTORE))
                recreateThread(shellProvider, true, false, false);
        }

        /// <summary>
        /// Only the panel's range start moves to the new time; the other arguments are not used
        /// here.
        /// </summary>
        void ITripsSelector.SetZeroEntry(GarraTix.UI.IZennoDor shellProvider, int uniqueId, DateTime newUdt, bool zoneWasChanged, bool dateTimeTextBox)
        {
            if (tripSelectorPanel != null)
                tripSelectorPanel.RangeStart = newUdt;
        }

        /// <summary>
        /// Positions the panel's row for the given time using the committed file IDs and times.
        /// Nothing happens until both arrays exist and are non-empty, or while there is no panel.
        /// </summary>
        void ITripsSelector.SetCurrentEntry(GarraTix.UI.IZennoDor shellProvider, int uniqueId, DateTime newUdt, bool panelZoneInfoTextBox, bool dateTimeTextBox)
        {
            var currArrays1 = currArrays;
            if (currArrays1 == null) return;
            var fileIDList = currArrays.fileID;
            if (fileIDList == null || fileIDList.Length == 0) return;
            var udtList = currArrays.udt;
            if (udtList == null || udtList.Length == 0) return;
            if (tripSelectorPanel != null)
                tripSelectorPanel.SyncRowToPosition(uniqueId, newUdt, fileIDList, udtList,
                    panelZoneInfoTextBox, dateTimeTextBox);
        }

        public SharedTripInfo getSharedTripInfo()
        {
            if (tripSelectorPanel == null) return null;
            return tripSelectorPanel.FocusedTrip;
        }

        /// <summary>
        /// Finds the parameter by name in the committed arrays and pairs it with the panel's stages
        /// for that name. Returns null when the name is unknown; the stages are null when there is
        /// no panel.
        /// </summary>
        StageDataArrays ITripsSelector.GetCurrentTripStages(string name)
        {
            var prmInfo = DevPrmsGroupInfo.getPrmInfoByName(name, currArrays, out var groupInfo);
            if (prmInfo == null) return null;
            var ordinateDataArrays = tripSelectorPanel != null ? tripSelectorPanel.GetRangeStages(name) : null;
            return new StageDataArrays(prmInfo, currArrays, ordinateDataArrays);
        }

        /// <summary>
        /// Reads values at the panel's current time through the overload that takes a time; returns
        /// null when there is no panel.
        /// </summary>
        SortedDictionary<string, object> ITripsSelector.GetParams
            (GarraTix.UI.IZennoDor shellProvider, bool computeField, IDisposable aga2Obj)
        {
            if (tripSelectorPanel != null)
                return ((ITripsSelector)this).GetParams(shellProvider, tripSelectorPanel.CurrentTime, computeField, aga2Obj);
            return null;
        }

        /// <summary>
        /// Stays true from the start of a job until its completion handler runs, including while a
        /// cancelled job winds down.
        /// </summary>
        bool ITripsSelector.TripsSelectorIsBusy(GarraTix.UI.IZennoDor shellProvider)
        {
            return bw.IsBusy;
        }

        SortedDictionary<string, DevSwitchPrmStatusInfo> ITripsSelector.GetStatuses
            (GarraTix.UI.IZennoDor shellProvider, bool computeField, IDisposable aga2Obj)
        {
            if (tripSelectorPanel != null)
                return ((ITripsSelector)this).GetStatuses(shellProvider, tripSelectorPanel.CurrentTime, computeField, aga2Obj);
            return null;
        }

        SourceInfo ITripsSelector.GetSourceInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripSelectorPanel != null)
                return ((ITripsSelector)this).GetSourceInfo(shellProvider, tripSelectorPanel.CurrentTime);
            return null;
        }

        DateTime ITripsSelector.GetZeroUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripSelectorPanel != null)
                return tripSelectorPanel.RangeStart;
            return DateTime.MinValue;
        }

        DateTime ITripsSelector.GetCurrentUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripSelectorPanel != null)
                return tripSelectorPanel.CurrentTime;
            return DateTime.MinValue;
        }

        int ITripsSelector.GetCurrentFileID(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripSelectorPanel != null)
                return tripSelectorPanel.CurrentFileId;
            return -1;
        }

        /// <summary>
        /// Returns the span between range start and current time, ordered earliest first. For
        /// example, a start of 12:00 and a current time of 11:30 give 11:30 to 12:00.
        /// </summary>
        ReportTimeSpan ITripsSelector.GetSelectedUDT(GarraTix.UI.IZennoDor shellProvider)
        {
            if (tripSelectorPanel == null) return ReportTimeSpan.Empty;
            if (tripSelectorPanel.RangeStart <= tripSelectorPanel.CurrentTime)
                return new ReportTimeSpan(tripSelectorPanel.RangeStart, tripSelectorPanel.CurrentTime);
            return new ReportTimeSpan(tripSelectorPanel.CurrentTime, tripSelectorPanel.RangeStart);
        }

        /// <summary>
        /// The panel's selected splitter ID serves as this module's selector GUID. The filters in
        /// InvalidSources compare sender GUIDs against it, so before the panel exists only
        /// Guid.Empty matches.
        /// </summary>
        public Guid mainSelectorModuleGuid()
        {
            if (tripSelectorPanel != null)
                return tripSelectorPanel.SelectedSplitterId;
            return Guid.Empty;
        }

        /// <summary>
        /// Pushes a committed result to the panel, then notifies the shell's trips selector. With
        /// newArrays null every per-trip argument is null, which empties the panel's trip state.
        /// The notification is sent even without a panel: COMPUTE_CHANGED when compute settings
        /// changed, DATA_UPDATED otherwise, with shellProvider.Guid as the sender.
        /// </summary>
        public void updateEntriesDataGrid(IZennoDor shellProvider, Guid currDeviceGuid, SharerInfo[] sharersInfo,
            bool outOfMemory, bool areaMode, AreaCalcResult areaCalcResult, DataArrays newArrays, DataArrays currArrays,
            bool restorePosition, bool updateDevicesChanged, bool computeSettingsChanged)
        {
            if (tripSelectorPanel != null)
            {
                // The start position comes from the first entry of the directory's individual
                // settings, so those settings must hold at least one ModIndSettings.
                var startPosition = ((ModIndSettings)shellProvider.GetMySettings(SettingsType.INDIVIDUAL_SETTINGS,
                    ElementType.DIRECTORY, default(Guid), InheritType.NONE)[0]).startPosition;
                if (newArrays != null)
                {
                    // Any part of computeInfo can be missing. The defaults then match the null
                    // branch: no geo-fence array, ZERO_ADDRESS_IN_FIRST and no distance added to
                    // addresses. The loader file names are projected into a string array, or null
                    // when there are no loaders.
                    var computeInfo = newArrays.computeInfo;
                    tripSelectorPanel.ApplyTripState(shellProvider, outOfMemory, areaMode, areaCalcResult,
                        newArrays.tripPrmsGroupInfoArray, currArrays, newArrays.valArrays,
                        computeInfo != null ? computeInfo.initInfo.gfArray : null,
                        computeInfo != null ? computeInfo.addrDisplayPriority : AddressDisplayPriority.ZERO_ADDRESS_IN_FIRST,
                        computeInfo != null && computeInfo.addDistanceToAddress,
                        currDeviceGuid, sharersInfo, newArrays.trip, newArrays.totalTrip, newArrays.tripsInfo,
                        newArrays.sharerIndexes, newArrays.sharer, newArrays.completedAreasByArea,
                        newArrays.completedAreasByDevice,
                        newArrays.loadersInfo != null ? newArrays.loadersInfo.Select(loader => loader.fileName).ToArray() : null,
                        restorePosition, startPosition, updateDevicesChanged | computeSettingsChanged, true);
                }
                else
                    tripSelectorPanel.ApplyTripState(shellProvider, outOfMemory, areaMode, areaCalcResult, null, currArrays,
                        null, null, AddressDisplayPriority.ZERO_ADDRESS_IN_FIRST, false, currDeviceGuid, sharersInfo,
                        null, null, null, null, null, null, null, null,
                        restorePosition, startPosition, updateDevicesChanged | computeSettingsChanged, true);
            }

            ((ITripsSelectorProvider)shellProvider.TripsSelector).InvalidSources(
                computeSettingsChanged ? SourceChangeType.COMPUTE_CHANGED : SourceChangeType.DATA_UPDATED,
                shellProvider.Guid, false, false, true);
        }

        /// <summary>
        /// The default cursor marks the idle state: the grouping item is hidden, and any other
        /// cursor shows it. The bottom panel is hidden in both cases, and Bw_ProgressChanged shows
        /// it again when area progress arrives.
        /// </summary>
        public void updateMouseCursor(Cursor cursor)
        {
            if (tripSelectorPanel == null) return;
            tripSelectorPanel.groupingEditItem.Visibility = cursor == Cursors.Default
                ? BarItemVisibility.Never
                : BarItemVisibility.Always;
            tripSelectorPanel.bottomPanel.Visible = false;
            tripSelectorPanel.Grid.Cursor = cursor;
        }

        /// <summary>
        /// Snapshots the panel's current selection into job parameters. In area mode the splitter
        /// index is -1 whatever is selected. Slave devices are collected only in multi-trip or area
        /// mode, and area GUIDs only when getAreaGuids finds a need. Returns null without a panel,
        /// which createThread treats as nothing to compute.
        /// </summary>
        public HandlerThreadPrms createHandlerThreadPrms(IZennoDor baseShellProvider, IZennoDor shellProvider,
            int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter, Guid deviceGuid,
            MultiTripInfo currMultiTripInfo, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            if (tripSelectorPanel == null) return null;
            var areaGuids = getAreaGuids(shellProvider, deviceGuid, tripSelectorPanel.SelectedSplitterIndex,
                tripSelectorPanel.SharerCheckStates, tripSelectorPanel.AreaModeEnabled);
            var slaveGuids = tripSelectorPanel.MultiTripsEnabled || tripSelectorPanel.AreaModeEnabled
                ? getSlaveGuids(shellProvider, deviceGuid)
                : null;
            // The parameters' mainSelectorModuleGuid is the panel's selected splitter ID, the same
            // value mainSelectorModuleGuid returns.
            return new HandlerThreadPrms((GarraTix.UI.IZennoDor)baseShellProvider,
                tripSelectorPanel.SelectedSplitterId, currMultiTripInfo, updateDevicesChangedCounter,
                computeSettingsChangedCounter, canStartPlayingCounter, deviceGuid, sourceInfo, reportTimeSpan,
                tripSelectorPanel.AreaModeEnabled ? -1 : tripSelectorPanel.SelectedSplitterIndex,
                tripSelectorPanel.SharerCheckStates, slaveGuids, areaGuids, tripSelectorPanel.AreaModeEnabled);
        }

        /// <summary>
        /// Returns every selected device except the main one, or null when the provider reports no
        /// selection.
        /// </summary>
        private static Guid[] getSlaveGuids(IZennoDor shellProvider, Guid deviceGuid)
        {
            var selectedDevices = ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedDSDevices();
            if (selectedDevices == null) return null;
            return selectedDevices.Where(guid => guid != deviceGuid).ToArray();
        }

        /// <summary>
        /// Selected geo-fences are fetched in area mode, or when any splitter for the device has
        /// type GEO_FENCES; otherwise the result is null. Every splitter returned is cast to
        /// CustomTripSharer for that test.
        /// </summary>
        private static Guid[] getAreaGuids(IZennoDor shellProvider, Guid deviceGuid, int splittersIndex,
            bool[] splitTripsArray, bool areaMode)
        {
            var splitters = getSplitters(shellProvider, deviceGuid, splittersIndex, splitTripsArray, null, ReportTimeSpan.Empty);
            if (!areaMode &&
                !splitters.Any(splitter => ((CustomTripSharer)splitter).type == TripSharerType.GEO_FENCES))
                return null;
            return ((ITripsSelectorProvider)shellProvider.TripsSelector).GetSelectedGeoFences();
        }

        /// <summary>
        /// The entry point for every recompute request. The counters record what changed. If no job
        /// is running, one starts at once and the counters are consumed. If a job is running, the
        /// parameters this request would use are rebuilt, and the job is kept only when they match
        /// the running job and its sources still cover what it needs. Otherwise restartRequested is
        /// set and the job is cancelled; the counters stay raised so the replacement job sees them.
        /// </summary>
        public void recreateThread(IZennoDor shellProvider, bool updateDevicesChanged, bool computeSettingsChanged, bool canStartPlaying)
        {
            if (!schemeLoaded) return;
            if (updateDevicesChanged) updateDevicesChangedCounter++;
            if (computeSettingsChanged) computeSettingsChangedCounter++;
            if (canStartPlaying) canStartPlayingCounter++;
            if (tripSelectorPanel != null)
            {
                var deviceGuid = ((ITripsSelectorProvider)baseShellProvider.TripsSelector)
                    .GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out var currSourceInfo);
                // Splitters are re-applied when the device differs from the one in the last
                // started job, or when any device or compute change is pending.
                if (deviceGuid != _workPrms.deviceGuid || updateDevicesChangedCounter > 0 || computeSettingsChangedCounter > 0)
                    tripSelectorPanel.ApplySplitters(_workPrms.deviceGuid, deviceGuid, computeSettingsChanged);
            }

            if (!bw.IsBusy)
            {
                createThread(shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter);
                updateDevicesChangedCounter = computeSettingsChangedCounter = canStartPlayingCounter = 0;
                return;
            }

            // A restart is the default; each check below can only clear it once the running job is
            // shown to still fit.
            var restart = true;
            lock (neededArraysLock)
            {
                // With no needed sources reported and no sources captured at start, there is
                // nothing to compare, so the job is restarted.
                if ((neededSourceInfoArray != null && neededSourceInfoArray.Length != 0) || currSourceInfoArray.Length != 0)
                {
                    var tripsSelectorProvider = (ITripsSelectorProvider)shellProvider.TripsSelector;
                    var deviceGuid = tripsSelectorProvider.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out var sourceInfo);
                    var reportTimeSpan = sourceInfo != null && sourceInfo.binFormatType == BinFormatType.BIN
                        ? tripsSelectorProvider.GetTimeSpan()
                        : ReportTimeSpan.Empty;
                    var prms = createHandlerThreadPrms(baseShellProvider, shellProvider, updateDevicesChangedCounter,
                        computeSettingsChangedCounter, canStartPlayingCounter, deviceGuid, _currPrms.currMultiTripInfo,
                        sourceInfo, reportTimeSpan);
                    // Only parameters equal by HandlerThreadPrmsCompare, with equal device and
                    // compute counters, can keep the job. The playback counter is not compared, so
                    // a request that only asks for playback reuses the running job; its raised
                    // counter is still read when the job completes.
                    if (prms != null && HandlerThreadPrmsCompare(_workPrms, prms)
                        && _workPrms.updateDevicesChangedCounter == prms.updateDevicesChangedCounter
                        && _workPrms.computeSettingsChangedCounter == prms.computeSettingsChangedCounter)
                    {
                        var arrays = tripsSelectorProvider.GetSourceInfoArray(prms.mainSelectorModuleGuid, prms.deviceGuid,
                            new[] { prms.sourceInfo }, prms.reportTimeSpan);
                        var sourceInfoArray = arrays.Item1;
                        var routeInfoArray = arrays.Item2;
                        // When the report has said what it needs, the job fits if the fresh arrays
                        // are at least as long and every needed non-empty source and route is
                        // found by file name with equal content. A needed source that resolves to
                        // the first fresh source skips the content check.
                        if (neededSourceInfoArray != null && neededRouteInfoArray != null)
                        {
                            if (neededSourceInfoArray.Length <= sourceInfoArray.Length &&
                                neededRouteInfoArray.Length <= routeInfoArray.Length)
                            {
                                restart = false;
                                var firstSource = sourceInfoArray[0];
                                foreach (var needed in neededSourceInfoArray.Where(source => source.length > 0))
                                {
                                    var found = sourceInfoArray.FirstOrDefault(source => source.fileName == needed.fileName);
                                    if (ReferenceEquals(found, firstSource)) continue;
                                    if (found == null || !found.SourceEquals(needed))
                                    {
                                        restart = true;
                                        break;
                                    }
                                }

                                if (!restart)
                                    foreach (var needed in neededRouteInfoArray.Where(route => route.length > 0))
                                    {
                                        var found = routeInfoArray.FirstOrDefault(route => route.fileName == needed.fileName);
                                        if (found == null || !found.SourceEquals(needed))
                                        {
                                            restart = true;
                                            break;
                                        }
                                    }
                            }
                        }
                        else if (currSourceInfoArray.Length == sourceInfoArray.Length &&
                                 currRouteInfoArray.Length == routeInfoArray.Length)
                        {
                            // Without a needed list, the fresh arrays must match the arrays
                            // captured at start one to one, in the same order and with equal
                            // content.
                            restart = false;
                            for (int i = 0; i < sourceInfoArray.Length; i++)
                                if (!currSourceInfoArray[i].SourceEquals(sourceInfoArray[i]))
                                {
                                    restart = true;
                                    break;
                                }

                            if (!restart)
                                for (int i = 0; i < routeInfoArray.Length; i++)
                                    if (!currRouteInfoArray[i].SourceEquals(routeInfoArray[i]))
                                    {
                                        restart = true;
                                        break;
                                    }
                        }
                    }
                }
            }

            // Bw_DoWork sets e.Cancel only while closingSaved is true. After a restart request the
            // completion handler therefore still gets the result, sees restartRequested and starts
            // a new job instead of committing.
            if (restart)
            {
                restartRequested = true;
                bw.CancelAsync();
            }
        }

        /// <summary>
        /// Starts a job for the current device and source, or clears everything when no parameters
        /// can be built. The time span comes from the provider only for BIN sources. On start, the
        /// sources are captured for later staleness checks, and the parameters are copied into
        /// _workPrms. The provider is then told either to start computing for the source or,
        /// without a source, to clear its data.
        /// </summary>
        public void createThread(IZennoDor shellProvider, int updateDevicesChangedCounter, int computeSettingsChangedCounter, int canStartPlayingCounter)
        {
            restartRequested = false;
            // Clearing restartRequested before the closing check means a module that is closing
            // also drops a pending restart.
            if (closingSaved) return;
            var tripsSelectorProvider = (ITripsSelectorProvider)shellProvider.TripsSelector;
            var deviceGuid = tripsSelectorProvider.GetCurrentDeviceAndSourceInfo(mainSelectorModuleGuid(), out var sourceInfo);
            var reportTimeSpan = sourceInfo != null && sourceInfo.binFormatType == BinFormatType.BIN
                ? tripsSelectorProvider.GetTimeSpan()
                : ReportTimeSpan.Empty;
            var prms = createHandlerThreadPrms(baseShellProvider, shellProvider, updateDevicesChangedCounter,
                computeSettingsChangedCounter, canStartPlayingCounter, deviceGuid, _currPrms.currMultiTripInfo,
                sourceInfo, reportTimeSpan);
            if (prms != null)
            {
                var arrays = tripsSelectorProvider.GetSourceInfoArray(prms.mainSelectorModuleGuid, prms.deviceGuid,
                    new[] { prms.sourceInfo }, prms.reportTimeSpan);
                currSourceInfoArray = arrays.Item1;
                currRouteInfoArray = arrays.Item2;
                // The counters are written explicitly after CopyPrms, so _workPrms holds exactly
                // the values recreateThread later compares against.
                HandlerThreadPrms.CopyPrms(prms, _workPrms);
                _workPrms.updateDevicesChangedCounter = prms.updateDevicesChangedCounter;
                _workPrms.computeSettingsChangedCounter = prms.computeSettingsChangedCounter;
                _workPrms.canStartPlayingCounter = prms.canStartPlayingCounter;
                // The comparison is with _currPrms, not _workPrms, so the flag tells the worker
                // whether the selection differs from what the panel currently shows.
                prms.viewSettingsChanged = !HandlerThreadPrmsCompare(_currPrms, prms);
                bw.RunWorkerAsync(prms);
                if (sourceInfo != null)
                    tripsSelectorProvider.StartComputing(deviceGuid, sourceInfo, reportTimeSpan);
                else
                    tripsSelectorProvider.ClearData();
            }
            else
            {
                // No parameters can be built. The committed state is reset, the panel is emptied
                // through updateEntriesDataGrid with null arrays, and the bar items are disabled.
                tripsSelectorProvider.ClearData();
                _currPrms.currMultiTripInfo = null;
                _currPrms.deviceGuid = Guid.Empty;
                lock (neededArraysLock)
                {
                    neededSourceInfoArray = null;
                    neededRouteInfoArray = null;
                }

                currArrays = null;
                updateEntriesDataGrid(shellProvider, _currPrms.deviceGuid, null, false, false, AreaCalcResult.OK,
                    null, null, false, updateDevicesChangedCounter > 0, computeSettingsChangedCounter > 0);
                mainButton.Enabled = false;
                optionsMenu.Enabled = false;
                extraButton.Enabled = false;
            }

            // RunWorkerAsync makes IsBusy true immediately, so the default cursor is restored here
            // only when no job was started.
            if (!bw.IsBusy)
                updateMouseCursor(Cursors.Default);
        }

        /// <summary>
        /// Runs as the job body. After a 200 ms pause, a job cancelled during the pause skips the
        /// report and returns its parameters unchanged. Otherwise one-entry dictionaries keyed by
        /// the main device are built and report info is requested, forwarding cancellation and
        /// progress for both progress callbacks. The boolean passed is true when view settings
        /// changed or any device or compute change is pending. setNeededArrays lets the report
        /// publish the sources it needs.
        /// </summary>
        private void Bw_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = (BackgroundWorkerWithToken)sender;
            var prms = (HandlerThreadPrms)e.Argument;
            Thread.Sleep(200);
            if (!worker.CancellationToken.IsCancellationRequested)
            {
                var arraysByDevice = new Dictionary<Guid, DataArrays>();
                arraysByDevice.Add(prms.deviceGuid, prms.arrays);
                var multiTripInfoByDevice = new Dictionary<Guid, MultiTripInfo>();
                multiTripInfoByDevice.Add(prms.deviceGuid, prms.currMultiTripInfo);
                var sourceInfoByDevice = new Dictionary<Guid, SourceInfo>();
                sourceInfoByDevice.Add(prms.deviceGuid, prms.sourceInfo);
                var reportInfo = ((IZennoDor)prms.shellProvider).TripsSelector.GetReportInfo(
                    prms.mainSelectorModuleGuid, multiTripInfoByDevice,
                    prms.viewSettingsChanged || prms.updateDevicesChangedCounter > 0 || prms.computeSettingsChangedCounter > 0,
                    arraysByDevice, sourceInfoByDevice, prms.reportTimeSpan, prms.splittersIndex, prms.splitTripsArray,
                    null, ImagesSize.SMALL, ImagesSize.SMALL, null, worker.CancellationToken,
                    new ReportProgress((percent, state) => worker.ReportProgress(percent, state)),
                    new ReportProgress((percent, state) => worker.ReportProgress(percent, state)),
                    false, prms.slaveGuidsArray, prms.areaGuidsArray, setNeededArrays, prms.areaMode, false, null);
                // The device's entry in the report replaces currMultiTripInfo only when it is a
                // different reference, and modified then tells the completion handler to commit. A
                // missing report or entry yields null, which also leads to a commit.
                MultiTripInfo multiTripInfo = null;
                if (reportInfo != null)
                    reportInfo.TryGetValue(prms.deviceGuid, out multiTripInfo);
                if (prms.currMultiTripInfo != multiTripInfo)
                {
                    prms.currMultiTripInfo = multiTripInfo;
                    prms.modified = true;
                }
            }

            // e.Cancel is set only for cancellations while closing; in every case the parameters
            // become the result.
            if (worker.CancellationToken.IsCancellationRequested && closingSaved)
                e.Cancel = true;
            e.Result = prms;
        }

        /// <summary>
        /// Two kinds of progress arrive. Report progress sets the grouping item's value and shows
        /// the busy cursor while no operation is marked completed. Area progress reveals and raises
        /// the bottom panel once, then moves its progress bar. Any other state is ignored.
        /// </summary>
        private void Bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is ReportProgressInfo progressInfo)
            {
                if (tripSelectorPanel != null)
                    tripSelectorPanel.groupingEditItem.EditValue = progressInfo.getPercent(e.ProgressPercentage);
                if (progressInfo.completed == ReportOperations.NONE)
                    updateMouseCursor(Cursors.AppStarting);
                return;
            }

            if (!(e.UserState is AreaProgressInfo)) return;
            if (tripSelectorPanel == null) return;
            if (!tripSelectorPanel.bottomPanel.Visible)
            {
                tripSelectorPanel.bottomPanel.Visible = true;
                tripSelectorPanel.bottomPanel.BringToFront();
            }

            tripSelectorPanel.progressBar.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs after each job. A pending restart wins: the result is dropped and a new job starts
        /// with the counters gathered meanwhile. Otherwise map files are reported, the captured
        /// sources are emptied, and the result is committed when the job marked it modified or
        /// produced no trip info. Each flag combines the job's counter with changes that arrived
        /// during the job.
        /// </summary>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) return;
            var prms = (HandlerThreadPrms)e.Result;
            IZennoDor shellProvider = prms.shellProvider;
            var updateDevicesChanged = prms.updateDevicesChangedCounter > 0 || updateDevicesChangedCounter > 0;
            var computeSettingsChanged = prms.computeSettingsChangedCounter > 0 || computeSettingsChangedCounter > 0;
            var canStartPlaying = prms.canStartPlayingCounter > 0 || canStartPlayingCounter > 0;
            if (restartRequested)
            {
                createThread(shellProvider, updateDevicesChangedCounter, computeSettingsChangedCounter, canStartPlayingCounter);
                return;
            }

            var arrays = prms.arrays;
            if (arrays != null && arrays.computeInfo != null)
            {
                // Map files come from the trips, or in area mode from the completed areas; nulls
                // are dropped and duplicates removed. The map list is updated only when there are
                // map files or deleted area files.
                string[] mapFiles;
                if (!arrays.computeInfo.areaMode)
                    mapFiles = arrays.tripsInfo == null
                        ? null
                        : arrays.tripsInfo.Select(trip => trip.areaMapFileName).Where(fileName => fileName != null)
                            .Distinct().ToArray();
                else
                    mapFiles = arrays.completedAreasByArea == null
                        ? null
                        : arrays.completedAreasByArea.Select(area => area.MapFileName).Where(fileName => fileName != null)
                            .Distinct().ToArray();
                if ((mapFiles != null && mapFiles.Any()) ||
                    (arrays.deletedAreaFiles != null && arrays.deletedAreaFiles.Any()))
                    ((ITripsSelectorProvider)shellProvider.TripsSelector).UpdateMapList(arrays.deletedAreaFiles, mapFiles);
            }

            // Once a job ends its captured sources are cleared, so they cannot be matched against
            // a later request.
            currSourceInfoArray = new SourceInfo[0];
            currRouteInfoArray = new SourceInfo[0];
            if (prms.modified || prms.currMultiTripInfo == null)
            {
                // This is computed before CopyPrms overwrites _currPrms. The position is kept only
                // for the same device and when SourceInfo.CanRestorePosition accepts the old and
                // new sources.
                var restorePosition = _currPrms.deviceGuid == prms.deviceGuid &&
                    SourceInfo.CanRestorePosition(_currPrms.sourceInfo, prms.sourceInfo);
                HandlerThreadPrms.CopyPrms(prms, _currPrms);
                lock (neededArraysLock)
                {
                    neededSourceInfoArray = null;
                    neededRouteInfoArray = null;
                }

                currArrays = prms.arrays;
                var sharersInfo = prms.arrays.sharersInfo;
                // When the report gives no sharer info but a splitter is selected, the sharer info
                // is rebuilt from the device's COMPUTE settings. If the selection mask has one
                // entry per sharer, only checked sharers are kept; otherwise all are used. For
                // example, the mask [true, false, true] over three sharers keeps the first and
                // third.
                if (sharersInfo == null && _currPrms.splittersIndex >= 0)
                {
                    var settings = shellProvider.GetMySettings(SettingsType.COMPUTE, ElementType.DEVICE,
                        _currPrms.deviceGuid, InheritType.NONE);
                    if (settings != null && settings.Length >= 1)
                    {
                        var grpSettings = settings[0] as GrpDevIndSettings;
                        if (grpSettings != null && grpSettings.sharers != null)
                        {
                            var sharers = new List<TripSharer>();
                            if (_currPrms.splitTripsArray != null &&
                                _currPrms.splitTripsArray.Length == grpSettings.sharers.Length)
                            {
                                for (int i = 0; i < _currPrms.splitTripsArray.Length; i++)
                                    if (_currPrms.splitTripsArray[i])
                                        sharers.Add(grpSettings.sharers[i]);
                            }
                            else
                                sharers.AddRange(grpSettings.sharers);

                            sharersInfo = sharers.Select(sharer => new SharerInfo(((CustomTripSharer)sharer).caption,
                                sharer.width, sharer.color, sharer.visible)).ToArray();
                        }
                    }
                }

                var outOfMemory = false;
                var areaCalcResult = AreaCalcResult.OK;
                // Area errors are classified in this order: no areas selected, area creation
                // error, no implement, then EMPTY_AREAS when the area list is empty. An error with
                // a non-empty area list stays OK.
                if (prms.currMultiTripInfo != null && prms.currMultiTripInfo.masterOnlineInfo != null)
                {
                    outOfMemory = prms.currMultiTripInfo.masterOnlineInfo.outOfMemory;
                    if (prms.currMultiTripInfo.masterOnlineInfo.areaCalcError)
                    {
                        if (prms.areaGuidsArray == null)
                            areaCalcResult = AreaCalcResult.NO_AREAS_SELECTED;
                        else if (prms.arrays.computeInfo.initInfo.geoFenceArrays.asAreasCreateError)
                            areaCalcResult = AreaCalcResult.AREAS_CREATE_ERROR;
                        else if (prms.arrays.implement == null)
                            areaCalcResult = AreaCalcResult.NO_IMPLEMENT;
                        else
                            areaCalcResult = prms.areaGuidsArray.Length == 0
                                ? AreaCalcResult.EMPTY_AREAS
                                : AreaCalcResult.OK;
                    }
                }

                updateEntriesDataGrid(shellProvider, _currPrms.deviceGuid, sharersInfo, outOfMemory, prms.areaMode,
                    areaCalcResult, prms.arrays, currArrays, restorePosition, updateDevicesChanged, computeSettingsChanged);
                // The bar items are enabled only when a trip was produced. Playback starts only if
                // some request since the last reset asked for it.
                var hasTrips = prms.arrays.trip != null;
                mainButton.Enabled = hasTrips;
                optionsMenu.Enabled = hasTrips;
                extraButton.Enabled = hasTrips;
                if (canStartPlaying)
                    ((ITripsSelectorProvider)shellProvider.TripsSelector).PlayerStart(true);
            }

            // The cursor and all three counters are reset whether or not the result was committed.
            updateMouseCursor(Cursors.Default);
            canStartPlayingCounter = computeSettingsChangedCounter = updateDevicesChangedCounter = 0;
        }

        /// <summary>
        /// Reports the device of the committed result, not the device of a job in progress.
        /// </summary>
        Guid ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider)
        {
            return _currPrms.deviceGuid;
        }

        /// <summary>
        /// The geo-fence details come from the committed compute info; both outputs are null when
        /// there is no compute info.
        /// </summary>
        Guid ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider,
            out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            geoFenceInfo = currArrays == null || currArrays.computeInfo == null
                ? null
                : currArrays.computeInfo.geoFenceInfo;
            visibleGFTables = currArrays == null || currArrays.computeInfo == null
                ? null
                : currArrays.computeInfo.visibleGFTables;
            return _currPrms.deviceGuid;
        }

        Guid ITripsSelector.GetCurrentGroupOrDevice(GarraTix.UI.IZennoDor shellProvider, out SourceInfo sourceInfo)
        {
            sourceInfo = _currPrms.sourceInfo;
            return _currPrms.deviceGuid;
        }

        /// <summary>
        /// Turns source events into job requests. SOURCES_CHANGED, TIME_SPAN_CHANGED,
        /// SOURCE_SELECTED, SOURCE_DOUBLE_CLICKED, COMPUTE_CHANGED and DEVICES_CHANGED count only
        /// when sent for this module's selector GUID. Online additions, online updates and reloads
        /// always count. Selection and double-click also request playback. Any other type,
        /// including DATA_UPDATED, is ignored.
        /// </summary>
        public override void InvalidSources(IZennoDor shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            switch (changeType)
            {
                case SourceChangeType.SOURCES_CHANGED:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, false);
                    return;
                case SourceChangeType.ONLINE_ADDED:
                case SourceChangeType.ONLINE_UPDATED:
                    recreateThread(shellProvider, false, false, false);
                    return;
                case SourceChangeType.SOURCE_SELECTED:
                case SourceChangeType.SOURCE_DOUBLE_CLICKED:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, true);
                    return;
                case SourceChangeType.TIME_SPAN_CHANGED:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, false, false);
                    return;
                case SourceChangeType.COMPUTE_CHANGED:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, false, true, false);
                    return;
                case SourceChangeType.DEVICES_CHANGED:
                    if (senderGuid == mainSelectorModuleGuid())
                        recreateThread(shellProvider, true, false, false);
                    return;
                case SourceChangeType.SOURCES_RELOADED:
                    recreateThread(shellProvider, false, false, false);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Returns the source and route arrays of the committed master online info, or two empty
        /// arrays when there is none.
        /// </summary>
        Tuple<SourceInfo[], SourceInfo[]> ITripsSelector.GetSourceInfoArray(GarraTix.UI.IZennoDor shellProvider)
        {
            if (_currPrms.currMultiTripInfo == null || _currPrms.currMultiTripInfo.masterOnlineInfo == null)
                return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
            return new Tuple<SourceInfo[], SourceInfo[]>(_currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray,
                _currPrms.currMultiTripInfo.masterOnlineInfo.routeInfoArray);
        }

        /// <summary>
        /// Parameter and route calls are forwarded for the committed selector and device, so they
        /// address the result on screen rather than a job in progress.
        /// </summary>
        DevPrmsGroupInfo[] ITripsSelector.GetDevPrmsGroupInfoArray(GarraTix.UI.IZennoDor shellProvider,
            DevPrmsType devPrmsType, ImagesSize imagesSize)
        {
            return ((IZennoDor)shellProvider).TripsSelector.GetDevPrmsGroupInfoArray(
                _currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, devPrmsType, imagesSize);
        }

        DevPrmsRouteInfo[] ITripsSelector.GetDevPrmsRouteInfoArray(GarraTix.UI.IZennoDor shellProvider)
        {
            return ((ITripsSelectorProvider)((IZennoDor)shellProvider).TripsSelector)
                .GetDevPrmsRouteInfoArray(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid);
        }

        void ITripsSelector.SetDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, DevPrmsRouteInfo[] routes)
        {
            ((ITripsSelectorProvider)((IZennoDor)shellProvider).TripsSelector)
                .SetDevPrmsRoutes(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, routes);
        }

        void ITripsSelector.DeleteDevPrmsRoutes(GarraTix.UI.IZennoDor shellProvider, Guid[] routeGuids)
        {
            ((ITripsSelectorProvider)((IZennoDor)shellProvider).TripsSelector)
                .DeleteDevPrmsRoutes(_currPrms.mainSelectorModuleGuid, _currPrms.deviceGuid, routeGuids);
        }

        /// <summary>
        /// The committed arrays are copied into the caller's object first, so the copy happens even
        /// when there is no trip info and null is returned.
        /// </summary>
        OnlineInfo ITripsSelector.GetDataArrays(DataArrays arrays)
        {
            DataArrays.copy(currArrays, arrays);
            if (_currPrms.currMultiTripInfo == null) return null;
            return _currPrms.currMultiTripInfo.masterOnlineInfo;
        }

        DevPrmsGroupChartInfo[] ITripsSelector.GetCharts()
        {
            if (currArrays == null) return null;
            return currArrays.tabularPrmsGroupChartInfoArray;
        }

        /// <summary>
        /// With ALL, the span runs from the first sample to the last, widened by per-device track
        /// points. The first trip's tracks can move the start earlier, and the last trip's tracks
        /// can move the end later. For other span types the focused trip's span is widened the same
        /// way by each of its tracks. Returns null without samples or without a focused trip.
        /// </summary>
        ReportTimeSpanAndZone ITripsSelector.GetCurrentTimeSpanAndZone(GarraTix.UI.IZennoDor shellProvider, TimeSpanType timeSpanType)
        {
            if (currArrays == null) return null;
            var udt = currArrays.udt;
            if (udt == null || udt.Length == 0) return null;
            if (timeSpanType == TimeSpanType.ALL)
            {
                var startDateTime = udt.First();
                var endDateTime = udt.Last();
                // When tripsInfo is present it must be non-empty, and every non-null track array
                // must hold a point, because First and Last throw on empty sequences.
                if (currArrays.tripsInfo != null)
                {
                    var firstMultiTripInfo = currArrays.tripsInfo.First().multiTripInfo;
                    if (firstMultiTripInfo != null)
                        foreach (var first in firstMultiTripInfo.Select(pair => pair.Value.trackPoints)
                                     .Where(trackPoints => trackPoints != null)
                                     .Select(trackPoints => trackPoints.First().udt))
                            if (startDateTime > first)
                                startDateTime = first;

                    var lastMultiTripInfo = currArrays.tripsInfo.Last().multiTripInfo;
                    if (lastMultiTripInfo != null)
                        foreach (var last in lastMultiTripInfo.Select(pair => pair.Value.trackPoints)
                                     .Where(trackPoints => trackPoints != null)
                                     .Select(trackPoints => trackPoints.Last().udt))
                            if (endDateTime < last)
                                endDateTime = last;
                }

                return new ReportTimeSpanAndZone(startDateTime, endDateTime, currArrays);
            }

            var sharedTripInfo = getSharedTripInfo();
            if (sharedTripInfo == null) return null;
            var tripStart = sharedTripInfo.timeSpan.startDateTime;
            var tripEnd = sharedTripInfo.timeSpan.endDateTime;
            if (sharedTripInfo.multiTripInfo != null)
                foreach (var trackPoints in sharedTripInfo.multiTripInfo.Select(pair => pair.Value.trackPoints)
                             .Where(trackPoints => trackPoints != null))
                {
                    var first = trackPoints.First().udt;
                    if (tripStart > first)
                        tripStart = first;
                    var last = trackPoints.Last().udt;
                    if (tripEnd < last)
                        tripEnd = last;
                }

            return new ReportTimeSpanAndZone(tripStart, tripEnd, currArrays);
        }

        TripInfo ITripsSelector.GetCurrentTripInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            var sharedTripInfo = getSharedTripInfo();
            if (sharedTripInfo == null) return null;
            return sharedTripInfo.rangeInfo;
        }

        Dictionary<Guid, TripInfo> ITripsSelector.GetCurrentMultiTripInfo(GarraTix.UI.IZennoDor shellProvider)
        {
            var sharedTripInfo = getSharedTripInfo();
            if (sharedTripInfo == null) return null;
            return sharedTripInfo.multiTripInfo;
        }

        /// <summary>
        /// Maps the stored start position to START or END. SAVED gives START, and any unlisted
        /// value gives END.
        /// </summary>
        PositionType ITripsSelector.GetStartPosition(GarraTix.UI.IZennoDor shellProvider)
        {
            var startPosition = ((ModIndSettings)((IZennoDor)shellProvider).GetMySettings(
                SettingsType.INDIVIDUAL_SETTINGS, ElementType.DIRECTORY, default(Guid), InheritType.NONE)[0]).startPosition;
            switch (startPosition)
            {
                case ModIndSettings.Position.START:
                    return PositionType.START;
                case ModIndSettings.Position.SAVED:
                    return PositionType.START;
                case ModIndSettings.Position.END:
                    return PositionType.END;
                case ModIndSettings.Position.AUTO:
                    // AUTO picks END when the last trip ended less than an hour ago, or ends
                    // later. The end time is read as wall-clock time in the data's zone. A time
                    // skipped by a clock change moves to one second before its hour, so 02:30
                    // becomes 01:59:59, before conversion to UTC. With an end of 14:30 UTC and now
                    // 15:10 UTC, 14:10 is earlier than 14:30, giving END; at 16:00 the result is
                    // START.
                    if (currArrays == null || currArrays.tripsInfo == null || currArrays.tripsInfo.Length == 0)
                        return PositionType.END;
                    var timeZoneInfo = currArrays.computeInfo.initInfo.timeZoneInfo;
                    var endDateTime = new DateTime(currArrays.tripsInfo.Last().timeSpanBySharer.endDateTime.Ticks,
                        DateTimeKind.Unspecified);
                    if (timeZoneInfo.IsInvalidTime(endDateTime))
                    {
                        var hourStart = endDateTime.Date;
                        hourStart = hourStart.AddHours(endDateTime.Hour);
                        endDateTime = hourStart.AddSeconds(-1);
                    }

                    endDateTime = TimeZoneInfo.ConvertTimeToUtc(endDateTime, timeZoneInfo);
                    var now = DateTime.UtcNow;
                    return now.AddHours(-1) < endDateTime ? PositionType.END : PositionType.START;
                default:
                    return PositionType.END;
            }
        }

        /// <summary>
        /// Converts a distance to a time by linear interpolation between the sample found for it
        /// and the next one. For example, run values 100 and 200 at 10:00:00 and 10:00:10 with dist
        /// 150 give 50 × 10000 ms / 100, which is 10:00:05. The last sample returns its own time,
        /// and a zero run step returns MinValue.
        /// </summary>
        DateTime ITripsSelector.GetDateTimeByDist(GarraTix.UI.IZennoDor shellProvider, double dist, PositionType positionType)
        {
            if (currArrays == null || currArrays.udt == null || currArrays.run == null)
                return DateTime.MinValue;
            var index = OtherExtenders.getIndexByDist(currArrays.run, dist, PositionType.END);
            if (index == currArrays.udt.Length - 1)
                return currArrays.udt[index];
            var nextIndex = index + 1;
            var runDelta = currArrays.run[nextIndex] - currArrays.run[index];
            if (runDelta == 0d)
                return DateTime.MinValue;
            var distDelta = dist - currArrays.run[index];
            var timeDelta = (currArrays.udt[nextIndex] - currArrays.udt[index]).TotalMilliseconds;
            return currArrays.udt[index].AddMilliseconds(distDelta * timeDelta / runDelta);
        }

        /// <summary>
        /// Converts a time to a distance by the inverse interpolation. For example, 10:00:05
        /// between run values 100 at 10:00:00 and 200 at 10:00:10 gives 150. The last sample
        /// returns its own run, and two samples at the same time return the run at the found index.
        /// </summary>
        double ITripsSelector.GetDistByDateTime(GarraTix.UI.IZennoDor shellProvider, DateTime dateTime, PositionType positionType)
        {
            if (currArrays == null || currArrays.udt == null || currArrays.run == null)
                return 0d;
            var index = OtherExtenders.getIndexByDateTime(currArrays.udt, dateTime, PositionType.END);
            if (index == currArrays.run.Length - 1)
                return currArrays.run[index];
            var nextIndex = index + 1;
            var timeDelta = (currArrays.udt[nextIndex] - currArrays.udt[index]).TotalMilliseconds;
            if (timeDelta == 0d)
                return currArrays.run[index];
            var elapsed = (dateTime - currArrays.udt[index]).TotalMilliseconds;
            var runDelta = currArrays.run[nextIndex] - currArrays.run[index];
            return currArrays.run[index] + elapsed * runDelta / timeDelta;
        }

        /// <summary>
        /// Builds a graph of a named parameter over the focused trip against time or distance.
        /// Within a parameter's tabular block, the code reads values at creationIndex, update types
        /// at +1 and, for non-date-time SWITCH parameters with statuses, status indexes at +5.
        /// Stages are fetched only when status indexes exist, with one stage-name slot per status.
        /// Returns null without data, when the first time is MinValue, for an unknown or uncreated
        /// parameter, without a focused trip, or for distance without run data.
        /// </summary>
        GraphArrays ITripsSelector.GetCurrentTripGraph(GarraTix.UI.IZennoDor shellProvider, string name, AbscissType abscissType)
        {
            if (currArrays == null || currArrays.udt == null) return null;
            if (!currArrays.udt.Any() || currArrays.udt[0] == DateTime.MinValue) return null;
            var prmInfo = DevPrmsGroupInfo.getPrmInfoByName(name, currArrays, out var groupInfo);
            if (prmInfo == null || prmInfo.creationIndex < 0) return null;
            var sharedTripInfo = getSharedTripInfo();
            if (sharedTripInfo == null) return null;
            var tabular = currArrays.tabular;
            var valueUpdateTypes = tabular[prmInfo.creationIndex + 1] as ValueUpdateType[];
            var statusIndexes = prmInfo.hasStatuses && prmInfo.type == DeviceParameterType.SWITCH &&
                                prmInfo.returnType != ReturnType.DATETIME
                ? tabular[prmInfo.creationIndex + 5] as int[]
                : null;
            var values = tabular[prmInfo.creationIndex];
            var stages = statusIndexes != null ? base.getStagesByOrdinateName(sharedTripInfo, name) : null;
            var stageNames = stages != null ? new string[statusIndexes.Length] : null;
            if (abscissType == AbscissType.TIME)
                return base.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos,
                    currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt, valueUpdateTypes, statusIndexes,
                    stageNames, stages, values, prmInfo.returnType, currArrays.udt, ReturnType.DATETIME, prmInfo.maxLineDur);
            if (abscissType == AbscissType.DISTANCE)
            {
                if (currArrays.run == null) return null;
                return base.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos,
                    currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt, valueUpdateTypes, statusIndexes,
                    stageNames, stages, values, prmInfo.returnType, currArrays.run, ReturnType.DOUBLE, prmInfo.maxLineDur);
            }

            return null;
        }

        /// <summary>
        /// Works like the graph above but uses a second named parameter as the abscissa: its
        /// tabular values at creationIndex and its return type form the X axis. Here status indexes
        /// are also skipped for STRING parameters.
        /// </summary>
        GraphArrays ITripsSelector.GetCurrentTripGraph(GarraTix.UI.IZennoDor shellProvider, string name, string abscissName)
        {
            var prmInfo = DevPrmsGroupInfo.getPrmInfoByName(name, currArrays, out var groupInfo);
            if (prmInfo == null || prmInfo.creationIndex < 0) return null;
            var abscissPrmInfo = DevPrmsGroupInfo.getPrmInfoByName(abscissName, currArrays, out groupInfo);
            if (abscissPrmInfo == null || abscissPrmInfo.creationIndex < 0) return null;
            var sharedTripInfo = getSharedTripInfo();
            if (sharedTripInfo == null) return null;
            var tabular = currArrays.tabular;
            int[] statusIndexes = null;
            if (prmInfo.hasStatuses && prmInfo.type == DeviceParameterType.SWITCH &&
                prmInfo.returnType != ReturnType.DATETIME && prmInfo.returnType != ReturnType.STRING)
                statusIndexes = tabular[prmInfo.creationIndex + 5] as int[];
            var stages = statusIndexes != null ? base.getStagesByOrdinateName(sharedTripInfo, name) : null;
            var stageNames = stages != null ? new string[statusIndexes.Length] : null;
            return base.getCurrentTripGraph(sharedTripInfo.startPos, sharedTripInfo.endPos,
                currArrays.computeInfo.initInfo.timeZoneInfo, currArrays.udt,
                tabular[prmInfo.creationIndex + 1] as ValueUpdateType[], statusIndexes, stageNames, stages,
                tabular[prmInfo.creationIndex], prmInfo.returnType, tabular[abscissPrmInfo.creationIndex],
                abscissPrmInfo.returnType, prmInfo.maxLineDur);
        }

        /// <summary>
        /// Uses the caller's aga2Obj when one is given. Otherwise one is created for this call and
        /// disposed once the values are read.
        /// </summary>
        SortedDictionary<string, object> ITripsSelector.GetParams
            (GarraTix.UI.IZennoDor shellProvider, DateTime uDT, bool computeField, IDisposable aga2Obj)
        {
            if (aga2Obj != null) return getParams(shellProvider, uDT, computeField, aga2Obj);
            using (var obj = ((IZennoDor)shellProvider).CreateAga2Obj(false))
                return getParams(shellProvider, uDT, computeField, obj);
        }

        SortedDictionary<string, object> ITripsSelector.GetMultitripParams
            (GarraTix.UI.IZennoDor shellProvider, DateTime uDT, TrackPoint[] trackPoints, bool computeField)
        {
            return getMultitripParams(uDT, computeField, trackPoints);
        }

        /// <summary>
        /// Reads every tabular parameter at time uDT. index is the sample found for uDT, and index2
        /// moves to the next sample when uDT lies after it. If index points at 10:00 for a uDT of
        /// 10:02, index2 becomes the following sample; at the last sample both stay equal. Groups
        /// that are not single parameters are expanded into their members, and computeField forces
        /// CALC_PRM for all of them.
        /// </summary>
        SortedDictionary<string, object> getParams
            (GarraTix.UI.IZennoDor shellProvider, DateTime uDT, bool computeField, IDisposable aga2Obj)
        {
            if (currArrays == null || currArrays.tabularPrmsGroupInfoArray == null) return null;

            var utd = currArrays.udt;
            if (utd == null || utd.Length == 0) return null;
            var tabular = currArrays.tabular;
            if (tabular == null || tabular.Length == 0) return null;
            var addrDisplayPriority = AddressDisplayPriority.ZERO_ADDRESS_IN_FIRST;
            bool addDistanceToAddress = false;
            if (currArrays != null)
                if (currArrays.computeInfo != null)
                {
                    addrDisplayPriority = currArrays.computeInfo.addrDisplayPriority;
                    addDistanceToAddress = currArrays.computeInfo.addDistanceToAddress;
                }

            var index = OtherExtenders.getIndexByDateTime(utd, uDT);
            var index2 = index;
            if (utd[index2] < uDT && index2 < utd.Length - 1)
                ++index2;
            var parametersValues = new SortedDictionary<string, object>();
            var groupInfoArray = currArrays.tabularPrmsGroupInfoArray;
            for (int i = 0; i < groupInfoArray.Length; i++)
            {
                var groupInfo = groupInfoArray[i];
                if (groupInfo is DevPrmInfo)
                {
                    var prmInfo = (DevPrmInfo)groupInfo;
                    bool localeChanged = false;
                    ValueUpdateType[] valueUpdateType = null;
                    var kind = computeField ? DeviceParameterKind.CALC_PRM : prmInfo.kind;
                    object val = getCurrentPrm(shellProvider, addrDisplayPriority, addDistanceToAddress, aga2Obj,
                        prmInfo, kind, tabular, currArrays.valArrays, currArrays.computeInfo.initInfo.gfArray,
                        index, index2, utd, uDT, ref localeChanged, ref valueUpdateType);
                    if (val == null)
                        continue;
                    // The key is the parameter name, the separator and the add-value type. Null
                    // values are skipped, and a repeated key makes SortedDictionary.Add throw
                    // ArgumentException.
                    var prmName = ((DevPrmsGroupInfo)prmInfo).name + EN.getSpacesSeparated() +
                        prmInfo.addValueType.ToString();
                    parametersValues.Add(prmName, val);
                }
                else
                {
                    for (int j = 0; j < groupInfo.devPrmInfoArray.Length; j++)
                    {
                        var devPrmInfo = groupInfo.devPrmInfoArray[j];
                        var kind = computeField ? DeviceParameterKind.CALC_PRM : devPrmInfo.kind;
                        bool localeChanged = false;
                        ValueUpdateType[] valueUpdateType = null;
                        var val = getCurrentPrm(shellProvider, addrDisplayPriority, addDistanceToAddress, aga2Obj,
                            devPrmInfo, kind, tabular, currArrays.valArrays, currArrays.computeInfo.initInfo.gfArray,
                            index, index2, utd, uDT, ref localeChanged, ref valueUpdateType);
                        if (val == null)
                            continue;
                        var prmName = ((DevPrmsGroupInfo)devPrmInfo).name + EN.getSpacesSeparated() +
                            devPrmInfo.addValueType.ToString();
                        parametersValues.Add(prmName, val);
                    }
                }
            }

            return parametersValues;
        }

        /// <summary>
        /// Walks the committed parameter list like getParams, but takes values from one device's
        /// track points through getMultitripPrms. It needs committed arrays and a non-empty track,
        /// and uses the same index and index2 rule against track point times.
        /// </summary>
        SortedDictionary<string, object> getMultitripParams
            (DateTime uDT, bool computeField, TrackPoint[] trackPoints)
        {
            if (currArrays == null) return null;
            if (trackPoints == null) return null;
            var length = trackPoints.Length;
            if (length == 0) return null;
            var index = OtherExtenders.getIndexByDateTime(trackPoints, uDT);
            var index2 = index;
            if (trackPoints[index2].udt < uDT && index2 < trackPoints.Length - 1)
                ++index2;
            var dict = new SortedDictionary<string, object>();
            var groupInfoArray = currArrays.tabularPrmsGroupInfoArray;
            for (int i = 0; i < groupInfoArray.Length; i++)
            {
                var tabularPrmsGroupInfo = groupInfoArray[i];
                if (tabularPrmsGroupInfo is DevPrmInfo)
                {
                    var prmInfo = (DevPrmInfo)tabularPrmsGroupInfo;
                    var val = getMultitripPrms(prmInfo, computeField ? DeviceParameterKind.CALC_PRM : prmInfo.kind,
                        trackPoints, index, index2, uDT, currArrays.computeInfo.initInfo.timeZoneInfo);
                    if (val == null)
                        continue;
                    var prmName = ((DevPrmsGroupInfo)prmInfo).name + EN.getSpacesSeparated() +
                        prmInfo.addValueType.ToString();
                    dict.Add(prmName, val);
                }
                else
                {
                    for (int j = 0; j < tabularPrmsGroupInfo.devPrmInfoArray.Length; j++)
                    {
                        var devPrmInfo = tabularPrmsGroupInfo.devPrmInfoArray[j];
                        var val = getMultitripPrms(devPrmInfo,
                            computeField ? DeviceParameterKind.CALC_PRM : devPrmInfo.kind,
                            trackPoints, index, index2, uDT, currArrays.computeInfo.initInfo.timeZoneInfo);
                        if (val == null)
                            continue;
                        var prmName = ((DevPrmsGroupInfo)devPrmInfo).name + EN.getSpacesSeparated() +
                            devPrmInfo.addValueType.ToString();
                        dict.Add(prmName, val);
                    }
                }
            }

            return dict;
        }

        /// <summary>
        /// Follows the same aga2Obj rule as the single-time overload: the given object is used, or
        /// a temporary one is created and disposed after the call.
        /// </summary>
        Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> ITripsSelector.GetParams
            (GarraTix.UI.IZennoDor shellProvider, DateTime newUdt, DateTime panelZonePrmUDT, bool computeField, IDisposable aga2Obj)
        {
            if (aga2Obj != null) return getParams(shellProvider, newUdt, panelZonePrmUDT, computeField, aga2Obj);
            using (var obj = ((IZennoDor)shellProvider).CreateAga2Obj(false))
                return getParams(shellProvider, newUdt, panelZonePrmUDT, computeField, obj);
        }

        /// <summary>
        /// Follows the same aga2Obj rule: statuses are read with the caller's object or with one
        /// created and disposed for this call.
        /// </summary>
        SortedDictionary<string, DevSwitchPrmStatusInfo> ITripsSelector.GetStatuses
            (GarraTix.UI.IZennoDor shellProvider, DateTime uDT, bool computeField, IDisposable aga2Obj)
        {
            if (aga2Obj != null) return getStatuses(shellProvider, uDT, computeField, aga2Obj);
            using (var obj = ((IZennoDor)shellProvider).CreateAga2Obj(false))
                return getStatuses(shellProvider, uDT, computeField, obj);
        }

        /// <summary>
        /// Returns the source that holds the sample at uDT. It returns null when that sample and
        /// the next one map to different sources, or when any committed array is missing. The
        /// source index is the file ID shifted right by 24 bits, minus one. For example, a file ID
        /// of 0x03000010 gives 3 − 1 = 2.
        /// </summary>
        SourceInfo ITripsSelector.GetSourceInfo(GarraTix.UI.IZennoDor shellProvider, DateTime uDT)
        {
            var multiTripInfo = _currPrms.currMultiTripInfo;
            if (multiTripInfo == null) return null;
            var masterOnlineInfo = _currPrms.currMultiTripInfo.masterOnlineInfo;
            if (masterOnlineInfo == null) return null;
            var sourceInfoArray = _currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray;
            if (sourceInfoArray == null) return null;
            if (currArrays == null || currArrays.tabularPrmsGroupInfoArray == null) return null;
            var utd = currArrays.udt;
            if (utd == null || utd.Length == 0) return null;
            var fileIDList = currArrays.fileID;
            if (fileIDList == null || fileIDList.Length == 0) return null;

            var index = OtherExtenders.getIndexByDateTime(utd, uDT);
            var index2 = index;
            if (utd[index2] < uDT && index2 < utd.Length - 1)
                ++index2;
            var idxCurr = (fileIDList[index] >> 24) - 1;
            var idxNew = (fileIDList[index2] >> 24) - 1;
            if (idxCurr != idxNew) return null;
            return _currPrms.currMultiTripInfo.masterOnlineInfo.sourceInfoArray[idxCurr];
        }

        Guid[] ITripsSelector.GetSelectedGeoFences(GarraTix.UI.IZennoDor shellProvider)
        {
            return ((ITripsSelectorProvider)((IZennoDor)shellProvider).TripsSelector).GetSelectedGeoFences();
        }

        /// <summary>
        /// For CALC_PRM, GALILEO_PRM and CSD_PRM, both track-point values go into a two-element
        /// array of the parameter's return type. That array is passed to smootherInProp with both
        /// point times and udt, and a null value at either point gives null. UDT and UTC take the
        /// later point, VELOCITY and ALTITUDE the earlier one, and any other kind gives null.
        /// </summary>
        private static object getMultitripPrms(DevPrmInfo prmInfo, DeviceParameterKind kind, TrackPoint[] trackPoints, int index, int index2, DateTime udt,
            TimeZoneInfo timeZoneInfo)
        {
            switch (kind)
            {
                case DeviceParameterKind.CALC_PRM:
                case DeviceParameterKind.GALILEO_PRM:
                case DeviceParameterKind.CSD_PRM:
                    var val1Obj = getTrackPointPrm(prmInfo, trackPoints[index], timeZoneInfo);
                    if (val1Obj == null) return null;
                    var val2Obj = getTrackPointPrm(prmInfo, trackPoints[index2], timeZoneInfo);
                    if (val2Obj == null) return null;
                    var returnType = (int)prmInfo.returnType;
                    var destArray = Array.CreateInstance(DevPrmInfo.returnTypes[returnType], 2);
                    ArrayOperations.set[returnType](destArray, val1Obj, 0);
                    ArrayOperations.set[returnType](destArray, val2Obj, 1);
                    return ArrayOperations.smootherInProp[returnType](destArray, 0, 1,
                        new DateTime[] { trackPoints[index].udt, trackPoints[index2].udt }, udt);
                case DeviceParameterKind.UDT:
                case DeviceParameterKind.UTC:
                    return getTrackPointPrm(prmInfo, trackPoints[index2], timeZoneInfo);
                case DeviceParameterKind.VELOCITY:
                case DeviceParameterKind.ALTITUDE:
                    return getTrackPointPrm(prmInfo, trackPoints[index], timeZoneInfo);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only longitude, latitude, altitude, udt and speed are recognised by name; any other
        /// parameter gives null. udt is converted from UTC to the data's zone.
        /// </summary>
        private static object getTrackPointPrm(DevPrmInfo prmInfo, TrackPoint trackPoint, TimeZoneInfo timeZoneInfo)
        {
            switch (((DevPrmsGroupInfo)prmInfo).name)
            {
                case "longitude":
                    return trackPoint.coordinates.longitude;
                case "latitude":
                    return trackPoint.coordinates.latitude;
                case "altitude":
                    return trackPoint.coordinates.altitude;
                case "udt":
                    return TimeZoneInfo.ConvertTimeFromUtc(trackPoint.udt, timeZoneInfo);
                case "speed":
                    return trackPoint.speed;
            }
            return null;
        }

        // Получить селектор девайсов
        public static LookUpEditItem[] getSelectorItems(GarraTix.UI.IZennoDor shellProvider, string currName,
            ref int currIndex)
        {
            // Builds the device selector items. It looks up module info for each selector GUID and
            // sorts GUIDs and infos together by ModuleInfo.Compare with pairwise swaps. Entries
            // without module info are skipped, so list positions can differ from array positions.
            // currIndex becomes the list position of the entry whose Name equals currName and is
            // left unchanged when none matches.
            var tripsSelectorProvider = (ITripsSelectorProvider)((IZennoDor)shellProvider).TripsSelector;
            var deviceSelectorGuidArray = tripsSelectorProvider.GetDeviceSelectorGuidArray();
            if (deviceSelectorGuidArray == null)
                return new LookUpEditItem[0];
            var selectorDeviceGuids = deviceSelectorGuidArray;
            var count = selectorDeviceGuids.Length;
            var moduleInfoArray = new ModuleInfo[count];
            for (int index = 0, deviceSelectorGuidsIndex = 0; deviceSelectorGuidsIndex < selectorDeviceGuids.Length; deviceSelectorGuidsIndex++)
            {
                var deviceGuid = selectorDeviceGuids[deviceSelectorGuidsIndex];
                moduleInfoArray[index++] = ((IZennoDor)shellProvider).GetModuleInfo(deviceGuid);
            }

            selectorDeviceGuids = deviceSelectorGuidArray;
            for (int i = 0; i < count; i++)
                for (int j = i + 1; j < count; j++)
                    if (ModuleInfo.Compare(moduleInfoArray[i], moduleInfoArray[j]) > 0)
                    {
                        var selectorDeviceGuid = selectorDeviceGuids[i];
                        var moduleInfo = moduleInfoArray[i];
                        selectorDeviceGuids[i] = selectorDeviceGuids[j];
                        selectorDeviceGuids[j] = selectorDeviceGuid;
                        moduleInfoArray[i] = moduleInfoArray[j];
                        moduleInfoArray[j] = moduleInfo;
                    }

            var list = new List<LookUpEditItem>(count);
            var flagArray = new bool[count];
            // Each adjacent pair whose captions match case-insensitively flags both entries, and
            // flagged entries get EN.spaces3 and their Name appended to the caption.
            for (int i = 0, j = 1; j < count; i++, j++)
                if (string.Compare(moduleInfoArray[i] != null ? moduleInfoArray[i].Caption : null,
                        moduleInfoArray[j] != null ? moduleInfoArray[j].Caption : null, true) == 0)
                    flagArray[i] = flagArray[j] = true;
            for (int i = 0; i < count; i++)
            {
                var moduleInfo = moduleInfoArray[i];
                if (moduleInfo != null)
                {
                    var text = moduleInfo.Caption;
                    if (flagArray[i])
                        text = text + EN.spaces3 + moduleInfo.Name;
                    if (moduleInfo.Name == currName)
                        currIndex = list.Count;
                    list.Add(new LookUpEditItem(selectorDeviceGuids[i], text));
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Tests equality of everything a job depends on: selector, device, source, time span,
        /// splitter index and mask, slave and area GUIDs, and area mode. The counters and trip info
        /// are left out, and recreateThread compares the counters separately.
        /// </summary>
        public bool HandlerThreadPrmsCompare(HandlerThreadPrms prms1, HandlerThreadPrms prms2)
        {
            return prms1.mainSelectorModuleGuid == prms2.mainSelectorModuleGuid
                   && prms1.deviceGuid == prms2.deviceGuid
                   && SourceInfo.Equals(prms1.sourceInfo, prms2.sourceInfo)
                   && prms1.reportTimeSpan == prms2.reportTimeSpan
                   && prms1.splittersIndex == prms2.splittersIndex
                   && arraysEqual(prms1.splitTripsArray, prms2.splitTripsArray)
                   && arrayItemsEqual(prms1.slaveGuidsArray, prms2.slaveGuidsArray)
                   && arrayItemsEqual(prms1.areaGuidsArray, prms2.areaGuidsArray)
                   && prms1.areaMode == prms2.areaMode;
        }

        /// <summary>
        /// Callback passed to GetReportInfo from Bw_DoWork. The lock it shares with recreateThread
        /// and the commit path keeps both arrays replaced together.
        /// </summary>
        protected void setNeededArrays(SourceInfo[] neededSourceInfoArray, SourceInfo[] neededRouteInfoArray)
        {
            lock (neededArraysLock)
            {
                this.neededSourceInfoArray = neededSourceInfoArray;
                this.neededRouteInfoArray = neededRouteInfoArray;
            }
        }

        #endregion
        #region Module

        /// <summary>
        /// Returns the controls for a settings page and keeps the shell provider from the first
        /// call. COMMON_SETTINGS creates the panel and stores it in tripSelectorPanel, wiring
        /// ReloadRequested to recreateThread. It takes band and preset data from ModComSettings
        /// when present, and a repeat call replaces the panel. COMPUTE is offered only for devices,
        /// and the options and individual pages only for the directory; other combinations return
        /// null.
        /// </summary>
        public GarraTix.UI.ModuleControl[] GetModuleControls
            (GarraTix.UI.IZennoDor baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
            object elmComSettingsObject)
        {
            if (this.baseShellProvider == null) this.baseShellProvider = baseShellProvider;
            switch (type)
            {
                case SettingsType.COMMON_SETTINGS:
                    var settings = modComSettingsObject as IAutoGRAPHSettings[];
                    ModComSettings settings1 = null;
                    var list = new List<PresetItem>();
                    if (settings != null && settings.Length >= 1) settings1 = settings[0] as ModComSettings;
                    if (settings1 != null)
                        list = settings1.bandsPresetsList;
                    return new TripsSelectorPanel[]
                    {
                        tripSelectorPanel = new TripsSelectorPanel
                        {
                            Shell = baseShellProvider,
                            ReloadRequested = recreateThread,
                            BandsByGroup = settings1 != null
                                ? settings1.bandsDictionary
                                : new Dictionary<Guid, List<AGFixedBandInfo>>(),
                            Presets = list
                        }
                    };
                case SettingsType.COMPUTE:
                    if (element == ElementType.DEVICE)
                        return new TripsSelectorGrpIndOptSheet[] { new TripsSelectorGrpIndOptSheet(baseShellProvider) };
                    return null;
                case SettingsType.OPTIONS_SHEET:
                    if (element == ElementType.DIRECTORY)
                        return new GarraTix.UI.ModuleControl[]
                            { new TripsSelectorModComOptSheet(), new TripsSelectorModComOptFrmtSheet() };
                    return null;
                case SettingsType.INDIVIDUAL_SETTINGS:
                    if (element == ElementType.DIRECTORY)
                        return new TripsSelectorModIndOptSheet[] { new TripsSelectorModIndOptSheet() };
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Creates the bar items and routes all their clicks to itemClick. The three checks sit
        /// inside optionsMenu, so only three top-level items are returned.
        /// </summary>
        AGBarItem[] IBarItems.GetModuleBarItems(GarraTix.UI.IZennoDor shellProvider, ModuleControlsFlags flags, int barItemsBaseIndex)
        {
            var index = barItemsBaseIndex + 1;

            mainButton = new AGBarButton(SCH.s(SCH.ТРИП, out _), Properties.Resources.report32Image, new Size(32, 32), true, false, false);
            optionsMenu = new AGBarMenu(null, null, Size.Empty,
                    new[]
                    {
                        (firstBarCheck = new AGBarCheck(SCH.s(SCH.РЕЖИМ_ЗОНЫ, out _), null, Size.Empty,
                        false, index, true, true, false)),
                        (secondBarCheck = new AGBarCheck(SCH.s(SCH.ОДИН_ИСТОЧНИК, out _), null, Size.Empty,
                        false, index, true, true, false)),
                        (thirdBarCheck = new AGBarCheck(SCH.s(SCH.КРАТКИЙ_ВАРИАНТ, out _), null, Size.Empty,
                        false, index, true, true, false))
                    }, true, false, false);
            extraButton = new AGBarButton(SCH.s(SCH.ПРОКРУТКА, out _), Properties.Resources.Scrollable32, new Size(32, 32), true, false, true);
            mainButton.ItemClick += itemClick;
            firstBarCheck.ItemClick += itemClick;
            secondBarCheck.ItemClick += itemClick;
            thirdBarCheck.ItemClick += itemClick;
            extraButton.ItemClick += itemClick;

            return new AGBarButton[] { mainButton, optionsMenu, extraButton };
        }

        /// <summary>
        /// Forwards clicks to the panel and ignores them until the panel exists. The local copy
        /// keeps the null check and the call on the same instance.
        /// </summary>
        private void itemClick(object sender, AGBarEventArgs e)
        {
            var peretykan = tripSelectorPanel;
            if (peretykan == null) return;
            peretykan.itemClick(sender, e);
        }
        #endregion
    }
}
