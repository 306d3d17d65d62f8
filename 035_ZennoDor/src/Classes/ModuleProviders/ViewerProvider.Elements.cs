using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarraTix;
using GarraTix.ModuleProviders;
using GarraTix.ReportDynamicData;
using KML;

namespace ZennoDor.Classes.ModuleProviders
{
    // The rest of IViewerProvider, as the older ZennoDor.ViewerProvider answered it, through the modules linked to the
    // viewer: its device selector (the current and selected devices, their online info and parameter groups), its
    // geofence selector (the selected geofences) and the device selector's data handler (the sources of a device).
    // The trips selector's current trip, parameters and statuses are UI members (036's ViewerProvider answers them
    // through GarraTix.UI.ITripsSelector); this core provider, like a shell without UI, has none. The report members
    // with flags that the core calls don't take (only sensors, only tabular data) give all the data.
    public partial class ViewerProvider
    {
        private T WithLinked<TModule, T>(Func<TModule, IZennoDor, T> ask, T none) where TModule : class
        {
            return Shell.InCrossWorking(() =>
            {
                var linked = InstalledModule.GetModuleWhichLinkTo(typeof(TModule));
                return linked?.Module is TModule module ? ask(module, linked.CreateShellProvider(Shell)) : none;
            }, typeof(IViewer));
        }

        public Guid GetCurrentDSGroupOrDevice()
        {
            return WithLinked<IDeviceSelector, Guid>((selector, shell) => selector.GetCurrentGroupOrDevice(shell), Guid.Empty);
        }

        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            SourceInfo info = null;
            Guid guid = WithLinked<IDeviceSelector, Guid>((selector, shell) => selector.GetCurrentGroupOrDevice(shell, out info), Guid.Empty);
            sourceInfo = info;
            return guid;
        }

        public virtual Guid GetCurrentTSGroupOrDevice()
        {
            return Guid.Empty;
        }

        public IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic)
        {
            return WithLinked<IDeviceSelector, IEnumerable<Guid>>((selector, shell) => selector.GetSelectedDevices(shell, alphabetic), null);
        }

        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
            return WithLinked<IGeoFenceSelector, IEnumerable<Guid>>((selector, shell) => selector.GetSelectedGeoFences(shell, alphabetic), null);
        }

        /// <summary>
        /// The sources of a device's data, from the data handler linked to the device selector.
        /// </summary>
        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                var handler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector))?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                return handler?.Module is IDeviceDataHandler dataHandler ? dataHandler.GetSourcesInfo(handler.CreateShellProvider(Shell), guid) : null;
            }, typeof(IViewer));
        }

        // a device's or group's view, as the device selector the viewer links to gives it
        public ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo)
        {
            return WithLinked<IDeviceSelector, ViewProperties>((selector, shell) => selector.GetGroupOrDeviceProps(shell, guid, onlineInfo), null);
        }

        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return WithLinked<IDeviceSelector, DevPrmsRouteInfo[]>((selector, shell) => selector.GetDevPrmsRouteInfoArray(shell, guid), null);
        }

        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            return WithLinked<IDeviceSelector, OnlineInfo[]>((selector, shell) => selector.GetOnlineInfoArray(shell, guid), null);
        }

        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize)
        {
            return GetDevPrmsGroupInfoArray(Guid.Empty, type, imagesSize);
        }

        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return WithLinked<IDeviceSelector, DevPrmsGroupInfo[]>((selector, shell) => selector.GetDevPrmsGroupInfoArray(shell, guid, type, imagesSize), null);
        }

        public virtual SortedDictionary<string, object> GetParams(bool allAsInstant, IDisposable aga2Obj)
        {
            return null;
        }

        public virtual SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, IDisposable aga2Obj)
        {
            return null;
        }

        /// <summary>
        /// Map edits go to the elements tree that the user works in; a shell without UI has none open.
        /// </summary>
        public virtual void ApplyNodeChanges(Guid parentGuid, List<KMLBaseObject> kmlObjects, Dictionary<string, KMLStyle> kmlStyles)
        {
        }

        /// <summary>
        /// One device's report state, computed as for a set of devices; cancellation is checked whenever the
        /// computation reports progress.
        /// </summary>
        public OnlineInfo GetReportInfo(Guid dataBaseGuid, Guid guid, SourceType sourceType, OnlineInfo curOnlineInfo, DataArrays arrays, bool fullUpdate,
            ReportTimeSpan reportTimeSpan, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
            GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
            CancellationPending cancellationPending, ReportProgress reportProgress)
        {
            using (var cancellation = new CancellationTokenSource())
            {
                ReportProgress progress = (percent, state) =>
                {
                    if (cancellationPending != null && cancellationPending())
                        cancellation.Cancel();
                    reportProgress?.Invoke(percent, state);
                };
                var current = curOnlineInfo == null ? null : new Dictionary<Guid, OnlineInfo> { { guid, curOnlineInfo } };
                var result = GetReportInfo(dataBaseGuid, sourceType, current, new Dictionary<Guid, DataArrays> { { guid, arrays } }, fullUpdate, reportTimeSpan,
                    mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, shareTrips,
                    cancellation.Token, progress, true, false);
                return result != null && result.TryGetValue(guid, out var onlineInfo) ? onlineInfo : null;
            }
        }

        ReportDataStorage IViewerProvider.GetDataStorageForReport(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
            ExportTrackSettings exportTrackSettings, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
            GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> gfList, IEnumerable<Guid> mchpList, CancellationToken cancel,
            ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles, NeedParamsForReport needParamsReport, bool getonlySensors, bool getonlyTabular)
        {
            return GetDataStorageForReport(types, stageNames, guidArray, sourceType, reportTimeSpan, sourceInfo, splittersArray, shareTrips, exportTrackSettings,
                mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, gfList, mchpList, cancel, reportProgress, disableMultithread,
                preloadCasheFiles, needParamsReport);
        }

        Tuple<object[], DataArrays[], ReportTimeSpan> IViewerProvider.GetClassicDataLists(string[] dataSetNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersIndex, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
            ExportTrackSettings exportTrackSettings, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> gfList, IEnumerable<Guid> mchpList, CancellationToken cancel, ReportProgress reportProgress, bool needDataArrays,
            bool disableMultithread, bool preloadCasheFiles, NeedParamsForReport needParamsReport, bool getonlySensors, bool getonlyTabular)
        {
            return GetClassicDataLists(dataSetNames, guidArray, sourceType, reportTimeSpan, sourceInfo, splittersIndex, shareTrips, exportTrackSettings,
                alternateTimeZoneInfo, alternateGeoFenceArrays, gfList, mchpList, cancel, reportProgress, needDataArrays, disableMultithread,
                preloadCasheFiles, needParamsReport);
        }

        ReportDataStorage IViewerProvider.GetDataStorageForReportAreaMode(Guid[] guidArray, IEnumerable<Guid> areaGuids, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, bool needAreaImages, bool groupingByArea, ImagesSize mainImageSize, ImagesSize statusImagesSize,
            TimeZoneInfo alternateTimeZoneInfo, CancellationToken cancel, ReportProgress reportProgress, bool disableMultithread,
            NeedParamsForReport needParamsReport, bool getonlySensors)
        {
            return GetDataStorageForReportAreaMode(guidArray, areaGuids, sourceType, reportTimeSpan, needAreaImages, groupingByArea, mainImageSize,
                statusImagesSize, alternateTimeZoneInfo, cancel, reportProgress, disableMultithread, needParamsReport);
        }
    }
}
