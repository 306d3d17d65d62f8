/*
 * A WinForms user control that wraps a DevExpress TreeList bound to ElementTreeViewNode records
 * and lets the user pick elements with three-state check boxes. Assigning DataSource binds the
 * list to the tree. A click first passes through BeforeCheckNode, where TreeCheckNodeToCheckState
 * and ProcessNodeCheck choose the next state. AfterCheckNode then pushes that state down to
 * descendants and up to ancestors, raises CheckedItemsChanged and repaints the footer counter.
 * Callers read the selection through GetCheckedElements or CheckedItemsCount, which treat both
 * Checked and Indeterminate nodes as selected.
 */
namespace ZennoDor.UI.PartialExportScheme
{
    using GarraTix;
    using GarraTix.Extenders;
    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Дерево элементов для выбора
    /// </summary>
    public partial class ElementsTreeList : UserControl
    {
        #region Поля

        private IContainer components;
        private TreeList tryTree;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private TreeListColumn treeListColumn3;
        private TreeListColumn treeListColumn4;
        private RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        /// <summary>
        /// Format string for the footer, with {0} as the selected count and {1} as the total node
        /// count; while it stays empty the footer shows no text.
        /// </summary>
        [Translatable] public string str_FooterSelected = "";
        private ElementType _elementType = ElementType.Unknown;
        private IList<ElementTreeViewNode> _dataSource;
        /// <summary>
        /// One ImageAttributes instance is shared by every node drawing; its color matrix is
        /// overwritten from the node's hue just before each DrawImage call.
        /// </summary>
        private readonly ImageAttributes imgAttrGray = new ImageAttributes();

        #region Свойства

        /// <summary>
        /// Тип элементов
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        public ElementType ElementType
        {
            get => _elementType;
            set
            {
                // Changing the type immediately reapplies column visibility through CloseTreeBar.
                _elementType = value;
                CloseTreeBar();
            }
        }

        /// <summary>
        /// Источник данных узлов
        /// </summary>
        [DefaultValue(null)]
        public IList<ElementTreeViewNode> DataSource
        {
            get => _dataSource;
            set
            {
                // The field and the tree are updated together, so the getter returns exactly the
                // list that was last bound.
                _dataSource = value;
                tryTree.DataSource = _dataSource;
            }
        }

        /// <summary>
        /// Источник данных изображений
        /// </summary>
        [DefaultValue(null)]
        public ImageCollection SelectImageList
        {
            // The cast throws InvalidCastException if the tree's SelectImageList was set to
            // something other than an ImageCollection.
            get => (ImageCollection) tryTree.SelectImageList;
            set => tryTree.SelectImageList = value;
        }

        /// <summary>
        /// Количество отмеченных элементов
        /// </summary>
        public int CheckedItemsCount => GetAllNodes().Count();
        #endregion

        #region События
        /// <summary>
        /// Возникает при изменении отмеченных элементов
        /// </summary>
        public event EventHandler CheckedItemsChanged;
        #endregion

        #endregion

        #region Методы

        #region Закрытые

        /// <summary>
        /// Создает экземпляр класса 
        /// </summary>
        public ElementsTreeList()
        {
            // Must run before the two assignments below, because both setters touch tryTree and
            // its columns, which exist only after InitializeComponent.
            InitializeComponent();

            ElementType = ElementType.Unknown;
            DataSource = null;
        }

        public void ExpandRootNodes()
        {
            // Expands only nodes without a parent, one level deep; deeper levels keep their own
            // expanded state.
            foreach (var node in tryTree.Nodes.Where(e => e.ParentNode == null))
                node.Expand();
        }

        /// <summary>
        /// Получает из дерева ID выбранных элеметов
        /// </summary>
        public Guid[] GetCheckedElements()
        {
            // Includes the IDs of indeterminate parents and group records, because GetCheckedNodes
            // uses the same filter as GetAllNodes.
            return GetCheckedNodes()
                .Select(e => e.ID)
                .ToArray();
        }

        IEnumerable<ElementTreeViewNode> GetCheckedNodes()
        {
            var nodes = GetAllNodes();
            foreach (var node in nodes)
            {
                // Nodes with no ElementTreeViewNode behind them are skipped, so the result can be
                // shorter than CheckedItemsCount.
                var data = (ElementTreeViewNode)tryTree.GetDataRecordByNode(node);
                if (data == null) continue;
                yield return data;
            }
        }
        IEnumerable<TreeListNode> GetAllNodes()
        {
            // NodesIterator.All visits collapsed and hidden branches too, and any state other than
            // Unchecked counts as selected.
            return tryTree.NodesIterator.All.Where(e => e.CheckState != CheckState.Unchecked);
        }
        public void CheckRoots()
        {
            foreach (TreeListNode node in tryTree.Nodes)
            {
                // Получаем новое cостояние корневого узла
                var newState = ProcessNodeCheck(node, CheckState.Indeterminate);
                node.CheckState = newState;
            }
            OnCheckedItemsChanged();
        }

        public void CheckAll()
        {
            foreach (TreeListNode node in tryTree.Nodes) node.CheckAll();
            // The change event fires once after every root has been processed, not once per node.
            OnCheckedItemsChanged();
        }

        private void CloseTreeBar()
        {
            // Column 1 is always shown. When ElementType is Unknown, columns 2 and 4 are shown and
            // column 3 is hidden; for any other type the opposite holds.
            treeListColumn1.Visible = true;
            treeListColumn3.Visible = !(ElementType == ElementType.Unknown);
            treeListColumn2.Visible = ElementType == ElementType.Unknown;
            treeListColumn4.Visible = ElementType == ElementType.Unknown;
        }

        #endregion

        private void TreeView_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Replaces the state DevExpress would assign with the next step of the cycle, filtered
            // by ProcessNodeCheck. For example, a leaf whose previous state is Unchecked gets
            // Indeterminate, which becomes Checked, so leaves simply toggle.
            e.State = ProcessNodeCheck(e.Node, TreeCheckNodeToCheckState(e.PrevState));
        }

        private void TreeView_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // The new state reaches descendants before ancestors are recalculated, so the upward
            // walk sees the final child states.
            if (e.Node.HasChildren)
                // Применяем состояние к дочерним узлам, при необходимости
                CheckNodeChildren(e.Node);
            // Применяем состояние родительским узлам, при необходимости
            var parentNode = e.Node;
            while ((parentNode = parentNode.ParentNode) != null)
            {
                // Ancestors are processed bottom-up, and each one looks only at its direct
                // children. A parent is never set to Unchecked here: after its last checked child
                // is cleared, it becomes Indeterminate.
                parentNode.CheckState = IsAllChildrenChecked(parentNode)
                    ? CheckState.Checked
                    : CheckState.Indeterminate;
            }
            OnCheckedItemsChanged();
            // Forces CustomDrawFooterCell to run again so the "selected of total" counter follows
            // the click.
            tryTree.InvalidateSummaryFooterPanel();
        }

        private void TreeView_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var nodeData = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
            // Root records and nodes without a data record keep the default image drawing, because
            // Handled stays false for them.
            if (nodeData == null || nodeData.Type == GroupNodeType.Root)
                return; // Это корневой узел
            var treeView = this;
            var selectedImageWasDraw = true;
            // From here on, default drawing is suppressed. If no image list is set, the node ends
            // up with no image at all.
            e.Handled = selectedImageWasDraw;
            if (treeView.SelectImageList == null)
                return;
            // A negative index means the node has no selected image, so only the header mark, if
            // any, is drawn.
            var selectedImage = e.SelectImageIndex >= 0 ? treeView.SelectImageList.Images[e.SelectImageIndex] : null;
            switch (nodeData.Type)
            {
                case GroupNodeType.Header:
                    var headerMark = Resources.headerMark;
                    lock (headerMark)
                    {
                        // Header nodes get the 16×16 header mark first and a 13×13 tinted icon on
                        // top. The casts truncate the icon's offset, so with X = 10 and Y = 20 the
                        // icon lands at (11, 22).
                        e.Graphics.DrawImage(headerMark,
                            new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0,
                            headerMark.Width, headerMark.Height, GraphicsUnit.Pixel);
                    }
                    if (selectedImage is not null)
                    {
                        imgAttrGray.SetColorMatrix(ColorExtenders.getColorMatrix(nodeData.hue));
                        lock (selectedImage)
                        {
                            e.Graphics.DrawImage(selectedImage,
                                new Rectangle((int)(e.SelectImageLocation.X + 1.5f), (int)(e.SelectImageLocation.Y + 2.5f), 13, 13), 0, 0,
                                selectedImage.Width, selectedImage.Height, GraphicsUnit.Pixel, imgAttrGray);
                        }
                    }

                    break;

                case GroupNodeType.Leaf:
                    if (selectedImage is not null)
                    {
                        imgAttrGray.SetColorMatrix(ColorExtenders.getColorMatrix(nodeData.hue));
                        lock (selectedImage)
                        {
                            // Leaf icons fill the full 16×16 slot, tinted by the node's hue.
                            e.Graphics.DrawImage(selectedImage,
                                new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0,
                                selectedImage.Width, selectedImage.Height, GraphicsUnit.Pixel, imgAttrGray);
                        }
                    }

                    break;
            }
        }

        #region События

        private void tryTree_CustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            // Only the custom footer summary of column 1 is rewritten; other footer cells keep the
            // default text.
            if (!(e.Column == treeListColumn1) || e.ItemType != SummaryItemType.Custom)
                return;
            var selected = GetAllNodes().Count();
            var totalCount = tryTree.AllNodesCount;
            e.Text = string.Format(str_FooterSelected, selected, totalCount);
        }

        #endregion

        /// <summary>
        /// Изменяет состояние узла
        /// </summary>
        private static CheckState ProcessNodeCheck(TreeListNode treeNode, CheckState state)
        {
            // The cycle result is adjusted by two rules. A root never settles on Unchecked: a
            // checked root with children moves to Indeterminate, and a childless root runs through
            // Indeterminate on to Checked. A childless node is never Indeterminate and goes
            // straight to Checked.
            var newState = state;
            // Корневой узел из снятого состояния переходит в следующее
            if (treeNode.ParentNode == null && newState == CheckState.Unchecked)
                newState = TreeCheckNodeToCheckState(newState);
            // Узел без дочерних узлов не бывает в промежуточном состоянии
            if (newState == CheckState.Indeterminate && !treeNode.HasChildren)
                newState = CheckState.Checked;
            return newState;
        }

        /// <summary>
        /// Изменяет состояние узла
        /// </summary>
        private static CheckState TreeCheckNodeToCheckState(CheckState state)
        {
            // Cycles Unchecked → Indeterminate → Checked → Unchecked.
            switch (state)
            {
                case CheckState.Unchecked:
                    return CheckState.Indeterminate;
                case CheckState.Indeterminate:
                    return CheckState.Checked;
                case CheckState.Checked:
                    return CheckState.Unchecked;
                default:
                    // Thrown for any value outside the three CheckState members.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Применяет состояние флажка к дочерним узлам
        /// </summary>
        private static void CheckNodeChildren(TreeListNode parentNode)
        {
            // Recursion depth equals the depth of the subtree below the clicked node.
            if (parentNode == null)
                return;
            foreach (var node in GetFullyChildNodes(parentNode))
            {
                // The parent's boolean Checked value is copied, so descendants end up checked or
                // unchecked, never indeterminate.
                node.Checked = parentNode.Checked;
                if (node.HasChildren)
                    CheckNodeChildren(node);
            }
        }

        /// <summary>
        /// Получает дочерние узлы
        /// </summary>
        private static IEnumerable<TreeListNode> GetFullyChildNodes(TreeListNode node)
        {
            // Yields only direct children, read by index at the moment of each step;
            // CheckNodeChildren reaches deeper levels by recursion.
            for (var i = 0; i < node.Nodes.Count; ++i)
            {
                yield return node.Nodes[i];
            }
        }

        /// <summary>
        /// Проверяет, содержит ли узел только выделенные элементы
        /// </summary>
        private static bool IsAllChildrenChecked(TreeListNode node)
        {
            // All returns true for a node without children.
            return GetFullyChildNodes(node).All(childNode => childNode.CheckState == CheckState.Checked);
        }

        /// <summary>
        /// Событие изменения элементов для выбора
        /// </summary>
        protected virtual void OnCheckedItemsChanged()
        {
            // With no subscribers, nothing happens.
            CheckedItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Освобождает память
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal; base.Dispose handles
            // the child controls.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Код кинструктора -  Элементы управления формы

        /// <summary>
        /// Builds the tree with four read-only columns and connects the check, sort and custom-draw
        /// handlers. Column 1's Custom footer summary is what makes CustomDrawFooterCell run.
        /// BeginInit and EndInit bracket the setup so the properties are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            tryTree = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn2 = new TreeListColumn();
            treeListColumn3 = new TreeListColumn();
            treeListColumn4 = new TreeListColumn();
            repositoryItemSpinEdit1 = new RepositoryItemSpinEdit();
            repositoryItemTextEdit1 = new RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)tryTree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
            SuspendLayout();
            // 
            // tryTree
            // 
            tryTree.AllowDrop = true;
            tryTree.Columns.AddRange(new TreeListColumn[] { treeListColumn1, treeListColumn2, treeListColumn3, treeListColumn4 });
            tryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            tryTree.Location = new System.Drawing.Point(0, 0);
            tryTree.Margin = new System.Windows.Forms.Padding(0);
            tryTree.Name = "tryTree";
            tryTree.OptionsFilter.FilterMode = FilterMode.ParentBranch;
            tryTree.OptionsFind.FindDelay = 100;
            tryTree.OptionsFind.FindMode = FindMode.Always;
            tryTree.OptionsFind.ShowFindButton = false;
            tryTree.OptionsMenu.EnableColumnMenu = false;
            tryTree.OptionsMenu.EnableFooterMenu = false;
            tryTree.OptionsMenu.ShowExpandCollapseItems = false;
            tryTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            tryTree.OptionsView.CheckBoxStyle = DefaultNodeCheckBoxStyle.Check;
            tryTree.OptionsView.FocusRectStyle = DrawFocusRectStyle.None;
            tryTree.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            tryTree.OptionsView.ShowHorzLines = false;
            tryTree.OptionsView.ShowIndicator = false;
            tryTree.OptionsView.ShowVertLines = false;
            tryTree.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemSpinEdit1, repositoryItemTextEdit1 });
            tryTree.Size = new System.Drawing.Size(400, 512);
            tryTree.TabIndex = 1;
            tryTree.AfterCheckNode += new NodeEventHandler(TreeView_AfterCheckNode);
            tryTree.BeforeCheckNode += new CheckNodeEventHandler(TreeView_BeforeCheckNode);
            tryTree.CustomColumnSort += new CustomColumnSortEventHandler(TreeView_CustomColumnSort);
            tryTree.CustomDrawFooterCell += new CustomDrawFooterCellEventHandler(tryTree_CustomDrawFooterCell);
            tryTree.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(TreeView_CustomDrawNodeImages);
            // 
            // treeListColumn1
            // 
            treeListColumn1.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn1.Caption = "";
            treeListColumn1.FieldName = "";
            treeListColumn1.MinWidth = 34;
            treeListColumn1.Name = "treeListColumn1";
            treeListColumn1.OptionsColumn.AllowEdit = false;
            treeListColumn1.OptionsColumn.AllowMove = false;
            treeListColumn1.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            treeListColumn1.SummaryFooter = SummaryItemType.Custom;
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            treeListColumn1.Width = 134;
            // 
            // treeListColumn2
            // 
            treeListColumn2.AppearanceCell.Options.UseTextOptions = true;
            treeListColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            treeListColumn2.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn2.Caption = "";
            treeListColumn2.FieldName = "";
            treeListColumn2.Name = "treeListColumn2";
            treeListColumn2.OptionsColumn.AllowEdit = false;
            treeListColumn2.OptionsColumn.AllowMove = false;
            treeListColumn2.OptionsColumn.AllowSize = false;
            treeListColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn2.Visible = true;
            treeListColumn2.VisibleIndex = 1;
            treeListColumn2.Width = 97;
            // 
            // treeListColumn3
            // 
            treeListColumn3.AppearanceCell.Options.UseTextOptions = true;
            treeListColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            treeListColumn3.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn3.Caption = "";
            treeListColumn3.FieldName = "";
            treeListColumn3.Name = "treeListColumn3";
            treeListColumn3.OptionsColumn.AllowEdit = false;
            treeListColumn3.OptionsColumn.AllowMove = false;
            treeListColumn3.OptionsColumn.AllowSize = false;
            treeListColumn3.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn3.Visible = true;
            treeListColumn3.VisibleIndex = 2;
            treeListColumn3.Width = 99;
            // 
            // treeListColumn4
            // 
            treeListColumn4.AppearanceHeader.Options.UseTextOptions = true;
            treeListColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            treeListColumn4.Caption = "";
            treeListColumn4.FieldName = "";
            treeListColumn4.MaxWidth = 68;
            treeListColumn4.MinWidth = 68;
            treeListColumn4.Name = "treeListColumn4";
            treeListColumn4.OptionsColumn.AllowEdit = false;
            treeListColumn4.OptionsColumn.AllowMove = false;
            treeListColumn4.OptionsColumn.AllowSize = false;
            treeListColumn4.OptionsColumn.FixedWidth = true;
            treeListColumn4.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            treeListColumn4.Visible = true;
            treeListColumn4.VisibleIndex = 3;
            treeListColumn4.Width = 68;
            // 
            // repositoryItemSpinEdit1
            // 
            repositoryItemSpinEdit1.AllowNullInput = DefaultBoolean.True;
            repositoryItemSpinEdit1.AutoHeight = false;
            repositoryItemSpinEdit1.DisplayFormat.FormatString = "";
            repositoryItemSpinEdit1.DisplayFormat.FormatType = FormatType.Numeric;
            repositoryItemSpinEdit1.EditFormat.FormatString = "";
            repositoryItemSpinEdit1.EditFormat.FormatType = FormatType.Numeric;
            repositoryItemSpinEdit1.IsFloatValue = false;
            repositoryItemSpinEdit1.Mask.EditMask = "";
            repositoryItemSpinEdit1.MaxLength = 9;
            repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            repositoryItemSpinEdit1.NullText = "";
            // 
            // repositoryItemTextEdit1
            // 
            repositoryItemTextEdit1.AutoHeight = false;
            repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // ElementsTreeList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tryTree);
            Name = "ElementsTreeList";
            Size = new System.Drawing.Size(400, 512);
            ((System.ComponentModel.ISupportInitialize)tryTree).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
