using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.XtraGrid.Columns;
using GarraTix.UI;
using ZennoDor.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Drawing;
using ZennoDor.UI;

#nullable disable
namespace ZennoDor.UI.Modules.OnlineDeviceProvider;

public partial class PhotoLoaderUC : UserControl
{
    private void ProcessPhotoRequest(Task<PhotoRequestResult> e, int f, IDataLoader g, string i, Dictionary<int, Guid> n, CountdownEvent p, Dictionary<int, int> r)
    {
        string text = null;
        string text2 = null;

        if (cancelSignal.WaitOne(0))
        {
            MarkRowStatus(f);
            p.Signal();
            return;
        }

        try
        {
            PhotoRequestResult result = e.Result;
            switch (result.Status)
            {
                case PhotoRequestStatus.Cancelled:
                    MarkRowStatus(f);
                    AppendLog(str_RequestWasDeletedByTimeout);
                    p.Signal();
                    r[f] = 100;
                    break;
                case PhotoRequestStatus.AwaitingCommand:
                case PhotoRequestStatus.AwaitingStartList:
                case PhotoRequestStatus.AwaitingStartRetr:
                    {
                        if (cancelSignal.WaitOne(1000))
                        {
                            MarkRowStatus(f);
                            p.Signal();
                            break;
                        }
                        r[f] = result.PercentCompleted;
                        text = GetElementDisplayName(f, n);
                        string statusText = string.Empty;
                        switch (result.Status)
                        {
                            case PhotoRequestStatus.AwaitingStartList:
                                statusText = string.Format(str_LoadingListFromDevice + ResourceStrings.DecryptString("", 60476),
                                    text, result.PercentCompleted);
                                break;
                            case PhotoRequestStatus.AwaitingStartRetr:
                                statusText = string.Format(str_LoadingPhotosFromDevice + ResourceStrings.DecryptString("", 58081),
                                    text, result.PercentCompleted, result.FileCount);
                                break;
                            case PhotoRequestStatus.AwaitingCommand:
                                statusText = string.Format(str_WaitingForDeviceResponse, text);
                                break;
                        }
                        if (statusText != i)
                        {
                            AppendLog(statusText);
                        }
                        g.PhotoRequestChangeAsync(result, PhotoRequestType.Continue)
                            .ContinueWith(t => ProcessPhotoRequest(t, f, g, statusText, n, p, r));
                        break;
                    }
                case PhotoRequestStatus.AwaitingFiles:
                    try
                    {
                        r[f] = 100;
                        PhotoListEntry[] entries = result.Entries;
                        Guid nodeID = n[f];
                        var nodeInfo = Shell.GetElementNodeInfo(ElementType.DataModule, nodeID);
                        string text3 = "??????";
                        string originalDeviceName = string.Empty;
                        if (nodeInfo != null)
                        {
                            text3 = nodeInfo.Name;
                            var nodeProps = new RegistryProperty("originalDeviceName");
                            Shell.PropertiesRegistry.GetProps(ElementType.DataModule, nodeID, false, nodeProps);
                            originalDeviceName =
                                nodeProps.value is string ? (string)nodeProps.value : string.Empty;
                        }
                        string text4 = text3 + " >> " + (string.IsNullOrEmpty(originalDeviceName) ? "" : originalDeviceName);
                        List<PhotoInfoExt> list = (from x in entries
                            where x.Size != 0L
                            select new PhotoInfoExt(x, f, text3, originalDeviceName, g, result) { Status = PhotoStatuses.OnDevice }).ToList();
                        if (list.Count > 0)
                        {
                            AppendLog(string.Format(str_ListOfPhotosFromDeviceLoaded, text4, list.Count));
                            if (loadedPhotos == null)
                            {
                                loadedPhotos = new List<PhotoInfoExt>();
                            }
                            loadedPhotos.AddRange(list);
                            Invoke(new Action(gridControl.RefreshDataSource));
                        }
                        else
                        {
                            AppendLog(string.Format(str_NoNewPhotosFromDevice, text4));
                        }
                    }
                    finally
                    {
                        p.Signal();
                    }
                    break;
                case PhotoRequestStatus.AwaitingDecision:
                    {
                        List<PhotoInfoExt> source = gridControl.DataSource as List<PhotoInfoExt>;
                        if (source != null)
                        {
                            List<PhotoInfoExt> list2 = source.Where(x => x.RowHandle == f).ToList();
                            foreach (PhotoInfoExt item in list2)
                            {
                                item.Status = PhotoStatuses.OnServer;
                                RefreshRowOnUiThread(item.RowHandle);
                            }
                            if (cancelSignal.WaitOne(0))
                            {
                                g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.DoNotGetPhotos);
                                p.Signal();
                                return;
                            }
                            DownloadPhotos(list2, p);
                            r[f] = 100;
                        }
                        g.PhotoRequestChangeAsync(result, PhotoRequestType.DoNotGetPhotos);
                        break;
                    }
                case PhotoRequestStatus.AwaitingContinue:
                    g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.DoNotGetPhotos);
                    text2 = GetElementDisplayName(f, n);
                    AppendLog(string.Format(str_ConnectionMissing, text2));
                    MarkRowStatus(f);
                    p.Signal();
                    r[f] = 100;
                    break;
            }
        }
        catch (AggregateException ex)
        {
            AppendLog(string.Format(str_ErrorHasOccured, ex.InnerExceptions[0].Message));
            GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ex.Message), ex);
            if (i == "нет")
            {
                try
                {
                    g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.DoNotGetPhotos);
                }
                catch (Exception)
                {
                }

                MarkRowStatus(f);
                p.Signal();
            }
            else if (cancelSignal.WaitOne(3000))
            {
                g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.DoNotGetPhotos);
                MarkRowStatus(f);
                p.Signal();
            }
            else
            {
                g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.Continue)
                    .ContinueWith(t => ProcessPhotoRequest(t, f, g, "нет", n, p, r));
            }
        }
        catch (Exception ex2)
        {
            AppendLog(string.Format(str_ErrorHasOccured,
                ex2.Message + (ex2.InnerException == null ? "" : "\nВнутренняя ошибка :" + ex2.InnerException.Message)));
            GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ex2.Message), ex2);
            try
            {
                g.PhotoRequestChangeAsync(e.Result, PhotoRequestType.DoNotGetPhotos);
            }
            catch (Exception)
            {
            }

            MarkRowStatus(f);
            p.Signal();
        }
        finally
        {
            int num = r.Sum((KeyValuePair<int, int> x) => x.Value);
            SetProgress((int)(num / (double)p.InitialCount));
        }
    }

    private void MarkRowStatus(int e)
    {
        if (!(gridControl.DataSource is List<PhotoInfoExt> source))
        {
            return;
        }

        List<PhotoInfoExt> list = source.Where((PhotoInfoExt x) => x.RowHandle == e).ToList();
        foreach (PhotoInfoExt item in list)
        {
            item.Status = PhotoStatuses.OnDevice;
            RefreshRowOnUiThread(item.RowHandle);
        }
    }

    private void ProcessFileListResult(Task<Dictionary<int, GetFileListResult>> e, Dictionary<int, Guid> f, IDataLoader g,
        CountdownEvent i)
    {
        try
        {
            if (e.IsCompleted)
            {
                string text = photosFolder;
                foreach (KeyValuePair<int, GetFileListResult> item in e.Result)
                {
                    List<ResponseFileItem> list = new List<ResponseFileItem>();
                    ResponseFileItem[] items = item.Value.Items;
                    for (int j = 0; j < items.Length; j++)
                    {
                        ResponseFileItem responseFileItem = items[j];
                        if (cancelSignal.WaitOne(0))
                        {
                            return;
                        }

                        if (!File.Exists(Path.Combine(text, responseFileItem.FileName)))
                        {
                            list.Add(responseFileItem);
                        }
                    }

                    Guid key = f[item.Key];
                    string text2 = "??????";
                    string text3 = string.Empty;
                    var nodeInfo = Shell.GetElementNodeInfo(ElementType.DataModule, key);
                    if (nodeInfo != null)
                    {
                        text2 = nodeInfo.Name;
                        var nodeProps = new RegistryProperty("originalDeviceName");
                        Shell.PropertiesRegistry.GetProps(ElementType.DataModule, key, false, nodeProps);
                        text3 =
                            nodeProps.value is string ? (string)nodeProps.value : string.Empty;
                    }

                    string text4 = text2 + " >> " + (string.IsNullOrEmpty(text3) ? "" : text3);
                    List<PhotoInfoExt> list2 = list.Select((ResponseFileItem x) => new PhotoInfoExt(x, item.Key, text2, text3, g) { Status = PhotoStatuses.OnServer }).ToList();

                    if (list2.Count > 0)
                    {
                        AppendLog(string.Format(str_ListOfPhotosFromDeviceLoaded, text4, list2.Count));
                        if (loadedPhotos == null)
                        {
                            loadedPhotos = new List<PhotoInfoExt>();
                        }

                        loadedPhotos.AddRange(list2);
                        Invoke(new Action(gridControl.RefreshDataSource));
                    }
                    else
                    {
                        AppendLog(string.Format(str_NoNewPhotosFromDevice, text4));
                    }
                }
            }
            else if (e.IsFaulted)
            {
                AppendLog(string.Format(str_ErrorDownloadingListOfPhotosFromServer, g.Host, e.Exception.Message));
                GlobalSettings.LogError(
                    string.Format(str_ErrorDownloadingListOfPhotosFromServer, g.Host, e.Exception.Message),
                    e.Exception);
            }
        }
        catch (Exception ex)
        {
            AppendLog(string.Format(str_ErrorDownloadingListOfPhotosFromServer, g.Host, ex.Message));
            GlobalSettings.LogError(string.Format(str_ErrorDownloadingListOfPhotosFromServer, g.Host, ex.Message),
                ex);
        }
        finally
        {
            i.Signal();
            SetProgress((int)((i.InitialCount - i.CurrentCount) / (double)i.InitialCount * 100.0));
        }
    }

    private void OnLoadPhotosClick(object sender, ItemClickEventArgs e)
    {
        gridView.FocusedColumn = statusColumn;
        SetProgress(0);
        cancelSignal.Reset();
        AssignRowHandles();
        List<int> list = GetSelectedRowHandles();
        if (!list.Any())
        {
            XtraMessageBox.Show(str_ChoosePhotosToLoad, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        list.Sort();
        List<Guid> list2 = CollectElementGuids(Guid.Empty);
        if (list2 == null)
        {
            return;
        }

        Dictionary<int, Guid> dictionary = BuildIndexGuidMap(list2);
        List<PhotoInfoExt> photos = list.Select(GetRowObject).OfType<PhotoInfoExt>().ToList();
        if (LoadMode == LoadMode2.Server)
        {
            DownloadPhotos(photos, null);
        }
        else if (LoadMode == LoadMode2.Device)
        {
            RequestPhotoLoads(photos, dictionary);
        }
    }
}
