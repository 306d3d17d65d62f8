/*
 * Keeps the search and source state of the element tree. It highlights and numbers matches, hides
 * branches that do not match, and fills element nodes with "in pool" child nodes that list their
 * data sources. SetFoundedState is the entry point for the toolbar search actions. It walks the
 * tree either through SetSearchStateNodeColor, which sets visibility, found indexes and expansion,
 * or through a reset walk. It stores the match count in _foundedCount, where -1 marks the
 * unsearched state that the footer drawer reads. Records are reached either through
 * GetDataRecordByNode or by indexing the record list with a node's Id, so the list order must
 * match the node Ids. Mouse handlers start drag-and-drop of the focused record and open context
 * menus, and custom-draw handlers paint hue-tinted node images and write the footer summary.
 */
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Recursively flags each node under _children whose subtree holds an element whose GUID is
        /// in _searchedGUIDs, and adds the number of such elements to _foundedCount. A group gets
        /// its count from a recursive call with a fresh counter, so each level sees only its own
        /// subtree. Any other node type counts zero, which clears its flag. A null set finds
        /// nothing and clears every flag. Example: a group holding a matching element and a
        /// subgroup with one more match gives the subgroup 1 and the group 2, and flags both.
        /// </summary>
        private void SetFoundNodesBlackCheckBox(List<ElementTreeListNode> _nodes, TreeListNodes _children, HashSet<Guid> _searchedGUIDs, ref int _foundedCount)
        {
            foreach (TreeListNode node in _children)
            {
                ElementTreeListNode currNode = _nodes[node.Id];
                int thisFounded = 0;

                switch (currNode.Type)
                {
                    case GroupNodeType.Group:
                        SetFoundNodesBlackCheckBox(_nodes, node.Nodes, _searchedGUIDs, ref thisFounded);
                        break;

                    case GroupNodeType.Element:
                        if (_searchedGUIDs != null && _searchedGUIDs.Contains(currNode.GUID))
                            thisFounded++;
                        break;
                }

                // Set or cleared on every visited node, so flags left from a previous search are
                // overwritten.
                currNode.BlackCheckBox = thisFounded > 0;

                // Each node is repainted right after its flag changes, and any exception from the
                // refresh is discarded so the walk continues.
                try
                {
                    _tlView.RefreshNode(node);
                }
                catch { }

                _foundedCount += thisFounded;
            }
        }

        /// <summary>
        /// Same walk and counting as SetFoundNodesBlackCheckBox, but it sets RedColor and repaints
        /// nothing itself.
        /// </summary>
        private static void SetFoundNodesRedColor(List<ElementTreeListNode> _nodes, TreeListNodes _children, HashSet<Guid> _searchedGUIDs, ref int _foundedCount)
        {
            foreach (TreeListNode node in _children)
            {
                ElementTreeListNode currNode = _nodes[node.Id];
                int thisFounded = 0;

                switch (currNode.Type)
                {
                    case GroupNodeType.Group:
                        SetFoundNodesRedColor(_nodes, node.Nodes, _searchedGUIDs, ref thisFounded);
                        break;

                    case GroupNodeType.Element:
                        if (_searchedGUIDs != null)
                        {
                            if (_searchedGUIDs.Contains(currNode.GUID))
                                thisFounded++;
                        }
                        break;
                }

                currNode.RedColor = thisFounded > 0;

                _foundedCount += thisFounded;
            }
        }

        /// <summary>
        /// Collects into _founded, depth first in pre-order, every node at any depth whose record
        /// GUID equals the GUID of some entry in _searchedTokens, whatever its node type. Each node
        /// scans the token list, so the cost grows with nodes times tokens. Duplicate tokens do not
        /// add a node twice, because Any stops at the first match.
        /// </summary>
        private void SetFoundNodesInPool(List<ElementTreeListNode> _nodes, TreeListNodes _children, List<TreeListNode> _founded, List<FoundedItems> _searchedTokens)
        {
            foreach (TreeListNode node in _children)
            {
                ElementTreeListNode currNode = _nodes[node.Id];

                if (_searchedTokens.Any(x => x.GUID == currNode.GUID))
                {
                    _founded.Add(node);
                }

                // Recursion descends into every node, including elements and pool nodes, not only
                // groups.
                if (node.Nodes != null)
                    this.SetFoundNodesInPool(_nodes, node.Nodes, _founded, _searchedTokens);
            }
        }

        /// <summary>
        /// Collapses every expanded element in the subtree under _node and replaces its pool
        /// children with a single placeholder through RemovePoolNode. Collapsed elements and other
        /// node types are left alone.
        /// </summary>
        private void SetBlackCheckBox(List<ElementTreeListNode> _nodes, TreeListNode _node)
        {
            ElementTreeListNode currNode = _nodes[_node.Id];

            switch (currNode.Type)
            {
                case GroupNodeType.Group:
                    // ToArray iterates over a copy of the child list rather than the live
                    // collection.
                    foreach (TreeListNode node in _node.Nodes.ToArray())
                    {
                        this.SetBlackCheckBox(_nodes, node);
                    }
                    break;

                case GroupNodeType.Element:
                    if (_node.Expanded)
                    {
                        _node.Expanded = false;
                        this.RemovePoolNode(_nodes, _node);
                    }
                    break;
            }
        }

        /// <summary>
        /// Deletes every child of _node from the tree view, walking from the last index down so
        /// that removals do not shift the indexes still to visit.
        /// </summary>
        private void RemoveEmptyPool(List<ElementTreeListNode> _nodes, TreeListNode _node)
        {
            for (int i = _node.Nodes.Count - 1; i >= 0; i--)
            {
                this._tlView.DeleteNode(_node.Nodes[i]);
            }
        }

        /// <summary>
        /// Replaces the children of an element node with one placeholder pool node captioned
        /// str_NoSources. If the only child already has a NotSourced source type, it is taken as
        /// that placeholder and the method returns without rebuilding, so repeated calls leave a
        /// single placeholder.
        /// </summary>
        private void RemovePoolNode(List<ElementTreeListNode> _nodes, TreeListNode _node)
        {
            if (_node.Nodes.Count == 1)
            {
                ElementTreeListNode prntNode = _nodes[_node.Nodes[0].Id];
                if (prntNode.sourceInfo.sourceType == SourceType.NotSourced) return;
            }

            RemoveEmptyPool(_nodes, _node);
            // Read before AppendNode, so Index gets the record count as it was just before the new
            // record was added.
            int ind = _nodes.Count;
            TreeListNode NSN = this._tlView.AppendNode(ImageTVCollection, _node);
            ElementTreeListNode NSK = _nodes[NSN.Id];
            // A fresh SourceInfo replaces whatever source data the new record carried.
            NSK.sourceInfo = new SourceInfo();
            NSK.Caption = str_NoSources;
            NSK.Index = ind;
            NSK.Type = GroupNodeType.InPool;
        }

        /// <summary>
        /// Rebuilds the pool children of element _node from the storage's source list for its GUID.
        /// It returns true when at least one source passes the date filter, and false otherwise, in
        /// which case the children are left untouched. With _onlyNew or the summarize button on,
        /// sources are collapsed to one entry per source type. Otherwise, with _lastAllPeriod, only
        /// sources dated at or after a cutoff are kept, and with neither option every source is
        /// kept.
        /// </summary>
        private bool SetSourceInPoolNodes(List<ElementTreeListNode> _nodes, TreeListNode _node, bool _onlyNew, bool _lastAllPeriod, int _defaultDaysOffset, IZennoDor _foundEngine)
        {
            DateTime lastFilesDate;

            SourceInfo[] sources = null;
            sources = _foundEngine.Storage.GetAllElementSources(_nodes[_node.Id].GUID);
            // MinValue lets every source through the date filter below, which both the summary
            // path and the unfiltered path rely on.
            lastFilesDate = DateTime.MinValue;

            if (_onlyNew || this._bbiSummarizeSources.Checked)
            {
                if (sources != null && sources.Length > 0)
                {
                    // The arrays are indexed by the numeric source type, so every source type
                    // value must be below _sourceTypes.Length.
                    int[] sourceCounts = new int[_sourceTypes.Length];
                    DateTime[] lastSourceDates = new DateTime[_sourceTypes.Length];
                    Guid[] lastSourceSbases = new Guid[_sourceTypes.Length];

                    foreach (var srcInfo in sources)
                    {
                        var srcType = (int)srcInfo.sourceType;

                        sourceCounts[srcType]++;

                        // The strict comparison keeps the first source when two share the latest
                        // date. Because the arrays start at DateTime.MinValue, a source dated
                        // MinValue never updates them, and its type keeps Guid.Empty as the
                        // database.
                        if (lastSourceDates[srcType] < srcInfo.dateTime)
                        {
                            lastSourceDates[srcType] = srcInfo.dateTime;
                            lastSourceSbases[srcType] = srcInfo.dataBaseGuid;
                        }
                    }

                    // One summary per type that occurred. Example: sources of types 1, 1 and 3
                    // give two summaries, type 1 with filesCount 2 and type 3 with filesCount 1.
                    sources = new SourceInfo[sourceCounts.Count(k => k > 0)];

                    for (int srcType = 0, j = 0; srcType < sourceCounts.Length; srcType++)
                    {
                        if (sourceCounts[srcType] != 0)
                        {
                            var si = new SourceInfo();
                            si.sourceType = (SourceType)srcType;
                            si.filesCount = sourceCounts[srcType];
                            si.dataBaseGuid = lastSourceSbases[srcType];

                            sources[j++] = si;
                        }
                    }
                }
            }
            else if (_lastAllPeriod)
            {
                // The cutoff is 1 - 7 * _defaultDaysOffset days from now: an offset of 2 gives 13
                // days ago, an offset of 1 gives 6 days ago, and an offset of 0 gives tomorrow.
                lastFilesDate = DateTime.Now.AddDays(1 - 7 * _defaultDaysOffset);
            }

            if (sources != null && sources.Length > 0)
            {
                // Old children are cleared only once at least one source passes the filter, so a
                // failed filter keeps the previous pool nodes.
                if (sources.Any(x => x.dateTime >= lastFilesDate))
                {
                    this.RemoveEmptyPool(_nodes, _node);

                    ImageCollection ic = (ImageCollection)this._tlView.SelectImageList;
                    // Looked up by key in the select image list and used as the image of every new
                    // pool node.
                    int imgIndex = ic.Images.IndexOf(ic.Images["text_page_yellow_16"]);

                    // Unbound load batches the appended nodes until EndUnboundLoad.
                    this._tlView.BeginUnboundLoad();

                    bool withErrors = false;
                    foreach (var source in sources)
                    {
                        if (source.dateTime >= lastFilesDate)
                        {
                            // _foundSources is indexed from source type 1, so type 1 maps to entry
                            // 0.
                            int sIndex = (int)source.sourceType - 1;

                            // Disabled source kinds get no node, yet the method still returns
                            // true, because the filter check above already passed and the old
                            // children are already gone.
                            if (_foundSources[sIndex].Enabled)
                            {
                                int ind = _nodes.Count;
                                TreeListNode NSN = this._tlView.AppendNode(ImageTVCollection, _node);
                                ElementTreeListNode NSK = _nodes[NSN.Id];
                                NSK.sourceInfo = source;

                                if (!withErrors)
                                {
                                    try
                                    {
                                        // A MinValue date selects the count format with
                                        // filesCount. Any other date uses the date format, filled
                                        // with the date and time formatted by the panel's short
                                        // date and long time patterns.
                                        NSK.Caption = source.dateTime == DateTime.MinValue ?
                                            string.Format(_foundSources[sIndex].CountFormat, source.filesCount) :
                                            string.Format(_foundSources[sIndex].DateFormat,
                                                            source.dateTime.ToString(_shortDatePattern),
                                                            source.dateTime.ToString(_longTimePattern));
                                    }
                                    catch
                                    {
                                        // After the first formatting failure, later captions skip
                                        // formatting and show str_Error directly.
                                        withErrors = true;
                                        NSK.Caption = str_Error;
                                    }
                                }
                                else
                                {
                                    NSK.Caption = str_Error;
                                }

                                NSK.Index = ind;
                                NSK.Type = GroupNodeType.InPool;
                                NSK.ImageIndex = imgIndex;
                            }
                        }
                    }
                    this._tlView.EndUnboundLoad();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts a drag of the focused record when the press lands on a cell or a node image.
        /// Groups and missing records never start a drag, and for Point input elements do not
        /// either, so only the other node types are dragged. The payload comes from GetInfo.
        /// </summary>
        private void OnTlViewMouseDown(object sender, MouseEventArgs e)
        {
            var hit = this._tlView.CalcHitInfo(e.Location);
            if (hit.HitInfoType == HitInfoType.Cell || hit.HitInfoType == HitInfoType.SelectImage || hit.HitInfoType == HitInfoType.StateImage)
            {
                // The focused node is used, not the node under the hit point.
                var en = this._tlView.GetDataRecordByNode(this._tlView.FocusedNode) as ElementTreeListNode;
                if (en == null || en.Type == GroupNodeType.Group)
                    return;

                if (_inputType == ElementType.Point && en.Type == GroupNodeType.Element)
                    return;

                GarraTix.Utils.StartDoDragDrop(_rootItem, _inputType, this.GetInfo(en));
            }
        }

        /// <summary>
        /// For StylePolygon input only, arms _commenceDrag when the left button goes down on a cell
        /// or node image while the tree is idle and has a focused node. The drag itself starts in
        /// OnTlViewMouseMove_Ref.
        /// </summary>
        private void OnTlViewMouseDown_Ref(object sender, MouseEventArgs e)
        {
            if (_inputType != ElementType.StylePolygon)
                return;

            var _owner = (TreeList)sender;

            if (e.Button == MouseButtons.Left)
            {
                if (_owner.State == TreeListState.Regular)
                {
                    if (_owner.FocusedNode != null)
                    {
                        TreeListHitInfo hi = _owner.CalcHitInfo(e.Location);
                        if (hi.HitInfoType == HitInfoType.Cell ||
                            hi.HitInfoType == HitInfoType.SelectImage ||
                            hi.HitInfoType == HitInfoType.StateImage)
                        {
                            _commenceDrag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the armed drag for StylePolygon input, then keeps the column edit form pointed at
        /// the column header under the cursor.
        /// </summary>
        private void OnTlViewMouseMove_Ref(object sender, MouseEventArgs e)
        {
            var _owner = (TreeList)sender;

            if (e.Button == MouseButtons.Left)
            {
                // NodePressed together with the armed flag means the press began on a node in
                // OnTlViewMouseDown_Ref. Other input types never arm the flag.
                if (_owner.State == TreeListState.NodePressed && this._commenceDrag)
                {
                    var _node = (ElementTreeListNode)_owner.GetDataRecordByNode(_owner.FocusedNode);
                    // Only groups and elements that have a GUID can be dragged.
                    if (_node.GUID != Guid.Empty &&
                        (_node.Type == GroupNodeType.Group || _node.Type == GroupNodeType.Element))
                    {
                        var groupOrElem = _rootItem.GetInfoByUIDL(_inputType, _node.GUID);

                        // The payload is a new GroupOrElementInfo holding the fields read from
                        // _rootItem for this GUID.
                        var gEG = new GroupOrElementInfo();
                        gEG.Type = groupOrElem.Type;
                        gEG.GUID = groupOrElem.GUID;
                        gEG.Name = groupOrElem.Name;
                        gEG.Parent = groupOrElem.Parent;
                        gEG.Children = groupOrElem.Children;
                        gEG.kmlObject = groupOrElem.kmlObject;
                        gEG.kmlStyle = groupOrElem.kmlStyle;

                        // DoDragDrop returns only when the drag finishes, so the flag is cleared
                        // after the drop and one press starts at most one drag.
                        DragDropEffects ddr = _owner.DoDragDrop(gEG, DragDropEffects.Copy);
                        this._commenceDrag = false;
                    }
                }
            }

            // This part runs on every move, with or without a button held, and stops here when no
            // column edit form exists.
            if (this._columnEditForm == null)
                return;

            // Точка под курсором.
            Point location_under_cursor = this._tlView.PointToClient(Cursor.Position);
            // Cursor.Position is used instead of e.Location, so the result does not depend on
            // which control raised the event.
            TreeListHitInfo hi = this._tlView.CalcHitInfo(location_under_cursor);
            if (hi.HitInfoType == HitInfoType.Column)
            {
                this._columnEditForm.Column = hi.Column;
                return;
            }
            // Outside a column header, the form's column is cleared.
            this._columnEditForm.Column = null;
        }

        /// <summary>
        /// Colors the cells of a column by whether it is a reference column. Reference columns take
        /// the focused row's back color, and other columns a light gray at alpha 50 of 255. A null
        /// column is ignored.
        /// </summary>
        private void UpdateEditControl(TreeListColumn _tlColumn, bool _isRef)
        {
            if (_tlColumn == null)
                return;

            _tlColumn.AppearanceCell.BackColor = _isRef ? this._tlView.Appearance.FocusedRow.BackColor : Color.FromArgb(50, Color.LightGray);
        }

        /// <summary>
        /// Скрытие окна редактора ячейки
        /// </summary>
        public void HideEditForm()
        {
            this._columnEditForm.Hide();
        }

        /// <summary>
        /// Opens the node context menu on right clicks over cells, row indents, node images or
        /// empty space. It opens the reference menu on right clicks over a column header when
        /// referencing is allowed. Only the idle tree state reacts.
        /// </summary>
        private void OnTlRightMouseDown(object sender, MouseEventArgs e)
        {
            var _owner = (TreeList)sender;
            if (e.Button == MouseButtons.Right)
            {
                if (_owner.State == TreeListState.Regular)
                {
                    TreeListHitInfo hi = _owner.CalcHitInfo(e.Location);

                    if (hi.HitInfoType == HitInfoType.Cell ||
                        hi.HitInfoType == HitInfoType.RowIndent ||
                        hi.HitInfoType == HitInfoType.SelectImage ||
                        hi.HitInfoType == HitInfoType.Empty)
                    {
                        _owner.SetFocusedNode(hi.Node);
                        this._cntrlMenu.ShowPopup(_owner.PointToScreen(e.Location));
                    }
                    else if (hi.HitInfoType == HitInfoType.Column &&
                        this._bbiAllowReferencing.Checked)
                    {
                        // A Tag that is not a string counts as empty, which disables the submenu
                        // below.
                        string currValue = hi.Column.Tag is string ? (string)hi.Column.Tag : string.Empty;
                        // The clicked column is kept in _refMenuInfo so it stays available after
                        // this handler returns.
                        _refMenuInfo = hi.Column;

                        // Editor items are offered only for columns whose Tag starts with ref:.
                        this._editorsRefSubMenu.Enabled = currValue.StartsWith("ref:");

                        this._cntrlMenuRef.ShowPopup(_owner.PointToScreen(e.Location));
                    }
                }
            }

            // Any mouse-down that reaches this handler, whatever the button, disarms a pending
            // StylePolygon drag.
            _commenceDrag = false;
        }

        /// <summary>
        /// Suppresses the check box of pool nodes by marking the draw as handled without drawing
        /// anything. Nodes without an Id, or a data source that is not the record list, keep the
        /// default drawing.
        /// </summary>
        private void OnTlViewCustomDrawNodeCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            if (e.Node == null || e.Node.Id < 0) return;

            var _nodes = this._tlView.DataSource as List<ElementTreeListNode>;
            if (_nodes == null)
                return;

            if (_nodes[e.Node.Id].Type == GroupNodeType.InPool)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Writes the footer text. A negative _foundedCount means no highlighted search is active,
        /// and the text then describes the focused node. Otherwise the text reports the match count
        /// and the focused node's found index.
        /// </summary>
        private void OnTlViewCustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            string s = string.Empty;

            if (this._foundedCount < 0)
            {
                var _owner = (TreeList)sender;

                var subNode = _owner.FocusedNode;
                if (subNode == null)
                    return;

                var focNode = (ElementTreeListNode)_owner.GetDataRecordByNode(subNode);

                switch (focNode.Type)
                {
                    case GroupNodeType.Group:
                        // Counts children by type, indexed by the numeric GroupNodeType, so the
                        // type values must fall in 0 to 2. py counts elements whose state image
                        // index is 2.
                        int[] tags = new int[3];
                        int py = 0;

                        foreach (TreeListNode tln in subNode.Nodes)
                        {
                            focNode = (ElementTreeListNode)_owner.GetDataRecordByNode(tln);

                            tags[(int)focNode.Type]++;

                            if (focNode.Type == GroupNodeType.Element)
                            {
                                if (tln.StateImageIndex == 2)
                                    py++;
                            }
                        }

                        // Example: two subgroups and five elements, three of them with state image
                        // 2, give a groups line with 2 and an elements line reading 3 of 5.
                        if (tags[(int)GroupNodeType.Group] > 0)
                            s = string.Format(Resources.Body.ElementSelectorPanel_footerMessage, str_Groups, tags[(int)GroupNodeType.Group]);

                        if (tags[(int)GroupNodeType.Element] > 0)
                        {
                            if (!string.IsNullOrEmpty(s))
                                s += Environment.NewLine;

                            s += string.Format(Resources.Body.ElementSelectorPanel_footerMessageWithSelected,
                                _elementsCaption,
                                py,
                                str_of,
                                tags[(int)GroupNodeType.Element]);
                        }
                        break;

                    default:
                        switch (this._inputType)
                        {
                            case ElementType.Point:
                                // A pool node shows the package and collection of its parent
                                // element.
                                if (focNode.Type == GroupNodeType.InPool)
                                    focNode = (ElementTreeListNode)_owner.GetDataRecordByNode(subNode.ParentNode);
                                if (!GarraTix.Utils.InvalidGUID(_inputFileGUID))
                                {
                                    if (!string.IsNullOrEmpty(focNode.packageName))
                                    {
                                        s = string.Format(Resources.Body.ElementSelectorPanel_footerMessage,
                                            _inputFileGUID.ToString(),
                                            focNode.packageName);
                                    }
                                }
                                // The line break is added whenever the package line was written,
                                // before the collection line is checked.
                                if (!string.IsNullOrEmpty(s))
                                {
                                    s += Environment.NewLine;
                                }
                                if (!GarraTix.Utils.InvalidGUID(_inputCollectionGUID))
                                {
                                    if (focNode.collectionNumber != null)
                                    {
                                        s += string.Format(Resources.Body.ElementSelectorPanel_footerMessage_InCollection,
                                            _inputCollectionGUID.ToString(),
                                            focNode.collectionNumber);
                                    }
                                }
                                break;

                            // Style input shows the style line only when the style GUID is valid
                            // and the record has a style file ID. Other input types leave the
                            // footer empty.
                            case ElementType.StylePolygon:
                                if (GarraTix.Utils.InvalidGUID(_inputStyleGUID) || string.IsNullOrEmpty(focNode.styleFileID))
                                    break;

                                s = string.Format(Resources.Body.ElementSelectorPanel_footerMessage,
                                    _inputStyleGUID.ToString(),
                                    focNode.styleFileID);
                                break;
                        }
                        break;
                }
            }
            else
            {
                // Example: with 7 matches and the focused node third in search order, the text
                // holds the found count 7 followed by the current index 3.
                s = string.Format(Resources.Body.ElementSelectorPanel_footerMessage, str_Found, this._foundedCount);
                var _owner = (TreeList)sender;
                var subNode = _owner.FocusedNode;
                // Without a focused node or record, the handler returns before assigning e.Text.
                if (subNode == null)
                    return;

                var focNode = (ElementTreeListNode)_owner.GetDataRecordByNode(subNode);
                if (focNode == null)
                    return;

                // Index 0 marks a node that did not match.
                if (focNode.foundIndex > 0)
                {
                    s += string.Format(Resources.Body.ElementSelectorPanel_footerMessage_Global_Founded, str_curr, focNode.foundIndex);
                }
            }
            e.Text = s;
        }

        /// <summary>
        /// Draws the images of groups and elements itself, while pool nodes and missing records
        /// keep the default drawing. The main image is the record's statusImage, else the select
        /// image at ImageIndex. For a negative index it falls back to the first select image when
        /// the record has a GUID, and to no image when it does not.
        /// </summary>
        private void OnTlViewCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            ElementTreeListNode currNode = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;

            if (currNode == null || currNode.Type == GroupNodeType.InPool)
                return;

            e.Handled = true;

            ImageCollection icSelectImages = (ImageCollection)this._tlView.SelectImageList;
            if (icSelectImages != null)
            {
                Image img = currNode.statusImage;
                if (img == null)
                {
                    if (currNode.ImageIndex < 0)
                        img = currNode.GUID == Guid.Empty ? null : icSelectImages.Images[0];
                    else
                        img = icSelectImages.Images[currNode.ImageIndex];
                }

                switch (currNode.Type)
                {
                    // A group draws the folder icon, then the record image tinted by hue and
                    // shrunk inside it.
                    case GroupNodeType.Group:
                        Image groupImg = icSelectImages.Images["folder_16"];
                        // Each shared Image is locked while drawn, which serializes its use with
                        // any other code that locks the same object.
                        lock (groupImg)
                        {
                            e.Graphics.DrawImage(groupImg, e.SelectImageLocation);
                        }

                        if (img != null)
                        {
                            lock (img)
                            {
                                // Offsets scale with the image width over 32. A 16-pixel image
                                // gives scale 0.5, so it is drawn 13 by 13 pixels, offset by 1 and
                                // 2 pixels after truncation.
                                float scale = img.Width / 32f;
                                // _imageAttributes is shared across draws, and its color matrix is
                                // reset for each image before drawing.
                                _imageAttributes.SetColorMatrix(ImageHelper.GetHueMatrix(currNode.hue));
                                e.Graphics.DrawImage(img,
                                    new Rectangle(
                                        (int)(e.SelectImageLocation.X + 3f * scale),
                                        (int)(e.SelectImageLocation.Y + 5f * scale),
                                        (int)(img.Width - 6f * scale),
                                        (int)(img.Height - 6f * scale)),
                                    0, 0, img.Width, img.Height, GraphicsUnit.Pixel, _imageAttributes);
                            }
                        }
                        break;

                    case GroupNodeType.Element:
                        // An element draws its image at full size, tinted by hue.
                        if (img != null)
                        {
                            lock (img)
                            {
                                _imageAttributes.SetColorMatrix(ImageHelper.GetHueMatrix(currNode.hue));
                                e.Graphics.DrawImage(img,
                                    new Rectangle(
                                        e.SelectImageLocation.X,
                                        e.SelectImageLocation.Y,
                                        img.Width,
                                        img.Height),
                                    0, 0, img.Width, img.Height, GraphicsUnit.Pixel, _imageAttributes);
                            }
                        }
                        break;
                }
            }

            ImageCollection icStateImages = (ImageCollection)this._tlView.StateImageList;
            if (icStateImages != null)
            {
                // A negative state image index draws no state image.
                Image img2 = e.StateImageIndex >= 0 ?
                    icStateImages.Images[e.StateImageIndex] : null;
                if (img2 != null)
                {
                    lock (img2)
                    {
                        e.Graphics.DrawImage(img2, e.StateImageLocation);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs quick find with the use-references button, focuses the search box, then reruns the
        /// search and focuses the node it returns.
        /// </summary>
        private void OnBarButtonItemElementSelector_UseReferencesButtonClick(object sender, ItemClickEventArgs e)
        {
            this._bbiQuickFind.Down = this._bbiUseReferences.Checked;
            this._edSearch.Links[0].Focus();
            this._tlView.SetFocusedNode(this.SetFoundedState(this._tlView.FocusedNode));
            int fc = this._tlView.GetVisibleIndexByNode(this._tlView.FocusedNode);
        }

        /// <summary>
        /// Shows the container that holds the column manager.
        /// </summary>
        private void OnBarButtonItemElementSelector_FiltersClick(object sender, EventArgs e)
        {
            this._tlManageColumns.Parent.Show();
        }

        /// <summary>
        /// Reruns the search and focuses the node SetFoundedState returns.
        /// </summary>
        private void OnBarButtonItemElementSelector_FindClick(object sender, ItemClickEventArgs e)
        {
            this._tlView.SetFocusedNode(this.SetFoundedState(this._tlView.FocusedNode));

            int visibleIndex = this._tlView.GetVisibleIndexByNode(this._tlView.FocusedNode);
        }

        /// <summary>
        /// Clears the search text. The search itself is not rerun here.
        /// </summary>
        private void OnRepositoryItemButtonEdit_UseReferencesButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this._edSearch.EditValue = null;
        }

        /// <summary>
        /// Reruns the search and focuses the returned node, the same as the find button.
        /// </summary>
        private void OnBarButtonItemElementSelector_EnableSearchButtonClick(object sender, EventArgs e)
        {
            this._tlView.SetFocusedNode(
                this.SetFoundedState(this._tlView.FocusedNode));
            int visibleIndex = this._tlView.GetVisibleIndexByNode(this._tlView.FocusedNode);
        }

        /// <summary>
        /// Applies the current search text to the tree and returns the node to focus: the given
        /// node if it is still visible, otherwise the first visible node. An empty tree returns the
        /// given node with nothing changed. Highlight mode needs search text, quick find down and
        /// highlighting on. Any other combination resets the tree instead.
        /// </summary>
        private TreeListNode SetFoundedState(TreeListNode _initialNode)
        {
            TreeListNode currNode = this._tlView.Nodes.FirstNode;
            if (currNode == null)
                return _initialNode;

            string _searchText = this._edSearch.EditValue as string;
            bool _hasSearchText = !GarraTix.Utils.IsEmptyString(_searchText);

            // Search edit items are enabled only when there is search text.
            _searchEditBarControlItem.Enabled = _hasSearchText;
            _eeBarControlItem.Enabled = _hasSearchText;

            this._tlView.BeginUpdate();

            if (_hasSearchText && this._bbiQuickFind.Down && this._bbiHighlightFound.Checked)
            {
                _foundedCount = 0;

                // c numbers the matches from 1 in pre-order across all root nodes.
                int c = 0;

                // The BeforeExpand handler is attached only for the duration of this walk, around
                // the expansions made in SetSearchStateNodeColor.
                this._tlView.BeforeExpand += OnTlViewBeforeExpand;

                foreach (TreeListNode node in this._tlView.Nodes)
                {
                    _foundedCount += this.SetSearchStateNodeColor(this._tlView, node, _searchText, ref c);
                }

                this._tlView.BeforeExpand -= OnTlViewBeforeExpand;
            }
            else
            {
                // -1 tells the footer drawer that no search is active.
                _foundedCount = -1;

                TreeListNode node = currNode;
                do
                {
                    // The node advances before it is processed, so the first node is handled last,
                    // when GoForward returns to it. The loop relies on GoForward wrapping from the
                    // last node back to the first.
                    node = this.GoForward(node);

                    node.Visible = true;

                    ElementTreeListNode infoTLNode = (ElementTreeListNode)this._tlView
                        .GetDataRecordByNode(node);

                    infoTLNode.foundIndex = 0;

                    // Pool children of elements, hidden by an earlier search, are shown again.
                    if (infoTLNode.Type == GroupNodeType.Element)
                    {
                        foreach (TreeListNode child in node.Nodes)
                        {
                            child.Visible = true;
                        }
                    }
                } while (node != currNode);
            }

            this._tlView.EndUpdate();

            TreeListNode nodeToReturn = _initialNode;

            // GetNodeByVisibleIndex(0) gives the first visible node.
            if (nodeToReturn == null || !nodeToReturn.Visible)
                nodeToReturn = this._tlView.GetNodeByVisibleIndex(0);

            return nodeToReturn;
        }

        /// <summary>
        /// Applies the search to one node and its subtree, and returns how many nodes in it
        /// matched. Each match is numbered through _currentIndex in pre-order. A node stays visible
        /// only if it or a descendant matched.
        /// </summary>
        private int SetSearchStateNodeColor(
            TreeList _tlView,
            TreeListNode _treeListNode,
            string _searchText,
            ref int _currentIndex)
        {
            int _returnCount = 0;
            ElementTreeListNode currentNode = (ElementTreeListNode)_tlView.GetDataRecordByNode(_treeListNode);
            switch (currentNode.Type)
            {
                case GroupNodeType.Element:
                    // An element matches on its own only. A match shows its pool children and a
                    // miss hides them.
                    if (IsNodeFound(_tlView, _treeListNode, _searchText))
                    {
                        _returnCount++;
                        currentNode.foundIndex = ++_currentIndex;

                        foreach (TreeListNode child in _treeListNode.Nodes)
                            child.Visible = true;
                    }
                    else
                    {
                        currentNode.foundIndex = 0;

                        foreach (TreeListNode child in _treeListNode.Nodes)
                            child.Visible = false;
                    }
                    break;

                case GroupNodeType.InPool:
                    // Pool nodes return before visibility is set, so their visibility is left to
                    // their element.
                    return 0;

                case GroupNodeType.Group:
                    // A group's own match is counted and numbered before its children, so it gets
                    // the lower index.
                    if (IsNodeFound(_tlView, _treeListNode, _searchText))
                    {
                        _returnCount++;
                        currentNode.foundIndex = ++_currentIndex;
                    }
                    else
                    {
                        currentNode.foundIndex = 0;
                    }

                    int childrenCount = 0;
                    foreach (TreeListNode child in _treeListNode.Nodes)
                        childrenCount += this.SetSearchStateNodeColor(_tlView, child, _searchText, ref _currentIndex);

                    // A collapsed group with a matching descendant is expanded and recorded in
                    // _expandedNodes. A group that matches only by itself stays collapsed.
                    if (childrenCount > 0)
                    {
                        if (!_treeListNode.Expanded)
                        {
                            _treeListNode.Expanded = true;
                            _expandedNodes.Add(new FoundedItems(currentNode));
                        }
                    }

                    _returnCount += childrenCount;
                    break;
            }

            // Example: a matching group whose only child element misses returns 1 and stays
            // visible while the child is hidden. A group with no match anywhere returns 0 and is
            // hidden.
            _treeListNode.Visible = _returnCount > 0;

            return _returnCount;
        }
    }
}
