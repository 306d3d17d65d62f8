/*
 * Adds clipboard, keyboard, context-menu and drag-and-drop editing to a DevExpress TreeList whose
 * data source is an ICollection<T> of records linked by ID and ParentID. InitContextMenu is the
 * only entry point: it subscribes handlers to the tree's mouse, key and drag events. After that,
 * every operation edits the shared collection returned by GetDataObjects and then refreshes the
 * tree. Copy stores the selected records and their descendants through CopyPaste under a
 * caller-chosen format string, and PasteXml reads them back, removes equal existing records and
 * re-parents the batch under a target chosen from the focused node. Read-only records are never
 * copied, moved by drag, or chosen as a paste or drop parent, and they are kept on delete unless
 * Ctrl is held.
 */
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    /// <summary>
    /// Хелпер копипаста для DevExpress.XtraTreeList.TreeList
    /// </summary>
    public static class TreeListCopyPasteHelper<T>
        where T : ITreeDataObject, new()
    {
        /// <summary>
        /// Drag data is accepted only when it carries an object of this type, which is how DragOver
        /// recognises the tree's own node drags.
        /// </summary>
        private static readonly Type DragNodesFormat = typeof(TreeListNode);

        /// <summary>
        /// Проверить есть ли среди выбранных узлов доступные для изменения
        /// </summary>
        private static bool CanPaste(TreeList treeList)
        {
            // With no visible nodes the Delete and Cut items stay disabled, whatever the selection
            // holds.
            if (treeList.VisibleNodesCount <= 0)
                return false;

            // Returns true as soon as one selected record is writable. For example, selecting one
            // read-only and one writable record enables Delete and Cut, and DeleteNodes then skips
            // the read-only one unless Ctrl is held.
            return treeList.Selection.Any(x => !((T)treeList.GetDataRecordByNode(x)).IsReadOnly);
        }

        /// <summary>
        /// Добавить к ContextMenu TreeList'а возможность работы с буфером обмена (копипаст записей)
        /// </summary>
        /// <param name="treeList">TreeList к которому нужно добавить возможность работы с буфером обмена</param>
        /// <param name="createFunc">Функиция создания новой записи</param>
        /// <param name="createSubNodeFunc">Функиция создания подузла у текущей записи.
        /// <para/>Функция отличается от обычной CreateFunc тем что позволяет создавать как элемент коллекции</param>
        /// <param name="uniqueString">Строка используемая для формата данных в буфере обмена.
        /// <para/>Если TreeList используется для копирования в разные редакторы то данный параметр нужно сделать уникальным.</param>
        /// <param name="afterPaste">Действие, выполняемое после вставки из буфера обмена</param>
        public static void InitContextMenu(TreeList treeList, Func<T> createFunc, Func<T> createSubNodeFunc, string uniqueString, Action afterPaste)
        {
            //Добавляем копипаст элементы
            var popupMenu = new CopyPastePopupMenu();

            // The factory is called on every click, so each click pastes a freshly created record
            // under the parent that Paste chooses.
            popupMenu.AddButton.ItemClick += (s, e) => Paste(treeList, createFunc());
            popupMenu.AddSubNodeButton.ItemClick += (s, e) => Paste(treeList, createSubNodeFunc());
            popupMenu.DeleteButton.ItemClick += (s, e) => DeleteNodes(treeList);
            popupMenu.CopyButton.ItemClick += (s, e) => Copy(treeList, uniqueString);
            popupMenu.CutButton.ItemClick += (s, e) => Cut(treeList, uniqueString);
            popupMenu.PasteButton.ItemClick += (s, e) => PasteXml(treeList, uniqueString);
            // Subscribed after PasteXml, so afterPaste runs once the pasted records are in the
            // collection; the Paste button is enabled only when the clipboard format check passes.
            if (afterPaste != null)
                popupMenu.PasteButton.ItemClick += (s, e) => afterPaste();

            //работаем по CopyPastePopupMenu
            treeList.MouseUp += (e, f) =>
            {
                var list = (TreeList)e;
                // Right clicks that end an edit, a drag or any other non-regular state are
                // ignored.
                if (list.State != TreeListState.Regular)
                    return;

                if (f.Button != MouseButtons.Right)
                    return;

                popupMenu.CopyButton.Enabled = treeList.VisibleNodesCount > 0;

                var info = list.CalcHitInfo(f.Location);

                // Enablement is recomputed on each right click from the current clipboard and
                // selection, before the hit test decides whether the menu appears.
                popupMenu.PasteButton.Enabled = CopyPaste<T>.CheckDataFormat(uniqueString);
                popupMenu.DeleteButton.Enabled = popupMenu.CutButton.Enabled = CanPaste(list);

                // The menu opens only over empty space, an expand button or a cell; any other hit
                // area leaves it closed.
                switch (info.HitInfoType)
                {
                    case HitInfoType.Empty:
                    case HitInfoType.Button:
                    case HitInfoType.Cell:
                        popupMenu.ShowPopup(((TreeList)e).PointToScreen(f.Location));
                        break;
                    default:
                        return;
                }
            };

            //Переопределяем функционал по умолчанию для горячих клавиш
            treeList.KeyDown += (e, f) => KeyDown((TreeList)e, f, uniqueString, createFunc, createSubNodeFunc, afterPaste);
            // KeyPress is handled separately because setting Handled in KeyDown does not stop the
            // character event that Ctrl+V and Ctrl+X still produce.
            treeList.KeyPress += KeyPress;

            // Only drag targeting and dropping are replaced; starting a drag is left to the tree.
            treeList.DragOver += DragOver;
            treeList.DragDrop += DragDrop;
        }

        /// <summary>
        /// Переопределяем функционал TreeList по умолчанию
        /// </summary>
        private static void KeyDown(TreeList treeList, KeyEventArgs e, string uniqueString, Func<T> createFunc, Func<T> createSubNodeFunc, Action afterPaste)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    // Ctrl+Insert adds a record only when a sub-node factory was supplied; without
                    // one the key does nothing but is still marked handled below.
                    case Keys.Insert:
                        if (createSubNodeFunc != null)
                        {
                            Paste(treeList, createSubNodeFunc());
                            e.Handled = true;
                        }
                        break;

                    case Keys.C:
                        Copy(treeList, uniqueString);
                        break;
                    case Keys.X:
                        Cut(treeList, uniqueString);
                        break;
                    case Keys.V:
                        // The clipboard format is checked first, so afterPaste runs only when a
                        // paste was attempted.
                        if (CopyPaste<T>.CheckDataFormat(uniqueString))
                        {
                            PasteXml(treeList, uniqueString);
                            if (afterPaste != null)
                                afterPaste.Invoke();
                        }
                        break;

                    case Keys.A:
                        SelectAll(treeList);
                        break;
                }

                // Every Ctrl combination is marked handled, including ones not listed here, which
                // suppresses the tree's own Ctrl shortcuts.
                e.Handled = true;
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        // Plain Insert always calls createFunc, so this path needs a non-null
                        // factory.
                        Paste(treeList, createFunc());
                        e.Handled = true;
                        break;
                    case Keys.Delete:
                        DeleteNodes(treeList);
                        e.Handled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Сбрасываем функционал TreeList по умолчанию, если используется копипаст CtrlX CtrlV
        /// </summary>
        private static void KeyPress(object sender, KeyPressEventArgs e)
        {
            // Suppresses only the control characters for the Ctrl+V and Ctrl+X combinations named
            // in the summary; all other characters still reach the tree.
            e.Handled = (e.KeyChar == ((char)22)) || (e.KeyChar == ((char)24));
        }

        private static void SelectAll(TreeList treeList)
        {
            treeList.SelectAll();
        }

        /// <summary>
        /// Копируем выделенную запись/записи
        /// </summary>
        private static void Copy(TreeList treeList, string uniqueString)
        {
            // OfType<T> drops any node whose record is not a T.
            var selectedObjects = treeList.Selection.Select(treeList.GetDataRecordByNode).OfType<T>().ToArray();
            var all = GetDataObjects(treeList);
            // Descendants are looked up through ParentID in the full collection, so unselected
            // children of a selected folder are copied too.
            T[] selectedWithAllChilds = selectedObjects
                .Concat(selectedObjects.SelectMany(old => ExtractAllChilds(all, old))).ToArray();

            // Distinct removes records listed twice when both a folder and its child were
            // selected. Read-only records are filtered out only after descendants are gathered, so
            // writable children of a read-only folder are still copied.
            CopyPaste<T[]>.Copy(selectedWithAllChilds
                .Where(x => !x.IsReadOnly).Distinct().ToArray(), uniqueString);
        }

        /// <summary>
        /// Рекурсивная функция, вырезает всех детей переданного элемента из переданной коллекции
        /// </summary>
        private static IEnumerable<T> ExtractAllChilds(ICollection<T> all, T obj)
        {
            // Only directories are searched for children, so a plain record ends the recursion.
            if (!obj.IsDirectory)
                return new T[0];

            T[] childs = all.Where(x => x.ParentID == obj.ID).ToArray();
            // Each level is listed before the levels below it. For example, folder A with children
            // B and C, where B holds D, yields B, C, D.
            return childs.Concat(childs.SelectMany(x => ExtractAllChilds(all, x)));
        }

        /// <summary>
        /// Вырезаем выделенные записи
        /// </summary>
        private static void Cut(TreeList treeList, string uniqueString)
        {
            // Copy runs before deletion so the clipboard already holds the records. When Cut comes
            // from Ctrl+X the Ctrl key is down, so DeleteNodes also removes nodes whose subtrees
            // hold read-only records.
            Copy(treeList, uniqueString);
            DeleteNodes(treeList);
        }

        private static void PasteXml(TreeList treeList, string uniqueString)
        {
            // A null or empty result means there was nothing usable on the clipboard.
            var obj = CopyPaste<T[]>.Paste(uniqueString);
            if (obj == null || obj.Any() == false)
                return;

            // Existing records equal to the incoming ones are removed first, so pasting the same
            // records again replaces them instead of adding them twice.
            AddItemsToTree(treeList, obj);
            Paste(treeList, obj);
        }

        /// <summary>
        /// Удалить из общего списка объекты, равные переданным
        /// </summary>
        internal static void AddItemsToTree(TreeList treeList, IEnumerable<T> objects)
        {
            // The focused record is captured before the collection changes so focus can be
            // restored by ID after the refresh.
            T focusedObj = (T)treeList.GetDataRecordByNode(treeList.FocusedNode);

            var all = GetDataObjects(treeList);
            foreach (T o in objects)
            {
                //Удаляем те же объекты из общего списка
                T[] equalObjects = all.Where(x => x is IEquatable<T> equatable && equatable.Equals(o)).ToArray();
                foreach (T equalObject in equalObjects)
                    all.Remove(equalObject);
            }

            treeList.RefreshDataSource();

            //Возвращаем фокус на ранее выбранный объект
            if (focusedObj != null)
            {
                var node = treeList.FindNodeByKeyID(focusedObj.ID);
                treeList.FocusedNode = node;
            }
        }

        private static void Paste(TreeList treeList, T obj)
        {
            // Wraps a single record so that new records and pasted batches share one parenting
            // path.
            Paste(treeList, new T[] { obj });
        }

        private static void Paste(TreeList treeList, T[] objs)
        {
            if (objs == null || objs.Length == 0)
                return;

            var allObjects = GetDataObjects(treeList);

            // Parent choice: a writable focused folder receives the records. Otherwise they become
            // siblings of the focused record if its parent node is writable, and failing that they
            // go to the tree's root value.
            Guid newParentID;
            var focused = treeList.FocusedNode;
            if (focused != null)
            {
                T focusedObject = (T)treeList.GetDataRecordByNode(treeList.FocusedNode);
                if (focusedObject.IsDirectory && !focusedObject.IsReadOnly)
                    newParentID = focusedObject.ID;
                else if (treeList.FocusedNode.ParentNode != null &&
                    !GetObject(treeList, treeList.FocusedNode.ParentNode).IsReadOnly)
                    newParentID = focusedObject.ParentID;
                else
                    newParentID = (Guid)treeList.RootValue;
            }
            else
            {
                newParentID = (Guid)treeList.RootValue;
            }

            // BeginUpdate and EndUpdate bracket the adds so the tree updates once for the whole
            // batch.
            treeList.BeginUpdate();
            // Only records whose parent lies outside the batch are moved, which keeps pasted
            // subtrees intact. For example, pasting A (parent X) and B (parent A) into folder F
            // gives A the parent F, and B keeps the parent A.
            for (int i = 0; i < objs.Length; i++)
            {
                T obj = objs[i];
                //Если родитель записи не входит во вставляемые, то запись переносится в новый родитель (так мы сохраняем иерархию записей)
                if (!objs.Any(x => x.ID == obj.ParentID))
                    obj.ParentID = newParentID;

                allObjects.Add(obj);
            }
            treeList.EndUpdate();

            //Устанавливаем фокус на объекты
            TreeListNode toFocus = treeList.FindNodeByKeyID(objs.First().ID);
            // The first record of the batch is focused and expanded, but only when its node was
            // found.
            if (toFocus != null)
            {
                treeList.SetFocusedNode(toFocus);
                treeList.FocusedNode.Expanded = true;
            }
        }

        private static void DeleteNodes(TreeList treeList)
        {
            treeList.BeginUpdate();

            //Чтобы не было проблем с обновлением списка узлов перевыбрать выбранные элеметы после удаления
            var staticSelection = treeList.Selection.ToArray();
            ((TreeListMultiSelection)treeList.Selection).Clear();
            // Holding only Ctrl, read from the live keyboard state rather than the triggering
            // event, also deletes nodes whose subtrees contain read-only records.
            bool removeObject = Control.ModifierKeys == Keys.Control;
            // The selection was copied and cleared first, and only deletable nodes are reselected,
            // so DeleteSelectedNodes removes exactly that set.
            foreach (var node in staticSelection)
            {
                if ((!removeObject) && IsRequired(node))
                    continue;

                treeList.SelectNode(node);
            }

            treeList.DeleteSelectedNodes();
            treeList.EndUpdate();
        }

        /// <summary>
        /// Проверяем параметр на Required, рекурсивно проходя все подузлы
        /// </summary>
        /// <returns>true если хотя бы один из узлов имеет флаг IsReadOnly</returns>
        private static bool IsRequired(TreeListNode node)
        {
            // A node counts as required if it or any descendant is read-only; the search returns
            // at the first read-only node it meets.
            T info = (T)node.TreeList.GetDataRecordByNode(node);
            if (info.IsReadOnly)
                return true;

            if (!node.HasChildren)
                return false;

            foreach (TreeListNode child in node.Nodes)
                if (IsRequired(child))
                    return true;

            return false;
        }

        /// <summary>
        /// Получить все объекты карты
        /// </summary>
        private static ICollection<T> GetDataObjects(TreeList treeList)
        {
            // Accepts either a BindingSource wrapping the collection or the collection itself; all
            // edits go directly into this collection.
            var bindingSource = treeList.DataSource as BindingSource;
            var data = bindingSource != null ?
                bindingSource.DataSource as ICollection<T>
                : treeList.DataSource as ICollection<T>;

            // Any other data source type makes every operation that needs the collection throw.
            if (data == null)
                throw new ArgumentNullException("dataSource", "DataSource does not support ICollection<T>");

            return data;
        }

        private static void DragOver(object sender, DragEventArgs e)
        {
            // Drops are refused by default and raised to Move only at the end.
            e.Effect = DragDropEffects.None;

            var treeList = (TreeList)sender;
            var hoveredNode = GetDragDropTargetNode(treeList, e.KeyState);
            // With no node under the cursor, meaning empty space or Shift over a top-level node,
            // the drop is allowed and DragDrop sends the records to the root.
            var dropUnderObject = GetObject(treeList, hoveredNode);

            //Если наводим на объект, в который нельзя переносить, то выходим
            if (hoveredNode != null && (dropUnderObject == null || !dropUnderObject.IsDirectory || dropUnderObject.IsReadOnly))
                return;

            //Перетаскивания Node
            if (e.Data.GetDataPresent(DragNodesFormat))
                e.Effect = DragDropEffects.Move;
        }

        private static void DragDrop(object sender, DragEventArgs e)
        {
            // Only drops that DragOver accepted as Move are processed.
            if (e.Effect != DragDropEffects.Move)
                return;

            var treeList = (TreeList)sender;
            var hoveredNode = GetDragDropTargetNode(treeList, e.KeyState);

            Guid dropID;

            // Applies the same parent rules as Paste, but to the node under the cursor.
            if (hoveredNode != null)
            {
                var hoveredObj = (T)treeList.GetDataRecordByNode(hoveredNode);
                if (hoveredObj.IsDirectory && !hoveredObj.IsReadOnly)
                    dropID = hoveredObj.ID;
                else if (hoveredNode.ParentNode != null && !GetObject(treeList, hoveredNode.ParentNode).IsReadOnly)
                    dropID = hoveredObj.ParentID;
                else
                    dropID = (Guid)treeList.RootValue;
            }
            else
            {
                dropID = (Guid)treeList.RootValue;
            }

            // The target node itself is excluded, so a selected folder dropped onto itself keeps
            // its place; read-only records keep their parent.
            foreach (var node in treeList.Selection.Where(x => x != hoveredNode))
            {
                var info = (ITreeDataObject)treeList.GetDataRecordByNode(node);
                if (!info.IsReadOnly)
                    info.ParentID = dropID;
            }

            // Only ParentID values changed, so refreshing the data source rebuilds the hierarchy.
            treeList.RefreshDataSource();

            if (treeList.FocusedNode != null)
                treeList.MakeNodeVisible(treeList.FocusedNode);

            e.Effect = DragDropEffects.None;
        }

        private static T GetObject(TreeList state, TreeListNode node)
        {
            return (T)state.GetDataRecordByNode(node);
        }

        /// <summary>
        /// Получить целевой узел перетягивания (в нужном состоянии)
        /// </summary>
        private static TreeListNode GetDragDropTargetNode(TreeList treeList, int keyState)
        {
            // Uses the current mouse position rather than the event's coordinates, converted to
            // client space for the hit test.
            var hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            // Bit 4 of keyState is the Shift flag. For example, Shift over node C inside folder B
            // targets B, and Shift over a top-level node yields null, which means the root.
            if (hitInfo.Node == null)
                return null;

            //Если зажат Shift то берется родитель узла под курсором, если нет то сам узел
            return (keyState & 4) != 0 ? hitInfo.Node.ParentNode : hitInfo.Node;
        }
    }
}
