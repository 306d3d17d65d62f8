/*
 * Closes the data-file response base over its two entry types, giving one response for file
 * segments and one for missing file data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    class FileSegmentsResponse : DataFilesResponseBase<FileSegmentInfo>
    {
        public FileSegmentsResponse()
        {
        }
    }

    class FileMissingDataResponse : DataFilesResponseBase<FileMissingDataInfo>
    {
        public FileMissingDataResponse()
        {
        }
    }
}
