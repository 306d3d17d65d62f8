/*
 * Handles mouse, sort, draw, menu and style events for the explorer grid and its WinExplorer view.
 * Clicking a device item in either view, or opening a single selected one, moves the breadcrumb
 * into that device's child node, creating and inserting the node in sorted order if it is not
 * already there. Both views share one sort chain: directories first, then billing state, then name
 * or cell value, and each step stops the chain once it sets Handled. Ctrl+wheel changes a count
 * through SubtractCount. Cell styling dims old or inactive items and tints highlighted ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using ImageCollection = DevExpress.Utils.ImageCollection;
using GarraTix.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Menu item ids that OnPopupMenuShowing passes to FindMenuItem to show or hide those items
        /// in the column header menu.
        /// </summary>
        private const GridStringId ColumnCustomizationMenuItemId = (GridStringId)39;
        private const GridStringId RemoveColumnMenuItemId = (GridStringId)36;

        /// <summary>
        /// Acts only when exactly one row is selected. With no selection, a multi-row selection or
        /// a row that is not a DeviceItem, nothing happens.
        /// </summary>
        private void OpenSelectedItem()
        {
            ExplorerItem2 entry = default;
            ColumnView columnView = (ColumnView)this.gridControl.MainView;
            if (columnView.SelectedRowsCount == 1)
            {
                entry = (ExplorerItem2)GridViewExtensions.GetRowByHandle(columnView, columnView.GetSelectedRows()[0]);
                if (entry is DeviceItem)
                {
                    this.NavigateToFolder((DeviceItem)entry);
                }
            }
        }

        /// <summary>
        /// Looks for an existing child of the current breadcrumb node that MatchesNode accepts for
        /// this device, so navigating to the same device twice reuses one node instead of adding
        /// duplicates. Requires breadCrumbEdit.SelectedNode to be non-null.
        /// </summary>
        private void NavigateToFolder(DeviceItem e)
        {
            BreadCrumbNode breadCrumbNode = default;
            ExplorerForm.NodeNavigationState navigationState = new ExplorerForm.NodeNavigationState();
            navigationState.Device = e;
            breadCrumbNode = this.breadCrumbEdit.SelectedNode.ChildNodes.FirstOrDefault(navigationState.MatchesNode);
            if (breadCrumbNode == null)
            {
                // A new node is inserted with SortComparer, so the child list stays ordered for
                // later searches and display.
                breadCrumbNode = this.CreateBreadCrumbNode(navigationState.Device);
                ExplorerForm.InsertSortedNodes(this.breadCrumbEdit.SelectedNode.ChildNodes, new BreadCrumbNode[]{
                    breadCrumbNode
                }, ExplorerForm.SortComparer);
            }
            // Assigning SelectedNode last performs the navigation, after the node is guaranteed to
            // exist among the children.
            this.breadCrumbEdit.SelectedNode = breadCrumbNode;
        }

        /// <summary>
        /// Null items are ignored. Any exception from adding or selecting is shown to the user in a
        /// message box instead of being propagated.
        /// </summary>
        private void AddItem(ExplorerItem2 e)
        {
            if (e == null)
                return;

            try
            {
                this.DataSourceItems.Add(e);

                // The index of the newly appended item is converted to a row handle. Under sorting
                // or grouping, the visible row handle need not equal the data-source index.
                int num = this.MainColumnView.GetRowHandle(this.DataSourceItems.Count - 1);
                this.SelectRowByHandle(num);
                this.gridControl.Focus();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Clearing first leaves the given row as the only selected one. The focus is set before
        /// SelectRow, so focus and selection agree.
        /// </summary>
        private void SelectRowByHandle(int e)
        {
            this.MainColumnView.ClearSelection();
            this.MainColumnView.FocusedRowHandle = e;
            this.MainColumnView.SelectRow(e);
        }

        /// <summary>
        /// The event is marked handled on every mouse down, whether or not a device was hit, so the
        /// view does no further mouse-down processing of its own.
        /// </summary>
        private void OnExplorerMouseDown(object e, EventArgs ev)
        {
            DXMouseEventArgs dXMouseEventArg = (DXMouseEventArgs)ev;
            ExplorerItem2 explorerItem = (ExplorerItem2)GridViewExtensions.GetExplorerRowAtPoint(e as WinExplorerView, dXMouseEventArg.Location);
            if (explorerItem is DeviceItem)
            {
                this.NavigateToFolder((DeviceItem)explorerItem);
            }
            dXMouseEventArg.Handled = true;
        }

        /// <summary>
        /// Only the right button opens the menu. The control-relative location is converted to
        /// screen coordinates, because ShowContextMenu receives a screen point.
        /// </summary>
        private void OnMouseDownShowMenu(object e, MouseEventArgs me)
        {
            Point point = new Point();
            if (me.Button == MouseButtons.Right)
            {
                WinExplorerView winExplorerView = (WinExplorerView)e;
                winExplorerView.CalcHitInfo(me.Location);
                point = winExplorerView.GridControl.PointToScreen(me.Location);
                this.ShowContextMenu(point);
            }
        }

        /// <summary>
        /// Runs only when Control is the exact modifier state. Math.Sign reduces the wheel delta to
        /// -1, 0 or 1: a delta of 120 calls SubtractCount(1) and -240 calls SubtractCount(-1),
        /// regardless of how far the wheel turned.
        /// </summary>
        private void OnExplorerMouseWheel(object e, MouseEventArgs me)
        {
            if (this.IsExactModifierState(Keys.Control))
            {
                this.SubtractCount(Math.Sign(me.Delta));
                (me as DXMouseEventArgs).Handled = true;
            }
        }

        /// <summary>
        /// Comparison chain for the explorer view. Only nameColumn falls through to a name
        /// comparison, so other columns left unhandled keep the grid's default ordering after the
        /// first two steps.
        /// </summary>
        private void SortCustomColumn(object e, CustomColumnSortEventArgs se)
        {
            ExplorerItem2 explorerItem = (ExplorerItem2)se.RowObject1;
            ExplorerItem2 entry = (ExplorerItem2)se.RowObject2;
            this.CompareDirectoriesFirst(se, explorerItem, entry);
            if (se.Handled)
            {
                return;
            }
            this.CompareByBillingState(se, explorerItem, entry);
            if (se.Handled)
            {
                return;
            }
            if (se.Column == this.nameColumn)
            {
                this.CompareItemsByName(se, explorerItem, entry);
            }
        }

        /// <summary>
        /// Only reads are served, and edits written to unbound columns are ignored.
        /// unboundDataColumn shows the names returned by GetItemNames for the row's item.
        /// </summary>
        private void GetUnboundColumnData(object e, CustomColumnDataEventArgs ce)
        {
            if (!ce.IsGetData)
            {
                return;
            }
            if (ce.Column == this.unboundDataColumn)
            {
                ce.Value = this.GetItemNames((ExplorerItem2)ce.Row);
            }
        }

        /// <summary>
        /// The default item is drawn first, and each image from GetItemImages is then painted into
        /// the same ImageBounds, so later images overlay earlier ones. Setting Handled stops the
        /// view from drawing the item again over the result.
        /// </summary>
        private void DrawItemThumbnail(object e, WinExplorerViewCustomDrawItemEventArgs we)
        {
            we.Draw();
            foreach (Image current in this.GetItemImages((ExplorerItem2)we.ItemInfo.Row.RowKey, ExplorerForm.GetBestFitImages((WinExplorerView)e)))
            {
                we.Graphics.DrawImage(current, we.ImageBounds);
            }
            we.Handled = true;
        }

        /// <summary>
        /// Walks the collections from ExtraLarge down to Small and keeps overwriting the choice
        /// with every collection at least as large as the style's ImageSize in both dimensions, so
        /// the last qualifying entry in that order wins. With a 48x48 target and sizes 256, 96, 48
        /// and 16, the result is the 48 collection. If none qualifies, SmallImages is returned as
        /// it is.
        /// </summary>
        private static ImageCollection GetBestFitImages(WinExplorerView winExplorerView)
        {
            Size imageSize = ExplorerForm.GetViewStyleOptions(winExplorerView).ImageSize;
            ImageCollection[] imageCollectionArray = new ImageCollection[]{
                (ImageCollection)winExplorerView.ExtraLargeImages,
                (ImageCollection)winExplorerView.LargeImages,
                (ImageCollection)winExplorerView.MediumImages,
                (ImageCollection)winExplorerView.SmallImages
            };
            ImageCollection imageCollection = (ImageCollection)winExplorerView.SmallImages;
            int num = 0;
            while (num < imageCollectionArray.Length)
            {
                ImageCollection imageCollection0 = imageCollectionArray[num];
                if (imageCollection0 != null)
                {
                    Size imageSize1 = imageCollection0.ImageSize;
                    if (imageSize1.Height >= imageSize.Height)
                    {
                        Size imageSize2 = imageCollection0.ImageSize;
                        if (imageSize2.Width >= imageSize.Width)
                        {
                            imageCollection = imageCollection0;
                        }
                    }
                }
                num++;
            }
            return imageCollection;
        }

        /// <summary>
        /// Maps the current view style to its options object. Any style not listed uses the Small
        /// options.
        /// </summary>
        private static WinExplorerViewStyleOptions GetViewStyleOptions(WinExplorerView e)
        {
            switch (e.OptionsView.Style)
            {
            case WinExplorerViewStyle.ExtraLarge:
                return e.OptionsViewStyles.ExtraLarge;
            case WinExplorerViewStyle.Large:
                return e.OptionsViewStyles.Large;
            case WinExplorerViewStyle.Medium:
                return e.OptionsViewStyles.Medium;
            case WinExplorerViewStyle.Small:
                return e.OptionsViewStyles.Small;
            case WinExplorerViewStyle.Tiles:
                return e.OptionsViewStyles.Tiles;
            case WinExplorerViewStyle.List:
                return e.OptionsViewStyles.List;
            case WinExplorerViewStyle.Content:
                return e.OptionsViewStyles.Content;
            default:
                return e.OptionsViewStyles.Small;
            }
        }

        /// <summary>
        /// Non-column menus are replaced by the form's own context menu at the hit point. Column
        /// header menus keep the grid's menu but have two items adjusted.
        /// </summary>
        private void OnPopupMenuShowing(object e, PopupMenuShowingEventArgs pe)
        {
            GridMenuType menuType = pe.MenuType;
            if (menuType != GridMenuType.Column)
            {
                this.ShowContextMenu(this.gridControl.PointToScreen(pe.HitInfo.HitPoint));
                return;
            }
            GridView gridView = e as GridView;
            if (gridView == null)
            {
                return;
            }
            DXMenuItem dXMenuItem0 = this.FindMenuItem(pe.Menu, ColumnCustomizationMenuItemId);
            if (dXMenuItem0 != null)
            {
                // The customization item is shown only if some column passes IsColumnAvailable.
                // The predicate delegate is created on first use and cached in
                // DelegateCache.ColumnPredicate, so it is reused afterwards.
                dXMenuItem0.Visible = gridView.Columns.Any<GridColumn>(ExplorerForm.DelegateCache.ColumnPredicate ?? (ExplorerForm.DelegateCache.ColumnPredicate = new Func<GridColumn, bool>(ExplorerForm.DelegateCache.PredicateHost.IsColumnAvailable)));
            }
            bool allowQuickHideColumns = gridView.OptionsCustomization.AllowQuickHideColumns;
            DXMenuItem dXMenuItem2 = this.FindMenuItem(pe.Menu, RemoveColumnMenuItemId);
            if (dXMenuItem2 != null)
            {
                dXMenuItem2.Visible = allowQuickHideColumns;
            }
        }

        /// <summary>
        /// Grid-view counterpart of OnExplorerMouseDown. It also marks every mouse down as handled.
        /// </summary>
        private void OnGridMouseDown(object e, EventArgs ev)
        {
            DXMouseEventArgs dXMouseEventArg = (DXMouseEventArgs)ev;
            ExplorerItem2 explorerItem = (ExplorerItem2)GridViewExtensions.GetGridRowAtPoint(e as GridView, dXMouseEventArg.Location);
            if (explorerItem is DeviceItem)
            {
                this.NavigateToFolder((DeviceItem)explorerItem);
            }
            dXMouseEventArg.Handled = true;
        }

        private void OnGridMouseWheel(object e, MouseEventArgs me)
        {
            if (this.IsExactModifierState(Keys.Control))
            {
                this.SubtractCount(Math.Sign(me.Delta));
                (me as DXMouseEventArgs).Handled = true;
            }
        }

        /// <summary>
        /// Same chain as SortCustomColumn, except ExcludedColumn gets the name comparison. Other
        /// columns compare raw cell values with Comparer.Default.
        /// </summary>
        private void SortGridColumn(object e, CustomColumnSortEventArgs se)
        {
            ExplorerItem2 value1 = (ExplorerItem2)se.RowObject1;
            ExplorerItem2 entry = (ExplorerItem2)se.RowObject2;
            this.CompareDirectoriesFirst(se, value1, entry);
            if (se.Handled)
            {
                return;
            }
            this.CompareByBillingState(se, value1, entry);
            if (se.Handled)
            {
                return;
            }
            if (se.Column == this.ExcludedColumn)
            {
                this.CompareItemsByName(se, value1, entry);
                return;
            }
            se.Result = Comparer.Default.Compare(se.Value1, se.Value2);
            // Handled is set only for unequal values, so ties are left to the grid's default
            // ordering instead of being fixed as equal.
            se.Handled = se.Result != 0;
        }

        private void OnRowStyle(object e, RowStyleEventArgs se)
        {
        }

        /// <summary>
        /// Three independent checks run in order on the row's item, and more than one can apply.
        /// Both dimming steps call mixedColor on the current ForeColor with the current BackColor
        /// and 50.
        /// </summary>
        private void ApplyCellStyle(object e, RowCellStyleEventArgs we)
        {
            ExplorerItem2 explorerItem = (ExplorerItem2)GridViewExtensions.GetRowByHandle(this.gridView, we.RowHandle);
            BinaryFileItem by = explorerItem as BinaryFileItem;
            if (by != null)
            {
                if (this.DisallowOldDataDownload)
                {
                    // The cutoff comes from today's date through GetOldest(OldDataAge), and it is
                    // checked only when DisallowOldDataDownload is set.
                    if (by.Date < DateTime.Now.Date.GetOldest(this.OldDataAge))
                    {
                        we.Appearance.ForeColor = we.Appearance.ForeColor.mixedColor(we.Appearance.BackColor, 50);
                    }
                }
            }
            IActivatable activatable = explorerItem as IActivatable;
            if (activatable != null)
            {
                if (!activatable.IsActive)
                {
                    we.Appearance.ForeColor = we.Appearance.ForeColor.mixedColor(we.Appearance.BackColor, 50);
                }
            }
            IExplorerItem entry = explorerItem as IExplorerItem;
            if (entry != null)
            {
                if (entry.IsHighlighted)
                {
                    // The highlight is applied after dimming, so dimmed foregrounds were derived
                    // from the previous background. The fill is a translucent green with alpha 45.
                    we.Appearance.BackColor = Color.FromArgb(45, Color.Green);
                }
            }
        }
    }
}
