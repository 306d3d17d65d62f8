/*
 * Shows an array of SyncFileItem rows in a banded grid with server and local columns, and keeps a
 * select-all checkbox in the header of the checkbox column in step with the row checkboxes.
 * Setting Files rebinds the grid. Cell drawing bolds whichever of the server or internal update
 * times is later. A row checkbox change and a header click both raise FileListCheckBoxClick. The
 * header click first sets every row to one value. Each header repaint recounts the checked rows,
 * and the editor's change handler invalidates the header so it repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Classes;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.SyncServer
{
    public partial class FileList : UserControl
    {
        /// <summary>
        /// Separate editor used only to paint the header checkbox, so header drawing does not touch
        /// the grid's cell editor.
        /// </summary>
        readonly RepositoryItemCheckEdit _checkEdit = new RepositoryItemCheckEdit();

        public FileList()
        {
            InitializeComponent();
        }

        internal SyncFileItem[] Files
        {
            get { return FileListBindingSource.DataSource as SyncFileItem[]; }

            set
            {
                FileListBindingSource.DataSource = value;
                // A null or empty array leaves the grid disabled, so neither the checkboxes nor
                // the header can be clicked when there are no rows.
                gridControl.Enabled = value!=null && value.Any();
            }
        }

        #region Database field drawing
        private void advBandedGridViewFileList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Rows with no SyncFileItem behind them are drawn with default styling.
            var f = advBandedGridViewFileList.GetRow(e.RowHandle) as SyncFileItem;
            if (f == null) 
                return;

            if (e.Column == gcSRV_UPDATED)
            {
                // Bold only when both times are set and the server time is strictly later; equal
                // times leave both cells normal, and a missing time leaves both normal too.
                if (f.SRV_UPDATED != null)
                    if (f.INTERNAL_UPDATED != null)
                        if (f.SRV_UPDATED > f.INTERNAL_UPDATED)
                    {
                        e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                        
                    }
            }
            else if(e.Column == gcLOCAL_UPDATED)
            {
                // Mirror of the server case: compares INTERNAL_UPDATED, not the shown
                // LOCAL_UPDATED value, and needs it to be strictly later than SRV_UPDATED.
                if (f.SRV_UPDATED != null)
                    if (f.INTERNAL_UPDATED != null)
                        if (f.INTERNAL_UPDATED > f.SRV_UPDATED)
                        {
                            e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                        }
            }

        }

        private void advBandedGridViewFileList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Only edits in the checkbox column are forwarded to subscribers.
            if (e.Column != gcSRV_CHECKBOX)
                return;

            if (FileListCheckBoxClick != null)
                FileListCheckBoxClick(this, e);}
        #endregion

        #region Header drawing
        void CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            var gridView = (GridView)sender;

            if (e.Column != gcSRV_CHECKBOX)
                return;

            // Clearing the inner elements drops the caption and glyphs, so the painter draws only
            // the bare header background.
            e.Info.InnerElements.Clear();

            e.Painter.DrawObject(e.Info);

            if (gridView.DataRowCount == 0)
                return; // dont draw a checkbox if it cant be checked

            // The header shows checked only when every row is checked; for example, 3 of 4 checked
            // draws it unchecked.
            DrawCheckBox(e.Graphics, e.Bounds, GetCheckedCount(gridView) == gridView.DataRowCount);

            e.Handled = true;
        }
        #endregion

        #region header checkbox drawing

        protected void DrawCheckBox(Graphics g, Rectangle r, bool Checked)
        {
            var info = _checkEdit.CreateViewInfo() as CheckEditViewInfo;
            if (info == null) return;
            info.EditValue = Checked;
            info.Bounds = r;
            info.PaintAppearance.ForeColor = Color.Black;
            info.CalcViewInfo(g);
            var args = new DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs(info, new DevExpress.Utils.Drawing.GraphicsCache(g), r);
            var painter = _checkEdit.CreatePainter() as DevExpress.XtraEditors.Drawing.CheckEditPainter;
            if (painter != null)
                painter.Draw(args);
            args.Cache.Dispose();
        }



        private int GetCheckedCount(DevExpress.XtraGrid.Views.Base.ColumnView view)
        {
            var num = 0;
            for (var i = 0; i < view.DataRowCount; i++)
            {                
                // Every row's checkbox value must be a bool for this cast.
                if((bool)view.GetRowCellValue(i, gcSRV_CHECKBOX))
                    num++;
            }
            return num;
        }

        private void ToggleIsSelectedAll(bool CheckSetting, DevExpress.XtraGrid.Views.Base.ColumnView view)
        {
            for (var i = 0; i < view.DataRowCount; i++)
            {
                var handle = i;
                view.SetRowCellValue(handle, gcSRV_CHECKBOX, CheckSetting);
            }
        }

        private void advBandedGridViewFileList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            var view = (GridView)sender;
            var point = view.GridControl.PointToClient(System.Windows.Forms.Control.MousePosition);
            var info = view.CalcHitInfo(point);
            if (!info.InColumnPanel || info.Column == null || info.Column.FieldName != gcSRV_CHECKBOX.FieldName) return;

            // If all rows are checked, the click unchecks them all; otherwise it checks them all.
            // For example, 2 of 5 checked sets all 5 to true.
            var willToggle = !(GetCheckedCount(view) == view.DataRowCount);

            ToggleIsSelectedAll(willToggle, view);

            if (this.FileListCheckBoxClick != null)
                this.FileListCheckBoxClick(this, new CellValueChangedEventArgs(info.RowHandle, info.Column, willToggle));
        }

        private void repositoryItemCheckEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Repaints the header so its checkbox tracks the new row state, and posts the edit so
            // the value reaches the row at once.
            advBandedGridViewFileList.InvalidateColumnHeader(gcSRV_CHECKBOX);
            advBandedGridViewFileList.PostEditor();
        }

        #endregion

        /// <summary>
        /// Raised for single row checkbox edits and once after a header select-all click.
        /// </summary>
        public event EventHandler<CellValueChangedEventArgs> FileListCheckBoxClick;
    }
}
