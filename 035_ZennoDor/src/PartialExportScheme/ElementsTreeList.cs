/*
 * Wraps a checkbox tree of ElementTreeViewNode records and turns clicks into a three-state
 * selection. A click first passes through FlipCheckState and UpdateChildItemsCheckState to pick
 * the node's new state. TreeListAfterCheckNode then pushes it down to descendants and rebuilds
 * every ancestor as Checked or Indeterminate. Each change ends by raising CheckedItemsChanged. Any
 * node that is not Unchecked counts as selected, and GetCheckedElements turns those records into
 * their CheckedValue Guids. The ElementType property decides which ID columns are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.PartialExportScheme
{
    public partial class ElementsTreeList : UserControl
    {
        /// <summary>
        /// Format for the name column's footer: {0} is the count of nodes that are not Unchecked
        /// and {1} is the total node count.
        /// </summary>
        [TranslatableAttribute]
        public string str_FooterSelected = "Selected {0} of {1}";

        /// <summary>
        /// Shared by every custom image draw; its color matrix is reset to the node's hue just
        /// before each tinted DrawImage.
        /// </summary>
        private readonly ImageAttributes imageAttributes = new ImageAttributes();
        private ElementType elementType;

        private IList<ElementTreeViewNode> dataSource;

        public ElementsTreeList()
        {
            this.InitializeComponent();
            ResourceLocaliser.Localise(this, null);
            // Must follow InitializeComponent, because the setter changes the visibility of the
            // columns created there.
            ElementType = ElementType.Devices;
        }

        public event EventHandler CheckedItemsChanged;

        /// <summary>
        /// Setting this immediately switches the visible ID columns through
        /// UpdateColumnsVisibility.
        /// </summary>
        [DefaultValue(ElementType.Devices)]
        public ElementType ElementType
        {
            get { return elementType; }
            set
            {
                elementType = value;
                UpdateColumnsVisibility();
            }
        }

        [DefaultValue(null)]
        public IList<ElementTreeViewNode> DataSource
        {
            get { return dataSource; }
            set
            {
                // The same list is kept here and bound to the tree, so the tree shows its items
                // without copying them.
                dataSource = value;
                treeList.DataSource = dataSource;
            }
        }

        [DefaultValue(null)]
        public ImageCollection SelectImageList
        {
            get { return (ImageCollection)treeList.SelectImageList; }
            set { treeList.SelectImageList = value; }
        }

        /// <summary>
        /// Counts Indeterminate nodes as well as Checked ones, exactly like the footer.
        /// </summary>
        public int CheckedItemsCount => this.EnumerateCheckedNodes().Count<TreeListNode>();

        public void ExpandRootNodes()
        {
            foreach (var treeListNode in ((IEnumerable<TreeListNode>)this.treeList.Nodes).Where<TreeListNode>((TreeListNode n) => n.ParentNode == null))
            {
                treeListNode.Expand();
            }
        }

        /// <summary>
        /// Returns one Guid per node that is not Unchecked, read from the node's data record.
        /// </summary>
        public Guid[] GetCheckedElements()
        {
            return this.GetCheckedNodes().Select<ElementTreeViewNode, Guid>((ElementTreeViewNode n) => n.CheckedValue).ToArray<Guid>();
        }

        private IEnumerable<ElementTreeViewNode> GetCheckedNodes()
        {
            using (IEnumerator<TreeListNode> enumerator = this.EnumerateCheckedNodes().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    yield return (ElementTreeViewNode)this.treeList.GetDataRecordByNode(enumerator.Current);
                }
                yield break;
            }
        }

        /// <summary>
        /// Indeterminate nodes count as checked, so a partly checked group is included in the count
        /// and in the returned PelriMex.
        /// </summary>
        private IEnumerable<TreeListNode> EnumerateCheckedNodes()
        {
            return from n in this.treeList.GetNodeList()
                   where n.CheckState != CheckState.Unchecked
                   select n;
        }

        /// <summary>
        /// Sets only the root nodes and leaves their children untouched: a root with children
        /// becomes Indeterminate, and a childless root becomes Checked.
        /// </summary>
        public void CheckRoots()
        {
            foreach (TreeListNode n in this.treeList.Nodes)
            {
                n.CheckState = UpdateChildItemsCheckState(n, CheckState.Indeterminate);
            }
            Refresh();
            OnCheckedItemsChanged();
        }

        /// <summary>
        /// Relies on the tree's own CheckAll for each root and its subtree; no before-check or
        /// after-check handlers of this control are called on this path.
        /// </summary>
        public void CheckAll()
        {
            foreach (TreeListNode treeListNode in this.treeList.Nodes)
            {
                treeListNode.CheckAll();
            }
            Refresh();
            OnCheckedItemsChanged();
        }

        /// <summary>
        /// For Devices the name, server ID and GUID columns are shown; for any other type only the
        /// name and the device server ID columns are shown.
        /// </summary>
        private void UpdateColumnsVisibility()
        {
            cName.Visible = true;
            bool flag = elementType == ElementType.Devices;
            cServerId.Visible = flag;
            cPersistentId.Visible = flag;
            cServerDeviceId.Visible = !flag;
        }

        /// <summary>
        /// Worked cycle: an unchecked group goes to Indeterminate, an indeterminate node goes to
        /// Checked, and a checked node goes to Unchecked. An unchecked leaf skips Indeterminate and
        /// becomes Checked, and a checked root becomes Indeterminate (or Checked if it is a leaf)
        /// instead of Unchecked.
        /// </summary>
        private void TreeListCheckChange(object sender, CheckNodeEventArgs e)
        {
            e.State = UpdateChildItemsCheckState(e.Node, FlipCheckState(e.PrevState));
        }

        /// <summary>
        /// Runs after the new state from TreeListCheckChange is applied.
        /// </summary>
        private void TreeListAfterCheckNode(object sender, NodeEventArgs e)
        {
            if (e.Node.HasChildren)
            {
                TreeListNodeChange(e.Node);
            }
            TreeListNode parentNode = e.Node.ParentNode;
            // Ancestors are never set to Unchecked: each one becomes Checked only when all of its
            // direct children are Checked, and Indeterminate otherwise, walking up to the root.
            while (parentNode != null)
            {
                parentNode.CheckState = (IsAllTreeListChildCheckState(parentNode, CheckState.Checked) ? CheckState.Checked : CheckState.Indeterminate);
                parentNode = parentNode.ParentNode;
            }
            Refresh();
            treeList.Refresh();
            OnCheckedItemsChanged();
        }

        /// <summary>
        /// Group nodes, and records that are not ElementTreeViewNode, keep the default image
        /// drawing; Node and Branch types are painted here.
        /// </summary>
        private void EventList_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            if (!(((TreeList)sender).GetDataRecordByNode(e.Node) is ElementTreeViewNode elementTreeViewNode) || elementTreeViewNode.Type == GroupNodeType.Group)
            {
                return;
            }
            // Marked handled before the image-list check, so with no SelectImageList nothing is
            // drawn for these nodes at all.
            e.Handled = true;
            ImageCollection imageCollection = this.SelectImageList;
            if (imageCollection == null)
            {
                return;
            }
            Image image = (e.SelectImageIndex >= 0) ? imageCollection.Images[e.SelectImageIndex] : null;
            switch (elementTreeViewNode.Type)
            {
                case GroupNodeType.Node:
                    {
                        Bitmap bitmap = Images.tree_primary;
                        lock (bitmap)
                        {
                            e.Graphics.DrawImage(bitmap, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel);
                        }
                        if (image == null)
                        {
                            return;
                        }
                        lock (image)
                        {
                            this.imageAttributes.SetColorMatrix(ImageHelper.GetHueColorMatrix(elementTreeViewNode.Hue));
                            // The overlay sits inside the 16x16 base image; for a location of (10,
                            // 20) the casts truncate 11.5 and 22.5 to give a 13x13 box at (11,
                            // 22).
                            e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 1.5f), (int)(e.SelectImageLocation.Y + 2.5f), 13, 13), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                        return;
                    }
                case GroupNodeType.Branch:
                    if (image == null)
                    {
                        return;
                    }
                    lock (image)
                    {
                        imageAttributes.SetColorMatrix(ImageHelper.GetHueColorMatrix(elementTreeViewNode.Hue));
                        e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                    return;
            }
        }

        /// <summary>
        /// Orders nodes by Type first, negating that result for descending order. Ties fall back to
        /// the comparer registered for the column's field, whose result is used as returned.
        /// </summary>
        private void TreeList_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeViewNode elementTreeViewNode = (ElementTreeViewNode)treeList.GetDataRecordByNode(e.Node1);
            ElementTreeViewNode elementTreeViewNode2 = (ElementTreeViewNode)treeList.GetDataRecordByNode(e.Node2);
            e.Result = elementTreeViewNode.Type.CompareTo(elementTreeViewNode2.Type);
            if (e.SortOrder == SortOrder.Descending)
            {
                e.Result = -e.Result;
            }
            if (e.Result == 0)
            {
                // The dictionary indexer throws KeyNotFoundException when a sorted column's
                // FieldName has no comparer entry.
                ElementTreeViewNode.NodeComparer nodeComparer = ElementTreeViewNode.CompareNodes[e.Column.FieldName];
                e.Result = nodeComparer(elementTreeViewNode, elementTreeViewNode2);
            }
        }

        /// <summary>
        /// Fills only the custom summary of the name column; for example, 3 selected nodes out of
        /// 10 give the text Selected 3 of 10.
        /// </summary>
        private void TreeList_CustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            if (e.Column != cName || e.ItemType != SummaryItemType.Custom)
            {
                return;
            }
            int count = this.EnumerateCheckedNodes().Count<TreeListNode>();
            int count2 = this.treeList.AllNodesCount;
            e.Text = string.Format(str_FooterSelected, count, count2);
        }

        /// <summary>
        /// Adjusts a proposed state: a root may not become Unchecked, so it is moved to
        /// Indeterminate, and a node without children cannot be Indeterminate, so it is moved to
        /// Checked.
        /// </summary>
        private static CheckState UpdateChildItemsCheckState(TreeListNode n, CheckState checkState)
        {
            var result = checkState;
            if (n.ParentNode == null)
            {
                if (result == CheckState.Unchecked)
                    result = FlipCheckState(result);
            }

            if (result == CheckState.Indeterminate)
            {
                if (!n.HasChildren)
                    result = CheckState.Checked;
            }

            return result;
        }

        /// <summary>
        /// Defines the click order Unchecked to Indeterminate to Checked to Unchecked; any other
        /// enum value throws.
        /// </summary>
        private static CheckState FlipCheckState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Unchecked:
                    return CheckState.Indeterminate;
                case CheckState.Checked:
                    return CheckState.Unchecked;
                case CheckState.Indeterminate:
                    return CheckState.Checked;
            }
            throw new ArgumentOutOfRangeException(nameof(state));
        }

        /// <summary>
        /// Copies the node's Checked value onto every descendant, recursing depth-first; each child
        /// then holds the plain Checked value, not the Indeterminate state.
        /// </summary>
        private static void TreeListNodeChange(TreeListNode n)
        {
            if (n == null)
            {
                return;
            }
            foreach (TreeListNode treeListNode in EnumerateChildNodes(n))
            {
                treeListNode.Checked = n.Checked;
                if (treeListNode.HasChildren)
                {
                    TreeListNodeChange(treeListNode);
                }
            }
        }

        /// <summary>
        /// Yields only direct children, and yields nothing for a null node or a node without
        /// children.
        /// </summary>
        private static IEnumerable<TreeListNode> EnumerateChildNodes(TreeListNode node)
        {
            if (node == null || !node.HasChildren)
                yield break;
            // Walks siblings from FirstNode and stops when NextNode is null or belongs to a
            // different parent.
            TreeListNode child = node.FirstNode;
            do
            {
                yield return child;
                child = child.NextNode;
            }
            while (child != null && child.ParentNode == node);
        }

        /// <summary>
        /// Called only on parents of a changed node, so the set of children is never empty, where
        /// All would return true.
        /// </summary>
        private static bool IsAllTreeListChildCheckState(TreeListNode n, CheckState checkState)
        {
            return EnumerateChildNodes(n).All((TreeListNode m) => m.CheckState == checkState);
        }

        protected virtual void OnCheckedItemsChanged()
        {
            // Reads the handler into a local first, so an unsubscribe between the null check and
            // the call cannot leave a null to invoke.
            EventHandler checkedItemsChangedHandler = this.CheckedItemsChanged;
            if (checkedItemsChangedHandler == null)
            {
                return;
            }
            checkedItemsChangedHandler(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
