/*
 * Exchanges files between this panel and servers. A toolbar click finds a server-info module and
 * shows a dialog built from driver element nodes and that module's loaders. For each loader, the
 * dialog's choices then start an asynchronous download with a progress popup, an upload of a
 * timestamped request file, or both. A finished upload signals fileListGate, which ends the
 * five-second polling loop in FetchFileList. WatchReaderList separately polls reader names every
 * three seconds until readersGate is signalled. Work that finishes on background threads reaches
 * the UI thread through Invoke.
 */
#pragma warning disable CS8981
#nullable enable
#pragma warning restore CS8981

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Threading.Tasks;

using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;

using GarraTix;
using GarraTix.UI;
using DataLoader;

namespace TeltaTix.UI;

public partial class MainPanel : ModuleControl
{
   private void OnLoadFromServerClick(object? sender, ItemClickEventArgs e)
   {
      // FirstOrDefault yields Guid.Empty when no module matches, so the check below covers the
      // case where no module was found.
      Guid moduleGuid = Shell.GetModulesGuidArray(DelegateCache.Instance.IsServerInfoModule).FirstOrDefault();
      if (moduleGuid == Guid.Empty)
      {
         XtraMessageBox.Show(UserLookAndFeel.Default, str_NoModule);
         return;
      }
      // The type pattern rejects both a null module and one that is not IServerInfo, and the same
      // message is shown as on the other early exits.
      if (Shell.GetModuleInfo(moduleGuid).module is not IServerInfo serverInfo)
      {
         XtraMessageBox.Show(UserLookAndFeel.Default, str_NoModule);
         return;
      }
      IServerLoader[] loaders = [.. serverInfo.GetLoaders()];
      if (!loaders.Any())
      {
         XtraMessageBox.Show(UserLookAndFeel.Default, str_NoModule);
         return;
      }
      GroupOrElementInfo[] elements = Shell.GetElementNodes(ElementType.Driver, default(Guid), true);
      LoadFromServer form = new(Shell);
      Shell.TranslateForm(form);
      // CreateNode may return null, so those entries are filtered out before the dialog binds
      // them.
      form.BindNodes([.. elements.Select(CreateNode).Where(p => p != null)], loaders);
      // Downloads are started before uploads, but neither is awaited, so both can run at the same
      // time.
      if (form.ShowDialog() == DialogResult.OK)
      {
         if (form.downloadNodesByLoader.Any())
         {
            DownloadFiles(form.downloadNodesByLoader);
         }
         if (form.requestNodesByLoader.Any())
         {
            UploadFiles(form.requestNodesByLoader);
         }
      }
   }

   /// <summary>
   /// Each loader gets its own popup and data loader, and the loop does not wait for one download
   /// before starting the next.
   /// </summary>
   private void DownloadFiles(Dictionary<IServerLoader, List<ENode>> nodesByLoader)
   {
      foreach (KeyValuePair<IServerLoader, List<ENode>> item in nodesByLoader)
      {
         HostSetting serverInfo = item.Key.GetServerInfo();
         {
            IAsyncProgressPopup popup = Shell.CreateAsyncPopup();
            // Each node's Files (the list the form read from the server), and the arrays of all
            // nodes for one loader are joined into a single download.
            ResponseFileItem[] files = [.. item.Value.SelectMany(DelegateCache.Instance.GetNodeFiles)];
            // Each file's Tag holds its index, which ReportDownloadProgress copies into the popup.
            // With three files the tags are 0, 1 and 2, so the callback for the last file sets the
            // value to 2.
            for (int i = 0; i < files.Length; ++i)
            {
               (files[i].Tag) = i;
            }
            // Total size is shown in kilobytes with two decimals in invariant culture; for
            // example, 3072 bytes gives "3.00".
            popup.Show(serverInfo.Host + ":" + serverInfo.Port, string.Format(
               str_Downloading,
               files.Length,
               (files.Sum(DelegateCache.Instance.GetFileSize) / 1024.0).ToString("F2", CultureInfo.InvariantCulture)),
               loadButtonItem.Caption
            );
            LoaderHelper.CreateDataLoader(serverInfo, Shell.ProxyProvider!)
               .GetFileAsync(files, (name, index, count, size, tag) => ReportDownloadProgress(name, index, count, size, tag, popup))
               .ContinueWith(t => HandleDownloadResult(t, popup));
            // Maximum and Value are assigned after GetFileAsync has been started.
            popup.Maximum = files.Length;
            popup.Value = 0;
         }
      }
   }

   private void UploadFiles(Dictionary<IServerLoader, List<ENode>> nodesByLoader)
   {
      // A single builder is shared by every loader, so all put requests carry the same content and
      // the same FileNameBase.
      byte[] content = Encoding.Default.GetBytes(requestTag);
      // The backslash-escaped characters are copied literally, and only yyyyMMdd and HHmmss are
      // filled from the current UTC time.
      string text = DateTime.UtcNow.ToString("\\_d\\_yyyyMMdd\\_\\T\\imeHHmmss");
      FilePutRequestBuilder requestBuilder = new()
      {
         Owner = this,
         Content = content,
         FileNameBase = text
      };
      foreach (var item in nodesByLoader)
      {
         HostSetting serverInfo = item.Key.GetServerInfo();
         IDataLoader dataLoader;
         {
            dataLoader = LoaderHelper.CreateDataLoader(serverInfo, Shell.ProxyProvider!);
            // These are new variables on each pass, so each continuation captures its own loader,
            // host and node array.
            ENode[] eNodeArray = item.Value.ToArray();
            dataLoader.PutFileAsync(item.Value.Select(requestBuilder.CreatePutRequest).ToArray(), null).ContinueWith(
               p => HandleUploadResult(p, dataLoader, serverInfo, eNodeArray)
            );
         }
      }
   }

   /// <summary>
   /// Runs as a task continuation, off the UI thread, which is why StartDownload is marshalled
   /// through Invoke.
   /// </summary>
   private void HandleUploadResult(Task<IEnumerable<ResponsePutFile>> task, IDataLoader dataLoader, HostSetting hostSetting, ENode[] lastElements)
   {
      DownloadStarter downloadStarter = new()
      {
         Owner = this,
         Loader = dataLoader,
         Nodes = lastElements
      };
      string text;
      {
         string host = hostSetting.Host;
         string separator = StringResources.GetString(32766);
         int port = hostSetting.Port;
         // The host, a separator from the string resources and the port form the popup title.
         text = host + separator + port.ToString();
         // A faulted task shows the inner exception's message when there is one and returns before
         // the gate is released.
         if (task.IsFaulted)
         {
            Shell.ShowPopup(text, (task.Exception!.InnerException ?? task.Exception).Message, isError: true);
            return;
         }
         try
         {
            ResponsePutFile[] array = [.. task.Result];
            // The gate is released before the responses are inspected, so a running FetchFileList
            // loop ends whatever the result.
            ReleaseFileListGate();
            // Any response with a nonzero Result is reported as an error with its result, and the download
            // is then not started.
            ResponsePutFile? responsePutFile = array.FirstOrDefault(DelegateCache.Instance.IsPutFileSuccess);
            if (responsePutFile != null)
            {
               Shell.ShowPopup(text, string.Format(str_LastRequest, responsePutFile.Result), isError: true);
            }
            else
            {
               // Invoke blocks until StartDownload has run on the UI thread; only then is the
               // count of sent requests shown.
               Invoke(new Action(downloadStarter.StartDownload));
               Shell.ShowPopup(text, string.Format(str_SentRequests, array.Length), isError: false);
            }
         }
         catch (Exception ex)
         {
            Shell.ShowPopup(text, ex.Message, isError: true);
         }
      }
   }

   /// <summary>
   /// Blocks the calling thread until fileListGate is set. WaitOne returns false on each
   /// five-second timeout, and every timeout triggers another query.
   /// </summary>
   private void FetchFileList(IDataLoader dataLoader, ENode[] nodes)
   {
      FileListRequest request = new()
      {
         Owner = this,
         Loader = dataLoader
      };
      {
         TimeSpan interval = TimeSpan.FromSeconds(5.0);
         // Resetting first stops an earlier Set from ending the loop at once.
         fileListGate.Reset();
         request.LastRequestTime = DateTime.UtcNow;
         // The serial list is computed once and reused for every query.
         int[] serials = [.. nodes.Select(DelegateCache.Instance.GetSerialValue)];
         while (!fileListGate.WaitOne(interval))
         {
            try
            {
               {
                  FileListResultState state = new() { Owner = request };
                  Dictionary<int, GetFileListResult> results = request.Loader.GetFileList(serials, FileSource.InDataBase);
                  // Keys whose result is null are dropped before SelectNewFiles runs.
                  state.FilesByKey = results.Where(k => k.Value != null).ToDictionary(k => k.Key, request.SelectNewFiles);
                  state.Transferring = results.Values.SelectMany(p => p.Items).Any(request.IsNewZipFile);
                  if (state.FilesByKey.Any(DelegateCache.Instance.HasAnyFiles))
                  {
                     base.Invoke(new Action(state.PromptForNewFiles));
                  }
                  else
                  {
                     base.Invoke(new Action(state.ShowLastRequestStatus));
                  }
               }
            }
            catch (Exception ex)
            {
               // An exception is reported but does not end the loop, so the query runs again on
               // the next timeout.
               FileListErrorState errorState = new()
               {
                  Owner = request,
                  Error = ex
               };
               Invoke(new Action(errorState.ShowRequestError));
            }
         }
      }
   }

   /// <summary>
   /// Does nothing while loadTask is null. Thread.Sleep(0) gives up the rest of the time slice
   /// after signalling the gate.
   /// </summary>
   private void ReleaseFileListGate()
   {
      Task? task = loadTask;
      if (task == null)
      {
         return;
      }
      fileListGate.Set();
      Thread.Sleep(0);
   }

   private void OnShowStatusClick(object? sender, ItemClickEventArgs e)
   {
      ReleaseFileListGate();
      moduleStatusItem.Visibility = loadButtonItem.Visibility = BarItemVisibility.Never;
   }

   /// <summary>
   /// Returns false once the user has asked to cancel, and true otherwise.
   /// </summary>
   private bool ReportDownloadProgress(string fileName, int index, int count, int size, object tag, IAsyncProgressPopup popup)
   {
      popup.Value = (int)tag;
      return !popup.CancelRequested;
   }

   private void HandleDownloadResult(Task<IEnumerable<GetFileItem>> task, IAsyncProgressPopup popup)
   {
      if (popup != null)
      {
         // The popup is hidden first, so it also closes when the task faulted.
         popup.Hide();
      }

      if (task.IsFaulted)
      {
         XtraMessageBox.Show(UserLookAndFeel.Default, (task.Exception!.InnerException ?? task.Exception).Message);
         return;
      }
      GetFileItem[] files = [.. task.Result];
      ProcessDownloadedFiles(files);
   }

   private void WatchReaderList()
   {
      while (!readersGate.WaitOne(3000))
      {
         // A null result is treated as an empty list. Sorting means a change only in the order of
         // reader names does not count as a change.
         String[] retValue = Tacho.Downloader.DDDFileDownloader.EnumReaders() ?? [];
         String[] ret = [.. retValue.OrderBy(p => p)];
         // FileNames must already be set before this loop starts, since it is dereferenced with
         // the null-forgiving operator.
         if (!FileNames!.SequenceEqual(ret))
         {
            SetReaderNames(ret);
         }
      }
   }

   private void SetReaderNames(string[] names)
   {
      // Assigned on the polling thread; UpdateFileLookUp then runs on the UI thread through
      // Invoke.
      FileNames = names;
      base.Invoke(new Action(UpdateFileLookUp));
   }
}
