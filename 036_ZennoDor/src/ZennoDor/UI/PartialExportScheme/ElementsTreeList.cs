/*
 * A WinForms control that wraps a DevExpress TreeList of ElementTreeViewNode records with
 * checkboxes and reports which records are checked. Assigning DataSource binds the records, and
 * assigning ElementType switches which columns are visible. A checkbox click goes first through
 * BeforeCheckNode, which picks the new state with GetNextCheckState and GetState. AfterCheckNode
 * then copies the state down to descendants, recomputes every ancestor, raises CheckedItemsChanged
 * and repaints the footer. The footer shows the checked count against the total, node images are
 * drawn tinted by each record's hue, and sorting orders by node Type first.
 */
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using System;
using DevExpress.Data.Helpers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Columns;
using System.Collections.Generic;
using GarraTix.Extenders;
using ZennoDor.UI.Properties;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using ImageCollection = DevExpress.Utils.ImageCollection;

namespace ZennoDor.UI.PartialExportScheme
{
    public class ElementsTreeList : UserControl
    {
        [DefaultValue(ElementType.Undefined)]
        public ElementType ElementType
        {
            get => elementType;
            set
            {
                elementType = value;
                // The setter only changes column visibility; it does not reload or rebind any
                // data.
                ReloadDeviceData();
            }
        }

        [DefaultValue(null)]
        public IList<ElementTreeViewNode> DataSource
        {
            get => dataSource;
            set
            {
                dataSource = value;
                // The tree list is bound to the same list reference, so assigning null empties the
                // tree.
                elementsTreeList.DataSource = dataSource;
            }
        }

        [DefaultValue(null)]
        public ImageCollection SelectImageList
        {
            // The cast requires that an ImageCollection was assigned; any other image list type
            // throws InvalidCastException here.
            get => (ImageCollection)elementsTreeList.SelectImageList;
            set => elementsTreeList.SelectImageList = value;
        }

        /// <summary>
        /// Walks every node on each call and counts both Checked and Indeterminate nodes, the same
        /// rule the footer uses.
        /// </summary>
        public int CheckedItemsCount => GetCheckedTreeListNodes().Count();

        /// <summary>
        /// The first placeholder is the checked count and the second is the total node count, e.g.
        /// "Selected: 3 of 10".
        /// </summary>
        [Translatable] public string str_FooterSelected = "Selected: {0} of {1}";
        /// <summary>
        /// One shared ImageAttributes is used for every tinted draw, and its color matrix is
        /// overwritten just before each draw.
        /// </summary>
        private readonly ImageAttributes attributes = new ImageAttributes();
        public event EventHandler CheckedItemsChanged;
        private ElementType elementType;
        private IList<ElementTreeViewNode> dataSource;

        private IContainer components;
        private TreeList elementsTreeList;
        private TreeListColumn nameColumn;
        private TreeListColumn typeColumn;
        private TreeListColumn hexColumn;
        private TreeListColumn iconColumn;
        private RepositoryItemSpinEdit repositoryItemSpinEdit;
        private RepositoryItemTextEdit repositoryItemTextEdit;

        public ElementsTreeList()
        {
            InitializeComponent();
            // These setters run after InitializeComponent because ReloadDeviceData needs the
            // columns to exist. Undefined shows the type and icon columns and hides the hex
            // column.
            DataSource = null;
            ElementType = ElementType.Undefined;
        }

        /// <summary>
        /// Expands first-order nodes.
        /// </summary>
        public void ExpandRootNodes()
        {
            // Only top-level nodes are expanded; deeper nodes keep their current expanded state.
            foreach (var node in elementsTreeList.Nodes.Where(e => e.ParentNode == null))
                node.Expand();
        }

        /// <summary>
        /// Gets list of checked element PelriMex.
        /// </summary>
        public Guid[] GetCheckedElements() => GetCheckedNodes().Select(e => e.ID).ToArray();

        /// <summary>
        /// Lazily maps each checked or indeterminate tree node back to its bound record; the cast
        /// assumes every record is an ElementTreeViewNode.
        /// </summary>
        private IEnumerable<ElementTreeViewNode> GetCheckedNodes()
        {
            foreach (var treeNode in GetCheckedTreeListNodes())
                yield return (ElementTreeViewNode)elementsTreeList.GetDataRecordByNode(treeNode);
        }

        /// <summary>
        /// Gets list of checked nodes.
        /// </summary>
        private IEnumerable<TreeListNode> GetCheckedTreeListNodes() => elementsTreeList.NodesIterator.All.Where(e => e.CheckState != CheckState.Unchecked);

        /// <summary>
        /// Checks all root nodes.
        /// </summary>
        public void CheckRoots()
        {
            foreach (TreeListNode runoff in elementsTreeList.Nodes)
            {
                // A root with children becomes Indeterminate and a childless root becomes Checked.
                // Children are not changed here, and the event is raised once after the loop.
                CheckState checkState = GetState(runoff, CheckState.Indeterminate);
                runoff.CheckState = checkState;
            }
            
            OnCheckedItemsChanged();
        }

        /// <summary>
        /// Checks all nodes.
        /// </summary>
        public void CheckAll()
        {
            // TreeListNode.CheckAll is applied to each top-level node, so every branch beneath it
            // is checked as well.
            foreach (TreeListNode t in elementsTreeList.Nodes)
                t.CheckAll();
            
            OnCheckedItemsChanged();
        }
        

        private void ReloadDeviceData()
        {
            nameColumn.Visible = true;
            var isUndefined = elementType == ElementType.Undefined;
            // The name column is always shown. Type and icon appear only for Undefined, and hex
            // appears for any other element type.
            typeColumn.Visible = isUndefined;
            iconColumn.Visible = isUndefined;
            hexColumn.Visible = !isUndefined;
        }

        private void elementsTreeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Replaces the built-in toggle with a three-step cycle filtered by GetState. A child
            // node with children cycles Unchecked, Indeterminate, Checked. A child leaf skips
            // Indeterminate. A root never becomes Unchecked, so a childless root stays Checked.
            e.State = GetState(e.Node, GetNextCheckState(e.PrevState));
        }

        private void elementsTreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            bool hasRoot = e.Node.HasChildren;

            // Only a node with children pushes its Checked value down, recursively, to every
            // descendant.
            if (hasRoot)
                UpdateChecked(e.Node);

            // Update all parent's checkbox states
            for (TreeListNode n = e.Node.ParentNode; n != null; n = n.ParentNode)
            {
                // An ancestor is Checked only when all of its direct children are Checked,
                // otherwise Indeterminate, never Unchecked. For example, children Checked and
                // Unchecked make the parent Indeterminate. Lower levels are set first, so each
                // parent sees its children's new states.
                CheckState parentState = NodeChildrenSameState(n)
                    ? CheckState.Checked
                    : CheckState.Indeterminate;

                n.CheckState = parentState;
            }


            OnCheckedItemsChanged();
            // Repaints the footer so the "Selected" count follows the change.
            elementsTreeList.InvalidateSummaryFooterPanel();
        }

        private void elementsTreeList_CustomDrawNodeImages(Object sender, CustomDrawNodeImagesEventArgs e)
        {
            ElementTreeViewNode node = elementsTreeList.GetDataRecordByNode(e.Node) as ElementTreeViewNode;

            // Leaving Handled false here lets DevExpress draw the default image for unknown
            // records and Root nodes.
            if (node == null || node.Type == GroupNodeType.Root)
                return;

            // Handled is set before the image list check, so with no image list nothing at all is
            // drawn for the node.
            e.Handled = true;

            ImageCollection list = SelectImageList;

            if (list == null)
                return;

            // A negative SelectImageIndex means the node has no image.
            Image image = e.SelectImageIndex >= 0 ? list.Images[e.SelectImageIndex] : null;

            switch (node.Type)
            {
                case GroupNodeType.Undefined:
                    {
                        Bitmap checkBox = Resources.CheckBox;

                        lock (checkBox)
                        {
                            // Undefined nodes get a 16x16 checkbox bitmap with the tinted image
                            // drawn inside it.
                            e.Graphics.DrawImage(checkBox, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16),
                                0, 0, checkBox.Width, checkBox.Height, GraphicsUnit.Pixel);
                        }

                        if (image != null)
                        {
                            lock (image)
                            {
                                attributes.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));
                                // The float offsets are truncated by the int cast: X=10 gives 11
                                // and Y=10 gives 12, and the image is drawn at 13x13 within the
                                // 16x16 box.
                                e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 1.5F),
                                        (int)(e.SelectImageLocation.Y + 2.5F), 13, 13), 0, 0, image.Width,
                                    image.Height, GraphicsUnit.Pixel, attributes);
                            }
                        }

                        break;
                    }

                default:
                    if (image != null)
                    {
                        lock (image)
                        {
                            attributes.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));
                            // Other node types draw the tinted image alone at the full 16x16 size.
                            e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16),
                                0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                        }
                    }

                    break;
            }
        }

        private void elementsTreeList_CustomColumnSort(object source, CustomColumnSortEventArgs e)
        {
            TreeList tree = (TreeList)source;
            ElementTreeViewNode item1 = (ElementTreeViewNode)tree.GetDataRecordByNode(e.Node1);
            ElementTreeViewNode item2 = (ElementTreeViewNode)tree.GetDataRecordByNode(e.Node2);

            // Type is the primary key and is reversed for descending order. Ties use the column's
            // comparer, whose result is not reversed.
            e.Result = item1.Type.CompareTo(item2.Type);

            if (e.SortOrder == SortOrder.Descending) {
                e.Result = -e.Result;
            }

            if (e.Result == 0)
            {
                // CompareNodes is indexed by the column's absolute index, so it needs an entry for
                // each of the four columns.
                ElementTreeViewNode.NodeComparer nodeComparer = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex];
                e.Result = nodeComparer(item1, item2);
            }
        }

        private void elementsTreeList_CustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            if (e.Column != nameColumn)
                return;

            // Only the custom summary of the name column gets the "Selected" text.
            if (e.ItemType != SummaryItemType.Custom)
                return;

            var selectedCount = GetCheckedTreeListNodes().Count();
            var totalCount = elementsTreeList.AllNodesCount;
            e.Text = string.Format(str_FooterSelected, selectedCount, totalCount);
        }

        private static CheckState GetState(TreeListNode node, CheckState nextState)
        {
            CheckState state = nextState;

            // Enforces two rules: a root is never left Unchecked, and a node without children is
            // never Indeterminate.
            if (node.ParentNode == null && state == CheckState.Unchecked)
                state = GetNextCheckState(state);

            if (state == CheckState.Indeterminate && !node.HasChildren)
                state = CheckState.Checked;

            return state;
        }

        private static CheckState GetNextCheckState(CheckState s)
        {
            switch (s)
            {
                case CheckState.Unchecked:
                    return CheckState.Indeterminate;
                case CheckState.Indeterminate:
                    return CheckState.Checked;
                case CheckState.Checked:
                    return CheckState.Unchecked;
            }

            // Reached only for a value outside the three CheckState members.
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Recursion depth equals the depth of the subtree below the node.
        /// </summary>
        private static void UpdateChecked(TreeListNode node)
        {
            if (node == null)
                return;
            
            foreach (var n in GetChildrenNodes(node))
            {
                n.Checked = node.Checked;
                if (n.HasChildren)
                    UpdateChecked(n);
            }
        }

        private static IEnumerable<TreeListNode> GetChildrenNodes(TreeListNode tn)
        {
            if (tn == null || !tn.HasChildren)
                yield break;

            for (var node = tn.FirstNode; node != null; node = node.NextNode)
            {
                // Walks siblings from FirstNode and stops at the first node whose parent differs,
                // so only direct children are yielded.
                if (node.ParentNode != tn)
                    break;

                yield return node;
            }
        }

        /// <summary>
        /// Gets value indicating whether all children of the specified node are checked.
        /// </summary>
        private static bool NodeChildrenSameState(TreeListNode tn)
        {
            // Returns true for a node with no children; AfterCheckNode calls it only on ancestors,
            // which always have children.
            return GetChildrenNodes(tn).All(n => n.CheckState == CheckState.Checked);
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

        /// <summary>
        /// Sends this control as the sender, with empty event arguments.
        /// </summary>
        protected virtual void OnCheckedItemsChanged() => CheckedItemsChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// Designer-built layout. The tree fills the control, its find panel is always active, each
        /// column uses custom sorting, and the name column has a custom footer summary. It also
        /// wires the five tree list handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementsTreeList = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.hexColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.iconColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // elementsTreeList
            // 
            this.elementsTreeList.AllowDrop = true;
            this.elementsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.typeColumn,
            this.hexColumn,
            this.iconColumn});
            this.elementsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsTreeList.Location = new System.Drawing.Point(0, 0);
            this.elementsTreeList.Margin = new System.Windows.Forms.Padding(0);
            this.elementsTreeList.Name = ResourceStrings.DecryptString("", 60874);
            this.elementsTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.ParentBranch;
            this.elementsTreeList.OptionsFind.FindDelay = 100;
            this.elementsTreeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.elementsTreeList.OptionsFind.ShowFindButton = false;
            this.elementsTreeList.OptionsMenu.EnableColumnMenu = false;
            this.elementsTreeList.OptionsMenu.EnableFooterMenu = false;
            this.elementsTreeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.elementsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementsTreeList.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.elementsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.elementsTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.elementsTreeList.OptionsView.ShowHorzLines = false;
            this.elementsTreeList.OptionsView.ShowIndicator = false;
            this.elementsTreeList.OptionsView.ShowVertLines = false;
            this.elementsTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit,
            this.repositoryItemTextEdit});
            this.elementsTreeList.Size = new System.Drawing.Size(400, 512);
            this.elementsTreeList.TabIndex = 1;
            this.elementsTreeList.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.elementsTreeList_BeforeCheckNode);
            this.elementsTreeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.elementsTreeList_AfterCheckNode);
            this.elementsTreeList.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.elementsTreeList_CustomColumnSort);
            this.elementsTreeList.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.elementsTreeList_CustomDrawFooterCell);
            this.elementsTreeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.elementsTreeList_CustomDrawNodeImages);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = ResourceStrings.DecryptString("", 58181);
            this.nameColumn.FieldName = ResourceStrings.DecryptString("", 58181);
            this.nameColumn.MinWidth = 34;
            this.nameColumn.Name = ResourceStrings.DecryptString("", 60542);
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 134;
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.typeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.Caption = ResourceStrings.DecryptString("", 59290);
            this.typeColumn.FieldName = ResourceStrings.DecryptString("", 61729);
            this.typeColumn.Name = ResourceStrings.DecryptString("", 63591);
            this.typeColumn.OptionsColumn.AllowEdit = false;
            this.typeColumn.OptionsColumn.AllowMove = false;
            this.typeColumn.OptionsColumn.AllowSize = false;
            this.typeColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 1;
            this.typeColumn.Width = 97;
            // 
            // hexColumn
            // 
            this.hexColumn.AppearanceCell.Options.UseTextOptions = true;
            this.hexColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hexColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.hexColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.hexColumn.Caption = ResourceStrings.DecryptString("", 61687);
            this.hexColumn.FieldName = ResourceStrings.DecryptString("", 61687);
            this.hexColumn.Name = ResourceStrings.DecryptString("", 58142);
            this.hexColumn.OptionsColumn.AllowEdit = false;
            this.hexColumn.OptionsColumn.AllowMove = false;
            this.hexColumn.OptionsColumn.AllowSize = false;
            this.hexColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.hexColumn.Visible = true;
            this.hexColumn.VisibleIndex = 2;
            this.hexColumn.Width = 99;
            // 
            // iconColumn
            // 
            this.iconColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.iconColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.iconColumn.Caption = ResourceStrings.DecryptString("", 62421);
            this.iconColumn.FieldName = ResourceStrings.DecryptString("", 62012);
            this.iconColumn.MaxWidth = 68;
            this.iconColumn.MinWidth = 68;
            this.iconColumn.Name = ResourceStrings.DecryptString("", 57477);
            this.iconColumn.OptionsColumn.AllowEdit = false;
            this.iconColumn.OptionsColumn.AllowMove = false;
            this.iconColumn.OptionsColumn.AllowSize = false;
            this.iconColumn.OptionsColumn.FixedWidth = true;
            this.iconColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.iconColumn.Visible = true;
            this.iconColumn.VisibleIndex = 3;
            this.iconColumn.Width = 68;
            // 
            // repositoryItemSpinEdit
            // 
            this.repositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemSpinEdit.AutoHeight = false;
            this.repositoryItemSpinEdit.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 63638);
            this.repositoryItemSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit.EditFormat.FormatString = ResourceStrings.DecryptString("", 63492);
            this.repositoryItemSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.repositoryItemSpinEdit.IsFloatValue = false;
            this.repositoryItemSpinEdit.Mask.EditMask = ResourceStrings.DecryptString("", 63492);
            this.repositoryItemSpinEdit.MaxLength = 9;
            this.repositoryItemSpinEdit.Name = ResourceStrings.DecryptString("", 63451);
            this.repositoryItemSpinEdit.NullText = ResourceStrings.DecryptString("", 58123);
            // 
            // repositoryItemTextEdit
            // 
            this.repositoryItemTextEdit.AutoHeight = false;
            this.repositoryItemTextEdit.Name = ResourceStrings.DecryptString("", 61840);
            // 
            // ElementsTreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.elementsTreeList);
            this.Name = ResourceStrings.DecryptString("", 60689);
            this.Size = new System.Drawing.Size(400, 512);
            ((System.ComponentModel.ISupportInitialize)(this.elementsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
