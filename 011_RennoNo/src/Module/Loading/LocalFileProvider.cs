/*
 * Stores and looks up device binary files in a per-device folder under the shell provider's data
 * path, optionally in a sorting subfolder. Writes go from CreateFile or AppendFile into
 * SaveToFile, which writes the bytes, can compress them, and checks the resulting length against
 * the server size, renaming a mismatched file to a .bak copy. Lookups build name patterns from a
 * shared prefix and filter directory listings by suffix. The set of devices that get a sorting
 * subfolder is rebuilt whenever ShellProvider changes and is shared under a lock. GetFile,
 * GetLastFileInfo and every write check IsAvailable, so ShellProvider must be set first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RennoNo.Module.Settings;
using RennoNo.Module.Sorting;
using RennoNo.Module.Utils;
using GarraTix;
using GarraTix.Extenders;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.Module.Loading {
    public partial class LocalFileProvider : IFileProvider {
        /// <summary>
        /// Suffix for the backup that SetAsBakFile makes by renaming; an earlier backup with the
        /// same name is deleted first.
        /// </summary>
        private const string BakFileExtension = ".bak";
        /// <summary>
        /// Suffix added to each wanted extension when a listing asks to include invalid files.
        /// </summary>
        private const string InvalidFileExtension = ".invalid";

        /// <summary>
        /// Shared prefix built once from the protocol serial-number format; it is prepended to
        /// extensions for suffix matching and used as a format string for file names and search
        /// patterns.
        /// </summary>
        private static readonly string commonBinaryFileNameRegex = string.Format(@"^(\d{{{0}}})-{1}{1}{1}{1}({1}{1})\.", Protocol.SerialNumberFormat, '-', Protocol.UtcTimeFormat);

        private GarraTix.IZennoDor fShellProvider;

        public GarraTix.IZennoDor ShellProvider
        {
            get { return fShellProvider; }
            // Null and the current value are ignored, so the provider can be replaced but never
            // cleared here; any real change rebuilds the sortable-device set.
            set {
                if (value == null || fShellProvider == value)
                    return;
                fShellProvider = value;
                UpdateSortSettings();
            }
        }


        readonly ISortTypeController sortTypeController;
        readonly IFileCompressor fileCompressor;

        /// <summary>
        /// Volatile, so a value set on one thread is seen by CreateFile running on another thread
        /// without a lock.
        /// </summary>
        private volatile bool fCompressCompletedFiles;

        public LocalFileProvider(ISortTypeController sortTypeController, IFileCompressor fileCompressor) {
            this.sortTypeController = sortTypeController;
            this.fileCompressor = fileCompressor;
        }

        /// <summary>
        /// Serial numbers of devices whose data settings enable sorting; UpdateSortSettings fills
        /// it and IsDeviceSortable reads it, each under a lock on the set itself.
        /// </summary>
        [Obsolete("Использовать только в методах Обновление и ТребуетсяСортировка")]
        private readonly HashSet<int> SortableDevices = new HashSet<int>();

        public bool CompressCompletedFiles
        {
            get { return fCompressCompletedFiles; }
            set { fCompressCompletedFiles = value; }
        }

        public bool IsAvailable
        {
            // True only with a shell provider whose devices provider reports a connection and a
            // non-empty data folder; with no shell provider the null-conditional makes this false.
            get { return ShellProvider?.DevicesProvider.IsConnected() == true && !string.IsNullOrEmpty(DataPath); }
        }

        public string DataPath
        {
            // Null while no shell provider is set.
            get { return ShellProvider?.DevicesProvider.GetDataFolder(); }
        }

        public BinaryFile GetFile(BinaryFile binaryFile, bool withData = false) {
            return GetFile(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type, withData);
        }

        /// <summary>
        /// Returns null when the provider is unavailable or the file is missing; the size comes
        /// from the file on disk, cast to int, and the bytes are read only when withData is set.
        /// </summary>
        public virtual BinaryFile GetFile(int deviceNumber, DateTime date, FileType fileType, bool withData = false) {
            if (!IsAvailable)
                return null;
            var filePath = Path.Combine(GetDirectoryPath(deviceNumber, fileType), GetFileName(deviceNumber, date, fileType));
            if (!File.Exists(filePath))
                return null;
            var fileInfo = new FileInfo(filePath);
            return new BinaryFile(deviceNumber, date, fileType) {
                SizeOnClient = (int)fileInfo.Length,
                BinaryData = withData ? File.ReadAllBytes(filePath) : null
            };
        }

        /// <summary>
        /// Takes the device's newest file of the request type, meaning the name that sorts last,
        /// and rebuilds the date and type from that name; null when unavailable or when no file
        /// matches.
        /// </summary>
        public virtual BinaryFile GetLastFileInfo(int deviceNumber, RequestFileType fileType) {
            if (!IsAvailable)
                return null;
            var fileName = GetLastFileName(deviceNumber, fileType);
            if (fileName == null)
                return null;
            // The date is the second dash-separated part of the name without its extension, parsed
            // in the protocol UTC format.
            var date = GetDateTimeFromFileName(Path.GetFileNameWithoutExtension(fileName).Split('-')[1]);
            var type = GetFileTypeFromExtension(Path.GetExtension(fileName));
            return new BinaryFile(deviceNumber, date, type) {
                SizeOnClient = (int)new FileInfo(fileName).Length
            };
        }

        /// <summary>
        /// Unless rewriteOnly is set, the write is skipped when the file on disk already starts
        /// with the new data and is at least as long. Example: a 100-byte file whose first 60 bytes
        /// equal 60 new bytes gets no write; a 40-byte file with matching bytes is shorter, so it
        /// is rewritten.
        /// </summary>
        public virtual void CreateFile(BinaryFile binaryFile, bool rewriteOnly) {
            if (!rewriteOnly) {
                string fileName = GetFullFileName(binaryFile);
                if (File.Exists(fileName)) {
                    var bytesFromFile = ReadBytes(fileName, binaryFile.BinaryData.Length);
                    if (IsPrefixEquals(bytesFromFile, binaryFile.BinaryData) && bytesFromFile.Length >= binaryFile.BinaryData.Length)
                        return;
                }
            }

            // Moves any existing file with the same name aside first, so the Create write below
            // never overwrites it in place.
            SetAsBakFile(binaryFile);

            // Only Hist-type files count as completed and get compression, and only while
            // CompressCompletedFiles is on.
            if (CompressCompletedFiles && IsCompletedFile(binaryFile)) {
                var lastFileInfo = GetLastFileInfo(binaryFile.DeviceSerialNumber, binaryFile.Type.ToRequestFileType());
                if (lastFileInfo != null) {
                    // A strictly older last file is compressed in place and the new file is
                    // written plain; otherwise the new file itself is compressed while it is
                    // written.
                    if (lastFileInfo.Date < binaryFile.Date) {
                        CompressCompletedFile(GetFullFileName(lastFileInfo));

                        SaveToFile(binaryFile, FileMode.Create, false);
                    }
                    else {
                        SaveToFile(binaryFile, FileMode.Create, true);
                    }

                    // Return so that the plain write below does not run a second time; with no
                    // last file, control falls through to that plain write.
                    return;
                }
            }

            SaveToFile(binaryFile, FileMode.Create, false);
        }

        /// <summary>
        /// Appends to the existing file; the size check in SaveToFile then compares the whole
        /// file's length with SizeOnServer, not just the appended part.
        /// </summary>
        public virtual void AppendFile(BinaryFile binaryFile) {
            SaveToFile(binaryFile, FileMode.Append);
        }

        /// <summary>
        /// Renames the file for this binary file to the same name plus .bak and deletes an older
        /// .bak first; does nothing when no file exists, and throws when unavailable.
        /// </summary>
        public void SetAsBakFile(BinaryFile binaryFile) {
            if (!IsAvailable)
                throw new InvalidOperationException(LDLoaderLocalization.mes_SetAsBadFileNotAvalible);
            var fileName = Path.Combine(GetDirectoryPath(binaryFile.DeviceSerialNumber, binaryFile.Type), GetFileName(binaryFile));
            if (File.Exists(fileName)) {
                var bakName = fileName + BakFileExtension;
                if (File.Exists(bakName))
                    File.Delete(bakName);
                File.Move(fileName, bakName);
            }
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params FileType[] fileTypes)
        {
            // Each file type yields one suffix: the shared prefix followed by that type's
            // extension.
            var extensions = fileTypes.Select(x => commonBinaryFileNameRegex + x.ToFileExtension()).ToArray();
            return GetFileNames(deviceNumber, directory, includeInvalid, extensions);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid, params RequestFileType[] fileTypes) {
            // A request type may map to several extensions, and each one becomes a suffix in the
            // same way.
            var extensions = fileTypes.SelectMany(x => x.ToFileExtensions()).Select(x => commonBinaryFileNameRegex + x).ToArray();
            return GetFileNames(deviceNumber, directory, includeInvalid, extensions);
        }

        /// <summary>
        /// Same listing with invalid files left out.
        /// </summary>
        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, params FileType[] fileTypes) {
            return GetFileNames(deviceNumber, directory, false, fileTypes);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, string directory, params RequestFileType[] fileTypes) {
            return GetFileNames(deviceNumber, directory, false, fileTypes);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, FileType fileType, bool includeInvalid = false) {
            // The directory is the sorting subfolder only when the sort controller wants this type
            // sorted and the device is in the sortable set.
            var directoryPath = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));
            return GetFileNames(deviceNumber, directoryPath, includeInvalid, fileType);
        }

        public IEnumerable<string> GetFileNames(int deviceNumber, RequestFileType fileType, bool includeInvalid = false) {
            var directoryPath = GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));
            return GetFileNames(deviceNumber, directoryPath, includeInvalid, fileType);
        }

        /// <summary>
        /// Rebuilds the sortable set from the shell provider's real-device nodes. Each node is
        /// mapped to its serial number, and nodes without one or without SortData enabled are
        /// dropped. A null node list yields an empty set. The query is lazy, so the shell-provider
        /// calls run while the lock is held.
        /// </summary>
        public void UpdateSortSettings() {
            if (ShellProvider == null)
                lock (SortableDevices)
                    SortableDevices.Clear();
            else {
                var sortableDevicePelrimex = ShellProvider.GetElementNodes(ElementType.Device, default(Guid), true)
                    ?.Where(info => info.Type == GroupNodeType.RealDevice)
                    .Select(GetSerialNumber)
                    .Where(IsSortEnabledForDevice)
                    .Select(tuple => tuple.Item1) ??
                    Enumerable.Empty<int>();

                lock (SortableDevices) {
                    SortableDevices.Clear();

                    foreach (var deviceId in sortableDevicePelrimex)
                        SortableDevices.Add(deviceId);
                }
            }
        }

        /// <summary>
        /// Reads up to count bytes from the start of the file, fewer if the file is shorter; the
        /// loop is needed because one Read may return fewer bytes than asked. Any exception, such
        /// as a locked or missing file, returns null.
        /// </summary>
        private byte[] ReadBytes(string fileName, int count) {
            try {
                using (var file = File.OpenRead(fileName)) {
                    count = (int)Math.Min(file.Length, count);
                    var buffer = new byte[count];
                    var readed = 0;
                    while (readed < count) {
                        readed += file.Read(buffer, readed, count - readed);
                    }
                    return buffer;
                }
            }
            catch (Exception) {
                return null;
            }
        }

        /// <summary>
        /// Compares only the overlapping part, so arrays of different lengths match when the
        /// shorter is a prefix of the longer: {1,2,3} and {1,2} give true, and an empty array
        /// matches anything.
        /// </summary>
        private bool IsPrefixEquals(byte[] left, byte[] right) {
            for (int i = Math.Min(left.Length, right.Length), j = 0; j < i; j++)
            {
                if (left[j] != right[j])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Throws when unavailable or when the data is null or empty, creates the directory, writes
        /// in the given mode, then checks the length on disk against SizeOnServer. Example:
        /// SizeOnServer 500 with 480 bytes on disk renames the file to .bak and throws
        /// CheckSizeException with 500 and 480.
        /// </summary>
        private void SaveToFile(BinaryFile binaryFile, FileMode fileMode, bool compress = false) {
            if (!IsAvailable)
                throw new InvalidOperationException(LDLoaderLocalization.mes_SetAsBadFileNotAvalible);
            if (binaryFile.BinaryData == null || binaryFile.BinaryData.Length == 0)
                throw new ArgumentException("У объекта \"BinaryFile\" отсутствуют бинарные данные.");

            int deviceId = binaryFile.DeviceSerialNumber;
            var directory = GetDirectoryPath(deviceId, binaryFile.Type);
            Directory.CreateDirectory(directory); //Не проверяет на существование
            var fileName = Path.Combine(directory, GetFileName(binaryFile));

            using (var fileStream = new FileStream(fileName, fileMode)) {
                if (compress) {
                    // Compression is requested on the open stream before any bytes are written,
                    // and its failures are only logged.
                    CompressStream(fileStream);
                }
                using (var writer = new BinaryWriter(fileStream)) {
                    writer.Write(binaryFile.BinaryData);
                }
            }

            var file = new FileInfo(fileName);
            if (file.Length != binaryFile.SizeOnServer) {
                SetAsBakFile(binaryFile);
                throw new CheckSizeException(fileName, binaryFile.SizeOnServer, (int)file.Length);
            }
        }

        /// <summary>
        /// Compresses an existing file by path with LZNT1; a non-zero result code or any exception
        /// is logged and swallowed, so the write that follows still runs.
        /// </summary>
        private void CompressCompletedFile(string fileName) {
            try {
                int num = fileCompressor.Compress(fileName, FileCompressionType.Lznt1);
                if (num != 0) {
                    ShellProvider.Logger.LogError("Не удалось заархивировать файл. Код ошибки LZNT1: " + num, new object[0]);
                }
            }
            catch (Exception exception) {
                ShellProvider.Logger.LogError("Не удалось заархивировать файл. " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Stream form of the above; logging is skipped when no shell provider is set.
        /// </summary>
        private void CompressStream(FileStream fileStream) {
            try {
                int num = fileCompressor.Compress(fileStream, FileCompressionType.Lznt1);
                if (num != 0) {
                    ShellProvider?.Logger.LogError("Не удалось заархивировать файл. Код ошибки LZNT1: " + num, new object[0]);
                }
            }
            catch (Exception exception) {
                ShellProvider?.Logger.LogError("Не удалось заархивировать файл. " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns an empty sequence for a missing directory. Otherwise it lists files that match
        /// the prefix formatted with the device number and keeps those whose path ends with one of
        /// the suffixes, ignoring case; with includeInvalid, each suffix also counts with .invalid
        /// appended. The result is lazy and reads the directory only when it is enumerated.
        /// </summary>
        private static IEnumerable<string> GetFileNames(int deviceNumber, string directory, bool includeInvalid = false, params string[] fileExtensions) {
            if (!Directory.Exists(directory))
                return Enumerable.Empty<string>();

            if (includeInvalid)
                fileExtensions = fileExtensions.Union(fileExtensions.Select(x => x + InvalidFileExtension)).ToArray();

            var files = Directory.EnumerateFiles(
                directory,
                string.Format(commonBinaryFileNameRegex, deviceNumber) + @"[^" + BakFileExtension + "]");

            return files.Where(x => fileExtensions.Any(y => x.EndsWith(y, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Picks the last name after sorting the listing with the default string comparer; null
        /// when the listing is empty.
        /// </summary>
        private string GetLastFileName(int deviceNumber, RequestFileType fileType) {
            var allFiles = GetFileNames(deviceNumber, fileType);
            if (allFiles == null)
                return null;
            var list = allFiles.ToList();
            list.Sort();
            return list.LastOrDefault();
        }

        /// <summary>
        /// Joins the data path, the serial number in the protocol format, and SortDirectoryName
        /// only when the flag is set and the device is sortable; an empty last part adds no
        /// segment. Throws if DataPath is null.
        /// </summary>
        public string GetDirectoryPath(int deviceNumber, bool unsortedRequired) {
            var dataPath = DataPath;
            var sDeviceNumber = deviceNumber.ToString(Protocol.SerialNumberFormat);
            var sortRequired = (unsortedRequired && IsDeviceSortable(deviceNumber)) ? SortDirectoryName : string.Empty;
            return Path.Combine(dataPath, sDeviceNumber, sortRequired);
        }

        public string GetDirectoryPath(int deviceNumber, FileType fileType) {
            return GetDirectoryPath(deviceNumber, sortTypeController.ShouldBeSorted(fileType));
        }

        public string GetFileName(IBinaryFile binaryFile) {
            return GetFileName(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type);
        }

        /// <summary>
        /// Formats the shared prefix plus an optional extension group, with the device number, date
        /// and file-type extension as arguments.
        /// </summary>
        public string GetFileName(int deviceNumber, DateTime date, FileType fileType) {
            return string.Format(commonBinaryFileNameRegex + @"(\.[\da-z]+)?", deviceNumber, date, fileType.ToFileExtension());
        }

        public string GetFullFileName(IBinaryFile binaryFile) {
            return GetFullFileName(binaryFile.DeviceSerialNumber, binaryFile.Date, binaryFile.Type);
        }

        public string GetFullFileName(int deviceNumber, DateTime date, FileType fileType) {
            return Path.Combine(GetDirectoryPath(deviceNumber, fileType), GetFileName(deviceNumber, date, fileType));
        }

        private bool IsDeviceSortable(int deviceNumber) {
            lock (SortableDevices)
                return SortableDevices.Contains(deviceNumber);
        }

        /// <summary>
        /// Matches the extension exactly and case-sensitively; any other extension throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static FileType GetFileTypeFromExtension(string extension) {
            switch (extension)
            {
                case ".bin":
                    return FileType.Bin;
                case ".bin_":
                    return FileType.Binbin;
                case ".grf":
                    return FileType.Grph;
                case ".rcp":
                    return FileType.Recp;
                default:
                    throw new ArgumentOutOfRangeException("extension", extension);
            }
        }

        /// <summary>
        /// Parses with AssumeUniversal, then calls ToUniversalTime so the result has UTC kind
        /// rather than local.
        /// </summary>
        private static DateTime GetDateTimeFromFileName(string value) {
            return DateTime.ParseExact(value, Protocol.UtcTimeFormat, null, System.Globalization.DateTimeStyles.AssumeUniversal).ToUniversalTime();
        }

        /// <summary>
        /// Hist files count as completed, and these are the files CreateFile compresses.
        /// </summary>
        private static bool IsCompletedFile(IBinaryFile file) {
            return file.Type.ToRequestFileType() == RequestFileType.Hist;
        }

        /// <summary>
        /// Pairs the serial number with the node GUID so that the settings lookup can use the GUID;
        /// null when the device has no serial number.
        /// </summary>
        private Tuple<int, Guid> GetSerialNumber(GroupOrElementInfo device) {
            var serialNumber = ShellProvider.GetSerialNumber(device.GUID);
            if (serialNumber == null)
                return null;
            return new Tuple<int, Guid>(serialNumber.GetValueOrDefault(), device.GUID);
        }

        private bool IsSortEnabledForDevice(Tuple<int, Guid> arg) {
            // Null pairs are rejected; otherwise the device's data settings, with all inheritance
            // applied, decide through SortData.
            return arg != null && ShellProvider.GetMySettings(SettingsType.Data, ElementType.Device, arg.Item2, InheritType.All).To<DataSortSettings>().SortData;
        }
    }
}
