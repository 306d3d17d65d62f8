using ModuleControl = GarraTix.ModuleControl;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using GarraTix.UI;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using  RennoNo.UI.Module.Form.ExplorerItems;

namespace RennoNo.UI.Module.Form.Settings
{
    /// <summary>
    /// The explorer.
    /// </summary>
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Updates the enabled state of the navigation buttons.
        /// </summary>
        private void UpdateNavigationButtons()
        {
            this.backButton.Enabled = this.breadCrumbEdit.CanGoBack;
            this.forwardButton.Enabled = this.breadCrumbEdit.CanGoForward;
            this.upButton.Enabled = this.breadCrumbEdit.CanGoUp;
        }

        /// <summary>
        /// Handles the Click event of the up button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUpClicked(object sender, EventArgs e)
        {
            this.NavigateUp();
        }

        /// <summary>
        /// Handles the Click event of the back button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBackClicked(object sender, EventArgs e)
        {
            this.NavigateBack();
        }

        /// <summary>
        /// Handles the Click event of the forward button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnForwardClicked(object sender, EventArgs e)
        {
            this.NavigateForward();
        }

        /// <summary>
        /// Handles the Click event of the reload button.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnReloadClicked(object sender, EventArgs e)
        {
            this.ReloadDirectory();
        }

        /// <summary>
        /// Goes up.
        /// </summary>
        private void NavigateUp()
        {
            this.breadCrumbEdit.GoUp();
        }

        /// <summary>
        /// Goes back.
        /// </summary>
        private void NavigateBack()
        {
            this.breadCrumbEdit.GoBack();
        }

        /// <summary>
        /// Goes forward.
        /// </summary>
        private void NavigateForward()
        {
            this.breadCrumbEdit.GoForward();
        }

        /// <summary>
        /// Reloads the current directory, or stops a load that is in progress.
        /// </summary>
        private void ReloadDirectory()
        {
            // While loading, the reload action becomes a stop: OnLoaded ends the load in its
            // current state instead of starting a new one, so one button serves as both reload and
            // cancel.
            if (this.DataSourceItems.LoadState == DirectoryCollectionState.Loading)
            {
                this.DataSourceItems.OnLoaded();
                return;
            }

            // NotifyReset starts a fresh load of the current collection; it is only reached when
            // no load is in progress.
            this.DataSourceItems.NotifyReset(this);
        }

        /// <summary>
        /// Adds the root node and selects it.
        /// </summary>
        private void ShowSelectedNode()
        {
            BreadCrumbNode node = this.CreateBreadCrumbNode(this.explorerItems);
            this.breadCrumbEdit.Properties.Nodes.Add(node);
            this.breadCrumbEdit.SelectedNode = node;
        }

        /// <summary>
        /// Gets the selected server entry.
        /// </summary>
        /// <returns>The selected server entry.</returns>
        private ServerEntry? FindSelectedDirectory()
        {
            BreadCrumbNode? node = this.breadCrumbEdit.SelectedNode;

            while (node is not null)
            {
                if (node.Tag is ServerEntry serverEntry)
                {
                    return serverEntry;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// Gets the selected user item.
        /// </summary>
        /// <returns>The selected user item.</returns>
        private UserItem? FindSelectedCollection()
        {
            BreadCrumbNode? node = this.breadCrumbEdit.SelectedNode;

            while (node is not null)
            {
                if (node.Tag is UserItem userItem)
                {
                    return userItem;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// Gets the selected billing item.
        /// </summary>
        /// <returns>The selected billing item.</returns>
        private BillingItem? FindSelectedGroup()
        {
            BreadCrumbNode? node = this.breadCrumbEdit.SelectedNode;

            while (node is not null)
            {
                if (node.Tag is BillingItem billingItem)
                {
                    return billingItem;
                }

                node = node.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// Handles the DrawItem event of the breadcrumb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ListBoxDrawItemEventArgs"/> instance containing the event data.</param>
        private void DrawBreadCrumbImage(object sender, ListBoxDrawItemEventArgs args)
        {
            args.DefaultDraw();

            // The images come from the breadcrumb's image list, which is cast to ImageCollection;
            // its image size sets the size of every overlay drawn.
            ImageCollection images = (ImageCollection)this.breadCrumbEdit.Properties.Images;
            ExplorerItem2 item = (ExplorerItem2)((BreadCrumbNode)args.Item).Tag;

            int width = images.ImageSize.Width;
            int height = images.ImageSize.Height;

            // The first image is already drawn by DefaultDraw; only the later images are painted,
            // as overlays on the same spot.
            foreach (Image image in this.GetItemImages(item, images).Skip(1))
            {
                args.Graphics.DrawImage(image, args.Bounds.X + 2, args.Bounds.Y + 2, width, height);
            }

            // Handled stops the control from painting the item again over the overlays.
            args.Handled = true;
        }

        /// <summary>
        /// Switches the breadcrumb control to edit mode.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ApplyBreadCrumbMode(object sender, EventArgs args)
        {
            if (this.breadCrumbEdit.Properties.BreadCrumbMode != BreadCrumbMode.Edit)
            {
                this.breadCrumbEdit.Properties.BreadCrumbMode = BreadCrumbMode.Edit;
            }
        }

        /// <summary>
        /// Handles the PathChanged event of the breadcrumb control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="BreadCrumbPathChangedEventArgs"/> instance containing the event data.</param>
        private void OnPathChanged(object sender, BreadCrumbPathChangedEventArgs args)
        {
            // Every selected node is expected to carry a DeviceItem in its Tag; the cast throws
            // for any other node.
            this.DataSourceItems = (DeviceItem)this.breadCrumbEdit.SelectedNode.Tag;
            // The root icon and the row selection depend on the new data source, so they are
            // updated after it has been assigned.
            this.UpdateRootImageIndex();
            this.SelectPathRow();
        }

        /// <summary>
        /// Selects the row of the item that was navigated from.
        /// </summary>
        private void SelectPathRow()
        {
            // History paths are matched against the loaded rows, so nothing can be selected until
            // the collection has finished loading.
            if (this.DataSourceItems.LoadState != DirectoryCollectionState.Loaded)
            {
                return;
            }

            string separator = this.breadCrumbEdit.Properties.PathSeparator;
            BreadCrumbHistory history = this.breadCrumbEdit.GetNavigationHistory();
            int currentIndex = this.breadCrumbEdit.GetNavigationHistoryCurrentItemIndex();

            string currentPath = history[currentIndex].Path;
            if (!currentPath.EndsWith(separator))
            {
                currentPath += separator;
            }

            // A newer history entry exists, so the user came back here from a deeper path (Back or
            // Up); the child that was left is selected. The previous-entry case below runs only if
            // this one does not match.
            if (history.Count - 1 > currentIndex)
            {
                int nextIndex = currentIndex + 1;
                string nextPath = history[nextIndex].Path;

                // The path compared against ends with the separator, so a sibling whose name
                // merely starts with the current name is not taken as a child.
                if (nextPath.StartsWith(currentPath))
                {
                    // Only the first segment below the current path is kept. With separator "\",
                    // current "A\B\" and next "A\B\C\D", the name is "C", the row shown in this
                    // directory.
                    string name = nextPath.Remove(0, currentPath.Length);
                    int separatorIndex = name.IndexOf(this.breadCrumbEdit.Properties.PathSeparator, StringComparison.Ordinal);
                    if (separatorIndex != -1)
                    {
                        name = name.Remove(separatorIndex);
                    }

                    // The row may no longer exist after a reload; a missing name leaves the
                    // selection unchanged.
                    int itemIndex = this.FindDirectoryIndex(name);
                    if (itemIndex == -1)
                    {
                        return;
                    }

                    // FindDirectoryIndex counts positions in the data source, so the view row
                    // handle has to be looked up from that index rather than used directly.
                    int rowHandle = this.MainColumnView.GetRowHandle(itemIndex);
                    this.SelectRowByHandle(rowHandle);

                    return;
                }
            }

            // With no newer entry that matches, the entry before the current one is tried, which
            // covers moving forward again into a parent after having gone deeper.
            if (currentIndex <= 0)
            {
                return;
            }

            int prevIndex = currentIndex - 1;
            string prevPath = history[prevIndex].Path;

            if (!prevPath.StartsWith(currentPath))
            {
                return;
            }

            string prevName = prevPath.Remove(0, currentPath.Length);
            int prevSeparatorIndex = prevName.IndexOf(this.breadCrumbEdit.Properties.PathSeparator);
            if (prevSeparatorIndex != -1)
            {
                prevName = prevName.Remove(prevSeparatorIndex);
            }

            int prevItemIndex = this.FindDirectoryIndex(prevName);
            if (prevItemIndex == -1)
            {
                return;
            }

            int prevRowHandle = this.MainColumnView.GetRowHandle(prevItemIndex);
            this.SelectRowByHandle(prevRowHandle);
        }

        /// <summary>
        /// Gets the index of the item with the given unique name.
        /// </summary>
        /// <param name="name">The unique name.</param>
        /// <returns>The item index, or -1 if not found.</returns>
        private int FindDirectoryIndex(string name)
        {
            int i = 0;

            // The index is the item's position in enumeration order, which is expected to match
            // the list index the view uses.
            foreach (ExplorerItem2 item in this.DataSourceItems)
            {
                if (item.UniqueName == name)
                {
                    return i;
                }

                i++;
            }

            return -1;
        }

        /// <summary>
        /// Updates the root icon.
        /// </summary>
        private void UpdateRootImageIndex()
        {
            int imageIndex = -1;

            // Only the first name is used to find the root icon; a name not in the image
            // collection gives index -1, which means no image.
            string text = this.GetItemNames(this.DataSourceItems).First();

            if (text != null && this.breadCrumbEdit.Properties.Images is ImageCollection images)
            {
                Image image = images.Images[text];
                imageIndex = images.Images.IndexOf(image);
            }

            this.breadCrumbEdit.Properties.RootImageIndex = imageIndex;
        }

        /// <summary>
        /// Inserts nodes into the collection keeping it sorted.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="ordinance">The nodes to insert.</param>
        /// <param name="comparer">The comparer.</param>
        private static void InsertSortedNodes(BreadCrumbNodeCollection items, IEnumerable<BreadCrumbNode> ordinance, IComparer<string> comparer)
        {
            int i = 0;
            // The new nodes are sorted first, so the insertion point only moves forward and the
            // whole merge is a single pass over the existing nodes.
            foreach (BreadCrumbNode currentItem in ordinance.OrderBy(p => p.GetValue(), comparer))
            {
                // Once the existing nodes are used up, the rest are already in order and are
                // appended.
                if (items.Count <= i)
                {
                    items.Add(currentItem);
                    i++;
                    continue;
                }

                // A new node goes before the first existing node that does not compare less than
                // it, so it lands before any node with an equal value.
                while (i < items.Count && comparer.Compare(items[i].GetValue(), currentItem.GetValue()) < 0)
                {
                    i++;
                }

                if (i < items.Count)
                {
                    // The counter is not advanced here; the next new node sorts at or after this
                    // one, so scanning from the same position keeps the order.
                    items.Insert(i, currentItem);
                }
                else
                {
                    items.Add(currentItem);
                }
            }
        }

        /// <summary>
        /// Creates the breadcrumb node.
        /// </summary>
        /// <param name="deviceItem">The device item.</param>
        /// <returns>The breadcrumb node.</returns>
        private BreadCrumbNode CreateBreadCrumbNode(DeviceItem deviceItem)
        {
            return new DeviceCrumbNode(deviceItem)
            {
                ImageIndex = this.GetIndexByName(this.GetItemNames(deviceItem).First())
            };
        }

        /// <summary>
        /// Removes consecutive duplicate entries from the navigation history.
        /// </summary>
        /// <param name="navigationHistory">The navigation history.</param>
        /// <param name="position">The current item index.</param>
        private static void AdjustHistoryPosition(BreadCrumbHistory navigationHistory, ref int position)
        {
            int j = 0;

            // The counter only advances when neighbours differ; after a removal the same pair
            // position is checked again, so a run of three equal paths is reduced to one.
            while (j < navigationHistory.Count - 1)
            {
                if (navigationHistory[j].Path != navigationHistory[j + 1].Path)
                {
                    j++;
                    continue;
                }

                navigationHistory.RemoveAt(j);

                // Entries removed before the current position shift it down by one each, keeping
                // it on the same logical entry.
                if (j < position)
                {
                    position--;
                }
            }
        }

        /// <summary>
        /// Binds the list of styles to the style editor.
        /// </summary>
        private void BindStyleList()
        {
            this.styleLookUp.Properties.DataSource = this.listOfStyles;
            // One drop-down row per style, so the whole list shows without scrolling.
            this.styleLookUp.Properties.DropDownRows = this.listOfStyles.Length;
        }

        /// <summary>
        /// Handles the EditValueChanged event of the style editor.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnStyleChanged(object sender, EventArgs e)
        {
            ViewAndStyle selected = (ViewAndStyle)this.styleLookUp.EditValue;
            this.ApplyViewStyle(selected);
        }

        /// <summary>
        /// Applies the view and style.
        /// </summary>
        /// <param name="selected">The selected view and style.</param>
        private void ApplyViewStyle(ViewAndStyle selected)
        {
            ColumnView view;

            if (selected.View == GridMainView.WinExplorer)
            {
                view = this.explorerView;
                this.explorerView.OptionsView.Style = selected.Style;
            }
            else
            {
                view = this.gridView;
            }

            // If the chosen view is already active, only the explorer style (set above) changes,
            // and focus and selection stay as they are.
            if (view == this.gridControl.MainView)
            {
                return;
            }

            ColumnView current = (ColumnView)this.gridControl.MainView;

            // Keep the focused row and the selected rows
            int[] selectedRows = current.GetSelectedRows();
            int focusedRowHandle = current.FocusedRowHandle;

            this.gridControl.MainView = view;
            // The row handles are reused as they are; both views show the same data source, so a
            // handle points at the same row in each.
            view.FocusedRowHandle = focusedRowHandle;
            SelectRows(view, selectedRows);
        }

        /// <summary>
        /// Selects the given rows.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="rowHandles">The row handles.</param>
        private static void SelectRows(ColumnView view, IEnumerable<int> rowHandles)
        {
            // The old selection is cleared first, so the result is exactly the given rows and not
            // a union with the earlier ones.
            view.ClearSelection();

            foreach (int rowHandle in rowHandles)
            {
                view.SelectRow(rowHandle);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            // Enter opens the selection in every view and returns before the view-specific
            // shortcuts below.
            if (key == Keys.Enter)
            {
                this.OpenSelectedItem();
                e.Handled = true;
                return;
            }

            if (this.MainColumnView == this.gridView)
            {
                // KeyData also carries modifier bits, so Home only matches when no modifier is
                // held; Shift+Home and Ctrl+Home are left to the grid.
                if (e.KeyData == Keys.Home && !e.Control && !e.Alt && !e.Shift)
                {
                    this.MainColumnView.FocusedRowHandle = 0;
                    this.MainColumnView.ClearSelection();
                    this.MainColumnView.SelectRow(0);
                    e.Handled = true;
                    return;
                }

                if (e.KeyData == Keys.End && !e.Control && !e.Alt && !e.Shift)
                {
                    // On an empty grid RowCount - 1 is -1, which is still the handle that gets
                    // focused and selected.
                    this.MainColumnView.FocusedRowHandle = this.MainColumnView.RowCount - 1;
                    this.MainColumnView.ClearSelection();
                    this.MainColumnView.SelectRow(this.MainColumnView.FocusedRowHandle);
                    e.Handled = true;
                    return;
                }
            }

            // The context-menu key has no mouse position, so the menu opens at the centre of the
            // grid, converted to screen coordinates.
            if (e.KeyCode == Keys.Apps && this.gridControl.MainView == this.explorerView)
            {
                this.ShowContextMenu(this.gridControl.PointToScreen(new Point(this.gridControl.Size.Width / 2, this.gridControl.Size.Height / 2)));
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the KeyUp event of the view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
        }
    }
}
