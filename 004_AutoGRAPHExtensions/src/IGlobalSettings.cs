using System;
using System.Collections.Generic;

namespace AutoGRAPH.Extensions
{
    using GarraTix;
    using GarraTix.Classes;
    using ZennoDor;
    using ZennoDor.Classes;
    using ZennoDor.Modules.TripsSelector;
    using DBLayer;
    using DBLayer.Extenders;
    using DBLayer.Interfaces;
    using AddressBaseAga2;
    using AutoGRAPH.Extensions.Models;
    using ElementType = GarraTix.ElementType;

    /// <summary>
    /// Settings and data access for one organisation, keyed by UID and ID.
    /// </summary>
    public interface IGlobalSettings
    {
        Guid UID { get; }
        Int32 ID { get; }

        /// <summary>
        /// Список устройств
        /// </summary>
        Elements Devices { get; }
        /// <summary>
        /// Список геозон
        /// </summary>
        Elements GeoFences { get; }
        /// <summary>
        /// Список водителей
        /// </summary>
        Elements Drivers { get; }
        /// <summary>
        /// Список приборов
        /// </summary>
        Elements Implements { get; }
        /// <summary>
        /// Дерево задач
        /// </summary>
        Elements Tasks { get; }

        /// <summary>
        /// Возвращает определённое дерево, в соответствии с типом элемента дерева.
        /// </summary>
        /// <param name="elementType">Тип дерева</param>
        /// <returns>Возвращет дерево в соответствии с типом дерева</returns>
        Elements GetElements(ElementType elementType, bool throwException = false);

        /// <summary>
        /// Текущая локализация
        /// </summary>
        ILocale CurrentLocale { get; }

        /// <summary>
        /// Расстояние до ближайшего населённого пункта
        /// </summary>
        int AddrBaseDistance { get; }

        /// <summary>
        /// Даты последних обновлений по типу элемента
        /// </summary>
        Dictionary<ElementType, DateTime> LastUpdates { get; }

        List<InstalledModule> InstalledModules { get; }

        /// <summary>
        /// Модуль выборки трипов для его отправки на сервер.
        /// </summary>
        InstalledModule CurrentTripSelector { get; }

        /// <summary>
        /// Модуль выбора устройств.
        /// </summary>
        InstalledModule CurrentDeviceSelector { get; }

        /// <summary>
        /// Модуль базы данных.
        /// </summary>
        InstalledModule CurrentDeviceDatabase { get; }

        /// <summary>
        /// Модуль обработки данных устройств
        /// </summary>
        InstalledModule CurrentDataHandler { get; }

        /// <summary>
        /// Модуль отображения карты
        /// </summary>
        InstalledModule CurrentMapViewer { get; }

        /// <summary>
        /// Модуль расчёта площади выполненных работ
        /// </summary>
        InstalledModule CurrentAreaCalculation { get; }

        /// <summary>
        /// Модуль выбора картинки объектов
        /// </summary>
        InstalledModule CurrentMainImageSelector { get; }

        /// <summary>
        /// Говорит о том, какой InstlaledModule зарегистрирован как текущий реестр
        /// </summary>
        InstalledModule CurrentPropertyRegistry { get; }

        /// <summary>
        /// Список карт в соответствии с типом площади
        /// </summary>
        Dictionary<ElementType, InstalledModule> CurrentCards { get; }

        /// <summary>
        /// Визуальные настройки в формате JSON
        /// </summary>
        JVisualSettings VisualSettings { get; }

        /// <summary>
        /// Обновляет глобальные настройки
        /// </summary>
        ElementTypes Refresh(DBStorage db, ElementTypes elementTypes = ElementTypes.AllElements);

        /// <summary>
        /// Смена информации в коллекции с защитой в несколько потоков.
        /// </summary>
        /// <param name="action">Действие которое будет запущено без параметров</param>
        /// <param name="exceptionHandler">Обработчик ошибки на В действие</param>
        void InChange(Action action, Action<Exception> exceptionHandler = null);

        /// <summary>
        /// Смена информации в коллекции с защитой в несколько потоков.
        /// </summary>
        /// <param name="action">Действие, которое будет запущено<para/>Метод возвращает значение, которое приходит в ответ на действие без изменения</param>
        T InChange<T>(Func<T> action);

        /// <summary>
        /// Получает модуль в соответствии с его UID.
        /// </summary>
        /// <param name="moduleUID">UID модуля</param>
        /// <returns>Возвращает модуль модуль, если тот был найден, null - модуль не был найден с этим UID </returns>
        InstalledModule GetModule(Guid moduleUID, bool throwAtNotFound = true);

        /// <summary>
        /// Получает модуль в соответствии с его типом.
        /// </summary>
        /// <typeparam name="T">Тип объекта</typeparam>
        /// <param name="throwAtNotFound">Бросить ошибку, при отсутствии объекта.</param>
        /// <param name="filter">Фильтр</param>
        /// <returns>Объект типа iModule</returns>
        InstalledModule GetModule<T>(bool throwAtNotFound = true, Func<InstalledModule, bool> filter = null);

        /// <summary>
        /// Возвращает информацию о сводках
        /// </summary>
        /// <param name="includeSummaryStage">true - включая только подсчёт сводок, false - выводит только поведения</param>
        StageModuleInfo[] GetStageModules(bool includeSummaryStage = false);

        /// <summary>
        /// Возвращает модули, с возможностью созания и редактирования
        /// </summary>
        /// <param name="forceLocale">Зафиксировать локализацию</param>
        /// <returns>Возвращает массив информации о козможности модуля подсчёта сводок</returns>
        StageModuleInfo[] GetEditableStageModules(string forceLocale = null);

        /// <summary>
        /// Устанавливает список возможных сводок
        /// </summary>
        /// <param name="modules">Масивив учтанавливаемых сводок</param>
        void SetEditableStageModules(StageModuleInfo[] modules);

        /// <summary>
        /// Вытаскивает трек для устройства
        /// </summary>
        /// <param name="carUID">UID авто</param>
        /// <param name="time">Время запроса (Datetimeutc)</param>
        /// <param name="splitTripIndex">Индекс подсчычтывания трипо</param>
        /// <param name="includeProps">true - включает свойства в данные трека</param>
        /// <returns>Может вернуть null, если такова настройка рефектода или требований обработчика</returns>
        CarTrackResult GetTrack(Guid carUID, TimeParm time, int? splitTripIndex, bool includeProps, Guid[] areaPelriMex, Guid[] otherCarPelriMex, OrgCacheSettings cacheSettings);

        /// <summary>
        /// Batch form of GetTrack keyed by device UID.
        /// </summary>
        Dictionary<Guid, CarTrackResult> GetTracks(Guid[] carUIDs, TimeParm time, int? splitTripIndex, bool includeProps, Guid[] areaPelriMex, OrgCacheSettings cacheSettings);

        /// <summary>
        /// The single overload returns full settings; the batch one returns name items per device.
        /// </summary>
        GrpDevIndSettings GetTripSelectorSettings(Guid carUID);
        Dictionary<Guid, NameItem[]> GetTripSelectorSettings(Guid[] carUIDs);

        /// <summary>
        /// limitEndUTC caps the time up to which online data are taken.
        /// </summary>
        Dictionary<Guid, OnlineInfo> GetOnlineInfo(Guid[] elementUIDs, SettingsFindAddressCollection addrBase, TimeZoneInfo tzinfo, DateTime? limitEndUTC = null, bool withMCHP = false);

        /// <summary>
        /// Вычисляет координаты устройств
        /// </summary>
        /// <param name="elements">Массив UID устройств</param>
        Dictionary<Guid, GetLastOnlineResult> GetLastPositions(Guid[] elements, bool withFinalItems, TimeZoneInfo tzInfo, DateTime? limitEndUTC = null, HintItem[] onlyFinalItems = null);
        /// <summary>
        /// Reads positions only from cache, without the final-items and time-limit options.
        /// </summary>
        Dictionary<Guid, GetLastOnlineResult> GetLastPositionsFromCache(Guid[] elements, TimeZoneInfo tzInfo);

        ///<summary>
        /// Вернёт настройки для авто, зная только UID устройств
        /// </summary>
        /// <param name="pelrimex">massive of UID</param>		
        /// <returns>Параметры авто</returns>
        /// <exception cref="ArgumentNullException">Can't find driver property</exception>
        CarParameters[] GetCarParams(Guid[] pelrimex);

        /// <summary>
        /// Вернёт выбранные параметры для устройства
        /// </summary>
        /// <param name="uid">UID устройства</param>
        /// <param name="parmType">Тип выборки параметров</param>
        /// <returns>Монопольные и табличные параметры.</returns>
        DevPrmsGroupInfo[] GetParams(Guid uid, DevPrmsType parmType = DevPrmsType.Parameter | DevPrmsType.Sensor);

        ///<summary>
        /// Вытаскиваем отчётик
        /// <param name="reportItem">Шаблон отчёта</param>
        /// <param name="cars">Массив uid'ов ТС</param>
        /// <param name="geofences">Массив uid'ов геозоон</param>
        /// <param name="time">Временной интервал</param>
        /// <param name="format">Формат выдачи</param>
        /// <param name="parms">Входной параметр отчета (указан через запятую)</param>
        /// </summary>
        GetReportResult GetReport(ReportFileItem reportItem, Guid[] cars, Guid[] geofences, Guid[] mobileCheckpoints, TimeParm time, int tripSplitterIndex, ROutFormat format, string[] parms = null);

        /// <summary>
        /// tripIndex picks one trip inside the chosen split.
        /// </summary>
        CarChartsResult GetCharts(Guid carUID, TimeParm time, AbscissType axisXType, int? splitTripIndex, int tripIndex, string[] PelriMex, OrgCacheSettings cacheSettings);

        /// <summary>
        /// Получает свойства в монопольном (считанном полностью) виде и записывает в <paramref name="property"/>
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="allInheritedProps">True - считает наследованные свойства, false - только существующие</param>
        /// <param name="property">Свойство, куда будет записан результат</param>
        /// <param name="dt">Дата, на которую запрашивается результат</param>
        void GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, DateTime dt = default);

        /// <summary>
        /// Получает свойства в монопольном (считанном полностью) виде и записывает в <paramref name="properties"/>
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="allInheritedProps">True - считает наследованные свойства, false - только существующие</param>
        /// <param name="properties">Свойство, куда будет записан результат</param>
        /// <param name="dt">Дата, на которую запрашивается результат</param>
        void GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] properties, DateTime dt = default);

        /// <summary>
        /// Устанавливает свойства из монопольного вида в реальную БД
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="property">Устанавливаемое свойство</param>
        /// <param name="replaceTableToItem">Преобразование таблицы в монопольный вид из таблицы</param>
        /// <param name="dt">Дата, на которую запрашивается результат</param>
        /// <returns>Служит для информирования о том, нужно ли сделать таблицу для устанавливаемого свойства</returns>
        bool SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool replaceTableToItem, DateTime dt = default);

        /// <summary>
        /// Устанавливает свойства из монопольного вида в реальную БД
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="properties">Устанавливаемые свойства</param>
        /// <param name="replaceTableToItem">Преобразование таблицы в монопольный вид из таблицы</param>
        /// <param name="dt">Дата, на которую запрашивается результат</param>
        /// <returns>Служит для информирования о том, нужно ли сделать таблицу для устанавливаемого свойства</returns>
        bool SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] properties, bool replaceTableToItem, DateTime dt = default);

        /// <summary>
        /// Возвращает результат изучения свойств в монопольном виде
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="allInheritedProps">Использование наследованных свойств</param>
        /// <param name="dt">Дата, на которую запрашивается результат</param>
        /// <returns>Словарь, где ключ = Название свойства, значение = Занчение свойства</returns>
        SortedDictionary<string, object> GetPropValues(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps = true, DateTime dt = default);

        /// <summary>
        /// Возвращает результат изучения таблицы в монопольном виде
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="allInheritedProps">Использование наследованных свойств</param>
        /// <returns>Словарь свойств. где ключ = название таблицы, значение = Монопольное свойства остальных свойств</returns>
        SortedDictionary<string, object> GetPropValueTables(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps = true);

        /// <summary>
        /// Возвращает типы параметров в монопольном виде
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="allInheritedProps">Использование наследованных свойств</param>
        Dictionary<string, PropType> GetPropTypes(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps = true);

        /// <summary>
        /// Возвращает свойства картинки (Нужно для нормальной работы функции GetMySettings с типом ElementImageProps)
        /// </summary>
        /// <param name="elementType">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="inherit">Наследование</param>
        /// <param name="setupMode">Стадия</param>
        /// <returns>Объект MainImageProps</returns>
        MainImageProps GetImageProps(ElementType elementType, Guid guid, InheritType inherit, ElementType setupMode);

        /// <summary>
        /// Сохраняет схему вместе с объектами.
        /// </summary>
        /// <param name="asXML">Выдавать информацию о юните в формате XML</param>
        Models.SaveSchemeResult SaveSchemeWithObjects(bool asXML);

        /// <summary>
        /// Обновляет настройки адресной базы внутри классов (в случае ошибок)
        /// </summary>
        void UpdateAddressBaseSettings();

        /// <summary>
        /// Получает схему без объектов.
        /// </summary>
        /// <param name="asXML">Выдавать информацию о юните в формате XML</param>
        Models.SaveSchemeResult SaveSchemeOnly(bool asXML);

        JUserColumns GetGridColumns(Guid elementUID, string stageName = null);
        bool SetGridColumns(Guid elementUID, string stageName, string[] columns, bool forGroup, bool forGroupAndChilds);
        /// <summary>
        /// The measure pair is stored as an area property at the given date.
        /// </summary>
        bool SetAreaProps(ElementType element, Guid guid, ElementType setupMode, Tuple<double, double> measure, bool replaceTableToItem, DateTime dt = default(DateTime));

        /// <summary>
        /// ElementType.Empty as setupMode means no particular setup stage.
        /// </summary>
        IAutoGRAPHSettings[] GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inherit, InstalledModule iModule, ElementType setupMode = ElementType.Empty);

        SetSettingsResult SetMySettings(SettingsType type, ElementType element, Guid guid, InstalledModule iModule, IAutoGRAPHSettings[] settings);

        /// <summary>
        /// With getSinglePropsNotAsTable true, single-valued props are not turned into a table.
        /// </summary>
        void GetPropsTable(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, bool getSinglePropsNotAsTable = false);

        /// <summary>
        /// Устанавливает свойства из монопольного вида в реальную БД
        /// </summary>
        /// <param name="element">Тип элемента</param>
        /// <param name="guid">UID элемента</param>
        /// <param name="setupMode">Стадия</param>
        /// <param name="property">Устанавливаемое свойство</param>
        /// <param name="setSingleProps">Задание для установки в реальную БД не треьуется. Это за менеджер параметров</param>
        bool SetPropsTable(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool setSingleProps = false);

        /// <summary>
        /// Null when no serial number is found for the element.
        /// </summary>
        int? GetSerialNumber(Guid guid, ElementType setupMode = ElementType.Empty);
    }
}
