/*
 * Callback shapes for progress reports; each one ends with received and totalSize. The two file
 * callbacks also carry a serial number, a date and the client and server sizes.
 */
namespace ServerClient
{
    internal delegate void FileLoadingProgressHandler(int serialNumber, System.DateTime date, ServerProtocol.RequestFileType fileType, int sizeOnClient, int sizeOnServer, int received, int totalSize);

    internal delegate void FileInfoProgressHandler(int serialNumber, System.DateTime date, int sizeOnClient, int sizeOnServer, int received, int totalSize);

    internal delegate void ByteProgressHandler(int received, int totalSize);
}
