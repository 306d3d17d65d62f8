using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using Socks;

namespace DataLoader
{
    /// <summary>
    /// Protocol version 4 loader: the user's login and password go with every request. The wire
    /// exchange is the version 4 client of ServerProtocol (ServerV4), made anew for each call so it
    /// takes the proxy and timeout set on this loader.
    /// </summary>
    sealed class DataLoader4 : DataLoaderBase
    {
        readonly string userName;
        readonly string userPass;

        public override bool AuthenticationSupported { get { return true; } }

        /// <summary>
        /// The request carries the password text either way, a hash as its hex text.
        /// </summary>
        internal DataLoader4(string host, int port, string userName, string userPass, bool isUserPassHashString = false)
            : base(host, port)
        {
            CurrentVersion = ServerVersion.V4;
            this.userName = userName;
            this.userPass = userPass;
        }

        internal DataLoader4(string host, int port, string userName, byte[] userPass)
            : this(host, port, userName, BitConverter.ToString(userPass ?? new byte[0]).Replace("-", ""), true)
        {
        }

        public override string ToString()
        {
            return string.Format("{0}:{1}/V4", ServerHost, ServerPort);
        }

        protected override Tuple<string, string> getLoginPass() { return Tuple.Create(userName, userPass); }

        ServerProtocol.Universal.IDataLoader client()
        {
            var timeout = ((IDataLoader)this).ConnectionTimeout;
            return new ServerV4 { Address = new NetServerAddress(ServerHost, ServerPort) }
                .CreateDataLoader(ProxyClient, new BasicUserCredentials(userName, userPass, false), timeout == 0 ? 30 * 1000 : timeout);
        }

        /// <summary>
        /// Each device is read from its last file to the server's last one; a device the server
        /// gives nothing for comes back failed, as in version 3.
        /// </summary>
        public override IEnumerable<T> GetData<T>(IEnumerable<RequestData> devices, bool onlyHeaders, FileTotalInfoDelegate initResponse = null, FileProgressDelegate progress = null, bool loadRoutes = false)
        {
            var deviceDict = devices.ToDictionary(p => p.ID, p => p);
            var requests = deviceDict.Values.Select(p => new DeviceFilesToEndRequest(p.ID, p.Pass,
                string.IsNullOrEmpty(p.lastFileName) ? null
                    : new LastFileState(DateTime.ParseExact(p.lastFileName, "ddMMyy", CultureInfo.InvariantCulture), (int)p.lastFileLength)));

            var files = client().GetFilesToEnd(onlyHeaders ? RequestType.HeaderOnly : RequestType.HeaderWithData,
                loadRoutes ? RequestFileType.Route : RequestFileType.Bin, requests, null).SelectMany(p => p).ToList();

            if (initResponse != null)
                initResponse(files.GroupBy(p => p.DeviceSerialNumber).ToDictionary(p => p.Key, p => p.Sum(f => Math.Max(f.SizeOnServer - f.SizeOnClient, 0))));

            foreach (var file in files)
            {
                var request = deviceDict[file.DeviceSerialNumber];
                T r = new T
                {
                    ID = file.DeviceSerialNumber,
                    Pass = request.Pass,
                    FileName = file.Date.ToString("ddMMyy"),
                    ClientFileLength = file.SizeOnClient,
                    ServerFileLength = file.SizeOnServer,
                    FromRequest = request,
                    Tag = request.Tag,
                };
                if (!onlyHeaders)
                {
                    var data = file.BinaryData ?? new byte[0];
                    if (progress != null && !progress(r.FileName, r.ID, data.Length, data.Length, r.Tag))
                        break;
                    ((ResponseData)(object)r).Data = data;
                }
                yield return r;
                if (r is ResponseData)
                    InvokeDataArrived((ResponseData)(object)r);
            }

            var answered = new HashSet<int>(files.Select(p => p.DeviceSerialNumber));
            foreach (T remainDevice in deviceDict.Where(p => !answered.Contains(p.Key)).Select(p => p.Value.Failed<T>()))
            {
                yield return remainDevice;
                if (remainDevice is ResponseData)
                    InvokeDataArrived((ResponseData)(object)remainDevice);
            }
        }

        /// <summary>The devices the server gives the user.</summary>
        public override GetDeviceListResult GetDeviceList(string userName)
        {
            return new GetDeviceListResult(0, client().GetDevices(null).SelectMany(p => p).Select(p => p.SerialNumber));
        }

        public override Version GetServerVersion() { return client().GetServerVersion(null); }

        public override void SetRouteStatus(int deviceId, int Status) { client().SetRouteStatus(deviceId, Status, null, null); }

        /// <summary>
        /// A version 4 server has no user list request (069's UserManagerV4): the list is the signed-in user, once the
        /// server gives its permissions (a refused login throws).
        /// </summary>
        public override IEnumerable<string> GetUsers()
        {
            client().GetUserManager().GetRights();
            return new[] { userName };
        }

        /// <summary>One user's common files (the updater's, the informer's and the sync's request; no user: the signed-in one).</summary>
        public override GetFileListResult GetFileList(string user) { user = user ?? userName; return GetFileList(new[] { user })[user]; }

        /// <summary>Each user's common files as the server lists them (069's file manager, the user's "filelist").</summary>
        public override Dictionary<string, GetFileListResult> GetFileList(params string[] users)
        {
            var manager = client().GetFileManager();
            return users.Distinct().ToDictionary(u => u, u => new GetFileListResult(manager.GetUserFileList(new MivotixObject(u, ObjectType.User))
                .Select(f => new RUserFile { FileName = f.Name, Length = f.Size, Hash = f.Hash, DT = new DateTimeOffset(f.ModificationDateTime, TimeSpan.Zero), InheritedName = f.Parent?.Name })
                .ToArray(), u));
        }

        /// <summary>The named common files of each item's user, with their content.</summary>
        public override IEnumerable<GetFileItem> GetFile(ResponseFileItem[] items, FileProgressDelegate progressDelegate = null)
        {
            var manager = client().GetFileManager();
            return items.GroupBy(p => p.User).SelectMany(g => manager.GetUserFiles(new MivotixObject(g.Key, ObjectType.User), g.Select(p => p.FileName).ToArray())
                .Select(f => new GetFileItem(new RUserFile { FileName = f.Name, Length = f.Size, Content = f.Content, InheritedName = f.Parent?.Name },
                    g.First(p => p.FileName == f.Name), g.Key))).ToList();
        }

        /// <summary>Each file's data (the whole file) into its user's common files, a device's into the device's catalog of its source.</summary>
        public override IEnumerable<ResponsePutFile> PutFile(RequestPutFile[] files, FileGetPutDelegate progressDelegate = null)
        {
            var manager = client().GetFileManager();
            foreach (var g in files.Where(p => p.DeviceID == 0).GroupBy(p => p.User))
                manager.AddUserFiles(new MivotixObject(g.Key, ObjectType.User), g.Select(p => new CommonFile(p.FileName, p.Data)).ToList());
            foreach (var g in files.Where(p => p.DeviceID != 0).GroupBy(p => new { p.DeviceID, p.Source }))
                manager.AddDeviceFiles(g.Key.DeviceID, DeviceCatalog(g.Key.Source), g.Select(p => new CommonFile(p.FileName, p.Data)).ToList());
            return files.Select(p => new ResponsePutFile(p)).ToList();
        }

        /// <summary>A device catalog as 069's file manager names it (its GetCatalogType the other way).</summary>
        static CommonFileType DeviceCatalog(FileSource source) => source switch
        {
            FileSource.DevFiles => CommonFileType.DeviceIn,
            FileSource.FromDevFiles => CommonFileType.DeviceOut,
            FileSource.Conf => CommonFileType.DeviceConf,
            FileSource.Messages => CommonFileType.DeviceMessage,
            _ => throw new ArgumentOutOfRangeException(nameof(source), source, null),
        };
    }
}
