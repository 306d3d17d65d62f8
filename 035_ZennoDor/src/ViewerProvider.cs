/*
 * Serves as the viewer-side provider: each request is answered by finding a collaborating module
 * relative to the provider's own installed module and forwarding the call to the matching shell
 * method. The collaborators are a trips selector, device selector, geo-fence selector, device data
 * handler or device database. Most members run their lookup and call inside shell.Invoke with
 * typeof(IViewer), wrap the found module in a new ShellProxy, and return a fixed fallback such as
 * null, false, Guid.Empty or an empty time span when the module is absent. Database-bound members
 * instead scan every installed module for one whose reported database guid matches.
 * ApplyNodeChanges merges edited KML objects into the active group tree and then either announces
 * the changes or refreshes viewers, showing any collected errors.
 */
using GarraTix;
using GarraTix.Classes;
using GarraTix.ModuleProviders;
using ZennoDor.Classes;
using ZennoDor.Forms;
using Polenter.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace ZennoDor
{
    /// <summary>
    /// Declares no fields of its own; every member works through the inherited shell and
    /// installedModule, so two calls with the same arguments differ only by what the shell and the
    /// located modules currently hold.
    /// </summary>
    public class ViewerProvider : ModuleProvider, IViewerProvider
    {
        #region Constructor
        /// <summary>
        /// Only forwards the shell proxy and installed module to the ModuleProvider base; being
        /// internal, instances are made inside this assembly and reached elsewhere through
        /// IViewerProvider.
        /// </summary>
        internal ViewerProvider(ShellProxy zennoDor, InstalledModule installedModule)
            : base(zennoDor, installedModule) { }
        #endregion

        #region IViewerProvider Members

        /// <summary>
        /// The public entry reads GlobalSettings.CalculationThreadsCount on every call and hands it
        /// to the protected overload. A change to that setting therefore affects the next request
        /// without rebuilding the provider.
        /// </summary>
        public DataTable[] GetDataTables(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, ExportTrackSettings exportTrackSettings,
            ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> mchpGuids, CancellationPending cancellationPending,
            ReportProgress reportProgress, bool disableMultithread)
        {
            return GetDataTables(types, stageNames, guidArray, sourceType,
                reportTimeSpan, sourceInfo, splittersArray, exportTrackSettings, mainImageSize, statusImagesSize,
                alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, mchpGuids,
                cancellationPending, reportProgress, disableMultithread, GlobalSettings.CalculationThreadsCount);
        }

        /// <summary>
        /// The protected overload exists so callers in derived code can pick their own thread
        /// count; everything else is passed through unchanged to shell.GetDataTables along with a
        /// record predicate built from the time span and source filters.
        /// </summary>
        protected DataTable[] GetDataTables(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, ExportTrackSettings exportTrackSettings,
            ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays,
            IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> mchpGuids, CancellationPending cancellationPending,
            ReportProgress reportProgress, bool disableMultithread, int threadCount)
        {
            // The second Invoke argument is a null Type here, whereas the module-lookup members
            // below pass typeof(IViewer).
            return shell.Invoke(() => { return shell.GetDataTables(this, types, stageNames, guidArray, threadCount, mainImageSize, statusImagesSize,
                alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, cancellationPending, x => // predicate
                {
                    // Because && binds tighter than ||, the source test reads as (sourceInfo ==
                    // null) || (database guid, fileID and binFormatType all match). Time bounds
                    // are inclusive at both ends: a record whose dataTime equals EndTime is kept.
                    // With sourceInfo null, any record of the right sourceType inside the span
                    // passes whatever file it came from.
                    return x.sourceType == sourceType && x.dataTime >= reportTimeSpan.StartTime && x.dataTime <= reportTimeSpan.EndTime &&
                        (sourceInfo == null || x.dataBaseGuid == sourceInfo.dataBaseGuid && x.fileID == sourceInfo.fileID &&
                        x.binFormatType == sourceInfo.binFormatType);
                }, splittersArray, reportProgress, disableMultithread, mchpGuids, exportTrackSettings); }, (Type)null);
        }

        /// <summary>
        /// Public counterpart of the protected overload below; like GetDataTables it reads the
        /// thread count from GlobalSettings.CalculationThreadsCount at each call.
        /// </summary>
        public Tuple<object[], DataArrays[]> GetClassicDataLists(string[] dataSetNames, Guid[] guidArray, SourceType sourceType, 
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersIndex, ExportTrackSettings exportTrackSettings, 
            TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, 
            IEnumerable<Guid> mchpGuids, CancellationPending cancellationPending, ReportProgress reportProgress, bool needDataArrays, 
            bool disableMultithread)
        {
            return GetClassicDataLists(dataSetNames, guidArray, sourceType, reportTimeSpan, sourceInfo, splittersIndex, 
                exportTrackSettings, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, mchpGuids, 
                cancellationPending, reportProgress, needDataArrays, disableMultithread, GlobalSettings.CalculationThreadsCount);
        }

        protected Tuple<object[], DataArrays[]> GetClassicDataLists(string[] dataSetNames, Guid[] guidArray, SourceType sourceType,
            ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersIndex, ExportTrackSettings exportTrackSettings, 
            TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, 
            IEnumerable<Guid> mchpGuids, CancellationPending cancellationPending, ReportProgress reportProgress, bool needDataArrays, 
            bool disableMultithread, int threadCount)
        {
            // Besides the predicate, sourceType, reportTimeSpan, sourceInfo and splittersIndex are
            // also handed to shell.GetClassicDataLists directly, so the shell gets both the raw
            // filter values and the compiled test.
            return shell.Invoke(() => { return shell.GetClassicDataLists(this, dataSetNames, guidArray, needDataArrays, threadCount, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids,
                cancellationPending, sourceType, reportTimeSpan, sourceInfo, splittersIndex, reportProgress, disableMultithread, mchpGuids, exportTrackSettings, x => // predicate
            {
                // Unlike the predicate in GetDataTables, fileID is not compared: a non-null
                // sourceInfo restricts records only to its database guid and binFormatType, so
                // records from any file of that database and format inside the span are accepted.
                return x.sourceType == sourceType && x.dataTime >= reportTimeSpan.StartTime && x.dataTime <= reportTimeSpan.EndTime &&
                    (sourceInfo == null || x.dataBaseGuid == sourceInfo.dataBaseGuid && x.binFormatType == sourceInfo.binFormatType);
            }); }, (Type)null);
        }

        /// <summary>
        /// Prepares trip data for one device. It resolves the source to use, gathers extra
        /// DataArrays for the alternate group or geo-fence guids, then asks the shell for a
        /// MultiTripInfo over that single source. It produces no return value; results are left in
        /// the passed dataArrays and used flags as shell.GetMultiTripInfo fills them, and an
        /// out-of-memory condition is raised as an exception.
        /// </summary>
        private void GetDataArrays(DataArrays dataArrays, IZennoDor sh, InstalledModule dataHandlerInstalledModule, IZennoDor shThis, InstalledModule thisModule,
            IZennoDor shSel, InstalledModule deviceSelectorInstalledModule, GroupReportProgressInfo reportProgress, SourceType sourceType, ReportTimeSpan reportTimeSpan,
            SourceInfo sourceInfo, int splittersIndex, bool[] used, ImagesSize mainImageSize, ImagesSize statusImagesSize, CancellationPending cancellationPending,
            ReportProgress reportImageProgress, bool needTracks, IEnumerable<Guid> alternateGroupAndGFGuids)
        {
            // Получение последнего файла
            SourceInfo[] srcInfos = ((IDeviceDataHandler)dataHandlerInstalledModule.Module).GetSourceInfoArray(sh, dataArrays.computeInfo.guid);
            // A null source list from the data handler ends the method with nothing done.
            if (srcInfos != null)
            {
                // A caller-supplied sourceInfo wins; otherwise the last entry of the requested
                // sourceType is taken. With no entry of that type it stays null and the next check
                // skips all work.
                if (sourceInfo == null) sourceInfo = srcInfos.LastOrDefault(x => x.sourceType == sourceType);
                // Проверка существования файла
                if (sourceInfo != null && sourceInfo.dataBaseGuid != Guid.Empty && sourceInfo.sourceType != SourceType.Empty)
                {
                    // Takes the first module offered by GetAvailableModules whose Module is an
                    // IDeviceDataHandler; the work continues only when that same module also
                    // implements IDeviceDataBase.
                    InstalledModule dataHandlerInstalledModule1 = shell.GetAvailableModules(dataHandlerInstalledModule, typeof(IDeviceDataHandler))
                        .FirstOrDefault(x => x.Module is IDeviceDataHandler);
                    if (dataHandlerInstalledModule1 != null && dataHandlerInstalledModule1.Module is IDeviceDataBase)
                    {
                        // Временная таблица dataArraysDictionary
                        var dataArraysDictionary = new Dictionary<Guid, DataArrays>();
                        // Получение dataArrays, как и в Viewer'e
                        if (alternateGroupAndGFGuids != null)
                        {
                            // Direct casts: if the selector or handler module is of another type
                            // these lines throw InvalidCastException instead of skipping.
                            var deviceSelector = (IDeviceSelector)deviceSelectorInstalledModule.Module;
                            var deviceHandler = (IDeviceDataHandler)dataHandlerInstalledModule.Module;
                            foreach (var guid in alternateGroupAndGFGuids)
                            {
                                // The device's own guid is excluded, since its data is the
                                // dataArrays passed in.
                                if (guid == dataArrays.computeInfo.guid) continue;
                                // Guards against repeated guids in alternateGroupAndGFGuids; a
                                // guid already added is not rebuilt, though a guid that failed
                                // earlier is tried again.
                                if (!dataArraysDictionary.ContainsKey(guid))
                                {
                                    // A guid with no coloring settings is skipped entirely;
                                    // imaging settings are then required too.
                                    ColoringSettings coloringSettings = deviceSelector.GetColoringSettings(shSel, guid);
                                    if (coloringSettings != null)
                                    {
                                        // Imaging settings are always fetched at
                                        // ImagesSize.Normal; mainImageSize and statusImagesSize
                                        // are only passed to the data-array build below.
                                        ImagingSettings imagingSettings = deviceSelector.GetImagingSettings(shSel, guid, ImagesSize.Normal);
                                        if (imagingSettings != null)
                                        {
                                            var arrays = new DataArrays();
                                            // Only arrays for which shell.GetDataArrays returns
                                            // non-null are kept, so a failed build leaves no entry
                                            // for that guid.
                                            if (shell.GetDataArrays(deviceHandler, sh, guid, arrays, coloringSettings, imagingSettings, mainImageSize, statusImagesSize, null,
                                                null, null, null, false, cancellationPending, installedModule.ToString(), false, null, null, null, true) != null)
                                            {
                                                dataArraysDictionary.Add(guid, arrays);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The MultiTripInfo is built over exactly one source (the resolved
                        // sourceInfo), with the alternate arrays gathered above as its extra data.
                        MultiTripInfo tripsMultiInfo = shell.GetMultiTripInfo(new ShellProxy(dataHandlerInstalledModule1, shell), dataHandlerInstalledModule1,
                            sh, dataHandlerInstalledModule, shThis, thisModule, shSel, deviceSelectorInstalledModule, (MultiTripInfo)null, dataArrays,
                            new SourceInfo[] { sourceInfo }, reportTimeSpan, splittersIndex, used, (Func<HandlerArrays, ImplementTimeSpan[]>)null,
                            cancellationPending, reportImageProgress, needTracks, dataArraysDictionary,
                            (Action<SourceInfo[], SourceInfo[]>)null, (Guid[])null);
                        // The shell reports memory exhaustion through masterOnlineInfo.outOfMemory
                        // instead of throwing; this line turns that flag into an
                        // OutOfMemoryException for the caller.
                        if (tripsMultiInfo != null && tripsMultiInfo.masterOnlineInfo != null && tripsMultiInfo.masterOnlineInfo.outOfMemory) 
                            throw new OutOfMemoryException();
                    }
                }
            }
        }

        /// <summary>
        /// Chains two lookups, device selector under this module and then data handler under the
        /// selector, and returns the handler's stage names; null when either module is missing.
        /// </summary>
        public string[] GetCommonStatusNameArray()
        {
            return shell.Invoke(() => {
                string[] statusNames = null;
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    InstalledModule dataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                    if (dataHandlerInstalledModule != null)
                    {
                        statusNames = shell.GetStageNames((IDeviceDataHandler)dataHandlerInstalledModule.Module, new ShellProxy(dataHandlerInstalledModule, shell));
                    }
                }
                return statusNames;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Builds online data for one device of one database. The database module only gates the
        /// call: if no installed module reports dataBaseGuid, null is returned; otherwise the
        /// device selector and its data handler produce the result.
        /// </summary>
        public OnlineInfo GetOnlineInfo(Guid dataBaseGuid, Guid guid, SourceType sourceType, OnlineInfo curOnlineInfo, DataArrays arrays, bool fullUpdate,
            int entriesLimit, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, CancellationPending cancellationPending, 
            ReportProgress reportProgress)
        {
            return shell.Invoke(() => {
                OnlineInfo onlineInfo = null;
                // Получаем dataBase
                InstalledModule dataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    // Linear scan over every installed module, creating a ShellProxy for each
                    // IDeviceDataBase candidate to ask its guid; the first match wins.
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                // Если база не null, то создаём на основе существующего dataBase временную базу данных
                if (dataBaseInstalledModule != null)
                {
                    // Из полученного dataArrays получаем информацию для Viewer'а
                    InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                    if (deviceSelectorInstalledModule != null)
                    {
                        InstalledModule dataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                        if (dataHandlerInstalledModule != null)
                        {
                            // Online mode: the time span is ReportTimeSpan.Empty, the source is
                            // SourceInfo.Empty and entriesLimit is forwarded, with no alternate
                            // geo-fence arrays or group guids.
                            onlineInfo = shell.GetOnlineInfo((IDeviceDataHandler)dataHandlerInstalledModule.Module,
                                new ShellProxy(dataHandlerInstalledModule, shell), ((IDeviceSelector)deviceSelectorInstalledModule.Module).GetZennoDor(),
                                deviceSelectorInstalledModule, this, null, null, null, null, arrays, curOnlineInfo, fullUpdate, -1, null, 
                                sourceType, guid, SourceInfo.Empty, Field.Main, ReportTimeSpan.Empty, entriesLimit, mainImageSize, statusImagesSize, 
                                alternateTimeZoneInfo, cancellationPending, reportProgress, false, true, null, null, null);
                        }
                    }
                }
                return onlineInfo;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same lookup chain as GetOnlineInfo, but the result is bound to a report period rather
        /// than live data.
        /// </summary>
        public OnlineInfo GetReportInfo(Guid dataBaseGuid, Guid guid, SourceType sourceType, OnlineInfo curOnlineInfo, DataArrays arrays, bool fullUpdate, ReportTimeSpan reportTimeSpan,
            ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids,
            Func<HandlerArrays, ImplementTimeSpan[]> shareTrips, CancellationPending cancellationPending, ReportProgress reportProgress)
        {
            return shell.Invoke(() =>
            {
                OnlineInfo reportInfo = null;
                // Получаем dataBase
                InstalledModule dataBaseInstalledModule = shell.installedModules.FirstOrDefault(x => 
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                // Если база не null, то создаём на основе существующего dataBase временную базу данных
                if (dataBaseInstalledModule != null)
                {
                    // Из полученного dataArrays получаем информацию для Viewer'а
                    InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                    if (deviceSelectorInstalledModule != null)
                    {
                        InstalledModule dataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                        if (dataHandlerInstalledModule != null)
                        {
                            // Differs from the online call in three arguments: reportTimeSpan
                            // replaces the empty span, the entries limit is fixed at 0, and
                            // alternateGeoFenceArrays and alternateGroupAndGFGuids are forwarded
                            // instead of null.
                            reportInfo = shell.GetOnlineInfo((IDeviceDataHandler)dataHandlerInstalledModule.Module,
                                new ShellProxy(dataHandlerInstalledModule, shell), ((IDeviceSelector)deviceSelectorInstalledModule.Module).GetZennoDor(),
                                deviceSelectorInstalledModule, this, null, null, null, null, arrays, curOnlineInfo, fullUpdate, -1, null, 
                                sourceType, guid, SourceInfo.Empty, Field.Main, reportTimeSpan, 0, mainImageSize, statusImagesSize, 
                                alternateTimeZoneInfo, cancellationPending, reportProgress, false, true, null, alternateGeoFenceArrays,
                                alternateGroupAndGFGuids);
                        }
                    }
                }
                // Вернём полученное значение
                return reportInfo;
            }, typeof(IViewer));
        }
        #endregion

        #region IViewer Members

        /// <summary>
        /// Private helper that refreshes online data for the device in arrays.computeInfo.guid. It
        /// returns null when the shell has no archive index or no source entries for that guid, and
        /// returns the caller's curOnlineInfo unchanged when it already matches the trimmed source
        /// lists, so only changed sources cost a new build.
        /// </summary>
        private OnlineInfo GetOnlineInfo(IZennoDor dataBaseShell, InstalledModule dataBaseInstalledModule, IZennoDor dataHandlerShell,
            InstalledModule dataHandlerInstalledModule, IZennoDor shSel, InstalledModule deviceSelectorInstalledModule, SourceType sourceType,
            OnlineInfo curOnlineInfo, DataArrays arrays, int entriesLimit, CancellationPending cancellationPending, ReportProgress reportProgress)
        {
            int archiveIndex;
            SourceInfo[] infoArray, infoArray2;
            // The three dictionaries, keyed by device guid, are filled by shell.GetArrays: archive
            // index, primary source entries and secondary source entries.
            var guidArray = new Dictionary<Guid, int>();
            var guidInfoArray = new Dictionary<Guid, SourceInfo[]>();
            var guidInfoArray2 = new Dictionary<Guid, SourceInfo[]>();
            // Получение последнего файла
            shell.GetArrays(dataBaseShell, dataBaseInstalledModule, new Guid[] { arrays.computeInfo.guid }, sourceType,
                guidArray, guidInfoArray, guidInfoArray2);
            // Without an archive index for the device there is nothing to build.
            if (!guidArray.TryGetValue(arrays.computeInfo.guid, out archiveIndex)) return null;
            // Получение записей о последнем файл
            if (!guidInfoArray.TryGetValue(arrays.computeInfo.guid, out infoArray)) return null;
            // An empty primary source list is treated like a missing one.
            if (infoArray.Length == 0) return null;
            // Missing secondary entries are not an error; an empty array stands in so the
            // comparisons below still work.
            if (!guidInfoArray2.TryGetValue(arrays.computeInfo.guid, out infoArray2)) infoArray2 = new SourceInfo[0];
            // numFirst is how many trailing primary entries are kept; entriesLimit is later
            // forwarded to the shell as the entry limit.
            int numFirst = entriesLimit;
            if (entriesLimit == 0)
            {
                // When no limit was given, numFirst becomes the fixed 100000000 and entriesLimit
                // is replaced by an archive index chosen by the format of the newest source.
                numFirst = 100000000;
                int currentArchiveIndex, trackArchiveIndex;
                ReportTimeSpan reportTimeSpan1 = shell.GetCorrectReportTimeSpan((IDeviceDataHandler)dataHandlerInstalledModule.Module,
                    new ShellProxy(dataHandlerInstalledModule, shell), arrays.computeInfo.guid, null, out currentArchiveIndex, out trackArchiveIndex);
                // Dispatches on the format of the last primary entry: AGL2 and BinaryKSN use
                // currentArchiveIndex, AGL3 uses trackArchiveIndex. Any other format leaves
                // entriesLimit at 0.
                switch (infoArray.Last().binFormatType)
                {
                    case BinFormatType.AGL2:
                        {
                            entriesLimit = currentArchiveIndex;
                            break;
                        }
                    case BinFormatType.AGL3:
                        {
                            entriesLimit = trackArchiveIndex;
                            break;
                        }
                    case BinFormatType.BinaryKSN:
                        {
                            entriesLimit = currentArchiveIndex;
                            break;
                        }
                }
            }
            // Both lists are trimmed to their last entries; the secondary list always uses the
            // fixed 100000000 count whatever limit was requested.
            var infoArray_ = shell.GetNumLastSourceInfo(infoArray, numFirst);
            var infoArray2_ = shell.GetNumLastSourceInfo(infoArray2, 100000000);
            // curOnlineInfo.Same decides reuse: when it reports the trimmed lists unchanged, the
            // same instance is returned and no shell work is done; otherwise a fresh OnlineInfo is
            // built from the archive index and trimmed lists.
            return (curOnlineInfo != null && curOnlineInfo.Same(infoArray_, infoArray2_))
                ? curOnlineInfo
                : shell.GetOnlineInfo(dataBaseShell, dataBaseInstalledModule, dataHandlerShell, dataHandlerInstalledModule,
                (IZennoDor)null, (InstalledModule)null, shSel, deviceSelectorInstalledModule, archiveIndex, infoArray_, infoArray2_, arrays,
                (IDisposable)null, ReportTimeSpan.Empty, false, -1, (bool[])null, (Func<HandlerArrays, ImplementTimeSpan[]>)null,
                entriesLimit, true, cancellationPending, reportProgress, false, false, (Dictionary<Guid, DataArrays>)null,
                (Dictionary<Guid, SlaveSourcesInfo>)null, (Dictionary<Guid, ImplementTrack[]>)null);
        }

        /// <summary>
        /// Forwards with this provider as context and two false flags; the overload without a guid
        /// passes Guid.Empty instead.
        /// </summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(Guid guid, DevPrmsType type, ImagesSize imagesSize)
        {
            return shell.Invoke(() =>
            {
                return shell.GetDevPrmsGroupInfoArray(this, guid, type, imagesSize, false, false);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение информации о данных в файле для устройства
        /// </summary>
        /// <param name="guid">гуид</param>
        /// <returns>Информацию о файлах в файле</returns>
        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            // No module lookup is made here; the shell resolves sources for the guid using this
            // provider directly.
            return shell.Invoke(() =>
            {
                return shell.GetSourcesInfo(this, guid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение гуида текущей группы или устройства ГРУППЫ МАРШРУТОВ
        /// </summary>
        /// <returns>Гуид</returns>
        public Guid GetCurrentTSGroupOrDevice()
        {
            // Returns Guid.Empty when this module has no trips selector, so callers cannot tell
            // that case from a selector with nothing current.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTSGroupOrDevice((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Lambdas cannot capture out parameters, so the results are collected in locals inside
        /// Invoke and copied out afterwards; both outs are null when no trips selector exists.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            Dictionary<GroupOrElementInfo, bool> geoFenceInfo_ = null;
            Dictionary<PropertyTable, bool> visibleGFTables_ = null;
            Guid guid = shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTSGroupOrDevice((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), out geoFenceInfo_, out visibleGFTables_);
                }
                return Guid.Empty;
            }, typeof(IViewer));
            // Assigned after Invoke returns, which is why the out values depend on Invoke running
            // the lambda before it returns.
            geoFenceInfo = geoFenceInfo_;
            visibleGFTables = visibleGFTables_;
            return guid;
        }

        /// <summary>
        /// Same out-through-locals pattern; sourceInfo comes back null when no trips selector is
        /// found.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo)
        {
            SourceInfo sourceInfo_ = null;
            Guid guid = shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTSGroupOrDevice((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), out sourceInfo_);
                }
                return Guid.Empty;
            }, typeof(IViewer));
            sourceInfo = sourceInfo_;
            return guid;
        }

        /// <summary>
        /// Получение гуида текущей группы или устройства ГРУППЫ ПАРАМЕТРОВ
        /// </summary>
        /// <returns>Гуид</returns>
        public Guid GetCurrentDSGroupOrDevice()
        {
            // Device-selector counterpart of GetCurrentTSGroupOrDevice, with Guid.Empty as the
            // fallback.
            return shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    return shell.GetCurrentDSGroupOrDevice((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Out value is copied from a captured local after Invoke; null with Guid.Empty when no
        /// device selector exists.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            SourceInfo sourceInfo_ = null;
            Guid guid = shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    return shell.GetCurrentDSGroupOrDevice((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell), out sourceInfo_);
                }
                return Guid.Empty;
            }, typeof(IViewer));
            sourceInfo = sourceInfo_;
            return guid;
        }

        /// <summary>
        /// Получение гуида текущей группы или запретной зоны ГРУППЫ ЗАПРЕТНЫХ ЗОН
        /// </summary>
        /// <returns>Гуид</returns>
        public Guid GetCurrentGSGroupOrGeoFence()
        {
            // Geo-fence selector counterpart; Guid.Empty when this module has none.
            return shell.Invoke(() =>
            {
                InstalledModule geoFenceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IGeoFenceSelector));
                if (geoFenceSelectorInstalledModule != null)
                {
                    return shell.GetCurrentGSGroupOrGeoFence((IGeoFenceSelector)geoFenceSelectorInstalledModule.Module,
                        new ShellProxy(geoFenceSelectorInstalledModule, shell));
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Индикатор наличия выбранных устройств
        /// </summary>
        /// <returns>Выбранные устройства</returns>
        public bool IsDSGrouping()
        {
            // Without a device selector the answer is false, the same as a selector that reports
            // no grouping.
            return shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    return shell.IsDSGrouping((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell));
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение массива выбранных гуидов устройств
        /// </summary>
        /// <param name="includeSubGroups">Включая вложенные группы?</param>
        /// <returns>Массив выбранных гуидов</returns>
        public IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups)
        {
            // Returns null, not an empty sequence, when no device selector exists;
            // includeSubGroups is forwarded unchanged.
            return shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    return shell.GetGroupedDSDevices((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell), includeSubGroups);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        ///  Выбранные устройства
        /// </summary>
        /// <returns>Массив с guid'ами или null, если на устройства не сгруппированы</returns>
        public IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic)
        {
            // Also null without a device selector; alphabetic only affects the ordering requested
            // from the shell.
            return shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    return shell.GetSelectedDSDevices((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell), alphabetic);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Geo-fence version of GetSelectedDSDevices; null when no geo-fence selector exists.
        /// </summary>
        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
            return shell.Invoke(() =>
            {
                InstalledModule geoFenceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IGeoFenceSelector));
                if (geoFenceSelectorInstalledModule != null)
                {
                    return shell.GetSelectedGeoFences((IGeoFenceSelector)geoFenceSelectorInstalledModule.Module,
                        new ShellProxy(geoFenceSelectorInstalledModule, shell), alphabetic);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Установка гуида текущей группы или устройства ГРУППЫ ПАРАМЕТРОВ
        /// </summary>
        /// <param name="guid">Гуид</param>
        public void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType)
        {
            // Forwards the guid and sourceType with a fixed false flag; with no device selector
            // the call does nothing and reports nothing.
            shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    shell.SetCurrentDSGroupOrDevice((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell), guid, sourceType, false);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Установка гуида группы, в которой находится гуидное устройство
        /// </summary>
        /// <param name="deviceGuid">Гуида устройства</param>
        public void SetDSGroupOfCurrentDevice(Guid deviceGuid)
        {
            // Silently ignored when no device selector is installed.
            shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    shell.SetDSGroupOfCurrentDevice((IDeviceSelector)deviceSelectorInstalledModule.Module,
                        new ShellProxy(deviceSelectorInstalledModule, shell), deviceGuid);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Установка гуида текущей группы или запретной зоны ГРУППЫ ЗАП. ЗОН
        /// </summary>
        /// <param name="guid">Гуид</param>
        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            // Silently ignored when no geo-fence selector is installed.
            shell.Invoke(() =>
            {
                InstalledModule geoFenceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IGeoFenceSelector));
                if (geoFenceSelectorInstalledModule != null)
                {
                    shell.SetCurrentGSGroupOrGeoFence((IGeoFenceSelector)geoFenceSelectorInstalledModule.Module,
                        new ShellProxy(geoFenceSelectorInstalledModule, shell), guid);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение гуида устройства-селектора
        /// </summary>
        /// <returns>Гуид устройства-селектора</returns>
        public Guid GetTripsSelectorGuid()
        {
            // Returns the trips selector's InstalledModule.GUID itself, not a device or group
            // guid; Guid.Empty when there is none.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return tripsSelectorInstalledModule.GUID;
                }
                return Guid.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение устройств из базы данных
        /// </summary>
        /// <returns></returns>
        public Guid[] GetDataBaseGuidArray()
        {
            // Collects the databases reachable from the device selector's data handler.
            return shell.Invoke(() =>
            {
                List<Guid> guids = new List<Guid>();
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    InstalledModule deviceDataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                    if (deviceDataHandlerInstalledModule != null)
                    {
                        // Inside this loop installedModule is the loop variable, not the
                        // provider's own module used in the lookup above.
                        foreach (InstalledModule installedModule in shell.GetAvailableModules(deviceDataHandlerInstalledModule, typeof(IDeviceDataHandler)))
                        {
                            // Collects InstalledModule.GUID values; it does not call
                            // GetDataBaseGuid, which is what the database lookups elsewhere in
                            // this class compare against.
                            if (installedModule.Module is IDeviceDataBase) guids.Add(installedModule.GUID);
                        }
                    }
                }
                // An empty result becomes null, so callers must check for null rather than for
                // length zero.
                return guids.Count == 0 ? null : guids.ToArray();
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение папок с рисунками из базы данных
        /// </summary>
        /// <returns></returns>
        public string[] GetPhotoFolders()
        {
            // Walks the same database modules as GetDataBaseGuidArray but collects each module's
            // data location.
            return shell.Invoke(() =>
            {
                List<string> guids = new List<string>();
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    InstalledModule deviceDataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                    if (deviceDataHandlerInstalledModule != null)
                    {
                        foreach (InstalledModule installedModule in shell.GetAvailableModules(deviceDataHandlerInstalledModule, typeof(IDeviceDataHandler)))
                        {
                            if (installedModule.Module is IDeviceDataBase)
                            {
                                string str = shell.GetDataLocation((IDeviceDataBase)installedModule.Module, new ShellProxy(installedModule, shell));
                                // Null, empty and whitespace-only locations are dropped;
                                // duplicates are kept.
                                if (!string.IsNullOrWhiteSpace(str)) guids.Add(str);
                            }
                        }
                    }
                }
                // Null rather than an empty array when no location was found.
                return guids.Count == 0 ? null : guids.ToArray();
            }, typeof(IViewer));
        }

        /// <summary>
        /// Forwards fileID, udt and position type to the trips selector; does nothing when none is
        /// installed.
        /// </summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.SetZeroEntry((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), fileID, udt, type);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same forwarding as SetZeroEntry but for the current entry; ignored without a trips
        /// selector.
        /// </summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.SetCurrentEntry((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), fileID, udt, type);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение номера текущего файла
        /// </summary>
        /// <returns>Номер текущего файла</returns>
        public TripInfo GetCurrentTripInfo()
        {
            // Null when no trips selector is installed.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTripInfo((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Null when no trips selector is installed; otherwise the shell's map of guid to trip
        /// info.
        /// </summary>
        public Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo()
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentMultiTripInfo((ITripsSelector)tripsSelectorInstalledModule.Module, 
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение номера текущего файла
        /// </summary>
        /// <returns>Номер текущего файла</returns>
        public GarraTix.PositionType GetStartPosition()
        {
            // Falls back to PositionType.Start when no trips selector exists.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetStartPosition((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return PositionType.Start;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение кодов статусов
        /// </summary>
        /// <returns>Массив кодов статусов</returns>
        public StageDataArrays GetCurrentTripStages(string name)
        {
            // Tries the trips selector first and falls back to the device data handler's stages
            // when the selector is missing or returns null for this name.
            return shell.Invoke(() =>
            {
                StageDataArrays stageDataArrays = null;
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    stageDataArrays = shell.GetCurrentTripStages((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), name);
                    // A non-null answer from the trips selector ends the search here.
                    if (stageDataArrays != null) return stageDataArrays;
                }
                // Fallback chain: device selector under this module, then its data handler; null
                // if either is absent.
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    InstalledModule deviceDataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                    if (deviceDataHandlerInstalledModule != null)
                    {
                        stageDataArrays = shell.GetStages((IDeviceDataHandler)deviceDataHandlerInstalledModule.Module,
                            new ShellProxy(deviceDataHandlerInstalledModule, shell), name);
                    }
                }
                return stageDataArrays;
            }, typeof(IViewer));
        }

        /// <summary>
        /// DateTime.MinValue is the result when no trips selector exists.
        /// </summary>
        public DateTime GetDateTimeByDist(double dist, PositionType type)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetDateTimeByDist((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dist, type);
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns -1 without a trips selector; the shell's result is forwarded unchanged
        /// otherwise.
        /// </summary>
        public double GetDistByDateTime(DateTime dt, PositionType type)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetDistByDateTime((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dt, type);
                }
                return -1;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Abscissa chosen by AbscissType; the next overload names it by string instead. Both
        /// return null without a trips selector.
        /// </summary>
        public GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTripGraph((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), ordinateName, abscissType);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// String-named abscissa variant of the graph request.
        /// </summary>
        public GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentTripGraph((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), ordinateName, abscissName);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Parameters at the current position; aga2Obj is only forwarded. Null without a trips
        /// selector.
        /// </summary>
        public System.Collections.Generic.SortedDictionary<string, object> GetParams(bool allAsInstant, System.IDisposable aga2Obj)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetParams((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), allAsInstant, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same as the previous overload but at the given dateTime.
        /// </summary>
        public System.Collections.Generic.SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, System.IDisposable aga2Obj)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetParams((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dateTime, allAsInstant, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Range form: returns both a parameter map and a status map for
        /// startDateTime..endDateTime, or null as a whole when no trips selector exists.
        /// </summary>
        public Tuple<System.Collections.Generic.SortedDictionary<string, object>, System.Collections.Generic.SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime,
            DateTime endDateTime, bool findUsingValues, System.IDisposable aga2Obj)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetParams((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), startDateTime, endDateTime, findUsingValues, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// False without a trips selector, indistinguishable from an idle selector.
        /// </summary>
        public bool TripsSelectorIsBusy()
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.TripsSelectorIsBusy((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Passes the track points and dateTime to the trips selector; null when none is installed.
        /// </summary>
        public System.Collections.Generic.SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetMultitripParams((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dateTime, points, allAsInstant);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение массива кодов статусов по умолчанию
        /// </summary>
        /// <returns>Массив кодов статусов по умолчанию</returns>
        public System.Collections.Generic.SortedDictionary<string, GarraTix.DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, System.IDisposable aga2Obj)
        {
            // Statuses at the current position; null without a trips selector.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetStatuses((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), allAsInstant, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Statuses at the given dateTime; null without a trips selector.
        /// </summary>
        public System.Collections.Generic.SortedDictionary<string, GarraTix.DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool allAsInstant, System.IDisposable aga2Obj)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetStatuses((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dateTime, allAsInstant, aga2Obj);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение информации о состоянии выбранного файла
        /// </summary>
        /// <returns>Информация о состоянии выбранного файла</returns>
        public SourceInfo GetSourceInfo()
        {
            // Null when no trips selector is installed.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetSourceInfo((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same as GetSourceInfo but for the entry at dateTime.
        /// </summary>
        public SourceInfo GetSourceInfo(DateTime dateTime)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetSourceInfo((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), dateTime);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Unlike most members, the fallback is a tuple of two empty arrays rather than null, so
        /// callers can enumerate both items without a null check.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray()
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetSourceInfoArray((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns current and future source lists plus a time span for one device of one database,
        /// with the same database-guid scan and selector-then-handler chain as GetOnlineInfo.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid, SourceType sourceType, int entriesLimit)
        {
            // Starting values are what the caller gets when any lookup fails: two empty arrays and
            // ReportTimeSpan.Empty.
            SourceInfo[] curSrcInfoArr = new SourceInfo[0];
            SourceInfo[] futSrcInfoArr = new SourceInfo[0];
            ReportTimeSpan tsp = ReportTimeSpan.Empty;
            shell.Invoke(() =>
            {
                // Получаем dataBase
                InstalledModule dataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                // Если база не null, то создаём на основе существующего dataBase временную базу данных
                if (dataBaseInstalledModule != null)
                {
                    InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                    if (deviceSelectorInstalledModule != null)
                    {
                        InstalledModule dataHandlerInstalledModule = shell.GetInstalledModuleByType(deviceSelectorInstalledModule, typeof(IDeviceDataHandler));
                        if (dataHandlerInstalledModule != null)
                        {
                            // The shell writes the three results through out arguments into the
                            // captured locals; this provider is passed in two positions and the
                            // found database module is forwarded as well.
                            shell.GetSourceInfoArrays((IDeviceDataHandler)dataHandlerInstalledModule.Module,
                                new ShellProxy(dataHandlerInstalledModule, shell), ((IDeviceSelector)deviceSelectorInstalledModule.Module).GetZennoDor(),
                                deviceSelectorInstalledModule, this, null, this, dataBaseInstalledModule, null, sourceType, guid, 
                                SourceInfo.Empty, Field.Main, ReportTimeSpan.Empty, entriesLimit, -1, out curSrcInfoArr, out futSrcInfoArr,  out tsp);
                        }
                    }
                }
            }, typeof(IViewer));
            // Built after Invoke, so it reflects whatever the lambda assigned, or the empty
            // starting values.
            return new Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan>(curSrcInfoArr, futSrcInfoArr, tsp);
        }

        /// <summary>
        /// Расчёт основных данных устройства за отрезок времени
        /// </summary>
        /// <param name="arrays">Временные массивы</param>
        /// <returns>Табличка с данными об устройстве</returns>
        public GarraTix.OnlineInfo GetDataArrays(DataArrays arrays)
        {
            // No module lookup: the arrays are handed straight to the shell.
            return shell.Invoke(() =>
            {
                return shell.GetDataArrays(arrays);
            }, typeof(IViewer));
        }

        /// <summary>
        /// The trips selector module is passed without a ShellProxy, unlike its other uses here;
        /// null without a selector.
        /// </summary>
        public DevPrmsGroupChartInfo[] GetCharts()
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCharts((ITripsSelector)tripsSelectorInstalledModule.Module);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Расчёт основных данных устройства за отрезок времени
        /// </summary>
        /// <param name="guid">ГУИД устройства</param>
        /// <returns>Массив текущего и предыдущего состояний устройства</returns>
        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            // Forwarded to the shell with this provider as context; no fallback is applied here.
            return shell.Invoke(() =>
            {
                return shell.GetOnlineInfoArray(this, guid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Расчёт основных данных устройства за отрезок времени
        /// </summary>
        /// <param name="guid">ГУИД устройства</param>
        /// <returns>Массив текущего и предыдущего состояний устройства</returns>
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
        {
            // Same as GetOnlineInfoArray but keyed by each child guid of the given group.
            return shell.Invoke(() =>
            {
                return shell.GetChildrenOnlineInfoArrays(this, guid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение массива групп маршрутов(право/лево)
        /// </summary>
        /// <param name="type">тип</param>
        /// <returns>Массив групп маршрутов(право/лево)</returns>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize)
        {
            // Guid.Empty selects whatever default the shell applies for no specific device; same
            // fixed false flags as the guid overload.
            return shell.Invoke(() =>
            {
                return shell.GetDevPrmsGroupInfoArray(this, Guid.Empty, type, imagesSize, false, false);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение массива маршрутов устройства
        /// </summary>
        /// <returns>Массив маршрутов устройства</returns>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray()
        {
            // Null when no trips selector is installed.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetDevPrmsRouteInfoArray((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Guid-specific variant; also null without a trips selector.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetDevPrmsRouteInfoArray((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), guid);
                }
                return null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Подбор маршрутов по массиву
        /// </summary>
        /// <param name="routesSettings">Массив маршрутов</param>
        public void SetDevPrmsRoutes(DevPrmsRouteInfo[] routesSettings)
        {
            // Ignored when no trips selector exists.
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.SetDevPrmsRoutes((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), routesSettings);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Guid-specific variant; ignored without a trips selector.
        /// </summary>
        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.SetDevPrmsRoutes((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), guid, routesSettings);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Удаление маршрутов по массиву
        /// </summary>
        /// <param name="routesGuids">Массив маршрутов</param>
        public void DeleteDevPrmsRoutes(Guid[] routesGuids)
        {
            // Ignored when no trips selector exists.
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.DeleteDevPrmsRoutes((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), routesGuids);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Guid-specific variant; ignored without a trips selector.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    shell.DeleteDevPrmsRoutes((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell), guid, routesGuids);
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// No module lookup; columnsWidth and the group info array go straight to
        /// shell.GetDevPrmsBands.
        /// </summary>
        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return shell.Invoke(() =>
            {
                return shell.GetDevPrmsBands(devPrmsGroupInfoArray, columnsWidth);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение временной точки нуля
        /// </summary>
        /// <returns>Временная точка нуля</returns>
        public DateTime GetZeroUDT()
        {
            // DateTime.MinValue when no trips selector exists.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetZeroUDT((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получение временной точки текущей записи
        /// </summary>
        /// <returns>Временная точка текущей записи</returns>
        public DateTime GetCurrentUDT()
        {
            // DateTime.MinValue when no trips selector exists.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetCurrentUDT((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return DateTime.MinValue;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Возвращает выбранный диапазон временных точек
        /// </summary>
        /// <returns>Выбранный диапазон временных точек</returns>
        public GarraTix.ReportTimeSpan GetSelectedUDT()
        {
            // ReportTimeSpan.Empty when no trips selector exists.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    return shell.GetSelectedUDT((ITripsSelector)tripsSelectorInstalledModule.Module,
                        new ShellProxy(tripsSelectorInstalledModule, shell));
                }
                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Direct shell forwarding with this provider as context.
        /// </summary>
        public ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo)
        {
            return shell.Invoke(() =>
            {
                return shell.GetGroupOrElementProps(this, element, guid, onlineInfo);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Direct shell forwarding; the result is keyed by child guid.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict)
        {
            return shell.Invoke(() =>
            {
                return shell.GetGroupChildrenProps(this, element, guid, onlineInfoDict);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same out-through-locals pattern as GetCurrentTSGroupOrDevice, because the Invoke lambda
        /// cannot write to the out parameters directly.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict,
            HashSet<Guid> checkedChildren, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            Dictionary<GroupOrElementInfo, bool> geoFenceInfo_ = null;
            Dictionary<PropertyTable, bool> visibleGFTables_ = null;
            Dictionary<Guid, ViewProperties> properties = shell.Invoke(() =>
            {
                return shell.GetGroupChildrenProps(this, guid, onlineInfoDict, checkedChildren, 
                    out geoFenceInfo_, out visibleGFTables_);
            }, typeof(IViewer));
            // Copied only after Invoke returns; null if the shell left them unset.
            geoFenceInfo = geoFenceInfo_;
            visibleGFTables = visibleGFTables_;
            return properties;
        }

        /// <summary>
        /// Forwards to the shell with no module lookup and no result.
        /// </summary>
        public void AddClassicDataEntries2(object table, DevPrmsType type, DataArrays arrays, StageArrays stArr)
        {
            shell.Invoke(() =>
            {
                shell.AddClassicDataEntries2(table, type, arrays, stArr);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Merges edited KML objects into the children of one group node: existing Settings
        /// children are renamed, moved or deleted according to kmlObjects, and objects with an
        /// empty guid become new children. Unlike other members it runs outside shell.Invoke and
        /// touches MainForm and a message box directly.
        /// </summary>
        public void ApplyNodeChanges(Guid parentGuid, List<KML.KMLBaseObject> kmlObjects, Dictionary<string, KML.KMLStyle> kmlStyles)
        {
            // Only acts when a group is active and a parent guid is given; otherwise nothing
            // changes.
            if (shell.ActiveElementType != ElementType.Group || parentGuid == Guid.Empty) return;
            // A list copy of the active element's children, edited below and later used to rebuild
            // parentNode.Children.
            List<ElementNode> filteredNodes = shell.GetChildren(shell.ActiveElement).ToList();
            GroupOrElementInfo parentNode = filteredNodes.FirstOrDefault(x => { return x.GUID == parentGuid; }); // содержит GUID самого активного элемента дерева
            var oldFilteredNodes = new List<ElementNode>();
            // If the parent guid is not among the active element's children, the call ends with no
            // change.
            if (parentNode == null) return;
            // The parent's folder inside the active geo file; null when absent, in which case the
            // geo file is left untouched while the tree is still updated.
            KML.KMLFolder geoFile = ((KML.KMLFolder)shell.ActiveElement.geoFile).Items.GetGeoFileObject(parentGuid) as KML.KMLFolder;
            // updateSettings marks renames, updateGroupNames marks any matched child,
            // changeFilteredNodes marks additions or deletions; together they pick the branch
            // taken after the loops.
            bool updateSettings = false, updateGroupNames = false, changeFilteredNodes = false;
            // A parent without children skips straight to adding new objects.
            if (parentNode.Children != null)
            {
                // Only Settings-type children are reconciled; other child types keep their place
                // untouched.
                foreach (var node in parentNode.Children.Where(x => { return x.Type == GroupNodeType.Settings; }))
                {
                    // A child matches the first KML object whose ID equals its GUID; no match
                    // means the object was removed in the editor.
                    KML.KMLBaseObject kmlBaseObject_ = kmlObjects.FirstOrDefault(x => { return x.ID == node.GUID; });
                    if (kmlBaseObject_ != null)
                    {
                        // update element
                        if (!string.Equals(node.Name, kmlBaseObject_.Name))
                        {
                            node.Name = kmlBaseObject_.Name;
                            // A rename alone sets updateSettings, which later adds
                            // SettingsType.Settings to the change mask.
                            updateSettings = true;
                        }
                        // Geometry comparison uses KMLGeoObject.Same; both objects are cast
                        // directly, so non-geo objects throw InvalidCastException here.
                        if (!((KML.KMLGeoObject)node.kmlObject).Same((KML.KMLGeoObject)kmlBaseObject_))
                        {
                            var coords = kmlBaseObject_.GetCoords();
                            // The view is re-centred only when the new coordinates are not both
                            // zero; a (0, 0) pair is skipped.
                            if (coords.Item1 != 0 || coords.Item2 != 0)
                            {
                                shell.GroupReportIsViewing(MainForm.ECenter, ElementType.Settings, node.GUID, ElementType.Group, coords, true, default(DateTime));
                            }
                        }
                        // The node takes the new object, its style resolved against kmlStyles and
                        // a description built from it, whether or not the geometry changed.
                        node.kmlObject = kmlBaseObject_;
                        node.kmlStyle = shell.GetKMLStyleByID(shell.ActiveElement.geoFile, (KML.KMLGeoObject)kmlBaseObject_, kmlStyles);
                        ((ElementNode)node).SetDescription(kmlBaseObject_);
                        if (geoFile != null)
                        {
                            // Keeps the geo file's copy in step by copying only the StyleID
                            // across.
                            var kmlObject = geoFile.Items.GetGeoFileObject(node.GUID) as KML.KMLGeoObject;
                            if (kmlObject != null) kmlObject.StyleID = ((KML.KMLGeoObject)kmlBaseObject_).StyleID;
                        }
                        // Set for every matched child, so any match at all routes the method
                        // through the OnSomeChange branch below.
                        updateGroupNames = true;
                    }
                    else
                    {
                        // delete element
                        filteredNodes.Remove((ElementNode)node);
                        // The unmatched child has just been dropped from filteredNodes; its
                        // counterpart in the parent folder is removed as well when present.
                        if (geoFile != null)
                        {
                            KML.KMLBaseObject kmlObject = geoFile.Items.GetGeoFileObject(node.GUID);
                            if (kmlObject != null)
                                geoFile.Items.Remove(kmlObject); 
                        }
                        // Deletion counts as a child change and forces parentNode.Children to be
                        // rebuilt.
                        changeFilteredNodes = true;
                    }
                }
            }
            // Every new child is created as a Settings element.
            ElementType actType = ElementType.Settings;
            // create new element
            SharpSerializer formatter = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            // Module lists are read once and shared by every new element created in the loop.
            List<ModuleClassInfo> moduleClassInfo = shell.ActiveElement.availableModules;
            InstalledModule[] classicImageSetIMs = shell.ActiveElement.GetAllModules().ToArray();
            var admissibleTypes = shell.ActiveElement.installedModules;
            // One stream is reused for each object's serialized settings; it is cleared before
            // each write.
            using (var stream = new System.IO.MemoryStream())
            {
                // Objects whose guid is Guid.Empty have no node yet and are created here.
                foreach (var kmlBaseObject in kmlObjects.Where(x => { return x.GetGUID() == Guid.Empty; }))
                {
                    // Stays null when there is no serialized payload or it fails to deserialize,
                    // so AddGroupElement then receives no stored settings.
                    GroupSettingsStore groupSettingsStore = null;
                    KML.KMLMetaItem item;
                    if (kmlBaseObject.GetExtendedData() != null && kmlBaseObject.GetExtendedData().TryGetValue(EncodedValues.Serialized2011, out item))
                    {
                        // The payload text is turned into bytes with Encoding1251 first.
                        byte[] data = LibraryClasses.Encodings.Encoding1251.GetBytes(item.Value);
                        // When there are more than two bytes and the first two are 208 and 191,
                        // the text is encoded again with Encoding1252 and that result is used
                        // instead.
                        if (data.Length > 2 && data[0] == 208 && data[1] == 191) data = LibraryClasses.Encodings.Encoding1252.GetBytes(item.Value);
                        // Truncating the reused stream first stops a shorter payload from being
                        // followed by bytes left from the previous object.
                        stream.SetLength(0);
                        stream.Write(data, 0, data.Length);
                        stream.Position = 0;
                        try
                        {
                            // The as-cast makes a payload of another type yield null; exceptions
                            // from malformed data are caught and ignored, leaving null as well.
                            groupSettingsStore = formatter.Deserialize(stream) as GroupSettingsStore;
                        }
                        catch (Exception) { }
                    }
                    var kmlStyle = shell.GetKMLStyleByID(shell.ActiveElement.geoFile, (KML.KMLGeoObject)kmlBaseObject, kmlStyles);
                    // The new node is attached under parentNode with the resolved style and any
                    // restored settings.
                    var node = shell.AddGroupElement(kmlBaseObject, kmlStyle, actType,
                        groupSettingsStore, parentNode, moduleClassInfo, 
                        classicImageSetIMs, admissibleTypes);
                    filteredNodes.Add(node);
                    // oldFilteredNodes collects the newly created nodes, which the rebuild below
                    // keeps next to surviving children.
                    oldFilteredNodes.Add(node);
                    if (geoFile != null)
                    {
                        // The new object is also added to the parent's folder so the geo file
                        // matches the tree.
                        geoFile.Items.Add(kmlBaseObject);
                    }
                    changeFilteredNodes = true;
                }
            }
            // Collects module errors from either branch so they can be shown together at the end.
            var exceptions = new Dictionary<InstalledModule, string>();
            // Non-short-circuit | is used, but since these are plain booleans the result equals
            // ||.
            if (updateSettings | updateGroupNames | changeFilteredNodes)
            {
                if (changeFilteredNodes)
                {
                    // Keeps nodes of filteredNodes that are new or were already children, in
                    // filteredNodes order. For example, if filteredNodes held A and B as the
                    // children, deleting B and adding C leaves A and C as the new children.
                    IEnumerable<GroupOrElementInfo> children = filteredNodes.Where(x => { return oldFilteredNodes.Contains(x) || (parentNode.Children != null && parentNode.Children.Contains(x)); });
                    // An empty result becomes null rather than an empty array, matching the null
                    // check made on Children above.
                    parentNode.Children = children.Any() ? children.ToArray() : null;
                }
                MainForm.ECenter.progressBar.SetText(MainForm.ECenter.Strings.str_ApplySettings);
                // The mask always includes SensorsAndGroupNames; each raised flag ORs in its own
                // bit, e.g. a rename plus a deletion gives SensorsAndGroupNames | Settings |
                // GroupNames | Children.
                var setType = SettingsType.SensorsAndGroupNames;
                if (updateSettings) setType |= SettingsType.Settings;
                if (updateGroupNames) setType |= SettingsType.GroupNames;
                if (changeFilteredNodes) setType |= SettingsType.Children;
                // The change is announced with an empty callback and the shared exceptions
                // dictionary.
                shell.OnSomeChange(actType, setType, () => { }, exceptions);
                // The progress text is reset to ready only after OnSomeChange returns.
                MainForm.Ready();
                MainForm.ECenter.progressBar.SetText(MainForm.ECenter.Strings.str_Ready);
            }
            else
            {
                // With no change at all, the geo file is deleted asynchronously and every IViewer
                // module is told to refresh counting.
                GlobalSettings.DeleteGeoFileAsync(shell.ActiveElement.geoFile);
                foreach (InstalledModule im in shell.ActiveElement.GetAllModules().Where(
                    x => { return x.Module is IViewer; }))
                {
                    // Each viewer is refreshed on its own; a failure is reported and recorded, and
                    // the loop goes on to the remaining viewers.
                    try
                    {
                        ((GarraTix.IViewer)im.Module).SourceChanged(im.ShellProvider, GarraTix.SourceChangeType.RefreshCounting, installedModule.GUID);
                    }
                    catch (Exception ex)
                    {
                        // The error goes to the global handler and is also kept for the summary
                        // dialog.
                        GlobalSettings.ErrorHandling(shell.ActiveElement.Strings.str_InstantDataBaseError, ex, im);
                        exceptions.Add(im, ex.Message);
                    }
                }
                MainForm.Ready();
            }
            // A single dialog lists every failing module, one per line, with its message on the
            // following tab-indented line.
            if (exceptions.Count > 0)
            {
                string messageText = shell.ActiveElement.Strings.str_ThereAreExceptions;
                foreach (var x in exceptions)
                {
                    messageText = messageText + Environment.NewLine + x.Key.ModuleName + "\r\n\t" + x.Value;
                }
                MessageBox.Show(messageText, installedModule.ModuleName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Вызов уведомления для модулей, имплементирующих IViewer
        /// </summary>
        public void NewMessage()
        {
            // The only action is to pass the notification to the device selector under this
            // module; without one nothing happens.
            shell.Invoke(() =>
            {
                InstalledModule deviceSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector));
                if (deviceSelectorInstalledModule != null)
                {
                    ((IDeviceSelector)deviceSelectorInstalledModule.Module).NewMessage(new ShellProxy(deviceSelectorInstalledModule, shell));
                }
            }, typeof(IViewer));
        }

        /// <summary>
        /// Удаляет файл (файлы) из хранилища данных выбранного устройства
        /// </summary>
        /// <param name="guid">Гуид устройства</param>
        /// <param name="fileEntries">Файлы из хранилища данных и записи в таблице</param>
        /// <returns>Элемент списка модулей конечного компонента</returns>
        public bool EraseItem(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries)
        {
            // Finds the database by comparing dataBaseGuid with each module's GetDataBaseGuid;
            // false when no database matches, otherwise the shell's own result.
            return shell.Invoke(() =>
            {
                InstalledModule deviceDataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                if (deviceDataBaseInstalledModule != null)
                {
                    return shell.EraseItem((IDeviceDataBase)deviceDataBaseInstalledModule.Module,
                        new ShellProxy(deviceDataBaseInstalledModule, shell), guid, fileEntries);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Same database lookup; false when no database matches, otherwise the split result from
        /// the shell.
        /// </summary>
        public bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
        {
            return shell.Invoke(() =>
            {
                InstalledModule deviceDataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                if (deviceDataBaseInstalledModule != null)
                {
                    return shell.SplitFile((IDeviceDataBase)deviceDataBaseInstalledModule.Module,
                        new ShellProxy(deviceDataBaseInstalledModule, shell), guid, fileName, pos, newFileName1, newFileName2);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// False both when the file is missing and when no database matches dataBaseGuid.
        /// </summary>
        public bool FileExists(Guid dataBaseGuid, Guid guid, string fileName)
        {
            return shell.Invoke(() =>
            {
                InstalledModule deviceDataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                if (deviceDataBaseInstalledModule != null)
                {
                    return shell.FileExists((IDeviceDataBase)deviceDataBaseInstalledModule.Module,
                        new ShellProxy(deviceDataBaseInstalledModule, shell), guid, fileName);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// False when no database matches; otherwise the shell's result for writing the selected
        /// entries.
        /// </summary>
        public bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
        {
            return shell.Invoke(() =>
            {
                InstalledModule deviceDataBaseInstalledModule = shell.installedModules.FirstOrDefault(x =>
                {
                    return x.Module is IDeviceDataBase && dataBaseGuid == shell.GetDataBaseGuid((IDeviceDataBase)x.Module, new ShellProxy(x, shell));
                });
                if (deviceDataBaseInstalledModule != null)
                {
                    return shell.SaveEntriesToFile((IDeviceDataBase)deviceDataBaseInstalledModule.Module,
                        new ShellProxy(deviceDataBaseInstalledModule, shell), guid, fileEntries, fileName);
                }
                return false;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Наличие группы параметров
        /// </summary>
        /// <returns>Группа параметров присутствует?</returns>
        public bool IsDSPresent()
        {
            // Presence is just whether a device selector is installed under this module.
            return shell.Invoke(() =>
            {
                return shell.GetInstalledModuleByType(installedModule, typeof(IDeviceSelector)) != null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Наличие группы запретных зон
        /// </summary>
        /// <returns>Группа запретных зон присутствует?</returns>
        public bool IsGSPresent()
        {
            // Presence is just whether a geo-fence selector is installed under this module.
            return shell.Invoke(() =>
            {
                return shell.GetInstalledModuleByType(installedModule, typeof(IGeoFenceSelector)) != null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Получает минимальное и максимальное значения времени устройства
        /// </summary>
        /// <returns>Минимальное и максимальное значения времени устройства</returns>
        public GarraTix.ReportTimeSpan GetTimeSpan()
        {
            // Two-level lookup: a time-span selector under the trips selector;
            // ReportTimeSpan.Empty when either is missing.
            return shell.Invoke(() =>
            {
                InstalledModule tripsSelectorInstalledModule = shell.GetInstalledModuleByType(installedModule, typeof(ITripsSelector));
                if (tripsSelectorInstalledModule != null)
                {
                    InstalledModule tripsSelectorTimeSpanInstalledModule = shell.GetInstalledModuleByType(tripsSelectorInstalledModule, typeof(ITimeSpanSelector));
                    if (tripsSelectorTimeSpanInstalledModule != null)
                    {
                        return shell.GetTimeSpan((ITimeSpanSelector)tripsSelectorTimeSpanInstalledModule.Module,
                            new ShellProxy(tripsSelectorTimeSpanInstalledModule, shell));
                    }
                }
                return ReportTimeSpan.Empty;
            }, typeof(IViewer));
        }
        #endregion
    }
}
