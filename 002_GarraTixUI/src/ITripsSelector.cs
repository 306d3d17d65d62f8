using GarraTix.Classes;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
    /// <summary>
    /// Интерфейс провайдера выбранных трипов
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface ITripsSelector : IAutoGRAPHModule
    {
        /// <summary>
        /// возвращает GUID выбраного в настоящие момент устройства или группы (секунды без карт)
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <returns>GUID группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IZennoDor shellProvider);

        /// <summary>
        /// возвращает GUID выбраного в настоящие момент устройства или группы информацию о группе ЗК и о разрешении просмотра
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <returns>GUID группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo,
            out Dictionary<PropertyTable, bool> visibleGFTables);

        /// <summary>
        /// метод возвращает GUID группы или устройства и sourceInfo
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="sourceInfo">SourceInfo выбранного устройства/sourceInfo выбранных устройств вывод</param>
        /// <returns>GUID группы или устройства</returns>
        Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo);

        /// <summary>
        /// метод, возвращающий список источников и состояния их группировки в подсекундоуказателе (полный список и список прокручиваемых источников)
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <returns>кортеж массивов информации источников</returns>
        Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий информацию о группах текущих выбранных параметров устройства
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="type">Тип заказываемых параметров - простые параметры, расширенные или параметры по стадиям</param>
        /// <param name="imagesSize">Запрашиваемый размер изображений параметров</param>
        /// <returns>иерархия групп текущих выбранных параметров устройства</returns>
        DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(IZennoDor shellProvider, DevPrmsType type, ImagesSize imagesSize);

        /// <summary>
        /// метод, возвращающий информацию о маршрутах
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <returns>информация о текущих маршрутах</returns>
        DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider);

        /// <summary>
        /// метод, задающий настройки маршогов
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="routesSettings">настройки маршрутов</param>
        void SetDevPrmsRoutes(IZennoDor shellProvider, DevPrmsRouteInfo[] routesSettings);

        /// <summary>
        /// метод, удаляющий настройки маршрутов для выбранных устройств
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="routesGuids">Идентификаторы удаляемых маршрутов</param>
        void DeleteDevPrmsRoutes(IZennoDor shellProvider, Guid[] routesGuids);

        /// <summary>
        /// метод, возвращающий информацию (длины, время, скорости) по набору текущих трипов файлов
        /// </summary>
        /// <param name="arrays">Типы запрашиваемых данных: Status - значения всех параметров в текущих выбранных файлах данных,
        /// StatusCompressed - состояния параметров в сжатом виде(даты в минутах), StatusEntire - уникальные состояния параметров,
        /// Entify - данные устройства, Att - атрибуты выбранных файлов данных</param>
        OnlineInfo GetDataArrays(DataArrays arrays);

        /// <summary>
        /// метод, возвращающий графические элементы списка графиков
        /// </summary>
        DevPrmsGroupChartInfo[] GetCharts();

        /// <summary>
        /// Устанавливает время для начального пункта отчетов и позиционирует проигрыватель
        /// </summary>
        /// <param name="fileID">Идентификатор файла</param>
        /// <param name="udt">Время или -1</param>
        /// <param name="forceNextTrip">Использовать следующий трип</param>
        /// <param name="playerSync">Синхронизирована ли перемотка с проигрывателем (спецресурс)</param>
        void SetZeroEntry(IZennoDor shellProvider, int fileID, DateTime udt, bool forceNextTrip, bool playerSync);

        /// <summary>
        /// Устанавливает время для конечного пункта отчетов и позиционирует проигрыватель
        /// </summary>
        /// <param name="shellProvider">шелл</param>
        /// <param name="fileID">Идентификатор файла</param>
        /// <param name="udt">Время или -1</param>
        /// <param name="forceNextTrip">Использовать следующий трип</param>
        /// <param name="playerSync">Синхронизирована ли перемотка с проигрывателем (спецресурс)</param>
        void SetCurrentEntry(IZennoDor shellProvider, int fileID, DateTime udt, bool forceNextTrip, bool playerSync);

        /// <summary>
        /// метод, возвращающий информацию о границах текущего интервала
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="type">Тип интервала</param>
        ReportTimeSpanAndZone GetCurrentTimeSpanAndZone(IZennoDor shellProvider, TimeSpanType type);

        /// <summary>
        /// метод, возвращающий информацию о границах текущего интервала
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        TripInfo GetCurrentTripInfo(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий информацию о границах текущего интервала для множественного трипа
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий состояние запуска позиционирования на стадии
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <returns>состояние запуска позиционирования на стадии</returns>
        PositionType GetStartPosition(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий данные по параметрам на текущий временной интервал для часового отчета
        /// </summary>
        /// <param name="name">Имя стадии</param>
        /// <returns>данные по параметрам на текущий временной интервал для часового отчета</returns>
        StageDataArrays GetCurrentTripStages(string name);

        /// <summary>
        /// метод, возвращающий дату/время по дистанции
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="dist">Дистанция</param>
        /// <param name="type">Тип запрашиваемой даты</param>
        DateTime GetDateTimeByDist(IZennoDor shellProvider, double dist, PositionType type);

        /// <summary>
        /// метод, возвращающий дистанцию по дате/времени
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="dt">Дата/время</param>
        /// <param name="type">Тип запрашиваемой даты</param>
        double GetDistByDateTime(IZennoDor shellProvider, DateTime dt, PositionType type);

        /// <summary>
        /// метод, возвращающий данные по обобщенному графику
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="ordinateName">Имя параметра по оси ординат</param>
        /// <param name="abscissType">Тип оси абсцисс</param>
        GraphArrays GetCurrentTripGraph(IZennoDor shellProvider, string ordinateName, AbscissType abscissType);

        /// <summary>
        /// метод, возвращающий данные по обобщенному графику
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="ordinateName">Имя параметра по оси ординат</param>
        /// <param name="abscissName">Имя параметра по оси абцисс</param>
        GraphArrays GetCurrentTripGraph(IZennoDor shellProvider, string ordinateName, string abscissName);

        /// <summary>
        /// метод, возвращающий словарь состояний параметров за текущий интервал
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        SortedDictionary<string, object> GetParams(IZennoDor shellProvider, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// метод, возвращающий словарь состояний параметров на заданное время
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="dateTime">Время запроса состояний</param>
        SortedDictionary<string, object> GetParams(IZennoDor shellProvider, DateTime dateTime, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// метод, возвращающий состояния параметров и статусов для выбранного интервала времени
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="startDateTime">Начальная дата и время выбранного интервала</param>
        /// <param name="endDateTime">Конечная дата и время выбранного интервала</param>
        /// <param name="findUsingValues">Искать по правилам гистограмм</param>
        Tuple<SortedDictionary<string, object>,
            SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(
            IZennoDor shellProvider, DateTime startDateTime, DateTime endDateTime, bool findUsingValues = true, IDisposable aga2Obj = null);

        /// <summary>
        /// Проверить статус селектора трипов.
        /// </summary>
        /// <param name="shellProvider">Автографический шелл.</param>
        /// <returns>Селектор трипов занят текущими действиями?</returns>
        bool TripsSelectorIsBusy(IZennoDor shellProvider);

        /// <summary>
        /// Метод, возвращающий cловарь состояний параметров и статусов за текущий интервал по набору времени и точек
        /// </summary>
        /// <param name="shellProvider">Автографический шелл</param>
        /// <param name="dateTime">Набор времени</param>
        /// <param name="points">Набор точек</param>
        SortedDictionary<string, object> GetMultitripParams(IZennoDor shellProvider, DateTime dateTime, TrackPoint[] points, bool allAsInstant = false);

        /// <summary>
        /// метод, возвращающий словарь состояний дискретных параметров за текущий интервал
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(IZennoDor shellProvider, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// метод, возвращающий словарь состояний параметров за текущий интервал
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="dateTime">Время запроса состояний</param>
        SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(IZennoDor shellProvider, DateTime dateTime, bool allAsInstant = false, IDisposable aga2Obj = null);

        /// <summary>
        /// метод, возвращающий информацию об источнике
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        SourceInfo GetSourceInfo(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий информацию об источнике
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        /// <param name="dateTime">Время запроса состояний</param>
        SourceInfo GetSourceInfo(IZennoDor shellProvider, DateTime dateTime);

        /// <summary>
        /// метод, возвращающий дату/время нуля файла
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        DateTime GetZeroUDT(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий дату/время текущего файла
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        DateTime GetCurrentUDT(IZennoDor shellProvider);

        /// <summary>
        /// метод, возвращающий идентификатор файла
        /// </summary>
        /// <param name="zennoDor">интерфейс автографического шелла</param>
        int GetCurrentFileID(IZennoDor zennoDor);

        /// <summary>
        /// метод, возвращающий выбранный интервал отчета
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        ReportTimeSpan GetSelectedUDT(IZennoDor shellProvider);

        /// <summary>
        /// Метод возвращает идентификаторы выбранных зон контроля
        /// </summary>
        /// <param name="shellProvider">интерфейс автографического шелла</param>
        Guid[] GetSelectedGeoFences(IZennoDor shellProvider);
    }
}
