/*
 * Gives a base class for clients of a remote data server, a helper that joins byte arrays, an
 * exception type carrying a server error code, and small data holders. DataLoaderBase implements
 * IDataLoader. Most interface members are explicit wrappers that run a public or protected virtual
 * method on the task factory. In this class those virtuals return empty results, null or defaults,
 * so a derived loader overrides them to do real work. Derived code opens connections through
 * getSocket, which honours the proxy, the connection timeout and the stop signal set by
 * CancelAsync.
 */
using System;
using ServerProtocol;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;


namespace DataLoader
{
    static class Extenders
    {
        /// <summary>
        /// Writes each array into one MemoryStream in argument order and returns the result, so
        /// [1,2] and [3] give [1,2,3]. No arguments give an empty array, and a null element throws
        /// when its Length is read.
        /// </summary>
        [DebuggerStepThrough]
        internal static byte[] Combine(params byte[][] byteArrays)
        {
            var ret = new MemoryStream();
            foreach (var byteArray in byteArrays)
                ret.Write(byteArray, 0, byteArray.Length);
            return ret.ToArray();
        }
    }

    /// <summary>
    /// Carries a ServerErrorCode with the message. Neither constructor sets UserRights, so it keeps
    /// its default unless a caller assigns it.
    /// </summary>
    public sealed class DataLoaderException : Exception
    {
        public ServerErrorCode ErrorCode { get; set; }
        public UserRights UserRights { get; set; }

        public DataLoaderException(string msg, ServerErrorCode ErrorCode) : base(msg)
        {
            this.ErrorCode = ErrorCode;
        }
        public DataLoaderException(string msg, ServerErrorCode ErrorCode, Exception inner) : base(msg, inner)
        {
            this.ErrorCode = ErrorCode;
        }
    }

    /// <summary>
    /// Holds a device ID and its password. ERR_INVALID_PASS takes the device in its one
    /// placeholder.
    /// </summary>
    public class IDPassPair
    {
        protected const string ERR_INVALID_PASS = "Password of device {0} is empty";
        public Int32 ID;
        internal string Pass;
        /// <summary>
        /// Shows "-" for a null or empty password, so ID 5 with Pass "" prints "5: -".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}", ID, string.IsNullOrEmpty(Pass) ? "-" : Pass);
        }
    }
    /// <summary>
    /// Supplies do-nothing defaults for every IDataLoader operation. The synchronous virtuals are
    /// the override points, and the explicit async members only queue them on the task factory.
    /// Some wrappers pass TaskCreationOptions.LongRunning, which hints that a dedicated thread
    /// should be used, and others do not.
    /// </summary>
    public class DataLoaderBase: IDataLoader
    {
        /// <summary>
        /// Set once by the constructor and used by getSocket and the IDataLoader Host and Port
        /// properties.
        /// </summary>
        protected readonly string ServerHost;
        protected readonly int ServerPort;
        /// <summary>
        /// Format placeholders are the expected byte count, then the received count.
        /// </summary>
        protected const string ERR_CORRUPTED_SIZE = "Corrupted response size: waiting {0} bytes, arrived {1} bytes";
        protected const string ERR_CORRUPTED_DATA = "Corrupted response: {0} not found";
        protected const string CAT_DATALOADER = "DataLoader";
        public ServerVersion CurrentVersion { get; set; }
        public Socks.IProxyClient ProxyClient { get; set; }

        string IDataLoader.Host { get { return ServerHost; } }
        int IDataLoader.Port { get { return ServerPort; } }

        public virtual bool AuthenticationSupported { get { return false; } }

        bool IDataLoader.UseCompression { get; set; }

        /// <summary>
        /// Fixed UTC reference instant of 2000-01-01 00:00:00.
        /// </summary>
        internal static readonly DateTime DT_FROM = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public UserRights Capabilities { get; protected set; }
        public bool IncludeUnavailableFiles { get; set; }

        /// <summary>
        /// Both credential properties come from getLoginPass and fall back to an empty string when
        /// it returns null. The base version always returns null.
        /// </summary>
        string IDataLoader.UserLogin { get { var p = getLoginPass(); return p != null ? p.Item1 : ""; } }
        string IDataLoader.UserPassword { get { var p = getLoginPass(); return p != null ? p.Item2 : ""; } }


        /// <summary>
        /// Subscribers are called through InvokeDataArrived and InvokeLastPosition, whose bool
        /// results callers can act on.
        /// </summary>
        public event OnDataArrived OnDataArrived;
        public event OnLastPosition OnLastPosition;



        /// <summary>
        /// Override to return login in Item1 and password in Item2.
        /// </summary>
        protected virtual Tuple<string, string> getLoginPass() { return null; }
        protected virtual ServerInfo getServerInfo() { return null; }
        ServerInfo IDataLoader.GetServerInfo() { return getServerInfo(); }

        int IDataLoader.ConnectionTimeout { get; set; }
       

        /// <summary>
        /// Stop signal shared by CancelAsync and getSocket. Nothing in this class resets it, so
        /// once set, every later direct connection attempt fails.
        /// </summary>
        private readonly ManualResetEvent _EventStop = new ManualResetEvent(false);

        /// <summary>
        /// Internal, so only code in this assembly can create a loader.
        /// </summary>
        internal DataLoaderBase(string host, int port) {
            ServerHost = host;
            ServerPort = port;
        }

        /// <summary>
        /// Default send and receive timeout in milliseconds when getSocket gets no explicit value.
        /// </summary>
        private const int RECV_TIMEOUT = 20000;

        /// <summary>
        /// Returns a connected blocking TCP socket or throws. A null sendRecvTimeoutMS means 20000
        /// ms for both directions.
        /// </summary>
        protected Socket getSocket(int? sendRecvTimeoutMS = null)
        {
           
            // The proxy path takes the socket from the proxy client's connection. It does not
            // check the stop signal or ConnectionTimeout.
            if (ProxyClient != null)
            {
                var s = ProxyClient.CreateConnection(ServerHost, ServerPort).Client;
                s.Blocking = true;
                s.ReceiveTimeout = sendRecvTimeoutMS ?? RECV_TIMEOUT;
                s.SendTimeout = sendRecvTimeoutMS ?? RECV_TIMEOUT;
                return s;
            }
            else
            {
                // The direct path uses IPv4 only, with a 128000-byte receive buffer.
                var s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                s.ReceiveBufferSize = 128 * 1000;
                s.ReceiveTimeout = sendRecvTimeoutMS ?? RECV_TIMEOUT;
                s.SendTimeout = sendRecvTimeoutMS ?? RECV_TIMEOUT;

                // A stop already requested fails at once with InvalidOperationException, before
                // any connect starts.
                if (_EventStop.WaitOne(0))  throw new InvalidOperationException("Stop requested");
                var t = ((IDataLoader)this).ConnectionTimeout;
                // Zero means no timeout was configured and is treated as 30000 ms.
                if (t == 0) t = 30 * 1000;
                var waitHandle = s.BeginConnect(ServerHost, ServerPort, null, null).AsyncWaitHandle;
                // Each pass waits up to 100 ms for the connect and up to 100 ms on the stop
                // signal, then charges 200 ms to the budget. With 30000 ms that gives at most 150
                // passes. A negative timeout skips the loop, so the outcome depends only on
                // whether the connect has finished.
                while (t > 0 && !waitHandle.WaitOne(100))
                {
                    // A stop during the wait closes the half-open socket and reports NoConnect
                    // rather than InvalidOperationException.
                    if (_EventStop.WaitOne(100))
                    {
                        s.Close();
                        throw new DataLoaderException("Can't connect to " + ServerHost + ":" + ServerPort, ServerErrorCode.NoConnect);
                    }
                    t -= 200;
                }
                // The loop also ends when the connect attempt completes with a failure, so
                // Connected decides between success and NoConnect.
                if (s.Connected) return s;
                else
                {
                    s.Close();
                    throw new DataLoaderException("Can't connect to " + ServerHost + ":" + ServerPort, ServerErrorCode.NoConnect);
                }
            }
        }

        /// <summary>
        /// Only raises the stop signal, and Sleep(0) yields the rest of the time slice. Connects in
        /// progress see it within one polling pass.
        /// </summary>
        void IDataLoader.CancelAsync() { 
            _EventStop.Set(); 
            Thread.Sleep(0); 
        }

        RequestData IDataLoader.CreateRequest(int serial, string pass, string lastFileName, int lastFileLength, object Tag)
        {
            // Uses CurrentVersion as it is at call time and attaches the caller's Tag for matching
            // responses.
            return new RequestData(CurrentVersion, serial, pass, lastFileName, lastFileLength) { Tag = Tag };
        }


        /// <summary>
        /// Returns true when nobody subscribed. With several handlers, a multicast delegate returns
        /// the last handler's result.
        /// </summary>
        protected bool InvokeDataArrived(ResponseData r)
        {
            return (OnDataArrived == null || OnDataArrived(r));
        }
        protected bool InvokeLastPosition(ResponseLastPosition r)
        {
            return (OnLastPosition == null || OnLastPosition(r));
        }

        /// <summary>
        /// Single entry point for header and full downloads: onlyHeaders picks between them, and T
        /// sets the response type. The base returns an empty list.
        /// </summary>
        public virtual IEnumerable<T> GetData<T>(IEnumerable<RequestData> devices, bool onlyHeaders, 
            FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false) where T: ResponseDataHeader, new()
        {
                return new List<T>(); 
        }

 

        /// <summary>
        /// The header wrappers call GetData with onlyHeaders true. The other GetData wrappers pass
        /// false.
        /// </summary>
        Task<IEnumerable<ResponseDataHeader>> IDataLoader.GetDataHeaderAsync(IEnumerable<RequestData> devices) { return Task<IEnumerable<ResponseDataHeader>>.Factory.StartNew(() => GetData<ResponseDataHeader>(devices, true)); }
        IEnumerable<ResponseDataHeader> IDataLoader.GetDataHeader(IEnumerable<RequestData> devices) { return GetData<ResponseDataHeader>(devices, true); }

        /// <summary>
        /// Wraps one request in a one-element array and takes FirstOrDefault, so the task result is
        /// null when no response comes back.
        /// </summary>
        Task<ResponseData> IDataLoader.GetDataAsync(RequestData request, FileProgressDelegate progress)  { return Task<ResponseData>.Factory.StartNew(() => GetData<ResponseData>(new[] { request }, false, progress: progress).FirstOrDefault()); }
        /// <summary>
        /// Builds the request the same way as CreateRequest, without a Tag.
        /// </summary>
        Task<ResponseData> IDataLoader.GetDataAsync(int serial, string pass, string lastFileName, int lastFileLength, FileProgressDelegate progress)
        { return Task<ResponseData>.Factory.StartNew(()=>GetData<ResponseData>(new[] { new RequestData(CurrentVersion, serial, pass, lastFileName, lastFileLength) }, false, progress: progress).FirstOrDefault()); }
        IEnumerable<ResponseData> IDataLoader.GetData(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse,  FileProgressDelegate progress, bool loadRoutes) { return GetData<ResponseData>(devices, false, initResponse, progress, loadRoutes); }
        Task<IEnumerable<ResponseData>> IDataLoader.GetDataAsync(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse,  FileProgressDelegate progress, bool loadRoutes)
        { return Task<IEnumerable<ResponseData>>.Factory.StartNew(() => GetData<ResponseData>(devices, false, initResponse, progress, loadRoutes), TaskCreationOptions.LongRunning); }

        public virtual GetDeviceListResult GetDeviceList(string userName) { return GetDeviceListResult.Empty; }
        Task<GetDeviceListResult> IDataLoader.GetDeviceListAsync(string userName) { return Task<GetDeviceListResult>.Factory.StartNew(() => this.GetDeviceList(userName)); }

        public virtual GetFileListResult GetFileList(string userName) { return GetFileListResult.Empty; }
        public virtual GetFileListResult GetFileList(int deviceId, FileSource source, DateTime? PhotoListFrom = null, DateTime? PhotoListTo = null) { return GetFileListResult.Empty; }
        public virtual Dictionary<int, GetFileListResult> GetFileList(int[] deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) { return new Dictionary<int, GetFileListResult>(); }
        /// <summary>
        /// Forwards with both photo date bounds null.
        /// </summary>
        public virtual Dictionary<int, GetFileListResult> GetFileList(int[] devicePelrimex, FileSource source) { return GetFileList(devicePelrimex, source, null, null); }
        /// <summary>
        /// The base returns null, not an empty dictionary, so its async wrapper completes with
        /// null.
        /// </summary>
        public virtual Dictionary<string, GetFileListResult> GetFileList(params string[] users) { return null; }

        Task<GetFileListResult> IDataLoader.GetFileListAsync(string userName) { return Task<GetFileListResult>.Factory.StartNew(() => this.GetFileList(userName)); }
        Task<GetFileListResult> IDataLoader.GetFileListAsync(int deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) { return Task<GetFileListResult>.Factory.StartNew(() => this.GetFileList(deviceId, source, PhotoListFrom, PhotoListTo), TaskCreationOptions.LongRunning); }
        Task<Dictionary<int, GetFileListResult>> IDataLoader.GetFileListAsync(int[] deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) { return Task<Dictionary<int, GetFileListResult>>.Factory.StartNew(() => GetFileList(deviceId, source, PhotoListFrom, PhotoListTo)); }
        Task<Dictionary<int, GetFileListResult>> IDataLoader.GetFileListAsync(int[] devicePelrimex, FileSource source) { return Task<Dictionary<int, GetFileListResult>>.Factory.StartNew(() => GetFileList(devicePelrimex, source)); }
        Task<Dictionary<string, GetFileListResult>> IDataLoader.GetFileListAsync(params string[] users) { return Task<Dictionary<string, GetFileListResult>>.Factory.StartNew(() => this.GetFileList(users)); }


        /// <summary>
        /// All GetFile defaults return null for single files and an empty sequence for batches.
        /// </summary>
        public virtual byte[] GetFile(ResponseFileItem item, FileProgressDelegate progressDelegate = null) { return null; }
        public virtual byte[] GetFile(string userName, string fileName, int length, FileProgressDelegate progressDelegate = null) { return null; }
        public virtual byte[] GetFile(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate = null) { return null; }
        public virtual IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null) { return new GetFileItem[0]; }
        

        Task<byte[]> IDataLoader.GetFileAsync(ResponseFileItem item, FileProgressDelegate progressDelegate) { return Task<byte[]>.Factory.StartNew(() => this.GetFile(item, progressDelegate), TaskCreationOptions.LongRunning); }
        Task<byte[]> IDataLoader.GetFileAsync(string userName, string fileName, int length, FileProgressDelegate progressDelegate) { return Task<byte[]>.Factory.StartNew(() => GetFile(userName, fileName, length, progressDelegate), TaskCreationOptions.LongRunning); }
        Task<byte[]> IDataLoader.GetFileAsync(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate) { return Task<byte[]>.Factory.StartNew(() => this.GetFile(deviceId, fileName, source, length, progressDelegate), TaskCreationOptions.LongRunning); }
        Task<IEnumerable<GetFileItem>> IDataLoader.GetFileAsync(ResponseFileItem[] items, FileProgressDelegate progressDelegate) { return Task<IEnumerable<GetFileItem>>.Factory.StartNew(() => GetFile(items, progressDelegate)); }


        public virtual IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null) { return new ResponsePutFile[0]; }
        Task<IEnumerable<ResponsePutFile>> IDataLoader.PutFileAsync(RequestPutFile[] files, FileGetPutDelegate progressDelegate) { return Task<IEnumerable<ResponsePutFile>>.Factory.StartNew(() => PutFile(files, progressDelegate), TaskCreationOptions.LongRunning); }
                
        public virtual IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files) { return new ResponseDeleteFile[0]; }
        /// <summary>
        /// Turns each file name into a delete request for the same user. A null array throws from
        /// Select.
        /// </summary>
        IEnumerable<ResponseDeleteFile> IDataLoader.DeleteFile(string userName, string[] files) { return DeleteFile(files.Select(p => new RequestDeleteFile(userName, p)).ToArray()); }
        /// <summary>
        /// Same as above, keyed by device and file source.
        /// </summary>
        IEnumerable<ResponseDeleteFile> IDataLoader.DeleteFile(int deviceId, FileSource source, string[] files) { return DeleteFile(files.Select(p => new RequestDeleteFile(deviceId, p, source)).ToArray()); }

        Task<IEnumerable<ResponseDeleteFile>> IDataLoader.DeleteFileAsync(RequestDeleteFile[] files) { return Task<IEnumerable<ResponseDeleteFile>>.Factory.StartNew(() => DeleteFile(files)); }
        /// <summary>
        /// Goes through the interface overload so the name-to-request mapping runs on the worker
        /// task.
        /// </summary>
        Task<IEnumerable<ResponseDeleteFile>> IDataLoader.DeleteFileAsync(string userName, string[] files) { return Task<IEnumerable<ResponseDeleteFile>>.Factory.StartNew(() => ((IDataLoader)this).DeleteFile(userName, files)); }
        Task<IEnumerable<ResponseDeleteFile>> IDataLoader.DeleteFileAsync(int deviceId, FileSource source, string[] files) { return Task<IEnumerable<ResponseDeleteFile>>.Factory.StartNew(() => ((IDataLoader)this).DeleteFile(deviceId, source, files)); }


        Task<IEnumerable<ResponseLastPosition>> IDataLoader.GetLastPositionAsync(IEnumerable<RequestLastPosition> devices)  { return Task<IEnumerable<ResponseLastPosition>>.Factory.StartNew(()=>GetLastPosition(devices)); }
        public virtual IEnumerable<ResponseLastPosition> GetLastPosition(IEnumerable<RequestLastPosition> devices)  { return new ResponseLastPosition[0]; }
        public virtual IEnumerable<string> GetUsers() { return new string[0]; }
        /// <summary>
        /// The token only cancels the task before it starts, because GetUsers does not receive it.
        /// </summary>
        Task<IEnumerable<string>> IDataLoader.GetUsersAsync(CancellationToken ct) { return Task<IEnumerable<string>>.Factory.StartNew(t => GetUsers(), TaskCreationOptions.LongRunning, ct); }
        public virtual IEnumerable<ResponseUser> GetUser(params string[] users) { return new ResponseUser[0]; }
        Task<IEnumerable<ResponseUser>> IDataLoader.GetUserAsync(params string[] users) { return Task<IEnumerable<ResponseUser>>.Factory.StartNew(() => GetUser(users), TaskCreationOptions.LongRunning); }
        /// <summary>
        /// The base reports every login as not done (false). A duplicate or null login makes
        /// ToDictionary throw.
        /// </summary>
        public virtual Dictionary<string, bool> UpdateUser(params ResponseUser[] users) { return users.ToDictionary(p => p.Login, p => false); }
        public virtual Dictionary<string, bool> AddUser(params ResponseUser[] users) { return users.ToDictionary(p => p.Login, p => false); }
        /// <summary>
        /// Same mapping keyed by the given names, so duplicate names also throw.
        /// </summary>
        public virtual Dictionary<string, bool> DeleteUser(params string[] users) { return users.ToDictionary(p => p, p => false); }

        public virtual Version GetServerVersion() { return new Version(0,0,0,0); }
        Task<Version> IDataLoader.GetServerVersionAsync() { return Task<Version>.Factory.StartNew(() => GetServerVersion(), TaskCreationOptions.LongRunning); }

        public virtual PhotoRequestResult PhotoRequestCreate(int deviceId, DateTime From, DateTime To, CameraType cameraType)
        {
            return new PhotoRequestResult();
        }
        /// <summary>
        /// The base hands back the same object unchanged and ignores status.
        /// </summary>
        public virtual PhotoRequestResult PhotoRequestChange(PhotoRequestResult r, PhotoRequestType status) { return r; }
        Task<PhotoRequestResult> IDataLoader.PhotoRequestChangeAsync(PhotoRequestResult r, PhotoRequestType status) {
            return Task<PhotoRequestResult>.Factory.StartNew(()=>PhotoRequestChange(r, status), TaskCreationOptions.LongRunning); 
        }
        /// <summary>
        /// The base returns null, so PhotoMakeAsync completes with null unless overridden.
        /// </summary>
        public virtual PhotoRequestResult PhotoMake(int deviceId, int cameraId, CameraType cameraType)
        {
            return null;
        }
        /// <summary>
        /// Public rather than an explicit interface member, and defaults the camera to Local.
        /// </summary>
        public Task<PhotoRequestResult> PhotoMakeAsync(int deviceId, int cameraId, CameraType cameraType = CameraType.Local)
        {
            return Task<PhotoRequestResult>.Factory.StartNew(() => PhotoMake(deviceId, cameraId, cameraType), TaskCreationOptions.LongRunning);
        }



        public virtual void SetRouteStatus(int deviceId, int Status) { }
        /// <summary>
        /// Fire-and-forget: the task is not returned, so callers cannot wait on it or observe its
        /// exceptions.
        /// </summary>
        public void SetRouteStatusAsync(int deviceId, int Status) { Task.Factory.StartNew(() => SetRouteStatus(deviceId, Status), TaskCreationOptions.LongRunning); }

        /// <summary>
        /// The attribute defaults return empty collections, so a caller sees no attributes and no
        /// names back.
        /// </summary>
        public virtual Dictionary<string, UserAttributeValue> GetAttrList(string userName)
        {
            return new Dictionary<string, UserAttributeValue>();
        }
        public virtual Dictionary<string, UserAttributeValue> GetAttrValues(string userName, params string[] attrNames)
        {
            return new Dictionary<string, UserAttributeValue>();
        }
        /// <summary>
        /// The array returned lists attribute names. The base returns none.
        /// </summary>
        public virtual string[] SetAttrValues(string userName, Dictionary<string, string> attrValues)
        {
            return new string[0];
        }
        public virtual string[] DeleteAttrs(string userName, params string[] attrNames)
        {
            return new string[0];
        }

        Task<Dictionary<string, UserAttributeValue>> IDataLoader.GetAttrListAsync(string userName)
        {
            return Task.Factory.StartNew(()=>GetAttrList(userName), TaskCreationOptions.LongRunning);
        }
        Task<Dictionary<string, UserAttributeValue>> IDataLoader.GetAttrValuesAsync(string userName, params string[] attrNames)
        {
            return Task.Factory.StartNew(() => GetAttrValues(userName, attrNames), TaskCreationOptions.LongRunning);
        }
        Task<string[]> IDataLoader.SetAttrValuesAsync(string userName, Dictionary<string, string> attrValues)
        {
            return Task.Factory.StartNew(() => SetAttrValues(userName, attrValues), TaskCreationOptions.LongRunning);
        }
        Task<string[]> IDataLoader.DeleteAttrsAsync(string userName, params string[] attrNames)
        {
            return Task.Factory.StartNew(() => DeleteAttrs(userName, attrNames), TaskCreationOptions.LongRunning);
        }
    }
    /// <summary>
    /// Holds one attribute value together with the user it came from.
    /// </summary>
    public class UserAttributeValue
    {
        public string Name { get; set; }
        public string FromUser { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Prints as "[Name/FromUser] Value", for example "[color/admin] red".
        /// </summary>
        public override string ToString()
        {
            return $"[{Name}/{FromUser}] {Value}";
        }
    }

    /// <summary>
    /// Holds only a server error code.
    /// </summary>
    public sealed class GetDataResult
    {
        public ServerErrorCode ErrorCode;
    }
}
