/*
 * Builds endpoint paths for file commands and sends user and device file requests through a
 * ServerAdapter. List, get and delete calls send one request and read the first response; getting
 * user files keeps only the entries with Ok status. Uploads are cut into CommonFileAddRequest
 * pieces that fill a fixed portion budget, and each full batch is sent before the next is built. A
 * large file can therefore span several batches, and one batch can hold parts of several files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerClient;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5.Converters;
using ServerProtocol.Universal.DataLoaders;

namespace ServerProtocol.Universal.Version5.Files
{
    /// <summary>
    /// The combined constants give paths such as /files/get/userfilelist, /files/add/userfile and
    /// /files/delete/userfile.
    /// </summary>
    abstract class FileManagerV5SuffixesBase : FileManagerBase
    {
        #region Суффиксы
        private const string SuffixFilesBase = "/files/";
        private const string UserFile = "userfile";
        protected const string DeviceInFile = "devinfile";
        protected const string DeviceOutFile = "devoutfile";
        protected const string DeviceConfFile = "devconffile";
        protected const string DeviceMsgFile = "devmessagefile";
        protected const string SuffixList = "list";
        protected const string SuffixFilesGetBase = SuffixFilesBase + "get/";
        protected const string SuffixFilesGetUser = SuffixFilesGetBase + UserFile;
        protected const string SuffixFilesGetUserList = SuffixFilesGetBase + UserFile + SuffixList;
        protected const string SuffixFilesAddBase = SuffixFilesBase + "add/";
        protected const string SuffixFilesAddUser = SuffixFilesAddBase + UserFile;
        protected const string SuffixFilesDelBase = SuffixFilesBase + "delete/";
        protected const string SuffixFilesDelUser = SuffixFilesDelBase + UserFile;
        #endregion
        protected FileManagerV5SuffixesBase(IDataLoader dataLoader) : base(dataLoader)
        {
        }
    }

    class FileManagerV5 : FileManagerV5SuffixesBase
    {
        /// <summary>
        /// Stored with its concrete type so GetObjects can be called on it; DataLoader returns this
        /// same instance that was passed to the base.
        /// </summary>
        private readonly ServerAdapter _dataLoader;

        public override IDataLoader DataLoader { get { return _dataLoader; } }

        public FileManagerV5(ServerAdapter dataLoader) : base(dataLoader)
        {
            _dataLoader = dataLoader;
        }

        public override IEnumerable<ICommonFile> GetUserFileList(IMivotixObject obj)
        {
            // Sends one request for one object; First throws InvalidOperationException if the
            // loader returns no responses.
            var resp = _dataLoader.GetObjects<IMivotixObject, MivotixFileListResponse>(SuffixFilesGetUserList, new[] { obj });
            return resp.First().Files;
        }

        public override IEnumerable<ICommonFile> GetUserFiles(IMivotixObject obj, IEnumerable<string> filenames)
        {
            var resp = _dataLoader.GetObjects<MivotixFilesRequest, MivotixFilesResponse>(SuffixFilesGetUser, new[] { new MivotixFilesRequest(obj, filenames) });
            // Files the server returns without Ok status are filtered out, so the result can be
            // shorter than filenames.
            return resp.First().Files.Where(file => file.Status == FileStatus.Ok);
        }

        public override void AddUserFiles(IMivotixObject obj, IEnumerable<CommonFile> files)
        {
            // Null or empty input sends nothing.
            if (files == null)
                return;

            var rs = new List<CommonFileAddRequest>();
            using (var it = files.GetEnumerator())
            {
                if (!it.MoveNext())
                    return;
                var file = it.Current;
                // portionUploaded counts the bytes in the current batch, while offset is the
                // position within the current file.
                var portionUploaded = 0;
                for (var offset = 0; ;)
                {
                    // The request is built from the remaining batch budget, and the loop advances
                    // by the Size the request reports. For example, with a budget of 100, a
                    // 150-byte file and a reported Size of 100, the batch is sent and the next
                    // request starts at offset 100 with a fresh budget.
                    var portion = UploadPortionSize - portionUploaded;
                    var fileRequest = new CommonFileAddRequest(file, offset, portion);
                    rs.Add(fileRequest);
                    offset += fileRequest.Size;
                    portionUploaded += fileRequest.Size;
                    // A full batch is sent at once and the buffer is cleared; the same file may
                    // continue into the next batch.
                    if (portionUploaded >= UploadPortionSize)
                    {
                        AddUserFiles(obj, rs, null);
                        portionUploaded = 0;
                        rs.Clear();
                    }
                    // Once the file is finished, the loop moves to the next file, or after the
                    // last file sends whatever partial batch is left and returns.
                    if (offset == file.Size)
                    {
                        if (!it.MoveNext())
                        {
                            if (rs.Any())
                            {
                                AddUserFiles(obj, rs, null);
                                rs.Clear();
                            }
                            return;
                        }
                        file = it.Current;
                        // The next file starts at offset 0 but shares the budget of the current
                        // batch.
                        offset = 0;
                    }
                }
            }
        }

        public override void DeleteUserFiles(IMivotixObject obj, IEnumerable<string> files)
        {
            var resp = _dataLoader.GetObjects<MivotixFilesRequest, MivotixFilesChangeResponse>(SuffixFilesDelUser, new[] { new MivotixFilesRequest(obj, files) });
            var resultFiles = resp.First().Files;
        }

        public override IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber, CommonFileType fileType)
        {
            var suffix = GetSuffix(CommandType.GetFileList, fileType);
            var resp = _dataLoader.GetObjects<DeviceId, DeviceFileListResponse>(suffix, new[] { new DeviceId(deviceSerialNumber) });
            return resp.First().Files;
        }

        public override IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> filenames)
        {
            var suffix = GetSuffix(CommandType.GetFiles, fileType);
            var resp = _dataLoader.GetObjects<DeviceFilesRequest, DeviceFilesResponse>(suffix, new[] { new DeviceFilesRequest(deviceSerialNumber, filenames) });
            return resp.First().Files;
        }

        /// <summary>
        /// Uses the same batching as AddUserFiles, but sends each batch to the add path for
        /// fileType.
        /// </summary>
        public override void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<CommonFile> files)
        {
            if (files == null)
                return;

            var rs = new List<CommonFileAddRequest>();
            using (var it = files.GetEnumerator())
            {
                if (!it.MoveNext())
                    return;
                var file = it.Current;
                var portionUploaded = 0;
                for (var offset = 0; ;)
                {
                    var portion = UploadPortionSize - portionUploaded;
                    var fileRequest = new CommonFileAddRequest(file, offset, portion);
                    rs.Add(fileRequest);
                    offset += fileRequest.Size;
                    portionUploaded += fileRequest.Size;
                    if (portionUploaded >= UploadPortionSize)
                    {
                        AddDeviceFiles(deviceSerialNumber, fileType, rs, null);
                        portionUploaded = 0;
                        rs.Clear();
                    }
                    if (offset == file.Size)
                    {
                        if (!it.MoveNext())
                        {
                            if (rs.Any())
                            {
                                AddDeviceFiles(deviceSerialNumber, fileType, rs, null);
                                rs.Clear();
                            }
                            return;
                        }
                        file = it.Current;
                        offset = 0;
                    }
                }
            }
        }

        public override void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> files)
        {
            var suffix = GetSuffix(CommandType.DelFiles, fileType);
            var resp = _dataLoader.GetObjects<DeviceFilesRequest, DeviceFilesChangeResponse>(suffix, new[] { new DeviceFilesRequest(deviceSerialNumber, files) });
            var resultFiles = resp.First().Files;
        }
      
        /// <summary>
        /// Sends one batch, passing true and resetEvent on to GetObjects; both callers pass null
        /// for resetEvent.
        /// </summary>
        private void AddUserFiles(IMivotixObject obj, List<CommonFileAddRequest> requests, System.Threading.ManualResetEventSlim resetEvent)
        {
            var resp = _dataLoader.GetObjects<MivotixAddFilesRequest, MivotixFilesChangeResponse>(SuffixFilesAddUser, new[] { new MivotixAddFilesRequest(obj, requests) }, true, resetEvent);
            var receivedObject = resp.First();

            if (receivedObject.Result != UserFilesResult.Ok)
                return;

            if (receivedObject.Files.Any(f => f.Result != ChangeFileResult.Ok))
            {
            }
        }

        private void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, List<CommonFileAddRequest> requests, System.Threading.ManualResetEventSlim resetEvent)
        {
            var suffix = GetSuffix(CommandType.AddFiles, fileType);
            var resp = _dataLoader.GetObjects<DeviceAddFilesRequest, MivotixFilesChangeResponse>(suffix, new[] { new DeviceAddFilesRequest(deviceSerialNumber, requests) }, true, resetEvent);
            var receivedObject = resp.First();

            if (receivedObject.Result != UserFilesResult.Ok)
                return;

            if (receivedObject.Files.Any(f => f.Result != ChangeFileResult.Ok))
            {
            }
        }

        /// <summary>
        /// Selects which base path GetSuffix puts in front of the file type fragment.
        /// </summary>
        private enum CommandType
        {
            GetFileList = 0,
            GetFiles = 1,
            AddFiles = 2,
            DelFiles = 3
        }

        /// <summary>
        /// Joins the command's base path with the type fragment: GetFileList with DeviceConf gives
        /// /files/get/ + devconffile + list, which is /files/get/devconffilelist. An undefined
        /// command throws ArgumentOutOfRangeException.
        /// </summary>
        private static string GetSuffix(CommandType commandType, CommonFileType fileType)
        {
            var rs = GetSuffix(fileType);
            switch (commandType)
            {
                case CommandType.GetFileList:
                    return SuffixFilesGetBase + rs + SuffixList;
                case CommandType.GetFiles:
                    return SuffixFilesGetBase + rs;
                case CommandType.AddFiles:
                    return SuffixFilesAddBase + rs;
                case CommandType.DelFiles:
                    return SuffixFilesDelBase + rs;
                default:
                    throw new ArgumentOutOfRangeException("commandType", commandType, null);
            }
        }

        /// <summary>
        /// Maps a file type to its path fragment. Any type outside the four listed throws
        /// ArgumentOutOfRangeException, and every device method reaches this before it sends
        /// anything.
        /// </summary>
        private static string GetSuffix(CommonFileType fileType)
        {
            switch (fileType)
            {
                case CommonFileType.DeviceIn:
                    return DeviceOutFile;
                case CommonFileType.DeviceOut:
                    return DeviceInFile;
                case CommonFileType.DeviceConf:
                    return DeviceConfFile;
                case CommonFileType.DeviceMessage:
                    return DeviceMsgFile;
                default:
                    throw new ArgumentOutOfRangeException("fileType", fileType, null);
            }
        }
    }
}
