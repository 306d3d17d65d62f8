/*
 * Builds and maintains a grid of stages with grid bands, plus a tree list of indicators.
 * addDevPrmColumn is called once per parameter and places each pre-created column into a band,
 * passing state by ref so the next call can join its column into the band just built. updateColors
 * and initColorsArrays derive theme-dependent colors, pens and the caption separator zto from the
 * skin, the settings and the zsl status lists. The group-row drawing reads those colors, and the
 * right-click and key handlers pick context menus or jump to a stage's start or end. zty, ztz and
 * zua carry the tree list's focus across a data source swap.
 */
using GarraTix;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor;

namespace ZennoDor.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// The ref arguments carry state from one call to the next: previousAddPrmType,
        /// previousPrmName and bandCaptionNotAlone. The caller must therefore pass the same
        /// variables for every parameter, in display order. sizeRefresh accumulates status sizes
        /// for every parameter.
        /// </summary>
        private void addDevPrmColumn(
            DevPrmInfo prm,
            GridBandCollection bands,
            BandedGridColumnCollection columns,
            GridGroupSummaryItemCollection groupSummaryItems,
            ref int globalBandCounter,
            ref AddValueType previousAddPrmType,
            ref string previousPrmName,
            ref GridBand bandCaptionNotAlone,
            ref Size sizeRefresh)
        {
            // Hidden parameters return before any ref state changes, so they do not break a
            // Min/Max chain of the parameters around them.
            if (prm.row == ValueRow.None)
                return;

            // The column must already exist under the key name plus "_" plus the add type, for
            // example "P1_AddMax" for parameter P1.
            BandedGridColumn column = columns[prm.name + "_" + prm.addValueType];
            column.Caption = string.IsNullOrWhiteSpace(prm.alias) ? prm.name + arr_columnNameAdd[(int)prm.addValueType] : "(" + prm.alias + ") " + arr_columnNameAdd[(int)prm.addValueType];
            column.OptionsColumn.AllowEdit = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

            // In Auto mode, Bool values are centered and Enum or Array values are left-aligned. So
            // is any format wrapped in square brackets, such as "[x]". Everything else, such as
            // "0.00", is right-aligned.
            switch (prm.hAlignment)
            {
                case HAlignment.Auto:
                    column.AppearanceCell.TextOptions.HAlignment =
                        prm.returnType == ReturnType.Bool ? HorzAlignment.Center :
                        (prm.returnType == ReturnType.Enum ||
                         prm.returnType == ReturnType.Array ||
                         (!string.IsNullOrEmpty(prm.format) && prm.format.First() == '[' && prm.format.Last() == ']')) ?
                        HorzAlignment.Near : HorzAlignment.Far;
                    break;
                case HAlignment.Near:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Far:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }

            // This assignment replaces the caption set above, so each column's caption is the
            // parameter caption plus its add-type suffix.
            column.Caption = prm.caption + arr_columnNameAdd[(int)prm.addValueType];
            // Any non-zero add or total type switches the column footer to a Custom summary and
            // adds a group summary under the same key. Values then come from the grid's custom
            // summary event rather than a built-in aggregate.
            if (prm.addValueType != 0 || prm.totalValueType != 0)
            {
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
                groupSummaryItems.Add(SummaryItemType.Custom, prm.name + "_" + prm.addValueType, column);
            }
            column.Width = prm.columnWidth;

            // Snapshot taken before the switch overwrites previousAddPrmType, so the AddMax and
            // AddActAdv tests compare against the previous call's value.
            AddValueType fixedPreviousAddPrmType = previousAddPrmType;
            ValueRow fixedRow;
            // SeparateBand survives only when the previous parameter had the same name. This
            // choice only matters for AddMinAct and AddMax, because the other cases reset fixedRow
            // to prm.row.
            if (prm.row == ValueRow.SeparateBand && previousPrmName == prm.name)
                fixedRow = prm.row;
            else
                fixedRow = ValueRow.SeparateRow;
            // A chain AddMinAct, AddMax, AddActAdv on the same name advances step by step.
            // Example: P_AddMinAct sets AddMinAct; P_AddMax then sees AddMinAct with the same name
            // and becomes AddMax, so it is joined. If a different name sits in between, the type
            // resets to 0.
            switch (prm.addValueType)
            {
                case AddValueType.AddMinAct:
                    previousAddPrmType = prm.addValueType;
                    break;
                case AddValueType.AddMax:
                    previousAddPrmType = (fixedPreviousAddPrmType == AddValueType.AddMinAct && previousPrmName == prm.name) ? prm.addValueType : 0;
                    break;
                case AddValueType.AddActAdv:
                    previousAddPrmType = (fixedPreviousAddPrmType == AddValueType.AddMax && previousPrmName == prm.name) ? prm.addValueType : 0;
                    fixedRow = prm.row;
                    break;
                default:
                    previousAddPrmType = 0;
                    fixedRow = prm.row;
                    break;
            }

            bool joined = false;
            // An AddMax in the chain goes into row 1 of the band that the AddMinAct column
            // created, and that band is retitled. AddActAdv is made two rows tall but is not
            // joined, so it still gets a new band below.
            switch (previousAddPrmType)
            {
                case AddValueType.AddMax:
                    bandCaptionNotAlone.Caption = prm.caption;
                    column.RowIndex = 1;
                    globalBandCounter = 2;
                    joined = true;
                    break;
                case AddValueType.AddActAdv:
                    column.RowCount = 2;
                    break;
            }
            if (!joined)
            {
                // Separate gives the column a two-row height in its own band. SeparateBand tries
                // to stack the column under the last column of the current band, but only if that
                // column sits in row 0 with a height of one row.
                switch (fixedRow)
                {
                    case ValueRow.Separate:
                        column.RowCount = 2;
                        break;
                    case ValueRow.SeparateBand:
                        if (bandCaptionNotAlone != null)
                        {
                            BandedGridColumn prevColumn = bandCaptionNotAlone.Columns[bandCaptionNotAlone.Columns.Count - 1];
                            if (prevColumn.RowIndex == 0 && prevColumn.RowCount == 1)
                            {
                                // The previous column's Tag was set at the end of the previous
                                // call, which is how its parameter is found here.
                                ParamValue prevValue = prevColumn.Tag as ParamValue;
                                DevPrmInfo prevPrm = prevValue != null ? prevValue.prm : null;
                                // The band caption lists the previous caption, the zto separator,
                                // and then the current caption and separator in parentheses. zto
                                // is set in updateColors, so updateColors must run before columns
                                // are joined.
                                bandCaptionNotAlone.Caption = string.Format("{0} {1} ({2} {1})", prevPrm.caption + arr_columnNameAdd[(int)prevPrm.addValueType], zto, prm.caption + arr_columnNameAdd[(int)prm.addValueType]);
                                column.RowIndex = 1;
                                globalBandCounter = 2;
                                joined = true;
                                // The first tooltip also sets image index 0, the header icon
                                // aligned to the far side. Later tooltips are appended after a
                                // dashed separator and a newline.
                                if (prm.toolTip != null)
                                {
                                    if (string.IsNullOrEmpty(bandCaptionNotAlone.ToolTip))
                                    {
                                        bandCaptionNotAlone.ToolTip = prm.toolTip;
                                        bandCaptionNotAlone.ImageIndex = 0;
                                    }
                                    else
                                        bandCaptionNotAlone.ToolTip = bandCaptionNotAlone.ToolTip + string.Format("{0} {1} ({2} {1})", "------------", Environment.NewLine, prm.toolTip);
                                }
                            }
                        }
                        break;
                }
            }
            if (!joined)
            {
                // When the column is not joined, it opens a new band, and that band becomes
                // bandCaptionNotAlone for the next call.
                bandCaptionNotAlone = bands.AddBand(prm.caption + arr_columnNameAdd[(int)prm.addValueType]);
                bandCaptionNotAlone.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                bandCaptionNotAlone.ImageAlignment = StringAlignment.Far;
                if (prm.toolTip != null)
                {
                    bandCaptionNotAlone.ToolTip = prm.toolTip;
                    bandCaptionNotAlone.ImageIndex = 0;
                }
            }

            // Updated only after every decision above, so the next call compares its name against
            // this parameter.
            previousPrmName = prm.name;

            column.Visible = true;
            // Read back through prevColumn.Tag when the next parameter joins this band.
            column.Tag = new ParamValue(prm, null);
            bandCaptionNotAlone.Columns.Add(column);

            DevSwitchPrmStatusInfo[] statuses = null;
            // Analog parameters take their on-statuses from zsl. Most kinds are looked up by
            // parameter name in valArrays, while GF and DV use the shared gfArray or dvArray.
            // Non-analog parameters, or a missing zsl, fall back to the parameter's own list.
            if (prm.isAnalog && zsl != null)
            {
                switch (prm.onStatusesDefined)
                {
                    case StatusesDefinedType.OnBySerialNumber:
                    case StatusesDefinedType.OnByPressureInversion:
                    case StatusesDefinedType.OnByHeatValueInversion:
                    case StatusesDefinedType.OnByZeroOffsetInversion:
                    case StatusesDefinedType.OnFunctionInversion:
                    case StatusesDefinedType.OnByErrorValue:
                    case StatusesDefinedType.OnByPressure:
                    case StatusesDefinedType.OnByHeatValue:
                        if (zsl.valArrays != null)
                            zsl.valArrays.TryGetValue(prm.name, out statuses);
                        break;
                    case StatusesDefinedType.OnByGF:
                        statuses = zsl.gfArray;
                        break;
                    case StatusesDefinedType.OnByDV:
                        statuses = zsl.dvArray;
                        break;
                }
            }
            else
            {
                statuses = prm.onStatusesInfo;
            }
            // sizeRefresh is passed by ref to both the on and off status lists, so both contribute
            // to the one size the caller keeps.
            statuses.StatusWidth(ref sizeRefresh);
            prm.offStatusInfo.StatusWidth(ref sizeRefresh);
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Delegates to the shared cell painter, passing zsm.
            customDrawCell(sender, e, zsm);
        }

        private void lookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            // Both routines merge skin colors, so both must rerun whenever the skin changes.
            updateColors((UserLookAndFeel)sender, zru);
            initColorsArrays(zuj);
        }

        private void updateColors(UserLookAndFeel lookAndFeel, IZennoDor shell)
        {
            // Takes the first element of the Com settings for the current element, inherited from
            // the parent. It also copies nullvalue, addValueType and ShowDate into zts, ztt and
            // ztu.
            var settings = (ModComSettings)shell.GetToolSettings(SettingsType.Com, ElementType.Current, default(Guid), InheritType.Parent)[0];
            zts = settings.nullvalue;
            ztt = settings.addValueType;
            ztu = settings.ShowDate;

            var pairs = settings.GridColors;
            // GridColors needs at least four entries. Note that index 3 feeds nearerLineOff and
            // index 2 feeds lighterLineOff.
            Color nearerLineOn = pairs[0].toColor(),
                lighterLineOn = pairs[1].toColor(),
                nearerLineOff = pairs[3].toColor(),
                lighterLineOff = pairs[2].toColor();

            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color activeBgColor = skin.Colors.GetColor(CommonColors.HighlightText);
            // Each line color is blended 40 with the skin's highlight text color to get the
            // selected-row variant. The "off" pens are dotted or 96-alpha translucent, to tell
            // them apart from the "on" colors.
            ztg = activeBgColor.mergeColor(nearerLineOn, 40);
            zth = activeBgColor.mergeColor(lighterLineOn, 40);
            zti = new Pen(activeBgColor.mergeColor(nearerLineOff, 40)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            ztj = new Pen(Color.FromArgb(96, activeBgColor.mergeColor(lighterLineOff, 40)));
            Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
            Color activeFgColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
            // A white row foreground is replaced by WindowText. initColorsArrays applies the same
            // rule, so keep the two in step.
            if (activeFgColor == Color.White)
                activeFgColor = skin.Colors.GetColor(CommonColors.WindowText);
            // The same four line colors are blended with the row foreground to get the
            // unselected-row variant.
            ztk = activeFgColor.mergeColor(nearerLineOn, 40);
            ztl = activeFgColor.mergeColor(lighterLineOn, 40);
            ztm = new Pen(activeFgColor.mergeColor(nearerLineOff, 40)) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };
            ztn = new Pen(Color.FromArgb(96, activeFgColor.mergeColor(lighterLineOff, 40)));
            Color lineColor = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
            zto = " / ";
            ztp = new Pen(lineColor);
        }

        /// <summary>
        /// Builds color arrays that run in parallel with zsl.onStatusesInfo, and with offStatusInfo
        /// when zrw is set. Each holds the raw color, a blend with the highlight (selected) and a
        /// blend with the row foreground (unselected). If the view has no GridControl, it returns
        /// and keeps the old arrays.
        /// </summary>
        private void initColorsArrays(BandedGridView view)
        {
            if (view.GridControl == null)
                return;

            UserLookAndFeel lookAndFeel = view.GridControl.LookAndFeel;
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color activeBgColor = skin.Colors.GetColor(CommonColors.HighlightText);
            Color activeFgColor = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridRow].Color.ForeColor;
            if (activeFgColor == Color.White)
                activeFgColor = skin.Colors.GetColor(CommonColors.WindowText);

            // Arrays are set to null whenever the status lists are absent, so the group-row
            // drawing indexes them only when zsl has matching lists.
            if (zsl != null && zsl.onStatusesInfo != null)
            {
                zta = new Color[zsl.onStatusesInfo.Length];
                ztc = new Color[zsl.onStatusesInfo.Length];
                zte = new Color[zsl.onStatusesInfo.Length];
                for (int i = 0; i < zsl.onStatusesInfo.Length; i++)
                {
                    Color backColor = zsl.onStatusesInfo[i].color.toColor();
                    zta[i] = backColor;
                    ztc[i] = activeBgColor.mergeColor(backColor, 40);
                    zte[i] = activeFgColor.mergeColor(backColor, 40);
                }
            }
            else
            {
                zta = null;
                ztc = null;
                zte = null;
            }
            if (zrw && zsl != null && zsl.offStatusInfo != null)
            {
                ztb = new Color[zsl.offStatusInfo.Length];
                ztd = new Color[zsl.offStatusInfo.Length];
                ztf = new Color[zsl.offStatusInfo.Length];
                for (int i = 0; i < zsl.offStatusInfo.Length; i++)
                {
                    Color backColor = zsl.offStatusInfo[i].color.toColor();
                    ztb[i] = backColor;
                    ztd[i] = activeBgColor.mergeColor(backColor, 40);
                    ztf[i] = activeFgColor.mergeColor(backColor, 40);
                }
            }
            else
            {
                ztb = null;
                ztd = null;
                ztf = null;
            }
        }

        /// <summary>
        /// Once any group row throws, zsq stays true and every later group row shows str_Error
        /// without trying again.
        /// </summary>
        private void columnView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = (GridView)sender;
            GridGroupRowInfo info = (GridGroupRowInfo)e.Info;
            if (!zsq)
            {
                try
                {
                    bool selected = view.IsRowSelected(e.RowHandle);
                    // The group value is a status number. A value from 1 to N uses
                    // onStatusesInfo[status-1], and a value of 0 or less uses the first off status
                    // when zrw is set.
                    int status = (int)info.EditValue;

                    string description = null;
                    if (status > 0)
                    {
                        // A status above the list length leaves description null and the default
                        // back color, so only the count is shown.
                        if (zsl.onStatusesInfo != null && status <= zsl.onStatusesInfo.Length)
                        {
                            description = zsl.onStatusesInfo[status - 1].description;
                            e.Appearance.BackColor = selected ? ztc[status - 1] : zte[status - 1];
                        }
                    }
                    else if (zrw && zsl.offStatusInfo != null)
                    {
                        description = zsl.offStatusInfo[0].description;
                        e.Appearance.BackColor = selected ? ztd[0] : ztf[0];
                    }

                    // For example, status 2 with five child rows becomes
                    // onStatusesInfo[1].description followed by "[5]". With no description, the
                    // text is just "[5]".
                    info.GroupText = string.IsNullOrEmpty(description) ?
                        string.Format("[{0}]", view.GetChildRowCount(info.RowHandle)) :
                        string.Format("{0}[{1}]", description, view.GetChildRowCount(info.RowHandle));
                }
                catch
                {
                    zsq = true;
                    info.GroupText = str_Error;
                }
            }
            else
            {
                info.GroupText = str_Error;
            }
        }

        /// <summary>
        /// ztw and ztx are cleared on every mouse event, including left clicks. Only a right click
        /// on a movable column or band header sets one of them again, for the zvo edit and delete
        /// items.
        /// </summary>
        private void updateSettingInfo(object sender, MouseEventArgs e)
        {
            GridControl gridControl = (GridControl)sender;
            ztw = null;
            ztx = null;
            if (e.Button != MouseButtons.Right) return;
            zvs.Enabled = !zup.Checked;
            // When zvn is unchecked, the general menu zuo always opens, with no hit testing.
            if (!zvn.Checked)
            {
                zuo.ShowPopup(gridControl.PointToScreen(e.Location));
                return;
            }
            AdvBandedGridView advBandedGridView = gridControl.GetViewAt(e.Location) as AdvBandedGridView;
            if (advBandedGridView == null) return;
            BandedGridHitInfo info = advBandedGridView.CalcHitInfo(e.Location);
            if (info == null) return;
            BandedGridHitTest state = info.HitTest;
            switch (state)
            {
                case BandedGridHitTest.Column:
                    // Columns and bands fixed to the left show no menu at all.
                    if (info.Column.OwnerBand.Fixed == FixedStyle.Left) return;
                    zvp.Caption = str_EditColumn;
                    zvq.Caption = str_DeleteColumn;
                    ztx = info.Column;
                    zvo.ShowPopup(gridControl.PointToScreen(e.Location));
                    return;
                case BandedGridHitTest.Band:
                    if (info.Band.Fixed == FixedStyle.Left) return;
                    zvp.Caption = str_EditBand;
                    zvq.Caption = str_DeleteBand;
                    ztw = info.Band;
                    zvo.ShowPopup(gridControl.PointToScreen(e.Location));
                    return;
            }
            // A right click anywhere other than a header falls back to the general menu zuo.
            zuo.ShowPopup(gridControl.PointToScreen(e.Location));
        }

        private void refreshItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reloads the values from zsz.
            Showvalues(zsz, true, PositionType.Left, true);
        }

        private void focusedRowItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            updateFocusedRow(zuj, new FocusedRowChangedEventHandler(gridView_FocusedRowChanged));
        }

        private void footerItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            zuj.OptionsView.ShowFooter = zuu.Checked;
        }

        private void gridControl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // Enter opens the stage start; Ctrl+Enter opens its end. Ctrl+C runs the copy
                    // through the zvk item.
                    showStagePosition((GridControl)sender, e.Control ? PositionType.Right : PositionType.Left);
                    e.Handled = true;
                    break;
                case Keys.C:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        zvk.PerformClick();
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void gridControl_DoubleClick(object sender, EventArgs e)
        {
            GridControl gridControl = (GridControl)sender;
            // Holding Ctrl during the double click selects the end position instead of the start.
            PositionType position = Control.ModifierKeys.HasFlag(Keys.Control) ? PositionType.Right : PositionType.Left;
            showStagePosition(gridControl, position);
        }

        private void openStageItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridControl gridControl = zum;
            // The zur item opens the end; any other item opens the start, always on the zum grid.
            PositionType position = e.Item == zur ? PositionType.Right : PositionType.Left;
            showStagePosition(gridControl, position);
        }

        /// <summary>
        /// Needs a StatusStage[] data source and a focused data row. The row handle is turned into
        /// a data source index through zuj, so sorting or grouping does not pick the wrong stage.
        /// </summary>
        private void showStagePosition(GridControl gridControl, PositionType position)
        {
            StatusStage[] stages = gridControl.DataSource as StatusStage[];
            if (stages == null)
                return;

            GridView view = (GridView)gridControl.MainView;
            if (!view.IsDataRow(view.FocusedRowHandle))
                return;

            int index = zuj.GetDataSourceRowIndex(view.FocusedRowHandle);
            if (index < 0)
                return;

            // Left uses the start file ID and time, and Right uses the end ones. They are stored
            // in zsv and zsw before being sent to the data viewer.
            if (position == PositionType.Left)
            {
                zsv = stages[index].startFileID;
                zsw = stages[index].startDateTime;
            }
            else
            {
                zsv = stages[index].endFileID;
                zsw = stages[index].endDateTime;
            }

            zru.dataViewer.showPosition(zsv, zsw, position);
        }

        private void gridContextMenu_BeforePopup(object sender, EventArgs e)
        {
            GridView view = (GridView)zum.MainView;
            // Open-stage items need a focused data row, the copy and export items need at least
            // one data row, and the zvr and zvl items need zsl.stage.
            zvb.Enabled = zup.Checked;
            bool isDataRow = view.IsDataRow(view.FocusedRowHandle);
            zuq.Enabled = isDataRow;
            zur.Enabled = isDataRow;
            zvk.Enabled = view.DataRowCount > 0;
            zwp.Enabled = view.DataRowCount > 0;
            Array[] stage = zsl != null ? zsl.stage : null;
            zvr.Enabled = stage != null;
            zvl.Enabled = stage != null;
        }

        private void refreshDataItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Calling BeginDataUpdate and then EndDataUpdate makes the grid reread its data. The
            // focused handle is saved first, then restored and scrolled into view.
            int rowHandle = zuj.FocusedRowHandle;
            zuj.BeginDataUpdate();
            zuj.EndDataUpdate();
            zuj.FocusedRowHandle = rowHandle;
            zuj.MakeRowVisible(rowHandle);
            zuj.LayoutChanged();
        }

        /// <summary>
        /// Node IDs start at 1. The tree is rebound only when the new list differs from zty, and
        /// the focused node's group and name are saved in ztz and zua first, so
        /// treeList_DataSourceChanged can restore focus.
        /// </summary>
        private void updateIndicatorsTree(ParamTabStages tab, DevPrmsGroupInfo[] indicators)
        {
            List<SwitchTreeListNode> nodes = new List<SwitchTreeListNode>();
            int id = 1;
            if (indicators != null)
                addTreeNodes(tab, indicators, nodes, ref id, 0);

            if (!CustomTreeListNode.sameList(nodes, zty))
            {
                SwitchTreeListNode node = (SwitchTreeListNode)zuz.GetDataRecordByNode(zuz.FocusedNode);
                if (node != null)
                {
                    ztz = node.groupName;
                    zua = node.name;
                }
                try
                {
                    // Any exception from clearing the selection is swallowed, so the rebind still
                    // happens.
                    zuz.Selection.Clear();
                }
                catch
                {
                }
                zuz.DataSource = nodes;
                zuz.ForceInitialize();
            }
        }

        private void treeList_DataSourceChanged(object sender, EventArgs e)
        {
            // zty is refreshed from the new data source, so the next updateIndicatorsTree compares
            // against it.
            zty = zuz.DataSource as List<SwitchTreeListNode>;
            if (zty == null)
                return;

            // Focus is restored in order: the node with the saved name, then the first child of
            // the node with the saved group, then the first node with a non-zero parentID.
            SwitchTreeListNode node = null;
            if (zua != null)
                node = zty.FirstOrDefault(n => n.name == zua);

            if (node == null && ztz != null)
            {
                node = zty.FirstOrDefault(n => n.groupName == ztz);
                if (node != null)
                    node = zty.FirstOrDefault(n => n.parentID == node.id);
            }

            if (node == null)
                node = zty.FirstOrDefault(n => n.parentID != 0);

            if (node != null)
            {
                TreeListNode treeNode = zuz.FindNodeByKeyID(node.id);
                if (treeNode != null)
                    zuz.FocusedNode = treeNode;
            }
        }
    }
}
