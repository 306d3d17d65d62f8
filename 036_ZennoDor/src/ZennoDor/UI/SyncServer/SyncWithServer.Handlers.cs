/*
 * Event handlers and helpers for a form that synchronises files with a server: reading archives,
 * parsing upload replies, filling the upload, download and delete lists, and managing recent
 * connections and the user lookup. Accepting a value in the scheme lookup builds a
 * FileSyncManager, calls SetBusyState(false) and requests the file list asynchronously. The
 * continuation, OnServerInfoLoaded, runs on the UI context, calls SetBusyState(true) and splits
 * the returned files by type into the lists that LogSyncLists later reads. Upload replies are read
 * as SharpSerializer XML first and then as JSON, and a missing or failed result closes the form.
 */
using GlobalSettings = ZennoDor.UI.Classes.GlobalSettings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using Ionic.Zip;
using Newtonsoft.Json;
using NLog;
using Polenter.Serialization;
using ServerProtocol;
using BrariNo;
using MessageBox = System.Windows.Forms.MessageBox;
using GarraTix;
using GarraTix.Classes;
using ZennoDor.Extenders;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using BrariNo.SystemConfiguration;

namespace ZennoDor.UI.SyncServer {
	public partial class SyncWithServer : XtraForm {

    /// <summary>
    /// First reads the bytes as a zip directly; if that throws, the bytes are treated as UTF-8 JSON
    /// holding a serialized byte array, which is re-encoded to the default code page, deserialized
    /// and read as the archive. Only the fallback path sets the temp folder, and any exception it
    /// raises goes to the caller.
    /// </summary>
    ZipFile OpenZipArchive(byte[] data) {
      ZipFile zf;
      try {
        zf = ZipFile.Read(new MemoryStream(data), new ReadOptions() { Encoding = archiveEncoding });
      }
      catch {
        string s = System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Default, data));
        zf = ZipFile.Read(new MemoryStream(UploadOperationBase.Serializer.Deserialize(new JsonTextReader(new StringReader(s)), typeof(byte[])) as byte[]), new ReadOptions() { Encoding = archiveEncoding });
        zf.TempFileFolder = Path.GetTempPath();
      }
      return zf;
    }



    void LogSyncLists() {
      LogSyncItems(moduleFiles.FileItems, "to upload");
      LogSyncItems(downloadCandidates.FileItems, "to download");
      LogSyncItems(deleteCandidates.FileItems, "to delete");
    }

    /// <summary>
    /// A null list is skipped, and only items with a local timestamp are logged, so items that
    /// exist only on the server never appear.
    /// </summary>
    void LogSyncItems(ICollection<SyncFileItem>? files, string message) {
      if (files == null) return;
      foreach (var file in files.Where(r => r.LocalDT.HasValue))
        GlobalSettings.LogInfo("{0}: {1} {2}", message, file.SchemaName, file.FileName);
    }



    void ShowVersionTooltip(Task<Version> task) {
      // A faulted task clears the tooltip rather than reading Result, which would rethrow the
      // task's exception.
      if (task.IsCanceled || IsDisposed || Disposing) return;
      optionsButton.ToolTip = task.IsFaulted ? string.Empty : task.Result.ToString();
    }

    void OnUploadCompleted2(object sender, UploadDataCompletedEventArgs e) {
      // Cancelled uploads and a disposed or disposing form are ignored without touching any
      // controls.
      if (!(!e.Cancelled && !IsDisposed && !Disposing)) return;
      if (e.Error != null) {
        XtraMessageBox.Show(ZennoDor.Extenders.OtherExtenders.getExMessage(e.Error), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        // Busy state is reset on the error path too, before returning.
        SetBusyState(true);
        return;
      }

      SchemaOperationResult? op = null;
      try {
        op = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(new MemoryStream(e.Result)) as SchemaOperationResult;
      }
      catch {
        // The XML read failed, so the reply is retried as JSON typed as ServerSchemaEnumResult; if
        // that also fails, op stays null and the form closes below.
        try {
          var js = System.Text.Encoding.Default.GetString(System.Text.Encoding.Convert(System.Text.Encoding.UTF8, System.Text.Encoding.Default, e.Result));
          op = UploadOperationBase.Serializer.Deserialize(new JsonTextReader(new StringReader(js)), typeof(ServerSchemaEnumResult)) as SchemaOperationResult;
        }
        catch (Exception ex) {
          Trace.WriteLine("UploadDataCompleted failed: " + ex.Message);
          GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILogger>().Warn("UploadDataCompleted failed: " + ex.Message);
        }
      }
      SetBusyState(true);
      if (op == null || !op.ok) {
        // Close and ApplyServerItems both go through Invoke so they run on the form's thread.
        Invoke(new Action(() => Close()));
        return;
      }
      // Only enumeration results are applied; any other successful result leaves the form open
      // with nothing changed.
      ServerSchemaEnumResult? enumResult = op as ServerSchemaEnumResult;
      if (enumResult != null)
        Invoke(new Action(() => new FileSyncState { Owner = this, EnumResult = enumResult }.ApplyServerItems()));
    }

    void OnServerInfoLoaded(Task<FileListResult> task) {
      // Busy state is reset before the cancellation check, so it is restored even when the request
      // was cancelled.
      SetBusyState(true);
      if (task.IsCanceled || IsDisposed || Disposing) return;
      serverInfo = dataLoader.GetServerInfo();
      var ex = ZennoDor.UI.Extenders.ExceptionExtenders.TaskException(task);
      if (ex != null) {
        XtraMessageBox.Show(string.Format(str_Error, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      // Scheme files whose FileName has no extension are dropped; Map files become download
      // candidates, Report files delete candidates, and the map list is emptied, with each list
      // sorted by SchemaName.
      moduleFiles.FileItems = task.Result.Files.Where(r => r.FileType == SyncFileType.Scheme).OrderBy(r => r.SchemaName).Where(r => !string.IsNullOrEmpty(Path.GetExtension(r.FileName))).ToArray();
      downloadCandidates.FileItems = task.Result.Files.Where(r => r.FileType == SyncFileType.Map).OrderBy(r => r.SchemaName).ToArray();
      mapFiles.FileItems = new SyncFileItem[0];
      deleteCandidates.FileItems = task.Result.Files.Where(r => r.FileType == SyncFileType.Report).OrderBy(r => r.SchemaName).ToArray();
      UpdateRecentConnections();
    }

    void OnUsersLoaded(Task<IEnumerable<string>> task) {
      userItems.Clear();
      if (task.IsFaulted) {
        serverLookUp.Enabled = false;
        return;
      }
      var names = task.Result.ToArray();
      // An empty name list disables the lookup, just as a faulted task does.
      if (!names.Any()) {
        serverLookUp.Enabled = false;
        return;
      }
      // The typed login goes first when the server does not list it: names ["a","b"] with login
      // "c" give c, a, b.
      if (!names.Contains(LoginEdit.Text))
        userItems.Add(new UserItem(LoginEdit.Text));
      userItems.AddRange(names.Select(userName => new UserItem(userName)));
      serverLookUp.Properties.TreeList.RefreshDataSource();
      serverLookUp.Enabled = true;
      serverLookUp.Focus();
    }

    void OnServerChanged(object sender, EventArgs e) {
      var txt = (string)((MRUEdit)sender).SelectedItem;
      ShowLoginsForHost(txt, overwriteCheck.Checked);
    }

    void OnAddingServerHistory(object sender, AddingMRUItemEventArgs e) {
      // Cancels adding a host that already appears in the recent connections, which keeps the
      // history free of duplicates.
      if (recentConnections.Any(recent => Equals(e.Item, recent.Host))) e.Cancel = true;
    }

    void OnAdvancedCheckChanged(object? sender, EventArgs e) {
      // Checked hides the options group and unchecked shows it; the connection is reapplied for
      // the current login either way.
      optionsLayoutGroup.Visibility = ((CheckEdit)sender!).Checked ? LayoutVisibility.Never : LayoutVisibility.Always;
      ApplyConnection(LoginEdit.Text, ((CheckEdit)sender!).Checked);
    }

    void OnSchemeSelectedChanged(object? sender, EventArgs e) {
      var txt = (string)((MRUEdit)sender!).SelectedItem;
      ApplyConnection(txt, overwriteCheck.Checked);
    }


    void OnRemoveRecentClicked(object? sender, EventArgs e) {
      bool bChecked = SavePasswordCheck.Checked;
      // Nothing is removed while save-password is checked.
      if (bChecked) return;
      var cri = CreateConnectionFromForm();
      // The connection rebuilt from the form's fields is removed from storage keyed by this form's
      // type name, then from the in-memory list and the login dropdown.
      RecentStorageExtenders.RemoveValues(recentStorage, GetType().FullName, cri, true);
      recentConnections.Remove(cri);
      LoginEdit.Properties.Items.Remove(LoginEdit.Text);
    }

    void OnSchemeCloseUp(object? sender, CloseUpEventArgs e) {
      if (!e.AcceptValue) return;
      TreeListLookUpEdit txt = (TreeListLookUpEdit)sender!;
      FileSyncManager srv = new FileSyncManager(
        dataLoader,
        GlobalSettings.schemesFolder,
        GlobalSettings.olddevicesFolder,
        GlobalSettings.oldgeoFencesFolder,
        GlobalSettings.olddriversFolder,
        GlobalSettings.oldtasksFolder,
        GlobalSettings.oldimplementsFolder,
        GlobalSettings.commonDataFolder + @"BIN\" + GlobalSettings.DSC,
        installedModule != null ? (installedModule.Module as GarraTix.UI.IReporter).GetBasicTemplatePath() : string.Empty,
        GlobalSettings.desktopsFolder,
        str_Error,
        this);


      SetBusyState(false);
      // Refreshing first makes EditValue hold the value just accepted; a non-string value is
      // passed as null.
      txt.RefreshEditValue();
      Task<FileListResult> tsk = srv.GetFileListAsync(txt.EditValue as string);
      // The continuation is scheduled on the UI context captured here, so OnServerInfoLoaded can
      // touch controls.
      tsk.ContinueWith(OnServerInfoLoaded, TaskScheduler.FromCurrentSynchronizationContext());
    }

    void OnSchemePopupOpening(object? sender, CancelEventArgs e) {
      TreeListLookUpEdit edit = (TreeListLookUpEdit)sender!;
      edit.Properties.PopupFormWidth = edit!.Width;
    }
	}
}
