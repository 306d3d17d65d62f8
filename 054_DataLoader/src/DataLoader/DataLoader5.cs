using System;
using ServerProtocol;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using Newtonsoft.Json;
using Ionic.Zlib;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json.Bson;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DataLoader
{
    /// <summary>
    /// Implements IDataLoader for ServerVersion.V5. One instance keeps the credentials and the
    /// token state, and every call made through it shares them.
    /// </summary>
    public sealed class DataLoader5 : IDataLoader
    {
        /// <summary>
        /// Always reports V5; anything assigned to it is discarded.
        /// </summary>
        public ServerVersion CurrentVersion { get => ServerVersion.V5; set { } }
        /// <summary>
        /// Shared by all instances. Properties whose value is null are left out of the serialized
        /// request, so optional fields such as ListFrom, ListTo or LastFileName are omitted rather
        /// than sent as null.
        /// </summary>
        static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore }; // Newtonsoft.Json.NullValueHandling.Ignore

        public Socks.IProxyClient ProxyClient { get => null; set => _ = value; }
        public string Host => _host;
        public int Port => _port;

        /// <summary>
        /// Base address built once in the constructor. Every endpoint path such as "data/getdata"
        /// or "refreshtoken" is appended to it.
        /// </summary>
        readonly string hostUri;
        readonly string _host; 
        readonly int _port;

        readonly string _userLogin;
        public string UserLogin => _userLogin;
        readonly string _userPassword;
        public string UserPassword => _userPassword;
        public bool AuthenticationSupported => true;

        /// <summary>
        /// Token sent as "Token &lt;value&gt;" in the Authorization header. It is empty until the
        /// first authenticated request calls authenticationCheck.
        /// </summary>
        string currentToken;
        /// <summary>
        /// Refresh token returned together with currentToken. updateToken sends it with the login
        /// to obtain a new pair.
        /// </summary>
        string tokenRefresh;
        /// <summary>
        /// Set to the current local time plus 60 seconds whenever a token pair is stored. Once this
        /// moment has passed, the next authenticated request refreshes the token.
        /// </summary>
        DateTime tokenValidUntil;
        /// <summary>
        /// Guards currentToken, tokenRefresh and tokenValidUntil. Only authenticationCheck takes
        /// it, always in write mode, so token acquisition and refresh run one thread at a time per
        /// instance.
        /// </summary>
        ReaderWriterLockSlim lockTokenOperations = new ReaderWriterLockSlim();
        const string HDR_AUTHORIZATION = "Authorization";

        /// <summary>
        /// Only stores the connection data. No request is made here; the first token is requested
        /// lazily by the first authenticated call.
        /// </summary>
        internal DataLoader5(string host, int port, string userName, string userPass)
        {
            _host = host;
            _port = port;
            _userLogin = userName;
            _userPassword = userPass;
            hostUri = $"https://{host}:{port}/";

            // This assigns the process-wide ServicePointManager callback, so it applies to every
            // HttpWebRequest in the process, not only this loader's. A certificate is accepted
            // only when the platform reported no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => errors == SslPolicyErrors.None;
        }

        public int ConnectionTimeout { get; set; }
        public bool UseCompression { get; set; } = false;

        public UserRights Capabilities => UserRights.SupportCompression | UserRights.SupportKeepAlive;

        public bool IncludeUnavailableFiles { get; set; }

        void IDataLoader.CancelAsync() { }

        /// <summary>
        /// Creates a POST request for one endpoint. With contentJson true it first makes sure a
        /// valid token exists. With false it skips that step, which getToken relies on because it
        /// runs while authenticationCheck already holds the write lock.
        /// </summary>
        HttpWebRequest getRequest(string urlSuffix, bool contentJson = true)
        {
            // если пытаемся обратиться по запросам пользователя - то требуется аутентификация
            if (contentJson)
                authenticationCheck();
            HttpWebRequest r = WebRequest.Create(hostUri + urlSuffix) as HttpWebRequest;

            // KeepAlive false opens a new connection for each request. Expect100Continue false
            // sends the body without first waiting for a "100 Continue" reply.
            r.PreAuthenticate = true;
            // для протокола версии 5 - только POST
            r.ContentType = contentJson ? "application/json" : "application/x-www-form-urlencoded";
            r.Method = "POST";
            r.SendChunked = false;
            r.KeepAlive = false;
            r.ServicePoint.Expect100Continue = false;
            // When no token exists yet (only for contentJson false) no Authorization header is
            // added here; getToken adds its own Basic header instead.
            if (!string.IsNullOrEmpty(currentToken))
                r.Headers.Add(HDR_AUTHORIZATION, "Token " + currentToken);

            return r;
        }
        /// <summary>
        /// Builds its request by hand instead of using getRequest. getRequest with JSON content
        /// would call authenticationCheck again while the caller still holds the non-recursive
        /// write lock, and ReaderWriterLockSlim throws on such re-entry. The old token is sent in
        /// the header and the refresh token in the body.
        /// </summary>
        bool updateToken()
        {
            HttpWebRequest r = WebRequest.Create(hostUri + "refreshtoken") as HttpWebRequest;
            r.PreAuthenticate = true;
            r.ContentType = "application/json";
            r.Method = "POST";
            r.SendChunked = false;
            r.KeepAlive = false;
            r.ServicePoint.Expect100Continue = false;
            if (!string.IsNullOrEmpty(currentToken))
                r.Headers.Add(HDR_AUTHORIZATION, "Token " + currentToken);

            // The body carries the login and the refresh token, e.g.
            // {"Login":"u","Token":"<refresh>"}. Null fields are omitted because of jsonSettings.
            var jreq = JsonConvert.SerializeObject(new { Login = UserLogin, Token = tokenRefresh }, jsonSettings);
            // The JSON text is sent as UTF-8 bytes.
            byte[] autho = Encoding.UTF8.GetBytes(jreq);

            r.GetRequestStream().Write(autho, 0, autho.Length);
            var resp = r.GetResponse();
            var tokens = getResponse<RGetToken>(resp);
            currentToken = tokens.Token;
            tokenRefresh = tokens.RefreshToken;
            // The new pair replaces both stored tokens, and the 60-second lifetime starts again
            // from now.
            tokenValidUntil = DateTime.Now.AddSeconds(60);
            return true;
        }

        /// <summary>
        /// Reads the whole response into memory before deserializing, so a reply of any size is
        /// handled as one string.
        /// </summary>
        T parseJSON<T>(System.IO.Stream responseStream)
        {
            string jresp = "";
            using (MemoryStream ms = new MemoryStream())
            {
                // Copies the stream in 128 KiB chunks until Read returns 0, which marks the end of
                // the body.
                byte[] tmp = new byte[131072]; int count;
                while ((count = responseStream.Read(tmp, 0, tmp.Length))>0)
                {
                    ms.Write(tmp, 0, count);
                }
                // The body is read fully, then its UTF-8 bytes are decoded directly, matching the
                // UTF-8 encoding used when sending.
                jresp = Encoding.UTF8.GetString(ms.ToArray());
            }
            return JsonConvert.DeserializeObject<T>(jresp);
        }
        /// <summary>
        /// Deserializes a BSON body directly from the stream with a default JsonSerializer, not
        /// with jsonSettings.
        /// </summary>
        T parseBSON<T>(System.IO.Stream responseStream)
        {
            using (BsonReader reader = new BsonReader(responseStream))
            {
                JsonSerializer serializer = new JsonSerializer();
                return serializer.Deserialize<T>(reader);
            }
        }
        /// <summary>
        /// Picks the parser by the reply's Content-Type, whatever the request sent. The response
        /// stream is disposed when parsing ends.
        /// </summary>
        T getResponse<T>(WebResponse resp, bool bson=false)
        {
            using (var responseStream = resp.GetResponseStream())
            {
                // The prefix test accepts values carrying parameters, such as "application/json;
                // charset=utf-8". Any other type, including a missing one, ends in
                // NotSupportedException.
                if (resp.ContentType.StartsWith("application/json", StringComparison.InvariantCultureIgnoreCase))
                    return parseJSON<T>(responseStream);
                if (resp.ContentType.StartsWith("application/bson", StringComparison.InvariantCultureIgnoreCase))
                    return parseBSON<T>(responseStream);
                throw new NotSupportedException($"getResponse<{typeof(T)}>: ContentType not supported: {resp.ContentType}");
            }
        }
        /// <summary>
        /// Fetches the first token pair with HTTP Basic authentication. It passes contentJson false
        /// so that getRequest does not re-enter authenticationCheck.
        /// </summary>
        RGetToken getToken(string userName, string userPass)
        {
            HttpWebRequest r = getRequest("gettoken", false);

            // Basic scheme: "login:password" is encoded with the system default code page,
            // converted to UTF-8 bytes and Base64-encoded. For ASCII credentials this is the same
            // as encoding them as UTF-8 directly.
            r.Headers.Add(HDR_AUTHORIZATION, $"Basic {Convert.ToBase64String(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(userName + ":" + userPass)))}");
            // The POST carries no body, so the length is set to zero explicitly before GetResponse
            // is called.
            r.ContentLength = 0;
            return getResponse<RGetToken>(r.GetResponse(), false);
        }
        // обработать запрос и получить одиночный объект
        RESPONSE sendRequest<RESPONSE>(string urlSuffix, object o, bool contentJson = true)
        {
            // Sends one request object and returns the parsed reply. JSON bodies are serialized
            // with jsonSettings, and a null object sends an empty POST.
            var r = getRequest(urlSuffix, contentJson);
            // With no object, nothing is written to the request stream; the request is sent as
            // soon as GetResponse is called.
            if (o == null)
                return getResponse<RESPONSE>(r.GetResponse(), contentJson);

            if (contentJson)
            {
                var jreq = JsonConvert.SerializeObject(o, jsonSettings);
                byte[] request = Encoding.UTF8.GetBytes(jreq);
                r.GetRequestStream().Write(request, 0, request.Length);

                return getResponse<RESPONSE>(r.GetResponse(), contentJson);
            }
            else
            {
                // The non-JSON branch replaces the form content type set by getRequest and writes
                // the object as BSON. This path also skips authenticationCheck, because getRequest
                // was called with contentJson false.
                r.ContentType = "application/bson";
                using (BsonWriter writer = new BsonWriter(r.GetRequestStream()))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, o);
                }
                return getResponse<RESPONSE>(r.GetResponse(), contentJson);
            }
        }
        // обработать запрос с объектами запроса и вернуть объект ответа
        RESPONSE sendRequest<RESPONSE>(string urlSuffix, bool isSingleRequest, params RUserApi[] objects)
        {
            // With isSingleRequest true only the first object is sent, unwrapped, as GetUsers
            // does. Otherwise all objects go inside {"Objects":[...]}, as GetDeviceList and
            // GetUser send them.
            var sendBody = isSingleRequest ? objects[0] : (object)new { Objects = objects };
            return sendRequest<RESPONSE>(urlSuffix, sendBody);
        }
        /// <summary>
        /// Ensures a usable token before any JSON request. With no token it logs in. With an
        /// expired one it refreshes. The write lock is released in the finally of whichever branch
        /// runs, so an exception from the network still frees it.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        void authenticationCheck()
        {
            lockTokenOperations.EnterWriteLock();
            if (string.IsNullOrEmpty(currentToken))
                try
                {
                    var tokens = getToken(_userLogin, _userPassword);
                    currentToken = tokens.Token;
                    tokenRefresh = tokens.RefreshToken;
                    tokenValidUntil = DateTime.Now.AddSeconds(60);
                }
                finally
                {
                    lockTokenOperations.ExitWriteLock();
                }
            else
                try
                {
                    // A token that is still within its 60 seconds is reused without any network
                    // call.
                    if (tokenValidUntil <= DateTime.Now)
                        updateToken();
                }
                finally
                {
                    lockTokenOperations.ExitWriteLock();
                }
        }

        /// <summary>
        /// Stamps the request with V5 and passes Tag through unchanged; GetData later reads Tag as
        /// the include-unavailable flag.
        /// </summary>
        RequestData IDataLoader.CreateRequest(int serial, string pass, string lastFileName, int lastFileLength, object Tag) => new RequestData(this.CurrentVersion, serial, pass, lastFileName, lastFileLength) { Tag = Tag };

        /// <summary>
        /// Turns a DDMMYY file name into a local midnight date. For example, "150324" gives day 15,
        /// month 3 and year 2000+24, that is 15 March 2024.
        /// </summary>
        DateTime? parseDMY(string dmy)
        {
            // A null or empty name returns null, which callers treat as "no previous file".
            if (string.IsNullOrEmpty(dmy))
                return default;
            if (dmy.Length != 6)
                throw new InvalidDataException("DMY filename must contain 6 digits, DDMMYY");
            if (!int.TryParse(dmy.Substring(0, 2), out int day) || !int.TryParse(dmy.Substring(2, 2), out int mon) || !int.TryParse(dmy.Substring(4, 2), out int year))
                throw new InvalidDataException("DMY filename must contain 6 digits, DDMMYY");
            // The year is always taken in 2000–2099. A digit pair that is not a valid date, such
            // as month "13", makes the DateTime constructor throw.
            return new DateTime(2000 + year, mon, day, 0, 0, 0, DateTimeKind.Local);
        }

        // опрашиваем устройства на предмет наличия следующих архивных файлов со станции
        public Task<IEnumerable<ResponseDataHeader>> GetDataHeaderAsync(IEnumerable<RequestData> devices)
        {
            // Runs GetDataHeader on a pool task; getData with onlyHeaders true filters the results
            // to ResponseDataHeader.
            return Task.Factory.StartNew(() => getData<ResponseDataHeader>(devices, true));
        }
        /// <summary>
        /// Sends each device ID with the date of its last file and pairs every returned device with
        /// the request it came from.
        /// </summary>
        public IEnumerable<ResponseDataHeader> GetDataHeader(IEnumerable<RequestData> devices)
        {
            // ToDictionary throws if two requests share an ID, so device PelriMex must be unique per
            // call.
            var dict = devices.ToDictionary(p => p.ID);

            // LastRoutesTime is null when lastFileName is empty, and is then dropped from the JSON
            // by jsonSettings.
            var body = new
            {
                Objects = dict.Values.Select(p => new { ID = p.ID, LastRoutesTime = parseDMY(p.lastFileName) }).ToArray()
            };
            var resp = sendRequest<RGetDataResult>("data/getdatainfo", body);

            // The HTTP call has already completed, but this query is deferred: ResponseData
            // objects are rebuilt each time the result is enumerated. Devices in the reply whose
            // ID was not requested are dropped.
            return from devData in resp.Devices
                let rq = dict.TryGetValue(devData.ID, out var reqData) ? reqData : null
                where rq != null
                let response = new ResponseData(devData, rq)
                select response;
        }

        /// <summary>
        /// Single entry point that chooses between header-only and full data retrieval.
        /// OfType&lt;T&gt; keeps only the results that are of the requested type.
        /// </summary>
        IEnumerable<T> getData<T>(IEnumerable<RequestData> devices, bool onlyHeaders, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
        {
            return onlyHeaders ? GetDataHeader(devices).OfType<T>() : GetData(devices, initResponse, progress, loadRoutes).OfType<T>();
        }

        Task<IEnumerable<ResponseLastPosition>> IDataLoader.GetLastPositionAsync(IEnumerable<RequestLastPosition> devices)
        {
            throw new NotImplementedException();
        }

        IEnumerable<ResponseLastPosition> IDataLoader.GetLastPosition(IEnumerable<RequestLastPosition> devices)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same matching as GetDataHeader, but it sends a filter per device and materializes the
        /// result into an array, so enumerating it again does not rebuild the ResponseData objects.
        /// </summary>
        public IEnumerable<ResponseData> GetData(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse, FileProgressDelegate progress, bool loadRoutes)
        {
            var dict = devices.ToDictionary(p => p.ID);
            var body = new
            {
                Objects = dict.Values.Select(p => new
                {
                    ID = p.ID, Filters = new[] { new
                            {
                                // The date from parseDMY is formatted as yyyy-MM-ddTHH:mm:ssZ from
                                // local midnight; an empty name gives null, which is omitted.
                                // IncludeUnavailable is true only when Tag is a boxed bool true,
                                // and any other Tag, null included, gives false.
                                LastFileName = parseDMY(p.lastFileName) == null ? null : parseDMY(p.lastFileName).Value.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                                         LastFileSize = p.lastFileLength,
                                              IncludeUnavailable = p.Tag is bool tag && tag
                            }
              }
          }).ToArray()
            };
            // The reply is read as RGetDataResult, the same type GetDataHeader uses.
            var resp = sendRequest<RGetDataResult>("data/getdata", body);

            return (from devData in resp.Devices
                                     let rq = dict.TryGetValue(devData.ID, out var reqData) ? reqData : null
                                     where rq != null
                                     let response = new ResponseData(devData, rq)
                                     select response).Where(p => p != null).ToArray();
        }
        // получаем информацию об устройстве из ответа сервера
        public GetDeviceListResult GetDeviceList(string userName)
        {
            // An empty userName falls back to the loader's own login.
            var user = new RUserApi(RObjectType.User, string.IsNullOrEmpty(userName) ? _userLogin : userName, false);
            var resp = sendRequest<RUserApiDevicesResult>("userapi/get/userdevices", false, user);
            // Only the first returned user object is used; a reply with no objects makes First
            // throw.
            var devData = resp.Objects.First();
            // Devices with BillingState false are returned with the sign bit set (ID |
            // int.MinValue), e.g. 5 becomes -2147483643, so callers can tell them from billed
            // ones; billed PelriMex come first.
            return new GetDeviceListResult(0, devData.Devices.Where(p => p.BillingState).Select(p => p.ID).Concat(devData.Devices.Where(p => !p.BillingState).Select(p => p.ID | int.MinValue).ToArray()));
        }

        // получить данные о файлах из облака пользователя
        public GetFileListResult GetFileList(string userName)
        {
            // Asks for one user's cloud file list; UserType 0 is sent as given.
            var body = new { Objects = new[] { new { ObjectName = userName, UserType = 0 } } };
            var resp = sendRequest<RFileResult<RUserFiles>>("files/get/userfilelist", body);
            // An empty reply means the user was not found and is reported as
            // FileNotFoundException.
            if (resp.Objects.Any())
                return new GetFileListResult(resp.Objects[0].Files, resp.Objects[0].ObjectName);
            throw new FileNotFoundException($"User not found: {userName}");
        }
        public GetFileListResult GetFileList(int deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) => throw new NotImplementedException();

        /// <summary>
        /// Lists device files of one kind. Each FileSource value maps to its own endpoint, and the
        /// reply is keyed by device ID.
        /// </summary>
        public Dictionary<int, GetFileListResult> GetFileList(int[] devicePelrimex, FileSource source)
        {
            string requestString;
            switch (source)
            {
                case FileSource.DevFiles: requestString = "files/get/devoutfilelist"; break;
                case FileSource.FromDevFiles: requestString = "files/get/devinfilelist"; break;
                case FileSource.Conf: requestString = "files/get/devconffilelist"; break;
                case FileSource.Messages: requestString = "files/get/devmessagefilelist"; break;
                // Any source outside the four listed, such as FileSource.None, is rejected before
                // any request is made.
                default: throw new NotImplementedException($"{source}: not implemented");
            }
            var body = new { Objects = devicePelrimex.Select(p => new { ID = p }).ToArray() };
            var resp = sendRequest<RFileResult<RDeviceFiles>>(requestString, body);
            // The loader's own login is recorded as the owner of each list. Two reply objects with
            // the same ID would make ToDictionary throw.
            return resp.Objects.ToDictionary(p => p.ID, p => new GetFileListResult(p.Files, UserLogin, p.ID, source));
        }
        public Dictionary<string, GetFileListResult> GetFileList(params string[] users)
        {
            // Duplicates are removed so that each name is requested once. The returned dictionary
            // is keyed by the ObjectName the server sends back.
            users = users.Distinct().ToArray();
            var body = new { Objects = users.Select(p => new { ObjectName = p, UserType = 0 }).ToArray() };
            var resp = sendRequest<RFileResult<RUserFiles>>("files/get/userfilelist", body);
            return resp.Objects.ToDictionary(p => p.ObjectName, p => new GetFileListResult(p.Files, p.ObjectName));
        }

        /// <summary>
        /// Получить список фотографий, удовлетворяющих условиям, с сервера (или кэша), сгруппированный по устройствам
        /// </summary>
        /// <param name="devicePelrimex">Список идентификаторов устройств</param>
        /// <param name="source">Тип таблицы файлов</param>
        /// <param name="PhotoListFrom">Начальное время выборки</param>
        /// <param name="PhotoListTo">Конечное время выборки (включительно)</param>
        public Dictionary<int, GetFileListResult> GetFileList(int[] devicePelrimex, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo)
        {
            // Requests photo lists from server storage for each device. A null bound is omitted
            // from the JSON by jsonSettings, so the server receives no limit on that side.
            var body = new
            {
                Objects = devicePelrimex.Select(p => new { ID = p, Storage = "server" }).ToArray(),
                ListFrom = PhotoListFrom?.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                ListTo = PhotoListTo?.ToString("yyyy-MM-ddTHH:mm:ssZ")
            };
            var resp = sendRequest<RPhotoResult>("files/get/devshotlist", body);
            // Photos are grouped per returned device ID, with the loader's login as owner.
            return resp.Objects.ToDictionary(p => p.ID, p => new GetFileListResult(p.Photos, UserLogin, p.ID));
        }
        /// <summary>
        /// Downloads one user file, or part of it, by Offset and Length in a single request;
        /// progressDelegate is not called.
        /// </summary>
        public byte[] GetFile(ResponseFileItem item, FileProgressDelegate progressDelegate)
        {
            var body = new
            {
                Objects = new[] { new
                {
                    ObjectName = item.User,
                    UserType = 0,
                                                  Files = new[] { new
                        {
                            Name = item.FileName,
                            Offset = item.Offset,
                            Length = item.Length
                        }}
                            } }
            };
            var resp = sendRequest<RFileResult<RUserFiles>>("files/get/userfile", body);
            // The two failure cases are kept apart: no user object means an unknown user, and a
            // user object with no files means an unknown file.
            if (!resp.Objects.Any())
                throw new FileNotFoundException($"User not found: {item.User}");
            var user = resp.Objects[0];
            if (user.Files == null || user.Files.Length == 0)
                throw new FileNotFoundException($"File not found: {item.FileName}");
            // Only the first returned file is read, because exactly one was requested.
            return user.Files[0].Content;
        }

        /// <summary>
        /// Загрузить файл для пользователя
        /// </summary>
        /// <param name="userName">Имя пользователя</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="length">Длина</param>
        public byte[] GetFile(string userName, string fileName, int length, FileProgressDelegate progressDelegate)
        {
            // Wraps the arguments in a ResponseFileItem; Offset keeps whatever value that type
            // gives by default.
            return GetFile(new ResponseFileItem(userName, fileName) { Length = length }, progressDelegate);
        }

        /// <summary>
        /// Получить файл устройства
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства</param>
        /// <param name="fileName">Имя файла</param>
        /// <param name="length">Длина файла для чтения. 0 - весь файл</param>
        /// <param name="progressDelegate">Делегат обработки прогресса загрузки</param>
        /// <returns>Массив бинарных данных</returns>
        public byte[] GetFile(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate) => throw new NotImplementedException();

        /// <summary>
        /// Получить файлы из облака пользователя
        /// </summary>
        /// <param name="items">Список файлов</param>
        /// <returns>Список бинарных данных необходимых файлов</returns>
        GetFileItem[] getFilesUser(ResponseFileItem[] items)
        {
            // An empty batch returns an empty array without any network call.
            if (!items.Any())
                return new GetFileItem[0];
            // Files are grouped per user so that each user appears once in the request. The
            // UserType of a user's first item is sent for the whole group.
            var groupedItems = items.GroupBy(p => p.User).ToDictionary(p => p.Key, p => p.ToArray());
            var body = new
            {
                Objects = groupedItems.Select(p => new
                {
                    ObjectName = p.Key,
                    p.Value.First().UserType,
                    Files = p.Value.Select(f => new
                    {
                        Name = f.FileName,
                        Offset = f.Offset,
                        Length = f.Length
                    })
                })
            };
            var resp = sendRequest<RFileResult<RUserFiles>>("files/get/userfile", body);
            // Each returned file is matched to a request by exact FileName and Hash; if several
            // requests match, the first one wins. Files with no matching request are dropped.
            return (from o in resp.Objects
                    from fileObject in o.Files
                    let reqFrom = items.FirstOrDefault(p => p.FileName == fileObject.FileName && p.Hash == fileObject.Hash)
                    where reqFrom != null
                    select new GetFileItem(fileObject, reqFrom, o.ObjectName)).Where(p => p != null).ToArray();
        }

        /// <summary>
        /// Получить файлы из таблицы устройств, конфигурационные или сообщений
        /// </summary>
        /// <param name="items">Список файлов</param>
        /// <returns>Список бинарных данных необходимых файлов</returns>
        GetFileItem[] getFilesDevice(ResponseFileItem[] items)
        {
            // Expects all items to share one Source, since only the first item's Source picks the
            // endpoint. GetFile(ResponseFileItem[]) calls it with one source at a time, which
            // keeps that true.
            if (!items.Any())
                return new GetFileItem[0];
            string requestString;
            // Same source-to-endpoint mapping as the list query, using the single-file endpoints.
            switch (items.First().Source)
            {
                case FileSource.DevFiles: requestString = "files/get/devoutfile"; break;
                case FileSource.FromDevFiles: requestString = "files/get/devinfile"; break;
                case FileSource.Conf: requestString = "files/get/devconffile"; break;
                case FileSource.Messages: requestString = "files/get/devmessagefile"; break;
                default: throw new NotImplementedException($"{items.First().Source}: not implemented");
            }
            var body = new
            {
                Objects = items.GroupBy(p => p.DeviceID).Select(p => new
                {
                    ID = p.Key,
                    Files = p.Select(f => new
                    {
                        Name = f.FileName,
                        Offset = f.Offset,
                        Length = f.Length
                    })
                }).ToArray()
            };
            var resp = sendRequest<RFileResult<RDeviceFiles>>(requestString, body);
            // Returned files are matched by device ID and by file name compared case-insensitively
            // in the invariant culture. Unmatched files are dropped, and the owner is set to the
            // loader's login.
            return (from o in resp.Objects
                    from fileObject in o.Files
                    let reqFrom = items.FirstOrDefault(p => p.DeviceID == o.ID && string.Compare(p.FileName, fileObject.FileName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    where reqFrom != null
                    select new GetFileItem(fileObject, reqFrom,UserLogin)).Where(p => p != null).ToArray();
        }
        /// <summary>
        ///  Получить файлы по указанному имени и типу
        /// </summary>
        /// <param name="items">Массив типизированных файлов для скачивания</param>
        /// <returns>Перечисление структур, содержащие файлы в бинарном виде</returns>
        public IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate)
        {
            // Splits the items by Source and runs up to five requests one after another, all
            // before returning, since each call builds an array. Results come in this order: user
            // files, FromDevFiles, DevFiles, Messages, Conf. A group with no items costs no
            // request, and items with any other Source are left out.
            return getFilesUser(items.Where(p => p.Source == FileSource.None).ToArray())
                .Concat(getFilesDevice(items.Where(p => p.Source == FileSource.FromDevFiles).ToArray()))
                .Concat(getFilesDevice(items.Where(p => p.Source == FileSource.DevFiles).ToArray()))
                .Concat(getFilesDevice(items.Where(p => p.Source == FileSource.Messages).ToArray()))
                .Concat(getFilesDevice(items.Where(p => p.Source == FileSource.Conf).ToArray()));
        }

        /// <summary>
        /// Uploads the not-yet-sent part of one request in blocks of at most maxBlock bytes and
        /// updates Sent and Rest on the request object. It returns the result for the last accepted
        /// block, or null when the caller cancels before the first block or the server rejects a
        /// block.
        /// </summary>
        ResponsePutFile sendSplitted(RequestPutFile req, int maxBlock, FileGetPutDelegate progressDelegate)
        {
            // The first progress call reports 0 of Length with no result yet; returning false
            // stops the upload before anything is sent.
            if (progressDelegate != null)
                if (!progressDelegate(req, null, 0, req.Length))
                    return null;
            // Counts the blocks left, rounding up. For example, Length 10000, Sent 0 and maxBlock
            // 4096 give 2 full blocks plus 1 for the remaining 1808 bytes, so 3 parts.
            int parts = maxBlock > 0 ? (req.Length - req.Sent) / maxBlock + (((req.Length - req.Sent) % maxBlock) > 0 ? 1 : 0) : 0;
            var tmp = new byte[maxBlock];
            ResponsePutFile result = null;
            while (req.Rest > 0)
            {
                // разбиваем на блоки размером не более maxBlock байт
                var rest = req.Length - req.Sent;
                var blockLen = rest > maxBlock ? maxBlock : rest;
                // The buffer is reused while blocks keep the full size and reallocated only for a
                // shorter final block, so each block is sent with exactly blockLen bytes.
                if (tmp.Length != blockLen)
                    tmp = new byte[blockLen];
                // Data is read starting at the request's own Offset plus what has been sent so
                // far, so a slice of a larger buffer can be uploaded.
                Array.Copy(req.Data, req.Offset + req.Sent, tmp, 0, blockLen);
                // Each block is sent as a separate request to files/add/userfile carrying its byte
                // offset. Complete is true only on the last block, when the counter has reached 1,
                // and Content is serialized by Newtonsoft as a Base64 string.
                var body = new
                {
                    Objects = new[] { new
                            {
                                ObjectName= req.User,
                         UserType  = req.UserType,
                         Files = new[] {new
                                {
                                    Name = req.FileName,
                                Offset = req.Sent,
                                Length = blockLen,
                                Content = tmp,
                                Complete = (parts == 1)
                        } } } }
                };
                // отправляем запрос на сервер
                var resp = sendRequest<RFileResult<RUserFiles>>("files/add/userfile", body);
                // A missing or empty reply, or any result other than NoError, ends the upload with
                // null; blocks already sent stay on the server.
                if (resp.Objects != null && resp.Objects.Any())
                {
                    var respItem = resp.Objects.First();
                    if (respItem.Result.ToServerFlags() != ServerFlags.NoError)
                        return null;
                }
                else
                    return null;
                // The result records the Offset of the block just accepted, taken before Sent
                // advances.
                result = new ResponsePutFile(req.FileName) { Length = req.Length, Offset = req.Sent, Result = resp.Objects.First().Result.ToServerFlags(), User = req.User, UserType = req.UserType };
                // получаем данные необходимые для следующей итерации
                req.Sent += blockLen;
                req.Rest -= blockLen;

                // Returning false from progress stops after the current block and returns its
                // result.
                if (progressDelegate != null && !progressDelegate(req, result, req.Sent, req.Length))
                    break;
                parts--;
            }
            return result;
        }

        /// <summary>
        /// This is an iterator: nothing is uploaded until the result is enumerated, and files go up
        /// one at a time as the caller advances. The request objects are modified in place.
        /// </summary>
        IEnumerable<ResponsePutFile> IDataLoader.PutFile(RequestPutFile[] files, FileGetPutDelegate progressDelegate)
        {
            // заполнение необходимых полей
            foreach (var p in files)
            {
                // A negative Length means "up to the end of Data"; Offset is then subtracted. For
                // example, 1000 bytes of Data with Offset 200 give Length 800, and Sent restarts
                // from 0.
                p.Length = p.Rest = (p.Length < 0 ? p.Data.Length : p.Length) - p.Offset;
                p.Sent = 0;
                p.Rest = p.Length;
            }
            foreach (var req in files)
            {
                // SplitTo above zero sets the block size. Otherwise the whole remaining length
                // goes as one block, which makes parts equal 1 and marks that block Complete.
                if (req.SplitTo > 0)
                {
                    var response = sendSplitted(req, req.SplitTo, progressDelegate);
                    yield return response;
                }
                else
                {
                    // A null element in the sequence means the upload was cancelled or rejected.
                    yield return sendSplitted(req, req.Length, progressDelegate);
                }
            }
        }
        // удаление файлов
        public IEnumerable<ResponseDeleteFile> DeleteFile(RequestDeleteFile[] files)
        {
            // Groups the names per user so each user appears once in the request, and takes the
            // UserType from that user's first item.
            var groupedItems = files.GroupBy(p => p.User).ToDictionary(p => p.Key, p => p.ToArray());
            var body = new
            {
                Objects = groupedItems.Select(p => new
                {
                    ObjectName = p.Key,
                    p.Value.First().UserType,
                    Files = p.Value.Select(f => new
                    {
                        Name = f.FileName
                    })
                })
            };
            // This is an iterator: the delete request is sent on the first enumeration and sent
            // again each time the result is enumerated anew.
            var resp = sendRequest<RFileResult<RUserFiles>>("files/delete/userfile", body);
            foreach (var userObjects in resp.Objects)
                foreach (var fileObject in userObjects.Files)
                {
                    // Returned files are matched to requests by FileName only, across all users;
                    // each match yields one ResponsePutFile carrying just the name.
                    var reqFrom = files.FirstOrDefault(p => p.FileName == fileObject.FileName);
                    if (reqFrom != null)
                        yield return new ResponsePutFile(fileObject.FileName);
                }
        }
        /// <summary>
        /// Builds one delete request per name for the given user.
        /// </summary>
        public IEnumerable<ResponseDeleteFile> DeleteFile(string userName, string[] files) => DeleteFile(files.Select(p => new RequestDeleteFile(userName, p)).ToArray());

        public IEnumerable<ResponseDeleteFile> DeleteFile(int deviceId, FileSource source, string[] files) => DeleteFile(files.Select(p => new RequestDeleteFile(deviceId, p, source)).ToArray());

        /// <summary>
        /// Получить список пользователей текущего хоста
        /// </summary>
        /// <returns>Список пользователей</returns>
        public IEnumerable<string> GetUsers()
        {
            // Sent unwrapped, as a single object, because isSingleRequest is true below.
            var req = new RUserApi(null, null, true);
            var resp = sendRequest<RObjectResult>("userapi/get/userlist", true, req);
            // Only entries whose type is User are kept; any other object types in the list are
            // skipped.
            return resp.Objects.Where(p => p.Type == RObjectType.User).Select(p => p.Name).ToArray();
        }

        /// <summary>
        /// Получить информацию заданных пользователях на сервере
        /// </summary>
        /// <param name="users">Список пользователей, по которым требуется информация</param>
        public IEnumerable<ResponseUser> GetUser(params string[] users)
        {
            // Names are deduplicated before sending. The same body then goes to three endpoints in
            // turn (user data, rights, devices), and each reply is keyed by ObjectName.
            var sendBody = users.Distinct().Select(p => new RUserApi(RObjectType.User, p, true)).ToArray();

            // вначале получаем описание пользователей
            var respUsers = sendRequest<RUsersResult>("userapi/get/user", false, sendBody).Objects.ToDictionary(p => p.ObjectName);
            // затем получаем права пользователей
            var respRights = sendRequest<RRightResult>("userapi/get/rights", false, sendBody).Objects.ToDictionary(p => p.ObjectName);
            // получаем список привязанных устройств на аккаунты
            var respDevices = sendRequest<RUserApiDevicesResult>("userapi/get/userdevices", false, sendBody).Objects.ToDictionary(p => p.ObjectName);
            // в результате собираем все полученные ответы в перечисление заполненных структур пользователей
            ResponseUser[] result = (from p in users
                                     let ru = respUsers.TryGetValue(p, out var user) ? user : null
                                     let rr = respRights.TryGetValue(p, out var right) ? right : null
                                     let rd = respDevices.TryGetValue(p, out var devices) ? devices : null
                                     select ru == null || rr == null || rd == null ? new ResponseUser { ResponseFlags = ServerFlags.UserNotFound, Login = p } :
                                       new ResponseUser
                                       {
                                           Login = p,
                                           ActiveFrom = RightMap.Fix(ru.ValidFrom)?.UtcDateTime,
                                           ActiveTo = RightMap.Fix(ru.ValidTo)?.UtcDateTime,
                                           Rights = rr.Rights.Where(u => u.State).Aggregate((UserRights)0, (acc, item) =>
                                            acc | (RightMap.V5_To_V4.TryGetValue(item.Type, out var right)? right: 0)),
                                           Serials = rd.Devices.Where(u => u.BillingState).Select(u => u.ID).Concat(rd.Devices.Where(u => !u.BillingState).Select(u => u.ID | int.MinValue)).ToArray(),
                                           WeekSchedule = ResponseUser.scheduleFromByteArray(ru.Schedule.Select(u => u == '1' ? (byte)1 : (byte)0).ToArray())
                                       }).ToArray();
            // The result follows the original users array, so a duplicated name appears twice. A
            // user missing from any of the three replies gets only Login and UserNotFound. Rights
            // ORs the V4 flag for each enabled V5 right, and unmapped types add 0. Serials uses
            // the same sign-bit marking as GetDeviceList, and each Schedule character '1' becomes
            // 1 while any other becomes 0.
            return result;
        }

        /// <summary>
        /// Обновить информацию о пользователе
        /// </summary>
        /// <param name="users">Список обновляемых пользователей</param>
        /// <returns>Успешность выполнения обновлений</returns>
        public Dictionary<string, bool> UpdateUser(params ResponseUser[] users) => throw new NotImplementedException();

        /// <summary>
        /// Добавить новых пользователей на сервер
        /// </summary>
        /// <param name="users">Список для добавляемых пользователей</param>
        /// <returns>Успешность выполнения операции</returns>
        public Dictionary<string, bool> AddUser(params ResponseUser[] users) => throw new NotImplementedException();

        /// <summary>
        /// Удалить пользователей с сервера
        /// </summary>
        /// <param name="users">Список удаляемых пользователей</param>
        /// <returns>Успешность удаления</returns>
        public Dictionary<string, bool> DeleteUser(params string[] users) => throw new NotImplementedException();

        /// <summary>
        /// Built locally without a request: login, host, port, the current UTC time, and the
        /// password bytes produced by StringHelpers.hashGetBytes.
        /// </summary>
        ServerInfo IDataLoader.GetServerInfo() => new ServerInfo { Login = UserLogin, PassHash = StringHelpers.hashGetBytes(UserPassword), Created = DateTime.UtcNow, Host = Host, Port = Port };
        public Version GetServerVersion() { return Version.Parse("0.0.0.0"); }

        public PhotoRequestResult PhotoRequestCreate(int deviceId, DateTime UTCFrom, DateTime UTCTo, CameraType cameraType) => throw new NotImplementedException();
        public PhotoRequestResult PhotoRequestChange(PhotoRequestResult r, PhotoRequestType status) => throw new NotImplementedException();
        public Task<PhotoRequestResult> PhotoRequestChangeAsync(PhotoRequestResult r, PhotoRequestType status) =>
            Task.Factory.StartNew(() => PhotoRequestChange(r, status), TaskCreationOptions.LongRunning);
        public PhotoRequestResult PhotoMake(int deviceId, int cameraId, CameraType cameraType) => throw new NotImplementedException();

        public void SetRouteStatus(int deviceId, int Status) => throw new NotImplementedException();
        public void SetRouteStatusAsync(int deviceId, int Status) => throw new NotImplementedException();

        public Dictionary<string, UserAttributeValue> GetAttrList(string userName) => throw new NotImplementedException();

        public Dictionary<string, UserAttributeValue> GetAttrValues(string userName, params string[] attrNames) => throw new NotImplementedException();

        public string[] SetAttrValues(string userName, Dictionary<string, string> attrValues) => throw new NotImplementedException();

        public string[] DeleteAttrs(string userName, params string[] attrNames) => throw new NotImplementedException();

        /// <summary>
        /// Requests a single device and returns its ResponseData, or null when the server returned
        /// nothing matching it. LongRunning hints the scheduler to use a dedicated thread.
        /// </summary>
        public Task<ResponseData> GetDataAsync(RequestData request, FileProgressDelegate progress) => Task.Factory.StartNew(() => GetData(new[] { request }, null, progress, false).FirstOrDefault(), TaskCreationOptions.LongRunning);

        public Task<ResponseData> GetDataAsync(int serial, string pass, string lastFileName, int lastFileLength, FileProgressDelegate progress) => throw new NotImplementedException();
        /// <summary>
        /// Exceptions from the synchronous methods, including the network and parsing errors above,
        /// surface through the returned Task, which ends faulted.
        /// </summary>
        public Task<IEnumerable<ResponseData>> GetDataAsync(IEnumerable<RequestData> devices, FileTotalInfoDelegate initResponse, FileProgressDelegate progress, bool loadRoutes) => Task.Factory.StartNew(() => GetData(devices, initResponse, progress, loadRoutes), TaskCreationOptions.LongRunning);
        public Task<GetDeviceListResult> GetDeviceListAsync(string userName) => Task.Factory.StartNew(() => GetDeviceList(userName), TaskCreationOptions.LongRunning);
        public Task<GetFileListResult> GetFileListAsync(string userName) => Task.Factory.StartNew(() => GetFileList(userName), TaskCreationOptions.LongRunning);
        public Task<GetFileListResult> GetFileListAsync(int deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) => Task.Factory.StartNew(() => GetFileList(deviceId, source, PhotoListFrom, PhotoListTo), TaskCreationOptions.LongRunning);
        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] devicePelrimex, FileSource source) => Task.Factory.StartNew(() => GetFileList(devicePelrimex, source), TaskCreationOptions.LongRunning);
        public Task<Dictionary<int, GetFileListResult>> GetFileListAsync(int[] deviceId, FileSource source, DateTime? PhotoListFrom, DateTime? PhotoListTo) => Task.Factory.StartNew(() => GetFileList(deviceId, source, PhotoListFrom, PhotoListTo), TaskCreationOptions.LongRunning);
        public Task<Dictionary<string, GetFileListResult>> GetFileListAsync(params string[] users) => Task.Factory.StartNew(() => GetFileList(users), TaskCreationOptions.LongRunning);
        public Task<byte[]> GetFileAsync(ResponseFileItem item, FileProgressDelegate progressDelegate) => Task.Factory.StartNew(() => GetFile(item, progressDelegate), TaskCreationOptions.LongRunning);
        public Task<byte[]> GetFileAsync(string userName, string fileName, int length, FileProgressDelegate progressDelegate) => Task.Factory.StartNew(() => GetFile(userName, fileName, length, progressDelegate), TaskCreationOptions.LongRunning);
        public Task<IEnumerable<GetFileItem>> GetFileAsync(ResponseFileItem[] items, FileProgressDelegate progressDelegate) => Task.Factory.StartNew(() => GetFile(items, progressDelegate), TaskCreationOptions.LongRunning);
        public Task<byte[]> GetFileAsync(int deviceId, string fileName, FileSource source, int length, FileProgressDelegate progressDelegate) => Task.Factory.StartNew(() => GetFile(deviceId, fileName, source, length, progressDelegate), TaskCreationOptions.LongRunning);
        /// <summary>
        /// The task only produces PutFile's lazy sequence, so the uploads run on whichever thread
        /// enumerates the result, not inside the task.
        /// </summary>
        public Task<IEnumerable<ResponsePutFile>> PutFileAsync(RequestPutFile[] files, FileGetPutDelegate progressDelegate) => Task.Factory.StartNew(() => ((IDataLoader)this).PutFile(files, progressDelegate), TaskCreationOptions.LongRunning);
        /// <summary>
        /// As with PutFileAsync, the delete request is sent when the returned sequence is
        /// enumerated.
        /// </summary>
        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(RequestDeleteFile[] files) => Task.Factory.StartNew(() => DeleteFile(files), TaskCreationOptions.LongRunning);
        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(string userName, string[] files) => Task.Factory.StartNew(() => DeleteFile(userName, files), TaskCreationOptions.LongRunning);
        public Task<IEnumerable<ResponseDeleteFile>> DeleteFileAsync(int deviceId, FileSource source, string[] files) => Task.Factory.StartNew(() => DeleteFile(deviceId, source, files), TaskCreationOptions.LongRunning);
        /// <summary>
        /// The token only prevents the task from starting if it is cancelled first; it is not
        /// passed on to GetUsers once the request is under way.
        /// </summary>
        public Task<IEnumerable<string>> GetUsersAsync(CancellationToken ct) => Task.Factory.StartNew((t) => GetUsers(), TaskCreationOptions.LongRunning, ct);
        public Task<IEnumerable<ResponseUser>> GetUserAsync(params string[] users) => Task.Factory.StartNew(() => GetUser(users), TaskCreationOptions.LongRunning);
        public Task<Version> GetServerVersionAsync() => Task.Factory.StartNew(GetServerVersion, TaskCreationOptions.LongRunning);

        public Task<PhotoRequestResult> PhotoMakeAsync(int deviceId, int cameraId, CameraType cameraType) => Task.Factory.StartNew(() => PhotoMake(deviceId, cameraId, cameraType), TaskCreationOptions.LongRunning);

        public Task<Dictionary<string, UserAttributeValue>> GetAttrListAsync(string userName) => Task.Factory.StartNew(() => GetAttrList(userName), TaskCreationOptions.LongRunning);
        public Task<Dictionary<string, UserAttributeValue>> GetAttrValuesAsync(string userName, params string[] attrNames) => Task.Factory.StartNew(() => GetAttrValues(userName, attrNames), TaskCreationOptions.LongRunning);
        Task<string[]> IDataLoader.SetAttrValuesAsync(string userName, Dictionary<string, string> attrValues) => Task.Factory.StartNew(() => SetAttrValues(userName, attrValues), TaskCreationOptions.LongRunning);
        public Task<string[]> DeleteAttrsAsync(string userName, params string[] attrNames) => Task.Factory.StartNew(() => DeleteAttrs(userName, attrNames), TaskCreationOptions.LongRunning);

        public event OnDataArrived OnDataArrived;
    }
}
