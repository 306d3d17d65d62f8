/*
 * Extension methods for DevExpress grids and tree lists that delete rows from the Delete key or an
 * editor's delete button while keeping a nearby row focused, and that export selected rows as text
 * under a header of visible column captions. The text export separates cells with a non-breaking
 * space, trims trailing null characters from each cell, and returns the row count together with
 * the text. The tree export walks nodes recursively, going down only into selected nodes.
 */
namespace ZennoDor.UI.Extenders
{
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public static class GridViewExtenders
    {
        /// <summary>
        /// Delete removes every selected row and refocuses near the old position, while Insert
        /// clears the selection and focuses the visible row at index data.Count. Any other key, or
        /// null data, returns without marking the event handled.
        /// </summary>
        internal static void HandleDeleteKey<T>(this GridView gv, List<T> data, KeyEventArgs e, Action<GridView> postAction = null)
        {
            if (data != null)
            {
                Keys keyCode = e.KeyCode;
                if (keyCode != Keys.Delete)
                {
                    if (keyCode != Keys.Insert)
                    {
                        return;
                    }
                    gv.ClearSelection();
                    // With 5 items this asks for the visible row at index 5, one past indexes 0 to
                    // 4.
                    gv.FocusedRowHandle = gv.GetVisibleRowHandle(data.Count);
                }
                else
                {
                    // BeginUpdate and EndUpdate wrap the deletions so the grid updates once at the
                    // end.
                    gv.BeginUpdate();
                    int[] selectedRows = gv.GetSelectedRows();
                    int index = gv.GetVisibleIndex(gv.FocusedRowHandle);
                    // The loop runs from the end of the selection, and each deleted row above the
                    // focused one moves the target index up by one. For example, focus at visible
                    // index 4 with rows 1 and 2 deleted ends at index 2.
                    for (int i = selectedRows.Length - 1; i >= 0; i--)
                    {
                        int rowHandle = selectedRows[i];
                        if (gv.GetVisibleIndex(rowHandle) < index)
                        {
                            index--;
                        }
                        gv.DeleteRow(rowHandle);
                    }
                    // Clamps to the last item when the index is past the end of data, which gives
                    // -1 for an empty list.
                    if (index >= data.Count)
                    {
                        index = data.Count - 1;
                    }
                    gv.FocusedRowHandle = gv.GetVisibleRowHandle(index);
                    gv.SelectRow(gv.FocusedRowHandle);
                    gv.EndUpdate();
                    if (postAction != null)
                    {
                        postAction(gv);
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Only the Delete button kind acts. After the focused row is removed, focus moves to the
        /// last data row if the deleted row was at the end. For example, deleting handle 3 of 4
        /// rows leaves 3 rows and focuses handle 2.
        /// </summary>
        public static void processDeleteButton(this GridView gv, ButtonPredefines kind, Action<GridView> postAction = null)
        {
            if (kind == ButtonPredefines.Delete)
            {
                int focusedRowHandle = gv.FocusedRowHandle;
                gv.DeleteRow(focusedRowHandle);
                if (focusedRowHandle >= gv.DataRowCount)
                {
                    gv.FocusedRowHandle = gv.DataRowCount - 1;
                }
                gv.SelectRow(gv.FocusedRowHandle);
                if (postAction != null)
                {
                    postAction(gv);
                }
            }
        }

        public static Tuple<int, string> GetSelectedRowsAsText(this GridView gv, GetCellTextDelegate getCellText = null)
        {
            int num = 0;
            StringBuilder builder = new StringBuilder();
            // Only visible columns, in on-screen order, are exported, and this one array drives
            // both the header and every row.
            GridColumn[] columns = (from c in gv.Columns
                                    where c.Visible
                                    orderby c.VisibleIndex
                                    select c).ToArray<GridColumn>();
            for (int i = 0; i < columns.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append("\x00a0");
                }
                builder.Append(columns[i].Caption);
            }
            builder.AppendLine();
            foreach (int num2 in gv.GetSelectedRows())
            {
                for (int j = 0; j < columns.Length; j++)
                {
                    if (j > 0)
                    {
                        builder.Append("\x00a0");
                    }
                    // A supplied getCellText delegate replaces the grid's display text for every
                    // cell.
                    string str = (getCellText != null) ? getCellText(gv, columns[j], num2) : gv.GetRowCellDisplayText(num2, columns[j]);
                    // new char[1] holds a single '\0', so only trailing null characters are
                    // trimmed, not spaces.
                    builder.Append(str.TrimEnd(new char[1]));
                }
                builder.AppendLine();
                num++;
            }
            return new Tuple<int, string>(num, builder.ToString());
        }

        internal static Tuple<int, string> GetTreeListAsText(this TreeList tl)
        {
            int num = 0;
            StringBuilder builder = new StringBuilder();
            TreeListColumn[] columns = (from c in tl.Columns
                                        where c.Visible
                                        orderby c.VisibleIndex
                                        select c).ToArray<TreeListColumn>();
            for (int i = 0; i < columns.Length; i++)
            {
                if (i > 0)
                {
                    builder.Append("\x00a0");
                }
                builder.Append(columns[i].Caption);
            }
            builder.AppendLine();
            // Starts from the top-level nodes, and num is passed by ref so rows at every depth add
            // to one count.
            TLGetSelectedRows(tl, columns, tl.Nodes, builder, ref num);
            return new Tuple<int, string>(num, builder.ToString());
        }

        private static void TLGetSelectedRows(TreeList tl, TreeListColumn[] tlc, TreeListNodes tln, StringBuilder sb, ref int rowsChecked)
        {
            // Children of an unselected node are never visited, so a selected child under an
            // unselected parent is left out.
            foreach (TreeListNode node in tln.Where(n => n.Selected))
            {
                for (int i = 0; i < tlc.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append("\x00a0");
                    }
                    string str = tl.GetRowCellDisplayText(node, tlc[i]);
                    sb.Append(str.TrimEnd(new char[1]));
                }
                sb.AppendLine();
                rowsChecked++;
                // A selected node's selected children are written straight after it, giving
                // depth-first tree order.
                TLGetSelectedRows(tl, tlc, node.Nodes, sb, ref rowsChecked);
            }
        }
    }
}
