/*
 * Event handlers for the element tree wgn, the options tree whb and the document tabs of
 * ElementsForm. Before focus moves, a node collapses, files are dropped or elements are exported,
 * pending edits go through tryApply; a false result cancels the action. Cell edits in the element
 * tree go to changesOccured overloads, chosen by the edited column. Ticking an option in whb
 * writes or removes group settings on the focused element and pushes the result to the other
 * option nodes of the same module and type. Copy and paste move ElementExchangeItem arrays through
 * ApStringsMA, and pasted nodes join both wdx and wdy. The flags wev and wew are shared between
 * these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;
using GarraTix;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using System.Drawing.Imaging;
using DevExpress.XtraTreeList.Nodes;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors.Controls;
using GarraTix.Extenders;
using System.Drawing;
using DevExpress.XtraEditors.Repository;
using ZennoDor.Classes;
using ZennoDor.Modules.SerialNumberSelector;
using DevExpress.XtraTab;

namespace ZennoDor
{
    public partial class ElementsForm : CustomSetupForm
    {
        private void treeList1_CellValueChanged(object a, CellValueChangedEventArgs e)
        {
            // Editing column wgo only reports a change. Columns wgp and wgq pass their
            // serialization key with the new value, and wgr carries the capacity.
            if (e.Column == wgo)
            {
                changesOccured(true, false);
            }
            else if (e.Column == wgp)
            {
                changesOccured(GarraTix.Constants.Serialization.Elements.Manufacturer, e.Value, e.Node);
            }
            else if (e.Column == wgq)
            {
                changesOccured(GarraTix.Constants.Serialization.Elements.Model, e.Value, e.Node);
            }
            else if (e.Column == wgr)
            {
                // A non-decimal value, such as null from a cleared editor, leaves v null and
                // clears the capacity. A decimal is truncated, so 12.0m becomes 12.
                Nullable<int> v = null;
                if (e.Value is decimal)
                {
                    v = (int)(decimal)e.Value;
                }
                // A null capacity is always accepted. A number is accepted only if
                // weq.isValidCapacity allows it; otherwise the node and the cell are reset to the
                // capacity stored in the element's serial number settings, or to null if there is
                // none.
                if (!v.HasValue || weq.isValidCapacity(v.GetValueOrDefault()))
                {
                    changesOccured(v, e.Node);
                }
                else
                {
                    ElementTreeViewNode vn = tryGetDataObject(e.Node);
                    Nullable<int> oCap = cachedCapacity(vn);
                    vn.setCapacity(oCap);
                    // The reverted value is written both to the data object and to e.Value, and
                    // the node is redrawn, so the grid and the record agree again.
                    e.Value = oCap;
                    wgn.RefreshNode(e.Node);
                }
            }
        }
        
        private void treeList1_BeforeFocusNode(object a, BeforeFocusNodeEventArgs e)
        {
            // Focus may leave the current element only if its pending edits can be applied. A
            // failed apply keeps the user on the node with the invalid data.
            e.CanFocus = tryApply(false, false);
        }

        private void treeList1_BeforeCollapse(object a, BeforeCollapseEventArgs e)
        {
            //if the focused element lies inside the node that we are about to collapse,
            //apply the changes
            if (wgn.FocusedNode != null && wgn.FocusedNode.HasAsParent(e.Node))
            {
                e.CanCollapse = tryApply(false, false);
            }
        }

        private void treeList1_CompareNodeValues(object a, CompareNodeValuesEventArgs e)
        {
            TreeList tl = (TreeList)a;
            ElementTreeViewNode first = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node1);
            ElementTreeViewNode second = (ElementTreeViewNode)tl.GetDataRecordByNode(e.Node2);

            // Nodes group by Type first. On a tie, the clicked column's comparer decides, and then
            // every other comparer in CompareNodes in index order. For example, sorting by column
            // 2 compares type, then CompareNodes[2], then 0, 1, 3 and so on, stopping at the first
            // non-zero result.
            int result = first.Type.CompareTo(second.Type);
            if (result == 0)
            {
                // CompareNodes is indexed by AbsoluteIndex, so it needs an entry for every column
                // of this tree or the lookup throws.
                result = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex](first, second);
                if (result == 0)
                {
                    for (int i = 0; i < ElementTreeViewNode.CompareNodes.Length; i++)
                    {
                        if (i != e.Column.AbsoluteIndex && (result = ElementTreeViewNode.CompareNodes[i](first, second)) != 0)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Only the type comparison is negated for a descending sort; the column
                // comparisons pass through unchanged.
                if (e.SortOrder == System.Windows.Forms.SortOrder.Descending)
                {
                    result = -result;
                }
            }
            
            e.Result = result;
        }

        private void treeList1_CustomDrawNodeImages(object a, CustomDrawNodeImagesEventArgs e)
        {
            // When wfa is false, or the node is an All group or has no ElementTreeViewNode record,
            // the tree draws its images itself. Otherwise Handled suppresses default drawing and
            // every image is painted below.
            if (!wfa) return;
            ElementTreeViewNode n = ((TreeList)a).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
            if (n == null || n.Type == GroupNodeType.All) return;

            e.Handled = true;
            ImageCollection c = (ImageCollection)wgn.SelectImageList;
            if (c != null)
            {
                // A negative SelectImageIndex means no select image. Dev nodes then still get the
                // computer icon, and Elm nodes get nothing.
                Image i2 = e.SelectImageIndex >= 0 ? c.Images[e.SelectImageIndex] : null;
                switch (n.Type)
                {
                    case GroupNodeType.Dev:
                        {
                            Image i = c.Images["computer.bmp"];
                            if (i != null)
                            {
                                // Each shared Image is locked while GDI+ draws it, because one
                                // Image object cannot be drawn from two places at once.
                                lock (i)
                                {
                                    e.Graphics.DrawImage(i, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, i.Width, i.Height, GraphicsUnit.Pixel);
                                    if (i2 != null)
                                    {
                                        lock (i2)
                                        {
                                            // The node's own icon is drawn as an inset overlay on
                                            // the computer icon. With scaleFactor 0.5, the offset
                                            // is (int)(X+1.5) and (int)(Y+2.5), so X=20, Y=40
                                            // gives 21,42, and the size is 16-3 = 13 pixels
                                            // square.
                                            float scaleFactor = 0.5f;
                                            // The image attributes in wee get a colour matrix
                                            // built from the node's hue, so each node's icon is
                                            // tinted by its own hue value. The matrix is reset
                                            // before every draw because wee is shared.
                                            wee.SetColorMatrix(hueColorMatrix(n.hue));
                                            e.Graphics.DrawImage(i2, new Rectangle((int)(e.SelectImageLocation.X + 3f * scaleFactor), (int)(e.SelectImageLocation.Y + 5f * scaleFactor), (int)(16f - 6f * scaleFactor), (int)(16f - 6f * scaleFactor)), 0, 0, i2.Width, i2.Height, GraphicsUnit.Pixel, wee);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    case GroupNodeType.Elm:
                        {
                            if (i2 != null)
                            {
                                lock (i2)
                                {
                                    wee.SetColorMatrix(hueColorMatrix(n.hue));
                                    e.Graphics.DrawImage(i2, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, i2.Width, i2.Height, GraphicsUnit.Pixel, wee);
                                }
                            }
                            break;
                        }    
                }
            }

            // The state image is drawn untinted at its own location. It is still drawn after the
            // custom branch above, because Handled also stopped the default state-image drawing.
            ImageCollection c2 = (ImageCollection)wgn.StateImageList;
            if (c2 != null)
            {
                Image i3 = e.StateImageIndex >= 0 ? c2.Images[e.StateImageIndex] : null;
                if (i3 != null)
                {
                    lock (i3)
                    {
                        e.Graphics.DrawImage(i3, e.StateImageLocation);
                    }
                }
            }
        }

        private void treeList1_CustomDrawColumnHeader(object a, CustomDrawColumnHeaderEventArgs e)
        {
        }

        private void treeList1_ValidateNode(object a, BaseContainerValidateEditorEventArgs e)
        {
            // Only the wgo column is validated: an empty or non-string value is rejected with
            // str_EmptyNameError, so this column's editor cannot save an empty value.
            if (((TreeList)a).FocusedColumn != wgo) return;
            string text = e.Value as string;
            if (String.IsNullOrEmpty(text))
            {
                e.Valid = false;
                e.ErrorText = str_EmptyNameError;
            }
        }

        private void treeList1_Click(object a, EventArgs e)
        {
            refreshTreeState((TreeList)a);
        }

        private void treeList1_DragOver(object a, DragEventArgs e)
        {
            // The effect starts as None, so a drop is allowed only onto a Dev node. Nodes dragged
            // inside the tree become a Move, and files from Explorer become a Copy.
            e.Effect = DragDropEffects.None;
            TreeListNode target = HitTest((TreeList)a, new Point(e.X, e.Y));
            if (target != null && tryGetDataObject(target).Type == GroupNodeType.Dev)
            {
                if (e.Data.GetDataPresent(typeof(TreeListNode)))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        private void treeList1_DragDrop(object a, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Copy)
            {
                string[] f = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (f != null)
                {
                    TreeListNode target = HitTest((TreeList)a, new Point(e.X, e.Y));
                    if (target != null)
                    {
                        // Dropped files are inserted only once the current element's edits have
                        // been applied. If applying fails, the files are ignored.
                        if (!tryApply(false, false))
                        {
                            return;
                        }

                        OpenFileAndInsert(f, target);
                    }
                }
            }

            if (e.Effect == DragDropEffects.Move)
            {
                TreeListNode target = HitTest((TreeList)a, new Point(e.X, e.Y));
                if (target != null)
                {
                    HashSet<TreeListNode> nodes = new HashSet<TreeListNode>();
                    ElementTreeViewNode hostParent = tryGetDataObject(target);
                    if (hostParent.Type != GroupNodeType.Dev) return;

                    // The drop target and all its ancestors are collected. A selected node that is
                    // the target, or one of its ancestors, is then skipped, so a group is never
                    // moved into itself or into one of its descendants.
                    for (TreeListNode t = target; t != null; t = t.ParentNode)
                    {
                        nodes.Add(t);
                    }

                    foreach (TreeListNode tn in wgn.Selection.Where(tn2 => !nodes.Contains(tn2)))
                    {
                        wgn.MoveNode(tn, target);
                        // MoveNode changes only the tree. ParentUID is set to match, and the tree
                        // is then reloaded from the data so the two stay in step.
                        tryGetDataObject(tn).ParentUID = hostParent.NodeUID;
                    }

                    reloadTree(true);
                }
                // The effect is reset after a move. The Move here has already been done by this
                // handler.
                e.Effect = DragDropEffects.None;
            }
            refreshTreeState((TreeList)a);
        }

        private void treeList1_FilterNode(object a, FilterNodeEventArgs e)
        {
            // Nodes whose Tag converts to an empty string are left to the tree's default
            // filtering. For all other nodes Handled is true, so they are made visible and their
            // parents are shown as well.
            string nodeName = e.Node != null ? Convert.ToString(e.Node.Tag) : null;
            if (String.IsNullOrEmpty(nodeName)) return;

            e.Handled = true;
            e.Node.Visible = e.Handled;
            if (e.Handled)
            {
                showParentNodes(e.Node);
            }
        }

        private void treeList1_FocusedNodeChanged(object a, FocusedNodeChangedEventArgs e)
        {
            // A new focused element starts with wew cleared. The enabled state of the buttons is
            // recomputed, and the change state is refreshed.
            wew = false;
            changeView();
            changesOccured(false, false);
        }

        private void popupMenu1_BeforePopup(object sender, CancelEventArgs e)
        {
            // The context menu opens only when a focused node exists in wgn and is not node Id 0,
            // and the option node focused in whb has Settings.
            e.Cancel = (wgn.FocusedNode == null || wgn.FocusedNode.Id == 0 || tryGetOptionObject(whb.FocusedNode).Settings == null);
        }

        private void treeList2_GetCustomNodeCellEdit(object a, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != whd) return;
            OptionsTreeViewNode cn = (OptionsTreeViewNode)((TreeList)a).GetDataRecordByNode(e.Node);

            // An option row whose Selected has a value, and which is not limited to element
            // settings, gets the whe editor. Every other row in this column gets wed.
            e.RepositoryItem = (cn.Selected.HasValue && !cn.hasElementSettingsOnly) ? whe : wed;
        }

        private void treeList2_CellValueChanged(object a, CellValueChangedEventArgs e)
        {
            if (e.Column != whd) return;
            // wev swallows exactly one value-change event: it is cleared and the handler returns
            // without applying anything.
            if (wev) { wev = false; return; }
            // The element's pending edits are applied first, so the settings below are written
            // onto up-to-date data.
            tryApply(true, false);
            ElementTreeViewNode elm = tryGetDataObject(wgn.FocusedNode);
            OptionsTreeViewNode cn = tryGetOptionObject(e.Node);

            InstalledModule inst = cn.iModule;
            SettingsType partType = cn.Type;
            int arrayIndex = cn.SettingsArrayIndex;
            // The cell holds a nullable bool. Only true stores settings; false and null both
            // remove the module's settings at this array index.
            bool? value = (bool?)e.Value;

            // Only the two group setting types are written here. For other types the switch does
            // nothing, and the element is still told through setSettings below.
            switch (partType)
            {
                case SettingsType.GrpComSettings:
                    {
                        if (value == true)
                        {
                            elm.GrpComSettings.setSettings(inst, cn.Settings, arrayIndex);
                        }
                        else
                        {
                            elm.GrpComSettings.removeSettings(inst, arrayIndex);
                        }
                        break;
                    }
                case SettingsType.GrpIndSettings:
                    {
                        if (value == true)
                        {
                            elm.GrpIndSettings.setSettings(inst, cn.Settings, arrayIndex);
                        }
                        else
                        {
                            elm.GrpIndSettings.removeSettings(inst, arrayIndex);
                        }
                        break;
                    }
            }

            elm.setSettings(partType, inst);
            ElementTreeViewNode vel = wgn.GetDataRecordByNode(wgn.FocusedNode) as ElementTreeViewNode;
            cn.reinitializePropertyGroups(wdy, vel, false);

            //Are there other options nodes that depend on
            //the current module settings? Then make them re-read
            //the module settings
            foreach (OptionsTreeViewNode opt in wdz.Where(oTVN => oTVN != cn && oTVN.iModule == inst && oTVN.Type == partType))
            {
                opt.reinitializePropertyGroups(wdy, vel, true);
                opt.Settings = cn.Settings;
                opt.ElementSettings = cn.ElementSettings;

                TreeListNode tln = whb.FindNodeByKeyID(opt.NodeUID);
                if (tln != null) whb.RefreshCell(tln, whd);
            }

            //When changing the properties of the PropertiesRegistry module
            //we must rearrange and recompute all the rule modules that depend
            //on it.
            if (cn.iModule == Program.Settings.propertiesRegistryModule)
            {
                wgn.BeginUpdate();
                synchronousOptionsInitialize(elm);
                recursiveElementBind(elm);
                wgn.EndUpdate();
            }

            //update the changed setting state and force the tree to update properties too
            changesOccured(false, false);
            // The edit is committed and the cell redrawn, so the check box shows the value just
            // stored.
            whb.EndCurrentEdit();
            whb.RefreshCell(e.Node, e.Column);
        }

        private void treeList2_CompareNodeValues(object a, CompareNodeValuesEventArgs e)
        {
            OptionsTreeViewNode first = tryGetOptionObject(e.Node1);
            OptionsTreeViewNode second = tryGetOptionObject(e.Node2);
            
            int result;
            // In the name column, nodes without children sort before nodes with children, since
            // false is less than true, and then by displayed name.
            if (e.Column == whc)
            {
                result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
                if (result == 0)
                {
                    result = String.Compare(e.Node1.GetDisplayText(whc), e.Node2.GetDisplayText(whc));
                }
            }
            else
            {
                // In the check column, Nullable.Compare sorts null before false before true. Ties
                // fall back to the same children-then-name order.
                result = Nullable.Compare(first.Selected, second.Selected);
                if (result == 0)
                {
                    result = e.Node1.HasChildren.CompareTo(e.Node2.HasChildren);
                    if (result == 0)
                    {
                        result = String.Compare(e.Node1.GetDisplayText(whc), e.Node2.GetDisplayText(whc));
                    }
                }
            }

            e.Result = result;
        }

        private void treeList2_BeforeFocusNode(object a, BeforeFocusNodeEventArgs e)
        {
            // As with the element tree, focus may leave the current option only if pending edits
            // apply.
            e.CanFocus = tryApply(false, false);
        }

        private void treeList1_KeyDown(object a, KeyEventArgs e)
        {
            // Ctrl+C and Ctrl+V click wgb and wgc, so the keyboard goes through the same handlers
            // and enabled state as the buttons. Handled stops the tree from treating the keys
            // itself.
            switch (e.KeyCode)
            {
                case Keys.C:
                    {
                        if (e.Control)
                        {
                            wgb.PerformClick();
                            e.Handled = true;
                        }
                        break;
                    }
                case Keys.V:
                    {
                        if (e.Control)
                        {
                            wgc.PerformClick();
                            e.Handled = true;
                        }
                        break;
                    }
            }
        }

        private void treeList1_MouseDown(object a, MouseEventArgs e)
        {
            TreeList tl = (TreeList)a;
            if (e.Button == MouseButtons.Right)
            {
                // The menu is shown only while the tree is idle, not while it edits or drags. It
                // opens only for a right-click on a column header, a column button, a filter
                // button or an empty area; there the hit's node is focused first.
                if (tl.State == TreeListState.Regular)
                {
                    TreeListHitInfo hitInfo = tl.CalcHitInfo(e.Location);
                    if (hitInfo.HitInfoType == HitInfoType.Column ||
                        hitInfo.HitInfoType == HitInfoType.ColumnButton ||
                        hitInfo.HitInfoType == HitInfoType.ColumnFilterButton ||
                        hitInfo.HitInfoType == HitInfoType.Empty)
                    {
                        tl.FocusedNode = hitInfo.Node;
                        wgd.ShowPopup(tl.PointToScreen(e.Location));
                    }
                }
            }
        }

        private void treeList2_ShowingEditor(object a, CancelEventArgs e)
        {
            ElementTreeViewNode vn = tryGetDataObject(wgn.FocusedNode);
            OptionsTreeViewNode cn = tryGetOptionObject(whb.FocusedNode);
            // If acceptSettingsForNode refuses this element and option pair, the editor is
            // cancelled and wew is set. Otherwise wew is cleared and the buttons are updated.
            if (!acceptSettingsForNode(vn, cn))
            {
                wew = true;
                e.Cancel = true;
                return;
            }
            wew = false;
            changeView();
        }
        
        private void changeView()
        {
            ElementTreeViewNode vn = tryGetDataObject(wgn.FocusedNode);
            OptionsTreeViewNode cn = tryGetOptionObject(whb.FocusedNode);

            bool haveNode = acceptSettingsForNode(vn, cn);
            // Settings count as shown only when both trees have a visible focused node, the pair
            // is accepted, and the option's type is not None.
            bool showSettings = haveNode && wgn.FocusedNode != null && wgn.FocusedNode.Visible && whb.FocusedNode != null && whb.FocusedNode.Visible && cn.Type != SettingsType.None;
            // wgb needs shown settings and either a ticked option or element settings. wgc depends
            // only on the clipboard holding the "ElementExchangeItems" format. wge needs a Dev
            // node with children and an option not limited to element settings.
            wgb.Enabled = showSettings &&
                                ((cn.Selected == true)
                                || (cn.ElementSettings != null));
            wgc.Enabled = Clipboard.ContainsData("ElementExchangeItems");
            wge.Enabled = showSettings && !cn.hasElementSettingsOnly && (vn.Type == GroupNodeType.Dev) && wgn.FocusedNode.HasChildren;
        }

        private void documentsTab_Selecting(object a, TabPageChangingEventArgs e)
        {
            XtraTabPage tpToBeLeft = e.Page;
            // Pages without a Tag are skipped. A tagged page must carry a ModuleTab, or the cast
            // throws. Its ModuleControl, when present, is left through ProgramUtils.ExitControl
            // before the switch.
            if (tpToBeLeft != null && tpToBeLeft.Tag != null)
            {
                ModuleControl moduleControl = ((ModuleTab)tpToBeLeft.Tag).ModuleControl;
                if (moduleControl != null)
                {
                    ProgramUtils.ExitControl(moduleControl);
                }
            }
        }

        private void documentsTab_Selected(object sender, TabPageChangedEventArgs e)
        {
            if (whb.FocusedNode != null)
            {
                // The option node focused in whb records the tab now selected. wdz is indexed by
                // the tree node's Id here, so Ids must match positions in wdz.
                wdz[whb.FocusedNode.Id].TabIndex = wha.SelectedTabPageIndex;
            }
            updateTabState();
        }

        void miCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportElements();
        }

        void miPasteSpecial_ItemClick(object sender, ItemClickEventArgs e)
        {
            ExportElements();
            wgm.Focus();
        }
        
        void ExportElements()
        {
            // Pending edits are applied before export, but the export continues even if they fail.
            tryApply(false, false);
            ApStringsMA.exportElements(getSelectedElements(), "Export as Serialized File");
        }

        private ElementExchangeItem[] getSelectedElements()
        {
            List<ElementExchangeItem> toRet = new List<ElementExchangeItem>();
            foreach (TreeListNode sel in wgn.Selection)
            {
                ElementTreeViewNode elementTV = (ElementTreeViewNode)wgn.GetDataRecordByNode(sel);
                // A selected node is skipped when one of its ancestors is also selected. For
                // example, selecting a group and one of its children yields one item, for the
                // group.
                if (sel.ParentNode != null && wgn.Selection.OfType<TreeListNode>().FirstOrDefault(tn => sel.HasAsParent(tn)) != null)
                {
                    continue;
                }
                // Each item is built with the current elementsVersion, which pasteSpecial checks
                // against on import.
                toRet.Add(new ElementExchangeItem(elementTV, elementsVersion, wdy));
            }
            return toRet.ToArray();
        }

        void pasteSpecial(object sender, ItemClickEventArgs e)
        {
            ElementExchangeItem[] items = ApStringsMA.askForImportedElements("Export as Serialized File");
            pasteSpecial(items, 0, 0, 0, null, null);
        }

        void pasteSpecial(ElementExchangeItem[] elementsMaybeNull, int i, int j, int k, BackgroundProgressDialog bpd, BackgroundWorker bw)
        {
            // A null or empty array, as when the import is cancelled, returns at once.
            // toggleButtons runs through Invoke so that it runs on the UI thread of wgn.
            if (elementsMaybeNull == null || elementsMaybeNull.Length == 0) return;
            wgn.Invoke(new Action(() => { toggleButtons(false); }));

            // Only the first item's version is compared. A mismatch is logged and reported, and
            // nothing is pasted.
            if (elementsMaybeNull[0].ElementsVersion != elementsVersion)
            {
                GlobalSettings.LogWarning(String.Format("Trying to paste elements on a version {0} but the current version is {1}", elementsMaybeNull[0].ElementsVersion, elementsVersion), null, null, new object[0]);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ElementTreeViewNode target0 = (ElementTreeViewNode)wgn.GetDataRecordByNode(wgn.FocusedNode);
            if (target0 == null) return;
            // Pasted elements land under the focused node if it is a Dev group. Otherwise they go
            // under the focused element's parent, as siblings of it.
            Guid target = target0.Type == GroupNodeType.Dev ? target0.NodeUID : target0.ParentUID;

            try
            {
                HashSet<Guid> importedElements = new HashSet<Guid>();
                wgn.BeginUpdate();
                try
                {
                    // ToArray finishes the import of every item before any node is added, so wdx
                    // and wdy are not changed while importElementNode still runs.
                    foreach (ElementTreeViewNode importedElement in elementsMaybeNull.SelectMany(childNode => importElementNode(target, childNode)).ToArray())
                    {
                        //We add to all the binding lists and stuff
                        wdx.Add(importedElement);
                        // Each imported node is added to the list wdx, to wdy keyed by NodeUID,
                        // and to the set used to select the pasted nodes afterwards.
                        wdy.Add(importedElement.NodeUID, importedElement);
                        importedElements.Add(importedElement.NodeUID);
                    }
                }
                finally
                {
                    // The finally block always ends the update and refreshes the tree, even if an
                    // import throws, so the tree is never left in update mode. The exception then
                    // reaches the outer catch, which logs it and shows str_CantPaste.
                    wgn.EndUpdate();
                    wgn.RefreshDataSource();
                    refreshTreeState(wgn);
                }
                // The pasted nodes are selected only if at least one element was imported.
                if (importedElements.Any()) wgn.Invoke(new Action(() => { selectElements(importedElements); }));
            }
            catch(Exception ex)
            {
                GlobalSettings.LogError(str_CantPaste, ex, null, new object[0]);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static Nullable<int> cachedCapacity(ElementTreeViewNode n)
        {
            InstalledModule deviceConfigModule = Program.Settings.serialNumberSelectorModule;
            IAutoGRAPHSettings[] p = null;
            // A capacity is read only for Elm nodes, and only when the serial number selector
            // module is installed. It comes from that module's settings in ElmComSettings as
            // DevComSettings.TypeCap. In every other case, or when those settings are missing or
            // do not convert, the result is null.
            if (deviceConfigModule != null && n.Type == GroupNodeType.Elm)
            {
                if (n.ElmComSettings.Settings.getSettings(deviceConfigModule.ModuleInfo, ref p))
                {
                    DevComSettings devSN = Helpers.To<DevComSettings>(p);
                    if (devSN != null)
                    {
                        return devSN.TypeCap;
                    }
                }    
            }
            return null;
        }

        /// <summary>
        /// Copies the module settings held by an exchange item onto the element,
        /// matching each entry to an installed module.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private static void fixupElementExchangeItemGuids(ElementExchangeItem a, ElementTreeViewNode e)
        {
            // Each of the four dictionaries maps a module hex id string to settings. A key is
            // matched to the first installed module whose ModuleHexId is null and whose computed
            // id equals the key.
            foreach (KeyValuePair<string, object> kv in a.ElementsGroupCommonSettings)
            {
                InstalledModule module = Program.Settings.installedModules.FirstOrDefault(im => im.ModuleHexId == null && ModuleUtils.ModuleHexIdentific(im.ModuleInfo).Equals(kv.Key));
                if (module != null)
                {
                    // Keys with no matching module are dropped. Matches are stored with array
                    // index -1.
                    e.ElmComSettings.setSettings(module, kv.Value, -1);
                }
            }

            foreach (KeyValuePair<string, object> kv in a.ElementsIndividualSettings)
            {
                // Same matching as above; the results go to the element's individual settings.
                InstalledModule module = Program.Settings.installedModules.FirstOrDefault(im => im.ModuleHexId == null && ModuleUtils.ModuleHexIdentific(im.ModuleInfo).Equals(kv.Key));
                if (module != null)
                {
                    e.ElmIndSettings.setSettings(module, kv.Value, -1);
                }
            }

            foreach (KeyValuePair<string, object> kv in a.GroupCommonSettings)
            {
                // Same matching for the group common settings, stored in GrpComSettings.
                InstalledModule module = Program.Settings.installedModules.FirstOrDefault(im => im.ModuleHexId == null && ModuleUtils.ModuleHexIdentific(im.ModuleInfo).Equals(kv.Key));
                if (module != null)
                {
                    e.GrpComSettings.setSettings(module, kv.Value, -1);
                }
            }

            foreach (KeyValuePair<string, object> kv in a.GroupIndividualSettings)
            {
                // Same matching for the group individual settings, stored in GrpIndSettings.
                InstalledModule module = Program.Settings.installedModules.FirstOrDefault(im => im.ModuleHexId == null && ModuleUtils.ModuleHexIdentific(im.ModuleInfo).Equals(kv.Key));
                if (module != null)
                {
                    e.GrpIndSettings.setSettings(module, kv.Value, -1);
                }
            }
        }
    }
}
