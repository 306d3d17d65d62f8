/*
 * Builds and re-measures the column layout of the stages banded grid. RebuildBandsAndColumns first
 * trims the view back to its fixed bands, columns and group summaries. It then adds new ones
 * either from the FixedBands tree, through the recursive BuildBands, or from the parameter groups,
 * through AddParameterColumn. While building, it tracks how many stacked rows a record needs and
 * the largest status image. UpdateColumnsLayout recomputes those two values from columns already
 * in the view and applies them the same way. Both read stageData for dynamic status images.
 * groupInfos is set in RebuildBandsAndColumns before BuildBands runs, because BuildBands resolves
 * its columns against it.
 */
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using GarraTix.UI;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.StagesViewer;

public partial class StagesViewerControl : UserControl
{
    /// <summary>
    /// With fixed bands that have not changed, it returns at once and leaves the existing layout
    /// and imageSize as they are. Otherwise imageSize starts from empty, so it only grows to the
    /// images of the columns added now.
    /// </summary>
    private void RebuildBandsAndColumns(GridControl gridControl, int fixedBandCount, int fixedColumnCount, int fixedSummaryCount, bool useFixedBands, bool fixedBandsChanged, DevPrmsGroupInfo[] groups, ref Size imageSize)
    {
        if (!useFixedBands || fixedBandsChanged)
        {
            imageSize = Size.Empty;
        }
        else
        {
            return;
        }

        // AdvBandedGridView derives from BandedGridView, so it also passes the next check. Only
        // the advanced view gets the shared Value/Name/Unit row span below.
        var isAdvancedView = gridControl.FocusedView is AdvBandedGridView;
        // A view that is not banded is left untouched, although imageSize has already been reset
        // and groupInfos is not updated.
        if (gridControl.FocusedView is not BandedGridView focusedView)
        {
            return;
        }

        // Stored before building because BuildBands looks up parameters in groupInfos rather than
        // in its arguments.
        groupInfos = groups;
        string relationName = null;
        GridBand band = null;

        try
        {
            // BeginUpdate with EndUpdate in finally stops a redraw on every removal and addition,
            // and unlocks the view even if building throws.
            focusedView.BeginUpdate();
            // Removing from the end keeps the first fixedBandCount bands. For example, 5 bands
            // with a fixed count of 2 removes indices 4, 3 and 2; columns and summaries are
            // trimmed the same way.
            while (focusedView.Bands.Count > fixedBandCount)
            {
                focusedView.Bands.RemoveAt(focusedView.Bands.Count - 1);
            }

            while (focusedView.Columns.Count > fixedColumnCount)
            {
                focusedView.Columns.RemoveAt(focusedView.Columns.Count - 1);
            }

            while (focusedView.GroupSummary.Count > fixedSummaryCount)
            {
                focusedView.GroupSummary.RemoveAt(focusedView.GroupSummary.Count - 1);
            }

            // num ends as the number of row levels one record spans: the largest RowIndex+1 or
            // RowCount of any added column, and never less than 1.
            var num = 1;
            if (useFixedBands)
            {
                // The selected node's name and alias are used to resolve fixed-band columns; with
                // no node, both are empty.
                var obj = (SwitchTreeListNode)NodeEditItem.EditValue;
                string item;
                string item2;
                if (obj != null)
                {
                    item = obj.name;
                    item2 = obj.alias;
                }
                else
                {
                    item = (item2 = string.Empty);
                }

                BuildBands(focusedView.Bands, focusedView.Columns, focusedView.GroupSummary, FixedBands, item, item2, ref num, ref imageSize);
            }
            else if (groups != null)
            {
                // addValueType, relationName and band are passed by ref through every
                // AddParameterColumn call, so values set for one parameter reach the next. band is
                // cleared before and after each group so a band from one group is not reused in
                // another.
                var addValueType = AddValueType.Default;
                var array = groups;
                for (var i2 = 0; i2 < array.Length; i2++)
                {
                    var obj2 = array[i2];
                    // A group entry that is itself a parameter gets its column among the top-level
                    // bands rather than inside a group band.
                    if (obj2 is DevPrmInfo devPrmInfo)
                    {
                        AddParameterColumn(devPrmInfo, focusedView.Bands, focusedView.Columns, focusedView.GroupSummary, ref num, ref addValueType, ref relationName, ref band, ref imageSize);
                        continue;
                    }

                    var array2 = obj2.devPrmInfoArray;
                    // A group gets a band only if at least one of its parameters passes
                    // HasNonZeroRow; otherwise the whole group is skipped.
                    if (array2.Any(PredicateCache.Instance.HasNonZeroRow))
                    {
                        var bandedGridNode = focusedView.Bands.AddBand(obj2.caption);
                        bandedGridNode.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                        bandedGridNode.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                        band = null;
                        var devPrmInfoArray = obj2.devPrmInfoArray;
                        for (var j2 = 0; j2 < devPrmInfoArray.Length; j2++)
                        {
                            var devPrmInfo2 = devPrmInfoArray[j2];
                            AddParameterColumn(devPrmInfo2, bandedGridNode.Children, focusedView.Columns, focusedView.GroupSummary, ref num, ref addValueType, ref relationName, ref band, ref imageSize);
                        }

                        band = null;
                    }
                }
            }

            // When nothing needed more than one row, every column's RowCount is forced back to 1.
            if (num == 1)
            {
                foreach (BandedGridColumn column in focusedView.Columns)
                {
                    column.RowCount = 1;
                }
            }

            // The Value, Name and Unit columns span all num rows. Vertical lines are shown only
            // when a record has more than one row, to separate the stacked cells.
            if (isAdvancedView)
            {
                ValueColumn.RowCount = num;
                NameColumn.RowCount = num;
                UnitColumn.RowCount = num;
                focusedView.OptionsView.ShowVerticalLines = ((num > 1) ? DefaultBoolean.True : DefaultBoolean.False);
            }
        }
        finally
        {
            focusedView.EndUpdate();
        }

        // Band panel height and row height are computed after EndUpdate, so they use the finished
        // layout; the row height is the tallest status image found.
        focusedView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(focusedView, AutoBandHeight);
        focusedView.RowHeight = imageSize.Height;
    }

    /// <summary>
    /// Recomputes the row span and image size without rebuilding, using only columns that pass
    /// HasTripsTag. For example, a column at RowIndex 2 with RowCount 1 gives num 3.
    /// </summary>
    private void UpdateColumnsLayout()
    {
        var num = 1;
        var size = Size.Empty;
        foreach (BandedGridColumn item in bandedGridView.Columns.Where(PredicateCache.Instance.HasTripsTag))
        {
            var next = item.RowIndex + 1;
            if (num < next)
            {
                num = next;
            }

            if (num < item.RowCount)
            {
                num = item.RowCount;
            }

            // Columns whose tag carries no parameter, such as unresolved fixed columns, still
            // count toward the rows but add no image size.
            var devPrmInfo = ((TagObject)item.Tag).devPrmInfo;
            if (devPrmInfo == null)
            {
                continue;
            }

            // With dynamic statuses and loaded stageData, numeric and bit kinds take the
            // per-parameter array from valArrays by name, Tf uses gfArray, and any other kind
            // leaves it null. Without stageData, the static onStatusesInfo is used.
            DevSwitchPrmStatusInfo[] array = null;
            if (devPrmInfo.hasDynamicStatuses && stageData != null)
            {
                switch (devPrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.Bits:
                    case StatusesDefinedType.BitsReversed:
                    case StatusesDefinedType.U1:
                    case StatusesDefinedType.U2:
                    case StatusesDefinedType.U4:
                    case StatusesDefinedType.I2:
                    case StatusesDefinedType.U8:
                    case StatusesDefinedType.U2_2:
                    case StatusesDefinedType.U4_2:
                    case StatusesDefinedType.U8_2:
                        if (stageData.valArrays != null)
                        {
                            stageData.valArrays.TryGetValue(devPrmInfo.name, out array);
                        }

                        break;
                    case StatusesDefinedType.Tf:
                        array = stageData.gfArray;
                        break;
                }
            }
            else
            {
                array = devPrmInfo.onStatusesInfo;
            }

            // Both the on and off images can enlarge the size, so the row fits whichever is shown.
            DevSwitchPrmStatusInfoExtenders.updateImageSize(array, ref size);
            DevSwitchPrmStatusInfoExtenders.updateImageSize(devPrmInfo.offStatusInfo, ref size);
        }

        if (bandedGridView != null)
        {
            ValueColumn.RowCount = num;
            NameColumn.RowCount = num;
            UnitColumn.RowCount = num;
            bandedGridView.OptionsView.ShowVerticalLines = ((num > 1) ? DefaultBoolean.True : DefaultBoolean.False);
        }

        bandedGridView.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(bandedGridView, AutoBandHeight);
        // The measured size is stored in ImageSize, and its height becomes the row height.
        bandedGridView.RowHeight = (ImageSize = size).Height;
    }

    /// <summary>
    /// Walks the fixed-band tree depth first. Each entry adds a band, builds its child bands, then
    /// attaches its own columns. rowCount and imageSize accumulate through every level of
    /// recursion.
    /// </summary>
    private void BuildBands(GridBandCollection bands, BandedGridColumnCollection columns, GridGroupSummaryItemCollection groupSummary, List<AGFixedBandInfo> fixedBands, string nodeName, string nodeAlias, ref int rowCount, ref Size imageSize)
    {
        int next;
        foreach (var item in fixedBands)
        {
            var gridBand = bands.AddBand(item.caption);
            gridBand.Tag = item;
            gridBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            gridBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            BuildBands(gridBand.Children, columns, groupSummary, item.children, nodeName, nodeAlias, ref rowCount, ref imageSize);

            foreach (var item2 in item.columns)
            {
                // A column with an alias is resolved by the node alias and column alias; otherwise
                // it is resolved by the node name and column name. Either lookup searches
                // groupInfos with the column's addValueType.
                DevPrmInfo devPrmInfo = string.IsNullOrWhiteSpace(item2.alias) ? DevPrmsGroupInfo.getPrmInfoByName(nodeName, item2.name, item2.addValueType, groupInfos, out _) : DevPrmsGroupInfo.getPrmInfoByAlias(nodeAlias, item2.alias, item2.addValueType, groupInfos, out _);
                // A resolved parameter gets a bound field named from its name, a resource string
                // and its addValueType. The same field name is used for its group summary below.
                // An unresolved one gets a plain unbound column.
                var bandedGridColumn = ((devPrmInfo != null) ? columns.AddField(devPrmInfo.name + ResourceStrings.DecryptString("", 58380) + devPrmInfo.addValueType) : columns.Add());
                // The caption is the alias in parentheses, or the plain name, followed by the
                // suffix from arr_columnNameAdd for the add-value type.
                bandedGridColumn.Caption = ((!string.IsNullOrWhiteSpace(item2.alias)) ? $"({item2.alias}) {arr_columnNameAdd[(int)item2.addValueType]}" : (item2.name + arr_columnNameAdd[(int)item2.addValueType]));
                bandedGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                bandedGridColumn.OptionsColumn.ShowCaption = true;
                bandedGridColumn.Width = item2.width;
                bandedGridColumn.RowIndex = item2.rowIndex;
                bandedGridColumn.RowCount = item2.rowCount;
                // For example, with rowCount 1, a column at rowIndex 1 raises it to 2, and a later
                // column with RowCount 3 raises it to 3.
                if (rowCount < (next = bandedGridColumn.RowIndex + 1))
                {
                    rowCount = next;
                }

                if (rowCount < bandedGridColumn.RowCount)
                {
                    rowCount = bandedGridColumn.RowCount;
                }

                bandedGridColumn.Visible = true;
                gridBand.Columns.Add(bandedGridColumn);
                if (devPrmInfo != null)
                {
                    // By default, booleans are centered. Strings, enums and formats that start
                    // with '[' and end with ']' are left-aligned. All other values are
                    // right-aligned.
                    switch (devPrmInfo.hAlignment)
                    {
                        case HAlignment.Default:
                            HorzAlignment cellAlignment;
                            if (devPrmInfo.returnType == ReturnType.e_Bool)
                            {
                                cellAlignment = HorzAlignment.Center;
                            }
                            else if (devPrmInfo.returnType == ReturnType.e_String || devPrmInfo.returnType == ReturnType.e_Enum || (!string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']'))
                            {
                                cellAlignment = HorzAlignment.Near;
                            }
                            else
                            {
                                cellAlignment = HorzAlignment.Far;
                            }

                            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = cellAlignment;
                            break;
                        case HAlignment.Right:
                            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            break;
                        case HAlignment.Center:
                            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                            break;
                        case HAlignment.Left:
                            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                            break;
                    }

                    // Parameters with an add-value type or a total get a Custom summary, both on
                    // the column and as a group summary keyed by the field name.
                    if (devPrmInfo.addValueType != AddValueType.Default || devPrmInfo.totalValueType != TotalValueType.None)
                    {
                        bandedGridColumn.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                        groupSummary.Add(DevExpress.Data.SummaryItemType.Custom, devPrmInfo.name + ResourceStrings.DecryptString("", 58380) + devPrmInfo.addValueType, bandedGridColumn);
                    }

                    // The tag pairs the resolved parameter with its fixed-column settings;
                    // UpdateColumnsLayout reads the parameter back from it.
                    bandedGridColumn.Tag = new TagObject(devPrmInfo, item2);
                    DevSwitchPrmStatusInfo[] array = null;
                    // Image lookup matches UpdateColumnsLayout, so both ways of building measure
                    // the same images.
                    if (devPrmInfo.hasDynamicStatuses && stageData != null)
                    {
                        switch (devPrmInfo.onStatusesDefined)
                        {
                            case StatusesDefinedType.Bits:
                            case StatusesDefinedType.BitsReversed:
                            case StatusesDefinedType.U1:
                            case StatusesDefinedType.U2:
                            case StatusesDefinedType.U4:
                            case StatusesDefinedType.I2:
                            case StatusesDefinedType.U8:
                            case StatusesDefinedType.U2_2:
                            case StatusesDefinedType.U4_2:
                            case StatusesDefinedType.U8_2:
                                if (stageData.valArrays != null)
                                {
                                    stageData.valArrays.TryGetValue(devPrmInfo.name, out array);
                                }

                                break;
                            case StatusesDefinedType.Tf:
                                array = stageData.gfArray;
                                break;
                        }
                    }
                    else
                    {
                        array = devPrmInfo.onStatusesInfo;
                    }

                    DevSwitchPrmStatusInfoExtenders.updateImageSize(array, ref imageSize);
                    DevSwitchPrmStatusInfoExtenders.updateImageSize(devPrmInfo.offStatusInfo, ref imageSize);
                }
                else
                {
                    bandedGridColumn.Tag = new TagObject(null, item2);
                }
            }

            // The band's caption is rebuilt from its contents unless its description asks for an
            // individual caption. A missing description counts as not using the default
            // sub-caption.
            if (item.description == null || !item.description.UseIndividualCaption)
            {
                gridBand.Caption = BuildBandCaption(gridBand, item.description?.UseDefaultSubCaption ?? false);
            }
        }
    }
}
