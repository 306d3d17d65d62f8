using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataLoader;
using DevExpress.XtraBars;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    // The photo loader view's work that is in no file, written from its callers (PhotoLoaderUC.cs/.2/.3 and the
    // designer) after its 037 twin: the list requests' state and callbacks, the loaders by server, the downloads
    // from the server, the end of a device request and the cancel button.
    public partial class PhotoLoaderUC
    {
        private bool isLoading;

        /// <summary>A log line handed to the view's thread.</summary>
        private sealed partial class LogState
        {
            internal PhotoLoaderUC Owner;
            internal string Message;
        }

        /// <summary>Shows the photo list once every request of a refresh has answered.</summary>
        private sealed class InvokeRefresher
        {
            internal PhotoLoaderUC Owner;
            // device serial -> the element it stands for
            internal Dictionary<int, Guid> HostPelrimex;

            internal void InvokeRefresh(Task done)
            {
                if (Owner.Disposing || !Owner.IsHandleCreated)
                    return;
                Owner.Invoke(new Action(() =>
                {
                    Owner.gridControl.DataSource = Owner.loadedPhotos;
                    Owner.gridControl.RefreshDataSource();
                }));
                Owner.IsBusy = false;
                Owner.AppendLog(Owner.cancelSignal.WaitOne(0) ? Owner.str_OperationWasCanceled : Owner.str_OperationComplete);
            }
        }

        /// <summary>One refresh: its countdown of requests and, for the devices' requests, each serial's percent.</summary>
        private sealed class BatchState
        {
            internal InvokeRefresher Invoker;
            internal CountdownEvent Countdown;
            internal Dictionary<int, int> SerialResults;
        }

        /// <summary>A server's photo list request.</summary>
        private sealed class FileListCallback
        {
            internal BatchState State;
            internal IDataLoader Loader;

            internal void OnFileListLoaded(Task<Dictionary<int, GetFileListResult>> result) =>
                State.Invoker.Owner.ProcessFileListResult(result, State.Invoker.HostPelrimex, Loader, State.Countdown);
        }

        /// <summary>A device's photo request.</summary>
        private sealed class FileRequestItem
        {
            internal FileListCallback Parent;
            internal int Serial;

            internal void OnPhotoRequestCompleted(Task<PhotoRequestResult> result)
            {
                BatchState state = Parent.State;
                state.Invoker.Owner.ProcessPhotoRequest(result, Serial, Parent.Loader, string.Empty, state.Invoker.HostPelrimex, state.Countdown, state.SerialResults);
            }
        }

        /// <summary>The elements' serials by the loader of the server each reads (the first point of its source settings).</summary>
        private Dictionary<IDataLoader, int[]> QueryRequestsOffline(List<Guid> elements)
        {
            var result = new Dictionary<IDataLoader, int[]>();
            if (ServerInfo == null)
                return result;
            List<HostSetting> servers = ServerInfo.GetServers().ToList();
            foreach (var host in elements.Select(ResolveHost).Where(h => h != null).GroupBy(h => h.Item1))
            {
                HostSetting server = servers.FirstOrDefault(s => s.Host == host.Key);
                if (server == null)
                    continue;
                IDataLoader loader = Shell.ProxyProvider.AttachProxy(
                    DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(server.Version), server.Host, server.Port, server.Login, server.Password, false), ProxyTarget.OnlineDeviceProvider);
                result.Add(loader, host.Select(h => h.Item2).Distinct().ToArray());
            }
            return result;
        }

        private void SetProgress(int value)
        {
            if (Disposing || !IsHandleCreated)
                return;
            Invoke(new Action(() => ProgressBar.EditValue = value));
        }

        /// <summary>
        /// Downloads the photos from their servers into the photo folder; signals <paramref name="done"/> at the end
        /// (a device's request), else ends the operation.
        /// </summary>
        private void DownloadPhotos(List<PhotoInfoExt> photos, CountdownEvent done)
        {
            IsBusy = true;
            Task.Factory.StartNew(() =>
            {
                int count = 0;
                try
                {
                    foreach (PhotoInfoExt photo in photos)
                    {
                        if (cancelSignal.WaitOne(0))
                            break;
                        count++;
                        if (photo.Loader == null || photo.FileItem == null || photo.Status == PhotoStatuses.Loaded)
                            continue;
                        photo.Status = PhotoStatuses.LoadingFromServer;
                        RefreshRowOnUiThread(photo.RowHandle);
                        try
                        {
                            foreach (GetFileItem file in photo.Loader.GetFile(new[] { photo.FileItem }))
                                if (file.Data != null)
                                    SavePhotoFile(file, photo);
                        }
                        catch (Exception ex)
                        {
                            photo.Status = PhotoStatuses.OnServer;
                            RefreshRowOnUiThread(photo.RowHandle);
                            AppendLog(string.Format(str_ErrorHasOccured, ex.Message));
                            GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ex.Message), ex);
                        }
                        SetProgress(count * 100 / photos.Count);
                    }
                }
                finally
                {
                    if (done != null)
                        done.Signal();
                    else
                    {
                        IsBusy = false;
                        AppendLog(cancelSignal.WaitOne(0) ? str_OperationWasCanceled : str_OperationComplete);
                    }
                }
            });
        }

        /// <summary>A device's answer to the range of photos asked of it.</summary>
        private void tsk_OnComplete(Task<PhotoRequestResult> result, int serial, Dictionary<int, int> percents, CountdownEvent done)
        {
            IDataLoader loader = loadedPhotos?.FirstOrDefault(p => p.SerialNo == serial)?.Loader;
            ProcessPhotoRequest(result, serial, loader, string.Empty, BuildIndexGuidMap(CollectElementGuids() ?? new List<Guid>()), done, percents);
        }

        /// <summary>Every device has answered.</summary>
        private void tsk_OnAllWorkes(Task all, Dictionary<int, Guid> guids, CountdownEvent done)
        {
            isLoading = false;
            IsBusy = false;
            AppendLog(str_OperationComplete);
            CancelPendingRequests();
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            CancelPendingRequests();
            AppendLog(str_OperationWasCanceled);
            cancelSignal.Set();
            IsBusy = false;
        }
    }
}
