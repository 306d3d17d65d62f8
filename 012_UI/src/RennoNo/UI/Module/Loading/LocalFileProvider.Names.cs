using System.Linq;

// What 012's local file store (LocalFileProvider) and record sorter (DeviceRecordSorter) name and no file holds, written
// from their calls: the parts of a device file's name ("0028888-241028.bin": serial, '-', the day, '.', the extension,
// as the server's files and 054's sorter name them), the sorted files' folder, and the sorter's file extensions.

/// <summary>The parts of a device data file's name that LocalFileProvider puts after its (hidden) serial-and-day format.</summary>
internal static class AutoGRAPHSettingsFileName
{
    /// <summary>Stands for any characters in a file search.</summary>
    public const char WildCardChar = '*';

    /// <summary>Put after the serial-and-day format: the dot and the file's extension (the format's third value).</summary>
    public const string DataFileNameSeparator = ".{2}";

    /// <summary>The day in a file's name.</summary>
    public const string DataFileNameDateFormatString = "yyMMdd";

    // The extensions (with the dot, as Path.GetExtension gives them) of the four kinds of file the store reads back:
    // those the protocol's file types write (ServerProtocol.FileTypeExtensions.ToFileExtension).
    public const string FileTechDataExtention = ".bin";
    public const string FileErrorsCountExtention = ".sbin";
    public const string FileLogReadFullExtention = ".route";
    public const string FileLogBinarySymbolicExtention = ".last";
}

/// <summary>The subfolder of a device's folder that holds its sorted (weekly) files.</summary>
internal static class DataSubPathName
{
    public const string Sorted = "sorted";
}

/// <summary>The store's message; its text is hidden, as the module's other strings are: a placeholder from its name.</summary>
internal static class Strings
{
    public static string BinaryDataIsMissing => "sBinaryDataIsMissing";
}

namespace RennoNo.UI.Module.Loading
{
    public partial class LocalFileProvider
    {
        /// <summary>The stored bytes read start as the new data does (the caller checks the stored file is not shorter).</summary>
        private static bool IsSameBinaryData(byte[] stored, byte[] data)
            => stored != null && data != null && stored.Take(data.Length).SequenceEqual(data.Take(stored.Length));

        /// <summary>The part of a file's name before the searched ending is a plain data file's name (no further dot: not a backup or other copy).</summary>
        private static bool CheckFileNamePart(string fileName, int startIndex, int length)
            => fileName.IndexOf('.', startIndex, length) < 0;
    }
}
