/*
 * Wraps a DevExpress TreeList as a FastReport dialog control, binding it to a report data source
 * and storing its layout in the report. Setting DataSource reads every row into a list and binds
 * it. Serialize and Deserialize carry the grid layout as a Base64 string beside the data-source
 * reference. Checking a node sets all its descendants to the same state and recomputes each
 * ancestor as that state or Indeterminate. Any column change renames all column field names by
 * position and marks the report designer as modified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using FastReport.Utils;
using FastReport.Data;
using FastReport.Dialog;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;

namespace ZennoDor{
public class XtraTreeListControl : DialogControl {
        private readonly TreeList treeList;
        /// <summary>
        /// Public field: assigning it directly skips the reload that the DataSource setter runs.
        /// </summary>
        public DataSourceBase _DataSource;

        public XtraTreeListControl()
        {
            // The same TreeList is the hosted Control and what every pass-through property
            // exposes. The three handlers attached here drive check cascading and column renaming.
            treeList = new TreeList();
            Control = treeList;
            treeList.ColumnChanged += treeList_ColumnChanged;
            treeList.BeforeCheckNode += treeList_BeforeCheckNode;
            treeList.AfterCheckNode += treeList_AfterCheckNode;
        }

        [Browsable(false)]
        public TreeList TreeList
        {
            get { return treeList; }
        }

        public TreeListColumnCollection Columns
        {
            get { return treeList.Columns; }
        }

        /// <summary>
        /// Each assignment, including null, reruns InitializeControl. With null, only the base
        /// initialisation runs and the previous binding stays.
        /// </summary>
        public DataSourceBase DataSource {
            get {
                return _DataSource;
            }
            set {
                _DataSource = value;
                InitializeControl();
            }
        }

        public override void InitializeControl()
        {
            base.InitializeControl();

            if (DataSource != null)
            {
                DataSource.Init();
                List<object> items = new List<object>();

                // Rows are read by cursor: First, then CurrentRow and Next until HasMoreRows is
                // false. An empty source binds an empty list.
                DataSource.First();
                while (DataSource.HasMoreRows)
                {
                  object item = DataSource.CurrentRow;
                  items.Add(item);
                        DataSource.Next();
                }

                treeList.DataSource = items;
                treeList.BestFit();
            }
        }

        public string KeyFieldName
        {
            get { return treeList.KeyFieldName; }
            set { treeList.KeyFieldName = value; }
        }

        public string ParentFieldName
        {
            get { return treeList.ParentFieldName; }
            set { treeList.ParentFieldName = value; }
        }

        public TreeListOptionsView OptionsView
        {
            get { return treeList.OptionsView; }
        }

        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return treeList.OptionsBehavior; }
        }

        public TreeListOptionsSelection OptionsSelection
        { 
            get { return treeList.OptionsSelection; }
        }

        public TreeListOptionsMenu OptionsMenu
        {
            get { return treeList.OptionsMenu; }
        }

        public TreeListOptionsFilter OptionsFilter
        {
            get { return treeList.OptionsFilter; }
        }

        /// <summary>
        /// The layout is always written. The data-source reference is written only when there is no
        /// comparison object or its data source differs, which keeps unchanged values out of the
        /// output.
        /// </summary>
        public override void Serialize(FRWriter writer)
        {
            base.Serialize(writer);
            MemoryStream ms = new MemoryStream();
            treeList.SaveLayoutToStream(ms, OptionsLayoutBase.FullLayout);
            writer.WriteStr("LayoutAsString", Convert.ToBase64String(ms.ToArray()));
            // c is null when there is no DiffObject or it is another type.
            XtraTreeListControl c = writer.DiffObject == null ? null : writer.DiffObject as XtraTreeListControl;
            if (c == null || DataSource != c.DataSource)
            {
                writer.WriteRef("DataSource", DataSource);
            }
        }

        public override void Deserialize(FRReader reader)
        {
            // Restores the layout before the base reads the remaining properties. A missing or
            // empty string leaves the current layout untouched.
            string layout = reader.ReadStr("LayoutAsString");
            if (!String.IsNullOrEmpty(layout) )
            {
                treeList.RestoreLayoutFromStream(new MemoryStream(Convert.FromBase64String(layout)));
                treeList.BestFit();
            }
            base.Deserialize(reader);
        }
    #region IDE Code

        /// <summary>
        /// Makes a click toggle only between Checked and Unchecked: any previous state other than
        /// Checked, Indeterminate included, becomes Checked, so a click never sets Indeterminate
        /// directly.
        /// </summary>
        private static void treeList_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            e.State = e.PrevState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }
        private static void treeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            // Descendants are updated first, then ancestors are recomputed from the new sibling
            // states.
            SetChildNodeCheckState(e.Node, e.Node.CheckState);
            SetParentNodeCheckState(e.Node, e.Node.CheckState);
        }

        /// <summary>
        /// Устанавливает для подчиненных узлов аналогичное состояние,
        /// что у узла-родителя.
        /// </summary>
        /// <param name="node">Узел-родитель</param>
        /// <param name="state">состояние - которое необходимо установить дочернему узлу </param>
        private static void SetChildNodeCheckState(TreeListNode node, CheckState state)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].CheckState = state;
                SetChildNodeCheckState(node.Nodes[i], state);
            }
        }

        /// <summary>
        /// Устанавливает состояние родительского узла в зависимости от
        /// состояний дочерних узлов. Если состояние какого-либо дочернего
        /// узла отличается от состояния родительского, то родительский
        /// переводится в неопределенное состояние, иначе родительский
        /// принимает то же состояние, что и дочерние.
        /// </summary>
        /// <param name="node">Узел для которого необходимо определить состояние (для корня рекурсии).</param>
        /// <param name="state">Состояние, с которым сравнивается состояние дочерних узлов.</param>
        private static void SetParentNodeCheckState(TreeListNode node, CheckState state)
        {
            // Each level compares all children of the parent, the node itself included, with the
            // original state rather than the parent's new value; recursion stops at a root.
            // Example: checking B while sibling A is unchecked makes the parent Indeterminate. The
            // grandparent then sees that Indeterminate child, which differs from Checked, so it
            // also becomes Indeterminate.
            if (node.ParentNode == null)
            {
                return;
            }
            bool hasDifferences = false;
            for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
            {
                CheckState childState = node.ParentNode.Nodes[i].CheckState;
                if (!state.Equals(childState))
                {
                    hasDifferences = true;
                    break;
                }
            }
            node.ParentNode.CheckState = hasDifferences ? CheckState.Indeterminate : state;            
            SetParentNodeCheckState(node.ParentNode, state);
        }

        /// <summary>
        /// Renames every column to "column0", "column1" and so on in collection order, so field
        /// names follow position after any column change. The designer, when present, is told the
        /// report changed.
        /// </summary>
        private void treeList_ColumnChanged(object sender, ColumnChangedEventArgs e)
        {
            int index = 0;
            foreach (TreeListColumn col in treeList.Columns)
            {
                col.FieldName = "column" + (index++);
            }

            if (this.Report != null && this.Report.Designer != null)
            {
                this.Report.Designer.SetModified();
            }
        }
    #endregion
}
}
