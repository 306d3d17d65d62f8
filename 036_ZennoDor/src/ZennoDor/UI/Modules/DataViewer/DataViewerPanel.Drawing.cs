/*
 * Builds the drawing resources and mouse and edit handlers for the panel's DevExpress grids.
 * ApplySkinColors reads the module's comparison settings and the current skin, then fills the
 * panel's pen and color properties. Each of its seven configured colors feeds two of those
 * properties: one is blended with the skin's highlight text color and one with the grid row text
 * color. DrawCellBorders and DrawHeaderBorders draw short vertical marks at a cell's right edge
 * that stop a few pixels above or below its middle, so an upper and a lower piece can meet. The
 * mouse handlers choose which popup menu to open. The value-changed handler stores a checkbox
 * state and redraws the selected record.
 */
using GarraTix;
using GarraTix.Extenders;

using ZennoDor.Modules.DataViewer;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel
    {
        /// <summary>
        /// Подготовка стилей цветов линий в таблице
        /// </summary>
        /// <param name="userLookAndFeel1"></param>
        /// <param name="sender"></param>
        private void ApplySkinColors(UserLookAndFeel userLookAndFeel1, IZennoDor sender)
        {
            Color color1, color2, color3, color4, color5, color6, color7;
            Skin skin, gridSkin;

            // Uses the first entry of the inherited module-level comparison settings and casts it
            // to ModComSettings. A different type in that slot throws InvalidCastException.
            ModComSettings modComSettings = (ModComSettings)sender.GetMySettings(SettingsType.Comparisions,
            ElementType.Module, Guid.Empty, InheritType.Inherited)[0];

            Filter = modComSettings.tabularColorPrmName;
            FinalColorParamName = modComSettings.finalColorPrmName;
            ColoringColumnsEnabled = modComSettings.coloringColumns;
            AutoHeightHeaders = modComSettings.autoheightHeaders;

            // The seven stored ARGB integers are read by index, so a settings object with fewer
            // than seven colors throws here.
            color1 = Color.FromArgb(modComSettings.colors[0]);
            color2 = Color.FromArgb(modComSettings.colors[1]);
            color3 = Color.FromArgb(modComSettings.colors[2]);
            color4 = Color.FromArgb(modComSettings.colors[3]);
            color5 = Color.FromArgb(modComSettings.colors[4]);
            color6 = Color.FromArgb(modComSettings.colors[5]);
            color7 = Color.FromArgb(modComSettings.colors[6]);

            // This first group blends each configured color with the skin's highlight text color
            // at a fixed 40. The header, grid and time pens use alpha 96, so they draw as
            // translucent lines.
            skin = CommonSkins.GetSkin(userLookAndFeel1);
            Color highlightColor = skin.Colors[CommonColors.HighlightText];
            HeaderPen = new Pen(Color.FromArgb(96, highlightColor));
            AlternateRowColor = highlightColor.mixedColor(color1, 40);
            HeaderBackColor = highlightColor.mixedColor(color2, 40);
            CurrentPen = new Pen(highlightColor.mixedColor(color4, 40)) { DashStyle = DashStyle.Dot };
            FocusRectPen = new Pen(highlightColor.mixedColor(color5, 40)) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 6f, 6f } };
            GroupLinePen = new Pen(highlightColor.mixedColor(color6, 40));
            NotUpdatedPen = new Pen(highlightColor.mixedColor(color7, 40));
            TimePen = new Pen(Color.FromArgb(96, highlightColor.mixedColor(color3, 40)));

            // The second group is built on the grid row text color. That color is kept only when
            // it is exactly white. In every other case the common WindowText skin color is used
            // instead.
            gridSkin = GridSkins.GetSkin(userLookAndFeel1);
            Color rowTextColor = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
            if (rowTextColor != Color.White) rowTextColor = skin.Colors[CommonColors.WindowText];

            GridPen = new Pen(Color.FromArgb(96, rowTextColor));
            CurrentColor = rowTextColor.mixedColor(color1, 40);
            NextColor = rowTextColor.mixedColor(color2, 40);
            PreviousPen = new Pen(rowTextColor.mixedColor(color4, 40)) { DashStyle = DashStyle.Dot };
            ErrorPen = new Pen(rowTextColor.mixedColor(color5, 40)) { DashStyle = DashStyle.Custom, DashPattern = new float[] { 6f, 6f } };
            HeaderLinePen = new Pen(rowTextColor.mixedColor(color6, 40));
            ColumnLinePen = new Pen(rowTextColor.mixedColor(color7, 40));
            AxisPen = new Pen(Color.FromArgb(96, rowTextColor.mixedColor(color3, 40)));
            // This is the only pen taken straight from the skin. It uses the grid line element's
            // back color and no configured color.
            GridLinePen = new Pen(gridSkin[GridSkins.SkinGridLine].Color.BackColor);
        }

        private string CustomDrawCell(object currentValue, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, IDisposable key)
        {
            // Forwards the cell to DrawParameterCell together with the panel's current state
            // (cached arrays, current parameter, column flags, cell size) and returns whatever
            // string that method produces.
            return DrawParameterCell(currentValue, e, CachedArrays, CurrentParam, ColumnFlags, CellSize, key);
        }

        /// <summary>
        /// Функция определяет, отличается ли значение от значения по умолчанию.
        /// </summary>
        /// <param name="currentValue">информация о параметре</param>
        /// <param name="src">массив значений</param>
        /// <param name="dim">индексы, если заданы, проверяются вместо значений</param>
        /// <param name="idx">номер элемента</param>
        /// <param name="retVal">прочитанное значение</param>
        /// <returns></returns>
        private bool IsValueNonDefault(DevPrmInfo currentValue, Array src, int[] dim, int idx, out Object retVal)
        {
            // When an index array is supplied it overrides src entirely. The out value is the
            // boxed int, and any nonzero entry counts as non-default.
            if (dim != null)
            {
                retVal = dim[idx];
                return (int)retVal != 0;
            }
            // Each typed case casts src to the matching array type. If returnType does not match
            // the actual element type, the cast throws InvalidCastException.
            switch (currentValue.returnType)
            {
                case ReturnType.Bool:
                    retVal = ((bool[])src)[idx];
                    return (bool)retVal;
                case ReturnType.TimeSpan:
                    retVal = ((TimeSpan[])src)[idx];
                    return (TimeSpan)retVal != TimeSpan.Zero;
                case ReturnType.Guid:
                    retVal = ((Guid[])src)[idx];
                    return (Guid)retVal != Guid.Empty;
                case ReturnType.Quadro_Guid:
                    retVal = ((Quadro<Guid>[])src)[idx];
                    return (Quadro<Guid>)retVal != Quadro<Guid>.Empty;
                case ReturnType.String:
                    retVal = ((string[])src)[idx];
                    return (!string.IsNullOrEmpty((string)retVal));
                case ReturnType.Coordinates:
                    retVal = ((Coordinates[])src)[idx];
                    return (Coordinates)retVal != Coordinates.Empty;
                case ReturnType.Location:
                    retVal = ((Location[])src)[idx];
                    // A Location is always reported as non-default, whatever its value.
                    return true;
            }
            // Other return types are read as untyped elements and run through Convert.ToBoolean.
            // Numbers become false only for zero, a null element gives false, and a string must be
            // "True" or "False" or a FormatException is thrown.
            retVal = src.GetValue(idx);
            return Convert.ToBoolean(retVal);
        }

        /// <summary>
        /// Рисование цветных линий в таблице
        /// </summary>
        /// <param name="c"></param>
        /// <param name="bin"></param>
        /// <param name="g"></param>
        /// <param name="cls"></param>
        /// <param name="normalPen"></param>
        private void DrawCellBorders(int c, Rectangle bin, Graphics g, int cls, Pen normalPen)
        {
            // Example with Top=10 and Bottom=30: mid=20 and top=9. The four vertical lines sit at
            // Right-10, Right-6, Right-4 and Right. The colored strips fill the 3-pixel gaps at
            // Right-9 and Right-3 between them.
            int mid = (bin.Top + bin.Bottom) / 2;
            int top = bin.Top - 1;
            switch (c)
            {
                // Upper half only. With the example, the horizontal caps are drawn at y=18, the
                // verticals run from 9 to 17, and the strips are 9 pixels high. It uses the colors
                // of class cls-1, so cls must be at least 1.
                case 1:
                    mid -= 2;
                    g.DrawLine(normalPen, bin.Right - 10, mid, bin.Right - 6, mid);
                    g.DrawLine(normalPen, bin.Right - 4, mid, bin.Right, mid);
                    mid--;
                    g.DrawLine(normalPen, bin.Right - 10, top, bin.Right - 10, mid);
                    g.DrawLine(normalPen, bin.Right - 6, top, bin.Right - 6, mid);
                    g.DrawLine(normalPen, bin.Right - 4, top, bin.Right - 4, mid);
                    g.DrawLine(normalPen, bin.Right, top, bin.Right, mid);
                    // BackgroundBrush is one shared brush that is recolored before each fill. Its
                    // color must be set immediately before every FillRectangle call.
                    BackgroundBrush.Color = RowColors[cls - 1];
                    g.FillRectangle(BackgroundBrush, bin.Right - 9, top, 3, mid - top + 1);
                    BackgroundBrush.Color = BandColors[cls - 1];
                    g.FillRectangle(BackgroundBrush, bin.Right - 3, top, 3, mid - top + 1);
                    break;
                // Lower half only. With the example, the caps are at y=21 and the verticals and
                // strips run from 22 to 30. It uses the colors of class cls, so cls must be a
                // valid index into RowColors and BandColors.
                case 2:
                    mid++;
                    g.DrawLine(normalPen, bin.Right - 10, mid, bin.Right - 6, mid);
                    g.DrawLine(normalPen, bin.Right - 4, mid, bin.Right, mid);
                    mid++;
                    g.DrawLine(normalPen, bin.Right - 10, mid, bin.Right - 10, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right - 6, mid, bin.Right - 6, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right - 4, mid, bin.Right - 4, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right, mid, bin.Right, bin.Bottom);
                    BackgroundBrush.Color = RowColors[cls];
                    g.FillRectangle(BackgroundBrush, bin.Right - 9, mid, 3, bin.Bottom - mid + 1);
                    BackgroundBrush.Color = BandColors[cls];
                    g.FillRectangle(BackgroundBrush, bin.Right - 3, mid, 3, bin.Bottom - mid + 1);
                    break;
                // Full height with a color change at the middle. The part above mid uses class
                // cls-1 and the part from mid down uses class cls, so both cls-1 and cls must be
                // valid indexes. Any value of c other than 1, 2 or 3 draws nothing.
                case 3:
                    g.DrawLine(normalPen, bin.Right - 10, top, bin.Right - 10, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right - 6, top, bin.Right - 6, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right - 4, top, bin.Right - 4, bin.Bottom);
                    g.DrawLine(normalPen, bin.Right, top, bin.Right, bin.Bottom);
                    BackgroundBrush.Color = RowColors[cls - 1];
                    g.FillRectangle(BackgroundBrush, bin.Right - 9, top, 3, mid - top);
                    BackgroundBrush.Color = RowColors[cls];
                    g.FillRectangle(BackgroundBrush, bin.Right - 9, mid, 3, bin.Bottom - mid + 1);
                    BackgroundBrush.Color = BandColors[cls - 1];
                    g.FillRectangle(BackgroundBrush, bin.Right - 3, top, 3, mid - top);
                    BackgroundBrush.Color = BandColors[cls];
                    g.FillRectangle(BackgroundBrush, bin.Right - 3, mid, 3, bin.Bottom - mid + 1);
                    break;
            }
        }

        /// <summary>
        /// Draws a header's right edge according to order: 3 gives a full-height line, 1 the upper
        /// piece, 2 the lower piece and 4 both pieces. Other values draw nothing. The breaks are at
        /// mid-2 and mid+1, the same rows DrawCellBorders uses for its caps.
        /// </summary>
        private static void DrawHeaderBorders(int order, Rectangle bin, Graphics g, Pen gole, Pen lowin)
        {
            int _;
            if (order == 3)
            {
                g.DrawLine(gole, bin.Right, bin.Top - 1, bin.Right, bin.Bottom);
                return;
            }
            // Example with Top=10 and Bottom=30: the lowin tick is at y=21 and its line runs from
            // 22 to 30.
            if (order == 2 || order == 4)
            {
                _ = (bin.Top + bin.Bottom) / 2 + 1;
                g.DrawLine(lowin, bin.Right, _, bin.Right - 1, _);
                _++;
                g.DrawLine(lowin, bin.Right, _, bin.Right, bin.Bottom);
            }
            // Same example: the gole tick is at y=18 and its line runs from 9 to 17.
            if (order == 1 || order == 4)
            {
                _ = (bin.Top + bin.Bottom) / 2 - 2;
                g.DrawLine(gole, bin.Right, _, bin.Right - 1, _);
                _--;
                g.DrawLine(gole, bin.Right, bin.Top - 1, bin.Right, _);
            }
        }

        /// <summary>
        /// Обработка событий мыши в окне главного меню (на таблице)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowBandedContextMenu(object sender, MouseEventArgs e)
        {
            // Only the right button is handled. sender is cast to GridControl for the screen
            // position, so this handler must be attached to a grid control.
            if (e.Button == MouseButtons.Right)
            {
                BandedGridHitInfo info = bandedView.CalcHitInfo(e.Location);
                if (info != null && info.InBandPanel && info.Band != null)
                {
                    GridBand lastBand = info.Band;
                    while (lastBand.BandLevel > 0) lastBand = lastBand.ParentBand;
                    // Every item in ColumnsMenu2 gets the root band as its Tag, so the chosen
                    // command can act on it. The item whose position equals the band's Fixed value
                    // as an integer is cast to BarCheckItem and checked. Each link must also be a
                    // BarBaseButtonItemLink, or the foreach cast throws.
                    int index = 0;
                    foreach (BarBaseButtonItemLink link in ColumnsMenu2.ItemLinks)
                    {
                        link.Item.Tag = lastBand;
                        if ((int)lastBand.Fixed == index) { ((BarCheckItem)link.Item).Checked = true; }
                        index++;
                    }
                    ColumnsMenu2.ShowPopup(((GridControl)sender).PointToScreen(e.Location));
                    return;
                }
                // A right click anywhere other than a band header opens the general columns popup.
                ColumnsPopup.ShowPopup(((GridControl)sender).PointToScreen(e.Location));
            }
        }

        private void ShowCellContextMenu(object sender, MouseEventArgs e)
        {
            // Opens the cell menu at the cursor on right click. The cast requires sender to be a
            // GridControl.
            if (e.Button == MouseButtons.Right) { CellContextMenu.ShowPopup(((GridControl)sender).PointToScreen(e.Location)); }
        }

        private void ShowRowContextMenu(object sender, MouseEventArgs e)
        {
            // Same pattern for the row popup.
            if (e.Button == MouseButtons.Right) { GridPopup.ShowPopup(((GridControl)sender).PointToScreen(e.Location)); }
        }

        private void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            StatItem _;
            // The edited row must be a StatItem and the new value a bool. Its type, cast to byte,
            // picks the flag slot, so ItemCheckedFlags must hold an entry for every type value.
            ItemCheckedFlags[(byte)(_ = (StatItem)((GridView)sender).GetRow(e.RowHandle)).type] = (bool)e.Value;
            // Refreshes the shown record with the new flags. The focused row of bandedView is
            // unboxed as an int, or 0 when there is none. Both entry and file sources are the same
            // arrays, and the time window spans the full DateTime range.
            ShowSelectedRecord(true, HideIntermedItem.Checked, PositionType.Begin, bandedView.GetFocusedRow() is null ? 0 : (int)bandedView.GetFocusedRow(), EntryIndexes, (FileItem[])fileGrid.DataSource, EntryIndexes, (FileItem[])fileGrid.DataSource, 0, int.MaxValue, new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue), -1, default(DateTime));
        }
    }
}
