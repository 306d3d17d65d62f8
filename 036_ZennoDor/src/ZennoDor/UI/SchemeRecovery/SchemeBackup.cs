/*
 * Creates, prunes, restores and deletes per-scheme backup archives. Save serializes a scheme
 * through a quant storage into a random temp folder, zips that folder into memory with code page
 * 866 entry names, and writes it to backupsFolder/<guid>/<timestamp>.zip, switching to a UAC write
 * on access denial; it then trims the folder to the MaxBackupsCount setting. Load first tries the
 * legacy route for files without the .zip extension; otherwise it checks that every entry stays
 * inside a fresh temp folder, extracts there and loads the first scheme found. Each temp folder is
 * deleted in a finally block, and every storage is built from a container bound to the current
 * scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeStorage;
using DryIoc;
using Ionic.Zip;

namespace ZennoDor.UI.SchemeRecovery
{
    /// <summary>
    /// Сохранение схемы, чтобы ее можно было потом восстановить
    /// </summary>
    public static class SchemeBackup
    {
        /// <summary>
        /// Расширение файла архива с квантами схемы
        /// </summary>
        public const string QuantBackupFileExtension = ".zip";

        /// <summary>
        /// Used both to name backup files in Save and to parse them back in GetFileCreatingTime;
        /// the fixed 14-digit, year-first layout makes names sort in time order as plain strings.
        /// </summary>
        public const string TimeStampPattern = "yyyyMMddHHmmss";

        /// <summary>
        /// Fallback when MaxBackupsCount is missing or not an integer; RemoveOldBackups also writes
        /// it back to the config.
        /// </summary>
        private const int DefaultBackupsCount = 5;

        /// <summary>
        /// Entry-name encoding for archives this class writes, and for reading any file with the
        /// .zip extension.
        /// </summary>
        private static readonly Encoding DefaultQuantZipEncoding = Encoding.GetEncoding(866);

        /// <summary>
        /// Chooses the entry-name encoding from the extension alone: .zip gives code page 866,
        /// anything else gives UTF-16; Load also uses this choice to decide whether to try the
        /// legacy route.
        /// </summary>
        private static Encoding GetEncoding(string file)
        {
            if (Path.GetExtension(file) == QuantBackupFileExtension)
            {
                return DefaultQuantZipEncoding;
            }

            return Encoding.Unicode;
        }

        /// <summary>
        /// Сохранение схемы, чтобы ее можно было потом восстановить
        /// </summary>
        /// <param name="schemeId">Идентификатор схемы</param>
        public static void Save(Guid schemeId, bool auto = false)
        {
            // If the storage returns null, the overload below returns without logging or pruning.
            var schemeOpeningResult = GlobalSettings.Container.Resolve<ISchemeStorage>().Load(schemeId);

            Save(schemeOpeningResult, auto);
        }

        public static void Save(SchemeOpeningResult scheme, bool auto = false)
        {
            if (scheme == null)
            {
                return;
            }

            var schemeId = scheme.SchemeStore.GUID;
            GlobalSettings.LogInfo("[{0}] Сохранение резервной копии схемы", schemeId.ToString());

            // Set when the write falls back to UAC, so the pruning step deletes through UAC as
            // well.
            var uacNeeded = false;
            // Every failure while building or writing is logged here rather than thrown, and
            // pruning below still runs afterwards.
            try
            {
                using (var memoryStream = BuildBackupArchive(scheme))
                {
                    var timeString = DateTime.Now.ToString(TimeStampPattern);
                    if (auto)
                    {
                        // Automatic backups get a suffix after a space, so the name becomes
                        // '<timestamp> Авторезервнокопия.zip'.
                        timeString += " Авторезервнокопия";
                    }

                    // GetBackupFilePath creates the scheme's backup folder as a side effect.
                    var backupFilePath = GetBackupFilePath(schemeId, timeString + QuantBackupFileExtension);

                    try
                    {
                        // Two saves within the same second with the same auto flag produce the
                        // same name, and the later one overwrites the earlier file.
                        File.WriteAllBytes(backupFilePath, memoryStream.ToArray());
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // Only access denial leads to the UAC write; other IO errors reach the
                        // outer catch.
                        SaveBackupWithUac(memoryStream, backupFilePath);
                        uacNeeded = true;
                    }
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при сохранении бэкапа", e);
            }

            RemoveOldBackups(schemeId, uacNeeded);
        }

        /// <summary>
        /// Never throws to the caller: a declined UAC prompt is turned into an exception only so it
        /// is logged like any other failure. Save still sets uacNeeded even when this write fails.
        /// </summary>
        private static void SaveBackupWithUac(MemoryStream ms, string backupFilePath)
        {
            try
            {
                var result = UACOperations.Write(backupFilePath, ms.ToArray());
                if (result == UACResult.UACDeclined)
                {
                    throw new Exception();
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при сохранении бэкапа через UAC", e);
            }
        }

        /// <summary>
        /// Returns a MemoryStream the caller owns and must dispose. Throws ArgumentNullException on
        /// null and a plain Exception when the quant save reports failure; the temp folder is
        /// removed in every case.
        /// </summary>
        internal static MemoryStream BuildBackupArchive(SchemeOpeningResult scheme)
        {
            if (scheme == null)
            {
                throw new ArgumentNullException(nameof(scheme));
            }

            string tempPath;
            // Picks a random temp path that does not exist yet; the folder itself is not created
            // here.
            do
            {
                tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            }
            while (Directory.Exists(tempPath));

            // Serializers and the logger are resolved from a container bound to the current scope.
            var client = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);

            var logger = new ConstPrefixLogger(client.Resolve<NLog.ILogger>(), $"{nameof(ZennoDor)}.{nameof(SchemeBackup)}.{nameof(BuildBackupArchive)}");
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(tempPath);
            var schemeSerializer = client.Resolve<ISchemeSerializer>();
            var elementSerializer = client.Resolve<IElementSerializer>();
            // QuantSchemeStorage writes the scheme's files under tempPath: main content through
            // fileNameGenerator and sync content through the SyncFullSchemeFileNameGenerator
            // wrapper. CanSaveToSync is off, and the whole chain is wrapped in
            // LogTimeSchemeStorage with the same logger.
            var tempStorage = new LogTimeSchemeStorage(
                logger,
                new QuantSchemeStorage(
                    logger,
                    fileNameGenerator,
                    new FilesSchemeContentStorage(logger, fileNameGenerator),
                    new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)),
                    schemeSerializer,
                    elementSerializer)
                { CanSaveToSync = false });

            var schemeGuid = scheme.SchemeStore.GUID;
            try
            {
                if (!tempStorage.Save(schemeGuid, scheme))
                {
                    throw new Exception("Error saving scheme quants to backup");
                }

                // Only this scheme's directory under the generator's SchemesDir goes into the
                // archive.
                var schemeDir = fileNameGenerator.GetSchemeDirectory(fileNameGenerator.SchemesDir, schemeGuid);

                var ms = new MemoryStream();
                using (var zf = new ZipFile(DefaultQuantZipEncoding))
                {
                    // Zip64 headers are written only when entry or archive sizes need them.
                    zf.UseZip64WhenSaving = Zip64Option.AsNecessary;

                    // DotNetZip adds the directory's contents at the archive root, which is the
                    // layout Load extracts back into its own temp folder.
                    zf.AddDirectory(schemeDir);

                    // After zf.Save the stream position is at its end; Save copies the data with
                    // ToArray, which ignores the position.
                    ms.Position = 0;
                    zf.Save(ms);
                }

                return ms;
            }
            finally
            {
                // Runs on success and on exception, so the serialized quants never outlive the
                // call.
                Directory.Delete(tempPath, true);
            }
        }

        internal static string GetBackupFilePath(Guid guid, string fileName)
        {
            return Path.Combine(GetSchemeBackupFolder(guid), fileName);
        }

        /// <summary>
        /// Passing needCreate false lets read-only checks such as pruning avoid creating empty
        /// folders.
        /// </summary>
        private static string GetSchemeBackupFolder(Guid guid, bool needCreate = true)
        {
            var folder = Path.Combine(GlobalSettings.backupsFolder, guid.ToString());
            if (needCreate)
            {
                Directory.CreateDirectory(folder);
            }

            return folder;
        }

        /// <summary>
        /// Keeps the last backupsCount files in Directory.GetFiles order, counting every file in
        /// the folder whatever its extension. For example, 7 files with a limit of 5 are walked in
        /// reverse, so the two files GetFiles listed first are deleted. A limit of zero or less
        /// deletes all files.
        /// </summary>
        public static void RemoveOldBackups(Guid schemeId, bool tryUac)
        {
            var schemeFolder = GetSchemeBackupFolder(schemeId, false);

            if (!Directory.Exists(schemeFolder))
            {
                return;
            }

            // A missing or non-numeric setting is replaced by the default and saved, so later
            // calls find it.
            if (!int.TryParse(AppConfig.GetValue("MaxBackupsCount"), out var backupsCount))
            {
                GlobalSettings.LogInfo("Нет настроек для количества бэкапов, устанавливаем 5");
                backupsCount = DefaultBackupsCount;
                AppConfig.AddOrChange("MaxBackupsCount", DefaultBackupsCount.ToString());
            }

            var toDelete = new List<string>();
            var count = 0;
            foreach (var filePath in Enumerable.Reverse(Directory.GetFiles(schemeFolder)))
            {
                count++;

                if (count > backupsCount)
                {
                    toDelete.Add(filePath);
                }
            }

            if (!toDelete.Any())
            {
                return;
            }

            // The UAC path deletes the whole batch at once; its result is ignored and nothing is
            // logged per file.
            if (tryUac)
            {
                UACOperations.Delete(toDelete.ToArray());
                return;
            }

            foreach (var file in toDelete)
            {
                TryDeleteFile(file);
            }
        }

        private static void TryDeleteFile(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при удалении бэкапа", e);
            }
        }

        /// <summary>
        /// Throws on a null or blank path and returns null for a missing file. A file without the
        /// .zip extension is tried as a legacy archive first; if that yields nothing, it is read as
        /// a zip with UTF-16 entry names.
        /// </summary>
        public static SchemeOpeningResult Load(string file)
        {
            if (string.IsNullOrWhiteSpace(file))
            {
                throw new ArgumentNullException(nameof(file));
            }

            var message = "[{0}] Попытка загрузки схемы из бэкапа";
            GlobalSettings.LogInfo(message, file);

            if (!File.Exists(file))
            {
                return null;
            }

            var encoding = GetEncoding(file);

            if (!Equals(encoding, DefaultQuantZipEncoding))
            {
                var scheme = LoadFromLegacyZip(file);
                if (scheme != null)
                {
                    return scheme;
                }
            }

            using (var fs = File.OpenRead(file))
            using (var zf = ZipFile.Read(fs, new ReadOptions { Encoding = encoding }))
            {
                return Load(zf);
            }
        }

        /// <summary>
        /// Extracts into a fresh temp folder and loads through a combined storage that handles both
        /// the quant layout and the LegacySchemeStorage layout. Any failure is logged and gives
        /// null, and the temp folder is always deleted.
        /// </summary>
        public static SchemeOpeningResult Load(ZipFile zf)
        {
            if (zf == null)
            {
                throw new ArgumentNullException(nameof(zf));
            }

            string tempPath;
            do
            {
                tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            }
            while (Directory.Exists(tempPath));

            var client = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);

            var logger = new ConstPrefixLogger(client.Resolve<NLog.ILogger>(), $"{nameof(ZennoDor)}.{nameof(SchemeBackup)}.{nameof(Load)}");
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(tempPath);
            var schemeSerializer = client.Resolve<ISchemeSerializer>();
            var elementSerializer = client.Resolve<IElementSerializer>();
            var tempStorage = new LogTimeSchemeStorage(
                logger,
                new SchemeStorageProxy(
                    new CombinedSchemeStorage(
                        logger,
                        new ISchemeStorage[]
                        {
                            new QuantSchemeStorage(
                                logger,
                                fileNameGenerator,
                                new FilesSchemeContentStorage(logger, fileNameGenerator),
                                new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)),
                                schemeSerializer,
                                elementSerializer)
                            { CanSaveToSync = false },
                            new LegacySchemeStorage(logger, client.Resolve<IStorage>(), fileNameGenerator)
                        }),
                    fileNameGenerator));
            try
            {
                Directory.CreateDirectory(tempPath);
                // Checked before extracting, so no file lands outside the temp folder: an entry
                // '../x' resolves above tempPath, fails the prefix test, and the IOException is
                // logged before null is returned.
                EnsureEntriesInsideFolder(zf, tempPath);
                zf.ExtractAll(tempPath);

                // If the archive holds several schemes, only the first one GetSchemes returns is
                // loaded.
                var loadedScheme = tempStorage.GetSchemes().FirstOrDefault();
                if (loadedScheme == null)
                {
                    return null;
                }

                return tempStorage.Load(loadedScheme.GUID);
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при загрузке из бэкапа", e);
                return null;
            }
            finally
            {
                Directory.Delete(tempPath, true);
            }
        }

        private static void EnsureEntriesInsideFolder(ZipFile zf, string folder)
        {
            // The trailing separator stops a sibling folder from passing the prefix test: with
            // root 'tmpABC\', a target under 'tmpABC2' does not match.
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (var entry in zf)
            {
                var target = Path.GetFullPath(Path.Combine(root, entry.FileName));
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException($"Archive entry '{entry.FileName}' points outside the extraction folder");
                }
            }
        }

        /// <summary>
        /// Finds the scheme GUID from an inner entry named '&lt;guid&gt;.zip', then reads the file
        /// through FixedNameSchemeStorage with no sync storage. Returns null when no GUID is found
        /// or the load throws; errors while opening the archive to get the GUID are not caught here
        /// and reach Load's caller.
        /// </summary>
        private static SchemeOpeningResult LoadFromLegacyZip(string file)
        {
            if (file == null)
            {
                throw new ArgumentNullException(nameof(file));
            }

            var schemeGuid = GetGuidFromLegacyZip(file);
            if (schemeGuid == Guid.Empty)
            {
                return null;
            }

            var client = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);

            var logger = new ConstPrefixLogger(client.Resolve<NLog.ILogger>(), $"{nameof(ZennoDor)}.{nameof(SchemeBackup)}.{nameof(LoadFromLegacyZip)}");
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(string.Empty);
            var schemeSerializer = client.Resolve<ISchemeSerializer>();
            var elementSerializer = client.Resolve<IElementSerializer>();
            var schemeStorage = new LogTimeSchemeStorage(
                logger,
                new QuantSchemeStorage(
                    logger,
                    fileNameGenerator,
                    new FixedNameSchemeStorage(file, logger, fileNameGenerator),
                    null,
                    schemeSerializer,
                    elementSerializer)
                { CanSaveToSync = false });
            try
            {
                return schemeStorage.Load(schemeGuid);
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при загрузке из архива старого формата", e);
                return null;
            }
        }

        private static Guid GetGuidFromLegacyZip(string file)
        {
            using (var fs = File.OpenRead(file))
            using (var zf = ZipFile.Read(fs, new ReadOptions { Encoding = GetEncoding(file) }))
            {
                // Takes the first entry ending in .zip whose name without extension parses as a
                // GUID; unparseable names become Guid.Empty and are filtered out, and no match
                // also gives Guid.Empty.
                return zf.EntryFileNames
                    .Where(x => x.EndsWith(QuantBackupFileExtension))
                    .Select(x =>
                    {
                        Guid.TryParse(Path.GetFileNameWithoutExtension(x), out var guid);
                        return guid;
                    })
                    .Where(x => x != Guid.Empty)
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// New-format schemes keep backups in a folder named by GUID, older ones in a folder named
        /// by scheme name; the whole folder is removed.
        /// </summary>
        public static void Delete(AGScheme scheme)
        {
            var folderPath = scheme.NewFormat
                                 ? Path.Combine(GlobalSettings.backupsFolder, scheme.GUID.ToString())//нельзя удалять архив бэкапа, так как имя файла может не содержать имя схемы
                                 : Path.Combine(GlobalSettings.backupsFolder, scheme.Name);
            var di = new DirectoryInfo(folderPath);
            if (!di.Exists)
            {
                return;
            }

            DeleteFolderRecursive(di);
        }

        /// <summary>
        /// Access denial is retried through UAC and other errors are logged; nothing is thrown to
        /// the caller.
        /// </summary>
        private static void DeleteFolderRecursive(DirectoryInfo di)
        {
            try
            {
                di.Delete(true);
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(new[] { di.FullName });
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при удалении папки резервной копии схемы", e);
            }
        }

        /// <summary>
        /// Parses the part of the file name before the first underscore with TimeStampPattern. For
        /// '&lt;14 digits&gt;_copy.zip' the digits are parsed; a name whose leading part does not
        /// match the pattern exactly, or a blank name, gives DateTime.MinValue, since TryParseExact
        /// leaves the default value on failure.
        /// </summary>
        public static DateTime GetFileCreatingTime(string file)
        {
            var fileTimestamp = Path.GetFileNameWithoutExtension(file);
            if (string.IsNullOrWhiteSpace(fileTimestamp))
            {
                return DateTime.MinValue;
            }

            DateTime.TryParseExact(fileTimestamp.Split('_')[0], TimeStampPattern,
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None,
                out DateTime dateTime);

            return dateTime;
        }
    }
}
