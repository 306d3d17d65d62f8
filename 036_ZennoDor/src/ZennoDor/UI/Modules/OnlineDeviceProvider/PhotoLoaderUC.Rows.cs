/*
 * Handles the row side of a photo-loader grid: it numbers rows, asks device loaders for photos in
 * time windows, writes received photo data to disk and updates how cells look and read.
 * RequestPhotoLoads groups on-device photos by loader and then by DFID, marks matching visible
 * rows as loading and starts one asynchronous request per group. A final callback runs on a
 * background task once a shared CountdownEvent is released. RowHandle values from AssignRowHandles
 * are what SavePhotoFile and the request code pass to RefreshRowOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DataLoader;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        void AssignRowHandles()
        {
            // Each photo's RowHandle becomes its list index (the third item gets 2), and that
            // value is later passed to gridView.RefreshRow.
            var lstFiles = gridControl.DataSource as List<PhotoInfoExt>;
            if (lstFiles == null)
                return;
            for (int i = 0; i < lstFiles.Count; i++)
                lstFiles[i].RowHandle = i;
        }

        void RequestPhotoLoads(List<PhotoInfoExt> srv, Dictionary<int, Guid> dfidtopguid)
        {
            var LstDataLoaders = srv.Where(x => x.Status == PhotoStatuses.OnDevice && x.Loader != null)
                .GroupBy(x => x.Loader)
                .ToDictionary(x => x.Key, x => x.ToList());
            var visible = srv.Where(x => x.Visible);

            // The countdown starts at the number of distinct DFIDs among visible photos; visible
            // DFIDs 4, 4 and 7 give 2.
            CountdownEvent ce = new CountdownEvent(visible.Select(x => x.DFID).Distinct().Count());

            isLoading = true;

            foreach (var kvp in LstDataLoaders)
            {
                var lstDFIDs = kvp.Value;
                var dl = kvp.Key;

                var grouped = lstDFIDs.GroupBy(x => x.DFID);
                foreach (var df in grouped.ToDictionary(k => k.Key, k => k.ToList()))
                {
                    // GroupBy never yields an empty group, so this exit does not fire for groups
                    // built here.
                    if (!df.Value.Any())
                        return;
                    // The window runs from the earliest to the latest visible CreatedUTC plus 30
                    // seconds; photos from 10:00:00 to 10:05:00 give an end of 10:05:30.
                    var sdutc = df.Value.Where(x => x.Visible).Min(y => y.CreatedUTC);
                    var edutc = df.Value.Where(x => x.Visible).Max(y => y.CreatedUTC).AddSeconds(30);
                    if (gridControl.DataSource is List<PhotoInfoExt> lst)
                    {
                        // Every visible grid photo with this DFID inside the window is marked as
                        // loading, not just the members of this loader's group.
                        foreach (var photo in lst.Where(x => x.Visible).Where(x => x.DFID == df.Key && x.CreatedUTC >= sdutc && x.CreatedUTC <= edutc))
                        {
                            photo.Selected = true;
                            photo.Status = PhotoStatuses.LoadingFromDevice;
                            RefreshRowOnUiThread(photo.RowHandle);
                        }
                        gridControl.RefreshDataSource();
                    }
                    // The window is written into the first photo's request object, which is then
                    // sent to the loader for all photo types.
                    var k = df.Value.FirstOrDefault().PhotoRequestResult;
                    k.SDUTC = sdutc;
                    k.EDUTC = edutc;
                    // The completion handler gets a per-request counter keyed by DFID, starting at
                    // 0, together with the shared countdown.
                    var counters = new Dictionary<int, int>();
                    counters.Add(df.Key, 0);
                    dl.PhotoRequestChangeAsync(k, PhotoRequestType.All).ContinueWith(t => tsk_OnComplete(t, df.Key, counters, ce));
                }
            }

            // Waiting happens on a separate task so the caller is not blocked; the final handler
            // runs only after the countdown reaches zero.
            Task.Factory.StartNew(() => ce.Wait()).ContinueWith(t => tsk_OnAllWorkes(t, dfidtopguid, ce));
        }

        List<int> GetSelectedRowHandles()
        {
            List<int> lstmkr = new List<int>();
            if (gridView.DataSource is List<PhotoInfoExt> )
                lstmkr.AddRange((gridView.DataSource as List<PhotoInfoExt>).Where(x => x.Selected).Select(FindRowHandle));
            return lstmkr;
        }

        void SavePhotoFile(GetFileItem gfi, PhotoInfoExt photo)
        {
            byte[] data = null;
            string fileName = null;
            string dfilename = null;
            // Up to three write attempts are made, and each failure waits retryDelay. If
            // cancelSignal is set during a wait, the loop stops early. After the last failure the
            // photo keeps its previous status.
            int tryNum = 3;
            fileName = Path.Combine(photosFolder, photo.FullFileName);
            dfilename = Path.GetDirectoryName(fileName);
            data = gfi.Data;
            while (tryNum > 0)
            {
                try
                {
                    if (dfilename != null && !Directory.Exists(dfilename))
                        Directory.CreateDirectory(dfilename);
                    File.WriteAllBytes(fileName, data);
                    photo.Percent = 100;
                    photo.Selected = false;
                    photo.Status = PhotoStatuses.Loaded;
                    if (photo.RowHandle > -1)
                        RefreshRowOnUiThread(photo.RowHandle);
                }
                catch (Exception)
                {
                    tryNum--;

                    if (cancelSignal.WaitOne(retryDelay))
                        break;
                    continue;
                }
                // Reached only after a successful write, so a success is never retried.
                break;
            }
        }

        void RefreshRowOnUiThread(int rh)
        {
            // Negative handles, such as an unassigned RowHandle, are ignored.
            if (rh < 0)
                return;

            try
            {
                // Skipping a control that is disposing or has no handle avoids Invoke on a control
                // that cannot process it. Any exception from the refresh is swallowed.
                if (!this.Disposing && this.IsHandleCreated)
                {
                    // Calls from worker threads are marshalled to the UI thread; only the direct
                    // path also refreshes the active editor.
                    if (this.InvokeRequired)
                        this.Invoke(new Action(delegate
                        {
                            gridView.RefreshRow(rh);
                        }));
                    else
                    {
                        gridView.RefreshEditor(true);
                        gridView.RefreshRow(rh);
                    }
                }

            }
            catch
            {
            }
        }

        void SetStatusDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column != statusColumn)
                return;
            var val = e.Value;
            if (val == null)
                return;
            // The cast assumes status column values are PhotoStatuses; unlisted values show a
            // fixed fallback text.
            PhotoStatuses ps = (PhotoStatuses)e.Value;
            switch (ps)
            {
                case PhotoStatuses.OnServer:
                    e.DisplayText = str_OnServer;
                    break;
                case PhotoStatuses.OnDevice:
                    e.DisplayText = str_OnDevice;
                    break;
                case PhotoStatuses.LoadingFromServer:
                    e.DisplayText = str_LoadingFromServer;
                    break;
                case PhotoStatuses.LoadingFromDevice:
                    e.DisplayText = str_LoadingFromDevice;
                    break;
                case PhotoStatuses.Loaded:
                    e.DisplayText = str_Loaded;
                    break;
                default:
                    e.DisplayText = "Unknow";
                    break;
            }
        }

        private void SetCellRepositoryItem(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle < 0)
                return;
            var pie = gridView.GetRow(e.RowHandle) as PhotoInfoExt;
            if (pie == null)
                return;

            // Only loaded rows in the edit column get loadedRepositoryItem; all other cells keep
            // the column's default editor.
            if (e.Column == editColumn)
            {
                if (pie.Status == PhotoStatuses.Loaded)
                    e.RepositoryItem = loadedRepositoryItem;
            }
        }
    }
}
