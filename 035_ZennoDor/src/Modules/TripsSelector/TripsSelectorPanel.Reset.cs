/*
 * Builds the column and band layout of a banded trips grid and passes its settings back through
 * out parameters. Reset trims the grid to a base set of bands and columns, adds sharer columns
 * fixed at the left, and then adds parameter columns. Those come from a nested fixed band layout
 * in three-level mode, or from the parameter groups otherwise. Row height is the largest status
 * size measured along the way. ResetForTripViewFormula recomputes row count and height from the
 * existing parameter columns, SetVisibleIndex picks a band caption, and VI_selectDiscord shows or
 * hides the sharer columns while keeping the focused row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Rebuilds the layout only when not in three-level mode or when force is set; otherwise it
        /// keeps the current bands, columns and maxOnStatusSize. Most outputs are copies of the
        /// matching inputs, but they are filled only when interfaceEditorTypeArray2 is non-empty.
        /// path is the first enabled parameter whose name equals groupName and whose addValueType
        /// matches. Everything inside the view runs between BeginUpdate and EndUpdate.
        /// </summary>
        private void Reset(IZennoDor iZennoDor,
            GridControl gridControl, int minBandCount, int minColCount, bool threeLevelMode, bool force,
            DevPrmsGroupInfo[] devPrmsGroupInfoArray,
            DataArrays dataArrays, SortedDictionary<string, DevSwitchPrmStatusInfo[]> devSwitchPrmStatusInfosDictionary,
            DevSwitchPrmStatusInfo[] velocityStatusInfos, DevSwitchPrmStatusInfo[] effofficeStatusInfos,
            AddressDisplayPriority addressDisplayPriority, bool datesSeparation, SharerInfo[] sharerInfoArray, Array[] interfaceEditorTypeArray2,
            Array interfaceEditorType, SharedTripInfo[] sharedTripInfoArray, Array navigatingDBFOperator,
            string[,] navigatingDBFField, ImplementInfo[] sharerCNCImplementInfoArray, ImplementInfo[] trsCNCImplementInfoArray, string[] defaultTripViewFormulaArray,
            out DataArrays dataArrays_, out SortedDictionary<string, DevSwitchPrmStatusInfo[]> devSwitchPrmStatusInfosDictionary_, out DevSwitchPrmStatusInfo[] velocityStatusInfos_, out DevSwitchPrmStatusInfo[] effofficeStatusInfos_,
            out AddressDisplayPriority addressDisplayPriority_, out bool datesSeparation_, out SharerInfo[] sharerInfoArray_, out Array[] interfaceEditorTypeArray2_,
            out Array interfaceEditorType_, out SharedTripInfo[] sharedTripInfoArray_, out Array navigatingDBFOperator_,
            out string[,] navigatingDBFField_, out ImplementInfo[] sharerCNCImplementInfoArray_, out ImplementInfo[] trsCNCImplementInfoArray_, out string[] defaultTripViewFormulaArray_, out DevPrmInfo path, string groupName, AddValueType addValueType, out bool[] sharerInfoArray_visible, ref Size maxOnStatusSize)
        {
            // Every out parameter must be assigned on every path, including the one where the main
            // view is not a banded view. So all start as null, zero or false, and the callers see
            // those defaults whenever a later branch is skipped.
            dataArrays_ = null;
            devSwitchPrmStatusInfosDictionary_ = null;
            velocityStatusInfos_ = null;
            effofficeStatusInfos_ = null;
            addressDisplayPriority_ = 0;
            datesSeparation_ = false;
            sharerInfoArray_ = null;
            interfaceEditorTypeArray2_ = null;
            interfaceEditorType_ = null;
            sharedTripInfoArray_ = null;
            navigatingDBFOperator_ = null;
            navigatingDBFField_ = null;
            sharerCNCImplementInfoArray_ = null;
            trsCNCImplementInfoArray_ = null;
            defaultTripViewFormulaArray_ = null;
            path = null;
            sharerInfoArray_visible = null;

            // These two fields are cleared and then set again only after a banded view is found,
            // so a Reset on a non-banded view leaves them null.
            this.ywx = null;
            this.ywy = null;

            // Any earlier form from AGLib.SearchAddrForm_Load is disposed here. It is reloaded
            // further down only when dataArrays.searchAddrTrip is set.
            if (yvx != null)
            {
                yvx.Dispose();
                yvx = null;
            }

            // When this is false (three-level mode without force), maxOnStatusSize keeps the
            // caller's value and the row height is left untouched at the end.
            bool doLayoutSpare = !threeLevelMode || force;
            if (doLayoutSpare)
                maxOnStatusSize = Size.Empty;

            // AdvBandedGridView derives from BandedGridView, so the second cast catches plain
            // banded views. isAdvBandedGridView records which kind was found, because only the
            // advanced view gets the row count and horizontal line settings below.
            BandedGridView advBandedGridView = gridControl.MainView as AdvBandedGridView;
            bool isAdvBandedGridView = advBandedGridView != null;
            if (!isAdvBandedGridView)
                advBandedGridView = gridControl.MainView as BandedGridView;

            if (advBandedGridView != null)
            {
                try
                {
                    // Batches every band and column change into one layout pass. The finally block
                    // makes sure EndUpdate runs even if a step throws.
                    advBandedGridView.BeginUpdate();

                    // CalculateMaxOnStatusSize looks parameters up through ywx, so ywx has to be
                    // set before the three-level branch runs.
                    this.ywx = devPrmsGroupInfoArray;
                    this.ywy = interfaceEditorType;

                    if (doLayoutSpare)
                    {
                        // Removes from the end, so the first minBandCount bands and minColCount
                        // columns survive and everything added by an earlier Reset goes. For
                        // example, with 5 bands and minBandCount 2, bands 4, 3 and 2 are removed
                        // in that order.
                        while (advBandedGridView.Bands.Count > minBandCount)
                            advBandedGridView.Bands.RemoveAt(advBandedGridView.Bands.Count - 1);
                        while (advBandedGridView.Columns.Count > minColCount)
                            advBandedGridView.Columns.RemoveAt(advBandedGridView.Columns.Count - 1);
                    }

                    if (sharerInfoArray != null)
                    {
                        if (sharerInfoArray.Any())
                        {
                            if (doLayoutSpare)
                            {
                                // Pairs each visible sharer with its 1-based position in the full
                                // array, not in the filtered list. For visible flags [true, false,
                                // true] the list is (s0, 1) and (s2, 3), so field names skip the
                                // hidden sharer's number.
                                List<Tuple<SharerInfo, int>> _sharerInfoList = new List<Tuple<SharerInfo, int>>(sharerInfoArray.Length);
                                for (int i = 0; i < sharerInfoArray.Length; i++)
                                    if (sharerInfoArray[i].visible)
                                        _sharerInfoList.Add(new Tuple<SharerInfo, int>(sharerInfoArray[i], i + 1));
                                if (_sharerInfoList.Any())
                                {
                                    // One parent band, fixed at the left and not movable, holds
                                    // one child band per visible sharer.
                                    GridBand gridBand0 = advBandedGridView.Bands.Add(this.str_Trips);
                                    gridBand0.Fixed = FixedStyle.Left;
                                    gridBand0.OptionsBand.AllowMove = false;

                                    int fixedCount = 0;
                                    // fixedCount becomes the largest sharer number whose "Item" +
                                    // n public field exists on the element type of
                                    // navigatingDBFOperator, and it stops at the first gap. With
                                    // the list (s0, 1), (s2, 3) and only Item1 present, fixedCount
                                    // is 1. With a null operator array it stays 0 and no "Item"
                                    // columns are made.
                                    if (navigatingDBFOperator != null)
                                    {
                                        Type operatorType = navigatingDBFOperator.GetType().GetElementType();
                                        foreach (var kvp in _sharerInfoList)
                                            if (operatorType.GetField("Item" + kvp.Item2) == null)
                                                break;
                                            else
                                                fixedCount = kvp.Item2;
                                    }

                                    // When bfl is off, useSparseTripHeader is forced true, so the
                                    // "COL" column and its band stay visible because no "Item"
                                    // column gets a visible index.
                                    bool bfl = yyj.Checked;
                                    bool useSparseTripHeader = yyk.Checked;
                                    if (!bfl)
                                        useSparseTripHeader = true;
                                    int visibleBoxIndex = 0;
                                    foreach (var kvp_ in _sharerInfoList)
                                    {
                                        SharerInfo sharerInfo = kvp_.Item1;
                                        int col = kvp_.Item2;

                                        GridBand gridBand = gridBand0.Children.Add(sharerInfo.ToString());
                                        gridBand.OptionsBand.AllowMove = false;
                                        gridBand.Fixed = FixedStyle.Left;

                                        // Every visible sharer gets a read-only "COL" + n column,
                                        // two rows tall and fixed at the left. Its Tag carries the
                                        // SharerInfo, which VI_selectDiscord later matches on.
                                        BandedGridColumn bandedGridColumn0 = advBandedGridView.Columns.AddField("COL" + col);
                                        bandedGridColumn0.Caption = sharerInfo.ToString();
                                        bandedGridColumn0.Width = sharerInfo.width;
                                        bandedGridColumn0.RowCount = 2;
                                        bandedGridColumn0.Tag = new ColumnTag_TripsSelectorSharer(sharerInfo);
                                        bandedGridColumn0.OptionsColumn.AllowEdit = false;
                                        bandedGridColumn0.OptionsColumn.AllowMove = false;
                                        bandedGridColumn0.Fixed = FixedStyle.Left;
                                        gridBand.Columns.Add(bandedGridColumn0);

                                        // Only sharers up to fixedCount get a second, centred
                                        // "Item" + n column in the same band. It shares the "COL"
                                        // column's tag object, so both are found as sharer
                                        // columns.
                                        if (col <= fixedCount)
                                        {
                                            BandedGridColumn bandedGridColumn = advBandedGridView.Columns.AddField("Item" + col);
                                            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                            bandedGridColumn.Caption = sharerInfo.ToString();
                                            bandedGridColumn.Width = sharerInfo.width;
                                            bandedGridColumn.RowCount = 2;
                                            bandedGridColumn.Tag = bandedGridColumn0.Tag;
                                            bandedGridColumn.OptionsColumn.AllowEdit = false;
                                            bandedGridColumn.OptionsColumn.AllowMove = false;
                                            bandedGridColumn.Fixed = FixedStyle.Left;
                                            gridBand.Columns.Add(bandedGridColumn);

                                            if (bfl)
                                                bandedGridColumn.VisibleIndex = visibleBoxIndex++;
                                            // Both the "COL" column and its band follow
                                            // useSparseTripHeader, so the band disappears along
                                            // with it.
                                            bandedGridColumn0.Visible = useSparseTripHeader;
                                            gridBand.Visible = useSparseTripHeader;
                                        }
                                        else
                                        {
                                            // A sharer with no matching "Item" field has only its
                                            // "COL" column, which is always shown.
                                            bandedGridColumn0.Visible = true;
                                        }
                                    }
                                }
                            }

                            // Set whenever the sharer array is non-empty, even when no layout was
                            // rebuilt or no sharer is visible. zbe then runs on the view in both
                            // cases.
                            sharerInfoArray_ = sharerInfoArray;
                            zbe(advBandedGridView);
                        }
                    }

                    // A non-empty interfaceEditorTypeArray2 is the only condition for passing the
                    // inputs through. With a null or empty array all these outputs keep the
                    // defaults set at the top.
                    if (interfaceEditorTypeArray2 != null && interfaceEditorTypeArray2.Length != 0)
                    {
                        dataArrays_ = dataArrays;
                        devSwitchPrmStatusInfosDictionary_ = devSwitchPrmStatusInfosDictionary;
                        velocityStatusInfos_ = velocityStatusInfos;
                        effofficeStatusInfos_ = effofficeStatusInfos;
                        interfaceEditorTypeArray2_ = interfaceEditorTypeArray2;
                        interfaceEditorType_ = interfaceEditorType;
                        sharedTripInfoArray_ = sharedTripInfoArray;
                        navigatingDBFOperator_ = navigatingDBFOperator;
                        navigatingDBFField_ = navigatingDBFField;
                        sharerCNCImplementInfoArray_ = sharerCNCImplementInfoArray;
                        trsCNCImplementInfoArray_ = trsCNCImplementInfoArray;
                        defaultTripViewFormulaArray_ = defaultTripViewFormulaArray;
                        addressDisplayPriority_ = addressDisplayPriority;
                        datesSeparation_ = datesSeparation;
                        // Allocated all false, one entry per element of interfaceEditorTypeArray2,
                        // not per sharer.
                        sharerInfoArray_visible = new bool[interfaceEditorTypeArray2.Length];

                        // Loads the search address form only when dataArrays is present and its
                        // searchAddrTrip flag is set; otherwise yvx stays null after the dispose
                        // above.
                        if (dataArrays != null)
                            if (dataArrays.searchAddrTrip)
                                yvx = AGLib.SearchAddrForm_Load(iZennoDor, false);

                        // Standalone parameters are compared directly, and groups are searched
                        // item by item. The first match in array order wins. For example, a
                        // disabled match in group 1 is skipped, and an enabled match in group 2
                        // becomes path.
                        if (devPrmsGroupInfoArray != null)
                            foreach (var devPrmsGroupInfo in devPrmsGroupInfoArray)
                            {
                                if (devPrmsGroupInfo is DevPrmInfo devPrmInfo)
                                {
                                    if (devPrmInfo.name == groupName && devPrmInfo.addValueType == addValueType && devPrmInfo.Enabled)
                                    {
                                        path = devPrmInfo;
                                        break;
                                    }
                                }
                                else
                                {
                                    foreach (var devPrmInfo_0 in devPrmsGroupInfo.devPrmInfoArray)
                                        if (devPrmInfo_0.name == groupName && devPrmInfo_0.addValueType == addValueType)
                                            if (devPrmInfo_0.Enabled)
                                            {
                                                path = devPrmInfo_0;
                                                break;
                                            }
                                }

                                // The inner break only leaves the group's item loop, so this check
                                // is what stops the outer scan once a match is found.
                                if (path != null)
                                    break;
                            }
                    }

                    if (doLayoutSpare)
                    {
                        // Tracks how many grid rows the tallest column needs, and starts at a
                        // single row.
                        int maxBandIndex = 1;

                        if (threeLevelMode)
                        {
                            // In three-level mode the columns come from the nested fixed band
                            // descriptions in yvn rather than from devPrmsGroupInfoArray.
                            CalculateMaxOnStatusSize(advBandedGridView.Bands, advBandedGridView.Columns, yvn, ref maxBandIndex, ref maxOnStatusSize);
                            // If every placed column fits in one row, the visible item columns are
                            // flattened to RowCount 1, which overrides the two-row setting given
                            // to the sharer columns.
                            if (maxBandIndex == 1)
                                foreach (BandedGridColumn bandedGridColumn in advBandedGridView.Columns.Where(IsVisibleItem))
                                    bandedGridColumn.RowCount = 1;
                        }
                        else
                        {
                            if (devPrmsGroupInfoArray != null)
                            {
                                // These values are threaded by ref through each zbe call, so each
                                // call sees what the previous call left behind.
                                AddValueType prevAddValueType = 0;
                                string prevCaption = null;
                                GridBand prevGridBand = null;

                                foreach (DevPrmsGroupInfo devPrmsGroupInfo in devPrmsGroupInfoArray)
                                    if (devPrmsGroupInfo is DevPrmInfo devPrmInfo)
                                    {
                                        zbe(devPrmInfo, advBandedGridView.Bands, advBandedGridView.Columns, ref maxBandIndex, ref prevAddValueType, ref prevCaption, ref prevGridBand, ref maxOnStatusSize);
                                    }
                                    else if (devPrmsGroupInfo.devPrmInfoArray.Any(IsVisibleItem))
                                    {
                                        // A group gets its own band only if at least one of its
                                        // items passes IsVisibleItem; otherwise the whole group is
                                        // skipped.
                                        GridBand gridBand = advBandedGridView.Bands.Add(devPrmsGroupInfo.caption);
                                        // Cleared before and after each group so that the
                                        // prevGridBand value does not carry across a group
                                        // boundary.
                                        prevGridBand = null;
                                        foreach (DevPrmInfo devPrmInfo_ in devPrmsGroupInfo.devPrmInfoArray)
                                            zbe(devPrmInfo_, gridBand.Children, advBandedGridView.Columns, ref maxBandIndex, ref prevAddValueType, ref prevCaption, ref prevGridBand, ref maxOnStatusSize);
                                        prevGridBand = null;
                                    }
                            }

                            // Unlike the three-level branch, this sets RowCount 1 on every column,
                            // the sharer columns included.
                            if (maxBandIndex == 1)
                                foreach (BandedGridColumn bandedGridColumn in advBandedGridView.Columns)
                                    bandedGridColumn.RowCount = 1;
                        }

                        // Only the advanced view gets a row count on yyb and horizontal lines.
                        // Lines are shown only when more than one row is used, for example
                        // maxBandIndex 2 turns them on.
                        if (isAdvBandedGridView)
                        {
                            yyb.RowCount = maxBandIndex;
                            advBandedGridView.OptionsView.ShowHorizontalLines = maxBandIndex > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                        }
                    }
                }
                finally
                {
                    // Runs even on an exception, which keeps each BeginUpdate above paired with
                    // one EndUpdate.
                    advBandedGridView.EndUpdate();
                }
                // Applied after EndUpdate, using the largest status size measured while the
                // columns were added. If no status was measured the height is zero.
                if (doLayoutSpare)
                    advBandedGridView.RowHeight = maxOnStatusSize.Height;
            }
        }

        /// <summary>
        /// Recomputes the row count and row height from the parameter columns already in yxz,
        /// without adding or removing any. It stores the measured size in yws.
        /// </summary>
        void ResetForTripViewFormula()
        {
            int maxColIndex = 1;
            var maxOnStatusSize = Size.Empty;

            foreach (BandedGridColumn bandedGridColumn in yxz.Columns.Where(IsPrmColumn))
            {
                // A column at RowIndex 1 spanning 1 row needs 2 rows; one at RowIndex 0 with
                // RowCount 3 needs 3. The larger of these values across all columns wins.
                int i = bandedGridColumn.RowIndex + 1;
                if (maxColIndex < i)
                    maxColIndex = i;
                if (maxColIndex < bandedGridColumn.RowCount)
                    maxColIndex = bandedGridColumn.RowCount;
                // Every column that passes IsPrmColumn must carry a ColumnTag_TripsSelectorHeader
                // tag, or this cast throws. A null devPrmInfo only skips the measuring step.
                DevPrmInfo devPrmInfo = ((ColumnTag_TripsSelectorHeader)bandedGridColumn.Tag).devPrmInfo;
                if (devPrmInfo != null)
                {
                    DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray = null;
                    // Defined statuses come from shared tables: yvy is keyed by parameter name for
                    // the listed kinds, and yvz and ywa serve velocity and efficiency. Otherwise
                    // the parameter's own onStatusesInfo is used. A missing name or a null yvy
                    // leaves the array null.
                    if (devPrmInfo.UseDefinedStatuses)
                    {
                        switch (devPrmInfo.onStatusesDefined)
                        {
                            case StatusesDefinedType.Custom:
                            case StatusesDefinedType.Ignition:
                            case StatusesDefinedType.Engine:
                            case StatusesDefinedType.Motion:
                            case StatusesDefinedType.Stop:
                            case StatusesDefinedType.Alarm:
                            case StatusesDefinedType.Door:
                            case StatusesDefinedType.Load:
                                if (yvy == null)
                                    break;
                                yvy.TryGetValue(devPrmInfo.name, out devSwitchPrmStatusInfoArray);
                                break;
                            case StatusesDefinedType.Velocity:
                                devSwitchPrmStatusInfoArray = yvz;
                                break;
                            case StatusesDefinedType.Efficiency:
                                devSwitchPrmStatusInfoArray = ywa;
                                break;
                        }
                    }
                    else
                        devSwitchPrmStatusInfoArray = devPrmInfo.onStatusesInfo;

                    // The on and off statuses both grow the same running maximum size, so the row
                    // is tall enough for whichever is larger.
                    MeasureStatuses(devSwitchPrmStatusInfoArray, ref maxOnStatusSize);
                    MeasureStatuses(devPrmInfo.offStatusInfo, ref maxOnStatusSize);
                }
            }
            if (yxz != null)
            {
                // Mirrors the end of Reset: the row count goes on yyb and horizontal lines appear
                // only for more than one row.
                yyb.RowCount = maxColIndex;
                yxz.OptionsView.ShowHorizontalLines = maxColIndex > 1 ? DefaultBoolean.True : DefaultBoolean.False;
            }

            yws = maxOnStatusSize;
            yxz.RowHeight = maxOnStatusSize.Height;
        }

        /// <summary>
        /// Walks the fixed band tree depth first. It adds each band and fills its child bands
        /// before its own columns, and raises maxBandIndex and maxOnStatusSize as it goes.
        /// Parameters are looked up in ywx, so Reset must assign ywx before calling this.
        /// </summary>
        void CalculateMaxOnStatusSize(GridBandCollection gridBandCollection, BandedGridColumnCollection bandedGridColumnCollection, List<AGFixedBandInfo> fixedBandInfoList, ref int maxBandIndex, ref Size maxOnStatusSize)
        {
            foreach (AGFixedBandInfo fixedBandInfo in fixedBandInfoList)
            {
                // The band keeps its AGFixedBandInfo in Tag, so the description stays reachable
                // from the grid band.
                GridBand gridBand = gridBandCollection.Add(fixedBandInfo.Caption);
                gridBand.Tag = fixedBandInfo;
                // The recursion adds child bands under this band's Children, with the same shared
                // column collection and running maxima.
                CalculateMaxOnStatusSize(gridBand.Children, bandedGridColumnCollection, fixedBandInfo.Bands, ref maxBandIndex, ref maxOnStatusSize);
                foreach (AGFixedColumnInfo fixedColumnInfo in fixedBandInfo.Columns)
                {
                    DevPrmsGroupInfo devPrmsGroupInfo;
                    // A non-blank PrmName is matched by name, otherwise the column's Caption is
                    // used. Both lookups use the column's Timing.
                    DevPrmInfo devPrmInfo = !string.IsNullOrWhiteSpace(fixedColumnInfo.PrmName)
                        ? FindDevPrmInfoByName(string.Empty, fixedColumnInfo.PrmName, fixedColumnInfo.Timing, this.ywx, out devPrmsGroupInfo)
                        : FindDevPrmInfoByCaption(string.Empty, fixedColumnInfo.Caption, fixedColumnInfo.Timing, this.ywx, out devPrmsGroupInfo);
                    // A found parameter binds the column to a field named after the parameter name
                    // and its addValueType. With no parameter, an unbound column is added so the
                    // layout slot still exists.
                    BandedGridColumn bandedGridColumn = (devPrmInfo != null) ? bandedGridColumnCollection.AddField(string.Concat(devPrmInfo.name, "", devPrmInfo.addValueType)) : bandedGridColumnCollection.Add();
                    // The caption is the parameter name, or the caption when no name is given,
                    // followed by the arr_columnNameAdd entry indexed by the Timing value. So
                    // Timing must stay within that array's bounds.
                    bandedGridColumn.Caption = string.IsNullOrWhiteSpace(fixedColumnInfo.PrmName)
                        ? string.Concat(fixedColumnInfo.Caption, this.arr_columnNameAdd[(int)fixedColumnInfo.Timing])
                        : string.Concat("", fixedColumnInfo.PrmName, "", this.arr_columnNameAdd[(int)fixedColumnInfo.Timing]);
                    bandedGridColumn.OptionsColumn.AllowEdit = true;
                    bandedGridColumn.Width = fixedColumnInfo.Width;
                    bandedGridColumn.RowIndex = fixedColumnInfo.RowIndex;
                    bandedGridColumn.RowCount = fixedColumnInfo.RowCount;

                    // Same rule as ResetForTripViewFormula: RowIndex 2 needs 3 rows, and RowCount
                    // 4 needs 4. The larger of these values across all columns becomes
                    // maxBandIndex.
                    int i = bandedGridColumn.RowIndex + 1;
                    if (maxBandIndex < i)
                        maxBandIndex = i;
                    if (maxBandIndex < bandedGridColumn.RowCount)
                        maxBandIndex = bandedGridColumn.RowCount;

                    bandedGridColumn.Visible = true;

                    gridBand.Columns.Add(bandedGridColumn);
                    if (devPrmInfo != null)
                    {
                        // In the Default case, Boolean values are centred and text and enumeration
                        // values are left aligned. Other types are right aligned unless the format
                        // starts with '[' and ends with ']', which left aligns them. A numeric
                        // parameter with an empty format therefore goes right.
                        switch (devPrmInfo.hAlignment)
                        {
                            case GarraTix.HAlignment.Default:
                                TextOptions textOptions = bandedGridColumn.AppearanceCell.TextOptions;
                                HorzAlignment horzAlignment;
                                if (devPrmInfo.returnType == GarraTix.ReturnType.Boolean)
                                    horzAlignment = HorzAlignment.Center;
                                else if (devPrmInfo.returnType != GarraTix.ReturnType.String && devPrmInfo.returnType != GarraTix.ReturnType.Enumeration &&
                                    (string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' || devPrmInfo.format.Last() != ']'))
                                    horzAlignment = HorzAlignment.Far;
                                else
                                    horzAlignment = HorzAlignment.Near;
                                textOptions.HAlignment = horzAlignment;
                                break;
                            case GarraTix.HAlignment.Left:
                                bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                                break;
                            case GarraTix.HAlignment.Center:
                                bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                break;
                            case GarraTix.HAlignment.Right:
                                bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                break;
                        }
                        // A parameter with either an add value or a total value type gets a Custom
                        // summary, so its total must be supplied by a custom summary handler.
                        if (devPrmInfo.addValueType != 0 || devPrmInfo.totalValueType != 0)
                            bandedGridColumn.SummaryItem.SummaryType = SummaryItemType.Custom;

                        bandedGridColumn.Tag = new ColumnTag_TripsSelectorHeader(devPrmInfo, fixedColumnInfo);
                        DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray = null;
                        if (devPrmInfo.UseDefinedStatuses)
                        {
                            switch (devPrmInfo.onStatusesDefined)
                            {
                                case StatusesDefinedType.Custom:
                                case StatusesDefinedType.Ignition:
                                case StatusesDefinedType.Engine:
                                case StatusesDefinedType.Motion:
                                case StatusesDefinedType.Stop:
                                case StatusesDefinedType.Alarm:
                                case StatusesDefinedType.Door:
                                case StatusesDefinedType.Load:
                                    if (yvy == null)
                                        break;
                                    yvy.TryGetValue(devPrmInfo.name, out devSwitchPrmStatusInfoArray);
                                    break;
                                case StatusesDefinedType.Velocity:
                                    devSwitchPrmStatusInfoArray = yvz;
                                    break;
                                case StatusesDefinedType.Efficiency:
                                    devSwitchPrmStatusInfoArray = ywa;
                                    break;
                            }
                        }
                        else
                            devSwitchPrmStatusInfoArray = devPrmInfo.onStatusesInfo;

                        MeasureStatuses(devSwitchPrmStatusInfoArray, ref maxOnStatusSize);
                        MeasureStatuses(devPrmInfo.offStatusInfo, ref maxOnStatusSize);
                    }
                    else
                        bandedGridColumn.Tag = new ColumnTag_TripsSelectorHeader(null, fixedColumnInfo);
                }
                // The caption is recalculated unless the level is locked; Level.Lower chooses
                // which caption SetVisibleIndex returns.
                if (fixedBandInfo.Level == null || !fixedBandInfo.Level.Locked)
                    gridBand.Caption = SetVisibleIndex(gridBand, fixedBandInfo.Level != null ? fixedBandInfo.Level.Lower : false);
            }
        }

        /// <summary>
        /// Scans the band's visible columns. The first one with no primary parameter supplies its
        /// own caption for both candidates. The first one with a primary parameter overrides both
        /// and ends the scan. Example: A has no primary and B has primary P, so the result is P
        /// normally and B's own caption when isLowerPrm is set. With no parameters at all it
        /// returns an empty string.
        /// </summary>
        internal static string SetVisibleIndex(GridBand topBand, bool isLowerPrm)
        {
            string text = null, text_ = null;
            foreach (BandedGridColumn bandedGridColumn in topBand.Columns.Where(IsVisibleItem))
            {
                DevPrmInfo devPrmInfo = ((ColumnTag_TripsSelectorHeader)bandedGridColumn.Tag).devPrmInfo;
                if (devPrmInfo != null)
                {
                    if (devPrmInfo.GetPriPrmInfo() == null)
                    {
                        if (string.IsNullOrEmpty(text))
                            text = text_ = ((DevPrmsGroupInfo)devPrmInfo).caption;
                    }
                    else
                    {
                        text = devPrmInfo.GetPriPrmInfo().caption;
                        text_ = ((DevPrmsGroupInfo)devPrmInfo).caption;
                        break;
                    }
                }
            }
            // isLowerPrm picks the column's own caption over the primary's caption. Both branches
            // turn a null into an empty string so that callers never get null.
            if (!isLowerPrm)
            {
                if (!string.IsNullOrEmpty(text))
                    return text;
                return "";
            }
            if (!string.IsNullOrEmpty(text_))
                return text_;
            return "";
        }

        /// <summary>
        /// Shows or hides the sharer "Item" columns and the matching "COL" columns with their
        /// bands. With forceInitWM it also detaches and reattaches the data source and the focus
        /// handler, then restores the focused row.
        /// </summary>
        void VI_selectDiscord(BandedGridView gridView, FocusedRowChangedEventHandler focusedRowChangedEventHandler, bool firstVisible, bool visible, GarraTix.SharerInfo[] sharerInfoArray, bool forceInitWM)
        {
            // Both early returns happen before BeginUpdate, so no update is left open when there
            // is nothing to change.
            if (sharerInfoArray == null)
                return;

            var _sharerInfoList = new List<Tuple<SharerInfo, int>>(sharerInfoArray.Length);
            for (int i = 0; i < sharerInfoArray.Length; i++)
                if (sharerInfoArray[i].visible)
                    _sharerInfoList.Add(new Tuple<SharerInfo, int>(sharerInfoArray[i], i + 1));
            if (!_sharerInfoList.Any())
                return;

            var gridControl_ = gridView.GridControl;
            gridControl_.BeginUpdate();

            // If the focused handle is not valid the later refocus goes to row 0.
            // oldFocusedRowHandle keeps the raw value so zbk can be told whether focus moved.
            int oldFocusedColumn = gridView.IsValidRowHandle(gridView.FocusedRowHandle) ? gridView.FocusedRowHandle : 0;
            var oldFocusedRowHandle = gridView.FocusedRowHandle;

            object dataSource = gridControl_.DataSource;
            // The handler is removed before the data source is cleared so that the rebinding does
            // not raise focus events into it. It is added back only at the end, again under
            // forceInitWM.
            if (forceInitWM)
            {
                gridView.FocusedRowChanged -= focusedRowChangedEventHandler;
                gridControl_.DataSource = null;
            }

            int additionalHorizontalSpan = 0;

            // Same rule as fixedCount in Reset, applied to the element type of ywi: the span stops
            // at the first sharer number without an "Item" + n field.
            if (this.ywi != null)
            {
                Type operatorType = this.ywi.GetType().GetElementType();
                foreach (var kvp in _sharerInfoList)
                    if (operatorType.GetField("Item" + kvp.Item2) == null)
                        break;
                    else
                        additionalHorizontalSpan = kvp.Item2;
            }

            // When firstVisible is false the "Item" columns are hidden below, so the "COL" columns
            // are forced visible and each sharer stays on screen.
            if (!firstVisible)
                visible = true;

            int visibleBoxIndex = 0;

            foreach (var kvp_ in _sharerInfoList)
            {
                // The list is in ascending sharer order, so the first sharer past the span ends
                // the loop. Later sharers keep their current visibility.
                if (kvp_.Item2 > additionalHorizontalSpan)
                    break;

                string text_ = "Item" + kvp_.Item2;
                BandedGridColumn bandedGridColumn0 = null;
                // A column is matched by its sharer tag and its field name together, so a column
                // whose field name happens to match but carries a different sharer is ignored.
                foreach (BandedGridColumn bandedGridColumn in gridView.Columns)
                    if (bandedGridColumn.Tag is ColumnTag_TripsSelectorSharer columnTag &&
                        columnTag.sharerInfo == kvp_.Item1 && bandedGridColumn.FieldName == text_)
                    {
                        bandedGridColumn0 = bandedGridColumn;
                        break;
                    }
                if (bandedGridColumn0 != null)
                {
                    int num;
                    // VisibleIndex -1 hides the column. Otherwise the shown columns are numbered
                    // 0, 1, 2 in sharer order.
                    if (!firstVisible)
                        num = -1;
                    else
                    {
                        num = visibleBoxIndex;
                        visibleBoxIndex = num + 1;
                    }
                    bandedGridColumn0.VisibleIndex = num;
                }

                // The "COL" column is looked up the same way, and its owner band follows its
                // visibility, as in Reset.
                string text_0 = "COL" + kvp_.Item2;
                BandedGridColumn bandedGridColumn2 = null;
                foreach (BandedGridColumn bandedGridColumn in gridView.Columns)
                    if (bandedGridColumn.Tag is ColumnTag_TripsSelectorSharer columnTag_TripsSelectorSharer &&
                        columnTag_TripsSelectorSharer.sharerInfo == kvp_.Item1 && bandedGridColumn.FieldName == text_0)
                    {
                        bandedGridColumn2 = bandedGridColumn;
                        break;
                    }
                if (bandedGridColumn2 != null)
                {
                    // OwnerBand is used directly, so each matched "COL" column is expected to sit
                    // inside a band.
                    bandedGridColumn2.Visible = visible;
                    bandedGridColumn2.OwnerBand.Visible = visible;
                }
            }

            // The saved source is assigned back even when it was never detached. RefreshData then
            // runs only after a real detach.
            gridControl_.DataSource = dataSource;
            if (forceInitWM)
                gridView.RefreshData();
            gridControl_.EndUpdate();
            if (forceInitWM)
            {
                // The old row is focused and selected again after the rebinding, starting from a
                // cleared selection.
                if (oldFocusedColumn >= 0)
                {
                    gridView.ClearSelection();
                    gridView.FocusedRowHandle = oldFocusedColumn;
                    gridView.SelectRow(oldFocusedColumn);
                }
                // The handler is reattached before zbk runs. zbk is told whether the focused row
                // differs from the one before the rebinding.
                gridView.FocusedRowChanged += focusedRowChangedEventHandler;
                zbk(oldFocusedRowHandle != gridView.FocusedRowHandle, false, false, true, true);
            }
        }
    }
}
