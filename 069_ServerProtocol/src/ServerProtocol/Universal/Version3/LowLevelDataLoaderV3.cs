/*
 * Speaks the version 3 binary protocol to one server address: DataTranslatorV3 encodes requests,
 * RawDataLoader opens the connection and sends them, and the translator decodes the reply into
 * file entries. GetDataGtd repeats data requests, each round skipping the requests already
 * answered, until a round returns nothing or every request is covered. Device lists, photos,
 * common files, permissions and attributes only yield empty results here and are virtual so that
 * derived loaders can replace them. The proxy assigned here is the one the raw loader connects
 * through.
 */
using ServerProtocol.Structure;
using ServerClient;
using ServerProtocol.Universal.Version4;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Socks;

namespace ServerProtocol.Universal.Version3
{
    internal class LowLevelDataLoaderV3 : ILowLevelDataLoader, IProxyable
    {
        /// <summary>
        /// Created in the constructor with the same timeout and used by every request this instance
        /// sends.
        /// </summary>
        protected readonly RawDataLoader RawDataLoader;

        private IProxyClient _proxyClient;
        /// <summary>
        /// Assigning a different proxy also pushes it to RawDataLoader, keeping both in step; the
        /// same reference is ignored.
        /// </summary>
        public IProxyClient ProxyClient
        {
            get => _proxyClient;
            set
            {
                if (_proxyClient == value)
                    return;
                _proxyClient = value;
                RawDataLoader.ProxyClient = _proxyClient;
            }
        }

        public int Timeout { get; }
        public NetServerAddress ServerAddress { get; protected set; }

        /// <summary>
        /// Handed to each new DataTranslatorV3, so a change applies from the next request on.
        /// </summary>
        public ProgressDelegate ProgressDelegate { get; set; }

        public LowLevelDataLoaderV3(int timeout, NetServerAddress serverAddress)
        {
            if (serverAddress == null)
                throw new ArgumentNullException(nameof(serverAddress));

            Timeout = timeout;
            ServerAddress = serverAddress;
            RawDataLoader = new RawDataLoader(Timeout);
        }

        public virtual Version GetServerVersion(ManualResetEventSlim resetEvent) => null;
        /// <summary>
        /// Empty iterators: nothing is requested from the server.
        /// </summary>
        public virtual IEnumerable<int> GetDevicesSerialNumbers(ManualResetEventSlim resetEvent)
        {
            yield break;
        }
        public virtual IEnumerable<int> GetDevicesSerialNumbers(string username, ManualResetEventSlim resetEvent)
        {
            yield break;
        }
        public virtual IEnumerable<Device> GetDevices(ManualResetEventSlim resetEvent)
        {
            yield break;
        }
        /// <summary>
        /// Requests must be in the order the server answers them. Example: serials [5, 7, 9]; a
        /// round that answers only 5 leaves skipCount at 1, so the next round sends [7, 9]; a round
        /// answering 5 and 9 moves skipCount to 3 and the request for 7 counts as covered.
        /// </summary>
        public IEnumerable<ServerClient.FileEntry[]> GetDataGtd(RequestType requestType, RequestFileType fileType, List<DataRequest> sortedDataRequests, ManualResetEventSlim resetEvent)
        {
            // Index of the first request not yet covered by a response.
            int skipCount = 0;
            int countLoadedFiles;
            do
            {
                countLoadedFiles = 0;
                var responses = GetData(requestType, fileType, sortedDataRequests.Skip(skipCount), resetEvent);
                // Header-with-data responses are yielded one at a time as they are decoded, and
                // skipCount moves on only after the consumer resumes.
                if (requestType == RequestType.HeaderWithData)
                {
                    foreach (var response in responses)
                    {
                        countLoadedFiles++;
                        yield return new[] { response };
                        // Scans forward to the request whose serial matches this response, relying
                        // on responses arriving in request order.
                        for (; sortedDataRequests[skipCount].SerialNumber != response.SerialNumber; skipCount++)
                        { }
                        skipCount++;
                    }
                    // In a do-while, continue jumps to the condition, so a round with no responses
                    // ends the loop.
                    continue;
                }

                // Other request types read the whole round first and yield it as one array after
                // skipCount is updated.
                var responsesArray = responses.ToArray();
                if (!responsesArray.Any())
                    continue;
                countLoadedFiles += responsesArray.Length;
                foreach (var response in responsesArray)
                {
                    for (; sortedDataRequests[skipCount].SerialNumber != response.SerialNumber; skipCount++)
                    { }
                    skipCount++;
                }
                yield return responsesArray;
            } while (countLoadedFiles > 0 && sortedDataRequests.Count > skipCount);
        }
        /// <summary>
        /// As an iterator, nothing here runs, including the cancellation checks, until enumeration
        /// starts; the connection stays open while the caller enumerates and is closed when
        /// enumeration ends or is disposed. The Last file type sends nothing.
        /// </summary>
        protected virtual IEnumerable<ServerClient.FileEntry> GetData(RequestType requestType, RequestFileType fileType, IEnumerable<DataRequest> dataRequests, ManualResetEventSlim resetEvent)
        {
            if (fileType == RequestFileType.Last)
                yield break;

            resetEvent.ThrowCancelIfSet();

            var translator = new DataTranslatorV3(ProgressDelegate);
            var requestTypeV3 = GetRequestTypeV3(requestType, fileType);
            // Every DataRequest is translated by the same translator and all of them go into one
            // request of the mapped V3 type.
            var request = translator.GetRequest(requestTypeV3, dataRequests.Select(r => translator.GetDataRequest(r)).ToList());
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                // Checked again once the request has been sent, before any decoding starts.
                resetEvent.ThrowCancelIfSet();
                foreach (var dataResponse in translator.DecodeResponse(responseReader, resetEvent))
                    yield return dataResponse;
            }
        }
        /// <summary>
        /// Bin maps to BinHeader for HeaderOnly and to Bin otherwise; Route maps the same way to
        /// RouteHeader or Route; Last is rejected.
        /// </summary>
        private static RequestTypeV3 GetRequestTypeV3(RequestType requestType, RequestFileType fileType)
        {
            switch (fileType)
            {
                case RequestFileType.Bin:
                    return requestType == RequestType.HeaderOnly ? RequestTypeV3.BinHeader : RequestTypeV3.Bin;
                case RequestFileType.Route:
                    return requestType == RequestType.HeaderOnly ? RequestTypeV3.RouteHeader : RequestTypeV3.Route;
                case RequestFileType.Last:
                    throw new NotSupportedException($"{nameof(RequestFileType)} {fileType} not supported.");
                default:
                    throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
        }

        public virtual IList<ServerClient.PhotoListResponse> GetPhotoResponses(IEnumerable<PhotoRequestV4Base> photoRequests, ManualResetEventSlim resetEvent)
        {
            return new ServerClient.PhotoListResponse[0];
        }

        public virtual IEnumerable<ServerClient.FileRecord> GetCommonFiles(IEnumerable<CommonFileRequestV4> commonFileRequests, ManualResetEventSlim resetEvent)
        {
            return new ServerClient.FileRecord[0];
        }

        public virtual IEnumerable<ServerClient.FileRecord> PutCommonFiles(IList<CommonFileRequestV4> commonFileRequests, ManualResetEventSlim resetEvent)
        {
            return new ServerClient.FileRecord[0];
        }

        /// <summary>
        /// Sends one status request and reads a 32-bit timestamp and a 16-bit response type; the
        /// timestamp is read only to reach the type, and only a ServerError type is treated as
        /// failure, raised as MalformedPacket.
        /// </summary>
        public virtual void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();

            var translator = new DataTranslatorV3(ProgressDelegate);
            var request = translator.GetRequest(RequestTypeV3.SetRouteStatus, new[] { translator.GetSetRouteStatusRequest(serialnumber, password, status) });
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                int timeStamp = responseReader.ReadInt32();
                var requestType = (RequestTypeV3)responseReader.ReadUInt16();

                if (requestType == RequestTypeV3.ServerError)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
            }
        }

        /// <summary>
        /// Sends the request with a null password.
        /// </summary>
        public void SetRouteStatus(int serialnumber, int status, ManualResetEventSlim resetEvent)
        {
            SetRouteStatus(serialnumber, status, null, resetEvent);
        }

        /// <summary>
        /// Returns the zero value of Permissions.
        /// </summary>
        public virtual Permissions GetUserPermissions(ManualResetEventSlim resetEvent)
        {
            return 0;
        }

        public virtual ObjectAttribute[] AttributeOperation(AttributeControlRequestType type, IMivotixObject obj, Dictionary<string, string> attributes, ManualResetEventSlim resetEvent)
        {
            return new ObjectAttribute[0];
        }
    }
}
