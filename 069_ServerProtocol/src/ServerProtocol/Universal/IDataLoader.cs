using System.Collections.Generic;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using Socks;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Per-connection client for one server and user. It exposes the sub-managers and the device
    /// and file queries, and the requests can go through the proxy from IProxyable.
    /// </summary>
    public interface IDataLoader : IProxyable
    {
        /// <summary>
        /// Получает таймаут сообщений.
        /// </summary>
        int Timeout { get; }

        /// <summary>
        /// Признак поддержки загрузки данных.
        /// </summary>
        bool SupportDataLoading { get; }

        /// <summary>
        /// Признак поддержки загрузки фото.
        /// </summary>
        bool SupportPhotoLoading { get; }


        /// <summary>
        /// Тип сервера.
        /// </summary>
        ServerType ServerType { get; }


        /// <summary>
        /// Событие, возникающее при получении нового тарифа.
        /// </summary>
        event System.EventHandler<BillingStateEventArgs> BillingStateReceived;

        /// <summary>
        /// Событие, возникающее при смене прогресса загрузки файла.
        /// </summary>
        event System.EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

        /// <summary>
        /// Адрес.
        /// </summary>
        string Host { get; }
        /// <summary>
        /// Логин.
        /// </summary>
        string Username { get; }


        /// <summary>
        /// Получает версию сервера.
        /// </summary>
        System.Version GetServerVersion(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Авторизует сервер на сервере.
        /// </summary>
        ServerErrorCode Authorization();

        /// <summary>
        /// Возвращает список устройств сервера.
        /// </summary>
        IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent);
        
        /// <summary>
        /// Возвращает список устройств сервера.
        /// </summary>
        IEnumerable<Device[]> GetDevices(Structure.IMivotixObject obj, ManualResetEventSlim resetEvent);
        

        /// <summary>
        /// Возвращает список файлов.
        /// </summary>
        IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests, ManualResetEventSlim resetEvent);
        /// <summary>
        /// Возвращает список файлов.
        /// </summary>
        IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesToEndRequest> requests, ManualResetEventSlim resetEvent);
        /// <summary>
        /// Возвращает список файлов.
        /// </summary>
        IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<Device> devices, ManualResetEventSlim resetEvent,
                                                    System.DateTime dateFrom = default(System.DateTime), System.DateTime dateTo = default(System.DateTime));
        /// <summary>
        /// Возвращает список файлов.
        /// </summary>
        IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, List<FilesRequestForPeriod> requests, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Turns devices and a date range into per-period requests for the GetFiles overload that
        /// takes a list of FilesRequestForPeriod.
        /// </summary>
        IEnumerable<FilesRequestForPeriod> GetFilesRequestsForPeriods(IEnumerable<Device> devices, System.DateTime dateFrom, System.DateTime dateTo);


        /// <summary>
        /// Установка статуса маршрута устройства.
        /// </summary>
        void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent);


        /// <summary>
        /// Получение объекта, предоставляющего доступ к информации о фотографиях.
        /// </summary>
        IPhotoLoader GetPhotoLoader();
        /// <summary>
        /// Получение объекта, предоставляющего доступ к информации о схемах помещений.
        /// </summary>
        ISchemeLoader GetSchemeLoader();
        /// <summary>
        /// Получение объекта, предоставляющего доступ к общим файлам.
        /// </summary>
        IFileManager GetFileManager();
        /// <summary>
        /// Получение объекта, предоставляющего доступ к информации о пользователях.
        /// </summary>
        IUserManager GetUserManager();
        /// <summary>
        /// Получение объекта, предоставляющего доступ к информации об устройствах.
        /// </summary>
        IDeviceManager GetDeviceManager();
        /// <summary>
        /// Получение объекта, предоставляющего доступ к информации о перемещении по видеоархиву.
        /// </summary>
        ITransferManager GetTransferManager();
    }
}
