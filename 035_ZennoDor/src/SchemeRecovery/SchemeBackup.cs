/*
 * Creates, lists, restores, renames and prunes zip backups of a scheme's files under
 * GlobalSettings.backupsFolder, with one subfolder per scheme name or GUID. Save builds the
 * archive with BackupArchive and names it from the current time. It writes the archive through
 * BackupFileName, or through SaveWithUac when access is denied, and then trims the folder with
 * RemoveOldBackups. Load reverses this: a new-format archive replaces the whole scheme folder,
 * while an old-format one is unpacked entry by entry by LoadZipEntry, which picks the target
 * folder from each entry's extension. Most file operations fall back to UACUtils on
 * UnauthorizedAccessException and log other errors instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ZennoDor.Classes;
using Convert = System.Convert;
using Console = System.Console;
using Ionic.Zip;
using System.Text;

namespace ZennoDor.SchemeRecovery
{
    public static class SchemeBackup
    {
        /// <summary>
        /// Timestamp pattern that Save uses to name archives and GetFileCreatingTime uses to parse
        /// them back, so both must stay in step; it yields 14 digits, from year through seconds.
        /// </summary>
        private const string dateFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Number of backups RemoveOldBackups keeps when the BackupCount setting does not parse as
        /// an integer; the value is also written back into the setting.
        /// </summary>
        private const int deleteCount = 5;

        /// <summary>
        /// Chooses the encoding of entry names when reading an archive: code page 866 when the
        /// path's last character is '9', otherwise Encoding.Default, which is the encoding
        /// BackupArchive writes with.
        /// </summary>
        private static Encoding ANSIEncoding(string file)
        {
            return file.LastOrDefault() == '9' ?
                Encoding.GetEncoding(866) :
                Encoding.Default;
        }

        /// <summary>
        /// Get scheme name from the archive file (old or new format)
        /// </summary>
        public static bool TryGetSchemeName(string file, out string schemeName)
        {
            // A null or empty path is a caller error and throws, while a path that does not exist
            // only returns false and leaves schemeName empty.
            if (file.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(file));

            schemeName = string.Empty;
            if (!File.Exists(file))
                return false;

            try
            {
                using (FileStream fileStream = File.OpenRead(file))
                using (ZipFile archive = ZipFile.Read(fileStream, ANSIEncoding(file)))
                {
                    // Entries under the "%" folder, where BackupArchive puts the script when
                    // tryUAC is set, are preferred; otherwise the first script entry anywhere in
                    // the archive is taken. Names ending in the recovery extension are excluded in
                    // both cases.
                    var names = archive.EntryFileNames;

                    // first, we trying to find scheme's script name
                    var name = names.Where(n => n.StartsWith("%")).
                            FirstOrDefault(n => n.EndsWithInvariant(GlobalSettings.SchemesScriptExtension) && !n.EndsWithInvariant(GlobalSettings.SchemesRecoveryExtension)) ??
                           archive.EntryFileNames.FirstOrDefault(n => n.EndsWithInvariant(GlobalSettings.SchemesScriptExtension) && !n.EndsWithInvariant(GlobalSettings.SchemesRecoveryExtension));

                    // Without a script entry the archive cannot name a scheme, so the call fails
                    // without logging.
                    if (name == null)
                        return false;

                    // Only the base file name is kept, so a script stored under "%" still gives
                    // just the script's name, without folder or extension.
                    schemeName = Path.GetFileNameWithoutExtension(name);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any read failure, such as a damaged or non-zip file, is logged and reported as
                // false rather than thrown.
                GlobalSettings.Log("Unable to read archive", ex);
                return false;
            }
        }

        /// <summary>
        /// Get scheme guid from the archive file only for new format
        /// </summary>
        public static bool TryGetSchemeGuid(string file, out Guid schemeGuid)
        {
            if (file.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(file));

            schemeGuid = Guid.Empty;
            if (!File.Exists(file))
                return false;

            try
            {
                using (FileStream fileStream = File.OpenRead(file))
                using (ZipFile archive = ZipFile.Read(fileStream, ANSIEncoding(file)))
                {
                    var names = archive.EntryFileNames;

                    // try to find scheme's script GUID
                    var name = names.FirstOrDefault(n => n.EndsWithInvariant(GlobalSettings.SchemesScriptExtension) && !n.EndsWithInvariant(GlobalSettings.SchemesRecoveryExtension));
                    // Succeeds only when the first non-recovery script entry has a base name that
                    // parses as a GUID; a missing entry or any other name gives false.
                    return name != null && Guid.TryParse(Path.GetFileNameWithoutExtension(name), out schemeGuid);
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.Log("Unable to read archive", ex);
                return false;
            }
        }

        /// <summary>
        /// Save configuration(s) to zip archive
        /// </summary>
        public static void Save(string schemeName, Guid schemeGuid, bool tryUac = false, bool auto = false)
        {
            if (schemeName.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(schemeName));

            // BackupArchive is called with newFormat false, so only the per-name files are
            // gathered. If none of them exist, the archive is empty and nothing is written or
            // pruned.
            ZipFile archive = BackupArchive(schemeName, schemeGuid, false);
            if (archive.Count == 0)
                return;

            string date = DateTime.Now.ToString(dateFormat);
            // The name is the 14-digit timestamp, with GlobalSettings.AutoFileSuffix appended for
            // automatic saves; GetFileCreatingTime later reads the stamp from the part before the
            // first underscore.
            string file = auto ? (date + GlobalSettings.AutoFileSuffix) : date;

            if (tryUac)
                SaveWithUac(archive, schemeName, schemeGuid, false, file);
            else
            {
                try
                {
                    string fileName = BackupFileName(schemeName, schemeGuid, false, file + GlobalSettings.ArchiveExtension);
                    archive.Save(fileName);
                }
                catch (UnauthorizedAccessException)
                {
                    // Access denied while creating the folder or writing the file switches to the
                    // elevated path, and tryUac is set so the pruning below also deletes through
                    // UACUtils.
                    SaveWithUac(archive, schemeName, schemeGuid, false, file);
                    tryUac = true;
                }
                catch (Exception ex)
                {
                    // Other failures are only logged, and pruning still runs afterwards.
                    GlobalSettings.Log(Resources.ErrorSavingRecoveryFile, ex);
                }
            }
            // Runs after every save attempt, including a failed one, so old backups are trimmed
            // even when the new archive was not written.
            RemoveOldBackups(schemeName, schemeGuid, false, tryUac);
        }

        /// <summary>
        /// Writes the archive into memory and hands the bytes to UACUtils.CreateFile, using the
        /// same backups path that BackupFileName would give. Unlike BackupFileName, it does not
        /// create the folders itself, and any failure is logged, not thrown.
        /// </summary>
        private static void SaveWithUac(ZipFile archive, string schemeName, Guid schemeGuid, bool newFormat, string file)
        {
            string tempPath = Path.Combine(GlobalSettings.backupsFolder, newFormat ? schemeGuid.ToString() : schemeName, file + GlobalSettings.ArchiveExtension);
            try
            {
                using (var stream = new MemoryStream())
                {
                    archive.Save(stream);
                    stream.Seek(0, SeekOrigin.Begin);
                    UACUtils.CreateFile(tempPath, stream.ToArray(), null);
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.ErrorSavingFile, ex);
            }
        }

        /// <summary>
        /// Collects the files to back up into a new in-memory archive without writing it. The new
        /// format adds the whole scheme GUID folder. The old format adds each per-name file that
        /// exists (script, device, geofences, driver, implement, task, recovery, desktop) and skips
        /// absent ones, so the archive can be empty.
        /// </summary>
        internal static ZipFile BackupArchive(string schemeName, Guid schemeGuid, bool newFormat, bool tryUAC = false)
        {
            ZipFile archive = new ZipFile(Encoding.Default);
            if (newFormat)
            {
                archive.AddDirectory(Path.Combine(GlobalSettings.schemesFolder, schemeGuid.ToString()));
            }
            else
            {
                String script = Path.Combine(GlobalSettings.schemesFolder, schemeName + GlobalSettings.SchemesScriptExtension);
                // With tryUAC, the script and recovery file go under a "%" folder in the archive
                // and the other files go under folders named from TempFileSuffix plus a short tag;
                // otherwise every entry sits at the archive root. TryGetSchemeName looks in the
                // "%" folder first.
                string scriptSecret = tryUAC ? "%" : string.Empty;
                if (File.Exists(script))
                {
                    archive.AddFile(script, scriptSecret);
                }

                string device = Path.Combine(GlobalSettings.olddevicesFolder, schemeName + GlobalSettings.DeviceConfigExtension);
                string secret = tryUAC ? GlobalSettings.TempFileSuffix + ".dev" : string.Empty;
                if (File.Exists(device))
                {
                    archive.AddFile(device, secret);
                }

                string geofences = Path.Combine(GlobalSettings.oldgeoFencesFolder, schemeName + GlobalSettings.GeoFencesExtension);
                secret = tryUAC ? GlobalSettings.TempFileSuffix + ".gf" : string.Empty;
                if (File.Exists(geofences))
                {
                    archive.AddFile(geofences, secret);
                }

                string driver = Path.Combine(GlobalSettings.olddriversFolder, schemeName + GlobalSettings.DeviceDriverExtension);
                secret = tryUAC ? GlobalSettings.TempFileSuffix + ".drv" : string.Empty;
                if (File.Exists(driver))
                {
                    archive.AddFile(driver, secret);
                }

                string imp = Path.Combine(GlobalSettings.oldimplementsFolder, schemeName + GlobalSettings.ImplementExtension);
                secret = tryUAC ? GlobalSettings.TempFileSuffix + ".beh" : string.Empty;
                if (File.Exists(imp))
                {
                    archive.AddFile(imp, secret);
                }

                string task = Path.Combine(GlobalSettings.oldtasksFolder, schemeName + GlobalSettings.TaskExtension);
                secret = tryUAC ? GlobalSettings.TempFileSuffix + ".hj1" : string.Empty;
                if (File.Exists(task))
                {
                    archive.AddFile(task, secret);
                }

                // The recovery file shares the script's archive folder, scriptSecret.
                string recovery = Path.Combine(GlobalSettings.schemesFolder, schemeName + GlobalSettings.SchemesRecoveryExtension);
                if (File.Exists(recovery))
                {
                    archive.AddFile(recovery, scriptSecret);
                }

                string desktop = Path.Combine(GlobalSettings.desktopsFolder, schemeName + GlobalSettings.DesktopExtension);
                secret = tryUAC ? GlobalSettings.TempFileSuffix + GlobalSettings.DesktopExtension : string.Empty;
                if (File.Exists(desktop))
                {
                    archive.AddFile(desktop, secret);
                }
            }
            return archive;
        }

        /// <summary>
        /// Returns the full path for fileName in the scheme's backup folder, named by GUID for the
        /// new format or by scheme name otherwise, and first creates the backups root and that
        /// folder if needed. A rooted fileName makes Path.Combine return it as is, though the
        /// folders are still created.
        /// </summary>
        internal static string BackupFileName(string schemeName, Guid schemeGuid, bool newFormat, string fileName)
        {
            if (!Directory.Exists(GlobalSettings.backupsFolder))
                Directory.CreateDirectory(GlobalSettings.backupsFolder);
            string dir = newFormat ?
                Path.Combine(GlobalSettings.backupsFolder, schemeGuid.ToString()) :
                Path.Combine(GlobalSettings.backupsFolder, schemeName);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return Path.Combine(dir, fileName);
        }

        /// <summary>
        /// Prunes a scheme's backup folder down to the BackupCount setting. Files are taken in the
        /// reverse of the order Directory.GetFiles returns them; the first count are kept and every
        /// later one is deleted. With count 5 and 7 files, the two files GetFiles listed first are
        /// removed. A count of zero or below deletes every file, and files of any extension count.
        /// </summary>
        public static void RemoveOldBackups(string schemeName, Guid schemeGuid, bool newFormat, bool tryUac)
        {
            string path = Path.Combine(GlobalSettings.backupsFolder, newFormat ? schemeGuid.ToString() : schemeName);
            if (!Directory.Exists(path))
                return;

            int count;
            // An unparsable setting is logged, replaced by deleteCount for this run and written
            // back so that later runs read a valid value.
            if (!int.TryParse(Settings.Instance.BackupCount, out count))
            {
                GlobalSettings.LogInfo(Resources.WrongBackupCountSetting);
                count = deleteCount;
                Settings.Instance.BackupCount = deleteCount.ToString();
            }

            var fail = new List<string>();
            int cnt = 0;
            var files = Directory.GetFiles(path).Reverse().ToArray();
            foreach (string bak in files)
            {
                cnt++;
                if (cnt <= count)
                    continue;
                fail.Add(bak);
            }

            if (!fail.Any())
                return;
            // With tryUac, the whole list goes to UACUtils.DeleteFolder in one call; otherwise
            // files are deleted one by one, and each failure is logged without stopping the rest.
            if (tryUac)
            {
                UACUtils.DeleteFolder(fail.ToArray());
                return;
            }
            foreach (string name in fail)
            {
                DeleteFile(name);
            }
        }


        private static void DeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.ErrorRemovingFile, ex);
            }
        }


        /// <summary>
        /// load scheme from archivefile
        /// archive content depend on archive file name (old or new format)
        /// </summary>
        public static bool Load(string file, string schemeName, Guid schemeGuid, bool newFormat)
        {
            if (file.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(file));

            if (!File.Exists(file))
                return false;

            // Counts the old-format entries that were restored; the call succeeds if at least one
            // was.
            int success = 0;

            try
            {
                using (FileStream fileStream = File.OpenRead(file))
                using (ZipFile archive = ZipFile.Read(fileStream, ANSIEncoding(file)))
                {
                    if (newFormat)
                    {
                        // The new format replaces the whole GUID-named scheme folder: the existing
                        // folder is removed first so files absent from the archive do not survive,
                        // then every entry is extracted over it.
                        string schemeFile = Path.Combine(GlobalSettings.schemesFolder, schemeGuid.ToString());
                        // delete scheme folder first
                        var dir = new DirectoryInfo(schemeFile);

                        if (dir.Exists)
                        {
                            try
                            {
                                DeleteShadowCopies(dir);
                            }
                            catch (UnauthorizedAccessException)
                            {
                                UACUtils.DeleteFolder(new[] { dir.FullName });
                            }

                        }
                        try
                        {
                            archive.ExtractAll(schemeFile, ExtractExistingFileAction.OverwriteSilently);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // When the scheme folder cannot be written, the archive is extracted
                            // into a GUID-named folder under Paths.LocalDataPath, and UACUtils
                            // then copies it into place.
                            string tempSchemeFile = Path.Combine(Paths.LocalDataPath, schemeGuid.ToString());

                            if (Directory.Exists(tempSchemeFile))
                            {
                                // Recursive delete, so a temp folder left over from an earlier
                                // restore is cleared before extracting.
                                Directory.Delete(tempSchemeFile, true);
                            }
                            archive.ExtractAll(tempSchemeFile, ExtractExistingFileAction.OverwriteSilently);
                            UACUtils.CopyFolder(tempSchemeFile, schemeFile);
                        }
                        // The new-format path reports success once extraction or the copy call
                        // returns without throwing; exceptions go to the outer handler, which logs
                        // them and returns false.
                        return true;
                    }

                    // Iterates over a copy of the entries, because LoadZipEntry renames each entry
                    // it restores.
                    foreach (var zip in archive.ToArray())
                    {
                        if (LoadZipEntry(zip, schemeName))
                            success++;
                    }
                    return success > 0;
                }
            }
            catch (Exception ex)
            {
                // Errors opening or reading the archive, and extraction errors not handled inside,
                // are logged and give false.
                GlobalSettings.Log(Resources.LoadRecoveryError, ex);
                return false;
            }
        }

        /// <summary>
        /// Restores one old-format entry into the folder that matches its extension, renamed to
        /// schemeName plus that extension, so an archive saved under another name restores under
        /// the current one. Returns true when the entry was written directly or UACUtils.CreateFile
        /// reported UACResult.Yes, and false for an unrecognised entry or a failure.
        /// </summary>
        private static bool LoadZipEntry(ZipEntry zip, string schemeName)
        {
            string destinationPath = string.Empty;
            string fileName = string.Empty;
            
            // Checks run in this order, so a name matching several extensions goes to the first
            // matching branch; the recovery test comes before the script test.
            if (zip.FileName.EndsWithInvariant(GlobalSettings.DeviceConfigExtension))
            {
                destinationPath = GlobalSettings.olddevicesFolder;
                fileName = schemeName + GlobalSettings.DeviceConfigExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.GeoFencesExtension))
            {
                destinationPath = GlobalSettings.oldgeoFencesFolder;
                fileName = schemeName + GlobalSettings.GeoFencesExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.DeviceDriverExtension))
            {
                destinationPath = GlobalSettings.olddriversFolder;
                fileName = schemeName + GlobalSettings.DeviceDriverExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.ImplementExtension))
            {
                destinationPath = GlobalSettings.oldimplementsFolder;
                fileName = schemeName + GlobalSettings.ImplementExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.TaskExtension))
            {
                destinationPath = GlobalSettings.oldtasksFolder;
                fileName = schemeName + GlobalSettings.TaskExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.SchemesRecoveryExtension))
            {
                destinationPath = GlobalSettings.schemesFolder;
                fileName = schemeName + GlobalSettings.SchemesRecoveryExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.DesktopExtension))
            {
                destinationPath = GlobalSettings.desktopsFolder;
                fileName = schemeName + GlobalSettings.DesktopExtension;
            }
            else if (zip.FileName.EndsWithInvariant(GlobalSettings.SchemesScriptExtension))
            {
                // A script entry is restored only if HaveGuid accepts its text; otherwise it is
                // skipped like an unknown entry.
                if (HaveGuid(zip))
                {
                    destinationPath = GlobalSettings.schemesFolder;
                    fileName = schemeName + GlobalSettings.SchemesScriptExtension;
                }
            }

            if (destinationPath.IsNullOrEmpty() || fileName.IsNullOrEmpty())
                return false;
            try
            {
                // Setting FileName replaces the entry's whole archive path, folder included, so
                // the file lands directly in destinationPath under the new name.
                zip.FileName = fileName;
                zip.Extract(destinationPath, ExtractExistingFileAction.OverwriteSilently);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                // zip.FileName already holds the new name here, so tempPath is the intended
                // destination file.
                string tempPath = Path.Combine(destinationPath, zip.FileName);

                // A leftover file with TempFileSuffix next to the target is removed first, and any
                // error doing so is ignored.
                string tempFile = tempPath + GlobalSettings.TempFileSuffix;
                if (File.Exists(tempFile))
                {
                    try
                    {                   
                        File.Delete(tempFile);
                    }
                    catch
                    {
                        //ignored
                    }
                    
                }
                // The entry is read into memory and written by UACUtils.CreateFile; only
                // UACResult.Yes counts as restored.
                using (var stream = new MemoryStream())
                {
                    zip.Extract(stream);
                    stream.Position = 0;
                    return UACUtils.CreateFile(tempPath, stream.ToArray(), null) == UACResult.Yes;
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.UnableToRestoreBackup, ex);
                return false;
            }
        }

        /// <summary>
        /// Extracts the entry into memory and searches its text; any extraction or read failure is
        /// logged and treated as no match.
        /// </summary>
        private static bool HaveGuid(ZipEntry zip)
        {
            try
            {
                using (var stream = new MemoryStream())
                {
                    zip.Extract(stream);
                    stream.Position = 0;
                    return new StreamReader(stream, false).ReadToEnd().Contains(Guid.Empty);
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.ErrorReadingScript, ex);
                return false;               
            } 
        }

        /// <summary>
        /// Deletes a scheme's whole backup folder, named by FilenameHandler.GetFileName. With
        /// tryUac it goes straight to UACUtils; otherwise DeleteShadowCopies tries a normal
        /// recursive delete first. A missing folder is a no-op.
        /// </summary>
        public static void DeleteAll(AGScheme scheme, bool tryUac)
        {
            var backup = new DirectoryInfo(Path.Combine(GlobalSettings.backupsFolder, FilenameHandler.GetFileName(scheme)));
            if (!backup.Exists)
                return;
            if (tryUac)
            {
                UACUtils.DeleteFolder(new[] { backup.FullName });
                return;
            }
            DeleteShadowCopies(backup);        
        }

        /// <summary>
        /// Recursive delete that falls back to UACUtils.DeleteFolder when access is denied and logs
        /// other errors instead of throwing.
        /// </summary>
        private static void DeleteShadowCopies(DirectoryInfo backup)
        {
            try
            {
                backup.Delete(recursive: true);
            }
            catch (UnauthorizedAccessException)
            {            
                UACUtils.DeleteFolder(new[] { backup.FullName });
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.ErrorDeletingRecoveryFiles, ex);
            }
        }

        /// <summary>
        /// Reads a backup's time from its name: the extension is dropped and the text before the
        /// first underscore is parsed with dateFormat. An empty name, or one that does not match,
        /// yields DateTime.MinValue. A 14-digit stamp followed by an underscore and a suffix parses
        /// from the stamp alone.
        /// </summary>
        public static DateTime GetFileCreatingTime(string file)
        {
            string fileName = Path.GetFileNameWithoutExtension(file);
            if (fileName.IsNullOrEmpty())
                return DateTime.MinValue;
            DateTime dateTime;

            DateTime.TryParseExact(fileName.Split('_').First(), dateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime);
            return dateTime;
        }


        /// <summary>
        /// Moves every backup from the previous scheme's folder into the folder of
        /// GlobalSettings.CurrentScheme, then removes the old folder; a file with a clashing name
        /// fails to move and is logged, and the old folder is then kept.
        /// </summary>
        public static void Rename(AGScheme prevScheme, bool tryUac)
        {
            var prevBackupPath = new DirectoryInfo(Path.Combine(GlobalSettings.backupsFolder, FilenameHandler.GetFileName(prevScheme)));
            if (!prevBackupPath.Exists)
                return;
            string curBackupPath = Path.Combine(GlobalSettings.backupsFolder, FilenameHandler.GetFileName(GlobalSettings.CurrentScheme));
            var curBackup = new DirectoryInfo(curBackupPath);
            if (!curBackup.Exists)
                Directory.CreateDirectory(curBackupPath);

            // The file list is read once, before any move. With tryUac, all moves go to UACUtils
            // as one batch of source-to-destination pairs.
            var files = prevBackupPath.GetFiles();
            if (tryUac)
            {
                UACUtils.Move(files.Select(file => new UACItem(file.FullName, Path.Combine(curBackup.FullName, file.Name))).ToArray());
            }
            else
            {
                foreach (var file in files)
                {
                    string dest = Path.Combine(curBackup.FullName, file.Name);            
                    MoveFile(file.FullName, dest);
                }
            }

            // After a UAC move the old folder is deleted whatever the outcome. The direct path
            // deletes it only once no files remain, so a file that failed to move is not lost.
            if (tryUac)
            {
                UACUtils.DeleteFolder(new[] { prevBackupPath.FullName });
                return;
            }
            if (prevBackupPath.GetFiles().Length == 0)
                DeleteShadowCopies(prevBackupPath);
        }

        /// <summary>
        /// Logs a failed move and carries on; the source file stays in place.
        /// </summary>
        private static void MoveFile(string file, string dest)
        {
            try
            {
                File.Move(file, dest);
            }
            catch (Exception ex)
            {
                GlobalSettings.Log(Resources.ErrorMovingFile, ex);
            }
        }
    }
}
