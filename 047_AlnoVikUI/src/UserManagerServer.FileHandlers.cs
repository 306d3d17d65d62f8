/*
 * Lets the user manage a tree of UserFileItem records bound to fileTree as one flat
 * List<UserFileItem>. The user can upload local files into the tree, tick files and have the tick
 * cascade down, pick an editor for each cell, and download a single file or every file under a
 * Type 1 node. A tree node's Id is used throughout as an index into that bound list, so node Ids
 * and list positions must stay in step. The remaining handlers colour changed DeviceItem grid
 * rows, forward keyboard shortcuts to buttons and set up a right-click menu.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using AlnoVik;
using AlnoVik.UI;
using DataLoader;
using DevExpress.Images;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AlnoVik.UI
{
    public partial class UserManagerServer : UserControl
    {
        /// <summary>
        /// The file dialog is shown before the focus and binding checks, so a user can pick files
        /// and still have nothing added. Each chosen file is read whole into memory and appended as
        /// an unchecked Type 3 item that is flagged new.
        /// </summary>
        private void UploadFilesClick(object sender, EventArgs e)
        {
            var filter = new ChildFileFilter();

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (fileTree.FocusedNode == null || fileTree.FocusedNode.Id < 0)
            {
                return;
            }

            if (fileTree.DataSource is not List<UserFileItem> userFileItems)
            {
                return;
            }

            // The node Id doubles as an index into the bound list, so node Pelrimex must follow list
            // positions.
            filter.Root = userFileItems[fileTree.FocusedNode.Id];

            // A Type 3 item cannot be a parent, so the parent becomes the first list entry that
            // the filter's MatchesRootChild accepts. First throws if no entry matches.
            if (filter.Root.Type == 3)
            {
                filter.Root = userFileItems.First(filter.MatchesRootChild);
            }

            var fileNames = openFileDialog.FileNames;

            for (int i = 0; i < fileNames.Length; i++)
            {
                string file = fileNames[i];

                userFileItems.Add(new UserFileItem
                {
                    ParentID = filter.Root.ID,
                    ID = Guid.NewGuid(),
                    Data = File.ReadAllBytes(file),
                    IsNew = true,
                    IsChecked = false,
                    Type = 3,
                    Name = Path.GetFileName(file),
                    Length = (Int32)new FileInfo(file).Length,
                    IsMyFile = true
                });
            }

            // Rebinding through null makes the tree rebuild its nodes from the list that was
            // changed in place. Assigning the same reference again could leave the tree unaware of
            // the additions.
            fileTree.DataSource = null;
            fileTree.DataSource = userFileItems;
            fileTree.ExpandAll();
            // Focuses the last uploaded file through the Id-equals-index rule. For example, 5
            // existing items plus 2 uploads give Count 7, so node 6 is focused.
            fileTree.FocusedNode = fileTree.FindNodeByID(userFileItems.Count - 1);
            closeButton.Enabled = true;
        }

        /// <summary>
        /// Yields every item whose ParentID matches, in list order. Right after each Type 1 item it
        /// yields that item's own descendants, depth first. Every level rescans the whole list.
        /// </summary>
        private IEnumerable<UserFileItem> GetChildItems(IEnumerable<UserFileItem> userFileItems, Guid parentID)
        {
            foreach (var item in userFileItems)
            {
                if (item.ParentID != parentID)
                {
                    continue;
                }

                yield return item;

                if (item.Type == 1)
                {
                    foreach (var subItem in GetChildItems(userFileItems, item.ID))
                    {
                        yield return subItem;
                    }
                }
            }
        }

        /// <summary>
        /// Only edits in the name column count. A new tick value on a non-Type-3 item is pushed to
        /// all of its descendants first and then to the item itself. Distinct drops repeated
        /// entries before they are written.
        /// </summary>
        private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != nameColumn)
            {
                return;
            }

            var items = fileTree.DataSource as List<UserFileItem>;
            var item = items[e.Node.Id];

            if (item.Type != 3)
            {
                var subItems = GetChildItems(items, item.ID).Distinct().ToArray();

                for (int i = 0; i < subItems.Length; i++)
                {
                    subItems[i].IsChecked = (Boolean)e.Value;
                }
            }

            item.IsChecked = (Boolean)e.Value;
            fileTree.RefreshDataSource();
            // closeButton stays enabled while any item in the whole list is checked. Unchecking
            // the last checked item disables it.
            closeButton.Enabled = items.Any(i => i.IsChecked);
        }

        private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            var userFileItems = fileTree.DataSource as List<UserFileItem>;

            if (e.Node == null || e.Node.Id < 0 || userFileItems == null)
            {
                return;
            }

            // Export is offered only for non-Type-3 items.
            exportButton.Enabled = userFileItems[e.Node.Id].Type != 3;
        }

        /// <summary>
        /// Picks the editor for each cell. In the name column only Type 3 items with IsMyFile get a
        /// checkbox, and every other row gets a plain RepositoryItem. In the action column Type 1
        /// and Type 3 rows get a glyph button, and other types get a plain item. Cells in other
        /// columns keep their default editor. Each call builds a new editor, and each button editor
        /// subscribes OnActionButtonClick.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            var user = SelectedUser;

            if (e.Node == null || e.Node.Id < 0 || user == null)
            {
                return;
            }

            if (fileTree.DataSource is not List<UserFileItem> userFileItems)
            {
                return;
            }

            var item = userFileItems[e.Node.Id];

            if (e.Column == nameColumn)
            {
                if (item.Type == 3 && item.IsMyFile)
                {
                    e.RepositoryItem = new RepositoryItemCheckEdit();
                    return;
                }

                e.RepositoryItem = new RepositoryItem();
                return;
            }

            if (e.Column != actionColumn)
            {
                return;
            }

            if (item.Type != 3 && item.Type != 1)
            {
                e.RepositoryItem = new RepositoryItem();
                return;
            }

            RepositoryItemButtonEdit editButton = new RepositoryItemButtonEdit();
            editButton.Buttons.Add(new EditorButton(ButtonPredefines.Glyph, ImageResourceCache.Default.GetImage(ResourceStrings.GetString(20541)), new DevExpress.Utils.SuperToolTip()));
            editButton.Click += OnActionButtonClick;
            e.RepositoryItem = editButton;
        }

        /// <summary>
        /// Acts on the focused node's record, not on the sender. Type 1 downloads the node's whole
        /// subtree, Type 3 downloads one file, and any other type does nothing.
        /// </summary>
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            if (fileTree.DataSource is not List<UserFileItem>)
            {
                return;
            }

            var item = fileTree.GetDataRecordByNode(fileTree.FocusedNode) as UserFileItem;

            if (item is null)
            {
                return;
            }

            var type = item.Type;

            if (type == 1)
            {
                DownloadSelected(fileTree.FocusedNode);
                return;
            }

            if (type == 3)
            {
                DownloadFile(item);
            }
        }

        /// <summary>
        /// Builds the header path by walking from the node up through its ancestors while they are
        /// Type 1. Each name is prepended, so the top-most ancestor comes first. The method returns
        /// before any dialog if the subtree holds no Type 3 files.
        /// </summary>
        private void DownloadSelected(TreeListNode node)
        {
            var context = new FileImportContext();
            context.Owner = this;

            var item = fileTree.GetDataRecordByNode(fileTree.FocusedNode) as UserFileItem;

            if (item is null)
            {
                return;
            }

            var repositories = new List<string>();

            for (var treeListNode = node; treeListNode != null; treeListNode = treeListNode.ParentNode)
            {
                var treeListNodeItem = fileTree.GetDataRecordByNode(treeListNode) as UserFileItem;

                if (treeListNodeItem is null || treeListNodeItem.Type != 1)
                {
                    break;
                }

                repositories.Insert(0, treeListNodeItem.Name);
            }

            // Names are joined with the platform separator, which is skipped when the left part
            // already ends in one. For example, [A, B, C] gives A\B\C on Windows, and [D:\, B]
            // gives D:\B.
            context.HeaderText = repositories.Any() ? repositories.Aggregate((x, y) => $"{x}{(x.EndsWith(Path.DirectorySeparatorChar) ? "" : Path.DirectorySeparatorChar.ToString())}{y}") : "";

            var items = new List<ResponseFileItem>();
            CollectFileItems(node, items);

            if (!items.Any())
            {
                return;
            }

            if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            context.Popup = shellProvider.CreateAsyncPopup();
            context.Popup.Show(StrLoadingFile, item.Name, StrCancel);
            // The popup's maximum is the number of files that will be fetched, so progress can
            // count one step per file.
            context.Popup.Maximum = items.Count;
            context.FooterText = folderBrowserDialog.SelectedPath;
            // A fresh name set is created for each download run.
            context.SeenNames = new HashSet<string>();
            // The continuation runs SaveFiles once the fetch task finishes. The method does not
            // wait for it and returns at once.
            dataLoader.GetFileAsync(items.ToArray(), context.CollectFileName).ContinueWith(context.SaveFiles);
        }

        /// <summary>
        /// Walks the tree's child nodes depth first. It recurses into every non-Type-3 child and
        /// adds the Item of each Type 3 child. Nodes whose record is not a UserFileItem are skipped
        /// along with their subtrees.
        /// </summary>
        private void CollectFileItems(TreeListNode node, List<ResponseFileItem> items)
        {
            foreach (TreeListNode childNode in node.Nodes.Cast<TreeListNode>())
            {
                var item = fileTree.GetDataRecordByNode(childNode) as UserFileItem;

                if (item is null)
                {
                    continue;
                }

                if (item.Type != 3)
                {
                    CollectFileItems(childNode, items);
                    continue;
                }

                items.Add(item.Item);
            }
        }

        /// <summary>
        /// PerformClick raises the button's Click handlers as if the user had clicked it.
        /// </summary>
        private void HandleUploadShortcut(object sender, EventArgs e)
        {
            removeButton.PerformClick();
        }

        private void HandleDownloadShortcut(object sender, EventArgs e)
        {
            addAllButton.PerformClick();
        }

        /// <summary>
        /// Tints the background of rows whose DeviceItem has StateChanged. Selected rows, the
        /// focused row and negative handles, which are not data rows, are skipped so their built-in
        /// highlighting stays as it is.
        /// </summary>
        private void OnRowCellCustomDraw(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            var gridView = sender as GridView;

            if (gridView.IsRowSelected(e.RowHandle))
            {
                return;
            }

            if (gridView.FocusedRowHandle == e.RowHandle)
            {
                return;
            }

            if (e.RowHandle < 0)
            {
                return;
            }

            var item = gridView.GetRow(e.RowHandle) as DeviceItem;

            if (item is null)
            {
                return;
            }

            if (item.StateChanged)
            {
                e.Appearance.BackColor = changedRowColor;
            }
        }

        private void EnableDeleteCheckedButton(object sender, EventArgs e)
        {
            closeButton.Enabled = true;
        }

        /// <summary>
        /// Reacts only when the right mouse button is among those released. Add mirrors
        /// removeButton's enabled state. Delete and download need at least one selected row in
        /// commonFilesView, so with zero selected rows both are disabled.
        /// </summary>
        private void OnFileListMouseUp(object sender, MouseEventArgs e)
        {
            if (!e.Button.HasFlag(MouseButtons.Right))
            {
                return;
            }

            addBarItem.Enabled = removeButton.Enabled;

            bool hasSelection;
            deleteBarItem.Enabled = hasSelection = commonFilesView.SelectedRowsCount > 0;
            downloadBarItem.Enabled = hasSelection;

            // The click location is converted to screen coordinates through deviceGrid before the
            // menu opens there.
            contextMenu.ShowPopup(deviceGrid.PointToScreen(e.Location));
        }
    }
}
