/*
 * Keeps a DevExpress tree list (abwp) in step with element data. It reloads the children of
 * expanded nodes, refreshes online-state icons and per-element progress and result text, rebuilds
 * a popup menu's buttons, orders rows through a chain of comparisons, and reacts to expand and
 * collapse events. The tree's DataSource is a List<ElementTreeListNode>, and each TreeListNode's
 * Id is the index of its data item in that list, so every method maps a row to its data with
 * treeNodes.ElementAt(node.Id). Expanded element nodes are recorded in abva by OnTreeBeforeExpand
 * and removed by OnTreeAfterCollapse, and RefreshExpandedNodes replays that list. Code that
 * changes the tree runs between BeginUpdate and EndUpdate and detaches the focus, expand and
 * collapse handlers, so programmatic focus moves and expands do not re-enter them.
 */
using System.Collections;
using System.Collections.Generic;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Windows.Forms;
using System.Linq;

namespace ZennoDor.Modules.ElementSelector
{
    /// <summary>
    /// The ElementSelector Module Control Class.
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region public methods

        /// <summary>
        /// Reloads the child data of the expanded elements and restores the focused and the top visible node.
        /// </summary>
        internal void RefreshExpandedNodes(IZennoDor shell)
        {
            // When the DataSource is not a List<ElementTreeListNode> (including null), the method
            // does nothing; the same guard opens most methods below.
            List<ElementTreeListNode> e = abwp.DataSource as List<ElementTreeListNode>;
            if (e == null)
                return;

            abwp.BeginUpdate();
            TreeListNode focusedNode = abwp.FocusedNode;
            // The focused row and the top visible row are captured as A.fy objects before any
            // reload, so that afterwards their abzh() results can be focused and scrolled to
            // again, because reloading child data can replace the row objects.
            A.fy spoofedModel = new A.fy(focusedNode, e, false);
            A.fy configProjectData = new A.fy(abwp.GetNodeByVisibleIndex(abwp.TopVisibleNodeIndex), e, false);
            // Detached so that the Expand() calls and the focus change below neither fire
            // OnTreeBeforeExpand, which would add each node to abva a second time and reload it
            // again, nor the focus handler; all three are reattached after refocusing.
            abwp.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(abyc);
            abwp.BeforeExpand -= new BeforeExpandEventHandler(OnTreeBeforeExpand);
            abwp.AfterCollapse -= new NodeEventHandler(OnTreeAfterCollapse);
            // The IDs are copied to an array first, so the loop walks a fixed snapshot even if
            // abva changes while the tree is being reloaded; IDs that no longer match a row are
            // skipped.
            foreach (int configPlugin in abva.Select(node => node.Id).ToArray())
            {
                TreeListNode parent = abwp.FindNodeByKeyID(configPlugin);
                if (parent == null)
                    continue;

                // The six-argument abyc reports success as a bool; when it returns false, the
                // two-argument abyc is called on the same parent before the node is expanded
                // anyway.
                if (!abyc(e, parent, abuu, abuv, abuw, shell))
                {
                    abyc(e, parent);
                }
                parent.Expand();
            }

            // The focus is restored only when a matching row is found; otherwise the tree keeps
            // whatever focus the reload left.
            TreeListNode configProjectSource = abyc(spoofedModel.abzh());
            if (configProjectSource != null)
                abwp.FocusedNode = configProjectSource;
            abwp.AfterCollapse += new NodeEventHandler(OnTreeAfterCollapse);
            abwp.BeforeExpand += new BeforeExpandEventHandler(OnTreeBeforeExpand);
            abwp.FocusedNodeChanged += new FocusedNodeChangedEventHandler(abyc);
            // The top row is restored after the handlers are reattached but still inside the
            // update block, so the scroll position is set once, before the tree repaints.
            TreeListNode data = configProjectData.abzh();
            if (data != null)
                abwp.TopVisibleNodeIndex = abwp.GetVisibleIndexByNode(data);

            abwp.EndUpdate();
            // Because the focus handler was detached, a real focus change is not reported by the
            // tree; abyc is called by hand with the new node and shell.Selection, but only when
            // the focused row object differs and its A.fy also differs from the one taken before
            // the reload.
            if (focusedNode != abwp.FocusedNode)
            {
                A.fy store = new A.fy(abwp.FocusedNode, e, false);
                if (!spoofedModel.Equals(store))
                    abyc(abwp.FocusedNode, shell.Selection);
            }
        }

        /// <summary>
        /// Refreshes the online state of every row in the device tree; for other element types it
        /// returns at once.
        /// </summary>
        internal void UpdateOnlineState(IZennoDor shell)
        {
            if (abtw != ElementType.Device)
                return;

            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            // Sorting is suspended only when some visible column has a sort order, so that the
            // many per-node changes below do not trigger a re-sort for each one.
            bool sorted = abwp.Columns.Cast<TreeListColumn>().Where(column => column.Visible).Any(column => column.SortOrder != SortOrder.None);

            if (sorted)
                abwp.BeginSort();

            abwp.BeginUpdate();
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            // The module settings are read for the Project type with an empty Guid, and the first
            // entry is used for every node's view properties.
            ModComSettings modComSettings = (ModComSettings)shell.GetSettings(SettingsType.ModuleSettings, ElementType.Project, new Guid(), InheritType.UseElementSetting)[0];
            // With abxo checked, online info is fetched for the Guids of the top-level Element
            // rows only; otherwise it is fetched for abvt. Group rows fetch their own info inside
            // ApplyOnlineInfo.
            if (abxo.Checked)
            {
                // The three counters are required by the recursive signature; the totals they
                // collect for the root level are not used here.
                ApplyOnlineInfo(treeNodes, abwp.Nodes, shell.DataStorage.GetOnlineInfo(abwp.Nodes.Cast<TreeListNode>().Select(node => treeNodes.ElementAt(node.Id)).Where(node => node.Type == GroupNodeType.Element).Select(node => node.Guid)), ref num1, ref num2, ref num3, DateTime.Now, shell, modComSettings);
            }
            else
            {
                ApplyOnlineInfo(treeNodes, abwp.Nodes, shell.DataStorage.GetOnlineInfo(abvt), ref num1, ref num2, ref num3, DateTime.Now, shell, modComSettings);
            }
            abwp.EndUpdate();
            if (sorted)
                abwp.EndSort();
        }

        /// <summary>
        /// Rebuilds the buttons of abxq from the given items for the device tree; a null array just
        /// empties the menu.
        /// </summary>
        internal void UpdateMenuItems(IZennoDor shell, LookUpEditItem[] items)
        {
            if (abtw != ElementType.Device)
                return;

            abxq.BeginUpdate();
            // The loop never removes a link itself; it ends only because removing the item from
            // abwd.Items also drops its link from abxq. The click handler is detached first so
            // that the removed item holds no handler.
            while (abxq.ItemLinks.Count > 0)
            {
                BarItem item = abxq.ItemLinks[0].Item;
                item.ItemClick -= new ItemClickEventHandler(abyj);
                abwd.Items.Remove(item);
            }
            if (items != null)
            {
                foreach (LookUpEditItem lookUpEditItem in items)
                {
                    BarItem barItem = new BarButtonItem();
                    barItem.Manager = abwd;
                    barItem.Caption = lookUpEditItem.Description;
                    ImageCollection imageCollection = abwd.Images as ImageCollection;
                    if (imageCollection != null)
                        barItem.ImageIndex = imageCollection.Images.Keys.IndexOf(lookUpEditItem.Image);
                    // The item's Value is carried in Tag, where the shared click handler abyj can
                    // read it.
                    barItem.Tag = lookUpEditItem.Value;
                    barItem.ItemClick += new ItemClickEventHandler(abyj);
                    abwd.Items.Add(barItem);
                    abxq.AddItem(barItem);
                }
            }
            abxq.EndUpdate();
        }

        internal void UpdateGroups(IZennoDor shell)
        {
            if (abtw != ElementType.Device)
                return;

            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            // The counter starts at zero and is only passed through by reference; its final value
            // is not used.
            int playerNameOrParamType = 0;
            abyc(treeNodes, abwp.Nodes, shell.DataStorage.Groups, ref playerNameOrParamType);
        }

        internal void UpdateElements(IZennoDor shell)
        {
            if (abtw != ElementType.Device)
                return;

            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            int playerNameOrParamType = 0;
            abyd(treeNodes, abwp.Nodes, shell.DataStorage.Elements, ref playerNameOrParamType);
        }

        /// <summary>
        /// Fills the Progress and Results text of each element row in the FileInfo tree from two
        /// registry properties.
        /// </summary>
        internal void UpdateElementProperties(IZennoDor shell)
        {
            if (abtw != ElementType.FileInfo)
                return;

            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            GetElementProps getPropsMethod = new GetElementProps(shell.Registry.GetProps);
            RegistryProperty elementProgress = new RegistryProperty("QUK0NKqZQPNypxl2o3");
            RegistryProperty elementResults = new RegistryProperty("zeRnThT0LTyJFxpg29L");
            // The same two property objects are reused for every element; getPropsMethod is called
            // on them each time, and Exists, Value and Type are read right after that call.
            RegistryProperty[] propsToReturn = new RegistryProperty[2] { elementProgress, elementResults };
            for (int count = treeNodes.Count, index = 0; index < count; ++index)
            {
                ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(index);
                // Rows with an empty Guid and rows that are not Element nodes are skipped, so they
                // keep their previous Progress and Results text.
                if (!(elementTreeListNode.Guid == Guid.Empty) && elementTreeListNode.Type == GroupNodeType.Element)
                {
                    getPropsMethod(abtw, elementTreeListNode.Guid, false, propsToReturn, new DateTime());
                    if (abtw == ElementType.FileInfo)
                    {
                        ElementTreeListNode treeNode1 = elementTreeListNode;
                        decimal val;
                        string progress;
                        // Progress is left empty unless the property exists, has a value and is an
                        // integer number.
                        if (!elementProgress.Exists || elementProgress.Value == null || elementProgress.Type != PropType.IntegerNumber)
                        {
                            progress = string.Empty;
                        }
                        else
                        {
                            // Math.Round on a decimal rounds halves to even, so a value of 2.5
                            // becomes 2 and 3.5 becomes 4.
                            val = Math.Round((decimal)elementProgress.Value);
                            progress = val.ToString();
                        }
                        treeNode1.Progress = progress;
                        ElementTreeListNode treeNode2 = elementTreeListNode;
                        string str;
                        if (elementResults.Exists && elementResults.Value != null && elementResults.Type == PropType.IntegerNumber)
                        {
                            val = (decimal)elementResults.Value;
                            // Results are formatted with the given format string; when the
                            // property is missing, null or not an integer number, the text is
                            // empty.
                            str = val.ToString("wXLHvVNBHV");
                        }
                        else
                            str = string.Empty;
                        treeNode2.Results = str;
                    }
                }
            }
        }

        /// <summary>
        /// Compares nodes by node type, unknown state, source date, source type and format, then by the column and the remaining node comparers.
        /// </summary>
        private void OnTreeCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            ElementTreeListNode treeListNode1 = treeNodes.ElementAt(e.Node1.Id);

            ElementTreeListNode treeListNode2 = treeNodes.ElementAt(e.Node2.Id);

            // The node type is compared first, so rows of different types never interleave,
            // whatever column is sorted.
            int num = treeListNode1.Type.CompareTo((object)treeListNode2.Type);
            if (num == 0)
            {
                num = treeListNode1.isUnknown.CompareTo(treeListNode2.isUnknown);
                if (num == 0)
                {
                    // A node without sourceInfo counts as DateTime.MinValue, so it sorts before
                    // every dated node in ascending order.
                    DateTime t1 = treeListNode1.sourceInfo == null ? DateTime.MinValue : treeListNode1.sourceInfo.dateTime;
                    DateTime t2 = treeListNode2.sourceInfo == null ? DateTime.MinValue : treeListNode2.sourceInfo.dateTime;
                    num = t1.CompareTo(t2);

                    // This flip follows the panel's own sort setting abux, not the column's sort
                    // order; when both are descending, the date result is negated twice.
                    if (abux == Sort.Descending)
                        num = -num;

                    if (num == 0)
                    {
                        SourceType sourceType1;
                        BinFormatType binFormatType1;
                        if (treeListNode1.sourceInfo != null)
                        {
                            sourceType1 = treeListNode1.sourceInfo.sourceType;
                            binFormatType1 = treeListNode1.sourceInfo.binFormatType;
                        }
                        else
                        {
                            sourceType1 = SourceType.Null;
                            binFormatType1 = BinFormatType.Null;
                        }
                        SourceType sourceType2;
                        BinFormatType binFormatType2;
                        if (treeListNode2.sourceInfo != null)
                        {
                            sourceType2 = treeListNode2.sourceInfo.sourceType;
                            binFormatType2 = treeListNode2.sourceInfo.binFormatType;
                        }
                        else
                        {
                            sourceType2 = SourceType.Null;
                            binFormatType2 = BinFormatType.Null;
                        }
                        // Missing sourceInfo maps to the Null values of both enums, so such nodes
                        // compare equal to each other on source type and format.
                        num = sourceType1.CompareTo((object)sourceType2);
                        if (num == 0)
                        {
                            num = binFormatType1.CompareTo((object)binFormatType2);
                            if (num == 0)
                            {
                                // Columns whose AbsoluteIndex has a comparer in CompareNodes use
                                // it; if it reports a tie, the remaining comparers run in array
                                // order, skipping the column's own, and the first non-zero result
                                // wins.
                                if (e.Column.AbsoluteIndex < ElementTreeListNode.CompareNodes.Length)
                                {
                                    num = ElementTreeListNode.CompareNodes[e.Column.AbsoluteIndex](treeListNode1, treeListNode2);
                                    if (num == 0)
                                    {
                                        for (int index = 0; index < ElementTreeListNode.CompareNodes.Length; ++index)
                                        {
                                            if (index != e.Column.AbsoluteIndex && (num = ElementTreeListNode.CompareNodes[index](treeListNode1, treeListNode2)) != 0)
                                                break;
                                        }
                                    }
                                }
                                else
                                {
                                    // For columns past the comparer array, the raw cell values are
                                    // compared: as text when both values have the same runtime
                                    // type (null becomes an empty string), otherwise through
                                    // IComparable on the first value when it has one; if neither
                                    // applies, the result stays 0.
                                    object obj1 = e.NodeValue1;
                                    object obj2 = e.NodeValue2;
                                    Type type1 = obj1 != null ? obj1.GetType() : null;
                                    Type type2 = obj2 != null ? obj2.GetType() : null;
                                    if (type1 == type2)
                                    {
                                        string str1 = obj1 != null ? obj1.ToString() : (string)null;
                                        if (str1 == null)
                                            str1 = string.Empty;
                                        string str2 = obj2 != null ? obj2.ToString() : (string)null;
                                        if (str2 == null)
                                            str2 = string.Empty;
                                        num = str1.CompareTo(str2);
                                    }
                                    else
                                    {
                                        string strA;
                                        string strB;
                                        if ((strA = obj1 as string) != null && (strB = obj2 as string) != null)
                                            num = strA.CompareTo(strB);
                                        else if (obj1 is IComparable)
                                            num = ((IComparable)obj1).CompareTo((object)obj2);
                                    }
                                    if (num == 0)
                                    {
                                        // A tie on the cell value falls back to every comparer in
                                        // CompareNodes, in order, until one differs.
                                        for (int index = 0; index < ElementTreeListNode.CompareNodes.Length; ++index)
                                        {
                                            if ((num = ElementTreeListNode.CompareNodes[index](treeListNode1, treeListNode2)) != 0)
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (e.SortOrder == SortOrder.Descending)
                            num = -num;
                    }
                    else if (e.SortOrder == SortOrder.Descending)
                        num = -num;
                }
                else if (e.SortOrder == SortOrder.Descending)
                    num = -num;
            }
            else if (e.SortOrder == SortOrder.Descending)
                num = -num;

            e.Result = num;
        }
        #endregion

        #region private events

        /// <summary>
        /// Collapses the whole tree while keeping the focus on a row that stays visible.
        /// </summary>
        private void OnCollapseAllItemClick(object sender, ItemClickEventArgs e)
        {
            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            // Unlike the other snapshots, this A.fy is built with true as its third argument; its
            // abzh() result becomes the focused row after the collapse.
            A.fy store = new A.fy(abwp.FocusedNode, treeNodes, true);

            abwp.BeginUpdate();

            // Only the focus handler is detached here; the expand and collapse handlers stay
            // attached during CollapseAll.
            abwp.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(abyc);

            abwp.CollapseAll();

            TreeListNode node = store.abzh();
            if (node != null)
            {
                abwp.FocusedNode = node;
            }

            abwp.FocusedNodeChanged += new FocusedNodeChangedEventHandler(abyc);

            abwp.EndUpdate();
        }

        /// <summary>
        /// Loads the children of an element row just before it opens and records it as expanded.
        /// </summary>
        private void OnTreeBeforeExpand(object sender, BeforeExpandEventArgs e)
        {
            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            ElementTreeListNode treeNode = treeNodes.ElementAt(e.Node.Id);

            // Every expanded node, whatever its type, gets an A.fx entry in abuz, while only
            // Element nodes reach the reload below and are added to abva.
            abuz.Add(new A.fx(treeNode));

            if (treeNode.Type != GroupNodeType.Element)
                return;

            abwp.BeginUpdate();

            A.fy data = new A.fy(abwp.GetNodeByVisibleIndex(abwp.TopVisibleNodeIndex), treeNodes, false);

            TreeListNode configCell = null;
            // When the focused row is a Data row outside the subtree being expanded, the handlers
            // are detached and the focus is moved to that row's parent while abyc reloads the
            // children; the Data row is focused again afterwards.
            if (abwp.FocusedNode != null && !abwp.FocusedNode.HasAsParent(e.Node) && treeNodes.ElementAt(abwp.FocusedNode.Id).Type == GroupNodeType.Data)
            {
                abwp.FocusedNodeChanged -= new FocusedNodeChangedEventHandler(abyc);
                abwp.BeforeExpand -= new BeforeExpandEventHandler(OnTreeBeforeExpand);
                abwp.AfterCollapse -= new NodeEventHandler(OnTreeAfterCollapse);
                configCell = abwp.FocusedNode;
                abwp.FocusedNode = abwp.FocusedNode.ParentNode;
            }

            abyc(treeNodes, e.Node, abuu, abuv, abuw, abts);
            if (configCell != null)
            {
                abwp.FocusedNode = configCell;
                // The handlers are reattached only in this branch because they were detached only
                // when configCell was set.
                abwp.AfterCollapse += new NodeEventHandler(OnTreeAfterCollapse);
                abwp.BeforeExpand += new BeforeExpandEventHandler(OnTreeBeforeExpand);
                abwp.FocusedNodeChanged += new FocusedNodeChangedEventHandler(abyc);
            }

            TreeListNode data2 = data.abzh();
            if (data2 != null)
                abwp.TopVisibleNodeIndex = abwp.GetVisibleIndexByNode(data2);

            abwp.EndUpdate();
            // The node is added to abva only after its children are loaded, and
            // RefreshExpandedNodes later reloads the nodes recorded there.
            abva.Add(treeNode);
        }

        private void OnTreeBeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // When the focused row lies inside the subtree being collapsed, the focus moves to the
            // collapsing node itself, so it does not stay on a row that is about to be hidden.
            if (abwp.FocusedNode != null)
            {
                if (abwp.FocusedNode.HasAsParent(e.Node))
                    abwp.FocusedNode = e.Node;
            }
        }

        private void OnTreeAfterCollapse(object sender, NodeEventArgs e)
        {
            List<ElementTreeListNode> treeNodes = abwp.DataSource as List<ElementTreeListNode>;
            if (treeNodes == null)
                return;

            // abyc is called with the collapsed node before its record is dropped from the two
            // lists.
            abyc(treeNodes, e.Node);
            ElementTreeListNode treeListNode =
                treeNodes.ElementAt(e.Node.Id);
            // abuz entries are matched by Equals on a new A.fx for the node, and every equal entry
            // is removed; abva loses the node's own entry.
            abuz.RemoveAll(expanded => expanded.Equals(new A.fx(treeListNode)));
            abva.Remove(treeListNode);
        }
        #endregion

        /// <summary>
        /// Gathers the Guids of all Element rows, recursing through GroupData rows; rows of other
        /// types and everything under them are not visited.
        /// </summary>
        private static void CollectElementGuids(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, List<Guid> guids)
        {
            foreach (TreeListNode current in nodes)
            {
                ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(current.Id);
                switch (elementTreeListNode.Type)
                {
                    case GroupNodeType.GroupData:
                        CollectElementGuids(treeNodes, current.Nodes, guids);
                        break;
                    case GroupNodeType.Element:
                        guids.Add(elementTreeListNode.Guid);
                        break;
                }
            }
        }
        /// <summary>
        /// Records every checked Element row in the dictionary, searching GroupData rows
        /// recursively.
        /// </summary>
        private static void CollectCheckedElements(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, Dictionary<Guid, string> checkedElements)
        {
            IEnumerator enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = (TreeListNode)enumerator.Current; 
                    ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(current.Id);
                    switch (elementTreeListNode.Type)
                    {
                        case GroupNodeType.GroupData:
                            CollectCheckedElements(treeNodes, current.Nodes, checkedElements);
                            continue;
                        case GroupNodeType.Element:
                            if (current.Checked)
                            {
                                // The indexer overwrites existing keys, so an element Guid that
                                // appears twice keeps the last row's text; the name and
                                // description are joined with no separator.
                                checkedElements[elementTreeListNode.Guid] = string.Concat(elementTreeListNode.Name, elementTreeListNode.Description);
                                continue;
                            }
                            else
                                continue;
                        default:
                            continue;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
        /// <summary>
        /// Checks exactly the Element rows whose Guid is in the set and unchecks all others; group
        /// rows are not changed here, and UpdateCheckStates derives their state.
        /// </summary>
        private static void SetCheckedElements(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, HashSet<Guid> checkedGuids)
        {
            IEnumerator enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = (TreeListNode)enumerator.Current; 
                    ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(current.Id);
                    switch (elementTreeListNode.Type)
                    {
                        case GroupNodeType.GroupData:
                            SetCheckedElements(treeNodes, current.Nodes, checkedGuids);
                            break;
                        case GroupNodeType.Element:
                            current.Checked = checkedGuids.Contains(elementTreeListNode.Guid);
                            break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
        /// <summary>
        /// Sets every Element row under the given nodes to isChecked and adds its Guid to guids,
        /// which as a HashSet ignores repeats.
        /// </summary>
        private static void SetAllChecked(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, bool isChecked, HashSet<Guid> guids)
        {
            IEnumerator enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = (TreeListNode)enumerator.Current; 
                    ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(current.Id);
                    switch (elementTreeListNode.Type)
                    {
                        case GroupNodeType.GroupData:
                            SetAllChecked(treeNodes, current.Nodes, isChecked, guids);
                            break;
                        case GroupNodeType.Element:
                            current.Checked = isChecked;
                            guids.Add(elementTreeListNode.Guid);
                            break;
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
        /// <summary>
        /// Derives each group's check box from the Element rows beneath it and adds the unchecked,
        /// checked and total element counts to the caller's counters.
        /// </summary>
        private static void UpdateCheckStates(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, ref int uncheckedCount, ref int checkedCount, ref int totalCount)
        {
            IEnumerator enumerator = nodes.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TreeListNode current = (TreeListNode)enumerator.Current; 
                    ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(current.Id);
                    int num1 = 0;
                    int num2 = 0;
                    int num3 = 0;
                    switch (elementTreeListNode.Type)
                    {
                        case GroupNodeType.GroupData:
                            UpdateCheckStates(treeNodes, current.Nodes, ref num1, ref num2, ref num3);
                            // Counts come from all leaf elements, not from the states of child
                            // groups. An empty group has 0 unchecked of 0 total and becomes
                            // Unchecked; a group with 2 checked and 1 unchecked element gives 1, 2
                            // and 3, matching neither test, so it becomes Indeterminate.
                            if (num1 == num3)
                            {
                                current.CheckState = CheckState.Unchecked;
                                break;
                            }
                            if (num2 == num3)
                            {
                                current.CheckState = CheckState.Checked;
                                break;
                            }
                            current.CheckState = CheckState.Indeterminate;
                            break;
                        case GroupNodeType.Element:
                            // An element that is already Indeterminate adds only to the total, so
                            // any group above it cannot be fully checked or fully unchecked.
                            switch (current.CheckState)
                            {
                                case CheckState.Unchecked:
                                    ++num1;
                                    break;
                                case CheckState.Checked:
                                    ++num2;
                                    break;
                            }
                            ++num3;
                            break;
                    }
                    // Each row's counts, including a whole subgroup's totals, are added to the
                    // caller's counters, so parents see every element below them.
                    uncheckedCount += num1;
                    checkedCount += num2;
                    totalCount += num3;
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }
        /// <summary>
        /// Sets each row's online info, state icon and view properties; recentCount counts elements
        /// seen in the last day, currentCount those seen in the last hour, and totalCount all
        /// elements.
        /// </summary>
        private static void ApplyOnlineInfo(List<ElementTreeListNode> treeNodes, TreeListNodes nodes, Dictionary<Guid, OnlineInfo[]> onlineInfos, ref int recentCount, ref int currentCount, ref int totalCount, DateTime now, IZennoDor shell, ModComSettings settings)
        {
            // Reused as the out target of TryGetValue for each element in this call.
            OnlineInfo[] scratchPad = null;
            foreach (TreeListNode treeListNode in nodes)
            {
                ElementTreeListNode elementTreeListNode = treeNodes.ElementAt(treeListNode.Id);
                int num1 = 0;
                int num2 = 0;
                int num3 = 0;
                switch (elementTreeListNode.Type)
                {
                    case GroupNodeType.GroupData:
                        // A group with an empty Guid fetches info for its direct Element children
                        // by their Guids; any other group fetches info by its own Guid. That
                        // dictionary is then used for the group's children.
                        ApplyOnlineInfo(treeNodes, treeListNode.Nodes, elementTreeListNode.Guid == Guid.Empty ? shell.DataStorage.GetOnlineInfo(treeListNode.Nodes.Cast<TreeListNode>().Select(node => treeNodes.ElementAt(node.Id)).Where(node => node.Type == GroupNodeType.Element).Select(node => node.Guid)) : shell.DataStorage.GetOnlineInfo(elementTreeListNode.Guid), ref num1, ref num2, ref num3, now, shell, settings);
                        break;
                    case GroupNodeType.Element:
                        OnlineInfo onlineInfo = null;
                        if (onlineInfos != null && onlineInfos.TryGetValue(elementTreeListNode.Guid, out scratchPad) && scratchPad != null)
                        {
                            // Sorting by date ascending, then source type descending, format
                            // ascending and Guid descending, and taking the last entry, picks the
                            // newest record; among records with the same date it picks the lowest
                            // source type, then the highest format, then the lowest Guid.
                            onlineInfo = scratchPad.OrderBy(info => info.dateTime).ThenByDescending(info => info.sourceType).ThenBy(info => info.binFormatType).ThenByDescending(info => info.guid).LastOrDefault();
                            // The age is measured from the newest date in the array. For example,
                            // a last time 30 minutes ago gives Days 0 and Hours 0, so the element
                            // counts as both recent and current; 5 hours ago counts as recent
                            // only.
                            DateTime lastTime = scratchPad.Max(info => info.dateTime);
                            TimeSpan timeSpan = now - lastTime;
                            if (timeSpan.Days < 1)
                            {
                                ++num1;
                                if (timeSpan.Hours < 1)
                                    ++num2;
                            }
                        }
                        // An element with no entry in the dictionary gets a null onlineInfo but
                        // still adds to the total, so it makes its group neither recent nor
                        // current.
                        elementTreeListNode.onlineInfo = onlineInfo;
                        ++num3;
                        break;
                }
                // Icon 2 means every element counted here is current, 1 means every one is recent,
                // and 0 covers the rest. A group with no elements has 0 of 0 current and so gets
                // icon 2.
                treeListNode.StateImageIndex = num2 == num3 ? 2 : (num1 == num3 ? 1 : 0); 
                // When the shell's active module is an A.fz, every row, group or element, has its
                // viewProps recomputed through abzs from its Guid, the settings and its
                // onlineInfo.
                if (shell.ActiveModule is A.fz)
                    elementTreeListNode.viewProps = ((A.fz)shell.ActiveModule).abzs(shell, elementTreeListNode.Guid, settings, elementTreeListNode.onlineInfo);
                recentCount += num1;
                currentCount += num2;
                totalCount += num3;
            }
        }
    }//: ModuleControl
}
