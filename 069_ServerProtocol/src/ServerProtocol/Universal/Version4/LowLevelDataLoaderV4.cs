/*
 * Implements version 4 of the server protocol on top of the version 3 loader. Each call builds one
 * binary request through a DataTranslatorV4 using the stored username and password, sends it with
 * RawDataLoader, and checks that the reply's common response type matches the request type before
 * decoding the payload. Device serial numbers come from downloading the "devlist" file and parsing
 * one integer per line. GetDevices then asks for header-only Bin data for those numbers to work
 * out each device's billing state. Methods written as iterators send nothing until they are
 * enumerated, and they keep the response reader open until enumeration ends or is abandoned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version3;

namespace ServerProtocol.Universal.Version4
{
    internal class LowLevelDataLoaderV4 : LowLevelDataLoaderV3
    {
        /// <summary>
        /// Server file holding one device serial number per line; both GetDevicesSerialNumbers and
        /// GetUserPermissions request it with the same zeroed fields.
        /// </summary>
        private const string DeviceListFilename = "devlist";

        /// <summary>
        /// Username and password placed into every request this class builds, including the file
        /// requests.
        /// </summary>
        private readonly BasicUserCredentials _userCredentials;

        public LowLevelDataLoaderV4(int timeout, NetServerAddress serverAddress, BasicUserCredentials userCredentials) : base(timeout, serverAddress)
        {
            _userCredentials = userCredentials;
        }

        public override Version GetServerVersion(ManualResetEventSlim resetEvent)
        {
            // Checked before any connection is opened, so a cancelled call does no network work.
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password, RequestTypeV4.ServerVersion, new[]
            {
                translator.GetVersionRequest()
            });
            using (var reader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(reader);
                // A reply of another request kind means the stream cannot be decoded as a version
                // reply, so it throws MalformedPacket before the payload is read.
                if (response.Type != RequestTypeV4.ServerVersion)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                return translator.GetVersionResponse(response, reader);
            }
        }

        public override IEnumerable<int> GetDevicesSerialNumbers(ManualResetEventSlim resetEvent)
        {
            return GetDevicesSerialNumbers(_userCredentials.Username, resetEvent);
        }

        public override IEnumerable<int> GetDevicesSerialNumbers(string username, ManualResetEventSlim resetEvent)
        {
            // One request for the whole devlist file: serial number 0, no catalog, and zero offset
            // and length.
            var request = new CommonFileRequestV4
            {
                SerialNumber = 0,
                Username = _userCredentials.Username,
                CatalogType = DownloadFilesV2CatalogType.None,
                Filename = DeviceListFilename,
                Offset = 0,
                Length = 0
            };
            var fileInfo = GetCommonFiles(new[] { request }, resetEvent);
            // GetCommonFiles is lazy, so the download happens when the caller first enumerates;
            // numbers from every returned record are flattened into one sequence.
            return fileInfo.SelectMany(fi => GetDevicesFromBytes(fi.Data));
        }

        public override IEnumerable<Device> GetDevices(ManualResetEventSlim resetEvent)
        {
            // The HashSet drops duplicate serial numbers, and the resulting array order is the
            // order the loop below matches responses against.
            var sns = new HashSet<int>(GetDevicesSerialNumbers(resetEvent)).ToArray();
            // Without serial numbers no data request is sent and the sequence is empty.
            if (sns.Any() == false)
                yield break;
            // Header-only Bin requests are enough here because only the response flags are read.
            var responses = GetDataGtd(RequestType.HeaderOnly, RequestFileType.Bin,
                sns.Select(sn => new DataRequest { SerialNumber = sn }).ToList(), resetEvent);
            var index = 0;
            // Responses are expected in the same order as sns. The while loop yields each serial
            // number the server skipped with BillingState.On. Example: sns [10, 20, 30] with
            // responses for 10 and 30 gives 10 from its flags, 20 as On, then 30 from its flags.
            foreach (var response in responses.SelectMany(dataResponses => dataResponses))
            {
                while (sns[index] != response.SerialNumber)
                {
                    yield return new Device(sns[index], BillingState.On, null);
                    ++index;
                }
                // Billing is Off only when the server sets DisabledByBillingSystem; otherwise the
                // device counts as On.
                yield return new Device(sns[index],
                    response.Flags.HasFlag(ResponseFlags.DisabledByBillingSystem)
                        ? BillingState.Off
                        : BillingState.On,
                    null);
                ++index;
            }
        }

        /// <summary>
        /// Decodes the bytes as ASCII and parses each line with int.Parse, so a blank or
        /// non-numeric line throws FormatException while the caller is enumerating. Example:
        /// "101\n102\n" yields 101 and 102; ReadLine gives no extra empty line after the final
        /// newline.
        /// </summary>
        private static IEnumerable<int> GetDevicesFromBytes(byte[] fileBytes)
        {
            using (var reader = new StringReader(Encoding.ASCII.GetString(fileBytes)))
            {
                while (true)
                {
                    var line = reader.ReadLine();
                    if (line == null)
                        break;
                    yield return int.Parse(line);
                }
            }
        }

        protected override IEnumerable<ServerClient.FileEntry> GetData(RequestType requestType, RequestFileType fileType,
            IEnumerable<DataRequest> dataRequests, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            // Converts the generic request and file type into the single version 4 request type
            // that the reply is checked against.
            var requestTypeV4 = GetRequestTypeV4(requestType, fileType);
            // The translator gets ProgressDelegate here, unlike the other methods, so progress can
            // be reported while data responses are decoded.
            var translator = new DataTranslatorV4(ProgressDelegate);
            var binaryRequest = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                requestTypeV4, dataRequests.Select(translator.GetDataRequest).ToList(), null);
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, binaryRequest, resetEvent))
            {
                // Checked again after the request returns, because the exchange may take long
                // enough for cancellation to arrive in between.
                resetEvent.ThrowCancelIfSet();
                var response = translator.GetCommonResponse(responseReader);
                if (response.Type != requestTypeV4)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                // Responses are decoded lazily from the open reader, which is disposed only when
                // the caller finishes or stops enumerating.
                foreach (var dataResponse in translator.GetDataResponses(response, responseReader, resetEvent))
                    yield return dataResponse;
            }
        }

        /// <summary>
        /// Picks the header variant only for RequestType.HeaderOnly; any other request type gets
        /// the full variant. Example: HeaderOnly with Route gives RouteHeader, and any other type
        /// with Last gives Last. Unknown file types throw ArgumentOutOfRangeException.
        /// </summary>
        private RequestTypeV4 GetRequestTypeV4(RequestType requestType, RequestFileType fileType)
        {
            switch (fileType)
            {
                case RequestFileType.Bin:
                    return requestType == RequestType.HeaderOnly ? RequestTypeV4.BinHeader : RequestTypeV4.Bin;
                case RequestFileType.Route:
                    return requestType == RequestType.HeaderOnly ? RequestTypeV4.RouteHeader : RequestTypeV4.Route;
                case RequestFileType.Last:
                    return requestType == RequestType.HeaderOnly ? RequestTypeV4.LastHeader : RequestTypeV4.Last;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
        }

        public override IList<ServerClient.PhotoListResponse> GetPhotoResponses(IEnumerable<PhotoRequestV4Base> photoRequests,
            ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            // Each photo request serializes itself through ToBytes rather than through the
            // translator.
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                RequestTypeV4.PhotoRequest,
                photoRequests.Select(r => r.ToBytes()).ToList());
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(responseReader);
                if (response.Type != RequestTypeV4.PhotoRequest)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                // ToList reads every response before the using block disposes the reader, so the
                // returned list stays valid after the call.
                return translator.GetPhotoResponses(response, responseReader, resetEvent).ToList();
            }
        }

        public override IEnumerable<ServerClient.FileRecord> GetCommonFiles(
            IEnumerable<CommonFileRequestV4> commonFileRequests, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            // As an iterator, this method builds and sends the request, and checks for
            // cancellation, only on the caller's first enumeration.
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                RequestTypeV4.DownloadFiles,
                commonFileRequests.Select(r => translator.GetFilesRequest(r)).ToList());
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(responseReader);
                if (response.Type != RequestTypeV4.DownloadFiles)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                var fileResponses = translator.GetCommonFileInfoResponses(response, responseReader, resetEvent);
                foreach (var fileResponse in fileResponses)
                    yield return fileResponse;
            }
        }

        public override IEnumerable<ServerClient.FileRecord> PutCommonFiles(IList<CommonFileRequestV4> commonFileRequests,
            ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            // Request entries come from GetFilesUploadRequest, and file contents go in a separate
            // list that leaves out null Content. Requests without content therefore add no data
            // block. Nothing is uploaded until the result is enumerated.
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                RequestTypeV4.UploadFiles,
                translator.GetFilesUploadRequest(commonFileRequests).ToList(),
                commonFileRequests.Select(r => r.Content).Where(c => c != null).ToList());
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(responseReader);
                if (response.Type != RequestTypeV4.UploadFiles)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                // Upload replies are decoded without file data, so the records describe the files
                // but carry no content.
                var fileResponses = translator.GetCommonFileInfoResponsesNoData(response, responseReader, resetEvent);
                foreach (var fileResponse in fileResponses)
                    yield return fileResponse;
            }
        }

        public override void SetRouteStatus(int serialnumber, int status, string password, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            // One constant serves both building the request and checking the reply type, which
            // keeps the two in step.
            const RequestTypeV4 requestType = RequestTypeV4.SetRouteStatus;
            var translator = new DataTranslatorV4();
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                requestType,
                new[]
                {
                    translator.GetSetRouteStatusRequest(serialnumber, status)
                });
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(responseReader);
                // The reply carries nothing else this method uses, so a matching type is the whole
                // success check.
                if (response.Type != requestType)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
            }
        }

        public override Permissions GetUserPermissions(ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            // The same devlist download request used for serial numbers; only the common response
            // header is used here.
            var commonFileRequest = new[]
            {
                new CommonFileRequestV4
                {
                    SerialNumber = 0,
                    Username = _userCredentials.Username,
                    CatalogType = DownloadFilesV2CatalogType.None,
                    Filename = DeviceListFilename,
                    Offset = 0,
                    Length = 0
                }
            };
            var request = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                RequestTypeV4.DownloadFiles,
                commonFileRequest.Select(r => translator.GetFilesRequest(r)).ToList());
            using (var responseReader = RawDataLoader.RequestData(ServerAddress, request, resetEvent))
            {
                var response = translator.GetCommonResponse(responseReader);
                if (response.Type != RequestTypeV4.DownloadFiles)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                // Permissions are taken from the common response, and the file payload is left
                // unread when the reader is disposed.
                return response.Permissions;
            }
        }

        public override ObjectAttribute[] AttributeOperation(AttributeControlRequestType type, IMivotixObject obj,
            Dictionary<string, string> attributes, ManualResetEventSlim resetEvent)
        {
            resetEvent.ThrowCancelIfSet();
            var translator = new DataTranslatorV4();
            var shellsRequest = translator.GetRequest(_userCredentials.Username, _userCredentials.Password,
                RequestTypeV4.UserAttributeOperation, new[] { translator.GetAttributeControlRequest(type, obj.Name, attributes) });
            using (var shellsResponseReader = RawDataLoader.RequestData(ServerAddress, shellsRequest, resetEvent))
            {
                var response = translator.GetCommonResponse(shellsResponseReader);
                if (response.Type != RequestTypeV4.UserAttributeOperation)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket);
                // ToArray decodes all attributes while the reader is still open, before the using
                // block disposes it.
                return translator.GetAttributes(response, shellsResponseReader, resetEvent).ToArray();
            }
        }
    }
}
