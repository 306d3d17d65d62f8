/*
 * Context-menu, key and bar handlers for the element selector's tree list, all driven by the
 * focused record of abwp and by the column held in abvx. Column editing reads a column's Tag and,
 * for status columns, resolves a Calc DevPrmInfo before and after a dialog, then replaces the Tag
 * with a new AGStatusColumnInfo. OnPopupMenuOpening sets which items are enabled or visible for
 * the focused node type and calls FillRegList, which is where abtv gets its value for the later
 * merge. The request-data handlers gather group GUIDs from the focused node or its ancestors and
 * pass them to the device selector's RequestGroupsData. The file handlers merge, delete or open
 * the files described by abtu and abtv, and report failures through the logger instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GarraTix;
using GarraTix.ModuleProviders;
using ClosedXML.Excel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.WindowsAPICodePack.Dialogs;
using Application = System.Windows.Forms.Application;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region ContextMenu
        /// <summary>
        /// Branches on abvx.Tag. A string equal to ac.ulg(186157) gets only the header-alignment
        /// dialog, and an AGStatusColumnInfo gets the full column dialog. A null abvx or any other
        /// Tag does nothing.
        /// </summary>
        private void OnEditColumnClick(object sender, ItemClickEventArgs e)
        {
            // Passed by ref to every DevicesManager lookup in this method and not read anywhere
            // else here.
            DevPrmsGroupInfo info = null;
            if (abvx != null)
            {
                if ((abvx.Tag as string ?? string.Empty).Equals(ac.ulg(186157)))
                {
                    ESEditAlignColumn dlg = new ESEditAlignColumn();
                    ContainerControl pc = abts.ControlledContainer;
                    ESEditAlignColumn dlg2 = dlg;
                    // Seeds the dialog with the current header alignment, converted by
                    // ToAGHAlignment. The header is written back only on OK, so Cancel leaves it
                    // unchanged.
                    dlg2.HAlignment = abvx.AppearanceHeader.TextOptions.ToAGHAlignment();
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        abvx.AppearanceHeader.TextOptions.HAlignment = dlg.HAlignment.ToDevHAlignment();
                    }
                }
                else if (abvx.Tag is AGStatusColumnInfo)
                {
                    AGStatusColumnInfo ci = (AGStatusColumnInfo)abvx.Tag;

                    IDeviceSelectorProvider dsp = abts.GetDeviceSelector();
                    // Restricts the lookups to the Calc-type parameter groups the device selector
                    // returns for abtx.
                    DevPrmsGroupInfo[] typeFilter =
                        dsp.GetDevPrmsGroups(abtx, DevPrmsType.Calc, ImagesSize.Small);
                    string caption = ci.Caption;
                    bool isEmptyCaption = string.IsNullOrEmpty(caption);
                    // The lookup key is the caption, or the device name when the caption is empty.
                    // A caption is trimmed twice: it loses its last character if it ends with the
                    // ac.ulg(154315) string, then is cut at the first occurrence of the
                    // ac.ulg(141512) string. For example, a 10-character caption ending with the
                    // first string becomes its first 9 characters.
                    string it = (isEmptyCaption ? ci.DeviceName : ci.Caption);
                    if (!isEmptyCaption)
                    {
                        if (it.EndsWith(ac.ulg(154315)))
                        {
                            it = it.Substring(0, it.Length - 1);
                        }
                        if (it.IndexOf(ac.ulg(141512)) != -1)
                        {
                            it = it.Substring(0, it.IndexOf(ac.ulg(141512)));
                        }
                    }
                    DevPrmInfo calc;
                    // A stored caption means lookup by caption, and a stored device name means
                    // lookup by primary key. This mirrors how nci.Caption and nci.DeviceName are
                    // filled below, so an edited column resolves the same way the next time.
                    if (isEmptyCaption)
                    {
                        calc = DevicesManager.GetDevPrmByPk(string.Empty, it, AddValueType.Normal, typeFilter, ref info);
                    }
                    else
                    {
                        calc = DevicesManager.GetDevPrmByCaption(string.Empty, it, AddValueType.Normal, typeFilter, ref info);
                    }
                    // Retries with AddValueType.Last when the Normal lookup finds nothing. calc
                    // can still be null after this, and the code below handles that case.
                    if (calc == null)
                    {
                        if (isEmptyCaption)
                        {
                            calc = DevicesManager.GetDevPrmByPk(string.Empty, it, AddValueType.Last, typeFilter, ref info);
                        }
                        else
                        {
                            calc = DevicesManager.GetDevPrmByCaption(string.Empty, it, AddValueType.Last, typeFilter, ref info);
                        }
                    }

                    string displayName = ci.Caption;
                    string deviceName = ci.DeviceName;
                    StoreMultiCaption multiCaption = ci.MultiCaption;
                    // The same calc is formatted twice, with false and true, so the dialog is
                    // pre-filled with both the internal and the external form of the column tag.
                    string internalFormat = GetColumnTag(abvx, calc, false);
                    string externalFormat = GetColumnTag(abvx, calc, true);
                    ImageCollection images = abxk;
                    bool repository = ci.Repository;
                    string imageKey = ci.ImageKey;
                    ESAddNewColumn dlg = new ESAddNewColumn(displayName, deviceName, multiCaption, internalFormat, externalFormat, images, repository, imageKey);
                    ContainerControl pc = abts.ControlledContainer;
                    ESAddNewColumn dlg2 = dlg;
                    dlg2.HAlignment = ci.HAlignment;
                    DialogResult dr = dlg.ShowDialog();
                    // Success is read from dlg.IsOK, not from the DialogResult returned by
                    // ShowDialog.
                    if (dlg.IsOK)
                    {
                        it = dlg.DeviceName;

                        // A built-in choice is trimmed like a caption and resolved by caption. Any
                        // other choice is resolved by primary key, again with the Normal-then-Last
                        // fallback.
                        bool isB = dlg.IsBuildIn;
                        if (isB)
                        {
                            if (it.EndsWith(ac.ulg(154315)))
                            {
                                it = it.Substring(0, it.Length - 1);
                            }
                            if (it.IndexOf(ac.ulg(141512)) != -1)
                            {
                                it = it.Substring(0, it.IndexOf(ac.ulg(141512)));
                            }
                        }

                        // The device selector and the group filter are fetched again after the
                        // dialog closes, so the lookup uses the groups available at that moment.
                        dsp = abts.GetDeviceSelector();
                        typeFilter = dsp.GetDevPrmsGroups(abtx, DevPrmsType.Calc, ImagesSize.Small);
                        calc = !isB ? DevicesManager.GetDevPrmByPk(string.Empty, it, AddValueType.Normal, typeFilter, ref info) :
                            DevicesManager.GetDevPrmByCaption(string.Empty, it, AddValueType.Normal, typeFilter, ref info);
                        if (calc == null)
                        {
                            calc = !isB ? DevicesManager.GetDevPrmByPk(string.Empty, it, AddValueType.Last, typeFilter, ref info) :
                                DevicesManager.GetDevPrmByCaption(string.Empty, it, AddValueType.Last, typeFilter, ref info);
                        }

                        // A new info object replaces the old Tag as a whole. Exactly one of
                        // Caption and DeviceName is set, chosen by IsBuildIn.
                        AGStatusColumnInfo nci = new AGStatusColumnInfo();
                        nci.Caption = isB ? it : null;
                        nci.DeviceName = isB ? null : it;

                        nci.Calc = calc;

                        nci.NetDev = dlg.NetDevMode;
                        nci.Comment = dlg.CommentForMenu;
                        nci.Repository = dlg.ByImage;
                        nci.ImageKey = dlg.Image;

                        // An empty multi-caption is stored as null, so the checks below only have
                        // to test for null.
                        nci.MultiCaption = !dlg.MultiCaption.IsEmpty() ? dlg.MultiCaption : null;

                        string tag =
                            nci.MultiCaption != null && nci.MultiCaption.Exist ? nci.NamePrimary : GetColumnTag(abvx, calc, nci.MultiCaption?.IsRichText == true);
                        abvx.Caption = tag;
                        if (nci.Repository)
                        {
                            // The image index is the key's position in abxk. A key that is not in
                            // the collection gives -1, which means no image.
                            abvx.ImageIndex = abxk.Images.Keys.IndexOf(nci.ImageKey);
                            abvx.ImageAlignment = StringAlignment.Center;
                        }
                        else
                        {
                            abvx.ImageIndex = -1;
                        }
                        nci.HAlignment = dlg.HAlignment;
                        switch (dlg.HAlignment)
                        {
                            // Auto derives the header alignment from calc. A null calc or an Image
                            // return type is centred. String, Enum, or a format that starts with
                            // '[' and ends with ']' aligns Near. Everything else aligns Far; for
                            // example, format "[x]" aligns Near whatever the return type.
                            case HAlignment.Auto:

                                TextOptions toe = abvx.AppearanceHeader.TextOptions;
                                if (calc == null || calc.returnType == ReturnType.Image)
                                {
                                    toe.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                }
                                else if (calc.returnType == ReturnType.String || calc.returnType == ReturnType.Enum
                                    || !string.IsNullOrEmpty(calc.format) && calc.format.First() == '[' && calc.format.Last() == ']')
                                {
                                    toe.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                                }
                                else
                                {
                                    toe.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                                }
                                break;
                            case HAlignment.Left:
                                abvx.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                                break;
                            case HAlignment.Center:
                                abvx.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                break;
                            case HAlignment.Right:
                                abvx.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                                break;
                        }
                        // AddValueType and ColumnWidth are copied only when a calc was resolved.
                        // Otherwise they keep the defaults of a new AGStatusColumnInfo.
                        if (calc != null)
                        {
                            nci.AddValueType = calc.addValueType;
                            nci.ColumnWidth = calc.columnWidth;
                        }
                        // DevExpress applies the header TextOptions only while UseTextOptions is
                        // true, so every alignment set above depends on this line.
                        abvx.AppearanceHeader.Options.UseTextOptions = true;

                        abvx.Tag = nci;

                        // Called last, after both the header and the Tag hold the new settings.
                        abvg.UpDateFormat();
                    }
                }
            }
        }
        /// <summary>
        /// After the column is removed, abwo is checked exactly when no column with the
        /// ac.ulg(186157) tag is left.
        /// </summary>
        private void OnDeleteColumnClick(object sender, ItemClickEventArgs e)
        {
            abwp.Columns.Remove(abvx);
            abvg.UpDateFormat();
            abwo.Checked = !ValuesIsHidden();
        }
        #endregion

        /// <summary>
        /// Returns true when at least one column's Tag is a string equal to ac.ulg(186157).
        /// </summary>
        private bool ValuesIsHidden()
        {
            return (from DevExpress.XtraTreeList.Columns.TreeListColumn column in abwp.Columns
                    where column.Tag is string && ((string)column.Tag).Equals(ac.ulg(186157))
                    select column).Any();
        }
        /// <summary>
        /// Sets the menu state from the focused record's type. Element records get the group
        /// caption, a disabled abxq and hidden abxx/abxz/abxy. Device and Node records get the
        /// device caption, an enabled abxq, and abxx/abxz/abxy shown only when abtw is Group. Other
        /// types leave these items as they were.
        /// </summary>
        private void OnPopupMenuOpening(object sender, CancelEventArgs e)
        {
            ElementTreeListNode node = (ElementTreeListNode)abwp.GetDataRecordByNode(abwp.FocusedNode);
            if (node != null)
            {
                abxn.Enabled = true;
                switch (node.Type)
                {
                    case GroupNodeType.Element:
                        abxn.Caption = str_RequestDataForGroup;
                        abxq.Enabled = false;
                        abxx.Visibility = abxz.Visibility = abxy.Visibility = BarItemVisibility.Never;
                        break;
                    case GroupNodeType.Device:
                    case GroupNodeType.Node:
                        abxn.Caption = str_RequestDataForDevice;
                        abxq.Enabled = true;
                        abxx.Visibility = abxz.Visibility = abxy.Visibility = abtw == ElementType.Group
                                                                                  ? BarItemVisibility.Always
                                                                                  : BarItemVisibility.Never;
                        break;
                }

                // Also sets abtv, the newer source that OnMergeK6Click appends.
                FillRegList(node);

                // abxr appears only in Group mode and only when IsDrunkStarting is true for the
                // node's GUID.
                abxr.Visibility = abtw == ElementType.Group
                                  && abts.GetDeviceSelector().IsDrunkStarting(GetNodeGUID(node))
                                      ? BarItemVisibility.Always
                                      : BarItemVisibility.Never;
            }
            else
            {
                // With no focused record, the request item is disabled and all optional items are
                // hidden.
                abxn.Caption = str_RequestDataForGroup;
                abxn.Enabled = false;
                abxq.Enabled = false;
                abxx.Visibility = abxz.Visibility = abxy.Visibility = BarItemVisibility.Never;
                abxr.Visibility = BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// abxw is shown when the node has a source or a K6 index. abxu/abxv are shown only for a
        /// source whose fileLength is non-zero.
        /// </summary>
        private void FillRegList(ElementTreeListNode node)
        {
            SourceInfo sourceInfo = node.sourceInfo;
            abxw.Visibility = sourceInfo != null || node.GetK6Index().HasValue
                                  ? BarItemVisibility.Always
                                  : BarItemVisibility.Never;
            if (sourceInfo == null || sourceInfo.fileLength == 0)
            {
                abxu.Visibility = abxv.Visibility = BarItemVisibility.Never;
                return;
            }
            abxu.Visibility = abxv.Visibility = BarItemVisibility.Always;
            // Collects every source for the same Node, sorted oldest to newest by fileDate.
            SourceInfo[] sources = abts.GetDeviceSelector().GetSourceInfos(abtx)
                .Where(s => s.Node == sourceInfo.Node)
                .OrderBy(s => s.fileDate)
                .ToArray();
            // The current source is matched by full file name.
            SourceInfo current = sources.FirstOrDefault(s => s.fullFileName == sourceInfo.fullFileName);
            if (current != null)
            {
                int index = Array.IndexOf(sources, current);
                // abxu is enabled only when a newer source exists, and that next one becomes abtv.
                // For example, with dates d1<d2<d3 and the current source at d1 (index 0), abtv is
                // d2. At d3 (index 2 = Length-1) abxu is disabled and abtv is not assigned.
                abxu.Enabled = index != -1 && index < sources.Length - 1;
                if (abxu.Enabled)
                {
                    abtv = sources[index + 1];
                }
            }
            else
            {
                abxu.Enabled = false;
            }
        }

        /// <summary>
        /// Returns Guid.Empty for a null node, or when the parent row or the list data source is
        /// missing.
        /// </summary>
        private Guid GetNodeGUID(ElementTreeListNode node)
        {
            Guid nodeGUID = Guid.Empty;
            if (node != null)
            {
                if (node.Type == GroupNodeType.Device)
                {
                    // For a device row the GUID comes from its parent tree node. The parent's Id
                    // is used as the index into the data source list, so tree node pelrimex must match
                    // list positions.
                    TreeListNode pn = abwp.FocusedNode.ParentNode;
                    if (pn != null)
                    {
                        if (abwp.DataSource is List<ElementTreeListNode> listT)
                        {
                            nodeGUID = listT[pn.Id].GUID;
                        }
                    }
                }
                else
                {
                    nodeGUID = node.GUID;
                }
            }
            return nodeGUID;
        }
        /// <summary>
        /// For an Element record, asks for every group under the focused node. For a Device or Node
        /// record, asks only for the group that GetNodeGUID resolves. No request is sent when
        /// nothing was collected.
        /// </summary>
        private void OnRequestDataClick(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode nodeT = (ElementTreeListNode)abwp.GetDataRecordByNode(abwp.FocusedNode);

            GroupOrElementInfo rootNodeAsElement = abts.GetTreeView(ElementType.Group, GetNodeGUID(nodeT));
            List<GroupOrElementInfo> ga = new List<GroupOrElementInfo>();
            switch (nodeT.Type)
            {
                case GroupNodeType.Element:
                    if (abwp.DataSource is List<ElementTreeListNode> listT)
                    {
                        List<Guid> guids = new List<Guid>();
                        // Fills guids from the child nodes of the focused tree node, using listT
                        // to map tree nodes to records.
                        RecursiveAddGUIDToGroup(listT, abwp.FocusedNode.Nodes, guids);
                        ga.AddRange(guids.Select(g => abts.GetTreeView(ElementType.Group, g)));
                    }
                    break;
                case GroupNodeType.Device:
                case GroupNodeType.Node:
                    if (rootNodeAsElement != null)
                    {
                        ga.Add(rootNodeAsElement);
                    }
                    break;
            }

            if (ga.Any())
            {
                IDeviceSelectorProvider dsp = abts.GetDeviceSelector();
                dsp.RequestGroupsData(ga.ToArray());
            }
        }
        /// <summary>
        /// Refresh and Reload leave array null, so RequestGroupsData receives null. The request
        /// items build an explicit array instead and return early when it would be empty.
        /// </summary>
        internal void OnRequestDataBarClick(object sender, AGBarEventArgs e)
        {
            RequestDataBar bar = e.Bar as RequestDataBar;
            if (bar == null) return;
            bool reload = false;
            GroupOrElementInfo[] array = null;
            if (sender == bar.RefreshItem || sender == bar.ReloadItem)
            {
                reload = true;
            }
            else if (sender == bar.RequestGroupItem || sender == bar.RequestDeviceItem)
            {
                ElementTreeListNode nodeT = (ElementTreeListNode)abwp.GetDataRecordByNode(abwp.FocusedNode);
                GroupOrElementInfo rootNodeAsElement = e.Shell.GetTreeView(ElementType.Group, GetNodeGUID(nodeT));
                List<GroupOrElementInfo> ga = new List<GroupOrElementInfo>();
                switch (nodeT.Type)
                {
                    case GroupNodeType.Element:
                        // A device request on an Element record is ignored.
                        if (sender == bar.RequestDeviceItem) return;
                        if (abwp.DataSource is List<ElementTreeListNode> listT)
                        {
                            List<Guid> guids = new List<Guid>();
                            RecursiveAddGUIDToGroup(listT, abwp.FocusedNode.Nodes, guids);
                            ga.AddRange(guids.Select(g => e.Shell.GetTreeView(ElementType.Group, g)));
                        }
                        break;
                    case GroupNodeType.Device:
                    case GroupNodeType.Node:
                        if (rootNodeAsElement == null) return;
                        // A group request from inside a group climbs to the enclosing level: two
                        // parents up for a Device row, one for a Node row. It then requests every
                        // group below that ancestor.
                        if (sender == bar.RequestGroupItem)
                        {
                            TreeListNode tn = abwp.FocusedNode;
                            if (nodeT.Type == GroupNodeType.Device)
                            {
                                tn = tn.ParentNode;
                            }
                            tn = tn.ParentNode;
                            if (abwp.DataSource is List<ElementTreeListNode> listA)
                            {
                                List<Guid> guids = new List<Guid>();
                                if (tn != null)
                                {
                                    RecursiveAddGUIDToGroup(listA, tn.Nodes, guids);
                                    ga.AddRange(guids.Select(g => e.Shell.GetTreeView(ElementType.Group, g)));
                                }
                                else
                                {
                                    // With no ancestor above, the request is sent with null, the
                                    // same as Refresh.
                                    IDeviceSelectorProvider dsps = e.Shell.GetDeviceSelector();
                                    dsps.RequestGroupsData(null);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            ga.Add(rootNodeAsElement);
                        }
                        break;
                }
                // This also returns when the data source is not a List<ElementTreeListNode>,
                // because then ga stays empty.
                if (!ga.Any()) return;
                array = ga.ToArray();
                reload = true;
            }
            if (reload)
            {
                IDeviceSelectorProvider dsp = e.Shell.GetDeviceSelector();
                dsp.RequestGroupsData(array);
            }
        }
        internal void OnRequestDataBarUpdate(object sender, AGBarEventArgs e)
        {
            RequestDataBar bar = e.Bar as RequestDataBar;
            if (bar == null) return;
            ElementTreeListNode nodeT = (ElementTreeListNode)abwp.GetDataRecordByNode(abwp.FocusedNode);
            // The group request needs only a focused record. The device request also needs that
            // record not to be an Element.
            bar.RequestGroupItem.Enabled = nodeT != null;
            bar.RequestDeviceItem.Enabled = nodeT != null && nodeT.Type != GroupNodeType.Element;
        }

        internal void OnUpdateGroupRSBarClick(object sender, AGBarEventArgs e)
        {
            if (!(e.Bar is RequestDataBar)) return;
            // The sending item's Tag supplies the rs value. Convert.ToInt32 turns a null Tag into
            // 0 and throws on text that is not numeric.
            UpdateGroupRS(e.Shell, Convert.ToInt32(((AGBarItem)sender).Tag));
        }

        /// <summary>
        /// Acts only on Device and Node records. After the rs update, data for that same group is
        /// requested at once.
        /// </summary>
        private void UpdateGroupRS(IZennoDor shell, int rs)
        {
            ElementTreeListNode nodeT = (ElementTreeListNode)abwp.GetDataRecordByNode(abwp.FocusedNode);
            GroupOrElementInfo element = shell.GetTreeView(ElementType.Group, GetNodeGUID(nodeT));
            if (element == null) return;
            switch (nodeT.Type)
            {
                case GroupNodeType.Device:
                case GroupNodeType.Node:
                    shell.GetDeviceSelector().UpdateGroupRS(element.GUID, rs);
                    shell.GetDeviceSelector().RequestGroupsData(new GroupOrElementInfo[] { element });
                    break;
            }
        }
        private void OnRegHexClick(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode node = abwp.GetDataRecordByNode(abwp.FocusedNode) as ElementTreeListNode;
            // Reads the hex value of the named registry property, typed PropType.B, for the
            // focused group.
            RegistryProperty rp = new RegistryProperty(ac.ulg(74750)) { PropType = PropType.B };
            bool res = IElementModuleHelper.GetRegHex(abts.GetElementProvider(), ElementType.Group, GetNodeGUID(node), rp, false, false);
        }

        #region Merge k6
        /// <summary>
        /// Needs both abtu and abtv, and the user's Yes, before doing anything.
        /// </summary>
        private void OnMergeK6Click(object sender, ItemClickEventArgs e)
        {
            if (abtu == null || abtv == null) return;
            // The inner format combines both file names, the current time and the warning text,
            // and the result is placed into MergeFileCaptionStr.
            if (XtraMessageBox.Show(this, string.Format(MergeFileCaptionStr, string.Format(ac.ulg(238901), abtu.fileName, abtv.fileName,
                    DateTime.Now, MergeWarningMessageStr)), MergingFileCaptionStr, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                // File.OpenWrite opens at position 0 without truncating the file. Moving to Length
                // makes the copy append the abtv bytes instead of overwriting the start of abtu.
                using (FileStream fsw = File.OpenWrite(abtu.fullFileName))
                {
                    fsw.Position = fsw.Length;
                    using (FileStream fsr = File.OpenRead(abtv.fullFileName))
                    {
                        fsr.CopyTo(fsw);
                    }
                }
                // Runs only after both streams are closed and the copy has finished. If the copy
                // throws, abtv stays on disk and the error is shown through the logger.
                File.Delete(abtv.fullFileName);
            }
            catch (Exception ex)
            {
                string err = string.Format(ac.ulg(238936), abtu.fileName, abtv.fileName);
                abts.GetLogger().ShowError(err, ex);
            }
        }
        #endregion
        #region Delete k6
        /// <summary>
        /// Deletes the abtu file only after a Yes answer. A failure is shown through the logger and
        /// not rethrown.
        /// </summary>
        private void OnDeleteK6Click(object sender, ItemClickEventArgs e)
        {
            if (abtu == null) return;
            if (XtraMessageBox.Show(this, string.Format(ac.ulg(181910), DeleteFileStr, abtu.fileName),
                    DeletingStr, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try
            {
                File.Delete(abtu.fullFileName);
            }
            catch (Exception ex)
            {
                abts.GetLogger().ShowError(string.Format(ac.ulg(238981), abtu.fileName), ex);
            }
        }
        #endregion
        #region Explore
        private void OnExploreClick(object sender, ItemClickEventArgs e)
        {
            if (abtu != null)
            {
                // When the abtu file exists, it is opened with its path formatted as the argument,
                // and the fallback below is skipped.
                if (!string.IsNullOrEmpty(abtu.fullFileName) && File.Exists(abtu.fullFileName))
                {
                    Process.Start(ac.ulg(91882), string.Format(ac.ulg(91907), abtu.fullFileName));
                    return;
                }
            }
            // Fallback: the focused source's K6 index is appended, formatted, to the zip name.
            // Nothing is started when no index is found.
            int? indexBin = abts.GetIndexOfK6(GetFocusedSource());
            if (indexBin != null)
            {
                Process p = Process.Start(ac.ulg(239006), abts.GetK6AgZipFullName() + indexBin.Value.ToString(ac.ulg(216095)));
            }
        }
        #endregion
        #region FilterOrFoundDialog

        private void OnTreeListKeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+F is handled. It acts like a click on abwo, and all other keys pass
            // through.
            if (!e.Control) return;
            if (e.KeyCode == Keys.F)
            {
                abwo.PerformClick();
            }
        }
        #endregion
        /// <summary>
        /// The clipboard is cleared first, so it stays empty when nothing is copied. A Device row
        /// reads its parent record instead.
        /// </summary>
        private void OnCopyK6IndexClick(object sender, ItemClickEventArgs e)
        {
            Clipboard.Clear();
            var focusedNode = abwp.GetDataRecordByNode(abwp.FocusedNode) as ElementTreeListNode;
            if (focusedNode != null)
            {
                if (focusedNode.Type == GroupNodeType.Device)
                {
                    focusedNode = abwp.GetDataRecordByNode(abwp.FocusedNode.ParentNode) as ElementTreeListNode;
                }
            }
            if (focusedNode != null)
            {
                int? mbIndex = focusedNode.GetMBIndex();
                // Copying requires a non-null GetMBIndex, but the text copied is GetK6Index,
                // formatted, with null written as 0.
                if (mbIndex != null)
                {
                    mbIndex = focusedNode.GetK6Index();
                    int asdm = mbIndex ?? 0;
                    Clipboard.SetText(asdm.ToString(ac.ulg(216095)));
                }
            }
        }
    }
}
