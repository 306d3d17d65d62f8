/*
 * Builds static lookup tables for the parameters property sheet and supplies helpers for its
 * parameter tree. A static constructor fills two string arrays from resource lookups and sets the
 * separator characters. The instance helpers compare a node's group with the sheet's selected
 * group name, test whether a node is the parent of the focused node, and compute a sort key that
 * keeps child nodes next to their parent.
 */
using ZennoDor.Modules.DeviceDataHandler;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl
    {

        /// <summary>
        /// Runs once, before the first use of the class, so the arrays below are ready before any
        /// instance reads them.
        /// </summary>
        static DeviceDataHandlerGrpComOptPrmsPropsSheet()
        {
            // Holds 47 entries, each fetched from ResourceStrings by a numeric key. The order of
            // the entries is the order of the array's indices.
            formats =
                new string[]
                {
                    global::ResourceStrings.DecryptString("", 57693),
                    global::ResourceStrings.DecryptString("", 63219),
                    global::ResourceStrings.DecryptString("", 61113),
                    global::ResourceStrings.DecryptString("", 59628),
                    global::ResourceStrings.DecryptString("", 58762),
                    global::ResourceStrings.DecryptString("", 58906),
                    global::ResourceStrings.DecryptString("", 60372),
                    global::ResourceStrings.DecryptString("", 57595),
                    global::ResourceStrings.DecryptString("", 57345),
                    global::ResourceStrings.DecryptString("", 58524),
                    global::ResourceStrings.DecryptString("", 60092),
                    global::ResourceStrings.DecryptString("", 59469),
                    global::ResourceStrings.DecryptString("", 63579),
                    global::ResourceStrings.DecryptString("", 60732),
                    global::ResourceStrings.DecryptString("", 63172),
                    global::ResourceStrings.DecryptString("", 62299),
                    global::ResourceStrings.DecryptString("", 57436),
                    global::ResourceStrings.DecryptString("", 59799),
                    global::ResourceStrings.DecryptString("", 59433),
                    global::ResourceStrings.DecryptString("", 62306),
                    global::ResourceStrings.DecryptString("", 59137),
                    global::ResourceStrings.DecryptString("", 59043),
                    global::ResourceStrings.DecryptString("", 62387),
                    global::ResourceStrings.DecryptString("", 60992),
                    global::ResourceStrings.DecryptString("", 59152),
                    global::ResourceStrings.DecryptString("", 62790),
                    global::ResourceStrings.DecryptString("", 61114),
                    global::ResourceStrings.DecryptString("", 63630),
                    global::ResourceStrings.DecryptString("", 57580),
                    global::ResourceStrings.DecryptString("", 60233),
                    global::ResourceStrings.DecryptString("", 58804),
                    global::ResourceStrings.DecryptString("", 61663),
                    global::ResourceStrings.DecryptString("", 59521),
                    global::ResourceStrings.DecryptString("", 61980),
                    global::ResourceStrings.DecryptString("", 57437),
                    global::ResourceStrings.DecryptString("", 60670),
                    global::ResourceStrings.DecryptString("", 58904),
                    global::ResourceStrings.DecryptString("", 63711),
                    global::ResourceStrings.DecryptString("", 57652),
                    global::ResourceStrings.DecryptString("", 59444),
                    global::ResourceStrings.DecryptString("", 62818),
                    global::ResourceStrings.DecryptString("", 60786),
                    global::ResourceStrings.DecryptString("", 63327),
                    global::ResourceStrings.DecryptString("", 63497),
                    global::ResourceStrings.DecryptString("", 58534),
                    global::ResourceStrings.DecryptString("", 59051),
                    global::ResourceStrings.DecryptString("", 62403)
                };

            // Holds 19 entries. Every key used here also appears in formats, but in a different
            // order, so an index into one array does not match the same index in the other.
            FormatNames =
                new string[]
                {
                    global::ResourceStrings.DecryptString("", 57693),
                    global::ResourceStrings.DecryptString("", 59433),
                    global::ResourceStrings.DecryptString("", 59799),
                    global::ResourceStrings.DecryptString("", 59043),
                    global::ResourceStrings.DecryptString("", 57436),
                    global::ResourceStrings.DecryptString("", 62306),
                    global::ResourceStrings.DecryptString("", 59137),
                    global::ResourceStrings.DecryptString("", 59152),
                    global::ResourceStrings.DecryptString("", 61114),
                    global::ResourceStrings.DecryptString("", 62790),
                    global::ResourceStrings.DecryptString("", 58804),
                    global::ResourceStrings.DecryptString("", 61663),
                    global::ResourceStrings.DecryptString("", 59521),
                    global::ResourceStrings.DecryptString("", 61980),
                    global::ResourceStrings.DecryptString("", 57437),
                    global::ResourceStrings.DecryptString("", 57580),
                    global::ResourceStrings.DecryptString("", 60233),
                    global::ResourceStrings.DecryptString("", 62387),
                    global::ResourceStrings.DecryptString("", 60992)
                };

            // Only space and tab are treated as separators.
            SeparatorChars = new char[] { ' ', '\t' };
        }

        #region Методы

        private bool IsSelectedGroup(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Every node's Tag must hold a DeviceParametersGroup. Any other type throws on the
            // cast, and a null Tag throws when name is read. The result is true when the group's
            // name equals the groupName field.
            return (((DeviceParametersGroup)node.Tag).name == groupName);
        }
        private bool IsFocusedNodeParent(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            // Compares node references. A node is the match only if it is the focused node's
            // direct parent. A focused root node has a null ParentNode, so the result is then
            // false for any non-null node. The tree needs a focused node, because ParentNode is
            // read from it.
            return node == parametersTree.FocusedNode.ParentNode;
        }

        private int GetNodeSortKey(DevExpress.XtraTreeList.Nodes.TreeListNode x)
        {
            // A root node's key is 1000 times its index among the roots. A child's key is 1000
            // times its parent's index plus its own index among its siblings. For example, the
            // root at index 2 gets 2000 and its child at index 5 gets 2005, which sorts before the
            // next root at 3000. This order holds while a parent has fewer than 1000 children. For
            // deeper nodes, only the direct parent's index is used.
            return x.ParentNode == null ? 1000 * parametersTree.GetNodeIndex(x) : 1000 * parametersTree.GetNodeIndex(x.ParentNode) + parametersTree.GetNodeIndex(x);
        }

        #endregion

    }
}
