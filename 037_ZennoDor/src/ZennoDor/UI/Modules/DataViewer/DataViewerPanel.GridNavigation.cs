/*
 * Draws short line segments and 3-pixel colour strips at the right edge of row and header cells,
 * opens right-click menus on the grids, and moves focus in BandedView to the first or last entry
 * of the file chosen in another grid. Visibility changes, from a checkbox cell or from the
 * show-all and show-only menu items, all go through the shared FixedFlags array, indexed by an
 * item's type. Those flags are copied into each StatItem's show field, and FillEntries then
 * rebuilds the entries around BandedView's focused row, taken as an int or 0 when nothing is
 * focused. Navigation builds a key from the file number, and BinarySearchIndex finds it in the
 * order array held by EntriesGrid. The searches compare the EntryIndexes2 values that the order
 * array points to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Draws four vertical lines at Right-10, Right-6, Right-4 and Right, and fills the 3-pixel
        /// gaps at Right-9 and Right-3 with the alternate-row colour and the band colour. State 1
        /// covers the upper half and uses the colours at index-1, state 2 covers the lower half and
        /// uses the colours at index, and state 3 covers the full height and uses both. Any other
        /// state draws nothing. States 1 and 3 read index-1, so index must be at least 1 for them.
        /// </summary>
        private void DrawGridLines(int state, Rectangle bounds, Graphics graphics, int index, Pen pen)
        {
            int middle = (bounds.Top + bounds.Bottom) / 2;
            int top = bounds.Top - 1;

            switch (state)
            {
                // For Top 0 and Bottom 20: middle goes from 10 to 8, the horizontal lines sit at y
                // 8, and the vertical lines and fills run from y -1 to 7, which gives a fill
                // height of 9.
                case 1:
                    middle -= 2;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right, middle);
                    middle--;
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, middle);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, middle);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, middle);
                    BackgroundBrush.Color = AltRowColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, middle - top + 1);
                    BackgroundBrush.Color = BandColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, middle - top + 1);
                    return;
                // For Top 0 and Bottom 20: middle goes from 10 to 11, the horizontal lines sit at
                // y 11, and the vertical lines and fills run from y 12 to 20. This mirrors the gap
                // left by state 1.
                case 2:
                    middle++;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 6, middle);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right, middle);
                    middle++;
                    graphics.DrawLine(pen, bounds.Right - 10, middle, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, middle, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, middle, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, middle, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = AltRowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, middle, 3, bounds.Bottom - middle + 1);
                    BackgroundBrush.Color = BandColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, middle, 3, bounds.Bottom - middle + 1);
                    return;
                case 3:
                    graphics.DrawLine(pen, bounds.Right - 10, top, bounds.Right - 10, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 6, top, bounds.Right - 6, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right - 4, top, bounds.Right - 4, bounds.Bottom);
                    graphics.DrawLine(pen, bounds.Right, top, bounds.Right, bounds.Bottom);
                    BackgroundBrush.Color = AltRowColors[index - 1];
                    // The upper fills stop just above middle and the lower fills start at middle,
                    // so the two colours meet without overlapping.
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, top, 3, middle - top);
                    BackgroundBrush.Color = AltRowColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 9, middle, 3, bounds.Bottom - middle + 1);
                    BackgroundBrush.Color = BandColors[index - 1];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, top, 3, middle - top);
                    BackgroundBrush.Color = BandColors[index];
                    graphics.FillRectangle(BackgroundBrush, bounds.Right - 3, middle, 3, bounds.Bottom - middle + 1);
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Uses the same geometry as DrawGridLines, but draws only at the right edge. State 1 draws
        /// the upper half with borderPen, state 2 draws the lower half with linePen, state 4 draws
        /// both, and state 3 draws a full-height borderPen line. Any other state draws nothing.
        /// </summary>
        private static void DrawHeaderBorders(int state, Rectangle bounds, Graphics graphics, Pen borderPen, Pen linePen)
        {
            int position;

            switch (state)
            {
                case 1:
                    break;
                case 2:
                case 4:
                    position = (bounds.Top + bounds.Bottom) / 2 + 1;
                    graphics.DrawLine(linePen, bounds.Right, position, bounds.Right - 1, position);
                    position++;
                    graphics.DrawLine(linePen, bounds.Right, position, bounds.Right, bounds.Bottom);

                    // State 4 falls through to the upper-half code after the switch. State 2 stops
                    // here.
                    if (state != 4)
                    {
                        return;
                    }

                    break;
                case 3:
                    graphics.DrawLine(borderPen, bounds.Right, bounds.Top - 1, bounds.Right, bounds.Bottom);
                    return;
                default:
                    return;
            }

            // For Top 0 and Bottom 20, the short stub sits at y 8 and the vertical line runs from
            // -1 to 7. This matches the upper-half extent in DrawGridLines.
            position = (bounds.Top + bounds.Bottom) / 2 - 2;
            graphics.DrawLine(borderPen, bounds.Right, position, bounds.Right - 1, position);
            position--;
            graphics.DrawLine(borderPen, bounds.Right, bounds.Top - 1, bounds.Right, position);
        }

        private void HandleBandHeaderMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            BandedGridHitInfo hitInfo = BandedView.CalcHitInfo(e.Location);

            // A right-click outside any band header opens the general band menu instead of the
            // per-band menu.
            if (hitInfo == null || !hitInfo.InBandPanel || hitInfo.Band == null)
            {
                GridControl control = (GridControl)sender;
                BandHeaderMenu.ShowPopup(control.PointToScreen(e.Location));
                return;
            }

            GridBand band = hitInfo.Band;

            // Climbs to the top-level band so the menu acts on the root band and not on a nested
            // child band.
            while (band.BandLevel > 0)
            {
                band = band.ParentBand;
            }

            GridControl grid = (GridControl)sender;
            int index = 0;

            // Every ColumnsMenu item is tagged with the band so that its click handler knows which
            // band to change. The item whose position equals the band's Fixed value, taken as an
            // int, is shown checked.
            foreach (BarItemLink link in ColumnsMenu.ItemLinks)
            {
                link.Item.Tag = band;

                if ((int)band.Fixed == index)
                {
                    ((BarCheckItem)link.Item).Checked = true;
                }

                index++;
            }

            ColumnsMenu.ShowPopup(grid.PointToScreen(e.Location));
        }

        private void ShowRowContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            GridControl grid = (GridControl)sender;
            EntriesPopupMenu.ShowPopup(grid.PointToScreen(e.Location));
        }

        private void ShowGridContextMenu(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            GridControl grid = (GridControl)sender;
            GridContextMenu.ShowPopup(grid.PointToScreen(e.Location));
        }

        private void OnTypeVisibilityChanged(object sender, CellValueChangedEventArgs e)
        {
            // The edited cell is the visibility checkbox of a StatItem, and its new bool value
            // becomes the flag for that item's type.
            StatItem item = (StatItem)((GridView)sender).GetRow(e.RowHandle);
            FixedFlags[(byte)item.type] = (bool)e.Value;

            object focused = BandedView.GetFocusedRow();

            // The focused row of BandedView holds an int. When no row is focused the refill starts
            // from 0.
            if (focused == null)
            {
                focused = 0;
            }

            int row = (int)focused;
            // Refills all entries with no limit on position or time range: an index range of 0 to
            // int.MaxValue and a time span from DateTime.MinValue to DateTime.MaxValue.
            FillEntries(true, HideIntermediateItem.Checked, PositionType.First, row, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        private void ApplyColumnVisibility(object sender, ItemClickEventArgs e)
        {
            // Closes any open cell editor before the flags and rows below are rewritten.
            ItemView.HideEditor();
            bool showAll = (bool)e.Item.Tag;

            // For a show-all item the flags toggle as a group. If any flag is false, all of them
            // become true; otherwise all become false. For example, {true, false} becomes {true,
            // true}, and {true, true} becomes {false, false}.
            if (showAll)
            {
                bool value = false;

                for (int i = 0; i < FixedFlags.Length; i++)
                {
                    if (!FixedFlags[i])
                    {
                        value = true;
                        break;
                    }
                }

                for (int i = 0; i < FixedFlags.Length; i++)
                {
                    FixedFlags[i] = value;
                }
            }
            else
            {
                // For a show-only item every type is hidden first. Then the single type taken from
                // the row under the menu is shown again.
                for (int i = 0; i < FixedFlags.Length; i++)
                {
                    FixedFlags[i] = false;
                }

                if (Payload != null)
                {
                    int type = -1;
                    object linked = e.Link.LinkedObject;

                    // Which menu the click came from decides where the type is read. From the band
                    // header menu, it is the focused BandedView row mapped through Payload. From
                    // the entries menu, it is the focused StatItem in ItemView.
                    if (linked == BandHeaderMenu)
                    {
                        object focused = BandedView.GetFocusedRow();

                        if (focused is int)
                        {
                            type = Payload[(int)focused];
                        }
                    }
                    else if (linked == EntriesPopupMenu)
                    {
                        if (ItemView.IsDataRow(ItemView.FocusedRowHandle))
                        {
                            StatItem item = ItemView.GetFocusedRow() as StatItem;

                            if (item != null)
                            {
                                type = (int)item.type;
                            }
                        }
                    }

                    // The type stays -1 when nothing suitable is focused, and then every type
                    // remains hidden.
                    if (type >= 0)
                    {
                        FixedFlags[type] = true;
                    }
                }
            }

            StatItem[] items = ParametersGridControl.DataSource as StatItem[];

            if (items == null)
            {
                return;
            }

            // Copies the flags into each item so that the parameters grid shows the new state
            // after the refresh.
            foreach (StatItem item in items)
            {
                item.show = FixedFlags[(byte)item.type];
            }

            ParametersGridControl.RefreshDataSource();

            object focusedRow = BandedView.GetFocusedRow();

            if (focusedRow == null)
            {
                focusedRow = 0;
            }

            int row = (int)focusedRow;
            FillEntries(true, HideIntermediateItem.Checked, PositionType.First, row, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        private void ReloadFocusedRow(object sender, ItemClickEventArgs e)
        {
            object focused = BandedView.GetFocusedRow();

            if (focused == null)
            {
                focused = 0;
            }

            int row = (int)focused;
            FillEntries(true, HideIntermediateItem.Checked, PositionType.First, row, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, EntryIndexes2, (FileItem[])AdvancedGridControl.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }

        private void DrawRowSeparator(object sender, RowCellCustomDrawEventArgs e)
        {
            BandedGridColumn column = (BandedGridColumn)e.Column;
            int y;

            // Columns in a lower layout row, or columns spanning several rows, get the line at
            // their own bottom edge. A single-row column in the first layout row gets it one cell
            // height plus 2 pixels lower. For example, with Bottom 18 and Height 18, the line sits
            // at y 38.
            if (column.RowIndex > 0 || column.RowCount > 1)
            {
                y = e.Bounds.Bottom;
            }
            else
            {
                y = e.Bounds.Bottom + e.Bounds.Height + 2;
            }

            // The line extends 1 pixel past each side so that the lines of neighbouring cells
            // join.
            e.Graphics.DrawLine(FramePen, e.Bounds.Left - 1, y, e.Bounds.Right + 1, y);
        }

        private void NavigateFileRows(GridControl grid, PositionType position)
        {
            // The file is read from whichever view is focused in the grid that raised the event.
            FileItem file = ((GridView)grid.FocusedView).GetFocusedRow() as FileItem;

            if (file == null)
            {
                return;
            }

            // Entries are keyed as file number shifted left 24 bits, so file 3 gives key
            // 0x3000000. For Last the key is one below the next file's start (file.no + 1), and the
            // upper-bound search lands on the last entry not above it.
            int index = BinarySearchIndex(EntryIndexes2, (int[])EntriesGrid.DataSource, position == PositionType.Last ? ((file.no + 1) << 24) - 1 : file.no << 24, position);

            if (index >= 0)
            {
                BandedView.FocusedRowHandle = index;
            }

            // The result is selected and scrolled into view as a single row, after any previous
            // selection is cleared.
            BandedView.ClearSelection();
            BandedView.SelectRow(index);
            BandedView.MakeRowVisible(index);
        }

        private void NavigateWithModifier(object sender, EventArgs e)
        {
            // Holding Ctrl jumps to the file's last entry; otherwise the jump goes to its first
            // entry.
            NavigateFileRows((GridControl)sender, Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.Last : PositionType.First);
        }

        private void OnNavigateKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }

            NavigateFileRows((GridControl)sender, e.Control ? PositionType.Last : PositionType.First);
            // Marks Enter as handled so the grid does not also act on the key.
            e.Handled = true;
        }

        private void OnNavigateItemClick(object sender, ItemClickEventArgs e)
        {
            // The NavigateNextItem button goes to the last entry and any other item goes to the
            // first. Both always work on AdvancedGridControl.
            NavigateFileRows(AdvancedGridControl, e.Item == NavigateNextItem ? PositionType.Last : PositionType.First);
        }

        /// <summary>
        /// Searches positions in order, comparing values[order[i]], which must not decrease as i
        /// grows. First returns the lowest position whose value is at least key; if no value is
        /// that large, it returns the last position. Last returns the highest position whose value
        /// is at most key; if every value is larger, it returns 0. An empty or null order returns
        /// -1. For example, with values through order of 10, 20, 20, 30 and key 20, First gives 1
        /// and Last gives 2.
        /// </summary>
        private int BinarySearchIndex(int[] values, int[] order, int key, PositionType position)
        {
            if (order == null || order.Length == 0)
            {
                return -1;
            }

            int low = 0;
            int high = order.Length - 1;

            if (position == PositionType.First)
            {
                while (low < high)
                {
                    int middle = (low + high) >> 1;

                    if (key > values[order[middle]])
                    {
                        low = middle + 1;
                    }
                    else
                    {
                        high = middle;
                    }
                }
            }
            else if (position == PositionType.Last)
            {
                while (low < high)
                {
                    // The midpoint rounds up here, so low = middle always moves forward. With low
                    // 2 and high 3, middle is 3, not 2, which avoids an endless loop.
                    int middle = (low + high + 1) >> 1;

                    if (key < values[order[middle]])
                    {
                        high = middle - 1;
                    }
                    else
                    {
                        low = middle;
                    }
                }
            }

            return low;
        }

        /// <summary>
        /// Works the same way as BinarySearchIndex, but on DateTime values. The values reached
        /// through order must not decrease, and the same fallbacks apply when no element matches.
        /// </summary>
        private int BinarySearchTime(DateTime[] values, int[] order, DateTime key, PositionType position)
        {
            if (order == null || order.Length == 0)
            {
                return -1;
            }

            int low = 0;
            int high = order.Length - 1;

            if (position == PositionType.First)
            {
                while (low < high)
                {
                    int middle = (low + high) >> 1;

                    // Equal values move high down, so among equal times the first one is found.
                    if (key <= values[order[middle]])
                    {
                        high = middle;
                    }
                    else
                    {
                        low = middle + 1;
                    }
                }
            }
            else if (position == PositionType.Last)
            {
                while (low < high)
                {
                    int middle = (low + high + 1) >> 1;

                    if (key < values[order[middle]])
                    {
                        high = middle - 1;
                    }
                    else
                    {
                        low = middle;
                    }
                }
            }

            return low;
        }
    }
}
