/*
 * Rebuilds the columns and bands of a DevExpress banded grid from parameter and group
 * descriptions, and also holds the grid's event handlers. RebuildBandedGrid clears the view, then
 * passes each parameter to AddParameterColumns, sharing state by ref between calls.
 * AddParameterColumns either gives a column its own band or stacks it as a second row under the
 * band just created. The result is a one- or two-row header layout, fixed bands, and a row height
 * taken from the status images. The handlers react to source selection, cell drawing and skin
 * changes.
 */
using System;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Modules.DataViewer;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DryIoc;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : ModuleControl
    {
        /// <summary>
        /// Works only when the focused view is banded; otherwise it returns at once with
        /// paramArrays and paramSelected null and imageSize empty. AdvBandedGridView is tried first
        /// because it derives from BandedGridView, and isAdvanced later decides whether vertical
        /// lines are set.
        /// </summary>
        private void RebuildBandedGrid(GridControl grid, int startIndex, int flags, DevPrmsGroupInfo[] groups, Array[] arrays, out Array[] paramArrays, out bool[] paramSelected, out Size imageSize)
        {
            paramArrays = null;
            paramSelected = null;
            imageSize = Size.Empty;
            BandedGridView view = grid.FocusedView as AdvBandedGridView;
            bool isAdvanced = view != null;
            if (!isAdvanced)
            {
                view = grid.FocusedView as BandedGridView;
            }
            if (view == null)
            {
                return;
            }
            try
            {
                // The finally block makes sure the view always leaves update mode, even if
                // building the columns throws, so the grid repaints once at the end.
                view.BeginUpdate();
                // The loop runs backward so RemoveAt never shifts an index not yet visited. Bands
                // are kept only when their Name is in HiddenColumnNames.
                for (int index = view.Bands.Count - 1; index >= 0; index--)
                {
                    if (!this.HiddenColumnNames.Contains(view.Bands[index].Name))
                    {
                        view.Bands.RemoveAt(index);
                    }
                }
                // Columns are kept only when their Name is in HiddenBandNames, and the loop runs
                // backward for the same reason.
                for (int index = view.Columns.Count - 1; index >= 0; index--)
                {
                    if (!this.HiddenBandNames.Contains(view.Columns[index].Name))
                    {
                        view.Columns.RemoveAt(index);
                    }
                }
                // Stays 1 unless AddParameterColumns stacks some column on a second row, in which
                // case it becomes 2.
                int rowCount = 1;
                if (groups != null)
                {
                    // These three values carry over from one AddParameterColumns call to the next.
                    // Begin/End/Delta pairing and Combined stacking therefore link only parameters
                    // that are adjacent in iteration order.
                    AddValueType addValueType = AddValueType.none;
                    string lastName = null;
                    GridBand lastBand = null;
                    for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
                    {
                        DevPrmsGroupInfo group = groups[groupIndex];
                        // A bare parameter gets top-level bands. A group gets a parent band only
                        // when at least one member passes DelegateCache.Instance.HasRowIndex, and
                        // all its members are then added under that band's children.
                        if (group is DevPrmInfo)
                        {
                            this.AddParameterColumns((DevPrmInfo)group, view.Bands, view.Columns, ref rowCount, ref addValueType, ref lastName, ref lastBand, ref imageSize);
                        }
                        else if (group.devPrmInfoArray.Any(DelegateCache.Instance.HasRowIndex))
                        {
                            GridBand groupBand = view.Bands.AddBand(group.caption);
                            groupBand.ToolTip = string.Format(ResourceStrings.DecryptString("", 63055), this.str_NameOfGroup, group.name);
                            groupBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                            groupBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                            groupBand.Tag = group.name;
                            // Clearing lastBand before and after the group keeps a Combined or End
                            // column from attaching to a band outside this group.
                            lastBand = null;
                            DevPrmInfo[] devPrmInfoArray = group.devPrmInfoArray;
                            for (int prmIndex = 0; prmIndex < devPrmInfoArray.Length; prmIndex++)
                            {
                                this.AddParameterColumns(devPrmInfoArray[prmIndex], groupBand.Children, view.Columns, ref rowCount, ref addValueType, ref lastName, ref lastBand, ref imageSize);
                            }
                            lastBand = null;
                        }
                    }
                    // Fixed styles are applied only to bandedView and only to top-level bands,
                    // using the first band that MatchesGroup accepts. The style enum is cast by
                    // its underlying value.
                    if (view == this.bandedView)
                    {
                        foreach (FixedPrm fixedPrm in this.FixedParameters)
                        {
                            FixedPrmHolder holder = new FixedPrmHolder();
                            holder.Prm = fixedPrm;
                            if (!string.IsNullOrWhiteSpace(holder.Prm.PrmOrGroupName) && holder.Prm.FixedStyle != AGFixedStyle.None)
                            {
                                GridBand fixedBand = view.Bands.FirstOrDefault(holder.MatchesGroup);
                                if (fixedBand != null)
                                {
                                    fixedBand.Fixed = (DevExpress.XtraGrid.Columns.FixedStyle)holder.Prm.FixedStyle;
                                }
                            }
                        }
                    }
                    // Both outputs are set only when groups is non-null and arrays is non-empty.
                    // paramSelected has one flag per array, all starting false.
                    if (arrays != null && arrays.Length != 0)
                    {
                        paramArrays = arrays;
                        paramSelected = new bool[arrays.Length];
                    }
                }
                // When nothing was stacked, Double or Delta columns would leave an empty second
                // row, so every column is reset to a single row.
                if (rowCount == 1)
                {
                    foreach (BandedGridColumn column in view.Columns)
                    {
                        column.RowCount = 1;
                    }
                }
                if (isAdvanced)
                {
                    // Vertical lines are shown only for the advanced view with a two-row layout.
                    view.OptionsView.ShowVerticalLines = rowCount > 1 ? DefaultBoolean.True : DefaultBoolean.False;
                }
            }
            finally
            {
                view.EndUpdate();
            }
            // Runs after EndUpdate so the band panel height is measured on the final bands. Row
            // height is the tallest status image found, and it is zero when none were found.
            view.BandPanelRowHeight = GridLayoutExtenders.CalcBandPanelHeight(view, this.AutoHeightHeaders);
            view.RowHeight = imageSize.Height;
        }

        /// <summary>
        /// Parameters whose row is none are skipped entirely, leaving lastName and lastBand
        /// unchanged. Otherwise one column is added and is either placed in a new band in bands or
        /// stacked as row 1 of lastBand.
        /// </summary>
        private void AddParameterColumns(DevPrmInfo prm, GridBandCollection bands, BandedGridColumnCollection columns, ref int rowCount, ref AddValueType addValueType, ref string lastName, ref GridBand lastBand, ref Size imageSize)
        {
            if (prm.row == ValueRow.none)
            {
                return;
            }
            // Used between the two captions when a Combined band shows both; with
            // AutoHeightHeaders they go on separate lines.
            string separator = this.AutoHeightHeaders ? Environment.NewLine : ResourceStrings.DecryptString("", 62263);
            BandedGridColumn column = columns.AddField(prm.name);
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            switch (prm.hAlignment)
            {
                case HAlignment.Auto:
                    {
                        HorzAlignment horzAlignment;
                        // For Auto alignment, booleans are centered, while dates and formats
                        // wrapped in brackets (for example "[x]") are left-aligned. Anything else
                        // is right-aligned.
                        if (prm.returnType == ReturnType.Boolean)
                        {
                            horzAlignment = HorzAlignment.Center;
                        }
                        else if (prm.returnType == ReturnType.DateAndTime || prm.returnType == ReturnType.DateOrTime || (!string.IsNullOrEmpty(prm.format) && prm.format.First() == '[' && prm.format.Last() == ']'))
                        {
                            horzAlignment = HorzAlignment.Near;
                        }
                        else
                        {
                            horzAlignment = HorzAlignment.Far;
                        }
                        column.AppearanceCell.TextOptions.HAlignment = horzAlignment;
                        break;
                    }
                case HAlignment.Left:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Right:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }
            // The suffix is indexed by the AddValueType's integer value, so arr_columnNameAdd
            // needs an entry for every value.
            column.Caption = prm.caption + this.arr_columnNameAdd[(int)prm.addValueType];
            if (prm.addValueType != AddValueType.none || prm.totalValueType != TotalValueType.none)
            {
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
            }
            column.Width = prm.columnWidth;
            // Combined is kept only when the name differs from the previous parameter's. This
            // matters only for Begin and End, because Delta and the default case overwrite
            // valueRow with prm.row.
            ValueRow valueRow = ValueRow.Single;
            if (prm.row == ValueRow.Combined && lastName != prm.name)
            {
                valueRow = prm.row;
            }
            // End continues the chain only right after a Begin with the same name, and Delta only
            // right after such an End; any break resets it to none. Example: Begin "A", End "A",
            // Delta "A" stacks End under Begin's band and gives Delta its own two-row band.
            switch (prm.addValueType)
            {
                case AddValueType.Begin:
                    addValueType = prm.addValueType;
                    break;
                case AddValueType.End:
                    addValueType = (addValueType == AddValueType.Begin && lastName == prm.name) ? prm.addValueType : AddValueType.none;
                    break;
                case AddValueType.Delta:
                    addValueType = (addValueType == AddValueType.End && lastName == prm.name) ? prm.addValueType : AddValueType.none;
                    valueRow = prm.row;
                    break;
                default:
                    addValueType = AddValueType.none;
                    valueRow = prm.row;
                    break;
            }
            bool attached = false;
            switch (addValueType)
            {
                case AddValueType.End:
                    // End goes into row 1 of the Begin band, and the band caption becomes the
                    // plain caption without the suffix.
                    lastBand.Caption = prm.caption;
                    column.RowIndex = 1;
                    rowCount = 2;
                    attached = true;
                    break;
                case AddValueType.Delta:
                    // A Delta column spans both rows. It is not attached, so it still gets a band
                    // of its own below.
                    column.RowCount = 2;
                    break;
            }
            if (!attached)
            {
                switch (valueRow)
                {
                    case ValueRow.Double:
                        column.RowCount = 2;
                        break;
                    case ValueRow.Combined:
                        // Stacks only when the last column of the previous band holds just row 0.
                        // Its Tag must be a DevPrmInfo, which the line setting column.Tag
                        // guarantees for columns added here.
                        if (lastBand != null)
                        {
                            BandedGridColumn previousColumn = lastBand.Columns[lastBand.Columns.Count - 1];
                            if (previousColumn.RowIndex == 0 && previousColumn.RowCount == 1)
                            {
                                DevPrmInfo previousPrm = (DevPrmInfo)previousColumn.Tag;
                                // The band caption becomes both suffixed captions joined by the
                                // separator.
                                lastBand.Caption = string.Format(ResourceStrings.DecryptString("", 59414), previousPrm.caption + this.arr_columnNameAdd[(int)previousPrm.addValueType], separator, prm.caption + this.arr_columnNameAdd[(int)prm.addValueType]);
                                column.RowIndex = 1;
                                rowCount = 2;
                                attached = true;
                                // An explicit toolTip is either set or appended to the band's
                                // existing one. Without one, the description and name lines are
                                // appended instead.
                                if (prm.toolTip != null)
                                {
                                    if (string.IsNullOrEmpty(lastBand.ToolTip))
                                    {
                                        lastBand.ToolTip = prm.toolTip;
                                        // ImageIndex 0 is set whenever a band takes an explicit
                                        // toolTip.
                                        lastBand.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        lastBand.ToolTip += string.Format(ResourceStrings.DecryptString("", 59414), ResourceStrings.DecryptString("", 59907), Environment.NewLine, prm.toolTip);
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(lastBand.ToolTip))
                                    {
                                        lastBand.ToolTip += Environment.NewLine + Environment.NewLine;
                                    }
                                    lastBand.ToolTip = lastBand.ToolTip + string.Format(ResourceStrings.DecryptString("", 59546), this.str_DescriptionOfParameter, MultiCaptionExtenders.@get(prm.description, string.Empty, this.CurrentLocale)) + Environment.NewLine + string.Format(ResourceStrings.DecryptString("", 59546), this.str_NameOfParameter, prm.name);
                                }
                            }
                        }
                        break;
                }
                if (!attached)
                {
                    // The new band takes the column's caption, suffix included, and becomes
                    // lastBand for the next parameter.
                    lastBand = bands.AddBand(column.Caption);
                    lastBand.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                    lastBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                    lastBand.ImageAlignment = StringAlignment.Far;
                    if (prm.toolTip != null)
                    {
                        lastBand.ToolTip = prm.toolTip;
                        lastBand.ImageIndex = 0;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(lastBand.ToolTip))
                        {
                            lastBand.ToolTip += Environment.NewLine + Environment.NewLine;
                        }
                        lastBand.ToolTip = lastBand.ToolTip + string.Format(ResourceStrings.DecryptString("", 59546), this.str_DescriptionOfParameter, MultiCaptionExtenders.@get(prm.description, string.Empty, this.CurrentLocale)) + Environment.NewLine + string.Format(ResourceStrings.DecryptString("", 59546), this.str_NameOfParameter, prm.name);
                    }
                }
            }
            // Tag = prm lets a later Combined column read this parameter back. The band's Tag is
            // overwritten each time, so a stacked band ends up holding the second parameter's
            // name.
            lastName = prm.name;
            column.Visible = true;
            column.Tag = prm;
            lastBand.Columns.Add(column);
            lastBand.Tag = prm.name;
            DevSwitchPrmStatusInfo[] statuses = null;
            // With dynamic statuses, none and Manual yield no statuses, Common uses the shared
            // SwitchStatuses, and any other value looks them up by name in SwitchStatusByName when
            // that exists. Otherwise the static onStatusesInfo is used.
            if (prm.hasDynamicStatuses)
            {
                switch (prm.onStatusesDefined)
                {
                    case StatusesDefinedType.none:
                    case StatusesDefinedType.Manual:
                        break;
                    case StatusesDefinedType.Common:
                        statuses = this.SwitchStatuses;
                        break;
                    default:
                        if (this.SwitchStatusByName != null)
                        {
                            this.SwitchStatusByName.TryGetValue(prm.name, out statuses);
                        }
                        break;
                }
            }
            else
            {
                statuses = prm.onStatusesInfo;
            }
            // Both on and off statuses feed imageSize, which builds up across every parameter of
            // one rebuild through the ref chain.
            DevSwitchPrmStatusInfoExtenders.updateImageSize(statuses, ref imageSize);
            DevSwitchPrmStatusInfoExtenders.updateImageSize(prm.offStatusInfo, ref imageSize);
        }

        private string CurrentLocale
        {
            get
            {
                // The ILocale is resolved from the container's current scope on every access.
                // IfUnresolved.Throw makes it throw when no ILocale is registered.
                return GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>(IfUnresolved.Throw).Locale;
            }
        }

        private void OnTypeSelectionChanged(object sender, EventArgs e)
        {
            // The source-type and max-entries items show only for a DataBase source, and a null
            // selection hides them. recreateThread runs in either case.
            BarItemVisibility visibility = BarItemVisibility.Never;
            if (this.SourceItem.EditValue != null && ((SourceModuleInfo)this.SourceItem.EditValue).type == SourceModuleInfo.Type.DataBase)
            {
                visibility = BarItemVisibility.Always;
            }
            this.SourceTypeItem.Visibility = visibility;
            this.EntriesMaxItem.Visibility = visibility;
            recreateThread(this.Shell, false, false);
        }

        private void OnCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            // Passes DataSourceHandle so drawing uses the panel's current data source.
            CustomDrawCell(sender, e, this.DataSourceHandle);
        }

        private void OnCellCustomDrawWithImages(object sender, RowCellCustomDrawEventArgs e)
        {
            // Passes the arrays and selection flags that RebuildBandedGrid produced, plus
            // MinimumSize, for drawing parameter cells.
            DrawParameterCell(sender, e, this.ParamArrays, this.SelectedParam, this.ParamSelected, this.MinimumSize, this.DataSourceHandle);
        }

        private void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // The sender is cast to UserLookAndFeel, so this handler must be attached only to a
            // UserLookAndFeel event.
            ApplySkinColors((UserLookAndFeel)sender, this.Shell);
        }
    }
}
