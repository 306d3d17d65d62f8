using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Classes;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Text;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Controls;
using static ZennoDor.UI.Classes.RegistryValuePersistentRepository;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Extenders
{
    public static class GridViewExtenders
    {
        internal static void HandleDeleteKey<T>(this GridView gridView, List<T> list, KeyEventArgs e, Action<GridView> postAction = null)
        {
            if (list == null)
                return;

            switch (e.KeyCode)
            {
                case Keys.Insert:
                    gridView.ClearSelection();
                    gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(list.Count);
                    e.Handled = true;
                    return;
            }

            if (e.KeyCode != Keys.Delete)
                return;

            gridView.BeginUpdate();

            int focusedRowVisibleIndex = gridView.GetVisibleIndex(gridView.FocusedRowHandle);
            int[] selectedRows = gridView.GetSelectedRows();

            for (int i = selectedRows.Length - 1; i >= 0; i--)
            {
                int selectedRowHandle = selectedRows[i];
                if (gridView.GetVisibleIndex(selectedRowHandle) < focusedRowVisibleIndex)
                    focusedRowVisibleIndex--;

                gridView.DeleteRow(selectedRowHandle);
            }

            if (focusedRowVisibleIndex >= list.Count)
                focusedRowVisibleIndex = list.Count - 1;

            gridView.FocusedRowHandle = gridView.GetVisibleRowHandle(focusedRowVisibleIndex);

            gridView.SelectRow(gridView.FocusedRowHandle);

            gridView.EndUpdate();

            if (postAction != null)
                postAction(gridView);

            e.Handled = true;
        }

        public static void processDeleteButton(this GridView gv, ButtonPredefines kind, Action<GridView> postAction = null)
        {
            switch (kind)
            {
                case (ButtonPredefines)2:
                    var foc = gv.FocusedRowHandle;

                    gv.DeleteRow(foc);

                    if (foc >= gv.DataRowCount)
                        gv.FocusedRowHandle = gv.DataRowCount - 1;

                    gv.SelectRow(gv.FocusedRowHandle);

                    if (postAction != null)
                        postAction(gv);

                    break;
            }
        }

        public static Tuple<int, string> GetSelectedRowsAsText(this GridView gv, GetCellTextDelegate getCellText = null)
        {
            var sb = new StringBuilder();

            var cols = gv.Columns
                         .Where(x => x.Visible)
                         .OrderBy(x => x.VisibleIndex).ToArray();

            var i = 0;
            do
            {
                if (i > 0) sb.Append("\t");
                sb.Append(cols[i].Caption);
            }
            while ((i += 1) < cols.Length);

            sb.AppendLine();

            var nc = 0;

            foreach (var row in gv.GetSelectedRows())
            {
                i = 0;

                foreach (var cell in cols)
                {
                    var text = getCellText != null
                        ? getCellText(gv, cols[i], row)
                        : gv.GetRowCellDisplayText(row, cols[i]);

                    sb.Append(text.TrimEnd('\0'));
                    if ((i += 1) < cols.Length) sb.Append("\t");
                    else
                    {
                        sb.AppendLine();
                        nc++;
                    }
                }
            }

            return new Tuple<int, string>(nc, sb.ToString());
        }

        internal static Tuple<int, string> GetTreeListAsText(this TreeList tl)
        {
            var sb = new StringBuilder();

            var cols = tl.Columns
                         .Where(x => x.Visible)
                         .OrderBy(x => x.VisibleIndex).ToArray();

            var i = 0;
            do
            {
                if (i > 0) sb.Append("\t");
                sb.Append(cols[i].Caption);
            }
            while ((i += 1) < cols.Length);

            sb.AppendLine();

            var nc = 0;

            AppendSelectedNodes(tl, cols, tl.Nodes, sb, ref nc);

            return new Tuple<int, string>(nc, sb.ToString());
        }

        private static void AppendSelectedNodes(TreeList tl, TreeListColumn[] tlc, TreeListNodes tns, StringBuilder sb, ref int nodeCount)
        {
            foreach (var node in tns.Where(x => x.Selected))
            {
                var i = 0;

                foreach (var cell in tlc)
                {
                    var text = tl.GetRowCellDisplayText(node, tlc[i]);
                    sb.Append(text.TrimEnd('\0'));
                    if ((i += 1) < tlc.Length) sb.Append("\t");
                    else
                    {
                        sb.AppendLine();
                        nodeCount++;
                    }
                }

                AppendSelectedNodes(tl, tlc, node.Nodes, sb, ref nodeCount);
            }
        }
    }
}
