using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI
{
    public static partial class GridCopyPasteHelper<T> where T : new()
    {
        /// <summary>
        /// Deletes the selected rows (Delete key, cut); the focus stays on the row at the focused place, or the last row.
        /// </summary>
        private static void OnDelete(ColumnView view)
        {
            view.BeginUpdate();
            int[] selected = view.GetSelectedRows();
            int focused = view.GetVisibleIndex(view.FocusedRowHandle);
            for (int i = selected.Length - 1; i >= 0; i--)
            {
                if (view.GetVisibleIndex(selected[i]) < focused)
                    --focused;
                view.DeleteRow(selected[i]);
            }
            if (focused >= view.DataRowCount)
                focused = view.DataRowCount - 1;
            view.FocusedRowHandle = view.GetVisibleRowHandle(focused);
            view.SelectRow(view.FocusedRowHandle);
            view.EndUpdate();
        }
    }
}
