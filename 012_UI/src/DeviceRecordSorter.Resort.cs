using System.IO;
using System.Linq;

// What DeviceRecordSorter (DeviceSortedFileLoadingTask.cs) names and no file holds: the sort of all of a device's files,
// which IDataSortHandler asks (the sorting watcher's full re-sort), and the event of the files it reads and writes.

/// <summary>
/// The sorter's file extensions and day format: the 16-byte-record (.sbin) and 12-byte-record (.bin) files, as 054's
/// sorter tells them apart; a week's file is named by its Monday.
/// </summary>
internal static class Constants
{
    public const string DT55Ext = ".sbin";
    public const string DT22BinaryTransfer = ".bin";
    public const string DateOnlySquashed = "yyMMdd";
}

/// <summary>A step of the sort: a file read, or a sorted (week) file written.</summary>
internal enum DSHFileOperation
{
    LoadFile,
    FixingFilePath,
}

/// <summary>Reports a file the sorter read or wrote: the device, the step, the file, its records and bytes.</summary>
internal delegate void DSHReadWriteFileDelegate(int fileIndex, DSHFileOperation operation, string fileName, int recordCount, int fileSize);

internal partial class DeviceRecordSorter
{
    /// <summary>
    /// Sorts every file of the unsorted folder, in name order, into the device's folder (ResortBinaries each).
    /// </summary>
    public void ResortBinariesAll(int serial, string deviceDirectory, string unsortedDirectory, string lastFileFullName)
    {
        if (!Directory.Exists(unsortedDirectory)) return;

        foreach (var file in Directory.GetFiles(unsortedDirectory).Where(f => !f.EndsWith(c_strInvalidExt)).OrderBy(f => f))
            ResortBinaries(serial, deviceDirectory, file, File.ReadAllBytes(file));
    }
}

static partial class RecordSortExtensions
{
    /// <summary>Records of one time and kind keep the order of their attribute (the record's sub-kind).</summary>
    private static int GetSecondaryTypeOrder(BINParser.DeviceRecord record) => record.ATTR;
}
