/*
 * Wraps a DevExpress TreeList as a FastReport dialog control. Setting DataSource reads every row
 * into a list, binds that list and expands all nodes. Checked node keys are kept in a static Guid
 * set that every instance shares, and whenever the binding context changes or nodes reload the
 * checks are put back. On reload, parent states are also recomputed from leaf counts. Checking a
 * node passes its state to ReplaceNodeCheckState and then up through its ancestors. Column changes
 * rename the columns, force custom ascending sort and mark the designer as modified.
 */
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using FastReport.Data;
using FastReport.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using GarraTix.Extenders;
using AutoGraphReports;
using FastReport.Dialog;

namespace ZennoDor.UI
{
    public partial class XtraTreeListControl: DialogControl
    {
        #region Fields

        /// <summary>
        /// Also assigned to Control in the constructor, so the base dialog control hosts this
        /// TreeList.
        /// </summary>
        private readonly TreeList treeList;

        /// <summary>
        /// Public backing field; assigning it directly skips the InitializeControl call that the
        /// DataSource setter makes.
        /// </summary>
        public DataSourceBase _DataSource;
        #endregion // Fields

        [Browsable(false)]
        public TreeList TreeList { get { return treeList; } }

        public TreeListColumnCollection Columns
        {
            get { return TreeList.Columns; }
        }

        #region Properties

        /// <summary>
        /// Gets or sets a data source for this control.
        /// </summary>
        public DataSourceBase DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                // Rebinds at once. A null value leaves the TreeList's current data in place,
                // because InitializeControl only acts on a non-null source.
                InitializeControl();
            }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <b>XtraTreeListControl</b> class.
        /// </summary>
        public XtraTreeListControl()
        {
            Control = treeList = new TreeList();

            #region Events

            // NodeChanged and AfterCheckNode go to two overloads with the same name: the first
            // records keys in TaskSelectedItem, the second spreads the state through the tree.
            treeList.NodeChanged += EventForChangeNodeCheckState;
            treeList.BindingContextChanged += RestoreNodeCheckedState;
            treeList.BeforeCheckNode += HandlingNodeCheckedState;
            treeList.AfterCheckNode += EventForChangeNodeCheckState;
            treeList.CompareNodeValues += CompareNodeValuesEventHandler;
            treeList.ColumnChanged += EventForChangeDesignersModifiedStatus;
            treeList.NodesReloaded += CheckNodes;

            #endregion
        }

        public override void InitializeControl()
        {
            base.InitializeControl();
            if (DataSource != null)
            {
                // Init and First must run before the loop so that HasMoreRows and CurrentRow start
                // at the first row.
                DataSource.Init();
                var dsr = new List<object>();
                DataSource.First();
                while (DataSource.HasMoreRows)
                {
                    var row = DataSource.CurrentRow;
                    // Rows go into a new list, so rows added to the source later appear only after
                    // InitializeControl runs again.
                    dsr.Add(row);
                    DataSource.Next();
                }

                // The TreeList builds the hierarchy from KeyFieldName and ParentFieldName, so set
                // those before binding.
                TreeList.DataSource = dsr;
                this.treeList.ExpandAll();
            }
        }

        public string KeyFieldName
        {
            get { return TreeList.KeyFieldName; }
            set { TreeList.KeyFieldName = value; }
        }

        public string ParentFieldName
        {
            get { return TreeList.ParentFieldName; }
            set { TreeList.ParentFieldName = value; }
        }

        public TreeListOptionsView OptionsView { get { return TreeList.OptionsView; } }

        public TreeListOptionsBehavior OptionsBehavior { get { return TreeList.OptionsBehavior; } }

        public TreeListOptionsSelection OptionsSelection { get { return TreeList.OptionsSelection; } }

        public TreeListOptionsMenu OptionsMenu { get { return TreeList.OptionsMenu; } }

        public TreeListOptionsFilter OptionsFilter { get { return TreeList.OptionsFilter; } }


        public override void Deserialize(FRReader reader)
        {
            // Reads the saved layout as a base64 string; an empty or missing value skips the
            // layout restore.
            var fileData = reader.ReadStr(global::ResourceStrings.DecryptString("", 63613));

            if (!string.IsNullOrEmpty(fileData))
            {
                // Malformed base64 throws FormatException here, before base.Deserialize runs.
                TreeList.RestoreLayoutFromStream(new MemoryStream(
                    Convert.FromBase64String(fileData)));
                TreeList.PerformLayout();
            }

            base.Deserialize(reader);
        }

        #endregion // Public Methods

        #region Static Methods

        #region Privat methods

        /// <summary>
        /// Наборы элементов всех выделенных(отмеченных) элементов
        /// </summary>
        static HashSet<Guid> TaskSelectedItem = new HashSet<Guid>();

        /// <summary>
        /// Подсчёт количества выделенных(отмеченных) элементов дерева и количества всех элементов дерева с установкой состояния родительских элементов
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="count"></param>
        /// <param name="countAll"></param>
        static private void Counting(TreeListNodes nodes, ref int count, ref int countAll)
        {
            // Post-order walk: each leaf adds 1 to countAll, and also 1 to count if checked, and a
            // parent's state comes from its subtree leaf totals. Example: two of three leaves
            // checked gives 2 and 3, so the parent is Indeterminate and those totals are added to
            // the caller's.
            foreach (TreeListNode item in nodes)
            {
                int localCount = 0;
                int localCountAll = 0;
                if (item.HasChildren)
                {
                    Counting(item.Nodes, ref localCount, ref localCountAll);
                    // Only leaves are counted; a parent's own Checked value never adds to the
                    // totals.
                    if (localCount == 0)
                        item.CheckState = CheckState.Unchecked;
                    else
                        if (localCount == localCountAll)
                        item.CheckState = CheckState.Checked;
                    else
                        item.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    if (item.Checked)
                        localCount++;
                    localCountAll++;
                }
                count += localCount;
                countAll += localCountAll;
            }
        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Восстановление состояния чекбоксов
        /// </summary>
        void RestoreNodeCheckedState(object sender, EventArgs e)
        {

            // Only sets checks; nodes whose keys are not in the set keep their state, and keys
            // missing from this tree stay in the set.
            foreach (var item in TaskSelectedItem)
            {
                var node = treeList.FindNodeByKeyID(item);
                if (node != null)
                    node.Checked = true;
            }

        }

        void HandlingNodeCheckedState(object sender, CheckNodeEventArgs e)
        {
            // A click toggles only between Checked and Unchecked; an Indeterminate node becomes
            // Checked.
            e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        /// <summary>
        /// Сохранение состояния выделенных элементов
        /// </summary>
        void EventForChangeNodeCheckState(object sender, NodeChangedEventArgs e)
        {
            if (e.ChangeType != NodeChangeTypeEnum.CheckedState) return;
            // The key column value is cast to Guid, so it must hold Guids or the cast throws; the
            // set is static, so all instances see these changes.
            if (e.Node.Checked)
                TaskSelectedItem.Add((Guid) e.Node[treeList.KeyFieldName]);
            else
                TaskSelectedItem.Remove((Guid) e.Node[treeList.KeyFieldName]);

        }

        void EventForChangeNodeCheckState(object sender, NodeEventArgs e)
        {
            // The node's own subtree is handled first, then its ancestors.
            ReplaceNodeCheckState(e.Node, e.Node.CheckState);
            ReplaceParentNodeState(e.Node, e.Node.CheckState);
        }
        /// <summary>
        /// Рекурсивная смена состояния чекбоксов родитейских элементов
        /// </summary>
        /// <param name="node"></param>
        private static void ReplaceParentNodeState(TreeListNode node, CheckState state)
        {
            // A root node stops the recursion.
            if (node.ParentNode == null)
                return;

            var flag = false;
            // The siblings, the node itself included, are compared with the given state. Example:
            // state Checked with one Unchecked sibling makes the parent Indeterminate.
            for (var i = 0; i < node.ParentNode.Nodes.Count; i++)
            {
                if (node.ParentNode.Nodes[i].CheckState != state)
                {
                    flag = true;
                    break;
                }
            }

            node.ParentNode.CheckState = flag ? CheckState.Indeterminate : state;
            // Recurses with the original state, so an Indeterminate parent also makes every higher
            // ancestor Indeterminate.
            ReplaceParentNodeState(node.ParentNode, state);
        }

        private void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e)
        {
            var list = treeList.DataSource as List<ElementsInfo>;
            if (list == null) return;
            // Indexes the list by node Id, which assumes each Id matches its row position.
            var elementsInfos = list[e.Node1.Id];
            var elementsInfo = list[e.Node2.Id];
            // Node2 is compared with node1 here, which reverses the order. A group node1 against a
            // non-group node2 gives -1, so groups sort first.
            var num = elementsInfo.IsGroup.CompareTo(elementsInfos.IsGroup);
            if (num == 0)
            {
                // Nodes of the same group kind are ordered by NumCompare on their names.
                num = elementsInfos.Name.NumCompare(elementsInfo.Name);
            }

            // If the DataSource is not a List<ElementsInfo>, as with the List<object> built by
            // InitializeControl, e.Result is left unchanged.
            e.Result = num;
        }

        private void EventForChangeDesignersModifiedStatus(object sender, ColumnChangedEventArgs e)
        {
            var num = 0;
            foreach (var item in TreeList.Columns)
            {
                // Each column gets a fixed prefix plus its index in column order (0, 1, 2 and so
                // on).
                item.Name = global::ResourceStrings.DecryptString("", 59911) + num++;
                // Custom sort mode sends the ordering through CompareNodeValuesEventHandler.
                item.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
                item.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            }

            // Report or its Designer can be null outside the designer, so the modified flag is set
            // only when both exist.
            if (Report != null && Report.Designer != null) Report.Designer.SetModified();
        }

        /// <summary>
        /// Проверяет чекбоксы дерева, если елемент в наборе выделенных элементов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckNodes(object sender, EventArgs e)
        {
            foreach (var index in TaskSelectedItem)
            {
                // Keys with no matching node are skipped but stay in the set.
                var node = treeList.FindNodeByKeyID(index);
                if (node != null)
                    node.Checked = true;
            }
            int count = 0;
            int countAll = 0;
            // Applies parent states after the checks are restored; the totals themselves are not
            // used afterwards.
            Counting(treeList.Nodes, ref count, ref countAll);
        }
        #endregion
        #endregion // Static Methods

    }
}
