/*
 * Session contract for one server, reached over a proxyable connection and exposing a fixed
 * Timeout and server address. Every query and command takes a ManualResetEventSlim as its last
 * argument. File-load progress goes to the settable ProgressDelegate.
 */
using System.Collections.Generic;
using System.Threading;

namespace ServerClient
{
    internal interface IServerSession : Socks.IProxyable
    {
        int Timeout { get; }

        ServerProtocol.Structure.NetServerAddress ServerAddress { get; }

        FileLoadingProgressHandler ProgressDelegate { get; set; }


        System.Version GetServerVersion(ManualResetEventSlim resetEvent);

        IEnumerable<int> GetSerialNumbers(ManualResetEventSlim resetEvent);
        IEnumerable<int> GetSerialNumbers(string filter, ManualResetEventSlim resetEvent);

        IEnumerable<ServerProtocol.Structure.Device> GetDevices(ManualResetEventSlim resetEvent);

        /// <summary>
        /// Loads files for a list of FileRecord requests, using the given request kind and file
        /// kind, and yields them as a sequence of arrays.
        /// </summary>
        IEnumerable<BinaryFile2[]> LoadFiles(ServerProtocol.RequestType requestType, ServerProtocol.RequestFileType fileType, List<global::FileRecord> requests, ManualResetEventSlim resetEvent);

        IList<PhotoListResponse> ConvertAccounts(IEnumerable<RequestBase> requests, ManualResetEventSlim resetEvent);

        IEnumerable<FileRecord> TransformItems(IEnumerable<TransferItem> items, ManualResetEventSlim resetEvent);
        IEnumerable<FileRecord> TransformItems(IList<TransferItem> items, ManualResetEventSlim resetEvent);

        void SetRouteStatus(int serialNumber, int status, ManualResetEventSlim resetEvent);
        /// <summary>
        /// Same as the overload above, with a password passed after the serial number and status.
        /// </summary>
        void SetRouteStatus(int serialNumber, int status, string password, ManualResetEventSlim resetEvent);

        ServerCapabilities GetCapabilities(ManualResetEventSlim resetEvent);

        ServerProtocol.Universal.ObjectAttribute[] GetObjectAttributes(ObjectKind kind, ServerProtocol.Structure.IMivotixObject obj, Dictionary<string, string> attributes, ManualResetEventSlim resetEvent);
    }
}
