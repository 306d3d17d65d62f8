/*
 * Stores and reads per-device binary files on the local disk under the data folder given by the
 * shell provider. Each path is the device folder, optionally its Sorted subfolder, plus a name
 * built from one shared format of device number, date and type extension. The Sorted subfolder is
 * used only for devices in sortedDevices, which UpdateSortSettings rebuilds from the shell's
 * data-sort settings whenever a new shell is assigned. Writes move the current file to a .bak copy
 * first, may compress the previous latest-log file, and after writing compare the file length with
 * the server size. Listing methods turn file types into extension patterns and filter the matches
 * in a device folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using RennoNo.Module.Settings;
using NLog;
using GarraTix.Extenders;
using GarraTix;
using RennoNo.Module.Sorting;
using ServerProtocol;
using ServerProtocol.Structure;
using File = System.IO.File;
using FileType = ServerProtocol.Structure.FileType;

namespace RennoNo.UI.Module.Loading
{
    public partial class LocalFileProvider : IFileProvider
    {
        /// <summary>
        /// Built once from resources with '-' as one argument; later string.Format calls fill its
        /// placeholders with a device number and either a date or a wildcard. GetLastFileInfo
        /// depends on the date being the second '-'-separated part of a file name.
        /// </summary>
        private static readonly string AllFilesNameFormat = string.Format(ResourceStrings.GetString(33642),
            ResourceStrings.GetString(33660), '-', ResourceStrings.GetString(33649));
        /// <summary>
        /// SetAsBakFile appends this to the whole file path, keeping one previous copy per file.
        /// </summary>
        private const string BakSuffix = ".bak";
        /// <summary>
        /// When includeInvalid is set, each search pattern is also tried with this suffix appended.
        /// </summary>
        private const string InvalidSuffix = ".invalid";
        private IZennoDor shellProvider;
        private readonly ISortTypeController sortTypeController;
        private readonly IFileCompressor fileCompressor;
        /// <summary>
        /// Volatile so that a value set on one thread is seen by writes running on other threads
        /// without a lock.
        /// </summary>
        private volatile bool compressCompletedFiles;
        /// <summary>
        /// The setter ignores null and the current instance, so once a shell is set it cannot be
        /// cleared here; each new shell rebuilds sortedDevices at once.
        /// </summary>
        public IZennoDor ShellProvider
        {
            get => shellProvider;
            set
            {
                if (value == null) return;
                if (shellProvider == value) return;

                shellProvider = value;
                UpdateSortSettings();
            }
        }

        public bool CompressCompletedFiles
        {
            get => compressCompletedFiles;
            set => compressCompletedFiles = value;
        }

        /// <summary>
        /// Needs a shell, a connected device provider and a non-empty data folder; GetFile,
        /// GetLastFileInfo, SetAsBakFile and CreateFileInternal test this before touching the disk.
        /// </summary>
        public bool IsAvailable => ((GarraTix.UI.IZennoDor) ShellProvider)?.DevicesProvider.IsConnected() == true && !string.IsNullOrEmpty(DataPath);

        /// <summary>
        /// Null while no shell is set.
        /// </summary>
        public string DataPath => ((GarraTix.UI.IZennoDor) ShellProvider)?.DevicesProvider.GetDataFolder();

        /// <summary>
        /// Serial numbers of devices whose files go in the Sorted subfolder; every read and rebuild
        /// locks on the set itself.
        /// </summary>
        [Obsolete("Использовать только в методах Обновление и ТребуетсяСортировка")]
        private readonly HashSet<int> sortedDevices = new HashSet<int>();

        public LocalFileProvider(ISortTypeController sortTypeController, IFileCompressor fileCompressor)
        {
            this.sortTypeController = sortTypeController;
            this.fileCompressor = fileCompressor;
        }

        public BinaryFile GetFile(BinaryFile binaryFile, bool withData = false) =>
            GetFile(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type, withData);

        /// <summary>
        /// Returns null rather than throwing when the provider is unavailable or the file is
        /// absent; with withData the whole file is read into memory.
        /// </summary>
        public virtual BinaryFile GetFile(int deviceNumber, DateTime date, FileType fileType, bool withData = false)
        {
            if (!IsAvailable) return null;

            var filePath = Path.Combine(GetDirectoryPath(deviceNumber, fileType),
                GetFileName(deviceNumber, date, fileType));
            if (!File.Exists(filePath)) return null;

            var fileInfo = new FileInfo(filePath);
            return new BinaryFile(deviceNumber, date, fileType)
            {
                SizeOnClient = (int) fileInfo.Length,
                BinaryData = withData ? File.ReadAllBytes(filePath) : null
            };
        }

        /// <summary>
        /// Takes the greatest matching name from GetFileToShare, parses the date from its second
        /// '-'-separated part and maps the extension back to a FileType, which throws for any
        /// extension other than the four known ones.
        /// </summary>
        public virtual BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType)
        {
            if (!IsAvailable) return null;

            var filePath = GetFileToShare(deviceNumber, fileType);
            if (filePath == null) return null;
            var date = GetDateFromPath(Path.GetFileNameWithoutExtension(filePath).Split('-')[1]);

            var serverFileType = GetFileType(Path.GetExtension(filePath));

            return new BinaryFile(deviceNumber, date, serverFileType) {SizeOnClient = (int) new FileInfo(filePath).Length};
        }

        /// <summary>
        /// With rewriteOnly the write is skipped if the existing file begins with the same bytes
        /// and is at least as long. Example: an existing 120-byte file and 100 incoming bytes: the
        /// first 100 bytes are read, and if they match, 100 &gt;= 100 and nothing is written.
        /// </summary>
        public virtual void CreateFile(BinaryFile binaryFile, bool rewriteOnly)
        {
            if (rewriteOnly)
            {
                var targetFile = GetFullFileName(binaryFile);
                if (File.Exists(targetFile))
                {
                    var targetFileBinaryData = TryGetBinaryData(targetFile, binaryFile.BinaryData.Length);
                    if (IsSameBinaryData(targetFileBinaryData, binaryFile.BinaryData) &&
                        targetFileBinaryData.Length >= binaryFile.BinaryData.Length) return;
                }
            }

            // The existing file is moved aside before any write, so FileMode.Create always starts
            // a fresh file and the old content survives as .bak.
            SetAsBakFile(binaryFile);

            // Only for latest-log types with compression enabled and a previous latest file found.
            // If that file is newer, the incoming file is older data and is written compressed;
            // otherwise the previous file is compressed in place and the incoming one is written
            // normally.
            if (CompressCompletedFiles && IsActualFile(binaryFile) && GetLastFileInfo(
                binaryFile.DeviceSerialNumber, binaryFile.Type.ToRequestFileType()) is { } lastFile)
            {
                if (lastFile.Date > binaryFile.Date)
                {
                    CreateFileInternal(binaryFile, FileMode.Create, true);
                    return;
                }
                TryCompressFile(GetFullFileName(lastFile));
            }

            CreateFileInternal(binaryFile, FileMode.Create);
        }

        /// <summary>
        /// No .bak copy is made here, and the size check in CreateFileInternal compares the whole
        /// file after appending, earlier content included.
        /// </summary>
        public virtual void AppendFile(BinaryFile binaryFile) => CreateFileInternal(binaryFile, FileMode.Append);

        /// <summary>
        /// Throws when unavailable; a missing original is a no-op, and an older .bak is deleted
        /// first because File.Move does not overwrite.
        /// </summary>
        public void SetAsBakFile(BinaryFile binaryFile)
        {
            if (!IsAvailable) throw new InvalidOperationException(ResourceStrings.GetString(33081));
            var originalFilePath =
                Path.Combine(GetDirectoryPath(binaryFile.DeviceSerialNumber, binaryFile.Type),
                    GetFileName(binaryFile));
            if (!File.Exists(originalFilePath)) return;

            var newFilePath = originalFilePath + BakSuffix;
            if (File.Exists(newFilePath)) File.Delete(newFilePath);
            File.Move(originalFilePath, newFilePath);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid,
            params FileType[] fileTypes) =>
            GetFileNames(deviceNumber, directory, includeInvalid,
                fileTypes.Select(e => e.ToFileExtension()).ToArray());

        /// <summary>
        /// A request type can map to several extensions, so the lists are flattened into one
        /// pattern array.
        /// </summary>
        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid,
            params RequestFileType[] fileTypes) => GetFileNames(deviceNumber, directory, includeInvalid,
            fileTypes.Select(e => e.ToFileExtensions()).SelectMany(e => e).ToArray());

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, params FileType[] fileTypes) =>
            GetFileNames(deviceNumber, directory, false, fileTypes);

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, params RequestFileType[] fileTypes) =>
            GetFileNames(deviceNumber, directory, false, fileTypes);

        /// <summary>
        /// The ShouldBeSorted result is passed as unsortedRequired, so true selects the device root
        /// folder, and false selects the Sorted subfolder only for devices in sortedDevices.
        /// </summary>
        public IEnumerable<string> GetFileNames(int deviceNumber, FileType fileType, bool includeInvalid = false)
        {
            var directoryStr = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));

            return GetFileNames(deviceNumber, directoryStr, includeInvalid, fileType);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, RequestFileType fileType,
            bool includeInvalid = false)
        {
            var directoryStr = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));

            return GetFileNames(deviceNumber, directoryStr, includeInvalid, fileType);
        }

        /// <summary>
        /// With no shell the set is emptied. Otherwise only element nodes with a serial number
        /// whose inherited DataSort setting has SortData set are kept; a null node list gives an
        /// empty set.
        /// </summary>
        public void UpdateSortSettings()
        {
            var shell = ShellProvider;

            if (shell == null)
            {
                lock (sortedDevices)
                {
                    sortedDevices.Clear();
                }

                return;
            }

            var groups = ShellProvider.GetElementNodes(ElementType.Device);

            // The query is lazy, so nodes and settings are read inside the lock below, during the
            // foreach, not here.
            var sortedDeviceSerialNumbers =
                groups?.Where(group => @group.Type == GroupNodeType.Element)
                    .Select(group =>
                    {
                        var serialNumber = ShellProvider.GetSerialNumber(@group.GUID);
                        if (!serialNumber.HasValue) return null;
                        return new Tuple<int, Guid>(serialNumber.Value, @group.GUID);
                    })
                    .Where(e => e != null &&
                        ShellProvider.GetMySettings(SettingsType.DataSort, ElementType.Device, e.Item2, InheritType.Inherit)
                            .To<DataSortSettings>().SortData)
                    .Select(e => e.Item1)
                ?? Array.Empty<int>();

            lock (sortedDevices)
            {
                sortedDevices.Clear();
                foreach (var serialNumber in sortedDeviceSerialNumbers)
                {
                    sortedDevices.Add(serialNumber);
                }
            }
        }

        /// <summary>
        /// The directory search matches every file starting with the device number, then each path
        /// must end with one of the patterns and pass BakFileNameSearcher. A missing directory
        /// gives an empty result; enumeration is lazy, so disk errors show up while iterating.
        /// </summary>
        private static IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid = false,
            params string[] searchPatterns)
        {
            if (!Directory.Exists(directory)) return Enumerable.Empty<string>();

            string[] allPatterns;
            if (includeInvalid)
            {
                // Example: patterns [".x"] become [".x", ".x.invalid"].
                allPatterns = searchPatterns.Concat(searchPatterns.Select(e => e + InvalidSuffix)).ToArray();
            }
            else
            {
                allPatterns = searchPatterns;
            }

            return Directory.EnumerateFiles(directory,
                    string.Format(AllFilesNameFormat, deviceNumber, AutoGRAPHSettingsFileName.WildCardChar) +
                    AutoGRAPHSettingsFileName.WildCardChar)
                .Where(e => allPatterns.Any(search => e.EndsWith(search) && BakFileNameSearcher(e, search)));
        }

        /// <summary>
        /// Isolates the name between the last directory separator and the matched pattern and
        /// passes its position and length to CheckFileNamePart. Example: "d\ab.ext" with ".ext":
        /// the separator is at index 1, so the start is 2 and the length is 8 - 2 - 4 = 2, giving
        /// "ab".
        /// </summary>
        private static bool BakFileNameSearcher(string fileName, string searchPattern)
        {
            var searchStartIndex = fileName.LastIndexOf(Path.DirectorySeparatorChar);
            if (searchStartIndex < 0) return false;
            searchStartIndex++;

            var fileNamePartLength = fileName.Length - searchStartIndex - searchPattern.Length;
            if (fileNamePartLength < 0) return false;

            return CheckFileNamePart(fileName, searchStartIndex, fileNamePartLength);
        }

        /// <summary>
        /// Returns the greatest name under invariant case-insensitive comparison, not the newest
        /// file by timestamp; null when no file matches.
        /// </summary>
        private string GetFileToShare(int deviceNumber, RequestFileType fileType)
        {
            var fileNames = GetFileNames(deviceNumber, fileType);
            if (fileNames == null) return null;

            string lastFileName = null;
            foreach (var fileName in fileNames)
            {
                if (lastFileName == null ||
                    string.Compare(fileName, lastFileName, StringComparison.InvariantCultureIgnoreCase) > 0)
                {
                    lastFileName = fileName;
                }
            }

            return lastFileName;
        }

        /// <summary>
        /// The device number is formatted with a resource format string; an empty third part leaves
        /// the device folder itself. Path.Combine throws if DataPath is null.
        /// </summary>
        public string GetDirectoryPath(int deviceNumber, bool unsortedRequired) => Path.Combine(DataPath,
            deviceNumber.ToString(ResourceStrings.GetString(32940)),
            unsortedRequired || !IsDeviceSorted(deviceNumber) ? string.Empty : DataSubPathName.Sorted);

        public string GetDirectoryPath(int deviceNumber, FileType fileType) =>
            GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));

        public string GetFileName(IBinaryFile binaryFile) =>
            GetFileName(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type);

        /// <summary>
        /// The separator is appended to the format before formatting; the arguments are device
        /// number, date and extension, in that order.
        /// </summary>
        public string GetFileName(int deviceNumber, DateTime date, FileType fileType) =>
            string.Format(AllFilesNameFormat + AutoGRAPHSettingsFileName.DataFileNameSeparator, deviceNumber, date,
                fileType.ToFileExtension());

        public string GetFullFileName(IBinaryFile binaryFile) => GetFullFileName(binaryFile.DeviceSerialNumber,
            binaryFile.Date, binaryFile.Type);

        public string GetFullFileName(int deviceNumber, DateTime date, FileType fileType) =>
            Path.Combine(GetDirectoryPath(deviceNumber, fileType), GetFileName(deviceNumber, date, fileType));

        /// <summary>
        /// Locked because UpdateSortSettings clears and refills the same set.
        /// </summary>
        private bool IsDeviceSorted(int deviceNumber)
        {
            lock (sortedDevices)
            {
                return sortedDevices.Contains(deviceNumber);
            }
        }

        /// <summary>
        /// An unknown extension throws ArgumentOutOfRangeException, which propagates out of
        /// GetLastFileInfo.
        /// </summary>
        private static FileType GetFileType(string extension)
        {
            if (extension == AutoGRAPHSettingsFileName.FileTechDataExtention) return FileType.TechData;
            if (extension == AutoGRAPHSettingsFileName.FileErrorsCountExtention) return FileType.ErrorsCount;
            if (extension == AutoGRAPHSettingsFileName.FileLogReadFullExtention) return FileType.LoggingCommon;
            if (extension == AutoGRAPHSettingsFileName.FileLogBinarySymbolicExtention) return FileType.LoggingDeviceIo;

            throw new ArgumentOutOfRangeException(nameof(extension), extension);
        }

        /// <summary>
        /// The exact date format is parsed as UTC; ParseExact returns a local-kind value, which
        /// ToUniversalTime turns back into a UTC-kind DateTime.
        /// </summary>
        private static DateTime GetDateFromPath(string dataStr) => DateTime.ParseExact(dataStr,
            AutoGRAPHSettingsFileName.DataFileNameDateFormatString, null,
            DateTimeStyles.AssumeUniversal).ToUniversalTime();

        /// <summary>
        /// Пытается читать данные из файла для сравнения. Если длинна файла меньше <see cref="maxBytes"/>, то читает его полностью.
        /// </summary>
        /// <param name="fileName">Полномочное имя файла</param>
        /// <param name="maxBytes">Максимальное количество байт читаемых из файла</param>
        /// <returns>null в случае неудачи</returns>>
        private byte[] TryGetBinaryData(string fileName, int maxBytes)
        {
            // Any exception, such as a locked or vanished file, makes this return null.
            try
            {
                using (var fileStream = File.OpenRead(fileName))
                {
                    // Example: a 50-byte file and maxBytes 100 give a 50-byte array, so
                    // CreateFile's length test sees that the file is shorter.
                    maxBytes = (int) Math.Min(fileStream.Length, maxBytes);
                    var result = new byte[maxBytes];
                    var readBytes = 0;
                    // Read may return fewer bytes than asked, so it is repeated until the buffer
                    // is full.
                    while (readBytes < maxBytes)
                    {
                        readBytes += fileStream.Read(result, readBytes, maxBytes - readBytes);
                    }

                    return result;
                }
            } catch (Exception)
            {
                return null;
            }
        }

        private static bool IsActualFile(IBinaryFile e) => e.Type.ToRequestFileType() == RequestFileType.LatestLog;

        /// <summary>
        /// Creates the target directory if needed and writes through the chosen FileMode. With
        /// compress set, compression is applied to the open stream before any data is written.
        /// </summary>
        private void CreateFileInternal(BinaryFile binaryFile, FileMode fileMode, bool compress = false)
        {
            if (!IsAvailable) throw new InvalidOperationException("Provider is not available");

            var binaryData = binaryFile.BinaryData;
            // Null or empty data is rejected before any path is built or file opened.
            if (binaryData == null || binaryFile.BinaryData.Length == 0)
            {
                throw new ArgumentException(Strings.BinaryDataIsMissing);
            }

            var deviceNumber = binaryFile.DeviceSerialNumber;
            var fileDirectory = GetDirectoryPath(deviceNumber, binaryFile.Type);
            Directory.CreateDirectory(fileDirectory);
            var filePath = Path.Combine(fileDirectory, GetFileName(binaryFile));
            using (var stream = new FileStream(filePath, fileMode))
            {
                if (compress) TryCompressFile(stream);
                using (var writer = new BinaryWriter(stream))
                {
                    writer.Write(binaryFile.BinaryData);
                }
            }

            var resultFileInfo = new FileInfo(filePath);
            // On a length mismatch the file is moved to .bak before the exception is thrown, so a
            // wrong-sized file is not left under its real name.
            if (resultFileInfo.Length != binaryFile.SizeOnServer)
            {
                SetAsBakFile(binaryFile);
                throw new CheckSizeException(filePath, binaryFile.SizeOnServer, (int) resultFileInfo.Length);
            }
        }

        /// <summary>
        /// Compression failures are logged and not thrown, so a write continues; any nonzero state
        /// from the compressor counts as an error.
        /// </summary>
        private void TryCompressFile(string filePath)
        {
            try
            {
                var compressState = fileCompressor.Compress(filePath, FileCompressionType.Lznt1);
                if (compressState != 0)
                {
                    ShellProvider.Logger.LogError($"FileCompressor error state: {compressState}");
                }
            }
            catch (Exception ex)
            {
                ShellProvider.Logger.LogError($@"Error during compression: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Same as the path overload, but acts on the already open stream and skips logging when no
        /// shell is set.
        /// </summary>
        private void TryCompressFile(FileStream stream)
        {
            try
            {
                var compressState = fileCompressor.Compress(stream, FileCompressionType.Lznt1);
                if (compressState != 0)
                {
                    var shellProvider = ShellProvider;
                    if (shellProvider == null) return;
                    shellProvider.Logger.LogError($"FileCompressor error state: {compressState}");
                }
            }
            catch (Exception ex)
            {
                var shellProvider = ShellProvider;
                if (shellProvider == null) return;
                shellProvider.Logger.LogError($@"Error during compression: {ex.Message}", ex);
            }
        }
    }
}
