/*
 * Builds an informational log message about a loaded file from one of three sources: a binary
 * file, a photo, or a common file. Each constructor copies the name, sizes and received data
 * length into fields, so GetMessage uses only these captured values.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal;


namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public sealed class FileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        private readonly string _fileName;
        private readonly int _fileSizeOnClient;
        private readonly int _dataByteCount;
        private readonly int _fileSizeOnServer;
        private readonly int _deviceSerialNumber;


        /// <summary>
        /// Stays 0 when built from an ICommonFile, because that constructor never assigns it.
        /// </summary>
        public int DeviceSerialNumber => _deviceSerialNumber;


        public FileLoadedLogMessageEventArgs(string host, LogFileType fileType, BinaryFile binFile) : base(host, fileType)
        {
            _deviceSerialNumber = binFile.DeviceSerialNumber;
            _fileName = binFile.Name;
            _fileSizeOnClient = binFile.SizeOnClient;
            // The length of the bytes actually received is logged next to both stated sizes, so
            // any mismatch is visible in the message.
            _dataByteCount = binFile.BinaryData.Length;
            _fileSizeOnServer = binFile.SizeOnServer;
        }

        public FileLoadedLogMessageEventArgs(string host, LogFileType fileType, PhotoInfo photoInfo) : base(host, fileType)
        {
            _deviceSerialNumber = photoInfo.DeviceSerial;
            _fileName = photoInfo.GetFilename();
            // A photo gives no client-side size, so 0 is logged in its place.
            _fileSizeOnClient = 0;
            _dataByteCount = photoInfo.Data.Length;
            _fileSizeOnServer = photoInfo.Size;
        }

        public FileLoadedLogMessageEventArgs(string host, LogFileType fileType, ICommonFile commonFile) : base(host, fileType)
        {
            _fileName = commonFile.Name;
            _fileSizeOnClient = 0;
            _dataByteCount = commonFile.Content.Length;
            _fileSizeOnServer = commonFile.Size;
        }


        protected override string GetMessage()
        {
            // The placeholders take, in order: name, client size, received byte count and server
            // size.
            return string.Format(FormatString, _fileName, _fileSizeOnClient, _dataByteCount, _fileSizeOnServer);
        }
    }
}
