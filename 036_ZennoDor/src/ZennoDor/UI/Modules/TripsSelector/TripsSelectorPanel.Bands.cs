/*
 * Lets the user edit, move and remove the bands and columns of the banded trips grid, and keeps
 * per-element fixed band layouts. AddBandOrColumn and RemoveBandOrColumn act on ActiveBand when it
 * is set and otherwise on ActiveColumn. Afterwards they recompute the band panel height and
 * refresh columnsEditForm. Band layouts live in BandsByGroup, keyed by element GUID. GetFixedBands
 * walks up the parent chain to the nearest stored layout, and SaveFixedBands prunes stale keys,
 * stores the layout and writes the whole dictionary back into the application-level Trips
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;

using GarraTix;
using GarraTix.UI;
using ZennoDor;
using ZennoDor.Extenders;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Columns;

using Application = System.Windows.Forms.Application;
using Rectangle = System.Drawing.Rectangle;


namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// The band branch wins over the column branch. Only a band whose Tag is an AGFixedBandInfo
        /// opens a dialog; for any other band addNewBand stays null and the method returns without
        /// changes.
        /// </summary>
        private void AddBandOrColumn(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridBand band = ActiveBand;
            if (band != null)
            {
                AddNewBand addNewBand = null;
                AGFixedBandInfo bandInfo;
                if ((bandInfo = ActiveBand.Tag as AGFixedBandInfo) != null)
                {
                    addNewBand = new AddNewBand(bandInfo.description, GetBandCaption(ActiveBand, false), 
                        GetBandCaption(ActiveBand, true));
                }
                if (addNewBand == null)
                    return;
                ZennoDor.TranslateForm(addNewBand);

                addNewBand.ShowDialog();
                if (!addNewBand.IsOK)
                    return;

                // The band's Tag is replaced by a clone, so the AGFixedBandInfo object it held
                // before is not edited in place.
                bandInfo = bandInfo.CloneObject();
                ActiveBand.Tag = bandInfo;
                // An empty multi-caption is stored as null. A null description later means the
                // default caption without sub-caption.
                bandInfo.description = addNewBand.BandMultiCaption.IsEmpty() ? null : addNewBand.BandMultiCaption;
                // An individual caption from bandInfo is used only when the description asks for
                // it. Otherwise the caption is built by GetBandCaption, with the sub-caption flag
                // taken from the description.
                ActiveBand.Caption = (bandInfo.description != null && bandInfo.description.UseIndividualCaption) ? bandInfo.caption :
                    GetBandCaption(ActiveBand, bandInfo.description == null ? false : bandInfo.description.UseDefaultSubCaption);
                // A new caption can wrap differently, so the band panel height is recalculated.
                bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, BandHeightFlag);
            }
            else
            {
                if (ActiveColumn == null)
                    return;

                // The dialog is prefilled with the current caption and offers every child band of
                // the view as a move target.
                AddNewColumn addNewColumn = new AddNewColumn(ActiveColumn.Caption, ColumnsEditForm.GetAllChildBands(bandedGridView));
                ZennoDor.TranslateForm(addNewColumn);
                addNewColumn.band = ActiveColumn.OwnerBand;

                if (ActiveColumn.Tag is TagObject)
                {
                    TagObject tag = (TagObject)ActiveColumn.Tag;
                    DevPrmInfo prmInfo = tag.devPrmInfo;
                    AGFixedColumnInfo fixedColumnInfo = tag.agFixedColumnInfo;
                    // A caption starting with this resource prefix marks an alias column, so the
                    // dialog is prefilled with the alias; otherwise it gets the parameter name.
                    if (ActiveColumn.Caption.StartsWith(ResourceStrings.DecryptString("at", 61503)))
                    {
                        addNewColumn.byAlias = true;
                        if (prmInfo != null)
                            addNewColumn.columnText = prmInfo.alias;
                    }
                    else
                    {
                        addNewColumn.byAlias = false;
                        if (prmInfo != null)
                            addNewColumn.columnText = prmInfo.name;
                    }
                    if (fixedColumnInfo != null)
                        addNewColumn.addValueType = fixedColumnInfo.addValueType;
                    // The suffix type and row count are prefilled only when the Tag is a
                    // TagObject.
                    addNewColumn.rowCount = ActiveColumn.RowCount;
                }
                addNewColumn.ShowDialog();
                if (!addNewColumn.IsOK)
                    return;

                // To move the column it is removed from its old band first. A null band from the
                // dialog means a new top-level band named bandText is created.
                if (ActiveColumn.OwnerBand != addNewColumn.band)
                {
                    ActiveColumn.OwnerBand.Columns.Remove(ActiveColumn);
                    GridBand gridBand = addNewColumn.band;
                    if (gridBand == null)
                        gridBand = bandedGridView.Bands.AddBand(addNewColumn.bandText);
                    // The target band, whether new or existing, gets wrapped and centred header
                    // text.
                    gridBand.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                    gridBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    gridBand.Columns.Add(ActiveColumn);
                }
                // The caption is the entered text plus the arr_columnNameAdd entry indexed by
                // addValueType. NoSuffix adds nothing.
                ActiveColumn.Caption = addNewColumn.columnText + (addNewColumn.addValueType == AddValueType.NoSuffix ? "" : arr_columnNameAdd[(int)addNewColumn.addValueType]);
                string str = addNewColumn.columnText;
                // For alias lookup, the leading prefix is dropped and everything from the first
                // second-marker occurrence is cut off. The caption and agColumnInfo keep the full
                // entered text.
                if (addNewColumn.byAlias)
                {
                    if (str.StartsWith(ResourceStrings.DecryptString("at", 61503)))
                        str = str.Remove(0, 1);
                    if (str.IndexOf(ResourceStrings.DecryptString("5625", 57489)) != -1)
                        str = str.Remove(str.IndexOf(ResourceStrings.DecryptString("5625", 57489)));
                }
                // The lookup may return null. The out group is not used.
                DevPrmInfo prmInfoNew = addNewColumn.byAlias ? DevPrmsGroupInfo.getPrmInfoByAlias(string.Empty, str, addNewColumn.addValueType, DevPrmGroups, out DevPrmsGroupInfo dummy) :
                    DevPrmsGroupInfo.getPrmInfoByName(string.Empty, str, addNewColumn.addValueType, DevPrmGroups, out DevPrmsGroupInfo dummy1);

                // Exactly one of alias or name is set, depending on byAlias.
                AGFixedColumnInfo agColumnInfo = new AGFixedColumnInfo() { alias = addNewColumn.byAlias ? addNewColumn.columnText : null,
                    name = addNewColumn.byAlias ? null : addNewColumn.columnText };
                agColumnInfo.addValueType = addNewColumn.addValueType;
                agColumnInfo.rowCount = addNewColumn.rowCount;
                // When no parameter matches, width stays at its default and the column keeps its
                // previous alignment.
                if (prmInfoNew != null)
                {
                    agColumnInfo.width = prmInfoNew.columnWidth;
                    switch (prmInfoNew.hAlignment)
                    {
                        case HAlignment.Auto:
                            // Auto alignment: date-time values are centred. Booleans, INT128 and
                            // values whose format is wrapped in square brackets (for example
                            // "[x]") go left. Everything else goes right.
                            ActiveColumn.AppearanceCell.TextOptions.HAlignment = prmInfoNew.returnType == ReturnType.ERT_DATA_TIME ? HorzAlignment.Center :
                                (prmInfoNew.returnType == ReturnType.ERT_BOOLEAN || prmInfoNew.returnType == ReturnType.ERT_INT128 ||
                                (!string.IsNullOrEmpty(prmInfoNew.format) && prmInfoNew.format.First() == '[' && prmInfoNew.format.Last() == ']')) ? 
                                HorzAlignment.Near : HorzAlignment.Far;
                            break;
                        case HAlignment.HALeft:
                            ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                            break;
                        case HAlignment.HACenter:
                            ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            break;
                        case HAlignment.HARight:
                            ActiveColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            break;
                    }
                }
                // Without UseTextOptions the HAlignment set above would not be applied.
                ActiveColumn.AppearanceCell.Options.UseTextOptions = true;
                ActiveColumn.Tag = new TagObject(prmInfoNew, agColumnInfo);
                ActiveColumn.RowCount = addNewColumn.rowCount;
                // The edit form is refreshed before the row layout is rebuilt.
                columnsEditForm.UpdateColumnsAndChecked();
                UpdateRowLayout();
            }
        }

        /// <summary>
        /// Removing a band first removes from the view every column in it and in all nested bands.
        /// </summary>
        private void RemoveBandOrColumn(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GridBand band = ActiveBand;
            if (band != null)
            {
                foreach (BandedGridColumn column in GetAllBandColumns(ActiveBand))
                    bandedGridView.Columns.Remove(column);
                // A nested band is detached from its parent's Children; a top-level band from the
                // view's Bands.
                if (ActiveBand.ParentBand != null)
                    ActiveBand.ParentBand.Children.Remove(ActiveBand);
                else
                    bandedGridView.Bands.Remove(ActiveBand);
                bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, BandHeightFlag);
            }
            else if (ActiveColumn != null)
            {
                bandedGridView.Columns.Remove(ActiveColumn);
                bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, BandHeightFlag);
            }
            // This runs even when neither a band nor a column was active.
            columnsEditForm.UpdateColumnsAndChecked();
        }

        /// <summary>
        /// Depth-first: the band's own columns come first, then each child's columns in child
        /// order. A band with no columns and no children gives an empty list.
        /// </summary>
        private static List<BandedGridColumn> GetAllBandColumns(GridBand parentBand)
        {
            List<BandedGridColumn> result = parentBand.Columns.Cast<BandedGridColumn>().ToList();
            foreach (GridBand childBand in parentBand.Children)
                result.AddRange(GetAllBandColumns(childBand));
            return result;
        }

        /// <summary>
        /// Lookup order is the element's own GUID, then each ancestor. If the element is not found
        /// among detector nodes, or the root is reached without an entry, the defaults are
        /// returned. Example: a channel with no entry whose parent has one gets the parent's stored
        /// list object itself.
        /// </summary>
        List<AGFixedBandInfo> GetFixedBands(Guid ownerGuid)
        {
            List<AGFixedBandInfo> result;
            if (BandsByGroup.TryGetValue(ownerGuid, out result))
                return result;
            // new Guid() is Guid.Empty.
            GroupOrElementInfo target = ZennoDor.GetElementNodes(ElementType.Detector, new Guid(), true)?.
                FirstOrDefault(n => n.GUID == ownerGuid);
            if (target == null || target.Parent == null)
                return ModComSettings.defFixedColumns();
            return GetFixedBands(target.Parent.GUID);
        }

        void SaveFixedBands(Guid ownerGuid, List<AGFixedBandInfo> agFixedBandInfos, ApplyPresets applyPresets)
        {
            RemoveStaleBands();
            // ApplyToGroup stores a Detector's layout under its own GUID and a Channel's under its
            // parent. For other node types nothing is stored. Then the descendants' entries are
            // removed so they inherit through GetFixedBands.
            if (applyPresets == ApplyPresets.ApplyToGroup)
            {
                GroupOrElementInfo detInfo = ZennoDor.GetElementNodes(ElementType.Detector, new Guid(), true)
                    .FirstOrDefault(n => n.GUID == ownerGuid);
                if (detInfo == null)
                    return;
                GroupOrElementInfo groupOrElementInfo = detInfo;
                switch (groupOrElementInfo.Type)
                {
                    case GroupNodeType.Detector:
                        if (BandsByGroup.ContainsKey(ownerGuid))
                            BandsByGroup[ownerGuid] = agFixedBandInfos;
                        else
                            BandsByGroup.Add(ownerGuid, agFixedBandInfos);
                        break;
                    case GroupNodeType.Channel:
                        // A channel without a parent leaves without saving anything.
                        if (detInfo.Parent == null)
                            return;
                        groupOrElementInfo = detInfo.Parent;
                        if (BandsByGroup.ContainsKey(groupOrElementInfo.GUID))
                            BandsByGroup[groupOrElementInfo.GUID] = agFixedBandInfos;
                        else
                            BandsByGroup.Add(groupOrElementInfo.GUID, agFixedBandInfos);
                        break;
                }
                RemoveChildBands(groupOrElementInfo);
            }
            else if (applyPresets == default(ApplyPresets))
            {
                // The default ApplyPresets value stores under ownerGuid only. Any other value
                // stores nothing but still persists the dictionary below.
                if (BandsByGroup.ContainsKey(ownerGuid))
                    BandsByGroup[ownerGuid] = agFixedBandInfos;
                else
                    BandsByGroup.Add(ownerGuid, agFixedBandInfos);
            }
            // The dictionary is written only when the first settings entry is a ModComSettings;
            // otherwise the change stays in memory.
            IAutoGRAPHSettings[] settings = ZennoDor.GetMySettings(SettingsType.Trips, ElementType.Application, new Guid(), InheritType.NONE);
            if (settings != null && settings.Length >= 1)
            {
                ModComSettings obj = settings[0] as ModComSettings;
                if (obj != null)
                {
                    obj.bandsDictionary = BandsByGroup;
                    ZennoDor.SetMySettings(settings, SettingsType.Trips, ElementType.Application, new Guid());
                }
            }
        }

        /// <summary>
        /// A key is dropped when no current detector node has that GUID. Keys are copied with
        /// ToList so removing entries does not break the enumeration.
        /// </summary>
        internal void RemoveStaleBands()
        {
            GroupOrElementInfo[] settings = ZennoDor.GetElementNodes(ElementType.Detector, new Guid(), true);
            foreach (Guid key in BandsByGroup.Keys.ToList())
            {
                if (settings.All((GroupOrElementInfo n) => n.GUID != key))
                    BandsByGroup.Remove(key);
            }
        }

        /// <summary>
        /// Recursively clears entries for all descendants. The node's own entry is kept.
        /// </summary>
        private void RemoveChildBands(GroupOrElementInfo groupInfo)
        {
            GroupOrElementInfo[] children;
            if ((children = groupInfo.Children) == null)
                return;
            foreach (GroupOrElementInfo info in children)
            {
                BandsByGroup.Remove(info.GUID);
                RemoveChildBands(info);
            }
        }

        /// <summary>
        /// Any hit other than a column header passes null, which clears the highlight in the edit
        /// form.
        /// </summary>
        private void HighlightHoveredColumn(object sender, MouseEventArgs e)
        {
            if (columnsEditForm == null)
                return;
            AdvBandedGridView view = this.gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            BandedGridHitInfo hitInfo = view?.CalcHitInfo(e.Location);
            if (hitInfo != null && hitInfo.HitTest == BandedGridHitTest.Column)
                columnsEditForm.HighlightColumn(hitInfo.Column);
            else
                columnsEditForm.HighlightColumn(null);
        }

        /// <summary>
        /// Reset restores the header panel's fore colour. Otherwise the header gets red with alpha
        /// 50.
        /// </summary>
        public void HighlightColumn(BandedGridColumn column, bool resetAppearence)
        {
            if (column == null)
                return;
            column.AppearanceHeader.ForeColor = resetAppearence ? bandedGridView.Appearance.HeaderPanel.ForeColor : 
                Color.FromArgb(50, Color.Red);
        }

        /// <summary>
        /// After a band is dragged, all band captions are recomputed before the row layout is
        /// rebuilt.
        /// </summary>
        private void OnBandDragDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
        {
            UpdateBandsCaptions(bandedGridView.Bands);
            UpdateRowLayout();
        }
    }
}
