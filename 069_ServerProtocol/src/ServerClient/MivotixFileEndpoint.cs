/*
 * Client-side file endpoint that sends user-file and device-file operations through a
 * ServerAdapter. Each call wraps its arguments in a one-element request array, sends it with
 * SendRequest and takes the first reply with First(). Uploads are split into chunks and grouped
 * into portions of at most UploadPortionSize bytes. Each full portion goes out in one call, and
 * any remainder is sent at the end. Device operations pick their path from the operation kind and
 * the file type.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using System.Collections.Generic;
using System.Linq;

namespace ServerClient
{
    partial class MivotixFileEndpoint : FileEndpointBase
    {
        private readonly ServerAdapter adapter;

        public MivotixFileEndpoint(ServerAdapter adapter)
            : base(adapter)
        {
            // Kept with its concrete type so requests can call SendRequest; the same instance also
            // serves as the base's data loader.
            this.adapter = adapter;
        }

        public override IDataLoader DataLoader
        {
            get { return this.adapter; }
        }

        public override IEnumerable<ICommonFile> GetUserFileList(IMivotixObject obj)
        {
            // First() takes the reply for the single object sent; an empty reply sequence throws
            // InvalidOperationException.
            var response = this.adapter.SendRequest<IMivotixObject, MivotixFilesResponse>(
                Messages.GetString2(4811), new IMivotixObject[] { obj }, false, null).First();
            return response.Files;
        }

        public override IEnumerable<ICommonFile> GetUserFiles(IMivotixObject obj, IEnumerable<string> filenames)
        {
            var response = this.adapter.SendRequest<MivotixObjectFileNames, MivotixFileListResponse>(
                Messages.GetString2(4858), new[] { new MivotixObjectFileNames(obj, filenames) }, false, null).First();
            // Files whose read status is anything other than Success are dropped from the result.
            return response.Files.Where(file => file.Status == FileReadResult.Success);
        }

        public override void AddUserFiles(IMivotixObject obj, IEnumerable<CommonFile> files)
        {
            if (files == null)
                return;

            // Chunks waiting in the current portion; the list is reused, so it is cleared after
            // every send.
            var chunks = new List<FileChunk>();
            // Bytes already in the current portion. Each new chunk is offered only the space left,
            // so with a portion size of 100, after 60 bytes the next chunk gets a limit of 40.
            var portionSize = 0;
            foreach (var file in files)
            {
                var fileOffset = 0;
                // This is a do-while loop, so even a zero-size file adds one chunk.
                do
                {
                    var chunk = new FileChunk(file, fileOffset, this.UploadPortionSize - portionSize);
                    chunks.Add(chunk);
                    fileOffset += chunk.Size;
                    portionSize += chunk.Size;
                    // A full portion is sent at once and counting restarts, so one large file can
                    // span several portions.
                    if (portionSize >= this.UploadPortionSize)
                    {
                        this.SendUserFileChunks(obj, chunks, null);
                        portionSize = 0;
                        chunks.Clear();
                    }
                }
                while (fileOffset != file.Size);
            }

            // Sends the last, partly filled portion.
            if (chunks.Any())
            {
                this.SendUserFileChunks(obj, chunks, null);
                chunks.Clear();
            }
        }

        public override void DeleteUserFiles(IMivotixObject obj, IEnumerable<string> files)
        {
            // The reply is discarded; First() still throws if no reply comes back.
            this.adapter.SendRequest<MivotixObjectFileNames, MivotixFileInfoResponse>(
                Messages.GetString2(4897), new[] { new MivotixObjectFileNames(obj, files) }, false, null).First();
        }

        public override IEnumerable<ICommonFile> GetDeviceFileList(int deviceSerialNumber, CommonFileType fileType)
        {
            var path = this.GetDeviceFilePath(FileOperationKind.ListFiles, fileType);
            var response = this.adapter.SendRequest<DeviceId, CommonFilesResponse>(
                path, new[] { new DeviceId(deviceSerialNumber) }, false, null).First();
            return response.Files;
        }

        public override IEnumerable<ICommonFile> GetDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> filenames)
        {
            var path = this.GetDeviceFilePath(FileOperationKind.GetFiles, fileType);
            var response = this.adapter.SendRequest<DeviceFileNames, CommonFilesResult>(
                path, new[] { new DeviceFileNames(deviceSerialNumber, filenames) }, false, null).First();
            return response.Files;
        }

        /// <summary>
        /// Same chunking as AddUserFiles, but each portion goes to the device path for the given
        /// file type.
        /// </summary>
        public override void AddDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<CommonFile> files)
        {
            if (files == null)
                return;

            var chunks = new List<FileChunk>();
            var portionSize = 0;
            foreach (var file in files)
            {
                var fileOffset = 0;
                do
                {
                    var chunk = new FileChunk(file, fileOffset, this.UploadPortionSize - portionSize);
                    chunks.Add(chunk);
                    fileOffset += chunk.Size;
                    portionSize += chunk.Size;
                    if (portionSize >= this.UploadPortionSize)
                    {
                        this.SendDeviceFileChunks(deviceSerialNumber, fileType, chunks, null);
                        portionSize = 0;
                        chunks.Clear();
                    }
                }
                while (fileOffset != file.Size);
            }

            if (chunks.Any())
            {
                this.SendDeviceFileChunks(deviceSerialNumber, fileType, chunks, null);
                chunks.Clear();
            }
        }

        public override void DeleteDeviceFiles(int deviceSerialNumber, CommonFileType fileType, IEnumerable<string> files)
        {
            var path = this.GetDeviceFilePath(FileOperationKind.DeleteFiles, fileType);
            this.adapter.SendRequest<DeviceFileNames, FileInfosResponse>(
                path, new[] { new DeviceFileNames(deviceSerialNumber, files) }, false, null).First();
        }

        /// <summary>
        /// Operation selector for the device file path, with values fixed at 0 to 3.
        /// </summary>
        private enum FileOperationKind
        {
            ListFiles = 0,
            GetFiles = 1,
            AddFiles = 2,
            DeleteFiles = 3,
        }
    }
}
