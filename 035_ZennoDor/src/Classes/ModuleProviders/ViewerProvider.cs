using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.XPath;
using GarraTix;
using GarraTix.Classes;
using GarraTix.ModuleProviders;
using GarraTix.ReportDynamicData;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.ProcessedAreaCalculation;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;

namespace ZennoDor.Classes.ModuleProviders
{
    /// <summary>
    /// Провайдер <seealso cref="IViewerProvider"/>.
    /// </summary>
    public partial class ViewerProvider : ModuleProvider, IViewerProvider
    {
        /// <summary>
        /// Конструктор установщика провайдера <seealso cref="ViewerProvider"/>.
        /// </summary>
        /// <param name="shell">Оболочка АвтоГРАФ</param>
        /// <param name="installedModule">Установленый модуль в АвтоГРАФ</param>
        protected internal ViewerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule) { }

        /// <summary>
        /// Метод обработки динамических данных на выбранное в параметрах отчета значение времени. 
        /// </summary>
        /// <param name="types"> Тип запрашиваемых форматов бинарного файла </param>
        /// <param name="stageNames"> Названия таблиц из которых необходимо извлечь данные </param>
        /// <param name="guidArray"> Гуиды устройств, информацию по которым нужно получить </param>
        /// <param name="sourceType"> Тип источника данных статусов устройств </param>
        /// <param name="reportTimeSpan"> Отчетный период </param>
        /// <param name="sourceInfo"> Входные файлы </param>
        /// <param name="splittersArray"> Входные разделители для файла </param>
        /// <param name="shareTrips"> Функция получения данных trip'a </param>
        /// <param name="exportTrackSettings"> Настройки обработки трека </param>
        /// <param name="mainImageSize"> Размер выводимого основного изображения </param>
        /// <param name="statusImagesSize"> Размер выводимого изображения для иконки статуса</param>
        /// <param name="alternateTimeZoneInfo"> Альтернативный часовой пояс </param>
        /// <param name="alternateGeoFenceArrays"> Альтернативные геоограждения </param>
        /// <param name="alternateGroupAndGFGuids"> Альтернативные группы и геоограждения </param>
        /// <param name="mchpGuids"> Гуиды устройств, к которым подключились по MCHP. Из курсора </param>
        /// <param name="cancellationToken"> Токен для отмены обработки </param>
        /// <param name="reportProgress"> Обработчик события обработки отчета </param>
        /// <param name="disableMultithread"> Переключение отчетов на выполнение полного анализа одним потоком (true) </param>
        /// <param name="preloadCasheFiles"> Необходимость загрузки с диска файлов рядов для функционирования модуля ДО, потребляющего значительное количество оперативной памяти (true) </param>
        /// <param name="needParamsForReport"> Параметры по которым необходимо расширить поиск данных </param>
        /// <returns> Класс обработанных данных для дальнейшей работы с ними (mdb, xlsx)</returns>
        public ReportDataStorage GetDataStorageForReport(DevPrmsType[] types, string[] stageNames, Guid[] guidArray, SourceType sourceType,
                                                                ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersArray, Func<HandlerArrays, Guid
                                                                , ImplementTimeSpan[]> shareTrips, ExportTrackSettings exportTrackSettings, ImagesSize mainImageSize, ImagesSize statusImagesSize, TimeZoneInfo alternateTimeZoneInfo,
                                                                GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids,
                                                                IEnumerable<Guid> mchpGuids,
                                                                CancellationToken cancellationToken, ReportProgress reportProgress, bool disableMultithread, bool preloadCasheFiles,
                                                                NeedParamsForReport needParamsForReport)
        {
            return GetDataStorageForReport(types, stageNames, guidArray, sourceType,
                                                                reportTimeSpan, sourceInfo, splittersArray, shareTrips, exportTrackSettings, mainImageSize, statusImagesSize, alternateTimeZoneInfo,
                                                                alternateGeoFenceArrays, alternateGroupAndGFGuids,
                                                                mchpGuids,
                                                                cancellationToken, reportProgress, disableMultithread, preloadCasheFiles,
                                                                Shell.GetCalculationThreadsCount(),
                                                                needParamsForReport);
        }

        /// <summary>
        /// Метод для получения параметров ДО запрошенного типа.
        /// </summary>
        /// <param name="shellProvider">Провайдер АГ</param>
        /// <param name="type">Тип параметра</param>
        /// <returns>Параметры ДО соответствующие запрошенному типу</returns>
        public Dictionary<string, Type> GetParametersDictionary(IZennoDor shellProvider, DevPrmsType type)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

                if (selectorModule == null)
                    return null;

                InstalledModule DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                if (DBModule == null)
                    return null;

                IZennoDor DBShellProvider = DBModule.CreateShellProvider(Shell);

                return ((IDeviceDataHandler)DBModule.Module).GetParametersDictionary(DBShellProvider, type);
            }, null);
        }

        /// <summary>
        /// Метод получения массива <seealso cref="OnlineInfo"/>.
        /// </summary>
        /// <param name="hModule">Модуль обработки данных ДО</param>
        /// <param name="handlerModule">Установленный модуль обработки запроса</param>
        /// <param name="handlerShellProvider">Провайдер АГ для установленного модуля обработки запроса</param>
        /// <param name="guid"><seealso cref="Guid"/> мобильного объекта из <see cref="IDataBaseCursor"/> -а</param>
        /// <param name="aga2Obj">Кеш открытых файлов</param>
        /// <param name="alternateTimeZoneInfo">Альтернативный часовой пояс</param>
        /// <param name="preloadCasheFiles">Необходимость загрузки с диска файлов рядов для функционирования модуля ДО, потребляющего значительное количество оперативной памяти (true)</param>
        /// <returns>данные о текущей и последней из зафиксированных сигнатур устройства</returns>
        protected virtual OnlineInfo[] GetOnlineInfoArray(IDeviceDataHandler hModule, InstalledModule handlerModule, IZennoDor handlerShellProvider, Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles)
        {
            bool noProblemsWithModifiedFiles = false;
            var result = ((DeviceDataHandlerProvider)handlerModule.ShellProvider.DeviceDataHandler).GetOnlineInfoOptimized(new[] { new GetOnlineInfoRequest(guid, aga2Obj) }, true, ref noProblemsWithModifiedFiles, alternateTimeZoneInfo, CancellationToken.None, preloadCasheFiles);
            if (result == null)
                return null;

            var res = result.Values.FirstOrDefault();

            if (res == null)
                return null;

            return res.ToArray();
        }

        /// <summary>
        /// Метод инициализации новых кеш файлов картинок в модулях.
        /// </summary>
        /// <param name="module">Модуль, в котором необходимо инициализировать кеш открытых файлов с картинками</param>
        protected virtual void InitNewCasheImages(IAutoGRAPHModule module)
        {

        }

        /// <summary>
        /// Метод обработки динамических данных на выбранное в параметрах отчета значение времени. 
        /// </summary>
        /// <param name="dataSetNames"> Названия таблиц из которых необходимо извлечь данные </param>
        /// <param name="guidArray"> Гуиды устройств, информацию по которым нужно получить </param>
        /// <param name="sourceType"> Тип источника данных статусов устройств </param>
        /// <param name="reportTimeSpan"> Отчетный период </param>
        /// <param name="sourceInfo"> Входные файлы </param>
        /// <param name="splittersIndex"> Входные разделители для файла </param>
        /// <param name="shareTrips"> Функция получения данных trip'a </param>
        /// <param name="exportTrackSettings"> Настройки обработки трека </param>
        /// <param name="alternateTimeZoneInfo"> Альтернативный часовой пояс </param>
        /// <param name="alternateGeoFenceArrays"> Альтернативные геоограждения </param>
        /// <param name="alternateGroupAndGFGuids"> Альтернативные группы и геоограждения </param>
        /// <param name="mchpGuids"> Гуиды устройств, к которым подключились по MCHP. Из курсора </param>
        /// <param name="cancellationToken"> Токен для отмены обработки </param>
        /// <param name="reportProgress"> Делегат отчета о финиширования части работы </param>
        /// <param name="needDataArrays">Нужно ли обрабатывать данные при формировании списка</param>
        /// <param name="disableMultithread"> Переключение отчетов на выполнение полного анализа одним потоком (true) </param>
        /// <param name="preloadCasheFiles"> Необходимость загрузки с диска файлов рядов для функционирования модуля ДО, потребляющего значительное количество оперативной памяти (true) </param>
        /// <param name="needParamsForReport"> Параметры по которым необходимо расширить поиск данных </param>        
        /// <returns> Набор данных таблиц </returns>
        public Tuple<object[], DataArrays[], ReportTimeSpan> GetClassicDataLists(string[] dataSetNames, Guid[] guidArray, SourceType sourceType, ReportTimeSpan reportTimeSpan, SourceInfo sourceInfo, int splittersIndex, Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips, ExportTrackSettings exportTrackSettings, TimeZoneInfo alternateTimeZoneInfo, GeoFenceArrays alternateGeoFenceArrays, IEnumerable<Guid> alternateGroupAndGFGuids, IEnumerable<Guid> mchpGuids, CancellationToken cancellationToken, ReportProgress reportProgress, bool needDataArrays, bool disableMultithread, bool preloadCasheFiles, NeedParamsForReport needParamsForReport)
        {
            return GetClassicDataLists(dataSetNames, guidArray, sourceType, reportTimeSpan, sourceInfo, splittersIndex, shareTrips, exportTrackSettings, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, mchpGuids, cancellationToken, reportProgress, needDataArrays, disableMultithread, preloadCasheFiles, Shell.GetCalculationThreadsCount(), needParamsForReport);
        }

        /// <summary>
        /// Метод обработки динамических данных на выбранное в параметрах отчета значение времени. 
        /// </summary>
        /// <param name="dataSetNames"> Названия таблиц из которых необходимо извлечь данные </param>
        /// <param name="guidArray"> Гуиды устройств, информацию по которым нужно получить </param>
        /// <param name="sourceType"> Тип источника данных статусов устройств </param>
        /// <param name="reportTimeSpan"> Отчетный период </param>
        /// <param name="sourceInfo"> Входные файлы </param>
        /// <param name="splittersIndex"> Входные разделители для файла </param>
        /// <param name="shareTrips"> Функция получения данных trip'a </param>
        /// <param name="exportTrackSettings"> Настройки обработки трека </param>
        /// <param name="alternateTimeZoneInfo"> Альтернативный часовой пояс </param>
        /// <param name="alternateGeoFenceArrays"> Альтернативные геоограждения </param>
        /// <param name="alternateGroupAndGFGuids"> Альтернативные группы и геоограждения </param>
        /// <param name="mchpGuids"> Гуиды устройств, к которым подключились по MCHP. Из курсора </param>
        /// <param name="cancellationToken"> Токен для отмены обработки </param>
        /// <param name="reportProgress"> Делегат отчета о финиширования части работы </param>
        /// <param name="needDataArrays">Нужно ли обрабатывать данные при формировании списка</param>
        /// <param name="disableMultithread"> Переключение отчетов на выполнение полного анализа одним потоком (true) </param>
        /// <param name="preloadCasheFiles"> Необходимость загрузки с диска файлов рядов для функционирования модуля ДО, потребляющего значительное количество оперативной памяти (true) </param>
        /// <param name="threadCount"> Количество потоков для Parallel</param>   
        /// <param name="needParamsForReport"> Параметры по которым необходимо расширить поиск данных </param>        
        /// <returns> Набор данных таблиц </returns>
        protected Tuple<object[], DataArrays[], ReportTimeSpan> GetClassicDataLists(string[] dataSetNames, Guid[] guidArray,
                                                                                    SourceType sourceType,
                                                                                    ReportTimeSpan reportTimeSpan,
                                                                                    SourceInfo sourceInfo,
                                                                                    int splittersIndex,
                                                                                    Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
                                                                                    ExportTrackSettings exportTrackSettings,
                                                                                    TimeZoneInfo alternateTimeZoneInfo,
                                                                                    GeoFenceArrays alternateGeoFenceArrays,
                                                                                    IEnumerable<Guid> alternateGroupAndGFGuids,
                                                                                    IEnumerable<Guid> mchpGuids,
                                                                                    CancellationToken cancellationToken,
                                                                                    ReportProgress reportProgress,
                                                                                    bool needDataArrays,
                                                                                    bool disableMultithread,
                                                                                    bool preloadCasheFiles,
                                                                                    int threadCount,
                                                                                    NeedParamsForReport needParamsForReport)
        {
            return Shell.InCrossWorking(() =>
            {
                var stageNameSet = new SortedSet<DevPrmsType>();

                var classicDataTable = new Dictionary<Tuple<DevPrmsType, string>, object>();

                var IsOleServerLocal = IsOleServer(InstalledModule.Module);

                InstalledModule selectorModule;

                if (!IsOleServerLocal)
                    selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                else
                    selectorModule = Shell.settings.installedModules.FirstOrDefault(x => x.Module is IDeviceSelector);


                if (selectorModule == null)
                    return null;

                var selectorModuleShellProvider = selectorModule.CreateShellProvider(Shell);

                var selectorModuleInstance = (IDeviceSelector)selectorModule.Module;

                var DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                if (DBModule == null)
                    return null;

                var DBShellProvider = DBModule.CreateShellProvider(Shell);

                var DBModuleInstanse = (IDeviceDataHandler)DBModule.Module;

                ReportTimeSpan trueReportTimeSpan = ReportTimeSpan.Empty;

                if (dataSetNames != null)
                {
                    foreach (string stageName in dataSetNames)
                    {
                        object dataList = DBModuleInstanse.GetClassicDataList(stageName);

                        DevPrmsType devPrmsType;

                        if (dataList is List<CarListDatasetFields>)
                            devPrmsType = DevPrmsType.CarList;
                        else if (dataList is List<AGListFields>)
                            devPrmsType = DevPrmsType.List;
                        else if (dataList is List<AGDataFields>)
                            devPrmsType = DevPrmsType.Data;
                        else
                            continue;

                        classicDataTable.Add(new Tuple<DevPrmsType, string>(devPrmsType, stageName), dataList);
                        stageNameSet.Add(devPrmsType);
                    }
                }

                DataArrays[] dataArrays = null;

                if (stageNameSet.Count > 0 && guidArray != null && guidArray.Length != 0)
                {
                    InstalledModule tripModule;

                    if (!IsOleServerLocal)
                        tripModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                    else
                        tripModule = Shell.settings.installedModules.FirstOrDefault(x => x.Module is ITripsSelector);

                    var tripModuleShellProvider = tripModule != null ? tripModule.CreateShellProvider(Shell) : null;

                    var groupProgress = new GroupReportProgressInfo(Shell);
                    groupProgress.all = guidArray.Length;

                    var needsSubtotals = stageNameSet.Contains(DevPrmsType.Data) || stageNameSet.Contains(DevPrmsType.List);
                    var needOnlineInfo = stageNameSet.Contains(DevPrmsType.CarList);

                    Guid[] reportGuids;
                    if (alternateGroupAndGFGuids == null || !alternateGroupAndGFGuids.Any())
                        reportGuids = Shell.settings.GeoFences.Nodes.Where(x => x.Type == GroupNodeType.Area).Select(x => x.GUID).ToArray();
                    else
                        reportGuids = alternateGroupAndGFGuids.ToArray();

                    if (needDataArrays)
                    {
                        dataArrays = new DataArrays[guidArray.Length];
                    }

                    int dataArrayIdx = 0;

                    using (var aga2Obj = ((IZennoDor)DBShellProvider).CreateAga2Obj(false))
                    {
                        Parallel.ForEach(guidArray, new ParallelOptions { MaxDegreeOfParallelism = threadCount }, guid =>
                        {

                            if (cancellationToken.IsCancellationRequested)
                                return;

                            NeedParamsForReport needParamsForObj = NeedParamsForReport.GetCopy(needParamsForReport);

                            var coloringSettings = selectorModuleInstance.GetCursorColoring(selectorModuleShellProvider, guid);

                            if (coloringSettings == null)
                                return;

                            var imagingSettings = selectorModuleInstance.GetCursorImaging(selectorModuleShellProvider, guid, ImagesSize.Small);

                            if (imagingSettings == null)
                                return;

                            var dataArray = new DataArrays();

                            Guid processedAreaCalculationModuleGuid = ((IZennoDor)Shell).GetModulesGuidArray(x => x is IProcessedAreaCalculation).FirstOrDefault();

                            IProcessedAreaCalculation processedAreaCalculationModuleInstance = (processedAreaCalculationModuleGuid != Guid.Empty) ? ((IZennoDor)Shell).GetModuleInfo(processedAreaCalculationModuleGuid).module as IProcessedAreaCalculation : null;

                            if (needParamsForObj != null)
                            {
                                if (tripModule != null)
                                {
                                    if (tripModuleShellProvider != null)
                                    {
                                        var neededPrms = ((ITripsSelector)tripModule.Module).GetPrmsNameFromTripSharer(tripModuleShellProvider, guid, splittersIndex, null);
                                        if (neededPrms.Any())
                                            needParamsForObj.NeededPrmsNameForReport.UnionWith(neededPrms);
                                    }
                                }
                            }

                            if (DBModuleInstanse.GetInitComputeInfo(DBShellProvider, guid, dataArray, coloringSettings, imagingSettings, ImagesSize.Small, ImagesSize.Small, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, reportGuids, cancellationToken, InstalledModule.Name, /*GetGisInfoAdditionally = */false, processedAreaCalculationModuleInstance, null, null, true, needParamsForObj, null) != null)
                            {
                                if (needsSubtotals)
                                {
                                    var arraysByGuid = new Dictionary<Guid, DataArrays>();
                                    arraysByGuid.Add(guid, dataArray);

                                    var sourceInfoByGuid = new Dictionary<Guid, SourceInfo>();
                                    sourceInfoByGuid.Add(guid, sourceInfo);

                                    Dictionary<Guid, MultiTripInfo> multiTripInfos = GetMultiTripInfos(arraysByGuid, DBShellProvider, DBModule, tripModuleShellProvider, tripModule, selectorModuleShellProvider, selectorModule, groupProgress, sourceType, reportTimeSpan, sourceInfoByGuid, splittersIndex, null, shareTrips, ImagesSize.Small, ImagesSize.Small, cancellationToken, reportProgress, disableMultithread, preloadCasheFiles, mchpGuids);

                                    if (multiTripInfos != null && multiTripInfos.TryGetValue(guid, out var trackTripInfo) && trackTripInfo?.masterOnlineInfo != null)
                                    {
                                        // the period of all the devices' data: the earliest first and the latest last record
                                        lock (classicDataTable)
                                        {
                                            if (trueReportTimeSpan == ReportTimeSpan.Empty || trackTripInfo.masterOnlineInfo.finalFields.FirstDT < trueReportTimeSpan.startDateTime)
                                                trueReportTimeSpan.startDateTime = trackTripInfo.masterOnlineInfo.finalFields.FirstDT;
                                            if (trackTripInfo.masterOnlineInfo.finalFields.LastDT > trueReportTimeSpan.endDateTime)
                                                trueReportTimeSpan.endDateTime = trackTripInfo.masterOnlineInfo.finalFields.LastDT;
                                        }
                                    }
                                }

                                OnlineInfo masterStateArray = null;
                                if (needOnlineInfo)
                                {

                                    var statuses = GetOnlineInfoArray(DBModuleInstanse, DBModule, DBShellProvider, guid, aga2Obj, alternateTimeZoneInfo, preloadCasheFiles);

                                    if (statuses != null)
                                        masterStateArray = statuses.FirstOrDefault(x => x.sourceType == sourceType);
                                }

                                if (cancellationToken.IsCancellationRequested)
                                    return;

                                foreach (var entries in classicDataTable)
                                {
                                    DBModuleInstanse.AddClassicDataEntries(DBShellProvider, aga2Obj, entries.Value, entries.Key.Item1, entries.Key.Item2, dataArray, exportTrackSettings, masterStateArray, cancellationToken);

                                    if (cancellationToken.IsCancellationRequested)
                                        break;
                                }
                            }

                            if (cancellationToken.IsCancellationRequested)
                                return;

                            if (reportProgress != null)
                                reportProgress(100, new GroupReportProgressInfo(groupProgress, guid));

                            groupProgress.completed++;


                            if (needDataArrays)
                            {
                                dataArrays[Interlocked.Increment(ref dataArrayIdx) - 1] = dataArray;
                            }

                        });
                    }
                }
                return new Tuple<object[], DataArrays[], ReportTimeSpan>(classicDataTable.Values.ToArray(), dataArrays, trueReportTimeSpan);
            }, null);

        }

        /// <summary>
        /// Метод принимает модуль и возвращает true -  если запрошена обработка от базы данных посредством OLE сервера установленного в АГ (модуль БД - управляемый CLR модуль-сервер)
        /// </summary>
        /// <param name="module">Модуль</param>
        /// <returns></returns>
        protected virtual bool IsOleServer(IAutoGRAPHModule module)
        {
            //Default return false in the base class  
            return false;
        }

        /// <summary>
        /// Метод получает названия статусов для определенного типа устройства.
        /// </summary>
        ///<seealso cref="IViewer.GetCommonStatusNameArray"/>.
        /// <returns></returns>
        public List<string> GetCommonStatusNameArray()
        {
            return Shell.InCrossWorking(GetNamesForCommonStatus, typeof(IViewer));
        }

        /// <summary>
        /// Метод получения массива информации о текущем состоянии мобильных объектов.
        /// </summary>
        /// <see cref="IViewer.GetOnlineInfo(Guid, SourceType, Dictionary{Guid, OnlineInfo}, Dictionary{Guid, DataArrays}, bool, int, ImagesSize, ImagesSize, TimeZoneInfo, CancellationToken, ReportProgress, bool)"/>
        /// <returns> Информация о текущем состоянии мобильных объектов </returns>
        public Dictionary<Guid, OnlineInfo> GetOnlineInfo(Guid dataBaseGuid,
                                                                        SourceType sourceType,
                                                                        Dictionary<Guid, OnlineInfo> curOnlineInfoDict,
                                                                        Dictionary<Guid, DataArrays> arraysDict,
                                                                        bool fullUpdate,
                                                                        int entriesLimit,
                                                                        ImagesSize mainImageSize,
                                                                        ImagesSize statusImagesSize,
                                                                        TimeZoneInfo alternateTimeZoneInfo,
                                                                        CancellationToken cancellationToken,
                                                                        ReportProgress reportProgress,
                                                                        bool preloadCasheFiles)
        {
            return Shell.InCrossWorking(GetOnlineInfo, typeof(IViewer));

            Dictionary<Guid, OnlineInfo> GetOnlineInfo()
            {
                InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

                if (selectorModule == null)
                    return null;

                var selectorModuleShellProvider = selectorModule.CreateShellProvider(Shell);

                var selectorModuleIn = (IDeviceSelector)selectorModule.Module;

                //Обнаружили связанный с Selector Module модуль-обработчик.
                InstalledModule DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                if (DBModule == null)
                    return null;

                var DBShellProvider = DBModule.CreateShellProvider(Shell);

                var DBModuleIn = (IDeviceDataHandler)DBModule.Module;

                Dictionary<Guid, DataArrays> dataArrays = new Dictionary<Guid, DataArrays>();

                foreach (var arrayEntry in arraysDict)
                {
                    var guid = arrayEntry.Key;
                    var coloringSettings = selectorModuleIn.GetCursorColoring(selectorModuleShellProvider, guid);

                    if (coloringSettings == null)
                        continue;

                    var imagingSettings = selectorModuleIn.GetCursorImaging(selectorModuleShellProvider, guid, ImagesSize.Small);

                    if (imagingSettings == null)
                        continue;

                    if (DBModuleIn.GetInitComputeInfo(DBShellProvider, guid, arrayEntry.Value, coloringSettings, imagingSettings, mainImageSize, statusImagesSize, alternateTimeZoneInfo, null, null, null, default, null, false, null, null, null, false, null, null) != null)
                        dataArrays.Add(guid, arrayEntry.Value);
                }

                if (!dataArrays.Any())
                    return null;

                InstalledModule dataBaseModule = DBModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(x => x.GUID == dataBaseGuid);

                if (dataBaseModule == null)
                    return null;

                if (!(dataBaseModule.Module is IDeviceDataBase))
                    return null;

                return GetOnlineInfoFromDataBase(dataBaseModule.CreateShellProvider(Shell), dataBaseModule, DBShellProvider, DBModule, selectorModuleShellProvider, selectorModule, sourceType, fullUpdate ? null : curOnlineInfoDict, dataArrays, entriesLimit, cancellationToken, reportProgress, preloadCasheFiles);
            }
        }

        /// <summary>
        /// Метод получения массива <seealso cref="ReportInfo"/> для отчета на выбранное время.
        /// </summary>
        /// <seealso cref="IViewer.GetReportInfo(Guid, SourceType, Dictionary{Guid, OnlineInfo}, Dictionary{Guid, DataArrays}, bool, ReportTimeSpan, ImagesSize, ImagesSize, TimeZoneInfo, GeoFenceArrays, IEnumerable{Guid}, Func{HandlerArrays, Guid, ImplementTimeSpan[]}, CancellationToken, ReportProgress, bool)"/>.
        public Dictionary<Guid, OnlineInfo> GetReportInfo(Guid dataBaseGuid,
                                                                         SourceType sourceType,
                                                                         Dictionary<Guid, OnlineInfo> curOnlineInfoDict,
                                                                         Dictionary<Guid, DataArrays> arraysDict,
                                                                         bool fullUpdate,
                                                                         ReportTimeSpan reportTimeSpan,
                                                                         ImagesSize mainImageSize,
                                                                         ImagesSize statusImagesSize,
                                                                         TimeZoneInfo alternateTimeZoneInfo,
                                                                         GeoFenceArrays alternateGeoFenceArrays,
                                                                         IEnumerable<Guid> alternateGroupAndGFGuids,
                                                                         Func<HandlerArrays, Guid, ImplementTimeSpan[]> shareTrips,
                                                                         CancellationToken cancellationToken,
                                                                         ReportProgress reportProgress,
                                                                         bool disableMultithread,
                                                                         bool preloadCasheFiles,
                                                                         Dictionary<Guid, NeedParamsForReport> needParamsForReportDict = null)
        {
            return Shell.InCrossWorking(GetReportInfo, typeof(IViewer));

            Dictionary<Guid, OnlineInfo> GetReportInfo()
            {
                InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

                if (selectorModule == null)
                    return null;

                var selectorModuleShellProvider = selectorModule.CreateShellProvider(Shell);

                var selectorModuleIn = (IDeviceSelector)selectorModule.Module;


                //Обнаружили связанный с Selector Module модуль-обработчик
                InstalledModule DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                if (DBModule == null)
                    return null;

                var DBShellProvider = DBModule.CreateShellProvider(Shell);

                var DBModuleIn = (IDeviceDataHandler)DBModule.Module;

                Dictionary<Guid, DataArrays> dataArrays = new Dictionary<Guid, DataArrays>();
                Dictionary<Guid, ReportTimeSpan> resultTimeSpans = new Dictionary<Guid, ReportTimeSpan>();
                Dictionary<Guid, SourceInfo[]> sourceInfos = new Dictionary<Guid, SourceInfo[]>();

                foreach (var arrayEntry in arraysDict)
                {
                    var guid = arrayEntry.Key;
                    var coloringSettings = selectorModuleIn.GetCursorColoring(selectorModuleShellProvider, guid);

                    if (coloringSettings == null)
                        continue;

                    var imagingSettings = selectorModuleIn.GetCursorImaging(selectorModuleShellProvider, guid, ImagesSize.Small);

                    if (imagingSettings == null)
                        continue;

                    NeedParamsForReport needParamsForReport = null;

                    needParamsForReportDict?.TryGetValue(arrayEntry.Key, out needParamsForReport);

                    if (DBModuleIn.GetInitComputeInfo(DBShellProvider, guid, arrayEntry.Value, coloringSettings, imagingSettings, mainImageSize, statusImagesSize, alternateTimeZoneInfo, alternateGeoFenceArrays, alternateGroupAndGFGuids, null, default, null, /*GetGisInfoAdditionally = */false, null, null, null, false, needParamsForReport, null) == null)
                        continue;

                    dataArrays.Add(guid, arrayEntry.Value);
                    resultTimeSpans.Add(guid, reportTimeSpan);
                    sourceInfos.Add(guid, new[] { new SourceInfo(sourceType) { dataBaseGuid = dataBaseGuid } });

                }

                if (!dataArrays.Any())
                    return null;

                InstalledModule dataBaseModule = DBModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(IsMatchingDataBase);

                if (dataBaseModule == null)
                    return null;

                Dictionary<Guid, MultiTripInfo> reportInfoDic;

                if (curOnlineInfoDict == null)
                    reportInfoDic = null;
                else
                    reportInfoDic = curOnlineInfoDict.ToDictionary(r => r.Key, r => new MultiTripInfo(r.Value, new Dictionary<Guid, SlaveSourcesInfo>()));

                InstalledModule tripModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));

                Dictionary<Guid, MultiTripInfo> reportInfos = ReportInfo.GetReportInfo(Shell, dataBaseModule.CreateShellProvider(Shell), dataBaseModule, DBShellProvider, DBModule, tripModule != null ? tripModule.CreateShellProvider(Shell) : null, tripModule, selectorModuleShellProvider, selectorModule, fullUpdate ? null : reportInfoDic, dataArrays, sourceInfos, dataBaseGuid, sourceType, resultTimeSpans, -1, null, shareTrips, cancellationToken, reportProgress, disableMultithread, preloadCasheFiles, null, null, null);

                return reportInfos.Where(x => x.Value != null).ToDictionary(x => x.Key, x => x.Value.masterOnlineInfo);
            }

            bool IsMatchingDataBase(InstalledModule module)
            {
                if (!(module.Module is IDeviceDataBase))
                    return false;

                return module.GUID == dataBaseGuid || dataBaseGuid == Guid.Empty;
            }
        }

        /// <summary>
        /// Метод получения текущего состояния мобильных объектов по данным модуля БД.
        /// </summary>
        /// <param name="dataBaseShellProvider">Провайдер АГ модуля БД</param>
        /// <param name="dataBaseModule">Установленный модуль БД</param>
        /// <param name="handlerShellProvider">Провайдер АГ модуля обработки данных</param>
        /// <param name="handlerModule">Установленный модуль обработки данных</param>
        /// <param name="selectorShellProvider">Провайдер АГ модуля выбора устройств</param>
        /// <param name="selectorModule">Установленный модуль выбора устройств</param>
        /// <param name="sourceType">Тип источника данных</param>
        /// <param name="curOnlineInfoDict">Текущие состояния, которые можно использовать повторно</param>
        /// <param name="arraysDict">Данные устройств</param>
        /// <param name="entriesLimit">Ограничение количества записей (0 - по настройкам устройства)</param>
        /// <param name="cancellationToken">Токен для отмены обработки</param>
        /// <param name="reportProgress">Прогресс обработки</param>
        /// <param name="preloadCasheFiles">Необходимость загрузки с диска файлов рядов</param>
        /// <returns>Информация о текущем состоянии мобильных объектов</returns>
        private Dictionary<Guid, OnlineInfo> GetOnlineInfoFromDataBase(IZennoDor dataBaseShellProvider, InstalledModule dataBaseModule, IZennoDor handlerShellProvider, InstalledModule handlerModule, IZennoDor selectorShellProvider, InstalledModule selectorModule, SourceType sourceType, Dictionary<Guid, OnlineInfo> curOnlineInfoDict, Dictionary<Guid, DataArrays> arraysDict, int entriesLimit, CancellationToken cancellationToken, ReportProgress reportProgress, bool preloadCasheFiles)
        {
            var orderIndexes = new Dictionary<Guid, int>();
            var sourceInfos = new Dictionary<Guid, SourceInfo[]>();
            var routeInfos = new Dictionary<Guid, SourceInfo[]>();

            IZennoDorExtenders.GetOrderedSourcesAndRoutesInfo(dataBaseShellProvider, dataBaseModule, arraysDict.Keys.ToArray(), sourceType, orderIndexes, sourceInfos, routeInfos);

            var handler = (IDeviceDataHandler)handlerModule.Module;
            var result = new Dictionary<Guid, OnlineInfo>(arraysDict.Count);
            var requests = new List<SetReportValuesRequest>();

            foreach (var arrayEntry in arraysDict)
            {
                var guid = arrayEntry.Key;

                if (!orderIndexes.TryGetValue(guid, out var orderIndex))
                    continue;

                if (!sourceInfos.TryGetValue(guid, out var sources))
                    continue;

                if (sources.Length == 0)
                    continue;

                if (!routeInfos.TryGetValue(guid, out var routes))
                    routes = new SourceInfo[0];

                int deviceEntriesLimit = entriesLimit;
                int neededEntriesLimit = deviceEntriesLimit;

                if (deviceEntriesLimit == 0)
                {
                    neededEntriesLimit = 2000000000;

                    handler.GetEntriesLimits(handlerModule.CreateShellProvider(Shell), guid, null, out int firstEntriesLimit, out int secondEntriesLimit);

                    var binFormatType = sources.Last().binFormatType;

                    if (binFormatType == BinFormatType.Hst)
                        deviceEntriesLimit = firstEntriesLimit;
                    else if (binFormatType == BinFormatType.Srv)
                        deviceEntriesLimit = secondEntriesLimit;
                    else if (binFormatType == BinFormatType.Hst2)
                        deviceEntriesLimit = firstEntriesLimit;
                }

                var neededSources = IZennoDorExtenders.GetNeededSourceInfoArray(sources, neededEntriesLimit);
                var neededRoutes = IZennoDorExtenders.GetNeededSourceInfoArray(routes, 2000000000);

                OnlineInfo curOnlineInfo = null;

                if (curOnlineInfoDict != null)
                    curOnlineInfoDict.TryGetValue(guid, out curOnlineInfo);

                if (curOnlineInfo != null && curOnlineInfo.SourceEquals(neededSources, neededRoutes))
                {
                    result.Add(guid, curOnlineInfo);
                    continue;
                }

                requests.Add(new SetReportValuesRequest(orderIndex, neededSources, neededRoutes, arrayEntry.Value, null, ReportTimeSpan.Empty, ReportTimeSpan.Empty, false, -1, null, null, deviceEntriesLimit, true, false, false, null, null, null));
            }

            foreach (var reportValues in ReportInfo.SetReportValues(Shell, dataBaseShellProvider, dataBaseModule, handlerShellProvider, handlerModule, null, null, selectorShellProvider, selectorModule, requests.ToArray(), cancellationToken, reportProgress, preloadCasheFiles))
            {
                foreach (var onlineInfo in reportValues.Value)
                    result.Add(reportValues.Key, onlineInfo);
            }

            return result;
        }

        /// <summary>
        /// Метод получения массива bands информации связанной с рабочим инструментарием.
        /// </summary>
        /// <param name="devPrmsGroupInfoArray">Коллекция инфомационных параметров DevPrmsGroupInfo</param>
        /// <param name="columnsWidth">Ширина колонки</param>
        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return Shell.InCrossWorking(GetDevPrmBands, typeof(IViewer));

            AGBandInfo[] GetDevPrmBands()
            {
                InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

                if (selectorModule == null)
                    return null;

                return ((IDeviceSelector)selectorModule.Module).GetDevPrmBands(selectorModule.CreateShellProvider(Shell), devPrmsGroupInfoArray, columnsWidth);
            }
        }

        /// <summary>
        /// Метод получения информации об группах областей.
        /// </summary>
        /// <param name="guidArray">Объекты для которых посчитем данные</param>
        /// <param name="areaGuids">Области для которых посчитем данные (как результат)</param>
        /// <param name="sourceType">Тип источника данных: HST или SRV</param>
        /// <param name="reportTimeSpan">Фильтр обработки результатов</param>
        /// <param name="groupingByArea">Группировка по площадям</param>
        /// <param name="mainImageSize">Возвращаемый размер картинки</param>
        /// <param name="statusImagesSize">Возвращаемый размер картинки статуса устройства</param>
        /// <param name="alternateTimeZoneInfo">Альтернативный часовой пояс</param>
        /// <param name="cancellationToken">Токен</param>
        /// <param name="reportProgress">Прогресс отчета</param>
        /// <param name="disableMultithread">Отключить многопоточность (для отчетов полного анализа)</param>
        /// <param name="needParamsForReport">Параметры для поиска</param>
        public ImplementInfo[] GetReportInfoAreaMode(Guid[] guidArray, Guid[] areaGuids, SourceType sourceType, ReportTimeSpan reportTimeSpan, bool groupingByArea, ImagesSize mainImageSize = ImagesSize.Large, ImagesSize statusImagesSize = ImagesSize.Small, TimeZoneInfo alternateTimeZoneInfo = null, CancellationToken cancellationToken = default, ReportProgress reportProgress = null, bool disableMultithread = true, NeedParamsForReport needParamsForReport = null)
        {
            return Shell.InCrossWorking(GetReportInfo, null);

            ImplementInfo[] GetReportInfo()
            {
                if (guidArray == null || guidArray.Length == 0 || areaGuids == null || areaGuids.Length == 0)
                    return null;

                InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

                if (selectorModule == null)
                    return null;

                if (!(selectorModule.Module is IDeviceSelector))
                    return null;

                var selectorModuleShellProvider = selectorModule.CreateShellProvider(Shell);

                //Обнаружили связанный с Selector Module модуль-обработчик
                InstalledModule DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

                IZennoDor DBShellProvider = DBModule?.CreateShellProvider(Shell);

                InstalledModule tripModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));

                IZennoDor tripModuleShellProvider = (tripModule != null) ? tripModule.CreateShellProvider(Shell) : null;

                if (DBModule == null)
                    return null;

                Guid dataBaseGuid = ((IZennoDor)Shell).GetModulesGuidArray(x => x is IDeviceDataBase).FirstOrDefault();

                Guid processedAreaCalculationModuleGuid = ((IZennoDor)Shell).GetModulesGuidArray(x => x is IProcessedAreaCalculation).FirstOrDefault();

                IProcessedAreaCalculation processedAreaCalculationModuleInstance = (processedAreaCalculationModuleGuid != Guid.Empty) ? ((IZennoDor)Shell).GetModuleInfo(processedAreaCalculationModuleGuid).module as IProcessedAreaCalculation : null;

                if (!guidArray.Any())
                    return null;

                if (!areaGuids.Any())
                    return null;

                InstalledModule dataBaseModule = DBModule.GetLinkedModules(typeof(IDeviceDataHandler)).FirstOrDefault(x => x.GUID == dataBaseGuid);

                if (dataBaseModule == null)
                    return null;

                if (!(dataBaseModule.Module is IDeviceDataBase))
                    return null;

                new GroupReportProgressInfo(Shell).all = guidArray.Length;

                if (needParamsForReport != null)
                {
                    ElementNode[] implementNodes = Shell.settings.Implements.Nodes;

                    for (int idx = 0; idx < implementNodes.Length; ++idx)
                    {
                        var settingsArr = Shell.settings.processedAreaCalculationModule.ShellProvider.GetMySettings(SettingsType.CalculationSettings, ElementType.GeoFenceGroup, implementNodes[idx].GUID);

                        if (settingsArr == null || settingsArr.Length == 0)
                            continue;

                        if (!(settingsArr[0] is GrpComSettings settings))
                            continue;

                        if (settings.Units == null)
                            continue;

                        Unit[] units = settings.Units;

                        for (int i = 0; i < units.Length; i++)
                        {
                            var unit = units[i];
                            if (!string.IsNullOrWhiteSpace(unit.Sensor))
                            {
                                needParamsForReport.NeededPrmsNameForReport.Add(unit.Sensor);
                            }
                        }
                    }
                }

                return ReportInfo.GetReportInfoAreaMode(Shell, dataBaseModule.CreateShellProvider(Shell), dataBaseModule, DBShellProvider, DBModule, tripModuleShellProvider, tripModule, selectorModuleShellProvider, selectorModule, processedAreaCalculationModuleInstance, groupingByArea, guidArray, areaGuids, sourceType, reportTimeSpan, mainImageSize, statusImagesSize, alternateTimeZoneInfo, cancellationToken, reportProgress, disableMultithread, needParamsForReport);
            }
        }

        /// <summary>
        /// Метод обработки динамических данных для отчета по группам областей.
        /// </summary>
        /// <param name="guidArray">Объекты для которых посчитем данные</param>
        /// <param name="areaGuids">Области для которых посчитем данные (как результат)</param>
        /// <param name="reportTimeSpan">Фильтр обработки результатов</param>
        /// <param name="needAreaImages">Нужны ли картинки по областям</param>
        /// <param name="sourceType">Тип источника данных статусов устройств</param>
        /// <param name="groupingByArea">Группировка по площадям</param>
        /// <param name="mainImageSize">Возвращаемый размер картинки</param>
        /// <param name="statusImagesSize">Возвращаемый размер картинки статуса устройства</param>
        /// <param name="alternateTimeZoneInfo">Альтернативный часовой пояс</param>
        /// <param name="cancellationToken">Токен</param>
        /// <param name="reportProgress">Прогресс отчета</param>
        /// <param name="disableMultithread">Отключить многопоточность (для отчетов полного анализа)</param>
        /// <param name="needParamsForReport">Параметры для поиска</param>
        /// <returns></returns>
        public ReportDataStorage GetDataStorageForReportAreaMode(Guid[] guidArray = null, IEnumerable<Guid> areaGuids = null,
                                                                            SourceType sourceType = SourceType.Srv, ReportTimeSpan reportTimeSpan = default,
                                                                            bool needAreaImages = false, bool groupingByArea = true,
                                                                            ImagesSize mainImageSize = ImagesSize.Large, ImagesSize statusImagesSize = ImagesSize.Small,
                                                                            TimeZoneInfo alternateTimeZoneInfo = null,
                                                                            CancellationToken cancellationToken = default, ReportProgress reportProgress = null, bool disableMultithread = true,
                                                                            NeedParamsForReport needParamsForReport = null)
        {
            if (areaGuids == null || !areaGuids.Any())
                areaGuids = Shell.settings.GeoFences.Nodes.Where(x => x.Type == GroupNodeType.Area).Select(x => x.GUID).ToArray();
            else
                areaGuids = areaGuids.ToArray();

            var implementInfos = GetReportInfoAreaMode(guidArray, areaGuids.ToArray(), sourceType, reportTimeSpan, groupingByArea, mainImageSize, statusImagesSize, alternateTimeZoneInfo, cancellationToken, reportProgress, disableMultithread, needParamsForReport);

            if (implementInfos == null || !implementInfos.Any())
                return null;

            var reportDS = new ReportDataStorage(new Dictionary<string, Dictionary<string, Type>>
            {
                { "AreaDanger", areaDSParameters },
                { "AreaDangerOverlap", areaDSParameters },
                { "OverlapGeoObject", areaDSParameters }
            });

            var tableProperties = reportDS["AreaDanger"];
            var tableOverlapProperties = reportDS["AreaDangerOverlap"];
            var tableOverlapPropertiesV2 = reportDS["OverlapGeoObject"];

            GetLevel getLevel = groupingByArea ? new GetLevel(GetModel1) : new GetLevel(GetModel);

            foreach (ImplementInfo implementInfo in implementInfos)
            {
                int res = getLevel(implementInfo.Type);

                ReportDataRecord record;
                if (res == 2)
                    record = tableOverlapProperties.AddNewRecord();
                else if (res == 3)
                    record = tableOverlapPropertiesV2.AddNewRecord();
                else
                    record = tableProperties.AddNewRecord();

                if (implementInfo.Type == ElementType.GeoFenceGroup)
                    record.SetPropertyValue("areaGuid", implementInfo.ImplementId);
                else if (implementInfo.Type == ElementType.Area)
                    record.SetPropertyValue("areaGuid", implementInfo.AreaId);
                else
                    record.SetPropertyValue("areaGuid", implementInfo.DeviceId);

                record.SetPropertyValue("areaName", implementInfo.Name);
                record.SetPropertyValue("rubCountWre", implementInfo.Number);
                record.SetPropertyValue("timePerTripToGeoZoneWre", implementInfo.Total);
                record.SetPropertyValue("completedTimeToGeoZoneWre", implementInfo.Complete);
                record.SetPropertyValue("entryCountWre", implementInfo.CompletePercents);
                record.SetPropertyValue("completedTimeWre", implementInfo.Incomplete);
                record.SetPropertyValue("startCountWre", implementInfo.IncompletePercents);
                record.SetPropertyValue("entryToGeoZoneWre", implementInfo.Overlap);
                record.SetPropertyValue("timePerTripWre", implementInfo.OverlapPercents);
                record.SetPropertyValue("averageTimePerTripToGeoZoneWre", implementInfo.FullOverlap);
                record.SetPropertyValue("averageTimePerTripWre", implementInfo.MaxOverlapDepth);
                record.SetPropertyValue("curOwner", implementInfo.ID);
                record.SetPropertyValue("parentOwner", implementInfo.ParentID);

                if (needAreaImages)
                    record.SetPropertyValue("areaImage", GetAreaImage(implementInfo.ImgFileName));
            }
            return reportDS;
        }

        /// <summary>
        /// Метод получения картинки площади, для добавления во внутреннюю таблицу отчета.
        /// </summary>
        /// <param name="fileName">Имя файла картинки</param>
        public virtual Image GetAreaImage(string fileName)
        {
            return null;
        }

        /// <summary>
        /// Переводит ElementType в номер таблицы вывода (без группировки по площадям).
        /// </summary>
        private int GetModel(ElementType type)
        {
            if (type == ElementType.GeoFenceGroup)
                return 3;

            if (type == ElementType.Area)
                return 2;
            
            return 1;
        }

        /// <summary>
        /// Переводит ElementType в номер таблицы вывода (с группировкой по площадям).
        /// </summary>
        private int GetModel1(ElementType type)
        {
            if (type == ElementType.GeoFenceGroup)
                return 3;

            if (type == ElementType.Line)
                return 2;

            return 1;
        }


        /// <summary>
        /// Метод получения имен и типов динамических данных дл заполнения внутренней таблицы отчета.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Type> GetAreaDSParameters()
        {
            return areaDSParameters;
        }

        /// <summary>
        /// Статическое поле, хранящие имены и типы динамических данных дл заполнения внутренней таблицы отчета.
        /// </summary>
        static private Dictionary<string, Type> areaDSParameters = new Dictionary<string, Type>
        {
            {"areaGuid", typeof(Guid) },
            {"areaName", typeof(string) },
            {"curOwner", typeof(string) },
            {"rubCountWre", typeof(double) },
            {"startCountWre", typeof(double) },
            {"entryCountWre", typeof(double) },
            {"completedTimeWre", typeof(double) },
            {"timePerTripWre", typeof(double) },
            {"averageTimePerTripWre", typeof(double) },
            {"entryToGeoZoneWre", typeof(double) },
            {"completedTimeToGeoZoneWre", typeof(double) },
            {"timePerTripToGeoZoneWre", typeof(int) },
            {"averageTimePerTripToGeoZoneWre", typeof(int) },
            {"parentOwner", typeof(int) },
            {"areaImage", typeof(Image) }
        };


        /// <summary>
        /// Метод, собирающий названия параметров о состоянии мобильных объектов.
        /// </summary>
        /// <returns>Названия параметров состояния мобильных объектов</returns>
        private List<string> GetNamesForCommonStatus()
        {
            InstalledModule selectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));

            if (selectorModule == null)
                return null;

            //Обнаружили связанный с Selector Module модуль-обработчик
            InstalledModule DBModule = selectorModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));

            if (DBModule != null)
            {
                return ((IDeviceDataHandler)DBModule.Module).GetCommonStatusNameArray(DBModule.CreateShellProvider(Shell));
            }

            return null;
        }

        /// <summary>
        /// Делегат получения номера таблицы вывода по типу элемента.
        /// </summary>
        /// <param name="type">Тип элемента</param>
        public delegate int GetLevel(ElementType type);
    }
}
