/*
 * Keeps and rebuilds the layout of fixed column bands in the stages grid, per device and per name.
 * GetFixedColumnsInfo and SetFixedColumnsInfo read and write BandInfoCache, which is keyed by
 * device GUID and then by name. PruneMissingElements and the two ClearFixedColumns overloads
 * remove cache entries. The grid mouse and drag handlers highlight columns, keep drops out of the
 * left-fixed area and recaption bands through BuildBandCaption, which collects columns from nested
 * bands with Flatten.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Builds a fixed-column record from a grid column. The name and alias come from the tag's
        /// DevPrmInfo when it has one, and otherwise are parsed from the caption. Width, row count
        /// and row index are always copied from the column.
        /// </summary>
        private AGFixedColumnInfo ColumnToFixedInfo(BandedGridColumn bgc)
        {
            AGFixedColumnInfo agfci = new AGFixedColumnInfo();

            object tag = bgc.Tag;

            if (tag is TagObject)
            {
                TagObject to = tag as TagObject;

                // A stored fixed-column info takes priority over the parameter info for the
                // added-value type.
                if (to.agFixedColumnInfo != null)
                    agfci.addValueType = to.agFixedColumnInfo.addValueType;
                else if (to.devPrmInfo != null) agfci.addValueType = to.devPrmInfo.addValueType;

                if (to.devPrmInfo != null)
                {
                    agfci.alias = to.devPrmInfo.alias;
                    agfci.name  = to.devPrmInfo.name;
                }
                else
                {
                    //колонки с дополнительными именами / добавочными значениями
                    if (bgc.Caption.StartsWith("Дополнительный фильтр."))
                    {
                        string crtCaption = bgc.Caption;

                        //try to get addition colunm name
                        for (int n = 1; n < arr_columnNameAdd.Count(); n++)
                            if (crtCaption.EndsWith(arr_columnNameAdd[n]))
                                agfci.addValueType = (AddValueType) n;

                        // Drops the first character, then cuts everything from the first `").`
                        // onward, so only the alias part of the caption is kept.
                        crtCaption = crtCaption.Remove(0, 1);

                        if (crtCaption.IndexOf("\").") != -1)
                            crtCaption = crtCaption.Remove(crtCaption.IndexOf("\").")); // remove addition info

                        agfci.alias = crtCaption;
                    }
                    else
                    {
                        // группы параметров
                        agfci.name = bgc.Caption;
                    }
                }
            }
            else
            {
                // Untagged columns get the same caption parsing as tagged columns without
                // parameter info.
                if (bgc.Caption.StartsWith("Дополнительный фильтр."))
                {
                    string crtCaption = bgc.Caption;

                    //try to get addition colunm name
                    for (int n = 1; n < arr_columnNameAdd.Count(); n++)
                        if (crtCaption.EndsWith(arr_columnNameAdd[n]))
                            agfci.addValueType = (AddValueType) n;

                    crtCaption = crtCaption.Remove(0, 1);

                    if (crtCaption.IndexOf("\").") != -1)
                        crtCaption = crtCaption.Remove(crtCaption.IndexOf("\").")); // remove addition info

                    agfci.alias = crtCaption;
                }
                else
                {
                    agfci.name = bgc.Caption;
                }
            }

            agfci.width    = bgc.Width;
            agfci.rowCount = bgc.RowCount;
            agfci.rowIndex = bgc.RowIndex;

            return agfci;
        }

        /// <summary>
        /// Recursively collects the band's own columns first, then the columns of each child band,
        /// depth first.
        /// </summary>
        private static List<BandedGridColumn> Flatten(GridBand e)
        {
            List<BandedGridColumn> colsAll = e.Columns.Cast<BandedGridColumn>().ToList();

            foreach (GridBand child in e.Children)
                colsAll.AddRange(Flatten(child));

            return colsAll;
        }

        /// <summary>
        /// Lookup order: the cached entry for this exact name, then the cached "Все" entry. With a
        /// cached GUID and an empty name it returns a new empty list. When the GUID is cached but
        /// neither name matches, or the GUID is not cached at all, it walks up to the parent node.
        /// </summary>
        private List<AGFixedBandInfo> GetFixedColumnsInfo(Guid crDeviceGuid, string crDeviceName)
        {
            if (BandInfoCache.TryGetValue(crDeviceGuid, out Dictionary<string, List<AGFixedBandInfo>> bands))
                if (!String.IsNullOrEmpty(crDeviceName))
                {
                    if (bands.TryGetValue(crDeviceName, out List<AGFixedBandInfo> lstColumns)) return lstColumns;
                    if (bands.TryGetValue("Все", out                  lstColumns)) return lstColumns;
                }
                else
                {
                    return new List<AGFixedBandInfo>();
                }

            GroupOrElementInfo[] arrAllNodes = Shell.GetElementNodes(ElementType.etAll);
            GroupOrElementInfo   foundNode   = arrAllNodes?.FirstOrDefault(ei => ei.GUID == crDeviceGuid);

            // Reaching a root, or a GUID missing from the scheme, ends the recursion with defaults
            // built from the alias or name of the node in the editor, or from an empty string.
            if (foundNode == null || foundNode.Parent == null)
            {
                SwitchTreeListNode deviceNode = (SwitchTreeListNode) NodeEditItem.EditValue;
                string             nodeName   = deviceNode != null
                    ? (string.IsNullOrEmpty(deviceNode.alias) ? deviceNode.name : deviceNode.alias)
                    : string.Empty;

                return GrpDevComSettings.defFixedColumns(nodeName);
            }

            // For example, device D has no cached entry and belongs to group G. The call repeats
            // with G's GUID, so D inherits G's stored layout or, failing that, the defaults.
            return GetFixedColumnsInfo(foundNode.Parent.GUID, crDeviceName);
        }

        /// <summary>
        /// Creates the per-GUID dictionary on first use and overwrites any list already stored
        /// under the same name.
        /// </summary>
        private void SetFixedColumnsInfo(Guid crDeviceGuid, string crDeviceName, List<AGFixedBandInfo> lstColumns)
        {
            // An empty name is never stored, which matches the getter returning an empty list for
            // an empty name.
            if (String.IsNullOrEmpty(crDeviceName)) return;

            if (BandInfoCache.ContainsKey(crDeviceGuid))
            {
                Dictionary<string, List<AGFixedBandInfo>> lstCrDeviceGuid = BandInfoCache[crDeviceGuid];

                if (lstCrDeviceGuid.ContainsKey(crDeviceName))
                    lstCrDeviceGuid[crDeviceName] = lstColumns;
                else
                    lstCrDeviceGuid.Add(crDeviceName, lstColumns);
            }
            else
            {
                Dictionary<string, List<AGFixedBandInfo>> lst = new Dictionary<string, List<AGFixedBandInfo>> {{crDeviceName, lstColumns}};
                BandInfoCache.Add(crDeviceGuid, lst);
            }
        }

        internal void PruneMissingElements()
        {
            GroupOrElementInfo[] arrAllNodes = Shell.GetElementNodes(ElementType.etAll);

            if (BandInfoCache == null) return;

            //Если есть гуид прибора, указывающий на устройство, которого нет среди узлов схемы, то удаляем его.
            foreach (Guid crGuid in BandInfoCache.Keys.ToList())
            {
                bool noCrNode = arrAllNodes.All(ei => ei.GUID != crGuid);
                if (noCrNode)
                    BandInfoCache.Remove(crGuid);
            }
        }

        /// <summary>
        /// Removes the cached entries of every descendant, depth first. The group's own entry is
        /// left in place.
        /// </summary>
        private void ClearFixedColumns(GroupOrElementInfo grp)
        {
            if (grp.Children == null) return;

            foreach (GroupOrElementInfo crGrp in grp.Children)
            {
                ClearFixedColumns(crGrp);
                BandInfoCache.Remove(crGrp.GUID);
            }
        }

        /// <summary>
        /// Clears only the per-name layouts of one device. The "Все" entry survives, so later
        /// lookups fall back to it.
        /// </summary>
        private void ClearFixedColumns(Guid devGuid)
        {
            if (!BandInfoCache.ContainsKey(devGuid)) return;

            Dictionary<string, List<AGFixedBandInfo>> devList = BandInfoCache[devGuid];

            // Iterates over a copy because the dictionary is changed during the loop.
            foreach (KeyValuePair<string, List<AGFixedBandInfo>> res in devList.ToList())
                if (res.Key != "Все")
                    devList.Remove(res.Key);
        }

        /// <summary>
        /// Highlights the column header under the pointer in the columns editor. Anything else
        /// passes null, which clears the highlight.
        /// </summary>
        private void OnGridMouseMove(object sender, MouseEventArgs e)
        {
            if (ColumnsEditor == null) return;

            AdvBandedGridView gv = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            BandedGridHitInfo bhi = gv?.CalcHitInfo(e.Location);

            if (bhi != null && bhi.HitTest == BandedGridHitTest.Column)
                ColumnsEditor.HighlightColumn(bhi.Column);
            else
                ColumnsEditor.HighlightColumn(null);
        }

        /// <summary>
        /// A null column does nothing. Reset restores the header panel's colour, otherwise the
        /// header turns semi-transparent red (alpha 50).
        /// </summary>
        public void HighlightColumn(BandedGridColumn column, bool ResetAppearence)
        {
            if (column != null)
                column.AppearanceHeader.ForeColor = ResetAppearence
                    ? bandedGridView.Appearance.HeaderPanel.ForeColor
                    : Color.FromArgb(50, Color.Red);
        }

        /// <summary>
        /// After a drag, each band tagged with AGFixedBandInfo is recaptioned unless it keeps its
        /// own caption, and then the layout is updated.
        /// </summary>
        private void OnGridDragObjectDrop(object sender, DragObjectDropEventArgs e)
        {
            foreach (GridBand gb in bandedGridView.Bands)
            {
                if ((!(gb.Tag is AGFixedBandInfo fbi)) || (gb.Tag == null)) continue;
                AGFixedBandInfo fi = (AGFixedBandInfo)gb.Tag;
                if (fi.description != null && fi.description.UseIndividualCaption) continue;
                // The default sub-caption flag picks the parameter caption instead of the group
                // caption.
                gb.Caption = BuildBandCaption(gb, (fi.description != null && fi.description.UseDefaultSubCaption));
            }

            UpdateColumnsLayout();
        }

        /// <summary>
        /// Sums the widths of all left-fixed bands so that a drop landing wholly inside that area
        /// can be rejected.
        /// </summary>
        private void OnGridDragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            int FixedColumnWidth = 0;

            foreach (GridBand gb in bandedGridView.Bands)
            {
                if (!gb.Fixed.Equals(FixedStyle.Left)) continue;
                FixedColumnWidth += gb.Width;
            }

            // For example, fixed bands 120 and 80 wide give 200. A drop at X = 150 with width 40
            // ends at 190, which is not past 200, so it is refused.
            if (e.DropInfo.Bounds.X + e.DropInfo.Bounds.Width <= FixedColumnWidth) e.DropInfo.Valid = false;
        }

        /// <summary>
        /// Picks a band caption from its columns, including those of nested bands. The first
        /// parameter column that has a parent group decides the result. Otherwise the first column
        /// without a group supplies both captions.
        /// </summary>
        internal static string BuildBandCaption(GridBand e, bool isFeatured)
        {
            string result = null;
            string parName = null;

            // Get all columns from the current band and also all the columns of its children bands
            List<BandedGridColumn> colsAll = Flatten(e);

            // Only columns tagged with a TagObject that carries DevPrmInfo count toward the
            // caption.
            foreach (BandedGridColumn column in colsAll.Where(col => col.Tag is TagObject))
            {
                DevPrmInfo dpi = ((TagObject) column.Tag).devPrmInfo;

                // if there is a group-element with parameters - no need to go to the upper groups
                if (dpi == null) continue;
                if (dpi.parentGroup == null)
                {
                    // A column without a group only fills the captions while nothing has been set
                    // yet. Later group-less columns are ignored, but a later grouped column still
                    // overrides them.
                    if (!string.IsNullOrEmpty(result)) continue;
                    result = parName = dpi.caption;
                    continue;
                }

                result  = dpi.parentGroup.caption;
                parName = dpi.caption;
                break;
            }

            // Featured bands show the parameter caption and others the group caption. An empty
            // choice falls back to "Без имени".
            if (isFeatured) return string.IsNullOrEmpty(parName) ? "Без имени" : parName;

            return string.IsNullOrEmpty(result) ? "Без имени" : result;
        }
    }
}
