/*
 * Downloads a batch of sync files, stages them, unpacks any zip archives and imports the staged
 * schemes; a second handler imports a scheme returned as a zip after an upload. RunSync places
 * each downloaded file by its type, mostly under a random temp folder whose scheme storage is read
 * once all files are written. It then saves those schemes and either hands them to the scheme
 * opener or closes the form. The temp folder is deleted in a finally block on every path, but Map
 * files and report templates are written outside it and stay. ExtractArchive checks every entry
 * path before extracting anything.
 */
using SyncFileType = ZennoDor.Classes.SyncFileType;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.SchemeRecovery;
using DataLoader;
using DevExpress.XtraEditors;
using Ionic.Zip;
using GlobalSettings = ZennoDor.Classes.GlobalSettings;

namespace ZennoDor.UI.SyncServer;

public partial class SyncWithServer : XtraForm
{
    private void RunSync(
      Task<IEnumerable<GetFileItem>> task,
      SyncFileItem[] toDownload)
    {
      // Zero timeout: if completedEvent is not signaled, the method returns at once without
      // blocking and before any temp folder exists.
      if (!this.completedEvent.WaitOne(0))
        return;
      // Set when a Report item is seen, so templates are reloaded near the end if a module is
      // installed.
      bool flag = false;
      // Names of files that had no target folder (Report items with no installed module); shown in
      // one error popup after the form closes.
      List<string> source = new List<string>();
      string tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      // The storage sits over tempPath, so LoadSchemeResults later reads exactly what this loop
      // wrote there.
      LogTimeSchemeStorage storage = CreateSchemeStorage(tempPath);
      try
      {
        List<SchemeOpeningResult> schemeUpdatedResult = null;
        try
        {
          // Result blocks until the download task ends; a faulted task throws AggregateException,
          // which is handled by the second catch.
          GetFileItem[] array = task.Result.ToArray<GetFileItem>();
          foreach (GetFileItem getFileItem in array)
          {
            GetFileItem getfileItem = getFileItem;
            // Files are matched to requested items by server full name; an unmatched download is
            // skipped, and with duplicate names the first item wins.
            SyncFileItem syncFileItem = toDownload.FirstOrDefault<SyncFileItem>(cfi => cfi.ServerFullName == getfileItem.FileName);
            if (syncFileItem != null)
            {
              string path2 = string.Empty;
              // Scheme and Security share the Schemes folder, and Drivers and Implements share
              // Bin.
              switch (syncFileItem.FileType)
              {
                case SyncFileType.Scheme:
                  path2 = Path.Combine(tempPath, "Schemes");
                  break;
                case SyncFileType.Security:
                  path2 = Path.Combine(tempPath, "Schemes");
                  break;
                case SyncFileType.Devices:
                  path2 = Path.Combine(tempPath, "Devices");
                  break;
                case SyncFileType.GeoFences:
                  path2 = Path.Combine(tempPath, "GeoFences");
                  break;
                case SyncFileType.Drivers:
                  path2 = Path.Combine(tempPath, "Bin");
                  break;
                case SyncFileType.Implements:
                  path2 = Path.Combine(tempPath, "Bin");
                  break;
                case SyncFileType.Tasks:
                  path2 = Path.Combine(tempPath, "Tasks");
                  break;
                case SyncFileType.Desktop:
                  path2 = Path.Combine(tempPath, "Desktop");
                  break;
                case SyncFileType.Map:
                  // Map files go straight into the common data folder, not the temp folder, so the
                  // final cleanup leaves them in place.
                  path2 = GlobalSettings.commonDataFolder + "Bin" + GlobalSettings.DSC.ToString();
                  break;
                case SyncFileType.Report:
                  // flag is set even when the module is missing; a null path2 sends the file name
                  // to the error list.
                  path2 = this.installedModule != null ? (this.installedModule.Module as IReporter).GetUserTemplatePath() + Path.DirectorySeparatorChar.ToString() : null;
                  flag = true;
                  break;
              }
              if (path2 == null)
              {
                source.Add(Path.GetFileName(getfileItem.FileName));
              }
              else
              {
                string path = Path.Combine(path2, Path.GetFileName(getfileItem.FileName));
                // New-format items other than Desktop use their own local path, and a path under
                // the schemes folder is moved under tempPath\Schemes with the rest of the path
                // kept, so these schemes are also loaded from staging.
                if (syncFileItem.NewFormat && syncFileItem.FileType != SyncFileType.Desktop)
                {
                  path = syncFileItem.LocalFullName;
                  if (path.StartsWith(GlobalSettings.schemesFolder))
                    path = Path.Combine(tempPath, "Schemes", path.Substring(GlobalSettings.schemesFolder.Length));
                }
                getfileItem.Data.Write(path, tryUAC: true);
                // Stamps the file with the server time, so its last write time matches the server
                // and not the download.
                if (syncFileItem.ServerDT.HasValue)
                  File.SetLastWriteTime(path, syncFileItem.ServerDT.Value);
                if (path.EndsWith(".zip", StringComparison.CurrentCultureIgnoreCase))
                {
                  this.Invoke((Action) (() => AppBootstrap.AppSettings.progressBar.Text = Path.GetFileName(path)));
                  try
                  {
                    // Unpacks into the archive's own folder. A failed or rejected archive is only
                    // logged, so the remaining files are still handled.
                    using (ZipFile zipFile = new ZipFile(path, this.archiveEncoding))
                      SyncWithServer.ExtractArchive(zipFile, Path.GetDirectoryName(path));
                    GlobalSettings.LogInfo("Extracting " + path + " successfully");
                  }
                  catch (Exception ex)
                  {
                    GlobalSettings.LogError("Extracting " + path + " failed.", ex);
                  }
                  finally
                  {
                    AppBootstrap.AppSettings.progressBar.Text = string.Empty;
                  }
                }
              }
            }
          }
          // Schemes are loaded only after every file, archives included, is in place; a save
          // failure shows a message but does not stop the flow.
          schemeUpdatedResult = this.LoadSchemeResults(storage);
          if (!this.SaveSchemeResults(schemeUpdatedResult))
            XtraMessageBox.Show(this.str_SchemeSaveError + ": " + this.str_SchemesSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          ZennoDor.UI.Classes.GlobalSettings settings = AppBootstrap.AppSettings;
          AGScheme currentScheme = settings?.CurrentScheme;
          // If the open scheme was among those just synced, saving is turned off so the older copy
          // in memory is not saved over the synced one.
          if (currentScheme != null && schemeUpdatedResult.Any<SchemeOpeningResult>(x => x.SchemeStore.GUID == currentScheme.GUID))
            AppBootstrap.IsSaveEnabled = false;
          this.SetBusyState(true);
          this.Invoke(new Action(this.ResetProgressBar));
          // When schemes were updated, SchemeOpener takes over and the method returns early,
          // skipping the template reload, the close and the popup; the finally block still runs.
          if (schemeUpdatedResult.Any<SchemeOpeningResult>())
          {
            AppBootstrap.MainWindow.Invoke(() => new SchemeOpener { Schemes = schemeUpdatedResult, Owner = this }.OpenSchemeAfterSync());
            return;
          }
          if (flag && this.installedModule != null)
            AppBootstrap.MainWindow.Invoke(new Action(this.ReloadTemplates));
          AppBootstrap.MainWindow.Invoke(new Action(this.Close));
          // Lists the failed names one per line, e.g. "a.rpt" and "b.rpt" become "a.rpt\nb.rpt"
          // under the message.
          if (source.Any<string>())
            AppBootstrap.MainWindow.ShowPopup(this.str_LoadingError, this.str_ReportModuleNotFound + Environment.NewLine + source.Aggregate<string>((s, fi) => s + Environment.NewLine + fi), PopupType.Error, null);
        }
        catch (DataLoaderException ex)
        {
          DataLoaderException exception = ex;
          // Looks up display text for the error code; if none is found, item is null and the
          // message starts with ": ".
          LookUpEditItem item = GlobalSettings.CommonFields.DataLoaderErrors.FirstOrDefault<LookUpEditItem>(cbei => Equals(cbei.Value, exception.ErrorCode));
          GlobalSettings.LogError(this.str_FileDownloadingError, exception, null, exception.ErrorCode.ToString() + ": " + exception.Message, exception);
          this.Invoke((Action) (() => XtraMessageBox.Show(item?.Display + ": " + exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand)));
          this.SetBusyState(true);
        }
        catch (AggregateException ex)
        {
          // Each inner exception is logged and shown in its own message box.
          foreach (Exception current in ex.InnerExceptions)
          {
            GlobalSettings.LogError(this.str_FileDownloadingError, current, null, current.Message);
            this.Invoke((Action) (() => XtraMessageBox.Show(current.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand)));
          }
          this.SetBusyState(true);
        }
        catch (Exception ex)
        {
          Exception newException = ex;
          GlobalSettings.LogError(this.str_FileDownloadingError, newException, null, newException.Message);
          this.Invoke((Action) (() => XtraMessageBox.Show(newException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand)));
          this.SetBusyState(true);
        }
      }
      finally
      {
        // Runs after success, the early return or any caught error, so staged files never remain.
        if (Directory.Exists(tempPath))
          Directory.Delete(tempPath, true);
      }
    }

    /// <summary>
    /// Every entry path is checked before anything is extracted. One entry that resolves outside
    /// targetFolder throws IOException and nothing is written.
    /// </summary>
    private static void ExtractArchive(ZipFile zipFile, string targetFolder)
    {
      string baseFolder = Path.GetFullPath(targetFolder);
      // The trailing separator blocks sibling folders with the same prefix. For base C:\t\x the
      // prefix is C:\t\x\, so C:\t\x2\a is rejected, and an entry named ..\y resolves to C:\t\y
      // and is rejected too.
      string basePrefix = baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? baseFolder : baseFolder + Path.DirectorySeparatorChar.ToString();
      foreach (ZipEntry entry in zipFile)
      {
        string entryPath = Path.GetFullPath(Path.Combine(baseFolder, entry.FileName));
        if (!entryPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase) && !string.Equals(entryPath, baseFolder, StringComparison.OrdinalIgnoreCase))
          throw new IOException("Archive entry " + entry.FileName + " is outside the target folder.");
      }
      // Existing files are overwritten without asking, which replaces earlier local copies.
      zipFile.ExtractAll(targetFolder, ExtractExistingFileAction.OverwriteSilently);
    }

    private void OnDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
    {
    }

    /// <summary>
    /// Each early exit ends the handler quietly, except for the error and invalid-response message
    /// boxes.
    /// </summary>
    private void OnUploadCompleted(object sender, UploadDataCompletedEventArgs ude)
    {
      bool flag1 = ude.Cancelled;
      if (flag1)
        return;
      if (ude.Error != null)
      {
        XtraMessageBox.Show(string.Format(this.str_Error, ude.Error.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      byte[] lastModified = ude.Result;
      if (lastModified == null)
        return;
      // Only a response declared as application/zip is treated as a scheme backup; anything else
      // is reported as invalid.
      bool flag2 = !((WebClient) sender).ResponseHeaders["Content-Type"].StartsWith("application/zip");
      if (flag2)
      {
        XtraMessageBox.Show(string.Format(this.str_Error, this.str_InvalidResponse), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      try
      {
        using (ZipFile zipFile = this.OpenZipArchive(ude.Result))
        {
          // A null result means the archive held no readable scheme, which is shown as a loading
          // error.
          SchemeOpeningResult openingResult = SchemeBackup.Load(zipFile);
          bool flag3 = openingResult != null;
          if (flag3)
          {
            Guid schemeID = openingResult.SchemeStore.GUID;
            try
            {
              // Errors from this backup step are swallowed, so the storage save below still runs.
              SchemeBackup.Save(schemeID, true);
            }
            catch
            {
            }
            bool flag4 = !AppBootstrap.SchemeStorageService.Save(schemeID, openingResult);
            if (flag4)
            {
              XtraMessageBox.Show(this.str_SchemeSaveError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
          }
          else
          {
            XtraMessageBox.Show(this.str_LoadingError, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }
      }
      catch (Exception ex)
      {
        // Errors from opening or reading the archive land here and are shown with the general
        // error format.
        XtraMessageBox.Show(string.Format(this.str_Error, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
}
