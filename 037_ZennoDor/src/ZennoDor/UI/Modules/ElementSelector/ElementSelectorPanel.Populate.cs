/*
 * Builds and drives the element selector tree: it fills a node with child entries describing its
 * data sources and handles the tree's mouse events for setup, drag and drop, context menus and
 * check box drawing. PopulateNodes reads source records through the device selector provider and
 * either merges them into one entry per source type or filters them by age, then appends one child
 * per entry. TrackMouseDown sets IsBuilt, HandleDragMove needs it to start a drag and clears it
 * afterwards, and HandleContextMenu clears it on every call. While ColumnsEditForm exists, mouse
 * moves highlight the column under the cursor in that form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.DataSources;

using GarraTix.UI.ModuleProviders;
using GarraTix;

using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using GarraTix.UI;


namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region Attach & detach TreeList data
        /// <summary>
        /// Returns true when at least one source passed the age filter and the child list was
        /// rebuilt, even if every entry's type is hidden and no child gets added; returns false and
        /// leaves existing children untouched when there are no sources or none are recent enough.
        /// The data record for node.Id is looked up in elementsNodes, so that list must be the
        /// tree's data source.
        /// </summary>
        private bool PopulateNodes(
            List<ElementTreeListNode> elementsNodes, 
            TreeListNode node, 
            bool hasAll, 
            bool isActualOnly,
            int actualPeriod,
            GarraTix.IZennoDor root
        )
        {
            SourceInfo[] sources = null;
            int[] cntSrc = null;
            int src = 0;
            ImageCollection collection = null;
            int idx = 0;
            bool hasErr = false;
            DateTime crTime = DateTime.MinValue;
            DateTime[] lastTime = null;
            Guid[] cat = null;

            if((sources = ((IDeviceSelectorProvider)root.DeviceSelector).GetSourcesInfo(elementsNodes[node.Id].GUID)) == null) return false;
            if(sources.Length <= 0) return false;
            // Merged mode: for each source type, count its records and keep the database GUID of
            // its newest record. A type with three files and one with none gives a single entry
            // with filesCount 3.
            if(hasAll || ShowHiddenCheck.Checked)
            {
                cntSrc = new int[sourceTypes.Length];
                lastTime = new DateTime[sourceTypes.Length];
                cat = new Guid[sourceTypes.Length];
                foreach (var itm in sources)
                {
                    src = (int)itm.sourceType;
                    cntSrc[src]++;
                    if(lastTime[src] < itm.dateTime)
                    {
                        lastTime[src] = itm.dateTime;
                        cat[src] = itm.dataBaseGuid;
                    }
                }
                sources = new SourceInfo[cntSrc.Count(i => (i != 0))];
                int pos = 0;
                for (int index = 0; index < cntSrc.Length; index++)
                {
                    if (cntSrc[index] == 0) continue;
                    // The merged entries keep dateTime at its default of DateTime.MinValue, which
                    // later picks the count-based name format, and crTime stays MinValue, so none
                    // of them is filtered out.
                    sources[pos++] = new SourceInfo { sourceType = (SourceType)index, filesCount = cntSrc[index], dataBaseGuid = cat[index] };
                }
            }
            else
            {
                // The cutoff keeps records from the last 7 * actualPeriod days, today included:
                // with actualPeriod 2 it is today minus 13 days. Without isActualOnly, crTime
                // stays MinValue and every record passes.
                if(isActualOnly) crTime = DateTime.Today.AddDays(1 - 7 * actualPeriod);
            }

            if(sources == null) return false;
            if(sources.Length <= 0) return false;
            if(sources.Any(i => { return (i.dateTime >= crTime); }))
            {
                // Old children are removed only after a record is known to pass the filter, and
                // the appends are wrapped in BeginSort/EndSort so the tree sorts once at the end.
                DeleteChildNodes(elementsNodes, node);

                elementTree.BeginSort();
                collection = elementTree.SelectImageList as ImageCollection;

                idx = collection.Images.IndexOf(collection.Images[ESNodeType.SourceLocation.ToString()]);

                foreach (var itm in sources)
                {
                    if (itm.dateTime < crTime) continue;

                    // SourceParameters is indexed by source type minus one, whereas the counting
                    // arrays above use the source type itself.
                    int i = (int)itm.sourceType - 1;
                    if (SourceParameters[i].show == false) continue;

                    // The ID is computed before the new node is appended, so it is unique among
                    // the nodes that already exist.
                    int k = ElementTreeViewNodeExtenders.GetUniqueID(elementsNodes.Cast<ElementTreeListNode>().ToList());
                    var etln = new ElementTreeListNode();
                    var treeNode = elementTree.AppendNode(etln, node);
                    // AppendNode adds the record to the bound list, so the new record is read back
                    // through the tree node's Id.
                    var sourceNode = elementsNodes[treeNode.Id];
                    sourceNode.sourceInfo = itm;

                    // After the first formatting exception, every later child is named str_Error
                    // without trying the format again.
                    if (!hasErr)
                    {
                        try
                        {
                            sourceNode.Name = (itm.dateTime == DateTime.MinValue) ? 
                                string.Format(SourceParameters[i].formatInPeriodMode, itm.filesCount) : 
                                string.Format(SourceParameters[i].formatInFilesMode, itm.dateTime.ToString(FilterText), itm.dateTime.ToString(ExportPath));
                        }
                        catch
                        {
                            hasErr = true;
                            sourceNode.Name = str_Error;
                        }
                    }
                    else
                    {
                        sourceNode.Name = str_Error;
                    }
                    sourceNode.ID = k;
                    sourceNode.Type = GroupNodeType.ElementsNode;
                    sourceNode.ImageIndex = idx;
                }

                elementTree.EndSort();

                return true;
            }

            return false;
        }

        private void HandleSetupClick(object sender, MouseEventArgs ev)
        {
            // Masking with Keys.Control means the setup form opens whenever Ctrl is held, also
            // together with Shift or Alt.
            int i = ((int)ModifierKeys) & (int)Keys.Control;

            switch (i)
            {
                case ((int)Keys.Control):
                    TreeListHitInfo hitInfo = elementTree.CalcHitInfo(ev.Location);
                    switch (hitInfo.HitInfoType)
                    {
                        case HitInfoType.Cell:
                        case HitInfoType.RowIndent:
                        case HitInfoType.RowPreview:
                            break;
                        default:
                            return;
                    }

                    ElementTreeListNode get = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeListNode;
                    if (get == null) return;
                    if (get.Type == GroupNodeType.GroupNode) return;
                    // Group nodes never open the setup form; for geofences, element nodes are also
                    // excluded, which leaves only the source entries added by PopulateNodes.
                    if (elementType == ElementType.Geofences && get.Type == GroupNodeType.ElementNode) return;

                    Shell.ShowSetupForm(elementType, GetNodeGuid(get));
                    break;
            }
            
        }

        /// <summary>
        /// Arms dragging only for device trees, and only when a plain left press lands on a row of
        /// a tree that has a focused node.
        /// </summary>
        private void TrackMouseDown(object sender, MouseEventArgs ev)
        {
            if (elementType != ElementType.Devices) return;

            TreeList tree = (TreeList)sender;
            if (ev.Button != MouseButtons.Left) return;
            if (tree.State != TreeListState.Regular) return;
            if (tree.FocusedNode == null) return;

            TreeListHitInfo hitInfo = tree.CalcHitInfo(ev.Location);
            switch (hitInfo.HitInfoType)
            {
                case HitInfoType.Cell:
                case HitInfoType.RowIndent:
                case HitInfoType.RowPreview:
                    IsBuilt = true;
                    break;
            }
        }

        private void HandleDragMove(object sender, MouseEventArgs ev)
        {
            TreeList tree = (TreeList)sender;

            // A drag starts only while the press that TrackMouseDown armed is still held, and only
            // for group or element records with a non-empty GUID.
            if (ev.Button == MouseButtons.Left && tree.State == TreeListState.NodePressed && IsBuilt)
            {
                ElementTreeListNode get = (ElementTreeListNode)tree.GetDataRecordByNode(tree.FocusedNode);
                if (get.GUID != Guid.Empty)
                {
                    if (get.Type == GroupNodeType.GroupNode || get.Type == GroupNodeType.ElementNode)
                    {
                        // Get selected item from tree
                        GroupOrElementInfo selectedGroupOrElement = ((GarraTix.IZennoDor)Shell).GetElementNodeInfo(
                            elementType,
                            get.GUID
                        );
                        // A new info object is passed, copying the fields of the one the shell
                        // returned. DoDragDrop does not return until the drop ends, and IsBuilt is
                        // then cleared so the same press cannot start a second drag.
                        tree.DoDragDrop(new GroupOrElementInfo
                        {
                            Type = selectedGroupOrElement.Type,
                            GUID = selectedGroupOrElement.GUID,
                            Name = selectedGroupOrElement.Name,
                            Parent = selectedGroupOrElement.Parent,
                            Children = selectedGroupOrElement.Children
                        }, DragDropEffects.Copy);
                        IsBuilt = false;
                    }
                }
            }

            // Column highlighting runs on every move, whatever happened with dragging. It uses the
            // current cursor position mapped into elementTree rather than the event location.
            if (ColumnsEditForm == null) return;
            Point point = elementTree.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = elementTree.CalcHitInfo(point);
            switch (hitInfo.HitInfoType)
            {
                case HitInfoType.Column:
                    ColumnsEditForm.HighlightColumn(hitInfo.Column);
                    break;
                default:
                    ColumnsEditForm.HighlightColumn(null);
                    break;
            }
        }

        private void SetColumnHeaderHighlight(TreeListColumn column, bool state)
        {
            if (column != null)
            {
                // A true state restores the normal header text colour; false paints the header
                // text red with an alpha of 50. A null column is ignored.
                column.AppearanceHeader.ForeColor = (state == true) ? 
                    elementTree.Appearance.HeaderPanel.ForeColor : 
                    Color.FromArgb(50, Color.Red);
            }
        }

        public void HideEditForm()
        {
            ColumnsEditForm.Close();
        }

        
        private void HandleContextMenu(object sender, MouseEventArgs ev)
        {
            TreeList tree = (TreeList)sender;
            TreeListHitInfo hitInfo;
            switch (ev.Button)
            {
                case MouseButtons.Right:

                    // The menu opens only in the regular state, so a right click during other tree
                    // operations is ignored.
                    if (tree.State != TreeListState.Regular) break;

                    hitInfo = tree.CalcHitInfo(ev.Location);

                    switch (hitInfo.HitInfoType)
                    {
                        case HitInfoType.Cell:
                        case HitInfoType.Row:
                        case HitInfoType.RowPreview:
                        case HitInfoType.Empty:
                            // The node under the cursor is focused before the menu opens, so the
                            // menu commands act on the clicked row.
                            tree.FocusedNode = hitInfo.Node;
                            contextMenu.ShowPopup(tree.PointToScreen(ev.Location));
                            break;
                        case HitInfoType.Column:
                            if (EditFormToggle.Checked)
                            {
                                // A column whose Tag is not a string counts as having an empty
                                // tag. Only the column tagged "Pictogramm" disables the Clear
                                // button.
                                string columnTag = (hitInfo.Column.Tag is string) ? (string)hitInfo.Column.Tag : String.Empty;

                                NameColumn = hitInfo.Column;
                                ClearButton.Enabled = columnTag != "Pictogramm";
                                GroupMenu.ShowPopup(tree.PointToScreen(ev.Location));
                            }
                            break;
                    }

                    break;
            }

            // IsBuilt is cleared for every button and hit type, so a drag has to be armed again by
            // a new press.
            IsBuilt = false;
        }

        private void OnCustomDrawCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs ev)
        {
            TreeListNode args = ev.Node;

            if (args == null) return;
            // Guards against negative ids, a data source that is not the expected list, and ids
            // beyond its end before indexing.
            if (args.Id < 0) return;

            List<ElementTreeListNode> elementsNodes = elementTree.DataSource as List<ElementTreeListNode>;

            if (elementsNodes == null) return;
            if (args.Id >= elementsNodes.Count) return;
            

            if (elementsNodes[ev.Node.Id].Type == GroupNodeType.ElementsNode)
            {
                // Marking the event handled skips the default painting, so source entries
                // (ElementsNode) show no check box.
                ev.Handled = true;
                return;
            }
        }
        #endregion
    }
}
