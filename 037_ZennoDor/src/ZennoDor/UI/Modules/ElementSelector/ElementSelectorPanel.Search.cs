/*
 * Search, filtering and custom drawing for the element tree of ElementSelectorPanel. FindNextMatch
 * either marks matches and hides the rest through the recursive MarkMatchingNodes, or walks the
 * tree making every node visible again. NodeMatchesSearch tests one record against the search
 * text. SelectedIndex is the shared state: -1 means no filter pass ran, otherwise it holds the
 * number of matches. DrawFooterCell reads it to choose between a summary of the focused node and a
 * found count. DrawNodeImages paints hue-tinted icons and state images for group rows.
 */
using System;
using System.Drawing;

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector {

    public partial class ElementSelectorPanel : ModuleControl {

        /// <summary>
        /// Builds the footer text. With SelectedIndex below zero it summarizes the focused node,
        /// otherwise it reports the match count. Returning early leaves e.Text unassigned.
        /// </summary>
        private void DrawFooterCell(object sender, CustomDrawFooterCellEventArgs e) {
            var s = string.Empty;
            if (SelectedIndex < 0) {
                var elementList = (TreeList)sender;
                TreeListNode node = elementList.FocusedNode;
                if (node == null) {
                    return;
                }

                var dataRecord = (ElementTreeListNode)elementList.GetDataRecordByNode(node);
                switch (dataRecord.Type) {
                    case GroupNodeType.None:
                        // One slot per numeric GroupNodeType value, counted over the focused
                        // group's direct children only, not over deeper descendants.
                        var counts = new int[3];
                        var total = 0;
                        foreach (TreeListNode n in node.Nodes) {
                            dataRecord = (ElementTreeListNode)elementList.GetDataRecordByNode(n);
                            counts[(int)dataRecord.Type]++;
                            if (dataRecord.Type != GroupNodeType.ElementGroup) {
                                continue;
                            }

                            // Only element-group children whose state image index is 2 add to
                            // total, which is shown against the full element-group count. For
                            // example, 5 element groups with 3 in state 2 give "<ActiveFilter>: 3
                            // <str_of> 5".
                            if (n.StateImageIndex != 2) {
                                continue;
                            }

                            total++;
                        }

                        // The group count is written only when sub-groups exist. With no element
                        // groups the break leaves just that part, or an empty footer.
                        if (counts[(int)GroupNodeType.None] > 0) {
                            s = string.Format(@"{0}: {1}", str_Groups, counts[(int)GroupNodeType.None]);
                        }

                        if (counts[(int)GroupNodeType.ElementGroup] <= 0) {
                            break;
                        }

                        if (!string.IsNullOrWhiteSpace(s)) {
                            s += @"; ";
                        }

                        s += string.Format(@"{0}: {1} {2} {3}", ActiveFilter, total, str_of, counts[(int)GroupNodeType.ElementGroup]);
                        break;
                    default:
                        // For element groups and their children, values whose columns are hidden
                        // are repeated in the footer, so they stay readable.
                        switch (elementType) {
                            case ElementType.Devices:
                                // A child row has no values of its own here, so its parent element
                                // group's record supplies them.
                                if (dataRecord.Type == GroupNodeType.Child) {
                                    dataRecord = (ElementTreeListNode)elementList.GetDataRecordByNode(node.ParentNode);
                                }

                                if (!NumberColumn.Visible) {
                                    if (!string.IsNullOrWhiteSpace(dataRecord.Number)) {
                                        s = string.Format(@"{0}: {1}", NumberColumn.Caption, dataRecord.Number);
                                    }
                                }

                                if (!string.IsNullOrWhiteSpace(s)) {
                                    s += @"; ";
                                }

                                // The serial number is added only when its column is hidden and
                                // the record has one.
                                if (!SerialNoColumn.Visible && dataRecord.SerialNo != null) {
                                    s += string.Format(@"{0}: {1}", SerialNoColumn.Caption, dataRecord.SerialNo);
                                }
                                break;
                            case ElementType.Drivers:
                            case ElementType.Trailers:
                            case ElementType.Identifiers:
                                // These element types show Identifier under the ActionColumn
                                // caption, and only while that column is hidden.
                                if (!ActionColumn.Visible && !string.IsNullOrWhiteSpace(dataRecord.Identifier)) {
                                    s = string.Format(@"{0}: {1}", ActionColumn.Caption, dataRecord.Identifier);
                                }
                                break;
                        }
                        break;
                }
            }
            else {
                // Example: SelectedIndex 4 and a focused record with foundIndex 2 give
                // "<str_Found>: 4; <str_curr>: 2". A foundIndex of 0 marks a non-match, so only
                // the count is shown.
                s = string.Format(@"{0}: {1}", str_Found, SelectedIndex);
                var node = ((TreeList)sender).FocusedNode;
                if (node == null) {
                    return;
                }

                var dataRecord = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode(node);
                if (dataRecord == null) {
                    return;
                }

                if (dataRecord.foundIndex > 0) {
                    s += string.Format(@"; {0}: {1}", str_curr, dataRecord.foundIndex);
                }
            }

            e.Text = s;
        }

        /// <summary>
        /// Takes over image drawing for group and element-group rows. Child rows and rows without
        /// an ElementTreeListNode record return before e.Handled is set, so the tree draws them
        /// itself.
        /// </summary>
        private void DrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e) {

            var dataRecord = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;

            if (dataRecord == null || dataRecord.Type == GroupNodeType.Child) {
                return;
            }

            // Null records have already returned, so this always sets Handled to true.
            e.Handled = dataRecord != null;

            // The single-pass do/while lets the missing-state-list case break straight to the end.
            do {
                var selectImages = (ImageCollection)elementTree.SelectImageList;
                if (selectImages != null) {

                    var elementImage = dataRecord.statusImage;

                    // Image source order: the record's statusImage, then the select list entry at
                    // ImageIndex when that index is non-negative, then entry 0. A record with an
                    // empty GUID gets no element image at all.
                    if (elementImage == null) {
                        elementImage = dataRecord.ImageIndex >= 0 ? selectImages.Images[dataRecord.ImageIndex] : dataRecord.GUID == Guid.Empty ? null : selectImages.Images[0];
                    }
                    switch (dataRecord.Type) {
                        case GroupNodeType.None: {

                            // Group rows draw the fixed group bitmap first, then overlay the
                            // element image inset and shrunk inside it.
                            var elementGroupImage = selectImages.Images[@"bmpElements@2x.png"];
                            lock (elementGroupImage) {
                                e.Graphics.DrawImage(elementGroupImage, e.SelectImageLocation);
                            }
                            if (elementImage != null == false) {
                                break;
                            }
                            // Images come from a shared collection, so drawing is serialized with
                            // any other code that locks the same Image instance.
                            lock (elementImage) {
                                // sz scales the inset to the image size relative to 32 pixels. A
                                // 64-pixel image gives sz 2, so it is drawn offset by (6, 10) at
                                // 52×52.
                                var sz = elementImage.Width / 32f;

                                // One ImageFilter instance is reused for every row, so the colour
                                // matrix is reset from this record's hue before each draw.
                                ImageFilter.SetColorMatrix(dataRecord.hue.getColorMatrix());
                                e.Graphics.DrawImage(elementImage, new Rectangle((int)(e.SelectImageLocation.X + 3 * sz), (int)(e.SelectImageLocation.Y + 5 * sz), (int)(elementImage.Width - (6 * sz)), (int)(elementImage.Height - (6 * sz))),
                                    0, 0, elementImage.Width, elementImage.Height,
                                    GraphicsUnit.Pixel, ImageFilter);
                            }
                        }
                            break;
                        case GroupNodeType.ElementGroup:
                            if (elementImage != null) {

                                lock (elementImage) {
                                    ImageFilter.SetColorMatrix(dataRecord.hue.getColorMatrix());
                                    // Element groups draw their image at its native size at the
                                    // select-image position, through the same hue filter.
                                    e.Graphics.DrawImage(elementImage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, elementImage.Width, elementImage.Height),
                                        0, 0, elementImage.Width, elementImage.Height,
                                        GraphicsUnit.Pixel, ImageFilter);
                                }
                            }
                            break;
                    }
                }

                var stateImages = (ImageCollection)elementTree.StateImageList;
                if (stateImages == null) {
                    break;
                }

                // A negative state index means no state image, so nothing is drawn for that row.
                Image stateImage = e.StateImageIndex < 0 ? null : stateImages.Images[e.StateImageIndex];

                if (stateImage != null) {

                    e.Graphics.DrawImage(stateImage, e.StateImageLocation);
                }

            } while (false);
        }

        /// <summary>
        /// Commits the value of the bar editor being edited, so SearchEditItem.EditValue reflects
        /// the typed text.
        /// </summary>
        private void PostActiveEditor(object sender, EventArgs e) {
            barManager.ActiveEditItemLink.PostEditor();
        }

        /// <summary>
        /// Reruns the search pass, focuses the node it returns and scrolls that node into view.
        /// </summary>
        private void OnFindNextItemClick(object sender, ItemClickEventArgs e) {
            elementTree.FocusedNode = FindNextMatch(elementTree.FocusedNode);
            elementTree.MakeNodeVisible(elementTree.FocusedNode);
        }

        /// <summary>
        /// Clearing EditValue means the next search pass finds no text and takes the restore path.
        /// </summary>
        private void ClearSearchOnButtonPress(object sender, ButtonPressedEventArgs e) {
            SearchEditItem.EditValue = null;
        }

        /// <summary>
        /// Runs the same search pass as the find-next handler and scrolls the result into view.
        /// </summary>
        private void OnFindPreviousClick(object sender, EventArgs e) {
            elementTree.FocusedNode = FindNextMatch(elementTree.FocusedNode);
            elementTree.MakeNodeVisible(elementTree.FocusedNode);
        }

        /// <summary>
        /// An empty tree returns e before BeginUpdate, so BeginUpdate and EndUpdate always stay
        /// paired. Add and Delete are enabled only while the search text is non-empty.
        /// </summary>
        private TreeListNode FindNextMatch(TreeListNode e) {

            var Group = elementTree.Nodes.FirstNode;
            if (Group == null) {
                return e;
            }

            var s = SearchEditItem.EditValue as string;
            var enabled = !string.IsNullOrEmpty(s);
            AddButton.Enabled = enabled;
            DeleteButton.Enabled = enabled;
            elementTree.BeginUpdate();

            do {
                if (enabled) {
                    // Filtering needs search text, a visible context bar and a checked
                    // ActiveFilterItem. Otherwise, even with text, the tree is restored.
                    if (ContextBar.Visible && ActiveFilterItem.Checked) {
                        SelectedIndex = 0;
                        var j = 0;
                        // MarkMatchingNodes expands collapsed groups, so OnBeforeExpand is
                        // detached while it runs and then reattached.
                        elementTree.BeforeExpand -= OnBeforeExpand;

                        foreach (TreeListNode n in elementTree.Nodes) {
                            // j is shared across all top-level nodes, so matches are numbered 1..n
                            // in tree order. Two matches under one group and one under the next
                            // give SelectedIndex 3 and foundIndex values 1, 2 and 3.
                            SelectedIndex += MarkMatchingNodes(elementTree, n, s, ref j);
                        }

                        elementTree.BeforeExpand += OnBeforeExpand;
                        break;
                    }
                }

                // Restore path: -1 switches the footer back to the focused-node summary.
                SelectedIndex = -1;

                var parentNode = Group;
                // Each node returned by ResolveTargetNode is made visible and its foundIndex
                // cleared, and so are the children of element groups. The loop ends only when
                // ResolveTargetNode returns the first top-level node again.
                do {
                    parentNode = ResolveTargetNode(parentNode);
                    parentNode.Visible = true;
                    var fNode = (ElementTreeListNode)elementTree.GetDataRecordByNode(parentNode);
                    fNode.foundIndex = 0;
                    if (fNode.Type != GroupNodeType.ElementGroup) {
                        continue;
                    }

                    foreach (TreeListNode n in parentNode.Nodes) {
                        n.Visible = true;
                    }
                } while (parentNode != Group);
            } while (false);

            elementTree.EndUpdate();

            // A node that was null or has just been hidden is replaced by the first visible node.
            if (e == null || e.Visible == false) {
                e = elementTree.GetNodeByVisibleIndex(0);
            }

            return e;
        }

        /// <summary>
        /// Returns the number of matches in the subtree rooted at parentNode and sets each node's
        /// visibility from it. The children of an element group are shown or hidden together with
        /// it and are not tested one by one.
        /// </summary>
        private int MarkMatchingNodes(TreeList elementList, TreeListNode parentNode, string s, ref int j) {

            var found = 0;
            var rNode = (ElementTreeListNode)elementList.GetDataRecordByNode(parentNode);
            switch (rNode.Type) {
                case GroupNodeType.ElementGroup:
                    if (NodeMatchesSearch(elementList, parentNode, s)) {
                        ++found;
                        // Pre-increment gives the first match foundIndex 1, leaving 0 to mean "not
                        // a match" for the footer.
                        rNode.foundIndex = ++j;
                        foreach (TreeListNode n2 in parentNode.Nodes) {
                            n2.Visible = true;
                        }

                        break;
                    }

                    rNode.foundIndex = 0;
                    foreach (TreeListNode aNode in parentNode.Nodes) {
                        aNode.Visible = false;
                    }

                    break;
                case GroupNodeType.Child:
                    // Child rows return without touching their visibility, which their element
                    // group already sets.
                    return 0;
                case GroupNodeType.None:
                    if (NodeMatchesSearch(elementList, parentNode, s)) {
                        ++found;
                        rNode.foundIndex = ++j;
                    }
                    else {
                        rNode.foundIndex = 0;
                    }

                    var fC = 0;
                    foreach (TreeListNode node in parentNode.Nodes) {
                        fC += MarkMatchingNodes(elementList, node, s, ref j);
                    }

                    // Only groups that were collapsed and now contain matches are expanded and
                    // recorded in PendingEntries. Groups that were already expanded are left out.
                    if (fC > 0 && parentNode.Expanded == false) {
                        parentNode.Expanded = true;
                        PendingEntries.Add(new NodeSnapshot(rNode));
                    }

                    found += fC;
                    break;
            }

            // A group stays visible if it matches itself or any of its descendants match.
            parentNode.Visible = found > 0;
            return found;
        }

        /// <summary>
        /// Case-insensitive substring test in the current culture against Name, Number, Identifier
        /// and the text of SerialNo. The first hit returns true.
        /// </summary>
        private static bool NodeMatchesSearch(TreeList elementList, TreeListNode node, string s) {
            var rNode = (ElementTreeListNode)elementList.GetDataRecordByNode(node);
            do {
                if (rNode.Name.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                    return true;
                }

                if (rNode.Number != null) {
                    if (rNode.Number.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                        return true;
                    }
                }

                if (rNode.Identifier != null) {
                    if (rNode.Identifier.IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                        return true;
                    }
                }

                if (rNode.SerialNo.ToString().IndexOf(s, StringComparison.CurrentCultureIgnoreCase) >= 0) {
                    return true;
                }
            } while (false);

            return false;
        }

        /// <summary>
        /// Steps to the row just above in display order, ignoring visibility and matches. A child
        /// goes to its parent. Otherwise it goes to the previous sibling, descending through the
        /// last children of None groups that have children. With no previous sibling it goes to the
        /// parent.
        /// </summary>
        private TreeListNode FindPreviousMatch(TreeListNode node) {

            var node1 = elementTree.GetDataRecordByNode(node);
            var iType = ((ElementTreeListNode)node1).Type;
            do {
                if (iType == GroupNodeType.Child) {
                    node = node.ParentNode;
                    break;
                }

                var gPrev = node.PrevNode;
                if (gPrev != null) {
                    node = gPrev;

                    while (true) {
                        if (((ElementTreeListNode)elementTree.GetDataRecordByNode(node)).Type != GroupNodeType.None) {
                            break;
                        }

                        if (!node.HasChildren) {
                            break;
                        }

                        node = node.LastNode;
                    }
                }
                else {
                    node = node.ParentNode;
                }
            } while (false);

            // Only the first top-level node ends with null here, because it has neither a previous
            // sibling nor a parent.
            if (node != null) {
                return node;
            }

            // Wraps around to the last row of the tree, descending through None groups the same
            // way.
            node = elementTree.Nodes.LastNode;
            while (((ElementTreeListNode)elementTree.GetDataRecordByNode(node)).Type == GroupNodeType.None && node.HasChildren) {
                node = node.LastNode;
            }

            return node;
        }
    }
}
