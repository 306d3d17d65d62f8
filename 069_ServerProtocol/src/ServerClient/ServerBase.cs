/*
 * Serves as the common base for server protocol clients. Subclasses supply the server type, the
 * host lookup, authorization, device listing and every file download overload. The base caches the
 * host, keeps the timeout and builds per-device period requests from a device list and a date
 * range. Optional capabilities return null after an assertion unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using Socks;

namespace ServerClient
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "RedundantCast")]
    internal abstract partial class ServerBase : IDataLoader, IProxyable
    {
        public abstract ServerType ServerType { get; }

        private string host;

        /// <summary>
        /// Resolved lazily and cached on first read; if ReadHostAddress returns null, nothing is
        /// cached and the lookup runs again on the next access.
        /// </summary>
        public string Host => host ?? (host = ReadHostAddress());
        protected abstract string ReadHostAddress();

        public virtual IProxyClient ProxyClient { get; set; }

        public event EventHandler<BillingStateEventArgs> BillingStateReceived;
        public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

        private readonly int timeout;
        public int Timeout => timeout;

        /// <summary>
        /// The timeout is fixed at construction, 30000 unless a subclass passes another value, and
        /// is exposed read-only through Timeout.
        /// </summary>
        protected ServerBase(int timeout = 30000)
        {
            this.timeout = timeout;
        }

        public virtual string Username => null;
        public virtual Version GetServerVersion(ManualResetEventSlim resetEvent) => null;

        public abstract ServerErrorCode Authorization();

        public abstract IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent);
        public virtual IEnumerable<Device[]> GetDevices(IMivotixObject obj,
            ManualResetEventSlim resetEvent)
        {
            // A null object means "all devices" and falls through to the abstract overload; any
            // non-null object throws unless a subclass overrides this method.
            if (obj == null) return GetDevices(resetEvent);

            throw new NotSupportedException("GetDevices for IMivotixObject");
        }

        public abstract IEnumerable<BinaryFile[]> GetFiles(
            RequestType requestType, RequestFileType fileType,
            IEnumerable<DeviceFilesRequest> requests,
            ManualResetEventSlim resetEvent);
        public abstract IEnumerable<BinaryFile[]> GetFilesToEnd(
            RequestType requestType, RequestFileType fileType,
            IEnumerable<DeviceFilesToEndRequest> requests,
            ManualResetEventSlim resetEvent);
        public abstract IEnumerable<BinaryFile[]> GetFiles(
            RequestType requestType, RequestFileType fileType,
            IEnumerable<Device> devices,
            ManualResetEventSlim resetEvent,
            DateTime dateFrom = default(DateTime),
            DateTime dateTo = default(DateTime));
        public abstract IEnumerable<BinaryFile[]> GetFiles(
            RequestType requestType, RequestFileType fileType,
            List<FilesRequestForPeriod> requests,
            ManualResetEventSlim resetEvent);

        public IEnumerable<FilesRequestForPeriod> GetFilesRequestsForPeriods(IEnumerable<Device> devices,
            DateTime dateFrom, DateTime dateTo)
        {
            // The start date is adjusted first so that GetFrbDateFromTo works on the widened
            // value. Both dates may then be changed by reference before the lambda captures them.
            dateFrom = dateFrom.DecreaseToGetData();
            GetFrbDateFromTo(ref dateFrom, ref dateTo);
            // The result is a lazy Select, so one request per device, carrying its serial number
            // and password, is built only as the sequence is enumerated.
            return devices.Select(i => new FilesRequestForPeriod(i.SerialNumber, i.Password, dateFrom, dateTo));
        }

        public virtual bool SupportDataLoading => true;

        /// <summary>
        /// Kept false to match GetPhotoLoader returning null; an override of one should usually
        /// override the other.
        /// </summary>
        public virtual bool SupportPhotoLoading => false;
        public virtual IPhotoLoader GetPhotoLoader()
        {
            // Every Get* capability method here follows this pattern: it raises an assertion and
            // then returns null, so callers must check for null.
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual ISchemeLoader GetSchemeLoader()
        {
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual IFileManager GetFileManager()
        {
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual IUserManager GetUserManager()
        {
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual IDeviceManager GetDeviceManager()
        {
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual ITransferManager GetTransferManager()
        {
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data");
            return null;
        }

        public virtual void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            // Unlike the capability getters, this default throws after the assertion; the message
            // includes ServerType to show which subclass lacks route support.
            Assertion.Write(true, typeof(ServerBase).Name + " ServerProtocol does not support this type of data " + ServerType);
            throw new NotSupportedException();
        }
    }
}
