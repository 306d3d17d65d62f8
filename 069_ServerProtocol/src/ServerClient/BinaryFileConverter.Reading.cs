using ServerProtocol;
using ServerProtocol.Structure;

namespace ServerClient
{
    /// <summary>
    /// The rest of BinaryFileConverter: the file read from the answer, its progress and the
    /// event that hands it on.
    /// </summary>
    internal partial class BinaryFileConverter
    {
        /// <summary>
        /// The data of the file read: from Offset on, as much as the server sent.
        /// </summary>
        private BinaryFile ReadBinaryFile(FileMissingDataInfo info)
        {
            return new BinaryFile(DeviceId.SerialNumber, info.Date, info.IsOldBinFormat ? FileType.SBin : FileType.Bin)
            {
                SizeOnClient = info.Offset,
                SizeOnServer = info.EndOffset,
                BinaryData = info.MissingData
            };
        }

        private void ReadBinaryFile(int received, int totalSize)
        {
            FileLoadingProgress?.Invoke(this, new FileLoadingProgressEventArgs(null, DeviceId?.SerialNumber ?? 0,
                _response.Date, RequestFileType.Bin, _response.Offset, totalSize, received, totalSize));
        }

        private void RaiseBinaryFileLoaded(BinaryFileEventArgs e)
        {
            BinaryFileLoaded?.Invoke(this, e);
        }
    }
}
