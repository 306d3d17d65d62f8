/*
 * Adds a context menu, keyboard shortcuts and drag-and-drop to a DevExpress TreeList whose rows
 * are ITreeDataObject records linked by ID and ParentID. InitializeCopyPaste wires every handler
 * once and captures the clipboard format name and factory functions in closures. Copy gathers the
 * selected records plus all their descendants, and Paste first removes existing records equal to
 * the pasted ones, then re-adds them under a parent chosen from the focused node. Drag-and-drop
 * changes only ParentID values and then refreshes the tree. All edits go straight to the
 * collection behind the tree's DataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Localization;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI {
    /// <summary>
    /// Класс содержит расширения функциональности TreeList для копирования и вставки данных
    /// </summary>
    public static partial class TreeListCopyPasteHelper<T> where T : ITreeDataObject, new() {
        #region Private

        private static readonly Type _treeNodeType = typeof(TreeListNode);

        #endregion

        #region Public

        /// <summary>
        /// Инициализировать TreeList с поддержкой копирования и перенесения данных
        /// </summary>
        /// <param name="commonFields">Общие поля для локализации</param>
        /// <param name="treeList">TreeList для работы</param>
        /// <param name="barManager">основной барменеджер</param>
        /// <param name="clipboardDataFormatName">спец. имя формата данных в буфере обмена(если не задано, используется имя класса)</param>
        /// <param name="createNewObjectFunc">функция создания нового объекта(если null, то создаётся экземпляр с помощью Activator.CreateInstance)</param>
        /// <param name="createNewDirectoryFunc">функция создания нового объекта-каталога(если null, то кнопка для создания каталога отключена)</param>
        /// <param name="additionalPasteAction">Дополнительное состояние для вставки(то, что происходит после стандартного действия)</param>
        public static CopyPastePopupMenu InitializeCopyPaste(CommonFields commonFields, TreeList treeList, BarManager barManager, string clipboardDataFormatName = null, Func<T> createNewObjectFunc = null, Func<T> createNewDirectoryFunc = null, Action additionalPasteAction = null) {
            // The local functions capture the createNewObjectFunc variable itself, so the default
            // factory assigned below is the one used when the button is clicked.
            void NewObjectClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) =>
                NewObject(treeList, createNewObjectFunc());
            void NewDirectoryClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) =>
                NewObject(treeList, createNewDirectoryFunc());

            // Records of the same T from different trees share a clipboard format unless callers
            // pass distinct names.
            if (string.IsNullOrEmpty(clipboardDataFormatName))
                clipboardDataFormatName = typeof(T).Name;

            if (createNewObjectFunc == null)
                createNewObjectFunc = () => new T();

            // The last argument tells the menu whether a directory can be created, so the
            // directory button only works when a factory exists.
            CopyPastePopupMenu copyPastePopupMenu = new CopyPastePopupMenu(barManager, commonFields,
                createNewDirectoryFunc != null);

            copyPastePopupMenu.InsertButton.ItemClick += NewObjectClick;
            
            if (createNewDirectoryFunc != null)
                copyPastePopupMenu.InsertDirectoryButton.ItemClick += NewDirectoryClick;

            copyPastePopupMenu.DeleteButton.ItemClick += (sender, e) => SelectedDelete(treeList);

            copyPastePopupMenu.CutButton.ItemClick += (sender, e) => Cut(treeList, clipboardDataFormatName);
            copyPastePopupMenu.CopyButton.ItemClick += (sender, e) => Copy(treeList, clipboardDataFormatName);
            // Paste is subscribed before additionalPasteAction, so the extra action runs after the
            // pasted records are in the data source.
            copyPastePopupMenu.PasteButton.ItemClick +=
                (sender, e) => Paste(treeList, clipboardDataFormatName);
            if (additionalPasteAction != null)
                copyPastePopupMenu.PasteButton.ItemClick += (sender,e) => additionalPasteAction();

            // The menu is built once and only re-enabled per right-click in PopupMenuRequest.
            treeList.MouseUp += (sender, e) => PopupMenuRequest(sender, e, copyPastePopupMenu, treeList, clipboardDataFormatName);
            
            treeList.KeyDown += (sender, e) => OnKeyDown(sender, e, clipboardDataFormatName,createNewObjectFunc, createNewDirectoryFunc, additionalPasteAction);
            
            // Marks key characters 22 and 24 as handled so the tree list does not act on them as
            // typed input; the copy and paste work itself happens in OnKeyDown.
            treeList.KeyPress += (x, y) => y.Handled = y.KeyChar == 22 || y.KeyChar == 24;

            treeList.DragOver += DragOver;
            treeList.DragDrop += DragDrop;

            return copyPastePopupMenu;
        }

        #endregion

        #region Private

        private static void PopupMenuRequest(object sender, MouseEventArgs e, CopyPastePopupMenu copyPastePopupMenu, TreeList treeList, string clipboardDataFormatName) {
            TreeList tree = (TreeList)sender;

            // A right-click while the tree is not in its regular state, for example while editing,
            // shows no menu.
            if (e.Button != MouseButtons.Right || tree.State != TreeListState.Regular)
                return;

            // Button states are recomputed on each right-click because the clipboard and the
            // selection can change between clicks.
            copyPastePopupMenu.CopyButton.Enabled = treeList.VisibleNodesCount > 0;
            copyPastePopupMenu.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(clipboardDataFormatName);
            copyPastePopupMenu.CutButton.Enabled = copyPastePopupMenu.DeleteButton.Enabled = IsAnySelectedSupportsCutCopyPaste(tree);

            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);

            // The menu opens only over a cell, empty space or a select image, so clicks on other
            // areas such as headers do nothing.
            if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell ||
                hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty ||
                hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.SelectImage)
                copyPastePopupMenu.ShowPopup(tree.PointToScreen(e.Location));
        }

        /// <summary>
        /// True when at least one selected record is not read-only; an empty tree always gives
        /// false.
        /// </summary>
        private static bool IsAnySelectedSupportsCutCopyPaste(TreeList treeList) {
            return treeList.VisibleNodesCount > 0 && treeList.Selection.Any(x => !((T)treeList.GetDataRecordByNode(x)).IsReadOnly);
        }

        /// <summary>
        /// Keys without Ctrl handle only Insert and Delete and return early; every Ctrl combination
        /// is marked handled at the end, even unmatched ones.
        /// </summary>
        private static void OnKeyDown(object sender, KeyEventArgs e, string clipboardDataFormatName, Func<T> createNewObjectFunc, Func<T> createNewDirectoryFunc, Action additionalPasteAction) {
            //без ctrl
            if (!e.Control) {
                switch (e.KeyCode) {
                    case Keys.Insert: { NewObject((TreeList)sender, createNewObjectFunc()); e.Handled = true; } break;
                    case Keys.Delete: { SelectedDelete((TreeList)sender); e.Handled = true; } break;
                }
                return;
            }

            switch (e.KeyCode) {
                case Keys.A: {
                    SelectAll((TreeList)sender); e.Handled = true;
                } break;
                case Keys.C: {
                    Copy((TreeList)sender, clipboardDataFormatName); e.Handled = true;
                } break;
                case Keys.X: {
                    Cut((TreeList)sender, clipboardDataFormatName); e.Handled = true;
                } break;
                case Keys.V: {
                    // Ctrl+V is ignored when the clipboard holds no data in this format.
                    if (CopyPaste<T>.CheckDataFormat(clipboardDataFormatName)) {
                        Paste((TreeList)sender, clipboardDataFormatName);
                        if (additionalPasteAction != null)
                            additionalPasteAction();
                        e.Handled = true;
                    }

                    break;
                }
                // Ctrl+Insert creates a directory only when a directory factory was supplied.
                case Keys.Insert: {
                    if (createNewDirectoryFunc != null)
                        NewObject((TreeList)sender, createNewDirectoryFunc());
                    e.Handled = true;
                }
                    break;
            }

            e.Handled = true;
        }
        
        private static void SelectAll(TreeList treeList) {
            treeList.SelectAll();
        }

        /// <summary>
        /// Recursive walk over ParentID links, returning children before deeper levels. For
        /// directory A with child directory B holding C, it returns B, then C. Non-directories
        /// return an empty result.
        /// </summary>
        private static IEnumerable<T> GetAllDescendants(ICollection<T> list, T parent) {
            if (!parent.IsDirectory)
                return new T[0];

            T[] children = list.Where(x => x.ParentID == parent.ID).ToArray();

            return children.Concat(children.SelectMany(x => GetAllDescendants(list, x)));
        }

        /// <summary>
        /// Builds the clipboard payload from the selection plus every descendant found in the data
        /// source, drops read-only records, then removes duplicates. A folder and its selected
        /// child would otherwise appear twice.
        /// </summary>
        private static void Copy(TreeList treeList, string clipboardDataFormatName) {
            T[] selected = treeList.Selection
                .Select(treeList.GetDataRecordByNode)
                .OfType<T>()
                .ToArray();
            ICollection<T> dataSource = GetDataSource(treeList);

            CopyPaste<T[]>.Copy(selected
                .Concat(selected.SelectMany(x => GetAllDescendants(dataSource, x)))
                .Where(x => !x.IsReadOnly)
                .ToArray().Distinct().ToArray(), clipboardDataFormatName);
        }

        /// <summary>
        /// Copy runs before the delete, so the clipboard holds the records before they leave the
        /// data source.
        /// </summary>
        private static void Cut(TreeList treeList, string clipboardDataFormatName) {
            Copy(treeList, clipboardDataFormatName);
            SelectedDelete(treeList);
        }

        /// <summary>
        /// A missing or empty clipboard payload leaves the tree unchanged.
        /// </summary>
        private static void Paste(TreeList treeList, string clipboardDataFormatName) {
            T[] t1 = CopyPaste<T[]>.Paste(clipboardDataFormatName);
            if (t1 == null || !t1.Any())
                return;

            // Removing existing equal records first lets a paste replace them instead of
            // duplicating them.
            PasteInternal(treeList, t1);
            NewObject(treeList, t1);
        }

        /// <summary>
        /// Only records implementing IEquatable&lt;T&gt; can match, so records of other types are
        /// never removed here.
        /// </summary>
        internal static void PasteInternal(TreeList treeList, IEnumerable<T> t) {
            // The focused record is read before removal because the refresh rebuilds nodes; focus
            // is then restored by ID.
            T selectedObject = (T)treeList.GetDataRecordByNode(treeList.FocusedNode);

            ICollection<T> source = GetDataSource(treeList);

            foreach (T obj in t) {
                T[] matches = source.Where(x => x is IEquatable<T> equatable && equatable.Equals(obj)).ToArray();
                foreach (T match in matches)
                    _ = source.Remove(match);
            }

            treeList.RefreshDataSource();

            if (selectedObject != null) {
                TreeListNode selectedTreeListNode = treeList.FindNodeByKeyID(selectedObject.ID);
                treeList.FocusedNode = selectedTreeListNode;
            }
        }

        private static void NewObject(TreeList treeList,T newData) {
            NewObject(treeList, new[]{newData});
        }

        /// <summary>
        /// Target parent: a writable focused directory receives the records. Otherwise they go
        /// beside the focused node when its parent is writable, and otherwise to the tree's
        /// RootValue.
        /// </summary>
        private static void NewObject(TreeList treeList, T[] newData) {
            if (newData == null || newData.Length == 0)
                return;

            ICollection<T> dataSource = GetDataSource(treeList);

            Guid parentId;
            
            if (treeList.FocusedNode != null) {
                //новый объект добавляется либо тоже в эту директорию, либо в её родителя
                T lastDataRecord = (T)treeList.GetDataRecordByNode(treeList.FocusedNode);
                if (lastDataRecord.IsDirectory && !lastDataRecord.IsReadOnly)
                    parentId = lastDataRecord.ID;
                else if (treeList.FocusedNode.ParentNode != null &&
                         !GetDataRecord(treeList, treeList.FocusedNode.ParentNode).IsReadOnly)
                    parentId = lastDataRecord.ParentID;
                else
                    parentId = (Guid)treeList.RootValue;
            }
            else
                parentId = (Guid)treeList.RootValue;

            // BeginUpdate and EndUpdate keep the tree from redrawing for each added record.
            treeList.BeginUpdate();

            // A record keeps its ParentID only if that ID belongs to another record in the same
            // batch, so a pasted folder keeps its children. Records whose parent is outside the
            // batch are reattached to parentId.
            for (int i = 0; i < newData.Length; ++i) {
                T obj = newData[i];

                if (!newData.Any(x => x.ID == obj.ParentID))
                    obj.ParentID = parentId;

                dataSource.Add(obj);
            }

            treeList.EndUpdate();

            // The first record of the batch is focused and expanded so the inserted folder shows
            // its contents.
            TreeListNode lastAddedTreeListNode = treeList.FindNodeByKeyID(newData.First().ID);

            if (lastAddedTreeListNode != null) {
                treeList.SetFocusedNode(lastAddedTreeListNode);
                treeList.FocusedNode.Expanded = true;
            }
        }

        /// <summary>
        /// Returns true when the node's record or any record below it is read-only, checking
        /// children recursively.
        /// </summary>
        private static bool IsDisableDelete(TreeListNode node) {
            T data = (T)node.TreeList.GetDataRecordByNode(node);
            if (data.IsReadOnly)
                return true;

            // ReSharper disable once LoopCanBeConvertedToQuery
            if (node.HasChildren) {
                foreach (TreeListNode child in node.Nodes) {
                    if (IsDisableDelete(child))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Unwraps a BindingSource when present; any DataSource that is not an ICollection&lt;T&gt;
        /// causes an ArgumentNullException.
        /// </summary>
        private static ICollection<T> GetDataSource(TreeList treeList) {
            ICollection<T> result;
            if (!(treeList.DataSource is BindingSource dataSource))
                result = treeList.DataSource as ICollection<T>;
            else
                result = dataSource.DataSource as ICollection<T>;

            if (result == null)
                throw new ArgumentNullException(ResourceStrings.DecryptString("", 57881), ResourceStrings.DecryptString("", 63048));

            return result;
        }

        private static void DragOver(object sender, DragEventArgs e) {
            TreeList treeList = (TreeList)sender;

            TreeListNode destNode = DragGetDestNode(treeList, e.KeyState);
            T destObject = GetDataRecord(treeList, destNode);

            // Starts from no effect, so a drop is refused unless the checks below allow it.
            e.Effect = DragDropEffects.None;

            // Over a node, only a writable directory is a valid target. Over empty space, destNode
            // is null and the drop is allowed, which places records at the root.
            if (destNode != null && (destObject == null || !destObject.IsDirectory || destObject.IsReadOnly))
                return;
            // Only data carrying a TreeListNode is accepted, so drags from outside the tree are
            // refused.
            if (e.Data.GetDataPresent(_treeNodeType))
                e.Effect = DragDropEffects.Move;
        }

        private static void DragDrop(object sender, DragEventArgs e) {
            TreeList tree = (TreeList)sender;
            
            if (e.Effect == DragDropEffects.Move){
                TreeListNode destNode = DragGetDestNode(tree, e.KeyState);

                Guid newParentId;
                // Chooses the new parent with the same rules NewObject uses for insertion.
                if (destNode != null) {
                    T destObject = (T)tree.GetDataRecordByNode(destNode);

                    if (destObject.IsDirectory && !destObject.IsReadOnly)
                        newParentId = destObject.ID;
                    else if (destNode.ParentNode != null &&
                             !GetDataRecord(tree, destNode.ParentNode).IsReadOnly) {
                        newParentId = destObject.ParentID;
                    } else {
                        newParentId = (Guid) tree.RootValue;
                    }
                }
                else {
                    newParentId = (Guid) tree.RootValue;
                }
                
                // The destination node is skipped so a directory is never made its own parent;
                // read-only records keep their parent.
                foreach (TreeListNode node in tree.Selection.Where(x => x != destNode)) {
                    ITreeDataObject element = (ITreeDataObject) tree.GetDataRecordByNode(node);
                    if (!element.IsReadOnly)
                        element.ParentID = newParentId;
                }

                // Only ParentID values change, so a refresh is enough to rebuild the hierarchy.
                tree.RefreshDataSource();

                if (tree.FocusedNode != null) {
                    tree.MakeNodeVisible(tree.FocusedNode);
                }
                
                e.Effect = DragDropEffects.None;
            }
        }

        private static T GetDataRecord(TreeList treeList, TreeListNode node) {
            return (T)treeList.GetDataRecordByNode(node);
        }
        
        
        /// <summary>
        /// Finds the node under the current mouse position rather than using drag coordinates.
        /// </summary>
        static TreeListNode DragGetDestNode(TreeList tree, int keyState) {
            TreeListHitInfo hi = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));

            if (hi.Node == null)
                return null;

            // Bit 4 of DragEventArgs.KeyState is the Shift key; holding it targets the hovered
            // node's parent, which is null for a top-level node and so means the root.
            if ((keyState & 4) >= 1)
                return hi.Node.ParentNode;

            return hi.Node;
        }

        #endregion
    }
}
