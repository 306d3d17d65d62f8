/*
 * Keeps timestamped zip copies of schemes in a per-scheme folder under the backups folder, and
 * restores schemes from such files. Saving writes the scheme through a file-based storage stack
 * into a fresh temp directory, zips that scheme's directory into memory, then writes the bytes to
 * disk, retrying with UAC elevation when access is denied. After each save, files beyond the
 * configured limit, counted from the end of the directory listing, are removed. Loading first
 * tries to read ".gkg" archives in place, using the scheme GUID found in their entry names.
 * Otherwise it extracts the archive to a temp directory and loads the first scheme that the
 * combined quant and legacy storages find there.
 */
using GarraTix;
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.Project;
using ZennoDor.Project.Readers;
using ZennoDor.SchemeStorage;
using ZennoDor.SchemeStorage.Quant;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.SchemeStorage;
using DryIoc;
using Ionic.Zip;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace ZennoDor.UI.SchemeRecovery
{
    /// <summary>
    /// Backups shcheme files.
    /// </summary>
    public static class SchemeBackup
    {
        /// <summary>
        /// Extension of backup files.
        /// </summary>
        public const string QuantBackupFileExtension = ".zip";

        /// <summary>
        /// Defines pattern to format backup timestamp.
        /// </summary>
        public const string TimeStampPattern = "yyyyMMddHHmmss"; // Must be sortable as text type.

        /// <summary>
        /// Defines how many backups to keep.
        /// <para/>Used as default value when the application setting is missing.
        /// </summary>
        private const int MaxBackupsCount = 5;
        /// <summary>
        /// Encoding for writing scheme files because of russian characters.
        /// </summary>
        private static readonly Encoding encoding = Encoding.GetEncoding(866);

        /// <summary>
        /// Only the ".gkg" extension gets code page 866 for entry names; every other extension is
        /// read as Unicode. Load uses this same choice to decide whether to try LoadStub first.
        /// </summary>
        private static Encoding GetFileEncoding(string file)
            => Path.GetExtension(file) == ".gkg"
                ? Encoding.GetEncoding(866)
                : Encoding.Unicode;


        /// <summary>
        /// Backups the scheme.
        /// </summary>
        /// <param name="schemeId">Scheme identifier.</param>
        /// <param name="auto">if set to <c>true</c> [auto].</param>
        public static void Save(Guid schemeId, bool auto = false)
        {
            // Loads the stored scheme from the registered storage and passes it to the overload
            // below, which returns without doing anything when the result is null.
            SchemeOpeningResult scheme = GlobalSettings.Container.Resolve<ISchemeStorage>().Load(schemeId);
            Save(scheme, auto);
        }

        /// <summary>
        /// Backups the scheme.
        /// </summary>
        /// <param name="scheme">The scheme.</param>
        /// <param name="auto">if set to <c>true</c> [auto].</param>
        public static void Save(SchemeOpeningResult scheme, bool auto = false)
        {
            if (scheme == null)
                return;

            // The GUID names the per-scheme backup folder and is needed again for pruning after
            // the try block.
            Guid schemeId = scheme.SchemeStore.GUID;
            GlobalSettings.LogInfo(".|... Trying to backup scheme {id:N}", schemeId.ToString());
            // Set only when the direct write was denied, so that pruning later uses the same
            // elevated route.
            bool uac = false;
            try
            {
                using (MemoryStream stream = SchemeBackup.CreateArchiveStream(scheme))
                {
                    // The 14-digit year-to-second stamp keeps file names sortable as text;
                    // automatic saves append the marker after it, so the stamp still leads the
                    // name.
                    string timeStamp = DateTime.Now.ToString(TimeStampPattern)
                                     + (auto ? GlobalSettings.AUTO_SAVE_MARKER : String.Empty);
                    // Creates the scheme's backup folder if it is absent, before the file path is
                    // built.
                    string file = CombineBackupPath(schemeId, timeStamp + QuantBackupFileExtension);
                    try
                    {
                        // Access-denied errors are retried through UAC; any other failure falls
                        // through to the outer catch and is only logged.
                        File.WriteAllBytes(file, stream.ToArray());
                    }
                    catch (UnauthorizedAccessException)
                    {
                        WriteBackupWithUac(stream, file);
                        uac = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from archiving or writing are logged and swallowed, so the caller sees no
                // exception and pruning still runs.
                GlobalSettings.LogError(".|Scheme backup failed.", ex);
            }

            // Pruning runs whether or not this backup was actually written.
            RemoveOldBackups(schemeId, uac);
        }
        /// <summary>
        /// Writes the archive bytes through the elevated helper. A missing helper tool is turned
        /// into an exception so it reaches the same log entry as other failures; nothing is
        /// rethrown.
        /// </summary>
        private static void WriteBackupWithUac(MemoryStream zipStream, string file)
        {
            try
            {
                UACResult res = UACOperations.Write(file, zipStream.ToArray());
                if (res == UACResult.ToolMissed) throw new Exception();
            }
            catch (Exception e)
            {
                GlobalSettings.LogError(".|Scheme backup failed.", e);
            }
        }

        /// <summary>
        /// Gets all scheme data as archive including all devices and plans.
        /// </summary>
        /// <param name="scheme">Scheme to archive.</param>
        /// <returns>Archive.</returns>
        internal static MemoryStream CreateArchiveStream(SchemeOpeningResult scheme)
        {
            if (scheme == null)
                throw new ArgumentNullException(nameof(scheme));

            // Picks a random temp directory name, retrying until one does not exist, so the
            // storage writes into an empty location that the finally block can delete whole.
            string schemeDir;
            do schemeDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            while (Directory.Exists(schemeDir));
            // The logger and both serializers come from the container's current scope.
            IResolverContext depScope = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
            ConstPrefixLogger logger     = new ConstPrefixLogger(depScope.Resolve<NLog.ILogger>(), "BackupSaver");
            ManualFullSchemeFileNameGenerator tempGenerator =
                new ManualFullSchemeFileNameGenerator(schemeDir);
            ISchemeSerializer        ss        = depScope.Resolve<ISchemeSerializer>();
            IElementSerializer       serizlzer = depScope.Resolve<IElementSerializer>();
            // The quant storage writes main and sync content through name generators rooted in the
            // temp directory, and CanSaveToSync is switched off for this copy.
            LogTimeSchemeStorage frzStrg =
                new LogTimeSchemeStorage
                    (logger,
                        new QuantSchemeStorage(
                            logger,
                            tempGenerator,
                            new FilesSchemeContentStorage(logger, tempGenerator),
                            new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(tempGenerator)),
                            ss,
                            serizlzer
                        )
                        { CanSaveToSync = false });
            Guid schemeId = scheme.SchemeStore.GUID;
            try
            {
                // A false result becomes an exception; the finally block still removes the temp
                // directory, and the exception reaches Save's catch.
                if (false == frzStrg.Save(schemeId, scheme)) 
                    throw new Exception("Scheme save failed.");
                // Only this scheme's directory under the temp root is added to the archive.
                string schemePath = tempGenerator.GetSchemeDirectory(tempGenerator.SchemesDir, schemeId);
                MemoryStream ms = new MemoryStream();
                // Entry names are written with the code page 866 field, and Zip64 is used only
                // when sizes require it.
                using (ZipFile zip = new ZipFile(encoding) { UseZip64WhenSaving = Zip64Option.AsNecessary })
                {
                    zip.AddDirectory(schemePath);
                    zip.Save(ms);
                    // Rewound so callers read from the start; the caller owns and disposes the
                    // returned stream.
                    ms.Position = 0;
                }
                return ms;
            }
            finally
            {
                // Runs after the archive is fully in memory, and also when saving failed, so no
                // temp files are left behind.
                Directory.Delete(schemeDir, true);
            }
        }

        /// <summary>
        /// Forms the path of the specified scheme directory.
        /// </summary>
        /// <param name="schemeId">Scheme identifier.</param>
        /// <param name="file">Name of the file.</param>
        /// <returns></returns>
        internal static string CombineBackupPath(Guid schemeId, string file)
        {
            return Path.Combine(NotNullBackupDirectory(schemeId), file);
        }

        /// <summary>
        /// Forms the path of the specified scheme directory and creates it if absent.
        /// </summary>
        private static string NotNullBackupDirectory(Guid schemeId, bool create = true)
        {
            // The folder is named by the GUID's default hyphenated form, the same form Delete uses
            // for new-format schemes.
            string backupDir = Path.Combine(GlobalSettings.backupsFolder, schemeId.ToString());
            // RemoveOldBackups passes false, so pruning a scheme that has no backups does not
            // create an empty folder.
            if (create)
            {
                if (!Directory.Exists(backupDir))
                    Directory.CreateDirectory(backupDir);
            }

            return backupDir;
        }

        /// <summary>
        /// Removes old backups for the specified scheme.
        /// </summary>
        /// <param name="schemeId">Scheme identifier.</param>
        /// <param name="tryUac">if set to <c>true</c> [try uac].</param>
        public static void RemoveOldBackups(Guid schemeId, bool tryUac)
        {
            string backupDir = NotNullBackupDirectory(schemeId, false);

            if (!Directory.Exists(backupDir))
                return;

            // A missing or non-numeric setting is replaced by the default of 5, which is written
            // back so the setting exists next time.
            if (!Int32.TryParse(AppConfig.GetValue(nameof(MaxBackupsCount)), out Int32 backupsLimit))
            {
                GlobalSettings.LogInfo("|...Restore missed AppConfig entry for backups limit.");
                backupsLimit = MaxBackupsCount;
                AppConfig.AddOrChange(nameof(MaxBackupsCount), MaxBackupsCount.ToString());
            }

            List<string> backupFiles = new List<string>();
            Int32 backupsNum = 0;
            // The listing is walked in reverse; because names start with a sortable timestamp, a
            // listing in name order puts the newest files first, and those are kept. Example: with
            // a limit of 5 and 7 files, the first five of the reversed list stay and the last two
            // are collected for deletion.
            foreach (string backupFile in Directory.GetFiles(backupDir).Reverse())
            {
                backupsNum++;
                // A limit of zero or below marks every file, since the counter is already 1 on the
                // first file.
                if (backupsNum > backupsLimit)
                    backupFiles.Add(backupFile);
            }

            if (!backupFiles.Any())
                return;

            // The elevated route deletes all collected files in one call; otherwise each file is
            // deleted separately, and a failure on one does not stop the others.
            if (tryUac)
            {
                UACOperations.Delete(backupFiles.ToArray());
            }
            else
            {
                foreach (string backup in backupFiles)
                    DeleteFile(backup);
            }
        }

        /// <summary>
        /// Deletes one file, logging instead of throwing, so the pruning loop continues.
        /// </summary>
        private static void DeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(".|Delete file failed.", ex);
            }
        }

        /// <summary>
        /// Loads the scheme from a backup file.
        /// </summary>
        /// <param name="file">Backup file to load.</param>
        /// <returns>Scheme recovered from backup file.</returns>
        public static SchemeOpeningResult Load(string file)
        {
            // Whitespace-only paths are rejected the same way as null.
            if (string.IsNullOrWhiteSpace(file))
                throw new ArgumentNullException(nameof(file));

            string format = "|...Loading scheme from backup {path}";
            GlobalSettings.LogInfo(format, file);

            // A missing file yields null rather than an exception.
            if (!File.Exists(file))
                return null;

            Encoding encoding = GetFileEncoding(file);
            // Only ".gkg" files get the in-place attempt; a null from LoadStub falls through to
            // full extraction with the same encoding.
            if (Equals(encoding, Encoding.GetEncoding(866)))
            {
                SchemeOpeningResult stubResult = LoadStub(file);
                if (stubResult != null) 
                    return stubResult;
            }

            // Entry names are decoded with the encoding chosen by extension.
            using (FileStream stream = File.OpenRead(file))
            using (ZipFile zip = ZipFile.Read(stream, new ReadOptions{Encoding = encoding}))
            {
                return SchemeBackup.Load(zip);
            }
        }

        /// <summary>
        /// Loads the scheme from a backup archive.
        /// </summary>
        /// <param name="zf">Backup archive to load.</param>
        /// <returns>Scheme recovered from the archive.</returns>
        public static SchemeOpeningResult Load(ZipFile zf)
        {
            if (zf == null)
                throw new ArgumentNullException(nameof(zf));

            // Unique, not yet existing temp directory for extraction, chosen the same way as in
            // CreateArchiveStream.
            String schemeDir;
            do schemeDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            while (Directory.Exists(schemeDir));
            IResolverContext depScope = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
            ConstPrefixLogger logger = new ConstPrefixLogger(depScope.Resolve<NLog.ILogger>(), "BackupLoader");
            var tempGenerator = new ManualFullSchemeFileNameGenerator(schemeDir);
            ISchemeSerializer ss = depScope.Resolve<ISchemeSerializer>();
            IElementSerializer serializer = depScope.Resolve<IElementSerializer>();
            // The combined storage searches both quant and legacy layouts under the temp
            // directory, so archives in either layout can be loaded; the synchronizing wrapper
            // shares the same generator.
            LogTimeSchemeStorage frzStrg =
                new LogTimeSchemeStorage
                    (logger,
                     new SynchronizingSchemeStorage(
                     new CombinedSchemeStorage(logger,
                                    new ISchemeStorage[]
                                        {
                                            new QuantSchemeStorage(
                                                logger,
                                                tempGenerator,
                                                new FilesSchemeContentStorage(logger, tempGenerator),
                                                new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(tempGenerator)),
                                                ss,
                                                serializer
                                            )
                                            { CanSaveToSync = false },
                                            new LegacySchemeStorage(
                                                logger,
                                                depScope.Resolve<IStorage>(),
                                                tempGenerator
                                            )
                                        }
                                    ),
                     tempGenerator
                     ));
            try
            {
                zf.ExtractAll(schemeDir);
                // Only the first scheme found is loaded; an archive with none returns null.
                var scheme = frzStrg.GetSchemes().FirstOrDefault();
                if (scheme == null)
                    return null;
                return frzStrg.Load(scheme.GUID);
            }
            catch (Exception ex)
            {
                // Any failure, including extraction errors, is logged and turned into null.
                GlobalSettings.LogError("|Scheme load from backup failed.", ex);
                return null;
            }
            finally
            {
                // The temp directory is removed after loading returns or fails.
                Directory.Delete(schemeDir, true);
            }
        }

        /// <summary>
        /// Loads the scheme from backup w/o Ionic recompression.
        /// </summary>
        /// <param name="file">Backup file to load.</param>
        /// <returns>Scheme recovered from backup file.</returns>
        private static SchemeOpeningResult LoadStub(string file)
        {
            if(file is null) 
                throw new ArgumentNullException(nameof(file));

            // Guid.Empty means no configuration entry is named by a GUID, and the caller then
            // extracts the archive instead.
            Guid schemeId = GetSchemeGuidFromZipFile(file);
            if (schemeId == Guid.Empty) return null;

            IResolverContext depScope = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
			ConstPrefixLogger logger = new ConstPrefixLogger(depScope.Resolve<NLog.ILogger>(), "BackupLoaderStub");
            // The single-file storage is given the archive path directly, while the generator gets
            // an empty base directory and the sync content storage is null.
            var fileNameGenerator = new ManualFullSchemeFileNameGenerator(string.Empty);

			ISchemeSerializer schemeSerializer = depScope.Resolve<ISchemeSerializer>();
			IElementSerializer elementSerializer = depScope.Resolve<IElementSerializer>();

            ISchemeStorage quantStrg = new LogTimeSchemeStorage(logger,
                new QuantSchemeStorage(logger,
                                                    fileNameGenerator ,
                                                    new SingleFileSchemeStorage(file, logger, fileNameGenerator ),
                                                    null,
                                                    schemeSerializer ,
                                                    elementSerializer )
                { CanSaveToSync = false }
            );

            try
            {
                // Load failures are logged and yield null, letting Load fall back to extraction.
                return quantStrg.Load(schemeId);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError("|Scheme load from backup failed.", ex);
            }

            return null;
        }

       	/// <summary>
       	/// Returns the GUID from the first entry whose name ends with the configuration extension
       	/// and whose file name without extension parses as a GUID. Entries that do not parse give
       	/// Guid.Empty and are skipped; if none match, Guid.Empty is returned.
       	/// </summary>
       	private static Guid GetSchemeGuidFromZipFile(string file)
       	{
       		Guid schemeId;
       		using (FileStream stream = File.OpenRead(file))
       		using (ZipFile zip = ZipFile.Read(stream, new ReadOptions{Encoding = GetFileEncoding(file)}))
            
       			schemeId = zip.EntryFileNames
       						  .Where(name => name.EndsWith(ProjectFormat.ConfigurationFileExtension))
       						  .Select(name => { Guid guid;
       						  				    Guid.TryParse(Path.GetFileNameWithoutExtension(name), out guid);
       						  				    return guid;
       						  })
       						  .FirstOrDefault(guid => (guid != Guid.Empty));
       		return schemeId;
       	}

        /// <summary>
        /// Deletes the specified scheme.
        /// </summary>
        /// <param name="scheme">Scheme to delete.</param>
        public static void Delete(AGScheme scheme)
        {
            // New-format schemes keep backups under a GUID-named folder; older ones use a folder
            // named after the scheme.
            DirectoryInfo di = new DirectoryInfo(scheme.NewFormat
                                                     ? Path.Combine(GlobalSettings.backupsFolder, scheme.GUID.ToString())
                                                     : Path.Combine(GlobalSettings.backupsFolder, scheme.Name));

            if (!di.Exists)
                return;

            DeleteDirectory(di);
        }

        /// <summary>
        /// Deletes recursively; an access-denied error is retried through the elevated helper, and
        /// other errors are only logged.
        /// </summary>
        private static void DeleteDirectory(DirectoryInfo dir)
        {
            try
            {
                dir.Delete(true);
            }
            catch (UnauthorizedAccessException)
            {
                UACOperations.Delete(new String[] { dir.FullName });
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(".|Scheme delete failed.", ex);
            }
        }

        /// <summary>
        /// Gets file creation time.
        /// <para/>
        /// Time does not depend on OS, compression or encryption set.
        /// </summary>
        /// <returns>DateTime.MinValue if failed.</returns>
        public static DateTime GetFileCreatingTime(string file)
        {
            String name = Path.GetFileNameWithoutExtension(file);
            if (String.IsNullOrWhiteSpace(name))
                return DateTime.MinValue;
            
            // Only the text before the first underscore is parsed against the 14-digit pattern,
            // and a name with no underscore is parsed whole. On failure TryParseExact leaves
            // result at DateTime.MinValue, which is returned. The time comes from the file name,
            // not from file system metadata.
            DateTime.TryParseExact(name.Split('_')[0],
                                   TimeStampPattern,
                                   CultureInfo.InvariantCulture,
                                   DateTimeStyles.None,
                                   out var result);
            return result;
        }
    }
}
