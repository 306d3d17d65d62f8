/*
 * Builds and colors the banded grid columns of the trips selector panel. AddDevPrmColumn turns one
 * parameter description into a grid column. Its ref arguments carry the current band, the last
 * group name, the pending add-value mode, the row slot index and the switch-column size from one
 * call to the next, so consecutive parameters of one group can share a band stacked in two rows.
 * ApplySkinColors blends the base view settings colors with the active skin into the panel's color
 * and pen fields, and ApplyColumnColors does the same for each style-tagged column.
 * LookAndFeel_StyleChanged reruns both and then calls zbf; the custom draw handlers forward to
 * zbe.
 */
#region Using directives
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Resources;
using System.Security;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using GarraTix;

using DevExpress.Data;
using DevExpress.Data.Browsing;
using Column = DevExpress.XtraGrid.Columns.GridColumn;
using View = DevExpress.XtraGrid.Views.Base.BaseView;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
#endregion

namespace ZennoDor.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Each call reads and updates the ref state left by the previous call, so parameters must
        /// be passed in display order with the same variables. gBand is reused when the new column
        /// is stacked under the previous one and replaced by a new band otherwise.
        /// </summary>
        private void AddDevPrmColumn(DevPrmInfo DevPrm, DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection gBands, DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumnCollection gColumns, ref int indexHandler, ref AddValueType addValueType, ref string nameDevPrmsGroup, ref DevExpress.XtraGrid.Views.BandedGrid.GridBand gBand, ref Size sizeColSwitches)
        {
            // A parameter whose row is 0 adds no column and leaves all ref state unchanged.
            if (DevPrm.row == 0) return;

            // The column name joins the group name with the add-value type, so one group can own a
            // separate column for each add type.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColumn = gColumns.AddVisible(((DevPrmsGroupInfo)DevPrm).name + "" + DevPrm.addValueType);

            // With an alias the caption is alias, ": ", then the arr_columnNameAdd suffix for the
            // add-value type, e.g. alias "Speed" gives "Speed: " plus that suffix. Without one,
            // the group name is followed directly by the suffix.
            gColumn.Caption = !string.IsNullOrWhiteSpace(DevPrm.alias) ? string.Format("{0}{1}{2}", DevPrm.alias, ": ", arr_columnNameAdd[(int)DevPrm.addValueType]) : ((DevPrmsGroupInfo)DevPrm).name + arr_columnNameAdd[(int)DevPrm.addValueType];
            gColumn.OptionsColumn.ReadOnly = true;

            switch (DevPrm.hAlignment)
            {
                case HAlignment.None:
                    // With no explicit alignment, integers are centered. Float or double values,
                    // or a format wrapped in square brackets such as "[x]", align Near, and
                    // everything else aligns Far.
                    gColumn.AppearanceCell.TextOptions.HAlignment = DevPrm.returnType == ReturnType.Integer ? DevExpress.Utils.HorzAlignment.Center : ((DevPrm.returnType == ReturnType.Float || DevPrm.returnType == ReturnType.Double) || (!string.IsNullOrEmpty(DevPrm.format) && DevPrm.format.First() == '[' && DevPrm.format.Last() == ']') ? DevExpress.Utils.HorzAlignment.Near : DevExpress.Utils.HorzAlignment.Far);
                    break;
                case HAlignment.Near:
                    gColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    gColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    break;
                case HAlignment.Far:
                    gColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                    break;
            }

            if (DevPrm.addValueType != AddValueType.None || DevPrm.totalValueType != TotalValueType.None)
            {
                // A Custom summary item is not computed by the grid itself; it is added whenever
                // an add-value or total type is set.
                gColumn.Summary.Add(DevExpress.Data.SummaryItemType.Custom);
            }

            gColumn.Width = DevPrm.columnWidth;

            // The row placement stays First unless the parameter asks for ColumnBottom and belongs
            // to the same group as the previous call.
            ValueRow valueRow = ValueRow.First;

            if (DevPrm.row == ValueRow.ColumnBottom && nameDevPrmsGroup == ((DevPrmsGroupInfo)DevPrm).name)
            {
                valueRow = DevPrm.row;
            }

            // AfterRow starts a sequence. InRow continues it only if the previous mode was
            // AfterRow in the same group, and AfterColumn only if the previous mode was InRow in
            // the same group; any other case resets the mode to None. Example: group A sends
            // AfterRow, then InRow, so the second column goes into row 1 of the band the first
            // created.
            switch (DevPrm.addValueType)
            {
                case AddValueType.AddSummaryResultAfterRow:
                    addValueType = DevPrm.addValueType;
                    break;
                case AddValueType.AddSummaryResultInRow:
                    addValueType = addValueType == AddValueType.AddSummaryResultAfterRow && nameDevPrmsGroup.Equals(((DevPrmsGroupInfo)DevPrm).name) ? DevPrm.addValueType : AddValueType.None;
                    break;
                case AddValueType.AddSummaryResultAfterColumn:
                    addValueType = addValueType == AddValueType.AddSummaryResultInRow && nameDevPrmsGroup.Equals(((DevPrmsGroupInfo)DevPrm).name) ? DevPrm.addValueType : AddValueType.None;
                    valueRow = DevPrm.row;
                    break;
                default:
                    addValueType = AddValueType.None;
                    valueRow = DevPrm.row;
                    break;
            }

            bool exit = false;

            switch (addValueType)
            {
                // A continued InRow column takes the second row of the current band, which is
                // recaptioned with the group caption; no new band is created.
                case AddValueType.AddSummaryResultInRow:
                    gBand.Caption = ((DevPrmsGroupInfo)DevPrm).caption;
                    gColumn.RowIndex = 1;
                    indexHandler = 2;
                    exit = true;
                    break;
                case AddValueType.AddSummaryResultAfterColumn:
                    // An AfterColumn column spans two rows of its band.
                    gColumn.RowCount = 2;
                    break;
            }

            if (!exit)
            {
                switch (valueRow)
                {
                    case ValueRow.RowRight:
                        gColumn.RowCount = 2;
                        break;
                    // ColumnBottom stacks the new column only when the band's last column sits in
                    // row 0 and spans one row. The band caption then becomes both captions, each
                    // with its suffix, joined by yxf.
                    case ValueRow.ColumnBottom:
                        if (gBand != null)
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColumnOuter = gBand.Columns[gBand.Columns.Count - 1];

                            if (gColumnOuter.RowIndex == 0)
                            {
                                if (gColumnOuter.RowCount == 1)
                                {
                                    DevPrmInfo devPrmInfoOuter = gColumnOuter.Tag is DevPrmColumn ? ((DevPrmColumn)gColumnOuter.Tag).DevPrm : null;

                                    gBand.Caption = string.Format("{0}{1}{2}", ((DevPrmsGroupInfo)devPrmInfoOuter).caption + arr_columnNameAdd[(int)devPrmInfoOuter.addValueType], this.yxf, ((DevPrmsGroupInfo)DevPrm).caption + arr_columnNameAdd[(int)DevPrm.addValueType]);

                                    gColumn.RowIndex = 1;
                                    indexHandler = 2;
                                    exit = true;

                                    // The band image index is set to 0 only when the first tooltip
                                    // is attached; later tooltips are appended on new lines.
                                    if (DevPrm.toolTip != null)
                                    {
                                        if (string.IsNullOrEmpty(gBand.ToolTip))
                                        {
                                            gBand.ToolTip = DevPrm.toolTip;
                                            gBand.ImageIndex = 0;
                                        }
                                        else
                                        {
                                            gBand.ToolTip += string.Format("{0}{1}{2}", "", Environment.NewLine, DevPrm.toolTip);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            // When no stacking happened, a fresh band is created, captioned with the group caption
            // plus suffix, with its image aligned Far.
            if (!exit)
            {
                gBand = gBands.AddBand(((DevPrmsGroupInfo)DevPrm).caption + arr_columnNameAdd[(int)DevPrm.addValueType]);
                gBand.ImageAlignment = StringAlignment.Far;

                if (DevPrm.toolTip != null)
                {
                    gBand.ToolTip = DevPrm.toolTip;
                    gBand.ImageIndex = 0;
                }
            }

            // Remembered so the next call can check whether it continues the same group.
            nameDevPrmsGroup = ((DevPrmsGroupInfo)DevPrm).name;

            gColumn.AutoFillDown = true;
            // The tag keeps the parameter so a later ColumnBottom call can read it back from the
            // band's last column.
            gColumn.Tag = new DevPrmColumn(DevPrm, null);

            gBand.Columns.Add(gColumn);

            DevSwitchPrmStatusInfo[] arrDevSwitchPrmStatusInfo = null;

            // For switch parameters the status set depends on onStatusesDefined. The eight
            // computed kinds look up yvy by group name and stay null if yvy is null or has no
            // entry; OpenedAlways uses ywa, OpenedLeasure uses yvz, and any other kind stays null.
            // Non-switch parameters use their own onStatusesInfo.
            if (DevPrmGroupFactory.DevSwitchPrmAvailable(DevPrm))
            {
                switch (DevPrm.onStatusesDefined)
                {
                    case StatusesDefinedType.Changed:
                    case StatusesDefinedType.End:
                    case StatusesDefinedType.Flow:
                    case StatusesDefinedType.Increasing:
                    case StatusesDefinedType.Periodic:
                    case StatusesDefinedType.LessZero:
                    case StatusesDefinedType.GreaterZero:
                    case StatusesDefinedType.Zero:

                        if (yvy != null)
                        {
                            yvy.TryGetValue(((DevPrmsGroupInfo)DevPrm).name, out arrDevSwitchPrmStatusInfo);
                        }

                        break;
                    case StatusesDefinedType.OpenedAlways:
                        arrDevSwitchPrmStatusInfo = ywa;
                        break;
                    case StatusesDefinedType.OpenedLeasure:
                        arrDevSwitchPrmStatusInfo = yvz;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                arrDevSwitchPrmStatusInfo = DevPrm.onStatusesInfo;
            }

            // sizeColSwitches is updated by ref for both the on and the off status sets of this
            // parameter.
            ConvertValue.MeasureSwitchColumn(arrDevSwitchPrmStatusInfo, ref sizeColSwitches);
            ConvertValue.MeasureSwitchColumn(DevPrm.offStatusInfo, ref sizeColSwitches);
        }
        
        private void ActionButton_Click(object sender, EventArgs e)
        {
            // Runs yvj with yvi and three false flags.
            yvj(yvi, false, false, false);
        }

        private void GridView_CustomDrawRowCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            string txtRoute = zbe(sender, e, yvx);
        }

        private void GridView_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
        {
            zbe((DevExpress.XtraGrid.Views.Base.RowCellObjectCustomDrawEventArgs)e, ywg, ywo);
        }

        /// <summary>
        /// Skin colors are rebuilt first, then per-column colors on yxz, and only then is zbf(true)
        /// called.
        /// </summary>
        private void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            ApplySkinColors((DevExpress.LookAndFeel.UserLookAndFeel)sender, yvi);
            ApplyColumnColors(yxz);
            zbf(true);
        }

        private void ApplySkinColors(DevExpress.LookAndFeel.UserLookAndFeel userLooandFeel, IZennoDor AGShell)
        {
            // Only the first element of the returned settings is used, cast to ModComSettings.
            ModComSettings modComSettings = (ModComSettings)AGShell.GetSettings(SettingsType.Base, ElementType.View, Guid.Empty, InheritType.Full)[0];

            yxj = modComSettings.nameSettings;
            yxk = modComSettings.addSValueAS;
            yxl = modComSettings.showPercentSow;

            // colorSWrid must hold at least three entries: value, sum and group colors, in that
            // order.
            Color colorValue = modComSettings.colorSWrid[0].to_Color();
            Color colorValueSum = modComSettings.colorSWrid[1].to_Color();
            Color colorValueGroup = modComSettings.colorSWrid[2].to_Color();

            DevExpress.Skins.Skin Skin = DevExpress.Skins.CommonSkins.GetSkin(userLooandFeel);

            Color highlightTextColor = Skin.Colors.GetColor(DevExpress.Skins.CommonColors.HighlightText);

            // The three settings colors are merged with the skin highlight text color using 40 as
            // the merge argument. The group color becomes a pen with alpha 96.
            ywz = SettingsProcessing.MergeColors(highlightTextColor, colorValue, 40);
            yxa = SettingsProcessing.MergeColors(highlightTextColor, colorValueSum, 40);
            yxb = SettingsProcessing.GetPen(System.Drawing.Color.FromArgb(96, SettingsProcessing.MergeColors(highlightTextColor, colorValueGroup, 40)));

            DevExpress.Skins.Skin skin = DevExpress.Skins.GridSkins.GetSkin(userLooandFeel);
            Color GridRowColor = skin[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;

            // Skins without a grid row foreground fall back to the WindowText color.
            if (GridRowColor == Color.Empty)
            {
                GridRowColor = Skin.Colors.GetColor(DevExpress.Skins.CommonColors.WindowText);
            }

            // A second set of the same three values is built against the grid row foreground.
            yxc = SettingsProcessing.MergeColors(GridRowColor, colorValue, 40);
            yxd = SettingsProcessing.MergeColors(GridRowColor, colorValueSum, 40);
            yxe = SettingsProcessing.GetPen(System.Drawing.Color.FromArgb(96, SettingsProcessing.MergeColors(GridRowColor, colorValueGroup, 40)));

            // The grid line pen comes from the skin's grid line back color; yxf gets fixed text
            // later used as a caption separator.
            Color lineColor = skin[DevExpress.Skins.GridSkins.SkinGridLine].Color.BackColor;
            yxf = "Черный";
            yxg = SettingsProcessing.GetPen(lineColor);
        }

        private void ApplyColumnColors(DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedView)
        {
            // Without a grid control there is no look-and-feel to read, so nothing is recolored.
            if (bandedView.GridControl == null) return;

            DevExpress.LookAndFeel.UserLookAndFeel userLooandFeel = bandedView.GridControl.LookAndFeel;
            DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(userLooandFeel);

            Color highlightTextColor = skin.Colors.GetColor(DevExpress.Skins.CommonColors.HighlightText);
            Color GridRowColor = DevExpress.Skins.GridSkins.GetSkin(userLooandFeel)[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;

            if (GridRowColor == Color.Empty)
            {
                GridRowColor = skin.Colors.GetColor(DevExpress.Skins.CommonColors.WindowText);
            }

            // Only columns tagged with DevPrmColumnStyle are recolored. Each column's own color is
            // merged with the highlight and row text colors and stored as ARGB integers.
            foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gr in bandedView.Columns)
            {
                if (gr.Tag is DevPrmColumnStyle)
                {
                    DevPrmColumnStyle devPrmColumn = (DevPrmColumnStyle)gr.Tag;

                    Color colorColumn = devPrmColumn.DevPrm.color.to_Color();

                    Color HighlightTextColor = SettingsProcessing.MergeColors(highlightTextColor, colorColumn, 40);
                    devPrmColumn.highlightText = HighlightTextColor.ToArgb();

                    Color GridRowTextColor = SettingsProcessing.MergeColors(GridRowColor, colorColumn, 40);
                    devPrmColumn.textColor = GridRowTextColor.ToArgb();
                }
            }
        }
    }
}
