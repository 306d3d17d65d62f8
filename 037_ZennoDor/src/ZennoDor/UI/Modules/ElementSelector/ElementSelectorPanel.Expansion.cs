/*
 * Handles expand, collapse and check state for the panel's element tree, where each tree node's Id
 * indexes the List<ElementTreeListNode> used as the tree's data source. Expanding a group node
 * records a snapshot, fills in its children, keeps the focused element and scroll position, and
 * adds the node to TreeNodes. Collapsing removes the matching snapshots and that node again. The
 * three static helpers walk tree nodes recursively, going down through Folder nodes and acting on
 * Group nodes to collect, apply or count check marks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector {
    public partial class ElementSelectorPanel: ModuleControl {

        private void OnBeforeExpand(object sender, BeforeExpandEventArgs e) {
            // Negative pelrimex and pelrimex past the end of the data source list are ignored, since every
            // lookup indexes the list by node id.
            if (e.Node == null || e.Node.Id < 0) {
                return;
            }
            List<ElementTreeListNode> list = this.elementTree.DataSource as List<ElementTreeListNode>;
            if (list == null || e.Node.Id >= list.Count) {
                return;
            }
            ElementTreeListNode ett = list[e.Node.Id];
            this.PendingEntries.Add(new NodeSnapshot(ett));
            if (ett.Type != GroupNodeType.Group) {
                return;
            }
            // BeginUpdate and EndUpdate wrap the repopulation so the tree redraws once, after the
            // focus and scroll position have been restored.
            this.elementTree.BeginUpdate();
            // The node shown at the top is captured before the children change, because adding
            // nodes shifts every visible index below them.
            NodeFocusState focusState = new NodeFocusState(this.elementTree.GetNodeByVisibleIndex(this.elementTree.TopVisibleNodeIndex), list, false);
            TreeListNode treeListNode2 = null;
            if (this.elementTree.FocusedNode != null) {
                // When focus is on an element outside the expanding node, focus is parked on its
                // parent while populating and then put back. The handlers are detached first so
                // these temporary focus moves do not run the focus, expand and collapse handlers.
                if (!this.elementTree.FocusedNode.HasAsParent(e.Node) && (list[this.elementTree.FocusedNode.Id].Type == GroupNodeType.Element)) {
                    this.elementTree.FocusedNodeChanged -= this.OnFocusedNodeChanged;
                    this.elementTree.BeforeExpand -= this.OnBeforeExpand;
                    this.elementTree.AfterCollapse -= this.OnAfterCollapse;
                    treeListNode2 = this.elementTree.FocusedNode;
                    this.elementTree.FocusedNode = this.elementTree.FocusedNode.ParentNode;
                }
            }
            PopulateNodes(list, e.Node, this.IncludeGroups, this.IncludeElements, this.MaxDepth, this.Shell);
            // treeListNode2 is non-null only when the handlers were detached above, so they are
            // reattached exactly once.
            if (treeListNode2 != null) {
                this.elementTree.FocusedNode = treeListNode2;
                this.elementTree.AfterCollapse += this.OnAfterCollapse;
                this.elementTree.BeforeExpand += this.OnBeforeExpand;
                this.elementTree.FocusedNodeChanged += this.OnFocusedNodeChanged;
            }
            TreeListNode treeListNode3 = focusState.xpu;
            if (treeListNode3 != null) {
                // The saved top node is scrolled back to by its new visible index, so the view
                // does not jump after the expansion.
                this.elementTree.TopVisibleNodeIndex = this.elementTree.GetVisibleIndexByNode(treeListNode3);
            }
            this.elementTree.EndUpdate();
            this.TreeNodes.Add(ett);
        }

        private void OnBeforeCollapse(object sender, BeforeCollapseEventArgs e) {
            // If the focused node lies inside the subtree being collapsed, focus moves to the
            // collapsing node itself, since its children are about to be hidden.
            if (this.elementTree.FocusedNode != null && this.elementTree.FocusedNode.HasAsParent(e.Node)) {
                this.elementTree.FocusedNode = e.Node;
            }
        }

        private void OnAfterCollapse(object sender, NodeEventArgs e) {
            NodeRemovalContext context = new NodeRemovalContext();
            if (e.Node == null || e.Node.Id < 0) {
                return;
            }
            List<ElementTreeListNode> list = this.elementTree.DataSource as List<ElementTreeListNode>;
            if (list == null || e.Node.Id >= list.Count) {
                return;
            }
            ApplyGroupExpansion(list, e.Node);
            // tqt must hold the collapsed node's data before RemoveAll runs, because the predicate
            // is built from this context object.
            context.tqt = list[e.Node.Id];
            this.PendingEntries.RemoveAll(new Predicate<NodeSnapshot>(context.tqu));
            this.TreeNodes.Remove(context.tqt);
        }

        private static void CollectCheckedGuids(List<ElementTreeListNode> e, TreeListNodes f, Dictionary<Guid, string> g) {
            foreach (TreeListNode treeListNode in f) {
                ElementTreeListNode elementTreeListNode = e[treeListNode.Id];
                GroupNodeType type = elementTreeListNode.Type;
                if (type == GroupNodeType.Folder) {
                    CollectCheckedGuids(e, treeListNode.Nodes, g);
                } else if (type == GroupNodeType.Group && treeListNode.Checked) {
                    // The stored value joins Name and Number, so Name "Row" and Number 3 give
                    // "Row3". A duplicate GUID keeps only the last value.
                    g[elementTreeListNode.GUID] = elementTreeListNode.Name + elementTreeListNode.Number;
                }
            }
        }

        private static void ApplyCheckedState(List<ElementTreeListNode> e, TreeListNodes f, HashSet<Guid> g) {
            foreach (TreeListNode treeListNode in f) {
                ElementTreeListNode elementTreeListNode = e[treeListNode.Id];
                GroupNodeType type = elementTreeListNode.Type;
                if (type == GroupNodeType.Folder) {
                    ApplyCheckedState(e, treeListNode.Nodes, g);
                } else if (type == GroupNodeType.Group) {
                    // Every group is overwritten, so a group whose GUID is not in the set is
                    // unchecked.
                    treeListNode.Checked = g.Contains(elementTreeListNode.GUID);
                }
            }
        }

        /// <summary>
        /// g, i and n add up the unchecked, checked and total group nodes below f. An indeterminate
        /// group counts only toward n.
        /// </summary>
        private static void CountCheckedNodes(List<ElementTreeListNode> e, TreeListNodes f, ref int g, ref int i, ref int n) {
            foreach (TreeListNode treeListNode in f) {
                ElementTreeListNode elementTreeListNode = e[treeListNode.Id];
                int num = 0;
                int num2 = 0;
                int num3 = 0;
                GroupNodeType type = elementTreeListNode.Type;
                if (type == GroupNodeType.Folder) {
                    CountCheckedNodes(e, treeListNode.Nodes, ref num, ref num2, ref num3);
                    // A folder holding three groups, one checked and two unchecked, gets num=2,
                    // num2=1, num3=3 and becomes Indeterminate. A folder with no groups has 0 == 0
                    // and becomes Unchecked.
                    if (num == num3) {
                        treeListNode.CheckState = CheckState.Unchecked;
                    } else if (num2 == num3) {
                        treeListNode.CheckState = CheckState.Checked;
                    } else {
                        treeListNode.CheckState = CheckState.Indeterminate;
                    }
                } else if (type == GroupNodeType.Group) {
                    CheckState checkState = treeListNode.CheckState;
                    if (checkState == CheckState.Unchecked) {
                        num++;
                    } else if (checkState == CheckState.Checked) {
                        num2++;
                    }
                    num3++;
                }
                // Each node's counts are added to the caller's totals, so an outer folder's state
                // reflects groups nested at any depth.
                g += num;
                i += num2;
                n += num3;
            }
        }
    }
}
