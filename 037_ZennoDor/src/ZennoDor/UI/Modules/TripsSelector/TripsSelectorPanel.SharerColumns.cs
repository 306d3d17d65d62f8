/*
 * Lays out the trips selector grid's columns for parameter and sharer data. RefreshRowImageSizes
 * scans the parameter-tagged columns to find how many stacked rows the banded layout needs and the
 * largest status image. It then sets the row height, band panel height and PanelSize from those
 * results. GetBandCaption derives a band's caption from the parameter info of the columns beneath
 * it. ApplySharerColumns groups, shows or hides per-sharer column pairs; in deferred mode it
 * detaches the focus handler and data source while doing so, then restores focus and notifies
 * listeners.
 */
using System;
using GarraTix;
using GarraTix.UI;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using System.Reflection;
using ZennoDor.UI.Classes.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void RefreshRowImageSizes()
        {
            // Starts at 1 so a view with no tagged columns still gets a single-row layout; a
            // column at RowIndex 2 raises it to 3, and one with RowCount 4 raises it to 4.
            int maxRows = 1;
            Size imageSize = Size.Empty;
            foreach (BandedGridColumn gridColumn in BandedView.Columns.Where(c => c.Tag is TagObject))
            {
                if (maxRows < gridColumn.RowIndex + 1)
                {
                    maxRows = gridColumn.RowIndex + 1;
                }
                if (maxRows < gridColumn.RowCount)
                {
                    maxRows = gridColumn.RowCount;
                }
                DevPrmInfo prmInfo = ((TagObject)gridColumn.Tag).devPrmInfo;
                if (prmInfo != null)
                {
                    DevSwitchPrmStatusInfo[] nimgs = null;
                    // With dynamic statuses the images come from statusesByGroup, keyed by
                    // parameter name, for the byte, word and similar kinds, or from
                    // DefaultStatuses for YesNo. Other kinds leave nimgs null.
                    if (prmInfo.hasDynamicStatuses == true)
                    {
                        switch (prmInfo.onStatusesDefined)
                        {
                            case StatusesDefinedType.Byte:
                            case StatusesDefinedType.ByteAdc:
                            case StatusesDefinedType.ByteDac:
                            case StatusesDefinedType.ByteDiscr:
                            case StatusesDefinedType.LExpPrm1:
                            case StatusesDefinedType.Word:
                            case StatusesDefinedType.WordDigit:
                            case StatusesDefinedType.Auto:
                            case StatusesDefinedType.LVRVGCURight:
                            case StatusesDefinedType.LVRVGCULeft:
                                if (statusesByGroup != null)
                                {
                                    statusesByGroup.TryGetValue(prmInfo.name, out nimgs);
                                }
                                break;
                            case StatusesDefinedType.YesNo:
                                nimgs = DefaultStatuses;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        nimgs = prmInfo.onStatusesInfo;
                    }
                    // imageSize is passed by ref for every column's on and off status sets, so
                    // each call works on the same running size across the loop.
                    nimgs.updateImageSize(ref imageSize);
                    prmInfo.offStatusInfo.updateImageSize(ref imageSize);
                }
            }
            if (BandedView != null)
            {
                // bandedColumn gets the highest row count found so it spans every stacked row.
                // Vertical lines are shown only when there is more than one row.
                bandedColumn.RowCount = maxRows;
                BandedView.OptionsView.ShowVerticalLines = (maxRows > 1) ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
            // высота панели бендов
            BandedView.BandPanelRowHeight = ViewDisplayExtenders.GetBandPanelHeight(BandedView, compactBands);
            // устанавливаем выстоту строки
            BandedView.RowHeight = imageSize.Height;
            PanelSize = imageSize;
        }

        /// <summary>
        /// The first column whose parameter has a parent group wins at once, giving the group
        /// caption and its own caption. Parameters without a group only fill both captions with
        /// their own caption while nothing is set yet. The result is never null: an empty string
        /// replaces a missing caption, and updateParamsNames chooses the parameter caption over the
        /// group caption.
        /// </summary>
        internal static string GetBandCaption(GridBand band, bool updateParamsNames)
        {
            string groupCaption = null;
            string paramCaption = null;
            List<BandedGridColumn> l = GetColumnsRecursive(band);
            foreach (BandedGridColumn gridColumn in l.Where(c => c.Tag is TagObject))
            {
                DevPrmInfo prmInfo = ((TagObject)gridColumn.Tag).devPrmInfo;
                if (prmInfo != null)
                {
                    if (prmInfo.parentGroup == null)
                    {
                        // Keeps the first groupless caption, but a later grouped parameter can
                        // still override it.
                        if (!string.IsNullOrEmpty(groupCaption))
                        {
                            continue;
                        }
                        groupCaption
                            = paramCaption = prmInfo.caption;
                    }
                    else
                    {
                        groupCaption = prmInfo.parentGroup.caption;
                        paramCaption = prmInfo.caption;
                        break;
                    }
                }
            }
            if (!updateParamsNames)
            {
                return (string.IsNullOrEmpty(groupCaption) ? "" : groupCaption);
            }
            else
            {
                return (string.IsNullOrEmpty(paramCaption) ? "" : paramCaption);
            }
        }

        /// <summary>
        /// Each visible sharer owns two columns, a value column and a visibility column. Their
        /// field names are a shared prefix plus the sharer's 1-based position.
        /// </summary>
        private void ApplySharerColumns(BandedGridView gv, FocusedRowChangedEventHandler frcehandler, bool group, bool visible, SharerInfo[] columnsVisibleFlags, bool deffer)
        {
            if (columnsVisibleFlags == null || columnsVisibleFlags.Length == 0)
            {
                return;
            }
            // Pairs each visible sharer with its 1-based position, so the entry at array index 0
            // maps to field suffix 1.
            List<Tuple<SharerInfo, int>> toShow = new List<Tuple<SharerInfo, int>>(columnsVisibleFlags.Length);
            for (int i = 0; i < columnsVisibleFlags.Length; i++)
            {
                if (columnsVisibleFlags[i].visible == false)
                {
                    continue;
                }
                toShow.Add(new Tuple<SharerInfo, int>(columnsVisibleFlags[i], i + 1));
            }
            if (toShow.Any() == false)
            {
                return;
            }
            int currentParamToGroupIndex = 0;
            DevExpress.XtraGrid.GridControl gc = gv.GridControl;
            gc.BeginUpdate();
            // Falls back to handle 0 when the focused row is not a data row, such as a group row.
            int currentHandle = gv.IsDataRow(gv.FocusedRowHandle) == true ? gv.FocusedRowHandle : 0;
            object dataSource = gc.DataSource;
            int oldTopHandle = gv.FocusedRowHandle;

            // Unhooking frcehandler and clearing the data source keeps the focus changes caused by
            // regrouping from reaching the handler.
            if (deffer == true)
            {
                gv.FocusedRowChanged -= frcehandler;
                gc.DataSource = null;
            }
            // Becomes the highest position for which TripArray's element type has a matching
            // property, and the scan stops at the first gap. For example, with sharers at
            // positions 1, 2 and 4 and properties only for 1 and 2, it ends at 2 and sharer 4 is
            // skipped. If TripArray is null it stays 0 and no sharer is applied.
            int maxColumnsRowIndex = 0;
            if (TripArray != null)
            {
                Type ct = TripArray.GetType().GetElementType();
                foreach (Tuple<SharerInfo, int> tie in toShow)
                {
                    if (ct.GetProperty(RefreshAbleViewibilityColumn.f_fieldName_Prefix + tie.Item2) == null)
                    {
                        break;
                    }
                    maxColumnsRowIndex = tie.Item2;
                }
            }
            foreach (var vv in toShow)
            {
                SharerInfo s = vv.Item1;
                int i = vv.Item2;
                if (i > maxColumnsRowIndex)
                {
                    break;
                }
                string fieldName = RefreshAbleViewibilityColumn.f_fieldName_Prefix + i;
                BandedGridColumn toShowColumn1 = null;
                // Matches on both the sharer in the column's SharerSelection tag and the field
                // name. The first matching column wins.
                foreach (BandedGridColumn ec in gv.Columns)
                {
                    if (ec.Tag is SharerSelection
                        && ((SharerSelection)ec.Tag).Sharer == s
                        && ec.FieldName == fieldName)
                    {
                        toShowColumn1 = ec;
                        break;
                    }
                }
                if (toShowColumn1 != null)
                {
                    // When grouping, sharers get consecutive group indexes in position order; -1
                    // removes the column from grouping.
                    toShowColumn1.GroupIndex = (group == true) ? currentParamToGroupIndex++ : -1;
                }
                string fieldName1 = RefreshAbleViewibilityColumn.f_fieldVisibility_Prefix + i;
                BandedGridColumn toShowColumn2 = null;
                foreach (BandedGridColumn ec in gv.Columns)
                {
                    if (ec.Tag is SharerSelection
                        && ((SharerSelection)ec.Tag).Sharer == s
                        && ec.FieldName == fieldName1)
                    {
                        toShowColumn2 = ec;
                        break;
                    }
                }
                if (toShowColumn2 != null)
                {
                    toShowColumn2.Visible = visible;
                    // The owning band is toggled together with the visibility column.
                    toShowColumn2.OwnerBand.Visible = visible;
                }
            }
            // Reassigned in both modes; in deferred mode this reattaches the data source cleared
            // earlier.
            gc.DataSource = dataSource;
            if (deffer == true)
            {
                if (this.expandGroupsItem.Checked == true)
                {
                    gv.ExpandAllGroups();
                }
                else
                {
                    gv.CollapseAllGroups();
                }
            }
            gc.EndUpdate();
            if (deffer == true)
            {
                if (currentHandle >= 0)
                {
                    gv.ClearSelection();
                    // Refocuses and reselects the row remembered before regrouping.
                    gv.FocusedRowHandle = currentHandle;
                    gv.SelectRow(currentHandle);
                }
                gv.FocusedRowChanged += frcehandler;
                // The first flag reports whether focus ended on a different row than before.
                NotifySourcesChanged(oldTopHandle != gv.FocusedRowHandle, false, false, true, true);
            }
        }
    }
}
