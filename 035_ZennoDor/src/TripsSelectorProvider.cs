/*
 * Acts as the shell-side broker for trip selector calls: each public method runs inside
 * shell.ExecForModule tagged with typeof(ITripsSelector), finds the target modules among
 * shell.Modules or via this.module.GETACModulesByType, obtains a host for each, and forwards the
 * call. Calls addressed by a selector GUID look only at top-level modules (parentModule null) with
 * that GUID and yield null when none matches. Several setters go only to the first top-level
 * ITripsSelector found, while notifications such as InvalidSources, StartComputing and ClearData
 * go to every matching top-level module. The private Collect methods merge results from several
 * selectors into one array.
 */
using GarraTix;
using GarraTix.ModuleProviders;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor
{
    /// <summary>
    /// Inherits the shell and module fields from ModuleProvider; every method here relies on both
    /// being set by the base constructor.
    /// </summary>
    public class TripsSelectorProvider : ModuleProvider, ITripsSelectorProvider
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the provider; it adds nothing beyond
        /// the base constructor.
        /// </summary>
        internal TripsSelectorProvider(ZennoDor shell, InstalledModule module)
            : base(shell, module)
        {

        }
        /// <summary>
        /// Returns the device GUID and hands back the source info through an out parameter, both
        /// taken from one call to the selector with GUID selectorGuid.
        /// </summary>
        public Guid GetCurrentDeviceAndSourceInfo(Guid selectorGuid, out SourceInfo sourceInfo)
        {
            // Starts as Guid.Empty and stays so when no top-level module has selectorGuid, because
            // only the lambda's out argument ever assigns it.
            Guid retGuid = Guid.Empty;
            // The lambda captures retGuid, so its new value is visible once ExecForModule has run
            // the lambda; sourceInfo gets whatever ExecForModule returns from it.
            sourceInfo = shell.ExecForModule<SourceInfo>(
                () =>
                {
                    InstalledModule module = shell.Modules.FirstOrDefault(
                        (m) => m.parentModule == null && m.GUID == selectorGuid);
                    if (module != null)
                    {
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                        ITripsSelector selector = (ITripsSelector)module.Module;

                        return selector.GetCurrentDeviceAndSourceInfo(host, out retGuid);
                    }
                    return null;
                }, typeof(ITripsSelector));
            // Read after ExecForModule, so it holds the selector's device GUID only if the lambda
            // actually ran.
            return retGuid;
        }

        /// <summary>
        /// Gathers device data source GUIDs from all device selectors; see CollectSelectedDSDevices
        /// for ordering and the null result.
        /// </summary>
        public Guid[] GetSelectedDSDevices()
        {
            Guid[] result = shell.ExecForModule<Guid[]>(CollectSelectedDSDevices, typeof(ITripsSelector));
            return result;
        }

        /// <summary>
        /// Gathers selected geofence GUIDs; the result separates "no geofence selector" (null) from
        /// "nothing selected" (empty array).
        /// </summary>
        public Guid[] GetSelectedGeoFences()
        {
            Guid[] result = shell.ExecForModule<Guid[]>(CollectSelectedGeoFences, typeof(ITripsSelector));
            return result;
        }

        /// <summary>
        /// Lists the module GUIDs of the top-level device selectors, or null when there are none.
        /// </summary>
        public Guid[] GetDeviceSelectorGuidArray()
        {
            return shell.ExecForModule<Guid[]>(CollectDeviceSelectorGuids, typeof(ITripsSelector));
        }

        /// <summary>
        /// Returns two empty arrays in every case; its only other effect is the possible
        /// SetNeededGSMTrip call below.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo,
                                                                    ReportTimeSpan reportTimeSpan)
        {
            shell.ExecForModule(typeof(ITripsSelector));
            SourceInfo[] resultSources = new SourceInfo[0];
            SourceInfo[] additionalSources = new SourceInfo[0];
            // A null or empty sourcesInfo gives a null firstSources and skips every check, leaving
            // just the empty result.
            SourceInfo firstSources = sourcesInfo != null ? sourcesInfo.FirstOrDefault() : null;
            if (firstSources != null)
            {
                // The GSM trip is requested only when every source is found, every source has
                // PositionType.Implementation, the first source has an empty dataBaseGuid and a
                // non-default sourceType. For example, one source with an empty database GUID but
                // a default sourceType requests nothing.
                if (sourcesInfo.All(s => s.found))
                {
                    if (sourcesInfo.All(s => s.positionType == PositionType.Implementation)
                        && firstSources.dataBaseGuid.Equals(Guid.Empty)
                        && firstSources.sourceType != default(ReportSource))
                    {
                        // The cast gives the null argument a type so that the ExecForModule
                        // overload taking a Type is chosen; SetNeededGSMTrip then runs a further
                        // ExecForModule per map module.
                        shell.ExecForModule(() => SetNeededGSMTrip(guid), (Type)null);
                    }
                }
            }
            return new Tuple<SourceInfo[], SourceInfo[]>(resultSources, additionalSources);
        }

        /// <summary>
        /// Forwards to the selector with GUID selectorGuid and returns its parameter groups, or
        /// null when no top-level module has that GUID.
        /// </summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid selectorGuid, Guid guid, DevPrmsType type,
                                                           ImagesSize imagesSize)
        {
            return shell.ExecForModule<DevPrmsGroupInfo[]>(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;

                    return selector.GetDevPrmsGroupInfoArray(host, guid, type, imagesSize);
                }
                return null;
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Same lookup as GetDevPrmsGroupInfoArray, returning the selector's route settings for
        /// guid, or null.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid selectorGuid, Guid guid)
        {
            return shell.ExecForModule<DevPrmsRouteInfo[]>(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;

                    return selector.GetDevPrmsRouteInfoArray(host, guid);
                }
                return null;
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Writes route settings through the selector with GUID selectorGuid; when no module
        /// matches, nothing happens and nothing is reported.
        /// </summary>
        public void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;

                    selector.SetDevPrmsRoutes(host, guid, routesSettings);
                }
            }, typeof(ITripsSelector));
        }


        /// <summary>
        /// Deletes the given routes through the selector with GUID selectorGuid; an unknown
        /// selectorGuid is silently ignored.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid selectorGuid, Guid guid, Guid[] routesGuids)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;

                    selector.DeleteDevPrmsRoutes(host, guid, routesGuids);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Passes the start and end positions and arrays straight through to the selector; returns
        /// null if selectorGuid matches no top-level module.
        /// </summary>
        public Array[] GetStageArray(Guid selectorGuid, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return shell.ExecForModule<Array[]>(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;

                    return selector.GetStageArray(host, startPos, endPos, arrays, findUsingValues);
                }
                return null;
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Notifies every top-level ITripsSelector of a source change, but skips modules whose
        /// IsWorking is false.
        /// </summary>
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid, bool playerSync, bool posAlreadyRestored, bool canPlay)
        {
            shell.ExecForModule(() =>
            {
                IEnumerable<InstalledModule> selectors = shell.Modules.Where(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                foreach (InstalledModule module in selectors)
                {
                    if (module.IsWorking)
                    {
                        ITripsSelector selector = (ITripsSelector)module.Module;
                        if (selector != null)
                        {
                            IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                            selector.InvalidSources(host, changeType, senderGuid, playerSync, posAlreadyRestored, canPlay);
                        }
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Only the first top-level ITripsSelector in shell.Modules order receives the zero entry;
        /// others are not told.
        /// </summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    selector.SetZeroEntry(host, fileID, udt, type);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Unlike InvalidSources, this sends the new group or geofence to every top-level selector
        /// without checking IsWorking.
        /// </summary>
        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            shell.ExecForModule(() =>
            {
                var selectors = shell.Modules.Where(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);

                foreach (InstalledModule module in selectors)
                {
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    if (selector != null)
                    {
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);

                        selector.SetCurrentGSGroupOrGeoFence(host, guid);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Sends the current entry to the first top-level ITripsSelector only, like SetZeroEntry.
        /// </summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    selector.SetCurrentEntry(host, fileID, udt, type);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Only the first top-level ITripsSelector hears about the map change.
        /// </summary>
        public void SetCurrentMap(string mapName)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    selector.SetCurrentMap(host, mapName);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Asks every module from this.module.GETACModulesByType that also implements
        /// ISignalModuleMap to show the current vehicle, passing false as the second argument.
        /// </summary>
        public void MakeCurrentVehicleVisible()
        {
            shell.ExecForModule(() =>
            {
                IEnumerable<InstalledModule> maps = this.module.GETACModulesByType(typeof(ITripsSelector));
                foreach (InstalledModule map in maps)
                {
                    if (map.Module is ISignalModuleMap)
                    {
                        // These modules come from GETACModulesByType, so each receives a fresh
                        // ZennoDor wrapper instead of a host from GetInstalledModuleHost.
                        ZennoDor host = new ZennoDor(map, shell);
                        ((ISignalModuleMap)map.Module).MakeCurrentVehicleVisible(host, false);
                    }
                }
            }, typeof(ITripsSelector));

        }

        /// <summary>
        /// Sends the deleted and new map file names to the first top-level ITripsSelector only.
        /// </summary>
        public void UpdateMapList(string[] deletedFiles, string[] newFiles)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    selector.UpdateMapList(host, deletedFiles, newFiles);
                }
            }, typeof(ITripsSelector));

        }

        /// <summary>
        /// Reads the report time span from the ITimeSpanSelector found via this.module; with no
        /// such module it yields ReportTimeSpan.Empty rather than null.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            ReportTimeSpan result = shell.ExecForModule<ReportTimeSpan>(() =>
            {
                InstalledModule module = this.module.GETACModuleByType(typeof(ITimeSpanSelector));
                if (module == null)
                    return ReportTimeSpan.Empty;
                // Child modules get a new ZennoDor wrapper on each call, while top-level
                // modules get their host from GetInstalledModuleHost.
                ZennoDor host = new ZennoDor(module, shell);
                ITimeSpanSelector selector = (ITimeSpanSelector)module.Module;

                return selector.GetTimeSpan(host);
            }, typeof(ITripsSelector));
            return result;
        }

        /// <summary>
        /// Looks two levels deep: the first device selector among this.module's ITripsSelector
        /// modules, then that selector's IDeviceDataHandler module. If either level is missing the
        /// result is null.
        /// </summary>
        public LookUpEditItem[] GetGFTypeDescriptions()
        {
            LookUpEditItem[] result = shell.ExecForModule<LookUpEditItem[]>(() =>
            {
                var dlpModules = this.module.GETACModulesByType(typeof(ITripsSelector));
                InstalledModule module = dlpModules.FirstOrDefault(dlp => dlp.Module is IDeviceSelector);
                if (module != null)
                {
                    InstalledModule slaveDLP = module.GETACModuleByType(typeof(IDeviceDataHandler));
                    if (slaveDLP != null)
                    {
                        IZennoDor host = new ZennoDor(slaveDLP, shell);
                        IDeviceDataHandler dlp = (IDeviceDataHandler)slaveDLP.Module;
                        return dlp.GetGFTypeDescriptions(host);
                    }
                }
                return null;
            }, typeof(ITripsSelector));
            return result;
        }

        /// <summary>
        /// Broadcasts to every top-level ITripsSelectorComputing; the table is passed on as a plain
        /// object, so its type is left to each computing module.
        /// </summary>
        public void AddClassicDataEntries2(object table, DataArrays arrays)
        {
            shell.ExecForModule(() =>
            {
                var dlpModules = shell.Modules.Where((m) => m.parentModule == null && m.Module is ITripsSelectorComputing);
                foreach (InstalledModule module in dlpModules)
                {
                    if (module != null)
                    {
                        ITripsSelectorComputing computing = (ITripsSelectorComputing)module.Module;
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);

                        computing.AddClassicDataEntries(host, table, arrays);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Starts playback on the first top-level ITripsSelector only.
        /// </summary>
        public void PlayerStart(bool bySettingStartPlaying)
        {
            shell.ExecForModule(() =>
            {
                InstalledModule module = shell.Modules.FirstOrDefault(
                    (m) => m.parentModule == null && m.Module is ITripsSelector);
                if (module != null)
                {
                    IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                    ITripsSelector selector = (ITripsSelector)module.Module;
                    selector.PlayerStart(host, bySettingStartPlaying);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Stops every player reached through viewer modules: each IViewer module among
        /// this.module's ITripsSelector modules is mapped to its IViewersPlayer module, and viewers
        /// without one are dropped.
        /// </summary>
        public void PlayerStop()
        {
            shell.ExecForModule(() =>
            {
                // Collecting the players into a HashSet collapses repeats, so a player module
                // returned for two viewers is stopped once rather than twice.
                HashSet<InstalledModule> viewers = new HashSet<InstalledModule>(this.module.GETACModulesByType(typeof(ITripsSelector)).Where((m) => m.Module is IViewer)
                    .Select((m) => m.GETACModuleByType(typeof(IViewersPlayer))).Where((p) => p != null));

                foreach (InstalledModule player in viewers)
                {
                    ZennoDor host = new ZennoDor(player, shell);
                    ((IViewersPlayer)player.Module).Stop(host);
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Starts computing on every top-level ITripsSelectorComputing with the same device, source
        /// and time span.
        /// </summary>
        public void StartComputing(Guid deviceGuid, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan)
        {
            shell.ExecForModule(() =>
            {
                var computingModules = shell.Modules.Where((m) => m.parentModule == null && m.Module is ITripsSelectorComputing);
                foreach (InstalledModule module in computingModules)
                {
                    ITripsSelectorComputing computing = (ITripsSelectorComputing)module.Module;
                    if (computing != null)
                    {
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                        computing.StartComputing(host, deviceGuid, sourceInfo, reportTimeSpan);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Clears data on every top-level ITripsSelectorComputing, matching the set that
        /// StartComputing reaches.
        /// </summary>
        public void ClearData()
        {
            shell.ExecForModule(() =>
            {
                var computingModules = shell.Modules.Where((m) => m.parentModule == null && m.Module is ITripsSelectorComputing);
                foreach (InstalledModule module in computingModules)
                {
                    ITripsSelectorComputing computing = (ITripsSelectorComputing)module.Module;
                    if (computing != null)
                    {
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                        computing.ClearData(host);
                    }
                }
            }, typeof(ITripsSelector));
        }

        /// <summary>
        /// Forwards every argument unchanged to the selector with GUID selectorGuid, including the
        /// callbacks for progress, cancellation, shared time spans and setNeededArrays.
        /// </summary>
        public MultiTripInfo GetReportInfo(Guid selectorGuid, Guid guid, MultiTripInfo curMultiTripInfo,
                                           bool fullUpdate,
            DataArrays arrays, SourceInfo sourceInfo, ReportTimeSpan reportTimeSpan,
                                           int splittersIndex,
            bool[] splitTripsArray,
                                           Func<HandlerArrays, ImplementTimeSpan[]> getShareTimeSpans, ImagesSize mainImageSize, ImagesSize statusImagesSize,
                                           TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, ReportProgress reportProgress,
                                           ReportProgress areaReportProgress, Guid[] slaveGuids, Guid[] areaGuids, bool emptyImplFiltrExists,
                                           Action<SourceInfo[], SourceInfo[]> setNeededArrays, bool areaMode)
        {
            MultiTripInfo result = shell.ExecForModule<MultiTripInfo>(() =>
                {
                    InstalledModule module = shell.Modules.FirstOrDefault((m) => m.parentModule == null && m.GUID == selectorGuid);
                    if (module != null)
                    {
                        IInstalledModuleHost host = shell.GetInstalledModuleHost(module);
                        ITripsSelector selector = (ITripsSelector) module.Module;

                        return selector.GetReportInfo(host, guid, curMultiTripInfo, fullUpdate, arrays,
                            sourceInfo, reportTimeSpan,
                            splittersIndex, splitTripsArray,
                            getShareTimeSpans, mainImageSize, statusImagesSize,
                            alternateTimeZoneInfo, cancellationPending, reportProgress,
                            areaReportProgress, slaveGuids, areaGuids, emptyImplFiltrExists,
                            setNeededArrays, areaMode);
                    }
                    // Also the result for an unknown selectorGuid, so callers must handle a null
                    // MultiTripInfo.
                    return null;
                }, typeof(ITripsSelector));

            return result;
        }

        /// <summary>
        /// Merges the current device data sources of all top-level device selectors from
        /// this.module into one sorted, duplicate-free array.
        /// </summary>
        private Guid[] CollectSelectedDSDevices()
        {
            // SortedSet both removes duplicates and orders by Guid comparison; if selector A
            // yields g2 and g1 and selector B yields g1, the result is [g1, g2].
            SortedSet<Guid> guidSet = new SortedSet<Guid>();
            var devSelectorModules = this.module.GETACModulesByType(typeof(ITripsSelector)).Where((m) => m.parentModule == null);
            foreach (InstalledModule module in devSelectorModules)
            {
                if (module.Module is IDeviceSelector)
                {
                    var selector = (IDeviceSelector) module.Module;
                    IZennoDor host = new ZennoDor(module, shell);
                    IEnumerable<Guid> guids = selector.GetCurrentDevDataSource(host, false);
                    // A selector may return null, which counts as contributing nothing.
                    if (guids != null)
                    {
                        foreach (Guid guid in guids)
                        {
                            guidSet.Add(guid);
                        }
                    }
                }
            }
            // No selectors and selectors with no devices both give null here, so callers cannot
            // tell the two cases apart.
            if (!guidSet.Any())
            {
                return null;
            }
            return guidSet.ToArray();
        }

        /// <summary>
        /// Same merge as CollectSelectedDSDevices, but over IGeoFenceSelector modules, and it
        /// records whether any such selector exists.
        /// </summary>
        private Guid[] CollectSelectedGeoFences()
        {
            SortedSet<Guid> guidSet = new SortedSet<Guid>();
            // Set as soon as one geofence selector is seen, even if that selector returns null or
            // no GUIDs.
            bool found = false;
            var devSelectorModules = this.module.GETACModulesByType(typeof(ITripsSelector)).Where((m) => m.parentModule == null);
            foreach (InstalledModule module in devSelectorModules)
            {
                if (module.Module is IGeoFenceSelector)
                {
                    found = true;
                    var selector = (IGeoFenceSelector) module.Module;
                    IZennoDor host = new ZennoDor(module, shell);
                    IEnumerable<Guid> guids = selector.GetSelectedGeoFences(host, false);
                    if (guids != null)
                    {
                        foreach (Guid guid in guids)
                        {
                            guidSet.Add(guid);
                        }
                    }
                }
            }
            // Empty set with found false means no geofence selector at all, giving null; with
            // found true, selectors exist but nothing is selected, giving an empty array.
            if (!guidSet.Any())
            {
                if (!found)
                {
                    return null;
                }
                return new Guid[] { };
            }
            return guidSet.ToArray();
        }

        /// <summary>
        /// Returns module GUIDs, not device GUIDs, in enumeration order; a List keeps that order
        /// and does not remove duplicates.
        /// </summary>
        private Guid[] CollectDeviceSelectorGuids()
        {
            List<Guid> guidsList = new List<Guid>();
            var devSelectorModules = this.module.GETACModulesByType(typeof(ITripsSelector)).Where((m) => m.parentModule == null);
            foreach (InstalledModule module in devSelectorModules)
            {
                if (module.Module is IDeviceSelector)
                {
                    guidsList.Add(module.GUID);
                }
            }
            // Null rather than an empty array when no device selector exists.
            if (!guidsList.Any())
            {
                return null;
            }
            return guidsList.ToArray();            
        }

        /// <summary>
        /// Called from GetSourceInfoArray: for each top-level ISignalModuleMap it uses the
        /// ExecForModule overload that supplies the module's host and instance, and requests the
        /// GSM trip for guid.
        /// </summary>
        void SetNeededGSMTrip(Guid guid)
        {
            foreach (InstalledModule item in shell.Modules.Where((m) => m.parentModule == null && m.Module is ISignalModuleMap))
            {
                shell.ExecForModule(item, (host, module) => ((ISignalModuleMap)module).SetNeededGSMTrip(host, guid));
            }
        }
    }
}
