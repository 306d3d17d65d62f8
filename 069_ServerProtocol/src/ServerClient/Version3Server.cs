/*
 * Serves device lists and binary files by turning requests into DeviceFileState entries and
 * passing them to an IServerSession built from the address. Each entry holds a serial number, a
 * password, a start filename and a size. Devices come from the password providers and are
 * confirmed with a header-only file request. The two looping file methods ask the session again
 * and again. After each round, a request that reported its last file is rewritten to resume from
 * that file, the other requests are dropped, and the loop stops once a round gives nothing.
 * Replies are matched to requests by walking the request list forward, so they are matched only in
 * request order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using Socks;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version3;
using BillingState = ServerProtocol.BillingState;

namespace ServerClient
{
    partial class Version3Server : ServerWithAddress
    {
        #region CONST
        protected const string DateFormat = "ddMMyy";
        #endregion

        #region PUBLIC STATIC

        /// <summary>
        /// GetDevices uses this as the start date of the header-only request it sends to each
        /// device.
        /// </summary>
        public static readonly DateTime MinDate = new DateTime(2000, 01, 01);

        public static readonly DateTime MaxDate = new DateTime(2099, 12, 31);


        #endregion

        #region PROTEDTED

        /// <summary>
        /// Session that carries every load and route-status call; the public constructors set it
        /// and the protected ones leave it unset.
        /// </summary>
        protected IServerSession client;

        /// <summary>
        /// Sources of serial number and password pairs; GetDevices skips null entries inside the
        /// array.
        /// </summary>
        private readonly IDevicePasswordProvider[] _devicePasswordProviders;
        #endregion

        #region CTOR
        public Version3Server(NetServerAddress address, params IDevicePasswordProvider[] devicePasswordProvider)
        {
            client = CreateATGServer(address);
            // A null array becomes empty so GetDevices can enumerate it without a check; an
            // explicit null passed to the params argument arrives here as null.
            _devicePasswordProviders = devicePasswordProvider ?? new IDevicePasswordProvider[0];
        }


        public Version3Server(NetServerAddress address, IDevicePasswordProvider[] devicePasswordProviders, int serverid)
            : base(serverid)
        {
            // Same set-up as the constructor above, with the server id also passed to the base
            // class.
            client = CreateATGServer(address);
            _devicePasswordProviders = devicePasswordProviders ?? new IDevicePasswordProvider[0];
        }

        protected Version3Server(int serverId) : base(serverId){ }

        protected Version3Server() { }

        #endregion

        #region PUBLIC

        #region Properties
        private IProxyClient _proxyClient;

        public override IProxyClient ProxyClient
        {
            get
            {
                return _proxyClient;
            }

            set
            {
                // The same reference means there is nothing to do; otherwise the value is also
                // handed to the session so both hold the same proxy.
                if (ReferenceEquals(_proxyClient, value))
                {
                    return;
                }
                
                _proxyClient = value;
                client.ProxyClient = _proxyClient;
            }
        }

        public override NetServerAddress Address
        {
            get { return client.ServerAddress; }
        }

        public override ServerType ServerType
        {
            get { return ServerType.Version3; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// No login at server level: success is reported at once, and passwords travel inside each
        /// device request instead.
        /// </summary>
        public override ServerErrorCode Authorization()
        {
            return ServerErrorCode.NoError;
        }

        public override IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent)
        {
            var devices = new Dictionary<int, DeviceV3>();
            // Providers are read in order and the first password seen for a serial number wins;
            // later duplicates and entries with a null or empty password are dropped.
            foreach (var devicePasswords in _devicePasswordProviders)
            {
                if (devicePasswords == null)
                    continue;

                foreach (var deviceInfo in devicePasswords.GetDevices())
                {
                    if (string.IsNullOrEmpty(deviceInfo.Password))
                        continue;

                    if (devices.ContainsKey(deviceInfo.SerialNumber))
                    {
                        continue;
                    }
                    devices.Add(deviceInfo.SerialNumber, new DeviceV3(deviceInfo.SerialNumber, deviceInfo.Password));
                }
            }

            // Cancellation is checked only after collecting, before any request reaches the
            // session.
            resetEvent.ThrowCancelIfSet();

            // Without any usable password the result is an empty outer array, not a batch holding
            // an empty array.
            if (!devices.Any())
                return new Device[0][];

            // One request per device, starting at MinDate with zero counters;
            // RequestType.HeaderOnly below asks only for file headers.
            var requests = devices.Select(
                x => new DeviceFilesRequest(x.Value, new List<FileRequest> {new FileRequest(MinDate, 0, 0)}));

            var files = GetFiles(RequestType.HeaderOnly, RequestFileType.Bin, requests, resetEvent);


            // Every returned header, across all batches, becomes a DeviceV3, and they are returned
            // together as a single batch.
            var retval = files.SelectMany(x => x).Select(x => new DeviceV3(x)).ToArray();

            return new []{ retval};
        }

        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType,
            IEnumerable<DeviceFilesRequest> requests, ManualResetEventSlim resetEvent)
        {
            var reqs = SellerixToV3(requests).ToList();
            var ret = client.LoadFiles(requestType, fileType, reqs, resetEvent);

            // The projection is lazy, so each batch is converted only as the caller enumerates it.
            return ret.Select(ConvertToBinaryFile);
        }

        public override IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, 
            IEnumerable<DeviceFilesToEndRequest> requests, ManualResetEventSlim resetEvent)
        {
            var reqs = SellerixToV3(requests).ToList();
            // Indices of requests to drop after the round. They are pushed in rising order, so
            // enumerating the stack gives falling indices and each RemoveAt leaves the lower ones
            // valid.
            var oldLength = new Stack<int>();

            while (true)
            {
                // Counts every reply in the round, including ones dropped or not yielded; a round
                // with zero replies ends the loop.
                var allBfs = 0;

                var ret = client.LoadFiles(requestType, fileType, reqs, resetEvent);
                int maxIndex = -1;
                foreach (var bfIn in ret.SelectMany(x => x))
                {
                    var currBfs = maxIndex;
                    // Matching walks forward from the last match. Requests passed over got no
                    // reply this round, so they are marked for removal and reported with
                    // BillingState.On. Example: requests A,B,C with replies for B then C mark only
                    // A (index 0).
                    while (reqs[++currBfs].se != bfIn.SerialNumber)
                    {
                        oldLength.Push(currBfs);
                        RaiseBillingStateEvent(new BillingStateEventArgs(Host, reqs[currBfs].se,
                            BillingState.On));
                    }

                    maxIndex = currBfs;
                    allBfs++;

                    var bf = ConvertToBinaryFile(bfIn);

                    // A reply that cannot be converted drops its request.
                    if (bf == null)
                    {
                        oldLength.Push(currBfs);
                        continue;
                    }

                    // True when data was asked for but the converted file has none; such a file is
                    // not yielded, and its request is kept and restarts at the same filename with
                    // size 0.
                    var hasData = requestType == RequestType.HeaderWithData && bf.BinaryData == null;

                    if (!hasData)
                        yield return new[] {bf};

                    // The request is rewritten in place so the next round resumes from this
                    // filename and size.
                    if (bfIn.Flags.HasFlag(AccessFlags.LastFile) || hasData)
                    {
                        //Запишем файл на прослушивание новых тасок
                        var newRequest = new DeviceFileState();
                        newRequest.se = reqs[currBfs].se;
                        newRequest.sf = reqs[currBfs].sf;
                        newRequest.sg = bfIn.Filename;
                        newRequest.sh = hasData ? 0 : bfIn.SizeNew;
                        reqs[currBfs] = newRequest;
                    }
                    else
                    {
                        // A reply that has data and lacks the last-file flag ends polling for this
                        // device.
                        oldLength.Push(currBfs);
                    }
                }
                //Ищем устройства, от которых вообще не пришли ответы

                for (var j = maxIndex + 1; j < reqs.Count; ++j)
                {
                    // Requests after the last matched one got no reply; each is reported with
                    // BillingState.On before the range is removed.
                    RaiseBillingStateEvent(new BillingStateEventArgs(Host, reqs[j].se,
                        BillingState.On));
                }

                //Сносим девайсы, у которых вообще не пришли ответы
                reqs.RemoveRange(maxIndex + 1, reqs.Count - (maxIndex + 1));
                //Удаляем те девайсы, у которых нет изменений в томах
                foreach (var i in oldLength)
                {
                    // Indices come out in falling order. Example: 0 then 2 were pushed, so 2 is
                    // removed first, then 0, and neither removal shifts the other.
                    reqs.RemoveAt(i);
                }

                // Cleared because the same stack is reused in every round.
                oldLength.Clear();

                if (allBfs <= 0)
                    break;
            }
        }


        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType,
            IEnumerable<Device> devices, ManualResetEventSlim resetEvent,
            DateTime dateFrom = default(DateTime), DateTime dateTo = default(DateTime))
        {
            var devices2 = GetFilesRequestsForPeriods(devices, dateFrom, dateTo).ToList();
            return GetFiles(requestType, fileType, devices2,resetEvent);
        }

        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType,
            List<FilesRequestForPeriod> requests, ManualResetEventSlim resetEvent)
        {
            // End date per serial number, used to filter replies; ToDictionary throws on a
            // repeated serial, so each device may appear only once.
            var periods = requests.ToDictionary(x => x.DeviceSerialNumber, x => x.DateTo);
            // Each request starts at its DateFrom, formatted as a date string, with size 0.
            var reqs = SellerixToV3(requests).ToList();

            while (true)
            {
                // Here only yielded files are counted, so a round whose files all fall after their
                // end dates ends the loop.
                var allBfs = 0;

                var ret = client.LoadFiles(requestType, fileType, reqs, resetEvent);
                int maxIndex = -1;

                var updated = new Stack<int>();

                foreach (var bfIn in ret.SelectMany(x => x))
                {
                    var currBfs = maxIndex;
                    // Same forward matching as in GetFilesToEnd, but requests passed over are only
                    // dropped, with no billing event.
                    while (reqs[++currBfs].se != bfIn.SerialNumber)
                    {
                        updated.Push(currBfs);
                    }
                    maxIndex = currBfs;
                    var dateTo = periods[bfIn.SerialNumber];
                    var date = ConvertToDate(bfIn.Filename);
                    var bf = ConvertToBinaryFile(bfIn);

                    // Files inside the period are yielded; a null conversion or a date after
                    // DateTo drops the request. Example: with DateTo on 10 March, a file dated 11
                    // March is not yielded and the device leaves the list.
                    if (bf != null && date <= dateTo)
                    {
                        //Пишем 
                        allBfs++;
                        yield return new[] {bf};

                        // Only a last-file reply keeps the request, rewritten to resume from this
                        // file; continue skips the removal push below.
                        if (bfIn.Flags.HasFlag(AccessFlags.LastFile))
                        {
                            var newReq = new DeviceFileState();
                            newReq.se = reqs[currBfs].se;
                            newReq.sf = reqs[currBfs].sf;
                            newReq.sg = bfIn.Filename;
                            newReq.sh = bfIn.SizeNew;
                            reqs[currBfs] = newReq;
                            continue;
                        }
                    }

                    updated.Push(currBfs);
                }

                // Requests with no reply this round are cut; every index in the stack is at or
                // below maxIndex, so all of them stay valid.
                reqs.RemoveRange(maxIndex + 1, reqs.Count - (maxIndex + 1));
                foreach (var i in updated)
                {
                    reqs.RemoveAt(i);
                }

                if (allBfs <= 0)
                    break;
            }
        }

        public override void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            client.SetRouteStatus(serialnumber,status,password, resetEvent);
        }
        #endregion

        #endregion
        #region PRIVATE
        /// <summary>
        /// One entry per FileRequest, sorted by date within each device, so a device with several
        /// requests appears several times in a row; each entry starts at its request date with size
        /// 0.
        /// </summary>
        private static IEnumerable<DeviceFileState> SellerixToV3(IEnumerable<DeviceFilesRequest> aRequests)
        {
            return aRequests.SelectMany(x => x.FileRequests.OrderBy(y => y.Date).Select(y =>
            {
                return new DeviceFileState()
                {
                    se = x.Device.SerialNumber,
                    sf = x.Device.Password,
                    sg = y.Date.ToString(TasksHelper.DateFormat),
                    sh = 0
                };
            }));
        }

        private static IEnumerable<DeviceFileState> SellerixToV3(IEnumerable<FilesRequestForPeriod> aRequests)
        {
            return aRequests.Select(x =>
            {
                var ret = new DeviceFileState();
                ret.se = x.DeviceSerialNumber;
                ret.sf = x.DevicePassword;
                ret.sg = x.DateFrom.ToString(TasksHelper.DateFormat);
                ret.sh = 0;

                return ret;
            });
        }
        /// <summary>
        /// Resumes from the stored last file state; without one, the start filename is empty and
        /// the size is 0.
        /// </summary>
        private static IEnumerable<DeviceFileState> SellerixToV3(IEnumerable<DeviceFilesToEndRequest> aRequests)
        {
            return aRequests.Select(x =>
            {
                var ret = new DeviceFileState
                {
                    se = x.DeviceSerialNumber,
                    sf = x.DevicePassword,
                    sg = x.LastFileState?.Date.ToString(TasksHelper.DateFormat) ?? "",
                    sh = x.LastFileState?.Size ?? 0
                };

                return ret;
            });
        }
        #endregion
    }
}
