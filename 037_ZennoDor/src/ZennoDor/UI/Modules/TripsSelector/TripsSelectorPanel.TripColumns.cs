/*
 * Builds the banded grid's trip columns and handles row styling, cell and row-line painting,
 * refresh and skin changes. AddTripColumn is called once per parameter in display order and
 * carries state between calls through its ref arguments: the current band, the previous group
 * name, the previous add-value type, the band row count and the largest status image size. Using
 * that state, a half-row parameter or an on-line additional value can stack under the previous
 * column in the same band instead of opening a new band. LoadColors turns module settings and skin
 * colors into the stored colors and pens, and OnLookAndFeelChanged reruns it when the skin
 * changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Classes;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        private void AddTripColumn(DevPrmInfo prmInfo, GridBandCollection bands, BandedGridColumnCollection columns, ref int bandRowCount, ref AddValueType addValueType, ref string lastName, ref GridBand band, ref Size imageSize)
        {
            // A parameter with no row gets no column and leaves every ref argument unchanged.
            if (prmInfo.row == ValueRow.AG_ROW_NONE)
            {
                return;
            }
            string separator;
            // The separator is used only when two half-row captions are joined into one band
            // caption. With compactBands the captions go on separate lines; otherwise they are
            // concatenated directly.
            if (!compactBands)
            {
                separator = "";
            }
            else
            {
                separator = Environment.NewLine;
            }
            // The field name joins the group name and the add-value type, so base and additional
            // values of one group get distinct fields, for example "name_ADD_VALUE_BASE".
            BandedGridColumn column = columns.AddField(((DevPrmsGroupInfo)prmInfo).name + "_" + prmInfo.addValueType);
            column.UnboundType = UnboundColumnType.Object;
            // The alias is used unless it is blank, and the group name otherwise. Either one gets
            // the suffix from arr_columnNameAdd indexed by the add-value type's integer value, so
            // that value must lie within the array.
            column.Caption = (string.IsNullOrWhiteSpace(prmInfo.alias) ? (((DevPrmsGroupInfo)prmInfo).name + arr_columnNameAdd[(int)prmInfo.addValueType]) : (string.Format("{0}{1}", prmInfo.alias, arr_columnNameAdd[(int)prmInfo.addValueType])));
            column.OptionsColumn.ShowCaption = true;
            switch (prmInfo.hAlignment)
            {
                case HAlignment.AG_HALIGN_AUTO:
                    // For automatic alignment, images are centered. Statuses, on/off values and
                    // formats wrapped in square brackets are left-aligned. Everything else is
                    // right-aligned.
                    if (prmInfo.returnType == ReturnType.AG_RETURN_IMAGE)
                    {
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    }
                    else if (prmInfo.returnType == ReturnType.AG_RETURN_STATUS || prmInfo.returnType == ReturnType.AG_RETURN_ON_OFF || (!string.IsNullOrEmpty(prmInfo.format) && prmInfo.format.First() == '[' && prmInfo.format.Last() == ']'))
                    {
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    }
                    else
                    {
                        column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    }
                    break;
                case HAlignment.AG_HALIGN_LEFT:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.AG_HALIGN_CENTER:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.AG_HALIGN_RIGHT:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }
            // A custom summary type means the footer value is supplied through the view's custom
            // summary event rather than a built-in aggregate.
            if (prmInfo.addValueType != AddValueType.ADD_VALUE_NONE || prmInfo.totalValueType != 0)
            {
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
            }
            column.Width = prmInfo.columnWidth;
            // The half-row setting is kept only when the group differs from the previous column's
            // group, so two half-row parameters of one group never pair with each other.
            ValueRow valueRow = ValueRow.AG_ROW_ONE;
            if (prmInfo.row == ValueRow.AG_ROW_HALF && lastName != ((DevPrmsGroupInfo)prmInfo).name)
            {
                valueRow = prmInfo.row;
            }
            // The ref addValueType forms a chain. ON_LINE survives only right after a BASE of the
            // same group, and ON_COLUMN only right after an ON_LINE of the same group; anything
            // else resets it to NONE. For example, Base A, OnLine A, OnColumn A gives BASE,
            // ON_LINE, ON_COLUMN, while Base A followed by OnLine B gives NONE, so B opens its own
            // band.
            switch (prmInfo.addValueType)
            {
                case AddValueType.ADD_VALUE_BASE:
                    addValueType = prmInfo.addValueType;
                    break;
                case AddValueType.ADD_VALUE_ON_LINE:
                    addValueType = (addValueType == AddValueType.ADD_VALUE_BASE && lastName == ((DevPrmsGroupInfo)prmInfo).name) ? prmInfo.addValueType : AddValueType.ADD_VALUE_NONE;
                    break;
                case AddValueType.ADD_VALUE_ON_COLUMN:
                    addValueType = (addValueType == AddValueType.ADD_VALUE_ON_LINE && lastName == ((DevPrmsGroupInfo)prmInfo).name) ? prmInfo.addValueType : AddValueType.ADD_VALUE_NONE;
                    // The parameter's own row setting replaces the half-row restriction applied
                    // above.
                    valueRow = prmInfo.row;
                    break;
                default:
                    addValueType = AddValueType.ADD_VALUE_NONE;
                    valueRow = prmInfo.row;
                    break;
            }
            bool bandFound = false;
            // An on-line value goes in the second row under the base column of the current band,
            // and the band takes the group caption. The chain above ensures a preceding BASE call
            // has already set band.
            if (addValueType == AddValueType.ADD_VALUE_ON_LINE)
            {
                band.Caption = ((DevPrmsGroupInfo)prmInfo).caption;
                column.RowIndex = 1;
                bandRowCount = 2;
                bandFound = true;
            }
            else
            {
                // The column spans both rows and still goes through the band selection below.
                if (addValueType == AddValueType.ADD_VALUE_ON_COLUMN)
                {
                    column.RowCount = 2;
                }
                switch (valueRow)
                {
                    case ValueRow.AG_ROW_TWO:
                        column.RowCount = 2;
                        break;
                    // Pairing happens only when the band's last column fills just the first row.
                    // If that column is already stacked or spans two rows, a new band is created
                    // instead.
                    case ValueRow.AG_ROW_HALF:
                        if (band != null)
                        {
                            BandedGridColumn lastColumn = band.Columns[band.Columns.Count - 1];
                            if (lastColumn.RowIndex == 0 && lastColumn.RowCount == 1)
                            {
                                // This reads back the parameter stored in the Tag by the previous
                                // call.
                                DevPrmInfo lastPrmInfo = (lastColumn.Tag as TagObject)?.devPrmInfo;
                                // The band caption becomes the previous caption and this caption,
                                // joined by the separator.
                                band.Caption = string.Format("{0}{1}{2}", ((DevPrmsGroupInfo)lastPrmInfo).caption + arr_columnNameAdd[(int)lastPrmInfo.addValueType], separator, ((DevPrmsGroupInfo)prmInfo).caption + arr_columnNameAdd[(int)prmInfo.addValueType]);
                                column.RowIndex = 1;
                                bandRowCount = 2;
                                bandFound = true;
                                if (prmInfo.toolTip != null)
                                {
                                    if (string.IsNullOrEmpty(band.ToolTip))
                                    {
                                        band.ToolTip = prmInfo.toolTip;
                                        band.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        // Later tooltips are appended after the separator icon and
                                        // a line break, so one band can show the tooltips of both
                                        // paired parameters.
                                        band.ToolTip += string.Format("{0}{1}{2}", Resources.ModComAttributes_SeparatorIcon, Environment.NewLine, prmInfo.toolTip);
                                    }
                                }
                            }
                        }
                        break;
                }
                if (!bandFound)
                {
                    // A new band is named after the group caption plus the add-value suffix, with
                    // its header unwrapped and centered and its image on the far side.
                    band = bands.AddBand(((DevPrmsGroupInfo)prmInfo).caption + arr_columnNameAdd[(int)prmInfo.addValueType]);
                    band.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                    band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    band.ImageAlignment = StringAlignment.Far;
                    if (prmInfo.toolTip != null)
                    {
                        band.ToolTip = prmInfo.toolTip;
                        band.ImageIndex = 0;
                    }
                }
            }
            // Recorded for the group comparisons in the next call.
            lastName = ((DevPrmsGroupInfo)prmInfo).name;
            column.Visible = true;
            // The Tag keeps the parameter so half-row pairing and DrawRowCellBackground can
            // recover it from the column.
            column.Tag = new TagObject(prmInfo, null);
            band.Columns.Add(column);
            DevSwitchPrmStatusInfo[] array = null;
            // Static statuses come from the parameter itself. Dynamic ones are looked up by group
            // name for the listed kinds, USB device nodes get DefaultStatuses, and any other kind
            // leaves the array null.
            if (!prmInfo.hasDynamicStatuses)
            {
                array = prmInfo.onStatusesInfo;
            }
            else
            {
                switch (prmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.AG_STATUS_DEVICE_NODE:
                    case StatusesDefinedType.AG_STATUS_CONTROLLER:
                    case StatusesDefinedType.AG_STATUS_USB_DEVICE:
                    case StatusesDefinedType.AG_VALUES_USB_DEVICE:
                    case StatusesDefinedType.AG_VALUES_SERIAL:
                    case StatusesDefinedType.AG_VALUES_ETHER:
                    case StatusesDefinedType.AG_STATUS_DEVICE_NODE_BINARY_REGISTER:
                    case StatusesDefinedType.AG_STATUS_CONTROLLER_BINARY_REGISTER:
                    case StatusesDefinedType.AG_STATUSES_USB_DEVICE_WITHOUT_NODES:
                    case StatusesDefinedType.AG_STATUSES_SERIAL_WITHOUT_NODES:
                        if (statusesByGroup != null)
                        {
                            statusesByGroup.TryGetValue(((DevPrmsGroupInfo)prmInfo).name, out array);
                        }
                        break;
                    case StatusesDefinedType.AG_STATUSES_USB_DEVICE_NODE:
                        array = DefaultStatuses;
                        break;
                }
            }
            // Grows imageSize to fit both the on and off status images. Across calls it
            // accumulates the largest size over all columns.
            DevSwitchPrmStatusInfoExtender.updateImageSize(array, ref imageSize);
            DevSwitchPrmStatusInfoExtender.updateImageSize(prmInfo.offStatusInfo, ref imageSize);
        }

        private void HandleRefreshClicked(object sender, EventArgs e)
        {
            ReloadRequested(Shell, arg2: false, arg3: false, arg4: false);
        }

        private void OnRowStyle(object sender, RowStyleEventArgs e)
        {
            // A zero status color leaves the row with its default styling.
            int num = GetStatusColor(e.RowHandle);
            Color rowsBackColor;
            if (num != 0)
            {
                // The status color is tinted at alpha 80. A focused row mixes the selected or
                // hidden-selection back color with it at 68, so focus stays visible. HighPriority
                // lets this color override other row appearances.
                Color color = Color.FromArgb(80, Color.FromArgb(num));
                rowsBackColor = color;
                if ((e.State & GridRowCellState.Focused) != 0)
                {
                    rowsBackColor = (((e.State & GridRowCellState.GridFocused) != 0) ? ((GridView)BandedView).PaintAppearance.SelectedRow.BackColor.mixedColor(color, 68) : ((GridView)BandedView).PaintAppearance.HideSelectionRow.BackColor.mixedColor(color, 68));
                }
                e.Appearance.BackColor = rowsBackColor;
                e.HighPriority = true;
            }
        }

        private void OnCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            // The background is painted before the content, and Handled stops the grid from
            // drawing over both.
            DrawRowCellBackground(e);
            CellPainter painter = e.CellValue as CellPainter;
            if (painter != null)
            {
                painter.Draw(e);
            }
            else
            {
                e.DefaultDraw();
            }
            e.Handled = true;
        }

        private void OnPaintEx(object sender, PaintExEventArgs e)
        {
            // Draws a grid line under each row. When the footer is shown, rows whose bottom
            // reaches the footer's top are skipped, so no line is painted over the footer.
            GridViewInfo gridViewInfo = BandedView.GetViewInfo() as GridViewInfo;
            if (gridViewInfo == null)
            {
                return;
            }
            foreach (GridRowInfo current in gridViewInfo.RowsInfo)
            {
                if (!gridViewInfo.FooterInfo.Bounds.IsEmpty)
                {
                    Rectangle bounds = current.Bounds;
                    if (bounds.Bottom >= gridViewInfo.FooterInfo.Bounds.Y)
                    {
                        continue;
                    }
                }
                e.Cache.DrawLine(GridLinePen, current.Bounds.LeftBottom(), current.Bounds.RightBottom());
            }
        }

        private void DrawRowCellBackground(RowCellCustomDrawEventArgs e)
        {
            // Rows with a status color are already tinted by OnRowStyle, so the column tint is
            // skipped for them. A column is tinted only when ColoringColumns is on and its
            // parameter has a nonzero graphColor.
            if (GetStatusColor(e.RowHandle) != 0)
            {
                return;
            }
            TagObject tagObject = e.Column.Tag as TagObject;
            DevPrmInfo devPrmInfo = ((tagObject != null) ? tagObject.devPrmInfo : null);
            int color = ((ColoringColumns && devPrmInfo != null) ? devPrmInfo.graphColor : 0);
            if (color != 0)
            {
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.FromArgb(color))), e.Bounds.ApplyPadding(new Padding(-1)));
            }
        }

        private void OnFooterCellCustomDraw(object sender, FooterCellCustomDrawEventArgs e)
        {
            // Footer drawing is delegated along with the shared buffer and footer flags.
            DrawFooterCell(e, ArrayBuffer, FooterFlags);
        }

        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // The column skin colors and the selection color are applied after LoadColors has
            // replaced the stored colors and pens.
            LoadColors((UserLookAndFeel)sender, Shell);
            ApplyColumnSkinColors(BandedView);
            RefreshSelectionColor(true);
        }

        private void LoadColors(UserLookAndFeel lookAndFeel, GarraTix.IZennoDor shell)
        {
            // Takes the first income-module settings object; LINQ First throws if none is
            // returned.
            ModComSettings settings = (ModComSettings)(object)shell.GetMySettings(SettingsType.AG_MOD_COM_SETTINGS, ElementType.AG_MODULE_INCOME).First();
            CurrentLabel = settings.tripColorPrmName;
            AddMode = settings.tripColorPrmType;
            ColoringColumns = settings.coloringColumns;
            compactBands = settings.autoheightHeaders;
            // The colors array needs at least three entries. Each is blended at 40 with the
            // highlight text color for the band colors and with the row foreground for the header
            // and footer; the pens use alpha 96.
            Color color0 = Color.FromArgb(settings.colors[0]);
            Color color1 = Color.FromArgb(settings.colors[1]);
            Color color2 = Color.FromArgb(settings.colors[2]);
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color highlightText = skin.Colors[CommonColors.HighlightText];
            BandColor = highlightText.mixedColor(color0, 40);
            AlternateColor = highlightText.mixedColor(color1, 40);
            BandPen = new Pen(Color.FromArgb(96, highlightText.mixedColor(color2, 40)));
            Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
            Color foreColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
            // A white grid-row foreground is kept as it is. Any other foreground is replaced by
            // the skin's window-text color before blending.
            if (foreColor != Color.White)
            {
                foreColor = skin.Colors[CommonColors.WindowText];
            }
            HeaderColor = foreColor.mixedColor(color0, 40);
            FooterColor = foreColor.mixedColor(color1, 40);
            HeaderPen = new Pen(Color.FromArgb(96, foreColor.mixedColor(color2, 40)));
            // The row lines drawn in OnPaintEx use the skin's grid-line back color.
            GridLinePen = new Pen(gridSkin[GridSkins.SkinGridLine].Color.BackColor);
        }
    }
}
