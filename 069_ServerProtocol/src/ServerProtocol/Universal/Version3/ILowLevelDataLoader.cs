namespace ServerProtocol.Universal.Version3 {
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Socks;
    using ServerProtocol.Structure;
    using ServerProtocol.Universal.Version4;

    /// <summary>
    /// Низкоуровневая часть протокола Планета версии 3, обеспечивающая обмен сообщениями, запись и чтение полей.
    /// </summary>
    internal interface ILowLevelDataLoader : IProxyable {
        /// <summary>
        /// Gets Таймаут за который должен ответить сервер.
        /// </summary>
        int Timeout { get; }

        /// <summary>
        /// Gets Адрес сервера
        /// </summary>
        NetServerAddress ServerAddress { get; }

        /// <summary>
        /// Gets or sets Делегат для оповещения о ходе выгрузки
        /// </summary>
        ProgressDelegate ProgressDelegate { set; get; }

        /// <summary>
        /// Получение версии сервера.
        /// </summary>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Версия сервера.</returns>
        Version GetServerVersion(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Получение списка серийных номеров устройств пользователя.
        /// </summary>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Список серийных номеров устройств пользователя.</returns>
        IEnumerable<int> GetDevicesSerialNumbers(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Получение списка серийных номеров устройств указанного пользователя.
        /// </summary>
        /// <param name="username">Имя пользователя.</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Список серийных номеров устройств пользователя.</returns>
        IEnumerable<int> GetDevicesSerialNumbers(string username, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Получение информации об устройстве.
        /// </summary>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Список устройств.</returns>
        IEnumerable<Device> GetDevices(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Выгрузка данных.
        /// </summary>
        /// <param name="requestType">Тип запроса данных выгрузки(выгрузка, новые данные или данные по всем устройствам).</param>
        /// <param name="fileType">Тип выгружаемых данных.</param>
        /// <param name="sortedDataRequests">Отсортированные запросы на данные.</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Запрошенные данные(с указанием типа данных).</returns>
        IEnumerable<ServerClient.FileEntry[]> GetDataGtd(RequestType requestType, RequestFileType fileType,
            List<DataRequest> sortedDataRequests, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Выгрузка отфотографий с устройства.
        /// </summary>
        /// <param name="photoRequests">Перечень запросов на выгрузку.</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Список ответов на запросы на выгрузку.</returns>
        IList<ServerClient.PhotoListResponse> GetPhotoResponses(IEnumerable<PhotoRequestV4Base> photoRequests, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Выгрузка файлов «СВСО_СПРАВОЧНИКИ».
        /// </summary>
        /// <param name="commonFileRequests">Запросы на выгрузку.</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Ответы на запросы выгрузки файлов с учётом всевозможных ошибок.</returns>
        IEnumerable<ServerClient.FileRecord> GetCommonFiles(IEnumerable<CommonFileRequestV4> commonFileRequests,
            ManualResetEventSlim resetEvent);

        /// <summary>
        /// Загрузка файлов «Универсального клиента» на сервер Планеты.
        /// </summary>
        /// <param name="commonFileRequests">Запросы на загрузку.</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Ответы на запросы загрузки файлов с учётом всевозможных ошибок.</returns>
        IEnumerable<ServerClient.FileRecord> PutCommonFiles(IList<CommonFileRequestV4> commonFileRequests,
            ManualResetEventSlim resetEvent);

        /// <summary>
        /// Установка статуса маршрутта.
        /// </summary>
        /// <param name="serialnumber">Серийный номер устройства</param>
        /// <param name="status">Статус маршрута</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        void SetRouteStatus(int serialnumber, int status, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Установка статуса маршрутта с паролем.
        /// </summary>
        /// <param name="serialnumber">Серийный номер устройства</param>
        /// <param name="status">Статус маршрута</param>
        /// <param name="password">Пароль на взятие/сдачу моршрута</param>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Получение разрешений пользователя.
        /// </summary>
        /// <param name="resetEvent">Для байпаса режима ручной пересылки пакетов транспортного уровня.</param>
        /// <returns>Разрешения пользователя.</returns>
        Permissions GetUserPermissions(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Операции с атрибутами у заданного объекта.
        /// </summary>
        /// <param name="type">Тип запроса.</param>
        /// <param name="obj">объект, у которого запрашиваются атрибуты (устройство, пользователь, ...)</param>
        /// <param name="attributes">Атрибуты.</param>
        /// <param name="resetEvent">Событие для синхронизации потоков.</param>
        /// <returns>Атрибуты запрошенного объекта.</returns>
        ObjectAttribute[] AttributeOperation(AttributeControlRequestType type, IMivotixObject obj,
            Dictionary<string, string> attributes, ManualResetEventSlim resetEvent);
    }
}
