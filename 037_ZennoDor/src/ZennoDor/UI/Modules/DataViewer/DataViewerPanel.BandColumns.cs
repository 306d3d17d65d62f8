/*
 * Builds the columns and bands of a DevExpress banded grid, one parameter per call. Each call
 * decides whether the parameter's column opens its own band or is stacked under the previous
 * column in a shared band. That choice is carried between calls through ref state, so calls must
 * run in parameter order with the same variables each time. Alongside, the file rebuilds
 * skin-tinted pens and colors from the measuring-comparison settings and forwards both grids' cell
 * custom-draw events to one shared drawing routine. It also toggles server-only ribbon items and
 * reduces a typed value-array entry to a boolean.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.TypeExtenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DataViewer;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.StyleFormatConditions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DryIoc;
using NLog;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Classes.BarItems;

namespace ZennoDor.UI.Modules.DataViewer;

public partial class DataViewerPanel : ModuleControl
{
    /// <summary>
    /// The ref arguments are running state shared across calls. previousName is the last placed
    /// parameter's name, addValueType is the current Row/Column/Column2 chain stage, and band is
    /// the band most recently created or reused. rowCount becomes 2 once any column sits in a
    /// second row, and imageSize is updated from each column's status images.
    /// </summary>
    private void BuildBandColumn(DevPrmInfo parameter, GridBandCollection bands, BandedGridColumnCollection columns, ref int rowCount,
        ref AddValueType addValueType, ref string previousName, ref GridBand band, ref Size imageSize)
    {
        // A parameter with row None adds no column and leaves every ref value unchanged, so the
        // next parameter is compared with the one before it.
        if (parameter.row == ValueRow.None)
            return;

        string separator;

        // The separator is only used when two captions are merged into one band header. With
        // auto-height headers they stack on separate lines.
        if (AutoHeightHeaders)
        {
            separator = Environment.NewLine;
        }
        else
        {
            separator = ResourceStrings.Decrypt("", 58895);
        }

        var column = columns.AddField(parameter.name);
        column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

        // None derives the alignment from the value type. DateTime is centred, String and Location
        // go left, a format both starting with '[' and ending with ']' goes left, and anything
        // else goes right. For example, format "0.00" gives Far, and "[x]" gives Near.
        switch (parameter.hAlignment)
        {
            case HAlignment.None:
                {
                    HorzAlignment alignment;

                    if (parameter.returnType == ReturnType.DateTime)
                    {
                        alignment = HorzAlignment.Center;
                    }
                    else if (parameter.returnType == ReturnType.String || parameter.returnType == ReturnType.Location)
                    {
                        alignment = HorzAlignment.Near;
                    }
                    else if (string.IsNullOrEmpty(parameter.format) || parameter.format.First() != '[' || parameter.format.Last() != ']')
                    {
                        alignment = HorzAlignment.Far;
                    }
                    else
                    {
                        alignment = HorzAlignment.Near;
                    }

                    column.AppearanceCell.TextOptions.HAlignment = alignment;
                    break;
                }
            case HAlignment.Near:
                {
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                }
            case HAlignment.Center:
                {
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                }
            case HAlignment.Far:
                {
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
                }
        }

        // The suffix array is indexed by the integer value of addValueType, so it needs one entry
        // for every value that can occur.
        column.Caption = parameter.caption + arr_columnNameAdd[(int)parameter.addValueType];

        // A Custom summary makes the grid raise its custom summary event for the footer instead of
        // using a built-in aggregate.
        if (parameter.addValueType != AddValueType.No
            || parameter.totalValueType != TotalValueType.None)
        {
            column.SummaryItem.SummaryType = SummaryItemType.Custom;
        }

        column.Width = parameter.columnWidth;
        // Nested is honoured only when the name differs from the previous parameter's name.
        // Otherwise the row kind falls back to Name. The Column2 and default branches below
        // overwrite this with parameter.row.
        var rowKind = ValueRow.Name;

        if (parameter.row == ValueRow.Nested)
        {
            if (previousName != parameter.name)
            {
                rowKind = parameter.row;
            }
        }

        // Advances the chain. Row starts it. Column continues only right after Row with the same
        // name, and Column2 only right after Column with the same name. Anything else resets to
        // No. Example: A(Row), A(Column), A(Column2) give Row, Column, Column2. If the second
        // parameter were B(Column), the stage becomes No and B gets its own band.
        switch (parameter.addValueType)
        {
            case AddValueType.Row:
                addValueType = parameter.addValueType;
                break;
            case AddValueType.Column:
                {
                    addValueType = addValueType == AddValueType.Row && previousName == parameter.name ? parameter.addValueType : AddValueType.No;
                    break;
                }
            case AddValueType.Column2:
                {
                    addValueType = addValueType == AddValueType.Column && previousName == parameter.name ? parameter.addValueType : AddValueType.No;
                    rowKind = parameter.row;

                    break;
                }
            default:
                addValueType = AddValueType.No;
                rowKind = parameter.row;
                break;
        }

        var attached = false;

        switch (addValueType)
        {
            // A Column that continues a Row chain goes into the second row of the Row parameter's
            // band. The band is renamed to this plain caption, without the suffix.
            case AddValueType.Column:
                {
                    band.Caption = parameter.caption;
                    column.RowIndex = 1;
                    rowCount = 2;
                    attached = true;
                    break;
                }
            case AddValueType.Column2:
                {
                    // Column2 spans both rows but is not attached, so it still falls through to
                    // get a band of its own.
                    column.RowCount = 2;
                    break;
                }
        }

        if (!attached)
        {
            switch (rowKind)
            {
                // Id columns fill both band rows by themselves.
                case ValueRow.Id:
                    {
                        column.RowCount = 2;
                        break;
                    }
                // A Nested column merges only if the current band's last column occupies just the
                // first row, meaning the slot beneath it is free. Every band made here receives a
                // column before the call ends, so a band from an earlier call is not empty.
                case ValueRow.Nested:
                    {
                        if (band != null)
                        {
                            var lastColumn = band.Columns[band.Columns.Count - 1];

                            if (lastColumn.RowIndex == 0 && lastColumn.RowCount == 1)
                            {
                                // The Tag holds the DevPrmInfo stored when that column was added
                                // on an earlier call.
                                var previous = (DevPrmInfo)lastColumn.Tag;

                                // The merged header shows the earlier caption and this caption,
                                // each with its suffix, joined by the separator.
                                band.Caption = string.Format(ResourceStrings.Decrypt("", 61334),
                                    previous.caption + arr_columnNameAdd[(int)previous.addValueType], separator,
                                    parameter.caption + arr_columnNameAdd[(int)parameter.addValueType]);
                                column.RowIndex = 1;
                                rowCount = 2;
                                attached = true;

                                // The first explicit tooltip also sets ImageIndex 0 on the band.
                                // Later explicit tooltips are appended to the existing text.
                                if (parameter.toolTip != null)
                                {
                                    if (string.IsNullOrEmpty(band.ToolTip))
                                    {
                                        band.ToolTip = parameter.toolTip;
                                        band.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        band.ToolTip += string.Format(ResourceStrings.Decrypt("", 61334), ResourceStrings.Decrypt("", 62582), Environment.NewLine,
                                            parameter.toolTip);
                                    }
                                }
                                else
                                {
                                    // Without an explicit tooltip, a description line and a name
                                    // line are appended. A blank line separates them from any text
                                    // already there.
                                    if (!string.IsNullOrEmpty(band.ToolTip))
                                    {
                                        band.ToolTip += Environment.NewLine + Environment.NewLine;
                                    }

                                    // The description is looked up by the current locale, with an
                                    // empty string passed as the fallback argument.
                                    band.ToolTip += string.Format(ResourceStrings.Decrypt("", 61105), str_DescriptionOfParameter, parameter.description.get(string.Empty, CurrentLocale))
                                        + Environment.NewLine + string.Format(ResourceStrings.Decrypt("", 61105), str_NameOfParameter, parameter.name);
                                }
                            }
                        }

                        break;
                    }
            }
        }

        if (!attached)
        {
            // The new band takes the full column caption including its suffix. The header does not
            // wrap, and any band image is drawn at the far end.
            band = bands.AddBand(column.Caption);
            band.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            band.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            band.ImageAlignment = StringAlignment.Far;

            if (parameter.toolTip != null)
            {
                band.ToolTip = parameter.toolTip;
                band.ImageIndex = 0;
            }
            else
            {
                if (!string.IsNullOrEmpty(band.ToolTip))
                {
                    band.ToolTip += Environment.NewLine + Environment.NewLine;
                }

                band.ToolTip += string.Format(ResourceStrings.Decrypt("", 61105), str_DescriptionOfParameter, parameter.description.get(string.Empty, CurrentLocale))
                    + Environment.NewLine + string.Format(ResourceStrings.Decrypt("", 61105), str_NameOfParameter, parameter.name);
            }
        }

        // previousName only advances for parameters that actually produced a column, because the
        // early return skips this.
        previousName = parameter.name;
        column.Visible = true;
        column.Tag = parameter;
        band.Columns.Add(column);
        // The band tag is overwritten by each column added, so a merged band ends up tagged with
        // the second parameter's name.
        band.Tag = parameter.name;
        DevSwitchPrmStatusInfo[] statuses = null;

        // Statuses are picked for the image size. Dynamic kinds are looked up by name in
        // ParameterGroupsByName, staying null if the map is absent or has no entry. Monthly uses
        // SwitchStatuses, and kinds not listed leave them null. Non-dynamic parameters use their
        // own onStatusesInfo.
        if (parameter.hasDynamicStatuses)
        {
            switch (parameter.onStatusesDefined)
            {
                case StatusesDefinedType.None:
                case StatusesDefinedType.FromAvailableStatuses:
                case StatusesDefinedType.DaughterBase:
                case StatusesDefinedType.DaughterFiles:
                case StatusesDefinedType.DaughterDevice:
                case StatusesDefinedType.DaughterDeviceWithMaintenance:
                case StatusesDefinedType.DaughterСompressorsUnit:
                case StatusesDefinedType.DaughterDryersUnit:
                case StatusesDefinedType.DaughterDevice485:
                case StatusesDefinedType.DaughterBaseWithMaintenance:
                    if (ParameterGroupsByName != null)
                    {
                        ParameterGroupsByName.TryGetValue(parameter.name, out statuses);
                    }

                    break;
                case StatusesDefinedType.Monthly:
                    {
                        statuses = SwitchStatuses;
                        break;
                    }
            }
        }
        else
        {
            statuses = parameter.onStatusesInfo;
        }

        // Both the on and off status sets go to updateImageSize through the same ref size, so the
        // caller's imageSize reflects every column built so far.
        DevSwitchPrmStatusInfoExtender.updateImageSize(statuses, ref imageSize);
        DevSwitchPrmStatusInfoExtender.updateImageSize(parameter.offStatusInfo, ref imageSize);
    }

    /// <summary>
    /// Resolves ILocale from the DryIoc container's current scope on every read. The value is not
    /// cached.
    /// </summary>
    private string CurrentLocale
    {
        get
        {
            IResolverContext container = GlobalSettings.Container;
            return container.WithCurrentScope(container.CurrentScope).Resolve<ILocale>().Locale;
        }
    }

    /// <summary>
    /// The source-type and max-entries items are shown only when a source module is selected and
    /// its type is Server. They are hidden when nothing is selected. recreateThread is then called
    /// after every change, whether or not the visibility changed.
    /// </summary>
    private void UpdateVisibility(object sender, EventArgs e)
    {
        BarItemVisibility visibility = BarItemVisibility.Never;

        if (SourceModuleItem.EditValue != null)
        {
            if (((SourceModuleInfo)SourceModuleItem.EditValue).type == SourceModuleInfo.Type.Server)
            {
                visibility = BarItemVisibility.Always;
            }
        }

        SourceTypeItem.Visibility = visibility;
        EntriesMaxEditItem.Visibility = visibility;
        this.recreateThread(this.Shell, false, false);
    }

    /// <summary>
    /// The value grid passes Aga2Session through DrawValueCell, which supplies the value-grid data
    /// set. The string result is discarded here.
    /// </summary>
    private void OnValueCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
    {
        DrawValueCell(sender, e, Aga2Session);
    }

    /// <summary>
    /// The dynamic grid uses the same drawing routine but with its own Dynamic* arrays, parameter,
    /// data flags and cell size.
    /// </summary>
    private void OnDynamicCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
    {
        DrawParameterCell(sender, e, DynamicValueArrays, DynamicParameter, DynamicHasData, DynamicCellSize, Aga2Session);
    }

    private void OnLookAndFeelChanged(object sender, EventArgs e)
    {
        ApplyPaletteFromSettings((UserLookAndFeel)sender, this.Shell);
    }

    /// <summary>
    /// Reads the first MeasuringComparison settings entry, so an empty settings list makes First
    /// throw. The colors array needs at least seven entries (indexes 0 to 6). Each setting color is
    /// blended with weight 40 twice, once with the skin's highlight-text color and once with the
    /// grid row's fore color, giving two parallel pen families.
    /// </summary>
    private void ApplyPaletteFromSettings(UserLookAndFeel lookAndFeel, GarraTix.IZennoDor shell)
    {
        ModComSettings settings = (ModComSettings)shell.GetMySettings(SettingsType.MeasuringComparison, ElementType.Type).First();

        LastSearchText = settings.tabularColorPrmName;
        FinalColorParameterName = settings.finalColorPrmName;
        ColoringColumns = settings.coloringColumns;
        AutoHeightHeaders = settings.autoheightHeaders;

        Color hintSetting = Color.FromArgb(settings.colors[0]);
        Color hintBackSetting = Color.FromArgb(settings.colors[1]);
        Color curveSetting = Color.FromArgb(settings.colors[3]);
        Color axisSetting = Color.FromArgb(settings.colors[4]);
        Color gridLineSetting = Color.FromArgb(settings.colors[5]);
        Color markerSetting = Color.FromArgb(settings.colors[6]);
        Color alphaSetting = Color.FromArgb(settings.colors[2]);

        Skin commonSkin = CommonSkins.GetSkin(lookAndFeel);
        Color highlightText = commonSkin.Colors[CommonColors.HighlightText];

        // An alpha of 96 out of 255 makes these pens translucent.
        DimmedPen = new Pen(Color.FromArgb(96, highlightText));
        HintColor = highlightText.mixedColor(hintSetting, 40);
        HintBackColor = highlightText.mixedColor(hintBackSetting, 40);
        CurvePen = new Pen(highlightText.mixedColor(curveSetting, 40))
        {
            DashStyle = DashStyle.Dot
        };

        Pen axisPen = new Pen(highlightText.mixedColor(axisSetting, 40));
        axisPen.DashStyle = DashStyle.Custom;
        axisPen.DashPattern = new float[] { 6, 6 };
        this.AxisPen = axisPen;

        GridLinePen = new Pen(highlightText.mixedColor(gridLineSetting, 40));
        MarkerPen = new Pen(highlightText.mixedColor(markerSetting, 40));
        AlphaPen = new Pen(Color.FromArgb(96, highlightText.mixedColor(alphaSetting, 40)));

        Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
        Color rowForeColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;

        // The row fore color is kept only when the skin's row text is white. Any other value is
        // replaced by the skin's window text color.
        if (rowForeColor != Color.White)
        {
            rowForeColor = commonSkin.Colors[CommonColors.WindowText];
        }

        HighlightPen = new Pen(Color.FromArgb(96, rowForeColor));
        MixedBackColor = rowForeColor.mixedColor(hintSetting, 40);
        MixedAltColor = rowForeColor.mixedColor(hintBackSetting, 40);
        // sms is the dotted row-color counterpart of CurvePen.
        sms = new Pen(rowForeColor.mixedColor(curveSetting, 40))
        {
            DashStyle = DashStyle.Dot
        };

        // The custom dash pattern of 6 and 6 draws dashes and gaps of six pen widths each,
        // matching AxisPen.
        Pen dashedAccentPen = new Pen(rowForeColor.mixedColor(axisSetting, 40));
        dashedAccentPen.DashStyle = DashStyle.Custom;
        dashedAccentPen.DashPattern = new float[] { 6, 6 };
        this.DashedAccentPen = dashedAccentPen;

        AccentPen = new Pen(rowForeColor.mixedColor(gridLineSetting, 40));
        ContrastPen = new Pen(rowForeColor.mixedColor(markerSetting, 40));
        HighlightAlphaPen = new Pen(Color.FromArgb(96, rowForeColor.mixedColor(alphaSetting, 40)));

        // The frame pen takes the grid-line skin's back color directly, with no setting blended
        // in.
        Color gridLineColor = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
        FramePen = new Pen(gridLineColor);
    }

    /// <summary>
    /// Routes the value grid's data set (ValueArrays, CurrentParameter, ParameterSelections,
    /// LastGridSize) into the shared cell drawer and returns its string.
    /// </summary>
    private string DrawValueCell(object sender, RowCellCustomDrawEventArgs e, IDisposable session)
    {
        return DrawParameterCell(sender, e, ValueArrays, CurrentParameter, ParameterSelections, LastGridSize, session);
    }

    /// <summary>
    /// Returns whether the entry counts as true and outputs the boxed entry. When rawValues is
    /// non-null it wins, and nonzero means true. Otherwise the array is cast by returnType, so a
    /// mismatched array throws InvalidCastException and an out-of-range index throws.
    /// </summary>
    private bool TryGetBooleanValue(DevPrmInfo parameter, Array values, int[] rawValues, int index, out object value)
    {
        if (rawValues != null)
        {
            value = rawValues[index];
            return (int)value != 0;
        }

        switch (parameter.returnType)
        {
            case ReturnType.Boolean:
                value = ((bool[])values)[index];
                return (bool)value;
            case ReturnType.TimeSpan:
                value = ((TimeSpan[])values)[index];
                // Zero, empty and default values count as false: TimeSpan.Zero, Guid.Empty, an
                // empty Quadro, a null or empty string and empty Coordinates.
                return (TimeSpan)value != TimeSpan.Zero;
            case ReturnType.Guid:
                value = ((Guid[])values)[index];
                return (Guid)value != Guid.Empty;
            case ReturnType.Array_Guid:
                value = ((Quadro<Guid>[])values)[index];
                return (Quadro<Guid>)value != Quadro<Guid>.Empty;
            case ReturnType.String:
                value = ((string[])values)[index];
                return !string.IsNullOrEmpty((string)value);
            case ReturnType.PosGPS:
                value = ((Coordinates[])values)[index];
                return (Coordinates)value != Coordinates.Empty;
            case ReturnType.Location:
                value = ((Location[])values)[index];
                // Every Location entry counts as true, whatever its contents.
                return true;
            default:
                // The fallback boxes the element and uses Convert.ToBoolean. A null element gives
                // false, numbers give false only for zero, and element types without a boolean
                // conversion throw.
                value = values.GetValue(index);
                return Convert.ToBoolean(value);
        }
    }
}
