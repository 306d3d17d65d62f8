using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    /// <summary>
    /// The rest of ServerAdapter, the client of the version 5 protocol: how its requests are sent
    /// (objects wrapped in a collection, as JSON or BSON), the access token and the pieces the
    /// file requests are built from.
    /// </summary>
    internal partial class ServerAdapter
    {
        protected override string ReadHostAddress()
        {
            return _address.IpUrl;
        }

        internal ProxyableHttpClient CreateClient(FileInfoProgressHandler progressHandler)
        {
            return new ProxyableHttpClient(Timeout, progressHandler) { ProxyClient = ProxyClient };
        }

        private static string BuildUrl(NetServerAddress address, string path)
        {
            return "http://" + address.IpUrl + ":" + address.Port + path;
        }

        internal AccessToken GetAccessToken(NetworkCredential credential, AuthenticationType authenticationType)
        {
            return CreateClient(null).GetToken(BuildUrl(_address, LoginPath), credential, authenticationType);
        }

        /// <summary>
        /// Sends one request object and reads one answer; useBson sends the request as BSON.
        /// </summary>
        internal TResult GetObject<TRequest, TResult>(string suffix, TRequest request, bool useBson = false,
            ManualResetEventSlim resetEvent = null)
        {
            ProxyableHttpClient client = CreateClient(null);
            string url = BuildUrl(_address, suffix);
            return useBson
                ? client.SendBson<TResult>(url, Token, request, resetEvent)
                : client.Send<TResult>(url, Token, request == null ? string.Empty : JsonConvert.SerializeObject(request), resetEvent);
        }

        /// <summary>
        /// Sends the requests wrapped in a collection and returns the objects of the answer's
        /// collection, in the server's order (an answer without them gives an empty list).
        /// </summary>
        internal List<TResult> GetObjectsBase<TRequestCollection, TResultCollection, TRequest, TResult>(string suffix,
            IEnumerable<TRequest> requests, bool useBson = false, ManualResetEventSlim resetEvent = null)
            where TRequestCollection : ObjectCollection<TRequest>, new()
            where TResultCollection : ObjectCollection<TResult>
        {
            var collection = new TRequestCollection { Objects = requests.ToList() };
            TResultCollection response = GetObject<TRequestCollection, TResultCollection>(suffix, collection, useBson, resetEvent);
            return response?.Objects ?? new List<TResult>();
        }

        internal List<TResult> GetObjects<TRequest, TResult>(string suffix, IEnumerable<TRequest> requests,
            bool useBson = false, ManualResetEventSlim resetEvent = null)
        {
            return GetObjectsBase<ObjectCollection<TRequest>, ObjectCollection<TResult>, TRequest, TResult>(suffix, requests, useBson, resetEvent);
        }

        internal List<TResult> GetDevicesObjects<TRequest, TResult>(string suffix, IEnumerable<TRequest> requests,
            bool useBson = false, ManualResetEventSlim resetEvent = null)
            where TRequest : IDeviceId
            where TResult : IDeviceId
        {
            return GetObjectsBase<DeviceCollection<TRequest>, DeviceCollection<TResult>, TRequest, TResult>(suffix, requests, useBson, resetEvent);
        }

        #region File requests

        private static DateRangeRequest2 ConvertToFileRequest(DeviceFilesToEndRequest request)
        {
            // From the last file the client holds on; without one, everything.
            return new DateRangeRequest2
            {
                SerialNumber = request.DeviceSerialNumber,
                DateFrom = request.LastFileState?.Date ?? default(DateTime)
            };
        }

        private static DateRangeRequest2 ConvertToFileRequest(FilesRequestForPeriod request)
        {
            return new DateRangeRequest2
            {
                SerialNumber = request.DeviceSerialNumber,
                DateFrom = request.DateFrom,
                DateTo = request.DateTo
            };
        }

        private static BinaryFile[] ConvertFilesWithoutData(RequestFileType fileType, IEnumerable<FileSegmentsResponse> responses)
        {
            return responses
                .SelectMany(response => response.Files.Select(info => CreateBinaryFile(response.SerialNumber, info, fileType)))
                .ToArray();
        }

        /// <summary>
        /// A file as the server lists it: SizeOnServer is where its data ends, SizeOnClient where
        /// the listed segment starts.
        /// </summary>
        private static BinaryFile CreateBinaryFile(int serialNumber, FileSegmentInfo info, RequestFileType fileType)
        {
            return new BinaryFile(serialNumber, info.Date, ToFileType(fileType, info.IsOldBinFormat))
            {
                SizeOnClient = info.Offset,
                SizeOnServer = info.Offset + info.Size
            };
        }

        /// <summary>
        /// The client already holds the requested last file up to its size.
        /// </summary>
        private static BinaryFile UpdateFromRequest(BinaryFile file, Dictionary<int, DeviceFilesToEndRequest> requests)
        {
            DeviceFilesToEndRequest request;
            if (requests.TryGetValue(file.DeviceSerialNumber, out request) && request.LastFileState != null &&
                request.LastFileState.Date == file.Date)
                file.SizeOnClient = request.LastFileState.Size;
            return file;
        }

        private static FileType ToFileType(RequestFileType fileType, bool isOldBinFormat)
        {
            switch (fileType)
            {
                case RequestFileType.Route: return FileType.Route;
                case RequestFileType.Last: return FileType.Last;
                default: return isOldBinFormat ? FileType.SBin : FileType.Bin;
            }
        }

        private static string GetFilesInfoPath(RequestFileType fileType)
        {
            switch (fileType)
            {
                case RequestFileType.Route: return GetRouteInfoPath;
                case RequestFileType.Last: return GetLastInfoPath;
                default: return GetInfoPath;
            }
        }

        private Func<ProxyableHttpClient, IEnumerable<DeviceFilesRequest>, ManualResetEventSlim, IEnumerable<BinaryFile>> GetDataLoader(RequestFileType fileType)
        {
            string path;
            switch (fileType)
            {
                case RequestFileType.Route: path = GetRoutePath; break;
                case RequestFileType.Last: path = GetLastPath; break;
                default: path = GetDataPath; break;
            }
            return (client, requests, resetEvent) => LoadFilesData(path, requests, client, resetEvent)
                .Select(file =>
                {
                    file.Type = ToFileType(fileType, file.Type == FileType.SBin);
                    return file;
                });
        }

        private FileInfoProgressHandler GetProgressHandler(RequestFileType fileType)
        {
            return (serialNumber, date, sizeOnClient, sizeOnServer, received, totalSize) =>
                OnFileLoadingProgress(new FileLoadingProgressEventArgs(Host, serialNumber, date.ToUniversalTime(), fileType,
                    sizeOnClient, sizeOnServer, received, totalSize));
        }

        private static int GetFileSize(BinaryFile file)
        {
            return file.SizeOnServer - file.SizeOnClient;
        }

        private bool IsWithinTransferLimit(int size)
        {
            return size < _maxGetTransferCount;
        }

        private static IEnumerable<DeviceFilesRequest> ToFileRequests(IEnumerable<BinaryFile> files)
        {
            return files
                .GroupBy(file => file.DeviceSerialNumber)
                .Select(group => new DeviceFilesRequest(group.Key, group.Select(file => new FileRequest(file))));
        }

        /// <summary>
        /// Batches the requests so that the data each batch asks for stays within the transfer
        /// limit.
        /// </summary>
        private IEnumerable<DeviceFilesRequest[]> SplitRequests(IEnumerable<DeviceFilesRequest> requests)
        {
            return requests.ToChunk<DeviceFilesRequest, int>(
                (size, request) => size + request.FileRequests.Sum(file => Math.Max(0, file.SizeOnServer - file.Offset)),
                IsWithinTransferLimit);
        }

        #endregion
    }
}
