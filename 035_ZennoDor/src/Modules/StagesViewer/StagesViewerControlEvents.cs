/*
 * Builds and refreshes the bands, columns and row focus of a banded stage grid, and fills the list
 * of parameters offered for filtering. UpdateGridColumns drives a column rebuild: it detaches the
 * data source and calls CreateParameterColumns. That method trims the view back to its fixed
 * bands, columns and summaries, then adds either configured bands through the recursive
 * AddConfigBands or one column per parameter. Afterwards the saved focused row goes to zxa. The
 * column row counts and the largest status-image size gathered along the way set the header layout
 * and RowHeight, and UpdateStatisticsColumns recomputes both from the current columns. FocusStage
 * and RefreshGridData move or restore the focused row, and the fields zsz, zsu and zsv carry the
 * parameter list, the size and the stage between these calls.
 */
namespace ZennoDor.Modules.StagesViewer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraTab;
    using GarraTix;
    using Pr = ZennoDor.Properties.Resources;
    using Lnk = ZennoDor.Properties.Resources;
    using Apr = ZennoDor.Properties.Resources;
    using ColumnsEditForm = ZennoDor.Modules.TripsSelector.ColumnsEditForm;
    using System.Drawing;

    partial class StagesViewerControl
    {        
        /// <summary>
        /// Заполняет элемент управления выбора параметра для фильтрации.
        /// </summary>
        /// <param name="a">Массив для заполнения выпадающего списка выбора параметра фильтрации.</param>
        void FillFilterParameterLookUp(DataArrays a)
        {
            // Clears the list before refilling, so repeated calls replace items rather than append
            // them; a null tripPrmsGroupInfoArray leaves the list empty.
            zse.Clear();
            if (a.tripPrmsGroupInfoArray != null) {
                foreach (DevPrmsGroupInfo item in a.tripPrmsGroupInfoArray) {
                    // An entry is either a single parameter or a group; group members are
                    // flattened into the same list, so the filter list has no grouping level.
                    if (item is DevPrmInfo) {
                        DevPrmInfo prm = item as DevPrmInfo;
                        // For Overboard values the type used is the arithmetic result type looked
                        // up by the original return type, so filtering is decided on that mapped
                        // type rather than on returnType itself.
                        var t = prm.addValueType == AddValueType.Overboard ? DevPrmInfo.arithmReturnTypes[(int)prm.returnType] : prm.returnType;
                        if (IsFilterableReturnType(t)) {
                            // The caption is the parameter caption plus the suffix indexed by its
                            // addValueType. A unit, when present, is appended after the comma
                            // resource; only BIN values without a unit get the hex marker instead.
                            var caption = prm.GetCaption() + arr_columnNameAdd[(int)prm.addValueType];
                            if (!string.IsNullOrEmpty(prm.unit))
                                caption += Pr.Comma + prm.unit;
                            else if (t == ReturnType.BIN)
                                caption = caption + Lnk.IsHex;
                            zse.Add(new LookUpEditItem(prm, caption));
                        }
                    }
                    else {
                        // Group members follow the same type check and caption rule as ungrouped
                        // parameters.
                        foreach (DevPrmInfo prm in item.devPrmInfoArray) {
                            var t = prm.addValueType == AddValueType.Overboard ? DevPrmInfo.arithmReturnTypes[(int)prm.returnType] : prm.returnType;
                            if (IsFilterableReturnType(t)) {
                                var caption = prm.GetCaption() + arr_columnNameAdd[(int)prm.addValueType];
                                if (!string.IsNullOrEmpty(prm.unit))
                                    caption += Pr.Comma + prm.unit;
                                else if (t == ReturnType.BIN)
                                    caption = caption + Lnk.IsHex;
                                zse.Add(new LookUpEditItem(prm, caption));
                            }
                        }
                    }
                }
            }
            // Drop-down height is capped at 15 rows: 40 items show 15 rows, 6 items show 6, and an
            // empty list gives 0.
            zwj.DropDownRows = zse.Count > 15 ? 15 : zse.Count;
            // Preselects the first item matching zxb, or the default value when none match or the
            // list is empty.
            var m = zse.FirstOrDefault(zxb);
            zwi.EditValue = m;
            // The boolean filter choice is reset together with the parameter choice.
            zwn.EditValue = FilterBoolLookUp.FirstOrDefault(zxc);
        }

        /// <summary>
        /// Проверяет, возможно ли использовать параметр выбранного типа в качестве параметра фильтрации.
        /// </summary>
        private static bool IsFilterableReturnType(ReturnType a)
        {
            // Only Int16, UInt16, Int32, UInt32, Int64 and BIN are accepted; any other return type
            // gives false and is left out of the filter list.
            switch (a) {
                case ReturnType.Int16:
                case ReturnType.UInt16:
                case ReturnType.Int32:
                case ReturnType.UInt32:
                case ReturnType.Int64:
                case ReturnType.BIN:
                    return true;
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Показывает/скрывает элементы управления, используемые при фильтрации по режимам работы ТС.
        /// </summary>
        private void UpdateFilterParameterVisibility()
        {
            // The bar item is hidden only when the filter mode is Parameter and zsy is false; any
            // other combination shows it.
            zuw.Visibility = zsx == ParametersFilter.Parameter && !zsy ? BarItemVisibility.Never : BarItemVisibility.Always;
        }
        
        private void UpdateGridColumns(DevPrmsGroupInfo[] parmsList, bool favoritesFlag, PositionType parmsTagType, bool beginTimeFlag)
        {
            BandedGridOptionsCustomization goCustBefore = zuj.OptionsCustomization;
            BandedGridOptionsCustomization goCstTreeViewToogle = zuj.OptionsCustomization;
            BandedGridOptionsCustomization goCstModeScaleYToogle = zuj.OptionsCustomization;
            // Band moving, column moving and quick hiding are allowed unless zvm is checked while
            // zvn is not.
            bool allowCustomization = !zvm.Checked || zvn.Checked;
            goCstModeScaleYToogle.AllowQuickHideColumns = allowCustomization;
            goCstTreeViewToogle.AllowColumnMoving = allowCustomization;
            goCustBefore.AllowBandMoving = allowCustomization;

            // zuc works as a one-shot flag. When it is set, the stored zrp is kept for this
            // rebuild and the flag is cleared. Otherwise zrp is recomputed from zrq and the name
            // of the node selected in zuw, or an empty string when none is selected.
            if (!zuc) {
                SwitchTreeListNode selection = (SwitchTreeListNode)zuw.EditValue;
                string name = selection != null ? selection.name : string.Empty;
                zrp = zxa(zrq, name);
            }
            else
                zuc = false;

            // The focused row handle is captured before the data source is cleared below, and it
            // is passed to zxa after the columns are rebuilt.
            int oldcount = zuj.FocusedRowHandle;

            zum.DataSource = null;

            CreateParameterColumns(zum, zsr, zss, zst, zvm.Checked, beginTimeFlag, parmsList, ref zsu);

            zxa(favoritesFlag, parmsTagType, zsv, oldcount, zts, ztt);

            // zrr is refreshed only when it exists, is visible, and this control sits on the
            // currently selected page of a tab control; otherwise it is left as is.
            if (zrr != null) {
                if (zrr.Visible) {
                    if (this.Parent is XtraTabPage) {
                        if ((this.Parent as XtraTabPage).Parent is XtraTabControl) {
                            if (((this.Parent as XtraTabPage).Parent as XtraTabControl).SelectedTabPage == this.Parent) {
                                var fields = zru.GetDevPrmTreeListNode(zrq, DevPrmsType.Additional, ImagesSize.Medium);
                                zrr.zxa(zuj, (fields), zsz, true);
                            }
                        }
                    }
                }
            }
        }
        
        internal void FocusStage(int newValue, DateTime beginTime, bool beginTimeFlag)
        {
            // When beginTimeFlag is set, focusing is skipped unless zvj is checked.
            if (beginTimeFlag == true) {
                if (zvj.Checked == false) {
                    return;
                }
            }
            if (zum.DataSource is StatusStage[]) {
                var sequence = zum.DataSource as StatusStage[];
                // A negative newValue means the stage is located by time: zsh is searched for
                // beginTime and the matching entry in zsg supplies the stage value. A negative
                // search result leaves focus unchanged.
                if (newValue < 0) {
                    int ind = zsh.BinarySearch(beginTime, PositionType.Begin);

                    if (ind < 0)
                        return;

                    newValue = zsg[ind];
                }
                // The row handle comes from the position zxa finds for the stage in the bound
                // array, and the same number then indexes that array.
                var indexRow = zuj.GetRowHandle(zxa(sequence, newValue, PositionType.Begin));

                if (indexRow >= 0) {
                    // When beginTime equals the found row's end and a later row exists, the next
                    // row is chosen only if its start minus beginTime is negative, that is, when
                    // it starts before beginTime.
                    TimeSpan timeSpan = beginTime - sequence[indexRow].endDateTime;
                    if (timeSpan == TimeSpan.Zero && indexRow < sequence.Length - 1)
                        if ((sequence[indexRow + 1].startDateTime - beginTime) < timeSpan)
                            indexRow++;

                    // Selection is reset only when focus actually moves, so repeated calls for the
                    // same row leave the selection alone.
                    if (zuj.FocusedRowHandle != indexRow) {
                        zuj.ClearSelection();
                        zuj.FocusedRowHandle = indexRow;
                        zuj.SelectRow(indexRow);
                        zuj.MakeRowVisible(indexRow);
                    }
                    // The stored stage and time are updated whenever a row is found, even if focus
                    // did not move.
                    zsv = newValue;
                    zsw = beginTime;
                    zxf();
                }
            }


        }
        
        private void CreateParameterColumns(GridControl control, int dataCaptionColumnCount, int dataColumnCount, int stataCaptionColumnCount, bool treeViewToggle, bool beginTimeFlag, DevPrmsGroupInfo[] addParameters, ref Size maxColumnSizes)
        {
            // With the tree view on and beginTimeFlag off, the method returns at once and leaves
            // both the columns and maxColumnSizes untouched. In every other case the size
            // accumulator is reset before the rebuild.
            if (!(treeViewToggle && !beginTimeFlag)) {
                maxColumnSizes = Size.Empty;
            }
            else
                return;

            // An advanced banded view is tried first; isAdvBanded later decides whether the zva,
            // zuk and zuv row counts and the header auto-height are set.
            BandedGridView view = control.MainView as AdvBandedGridView;
            bool isAdvBanded = view != null;
            if (!isAdvBanded) {
                view = control.MainView as BandedGridView;
            }

            if (view != null) {
                try {
                    // The parameter list is stored in zsz before building, because AddConfigBands
                    // looks parameters up in zsz.
                    zsz = addParameters;
                    view.BeginDataUpdate();
                    // Bands, columns and group summaries beyond the given counts are removed from
                    // the end. The leading items of each collection therefore stay as the fixed
                    // part, and only the parameter part is rebuilt.
                    while (view.Bands.Count > dataCaptionColumnCount) {
                        view.Bands.RemoveAt(view.Bands.Count - 1);
                    }
                    while (view.Columns.Count > dataColumnCount) {
                        view.Columns.RemoveAt(view.Columns.Count - 1);
                    }
                    while (view.GroupSummary.Count > stataCaptionColumnCount) {
                        view.GroupSummary.RemoveAt(view.GroupSummary.Count - 1);
                    }


                    // The counter starts at one row and is raised to the deepest row used by any
                    // added column.
                    int statisticsColumnCounter = 1;
                    // This branch runs only with beginTimeFlag set, since the tree view without it
                    // returned earlier.
                    if (treeViewToggle) {
                        var selection = (SwitchTreeListNode)zuw.EditValue;
                        string name, alias;
                        if (selection != null) {
                            name = selection.name;
                            alias = selection.alias;
                        }
                        else {
                            name = alias = string.Empty;
                        }
                        AddConfigBands(view.Bands, view.Columns, view.GroupSummary, zrp, name, alias, ref statisticsColumnCounter, ref maxColumnSizes);
                    }
                    else if (addParameters != null) {
                        // These values are passed by reference through every zxa call, so each
                        // parameter is handled with the previous one's add type, metadata name and
                        // lastGrid in view.
                        var previuosPrmAddtype = AddValueType.Master;
                        string previuosMetadataName = null;
                        GridBand lastGrid = null;

                        foreach (DevPrmsGroupInfo item in addParameters) {
                            if (item is DevPrmInfo) {
                                zxa(item as DevPrmInfo, view.Bands, view.Columns, view.GroupSummary, ref statisticsColumnCounter, ref previuosPrmAddtype, ref previuosMetadataName, ref lastGrid, ref maxColumnSizes);
                            }
                            else if (item.devPrmInfoArray.Any(itm => !string.IsNullOrEmpty(itm.caption))) {
                                var bandGrid = view.Bands.AddNew(item.caption);
                                bandGrid.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                                lastGrid = null;

                                foreach (DevPrmInfo prm in item.devPrmInfoArray) {
                                    zxa(prm, bandGrid.Children, view.Columns, view.GroupSummary, ref statisticsColumnCounter, ref previuosPrmAddtype, ref previuosMetadataName, ref lastGrid, ref maxColumnSizes);
                                }
                                // lastGrid is reset on entering and on leaving a group band, so it
                                // never carries across a group boundary.
                                lastGrid = null;
                            }
                        }
                    }
                        
                    // With a single-row layout, every column in the view, fixed ones included, is
                    // forced to RowCount 1.
                    if (statisticsColumnCounter == 1) {
                        foreach (BandedGridColumn item in view.Columns) {
                            item.RowCount = statisticsColumnCounter;
                        }
                    }

                    if (isAdvBanded) {
                        zva.RowCount = statisticsColumnCounter;
                        zuk.RowCount = statisticsColumnCounter;
                        zuv.RowCount = statisticsColumnCounter;

                        // Header auto-height is on only when columns span more than one row: a
                        // counter of 3 enables it and 1 disables it.
                        view.OptionsView.ColumnHeaderAutoHeight = (statisticsColumnCounter > 1) ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
                    }
                }
                finally {
                    // EndDataUpdate runs in finally, so the view's update is closed even if
                    // building columns throws.
                    view.EndDataUpdate();
                }
                // Row height follows the tallest status image gathered while adding columns;
                // Size.Empty gives height 0.
                view.RowHeight = maxColumnSizes.Height;
            }
        }
        
        private void UpdateStatisticsColumns()
        {
            int colCounter = 1;
            Size maxColumnSizes = Size.Empty;
            // Columns whose cells are centered are skipped. For each remaining column the counter
            // becomes the larger of RowIndex + 1 and RowCount, so RowIndex 2 with RowCount 1 gives
            // 3.
            foreach (BandedGridColumn column in zuj.Columns.Where(X => !X.AppearanceCell.TextOptions.HAlignment.Equals(HorzAlignment.Center))) {
                var val = column.RowIndex + 1;
                if (colCounter < val)
                    colCounter = val;

                if (colCounter < column.RowCount)
                    colCounter = column.RowCount;

                var prm = (column.Tag as dw).zce;

                if (prm != null) {
                    DevSwitchPrmStatusInfo[] dp = null;
                    // For switch parameters with zsl present, the status list depends on the kind.
                    // Value kinds are looked up by parameter name in valArrays, GeoFence and
                    // Devices use the fixed arrays, and other kinds leave dp null. Otherwise the
                    // parameter's own onStatusesInfo is used.
                    if (prm.IsSwitchPrm() && zsl != null) {
                        switch (prm.onStatusesDefined) {
                            case StatusesDefinedType.Mode:
                            case StatusesDefinedType.Driving:
                            case StatusesDefinedType.Stopping:
                            case StatusesDefinedType.Service:
                            case StatusesDefinedType.Temperature:
                            case StatusesDefinedType.Voltage:
                            case StatusesDefinedType.Sensor:
                            case StatusesDefinedType.Is3G:
                                if (zsl.valArrays != null)
                                    zsl.valArrays.TryGetValue(((DevPrmsGroupInfo)prm).name, out dp);
                                break;
                            case StatusesDefinedType.GeoFence:
                                dp = zsl.gfArray;
                                break;
                            case StatusesDefinedType.Devices:
                                dp = zsl.dvArray;
                                break;
                        }
                    }
                    else {
                        dp = prm.onStatusesInfo;
                    }
                    // The on and off status arrays both feed the same maximum size.
                    zxa(dp, ref maxColumnSizes);
                    zxa(prm.offStatusInfo, ref maxColumnSizes);
                }
            }
            if (zuj != null) {
                zva.RowCount = colCounter;
                zuk.RowCount = colCounter;
                zuv.RowCount = colCounter;

                zuj.OptionsView.ColumnHeaderAutoHeight = colCounter > 1 ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            }
            AdvBandedGridView gridView = zuj;
            // The recomputed size replaces zsu, so later rebuilds and this view use the same row
            // height.
            zsu = maxColumnSizes;
            gridView.RowHeight = zsu.Height;
        }
        
        /// <summary>
        /// Builds configured bands recursively. Each entry's child bands are added before its own
        /// columns, so band B nested in band A ends up under A, with A's columns added after B is
        /// built.
        /// </summary>
        private void AddConfigBands(DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection bands, BandedGridColumnCollection columns, GridGroupSummaryItemCollection summaryItems, List<AGFixedBandInfo> configBand, string trackName, string trackAlias, ref int statisticsColumnCounter, ref Size maxColumnSizes)
        {
            // prmsGroupInfo is shared by reference across every lookup in this call, nested calls
            // excluded.
            DevPrmsGroupInfo prmsGroupInfo = null;
            foreach (AGFixedBandInfo bnd in configBand) {
                var band = bands.AddNew(bnd.GetCaption());
                band.Tag = bnd;

                band.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                AddConfigBands(band.Children, columns, summaryItems, bnd.bands, trackName, trackAlias, ref statisticsColumnCounter, ref maxColumnSizes);

                foreach (AGFixedColumnInfo item in bnd.column) {
                    DevPrmInfo add_prm;
                    // A column without recepterName is matched by field name together with the
                    // track name; any other column is matched by recepter name together with the
                    // track alias.
                    if (string.IsNullOrEmpty(item.recepterName)) {
                        add_prm = FindParameterByName(trackName, item.fieldName, item.addValueType, zsz, ref prmsGroupInfo);
                    }
                    else {
                        add_prm = FindParameterByAlias(trackAlias, item.recepterName, item.addValueType, zsz, ref prmsGroupInfo);
                    }
                    // A matched column is bound to the parameter name followed by the addValueType
                    // name, the same string later used as the summary field. An unmatched column
                    // is added unbound.
                    var col = add_prm != null ? columns.AddField(add_prm.name + add_prm.addValueType) : columns.Add();
                    col.Caption = string.IsNullOrEmpty(item.recepterName) ? (item.fieldName + arr_columnNameAdd[(int)item.addValueType]) : (Lnk.ParseField_1 + item.recepterName + Lnk.ParseField_2 + arr_columnNameAdd[(int)item.addValueType]);
                    col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    col.OptionsColumn.FixedWidth = true;

                    col.Width = item.width;
                    col.RowIndex = item.rowIndex;
                    col.RowCount = item.rowCount;

                    // The counter grows to cover this column's bottom row, so RowIndex 1 gives at
                    // least 2, and to its RowCount if that is larger.
                    int lastRow = col.RowIndex + 1;
                    if (statisticsColumnCounter < lastRow)
                        statisticsColumnCounter = lastRow;
                    if (statisticsColumnCounter < col.RowCount)
                        statisticsColumnCounter = col.RowCount;

                    col.Visible = true;
                    band.Columns.Add(col);
                    if (add_prm != null) {
                        switch (add_prm.hAlignment) {
                            // Auto alignment: Boolean is centered; String, DateTime or a format
                            // wrapped in square brackets such as "[x]" aligns near; everything
                            // else aligns far.
                            case HAlignment.Auto:
                                HorzAlignment autoAlignment;
                                if (add_prm.returnType == ReturnType.Boolean)
                                    autoAlignment = HorzAlignment.Center;
                                else if (add_prm.returnType == ReturnType.String || add_prm.returnType == ReturnType.DateTime
                                    || (!string.IsNullOrWhiteSpace(add_prm.format) && add_prm.format.First() == '[' && add_prm.format.Last() == ']'))
                                    autoAlignment = HorzAlignment.Near;
                                else
                                    autoAlignment = HorzAlignment.Far;
                                col.AppearanceCell.TextOptions.HAlignment = autoAlignment;
                                break;
                            case HAlignment.Near:
                                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                                break;
                            case HAlignment.Center:
                                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                                break;
                            case HAlignment.Far:
                                col.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                break;
                        }
                        // A custom group summary is added only for non-master values or for values
                        // with a total type.
                        if (add_prm.addValueType != AddValueType.Master || add_prm.totalValueType != TotalValueType.None) {
                            col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Custom;
                            summaryItems.Add(DevExpress.Data.SummaryItemType.Custom, add_prm.name + add_prm.addValueType, col);
                        }
                        // The column tag is built from the matched parameter and its configuration
                        // entry; UpdateStatisticsColumns reads zce back from this tag.
                        col.Tag = new dw(add_prm, item);
                        DevSwitchPrmStatusInfo[] dp = null;
                        if (add_prm.IsSwitchPrm() && zsl != null) {
                            switch (add_prm.onStatusesDefined) {
                                case StatusesDefinedType.Mode:
                                case StatusesDefinedType.Driving:
                                case StatusesDefinedType.Stopping:
                                case StatusesDefinedType.Service:
                                case StatusesDefinedType.Temperature:
                                case StatusesDefinedType.Voltage:
                                case StatusesDefinedType.Sensor:
                                case StatusesDefinedType.Is3G:
                                    if (zsl.valArrays != null)
                                        zsl.valArrays.TryGetValue(((DevPrmsGroupInfo)add_prm).name, out dp);
                                    break;
                                case StatusesDefinedType.GeoFence:
                                    dp = zsl.gfArray;
                                    break;
                                case StatusesDefinedType.Devices:
                                    dp = zsl.dvArray;
                                    break;
                            }
                        }
                        else {
                            dp = add_prm.onStatusesInfo;
                        }
                        zxa(dp, ref maxColumnSizes);
                        zxa(add_prm.offStatusInfo, ref maxColumnSizes);
                    }
                    else {
                        col.Tag = new dw(null, item);
                    }
                }
                var bandImage = bnd.image;
                // A band whose image is hidden keeps no image. Otherwise zxa receives whether the
                // image is empty, or false when there is no image.
                if (bandImage != null && bandImage.IsHidden())
                    continue;
                band.Image = zxa(band, bandImage != null ? bandImage.IsEmpty() : false);
            }
        }
        
        /// <summary>
        /// Rebinds the grid while keeping the focused row by its data source index rather than by
        /// its row handle.
        /// </summary>
        private void RefreshGridData(BandedGridView view, FocusedRowChangedEventHandler funcFor_EventRefreshAllRowStyles)
        {
            var gridControl = view.GridControl;
            gridControl.BeginUpdate();
            int dopRowFocusedRowCount;
            // A focused row that is not a data row falls back to data row 0.
            if (view.IsDataRow(view.FocusedRowHandle)) {
                dopRowFocusedRowCount = view.GetDataSourceRowIndex(view.FocusedRowHandle);
            }
            else
                dopRowFocusedRowCount = 0;

            var hotPos = gridControl.DataSource;

            // The handler is detached while the grid is rebound, so it does not fire during the
            // rebinding; it is reattached at the end.
            view.FocusedRowChanged -= funcFor_EventRefreshAllRowStyles;
            gridControl.DataSource = null;
            bool isPutSkipParamert = zup.Checked;
            // zva is placed at visible index 1 when zup is checked and at -1 otherwise; its
            // Visible flag is set again below.
            zva.VisibleIndex = isPutSkipParamert ? 1 : -1;
            gridControl.DataSource = hotPos;
            view.RefreshData();

            gridControl.EndUpdate();

            // The width is zsn's width plus 4, or 0 when zsn has no width. For example, 30 gives
            // 34, and zuk then gets zsf minus 34 when zva is visible.
            var maxLength = (zsn.Width > 0) ? zsn.Width + 4 : 0;

            zva.Width = maxLength;
            zva.Visible = !isPutSkipParamert && zsn.Width > 0;

            zuk.Width = zsf - (zva.Visible ? maxLength : 0);

            zvg.Width = zsf;

            // Focus is restored only if the saved data row still maps to a valid row handle after
            // the refresh.
            if (dopRowFocusedRowCount >= 0) {
                var a = view.GetRowHandle(dopRowFocusedRowCount);
                if (a >= 0) {
                    view.ClearSelection();
                    view.FocusedRowHandle = a;
                    view.SelectRow(a);
                }
            }
            view.FocusedRowChanged += funcFor_EventRefreshAllRowStyles;
            zxf();
        }        
    }
}
