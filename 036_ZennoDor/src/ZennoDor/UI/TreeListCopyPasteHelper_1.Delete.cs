using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI {
    public static partial class TreeListCopyPasteHelper<T> where T : ITreeDataObject, new() {
        /// <summary>
        /// Deletes the selected nodes (Delete key, cut, the menu's delete): a node that is read-only, or holds a read-only node,
        /// stays unless Ctrl is held.
        /// </summary>
        private static void SelectedDelete(TreeList treeList) {
            treeList.BeginUpdate();
            TreeListNode[] selection = treeList.Selection.ToArray();
            treeList.Selection.Clear();
            bool removeAll = Control.ModifierKeys == Keys.Control;
            foreach (TreeListNode node in selection) {
                if (!removeAll && IsReadOnlyBranch(node))
                    continue;
                treeList.SelectNode(node);
            }
            treeList.DeleteSelectedNodes();
            treeList.EndUpdate();
        }

        private static bool IsReadOnlyBranch(TreeListNode node) {
            if (((T)node.TreeList.GetDataRecordByNode(node)).IsReadOnly)
                return true;
            foreach (TreeListNode child in node.Nodes)
                if (IsReadOnlyBranch(child))
                    return true;
            return false;
        }
    }
}
