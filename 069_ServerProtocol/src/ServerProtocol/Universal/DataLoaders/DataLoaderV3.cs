/*
 * Fetches device files from a version-3 server by turning caller requests into DataRequest lists
 * for a low-level loader and turning its responses back into BinaryFile results. Devices are known
 * only from the password providers passed in, and GetDevices confirms them by asking the server
 * for one header per device. The two paging methods send the shrinking request list round after
 * round. Each round moves every device's last file name and size forward from the previous
 * response, until a round brings nothing. Each processed response raises a billing event through
 * GetFileFromResponse.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Socks;
using ServerProtocol.AtgParsing;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version3;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class DataLoaderV3 : DataLoaderServerBase
    {
        /// <summary>
        /// Bounds that GetCorrectedDate clamps dates into; CorrectPeriod also uses DateMax when no
        /// end date is given.
        /// </summary>
        public static readonly DateTime DateMin = new DateTime(2000, 1, 1);
        public static readonly DateTime DateMax = new DateTime(2099, 12, 31);

        /// <summary>
        /// Server file names are dates in day, month, two-digit year form, so 1 March 2024 becomes
        /// 010324, and GetDateFromFilename parses it back.
        /// </summary>
        protected const string FilenameFormat = "ddMMyy";

        /// <summary>
        /// Set by each public constructor; the protected constructors leave it to the subclass,
        /// which must assign it before ProxyClient, ServerAddress or any request is used.
        /// </summary>
        protected ILowLevelDataLoader LowLevelDataLoader;

        private readonly IDevicePasswordProvider[] _devicePasswordProviders;

        private IProxyClient _proxyClient;

        #region Data loader implementation

        public override IProxyClient ProxyClient
        {
            get { return _proxyClient; }
            set
            {
                // Setting the same instance again does nothing, so the low-level loader is not
                // touched.
                if (_proxyClient == value)
                {
                    return;
                }
                _proxyClient = value;
                LowLevelDataLoader.ProxyClient = _proxyClient;
            }
        }

        public override NetServerAddress ServerAddress => LowLevelDataLoader.ServerAddress;

        public override ServerType ServerType => ServerType.Version3;

        public DataLoaderV3(NetServerAddress serverAddress, params IDevicePasswordProvider[] devicePasswordProviders)
        {
            LowLevelDataLoader = CreateLowLevelDataLoader(serverAddress);
            // An explicit null array becomes empty, so GetDevices yields no devices instead of
            // failing on it.
            _devicePasswordProviders = devicePasswordProviders ?? new IDevicePasswordProvider[0];
        }

        public DataLoaderV3(NetServerAddress serverAddress, IDevicePasswordProvider[] devicePasswordProviders,
            int timeout) : base(timeout)
        {
            LowLevelDataLoader = CreateLowLevelDataLoader(serverAddress);
            _devicePasswordProviders = devicePasswordProviders ?? new IDevicePasswordProvider[0];
        }

        protected DataLoaderV3(int timeout) : base(timeout)
        {
        }

        protected DataLoaderV3()
        {
        }

        private LowLevelDataLoaderV3 CreateLowLevelDataLoader(NetServerAddress serverAddress)
        {
            // Reads Timeout, which the base constructor has already set by the time this runs;
            // progress from the low-level loader is routed to SetProgress.
            return new LowLevelDataLoaderV3(Timeout, serverAddress) { ProgressDelegate = SetProgress };
        }
        
        public override ServerErrorCode Authorization()
        {
            // This level has no credentials, so no server round trip is made and the result is
            // always success.
            return ServerErrorCode.NoError;
        }

        /// <summary>
        /// Get devices
        /// </summary>
        public override IEnumerable<Device[]> GetDevices(ManualResetEventSlim resetEvent)
        {
            // Keyed by serial number: the first provider to give a non-empty password for a serial
            // wins, later duplicates are ignored, and null providers are skipped.
            var dictionaryDevices = new Dictionary<int, DeviceV3>();
            foreach (var provider in _devicePasswordProviders)
            {
                if (provider == null)
                {
                    continue;
                }
                foreach (var info in provider.GetDevices())
                {
                    if (!string.IsNullOrEmpty(info.Password) && !dictionaryDevices.ContainsKey(info.SerialNumber))
                        dictionaryDevices.Add(info.SerialNumber, new DeviceV3(info.SerialNumber, info.Password));
                }
            }

            // Cancellation is checked once, after all providers are read and before any server
            // call.
            resetEvent.ThrowCancelIfSet();

            // Asks for the header of the earliest file (DateMin, offset 0) of each device; only
            // devices the server answers without error flags come back, mapped to their DeviceV3,
            // all in one batch. With no devices the outer sequence is empty.
            return dictionaryDevices.Any()
                ? new[]
                {
                    GetFiles(RequestType.HeaderOnly, RequestFileType.Bin,
                            dictionaryDevices.Select(
                                info =>
                                    new DeviceFilesRequest(
                                        info.Value,
                                        new List<FileRequest>
                                        {new FileRequest(DateMin, 0, 0)})), resetEvent)
                        .SelectMany(files => files)
                        .Select(file => dictionaryDevices[file.DeviceSerialNumber]).ToArray()
                }
                : new Device[0][];
        }
        
        #region GetFiles

        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType,
            IEnumerable<DeviceFilesRequest> requests, ManualResetEventSlim resetEvent)
        {
            // Materialized once so the low-level loader gets a fixed list.
            var dataRequests = GetDataRequests(requests).ToList();

            var responses = LowLevelDataLoader.GetDataGtd(requestType, fileType, dataRequests, resetEvent);

            // Lazy: each response batch becomes one array, with error responses dropped.
            return responses.Select(
                dataResponses =>
                    dataResponses.Select(GetFileFromResponse).Where(file => file != null).ToArray());
        }

        /// <summary>
        /// PLEASE CALL THIS METHOD IN LONG RUNNING TASK IF YOUR NEED RESPONSE
        /// </summary>
        public override IEnumerable<BinaryFile[]> GetFilesToEnd(RequestType requestType, RequestFileType fileType, IEnumerable<DeviceFilesToEndRequest> requests, ManualResetEventSlim resetEvent)
        {
            var dataRequests = GetDataRequests(requests).ToList();
            // Indices of requests to drop after the round. They are pushed in ascending order and
            // a Stack enumerates last-in first, so removal runs from the highest index down and
            // never shifts an index still waiting.
            var stackRemovingRequests = new Stack<int>();
            int countLoadedFiles;
            do
            {
                countLoadedFiles = 0;

                var indLastLoadedResponse = -1;

                // Relies on responses following the order of dataRequests, possibly with gaps;
                // each response serial must occur at or after the current position in the list.
                var responses = LowLevelDataLoader.GetDataGtd(requestType, fileType, dataRequests, resetEvent);

                foreach (var response in responses.SelectMany(r => r))
                {
                    var ind = indLastLoadedResponse;
                    // Requests passed over before the matching serial got no response this round:
                    // each is dropped and reported with billing On. Example: requests A, B, C with
                    // responses A, C push index 1 for B.
                    for (; dataRequests[++ind].SerialNumber != response.SerialNumber;)
                    {
                        stackRemovingRequests.Push(ind);

                        OnBillingStateReceived(new BillingStateEventArgs(Host, dataRequests[ind].SerialNumber, BillingState.On));
                    }

                    indLastLoadedResponse = ind;

                    // Counts every response, even an error one, so the loop goes on while the
                    // server answers anything.
                    countLoadedFiles++;

                    var responseFile = GetFileFromResponse(response);
                    if (responseFile == null)
                    {
                        stackRemovingRequests.Push(ind);
                        continue;
                    }

                    // Header-with-data that came back without data is not handed to the caller,
                    // and the request is sent again for the same file from size 0.
                    var isClientFileBiggerThanServer =
                        requestType == RequestType.HeaderWithData && responseFile.BinaryData == null;
                    if(!isClientFileBiggerThanServer)
                        yield return new[] { responseFile };

                    // Moves the request to the file just received and its server size, so the next
                    // round continues from there; a response without a next file ends that device.
                    if (response.Flags.HasFlag(ResponseFlags.HasNext) || isClientFileBiggerThanServer)
                        dataRequests[ind] = new DataRequest
                        {
                            SerialNumber = dataRequests[ind].SerialNumber,
                            Password = dataRequests[ind].Password,
                            LastFile = response.Filename,
                            LastFileSize = isClientFileBiggerThanServer ? 0 : response.SizeNew
                        };
                    else
                        stackRemovingRequests.Push(ind);
                }

                // Requests after the last answered one got no response: they are reported with
                // billing On, then cut off below.
                for (var i = indLastLoadedResponse + 1; i < dataRequests.Count; i++)
                    OnBillingStateReceived(new BillingStateEventArgs(Host, dataRequests[i].SerialNumber,
                        BillingState.On));

                // The trailing cut runs before the stack removals, which hold only indices up to
                // indLastLoadedResponse, so both stay valid. Example: A, B, C with responses A
                // (has next) and C (final) leave only A for the next round.
                dataRequests.RemoveRange(indLastLoadedResponse + 1, dataRequests.Count - (indLastLoadedResponse + 1));

                foreach (var removingRequest in stackRemovingRequests)
                    dataRequests.RemoveAt(removingRequest);

                stackRemovingRequests.Clear();
            }
            while (countLoadedFiles > 0);
        }
        #endregion

        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, IEnumerable<Device> devices, ManualResetEventSlim resetEvent, DateTime dateFrom = new DateTime(), DateTime dateTo = new DateTime())
        {
            var requests = GetFilesRequestsForPeriods(devices, dateFrom, dateTo).ToList();

            return GetFiles(requestType, fileType, requests, resetEvent);
        }

        public override IEnumerable<BinaryFile[]> GetFiles(RequestType requestType, RequestFileType fileType, List<FilesRequestForPeriod> requests, ManualResetEventSlim resetEvent)
        {
            // ToDictionary throws on a repeated serial number, so each device may appear only
            // once.
            var periodEndsDict = requests.ToDictionary(request => request.DeviceSerialNumber, request => request.DateTo);

            // Each device starts from its DateFrom at offset 0; DateFrom is not clamped on this
            // path.
            var dataRequests = GetDataRequests(requests).ToList();

            var stackRemovingRequests = new Stack<int>();
            int countLoadedFiles;
            do
            {
                countLoadedFiles = 0;

                var indLastLoadedResponse = -1;

                var responses = LowLevelDataLoader.GetDataGtd(requestType, fileType, dataRequests, resetEvent);

                foreach (var response in responses.SelectMany(r => r))
                {
                    var ind = indLastLoadedResponse;
                    // Unlike GetFilesToEnd, passed-over requests are dropped without a billing
                    // event.
                    for (; dataRequests[++ind].SerialNumber != response.SerialNumber;)
                        stackRemovingRequests.Push(ind);

                    indLastLoadedResponse = ind;

                    var requestDateTo = periodEndsDict[response.SerialNumber];
                    // The file name holds only a day, so this compares at day precision; a DateTo
                    // carrying a time of day still admits that day's file.
                    var responseDate = GetDateFromFilename(response.Filename);

                    var responseFile = GetFileFromResponse(response);
                    if (responseFile != null && responseDate <= requestDateTo)
                    {
                        // Only accepted files count, so a round made up only of errors or
                        // out-of-period files ends the loop.
                        countLoadedFiles++;

                        yield return new[] { responseFile };

                        if (response.Flags.HasFlag(ResponseFlags.HasNext))
                            dataRequests[ind] = new DataRequest
                            {
                                SerialNumber = dataRequests[ind].SerialNumber,
                                Password = dataRequests[ind].Password,
                                LastFile = response.Filename,
                                LastFileSize = response.SizeNew,
                            };
                    }

                    // A device is dropped on error, on passing its DateTo, or when the server has
                    // no next file; otherwise it stays with its advanced request.
                    if (responseFile == null || responseDate > requestDateTo
                        || !response.Flags.HasFlag(ResponseFlags.HasNext))
                        stackRemovingRequests.Push(ind);
                }

                // Unanswered trailing requests are removed here without a billing event.
                dataRequests.RemoveRange(indLastLoadedResponse + 1, dataRequests.Count - (indLastLoadedResponse + 1));

                foreach (var removingRequest in stackRemovingRequests)
                    dataRequests.RemoveAt(removingRequest);

                stackRemovingRequests.Clear();
            }
            while (countLoadedFiles > 0);
        }

        public override void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            LowLevelDataLoader.SetRouteStatus(serialnumber, status, password, resetEvent);
        }
        #endregion

        #region Protected and private methods

        protected override void CorrectPeriod(ref DateTime dateFrom, ref DateTime dateTo)
        {
            dateFrom = GetCorrectedDate(dateFrom);
            // Ticks 0 is default(DateTime), meaning no end was given, so the end becomes DateMax;
            // a default start is clamped up to DateMin.
            dateTo = dateTo.Ticks == 0L ? DateMax : GetCorrectedDate(dateTo);
        }

        /// <summary>
        /// Example: 1995-06-01 gives DateMin, 2150-01-01 gives DateMax, and dates in between pass
        /// unchanged.
        /// </summary>
        protected static DateTime GetCorrectedDate(DateTime date)
        {
            if (date < DateMin)
                return DateMin;
            if (date > DateMax)
                return DateMax;
            return date;
        }

        private BinaryFile GetFileFromResponse(ServerClient.FileEntry response)
        {
            // The billing event fires for every response, error or not, before the error check.
            OnBillingStateReceived(new BillingStateEventArgs(Host, response.SerialNumber, response.Billing));
            // Any ErrorFlags bit gives null, which callers drop or use to end that device's
            // requests.
            if ((response.Flags & ResponseFlags.ErrorFlags) != 0)
                return null;

            return new BinaryFile(response.SerialNumber, GetDateFromFilename(response.Filename), response.Type)
            {
                SizeOnServer = response.SizeNew,
                SizeOnClient = response.SizeOld,
                BinaryData = response.MissingData
            };
        }

        private static DateTime GetDateFromFilename(string filename)
        {
            // A null provider means the current culture; a name not in ddMMyy form throws
            // FormatException.
            return DateTime.ParseExact(filename, FilenameFormat, null);
        }

        private static IEnumerable<DataRequest> GetDataRequests(IEnumerable<DeviceFilesRequest> requests)
        {
            // Each device yields one request per file request, ordered by date, so one device can
            // appear several times in a row; dates are clamped and Offset becomes LastFileSize.
            return requests.SelectMany(devInfo => devInfo.FileRequests.OrderBy(request => request.Date)
                .Select(request => new DataRequest
                {
                    SerialNumber = devInfo.SerialNumber,
                    Password = devInfo.DevicePassword,
                    LastFile = GetCorrectedDate(request.Date).ToString(FilenameFormat),
                    LastFileSize = request.Offset
                }));
        }

        private static IEnumerable<DataRequest> GetDataRequests(IEnumerable<FilesRequestForPeriod> requests)
        {
            return requests.Select(request => new DataRequest
            {
                SerialNumber = request.DeviceSerialNumber,
                Password = request.DevicePassword,
                LastFile = request.DateFrom.ToString(FilenameFormat),
                LastFileSize = 0
            }
                );
        }

        private static IEnumerable<DataRequest> GetDataRequests(IEnumerable<DeviceFilesToEndRequest> requests)
        {
            return requests.Select(request => new DataRequest
            {
                SerialNumber = request.DeviceSerialNumber,
                Password = request.DevicePassword,
                LastFile = request.LastFileState?.Date.ToString(FilenameFormat) ?? "??????",
                LastFileSize = request.LastFileState?.Size ?? 0
            });
        }
        #endregion
    }
}
