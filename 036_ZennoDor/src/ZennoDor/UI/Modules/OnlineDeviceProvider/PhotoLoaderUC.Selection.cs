/*
 * Renders the photo grid's status and edit cells, lets the user flip a Selected flag on photos
 * from the keyboard or menu buttons, and appends timestamped lines to a log memo. Painting reads
 * each row's PhotoInfoExt and draws a progress bar sized from its Percent while loading. The
 * selection handlers change Selected on the row objects, then refresh the grid so the change
 * shows. AppendLog can be called from any thread and moves itself onto the UI thread before
 * touching the memo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    partial class PhotoLoaderUC
    {
        private void CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            PhotoInfoExt info;
            // Negative handles are not data rows, so there is no PhotoInfoExt to read.
            if (e.RowHandle < 0) return;
            info = gridView.GetRow(e.RowHandle) as PhotoInfoExt;
            if (info == null) return;
            if (e.Column == statusColumn)
            {
                PhotoStatuses status = info.Status;
                switch (status)
                {
                    case PhotoStatuses.OnServer:
                        e.DisplayText = str_OnServer;
                        break;

                    case PhotoStatuses.OnDevice:
                        e.DisplayText = str_OnDevice;
                        break;

                    case PhotoStatuses.LoadingFromServer:
                        {
                            // At zero percent, nothing is drawn and the default text stays.
                            if (info.Percent == 0) return;
                            // The bar fills the same share of the cell as Percent, e.g. a
                            // 200-pixel cell at 37 percent gives a 74-pixel bar. A width that
                            // rounds down to 0 is skipped.
                            int width = (int)(e.Bounds.Width * info.Percent / 100.0);
                            if (width == 0) return;
                            e.Graphics.FillRectangle(progressBrush, e.Bounds.Left, e.Bounds.Top, width, e.Bounds.Height);
                            e.DisplayText = str_LoadingFromServer;
                            break;
                        }

                    case PhotoStatuses.LoadingFromDevice:
                        {
                            if (info.Percent == 0) return;
                            int width = (int)(e.Bounds.Width * info.Percent / 100.0);
                            if (width == 0) return;
                            e.Graphics.FillRectangle(progressBrush, e.Bounds.Left, e.Bounds.Top, width, e.Bounds.Height);
                            e.DisplayText = str_LoadingFromDevice;
                            break;
                        }

                    case PhotoStatuses.Loaded:
                        // A loaded photo gets a full-width bar.
                        e.Graphics.FillRectangle(progressBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                        e.DisplayText = str_Loaded;
                        break;

                    default:
                        e.DisplayText = "";
                        break;
                }
            }
            else
            if (e.Column == editColumn)
            {
                if (info.Status == PhotoStatuses.Loaded)
                {
                    var img = Properties.Resources.xee;
                    // The icon is centred horizontally, drawn at its own size and aligned to the
                    // cell top.
                    e.Graphics.DrawImageUnscaled(img, e.Bounds.Left + (e.Bounds.Width - img.Width) / 2, e.Bounds.Top);
                }
            }
        }
        void ToggleSelection()
        {
            // Batches the row refreshes below into one repaint at EndUpdate.
            gridView.BeginUpdate();
            // Pairs each selected row handle with its photo and keeps only photos still on the
            // server, so only those are toggled.
            var lst = gridView.GetSelectedRows().Select(_ => Tuple.Create(_, (PhotoInfoExt)gridView.GetRow(_))).Where(_ => _.Item2.Status == PhotoStatuses.OnServer).ToList();
            // Selects all of them unless every one is already selected, e.g. two of three selected
            // gives true. An empty list gives false and changes nothing.
            var select = !lst.All(_ => _.Item2.Selected);
            foreach (var item in lst)
            {
                item.Item2.Selected = select;
                RefreshRowOnUiThread(item.Item1);
            }
            gridView.EndUpdate();
        }
        void OnSelectionKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // 32 is the space character, so space toggles the current rows.
            int keyChar = 32;
            if (e.KeyChar == keyChar)
            {
                ToggleSelection();
                e.Handled = true;
            }
        }
        void OnToggleKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int keyChar = 32;
            if (e.KeyChar == keyChar)
            {
                ToggleSelection();
                e.Handled = true;
            }
        }
        private void AppendLog(string s)
        {
            if (this.Disposing) return;
            if (!this.IsHandleCreated) return;

            // Invoke re-enters this method on the UI thread, where the disposing and handle checks
            // run again.
            if (this.InvokeRequired)
                this.Invoke(new Action(() => AppendLog(s)));
            else
            {
                if (s != null)
                {
                    // Each entry starts with a line break and carries a millisecond timestamp. The
                    // caret then moves to the end so the memo scrolls to the newest line.
                    logMemo.Text = logMemo.Text + "\r\n" + DateTime.Now.ToString("dd.MMM_yyyy HH:mm:ss.FFF") + ": " + s + Environment.NewLine;
                    logMemo.SelectionStart = logMemo.Text.Length;
                    logMemo.ScrollToCaret();
                }
            }
        }


        private void OnGroupItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            isGrouped = !isGrouped;
        }

        void SetAllSelected(bool status)
        {
            // Only works when the grid is bound to a List<PhotoInfoExt>, and then marks every
            // photo regardless of status. RefreshDataSource redraws the grid with the new values.
            var lstPhotoInfoExt = gridControl.DataSource as List<PhotoInfoExt>;
            if (lstPhotoInfoExt != null)
            {
                foreach (var photoInfoExt in lstPhotoInfoExt)
                {
                    photoInfoExt.Selected = status;
                }
                gridControl.RefreshDataSource();
            }
        }

        private void OnSelectAllClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetAllSelected(true);
        }

        private void OnDeselectAllClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetAllSelected(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
