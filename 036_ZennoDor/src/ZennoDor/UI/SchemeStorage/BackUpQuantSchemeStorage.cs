/*
 * Saves a scheme's items to the regular store while writing a timestamped zip backup of the same
 * items into a per-scheme backup folder. Save starts both jobs as tasks and waits for both. Backup
 * errors are logged and dropped inside saveBackUp. The nested storage reuses the zip storage logic
 * but swaps in a timestamped file name, and old backups are pruned after each backup.
 */
using GarraTix.Logger;
using ZennoDor.Classes;
using ZennoDor.UI.SchemeRecovery;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.SchemesSynchronization;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace ZennoDor.UI.SchemeStorage
{
    public partial class BackUpQuantSchemeStorage : QuantSchemeStorage
    {
        #region class DatedBackUpStorage

        /// <summary>
        /// Специальное расширение класса хранения ZipFilesSchemeContentStorage для бэкапов схемы
        /// </summary>
        private class DatedBackUpStorage : ZipFilesSchemeContentStorage
        {
            private const string TimestampFormat = "yyyyMMddHHmmss";
            private const string _zipSchemeContentExtension = ".zip";
            /// <summary>
            /// Produces fourteen timestamp digits followed by _auto.zip, so backups taken in
            /// different seconds get distinct names that sort by time, while two backups within the
            /// same second share a name.
            /// </summary>
            private const string _zipSchemeContentPattern = "{0:" + TimestampFormat + "}_auto.zip";

            private readonly string backUpFileName;

            public DatedBackUpStorage(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator, DateTime dateTime)
                : base(logger, fullSchemeFileNameGenerator)
            {
                backUpFileName = string.Format(_zipSchemeContentPattern, dateTime);
            }

            /// <summary>
            /// Ignores schemeId and always returns the timestamped name inside the generator's
            /// schemes folder, so every save through this storage writes a fresh archive.
            /// </summary>
            protected override string GetSchemeFileName(Guid schemeId)
            {
                return Path.Combine(SchemeFileNameGenerator.SchemesDir, backUpFileName);
            }
        }

        #endregion

        public BackUpQuantSchemeStorage(ILogger logger, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator, ISchemeContentStorage schemeContentStorage, ISchemeContentStorage syncSchemeContentStorage, ISchemeSerializer schemeSerializer, IElementSerializer elementSerializer)
            : base(logger, fullSchemeFileNameGenerator, schemeContentStorage, syncSchemeContentStorage, schemeSerializer, elementSerializer)
        {
        }

        /// <summary>
        /// Catches every exception, so a backup problem never fails the save. The time logger is
        /// restarted after each step so each Debug entry measures only that step.
        /// </summary>
        private void saveBackUp(Guid schemeId, List<ItemContent> savingItems, TimeLogger timeLogger)
        {
            try
            {
                // Each scheme gets its own subfolder named by its GUID under the global backups
                // folder, and the generator is rooted there so the zip lands in that subfolder.
                var backupsFolder = Path.Combine(GlobalSettings.backupsFolder, schemeId.ToString());
                var schemeFileNameGenerator = new ManualFullSchemeFileNameGenerator(backupsFolder);

                // DateTime.Now is read once here, which fixes the archive name for this save.
                new DatedBackUpStorage(Logger, schemeFileNameGenerator, DateTime.Now).SaveItems(schemeId, savingItems);

                Logger.Info($"The scheme with GUID = {schemeId} was successfully saved in the backup folder");

                timeLogger.Debug("Saving the backup");
                timeLogger.Restart();

                // Чистим старые бэкапы
                SchemeBackup.RemoveOldBackups(schemeId, false);

                timeLogger.Debug("Removing old backups");
                timeLogger.Restart();
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Error saving backup scheme: {e.Message}");
            }
        }

        /// <summary>
        /// Runs the base save and the backup concurrently on the same savingItems list, and returns
        /// only after both tasks finish.
        /// </summary>
        protected override void Save(Guid schemeId, List<ItemContent> savingItems, List<ItemContent> removingItems, TimeLogger timeLogger)
        {
            // parallel save to local store
            var saveTask = Task.Factory.StartNew(() => { base.Save(schemeId, savingItems, removingItems, timeLogger); });
            // backup
            var backupTask = Task.Factory.StartNew(() => this.saveBackUp(schemeId, savingItems, timeLogger));
            saveTask.Wait();
            backupTask.Wait();

            // Only the regular save is checked, because saveBackUp catches and logs its own
            // errors, so backupTask does not fault.
            if (saveTask.IsFaulted)
            {
                var exception = saveTask.Exception?.InnerException;
                if (exception != null)
                    throw saveTask.Exception.InnerException;
            }
        }
    }
}
