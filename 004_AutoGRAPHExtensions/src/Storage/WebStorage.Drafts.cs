using System.IO;
using System.Linq;
using GarraTix;

namespace AutoGRAPH.Extensions.Storage
{
    partial class WebStorage
    {
        /// <summary>
        /// The draft records of a device's data file: the file in the device's folder (as the file reader names it) of the
        /// first plain data directory that holds it; null when none does.
        /// </summary>
        DraftItems IStorage.GetDraftItems(IZennoDor shell, ReadRecordRequest request, string folder)
        {
            var path = systemParams.Directories.Data
                .Where(dir => dir.IndexOf(SCHEMA_SEPARATOR, System.StringComparison.Ordinal) < 0 || dir.StartsWith("file://"))
                .Select(dir => Path.Combine(dir.StartsWith("file://") ? dir.Substring(7) : dir, request.serialNo.ToString("D7"), request.fileName))
                .FirstOrDefault(File.Exists);
            return path != null ? BINParser.AbstractLoader.GetDraftItems(path, request.entriesOffset, request.entriesToRead, false) : null;
        }
    }
}
