/*
 * Custom drawing, display text, sorting and column-layout handlers for the explorer grid. Cell,
 * footer and empty-list painting draw their own content, and most of them set Handled so the grid
 * skips its default painting. The Compare helpers each decide one sort rule and set Handled only
 * when their rule separates the two items, so a tie is left for other comparison.
 * ApplyColumnVisibility rebuilds the visible column set for a chosen mode, and UpdateItemStates is
 * called before the context menu is shown and whenever the selection changes.
 */
using RennoNo.UI.Module.Form.ExplorerItems;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GarraTix.Extenders;
using ImageCollection = DevExpress.Utils.ImageCollection;
using ServerProtocol.Structure;
using DevExpress.Skins;
using GarraTix;
using GarraTix.UI;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        private void FormatSizeDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the size column is formatted, and only when its value is an int; other values
            // keep the grid's default text.
            if (e.Column != SizeColumn)
                return;
            if (!(e.Value is int size))
                return;
            e.DisplayText = size.ToString(ResourceStrings.GetString(57192));
        }

        // Display images in the cells.
        private void DrawImageCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != ExcludedColumn)
                return;
            var images = (ImageCollection)((GridView)sender).Images;
            var cell = e.Cell as GridCellInfo;
            if (cell == null)
                return;
            var cellBounds = cell.Bounds;
            // The background and focus rectangle use the whole cell bounds, while the images and
            // text below are placed within e.Bounds.
            e.Appearance.DrawBackground(e.Cache, cellBounds);
            if (gridView.FocusRectStyle == DrawFocusRectStyle.CellFocus
                && gridView.FocusedRowHandle == e.RowHandle
                && gridView.FocusedColumn == e.Column)
            {
                e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, cellBounds, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
            }

            // The row key is cast straight to ExplorerItem2, so every row in this grid is expected
            // to carry an ExplorerItem2.
            var item = (ExplorerItem2)cell.RowInfo.RowKey;
            // Each image is a square whose side equals the row height, and every image is drawn at
            // the same origin, so later images are painted over earlier ones.
            var imageWidth = e.Bounds.Height;
            var imageHeight = e.Bounds.Height;
            foreach (var image in GetItemImages(item, images))
                e.Graphics.DrawImage(image, e.Bounds.X, e.Bounds.Y, imageWidth, imageHeight);

            // The text starts three pixels past the image. For example, with a 20-pixel-high row
            // it is shifted 23 pixels right and narrowed by 23.
            var offset = imageWidth + 3;
            var textBounds = new Rectangle(e.Bounds.X + offset, e.Bounds.Y, e.Bounds.Width - offset, e.Bounds.Height);
            e.Appearance.DrawString(e.Cache, e.DisplayText, textBounds, CenteredFormat);
            // Marking the event handled stops the grid from drawing the cell a second time over
            // this output.
            e.Handled = true;
        }

        private void DrawFooterStatus(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.Column != StatusColumn)
                return;
            // With a null footer value nothing is drawn, yet Handled is still set, so the footer
            // cell is left blank.
            if (e.Info.Value != null)
            {
                var status = (FileSizeStatus)e.Info.Value;
                // The status icon is fitted into a square centred in the footer cell.
                var bounds = RectangleHelper.GetCenteredSquare(e.Bounds);
                string imageName;
                if (status == FileSizeStatus.None)
                    imageName = ResourceStrings.GetString(57197);
                else
                    imageName = status == FileSizeStatus.Different ? ResourceStrings.GetString(57206) : ResourceStrings.GetString(57210);
                var image = SvgImages.GetImage(imageName, SvgPaletteHelper.GetSvgPalette(layoutControl.LookAndFeel, ObjectState.Normal));
                if (image != null)
                    e.Graphics.DrawImage(image, bounds);
            }
            e.Handled = true;
        }

        private bool GetStatusText(FileSizeStatus status, out string text)
        {
            text = null;
            if (status == FileSizeStatus.Different)
            {
                text = str_FileSizeStatusDifferent;
                return true;
            }
            if (status == FileSizeStatus.Same)
            {
                text = str_FileSizeStatusSame;
                return true;
            }
            if (status == FileSizeStatus.None)
            {
                text = str_FileSizeStatusDefault;
                return true;
            }
            // Any status other than the three handled ones returns false and leaves text null.
            return false;
        }

        private void ApplyColumnVisibility(ColumnVisibilityMode mode)
        {
            // Grouping is cleared first, and then every column that passes IsNotExcludedColumn is
            // hidden before the chosen set is shown again.
            gridView.ClearGrouping();
            foreach (var column in gridView.Columns.Where(IsNotExcludedColumn))
                column.VisibleIndex = -1;
            if (mode == ColumnVisibilityMode.None)
                return;

            // Setting VisibleIndex to the column count, which is past any existing position,
            // appends each column at the end, so the order of the assignments below becomes the
            // display order.
            var count = gridView.Columns.Count;
            if (mode == ColumnVisibilityMode.FileList)
            {
                TypeColumn.VisibleIndex = count;
                DateColumn.VisibleIndex = count;
                StatusColumn.VisibleIndex = count;
                NameColumn.VisibleIndex = count;
            }
            if (mode == ColumnVisibilityMode.SizeComparison)
            {
                SizeColumn.VisibleIndex = count;
                SecondarySizeColumn.VisibleIndex = count;
                DetailsColumn.VisibleIndex = count;
            }
        }

        private DXMenuItem FindMenuItem(DXPopupMenu menu, GridStringId id)
        {
            var filter = new MenuItemFilter();
            filter.StringId = id;
            // Returns the first menu item the filter matches, or null when none does.
            return menu.Items.FirstOrDefault(filter.Matches);
        }

        #region Event handlers
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateItemStates();
        }

        private void DrawLoadingMessage(object sender, CustomDrawEventArgs e)
        {
            // Without a data source nothing is drawn. Otherwise the text is either the loading
            // text or the empty-list text, centred both ways.
            if (DataSourceItems == null)
                return;
            e.Cache.DrawString(DataSourceItems.LoadState == DirectoryCollectionState.Loading ? str_Loading : str_ListIsEmpty, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), e.Bounds, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }

        private void ShowContextMenu(Point point)
        {
            // Item states are refreshed before the popup opens so the menu matches the current
            // selection.
            UpdateItemStates();
            ContextMenu.ShowPopup(point);
        }

        private void CompareItemsByName(CustomColumnSortEventArgs e, ExplorerItem2 first, ExplorerItem2 second)
        {
            if (first is BinaryFileItem firstFile && second is BinaryFileItem secondFile)
            {
                // Two binary files are ordered by date first, with the difference reduced to its
                // sign. For example, a gap of 2.5 seconds gives 1. Equal dates fall through to the
                // name comparison.
                var seconds = (firstFile.Date - secondFile.Date).TotalSeconds;
                e.Result = seconds < 0d ? -1 : seconds > 0d ? 1 : 0;
                if (e.Result != 0)
                {
                    e.Handled = true;
                    return;
                }
            }
            e.Result = NameComparer.Compare(first.Name, second.Name);
            if (e.Result != 0)
                e.Handled = true;
        }

        private void CompareDirectoriesFirst(CustomColumnSortEventArgs e, ExplorerItem2 first, ExplorerItem2 second)
        {
            // An item that is not a DeviceItem scores 1, so a DeviceItem compared with another
            // item gives 0 − 1 = −1 and is placed first.
            e.Result = (first as DeviceItem == null ? 1 : 0) - (second as DeviceItem == null ? 1 : 0);
            if (e.Result != 0)
                e.Handled = true;
        }

        private void CompareByBillingState(CustomColumnSortEventArgs e, ExplorerItem2 first, ExplorerItem2 second)
        {
            // The rule applies only when both items are BillingItem; otherwise the result is left
            // unset.
            if (!(first is BillingItem firstBilling))
                return;
            if (!(second is BillingItem secondBilling))
                return;
            // A non-default billing state scores 1, and the difference is negated for descending
            // order.
            e.Result = (firstBilling.BillingState != default ? 1 : 0) - (secondBilling.BillingState != default ? 1 : 0);
            if (e.SortOrder == ColumnSortOrder.Descending)
                e.Result = -e.Result;
            if (e.Result != 0)
                e.Handled = true;
        }

        private void SubtractCount(int count)
        {
            // The index is decreased by count. For example, 5 with a count of 2 becomes 3.
            SelectedViewStyleIndex -= count;
        }
        #endregion
    }
}
