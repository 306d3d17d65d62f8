/*
 * Provides the shared core of server data loaders: derived classes supply the server type, host
 * text, authorization and file fetching, while this base caches the host, gives default answers
 * for optional capabilities and raises billing and file-progress events tagged with that host.
 * Per-period file requests are built by shifting the start date with DecreaseToGetData, letting a
 * derived class narrow the interval through CorrectPeriod, then creating one request per device.
 * Derived loaders report state by calling SetBillingState and SetProgress, which pass through the
 * overridable On methods, so a subclass can intercept every notification before subscribers see
 * it.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Socks;

namespace ServerProtocol.Universal.DataLoaders
{
    /// <summary>
    /// Базовый класс всех загрузчиков данных
    /// </summary>
    internal abstract class DataLoaderBase : IDataLoader, IProxyable
    {
        /// <summary>
        /// Holds the result of GetHost after the first non-null read of Host.
        /// </summary>
        private string _host;

        public abstract ServerType ServerType { get; }
        public virtual IProxyClient ProxyClient { get; set; }
        public int Timeout { get; }

        public event EventHandler<BillingStateEventArgs> BillingStateReceived;
        public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

        /// <summary>
        /// GetHost runs on the first read and is cached; if it returns null, every later read calls
        /// it again.
        /// </summary>
        public string Host => _host ?? (_host = GetHost());
        
        
        public virtual bool SupportDataLoading => true;
        public virtual bool SupportPhotoLoading => false;
        public virtual string Username => null;

        /// <summary>
        /// The timeout is fixed at construction, 30000 unless a derived class passes another value;
        /// nothing in this base reads it.
        /// </summary>
        protected DataLoaderBase(int timeout = 30000)
        {
            Timeout = timeout;
        }

        protected abstract string GetHost();
        public virtual Version GetServerVersion(ManualResetEventSlim resetEvent) => null;

        public abstract ServerErrorCode Authorization();
        public abstract IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent);
        /// <summary>
        /// By default only the call without an object works: a non-null obj throws
        /// NotSupportedException, and null falls through to the abstract overload.
        /// </summary>
        public virtual IEnumerable<Device[]> GetDevices(IMivotixObject obj, ManualResetEventSlim resetEvent)
        {
            if (obj != null)
                throw new NotSupportedException("Server has no users");
            return GetDevices(resetEvent);
        }
        /// <summary>
        /// Each default factory here logs and returns null, so a null result means the loader
        /// offers no such component unless a derived class overrides it.
        /// </summary>
        public virtual IPhotoLoader GetPhotoLoader()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetPhotoLoader)} - Get EMPTY photo loader");
            return null;
        }
        public virtual ISchemeLoader GetSchemeLoader()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetSchemeLoader)} - Get EMPTY scheme loader");
            return null;
        }
        public virtual IFileManager GetFileManager()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetFileManager)} - Get EMPTY file manager");
            return null;
        }
        public virtual IUserManager GetUserManager()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetUserManager)} - Get EMPTY user manager");
            return null;
        }
        public virtual IDeviceManager GetDeviceManager()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetDeviceManager)} - Get EMPTY device manager");
            return null;
        }
        public virtual ITransferManager GetTransferManager()
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(GetTransferManager)} - Get EMPTY device manager");
            return null;
        }
        /// <summary>
        /// Loaders that support route status override this; the base logs the server type and
        /// always throws.
        /// </summary>
        public virtual void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            Constants.DebugWriteLineIf(true, $"{nameof(DataLoaderBase)}.{nameof(SetRouteStatus)} - Not supported server type: {ServerType}");
            throw new NotSupportedException();
        }

        public abstract IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesRequest> requests, ManualResetEventSlim resetEvent);
        public abstract IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesToEndRequest> requests, ManualResetEventSlim resetEvent);
        public abstract IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<Device> devices, ManualResetEventSlim resetEvent, DateTime dateFrom = new DateTime(), DateTime dateTo = new DateTime());
        public abstract IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, List<FilesRequestForPeriod> requests, ManualResetEventSlim resetEvent);

        /// <summary>
        /// Both dates are adjusted once before the lazy Select, so every request produced shares
        /// the same corrected interval; each enumeration of the result builds new request objects.
        /// </summary>
        public IEnumerable<FilesRequestForPeriod> GetFilesRequestsForPeriods(IEnumerable<Device> devices, DateTime dateFrom, DateTime dateTo)
        {
            // The start is shifted first, so CorrectPeriod sees and can narrow the already widened
            // interval.
            dateFrom = dateFrom.DecreaseToGetData();
            CorrectPeriod(ref dateFrom, ref dateTo);
            return devices.Select(device => GetFilesRequestForPeriod(device, dateFrom, dateTo));
        }
        /// <summary>
        /// Корректирует временной интервал для запросов.
        /// Некоторые сервера имеют ограничение на размер отрезка времени по
        /// запросам файлов
        /// </summary>
        /// <param name="dateFrom">Начальна дата запроса</param>
        /// <param name="dateTo">Конец интервала запроса</param>
        protected virtual void CorrectPeriod(ref DateTime dateFrom, ref DateTime dateTo)
        {
        }
        /// <summary>
        /// Only the device's serial number and password are copied into the request.
        /// </summary>
        private static FilesRequestForPeriod GetFilesRequestForPeriod(Device device, DateTime dateFrom, DateTime dateTo)
        {
            return new FilesRequestForPeriod(device.SerialNumber, device.Password, dateFrom, dateTo);
        }

        /// <summary>
        /// With no subscribers the null-conditional call does nothing.
        /// </summary>
        protected virtual void OnBillingStateReceived(BillingStateEventArgs e)
        {
            BillingStateReceived?.Invoke(this, e);
        }
        protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
        {
            FileLoadingProgress?.Invoke(this, e);
        }

        /// <summary>
        /// Each event carries Host, so this may be the call that first computes it.
        /// </summary>
        protected void SetBillingState(int serialNumber, BillingState billingState)
        {
            OnBillingStateReceived(new BillingStateEventArgs(Host, serialNumber, billingState));
        }
        /// <summary>
        /// The date is converted to UTC before the event is raised; a value of Unspecified kind is
        /// treated as local time by ToUniversalTime.
        /// </summary>
        protected void SetProgress(int serialNumber, DateTime date, RequestFileType fileType,
            int sizeOnClient, int sizeOnServer, int received, int totalSize)
        {
            OnFileLoadingProgress(new FileLoadingProgressEventArgs(Host, serialNumber,
                date.ToUniversalTime(), fileType, sizeOnClient, sizeOnServer, received, totalSize));
        }
    }
}
