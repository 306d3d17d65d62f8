/*
 * Fetches device data files from a server that publishes them as plain HTML directory listings
 * over HTTP or HTTPS, and implements the IDataLoader contract around that. GetData does the main
 * work. For each requested device it downloads the device's listing through getUrl, getRequest and
 * readFromServer, parses file names and sizes with a regex, and picks the next file after the
 * client's last known one, downloading it when asked. CurrentVersion sets both the scheme and the
 * credentials, so it must be set before any request is built. HTTP errors are turned into
 * DataLoaderException codes by throwDataLoaderException. Most other IDataLoader operations return
 * empty results or null, or do nothing, and their Async forms wrap the sync call in
 * Task.Factory.StartNew.
 */
using Newtonsoft.Json;
using System;
using ServerProtocol;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Socks;

namespace DataLoader.ServerLoader
{
    /// <summary>
    /// One instance holds one host, port and optional login, and keeps its Basic credentials cached
    /// after the first authenticated request.
    /// </summary>
    public class DataLoaderHTTP : IDataLoader
    {
        private readonly string _Host;
        private readonly int _Port;
        private readonly string _UserLogin;
        private readonly string _UserPass;
        public event OnDataArrived OnDataArrived;

        #region IDataLoader
        /// <summary>
        /// Read on every request by getUrl and getRequest, so a change affects only requests built
        /// afterwards.
        /// </summary>
        public ServerVersion CurrentVersion { get; set; }

        /// <summary>
        /// True only for the two Basic versions; the NTLM version authenticates with the process's
        /// default credentials rather than the stored login, so it is not counted here.
        /// </summary>
        public virtual bool AuthenticationSupported
        {
            get { return CurrentVersion == ServerVersion.HTTPS_Basic || CurrentVersion == ServerVersion.HTTP_Basic; }
        }

        IProxyClient IDataLoader.ProxyClient
        {
            get;
            set;
        }

        string IDataLoader.Host
        {
            get { return _Host; }
        }

        int IDataLoader.Port
        {
            get { return _Port; }
        }

        string IDataLoader.UserLogin
        {
            get { return _UserLogin; }
        }

        string IDataLoader.UserPassword
        {
            get { return _UserPass; }
        }

        /// <summary>
        /// Milliseconds copied to WebRequest.Timeout; zero or a negative value leaves the framework
        /// default in place.
        /// </summary>
        int IDataLoader.ConnectionTimeout { get; set; }

        /// <summary>
        /// Reports false and rejects every assignment, even though getRequest always asks for gzip
        /// or deflate and readFromServer decompresses those itself.
        /// </summary>
        bool IDataLoader.UseCompression
        {
            get { return false; }
            set { throw new NotSupportedException("Compression not supported"); }
        }

        /// <summary>
        /// This loader reports no user rights.
        /// </summary>
        UserRights IDataLoader.Capabilities
        {
            get { return 0; }
        }

        public bool IncludeUnavailableFiles { get; set; }
        #endregion

        /// <summary>
        /// Signalled by CancelAsync; starts unsignalled.
        /// </summary>
        private readonly ManualResetEvent _EventStop = new ManualResetEvent(false);
        /// <summary>
        /// Built lazily by GetCredential and then reused for every later Basic request from this
        /// instance.
        /// </summary>
        private CredentialCache credentialCache = null;

        #region Constructor
        internal DataLoaderHTTP(string host, int port, string userName = null, string userPass = null)
        {
            this._Host = host;
            this._Port = port;
            this._UserLogin = userName;
            this._UserPass = userPass;
            // Assigns the process-wide ServicePointManager callback, so it governs HTTPS requests
            // throughout the application and is replaced each time another instance is
            // constructed; a certificate is accepted only when the check reports no SSL policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
            {
                return errors == SslPolicyErrors.None;
            };
        }
        #endregion

        #region Event callers
        /// <summary>
        /// Returns true when nobody is subscribed, otherwise the subscriber's verdict; GetData does
        /// not look at the returned value.
        /// </summary>
        protected bool InvokeDataArrived(ResponseData r)
        {
            return this.OnDataArrived == null || this.OnDataArrived(r);
        }
        #endregion

        /// <summary>
        /// The host is parsed as a Uri first so that any path in it is kept through PathAndQuery,
        /// while any port written in the host string is dropped in favour of _Port. With a device
        /// id, the id is appended zero-padded to seven digits, so 42 becomes 0000042, matching the
        /// seven-digit prefix that GetData and fixName expect in file names.
        /// </summary>
        [DebuggerStepThrough]
        private string getUrl(int? deviceId = null)
        {
            var isSecured = this.CurrentVersion == ServerVersion.HTTPS_Anonymous || this.CurrentVersion == ServerVersion.HTTPS_Basic;
            var url = new Uri("http" + (isSecured ? "s" : "") + "://" + this._Host);

            var s = url.Scheme + "://" + url.DnsSafeHost + ":" + this._Port.ToString() + url.PathAndQuery;
            if (deviceId.HasValue)
                return s + "/" + deviceId.Value.ToString("D7");
            return s;
        }

        void IDataLoader.CancelAsync()
        {
            // Signals the stop event; Thread.Sleep(0) then gives up the rest of the calling
            // thread's time slice.
            this._EventStop.Set();
            Thread.Sleep(0);
        }

        /// <summary>
        /// Creates a request for one URL and applies the timeout, authentication and compression
        /// header according to CurrentVersion.
        /// </summary>
        private WebRequest getRequest(string url)
        {
            WebRequest request = WebRequest.Create(url);
            if (((IDataLoader)this).ConnectionTimeout > 0)
                request.Timeout = ((IDataLoader)this).ConnectionTimeout;

            // Versions not listed below get no authentication settings, the same as the anonymous
            // ones.
            switch (this.CurrentVersion)
            {
                case ServerVersion.HTTP_Anonymous:
                case ServerVersion.HTTPS_Anonymous:
                    break;
                case ServerVersion.HTTP_Basic:
                case ServerVersion.HTTPS_Basic:
                    // Credentials come from the shared cache, and PreAuthenticate lets later
                    // requests to matching URIs send the Authorization header without first
                    // waiting for a 401 challenge.
                    request.Credentials = GetCredential(url);
                    request.PreAuthenticate = true;
                    break;
                case ServerVersion.HTTP_NTLM:
                    // Authenticates as the current Windows account; _UserLogin and _UserPass are
                    // not used on this path.
                    request.UseDefaultCredentials = true;
                    break;
            }
            // readFromServer switches on AutomaticDecompression for HttpWebRequest, so callers
            // receive plain bytes.
            request.Headers.Add("Accept-Encoding", "gzip,deflate");
            return request;
        }

        /// <summary>
        /// The cache is created on the first call and registered only for that first URL with the
        /// Basic scheme. Later calls return the same cache whatever url they pass, so credentials
        /// are matched against that first URI by the CredentialCache prefix rules.
        /// </summary>
        private CredentialCache GetCredential(string url)
        {
            if (credentialCache == null)
            {
                credentialCache = new CredentialCache();
                credentialCache.Add(new Uri(url), "Basic", new NetworkCredential(
                    this._UserLogin, this._UserPass));
            }
            return credentialCache;
        }

        /// <summary>
        /// Downloads a whole response body into a byte array. When decode is true the bytes are
        /// converted from UTF-8 to Encoding.Default, the encoding the listing parsers then use to
        /// read them. startPosition and length add an HTTP Range header only when startPosition is
        /// positive.
        /// </summary>
        [DebuggerStepThrough]
        private byte[] readFromServer(string url, bool decode = false, int startPosition = 0, int length = 0)
        {
            var request = getRequest(url);
            // Decompression and ranges exist only on HttpWebRequest; any other WebRequest kind
            // skips both.
            if (request is HttpWebRequest)
            {
                (request as HttpWebRequest).AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
                if (startPosition > 0)
                    (request as HttpWebRequest).AddRange(startPosition, startPosition + length);
            }

            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            {
                // Copies the body in 16 KB chunks until Read returns 0, which marks its end; an
                // empty body gives an empty array.
                var buffer = new byte[16384];
                var memory = new MemoryStream();
                int read = 0;
                do
                {
                    read = stream.Read(buffer, 0, buffer.Length);
                    if (read > 0)
                        memory.Write(buffer, 0, read);
                } while (read > 0);
                stream.Close();

                return decode?
                    Encoding.Convert(Encoding.UTF8, Encoding.Default, memory.ToArray()):
                    memory.ToArray();
            }
        }

        /// <summary>
        /// Builds the exception but does not throw it; callers throw the result. It maps 403 to
        /// AccessDenied, 405 to MalformedPacket, 404 to RequestCorrupted, 401 and 407 to AuthError,
        /// and every other status to InternalServerError, and the message carries both the
        /// WebException status and the HTTP status name.
        /// </summary>
        private Exception throwDataLoaderException(WebException we)
        {
            var errorCode = ServerErrorCode.InternalServerError;
            switch ((we.Response as HttpWebResponse).StatusCode)
            {
                case HttpStatusCode.Forbidden:
                    errorCode = ServerErrorCode.AccessDenied; break;
                case HttpStatusCode.MethodNotAllowed:
                    errorCode = ServerErrorCode.MalformedPacket; break;
                case HttpStatusCode.NotFound:
                    errorCode = ServerErrorCode.RequestCorrupted; break;
                case HttpStatusCode.Unauthorized:
                case HttpStatusCode.ProxyAuthenticationRequired:
                    errorCode = ServerErrorCode.AuthError; break;
            }

            return new DataLoaderException("Server error: " + we.Status.ToString() + " [" + 
                (we.Response as HttpWebResponse).StatusCode.ToString() + "]", errorCode)
            {
                UserRights = 0,
            };
        }

        /// <summary>
        /// Packs the arguments into a RequestData for the current protocol version and attaches the
        /// caller's Tag, which GetData later copies onto the response.
        /// </summary>
        RequestData IDataLoader.CreateRequest(int serial, string pass, string lastFileName,
            int lastFileLength, object Tag)
        {
            return new RequestData(((IDataLoader)this).CurrentVersion, serial, pass, lastFileName, lastFileLength) { Tag = Tag };
        }

        /// <summary>
        /// Exposes only host, port and login; PassHash is an empty array and the password is not
        /// copied.
        /// </summary>
        ServerInfo IDataLoader.GetServerInfo()
        {
            var si = new ServerInfo();
            si.Host = ((IDataLoader)this).Host;
            si.Port = ((IDataLoader)this).Port;
            si.Login = ((IDataLoader)this).UserLogin;
            si.PassHash = new byte[0];

            return si;
        }

        /// <summary>
        /// Strips the extension and then the first eight characters, the seven-digit device id plus
        /// the hyphen; 0000042-abc.sbin gives abc. A name with fewer than eight characters before
        /// the extension makes Substring throw.
        /// </summary>
        private string fixName(string fullName)
        {
            return Path.GetFileNameWithoutExtension(fullName).Substring(8);
        }

        /// <summary>
        /// Written as an iterator, so nothing is requested until the caller enumerates, and each
        /// device's listing and file are fetched only when that device's response is pulled. For
        /// each device it reads the listing and picks the next file to send. Unless onlyHeaders is
        /// set, it downloads that file and raises OnDataArrived after the consumer has taken the
        /// item.
        /// </summary>
        protected virtual IEnumerable<T> GetData<T>(IEnumerable<RequestData> devices, bool onlyHeaders,
                    FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
                    where T : ResponseDataHeader, new()
        {
            // Matches listing lines made of a size, whitespace, then an anchor: group 1 is the
            // size in bytes, group 2 the href and group 3 the link text used as the file name.
            var regex = new Regex(@"(\d+)\s+<a href=""(\S+)"">(\S+)</a>",
                RegexOptions.Multiline | RegexOptions.IgnoreCase);
            var responses = new List<T>();
            // Built before the loop so the tail can find requests that got no response; devices is
            // enumerated a second time by the foreach below.
            var requestMap = devices.ToDictionary(p => p.ID, p => p);

            foreach (var request in devices)
            {
                GetDataItem[] serverFiles;

                try
                {
                    // Fetched with decode set so the bytes are in Encoding.Default for the
                    // GetString call on the next line.
                    var dir = this.readFromServer(this.getUrl(request.ID), true);
                    // Matches stay in listing order, which the FirstOrDefault searches below
                    // depend on; int.Parse throws for a size that does not fit in an int.
                    serverFiles = regex.Matches(Encoding.Default.GetString(dir)).Cast<Match>().Where(p => p.Success).Select(p => new GetDataItem()
                    {
                        Name = p.Groups[3].Value,
                        Length = int.Parse(p.Groups[1].Value),
                    }).ToArray();
                }
                catch (WebException we)
                {
                    // 401 and 404 skip the device so it ends up in the NotAllowed tail; any other
                    // status becomes a DataLoaderException and ends the enumeration.
                    var resp = we.Response as HttpWebResponse;
                    switch (resp.StatusCode)
                    {
                        case HttpStatusCode.Unauthorized:
                        case HttpStatusCode.NotFound:
                            continue;
                    }
                    throw this.throwDataLoaderException(we);
                }

                // Builds the resume point: the seven-digit id, a hyphen, then the client's last
                // file name through swapYD, or six zeros when the client has none, e.g.
                // 0000042-000000 for device 42 with no last file.
                var startFrom = request.ID.ToString("D7") + "-" + (!string.IsNullOrEmpty(request.lastFileName) ? request.lastFileName.swapYD() : "000000");
                // Uses a case-insensitive, culture-sensitive comparison to take the first file in
                // listing order whose name, without extension, sorts at or after startFrom; this
                // can be the client's last file itself.
                var serverFile = serverFiles.FirstOrDefault(p => string.Compare(Path.GetFileNameWithoutExtension(p.Name), startFrom, true) >= 0);
                if (serverFile == null)
                    continue;

                var startFromS = this.fixName(startFrom);
                var serverFileS = this.fixName(serverFile.Name);

                // The same name with the same length means the client already holds the whole
                // file, so the search moves to the first file sorting strictly after it. The same
                // name with a different length keeps that file so it is sent again.
                if (serverFileS == startFromS && request.lastFileLength == serverFile.Length)
                    serverFile = serverFiles.FirstOrDefault(p => string.Compare(Path.GetFileNameWithoutExtension(p.Name), startFrom, true) > 0);

                if (serverFile == null)
                    continue;
                else
                    serverFileS = this.fixName(serverFile.Name);

                // ClientFileLength carries the client's length only when the same file is being
                // continued, and is 0 for a new file. MoreFilesExists is set when any listed name
                // sorts after serverFileS. IsSBIN is set from a .sbin extension in any letter
                // case.
                var rsp = new T()
                {
                    ID = request.ID,
                    ServerFileLength = serverFile.Length,
                    FileName = serverFileS.swapYD(),
                    ClientFileLength = serverFileS == startFromS ? (int)request.lastFileLength : 0,
                    Flags =
                        (serverFiles.Any(p => string.Compare(Path.GetFileNameWithoutExtension(p.Name), serverFileS, true) > 0) ? ServerFlags.MoreFilesExists : 0)
                        |
                        (Path.GetExtension(serverFile.Name).ToLower() == ".sbin" ? ServerFlags.IsSBIN : 0)
                        ,
                    FromRequest = request,
                    Tag = request.Tag,
                };

                responses.Add(rsp);
                if (!onlyHeaders)
                {
                    // The cast succeeds for T = ResponseData, the only type this class passes with
                    // onlyHeaders false.
                    var babyResponse = rsp as ResponseData;

                    // Bytes the client still lacks: for the same file, the server length minus the
                    // last length, e.g. 1500 - 1000 = 500; for a new file, the whole length.
                    var writeResult = serverFileS == startFromS ? serverFile.Length - request.lastFileLength : serverFile.Length;
                    // Progress is reported twice, 0 of writeResult before the download and
                    // writeResult of writeResult after it, with nothing in between.
                    if (progress != null)
                        progress(serverFileS, rsp.ID, 0, (int)writeResult, rsp.Tag);

                    // A new file goes through the ranged overload with a start of 0, which adds no
                    // Range header, and the same file is read with no range at all, so Data holds
                    // the entire server file in both cases.
                    babyResponse.Data = serverFileS != startFromS ?
                        this.readFromServer(this.getUrl(request.ID) + "/" + serverFile.Name, false, serverFileS == startFromS ? (int)request.lastFileLength : 0, (int)writeResult) :
                        this.readFromServer(this.getUrl(request.ID) + "/" + serverFile.Name);

                    if (progress != null)
                        progress(serverFileS, rsp.ID, (int)writeResult, (int)writeResult, rsp.Tag);
                }
                // The caller receives the item before OnDataArrived is raised; if the consumer
                // stops enumerating here, as FirstOrDefault does, the lines after this yield do
                // not run for this item.
                yield return rsp;
                if (!onlyHeaders)
                {
                    Trace.WriteLine(rsp.FileName);
                    this.InvokeDataArrived(rsp as ResponseData);
                }
            }

            // Every requested device that produced no response is reported at the end with the
            // NotAllowed flag. This covers devices whose listing returned 401 or 404 and devices
            // with no newer file. Duplicate device PelriMex in the input make ToDictionary throw on the
            // first enumeration.
            var received = responses.ToDictionary(p => p.ID, p => p);
            // Failed<T>() builds each response from the original request. Each one is flagged
            // NotAllowed before it is yielded, and OnDataArrived is raised only when T is
            // ResponseData, so header-only calls raise no events here.
            foreach (var rsp in requestMap.Where(p => !received.ContainsKey(p.Key)).Select(p => p.Value.Failed<T>()))
            {
                rsp.Flags = ServerFlags.NotAllowed;
                yield return rsp;
                if (rsp is ResponseData)
                    this.InvokeDataArrived(rsp as ResponseData);
            }
        }

        Task<IEnumerable<ResponseDataHeader>> IDataLoader.GetDataHeaderAsync(IEnumerable<RequestData> devices)
        {
            // The task completes as soon as the lazy sequence exists; the HTTP requests run later,
            // on whichever thread enumerates the result.
            return Task.Factory.StartNew(() => this.GetData<ResponseDataHeader>(devices, true));
        }

        IEnumerable<ResponseDataHeader> IDataLoader.GetDataHeader(IEnumerable<RequestData> devices)
        {
            return this.GetData<ResponseDataHeader>(devices, true);
        }

        Task<ResponseData> IDataLoader.GetDataAsync(RequestData request, FileProgressDelegate progress)
        {
            // FirstOrDefault enumerates inside the task, so the download does run in the
            // background. Because it stops at the first yield, OnDataArrived is not raised for
            // this response.
            return Task.Factory.StartNew(() =>
                this.GetData<ResponseData>(new[] { request }, false, null, progress).FirstOrDefault());
        }

        Task<ResponseData> IDataLoader.GetDataAsync(int serial, string pass, string lastFileName,
            int lastFileLength, FileProgressDelegate progress)
        {
            // Same as the overload above, but the RequestData is built from the separate arguments
            // with CurrentVersion and no Tag.
            return Task.Factory.StartNew(() =>
                this.GetData<ResponseData>(new[] { new RequestData(((IDataLoader)this).CurrentVersion, 
                    serial, pass, lastFileName, lastFileLength) }, false, null, progress).FirstOrDefault());
        }

        Task<IEnumerable<ResponseData>> IDataLoader.GetDataAsync(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse,
            FileProgressDelegate progress, bool loadRoutes)
        {
            // LongRunning only affects creating the lazy sequence; as with the header variant, the
            // downloads happen while the caller enumerates the result.
            return Task.Factory.StartNew(() => this.GetData<ResponseData>(devices, false, initResponse, progress),
                TaskCreationOptions.LongRunning);
        }

        IEnumerable<ResponseData> IDataLoader.GetData(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse,
            FileProgressDelegate progress, bool loadRoutes)
        {
            return this.GetData<ResponseData>(devices, false, initResponse, progress, loadRoutes);
        }

        Task<IEnumerable<ResponseLastPosition>> IDataLoader.GetLastPositionAsync(IEnumerable<RequestLastPosition> devices)
        {
            return Task.Factory.StartNew(() => this.GetLastPosition(devices));
        }

        /// <summary>
        /// No last-position query is made over HTTP; an empty array is returned.
        /// </summary>
        public virtual IEnumerable<ResponseLastPosition> GetLastPosition(IEnumerable<RequestLastPosition> devices)
        {
            return new ResponseLastPosition[0];
        }

        Task<GetDeviceListResult> IDataLoader.GetDeviceListAsync(string userName)
        {
            return Task.Factory.StartNew(() => this.GetDeviceList(userName));
        }

        public virtual GetDeviceListResult GetDeviceList(string userName)
        {
            // Device ids come from the root listing: each anchor whose text is all digits is
            // parsed as an id, so an anchor with the text 0000042 gives 42.
            var regex = new Regex(@"<a href=""(\S+)"">(\d+)</a>",
                RegexOptions.Multiline | RegexOptions.IgnoreCase);

            try
            {
                byte[] bytes = this.readFromServer(this.getUrl(), true);
                var dirString = Encoding.Default.GetString(bytes);
                var result = new GetDeviceListResult(0,
                    regex.Matches(dirString).Cast<Match>().Where(p => p.Success).Select(p => int.Parse(p.Groups[2].Value)));

                return result;
            }
            catch (WebException we)
            {
                // Every WebException from the root listing, including 401 and 404, becomes a
                // DataLoaderException, whereas GetData skips those statuses per device.
                throw this.throwDataLoaderException(we);
            }
        }

        /// <summary>
        /// File listing is not served by this loader; the overloads return empty results, and the
        /// two dictionary overloads below return null.
        /// </summary>
        public virtual GetFileListResult GetFileList(string userName)
        {
            return GetFileListResult.Empty;
        }

        public virtual GetFileListResult GetFileList(int deviceId, FileSource source, DateTime? PhotoListFrom = default(DateTime?), DateTime? PhotoListTo = default(DateTime?))
        {
            return GetFileListResult.Empty;
        }

        public virtual Dictionary<int, GetFileListResult> GetFileList(int[] deviceId, FileSource source, DateTime? PhotoListFrom = default(DateTime?), DateTime? PhotoListTo = default(DateTime?))
        {
            return new Dictionary<int, GetFileListResult>();
        }

        public virtual Dictionary<int, GetFileListResult> GetFileList(int[] devicePelrimex, FileSource source)
        {
            return null;
        }

        public virtual Dictionary<string, GetFileListResult> GetFileList(params string[] users)
        {
            return null;
        }

        public Task<GetFileListResult> GetFileListAsync(string userName)
        {
            return Task.Factory.StartNew(() => this.GetFileList(userName));
        }

        public Task<GetFileListResult> GetFileListAsync(int deviceId, FileSource source, DateTime? PhotoListFrom = default(DateTime?), DateTime? PhotoListTo = default(DateTime?))
        {
            return Task.Factory.StartNew(() => this.GetFileList(deviceId, source, PhotoListFrom, PhotoListTo));
        }

        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] deviceId, FileSource source, DateTime? PhotoListFrom = default(DateTime?), DateTime? PhotoListTo = default(DateTime?))
        {
            return Task.Factory.StartNew(() => this.GetFileList(deviceId, source, PhotoListFrom, PhotoListTo));
        }

        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] devicePelrimex, FileSource source)
        {
            return Task.Factory.StartNew(() => this.GetFileList(devicePelrimex, source));
        }

        public Task<Dictionary<string, GetFileListResult>> GetFileListAsync(params string[] users)
        {
            return Task.Factory.StartNew(() => this.GetFileList(users));
        }

        /// <summary>
        /// File downloads by item or name are not served here; these overloads return null or an
        /// empty sequence.
        /// </summary>
        public virtual byte[] GetFile(ResponseFileItem item, FileProgressDelegate progressDelegate = null)
        {
            return null;
        }

        public virtual byte[] GetFile(string userName, string fileName, int length, FileProgressDelegate progressDelegate = null)
        {
            return null;
        }

        public virtual byte[] GetFile(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate = null)
        {
            return null;
        }

        public virtual IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            return new GetFileItem[0];
        }

        public Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progressDelegate = null)
        {
            return Task.Factory.StartNew(() => this.GetFile(item, progressDelegate));
        }

        public Task<byte[]> GetFileAsync(string userName, string fileName, int length, FileProgressDelegate progressDelegate = null)
        {
            return Task.Factory.StartNew(() => this.GetFile(userName, fileName, length, progressDelegate));
        }

        public Task<byte[]> GetFileAsync(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate = null)
        {
            return Task.Factory.StartNew(() => this.GetFile(deviceId, fileName, source, length, progressDelegate));
        }

        public Task<IEnumerable<GetFileItem>> GetFileAsync(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            return Task.Factory.StartNew(() => this.GetFile(items, progressDelegate));
        }

        public virtual IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null)
        {
            return new ResponsePutFile[0];
        }

        public Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null)
        {
            return Task.Factory.StartNew(() => this.PutFile(files, progressDelegate));
        }

        public virtual IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files)
        {
            return new ResponseDeleteFile[0];
        }

        /// <summary>
        /// Converts each name into a RequestDeleteFile and delegates to the array overload, which
        /// returns an empty sequence.
        /// </summary>
        public IEnumerable<ResponseDeleteFile> DeleteFile(string userName, string[] files)
        {
            return this.DeleteFile(files.Select(p => new RequestDeleteFile(userName, p)).ToArray());
        }

        public IEnumerable<ResponseDeleteFile> DeleteFile(int deviceId, FileSource source, string[] files)
        {
            return this.DeleteFile(files.Select(p => new RequestDeleteFile(deviceId, p, source)).ToArray());
        }

        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files)
        {
            return Task.Factory.StartNew(() => this.DeleteFile(files));
        }

        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(string userName, string[] files)
        {
            return Task.Factory.StartNew(() => this.DeleteFile(userName, files));
        }

        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(int deviceId, FileSource source, string[] files)
        {
            return Task.Factory.StartNew(() => this.DeleteFile(deviceId, source, files));
        }

        IEnumerable<string> IDataLoader.GetUsers()
        {
            return new string[0];
        }

        /// <summary>
        /// Returns null rather than a task.
        /// </summary>
        Task<IEnumerable<string>> IDataLoader.GetUsersAsync(CancellationToken ct)
        {
            return null;
        }

        IEnumerable<ResponseUser> IDataLoader.GetUser(params string[] users)
        {
            return new ResponseUser[0];
        }

        Task<IEnumerable<ResponseUser>> IDataLoader.GetUserAsync(params string[] users)
        {
            return null;
        }

        Dictionary<string, bool> IDataLoader.UpdateUser(params ResponseUser[] users)
        {
            return new Dictionary<string, bool>();
        }

        Dictionary<string, bool> IDataLoader.AddUser(params ResponseUser[] users)
        {
            return new Dictionary<string, bool>();
        }

        Dictionary<string, bool> IDataLoader.DeleteUser(params string[] users)
        {
            return new Dictionary<string, bool>();
        }

        /// <summary>
        /// Makes no server request and reports version 0.0.0.0.
        /// </summary>
        public Version GetServerVersion()
        {
            return new Version(0, 0, 0, 0);
        }

        Task<Version> IDataLoader.GetServerVersionAsync()
        {
            return Task.Factory.StartNew(() => this.GetServerVersion(), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Photo requests are not served: the results are new empty objects or null, and the Async
        /// photo call returns null rather than a task.
        /// </summary>
        PhotoRequestResult IDataLoader.PhotoRequestCreate(int deviceId, DateTime UTCFrom, DateTime UTCTo, CameraType cameraType)
        {
            return new PhotoRequestResult();
        }

        public PhotoRequestResult PhotoRequestChange(PhotoRequestResult r, PhotoRequestType status)
        {
            return new PhotoRequestResult();
        }

        PhotoRequestResult IDataLoader.PhotoMake(int deviceId, int cameraId, CameraType cameraType)
        {
            return null;
        }

        Task<PhotoRequestResult> IDataLoader.PhotoMakeAsync(int deviceId, int cameraId, CameraType cameraType)
        {
            return null;
        }

        public Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult r, PhotoRequestType status)
        {
            return Task.Factory.StartNew(() => this.PhotoRequestChange(r, status), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Route status updates are accepted and ignored.
        /// </summary>
        void IDataLoader.SetRouteStatus(int deviceId, int Status)
        {
        }

        void IDataLoader.SetRouteStatusAsync(int deviceId, int Status)
        {
        }

        /// <summary>
        /// User attribute calls make no request and return empty collections.
        /// </summary>
        public Dictionary<string, UserAttributeValue> GetAttrList(string userName)
        {
            return new Dictionary<string, UserAttributeValue>();
        }

        public Dictionary<string, UserAttributeValue> GetAttrValues(string userName, params string[] attrNames)
        {
            return new Dictionary<string, UserAttributeValue>();
        }

        public string[] SetAttrValues(string userName, Dictionary<string, string> attrValues)
        {
            return new string[0];
        }

        public string[] DeleteAttrs(string userName, params string[] attrNames)
        {
            return new string[0];
        }

        Task<Dictionary<string, UserAttributeValue>> IDataLoader.GetAttrListAsync(string userName)
        {
            return Task.Factory.StartNew(() => this.GetAttrList(userName), TaskCreationOptions.LongRunning);
        }

        Task<Dictionary<string, UserAttributeValue>> IDataLoader.GetAttrValuesAsync(string userName, params string[] attrNames)
        {
            return Task.Factory.StartNew(() => this.GetAttrValues(userName, attrNames), TaskCreationOptions.LongRunning);
        }

        Task<string[]> IDataLoader.SetAttrValuesAsync(string userName, Dictionary<string, string> attrValues)
        {
            return Task.Factory.StartNew(() => this.SetAttrValues(userName, attrValues), TaskCreationOptions.LongRunning);
        }

        Task<string[]> IDataLoader.DeleteAttrsAsync(string userName, params string[] attrNames)
        {
            return Task.Factory.StartNew(() => this.DeleteAttrs(userName, attrNames), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// One parsed listing entry: Name is the link text from regex group 3 and Length the size
        /// from group 1.
        /// </summary>
        private sealed class GetDataItem
        {
            internal string Name;
            internal int Length;

            public override string ToString()
            {
                return Name + ": " + Length.ToString();
            }
        }
    }
}
