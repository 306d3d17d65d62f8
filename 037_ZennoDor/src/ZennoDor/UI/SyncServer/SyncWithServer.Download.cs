/*
 * Downloads every file marked as not synced from the device, remote and added lists, then writes
 * each one into a temporary folder tree or a fixed target folder chosen by its sync type,
 * unpacking archives in place. StartSync collects the files, sizes the progress bar, resets
 * closeSignal and starts the async download, whose continuation OnFilesDownloaded runs once the
 * task finishes. OnFilesDownloaded restores schemes from the temporary storage, saves and reopens
 * them, and then either hands off to OpenLoadedSchemes or closes the form. The temporary folder is
 * removed in a finally block on every exit path, while map and report files are written outside it
 * and stay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Scheme;
using GarraTix.UI;
using ZennoDor.UI.Classes;
using DataLoader;
using DevExpress.XtraEditors;
using Ionic.Zip;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        #region Main methods

        private void StartSync()
        {
            //server sync files info
            var filesInfoForSync = ZennoDor.Extenders.EnumerableExtenders.Concat(new IEnumerable<SyncFileItem>[] { this.deviceFileList.SyncFiles, this.remoteFiles.SyncFiles, this.addedFiles.SyncFiles })
                .Where(fileInfo => fileInfo.NotSynced).ToArray();

            // With nothing left to sync the form closes at once and no download is started.
            if (!filesInfoForSync.Any())
            {
                this.Close();
                return;
            }

            this.ShowProgressBar(false);

            // Each sync item can expand into several downloadable files, so the flattened list
            // drives both the progress bar and the request.
            var filesForDownload = filesInfoForSync.SelectMany(fileInfo => fileInfo.GetFilesForDownload()).ToArray();

            this.progressBar.Position = 0;
            // The bar's range is the total byte count, for example files of 100, 200 and 300 bytes
            // give a maximum of 600.
            this.progressBar.Properties.Maximum = filesForDownload.Sum(fileInfo => fileInfo.FileSize);
            this.progressBar.Visible = true;

            var syncItems = filesForDownload;
            for (var i = 0; i < syncItems.Length; i++)
                syncItems[i].sortIndex = 0;

            this.lastSyncTime = DateTime.Now;
            // closeSignal is cleared before the download so that only a signal raised after this
            // point makes OnFilesDownloaded discard the result.
            this.closeSignal.Reset();
            this.GetFilesFromServer();

            // ContinueWith runs the handler whether the task succeeded or faulted; a failed
            // download then shows up when task.Result is read.
            this.dataLoader.GetFileAsync(filesForDownload.Select(fileInfo => new ResponseFileItem(fileInfo.FileName, fileInfo.Hash, fileInfo.FileSize)).ToArray(), this.OnDownloadProgressChanged)
                .ContinueWith(task => this.OnFilesDownloaded(task, filesForDownload));
        }

        private void OnFilesDownloaded(Task<IEnumerable<GetFileItem>> task, SyncFileItem[] syncItems)
        {
            // WaitOne(0) checks the signal without blocking; if it is already set, the downloaded
            // data is ignored and no temporary folder cleanup is needed beyond what the finally
            // handles.
            if (this.closeSignal.WaitOne(0))
                return;

            var wasFilesForReportLoading = false;

            var filesUnableToLoad = new List<string>();

            var tempPath = ZennoDor.UI.Extenders.DirectoryExtenders.GetTempPath(Path.GetTempPath());

            var tempPathSchemeStorage = this.CreateSchemeStorage(tempPath);

            try
            {
                try
                {
                    var data1 = task.Result.ToArray();
                    for (int i = 0; i < data1.Length; i++)
                    {
                        var file = data1[i];

                        // Downloaded files are matched back to their sync item by file name,
                        // taking the first match; files with no matching item are skipped.
                        var fileType = syncItems.FirstOrDefault(fileInfo => fileInfo.FileName == file.FileName);
                        if (fileType == null) continue;

                        var path = string.Empty;

                        switch (fileType.FileType)
                        {
                            case SyncFileType.Scheme:
                                path = Path.Combine(tempPath, @"Вычисляемые графы");
                                break;
                            case SyncFileType.Security:
                                path = Path.Combine(tempPath, @"Вычисляемые графы");
                                break;
                            case SyncFileType.Devices:
                                path = Path.Combine(tempPath, @"Библиотеки оборудования");
                                break;
                            case SyncFileType.GeoFences:
                                path = Path.Combine(tempPath, @"Географические зоны");
                                break;
                            case SyncFileType.Drivers:
                                path = Path.Combine(tempPath, @"Drivers");
                                break;
                            case SyncFileType.Implements:
                                path = Path.Combine(tempPath, @"Оборудование");
                                break;
                            case SyncFileType.Tasks:
                                path = Path.Combine(tempPath, @"Задачи");
                                break;
                            case SyncFileType.Desktop:
                                path = Path.Combine(tempPath, @"Рабочий стол");
                                break;
                            case SyncFileType.Map:
                                path = GlobalSettings.commonDataFolder + "Библиотека данных карт" + GlobalSettings.DSC.ToString();
                                break;
                            case SyncFileType.Report:
                                // A report file has no target when no module is installed, and the
                                // null path routes it into filesUnableToLoad instead of writing
                                // it.
                                path = this.installedModule == null ? null : (this.installedModule.Module as IReporter).GetUserTemplatePath() + Path.DirectorySeparatorChar.ToString();
                                wasFilesForReportLoading = true;
                                break;
                        }

                        // Null paths are listed by bare file name for the error popup shown after
                        // the loop.
                        if (path == null)
                        {
                            filesUnableToLoad.Add(Path.GetFileName(file.FileName));
                            continue;
                        }

                        var saveFullPath = Path.Combine(path, Path.GetFileName(file.FileName));


                        // New-format items, except desktop files, keep their own local path, but
                        // anything under the schemes folder is redirected into the temporary
                        // scheme folder with the same relative tail, e.g. schemesFolder C:\S\ and
                        // C:\S\a\b.xml become tempPath, the scheme subfolder, then a\b.xml.
                        if (fileType.NewFormat && fileType.FileType != SyncFileType.Desktop)
                        {
                            saveFullPath = fileType.LocalFullName;

                            if (saveFullPath.StartsWith(GlobalSettings.schemesFolder))
                                saveFullPath = Path.Combine(tempPath, @"Вычисляемые графы", saveFullPath.Substring(GlobalSettings.schemesFolder.Length));
                        }

                        file.Data.Write(saveFullPath, true);
                        // When the server supplies a timestamp it is copied onto the saved file's
                        // last write time.
                        if (fileType.ServerDT != null)
                            File.SetLastWriteTime(saveFullPath, (DateTime)fileType.ServerDT);

                        // Files ending in .webp, in any letter case, are opened as zip archives
                        // and extracted next to the saved file.
                        if (saveFullPath.EndsWith(@".webp", StringComparison.CurrentCultureIgnoreCase))
                        {
                            Invoke(new Action(() => AppBootstrap.Settings.progressBar.Text = "Распаковка графы"));
                            try
                            {
                                try
                                {
                                    using (ZipFile zip = new ZipFile(saveFullPath, this.cyrillicEncoding))
                                    {
                                        var extractFolder = Path.GetDirectoryName(saveFullPath);
                                        // The entry check runs before ExtractAll, so one bad entry
                                        // throws InvalidDataException, which the inner catch logs,
                                        // and nothing from that archive is extracted.
                                        EnsureEntriesInsideFolder(zip, extractFolder);
                                        zip.ExtractAll(extractFolder, ExtractExistingFileAction.OverwriteSilently);
                                    }
                                    GlobalSettings.LogInfo("Распакован файл " + saveFullPath + " из архива.");
                                }
                                catch (Exception ex)
                                {
                                    GlobalSettings.LogError("Распакован файл " + saveFullPath + " из архива.", ex, null);
                                }
                            }
                            finally
                            {
                                AppBootstrap.Settings.progressBar.Text = String.Empty;
                            }
                        }
                    }

                    // Schemes are rebuilt from the storage created over tempPath before the loop,
                    // so this must run before the finally deletes that folder.
                    var openedSchemes = this.RestoreSchemes(tempPathSchemeStorage);

                    if (!this.SaveOpenedSchemes(openedSchemes))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(this.str_SchemeSaveError + ": " + this.str_SchemesSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    var settings = AppBootstrap.Settings;
                    var currentScheme = settings == null ? null : settings.CurrentScheme;
                    // If the currently loaded scheme was reopened successfully, matched on Value,
                    // ObjectName and Ident of its key, the application is marked as not
                    // initialized.
                    if (currentScheme != null && openedSchemes.Any(schemeResult =>
                            schemeResult.operationResult == SchemeOpeningResultEnum.Success &&
                            schemeResult.scheme.KeyPropriety.Value == AppBootstrap.Settings.CurrentScheme.KeyPropriety.Value &&
                            schemeResult.scheme.KeyPropriety.ObjectName == AppBootstrap.Settings.CurrentScheme.KeyPropriety.ObjectName &&
                            schemeResult.scheme.KeyPropriety.Ident == AppBootstrap.Settings.CurrentScheme.KeyPropriety.Ident))
                    {
                        AppBootstrap.Initialized = false;
                    }

                    this.ShowProgressBar(true);

                    this.Invoke(new Action(this.ShowResults));

                    // Returning here skips the report switch, the Close call and the
                    // unable-to-load popup; OpenLoadedSchemes is left to handle the rest on the
                    // main window thread.
                    if (openedSchemes.Any())
                    {
                        AppBootstrap.MainWindow.Invoke(new Action(() => this.OpenLoadedSchemes(openedSchemes)));
                        return;
                    }

                    if (wasFilesForReportLoading && this.installedModule != null)
                        AppBootstrap.MainWindow.Invoke(new Action(this.SwitchGraphOnSynchronized));

                    // The popup about unloaded report files is raised only after the form has been
                    // asked to close.
                    AppBootstrap.MainWindow.Invoke(new Action(this.Close));

                    if (filesUnableToLoad.Any())
                    {
                        AppBootstrap.MainWindow.ShowPopup(str_LoadingError, str_ReportModuleNotFound + Environment.NewLine + filesUnableToLoad.Aggregate((result, item) => result + Environment.NewLine + item), PopupType.Error);
                    }
                }
                catch (DataLoaderException ex)
                {
                    // The toolbar text comes from the error table entry whose Id equals the error
                    // code, or is empty when no entry matches.
                    var error = GlobalSettings.CommonFields.DataLoaderErrors.FirstOrDefault(r => r.Id == (int)ex.ErrorCode);

                    GlobalSettings.LogError(str_FileDownloadingError, ex, null, $"{ex.ErrorCode}: {ex.Message}", ex);
                    Invoke(new Action(() => this.barStaticItemToolBarMessage.Caption = error != null ? error.GetTranslateValue<string>(this) : string.Empty));
                    this.ShowProgressBar(true);
                    return;
                }
                catch (AggregateException ex)
                {
                    // Every inner exception is logged; each one also overwrites the toolbar
                    // caption, so the last one in the list is what stays visible.
                    foreach (var currentEx in ex.InnerExceptions)
                    {
                        GlobalSettings.LogError(str_FileDownloadingError, currentEx, null, currentEx.Message);
                        Invoke(new Action(() => this.barStaticItemToolBarMessage.Caption = currentEx is DataLoaderException ? ((DataLoaderException)currentEx).ErrorCode.ToString() : currentEx is COMException ? ((COMException)currentEx).ErrorCode.ToString() : currentEx.Message));
                    }
                    this.ShowProgressBar(true);

                    return;
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError(str_FileDownloadingError, ex, null, ex.Message);
                    // The caption shows the DataLoader or COM error code when the exception is one
                    // of those types, otherwise its message.
                    Invoke(new Action(() => this.barStaticItemToolBarMessage.Caption = ex is DataLoaderException ? ((DataLoaderException)ex).ErrorCode.ToString() : ex is COMException ? ((COMException)ex).ErrorCode.ToString() : ex.Message));
                    this.ShowProgressBar(true);

                    return;
                }
            }
            finally
            {
                // Recursive delete removes everything written under tempPath, including extracted
                // archive contents, on success, failure and early return alike.
                if (Directory.Exists(tempPath))
                    Directory.Delete(tempPath, true);
            }
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Throws InvalidDataException when any archive entry would resolve to a location outside
        /// the given folder, for example an entry named ..\x.txt.
        /// </summary>
        private static void EnsureEntriesInsideFolder(ZipFile zip, string folder)
        {
            var baseFull = Path.GetFullPath(folder);
            // A trailing separator is added so that a sibling such as C:\tmp\abc2 does not pass
            // the prefix test for C:\tmp\abc.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;

            foreach (var entry in zip.Entries)
            {
                // GetFullPath collapses any .. segments in the entry name, so the prefix test
                // compares real target locations, ignoring letter case.
                var target = Path.GetFullPath(Path.Combine(baseFull, entry.FileName));
                if (!target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidDataException("Недопустимый путь в архиве: " + entry.FileName);
            }
        }

        #endregion
    }
}
